/*
 * Serves the notifications report page. Page_Load checks the session and, on first load, reads the
 * gym's report day limit into diasConfReporte. The cargarInforme web method queries notifications
 * for a date range and a client identification. It turns each row into strings, splitting the send
 * timestamp into date and time and turning the read flag into text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.Services;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using NorriVo.Core;
using NorriVo.Core.BLL;

namespace Solnotra.NorriVo.Informes
{
    public partial class InformeNotificaciones : System.Web.UI.Page
    {
        /// <summary>
        /// Report day limit as text. It keeps "31" unless the configuration supplies a value.
        /// </summary>
        public string diasConfReporte = "31";
        protected void Page_Load(object sender, EventArgs e)
        {

            // Returns before the configuration is read when there is no session, so the default
            // stays in place.
            if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                return;


            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];

            if (!IsPostBack)
            {
                if (objSession != null)
                {
                    int idgim = objSession.cdgimnasio;

                    tblConfiguracion ofConfiguracion = new tblConfiguracion();
                    ConfiguracionBll oCConfiguracionBll = new ConfiguracionBll(idgim);
                    ofConfiguracion = oCConfiguracionBll.GetConfiguration(idgim);
                    if (ofConfiguracion != null)
                    {
                        // An `is int` test on a nullable int is true only when it holds a value,
                        // so a missing limit keeps the default.
                        if (ofConfiguracion.intLimitNumberDaysReports is int)
                        {
                            this.diasConfReporte = ofConfiguracion.intLimitNumberDaysReports == null ? "31" : ofConfiguracion.intLimitNumberDaysReports.ToString();
                        }
                    }
                }
            }


        }

        public class ConsultaInforme
        {
            /// <summary>
            /// Holds the same three filters that cargarInforme receives as separate parameters.
            /// </summary>
            public string Fechadesde { get; set; }
            public string Fechahasta { get; set; }
            public string identificacion { get; set; }
        }

        public class infNotificaciones
        {
            public string identificacion { get; set; }
            public string nombreCliente { get; set; }
            public string fechaEnvioNotificacion { get; set; }
            public string horaEnvioNotificacion { get; set; }
            public string tituloNotificacion { get; set; }
            public string mensajeNotificacion { get; set; }
            public string estadoNotificacion { get; set; }


        }

        /// <summary>
        /// Throws "DeadSession" without a session. It returns an empty list, not null, when the
        /// query gives a null or empty table.
        /// </summary>
        [WebMethod]
        public static List<infNotificaciones> cargarInforme(DateTime Fechadesde, DateTime Fechahasta, string identificacion)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            DateTime fechadesde = Fechadesde;
            DateTime fechahasta = Fechahasta;
            DataTable dt1 = new DataTable("Informe");
            InformeBll oInformeBll = new InformeBll(objSession.cdgimnasio);
            dt1 = oInformeBll.listaNotificaciones(objSession.cdgimnasio, fechadesde, fechahasta, identificacion);


            List<infNotificaciones> lista = new List<infNotificaciones>();
            if (dt1 != null)
            {
                if (dt1.Rows.Count > 0)
                {
                    foreach (DataRow row in dt1.Rows)
                    {
                        infNotificaciones item = new infNotificaciones();

                        item.identificacion = row["cli_identifi"].ToString();
                        item.nombreCliente = row["Nombre"].ToString();
                        // The date and time both come from noti_fecha and are formatted with the
                        // current culture's short patterns.
                        item.fechaEnvioNotificacion = Convert.ToDateTime(row["noti_fecha"].ToString()).ToShortDateString();
                        item.horaEnvioNotificacion = Convert.ToDateTime(row["noti_fecha"].ToString()).ToShortTimeString();
                        item.tituloNotificacion = row["noti_titulo"].ToString();
                        item.mensajeNotificacion = row["noti_descripcion"].ToString();
                        // The flag's text must parse as a boolean, such as "True" or "False". True
                        // means the notification is unread ("Sin Leer") and false means read
                        // ("Leida").
                        item.estadoNotificacion = Convert.ToBoolean(row["noti_estado"].ToString()) ? "Sin Leer" : "Leida";
                        lista.Add(item);

                    }


                }


            }

            return lista;


        }

    }
}
