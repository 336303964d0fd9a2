using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.MercadoPago
{
    /// <summary>
    /// MercadoPago REST client with the access token of the gym's commerce. Every call answers a Hashtable with
    /// "status" (the HTTP status code) and "response" (the JSON body read back), which the pages re-read as
    /// MP_Respuesta_Suscripcion or MP_message. The API's base address is the appSetting MercadoPago_UrlApi.
    /// </summary>
    public class MP
    {
        private readonly string accessToken;

        /// <summary>Test (sandbox) credentials in use.</summary>
        public bool sandbox { get; set; }

        public MP(string accessToken)
        {
            this.accessToken = accessToken;
        }

        /// <summary>POST of a JSON body to the uri (e.g. "/preapproval").</summary>
        public Hashtable post(string uri, string data)
        {
            return send("POST", uri, data);
        }

        /// <summary>The preapproval (subscription) with the given id.</summary>
        public Hashtable getPreapprovalPayment(string id)
        {
            return send("GET", "/preapproval/" + id, null);
        }

        /// <summary>Cancels the preapproval (subscription) with the given id.</summary>
        public Hashtable cancelPreapprovalPayment(string id)
        {
            return send("PUT", "/preapproval/" + id, "{\"status\":\"cancelled\"}");
        }

        private Hashtable send(string method, string uri, string data)
        {
            string urlApi = ConfigurationManager.AppSettings["MercadoPago_UrlApi"];
            if (string.IsNullOrEmpty(urlApi))
                throw new Exception("No está configurada la dirección de la Api de Mercado Pago (MercadoPago_UrlApi)");

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(urlApi.TrimEnd('/') + uri);
            httpRequest.Method = method;
            httpRequest.Accept = "application/json";
            httpRequest.Headers.Add("Authorization", "Bearer " + accessToken);

            if (data != null)
            {
                httpRequest.ContentType = "application/json";
                byte[] body = Encoding.UTF8.GetBytes(data);
                httpRequest.ContentLength = body.Length;
                using (Stream stream = httpRequest.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }

            int status;
            string responseBody;
            try
            {
                using (HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse())
                using (StreamReader sr = new StreamReader(httpResponse.GetResponseStream(), Encoding.UTF8))
                {
                    status = (int)httpResponse.StatusCode;
                    responseBody = sr.ReadToEnd();
                }
            }
            catch (WebException e)
            {
                HttpWebResponse httpResponse = e.Response as HttpWebResponse;
                if (httpResponse == null)
                    throw;

                using (StreamReader sr = new StreamReader(httpResponse.GetResponseStream(), Encoding.UTF8))
                {
                    status = (int)httpResponse.StatusCode;
                    responseBody = sr.ReadToEnd();
                }
            }

            Hashtable result = new Hashtable();
            result["status"] = status;
            result["response"] = string.IsNullOrEmpty(responseBody) ? null : JsonConvert.DeserializeObject<Hashtable>(responseBody);
            return result;
        }
    }
}
