// Stand-in: namespaces of the host program's tool library Class_tools (not in this repository) that plans
// import without using any of their types. A namespace exists only while it holds a type.
namespace Class_tools.UI { internal static class NamespaceHolder { } }
namespace Class_tools.UiProbability { internal static class NamespaceHolder { } }
namespace Class_tools.Expand { internal static class NamespaceHolder { } }
namespace Class_tools.structSpace { internal static class NamespaceHolder { } }
namespace Class_tools.ObjectD { internal static class NamespaceHolder { } }
namespace Class_tools.Class { internal static class NamespaceHolder { } }
