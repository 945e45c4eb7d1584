/*
 * Gives the program's icon, read from the softLogo.ico resource embedded in the assembly.
 */
using System.Drawing;

namespace norverel.Properties
{
    /// <summary>
    /// 程序的资源(软件图标为空白的占位图标)
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// 软件图标
        /// </summary>
        internal static Icon softLogo
        {
            // Each get builds a new Icon from a fresh stream of that resource.
            get { return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("norverel.Properties.softLogo.ico")); }
        }
    }
}
