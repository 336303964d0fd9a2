/*
 * Manages a gym's outgoing mail and SMS sending settings. Page_Load builds an HTML option list of
 * SMS platforms into ListPlataforma for the markup to emit. The selectInfoMailServer and
 * saveInfoMailServer page methods create a page instance to reach the private helpers. Those
 * helpers copy a gim_servidor_correo record into an eServidorCorreo and save one through
 * ServidorCorreoBll. obtenerSmsEnviados returns the BLL's string for SMS sent in a date range.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using System.Web.Services;
using System.Data.SqlClient;
using NorriVo.Core.Session;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public partial class Empleado_Configuracion_ConfiguracionServidorCorreo : System.Web.UI.Page
    {
        /// <summary>
        /// HTML option markup read by the .aspx page. Each request gets a new page instance, so it
        /// starts empty and is built once per load.
        /// </summary>
        public string ListPlataforma = "";

       
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            // With no session the list stays empty and the page still renders.
            if (sesion != null)
            {

                ServidorCorreoBll servidorCorreoBLL = new ServidorCorreoBll(sesion.cdgimnasio);
                List<gim_plataformasSMS> plataformaSMS= servidorCorreoBLL.GetplataformasSMS(sesion.cdgimnasio);

                foreach (var item in plataformaSMS)
                {

                    // Each platform becomes one option element; for example code 3 with name N
                    // produces <option value=3>N</option>.
                    ListPlataforma +=
                   "<option value=" + item.int_codigoPFM + ">" + item.str_nombrePFM + "</option>";
                }

            }
        }

        #region Funciones privadas

        /// <summary>
        /// Copies the stored record field by field. A property added to the entity must also be
        /// added here, or it stays at its default. Returns null when the gym has no record.
        /// </summary>
        private eServidorCorreo ConsultarServidorCorreo(int cdgimnasio)
        {
            ServidorCorreoBll servidorCorreoBLL = new ServidorCorreoBll(cdgimnasio);
           
            gim_servidor_correo servidorCorreo = servidorCorreoBLL.GetServidorByIdGimnasio(cdgimnasio);
            eServidorCorreo servidor = new eServidorCorreo();
            if (servidorCorreo != null)
            {
                servidor.cdgimnasio = servidorCorreo.cdgimnasio;
                servidor.sc_ServidorSMTP = servidorCorreo.sc_ServidorSMTP;
                servidor.sc_Puerto = servidorCorreo.sc_Puerto;
                servidor.sc_Usuario = servidorCorreo.sc_Usuario;
                servidor.sc_Password = servidorCorreo.sc_Password;
                servidor.sc_bool_modificado = servidorCorreo.sc_bool_modificado;
                //sms
                servidor.sc_ModCom_confenv_SMS_login = servidorCorreo.sc_ModCom_confenv_SMS_login;
                servidor.sc_ModCom_confenv_SMS_pwd = servidorCorreo.sc_ModCom_confenv_SMS_pwd;
                servidor.sc_ModCom_confenv_SMS_codigopais = servidorCorreo.sc_ModCom_confenv_SMS_codigopais;
                //Mail
                servidor.sc_ModCom_confenv_MAIL_login = servidorCorreo.sc_ModCom_confenv_MAIL_login;
                servidor.sc_ModCom_confenv_MAIL_pwd = servidorCorreo.sc_ModCom_confenv_MAIL_pwd;

                servidor.sc_ModCom_confenv_MAIL_mailboxFromId = servidorCorreo.sc_ModCom_confenv_MAIL_mailboxFromId;
                servidor.sc_ModCom_confenv_MAIL_mailboxReplyId = servidorCorreo.sc_ModCom_confenv_MAIL_mailboxReplyId;
                servidor.sc_ModCom_confenv_MAIL_mailboxReportId = servidorCorreo.sc_ModCom_confenv_MAIL_mailboxReportId;
                servidor.sc_ModCom_confenv_MAIL_packageId = servidorCorreo.sc_ModCom_confenv_MAIL_packageId;
                servidor.sc_ModCom_confenv_MAIL_apiKey = servidorCorreo.sc_ModCom_confenv_MAIL_apiKey;
                servidor.sc_ModCom_confenv_MAIL_URL = servidorCorreo.sc_ModCom_confenv_MAIL_URL;


                servidor.sc_txtRemitente = servidorCorreo.sc_txtRemitente;
                servidor.bits_replica = servidorCorreo.bits_replica;
                servidor.sc_bitInactivo = servidorCorreo.sc_bitInactivo;
                servidor.sc_intPriority = servidorCorreo.sc_intPriority;
                servidor.sc_intContEnvios = servidorCorreo.sc_intContEnvios;
                servidor.sc_intLimiteEnvioMasivo = servidorCorreo.sc_intLimiteEnvioMasivo;
                servidor.int_codigoPFM = servidorCorreo.int_codigoPFM;
                return servidor;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The BLL is built with objMailServer.cdgimnasio, so callers must set that field first, as
        /// saveInfoMailServer does.
        /// </summary>
        private bool GuardarServidorcorreo(eServidorCorreo objMailServer)
        {
            ServidorCorreoBll servidorCorreoBLL = new ServidorCorreoBll(objMailServer.cdgimnasio);
            return servidorCorreoBLL.saveInfoMailServer(objMailServer);
        }
        #endregion

        /// <summary>
        /// The page instance exists only to call the private instance helper. Null comes back both
        /// when there is no session and when no configuration exists, and the client cannot tell
        /// the two apart.
        /// </summary>
        [WebMethod]
        public static eServidorCorreo selectInfoMailServer()
        {
            ObjSession sesion = new ObjSession();
            Empleado_Configuracion_ConfiguracionServidorCorreo p = new Empleado_Configuracion_ConfiguracionServidorCorreo();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null) return null;
            else
                return p.ConsultarServidorCorreo(sesion.cdgimnasio);
        }

        /// <summary>
        /// Overwrites cdgimnasio with the session's value, so whatever the client sent for it is
        /// ignored and the record is saved for the session's gym.
        /// </summary>
        [WebMethod]
        public static bool saveInfoMailServer(eServidorCorreo objMailServer)
        {
            ObjSession sesion = new ObjSession();
            Empleado_Configuracion_ConfiguracionServidorCorreo p = new Empleado_Configuracion_ConfiguracionServidorCorreo();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null) return false;
            else
            {
                objMailServer.cdgimnasio = sesion.cdgimnasio;
                return p.GuardarServidorcorreo(objMailServer);
            }
        }

        /// <summary>
        /// Uses the parameterless BLL constructor and passes the gym id only to the query. The
        /// dates arrive from the JSON request already converted to DateTime.
        /// </summary>
        [WebMethod]
        public static string obtenerSmsEnviados(DateTime fechaInicial, DateTime fechaFinal)
        {
            ObjSession sesion = new ObjSession();
            ServidorCorreoBll servidorCorreoBLL = new ServidorCorreoBll();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null) return null;
            else
                return servidorCorreoBLL.consultarSmsEnviados(fechaInicial, fechaFinal, sesion.cdgimnasio);
        }
    }
}
