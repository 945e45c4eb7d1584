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
