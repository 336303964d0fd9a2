/*
 * Opens and closes live-stream sessions for class schedules and announces them as Firebase Cloud
 * Messaging pushes over the legacy HTTP send endpoint. StartStreamingApi upserts the current day's
 * AppStreamingClass row for a gym and schedule. It then either broadcasts to the gym's streaming
 * topic or sends one push per device token, chosen by reservation or by the class's plans.
 * Streaming sends save a notification-center row before each post and write an
 * AppLogPushNotifications row after a response is read. Database work runs in short-lived contexts
 * built by instanciaOBJCn from the gym code given to the constructor.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using static NorriVo.Core.Entidades.PushNotification;

namespace NorriVo.Core.BLL
{
    public class AppStreamingClassBLL
    {

        #region constructor
        /// <summary>
        /// Gym code that picks the data context; 0, set by the parameterless constructor, means the
        /// context's own default constructor is used.
        /// </summary>
        int _cdgimnasio = 0;
        public AppStreamingClassBLL()
        {
            _cdgimnasio = 0;
        }

        public AppStreamingClassBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Each caller disposes the returned context with a using block, so no context outlives a
        /// single operation.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }
        #endregion


        /// <summary>
        /// Upserts today's session and then notifies users. The result is true when the chosen send
        /// method completes, and false if it throws. The send methods' own return values are
        /// ignored.
        /// </summary>
        public Boolean StartStreamingApi(eAppStreamingClass _eAppStreamingClass)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Matches only rows dated today, so a session left over from an earlier day is not
                // reused and a new row is inserted.
                var item = GetAppStreamingClass(_eAppStreamingClass, db);

                if (item == null)
                {
                    // New rows start active and are stamped with the current local time, which
                    // later same-day lookups match on.
                    var obj = new AppStreamingClass();
                    obj.cdgimnasio = _eAppStreamingClass.cdgimnasio;
                    obj.cdhorario_clase = _eAppStreamingClass.cdhorario_clase;
                    obj.url = _eAppStreamingClass.url;
                    obj.state = true;
                    obj.date = DateTime.Now;
                    obj.bitClienteConPlanAsociado = _eAppStreamingClass.bitClienteConPlanAsociado;
                    obj.bitClienteconPlanvig = _eAppStreamingClass.bitClienteconPlanvig;
                    obj.bitSoloClienteConReserva = _eAppStreamingClass.bitSoloClienteConReserva;

                    db.AppStreamingClass.InsertOnSubmit(obj);
                    db.SubmitChanges();

                }
                else
                {

                    // Existing rows keep their original date and schedule; only the URL, audience
                    // flags and active state are refreshed.
                    item.url = _eAppStreamingClass.url;
                    item.state = true;
                    item.bitClienteConPlanAsociado = _eAppStreamingClass.bitClienteConPlanAsociado;
                    item.bitClienteconPlanvig = _eAppStreamingClass.bitClienteconPlanvig;
                    item.bitSoloClienteConReserva = _eAppStreamingClass.bitSoloClienteConReserva;
                    db.SubmitChanges();
                }

                #region  enviar notificacion 

                // When the valid-plan flag is true, the gym-wide topic is used and
                // bitSoloClienteConReserva plays no part. Otherwise individual tokens are chosen
                // by reservation or by plan.
                if (_eAppStreamingClass.bitClienteconPlanvig == true)
                {
                    try
                    {
                        sendPushNotificationStreaming(_eAppStreamingClass);
                        return true;

                    }
                    catch (Exception error)
                    {

                        return false;
                    }
                }
                else
                {

                    try
                    {
                        sendPushNotificationStreaming2(_eAppStreamingClass);


                        return true;

                    }
                    catch (Exception error)
                    {

                        return false;
                    }

                }
                #endregion
            }
        }

        /// <summary>
        /// Always returns true, including when no session exists for today, in which case nothing
        /// is written.
        /// </summary>
        public Boolean StopStreamingApi(eAppStreamingClass _eAppStreamingClass)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {

                var item = GetAppStreamingClass(_eAppStreamingClass, db);

                // Only today's row is deactivated; rows from earlier days are left as they are.
                if (item != null)
                {

                    item.state = false;
                    db.SubmitChanges();

                }

                return true;
            }
        }


        /// <summary>
        /// Returns the first row for the gym and schedule whose date part equals today's local
        /// date, or null when none matches. Runs on the caller's context so the returned entity can
        /// be changed and submitted there.
        /// </summary>
        public AppStreamingClass GetAppStreamingClass(eAppStreamingClass _eAppStreamingClass, AbstractEntityDataContext db)
        {

            return db.AppStreamingClass.Where(x => x.cdgimnasio == _eAppStreamingClass.cdgimnasio
                    && x.cdhorario_clase == _eAppStreamingClass.cdhorario_clase
                    && Convert.ToDateTime(x.date).Date == DateTime.Now.Date).FirstOrDefault();
        }


        /// <summary>
        /// Unlike GetAppStreamingClass, this has no date filter, so it can return a row from any
        /// day.
        /// </summary>
        public AppStreamingClass GetAppStreamingClass2(eAppStreamingClass _eAppStreamingClass)
        {

            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.AppStreamingClass.Where(x => x.cdgimnasio == _eAppStreamingClass.cdgimnasio
                    && x.cdhorario_clase == _eAppStreamingClass.cdhorario_clase).FirstOrDefault();
            }

        }


        /// <summary>
        /// Broadcasts one message to the gym's topic. For example, gym 15 gives
        /// "/topics/streaming-15". It always returns false; failures surface as exceptions from the
        /// HTTP calls.
        /// </summary>
        public Boolean sendPushNotificationStreaming(eAppStreamingClass _eAppStreamingClass)
        {


            var push = new PushNotification();

            // The start time is formatted with "h:mm tt", so 18:30 renders as "6:30" plus the
            // current culture's PM designator.
            push.notification = new PushNotification.eNotification()
            {
                title = "Ha comenzado en vivo: " + _eAppStreamingClass.className + " " + _eAppStreamingClass.startDate.ToString("h:mm tt"),
                body = _eAppStreamingClass.professorName + " está transmitiendo en vivo " + _eAppStreamingClass.className + " para la sesión de las: " + _eAppStreamingClass.startDate.ToString("h:mm tt"),
                icon = "fcm_push_icon",
                click_action = "FCM_PLUGIN_ACTIVITY",
                image = ConfigurationManager.AppSettings["FCMImage"] ?? ""
            };

            // The data payload carries gym, schedule and stream URL alongside the visible
            // notification.
            push.data = new PushNotification.eData()
            {
                cdgimnasio = _eAppStreamingClass.cdgimnasio,
                cdhorario_clase = _eAppStreamingClass.cdhorario_clase,
                url = _eAppStreamingClass.url
            };

            push.to = "/topics/streaming-" + _eAppStreamingClass.cdgimnasio;
            push.priority = "high";
            push.restricted_package_name = "";

            var _titulo = push.notification.title;
            var _IdClient = "";
            var _body = push.notification.body;
            var _tipo = "PUSH-streaming class";

            // Saved before the request is made, so the notification-center entry exists even if
            // the post later throws. An empty client id marks it as gym-wide.
            saveMyNotifications(_eAppStreamingClass.cdgimnasio, Convert.ToDateTime(_eAppStreamingClass.startDate), _eAppStreamingClass.url, _titulo, true, _IdClient, _body, _tipo);
            //Enviar notificacion a FCM
            var request = (HttpWebRequest)WebRequest.Create("https://fcm.googleapis.com/fcm/send");

            request.ContentType = "application/json";
            request.Method = "POST";
            eCompany objEntidadCompany = new eCompany();
            CompanyBll objCompany = new CompanyBll();
            // The server key comes from the gym's company record. If that record is null, the
            // request goes out without an Authorization header.
            objEntidadCompany = objCompany.get(_eAppStreamingClass.cdgimnasio);
            if (objEntidadCompany != null)
            {
                request.Headers["Authorization"] = "key=" + objEntidadCompany.TokenFCM.ToString().Trim();
            }

            var serializer = new JavaScriptSerializer();
            var json = serializer.Serialize(push);
            // The body must be fully written and the stream closed before GetResponse is called.
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                streamWriter.Write(json);
            }
            // HttpWebRequest throws WebException for non-success status codes, which propagates to
            // StartStreamingApi's catch.
            var httpResponse = (HttpWebResponse)request.GetResponse();
            string response = null;
            using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
            {
                response = streamReader.ReadToEnd();

                // ReadToEnd returns a string rather than null, so the log row is written for every
                // response that is read.
                if (response != null)
                {
                    // The log takes tokenClient and identifyClient from the input object and
                    // records the topic as the destination.
                    saveAppLogNotifications(_eAppStreamingClass, push.to, "ENVIADA");
                }
            }
            return false;

        }

        /// <summary>
        /// Sends one push per selected device token. With no matching tokens nothing is sent or
        /// saved. It always returns false.
        /// </summary>
        public Boolean sendPushNotificationStreaming2(eAppStreamingClass _eAppStreamingClass)
        {
            var objTokenApp = new TokenAppBll(_eAppStreamingClass.cdgimnasio);

            DataTable tokens = new DataTable();


            // The reservation mode passes the schedule and start date so TokenAppClass can select
            // tokens; the plan list argument is empty here.
            if (_eAppStreamingClass.bitSoloClienteConReserva == true)
            {
                tokens = objTokenApp.TokenAppClass("reserva", _eAppStreamingClass.cdgimnasio, _eAppStreamingClass.cdhorario_clase, _eAppStreamingClass.startDate, "");
            }
            else
            {
                // Plan mode: load the schedule, list the plans linked to its class, then build a
                // comma-separated list of their pla_codigo values.
                List<gim_planes_clase> _lista = new List<gim_planes_clase>();
                HorariosClaseBll objHorariosClaseBll = new HorariosClaseBll(_eAppStreamingClass.cdgimnasio);
                gim_horarios_clase item = new gim_horarios_clase();

                item = objHorariosClaseBll.GetById(_eAppStreamingClass.cdhorario_clase);
                if (item != null)
                {
                    PlanesClaseBll objPlanesClaseBll = new PlanesClaseBll(_eAppStreamingClass.cdgimnasio);
                    _lista = objPlanesClaseBll.listaPlanesClase(item.cdclase, _eAppStreamingClass.cdgimnasio);

                    string valorpla_codigo = string.Empty;

                    // If the schedule or its plans are not found, tokens stays an empty table and
                    // the send loop below does not run.
                    if (_lista.Count > 0)
                    {
                        PlanesBll objPlanesBll = new PlanesBll(_eAppStreamingClass.cdgimnasio);
                        for (int j = 0; j < _lista.Count; j++)
                        {
                            gim_planes itemplan = new gim_planes();
                            // The first plan found starts the list and later ones append with a
                            // comma. For example, codes 4 and 9 give "4,9". Plans that
                            // GetPlanByIdPlanidentity returns as null are skipped without adding a
                            // comma.
                            if (valorpla_codigo == "")
                            {

                                itemplan = objPlanesBll.GetPlanByIdPlanidentity(Convert.ToInt32(_lista[j].cdplan.ToString()), _eAppStreamingClass.cdgimnasio);
                                if (itemplan != null)
                                {
                                    valorpla_codigo = itemplan.pla_codigo.ToString();
                                }

                            }
                            else
                            {
                                itemplan = objPlanesBll.GetPlanByIdPlanidentity(Convert.ToInt32(_lista[j].cdplan.ToString()), _eAppStreamingClass.cdgimnasio);
                                if (itemplan != null)
                                {
                                    valorpla_codigo = valorpla_codigo + "," + itemplan.pla_codigo.ToString();
                                }
                            }

                        }

                        if (valorpla_codigo != "")
                        {
                            tokens = objTokenApp.TokenAppClass("planasociado", _eAppStreamingClass.cdgimnasio, _eAppStreamingClass.cdhorario_clase, _eAppStreamingClass.startDate, valorpla_codigo);
                        }
                    }
                }
            }
            // Each row must provide TOKEN and IDClient columns; the null check covers a
            // TokenAppClass call returning no table.
            if (tokens != null && tokens.Rows.Count > 0)
            {
                for (int i = 0; i < tokens.Rows.Count; i++)
                {


                    string token = tokens.Rows[i]["TOKEN"].ToString();
                    string IdClient = tokens.Rows[i]["IDClient"].ToString();
                    var push = new PushNotification();

                    push.notification = new PushNotification.eNotification()
                    {
                        title = "Ha comenzado en vivo: " + _eAppStreamingClass.className + " " + _eAppStreamingClass.startDate.ToString("h:mm tt"),
                        body = _eAppStreamingClass.professorName + " está transmitiendo en vivo " + _eAppStreamingClass.className + " para la sesión de las: " + _eAppStreamingClass.startDate.ToString("h:mm tt"),
                        icon = "fcm_push_icon",
                        click_action = "FCM_PLUGIN_ACTIVITY",
                        image = ConfigurationManager.AppSettings["FCMImage"] ?? ""
                    };

                    push.data = new PushNotification.eData()
                    {
                        cdgimnasio = _eAppStreamingClass.cdgimnasio,
                        cdhorario_clase = _eAppStreamingClass.cdhorario_clase,
                        url = _eAppStreamingClass.url
                    };

                    // Addresses a single device instead of a topic, so each recipient gets its own
                    // request.
                    push.to = token;
                    push.priority = "high";
                    push.restricted_package_name = "";

                    var _titulo = push.notification.title;
                    var _IdClient = IdClient;
                    var _body = push.notification.body;
                    var _tipo = "PUSH-streaming class";

                    // One notification-center row per recipient, tagged with that client's id,
                    // saved before the request.
                    saveMyNotifications(_eAppStreamingClass.cdgimnasio, Convert.ToDateTime(_eAppStreamingClass.startDate), _eAppStreamingClass.url, _titulo, true, _IdClient, _body, _tipo);
                    //Enviar notificacion a FCM
                    var request = (HttpWebRequest)WebRequest.Create("https://fcm.googleapis.com/fcm/send");

                    request.ContentType = "application/json";
                    request.Method = "POST";
                    // The company record is fetched again for every token inside the loop.
                    eCompany objEntidadCompany = new eCompany();
                    CompanyBll objCompany = new CompanyBll();
                    objEntidadCompany = objCompany.get(_eAppStreamingClass.cdgimnasio);
                    if (objEntidadCompany != null)
                    {
                        request.Headers["Authorization"] = "key=" + objEntidadCompany.TokenFCM.ToString().Trim();
                    }


                    var serializer = new JavaScriptSerializer();
                    var json = serializer.Serialize(push);
                    using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                    {
                        streamWriter.Write(json);
                    }
                    var httpResponse = (HttpWebResponse)request.GetResponse();
                    string response = null;
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        response = streamReader.ReadToEnd();

                        if (response != null)
                        {
                            // The FCM reply is parsed as dynamic JSON, and the text of its results
                            // array is searched for per-token error codes.
                            dynamic _jobject = Newtonsoft.Json.JsonConvert.DeserializeObject(response);
                            string _results = _jobject["results"].ToString();

                            // If either error code appears, TokenApp is called with mode "2" for
                            // this client and token; its returned table is not used. Other replies
                            // are logged as sent.
                            if (_results.Contains("InvalidRegistration") || _results.Contains("NotRegistered"))
                            {
                                TokenAppBll objToken = new TokenAppBll(_eAppStreamingClass.cdgimnasio);
                                DataTable TokenDesactivar = new DataTable("XD");
                                TokenDesactivar = objToken.TokenApp("2", _eAppStreamingClass.cdgimnasio, IdClient, token);
                            }
                            else
                            {
                                saveAppLogNotifications(_eAppStreamingClass, push.to, "ENVIADA");
                            }
                        }
                    }
                }
            }

            return false;

        }


        /// <summary>
        /// Inserts one log row per call and returns true once it is submitted. Submission errors
        /// propagate to the caller.
        /// </summary>
        public Boolean saveAppLogNotifications(eAppStreamingClass _eAppStreamingClass, string topic, string state)
        {

            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                var item = new AppLogPushNotifications();
                item.cdgimnasio = _eAppStreamingClass.cdgimnasio;
                item.tokenClient = _eAppStreamingClass.tokenClient;
                item.identifyClient = _eAppStreamingClass.identifyClient;
                item.topic = topic;
                item.state = state;

                db.AppLogPushNotifications.InsertOnSubmit(item);
                db.SubmitChanges();
                return true;
            }

        }
        /// <summary>
        /// noti_fecha receives the class start date passed in, not the time the notification was
        /// sent.
        /// </summary>
        public Boolean saveMyNotifications(int cdgimnasio, DateTime startDate, string url, string titulo, Boolean state, string IdClient, string body, string tipo)
        {

            using (AbstractEntityDataContext db = instanciaOBJCn())
            {

                var item = new gim_centro_notificaciones();
                item.cdgimnasio = cdgimnasio;
                item.identificacion = IdClient;
                item.noti_tipo = tipo;
                item.noti_titulo = titulo;
                item.noti_descripcion = body;
                item.noti_fecha = startDate;
                item.noti_estado = Convert.ToBoolean(state);
                item.noti_url = url;


                db.gim_centro_notificaciones.InsertOnSubmit(item);
                db.SubmitChanges();
                return true;
            }
        }


        /// <summary>
        /// When blnActivo is false, returns false without sending. Otherwise sends and returns
        /// true. Exceptions from the send are not caught here.
        /// </summary>
        public Boolean EnviarPushMensajeClaseApi(int cdgimnasio, string strDescripcion, DateTime strHoraDesde, string urlRedirect, Boolean blnActivo)
        {

            if (blnActivo == true)
            {
                sendPushImagenClase(cdgimnasio, strDescripcion, strHoraDesde, urlRedirect);
            }
            else
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Broadcasts a new-virtual-class announcement to the gym's streaming topic with schedule 0
        /// in the data payload. Unlike the streaming sends, its notification-center row is saved
        /// only after a response is read, and no log row is written. It always returns false.
        /// </summary>
        public Boolean sendPushImagenClase(int cdgimnasio, string strDescripcion, DateTime strHoraDesde, string urlRedirect)
        {


            var push = new PushNotification()
            {
                notification = new PushNotification.eNotification()
                {
                    title = "Se ha publicado una nueva clase virtual: " + strDescripcion + " el " + strHoraDesde.ToString("dd-MM-yyyy h:mm tt"),
                    body = " está transmitiendo en vivo ",
                    icon = "fcm_push_icon",
                    click_action = "FCM_PLUGIN_ACTIVITY",
                    image = ConfigurationManager.AppSettings["FCMImage"] ?? ""
                },
                data = new PushNotification.eData()
                {
                    cdgimnasio = cdgimnasio,
                    cdhorario_clase = 0,
                    url = urlRedirect
                },
                to = "/topics/streaming-" + cdgimnasio,
                priority = "high",
                restricted_package_name = ""
            };
            //Enviar notificacion a FCM
            var request = (HttpWebRequest)WebRequest.Create("https://fcm.googleapis.com/fcm/send");

            request.ContentType = "application/json";
            request.Method = "POST";
            eCompany objEntidadCompany = new eCompany();
            CompanyBll objCompany = new CompanyBll();
            objEntidadCompany = objCompany.get(cdgimnasio);
            if (objEntidadCompany != null)
            {
                request.Headers["Authorization"] = "key=" + objEntidadCompany.TokenFCM.ToString().Trim();
            }

            var serializer = new JavaScriptSerializer();
            var json = serializer.Serialize(push);


            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                streamWriter.Write(json);
            }
            var httpResponse = (HttpWebResponse)request.GetResponse();
            string response = null;
            using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
            {
                response = streamReader.ReadToEnd();

                // ReadToEnd does not return null, so this branch runs whenever the response body
                // was read.
                if (response != null)
                {
                    var _titulo = push.notification.title;
                    var _IdClient = "";
                    var _body = push.notification.body;
                    // This type label is what separates these announcements from streaming pushes
                    // in the notification center.
                    var _tipo = "Imagen para clases virtuales en la app móvil";

                    saveMyNotifications(cdgimnasio, Convert.ToDateTime(strHoraDesde), urlRedirect, _titulo, true, _IdClient, _body, _tipo);
                }
            }
            return false;

        }

    }
}
