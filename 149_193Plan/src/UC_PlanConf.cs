namespace _193_长龙断开次数决定金额_Plan
{
    /// <summary>
    /// 方案设置界面(以 XML 显示方案的设置)
    /// </summary>
    public class UC_PlanConf : PlanShared.UC_XmlPlanConf
    {
    }
}
