namespace 重复号码_位置投注
{
    /// <summary>
    /// 方案设置界面(以 XML 显示方案的设置)
    /// </summary>
    public class RepeatControl : PlanShared.UC_XmlPlanConf
    {
    }
}
