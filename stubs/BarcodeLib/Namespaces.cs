// Stand-in for BarcodeLib (barcode images), which NuGet does not serve here. The project's files name these namespaces in using
// directives but use no type from them; each gets one internal marker so that the namespace exists.
// Nothing here is callable.
namespace BarcodeLib { internal static class NamespaceMarker { } }
