/*
 * Lets a signed-in employee list, create, edit, enable, disable and delete exercise records, and
 * fetches the machines, videos, images and muscle groups used to fill the exercise editor. On
 * first load the page fills ddlGrupoMuscular; everything else goes through static WebMethod
 * endpoints. Each endpoint reads the ObjSession stored under "Empleado", returns null when it is
 * missing, and passes its cdgimnasio (and Usuario for writes) down. Read paths pair a lista...
 * helper with a consultar... query that gets a DataTable from a BLL class, then map each row into
 * one of the nested DTO classes. Write paths fill a tblEjercicios and hand it to EjerciciosBll,
 * then report back with an "Exitoso,..." or "Error,..." string.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Entrenador.EjerciciosAdmin
{
    /// <summary>
    /// Page code-behind whose instance part only fills the muscle-group list; the data endpoints
    /// are all static and need no page instance.
    /// </summary>
    public class Empleado_Entrenador_MaestroEjercicios : System.Web.UI.Page
    {
        /// <summary>
        /// Page_Load resets this to empty on every request and sets it to "Error," plus the
        /// exception text when loading fails, so the markup sees the same comma-prefixed form the
        /// endpoints return.
        /// </summary>
        protected HiddenField hdMensajeError;
        protected HiddenField hdEjercicios;
        protected HiddenField hdidedit;
        protected TextBox txtDescripcionMaestroAnterior;
        protected TextBox txtDescripcionMaestro;
        protected TextBox txtUbicacion;
        protected TextBox txtObservacion;
        protected DropDownList ddlTipoEjercicio;
        /// <summary>
        /// Filled by cargarGruposMusculares on the first request only.
        /// </summary>
        protected DropDownList ddlGrupoMuscular;

        /// <summary>
        /// Each consultar method writes a fixed label here before querying. Because the field is
        /// static, one value is shared by every request and user in the process and holds whichever
        /// query ran last.
        /// </summary>
        public static string descripMaestroSeleccionado = string.Empty;

        /// <summary>
        /// Reads the session and fills the muscle-group list on the first request; any exception is
        /// turned into text in hdMensajeError and does not propagate.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ObjSession obSesion = new ObjSession();
                hdMensajeError.Value = "";
                // A missing session casts to null here; obSesion is not dereferenced until after
                // the session check below.
                obSesion = (ObjSession)Session["Empleado"];
                if (!IsPostBack)
                {
                    // Returning before cargarGruposMusculares keeps a request without a session
                    // from reading cdgimnasio from a null ObjSession. Postbacks skip the whole
                    // block, so the list is not rebuilt on them.
                    if (!RegistrarSesion.ValidarSiHaySesion()) return;
                    cargarGruposMusculares(obSesion.cdgimnasio);
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        #region CargarMaestros
        /// <summary>
        /// Returns the MaquinasBll table for the given cdgimnasio and records "Maquinas" in
        /// descripMaestroSeleccionado; exceptions are rethrown to the caller.
        /// </summary>
        public static DataTable consultarMaquinas(int cdgimnasio)
        {
            try
            {
                DataTable dt = new DataTable();
                descripMaestroSeleccionado = "Maquinas";
                MaquinasBll obEjercicios = new MaquinasBll();
                dt = obEjercicios.consultarMaquinas(cdgimnasio);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// With tipo true, the videos are filtered by the tipoejercicio text; with tipo false,
        /// every video for cdgimnasio is returned and tipoejercicio is ignored.
        /// </summary>
        public static DataTable consultarVideos(int cdgimnasio, bool tipo, string tipoejercicio)
        {
            try
            {
                DataTable dt = new DataTable();
                descripMaestroSeleccionado = "Videos";
                VideoEjerciciosBll obEjercicios = new VideoEjerciciosBll();
                if (tipo)
                    dt = obEjercicios.consultarVideoEjerciciosTipo(cdgimnasio, tipoejercicio);
                else
                    dt = obEjercicios.consultarVideoEjercicios(cdgimnasio);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps the machine table into Maquinas objects and returns null rather than an empty list
        /// when there are no rows, so cargarMaquinas sends null to the browser in that case.
        /// </summary>
        public static List<Maquinas> listaMaquinas(int cdgimnasio)
        {
            Funciones fn = new Funciones();
            List<Maquinas> Lstdatos = new List<Maquinas>();
            DataTable dtDatos = new DataTable();
            dtDatos = Empleado_Entrenador_MaestroEjercicios.consultarMaquinas(cdgimnasio);
            if (dtDatos.Rows.Count == 0) return null;
            else
            {
                foreach (DataRow fila in dtDatos.Rows)
                {
                    // Column 0 is taken as the key. A description that passes the IsNumeric check
                    // is replaced with "": "25" becomes "", while "Press" is kept.
                    var materia = new Maquinas
                    {
                        idMaestro = Convert.ToInt32(fila[0].ToString()),
                        descripcion = !fn.IsNumeric(fila["strDescripcion"].ToString()) ? fila["strDescripcion"].ToString() : "",
                        idEmpresa = Convert.ToInt32(fila["intEmpresa"].ToString()),
                        bitActivo = Convert.ToBoolean(fila["bitActivo"].ToString()),
                    };
                    Lstdatos.Add(materia);
                }
                return Lstdatos;
            }
        }

        /// <summary>
        /// Builds VideosEjercicios from consultarVideos and returns null on zero rows. intEmpresa
        /// falls back to 0 when it does not pass the IsNumeric check.
        /// </summary>
        public static List<VideosEjercicios> listaVideos(int cdgimnasio, bool tipo, string tipoejercicio)
        {
            Funciones fn = new Funciones();
            List<VideosEjercicios> Lstdatos = new List<VideosEjercicios>();
            DataTable dtDatos = new DataTable();
            dtDatos = Empleado_Entrenador_MaestroEjercicios.consultarVideos(cdgimnasio, tipo, tipoejercicio);
            if (dtDatos.Rows.Count == 0) return null;
            else
            {
                foreach (DataRow fila in dtDatos.Rows)
                {
                    var materia = new VideosEjercicios
                    {
                        idMaestro = Convert.ToInt32(fila[0].ToString()),
                        archivo = fn.IsNumeric(fila[1].ToString()) ? fila["strNombreArchivo"].ToString() : fila["strNombreArchivo"].ToString(),
                        descripcion = fn.IsNumeric(fila["strDescripcion"].ToString()) ? fila["strDescripcion"].ToString() : fila["strDescripcion"].ToString(),
                        idEmpresa = fn.IsNumeric(fila["intEmpresa"].ToString()) ? Convert.ToInt32(fila["intEmpresa"].ToString()) : 0,
                        bitActivo = Convert.ToBoolean(fila["bitActivo"].ToString()),
                        tipoejercicio = fila["strTipoEjercicio"].ToString(),
                    };
                    Lstdatos.Add(materia);
                }
                return Lstdatos;
            }
        }

        /// <summary>
        /// Same mapping as listaVideos, but over the image table returned by
        /// consultarImagenEjercicios.
        /// </summary>
        public static List<ImagenEjercicios> listaimagen(int cdgimnasio, bool tipo, string tipoejercicio)
        {
            Funciones fn = new Funciones();
            List<ImagenEjercicios> Lstdatos = new List<ImagenEjercicios>();
            DataTable dtDatos = new DataTable();
            dtDatos = Empleado_Entrenador_MaestroEjercicios.consultarImagenEjercicios(cdgimnasio, tipo, tipoejercicio);
            if (dtDatos.Rows.Count == 0) return null;
            else
            {
                foreach (DataRow fila in dtDatos.Rows)
                {
                    var materia = new ImagenEjercicios
                    {
                        idMaestro = Convert.ToInt32(fila[0].ToString()),
                        archivo = fn.IsNumeric(fila[1].ToString()) ? fila["strNombreArchivo"].ToString() : fila["strNombreArchivo"].ToString(),
                        descripcion = fn.IsNumeric(fila["strDescripcion"].ToString()) ? fila["strDescripcion"].ToString() : fila["strDescripcion"].ToString(),
                        idEmpresa = fn.IsNumeric(fila["intEmpresa"].ToString()) ? Convert.ToInt32(fila["intEmpresa"].ToString()) : 0,
                        bitActivo = Convert.ToBoolean(fila["bitActivo"].ToString()),
                        tipoejercicio = fila["strTipoEjercicio"].ToString(),
                    };
                    Lstdatos.Add(materia);
                }
                return Lstdatos;
            }
        }

        /// <summary>
        /// Rebuilds ddlGrupoMuscular from the muscle groups of cdgimnasio. With no rows, only
        /// "Seleccionar" is inserted and the existing items are not cleared.
        /// </summary>
        public void cargarGruposMusculares(int cdgimnasio)
        {
            GruposMuscularesBll obGruposMusculares = new GruposMuscularesBll();
            DataTable dtDatos = new DataTable();
            dtDatos = obGruposMusculares.consultarGruposMusculares(cdgimnasio);
            // The "-1" value of the Seleccionar item is the same sentinel that guardarEjercicio
            // and editarEjercicio treat as "no muscle group".
            if (dtDatos.Rows.Count == 0)
            {
                ddlGrupoMuscular.Items.Insert(0, new ListItem("Seleccionar", "-1"));
                ddlGrupoMuscular.DataBind();
            }
            else
            {
                ddlGrupoMuscular.Items.Clear();

                foreach (DataRow row in dtDatos.Rows)
                {
                    // Inserting each row at index 0 reverses the table order. Rows A, B, C end up
                    // as C, B, A, and the Seleccionar item added next sits above them all.
                    ddlGrupoMuscular.Items.Insert(0, new ListItem(row["strDescripcion"].ToString(), row["intPkGrupoMuscular"].ToString()));
                }
                ddlGrupoMuscular.Items.Insert(0, new ListItem("Seleccionar", "-1"));
                ddlGrupoMuscular.DataBind();
            }
        }

        /// <summary>
        /// Same tipo switch as consultarVideos, but for ImagenEjerciciosBLL. It labels the shared
        /// static "Ejercicios", not a separate image label.
        /// </summary>
        public static DataTable consultarImagenEjercicios(int cdgimnasio, bool tipo, string tipoejercicio)
        {
            DataTable dt = new DataTable();
            descripMaestroSeleccionado = "Ejercicios";
            ImagenEjerciciosBLL obEjercicios = new ImagenEjerciciosBLL();
            if (tipo)
                dt = obEjercicios.consultarImagenEjerciciosTipo(cdgimnasio, tipoejercicio);
            else
                dt = obEjercicios.consultarImagenEjercicios(cdgimnasio);
            return dt;
        }

        /// <summary>
        /// Returns all exercises of cdgimnasio; listaEjercicios is the only caller shown.
        /// </summary>
        public static DataTable consultarEjercicios(int cdgimnasio)
        {
            DataTable dt = new DataTable();
            descripMaestroSeleccionado = "Ejercicios";
            EjerciciosBll obEjercicios = new EjerciciosBll();
            dt = obEjercicios.consultarEjercicios(cdgimnasio);
            return dt;
        }

        /// <summary>
        /// Returns the detail row set for one exercise id, which listaEjercicioEditar maps for the
        /// edit form.
        /// </summary>
        public static DataTable consultarEjercicio(int cdgimnasio, int id)
        {
            DataTable dt = new DataTable();
            descripMaestroSeleccionado = "Ejercicios";
            EjerciciosBll obEjercicios = new EjerciciosBll();
            dt = obEjercicios.consultarEjerciciosDatos(cdgimnasio, id);
            return dt;
        }

        /// <summary>
        /// Builds the exercise grid list and returns null on zero rows. grupomuscular becomes 0
        /// when the key does not pass the IsNumeric check.
        /// </summary>
        public static List<Ejecicios> listaEjercicios(int cdgimnasio)
        {
            Funciones fn = new Funciones();
            List<Ejecicios> Lstdatos = new List<Ejecicios>();
            DataTable dtDatos = new DataTable();
            dtDatos = Empleado_Entrenador_MaestroEjercicios.consultarEjercicios(cdgimnasio);
            if (dtDatos.Rows.Count == 0) return null;
            else
            {
                foreach (DataRow fila in dtDatos.Rows)
                {
                    // For the image, video and machine key columns, the text is kept only when it
                    // fails the IsNumeric check. A key such as "12" is returned as "-1" for imagen
                    // and video and as "" for maquina, while an empty value from a null column
                    // passes through as "". grupoM is copied as is.
                    var materia = new Ejecicios
                    {
                        idMaestro = Convert.ToInt32(fila[0].ToString()),
                        grupomuscular = fn.IsNumeric(fila["intFkGrupoMuscular"].ToString()) ? Convert.ToInt32(fila["intFkGrupoMuscular"].ToString()) : 0,
                        descripcion = !fn.IsNumeric(fila["strDescripcion"].ToString()) ? fila["strDescripcion"].ToString() : "",
                        imagen = !fn.IsNumeric(fila["intFKImagenEjercicio"].ToString()) ? fila["intFKImagenEjercicio"].ToString() : "-1",
                        video = !fn.IsNumeric(fila["intFKVideoEjercicio"].ToString()) ? fila["intFKVideoEjercicio"].ToString() : "-1",
                        tipo = !fn.IsNumeric(fila["strTipoEjercicio"].ToString()) ? fila["strTipoEjercicio"].ToString() : "",
                        maquina = !fn.IsNumeric(fila["intFKMaquina"].ToString()) ? fila["intFKMaquina"].ToString() : "",
                        idEmpresa = Convert.ToInt32(fila["intEmpresa"].ToString()),
                        bitActivo = Convert.ToBoolean(fila["bitActivo"].ToString()),
                        grupoM = fila["strGrupo"].ToString()
                    };
                    Lstdatos.Add(materia);
                }
                return Lstdatos;
            }
        }

        /// <summary>
        /// Maps the detail rows for one exercise into Ejecicios for the edit form; returns null
        /// when the id has no rows.
        /// </summary>
        public static List<Ejecicios> listaEjercicioEditar(int cdgimnasio, int idEjercicio)
        {
            Funciones fn = new Funciones();
            List<Ejecicios> Lstdatos = new List<Ejecicios>();
            DataTable dtDatos = new DataTable();
            dtDatos = Empleado_Entrenador_MaestroEjercicios.consultarEjercicio(cdgimnasio, idEjercicio);
            if (dtDatos.Rows.Count == 0) return null;
            else
            {
                foreach (DataRow fila in dtDatos.Rows)
                {
                    // Numeric keys are parsed into the id fields with defaults that match the
                    // editor sentinels: grupomuscular -1, and idimagen, idvideo and idmaquina 0.
                    // The display names come from the video, imagen and maquina columns. tipo
                    // defaults to "Seleccionar" and intTipoMedicion defaults to 1.
                    var materia = new Ejecicios
                    {
                        idMaestro = Convert.ToInt32(fila[0].ToString()),
                        grupomuscular = fn.IsNumeric(fila["intFkGrupoMuscular"].ToString()) ? Convert.ToInt32(fila["intFkGrupoMuscular"].ToString()) : -1,
                        ubicacion = !fn.IsNumeric(fila["strUbicacionGim"].ToString()) ? fila["strUbicacionGim"].ToString() : "",
                        descripcion = !fn.IsNumeric(fila["strDescripcion"].ToString()) ? fila["strDescripcion"].ToString() : "",
                        idimagen = fn.IsNumeric(fila["intFKImagenEjercicio"].ToString()) ? int.Parse(fila["intFKImagenEjercicio"].ToString()) : 0,
                        idvideo = fn.IsNumeric(fila["intFKVideoEjercicio"].ToString()) ? int.Parse(fila["intFKVideoEjercicio"].ToString()) : 0,
                        video = !fn.IsNumeric(fila["video"].ToString()) ? fila["video"].ToString() : "",
                        imagen = !fn.IsNumeric(fila["imagen"].ToString()) ? fila["imagen"].ToString() : "",
                        archivoimagen = !fn.IsNumeric(fila["imagenArchivo"].ToString()) ? fila["imagenArchivo"].ToString() : "",
                        archivovideo = !fn.IsNumeric(fila["videoArchivo"].ToString()) ? fila["videoArchivo"].ToString() : "",
                        maquina = !fn.IsNumeric(fila["maquina"].ToString()) ? fila["maquina"].ToString() : "",
                        tipo = !fn.IsNumeric(fila["strTipoEjercicio"].ToString()) ? fila["strTipoEjercicio"].ToString() : "Seleccionar",
                        idmaquina = fn.IsNumeric(fila["intFKMaquina"].ToString()) ? int.Parse(fila["intFKMaquina"].ToString()) : 0,
                        idEmpresa = Convert.ToInt32(fila["intEmpresa"].ToString()),
                        observacion = !fn.IsNumeric(fila["strObservacion"].ToString()) ? fila["strObservacion"].ToString() : "",
                        bitActivo = Convert.ToBoolean(fila["bitActivo"].ToString()),
                        tips = !fn.IsNumeric(fila["strTips"].ToString()) ? fila["strTips"].ToString() : "",
                        intTipoMedicion = fn.IsNumeric(fila["intTipoMedicion"].ToString()) ? Convert.ToInt32(fila["intTipoMedicion"].ToString()) : 1

                    };
                    Lstdatos.Add(materia);
                }
                return Lstdatos;
            }
        }

        /// <summary>
        /// Builds a tblEjercicios from the form values and passes it to EjerciciosBll.actualizar
        /// for idejercicio. The object always sets bitActivo true and stamps the modification user
        /// and time.
        /// </summary>
        public static bool editarEjercicio(int idejercicio, string descripcion, string ubicacion, string observacion,
                                            string tipo, int maquina, int video, int imagen, int cdgimnasio, string usuario, 
                                            int grupoMuscular, string tips, int tipoMedicion)
        {
            tblEjercicios obEjercicios = new tblEjercicios();
            EjerciciosBll obEjercicioBll = new EjerciciosBll(cdgimnasio);


            obEjercicios.strDescripcion = descripcion;
            obEjercicios.strUbicacionGim = ubicacion;
            obEjercicios.strObservacion = observacion;
            obEjercicios.strUsuarioModificacion = usuario;
            obEjercicios.bitActivo = true;
            obEjercicios.datFechaModificacion = System.DateTime.Now;
            // A value of 0 for maquina, video or imagen, and -1 for grupoMuscular, leaves the
            // matching foreign key unset on the object sent to actualizar.
            if (maquina != 0)
                obEjercicios.intFKMaquina = maquina;
            if (grupoMuscular != -1)
                obEjercicios.intFkGrupoMuscular = grupoMuscular;

            if (video != 0)
                obEjercicios.intFKVideoEjercicio = video;
            if (imagen != 0)
                obEjercicios.intFKImagenEjercicio = imagen;

            
            // Only "1", "2" and "3" map to a type label; for example "2" gives "Fuerza". Any other
            // code leaves strTipoEjercicio unset.
            if (tipo == "1")
            {
                obEjercicios.strTipoEjercicio = "Flexibilidad";
            }
            if (tipo == "2")
            {
                obEjercicios.strTipoEjercicio = "Fuerza";
            }
            if (tipo == "3")
            {
                obEjercicios.strTipoEjercicio = "Cardio";
            }
            obEjercicios.intEmpresa = cdgimnasio;

            obEjercicios.strTips = tips;

            // tipo de medicion
            obEjercicios.intTipoMedicion = tipoMedicion;

            if (grupoMuscular != -1) obEjercicios.intFkGrupoMuscular = grupoMuscular;


            // The boolean from actualizar is what editarEjercicios turns into its success or error
            // message.
            return obEjercicioBll.actualizar(obEjercicios, cdgimnasio, idejercicio);
        }

        /// <summary>
        /// Inserts a new exercise after checking that the description is unique for cdgimnasio. It
        /// uses the same sentinel and type-code rules as editarEjercicio but stamps the creation
        /// fields instead.
        /// </summary>
        public static bool guardarEjercicio(string descripcion, string ubicacion, string observacion,  int grupomuscular,
                                            string tipo, int maquina, int video, int imagen, int cdgimnasio, string usuario, 
                                            string tips, int tipoMedicion)
        {
            tblEjercicios obEjercicios = new tblEjercicios();
            EjerciciosBll obEjercicioBll = new EjerciciosBll(cdgimnasio);
            // A duplicate description throws here before anything is built. guardarEjercicios then
            // returns "Error,El Ejercicio  X ya existe", with the message text unchanged.
            if (obEjercicioBll.validarRegistroUnico(cdgimnasio, descripcion)) throw new Exception("El Ejercicio  " + descripcion + " ya existe");

            obEjercicios.strDescripcion = descripcion;
            obEjercicios.strUbicacionGim = ubicacion;
            obEjercicios.strObservacion = observacion;
            if (maquina != 0)
                obEjercicios.intFKMaquina = maquina;
            if (grupomuscular != -1)
                obEjercicios.intFkGrupoMuscular = grupomuscular;

            if (video != 0)
                obEjercicios.intFKVideoEjercicio = video;
            if (imagen != 0)
                obEjercicios.intFKImagenEjercicio = imagen;

          
            if (tipo == "1")
            {
                obEjercicios.strTipoEjercicio = "Flexibilidad";
            }
            if (tipo == "2")
            {
                obEjercicios.strTipoEjercicio = "Fuerza";
            }
            if (tipo == "3")
            {
                obEjercicios.strTipoEjercicio = "Cardio";
            }
            obEjercicios.intEmpresa = cdgimnasio;
            obEjercicios.strUsuarioCreacion = usuario;
            obEjercicios.bitActivo = true;
            obEjercicios.datFechaCreacion = System.DateTime.Now;

            obEjercicios.strTips = tips;

            // tipo de medicion
            obEjercicios.intTipoMedicion = tipoMedicion;

            // Returns the BLL insert result; false becomes the generic error text in
            // guardarEjercicios.
            return obEjercicioBll.insertar(obEjercicios);
   
        }

        /// <summary>
        /// Sends a tblEjercicios carrying only intEmpresa, bitActivo and the modification audit
        /// fields to actualizar, so enable and disable go through the same update path as a full
        /// edit.
        /// </summary>
        public static bool habilitarMaestro(int idMaestro, bool activo, int cdgimnasio, string usuario)
        {
            EjerciciosBll obDescuentoMa = new EjerciciosBll(cdgimnasio);
            tblEjercicios obEjercisios = new tblEjercicios();

            obEjercisios.intEmpresa = cdgimnasio;
            obEjercisios.bitActivo = activo;
            obEjercisios.strUsuarioModificacion = usuario;
            obEjercisios.datFechaModificacion = System.DateTime.Now;
            return obDescuentoMa.actualizar(obEjercisios, cdgimnasio, idMaestro);
        }

        /// <summary>
        /// Delegates deletion of idMaestro within cdgimnasio to EjerciciosBll and returns its
        /// boolean.
        /// </summary>
        public static bool eliminarMaestro(int idMaestro, int cdgimnasio)
        {
            EjerciciosBll obDescuentoMa = new EjerciciosBll(cdgimnasio);
            return obDescuentoMa.Elimnar(cdgimnasio, idMaestro);
        }

        #endregion

        #region WebServices

        /// <summary>
        /// Page methods must be static and cannot use the page's Session property, so each endpoint
        /// reads the session through HttpContext.Current. With no session, null is returned instead
        /// of data.
        /// </summary>
        [WebMethod]
        public static List<Ejecicios> cargarEjercicios()
        {
            ObjSession obSesion = new ObjSession();
            obSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (obSesion == null) return null;
            return Empleado_Entrenador_MaestroEjercicios.listaEjercicios(obSesion.cdgimnasio);
        }

        /// <summary>
        /// Returns the single-exercise list used to fill the edit form, or null when there is no
        /// session or no matching row.
        /// </summary>
        [WebMethod]
        public static List<Ejecicios> cargarDatosEditar(int id)
        {
            ObjSession obSesion = new ObjSession();
            obSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (obSesion == null) return null;
            return Empleado_Entrenador_MaestroEjercicios.listaEjercicioEditar(obSesion.cdgimnasio, id);
        }

        /// <summary>
        /// Any exception, including one from actualizar, is swallowed and returned as the same
        /// generic "Error,No se pudo actualizar el registro" text, so the client cannot tell a
        /// thrown failure from a false result.
        /// </summary>
        [WebMethod]
        public static string editarEjercicios(int id, string descripcion, string ubicacion, int grupoMuscular, string observacion, 
                                                string tipo, int maquina, int video, int imagen, string tips, int tipoMedicion)
        {
            try
            {
                ObjSession obSesion = new ObjSession();
                obSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (obSesion == null) return null;
                if (editarEjercicio(id, descripcion, ubicacion, observacion,
                                    tipo, maquina, video, imagen, obSesion.cdgimnasio, obSesion.Usuario, grupoMuscular, tips, tipoMedicion))
                    return "Exitoso,El maestro se actualizo correctamente";
                else
                    return "Error,No se pudo actualizar el registro";
            }
            catch (Exception)
            {
                return "Error,No se pudo actualizar el registro";
            }
        }

        /// <summary>
        /// Unlike editarEjercicios, the exception message is passed through after "Error,", so the
        /// duplicate-description text from guardarEjercicio reaches the client.
        /// </summary>
        [WebMethod]
        public static string guardarEjercicios(string descripcion, string ubicacion, string observacion, int grupomuscular, 
                                                string tipo, int maquina, int video, int imagen, string tips, int tipoMedicion)
        {
            try
            {
                ObjSession obSesion = new ObjSession();
                obSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (obSesion == null) return null;
                if (guardarEjercicio(descripcion, ubicacion, observacion, grupomuscular,
                                     tipo, maquina, video, imagen, obSesion.cdgimnasio, obSesion.Usuario, tips, tipoMedicion))
                    return "Exitoso,El maestro se guardo correctamente";
                else
                    return "Error,No se pudo actualizar el registro";
            }
            catch (Exception ex)
            {
                return "Error,"+ex.Message;
            }
        }

        /// <summary>
        /// Overloads the static bool habilitarMaestro; the call below resolves to the four-argument
        /// version. dato must be a JSON array whose first element has idMaestro:
        /// "[{\"idMaestro\":7}]" enables record 7.
        /// </summary>
        [WebMethod]
        public static string habilitarMaestro(string dato)
        {
            try
            {
                ObjSession obSesion = new ObjSession();
                obSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (obSesion == null) return null;
                dynamic datosJson = JsonConvert.DeserializeObject(dato);
                // DeserializeObject yields Json.NET tokens, so .Value unwraps the number before
                // Convert. A missing array or property throws, and the catch returns it as
                // "Error," plus the message.
                if (Empleado_Entrenador_MaestroEjercicios.habilitarMaestro(Convert.ToInt32(datosJson[0].idMaestro.Value), true, obSesion.cdgimnasio, obSesion.Usuario))
                    return "Exitoso,El maestro se habilito correctamente";
                else
                    return "Error,El maestro no se pudo habilitar";

            }
            catch (Exception ex)
            {
                return "Error,"+ex.Message;
            }
        }

        /// <summary>
        /// Same JSON contract and flow as habilitarMaestro(string), but passes false to mark the
        /// record inactive.
        /// </summary>
        [WebMethod]
        public static string inHabilitarMaestro(string dato)
        {
            try
            {
                ObjSession obSesion = new ObjSession();
                obSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (obSesion == null) return null;
                dynamic datosJson = JsonConvert.DeserializeObject(dato);
                if (Empleado_Entrenador_MaestroEjercicios.habilitarMaestro(Convert.ToInt32(datosJson[0].idMaestro.Value), false, obSesion.cdgimnasio, obSesion.Usuario))
                    return "Exitoso,El maestro se inhabilito correctamente";
                else
                    return "Error,El maestro no se pudo inhabilitar";

            }
            catch (Exception ex)
            {
                return "Error,"+ex.Message;
            }
        }

        /// <summary>
        /// Reads the id the same way as habilitarMaestro(string). There is no try block here, so a
        /// malformed dato or a BLL exception reaches the caller as a failed page-method call, not
        /// as an "Error," string.
        /// </summary>
        [WebMethod]
        public static string EliminarMaestro(string dato)
        {
            ObjSession obSesion = new ObjSession();
            obSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (obSesion == null) return null;

            dynamic datosJson = JsonConvert.DeserializeObject(dato);

            if (Empleado_Entrenador_MaestroEjercicios.eliminarMaestro(Convert.ToInt32(datosJson[0].idMaestro.Value), obSesion.cdgimnasio))
                return "Exitoso,El maestro se eliminó correctamente";
            else
                return "Error,El maestro no se pudo eliminar";

        }

        /// <summary>
        /// Returns the machine list for the session's cdgimnasio, or null when there is no session
        /// or no machines.
        /// </summary>
        [WebMethod]
        public static List<Maquinas> cargarMaquinas()
        {
            ObjSession obSesion = new ObjSession();
            obSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (obSesion == null) return null;
            return Empleado_Entrenador_MaestroEjercicios.listaMaquinas(obSesion.cdgimnasio);

        }

        /// <summary>
        /// Only the exact string "1" turns on filtering by tipoejercicio; any other tipo, including
        /// null, lists every video.
        /// </summary>
        [WebMethod]
        public static List<VideosEjercicios> cargarVideos(string tipo, string tipoejercicio)
        {
            ObjSession obSesion = new ObjSession();
            obSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (obSesion == null) return null;

            bool tip = tipo == "1" ? true : false;

            return Empleado_Entrenador_MaestroEjercicios.listaVideos(obSesion.cdgimnasio, tip, tipoejercicio);

        }

        /// <summary>
        /// Same "1" switch as cargarVideos, applied to the exercise images.
        /// </summary>
        [WebMethod]
        public static List<ImagenEjercicios> cargarImagen(string tipo, string tipoejercicio)
        {
            ObjSession obSesion = new ObjSession();
            obSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (obSesion == null) return null;

            bool tip = tipo == "1" ? true : false;

            return Empleado_Entrenador_MaestroEjercicios.listaimagen(obSesion.cdgimnasio,tip, tipoejercicio);

        }


        #endregion
        #region Clases

        /// <summary>
        /// Shared by the grid and the edit form. listaEjercicios fills grupoM and the raw key text
        /// in imagen, video and maquina, while listaEjercicioEditar fills the id fields, the file
        /// names, ubicacion, observacion, tips and intTipoMedicion.
        /// </summary>
        [Serializable]
        public class Ejecicios
        {
            public int idMaestro { get; set; }
            public int grupomuscular { get; set; }
            public string ubicacion { get; set; }
            public string descripcion { get; set; }
            public string imagen { get; set; }
            public string video { get; set; }
            public string archivoimagen { get; set; }
            public string archivovideo { get; set; }
            public int idimagen { get; set; }
            public int idvideo { get; set; }
            public string tipo { get; set; }
            public string observacion { get; set; }
            public int idmaquina { get; set; }
            public string maquina { get; set; }
            public string tips { get; set; }
            public int idEmpresa { get; set; }
            public bool bitActivo { get; set; }
            public string grupoM { get; set; }
            public int intTipoMedicion { get; set; }

        }

        /// <summary>
        /// Row shape returned by cargarVideos; archivo holds strNombreArchivo.
        /// </summary>
        public class VideosEjercicios
        {
            public int idMaestro { get; set; }
            public string descripcion { get; set; }
            public string archivo { get; set; }
            public string tipoejercicio { get; set; }
            public int idEmpresa { get; set; }
            public bool bitActivo { get; set; }
        }

        /// <summary>
        /// Same shape as VideosEjercicios, filled from the image table for cargarImagen.
        /// </summary>
        public class ImagenEjercicios
        {
            public int idMaestro { get; set; }
            public string descripcion { get; set; }
            public string archivo { get; set; }
            public string tipoejercicio { get; set; }
            public int idEmpresa { get; set; }
            public bool bitActivo { get; set; }
        }

        /// <summary>
        /// Row shape returned by cargarMaquinas; descripcion is "" when the stored text passed the
        /// IsNumeric check.
        /// </summary>
        public class Maquinas
        {
            public int idMaestro { get; set; }
            public string descripcion { get; set; }
            public int idEmpresa { get; set; }
            public bool bitActivo { get; set; }
        }

        #endregion
    }
}
