namespace _048_双面多组金字塔
{
    /// <summary>
    /// 一些静态变量
    /// </summary>
    public static class Static_Value
    {
        /// <summary>
        /// 记录投注分组
        /// </summary>
        public static int QQgunGroupIndex = 0;
    }
}
