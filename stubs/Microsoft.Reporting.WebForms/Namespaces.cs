// Stand-in for a ReportViewer namespace that a site file names in a using directive without using any type from
// it. It gets one internal marker so that the namespace exists; nothing here is callable.
namespace Microsoft.ReportingServices.Diagnostics.Internal { internal static class NamespaceMarker { } }
