/*
 * Manages the catalogue of exercise videos for an admin page. Postback handlers save a new video
 * or edit an existing one, and static web methods list videos, load one for editing and toggle its
 * active flag. Saving checks for a duplicate description, then a duplicate file name, then uploads
 * the file, then inserts the row through VideoEjerciciosBll. Editing checks the file name only
 * when it differs from hdVideoAnterior, replaces the file, then updates the row. Uploads go to
 * ~/Videos/Ejercicios/ with spaces turned into underscores, the same rule applied to the name
 * stored in the row. Results travel as "Title,Text" strings that are split on the comma and passed
 * to the client function abrirError.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using System.IO;
using Newtonsoft.Json;
using System.Web.Services;

public partial class Admin_VideosEjercicios : System.Web.UI.Page
{
    ObjSession session_Adm = new ObjSession();
    Funciones fun = new Funciones();
    /// <summary>
    /// This field is static, so one value is shared by every request in the application.
    /// consultarVideos and consultaVideo set it to the table name each time they run.
    /// </summary>
    public static string descripVideoSeleccionado = string.Empty;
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

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // This is cleared on every request, so an error message from an earlier request is not
            // shown again.
            hdMensajeError.Value = "";
            // This is read before the IsPostBack test, so session_Adm is refreshed on postbacks
            // too. It is null when no admin is logged in.
            session_Adm = (ObjSession)Session["Admin"];
            if (!IsPostBack)
            {
                // Only the first load redirects here. The button handlers repeat the check because
                // a postback skips this branch.
                if (Session["Admin"] == null)
                {
                    // Passing false does not end the response, so the return is what stops further
                    // work in this method.
                    Response.Redirect(ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
                    return;
                }
            }
        }
        catch (Exception Ex)
        {
            hdMensajeError.Value = "Error," + Ex.Message;
        }

    }

    protected void btnGuardar_Click(object sender, EventArgs e)
    {
        if (Session["Admin"] == null)
        {
            Response.Redirect(ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
            return;
        }

        string DescripcionVideo = txtDescripcionMaestro.Text;
        int Empresa = -1;
        
        int publico = -1;
        // The name comes from the text box, not from the posted file. It gets the same
        // space-to-underscore rule that SubirVideo applies to the file on disk, so the two match
        // when the text box holds the posted file name.
        string NombreArchvio = label_video.Text;
        NombreArchvio = NombreArchvio.Replace(" ", "_");

        string TipoEjercicio = Convert.ToString(ddlTipoEjercicio.SelectedValue);
        tblVideosEjercicios VideosEjercicios = new tblVideosEjercicios();
        VideoEjerciciosBll Video_BLL = new VideoEjerciciosBll(99);
        // Descriptions are compared after trimming. Any matching row blocks the save before a file
        // is written.
        DataTable dtvideoExistente = Video_BLL.consularDescripcionVideo(DescripcionVideo.Trim());
        
        if (dtvideoExistente.Rows.Count > 0)
        {
            ClientScript.RegisterStartupScript(GetType(), "mensaje",
                                             "abrirError('Error','Ya existe un video con esta descripción');", true);
        }
        else
        {
            // The second check requires that the file name is not already listed in another row.
            DataTable dtDescripcionExistente = Video_BLL.consularNombreVideo(NombreArchvio.Trim());
            if (dtDescripcionExistente.Rows.Count > 0)
            {
                ClientScript.RegisterStartupScript(GetType(), "mensaje",
                                             "abrirError('Error','Este archivo ya se encuentra cargado, por favor intente con otro.');", true);
            }
            else {
                // The upload runs only after both checks pass, so a rejected save writes no file.
                // A result of "0" also covers the case where no file was posted.
                string result = SubirVideo();

                if (result == "0")
                {
                    // The insert runs only after the upload returned "0". guardarVideo returns the
                    // BLL result as "True" or "False".
                    string obj = guardarVideo(DescripcionVideo, Empresa, publico, NombreArchvio, TipoEjercicio);
                    if (obj == "True")

                        obj = "Exitoso, Video Guardado";
                    else
                        obj = "Error,El video no se pudo guardar";
                    // Messages have the form "Title,Text", so index 0 is the dialog title and
                    // index 1 its text. For example, "Error,El video no se pudo guardar" gives
                    // "Error" and "El video no se pudo guardar".
                    string[] respuesta = obj.Split(',');
                    ClientScript.RegisterStartupScript(GetType(), "mensaje",
                                                 "abrirError('" + respuesta[0] + "','" + respuesta[1] + "');", true);
                }
                else
                {

                    string[] respuesta = result.Split(',');
                    ClientScript.RegisterStartupScript(GetType(), "mensaje",
                                                 "abrirError('" + respuesta[0] + "','" + respuesta[1] + "');", true);
                }
            }

        }








    }
    protected void btnEditar_Click(object sender, EventArgs e)
    {
        if (Session["Admin"] == null)
        {
            Response.Redirect(ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
            return;
        }
        // hdidedit holds the id of the video being edited. Convert.ToInt32 throws if it is empty
        // or not a number.
        int idVideo = Convert.ToInt32(hdidedit.Value);
        string Descripcion = txtDescripcionMaestro.Text;
        int Empresa = -1;
        int publico = -1;
        string NombreArchivo = label_video.Text;
        NombreArchivo = NombreArchivo.Replace(" ", "_");

        string TipoEjercicio = Convert.ToString(ddlTipoEjercicio.SelectedValue);

        // The name check runs only when the file name changed; an unchanged name would match the
        // video's own row and block the edit.
        if (NombreArchivo.Trim() != hdVideoAnterior.Value.ToString().Trim()) {

            VideoEjerciciosBll VideoBll = new VideoEjerciciosBll(99);
            DataTable dtvideoExistente = VideoBll.consularNombreVideo(NombreArchivo.Trim());
            if (dtvideoExistente.Rows.Count > 0)
            {
                ClientScript.RegisterStartupScript(GetType(), "mensaje",
                                             "abrirError('Error','Este archivo ya se encuentra cargado, por favor intente con otro.');", true);
                return;

            }

        }
        // With an empty name no upload is tried. EditarySubirVideo also returns "0" when no file
        // was posted, so the row is still updated.
        if (label_video.Text != string.Empty)
        {
            // This call validates the posted file, deletes the previous file named in
            // hdVideoAnterior and saves the new one. Any result other than "0" stops the edit
            // before the row changes.
            string result2 = EditarySubirVideo();

            if (result2 != "0")
            {
                string[] respuesta2 = result2.Split(',');
                ClientScript.RegisterStartupScript(GetType(), "mensaje",
                                             "abrirError('" + respuesta2[0] + "','" + respuesta2[1] + "');", true);
                return;
            }
        }


        // The row is updated with the text box name even when no new file was uploaded.
        string obj = editarVideo(idVideo, Descripcion, Empresa, publico, NombreArchivo, TipoEjercicio);
        if (obj == "True")
            obj = "Exitoso, Video Guardado";
        else
            obj = "Error,El video no se pudo guardar";
        string[] respuesta = obj.Split(',');
        ClientScript.RegisterStartupScript(GetType(), "mensaje",
                                     "abrirError('" + respuesta[0] + "','" + respuesta[1] + "');", true);
    }
    /// <summary>
    /// Metodo utilizado por pagina aspx para obtener el listado de videos
    /// </summary>
    public static DataTable consultarVideos()
    {
        // This delegates to VideoEjerciciosBll.consultarVideos, and exceptions reach the caller.
        // cargarVideos turns them into null.
        try
        {
            DataTable dt = new DataTable();
            descripVideoSeleccionado = "tblVideosEjercicios";
            VideoEjerciciosBll VideoBll = new VideoEjerciciosBll(99);
            dt = VideoBll.consultarVideos();
            return dt;
        }
        catch (Exception Ex) { throw Ex; }
    }

    /// <summary>
    /// metodo utilizado por page aspx para consulta video segun identificador.
    /// </summary>
    /// <param name="id">identificador del video</param>
    public static DataTable consultaVideo(int id)
    {
        // This returns the rows for one id, and listaVideoEditar treats zero rows as not found.
        try
        {
            DataTable dt = new DataTable();
            descripVideoSeleccionado = "tblVideosEjercicios";
            VideoEjerciciosBll VideoBll = new VideoEjerciciosBll(99);
            return dt = VideoBll.consultarVideosDatos(id);
        }
        catch (Exception Ex) { throw Ex; }
    }

    /// <summary>
    /// metodo utilizado por web method. Lista los datos encontrados para editar 
    /// </summary>
    /// <param name="idVideo">identificador de video</param>
    /// <returns>lista de videos</returns>
    public static List<Videos> listaVideoEditar(int idVideo)
    {
        try
        {
            Funciones fun = new Funciones();
            List<Videos> listado = new List<Videos>();
            DataTable dtVideo = new DataTable();
            dtVideo = consultaVideo(idVideo);
            // An unknown id returns null rather than an empty list, and cargarDatosEditar passes
            // that null on to the client.
            if (dtVideo.Rows.Count == 0)
                return null;
            foreach (DataRow dr in dtVideo.Rows)
            {
                Videos objvideos = new Videos();
                // The first column is read as the id, so the query's key column must come first.
                objvideos.idVideo = Convert.ToInt32(dr[0].ToString());
                // A purely numeric description is shown as blank, and a numeric type is shown as
                // "Seleccionar". The save paths store type names such as "Fuerza", so a numeric
                // type is treated as unset.
                objvideos.Descripcion = !fun.IsNumeric(dr["strDescripcion"].ToString()) ? dr["strDescripcion"].ToString() : "";
                objvideos.TipoEjercicio = !fun.IsNumeric(dr["strTipoEjercicio"].ToString()) ? dr["strTipoEjercicio"].ToString() : "Seleccionar";
                if (dr["intEmpresa"].ToString() == null || dr["intEmpresa"].ToString() == "")
                {
                    objvideos.Empresa = -1;
                    objvideos.Gimnasio = "--Todos--";
                }
                else
                {
                    objvideos.Empresa = Convert.ToInt32(dr["intEmpresa"].ToString());
                    objvideos.Gimnasio = Convert.ToString(dr["gim_nombre_gimnasio"].ToString());
                }
                objvideos.Publico = Convert.ToInt32(dr["intPublico"].ToString());
                // The text of bitActivo must parse as a boolean, which holds for a bool column
                // printed with ToString ("True"/"False").
                objvideos.Activo = Convert.ToBoolean(dr["bitActivo"].ToString());
                objvideos.NombreArchivo = Convert.ToString(dr["strNombreArchivo"].ToString());
                listado.Add(objvideos);
            }
            return listado;
        }
        catch (Exception Ex) { throw Ex; }
    }

    /// <summary>
    ///metodo utilizado por pagina aspx para cargar listado de videos existentes
    /// </summary>
    public static List<Videos> listaVideos()
    {
        try
        {
            List<Videos> listado = new List<Videos>();
            DataTable dtVideo = new DataTable();
            dtVideo = consultarVideos();
            // An empty table gives null, not an empty list, so the client must handle both.
            if (dtVideo.Rows.Count == 0)
                return null;
            foreach (DataRow dr in dtVideo.Rows)
            {
                Videos objvideos = new Videos();
                objvideos.idVideo = Convert.ToInt32(dr[0].ToString());
                objvideos.Descripcion = dr["strDescripcion"].ToString();
                objvideos.NombreArchivo = dr["strNombreArchivo"].ToString();
                objvideos.TipoEjercicio = dr["strTipoEjercicio"].ToString();
                objvideos.Publico = Convert.ToInt32(dr["intPublico"].ToString());
                // An empty intEmpresa becomes 0 here, unlike the -1 used in listaVideoEditar.
                objvideos.Empresa = dr["intEmpresa"].ToString() == "" ? 0 : Convert.ToInt32(dr["intEmpresa"]);
                if (Convert.ToInt32(dr["intPublico"].ToString()) == -1)
                {
                    objvideos.Gimnasio = "Todos";
                }
                else
                {
                    objvideos.Gimnasio = dr["gim_nombre_gimnasio"].ToString();
                }
                objvideos.Activo = Convert.ToBoolean(dr["bitActivo"].ToString());
                listado.Add(objvideos);
            }
            return listado;
        }
        catch (Exception ex) { throw ex; }
    }

    /// <summary>
    /// metodo utilizado por btnEditar_Click de aspx para editar video
    /// </summary>
    /// <param name="idVideo">Identificador del video</param>
    /// <param name="Descripcion">Descripcion del video</param>
    /// <param name="Empresa">Identificador de empresa</param>
    /// <param name="Publico">Identificador de Publico</param>
    /// <param name="NombreArchivo">Ruta del nombre archivo web</param>
    /// <param name="TipoEjercicio">Tipo de ejercicio para cadena de texto</param>
    /// <returns>Mensaje de acuerdo a la accion que corespond</returns>
    public string editarVideo(int idVideo, string Descripcion, int Empresa,
                        int Publico, string NombreArchivo, string TipoEjercicio)
    {
        try
        {
            tblVideosEjercicios VideosEjercicios = new tblVideosEjercicios();
            VideoEjerciciosBll Video_BLL = new VideoEjerciciosBll(99);
            VideosEjercicios.strDescripcion = Descripcion;
            VideosEjercicios.intPublico = Publico;
            VideosEjercicios.strNombreArchivo = NombreArchivo;
            // The raw code is set first, so a value other than 1, 2 or 3 is stored unchanged. The
            // three known codes are then replaced by Flexibilidad, Fuerza and Cardio.
            VideosEjercicios.strTipoEjercicio = TipoEjercicio;
            VideosEjercicios.intPKVideoEjercicio = idVideo;
            if (TipoEjercicio == "1")
            {
                VideosEjercicios.strTipoEjercicio = "Flexibilidad";
            }
            if (TipoEjercicio == "2")
            {
                VideosEjercicios.strTipoEjercicio = "Fuerza";
            }
            if (TipoEjercicio == "3")
            {
                VideosEjercicios.strTipoEjercicio = "Cardio";
            }
            VideosEjercicios.intEmpresa = Empresa;
            // The id is passed both in the entity and as a separate argument. The bool result is
            // returned as "True" or "False", which btnEditar_Click compares against.
            bool resultado = Video_BLL.actualizar(VideosEjercicios, idVideo);
            return resultado.ToString();
        }
        catch (Exception Ex) { throw Ex; }
    }
    /// <summary>
    /// metodo utilizado por btnGuardar_click
    /// </summary>
    /// <param name="Descripcion">Descripcion del video</param>
    /// <param name="Empresa">Identificador de empresa</param>
    /// <param name="Publico">Identificador de publico</param>
    /// <param name="NombreArchivo">Ruta del nombre archivo web</param>
    /// <param name="TipoEjercicio">Tipo de ejercicio para cadena de texto</param>
    /// <returns>Mensaje de acuerdo a la accion que corespond</returns>
    public string guardarVideo(string Descripcion, int Empresa, 
                         int Publico, string NombreArchivo, string TipoEjercicio)
    {
        try
        {
            tblVideosEjercicios VideosEjercicios = new tblVideosEjercicios();
            VideoEjerciciosBll Video_BLL = new VideoEjerciciosBll(99);

            VideosEjercicios.strDescripcion = Descripcion;
            VideosEjercicios.strNombreArchivo = NombreArchivo;
            VideosEjercicios.intPublico = Publico;
            VideosEjercicios.intEmpresa = Empresa;
            // Codes 1, 2 and 3 from ddlTipoEjercicio are stored as their names, matching what
            // editarVideo writes.
            if (TipoEjercicio == "1")
            {
                VideosEjercicios.strTipoEjercicio = "Flexibilidad";
            }
            if (TipoEjercicio == "2")
            {
                VideosEjercicios.strTipoEjercicio = "Fuerza";
            }
            if (TipoEjercicio == "3")
            {
                VideosEjercicios.strTipoEjercicio = "Cardio";
            }
            // New videos always start active; habilitarVideo switches this later.
            VideosEjercicios.bitActivo = true;
            bool resultado = Video_BLL.insertar(VideosEjercicios);
            return resultado.ToString();
        }
        catch (Exception Ex) { throw Ex; }
    }
    /// <summary>
    /// Metodo utilizado por Metodo web para habilitar o inhabilitar video. 
    /// </summary>
    /// <param name="idVideo">identificador de video</param>
    /// <param name="activo">valor: true(habilita) false(inhabilita)</param>
    public static bool habilitarVideo(int idVideo, bool activo)
    {
        try
        {
            VideoEjerciciosBll VideoBLL = new VideoEjerciciosBll(99);
            // Only bitActivo is filled, and actualizarActivo receives the id separately.
            tblVideosEjercicios Video = new tblVideosEjercicios();
            Video.bitActivo = activo;
            return VideoBLL.actualizarActivo(Video, idVideo);
        }
        catch (Exception Ex) { throw Ex; }
    }

    /// <summary>
    /// Saves the posted mp4 into ~/Videos/Ejercicios/ and returns "0" on success or an "Error,Text"
    /// message. With no file posted it also returns "0", so callers carry on as after a successful
    /// upload.
    /// </summary>
    public string SubirVideo()
    {
        if (file_video.HasFile)
        {

            string nombreVideo;
            try
            {
                // Both the declared content type and the .mp4 extension (in any case) must match;
                // if either fails, the file is rejected.
                if (file_video.PostedFile.ContentType == "video/mp4" && Path.GetExtension(file_video.FileName).Equals(".mp4", StringComparison.OrdinalIgnoreCase))
                {
                    // 2097152 is 2 × 1024 × 1024 bytes. The comparison is strict, so a file of
                    // exactly that size is refused.
                    if (file_video.PostedFile.ContentLength < 2097152)

                    {
                        // GetFileName keeps only the last segment of the client-supplied name.
                        // Spaces become underscores to match the name the handlers store.
                        nombreVideo = Path.GetFileName(file_video.FileName);
                        nombreVideo = nombreVideo.Replace(" ", "_");

                        file_video.SaveAs(HttpContext.Current.Server.MapPath("~/Videos/Ejercicios/") + nombreVideo);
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
            catch (Exception)
            {
                throw;
            }
        }
        return "0";
    }

    /// <summary>
    /// Runs the same checks as SubirVideo, but removes the file named in hdVideoAnterior before
    /// saving the new one. When no file is posted, nothing is deleted and "0" is returned.
    /// </summary>
    public string EditarySubirVideo()
    {
        if (file_video.HasFile)
        {

            string nombreVideo;
            try
            {
                if (file_video.PostedFile.ContentType == "video/mp4" && Path.GetExtension(file_video.FileName).Equals(".mp4", StringComparison.OrdinalIgnoreCase))
                {
                    if (file_video.PostedFile.ContentLength < 2097152)

                    {
                        nombreVideo = Path.GetFileName(file_video.FileName);
                        nombreVideo = nombreVideo.Replace(" ", "_");
                        string strCarpeta = Path.GetFullPath(HttpContext.Current.Server.MapPath("~/Videos/Ejercicios/"));
                        // A trailing separator makes sure the StartsWith test below cannot match a
                        // sibling folder whose name merely begins with the same text.
                        if (!strCarpeta.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            strCarpeta += Path.DirectorySeparatorChar;
                        }
                        // Combine and GetFullPath resolve the old name against the folder. For
                        // example, "a.mp4" becomes the folder path plus "a.mp4", while a name with
                        // ".." segments resolves to a path outside it.
                        string strRutaFisica = Path.GetFullPath(Path.Combine(strCarpeta, hdVideoAnterior.Value.ToString()));
                        // The delete runs only when the resolved path lies under the folder and
                        // the file exists. Otherwise the old file stays and the new one is still
                        // saved.
                        if (strRutaFisica.StartsWith(strCarpeta, StringComparison.OrdinalIgnoreCase) && File.Exists(strRutaFisica))
                        {
                            File.Delete(strRutaFisica);
                        }
                        // The old file is deleted before the new one is saved. If both names are
                        // the same, the file on disk ends up being the newly posted one.
                        file_video.SaveAs(HttpContext.Current.Server.MapPath("~/Videos/Ejercicios/") + nombreVideo);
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
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        return "0";
    }

    /// <summary>
    /// Returns the descriptions of rows whose file name matches, as anonymous objects serialised to
    /// JSON. An empty list means no row uses that name.
    /// </summary>
    [WebMethod]
    public static List<object> ConsultarNombreVideoExistente(string NombreArchivo)
    {

        try
        {
            VideoEjerciciosBll VideoBll = new VideoEjerciciosBll(99);
            ObjSession name = new ObjSession();
            name = (ObjSession)HttpContext.Current.Session["Admin"];
            DataTable dtVideos = VideoBll.consularNombreVideo(NombreArchivo);
            List<object> listado = new List<object>();
            foreach (DataRow dr in dtVideos.Rows)
            {
                listado.Add(new
                {
                    Descripcion = dr["strDescripcion"].ToString()
                });
            }
            return listado;
        }
        catch (Exception Ex) { throw Ex; }


    }
    [WebMethod]
    public static List<Videos> cargarVideos()
    {

        try
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Admin"];
            // Without an admin session the client gets null. Exceptions are caught and also give
            // null, so the client receives null in both cases.
            if (obj == null)
                return null;

            return listaVideos();
        }
        catch (Exception Ex) { return null; }

    }

    /// <summary>
    /// Uses the same session guard and null-on-error pattern as cargarVideos, applied to one
    /// video's edit data.
    /// </summary>
    [WebMethod]
    public static List<Videos> cargarDatosEditar(int id)
    {

        try
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Admin"];
            if (obj == null)
                return null;

            return listaVideoEditar(id);
        }
        catch (Exception Ex) { return null; }

    }
    /// <summary>
    /// metodo Utilizado por webmethod habilitarVideo
    /// </summary>
    [WebMethod]
    public static string habilitarVideo(string idVideo)
    {
        try
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Admin"];
            if (obj == null)
                return null;
            // Expects a JSON array whose first element has an idVideo property. For example, with
            // '[{"idVideo":7}]', id[0].idVideo.Value yields 7, which is then converted to int.
            dynamic id = JsonConvert.DeserializeObject(idVideo);

            // Calls the static (int, bool) overload, where true enables the video. Errors,
            // including malformed JSON, come back as "Error," plus the exception message.
            if (habilitarVideo(Convert.ToInt32(id[0].idVideo.Value), true))
                return "Exitoso,El Video se habilito correctamente";
            else
                return "Error,El Video no se pudo habilitar";
        }
        catch (Exception Ex) { return "Error," + Ex.Message; }

    }
    /// <summary>
    /// metodo Utilizado por webmethod InHabilitarVideo
    /// </summary>
    [WebMethod]
    public static string inHabilitarVideo(string idVideo)
    {
        try
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Admin"];
            if (obj == null)
                return null;
            // Takes the same JSON shape as habilitarVideo(string); passing false marks the video
            // inactive.
            dynamic id = JsonConvert.DeserializeObject(idVideo);
            if (habilitarVideo(Convert.ToInt32(id[0].idVideo.Value), false))
                return "Exitoso,El Video se inhabilito correctamente";
            else
                return "Error,El Video no se pudo inhabilitar";
        }
        catch (Exception Ex) { return "Error," + Ex.Message; }

    }

}
