/*
 * Backs a page for managing a company's master list of exercises. Page_Load fills the muscle-group
 * drop-down on the first request, and the static [WebMethod] endpoints let client script list,
 * load, create, update, enable, disable and delete exercises, and list machines, videos and
 * images. Every endpoint reads the ObjSession stored under Session["Empleado"], returns null when
 * it is missing, and scopes its work to that session's cdgimnasio. Reads come from BLL classes as
 * DataTables and are mapped row by row into the nested classes that go back to the caller, while
 * writes build a tblEjercicios and hand it to EjerciciosBll. Write endpoints report their outcome
 * as text whose part before the first comma is "Exitoso" or "Error".
 */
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
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class MaestroEjercicios : System.Web.UI.Page
    {

        /// <summary>
        /// Because this field is static, one value is shared by all requests in the application;
        /// each consultar method overwrites it with the label of what it just queried ("Maquinas",
        /// "Videos" or "Ejercicios", and "Ejercicios" for images too).
        /// </summary>
        public static string descripMaestroSeleccionado = string.Empty;
        /// <summary>
        /// Exercise row sent to the client. listaEjercicios fills the listing subset (ids, group,
        /// description, type, raw foreign-key text and group name), while listaEjercicioEditar
        /// fills nearly every field, including idimagen, idvideo, idmaquina and the file names.
        /// </summary>
        [Serializable]
        public class Ejecicios
        {
            #region Propiedades
            public int idMaestro { get; set; }
            /// <summary>
            /// Holds 0 when listaEjercicios finds no numeric group and -1 when listaEjercicioEditar
            /// finds none; -1 is also the value of the "Seleccionar" drop-down item.
            /// </summary>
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
            /// <summary>
            /// Set by listaEjercicioEditar, which uses 1 when the column is not numeric.
            /// </summary>
            public int intTipoMedicion { get; set; }
            #endregion
        }
        /// <summary>
        /// One row of the company's video catalog built by listaVideos; tipoejercicio carries
        /// strTipoEjercicio so the client can tell videos of each exercise type apart.
        /// </summary>
        public class VideosEjercicios
        {
            #region Propiedades
            public int idMaestro { get; set; }
            public string descripcion { get; set; }
            public string archivo { get; set; }
            public string tipoejercicio { get; set; }
            public int idEmpresa { get; set; }
            public bool bitActivo { get; set; }
            #endregion
        }
        /// <summary>
        /// Same shape as VideosEjercicios, filled by listaimagen from the image catalog.
        /// </summary>
        public class ImagenEjercicios
        {
            #region Propiedades
            public int idMaestro { get; set; }
            public string descripcion { get; set; }
            public string archivo { get; set; }
            public string tipoejercicio { get; set; }
            public int idEmpresa { get; set; }
            public bool bitActivo { get; set; }
            #endregion
        }
        /// <summary>
        /// Machine row built by listaMaquinas: id, description, company and active flag.
        /// </summary>
        public class Maquinas
        {
            #region Propiedades
            public int idMaestro { get; set; }
            public string descripcion { get; set; }
            public int idEmpresa { get; set; }
            public bool bitActivo { get; set; }
            #endregion
        }

        #region Page Load
        /// <summary>
        /// Clears hdMensajeError on every request so a message from an earlier request is not shown
        /// again, and fills the muscle groups only on the first GET; on postbacks the drop-down
        /// items are kept in view state. Any exception is written to hdMensajeError as
        /// "Error,&lt;message&gt;" for client script to read.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ObjSession objSession_T = new ObjSession();
                hdMensajeError.Value = "";
                // The cast yields null when no employee is stored in session; the session check
                // below runs before objSession_T is used.
                objSession_T = (ObjSession)Session["Empleado"];
                if (!IsPostBack)
                {
                    // Returning here leaves the drop-down unfilled and sends the page without
                    // further work.
                    if (
                   !RegistrarSesion.ValidarSiHaySesion())
                        return;
                    cargarGruposMusculares(objSession_T.cdgimnasio);
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        #endregion

        //Consultar maquinas asignadas a la empresa
        public static DataTable consultarMaquinas(int cdgimnasio)
        {
            DataTable dt = new DataTable();
            // Sets the shared label before the query runs, so the label changes even if the query
            // then throws.
            descripMaestroSeleccionado = "Maquinas";
            MaquinasBll maquinas = new MaquinasBll();
            dt = maquinas.consultarMaquinas(cdgimnasio);
            return dt;
        }  
        //Consultar videos asignados a la empresa
        public static DataTable consultarVideos(int cdgimnasio, bool tipo, string tipoejercicio)
        {
            DataTable dt = new DataTable();
            descripMaestroSeleccionado = "Videos";
             VideoEjerciciosBll maquinas = new VideoEjerciciosBll();
            // With tipo true the catalog is filtered by tipoejercicio; with false every video of
            // the company is returned.
            if (tipo)
            dt = maquinas.consultarVideoEjerciciosTipo(cdgimnasio, tipoejercicio);
            else
                dt = maquinas.consultarVideoEjercicios(cdgimnasio);
            return dt;
        }
        //Lista de Maquinas asignadas a la empresa
        public static List<Maquinas> listaMaquinas(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<Maquinas> listaMaquinas = new List<Maquinas>();
            DataTable dt = new DataTable();
            dt = consultarMaquinas(cdgimnasio);
            // An empty result gives null, not an empty list, so the JSON the client receives for
            // "no machines" is null.
            if (dt.Rows.Count == 0)
                return null;
            foreach (DataRow row in dt.Rows)
            {
                Maquinas maquinas = new Maquinas();
                // Column 0 is read by position as the id, so the query's first column must be the
                // primary key.
                maquinas.idMaestro = Convert.ToInt32(row[0].ToString());
                // A description made only of digits is replaced by an empty string; for example
                // "Prensa" is kept and "123" becomes "".
                maquinas.descripcion = !funciones.IsNumeric(row["strDescripcion"].ToString()) ? (row["strDescripcion"].ToString()) : "";
                maquinas.idEmpresa = Convert.ToInt32(row["intEmpresa"].ToString());
                maquinas.bitActivo = Convert.ToBoolean(row["bitActivo"].ToString());
                listaMaquinas.Add(maquinas);
            }
            return listaMaquinas;
        }
        //Lista de Videos de las empresa
        public static List<VideosEjercicios> listaVideos(int cdgimnasio, bool tipo , string tipoejercicio)
        {
            Funciones funciones = new Funciones();
            List<VideosEjercicios> listaVideos = new List<VideosEjercicios>();
            DataTable dt = new DataTable();
            dt = consultarVideos(cdgimnasio, tipo , tipoejercicio);
            if (dt.Rows.Count == 0)
                return null;
            foreach (DataRow row in dt.Rows)
            {
                VideosEjercicios videos = new VideosEjercicios();
                videos.idMaestro = Convert.ToInt32(row[0].ToString());
                videos.archivo = !funciones.IsNumeric(row[1].ToString()) ? (row["strNombreArchivo"].ToString()) : (row["strNombreArchivo"].ToString());
                videos.descripcion = !funciones.IsNumeric(row["strDescripcion"].ToString()) ? (row["strDescripcion"].ToString()) : (row["strDescripcion"].ToString()); ;
                // A company value that Funciones does not report as numeric becomes 0 instead of
                // throwing.
                videos.idEmpresa = funciones.IsNumeric(row["intEmpresa"].ToString()) ? Convert.ToInt32(row["intEmpresa"].ToString()) : 0; ;
                // Convert.ToBoolean accepts the "True"/"False" text a boolean column produces;
                // other text, or an empty value, throws FormatException.
                videos.bitActivo = Convert.ToBoolean(row["bitActivo"].ToString());
                videos.tipoejercicio = row["strTipoEjercicio"].ToString();
                listaVideos.Add(videos);
            }
            return listaVideos;
        }
        //List de Imagenes asignadas a la empresa
        public static List<ImagenEjercicios> listaimagen(int cdgimnasio, bool tipo, string tipoejercicio)
        {
            Funciones funciones = new Funciones();
            List<ImagenEjercicios> listaImagen = new List<ImagenEjercicios>();
            DataTable dt = new DataTable();
            // Same null-on-empty rule as listaVideos, and tipo chooses between the filtered and
            // the full image query.
            dt = consultarImagenEjercicios(cdgimnasio, tipo, tipoejercicio);
            if (dt.Rows.Count == 0)
                return null;
            foreach (DataRow row in dt.Rows)
            {
                ImagenEjercicios imagens = new ImagenEjercicios();
                imagens.idMaestro = Convert.ToInt32(row[0].ToString());
                imagens.archivo = !funciones.IsNumeric(row[1].ToString()) ? (row["strNombreArchivo"].ToString()) : (row["strNombreArchivo"].ToString());
                imagens.descripcion = !funciones.IsNumeric(row["strDescripcion"].ToString()) ? (row["strDescripcion"].ToString()) : (row["strDescripcion"].ToString());
                // Falls back to 0 for a non-numeric company, as listaVideos does.
                imagens.idEmpresa = funciones.IsNumeric(row["intEmpresa"].ToString()) ? Convert.ToInt32(row["intEmpresa"].ToString()) : 0;
                imagens.bitActivo = Convert.ToBoolean(row["bitActivo"].ToString());
                imagens.tipoejercicio = row["strTipoEjercicio"].ToString();
                listaImagen.Add(imagens);
            }
            return listaImagen;
        }

        //Listado de grupos 
        public void cargarGruposMusculares(int cdgimnasio)
        {
            // Fills ddlGrupoMuscular with the company's muscle groups, each item using
            // strDescripcion as text and intPkGrupoMuscular as value, under a "Seleccionar" item
            // whose value is -1.
            GruposMuscularesBll gruposMusculares = new GruposMuscularesBll(cdgimnasio);
            DataTable dtGruposMuscualres = new DataTable();
            dtGruposMuscualres = gruposMusculares.consultarGruposMusculares(cdgimnasio);
            if (dtGruposMuscualres.Rows.Count == 0)
            {
                // With no groups the list holds only the placeholder, so the client can still read
                // -1 as "no group chosen".
                ddlGrupoMuscular.Items.Insert(0, new ListItem("Seleccionar", "-1"));
                ddlGrupoMuscular.DataBind();
            }
            else
            {
                // Clearing first keeps a repeated call from adding each group twice.
                ddlGrupoMuscular.Items.Clear();
                foreach (DataRow tipos1 in dtGruposMuscualres.Rows)
                {
                    // Inserting at index 0 puts each row above the previous one, so the order is
                    // reversed: rows A, B, C end up as C, B, A.
                    ddlGrupoMuscular.Items.Insert(0, new ListItem(tipos1["strDescripcion"].ToString(), tipos1["intPkGrupoMuscular"].ToString()));
                }

                // Added last at index 0, so "Seleccionar" is always the first item, giving
                // Seleccionar, C, B, A.
                ddlGrupoMuscular.Items.Insert(0, new ListItem("Seleccionar", "-1"));
                ddlGrupoMuscular.DataBind();
            }
        }

        /// <summary>
        /// Query behind listaimagen; tipo true filters the images by tipoejercicio, otherwise all
        /// images of the company come back.
        /// </summary>
        public static DataTable consultarImagenEjercicios(int cdgimnasio, bool tipo, string tipoejercicio)
        {
            DataTable dt = new DataTable();
            descripMaestroSeleccionado = "Ejercicios";
            ImagenEjerciciosBLL imagen = new ImagenEjerciciosBLL();
            if (tipo)
                dt = imagen.consultarImagenEjerciciosTipo(cdgimnasio, tipoejercicio);
            else
             dt = imagen.consultarImagenEjercicios(cdgimnasio);
            return dt;
        }

        /// <summary>
        /// Query behind listaEjercicios, returning the company's exercises with the columns that
        /// method reads, including strGrupo.
        /// </summary>
        public static DataTable consultarEjercicios(int cdgimnasio)
        {
            DataTable dt = new DataTable();
            descripMaestroSeleccionado = "Ejercicios";
            EjerciciosBll ejercicios = new EjerciciosBll(cdgimnasio);
            dt = ejercicios.consultarEjercicios(cdgimnasio);
            return dt;
        }

        /// <summary>
        /// Returns the rows of one exercise; the table must carry the columns listaEjercicioEditar
        /// reads by name, such as video, imagen, imagenArchivo, videoArchivo and maquina.
        /// </summary>
        public static DataTable consultarEjercicio(int cdgimnasio, int id)
        {
            DataTable dt = new DataTable();
            descripMaestroSeleccionado = "Ejercicios";
            EjerciciosBll ejercicios = new EjerciciosBll(cdgimnasio);
            return dt = ejercicios.consultarEjerciciosDatos(cdgimnasio, id);

        }

        //Lista de Ejercicios asignados a la empresa
        public static List<Ejecicios> listaEjercicios(int cdgimnasio)
        {
            // Maps every exercise of the company for the listing grid, using null for an empty
            // result like the other lista methods.
            Funciones funciones = new Funciones();
            List<Ejecicios> listaEjercicios = new List<Ejecicios>();
            DataTable dt = new DataTable();
            dt = consultarEjercicios(cdgimnasio);
            if (dt.Rows.Count == 0)
                return null;
            foreach (DataRow row in dt.Rows)
            {
                Ejecicios ejercicios = new Ejecicios();
                ejercicios.idMaestro = Convert.ToInt32(row[0].ToString());
                // A missing or non-numeric group becomes 0, while grupoM below keeps the group's
                // name text from strGrupo.
                ejercicios.grupomuscular = funciones.IsNumeric(row["intFkGrupoMuscular"].ToString()) ? Convert.ToInt32(row["intFkGrupoMuscular"].ToString()) : 0;
                ejercicios.descripcion = !funciones.IsNumeric(row["strDescripcion"].ToString()) ? (row["strDescripcion"].ToString()) : "";
                // A numeric key is replaced by "-1" and any other text, such as an empty value
                // from a NULL, passes through; for example 7 becomes "-1" and "" stays "".
                ejercicios.imagen = !funciones.IsNumeric(row["intFKImagenEjercicio"].ToString()) ? (row["intFKImagenEjercicio"].ToString()) : "-1";
                ejercicios.video = !funciones.IsNumeric(row["intFKVideoEjercicio"].ToString()) ? (row["intFKVideoEjercicio"].ToString()) : "-1";
                ejercicios.tipo = !funciones.IsNumeric(row["strTipoEjercicio"].ToString()) ? (row["strTipoEjercicio"].ToString()) : "";
                ejercicios.maquina = !funciones.IsNumeric(row["intFKMaquina"].ToString()) ? (row["intFKMaquina"].ToString()) : "";
                // Company and active flag are converted without a numeric check, so non-numeric
                // values throw and the whole list fails.
                ejercicios.idEmpresa = Convert.ToInt32(row["intEmpresa"].ToString());
                ejercicios.bitActivo = Convert.ToBoolean(row["bitActivo"].ToString());
                ejercicios.grupoM = row["strGrupo"].ToString();
                listaEjercicios.Add(ejercicios);
            }
            return listaEjercicios;
        }

        /// <summary>
        /// Maps the single exercise being edited. Its defaults match what the rest of the page
        /// expects: -1 for no group (the "Seleccionar" value), 0 for no image, video or machine
        /// (which editarEjercicio reads as "leave unset"), "Seleccionar" for no type and 1 for the
        /// measurement type.
        /// </summary>
        public static List<Ejecicios> listaEjercicioEditar(int cdgimnasio, int idEjercicio)
        {
            Funciones funciones = new Funciones();
            List<Ejecicios> listaEjercicios = new List<Ejecicios>();
            DataTable dt = new DataTable();
            dt = consultarEjercicio(cdgimnasio, idEjercicio);
            if (dt.Rows.Count == 0)
                return null;
            foreach (DataRow row in dt.Rows)
            {
                Ejecicios ejercicios = new Ejecicios();
                ejercicios.idMaestro = Convert.ToInt32(row[0].ToString());
                ejercicios.grupomuscular = funciones.IsNumeric(row["intFkGrupoMuscular"].ToString()) ? Convert.ToInt32(row["intFkGrupoMuscular"].ToString()) : -1;
                ejercicios.ubicacion = !funciones.IsNumeric(row["strUbicacionGim"].ToString()) ? (row["strUbicacionGim"].ToString()) : "";
                ejercicios.descripcion = !funciones.IsNumeric(row["strDescripcion"].ToString()) ? (row["strDescripcion"].ToString()) : "";
                // int.Parse is only reached when Funciones reports the text as numeric; otherwise
                // the id is 0.
                ejercicios.idimagen = funciones.IsNumeric(row["intFKImagenEjercicio"].ToString()) ? int.Parse(row["intFKImagenEjercicio"].ToString()) : 0;
                ejercicios.idvideo = funciones.IsNumeric(row["intFKVideoEjercicio"].ToString()) ? int.Parse(row["intFKVideoEjercicio"].ToString()) : 0;
                ejercicios.video = !funciones.IsNumeric(row["video"].ToString()) ? (row["video"].ToString()) : "";
                ejercicios.imagen = !funciones.IsNumeric(row["imagen"].ToString()) ? (row["imagen"].ToString()) : "";
                ejercicios.archivoimagen = !funciones.IsNumeric(row["imagenArchivo"].ToString()) ? (row["imagenArchivo"].ToString()) : "";
                ejercicios.archivovideo = !funciones.IsNumeric(row["videoArchivo"].ToString()) ? (row["videoArchivo"].ToString()) : "";
                ejercicios.maquina = !funciones.IsNumeric(row["maquina"].ToString()) ? (row["maquina"].ToString()) : "";
                // "Seleccionar" is used when the type column is empty or numeric.
                ejercicios.tipo = !funciones.IsNumeric(row["strTipoEjercicio"].ToString()) ? (row["strTipoEjercicio"].ToString()) : "Seleccionar";
                ejercicios.idmaquina = funciones.IsNumeric(row["intFKMaquina"].ToString()) ? int.Parse(row["intFKMaquina"].ToString()) : 0;
                ejercicios.idEmpresa = Convert.ToInt32(row["intEmpresa"].ToString());
                ejercicios.observacion = !funciones.IsNumeric(row["strObservacion"].ToString()) ? (row["strObservacion"].ToString()) : "";
                ejercicios.bitActivo = Convert.ToBoolean(row["bitActivo"].ToString());
                ejercicios.tips = !funciones.IsNumeric(row["strTips"].ToString()) ? (row["strTips"].ToString()) : "";
                ejercicios.intTipoMedicion = funciones.IsNumeric(row["intTipoMedicion"].ToString()) ? Convert.ToInt32(row["intTipoMedicion"].ToString()) : 1 ;
                listaEjercicios.Add(ejercicios);
            }
            return listaEjercicios;
        }

        /// <summary>
        /// Builds a tblEjercicios from the form and passes it to EjerciciosBll.actualizar for
        /// idejercicio. Machine, video and image are set only when non-zero and the group only when
        /// not -1, so those sentinels leave the properties unset on the object. bitActivo is always
        /// set to true here, so saving an edit also marks the exercise active.
        /// </summary>
        public static bool editarEjercicio(int idejercicio, string descripcion, string ubicacion, string observacion, string tipo, int maquina, int video, int imagen, int cdgimnasio, string usuario, int grupoMuscular, string tips,int tipoMedicion)
        {
            try
            {
                tblEjercicios ejercicio = new tblEjercicios();
                EjerciciosBll datosGenerales = new EjerciciosBll(cdgimnasio);

                ejercicio.strDescripcion = descripcion;
                ejercicio.strUbicacionGim = ubicacion;
                ejercicio.strObservacion = observacion;
                ejercicio.strUsuarioModificacion = usuario;
                ejercicio.bitActivo = true;
                ejercicio.datFechaModificacion = DateTime.Now;
                // 0 is the "nothing chosen" value that listaEjercicioEditar produces when the
                // exercise has no machine.
                if (maquina != 0)
                    ejercicio.intFKMaquina = maquina;
                if (grupoMuscular != -1)
                    ejercicio.intFkGrupoMuscular = grupoMuscular;
                if (video != 0)
                    ejercicio.intFKVideoEjercicio = video;
                if (imagen != 0)
                    ejercicio.intFKImagenEjercicio = imagen;

                // Type codes are mapped to stored names: "1" to Flexibilidad, "2" to Fuerza, "3"
                // to Cardio. Any other code, including "Seleccionar", leaves strTipoEjercicio
                // unset.
                if (tipo == "1")
                {
                    ejercicio.strTipoEjercicio = "Flexibilidad";
                }
                if (tipo == "2")
                {
                    ejercicio.strTipoEjercicio = "Fuerza";
                }
                if (tipo == "3")
                {
                    ejercicio.strTipoEjercicio = "Cardio";
                }
                ejercicio.intEmpresa = cdgimnasio;
                ejercicio.strTips = tips;
                ejercicio.intTipoMedicion = tipoMedicion;
                if (grupoMuscular != -1)
                    ejercicio.intFkGrupoMuscular = grupoMuscular;
                // The bool from actualizar is the result; editarEjercicios turns false into an
                // error message.
                return datosGenerales.actualizar(ejercicio, cdgimnasio, idejercicio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates an exercise with the same sentinel rules as editarEjercicio, but fills the
        /// creation user and date instead of the modification fields.
        /// </summary>
        public static bool guardarEjercicio(string descripcion, string ubicacion, string observacion, int grupomuscular, string tipo, int maquina, int video, int imagen, int cdgimnasio, string usuario, string tips, int tipoMedicion)
        {

            tblEjercicios ejercicio = new tblEjercicios();
            EjerciciosBll datosGenerales = new EjerciciosBll(cdgimnasio);
            // Checks for a duplicate description in the company first and throws, so nothing is
            // inserted; guardarEjercicios passes this message to the client as "Error,El Ejercicio
            // X ya existe".
            if (datosGenerales.validarRegistroUnico(cdgimnasio, descripcion))
                throw new Exception("El Ejercicio  " + descripcion + " ya existe");
            ejercicio.strDescripcion = descripcion;
            ejercicio.strUbicacionGim = ubicacion;
            ejercicio.strObservacion = observacion;
            if (maquina != 0)
                ejercicio.intFKMaquina = maquina;
            if (grupomuscular != -1)
                ejercicio.intFkGrupoMuscular = grupomuscular;
            if (video != 0)
                ejercicio.intFKVideoEjercicio = video;
            if (imagen != 0)
                ejercicio.intFKImagenEjercicio = imagen;

            if (tipo == "1")
            {
                ejercicio.strTipoEjercicio = "Flexibilidad";
            }
            if (tipo == "2")
            {
                ejercicio.strTipoEjercicio = "Fuerza";
            }
            if (tipo == "3")
            {
                ejercicio.strTipoEjercicio = "Cardio";
            }
            ejercicio.intEmpresa = cdgimnasio;
            ejercicio.strUsuarioCreacion = usuario;
            ejercicio.bitActivo = true;
            ejercicio.datFechaCreacion = DateTime.Now;
            ejercicio.strTips = tips;
            ejercicio.intTipoMedicion = tipoMedicion;
            return datosGenerales.insertar(ejercicio);
        }

        /// <summary>
        /// Toggles the active flag of an exercise. The object carries only the company, bitActivo
        /// and the modification user and date, and both habilitarMaestro and inHabilitarMaestro
        /// endpoints call this with true or false.
        /// </summary>
        public static bool habilitarMaestro(int idMaestro, bool activo, int cdgimnasio, string usuario)
        {
            EjerciciosBll datosGenerales = new EjerciciosBll(cdgimnasio);
            tblEjercicios maestro = new tblEjercicios();
            maestro.intEmpresa = cdgimnasio;
            maestro.bitActivo = activo;
            maestro.strUsuarioModificacion = usuario;
            maestro.datFechaModificacion = DateTime.Now;
            return datosGenerales.actualizar(maestro, cdgimnasio, idMaestro);
        }

        /// <summary>
        /// Deletes the exercise by company and id and returns the BLL's result.
        /// </summary>
        public static bool eliminarMaestro(int idMaestro, int cdgimnasio)
        {
            EjerciciosBll datosGenerales = new EjerciciosBll(cdgimnasio);
            return datosGenerales.Elimnar(cdgimnasio, idMaestro);
        }



        /// <summary>
        /// Returns the company's exercises for the grid, or null when there is no session or the
        /// company has no exercises.
        /// </summary>
        [WebMethod]
        public static List<Ejecicios> cargarEjercicios()
        {
            ObjSession objSession_T = new ObjSession();
            objSession_T = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession_T == null)
                return null;
            return listaEjercicios(objSession_T.cdgimnasio);
        }

        /// <summary>
        /// Loads one exercise by id for the edit form; the list holds the rows returned for that
        /// id, or is null when none are found.
        /// </summary>
        [WebMethod]
        public static List<Ejecicios> cargarDatosEditar(int id)
        {
            ObjSession objSession_T = new ObjSession();
            objSession_T = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession_T == null)
                return null;
            return listaEjercicioEditar(objSession_T.cdgimnasio, id);
        }

        /// <summary>
        /// The client's argument order differs from editarEjercicio's, where grupoMuscular comes
        /// after the session user, so the call below reorders the values. Any exception becomes the
        /// same generic message, with no exception text passed to the client.
        /// </summary>
        [WebMethod]
        public static string editarEjercicios(int id, string descripcion, string ubicacion, int grupoMuscular, string observacion, string tipo, int maquina, int video, int imagen, string tips, int tipoMedicion)
        {
            try
            {
                ObjSession objSession_T = new ObjSession();
                objSession_T = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession_T == null)
                    return null;
                if (editarEjercicio(id, descripcion, ubicacion, observacion, tipo, maquina, video, imagen, objSession_T.cdgimnasio, objSession_T.Usuario, grupoMuscular, tips, tipoMedicion))
                    return "Exitoso,El maestro se actualizo correctamente";
                return "Error,No se pudo actualizar el registro";
            }
            catch (Exception)
            {
                return "Error,No se pudo actualizar el registro";
            }
        }

        /// <summary>
        /// Inserts through guardarEjercicio, sending exception text (such as the duplicate message)
        /// back after "Error,".
        /// </summary>
        [WebMethod]
        public static string guardarEjercicios(string descripcion, string ubicacion, string observacion, int grupomuscular, string tipo, int maquina, int video, int imagen, string tips, int tipoMedicion)
        {

            try
            {
                ObjSession objSession_T = new ObjSession();
                objSession_T = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession_T == null)
                    return null;
                if (guardarEjercicio(descripcion, ubicacion, observacion, grupomuscular, tipo, maquina, video, imagen, objSession_T.cdgimnasio, objSession_T.Usuario, tips, tipoMedicion))
                    return "Exitoso,El maestro se guardo correctamente";
                return "Error,No se pudo actualizar el registro";
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Overloads the bool-returning habilitarMaestro by signature. dato must be a JSON array
        /// whose first element has idMaestro; for example [{"idMaestro":15}] enables exercise 15,
        /// and any further elements are ignored.
        /// </summary>
        [WebMethod]
        public static string habilitarMaestro(string dato)
        {
            try
            {
                ObjSession objSession_T = new ObjSession();
                objSession_T = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession_T == null)
                    return null;
                // DeserializeObject without a type gives a Json.NET token, so
                // objMaestro[0].idMaestro.Value is resolved at run time, and a missing property or
                // element throws into the catch.
                dynamic objMaestro = JsonConvert.DeserializeObject(dato);
                if (habilitarMaestro(Convert.ToInt32(objMaestro[0].idMaestro.Value), true, objSession_T.cdgimnasio, objSession_T.Usuario))
                    return "Exitoso,El maestro se habilito correctamente";
                return "Error,El maestro no se pudo habilitar";
            }
            catch (Exception ex){ 
                return "Error," + ex.Message; 
            }
        }

        /// <summary>
        /// Same input format as habilitarMaestro, but passes false so the exercise is marked
        /// inactive.
        /// </summary>
        [WebMethod]
        public static string inHabilitarMaestro(string dato)
        {
            try
            {
                ObjSession objSession_T = new ObjSession();
                objSession_T = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession_T == null)
                    return null;
                dynamic objMaestro = JsonConvert.DeserializeObject(dato);
                if (habilitarMaestro(Convert.ToInt32(objMaestro[0].idMaestro.Value), false, objSession_T.cdgimnasio, objSession_T.Usuario))
                    return "Exitoso,El maestro se inhabilito correctamente";
                return "Error,El maestro no se pudo inhabilitar";
            }
            catch (Exception ex){
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Unlike the other write endpoints this has no try/catch, so a bad dato or a failing
        /// delete reaches the client as a failed call rather than an "Error," message.
        /// </summary>
        [WebMethod]
        public static string EliminarMaestro(string dato)
        {
                ObjSession objSession_T = new ObjSession();
                objSession_T = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession_T == null)
                    return null;
                dynamic objMaestro = JsonConvert.DeserializeObject(dato);
                if (eliminarMaestro(Convert.ToInt32(objMaestro[0].idMaestro.Value), objSession_T.cdgimnasio))
                    return "Exitoso,El maestro se eliminó correctamente";
                return "Error,El maestro no se pudo eliminar";
        }

        /// <summary>
        /// Returns the company's machines for a selector, or null with no session or no machines.
        /// </summary>
        [WebMethod]
        public static List<Maquinas> cargarMaquinas()
        {
            ObjSession objSession_T = new ObjSession();
            objSession_T = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession_T == null)
                return null;
            return listaMaquinas(objSession_T.cdgimnasio);
        }

        [WebMethod]
        public static List<VideosEjercicios> cargarVideos(string tipo, string tipoejercicio)
        {
            ObjSession objSession_T = new ObjSession();
            objSession_T = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession_T == null)
                return null;
            // Only the exact string "1" turns on filtering by tipoejercicio; any other value,
            // including null, lists every video of the company.
            bool filtro = tipo == "1" ? true : false;
            return listaVideos(objSession_T.cdgimnasio,filtro, tipoejercicio);
        }

        [WebMethod]
        public static List<ImagenEjercicios> cargarImagen(string tipo, string tipoejercicio)
        {
            ObjSession objSession_T = new ObjSession();
            objSession_T = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession_T == null)
                return null;
            // Same rule as cargarVideos: "1" filters the images by tipoejercicio and anything else
            // returns all of them.
            bool filtro = tipo == "1" ? true : false;
            return listaimagen(objSession_T.cdgimnasio, filtro, tipoejercicio);
        }

    }
}
