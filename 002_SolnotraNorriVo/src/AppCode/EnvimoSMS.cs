/*
 * Sends one SMS through one of two HTTP gateways and, when the gateway reports success, records
 * the send through the spRegitroEnvioSMS stored procedure. EnviarSMS_Individual is the entry
 * point: it reads text, credentials and sender from an eDatosEnvio, builds a single recipient and
 * picks the gateway by intCodigoPlataforma. Platform 1 goes through sms, which posts a JSON body
 * built from the nested eSMS classes and returns the raw JSON reply. Platform 2 goes through
 * smscolred, which sends a GET with query-string parameters and returns the raw text reply.
 * mensajeSMS turns platform 1 status codes into Spanish messages. The contador field is instance
 * state that smscolred uses to bound its retries, so concurrent sends on one instance share that
 * count.
 */
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Solnotra.NorriVo.AppCode
{
    public class EnvimoSMS
    {
        /// <summary>
        /// One destination in the JSON body that sms posts; gsm holds the full number, built as the
        /// sc_ModCom_confenv_SMS_codigopais value followed by celular.
        /// </summary>
        public class eSMSRecipients
        {
            public string gsm { get; set; }
        }
        public class eSMSIds
        {
            public string id { get; set; }
            public string posicion { get; set; }
            public string idGimnasio { get; set; }
        }
        /// <summary>
        /// One entry of the platform 1 reply; status is compared as a string, "0" counts as sent
        /// and every other value is turned into text by mensajeSMS.
        /// </summary>
        public class eSMSResult
        {
            public string status { get; set; }
            public string messageid { get; set; }
            public string destination { get; set; }
        }
        /// <summary>
        /// Shape of the whole platform 1 reply, deserialized by Json.NET from an object with a
        /// "results" array; Json.NET matches these property names to the JSON keys without regard
        /// to case.
        /// </summary>
        public class eSMSRootObject
        {
            public List<eSMSResult> results { get; set; }

        }
        /// <summary>
        /// Credentials travel inside the JSON body, not in HTTP headers.
        /// </summary>
        public class eSMSSecurity
        {
            public string username { get; set; }
            public string password { get; set; }
        }
        public class eSMSMessage
        {
            public string sender { get; set; }
            public string text { get; set; }
            public List<eSMSRecipients> recipients { get; set; }
        }
        /// <summary>
        /// Root of the JSON body that sms posts, serialized as
        /// {"authentication":{"username","password"},"messages":[{"sender","text","recipients":[{"gsm"}]}]}
        /// with exactly one message.
        /// </summary>
        public class eSMSPpal
        {
            public eSMSSecurity authentication { get; set; }
            public List<eSMSMessage> messages { get; set; }
        }

        /// <summary>
        /// Input for EnviarSMS_Individual. ModCom_plant_archivo, the SMS login, password and
        /// codigopais properties, sc_txtRemitente and celular are all dereferenced with ToString,
        /// so a null in any of them ends the call with a null result.
        /// </summary>
        public class eDatosEnvio
        {
            public int cdgimnasio { get; set; }
            public int idsucursal { get; set; }
            public string identificacion { get; set; }
            public string celular { get; set; }
            public string mensaje { get; set; }

            /// <summary>
            /// Text actually sent as the SMS body on both platforms.
            /// </summary>
            public string ModCom_plant_archivo { get; set; }
            public string sc_ModCom_confenv_SMS_login { get; set; }
            public string sc_ModCom_confenv_SMS_codigopais { get; set; }
            public string sc_ModCom_confenv_SMS_pwd { get; set; }
            public string sc_txtRemitente { get; set; }
            /// <summary>
            /// Selects the gateway: 1 uses sms, 2 uses smscolred; null or any other value sends
            /// nothing and the call returns an empty string.
            /// </summary>
            public int? intCodigoPlataforma { get; set; }
        }

        /// <summary>
        /// Returns "0" when the gateway reports the message as sent and the log insert has run, a
        /// mensajeSMS text for a platform 1 failure, the raw reply for a platform 2 failure, and an
        /// empty string when eDatos is null, the platform is unknown or the gateway returned
        /// nothing. Any exception that escapes, including one rethrown by smscolred or raised by
        /// the log insert, gives null.
        /// </summary>
        public string EnviarSMS_Individual(eDatosEnvio eDatos)
        {
            try
            {
                string strResult = "";
                if (eDatos != null)
                {


                    #region "Cargar datos archivo de token's o sender id"

                    string textoPlantilla = "";
                    string usuario = "";
                    string contrasena = "";
                    string remitente = "";

                    // ToString on a null property throws NullReferenceException, which the outer
                    // catch turns into a null result.
                    textoPlantilla = eDatos.ModCom_plant_archivo.ToString();
                    usuario = eDatos.sc_ModCom_confenv_SMS_login.ToString();
                    contrasena = eDatos.sc_ModCom_confenv_SMS_pwd.ToString();
                    remitente = eDatos.sc_txtRemitente.ToString();

                    #endregion

                    #region "Envio SMS"

                    List<eSMSRecipients> lstRecipents = new List<eSMSRecipients>();
                    List<eSMSIds> lstIds = new List<eSMSIds>();
                    eSMSRecipients destinatario = new eSMSRecipients();
                    // No separator is inserted: a codigopais of "57" and a celular of "3001234567"
                    // give "573001234567", so celular must not already carry that prefix.
                    destinatario.gsm = eDatos.sc_ModCom_confenv_SMS_codigopais.ToString() + eDatos.celular.ToString();
                    lstRecipents.Add(destinatario);

                    string result = "";

                    if (eDatos.intCodigoPlataforma == 1) // si es nexmea sms
                    {
                        // .Result blocks until the post finishes; sms returns an empty string on
                        // any failure, which skips the parsing below and leaves strResult empty.
                        result = sms(lstRecipents, textoPlantilla, usuario, contrasena, remitente).Result;
                        if (result != "")
                        {
                            // A reply without a results array leaves results null, so the foreach
                            // throws into the outer catch and the call returns null.
                            eSMSRootObject resultnesms = Newtonsoft.Json.JsonConvert.DeserializeObject<eSMSRootObject>(result);
                            // strResult is overwritten for each entry, so with several results the
                            // last one decides the return value; only one recipient is sent here.
                            foreach (eSMSResult nesms in resultnesms.results)
                            {
                                string status = nesms.status;
                                string destination = nesms.destination;

                                // Failure text by default; replaced by "0" just below when status
                                // is "0".
                                strResult = mensajeSMS(status);

                                bool esEnviado = false;

                                // Only successful sends reach the insert, so @bitEnviado is always
                                // true when it runs.
                                if (status == "0") //si se envio el mensaje
                                {
                                    strResult = "0";
                                    esEnviado = true;
                                    using (AbstractEntityDataContext db = new AbstractEntityDataContext(eDatos.cdgimnasio))
                                    {
                                        // The data context only supplies the connection string for
                                        // this cdgimnasio; the insert runs on a separate
                                        // SqlConnection.
                                        string restringidK = db.Connection.ConnectionString;

                                        using (SqlConnection conn1 = new SqlConnection(restringidK))
                                        {
                                            conn1.Open();
                                            using (SqlCommand comm1 = new SqlCommand("[spRegitroEnvioSMS]", conn1))
                                            {
                                                comm1.CommandType = CommandType.StoredProcedure;
                                                // A timeout of 0 lets the procedure run with no time
                                                // limit.
                                                comm1.CommandTimeout = 0;
                                                comm1.Parameters.AddWithValue("@cdgimnasio", eDatos.cdgimnasio);
                                                comm1.Parameters.AddWithValue("@idsucursal", eDatos.idsucursal);
                                                comm1.Parameters.AddWithValue("@identificacion", eDatos.identificacion);
                                                comm1.Parameters.AddWithValue("@celular", eDatos.celular);
                                                comm1.Parameters.AddWithValue("@Estado", eDatos.mensaje);
                                                comm1.Parameters.AddWithValue("@bitEnviado", esEnviado);
                                                comm1.Parameters.AddWithValue("@accion", "Insertar");
                                                // If the insert throws, the method returns null even
                                                // though the gateway has already accepted the SMS.
                                                comm1.ExecuteReader();
                                                conn1.Close();
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                    else
                        if(eDatos.intCodigoPlataforma == 2) // si es sms colombia
                    {

                        // smscolred is synchronous; it returns "" when no body was read or on a
                        // web error not mentioning SSL/TLS, and rethrows after repeated SSL/TLS
                        // failures, which reaches the outer catch.
                        result = smscolred(lstRecipents, textoPlantilla, usuario, contrasena, remitente);
                        if (result != "")
                        {
                            // Only the first ':'-separated field is checked: a reply "0:xyz"
                            // counts as sent, while any reply whose first field is not "0" is
                            // returned unchanged.
                            string[] respSMSc = result.Split(':');
                            bool esEnviado = false;

                            if (respSMSc[0] == "0") //si se envio el mensaje
                            {
                                strResult = "0";
                                esEnviado = true;
                                using (AbstractEntityDataContext db = new AbstractEntityDataContext(eDatos.cdgimnasio))
                                {
                                    string restringidK = db.Connection.ConnectionString;

                                    using (SqlConnection conn1 = new SqlConnection(restringidK))
                                    {
                                        conn1.Open();
                                        using (SqlCommand comm1 = new SqlCommand("[spRegitroEnvioSMS]", conn1))
                                        {
                                            comm1.CommandType = CommandType.StoredProcedure;
                                            comm1.CommandTimeout = 0;
                                            comm1.Parameters.AddWithValue("@cdgimnasio", eDatos.cdgimnasio);
                                            comm1.Parameters.AddWithValue("@idsucursal", eDatos.idsucursal);
                                            comm1.Parameters.AddWithValue("@identificacion", eDatos.identificacion);
                                            comm1.Parameters.AddWithValue("@celular", eDatos.celular);
                                            comm1.Parameters.AddWithValue("@Estado", eDatos.mensaje);
                                            comm1.Parameters.AddWithValue("@bitEnviado", esEnviado);
                                            comm1.Parameters.AddWithValue("@accion", "Insertar");
                                            comm1.ExecuteReader();
                                            conn1.Close();
                                        }
                                    }

                                }
                            }
                            else
                            {
                                strResult = result;
                            }
                        }
                    }


                    #endregion
                }


                return strResult;
            }
            catch (Exception ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Posts the message as JSON and returns the response body as text whatever the HTTP status
        /// code; any exception, including a missing or malformed UrlApiSMS setting, yields an empty
        /// string.
        /// </summary>
        private async Task<string> sms(List<eSMSRecipients> lstRecipents, string msje, string usuario, string contrasena, string sender)
        {
            try
            {


                eSMSSecurity entSecurity = new eSMSSecurity();
                entSecurity.username = usuario;
                entSecurity.password = contrasena;

                eSMSMessage entMessage = new eSMSMessage();
                entMessage.text = msje;
                entMessage.sender = sender;
                entMessage.recipients = lstRecipents;

                List<eSMSMessage> lstMessage = new List<eSMSMessage>();
                lstMessage.Add(entMessage);

                eSMSPpal entPpal = new eSMSPpal();
                entPpal.authentication = entSecurity;
                entPpal.messages = lstMessage;

                using (var client = new HttpClient())
                {
                    // The relative path below is resolved against this base address, so the
                    // setting needs a trailing slash to keep its last path segment.
                    client.BaseAddress = new Uri(System.Configuration.ConfigurationManager.AppSettings["UrlApiSMS"]);
                    client.DefaultRequestHeaders.Accept.Clear();
                    client.DefaultRequestHeaders.UserAgent.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // Sends the body together with the headers instead of first waiting for a
                    // 100-Continue reply.
                    client.DefaultRequestHeaders.ExpectContinue = false;

                    // PostAsJsonAsync serializes entPpal with the property names as declared, so
                    // the lowercase names are the JSON keys the gateway receives.
                    HttpResponseMessage response = await client.PostAsJsonAsync("api/v3/sendsms/json", entPpal).ConfigureAwait(false);
                    var contents = await response.Content.ReadAsStringAsync();
                    return contents;
                }
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Maps a platform 1 status string to a fixed Spanish message. Matching is exact on the
        /// string, so "-1" matches but " -1" or "1" fall to the default text, and a null status
        /// also falls to the default.
        /// </summary>
        public string mensajeSMS(string status)
        {
            string msg = "";
            switch (status)
            {
                case "0":
                    msg = "Solicitud realizada con éxito cod(0)";
                    break;
                case "-1":
                    msg = "Error en el procesamiento de la solicitud cod(-1)";
                    break;
                case "-2":
                    msg = "Créditos Insuficientes para la cuenta cod(-2)";
                    break;
                case "-3":
                    msg = "La red específica no está cubierta en una cuenta específica cod(-3)";
                    break;
                case "-5":
                    msg = "Usuario o contraseña incorrecta cod(-5)";
                    break;
                case "-6":
                    msg = "El destino es requerido cod(-6)";
                    break;
                case "-10":
                    msg = "El usuario es requerido cod(-10)";
                    break;
                case "-11":
                    msg = "La contraseña es requerida cod(-11)";
                    break;
                case "-13":
                    msg = "El numero no es reconocido por la plataforma cod(-13)";
                    break;
                case "-22":
                    msg = "Sintaxis XML incorrecta, causado por error de sintaxis cod(-22)";
                    break;
                case "-23":
                    msg = "Error general, las razones pueden variar cod(-23)";
                    break;
                case "-26":
                    msg = "Error general de la API, las razones pueden varias cod(-26)";
                    break;
                case "-27":
                    msg = "Parámetro de programación no válido cod(-27)";
                    break;
                case "-28":
                    msg = "PushURL no válido en la solicitud cod(-28)";
                    break;
                case "-30":
                    msg = "APPID no válido en la solicitud cod(-30)";
                    break;
                case "-33":
                    msg = "MessageID duplicado en la solicitud cod(-33)";
                    break;
                case "-34":
                    msg = "El nombre del remitente no está permitido cod(-34)";
                    break;
                case "-99":
                    msg = "Error en la solicitud de procesamiento, las razones pueden variar cod(-99)";
                    break;
                // An empty status has its own message, separate from the default for unknown
                // codes.
                case "":
                    msg = "Error no se puedo realizar el envio, no se encontraron datos apra enviar.";
                    break;
                default:
                    msg = "Error no determinado en el envio del SMS";
                    break;
            }
            return msg;
        }

        /// <summary>
        /// Counts consecutive SSL/TLS failures across smscolred's recursive retries; it lives on
        /// the instance and is reset to 0 whenever a response stream is obtained.
        /// </summary>
        private int contador = 0;
        /// <summary>
        /// Sends the message as a GET to the UrlApiSMSMasivos setting with the values in the query
        /// string and returns the reply body.
        /// </summary>
        private string smscolred(List<eSMSRecipients> lstRecitpents, string msje, string usuario, string contrasena, string sender)
        {

            string numeros = " ";
            foreach (EnvimoSMS.eSMSRecipients recipients in lstRecitpents)
            {
                if (numeros == null && numeros != " " || numeros != "")
                {
                    numeros = recipients.gsm + " ";
                }
                else
                {
                    numeros = recipients.gsm;
                }
            }

            // '#' must be escaped because a raw '#' would start the URL fragment and cut the text
            // off. On a retry the text is already escaped, and since "%23" contains no '#', it is
            // not escaped twice.
            msje = msje.Replace("#", "%23");


            // ServicePointManager settings apply to the whole application domain, so every later
            // connection made through it in this process is also limited to TLS 1.2.
            System.Net.ServicePointManager.SecurityProtocol =
System.Net.SecurityProtocolType.Tls12;

            string Url = System.Configuration.ConfigurationManager.AppSettings["UrlApiSMSMasivos"] + "?username=" + usuario + "&password=" + contrasena + "&to=" + numeros + "&text=" + msje + "&from=TEST" + "&coding=0&dlr-mask=8";
            var getRequest = (HttpWebRequest)WebRequest.Create(Url);

            getRequest.Method = "GET";
            getRequest.ContentType = "application/json";
            getRequest.Accept = "application/json";
            try
            {

                using (WebResponse response = getRequest.GetResponse())
                {
                    using (var stream = response.GetResponseStream())
                    {
                        contador = 0;
                        // A null stream yields an empty string, which EnviarSMS_Individual treats
                        // as nothing to report.
                        if (stream == null)
                        {
                            return "";
                        }

                        using (var sr = new StreamReader(stream))
                        {
                            var result = sr.ReadToEnd();
                            Console.WriteLine(result);
                            return result;
                        }
                    }
                }

            }
            catch (WebException exc)
            {

                // Only exceptions whose message mentions SSL/TLS are retried. While contador goes
                // from 1 to 5 the call recurses; the sixth consecutive failure rethrows, so at
                // most six attempts are made.
                if (exc.Message.Contains("SSL/TLS"))
                {


                    contador++;
                    if (contador < 6)
                    {
                        return smscolred(lstRecitpents, msje, usuario, contrasena, sender);
                    }
                    else
                    {
                        throw exc;
                    }
                }
                // Other web errors, including HTTP error statuses that GetResponse raises as a
                // WebException, return an empty string.
                return "";

            }
        }
    }
}
