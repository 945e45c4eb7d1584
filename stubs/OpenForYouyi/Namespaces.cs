// Stand-in: namespaces of the host program (OpenForYouyi.dll, not in this repository) that plans import
// without using any of their types. A namespace exists only while it holds a type.
namespace OpenForYouyi.View.User.Control
{
    /// <summary>
    /// 宿主的用户控件命名空间
    /// </summary>
    internal static class NamespaceHolder { }
}

namespace OpenForYouyi.Template.TemplateDown
{
    /// <summary>
    /// 宿主的下载模板命名空间
    /// </summary>
    internal static class NamespaceHolder { }
}
namespace OpenForYouyi.ToolsX { internal static class NamespaceHolder { } }
namespace OpenForYouyi.ALG { internal static class NamespaceHolder { } }
namespace OpenForYouyi.Plan { internal static class NamespaceHolder { } }
namespace OpenForYouyi.Plan_Demo { internal static class NamespaceHolder { } }
namespace OpenForYouyi.GameInfoY { internal static class NamespaceHolder { } }
namespace OpenForYouyi.ClsSlideBets { internal static class NamespaceHolder { } }
namespace OpenForYouyi.UserControls { internal static class NamespaceHolder { } }
namespace OpenForYouyi.ClassY { internal static class NamespaceHolder { } }
namespace OpenForYouyi.BetControl { internal static class NamespaceHolder { } }
namespace OpenForYouyi.Conclution { internal static class NamespaceHolder { } }
namespace OpenForYouyi.Trend { internal static class NamespaceHolder { } }
namespace OpenForYouyi.BetLog { internal static class NamespaceHolder { } }
namespace OpenForYouyi.BetPlan_ChargCenter { internal static class NamespaceHolder { } }
namespace OpenForYouyi.SupportingClass { internal static class NamespaceHolder { } }
namespace OpenForYouyi.StaticUse_Class { internal static class NamespaceHolder { } }
namespace OpenForYouyi.ZDS { internal static class NamespaceHolder { } }

namespace OpenForYouyi
{
    /// <summary>
    /// 方案共用的内容(方案只以 using static 引用)
    /// </summary>
    public static class BetPlanShare { }
}
