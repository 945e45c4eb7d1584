namespace _050_DALTAZO_GamePort.Properties
{
    /// <summary>
    /// 端口的资源:各类彩种的图标(base64 的 PNG)。原图不在仓库里,这里是 1×1 的透明占位图
    /// </summary>
    internal static class Resources
    {
        private const string Blank = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=";

        /// <summary>
        /// PK10 类图标
        /// </summary>
        internal static string pk
        {
            get { return Blank; }
        }

        /// <summary>
        /// 时时彩类图标
        /// </summary>
        internal static string ssc
        {
            get { return Blank; }
        }

        /// <summary>
        /// 快乐彩类图标
        /// </summary>
        internal static string klc
        {
            get { return Blank; }
        }
    }
}
