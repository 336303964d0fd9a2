/*
 * Backs an admin page that manages exercise images: it creates and edits image records whose PNG
 * file lives under ~/images/Ejercicios/, lists them, and turns their active flag on or off. The
 * button handlers check for duplicates through ImagenEjerciciosBLL, write the file first and only
 * then insert or update the record. They report the outcome by registering a startup call to the
 * client's abrirError with a "Title,Message" string split on commas. The static WebMethod page
 * methods feed the client grid and edit form, and each of them first requires an "Admin" object in
 * session.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using Solnotra.NorriVo.AppCode;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using System.Web.Services;
using System.Data.OleDb;
using NorriVo.Core.Session;
using System.Data.SqlClient;
using NorriVo.Core;
// using NorriVo.BLL;  (namespace not in the project; nothing here uses it)
public partial class Admin_ImagenesEjercicios : System.Web.UI.Page
{
    /// <summary>
    /// Reassigned from Session["Admin"] on every Page_Load; the button handlers test
    /// Session["Admin"] directly rather than this field.
    /// </summary>
    private ObjSession session_Adm = new ObjSession();
    private Solnotra.NorriVo.AppCode.Funciones fun = new Solnotra.NorriVo.AppCode.Funciones();
    /// <summary>
    /// Static, so one value is shared by every request in the application; the two query helpers
    /// overwrite it with the table name before each read.
    /// </summary>
    public static string descripImageneseleccionado = string.Empty;

    /// <summary>
    /// Row shape sent to the client by the page methods, filled from DataRows by listaImagenes and
    /// listaImagenEditar.
    /// </summary>
    [Serializable]
    public class Imagenes
    {
        public int idImagen { get; set; }
        public string Descripcion { get; set; }
        public string NombreArchivo { get; set; }
        /// <summary>
        /// When read back this holds the stored text name (Flexibilidad, Fuerza, Cardio), while the
        /// form submits the codes "1" to "3".
        /// </summary>
        public string TipoEjercicio { get; set; }
        public string Gimnasio { get; set; }
        public int Empresa { get; set; }
        public string urlImagen { get; set; }
        public int Publico { get; set; }
        public bool Activo { get; set; }
    }

    #region MAESTRO

    /// <summary>
    /// The condition below comes down to "no admin session". Redirect is called with false so no
    /// ThreadAbortException is raised, which also means the rest of the page lifecycle still runs;
    /// that is why each button handler checks the session again.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            hdMensajeError.Value = "";
            session_Adm = (ObjSession)Session["Admin"];
            if (!IsPostBack || Session["Admin"] == null)
            {
                if (Session["Admin"] == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
                    return;
                }
            }
        }
        catch (Exception ex)
        {
            // Uses the same "Error," prefix as the other messages on this page.
            hdMensajeError.Value = "Error," + ex.Message;
        }

    }


    /// <summary>
    /// The order is: description must be new, file name must be new, upload the file, then insert.
    /// Any duplicate returns before a file is written.
    /// </summary>
    protected void btnGuardar_Click(object sender, EventArgs e)
    {
        if (Session["Admin"] == null) return;
        string Descripcion = txtDescripcionMaestro.Text;
        int Empresa = -1;
        int Publico = -1;
        string NombreArchivo = label_imagen.Text;

        // Spaces become underscores, matching the replacement SubirImagen makes before saving; for
        // example "mi foto.png" becomes "mi_foto.png", so the stored name and the saved file
        // agree.
        NombreArchivo = NombreArchivo.Replace(" ", "_");

        string TipoEjercicio = Convert.ToString(ddlTipoEjercicio.SelectedValue);
        NorriVo.Core.BLL.ImagenEjerciciosBLL imagenEjerciciosBLL = new NorriVo.Core.BLL.ImagenEjerciciosBLL(99);

        // Only the lookup value is trimmed; the untrimmed text is what gets stored.
        DataTable dtConsultaDescripcion = imagenEjerciciosBLL.consultarDescripcionImagen(Descripcion.Trim());
        if (dtConsultaDescripcion.Rows.Count > 0)
        {
            ClientScript.RegisterStartupScript(GetType(), "mensaje", "abrirError('Error','Ya existe una imagen con esta descripción');", true);
            return;
        }


        DataTable dtConsultaNombreImagen = imagenEjerciciosBLL.consultarNombreImagen(NombreArchivo.Trim());
        if (dtConsultaNombreImagen.Rows.Count > 0)
        {
            ClientScript.RegisterStartupScript(GetType(), "mensaje", "abrirError('Error','Este archivo ya se encuentra cargado, por favor intente con otro.');", true);
            return;
        }
        


        // Returns "0" both after a successful save and when no file was posted; otherwise it
        // returns an "Error,..." string.
        string result = SubirImagen();

        if (result == "0")
        {
            // This handler always passes -1 for Empresa and Publico.
            string resultado = guardarImagen(Descripcion, Empresa, Publico, NombreArchivo, TipoEjercicio);

            if (resultado == "True")
                resultado = "Exitoso, Imagen Guardada";
            else
                resultado = "Error,La imagen no se pudo guardar";

            // For example, "Exitoso, Imagen Guardada" splits into "Exitoso" and " Imagen
            // Guardada", which become the title and the text of abrirError.
            string[] mensajes = resultado.Split(',');
            ClientScript.RegisterStartupScript(GetType(), "mensaje", "abrirError('" + mensajes[0] + "','" + mensajes[1] + "');", true);
            return;

        }

        string[] mensajesArchivo = result.Split(',');
        ClientScript.RegisterStartupScript(GetType(), "mensaje", "abrirError('" + mensajesArchivo[0] + "','" + mensajesArchivo[1] + "');", true);
        return;
       

    }



    /// <summary>
    /// hdidedit must hold the numeric id of the record being edited; Convert.ToInt32 throws if it
    /// is empty or not a number.
    /// </summary>
    protected void btnEditar_Click(object sender, EventArgs e)
    {
        if (Session["Admin"] == null) return;

        int idImagen = Convert.ToInt32(hdidedit.Value);
        string Descripcion = txtDescripcionMaestro.Text;
        int Empresa = -1;
        int Publico = -1;
        string NombreArchivo = label_imagen.Text;

        NombreArchivo = NombreArchivo.Replace(" ", "_");
        string TipoEjercicio = Convert.ToString(ddlTipoEjercicio.SelectedValue);



        // The name is checked only when it differs from the previous file name, so saving again
        // with the same file is not reported as a duplicate of itself.
        if (NombreArchivo.Trim() != hdImagenAnterior.Value.ToString().Trim())
        {
            NorriVo.Core.BLL.ImagenEjerciciosBLL imagenEjerciciosBLL = new NorriVo.Core.BLL.ImagenEjerciciosBLL(99);

            DataTable dtConsultaNombreImagen = imagenEjerciciosBLL.consultarNombreImagen(NombreArchivo.Trim());
            if (dtConsultaNombreImagen.Rows.Count > 0)
            {
                ClientScript.RegisterStartupScript(GetType(), "mensaje", "abrirError('Error','Este archivo ya se encuentra cargado, por favor intente con otro.');", true);

                return;
            }
        }


        // With no file name, nothing is uploaded and the record update goes ahead on its own.
        if (label_imagen.Text != "" )
        {
            // Deletes the previous file before saving the new one; an error string stops the
            // update.
            string result = EditarySubirImagen();

            if (result != "0")
            {
                string[] mensajesArchivo = result.Split(',');
                ClientScript.RegisterStartupScript(GetType(), "mensaje", "abrirError('" + mensajesArchivo[0] + "','" + mensajesArchivo[1] + "');", true);
                return;
            }
                
        }

        string resultado = editarImagen(idImagen, Descripcion, Empresa, Publico, NombreArchivo, TipoEjercicio);

        if (resultado == "True")
            resultado = "Exitoso, Imagen Guardada";
        else
            resultado = "Error,La imagen no se pudo guardar";

        string[] mensajes = resultado.Split(',');
        ClientScript.RegisterStartupScript(GetType(), "mensaje", "abrirError('" + mensajes[0] + "','" + mensajes[1] + "');", true);
        return;

    }


    /// <summary>
    /// Returns the full image table from the business layer; errors are rethrown to the caller.
    /// </summary>
    public static DataTable consultarImagenes()
    {
        try
        {
            DataTable objImagen = new System.Data.DataTable();
            descripImageneseleccionado = "tblImagenesEjercicios";

            NorriVo.Core.BLL.ImagenEjerciciosBLL imagenEjerciciosBLL = new NorriVo.Core.BLL.ImagenEjerciciosBLL(99);
            objImagen = imagenEjerciciosBLL.consultarImagenes();

            return objImagen;
        }
        catch (Exception ex)
        {

            throw ex;
        }
    }

    /// <summary>
    /// Same as consultarImagenes but for a single record id.
    /// </summary>
    public static DataTable consultaImagen(int id)
    {

        try
        {
            DataTable objImagenes = new System.Data.DataTable();
            descripImageneseleccionado = "tblImagenesEjercicios";

            NorriVo.Core.BLL.ImagenEjerciciosBLL imagenEjerciciosBLL = new NorriVo.Core.BLL.ImagenEjerciciosBLL(99);
            return objImagenes = imagenEjerciciosBLL.consultarImagenesDatos(id);


        }

        catch (Exception ex)
        {

            throw ex;
        }
    }

    /// <summary>
    /// Returns null rather than an empty list when there are no rows, so callers must check for
    /// null. The first column is taken as the id.
    /// </summary>
    public static List<Imagenes> listaImagenes()
    {
        try
        {
            Solnotra.NorriVo.AppCode.Funciones fun = new Solnotra.NorriVo.AppCode.Funciones();
            List<Imagenes> ListaDatos = new List<Imagenes>();
            DataTable Datos = new DataTable();
            Datos = consultarImagenes();
            if (Datos.Rows.Count == 0)
            {
                return null;
            }
            foreach (DataRow dr in Datos.Rows)
            {
                Imagenes lst = new Imagenes();
                lst.idImagen = Convert.ToInt32(dr[0].ToString());
                lst.Descripcion = dr["strDescripcion"].ToString();
                lst.NombreArchivo = dr["strNombreArchivo"].ToString();
                lst.TipoEjercicio = dr["strTipoEjercicio"].ToString();
                lst.Publico = Convert.ToInt32(dr["intPublico"].ToString());

                // A database null in intEmpresa turns into "" with ToString, which is mapped to 0
                // here.
                lst.Empresa = dr["intEmpresa"].ToString() == "" ? 0 : Convert.ToInt32(dr["intEmpresa"]);


                if (Convert.ToInt32(dr["intPublico"].ToString()) == -1)
                {
                    lst.Gimnasio = "Todos";
                }
                else
                {
                    lst.Gimnasio = dr["gim_nombre_gimnasio"].ToString();
                }

                // The bit column turns into "True" or "False" with ToString, which
                // Convert.ToBoolean accepts.
                lst.Activo = Convert.ToBoolean(dr["bitActivo"].ToString());

                ListaDatos.Add(lst);
            }
            return ListaDatos;
        }
        catch (Exception ex)
        {

            throw ex;
        }
    }

    public static List<Imagenes> listaImagenEditar(int idImagen)
    {
        try
        {
            Solnotra.NorriVo.AppCode.Funciones fun = new Solnotra.NorriVo.AppCode.Funciones();
            List<Imagenes> ListaDatos = new List<Imagenes>();
            DataTable Datos = new DataTable();
            Datos = consultaImagen(idImagen);
            if (Datos.Rows.Count == 0)
            {
                return null;
            }
            foreach (DataRow dr in Datos.Rows)
            {
                Imagenes lst = new Imagenes();
                lst.idImagen = Convert.ToInt32(dr[0].ToString());
                // When fun.IsNumeric reports a value as numeric, the description is blanked and
                // the type falls back to "Seleccionar", so the form never shows a raw code there.
                lst.Descripcion = !fun.IsNumeric(dr["strDescripcion"].ToString()) ? dr["strDescripcion"].ToString() : "";
                lst.TipoEjercicio = !fun.IsNumeric(dr["strTipoEjercicio"].ToString()) ? dr["strTipoEjercicio"].ToString() : "Seleccionar";
                if (dr["intEmpresa"].ToString() == null || dr["intEmpresa"].ToString() == "")
                {
                    lst.Empresa = -1;
                    lst.Gimnasio = "--Todos--";
                }
                else
                {
                    lst.Empresa = Convert.ToInt32(dr["intEmpresa"].ToString());
                    lst.Gimnasio = Convert.ToString(dr["gim_nombre_gimnasio"].ToString());
                }

                lst.Publico = Convert.ToInt32(dr["intPublico"].ToString());
                lst.Activo = Convert.ToBoolean(dr["bitActivo"].ToString());
                lst.NombreArchivo = Convert.ToString(dr["strNombreArchivo"].ToString());

                ListaDatos.Add(lst);
            }
            return ListaDatos;
        }
        catch (Exception ex)
        {

            throw ex;
        }
    }

    /// <summary>
    /// strTipoEjercicio is first given the raw value, so a code other than "1" to "3" is stored
    /// unchanged. bitActivo is not set here.
    /// </summary>
    public string editarImagen(int idImagen, string Descripcion, int Empresa, int Publico, string NombreArchivo, string TipoEjercicio)
    {
        try
        {

            NorriVo.Core.DAL.tblImagenEjercicio imagen = new NorriVo.Core.DAL.tblImagenEjercicio();
            NorriVo.Core.BLL.ImagenEjerciciosBLL imagenEjerciciosBLL = new NorriVo.Core.BLL.ImagenEjerciciosBLL(99);

            imagen.strDescripcion = Descripcion;
            imagen.intPublico = Publico;
            imagen.strNombreArchivo = NombreArchivo;
            imagen.strTipoEjercicio = TipoEjercicio;
            imagen.intPKImagenEjercicio = idImagen;

            // Maps the dropdown code to its stored name; for example "2" becomes "Fuerza".
            if(TipoEjercicio == "1")
            {
                imagen.strTipoEjercicio = "Flexibilidad";
            }
            if (TipoEjercicio == "2")
            {
                imagen.strTipoEjercicio = "Fuerza";
            }
            if (TipoEjercicio == "3")
            {
                imagen.strTipoEjercicio = "Cardio";
            }

            // Empresa is wrapped as a non-null value, so -1 is stored as -1, not as null.
            imagen.intEmpresa = new Nullable<int>(Empresa);


            // The id is passed both inside the entity and as a separate argument to actualizar.
            bool resultado = imagenEjerciciosBLL.actualizar(imagen,idImagen);

            return resultado.ToString();
        }
        catch (Exception ex)
        {

            throw ex;
        }
    }


    /// <summary>
    /// Unlike editarImagen, a type code other than "1" to "3" leaves strTipoEjercicio unset.
    /// </summary>
    public string guardarImagen(string Descripcion, int Empresa, int Publico, string NombreArchivo, string TipoEjercicio)
    {
        try
        {

            NorriVo.Core.DAL.tblImagenEjercicio imagen = new NorriVo.Core.DAL.tblImagenEjercicio();
            NorriVo.Core.BLL.ImagenEjerciciosBLL imagenEjerciciosBLL = new NorriVo.Core.BLL.ImagenEjerciciosBLL(99);

            imagen.strDescripcion = Descripcion;
            imagen.strNombreArchivo = NombreArchivo;
            imagen.intPublico = Publico;
            imagen.intEmpresa = new Nullable<int>(Empresa);

            if (TipoEjercicio == "1")
            {
                imagen.strTipoEjercicio = "Flexibilidad";
            }
            if (TipoEjercicio == "2")
            {
                imagen.strTipoEjercicio = "Fuerza";
            }
            if (TipoEjercicio == "3")
            {
                imagen.strTipoEjercicio = "Cardio";
            }
            // New images always start out active.
            imagen.bitActivo = true;

            bool resultado = imagenEjerciciosBLL.insertar(imagen);

            return resultado.ToString();
        }
        catch (Exception ex)
        {

            throw ex;
        }
    }

    /// <summary>
    /// Sets only bitActivo on an otherwise empty entity and hands it over with the id to
    /// actualizarActivo. This overload is called by the habilitarImagen and inHabilitarImagen web
    /// methods.
    /// </summary>
    public static bool habilitarImagen(int idImagen, bool activo)
    {
        try
        {
            NorriVo.Core.BLL.ImagenEjerciciosBLL imagenEjerciciosBLL = new NorriVo.Core.BLL.ImagenEjerciciosBLL(99);
            NorriVo.Core.DAL.tblImagenEjercicio imagen = new NorriVo.Core.DAL.tblImagenEjercicio();

            imagen.bitActivo = activo;

            return imagenEjerciciosBLL.actualizarActivo(imagen, idImagen);
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }


    /// <summary>
    /// Accepts a file only when both the content type and the extension say PNG and it is under
    /// 2097152 bytes (2 * 1024 * 1024), so a file of exactly 2 MB is rejected.
    /// </summary>
    public string SubirImagen()
    {
        if (file_Imagen.HasFile)
        {
            try
            {

                // The extension is lowercased, so "Foto.PNG" sent as image/png passes, while a
                // .png sent with another content type fails.
                if (file_Imagen.PostedFile.ContentType == "image/png" && Path.GetExtension(file_Imagen.FileName).ToLowerInvariant() == ".png")
                {
                    if (file_Imagen.PostedFile.ContentLength < 2097152)
                    {



                        // GetFileName keeps only the final name, without any directory part the
                        // browser may send.
                        string filename = Path.GetFileName(file_Imagen.FileName);
                        filename = filename.Replace(" ", "_");
                        file_Imagen.SaveAs(HttpContext.Current.Server.MapPath("~/images/Ejercicios/") + filename);
                        file_Imagen.Dispose();

                        return "0";
                    }
                    file_Imagen.Dispose();
                    return "Error,El archivo supera el tamaño maximo de 2mb";
                }
                else
                {
                    file_Imagen.Dispose();
                    return "Error,Solo se aceptan Imagenes con formato png";
                }


            }

            catch (Exception)
            {

                throw;
            }
        }
        else
            return "0";

    }

    /// <summary>
    /// Runs the same checks as SubirImagen and also removes the previous file named in
    /// hdImagenAnterior before it saves the new one.
    /// </summary>
    public string EditarySubirImagen()
    {
        if (file_Imagen.HasFile)
        {
            try
            {
                if (file_Imagen.PostedFile.ContentType == "image/png" && Path.GetExtension(file_Imagen.FileName).ToLowerInvariant() == ".png")
                {
                    if (file_Imagen.PostedFile.ContentLength < 2097152)
                    {
                        string filename = Path.GetFileName(file_Imagen.FileName);
                        filename = filename.Replace(" ", "_");
                                                                           
                        // The folder path gets a trailing separator so the prefix test below
                        // cannot match a neighbouring folder such as "Ejercicios2".
                        string carpeta = System.IO.Path.GetFullPath(HttpContext.Current.Server.MapPath("~/images/Ejercicios/"));
                        if (!carpeta.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                        {
                            carpeta += System.IO.Path.DirectorySeparatorChar;
                        }
                        // GetFullPath resolves any ".." parts in the old name. A rooted old name
                        // makes Combine return that path unchanged, and the prefix test then
                        // leaves it out.
                        string path = System.IO.Path.GetFullPath(System.IO.Path.Combine(carpeta, hdImagenAnterior.Value.ToString()));

                        // Deletes only when the resolved path is inside the folder and the file
                        // exists; a missing old file is skipped without an error.
                        if (path.StartsWith(carpeta, StringComparison.OrdinalIgnoreCase) && File.Exists(path))
                        {
                            File.Delete(path);
                        }
                       
                        file_Imagen.SaveAs(HttpContext.Current.Server.MapPath("~/images/Ejercicios/") + filename);
                        file_Imagen.Dispose();

                        return "0";
                    }

                    file_Imagen.Dispose();
                    return "Error,El archivo supera el tamaño maximo de 2mb";
                }
                else
                {
                    file_Imagen.Dispose();
                    return "Error,Solo se aceptan Imagenes con formato png";
                }


            }

            catch (Exception)
            {

                throw;
            }
        }
        else
            return "0";

    }

    #endregion

    #region metodos Ajax

    /// <summary>
    /// Returns the descriptions of the records that use this file name, each as an object with a
    /// Value field, or an empty list when there are none.
    /// </summary>
    [WebMethod] //para algo puntual
    public static List<object> ConsultarNombreImagenExistente(string NombreArchivo)
    {
        try
        {
            NorriVo.Core.BLL.ImagenEjerciciosBLL imagenEjerciciosBLL = new NorriVo.Core.BLL.ImagenEjerciciosBLL(99);

            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)System.Web.HttpContext.Current.Session["Admin"];
            DataTable dt = imagenEjerciciosBLL.consultarNombreImagen(NombreArchivo);

            var listaTurnos = new List<object>();
            foreach (DataRow dr in dt.Rows)
            {
                listaTurnos.Add(new { Value = dr["strDescripcion"].ToString() });
            }
            return listaTurnos;

        }
        catch (Exception ex)
        {

            throw ex;
        }
    }


    /// <summary>
    /// Returns null when there is no admin session, when there are no rows (listaImagenes), and
    /// when an exception occurs, so the client cannot tell these cases apart.
    /// </summary>
    [WebMethod] //para llenar un grid
    public static List<Imagenes> cargarImagenes()
    {
        try
        {
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)System.Web.HttpContext.Current.Session["Admin"];
            if (session_Adm == null) return null;
            return listaImagenes();

        }
        catch (Exception ex)
        {
            return null;
        }

    }

    /// <summary>
    /// Same session and null handling as cargarImagenes, for a single record.
    /// </summary>
    [WebMethod]
    public static List<Imagenes> cargarDatosEditar(int id)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)System.Web.HttpContext.Current.Session["Admin"];
            if (session_Adm == null) return null;
            
            return listaImagenEditar(id);

        }
        catch (Exception ex)
        {
            return null;
        }

    }


    /// <summary>
    /// idImagen arrives as a JSON array, and the idImagen of its first element is used; for example
    /// [{"idImagen":12}] turns on record 12. Parse errors come back as "Error," followed by the
    /// message.
    /// </summary>
    [WebMethod]
    public static string habilitarImagen(string idImagen)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)System.Web.HttpContext.Current.Session["Admin"];
            if (session_Adm == null) return null;

            dynamic json = JsonConvert.DeserializeObject(idImagen);
            if (habilitarImagen(Convert.ToInt32(json[0].idImagen.Value), true))
                return "Exitoso,La Imagen se habilito correctamente";

            return "Error,La Imagen no se pudo habilitar";
        }
        catch (Exception ex)
        {
            return "Error," + ex.Message;
        }

    }

    /// <summary>
    /// Same JSON handling as habilitarImagen, but sets the active flag to false.
    /// </summary>
    [WebMethod]
    public static string inHabilitarImagen(string idImagen)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)System.Web.HttpContext.Current.Session["Admin"];
            if (session_Adm == null) return null;

            dynamic json = JsonConvert.DeserializeObject(idImagen);
            if (habilitarImagen(Convert.ToInt32(json[0].idImagen.Value), false))
                return "Exitoso,La Imagen se inhabilito correctamente";

            return "Error,La Imagen no se pudo inhabilitar";
        }
        catch (Exception ex)
        {
            return "Error," + ex.Message;
        }

    }


    #endregion



}
