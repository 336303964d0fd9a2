/*
 * Code-behind for a page that lists, adds, edits, enables, disables and deletes muscle groups for
 * the gym held in the "Empleado" session object. Each static web method reads that session,
 * returns null when it is missing, and otherwise passes the session's cdgimnasio and user to a
 * helper that switches on the table name and calls GruposMuscularesBll. "tblGruposMusculares" is
 * the only table name the helpers handle; any other name gives false or null. Write outcomes go
 * back to the client as strings that start with "Exitoso," or "Error,". Listing depends on
 * consultarMaestro setting the static descripMaestroSeleccionado before listMaestros reads it.
 */
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Core = NorriVo.Core;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_MaetroGrupouscular : System.Web.UI.Page
    {

        #region Metodos
        /// <summary>
        /// Static, so one value is shared by every request and user in the application domain.
        /// consultarMaestro and cargarEditarMaestro write it, and listMaestros copies it into each
        /// row's desTablaMaestro.
        /// </summary>
        public static string descripMaestroSeleccionado = string.Empty;
        /// <summary>
        /// Clears hdMensajeError on every request so an earlier message is not shown again. An
        /// exception is written to the same hidden field with the "Error," prefix used by the web
        /// methods.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {


                global::NorriVo.Core.Session.ObjSession session = new global::NorriVo.Core.Session.ObjSession();
                hdMensajeError.Value = "";;
                session = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
           

                if (!IsPostBack)
                {
                    // The session check runs only on the first GET and not on postbacks. When it
                    // fails, the method stops before any further work.
                    if (!RegistrarSesion.ValidarSiHaySesion())
                        return;
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }


        }
        /// <summary>
        /// For "tblGruposMusculares" this sets the shared label and returns the business layer's
        /// table for the gym. Any other table name returns null without touching the label.
        /// </summary>
        public static DataTable consultarMaestro(string tabla, int cdgimnasio)
        {

            DataTable resultado = new DataTable();
            if (tabla == "tblGruposMusculares")
            {
                descripMaestroSeleccionado = "Grupos musculares";
                GruposMuscularesBll _GruposMuscularesBll = new GruposMuscularesBll(cdgimnasio);
                return resultado = _GruposMuscularesBll.consultarGruposMusculares(cdgimnasio);
            }
            else
                return null;

        }
        /// <summary>
        /// Builds a new record that is active, stamped with the creating user and the current time,
        /// and tagged with the given measurement type. The uniqueness check runs before the insert.
        /// A duplicate name throws instead of returning false.
        /// </summary>
        public static bool guardarMaestro(string valor, string tabla, int cdgimnasio, string usuario, int IdTipoMedi)
        {
            switch (tabla)
            {
                case "tblGruposMusculares":
                    GruposMuscularesBll _GruposMuscularesBll = new GruposMuscularesBll(cdgimnasio);
                    tblGruposMusculares _tblGruposMusculares = new tblGruposMusculares();
                    _tblGruposMusculares.strDescripcion = valor;
                    _tblGruposMusculares.intEmpresa = cdgimnasio;
                    _tblGruposMusculares.bitActivo = true;
                    _tblGruposMusculares.strUsuarioCreacion = usuario;
                    _tblGruposMusculares.datFechaCreacion = DateTime.Now;
                    _tblGruposMusculares.intTipoMedicion = IdTipoMedi;
                    // A duplicate such as "Pecho" throws "El grupo muscular Pecho ya existe".
                    // guardarMaestros catches it and returns "Error,El grupo muscular Pecho ya
                    // existe" to the client.
                    if (_GruposMuscularesBll.validarRegistroUnico(cdgimnasio, valor))
                        throw new Exception("El grupo muscular " + valor + " ya existe");
                    else
                        return _GruposMuscularesBll.insertar(_tblGruposMusculares);

                default:
                    return false;

            }
        }
        /// <summary>
        /// Sets only the company, the active flag and the modification audit fields. The record id
        /// is passed to actualizar separately, not set on the entity.
        /// </summary>
        public static bool habilitarMaestro(int idMaestro, bool activo, string tabla, int cdgimnasio, string usuario)
        {
            switch (tabla)
            {
                case "tblGruposMusculares":
                    GruposMuscularesBll _GruposMuscularesBll = new GruposMuscularesBll(cdgimnasio);
                    tblGruposMusculares _tblGruposMusculares = new tblGruposMusculares();

                    _tblGruposMusculares.intEmpresa = cdgimnasio;
                    _tblGruposMusculares.bitActivo = activo;
                    _tblGruposMusculares.strUsuarioModificacion = usuario;
                    _tblGruposMusculares.datFechaModificacion = DateTime.Now;

                    return _GruposMuscularesBll.actualizar(_tblGruposMusculares, cdgimnasio, idMaestro);

                default:
                    return false;

            }
        }
        /// <summary>
        /// Sends the new description and measurement type with bitActivo forced to true, so saving
        /// an edit also leaves the record active.
        /// </summary>
        public static bool editarMaestro(int idMaestro, string tabla, int cdgimnasio, string usuario, string descripcion, int idTipoMedi)
        {
            switch (tabla)
            {
                case "tblGruposMusculares":
                    GruposMuscularesBll _GruposMuscularesBll = new GruposMuscularesBll(cdgimnasio);
                    tblGruposMusculares _tblGruposMusculares = new tblGruposMusculares();
                    _tblGruposMusculares.intEmpresa = cdgimnasio;
                    _tblGruposMusculares.strDescripcion = descripcion;
                    _tblGruposMusculares.strUsuarioModificacion = usuario;
                    _tblGruposMusculares.datFechaModificacion = DateTime.Now;
                    _tblGruposMusculares.bitActivo = true;
                    _tblGruposMusculares.intTipoMedicion = idTipoMedi;
                    return _GruposMuscularesBll.actualizar(_tblGruposMusculares, cdgimnasio, idMaestro);

                default:
                    return false;

            }
        }
        /// <summary>
        /// Loads one record by gym and id and joins its description and measurement type with a
        /// comma. For example, "Pecho" with type 2 gives "Pecho,2". The table name plays no part
        /// here, and the shared label is always set to the muscle-group text.
        /// </summary>
        public static string cargarEditarMaestro(int cdgimnasio, int id)
        {
            DataTable resultado = new DataTable();
            descripMaestroSeleccionado = "Grupos musculares";
            GruposMuscularesBll _GruposMuscularesBll = new GruposMuscularesBll(cdgimnasio);
            tblGruposMusculares _tblGruposMusculares = new tblGruposMusculares();
            _tblGruposMusculares = _GruposMuscularesBll.consultarGruposMusculares(cdgimnasio, id);
            return _tblGruposMusculares.strDescripcion.ToString() + "," + _tblGruposMusculares.intTipoMedicion.ToString();
        }

        /// <summary>
        /// Deletion is scoped by both gym and id through the business layer's Elimnar.
        /// </summary>
        public static bool eliminarMaestro(int idMaestro, string tabla, int cdgimnasio)
        {
            switch (tabla)
            {
                case "tblGruposMusculares":
                    GruposMuscularesBll _GruposMuscularesBll = new GruposMuscularesBll(cdgimnasio);

                    return _GruposMuscularesBll.Elimnar(cdgimnasio, idMaestro);

                default:
                    return false;

            }
        }

        #endregion

        /// <summary>
        /// Row shape returned to the client by cargarMaestros, serialized from these public
        /// properties.
        /// </summary>
        [Serializable]
        public class Maestros
        {
            public int idMaestro { get; set; }
            public int idFkMaestro { get; set; }
            public string descripcion { get; set; }
            public string desTablaMaestro { get; set; }
            public int idEmpresa { get; set; }
            public bool bitActivo { get; set; }
            public int idTipoMedicion { get; set; }
        }

        /// <summary>
        /// Returns null instead of an empty list when the query has no rows. Columns 0 to 2 are
        /// read by position; the company, active flag and measurement type are read by column name.
        /// </summary>
        public static List<Maestros> listMaestros(string tabla, int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<Maestros> listM = new List<Maestros>();

            DataTable dt = new DataTable();
            dt = consultarMaestro(tabla, cdgimnasio);
            if (dt.Rows.Count == 0)
                return null;
            else
            {
                foreach (DataRow dr in dt.Rows)
                {
                    Maestros maestros = new Maestros();
                    maestros.idMaestro = Convert.ToInt32(dr[0].ToString());
                    // Column 1 holds either a numeric foreign key or the description. For a row
                    // (5, "3", "Bíceps"), idFkMaestro becomes 3 and the description is taken from
                    // column 2. For (5, "Espalda", ...), idFkMaestro becomes 0 and the description
                    // is "Espalda".
                    maestros.idFkMaestro = funciones.IsNumeric(dr[1].ToString()) ? Convert.ToInt32(dr[1].ToString()) : 0;
                    maestros.descripcion = !funciones.IsNumeric(dr[1].ToString()) ? dr[1].ToString() : dr[2].ToString();
                    // Valid only because consultarMaestro ran just above and set the shared field.
                    maestros.desTablaMaestro = descripMaestroSeleccionado;
                    maestros.idEmpresa = Convert.ToInt32(dr["intEmpresa"].ToString());
                    maestros.bitActivo = Convert.ToBoolean(dr["bitActivo"].ToString());
                    maestros.idTipoMedicion = Convert.ToInt32(dr["intTipoMedicion"].ToString());
                    listM.Add(maestros);
                }
                return listM;
            }
        }

        /// <summary>
        /// dato is the table name, not JSON. Without a session the client receives null rather than
        /// an error string.
        /// </summary>
        [WebMethod]
        public static List<Maestros> cargarMaestros(string dato)
        {
            global::NorriVo.Core.Session.ObjSession session = new global::NorriVo.Core.Session.ObjSession();
            session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
            {
                return null;
            }
            else
            {
                return listMaestros(dato, session.cdgimnasio);
            }
        }

        /// <summary>
        /// Exceptions, including the duplicate-name exception from guardarMaestro, become "Error,"
        /// plus the message. The creating user comes from session.NombreUsuario.
        /// </summary>
        [WebMethod]
        public static string guardarMaestros(string valor, string tabla, int tipoMedici)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession session = new global::NorriVo.Core.Session.ObjSession();
                session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                {
                    return null;
                }
                else
                {
                    if (guardarMaestro(valor, tabla, session.cdgimnasio, session.NombreUsuario, tipoMedici))
                        return "Exitoso,El maestro se registró correctamente";
                    else
                        return "Error,No se pudo insertar el registro";
                }
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// dato is a JSON array, and only its first element is read. For example,
        /// [{"idMaestro":7,"tabla":"tblGruposMusculares"}] enables id 7. The audit user here is
        /// session.Usuario, whereas guardarMaestros and editarMaestros use NombreUsuario.
        /// </summary>
        [WebMethod]
        public static string habilitarMaestro(string dato)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession session = new global::NorriVo.Core.Session.ObjSession();
                session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                {
                    return null;
                }
                else
                {
                    // The dynamic result lets arr[0].idMaestro.Value and arr[0].tabla.Value be
                    // read without a typed class. A missing property or an empty array throws, and
                    // the catch below reports it.
                    dynamic arr = JsonConvert.DeserializeObject(dato);

                    if (habilitarMaestro(Convert.ToInt32(arr[0].idMaestro.Value), true, arr[0].tabla.Value, session.cdgimnasio, session.Usuario))
                        return "Exitoso,El maestro se habilito correctamente";
                    else
                        return "Error,El maestro no se pudo habilitar";
                }
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Same JSON shape and flow as habilitarMaestro(string), but it passes false, which marks
        /// the record inactive rather than removing it.
        /// </summary>
        [WebMethod]
        public static string inHabilitarMaestro(string dato)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession session = new global::NorriVo.Core.Session.ObjSession();
                session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                {
                    return null;
                }
                else
                {
                    dynamic arr = JsonConvert.DeserializeObject(dato);

                    if (habilitarMaestro(Convert.ToInt32(arr[0].idMaestro.Value), false, arr[0].tabla.Value, session.cdgimnasio, session.Usuario))
                        return "Exitoso,El maestro se inhabilito correctamente";
                    else
                        return "Error,El maestro no se pudo inhabilitar";
                }
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Reads the same JSON shape as the enable and disable methods. This method has no
        /// try/catch, so a failure is not turned into an "Error," string.
        /// </summary>
        [WebMethod]
        public static string EliminarMaestro(string dato)
        {
            global::NorriVo.Core.Session.ObjSession session = new global::NorriVo.Core.Session.ObjSession();
            session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
            {
                return null;
            }
            else
            {
                dynamic arr = JsonConvert.DeserializeObject(dato);

                if (eliminarMaestro(Convert.ToInt32(arr[0].idMaestro.Value), arr[0].tabla.Value, session.cdgimnasio))
                    return "Exitoso,El maestro se eliminó correctamente";
                else
                    return "Error,El maestro no se pudo eliminar";
            }

        }
        /// <summary>
        /// Takes the id and values as plain parameters, not JSON. An edit also re-activates the
        /// record, as editarMaestro sets bitActivo to true.
        /// </summary>
        [WebMethod]
        public static string editarMaestros(int id, string valor, string tabla, int tipoMedici)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession session = new global::NorriVo.Core.Session.ObjSession();
                session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                {
                    return null;
                }
                else
                {
                    if (editarMaestro(id, tabla, session.cdgimnasio, session.NombreUsuario, valor, tipoMedici))
                        return "Exitoso,El maestro se actualizo correctamente";
                    else
                        return "Error,No se pudo actualizar el registro";
                }
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }
        /// <summary>
        /// On success the client receives "descripcion,tipo", for example "Pecho,2". Only the gym
        /// and id reach cargarEditarMaestro.
        /// </summary>
        [WebMethod]
        public static string cargarEditarMaestros(string tabla, int id)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession session = new global::NorriVo.Core.Session.ObjSession();
                session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                {
                    return null;
                }
                else
                {
                    string dato = cargarEditarMaestro(session.cdgimnasio, id);
                    return dato;
                }
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }

        }

    }
}
