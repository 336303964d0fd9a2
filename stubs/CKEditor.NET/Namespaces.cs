// Stand-in for a CKEditor.NET namespace that a site file names in a using directive without using any type from
// it. It gets one internal marker so that the namespace exists; nothing here is callable.
namespace CKEditor.NET.DataAccess { internal static class NamespaceMarker { } }
