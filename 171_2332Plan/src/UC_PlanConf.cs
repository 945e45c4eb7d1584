namespace _233_对子左右取号下注2_Plan
{
    /// <summary>
    /// 方案设置界面(以 XML 显示方案的设置)
    /// </summary>
    public class UC_PlanConf : PlanShared.UC_XmlPlanConf
    {
    }
}
