namespace _22_号码位置遗漏切换
{
    /// <summary>
    /// 方案设置界面(以 XML 显示方案的设置)
    /// </summary>
    public class UC_PlanConf : PlanShared.UC_XmlPlanConf
    {
    }
}
