// Stand-in for further Openpay client namespaces that the site's files name in using directives without using
// any type from them. Each gets one internal marker so that the namespace exists; nothing here is callable.
// (No namespace OpenpayAPI: that name is the client class, and a namespace of that name would hide it.)
namespace Openpay.Entities.Response { internal static class NamespaceMarker { } }
namespace OpenpayLib { internal static class NamespaceMarker { } }
namespace OpenPay { internal static class NamespaceMarker { } }
namespace OpenPayNet.Entities { internal static class NamespaceMarker { } }
