/*
 * Calls the DataFast REST API over HttpWebRequest: RequestPost creates a checkout, and RequestGet
 * queries the payment of a checkout. Both build the URL from the UrlDataFast app setting, send a
 * bearer Authorization header, and deserialize the JSON body into a string-keyed dictionary with
 * JavaScriptSerializer. A non-success HTTP status makes GetResponse throw WebException, so neither
 * method returns error bodies.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.DataFast
{
    public class MetodosEjemploDF
    {
        public Dictionary<string, object> RequestPost()
        {
            Dictionary<string, object> result;
            // Form-encoded body; amount, currency and payment type are fixed here rather than
            // taken from parameters.
            string postData = " entityId=YOUR_ENTITY_ID&amount=92.00&currency=USD&paymentType=DB";
            string url = System.Configuration.ConfigurationManager.AppSettings["UrlDataFast"] + "/v1/checkouts";
            byte[] byteArray = Encoding.ASCII.GetBytes(postData);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.Headers["Authorization"] = "Bearer YOUR_ACCESS_TOKEN";
            request.ContentType = "application/x-www-form-urlencoded";

            // The body must be fully written and the stream closed before GetResponse sends the
            // request.
            Stream dataStream = request.GetRequestStream();
            dataStream.Write(byteArray, 0, byteArray.Length);
            dataStream.Close();

            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                Stream respipGzip = response.GetResponseStream();
                StreamReader decopmressed = new StreamReader(respipGzip);
                var javaScriptSerializer = new JavaScriptSerializer();

                // Nested JSON objects come back as further Dictionary<string, object> values, so
                // callers read the result by key.
                result = javaScriptSerializer.Deserialize<Dictionary<string, object>>(decopmressed.ReadToEnd());

                decopmressed.Close();
                respipGzip.Close();
            }
            return result;
        }

        public Dictionary<string, object> RequestGet()
        {
            Dictionary<string, object> result;
            string data = "entityId=YOUR_ENTITY_ID";
            // The GET carries its parameter in the query string after the path, and no request
            // body is written.
            string url = System.Configuration.ConfigurationManager.AppSettings["UrlDataFast"] + "/v1/checkouts/{id}/payment?" + data;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.Headers["Authorization"] = "Bearer YOUR_ACCESS_TOKEN";

            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                Stream respipGzip = response.GetResponseStream();
                StreamReader decopmressed = new StreamReader(respipGzip);
                var javaScriptSerializer = new JavaScriptSerializer();

                result = javaScriptSerializer.Deserialize<Dictionary<string, object>>(decopmressed.ReadToEnd());

                decopmressed.Close();
                respipGzip.Close();
            }
            return result;
        }
    }
}
