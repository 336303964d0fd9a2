using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public class Empleado_Entrenador_MaestroEjerciciosAdmin : Page
    {
        /// <summary>
        /// Cleared on every load and, when loading fails, set to "Error," plus the exception
        /// message, the same outcome-prefix format the page methods return.
        /// </summary>
        protected HiddenField hdMensajeError;
        protected HiddenField hdEjercicios;
        protected HiddenField hdidedit;
        protected TextBox txtDescripcionMaestroAnterior;
        protected TextBox txtDescripcionMaestro;
        protected TextBox txtUbicacion;
        protected TextBox txtObservacion;
        protected DropDownList ddlTipoEjercicio;
        protected DropDownList ddlGrupoMuscular;

        /// <summary>
        /// Static, so one value is shared by every request and user of the page. Each consultar*
        /// helper overwrites it with the name of the catalogue it has just read: "Maquinas",
        /// "Videos" or "Ejercicios".
        /// </summary>
        public static string descripMaestroSeleccionado = string.Empty;
        /// <summary>
        /// The dropdown is filled only on the first GET, and only after
        /// RegistrarSesion.ValidarSiHaySesion returns true. On postbacks its items come back from
        /// view state, so they are not queried again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                hdMensajeError.Value = "";
                ObjSession objSession = new ObjSession();
                // This cast gives null when no employee object is stored under "Empleado".
                // cargarGruposMusculares dereferences it, so it must stay behind the session
                // check.
                objSession = (ObjSession)(Session["Empleado"]);
                if (!IsPostBack)
                {
                    if (!RegistrarSesion.ValidarSiHaySesion())
                        return;

                    cargarGruposMusculares(objSession.cdgimnasio);
                }                
            }
            catch (Exception ex)
            {
                // Any failure, including a data error while loading the groups, is shown to the
                // page through the hidden field rather than as an error page.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Returns the machine table for the gym cdgimnasio as the BLL builds it. An exception is
        /// rethrown to listaMaquinas, and from there to the cargarMaquinas page method.
        /// </summary>
        public static DataTable consultarMaquinas(int cdgimnasio)
        {
            try
            {
                DataTable dtValores = new DataTable();
                descripMaestroSeleccionado = "Maquinas";

                MaquinasBll maquinasBll = new MaquinasBll();
                dtValores = maquinasBll.consultarMaquinas(cdgimnasio);
                return dtValores;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// When tipo is true, only videos whose exercise type matches tipoejercicio (for example
        /// "Fuerza") are returned through consultarVideoEjerciciosTipo. When it is false, every
        /// video of the gym is returned and tipoejercicio is ignored.
        /// </summary>
        public static DataTable consultarVideos(int cdgimnasio, bool tipo,string tipoejercicio)
        {
            DataTable dtValores = new DataTable();
            descripMaestroSeleccionado = "Videos";

            VideoEjerciciosBll videosBll = new VideoEjerciciosBll(cdgimnasio);
            if (tipo)
                dtValores = videosBll.consultarVideoEjerciciosTipo(cdgimnasio,tipoejercicio);
            else
                dtValores = videosBll.consultarVideoEjercicios(cdgimnasio);
            return dtValores;
        }
        /// <summary>
        /// Maps each machine row to a Maquinas object, reading the id from column 0 by position. An
        /// empty table returns null, not an empty list, and cargarMaquinas passes that null on to
        /// the client.
        /// </summary>
        public static List<Maquinas> listaMaquinas(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<Maquinas> maquinasList = new List<Maquinas>();
            DataTable dtMaquinas = new DataTable();
            dtMaquinas = consultarMaquinas(cdgimnasio);

            if (dtMaquinas.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow row in dtMaquinas.Rows)
                {
                    Maquinas maquina = new Maquinas();
                    maquina.idMaestro = Convert.ToInt32(row[0].ToString());
                    // A description that Funciones.IsNumeric accepts (for example "123") is
                    // replaced by an empty string; other text is kept as it is.
                    maquina.descripcion = !funciones.IsNumeric(row["strDescripcion"].ToString()) ? row["strDescripcion"].ToString() : "";
                    // Converted without any check, so a null or non-numeric intEmpresa, or a
                    // bitActivo that is not "True"/"False", throws FormatException and stops the
                    // whole list.
                    maquina.idEmpresa = Convert.ToInt32(row["intEmpresa"].ToString());
                    maquina.bitActivo = Convert.ToBoolean(row["bitActivo"].ToString());
                    maquinasList.Add(maquina);
                }
                return maquinasList;
            }
        }
        /// <summary>
        /// Builds the video picker list from consultarVideos, passing tipo and tipoejercicio
        /// straight through. An empty table returns null.
        /// </summary>
        public static List<VideosEjercicios> listaVideos(int cdgimnasio,bool tipo,string tipoejercicio)
        {
            Funciones funciones = new Funciones();
            List<VideosEjercicios> ejeciciosList = new List<VideosEjercicios>();
            DataTable dtMaquinas = new DataTable();
            dtMaquinas = consultarVideos(cdgimnasio,tipo,tipoejercicio);

            if (dtMaquinas.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow row in dtMaquinas.Rows)
                {
                    VideosEjercicios maquina = new VideosEjercicios();
                    maquina.idMaestro = Convert.ToInt32(row[0].ToString());
                    // Both branches of these two conditionals read the same column, so archivo and
                    // descripcion always receive the column text unchanged.
                    maquina.archivo = !funciones.IsNumeric(row[1].ToString()) ? row["strNombreArchivo"].ToString() : row["strNombreArchivo"].ToString();
                    maquina.descripcion = !funciones.IsNumeric(row["strDescripcion"].ToString()) ? row["strDescripcion"].ToString() : row["strDescripcion"].ToString();
                    // Unlike listaMaquinas, a non-numeric intEmpresa falls back to 0 instead of
                    // throwing.
                    maquina.idEmpresa = funciones.IsNumeric(row["intEmpresa"].ToString()) ? Convert.ToInt32(row["intEmpresa"].ToString()) : 0;
                    maquina.bitActivo = Convert.ToBoolean(row["bitActivo"].ToString());
                    maquina.tipoejercicio = row["strTipoEjercicio"].ToString();
                    ejeciciosList.Add(maquina);
                }
                return ejeciciosList;
            }
        }
        /// <summary>
        /// Has the same shape as listaVideos, but reads from the image BLL through
        /// consultarImagenEjercicios and fills ImagenEjercicios objects. An empty table returns
        /// null.
        /// </summary>
        public static List<ImagenEjercicios> listaimagen(int cdgimnasio, bool tipo, string tipoejercicio)
        {
            Funciones funciones = new Funciones();
            List<ImagenEjercicios> ejeciciosList = new List<ImagenEjercicios>();
            DataTable dtMaquinas = new DataTable();
            dtMaquinas = consultarImagenEjercicios(cdgimnasio, tipo, tipoejercicio);

            if (dtMaquinas.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow row in dtMaquinas.Rows)
                {
                    ImagenEjercicios maquina = new ImagenEjercicios();
                    maquina.idMaestro = Convert.ToInt32(row[0].ToString());
                    maquina.archivo = !funciones.IsNumeric(row[1].ToString()) ? row["strNombreArchivo"].ToString() : row["strNombreArchivo"].ToString();
                    maquina.descripcion = !funciones.IsNumeric(row["strDescripcion"].ToString()) ? row["strDescripcion"].ToString() : row["strDescripcion"].ToString();
                    maquina.idEmpresa = funciones.IsNumeric(row["intEmpresa"].ToString()) ? Convert.ToInt32(row["intEmpresa"].ToString()) : 0;
                    maquina.bitActivo = Convert.ToBoolean(row["bitActivo"].ToString());
                    maquina.tipoejercicio = row["strTipoEjercicio"].ToString();
                    ejeciciosList.Add(maquina);
                }
                return ejeciciosList;
            }
        }
        /// <summary>
        /// Fills ddlGrupoMuscular with the gym's muscle groups, using the group name as the text
        /// and intPkGrupoMuscular as the value. The "Seleccionar" item has the value "-1", which
        /// guardarEjercicio and editarEjercicio treat as "no group".
        /// </summary>
        public void cargarGruposMusculares(int cdgimnasio)
        {
            GruposMuscularesBll gruposMuscularesBll = new GruposMuscularesBll(cdgimnasio);
            DataTable dtGruposMusC = new DataTable();

            dtGruposMusC = gruposMuscularesBll.consultarGruposMusculares(cdgimnasio);
            if (dtGruposMusC.Rows.Count == 0)
            {
                // With no rows the list is not cleared, so the placeholder goes in front of any
                // items the control already holds.
                ddlGrupoMuscular.Items.Insert(0, new ListItem("Seleccionar", "-1"));
                ddlGrupoMuscular.DataBind();
            }
            else
            {
                // Cleared first so that calling the method again does not duplicate the groups.
                ddlGrupoMuscular.Items.Clear();
                foreach (DataRow item in dtGruposMusC.Rows)
                {
                    // Every insert is at index 0, so the rows end up in reverse order. For
                    // example, rows A, B, C become C, B, A.
                    ddlGrupoMuscular.Items.Insert(0, new ListItem(item["strDescripcion"].ToString(), item["intPkGrupoMuscular"].ToString()));
                }
                // Inserted after the loop so the placeholder ends up first. The final order for
                // rows A, B, C is Seleccionar, C, B, A.
                ddlGrupoMuscular.Items.Insert(0, new ListItem("Seleccionar", "-1"));
                ddlGrupoMuscular.DataBind();
            }

        }
        /// <summary>
        /// Same tipo switch as consultarVideos: true filters by tipoejercicio, false returns all
        /// images of the gym.
        /// </summary>
        public static DataTable consultarImagenEjercicios(int cdgimnasio, bool tipo, string tipoejercicio)
        {
            DataTable dtValores = new DataTable();
            descripMaestroSeleccionado = "Ejercicios";

            ImagenEjerciciosBLL imageneBl = new ImagenEjerciciosBLL();
            if (tipo)
                dtValores = imageneBl.consultarImagenEjerciciosTipo(cdgimnasio, tipoejercicio);
            else
                dtValores = imageneBl.consultarImagenEjercicios(cdgimnasio);
            return dtValores;
        }
        /// <summary>
        /// Returns the full exercise table for the grid. Its rows carry the column strGrupo, which
        /// listaEjercicios reads as the group's display name.
        /// </summary>
        public static DataTable consultarEjercicios(int cdgimnasio)
        {
            DataTable dtValores = new DataTable();
            descripMaestroSeleccionado = "Ejercicios";

            EjerciciosBll ejerciciosBll = new EjerciciosBll(cdgimnasio);
            dtValores = ejerciciosBll.consultarEjercicios(cdgimnasio);
            return dtValores;
        }
        /// <summary>
        /// Returns the rows for one exercise id through consultarEjerciciosDatos. Besides the
        /// foreign keys, these rows carry display columns (video, imagen, maquina, imagenArchivo,
        /// videoArchivo) that only listaEjercicioEditar reads.
        /// </summary>
        public static DataTable consultarEjercicio(int cdgimnasio,int id)
        {
            DataTable dtValores = new DataTable();
            descripMaestroSeleccionado = "Ejercicios";

            EjerciciosBll ejerciciosBll = new EjerciciosBll(cdgimnasio);
            return  dtValores = ejerciciosBll.consultarEjerciciosDatos(cdgimnasio,id);
           
        }


        /// <summary>
        /// Builds the grid list, one Ejecicios object per row, with only the members the grid uses.
        /// An empty table returns null, so the client gets null both for "no session" and for "no
        /// exercises".
        /// </summary>
        public static List<Ejecicios> listaEjercicios(int cdgimnasio)
        {
            Funciones funciones = new Funciones();

            List<Ejecicios> ejeciciosList = new List<Ejecicios>();
            DataTable dt = new DataTable();
            dt = consultarEjercicios(cdgimnasio);

            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow row in dt.Rows)
                {
                    Ejecicios ejercicio = new Ejecicios();
                    ejercicio.idMaestro = Convert.ToInt32(row[0].ToString());
                    // A group key that is not numeric becomes 0 here. The edit mapping uses -1 for
                    // the same case.
                    ejercicio.grupomuscular = funciones.IsNumeric(row["intFkGrupoMuscular"].ToString())? Convert.ToInt32(row["intFkGrupoMuscular"].ToString()) : 0;
                    ejercicio.descripcion = !funciones.IsNumeric(row["strDescripcion"].ToString()) ? row["strDescripcion"].ToString() : "";
                    ejercicio.imagen = !funciones.IsNumeric(row["intFKImagenEjercicio"].ToString()) ? row["intFKImagenEjercicio"].ToString() : "-1";
                    ejercicio.video = !funciones.IsNumeric(row["intFKVideoEjercicio"].ToString()) ? row["intFKVideoEjercicio"].ToString() : "-1";
                    ejercicio.tipo = !funciones.IsNumeric(row["strTipoEjercicio"].ToString()) ? row["strTipoEjercicio"].ToString() : "";
                    ejercicio.maquina = !funciones.IsNumeric(row["intFKMaquina"].ToString()) ? row["intFKMaquina"].ToString() : "";
                    // As in listaMaquinas, intEmpresa and bitActivo are converted without a check,
                    // so unexpected values throw.
                    ejercicio.idEmpresa = Convert.ToInt32(row["intEmpresa"].ToString());
                    ejercicio.bitActivo = Convert.ToBoolean(row["bitActivo"].ToString());
                    ejercicio.grupoM = row["strGrupo"].ToString();
                    ejeciciosList.Add(ejercicio);
                }
                return ejeciciosList;
            }
        }
        /// <summary>
        /// Builds the edit form's data for one exercise. It returns a list, even though the query
        /// is by id, and null when no row matches.
        /// </summary>
        public static List<Ejecicios> listaEjercicioEditar(int cdgimnasio, int idEjercicio)
        {
            Funciones funciones = new Funciones();

            List<Ejecicios> ejeciciosList = new List<Ejecicios>();
            DataTable dt = new DataTable();
            dt = consultarEjercicio(cdgimnasio, idEjercicio);

            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow row in dt.Rows)
                {
                    Ejecicios ejercicio = new Ejecicios();
                    ejercicio.idMaestro = Convert.ToInt32(row[0].ToString());
                    // The defaults here match the sentinels that editarEjercicio checks. A missing
                    // group becomes -1, and missing image, video or machine keys become 0. When
                    // the form sends these values back unchanged, the matching foreign key is left
                    // unassigned. For example, a null intFKMaquina gives idmaquina 0, so maquina
                    // is 0 and intFKMaquina is not set.
                    ejercicio.grupomuscular = funciones.IsNumeric(row["intFkGrupoMuscular"].ToString()) ? Convert.ToInt32(row["intFkGrupoMuscular"].ToString()) : -1;
                    ejercicio.ubicacion = !funciones.IsNumeric(row["strUbicacionGim"].ToString()) ? row["strUbicacionGim"].ToString() : "";
                    ejercicio.descripcion = !funciones.IsNumeric(row["strDescripcion"].ToString()) ? row["strDescripcion"].ToString() : "";
                    ejercicio.idimagen = funciones.IsNumeric(row["intFKImagenEjercicio"].ToString()) ? int.Parse(row["intFKImagenEjercicio"].ToString()) : 0;
                    ejercicio.idvideo = funciones.IsNumeric(row["intFKVideoEjercicio"].ToString()) ? int.Parse(row["intFKVideoEjercicio"].ToString()) : 0;
                    ejercicio.video = !funciones.IsNumeric(row["video"].ToString()) ? row["video"].ToString() : "";
                    ejercicio.imagen = !funciones.IsNumeric(row["imagen"].ToString()) ? row["imagen"].ToString() : "";
                    ejercicio.archivoimagen = !funciones.IsNumeric(row["imagenArchivo"].ToString()) ? row["imagenArchivo"].ToString() : "";
                    ejercicio.archivovideo = !funciones.IsNumeric(row["videoArchivo"].ToString()) ? row["videoArchivo"].ToString() : "";
                    ejercicio.maquina = !funciones.IsNumeric(row["maquina"].ToString()) ? row["maquina"].ToString() : "";
                    // "Seleccionar" is the fallback for a missing or numeric type. It is not one
                    // of the codes "1"–"3", so sending it back to editarEjercicio leaves
                    // strTipoEjercicio unassigned.
                    ejercicio.tipo = !funciones.IsNumeric(row["strTipoEjercicio"].ToString()) ? row["strTipoEjercicio"].ToString() : "Seleccionar";
                    ejercicio.idmaquina = funciones.IsNumeric( row["intFKMaquina"].ToString()) ? int.Parse( row["intFKMaquina"].ToString()) : 0;
                    ejercicio.idEmpresa = Convert.ToInt32(row["intEmpresa"].ToString());
                    ejercicio.observacion = !funciones.IsNumeric(row["strObservacion"].ToString()) ? row["strObservacion"].ToString() : "";
                    ejercicio.bitActivo = Convert.ToBoolean(row["bitActivo"].ToString());
                    ejercicio.tips = !funciones.IsNumeric(row["strTips"].ToString()) ? row["strTips"].ToString() : "";
                    // A missing measurement type defaults to 1.
                    ejercicio.intTipoMedicion = funciones.IsNumeric(row["intTipoMedicion"].ToString()) ? Convert.ToInt32(row["intTipoMedicion"].ToString()) : 1;
                    ejeciciosList.Add(ejercicio);
                }

                return ejeciciosList;
            }
        }

        /// <summary>
        /// Builds a tblEjercicios holding the edited values and hands it to
        /// EjerciciosBll.actualizar for the row idejercicio. bitActivo is always sent as true, so
        /// saving an edit also sends the exercise as active.
        /// </summary>
        public static bool editarEjercicio(int idejercicio, string descripcion, string ubicacion, 
            string observacion, string tipo, int maquina, int video, int imagen, int cdgimnasio, string usuario,
            int grupoMuscular, string tips,int tipoMedicion)  
        {
            tblEjercicios ejercicio = new tblEjercicios();
            EjerciciosBll ejerciciosBll = new EjerciciosBll(cdgimnasio);

            ejercicio.strDescripcion = descripcion;
            ejercicio.strUbicacionGim = ubicacion;
            ejercicio.strObservacion = observacion;            
            ejercicio.strUsuarioModificacion = usuario;            
            ejercicio.bitActivo = true;
            ejercicio.datFechaModificacion = DateTime.Now;

            // 0 for machine, video and image, and -1 for the group, mean "nothing chosen"; in
            // those cases the foreign key property is not assigned.
            if (maquina != 0) ejercicio.intFKMaquina = maquina;
            if (grupoMuscular != -1) ejercicio.intFkGrupoMuscular = grupoMuscular;
            if (video != 0) ejercicio.intFKVideoEjercicio = video;
            if (imagen != 0) ejercicio.intFKImagenEjercicio = imagen;
            // The type arrives as a code: "1" becomes Flexibilidad, "2" becomes Fuerza and "3"
            // becomes Cardio. Any other value, such as "" or "Seleccionar", leaves
            // strTipoEjercicio unassigned.
            if (tipo == "1")
            {
                ejercicio.strTipoEjercicio = ("Flexibilidad");
            }
            if (tipo == "2")
            {
                ejercicio.strTipoEjercicio = ("Fuerza");
            }
            if (tipo == "3")
            {
                ejercicio.strTipoEjercicio = ("Cardio");
            }
            ejercicio.intEmpresa = cdgimnasio;
            ejercicio.strTips = tips;
            ejercicio.intTipoMedicion = tipoMedicion;

            if (grupoMuscular != -1) ejercicio.intFkGrupoMuscular = grupoMuscular;


            // The gym and the id are passed separately from the entity. The bool result becomes
            // the success or error text in editarEjercicios.
            return ejerciciosBll.actualizar(ejercicio, cdgimnasio, idejercicio);
        }

        /// <summary>
        /// Inserts a new exercise with the same sentinel and type-code rules as editarEjercicio,
        /// but it fills the creation user and date instead of the modification ones.
        /// </summary>
        public static bool guardarEjercicio(string descripcion, string ubicacion,
           string observacion, int grupomuscular , string tipo, int maquina, int video, int imagen, int cdgimnasio, string usuario,
           string tips,int tipoMedicion)
        {
            tblEjercicios ejercicio = new tblEjercicios();
            EjerciciosBll ejerciciosBll = new EjerciciosBll(cdgimnasio);
            // The duplicate check comes before anything is built. The thrown message reaches the
            // client through guardarEjercicios as, for example, "Error,El Ejercicio  Sentadilla ya
            // existe".
            if (ejerciciosBll.validarRegistroUnico(cdgimnasio, descripcion))
                throw new Exception("El Ejercicio  " + descripcion + " ya existe");

            ejercicio.strDescripcion = descripcion;
            ejercicio.strUbicacionGim = ubicacion;
            ejercicio.strObservacion = observacion;

            if (maquina != 0) ejercicio.intFKMaquina = maquina;
            if (grupomuscular != -1) ejercicio.intFkGrupoMuscular = grupomuscular;
            if (video != 0) ejercicio.intFKVideoEjercicio = video;
            if (imagen != 0) ejercicio.intFKImagenEjercicio = imagen;
            if (tipo == "1")
            {
                ejercicio.strTipoEjercicio = ("Flexibilidad");
            }
            if (tipo == "2")
            {
                ejercicio.strTipoEjercicio = ("Fuerza");
            }
            if (tipo == "3")
            {
                ejercicio.strTipoEjercicio = ("Cardio");
            }
            ejercicio.intEmpresa = cdgimnasio;
            ejercicio.strUsuarioCreacion = usuario;
            ejercicio.bitActivo = true;
            ejercicio.datFechaCreacion = DateTime.Now;
            ejercicio.strTips = tips;
            ejercicio.intTipoMedicion = tipoMedicion;
            return ejerciciosBll.insertar(ejercicio);
        }

        /// <summary>
        /// Sends an update that assigns only the gym, the active flag, the user and the date to the
        /// row idMaestro. Both the habilitar and the inhabilitar page methods go through it,
        /// passing true or false.
        /// </summary>
        public static bool habilitarMaestro(int idMaestro, bool activo, int cdgimnasio, string usuario)
        {
            EjerciciosBll eje_Ej2Bl = new EjerciciosBll(cdgimnasio);
            tblEjercicios eje_Ej2 = new tblEjercicios();

            eje_Ej2.intEmpresa = cdgimnasio;
            eje_Ej2.bitActivo = activo;
            eje_Ej2.strUsuarioModificacion = usuario;
            eje_Ej2.datFechaModificacion = DateTime.Now;
            return eje_Ej2Bl.actualizar(eje_Ej2, cdgimnasio, idMaestro);
        }
        /// <summary>
        /// Deletes the exercise idMaestro of the gym cdgimnasio and returns the BLL's bool result.
        /// </summary>
        public static bool eliminarMaestro(int idMaestro,int cdgimnasio)
        {
            EjerciciosBll eje_Ej2Bl = new EjerciciosBll(cdgimnasio);
            return eje_Ej2Bl.Elimnar(cdgimnasio,idMaestro);
        }

        #region Metodos WEB

        /// <summary>
        /// Gives the grid its data for the gym of the logged-in employee.
        /// </summary>
        [WebMethod]
        public static List<Ejecicios> cargarEjercicios()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (objSession == null)
                return null;

            return listaEjercicios(objSession.cdgimnasio);
        }

        /// <summary>
        /// Gives the edit form its data for exercise id, limited to the session's gym.
        /// </summary>
        [WebMethod]
        public static List<Ejecicios> cargarDatosEditar(int id)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (objSession == null)
                return null;

            return listaEjercicioEditar(objSession.cdgimnasio, id);
        }
        /// <summary>
        /// The parameters come in a different order from editarEjercicio: grupoMuscular is fourth
        /// here and eleventh there. The call below maps them by position. A false result or any
        /// exception both yield the same generic error text, so the exception message is not passed
        /// on.
        /// </summary>
        [WebMethod]
        public static string editarEjercicios(int id, string descripcion, string ubicacion, int grupoMuscular,
            string observacion, string tipo, int maquina, int video, int imagen,string tips,int tipoMedicion)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)(HttpContext.Current.Session["Empleado"]);
                if (objSession == null)
                    return null;

                bool ban = editarEjercicio(id, descripcion, ubicacion, observacion, tipo, maquina, video, imagen, objSession.cdgimnasio, objSession.Usuario, grupoMuscular, tips,tipoMedicion);

                if (ban)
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
        /// A false result from insertar gives the same text as a failed update. An exception, such
        /// as the duplicate-name one from guardarEjercicio, is returned as "Error," plus its
        /// message.
        /// </summary>
        [WebMethod]
        public static string guardarEjercicios(string descripcion, string ubicacion,
            string observacion, int grupomuscular,string tipo, int maquina, int video, int imagen,string tips,int tipoMedicion)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)(HttpContext.Current.Session["Empleado"]);
                if (objSession == null)
                    return null;

                bool ban = guardarEjercicio(descripcion, ubicacion, observacion, grupomuscular, tipo, maquina, video, imagen, objSession.cdgimnasio, objSession.Usuario, tips,tipoMedicion);

                if (ban)
                    return "Exitoso,El maestro se guardo correctamente";
                else
                    return "Error,No se pudo actualizar el registro";
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }

        }


        /// <summary>
        /// dato is expected to be a JSON array of objects, and only the first element's idMaestro
        /// is used. For example, '[{"idMaestro":12},{"idMaestro":5}]' enables 12 only. A plain
        /// object, an empty array or a missing idMaestro throws, and the exception is returned as
        /// "Error," plus its message.
        /// </summary>
        [WebMethod]
        public static string habilitarMaestro(string dato)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)(HttpContext.Current.Session["Empleado"]);
                if (objSession == null)
                    return null;


                dynamic result = JsonConvert.DeserializeObject(dato);
                if (habilitarMaestro(Convert.ToInt32(result[0].idMaestro.Value), true, objSession.cdgimnasio, objSession.Usuario))
                    return "Exitoso,El maestro se habilito correctamente";
                else
                    return "Error,El maestro no se pudo habilitar";
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Has the same dato format and first-element rule as habilitarMaestro, but passes false so
        /// the exercise is set inactive.
        /// </summary>
        [WebMethod]
        public static string inHabilitarMaestro(string dato)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)(HttpContext.Current.Session["Empleado"]);
                if (objSession == null)
                    return null;


                dynamic result = JsonConvert.DeserializeObject(dato);
                if (habilitarMaestro(Convert.ToInt32(result[0].idMaestro.Value), false, objSession.cdgimnasio, objSession.Usuario))
                    return "Exitoso,El maestro se inhabilito correctamente";
                else
                    return "Error,El maestro no se pudo inhabilitar";
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Has the same dato format as habilitarMaestro, but there is no try/catch. Bad JSON or a
        /// failing delete comes out as an exception from the page method instead of an "Error,"
        /// string.
        /// </summary>
        [WebMethod]
        public static string EliminarMaestro(string dato)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (objSession == null)
                return null;
            dynamic result = JsonConvert.DeserializeObject(dato);
            if (eliminarMaestro(Convert.ToInt32(result[0].idMaestro.Value), objSession.cdgimnasio))
                return "Exitoso,El maestro se eliminó correctamente";
            else
                return "Error,El maestro no se pudo eliminar";
        }
        /// <summary>
        /// Returns the gym's machines for the machine picker, or null with no session or no
        /// machines.
        /// </summary>
        [WebMethod]
        public static List<Maquinas> cargarMaquinas()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (objSession == null)
                return null;

            return listaMaquinas(objSession.cdgimnasio);
        }

        /// <summary>
        /// Only tipo "1" filters by tipoejercicio; any other value returns every video of the gym.
        /// For example, ("1", "Cardio") gives Cardio videos, and ("0", "Cardio") gives all of them.
        /// </summary>
        [WebMethod]
        public static List<VideosEjercicios> cargarVideos(string tipo ,string tipoejercicio)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (objSession == null)
                return null;
            bool tipobool = tipo == "1" ? true : false;
            return listaVideos(objSession.cdgimnasio, tipobool, tipoejercicio);
        }
        /// <summary>
        /// Uses the same tipo rule as cargarVideos, applied to exercise images.
        /// </summary>
        [WebMethod]
        public static List<ImagenEjercicios> cargarImagen(string tipo,string tipoejercicio)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (objSession == null)
                return null;
            bool tipobool = tipo == "1" ? true : false;
            return listaimagen(objSession.cdgimnasio,tipobool,tipoejercicio);
        }
        #endregion

        /// <summary>
        /// Is shared by the grid and the edit form. listaEjercicios fills the grid members,
        /// including grupoM, and listaEjercicioEditar fills the edit members, including ubicacion,
        /// ids, file names, tips and observacion. Members a mapping leaves unset keep their
        /// defaults: null strings and 0 numbers. The public parameterless constructor and settable
        /// properties let the page methods return it as JSON.
        /// </summary>
        [Serializable]
        public class Ejecicios {
            public int idMaestro { get; set; }
            /// <summary>
            /// Holds the muscle-group key. It is 0 when missing in the grid list and -1 when
            /// missing in the edit data.
            /// </summary>
            public int grupomuscular { get; set; }             
            public string ubicacion { get; set; }
            public string descripcion { get; set; }
            /// <summary>
            /// In the grid this holds the text of the image key column. In the edit data it holds
            /// the joined image name, and idimagen holds the key.
            /// </summary>
            public string imagen { get; set; }
            public string video { get; set; }
            public string archivoimagen { get; set; }
            public string archivovideo { get; set; }
            public int idimagen { get; set; }
            public int idvideo { get; set; }
            public string tipo { get; set; }
            public string observacion { get; set; }
            public int idmaquina { get; set; }
            /// <summary>
            /// Holds the machine's display text, while idmaquina holds the key that editarEjercicio
            /// expects, with 0 meaning none.
            /// </summary>
            public string maquina { get; set; }
            public string tips { get; set; }
            public int idEmpresa { get; set; }
            public bool bitActivo { get; set; }
            public string grupoM { get; set; }
            /// <summary>
            /// Defaults to 1 in the edit data when the column is missing. The value goes back
            /// unchanged as tipoMedicion.
            /// </summary>
            public int intTipoMedicion { get; set; }
            public Ejecicios()
            {
            }
        }
        /// <summary>
        /// Is a row of the video picker, filled by listaVideos. archivo is the stored file name and
        /// tipoejercicio is the exercise-type text used by the tipo filter.
        /// </summary>
        public class VideosEjercicios
        {
            public int idMaestro { get; set; }
            public string descripcion { get; set; }
            public string archivo { get; set; }
            public string tipoejercicio { get; set; }
            public int idEmpresa { get; set; }
            public bool bitActivo { get; set; }

            public VideosEjercicios()
            {
            }
        }
        /// <summary>
        /// Has the same members as VideosEjercicios and is filled by listaimagen from the image
        /// catalogue.
        /// </summary>
        public class ImagenEjercicios
        {
            public int idMaestro { get; set; }
            public string descripcion { get; set; }
            public string archivo { get; set; }
            public string tipoejercicio { get; set; }
            public int idEmpresa { get; set; }
            public bool bitActivo { get; set; }

            public ImagenEjercicios()
            {
            }
        }
        /// <summary>
        /// Is a row of the machine picker, filled by listaMaquinas. idMaestro is the value the
        /// client sends back as maquina when an exercise is saved.
        /// </summary>
        public class Maquinas
        {
            public int idMaestro { get; set; }
            public string descripcion { get; set; }
            public int idEmpresa { get; set; }
            public bool bitActivo { get; set; }

            public Maquinas()
            {
            }
        }
    }
}
