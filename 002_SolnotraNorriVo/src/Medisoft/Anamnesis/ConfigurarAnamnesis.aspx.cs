/*
 * Loads the logged-in employee's anamnesis questions for the session's gym code, and exposes
 * static page methods that client script calls to disable, enable, delete, create and edit
 * questions and to read or save a survey-required setting. Each page method reads the "Empleado"
 * session object, builds a business-layer object scoped to that object's cdgimnasio, makes one
 * change, then lists the gym's questions again and maps them into the nested Anamnesis type as the
 * reply. Without a session, the question methods return null and the survey methods throw.
 * Page_Load fills listAnamnesis only on the first GET.
 */
using CKEditor.NET;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Suprema;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Medisoft.Anamnesis
{
    public partial class ConfigurarAnamnesis : System.Web.UI.Page
    {
        /// <summary>
        /// Filled only on a first (non-postback) request. Because a new page object is built for
        /// every request, it stays empty on postbacks.
        /// </summary>
        public List<tblAnamnesis> listAnamnesis = new List<tblAnamnesis>();
        protected void Page_Load(object sender, EventArgs e)
        {

            try
            {
                // Cleared on every request so that an error text posted back in the hidden field
                // from an earlier request is not shown again.
                hdMensajeError.Value = "";

                ObjSession sessionUsuario = new ObjSession();
                // The cast gives null when no employee is in session. A value of another type
                // throws InvalidCastException, which the catch below handles.
                sessionUsuario = (ObjSession)Session["Empleado"];

                if (!IsPostBack)
                {
                    if (sessionUsuario == null)
                    {
                        // Passing false avoids ending the request with a ThreadAbortException, and
                        // the return stops the null session from being used.
                        Response.Redirect(this.ResolveUrl("~/Empleado/Default.aspx"), false);
                        return;
                    }
                    // The gym code is given to both the constructor and the query, so only that
                    // gym's questions are listed.
                    AnamnesisBll anamnesisBll = new AnamnesisBll(sessionUsuario.cdgimnasio);
                    listAnamnesis = anamnesisBll.listarPreguntas(sessionUsuario.cdgimnasio);

                }

            }
            catch (Exception ex)
            {
                // Any failure, including business-layer errors, is reported through the hidden
                // field with the prefix "Error," instead of an error page.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// dato is the question id as text. Convert.ToInt32 turns null into 0 and throws
        /// FormatException for non-numeric text, such as "abc". A null reply means there is no
        /// session, and the caller has to handle it.
        /// </summary>
        [WebMethod]
        public static List<Anamnesis> InHabilitarPregunta(string dato)
        {

            List<Anamnesis> lista = new List<Anamnesis>();
            List<tblAnamnesis> listaPreguntas = new List<tblAnamnesis>();
            ObjSession sessionUsuario = new ObjSession();
            sessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sessionUsuario == null) { 
            return null;
            }

            // Only the active flag, the modification audit fields and the company are set on this
            // record. What the update writes from it is decided by actualizarPreguntasAnamnesis.
            tblAnamnesis anamnesis = new tblAnamnesis();
            AnamnesisBll anamnesisBll = new AnamnesisBll(sessionUsuario.cdgimnasio);
            anamnesis.bitActivo = false;
            anamnesis.strUsuarioModificacion = sessionUsuario.NombreUsuario;
            anamnesis.intEmpresa = sessionUsuario.cdgimnasio;
            anamnesis.datFechaModificacion = DateTime.Now;
            // For example, dato "15" updates question 15 of the session's gym.
            anamnesisBll.actualizarPreguntasAnamnesis(anamnesis, sessionUsuario.cdgimnasio, Convert.ToInt32(dato));

            // The gym's full list is fetched again after the change, so the reply already reflects
            // the new state.
            listaPreguntas = anamnesisBll.listarPreguntas(sessionUsuario.cdgimnasio);
            foreach (tblAnamnesis s in listaPreguntas)
            {
                // Only the creation audit fields are copied. strUsuarioModificacion and
                // datFechaModificacion keep their defaults, null and DateTime.MinValue, in every
                // reply.
                Anamnesis anam = new Anamnesis();
                anam.idAnamnesis = s.intPkAnamnesis;
                anam.strDescripcion = s.strDescripcion;
                anam.bitGeneraAlerta = s.bitGeneraAlerta;
                anam.intEmpresa = s.intEmpresa;
                anam.bitActivo = s.bitActivo;
                anam.strUsuarioCreacion = s.strUsuarioCreacion;
                anam.datFechaCreacion = s.datFechaCreacion;
                lista.Add(anam);
            }
            return lista;
        }

        /// <summary>
        /// Follows the same steps as InHabilitarPregunta but sets bitActivo to true, so it shares
        /// its id parsing and its null reply when there is no session.
        /// </summary>
        [WebMethod]
        public static List<Anamnesis> HabilitarPregunta(string dato)
        {

            List<Anamnesis> lista = new List<Anamnesis>();
            List<tblAnamnesis> listaPreguntas = new List<tblAnamnesis>();
            ObjSession sessionUsuario = new ObjSession();
            sessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sessionUsuario == null) { 
            return null;
            }

            tblAnamnesis anamnesis = new tblAnamnesis();
            AnamnesisBll anamnesisBll = new AnamnesisBll(sessionUsuario.cdgimnasio);
            anamnesis.bitActivo = true;
            anamnesis.strUsuarioModificacion = sessionUsuario.NombreUsuario;
            anamnesis.intEmpresa = sessionUsuario.cdgimnasio;
            anamnesis.datFechaModificacion = DateTime.Now;
            anamnesisBll.actualizarPreguntasAnamnesis(anamnesis, sessionUsuario.cdgimnasio, Convert.ToInt32(dato));

            listaPreguntas = anamnesisBll.listarPreguntas(sessionUsuario.cdgimnasio);
            foreach (tblAnamnesis s in listaPreguntas)
            {
                Anamnesis anam = new Anamnesis();
                anam.idAnamnesis = s.intPkAnamnesis;
                anam.strDescripcion = s.strDescripcion;
                anam.bitGeneraAlerta = s.bitGeneraAlerta;
                anam.intEmpresa = s.intEmpresa;
                anam.bitActivo = s.bitActivo;
                anam.strUsuarioCreacion = s.strUsuarioCreacion;
                anam.datFechaCreacion = s.datFechaCreacion;
                lista.Add(anam);
            }
            return lista;
        }

        /// <summary>
        /// Deletes by gym code and parsed id without building a record, then returns the list that
        /// remains.
        /// </summary>
        [WebMethod]
        public static List<Anamnesis> EliminarPregunta(string dato)
        {

            List<Anamnesis> lista = new List<Anamnesis>();
            List<tblAnamnesis> listaPreguntas = new List<tblAnamnesis>();
            ObjSession sessionUsuario = new ObjSession();
            sessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sessionUsuario == null) { 
            return null;
            }

            AnamnesisBll anamnesisBll = new AnamnesisBll(sessionUsuario.cdgimnasio);
            anamnesisBll.ElimnarPregunta(sessionUsuario.cdgimnasio, Convert.ToInt32(dato));
            listaPreguntas = anamnesisBll.listarPreguntas(sessionUsuario.cdgimnasio);
            foreach (tblAnamnesis s in listaPreguntas)
            {
                Anamnesis anam = new Anamnesis();
                anam.idAnamnesis = s.intPkAnamnesis;
                anam.strDescripcion = s.strDescripcion;
                anam.bitGeneraAlerta = s.bitGeneraAlerta;
                anam.intEmpresa = s.intEmpresa;
                anam.bitActivo = s.bitActivo;
                anam.strUsuarioCreacion = s.strUsuarioCreacion;
                anam.datFechaCreacion = s.datFechaCreacion;
                lista.Add(anam);
            }
            return lista;
        }

        /// <summary>
        /// dato is a JSON array, and only its first element is read, using the fields pregunta and
        /// alert. An empty array makes stuff[0] throw, and extra elements are ignored.
        /// </summary>
        [WebMethod]
        public static List<Anamnesis> registrarPregunta(string dato)
        {

            List<Anamnesis> lista = new List<Anamnesis>();
            List<tblAnamnesis> listaPreguntas = new List<tblAnamnesis>();
            ObjSession sessionUsuario = new ObjSession();
            sessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sessionUsuario == null) { 
            return null;
            }

            // Deserializing without a type gives a dynamic JSON token, so a missing pregunta or
            // alert field only fails when it is accessed below.
            dynamic stuff = JsonConvert.DeserializeObject(dato);
            tblAnamnesis anamnesis = new tblAnamnesis();
            AnamnesisBll anamnesisBll = new AnamnesisBll(sessionUsuario.cdgimnasio);
            anamnesis.strDescripcion = stuff[0].pregunta.Value;
            // Convert.ToBoolean accepts "true" or "false" in any case, or a JSON boolean. For
            // example, {"alert":"True"} gives true, while "si" throws FormatException.
            anamnesis.bitGeneraAlerta = Convert.ToBoolean(stuff[0].alert.Value);
            anamnesis.intEmpresa = sessionUsuario.cdgimnasio;
            anamnesis.bitActivo = true;
            // Only an empty user name becomes "N/A". A null name is stored as null, because the
            // test compares against "" only.
            anamnesis.strUsuarioCreacion = sessionUsuario.NombreUsuario == "" ? "N/A" : sessionUsuario.NombreUsuario;
            anamnesis.datFechaCreacion = DateTime.Now;
            // When the check returns true, the method returns null without inserting. The caller
            // therefore gets null both for this case and for a missing session.
            if (anamnesisBll.validarRegistroUnico(sessionUsuario.cdgimnasio, anamnesis.strDescripcion))
            {
                return null;
            }
            else
            {
                anamnesisBll.insertarPregunta(anamnesis);

                listaPreguntas = anamnesisBll.listarPreguntas(sessionUsuario.cdgimnasio);
                foreach (tblAnamnesis s in listaPreguntas)
                {
                    Anamnesis anam = new Anamnesis();
                    anam.idAnamnesis = s.intPkAnamnesis;
                    anam.strDescripcion = s.strDescripcion;
                    anam.bitGeneraAlerta = s.bitGeneraAlerta;
                    anam.intEmpresa = s.intEmpresa;
                    anam.bitActivo = s.bitActivo;
                    anam.strUsuarioCreacion = s.strUsuarioCreacion;
                    anam.datFechaCreacion = s.datFechaCreacion;
                    lista.Add(anam);
                }
                return lista;
            }
        }

        /// <summary>
        /// Reads idP, pregunta and alert from the first element of a JSON array. For example,
        /// [{"idP":"7","pregunta":"...","alert":"false"}] edits question 7.
        /// </summary>
        [WebMethod]
        public static List<Anamnesis> modificarPregunta(string dato)
        {

            List<Anamnesis> lista = new List<Anamnesis>();
            List<tblAnamnesis> listaPreguntas = new List<tblAnamnesis>();
            ObjSession sessionUsuario = new ObjSession();
            sessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sessionUsuario == null) { 
            return null;
            }

            dynamic stuff = JsonConvert.DeserializeObject(dato);
            tblAnamnesis anamnesis = new tblAnamnesis();
            AnamnesisBll anamnesisBll = new AnamnesisBll(sessionUsuario.cdgimnasio);
            int idP = Convert.ToInt32(stuff[0].idP.Value);
            anamnesis.strDescripcion = stuff[0].pregunta.Value;
            anamnesis.bitGeneraAlerta = Convert.ToBoolean(stuff[0].alert.Value);
            // Editing always sets bitActivo to true, so saving a disabled question also enables it
            // again.
            anamnesis.bitActivo = true;
            // Unlike the enable and disable methods, intEmpresa is not set on this record. The gym
            // code is passed only as the update's argument.
            anamnesis.strUsuarioModificacion = sessionUsuario.NombreUsuario == "" ? "N/A" : sessionUsuario.NombreUsuario;
            anamnesis.datFechaModificacion = DateTime.Now;
            anamnesisBll.actualizarPreguntasAnamnesis(anamnesis, sessionUsuario.cdgimnasio, idP);

            listaPreguntas = anamnesisBll.listarPreguntas(sessionUsuario.cdgimnasio);
            foreach (tblAnamnesis s in listaPreguntas)
            {
                Anamnesis anam = new Anamnesis();
                anam.idAnamnesis = s.intPkAnamnesis;
                anam.strDescripcion = s.strDescripcion;
                anam.bitGeneraAlerta = s.bitGeneraAlerta;
                anam.intEmpresa = s.intEmpresa;
                anam.bitActivo = s.bitActivo;
                anam.strUsuarioCreacion = s.strUsuarioCreacion;
                anam.datFechaCreacion = s.datFechaCreacion;
                lista.Add(anam);
            }
            return lista;
        }
        /// <summary>
        /// Throws when there is no session instead of returning null, so client script sees a
        /// failed call. Otherwise it returns the business layer's success flag unchanged.
        /// </summary>
        [WebMethod]
        public static bool SaveParameterSurvey(bool requiredSurvey)
        {
            ObjSession sessionUser = new ObjSession();
            sessionUser = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sessionUser == null) { 
                throw new Exception("Debe Iniciar Sesión.");
            }
            GimnasiosBll gimnasiosBll = new GimnasiosBll(sessionUser.cdgimnasio);
            bool actualizacionGimnasio = gimnasiosBll.UpdateParameterSurvey(sessionUser.cdgimnasio, requiredSurvey);
            if (actualizacionGimnasio)
            {
                return true;
            }
            else
            {

                return false;
            }

        }

        /// <summary>
        /// Returns the gym's stored survey-required flag, and throws the same session error as
        /// SaveParameterSurvey.
        /// </summary>
        [WebMethod]
        public static bool GetConfigurationRequiredSurvey()
        {
            ObjSession sessionUser = new ObjSession();
            sessionUser = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sessionUser == null) { 
            
                    throw new Exception("Debe Iniciar Sesión.");
            }

            GimnasiosBll gimnasiosBll = new GimnasiosBll(sessionUser.cdgimnasio);

            bool ParameterSurvey = gimnasiosBll.GetConfigurationRequiredSurvey(sessionUser.cdgimnasio);

            return ParameterSurvey;
        }

        /// <summary>
        /// The shape of each item returned to client script. It mirrors the tblAnamnesis fields
        /// that the mapping copies, and its modification fields are never filled in this page.
        /// </summary>
        [Serializable]
        public class Anamnesis
        {
            public int idAnamnesis { get; set; }
            public string strDescripcion { get; set; }
            public bool bitGeneraAlerta { get; set; }
            public int intEmpresa { get; set; }
            public bool bitActivo { get; set; }
            public string strUsuarioCreacion { get; set; }
            public DateTime datFechaCreacion { get; set; }
            public string strUsuarioModificacion { get; set; }
            public DateTime datFechaModificacion { get; set; }
        }

    }
}
