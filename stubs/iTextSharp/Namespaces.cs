// Stand-in for iTextSharp 5 and its XML worker (PDF), which NuGet does not serve here. The project's files name these namespaces in using
// directives but use no type from them; each gets one internal marker so that the namespace exists.
// Nothing here is callable.
namespace iTextSharp.text { internal static class NamespaceMarker { } }
namespace iTextSharp.tool.xml { internal static class NamespaceMarker { } }
