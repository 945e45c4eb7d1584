namespace 位置号码开某投某指定规则投注
{
    /// <summary>
    /// 方案设置界面(以 XML 显示方案的设置)
    /// </summary>
    public class UC_PlanConf : PlanShared.UC_XmlPlanConf
    {
    }
}
