/*
 * Lists ten bet kinds in 正投 and 反投 pairs, numbered 0 to 9 in order.
 */
using System.Windows.Forms;
using OpenForYouyi;
using DevComponents.DotNetBar;
using Class_tools;

namespace 跟反长龙
{
    public enum BetType
    {
        正投大小, 反投大小, 正投单双, 反投单双,
        正投龙虎, 反投龙虎, 正投尾大小, 反投尾大小,
        正投合数单双, 反投合数单双
    }
}
