// Stand-in for the rest of the MercadoPago SDK's namespaces (and of its older 1.x SDK) that the site's files name
// in using directives without using any type from them. Each gets one internal marker so that the namespace
// exists; nothing here is callable.
namespace MercadoPago.Client.PaymentMethod { internal static class NamespaceMarker { } }
namespace MercadoPago.Resource { internal static class NamespaceMarker { } }
namespace MercadoPago.Resource.Preference { internal static class NamespaceMarker { } }
namespace MercadoPago.Resource.PaymentMethod { internal static class NamespaceMarker { } }
namespace MercadoPago.Resource.SavedCard { internal static class NamespaceMarker { } }
namespace MercadoPago.Error { internal static class NamespaceMarker { } }
namespace MercadoPago.Http { internal static class NamespaceMarker { } }
namespace MercadoPago.Common { internal static class NamespaceMarker { } }
namespace MercadoPago.Resources { internal static class NamespaceMarker { } }
namespace MercadoPago.DataStructures.Customer { internal static class NamespaceMarker { } }
namespace MercadoPago.DataStructures.Payer { internal static class NamespaceMarker { } }
namespace MercadoPago.DataStructures.Payment { internal static class NamespaceMarker { } }
namespace MercadoPago.DataStructures.Preference { internal static class NamespaceMarker { } }
namespace MercadoPago.DataStructure.Payment { internal static class NamespaceMarker { } }
namespace Mercadopago.DataStructures.Payment { internal static class NamespaceMarker { } }
namespace Mercadopago.DataStructures.Preference { internal static class NamespaceMarker { } }
namespace Mercadopago.Exceptions { internal static class NamespaceMarker { } }
