/*
 * Runs an admin page for exercise videos: postback handlers upload an MP4 into the Ejercicios
 * video folder and insert or update its database record, while static page methods called from
 * script list gyms and videos, load one video for editing and switch its active flag. Every
 * handler and page method first checks the "Admin" session entry and stops early without it, by
 * redirecting or by returning null. Results go back to the browser as "Estado,Mensaje" strings
 * that are split on the comma and passed to the client function abrirError. Reads go through a
 * DataTable and are mapped to the nested Videos class, whose properties are what script callers
 * receive.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using System.Web.Services;
using System.Data;
using Solnotra.NorriVo.AppCode;
// using NorriVo.Core.Funciones;  (namespace not in the project; nothing here uses it)
using Newtonsoft.Json;

public partial class Admin_Ejercicios : System.Web.UI.Page
{
    /// <summary>
    /// Replaced by the object stored under Session["Admin"] on every load, so the instance created
    /// here is discarded whenever a session exists.
    /// </summary>
    private ObjSession session_Adm = new ObjSession();
    Solnotra.NorriVo.AppCode.Funciones fun = new Solnotra.NorriVo.AppCode.Funciones();
    /// <summary>
    /// Static, so one value is shared by every request and page instance; consultarVideos and
    /// consultaVideo assign it on each call.
    /// </summary>
    public static string descripVideoSeleccionado = String.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Cleared on every request so an error text from an earlier response is not shown
            // again.
            hdMensajeError.Value = "";
            this.session_Adm = (ObjSession)Session["Admin"];
            if (!IsPostBack)
            {
                // Only checked on the first GET; on postbacks each click handler repeats the
                // session check itself.
                if (Session["Admin"] == null)
                {
                    // Passing false does not end the response, so the following return is what
                    // stops any further page code from running.
                    Response.Redirect(ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
                    return;

                }
            }
        }
        catch (Exception ex)
        {
            hdMensajeError.Value = "Error," + ex.Message;
        }
    }
    protected void btnGuardar_Click(object sender, EventArgs e)
    {
        if (Session["Admin"] == null)
        {
            Response.Redirect(ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
            return;
        }
        string Descripcion = txtDescripcionMaestro.Text;
        // An empty or non-numeric gym id makes Convert.ToInt32 throw a FormatException, which this
        // handler does not catch.
        int Empresa = Convert.ToInt32(txtGimnasioId.Text);
        int Publico = Convert.ToInt32(txtGimnasioId.Text); ;
        string NombreArchivo = label_video.Text; //se está guardando el nombre con el que se ingresa el video, no el del video
        string TipoEjercicio = Convert.ToString(ddlTipoEjercicio.SelectedValue);
        // The file is written before the record is inserted; SubirVideo also returns "0" when no
        // file was chosen, so the record is still saved without an upload.
        string resultadoVideo = SubirVideo();
        if (resultadoVideo == "0")
        {
            var resultado = guardarVideo(Descripcion, Empresa, Publico, NombreArchivo, TipoEjercicio);
            if (resultado == "True")
            { resultado = "Exitoso, Video Guardado"; }
            else
            { resultado = "Error,El video no se pudo guardar"; }
            // "Exitoso, Video Guardado" splits into "Exitoso" and " Video Guardado", with the
            // leading space kept in the text shown by abrirError.
            string[] split = resultado.Split(',');
            ClientScript.RegisterStartupScript(GetType(), "mensaje", $"abrirError('{split[0]}','{split[1]}');", true);
        }
        else
        {
            string[] split = resultadoVideo.Split(',');
            ClientScript.RegisterStartupScript(GetType(), "mensaje", $"abrirError('{split[0]}','{split[1]}');", true);
        }
    }

    protected void btnEditar_Click(object sender, EventArgs e)
    {
        if (Session["Admin"] == null)
        {
            Response.Redirect(ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
            return;
        }
        // hdidedit carries the id of the video being edited; an empty value throws here before
        // anything is saved.
        var id = Convert.ToInt32(hdidedit.Value);
        string Descripcion = txtDescripcionMaestro.Text;
        int Empresa = Convert.ToInt32(txtGimnasioId.Text);
        int Publico = Convert.ToInt32(txtGimnasioId.Text); ;
        string NombreArchivo = label_video.Text; //se está guardando el nombre con el que se ingresa el video, no el del video
        string TipoEjercicio = Convert.ToString(ddlTipoEjercicio.SelectedValue);
        // A new upload is attempted only when the file name box differs from the stored previous
        // name; otherwise only the record fields are updated.
        if (label_video.Text != hdVideoAnterior.Value.ToString())
        {
            string resultadoVideo = EditarySubirVideo();
            // Any upload error returns before editarVideo runs, so the database record keeps
            // pointing at the previous file.
            if (resultadoVideo != "0")
            {
                string[] splitVideo = resultadoVideo.Split(',');
                ClientScript.RegisterStartupScript(GetType(), "mensaje", $"abrirError('{splitVideo[0]}','{splitVideo[1]}');", true);
                return;
            }
        }
        var resultado = editarVideo(id, Descripcion, Empresa, Publico, NombreArchivo, TipoEjercicio);
        if (resultado == "True")
        { resultado = "Exitoso, Video Guardado"; }
        else
        { resultado = "Error,El video no se pudo guardar"; }
        string[] split = resultado.Split(',');
        ClientScript.RegisterStartupScript(GetType(), "mensaje", $"abrirError('{split[0]}','{split[1]}');", true);
    }

    [WebMethod]
    public static List<object> ConsultarGimnasios()
    {
        try
        {
            var globales = new GimnasiosBll(99);
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            DataTable dt = globales.consularGimnasios();
            // The new row is filled by column position while the loop reads columns by name, so
            // the placeholder only shows properly if positions 0 and 1 are cdgimnasio and
            // gim_nombre_gimnasio.
            DataRow fila = dt.NewRow();
            fila[0] = "0";
            fila[1] = "--TODOS--";
            dt.Rows.Add(fila);
            List<object> lista = new List<object>();
            foreach (DataRow row in dt.Rows)
            {
                lista.Add(new { Value = row["cdgimnasio"].ToString(), Text = row["gim_nombre_gimnasio"].ToString() });
            }
            return lista;

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    [WebMethod]
    public static List<object> ConsultarNombreVideoExistente(string NombreArchivo)
    {
        try
        {
            var videoBLL = new VideoEjerciciosBll();
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            // Returns one entry per row matching the given file name, each holding only the row's
            // description under Text.
            DataTable dt = videoBLL.consularNombreVideo(NombreArchivo);
            List<object> lista = new List<object>();
            foreach (DataRow row in dt.Rows)
            {
                lista.Add(new { Text = row["strDescripcion"].ToString() });
            }
            return lista;

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    public static DataTable consultarVideos()
    {
        try
        {
            DataTable dt = new DataTable();
            descripVideoSeleccionado = "tblVideosEjercicios";
            var Nuevacuestionario = new VideoEjerciciosBll();
            dt = Nuevacuestionario.consultarVideos();
            return dt;
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    public static DataTable consultaVideo(int id)
    {
        try
        {
            DataTable dt = new DataTable();
            descripVideoSeleccionado = "tblVideosEjercicios";
            var Nuevacuestionario = new VideoEjerciciosBll();
            dt = Nuevacuestionario.consultarVideosDatos(id);
            return dt;
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }
    /// <summary>
    /// Builds the grid data for all videos and returns null rather than an empty list when the
    /// query has no rows, so script callers must handle null.
    /// </summary>
    public static List<Videos> listaVideos()
    {
        try
        {
            Solnotra.NorriVo.AppCode.Funciones fun = new Solnotra.NorriVo.AppCode.Funciones();
            List<Videos> listaVideos = new List<Videos>();
            Videos Est;
            DataTable dtVideos = new DataTable();
            dtVideos = consultarVideos();
            if (dtVideos.Rows.Count == 0)//valida si existen videos
                return null;


            foreach (DataRow dr in dtVideos.Rows)
            {
                Est = new Videos();
                // The id is read by column position, not by name, so the query must keep the id as
                // its first column.
                Est.idVideo = Convert.ToInt32(dr[0].ToString());
                Est.Descripcion = dr["strDescripcion"].ToString();
                Est.NombreArchivo = dr["strNombreArchivo"].ToString();
                Est.TipoEjercicio = dr["strTipoEjercicio"].ToString();
                Est.Publico = Convert.ToInt32(dr["intPublico"].ToString());
                // A database null in intEmpresa turns into "" through ToString and is mapped to 0
                // instead of throwing in Convert.ToInt32.
                Est.Empresa = dr["intEmpresa"].ToString() == "" ? 0 : Convert.ToInt32(dr["intEmpresa"]);
                if (Convert.ToInt32(dr["intPublico"].ToString()) == -1)
                {
                    Est.Gimnasio = "Todos";
                }
                else
                {
                    Est.Gimnasio = dr["gim_nombre_gimnasio"].ToString();
                }

                // bitActivo is parsed from its text form, so the column must render as "True" or
                // "False".
                Est.Activo = Convert.ToBoolean(dr["bitActivo"].ToString());
                listaVideos.Add(Est);
            }

            return listaVideos;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    /// <summary>
    /// Loads the one video given by idVideo for the edit form and returns null when no row matches.
    /// </summary>
    public static List<Videos> listaVideoEditar(int idVideo)
    {
        try
        {
            Solnotra.NorriVo.AppCode.Funciones fun = new Solnotra.NorriVo.AppCode.Funciones();
            List<Videos> listaVideos = new List<Videos>();
            Videos Est;
            DataTable dtVideos = new DataTable();
            dtVideos = consultaVideo(idVideo);
            if (dtVideos.Rows.Count == 0)//valida si existen videos
                return null;


            foreach (DataRow dr in dtVideos.Rows)
            {
                Est = new Videos();
                Est.idVideo = Convert.ToInt32(dr[0].ToString());
                // Text that fun.IsNumeric reports as numeric is blanked for the description and
                // replaced by "Seleccionar" for the exercise type.
                Est.Descripcion = !fun.IsNumeric(dr["strDescripcion"].ToString()) ? dr["strDescripcion"].ToString() : "";
                Est.TipoEjercicio = !fun.IsNumeric(dr["strTipoEjercicio"].ToString()) ? dr["strTipoEjercicio"].ToString() : "Seleccionar";
                // An empty intEmpresa maps to -1 here, while listaVideos maps the same value to 0.
                if (dr["intEmpresa"].ToString() == null || dr["intEmpresa"].ToString() == "")
                {
                    Est.Empresa = -1; //para seleccionar --Todos--
                    Est.Gimnasio = "--Todos--";
                }
                else
                {
                    Est.Empresa = Convert.ToInt32(dr["intEmpresa"].ToString());
                    Est.Gimnasio = Convert.ToString(dr["gim_nombre_gimnasio"].ToString());
                }


                Est.Publico = Convert.ToInt32(dr["intPublico"].ToString());

                Est.Activo = Convert.ToBoolean(dr["bitActivo"].ToString());
                Est.NombreArchivo = Convert.ToString(dr["strNombreArchivo"].ToString());
                listaVideos.Add(Est);

            }

            return listaVideos;

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// The record is updated by idVideo, which is set both on the entity and as a separate argument
    /// to actualizar; the boolean result comes back as the text "True" or "False".
    /// </summary>
    public string editarVideo(int idVideo, string Descripcion, int Empresa, int Publico, string NombreArchivo, string TipoEjercicio)
    {
        try
        {
            tblVideosEjercicios video = new tblVideosEjercicios();
            VideoEjerciciosBll nuevoVideo = new VideoEjerciciosBll();
            video.strDescripcion = Descripcion;
            video.intPublico = Publico;
            video.strNombreArchivo = NombreArchivo;
            video.strTipoEjercicio = TipoEjercicio;
            video.intPKVideoEjercicio = idVideo;
            // Codes "1", "2" and "3" become "Flexibilidad", "Fuerza" and "Cardio"; any other
            // value, such as "Cardio" itself, is stored as given because it was assigned above.
            if (TipoEjercicio == "1")
            {
                video.strTipoEjercicio = "Flexibilidad";
            }
            if (TipoEjercicio == "2")
            {
                video.strTipoEjercicio = "Fuerza";
            }
            if (TipoEjercicio == "3")
            {
                video.strTipoEjercicio = "Cardio";
            }
            video.intEmpresa = Empresa;
            var valida = nuevoVideo.actualizar(video, idVideo);
            return valida.ToString();

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    public string guardarVideo(string Descripcion, int Empresa, int Publico, string NombreArchivo, string TipoEjercicio)
    {
        try
        {
            tblVideosEjercicios video = new tblVideosEjercicios();
            VideoEjerciciosBll nuevoVideo = new VideoEjerciciosBll();
            video.strDescripcion = Descripcion;
            video.strNombreArchivo = NombreArchivo;
            var orientacionEsPublico = true;
            video.intPublico = Publico;
            var camposDefinidos = true;
            video.intEmpresa = Empresa;

            // Unlike editarVideo, a code other than "1" to "3" leaves strTipoEjercicio unassigned
            // on the new entity.
            if (TipoEjercicio == "1")
            {
                video.strTipoEjercicio = "Flexibilidad";
            }
            if (TipoEjercicio == "2")
            {
                video.strTipoEjercicio = "Fuerza";
            }
            if (TipoEjercicio == "3")
            {
                video.strTipoEjercicio = "Cardio";
            }
            // New videos are always inserted as active; only habilitarVideo changes the flag
            // afterwards.
            video.bitActivo = true;
            var valida = nuevoVideo.insertar(video);
            return valida.ToString();

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Only bitActivo is set on the entity passed with the id, and the business layer's boolean
    /// result is returned unchanged.
    /// </summary>
    public static bool habilitarVideo(int idVideo, bool activo)
    {
        try
        {
            var Videos = new VideoEjerciciosBll();
            tblVideosEjercicios video = new tblVideosEjercicios();
            video.bitActivo = activo;
            return Videos.actualizarActivo(video, idVideo);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    [WebMethod]
    public static List<Videos> cargarVideos()
    {
        try
        {
            // Returns null both when there is no session and when any exception occurs, and
            // listaVideos also returns null when there are no videos, so the caller cannot tell
            // these cases apart.
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
                return null;


            return listaVideos();

        }
        catch (Exception ex)
        {
            return null;
        }
    }

    [WebMethod]
    public static List<Videos> cargarDatosEditar(int id)
    {
        try
        {
            // Same null contract as cargarVideos, here for the edit data of a single video.
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
                return null;


            return listaVideoEditar(id);

        }
        catch (Exception ex)
        {
            return null;
        }
    }
    /// <summary>
    /// Script entry point that takes a JSON array and uses only the first element's idVideo; for
    /// example '[{"idVideo":7}]' calls habilitarVideo(7, true).
    /// </summary>
    [WebMethod]
    public static string habilitarVideo(string idVideo)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
                return null;


            dynamic objVideos = JsonConvert.DeserializeObject(idVideo);
            //realizar la operación
            if (habilitarVideo(Convert.ToInt32(objVideos[0].idVideo.Value), true))
                return "Exitoso,El Video se habilito correctamente";
            else
                return "Error,El Video no se pudo habilitar";

        }
        catch (Exception ex)
        {
            // The exception message follows the comma, so a message that itself contains commas
            // splits into more than two parts on the client.
            return "Error," + ex.Message;
        }
    }

    /// <summary>
    /// Mirror of the enable method: the same JSON shape, but it passes false to clear the active
    /// flag.
    /// </summary>
    [WebMethod]
    public static string inHabilitarVideo(string idVideo)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
                return null;


            dynamic objVideos = JsonConvert.DeserializeObject(idVideo);
            //realizar la operación
            if (habilitarVideo(Convert.ToInt32(objVideos[0].idVideo.Value), false))
                return "Exitoso,El Video se inhabilito correctamente";
            else
                return "Error,El Video no se pudo inhabilitar";

        }
        catch (Exception ex)
        {
            return "Error," + ex.Message;
        }
    }

    /// <summary>
    /// Returns "0" when a valid file was saved or when no file was chosen, and otherwise an
    /// "Error,..." message that the caller splits on the comma.
    /// </summary>
    public string SubirVideo()
    {
        if (file_video.HasFile)
        {
            try
            {
                // Both the declared content type and the file extension must indicate MP4, so a
                // renamed file with another content type is rejected.
                if (file_video.PostedFile.ContentType == "video/mp4" && System.IO.Path.GetExtension(file_video.FileName).Equals(".mp4", StringComparison.OrdinalIgnoreCase))
                {
                    // The comparison is strict, so a file of exactly 2097152 bytes is rejected.
                    if (file_video.PostedFile.ContentLength < 2097152)
                    {
                        // GetFileName strips any client-side directory, so only the bare file name
                        // is combined with the video folder.
                        string archivo = System.IO.Path.GetFileName(file_video.FileName);
                        file_video.SaveAs(HttpContext.Current.Server.MapPath("~/Videos/Ejercicios/") + archivo);
                        file_video.Dispose();
                        return "0";
                    }
                    else
                    {
                        file_video.Dispose();
                        return "Error,El archivo supera el tamaño maximo de 2mb";
                    }
                }
                else
                {
                    file_video.Dispose();
                    return "Error,Solo se aceptan videos con formato mp4";
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        return "0";
    }

    /// <summary>
    /// Same checks as SubirVideo, and after the new file is saved it also deletes the previous file
    /// named in hdVideoAnterior.
    /// </summary>
    public string EditarySubirVideo()
    {
        if (file_video.HasFile)
        {
            try
            {
                if (file_video.PostedFile.ContentType == "video/mp4" && System.IO.Path.GetExtension(file_video.FileName).Equals(".mp4", StringComparison.OrdinalIgnoreCase))
                {
                    if (file_video.PostedFile.ContentLength < 2097152)
                    {
                        string archivo = System.IO.Path.GetFileName(file_video.FileName);
                        file_video.SaveAs(HttpContext.Current.Server.MapPath("~/Videos/Ejercicios/") + archivo);
                        string rutaOriginalCompleta = HttpContext.Current.Server.MapPath("~/Videos/Ejercicios/");
                        string carpetaVideos = System.IO.Path.GetFullPath(rutaOriginalCompleta);
                        // The trailing separator makes the prefix check match whole folder names;
                        // for example a path under "EjerciciosX" does not start with "Ejercicios"
                        // followed by a separator.
                        if (!carpetaVideos.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                        {
                            carpetaVideos += System.IO.Path.DirectorySeparatorChar;
                        }
                        // GetFullPath resolves segments such as ".." before the check, so the file
                        // is deleted only when the resolved path lies inside the video folder and
                        // exists.
                        string path = System.IO.Path.GetFullPath(System.IO.Path.Combine(rutaOriginalCompleta, hdVideoAnterior.Value.ToString()));

                        if (path.StartsWith(carpetaVideos, StringComparison.OrdinalIgnoreCase) && System.IO.File.Exists(path))
                        {
                            System.IO.File.Delete(path);
                        }
                        file_video.Dispose();
                        return "0";
                    }
                    else
                    {
                        file_video.Dispose();
                        return "Error,El archivo supera el tamaño maximo de 2mb";
                    }
                }
                else
                {
                    file_video.Dispose();
                    return "Error,Solo se aceptan videos con formato mp4";
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        return "0";

    }

    /// <summary>
    /// Serializable shape returned to script callers by cargarVideos and cargarDatosEditar;
    /// urlVideo is the only property not filled by listaVideos or listaVideoEditar.
    /// </summary>
    [Serializable]
    public class Videos
    {
        public int idVideo { get; set; }
        public string Descripcion { get; set; }
        public string NombreArchivo { get; set; }
        public string TipoEjercicio { get; set; }
        public string Gimnasio { get; set; }
        public int Empresa { get; set; }
        public string urlVideo { get; set; }
        public int Publico { get; set; }
        public bool Activo { get; set; }
    }

}
