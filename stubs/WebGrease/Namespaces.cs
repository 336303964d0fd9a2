// Stand-in for WebGrease (the Microsoft Ajax minifier, namespace Microsoft.Ajax.Utilities), which NuGet does not serve here. The project's files name these namespaces in using
// directives but use no type from them; each gets one internal marker so that the namespace exists.
// Nothing here is callable.
namespace Microsoft.Ajax.Utilities { internal static class NamespaceMarker { } }
