/*
 * Supplies the default binding and endpoint address for wsApp1SoapClient from the same appSettings
 * URL. The binding reads that URL only to pick transport security, while the address requires it
 * to be set.
 */
namespace NorriVo.Core.wsServicio_InicioSesion_CountryClub
{
    // Endpoint of the wsApp1 service for the parameterless constructor: the address comes from the appSettings key
    // "UrlWsServicioInicioSesionCountryClub" (an .asmx SOAP 1.1 service, hence basicHttpBinding; https uses transport security).
    public partial class wsApp1SoapClient
    {
        public const string ClaveUrlServicio = "UrlWsServicioInicioSesionCountryClub";

        private static System.ServiceModel.Channels.Binding GetDefaultBinding()
        {
            System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
            // int.MaxValue lifts the default 65,536-byte limits so large SOAP replies are
            // accepted; in buffered mode MaxBufferSize must equal MaxReceivedMessageSize.
            result.MaxBufferSize = int.MaxValue;
            result.MaxReceivedMessageSize = int.MaxValue;
            result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
            // Keeps cookies the service returns and sends them again on later calls through the
            // same client.
            result.AllowCookies = true;
            string url = System.Configuration.ConfigurationManager.AppSettings[ClaveUrlServicio];
            // A missing URL, or one using plain http, keeps the default security mode None.
            if (url != null && url.StartsWith("https", System.StringComparison.OrdinalIgnoreCase))
            {
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
            }
            return result;
        }

        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress()
        {
            string url = System.Configuration.ConfigurationManager.AppSettings[ClaveUrlServicio];
            if (string.IsNullOrEmpty(url))
            {
                throw new System.InvalidOperationException("appSettings key '" + ClaveUrlServicio + "' is not set.");
            }
            return new System.ServiceModel.EndpointAddress(url);
        }
    }
}
