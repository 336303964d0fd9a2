/*
 * Builds the option lists for an employee page that records client training. On the first request,
 * Page_Load checks for a session, reads the gym code from the "Empleado" session object, and fills
 * an exercise option list. Two static web methods read that same session entry to scope their
 * queries to the gym. One method returns autocomplete entries for clients. The other returns an
 * HTML option list of one client's training plans.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_InfRegistroEntrenamientoEmp : Page
    {
        /// <summary>
        /// Holds HTML option markup for the exercises. It is only filled on the first request, so
        /// on postbacks it stays empty.
        /// </summary>
        public string ejerciciosList = "";
        /// <summary>
        /// Set from the session on the first request only, like ejerciciosList.
        /// </summary>
        public string cdGimnasio = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request, postbacks included, before anything else runs.
            hdMensajeError.Value = "";
            ObjSession objSessionAct = new ObjSession();
            if (!Page.IsPostBack)
            {
                // Without a session the method returns early, so cdGimnasio and ejerciciosList
                // keep their empty defaults.
                if (!RegistrarSesion.ValidarSiHaySesion()) return;

                objSessionAct = (ObjSession)Session["Empleado"];
                cdGimnasio = objSessionAct.cdgimnasio.ToString();
                cargarDatosCombos(objSessionAct.cdgimnasio);
            }
        }

        private void cargarDatosCombos(int cdGimnasioAct)
        {
            EjerciciosBll objEjerciciosBll = new EjerciciosBll(cdGimnasioAct);
            DataTable dtEjercicios = objEjerciciosBll.consultarEjercicios(cdGimnasioAct);

            // The leading option with value 0 and no text acts as the blank choice.
            ejerciciosList = "<option value='0'></option>";
            foreach (DataRow dr in dtEjercicios.Rows)
            {
                ejerciciosList += "<option value='" + System.Web.HttpUtility.HtmlEncode(dr["intPkEjercicio"].ToString()) + "'>" + System.Web.HttpUtility.HtmlEncode(dr["strDescripcion"].ToString()) + "</option>";
            }
            // Removing every quote and line break leaves attributes unquoted, as in value=5.
            // HtmlEncode writes quotes inside text as entities, so those survive this step.
            ejerciciosList = ejerciciosList.Trim().Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("'", string.Empty).Replace("\"", string.Empty);
        }
        #region WebMethods

        #region ConsultarClientes
        /// <summary>
        /// Listado de Clientes
        /// </summary>
        /// <param name="text">Nombre a Filtrar</param>
        /// <returns>Lista</returns>
        [WebMethod]
        public static List<object> ConsultarClientes(string text)
        {

            try
            {
                ObjSession objSessionAct = new ObjSession();
                objSessionAct = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

                RutinasClientesBll objRutinasMaCtrl = new RutinasClientesBll(objSessionAct.cdgimnasio);
                // Filters the clients by the typed text within the session's gym.
                List<gim_clientes> dt = objRutinasMaCtrl.GetClientsWithRoutine(objSessionAct.cdgimnasio, text);

                List<object> autocompletar = new List<object>();

                foreach (gim_clientes item in dt)
                {
                    // A null second surname becomes empty, so "Ana", "Ruiz", null gives "Ana Ruiz
                    // " with a trailing space.
                    var apellido2 = (item.cli_segundo_apellido == null) ? "" : item.cli_segundo_apellido.ToString();
                    var value = item.cli_nombres.ToString() + " " + item.cli_primer_apellido.ToString() + " " + apellido2;
                    var key = item.cli_identifi.ToString();
                    // The label carries the identification and the value carries the full name.
                    autocompletar.Add(new { label = key, value = value });
                }

                return autocompletar;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region ConsultarDatos
        /// <summary>
        /// Retorna el listado de Planes del Cliente
        /// </summary>
        /// <param name="identificacion">Identificacion del cliente</param>
        /// <returns>Listado</returns>
        [WebMethod]
        public static string ConsultarPlanEntrenamiento(String identificacion)
        {
            #region Datos Sesion

            ObjSession objSessionAct = new ObjSession();
            objSessionAct = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            // With no employee session the caller gets an empty string instead of an option list.
            if (objSessionAct == null) 
            {
                return "";
            }

            RutinasClientesBll objRutinasMaCtrl = new RutinasClientesBll(objSessionAct.cdgimnasio);

            #endregion

            List<tblRutinasClientes> objListRutinasEmpleado = objRutinasMaCtrl.ConsultarTodasRutinasCliente(identificacion, objSessionAct.cdgimnasio);
            // Starts with the same blank option 0 used for the exercise list.
            string result = "<option value='0'></option>";
            foreach (tblRutinasClientes item in objListRutinasEmpleado)
            {
                string date = "";
                // A plan without a validity date is still listed, with no date after the label
                // text.
                if (item.datVigencia.HasValue)
                {
                    // Turns the date into text and parses it back, then shows it as a short date
                    // in the current culture.
                    date = DateTime.Parse(item.datVigencia.ToString()).ToShortDateString();
                }
                result += "<option value='" + item.intPKRutina + "'>Plan de entrenamiento " + date + "</option>";
            }

            return result;            
        }
        #endregion

        #endregion
    }
}
