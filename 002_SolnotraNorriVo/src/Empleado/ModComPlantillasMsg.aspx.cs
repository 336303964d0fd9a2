/*
 * Code-behind for an employee page that creates and edits message templates for the gym held in
 * the "Empleado" session object, and that uploads images and MP4 videos into per-gym folders.
 * Saving reads the form through SetInfoToSave and then either inserts or updates through
 * ModComPlantillasMsgBll, depending on whether TxtCodigo holds a positive code. Editing goes the
 * other way: btnEditarPlantilla_Click sets IdPlantilla, and LlenarInfoHorario copies the stored
 * record back into the controls. Each upload handler checks the content type, the extension and a
 * byte limit, and checks for an existing record with the same URL before it writes to disk and
 * inserts a row. Two static page methods return the gym's stored images and videos to client
 * script.
 */
using CKEditor.NET;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Globalization;
using System.IO;
using System.Net.Mail;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado
{
    public class Empleado_ModComPlantillasMsg : System.Web.UI.Page
    {
        protected Label lblMensaje;
        protected TextBox TxtCodigo;
        protected TextBox TexBoxDescripcion;
        protected DropDownList DropDownList_TipoPlant;
        protected DropDownList ddlEstado;
        protected TextBox TextBoxMsgArchivo;
        protected FileUpload imagenWS;
        protected HtmlButton btnGuardarImagenWS;
        protected FileUpload videoWS;
        protected TextBox TextBoxMsgWS;
        protected FileUpload imagenHtml;
        protected HtmlButton btnGuardarImagen;
        protected CKEditorControl CKEditor1;
        protected LinkButton btnCancelar;
        protected LinkButton btnGuardar;
        protected GridView GridView_ModComPlantillasMsg;
        protected LinqDataSource LinqDataSource_ModComPlantillasMsg;

        private static gim_ModCom_plantillasMsg currenH = new gim_ModCom_plantillasMsg();
        protected void Page_PreInit(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Every request whose posted event source equals "GuardarVideo" runs the video upload
        /// first, whether or not it is a postback. After that, a request without a valid session
        /// stops here. On the first GET only, the page tries to load a template and binds the grid.
        /// At that point IdPlantilla is still 0, so the form stays empty.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.Params[postEventSourceID] == "GuardarVideo")
            {
                GuardarVideo();
            }
            if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                return;
            if (!this.IsPostBack)
            {
                this.LlenarInfoHorario();
                this.GridView_ModComPlantillasMsg.DataBind();
            }
        }

        /// <summary>
        /// Saves the form as a template. An empty or whitespace description only shows an error
        /// script and nothing is written. Any exception, including a FormatException from a
        /// non-numeric TxtCodigo or the 160-character check in SetInfoToSave, is shown through
        /// abrirError.
        /// </summary>
        protected void btnGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                ObjSession obEmpleado = new ObjSession();
                obEmpleado = (ObjSession)Session["Empleado"];

                if (this.TexBoxDescripcion.Text.Trim() != String.Empty)
                {
                    ModComPlantillasMsgBll CrudDB = new ModComPlantillasMsgBll(obEmpleado.cdgimnasio);
                    gim_ModCom_plantillasMsg currenceShift = new gim_ModCom_plantillasMsg();

                    currenceShift = SetInfoToSave();
                    // An empty code is treated as "0" so that the Convert call below does not
                    // throw and the record goes down the insert path.
                    if (TxtCodigo.Text == "")
                        TxtCodigo.Text = "0";

                    // The code decides between update and insert: "12" updates template 12, while
                    // "0" or any negative number inserts a new one.
                    if (System.Convert.ToInt32(this.TxtCodigo.Text) > 0)
                    {
                        // si Codigo es Asignado ejecuto Update
                        currenceShift.ModCom_plant_codigo = System.Convert.ToInt32(this.TxtCodigo.Text);
                        CrudDB.Update(currenceShift);
                        ClientScript.RegisterStartupScript(this.GetType(), "Exito", "abrirError('Exito','La plantilla ha sido actualizada con éxito');cerrarLoadingModal(); ", true);
                        LimpiarCampos();
                        this.GridView_ModComPlantillasMsg.DataBind();
                    }
                    else
                    {
                        // sino inserto
                        CrudDB.Insert(currenceShift);

                        this.LimpiarCampos();
                        ClientScript.RegisterStartupScript(this.GetType(), "Exito", "abrirError('Exito','La plantilla ha sido creada con éxito'); cerrarLoadingModal(); ", true);
                        this.LimpiarCampos();
                        this.GridView_ModComPlantillasMsg.DataBind();
                    }
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "Error", "abrirError('Error','Debes Ingresar una descripción'); cerrarLoadingModal(); ", true);
                }
            }
            catch (Exception lException)
            {
                // JavaScriptStringEncode escapes quotes and line breaks in the message, so it
                // cannot end the single-quoted literal early and break the startup script.
                ClientScript.RegisterStartupScript(this.GetType(), "Error", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(lException.Message) + "'); ", true);
            }

        }

        /// <summary>
        /// Redirects back to this page with the gym code in the query string. The new GET starts
        /// with an empty form and a freshly bound grid.
        /// </summary>
        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                Response.Redirect(ResolveUrl("~/Empleado/Principal/Default.aspx"), false);

            ObjSession obEmpleado = new ObjSession();
            obEmpleado = (ObjSession)Session["Empleado"];
            // This reads cdgimnasio from the session object, so it throws if Session["Empleado"]
            // is null.
            Response.Redirect(ResolveUrl("~/Empleado/ModComPlantillasMsg.aspx?id=" + obEmpleado.cdgimnasio), false);
        }


        /// <summary>
        /// Stores an uploaded MP4 from videoWS. It is called from Page_Load, not from a button
        /// event. Files of 3,024,000 bytes or more are rejected. Any validation failure is shown in
        /// lblMensaje through Mostrar_Mensaje with code 2, not as a client script.
        /// </summary>
        public void GuardarVideo()
        {
            var file = this.videoWS;
            if (file.HasFile)
            {
                try
                {
                    ObjSession obEmpleado = new ObjSession();
                    obEmpleado = (ObjSession)Session["Empleado"];
                    // Both the browser-reported MIME type and the extension must match. A file
                    // named "clip.mp4" sent as "application/octet-stream" fails, and so does
                    // "clip.mov" sent as "video/mp4".
                    if (file.PostedFile.ContentType== "video/mp4" && ExtensionPermitida(file.FileName, ".mp4"))
                    {
                        if (file.PostedFile.ContentLength < 3024000)
                        {
                            // GetFileName removes any client-side directory part, so only the bare
                            // name is used in the URL and on disk.
                            string filenamecomp = System.IO.Path.GetFileName(file.FileName);
                            // Each gym gets its own folder under ~/Videos/ModuloComercial/, named
                            // by its cdgimnasio, which is created the first time one of its videos
                            // is uploaded.
                            if (Directory.Exists(HttpContext.Current.Server.MapPath(("~/Videos/ModuloComercial/")+ obEmpleado.cdgimnasio + "/")))
                            {
                                // no Creo
                            }
                            else
                            {
                                //creo carpeta para el gimnasio
                                Directory.CreateDirectory(HttpContext.Current.Server.MapPath(("~/Videos/ModuloComercial/") + obEmpleado.cdgimnasio + "/"));
                            }

                            VideoModuloComercialBll crudDb = new VideoModuloComercialBll();
                            tblVideoModuloComercial objDb = new tblVideoModuloComercial();
                            // The stored URL is rooted at the site and mirrors the physical path
                            // used by SaveAs, e.g. gym 7 and "promo.mp4" give
                            // "/Videos/ModuloComercial/7/promo.mp4".
                            objDb.strUrlVideo = "/Videos/ModuloComercial/" + obEmpleado.cdgimnasio + "/" + filenamecomp;
                            objDb.cdgimnasio = obEmpleado.cdgimnasio;
                            //validar Registro ya exite
                            if (crudDb.validarRegistroUnico(obEmpleado.cdgimnasio, objDb.strUrlVideo))
                            {
                                throw new Exception("Error,Ya existe un archivo con este nombre");
                            }

                            file.SaveAs(HttpContext.Current.Server.MapPath(("~/Videos/ModuloComercial/") + obEmpleado.cdgimnasio + "/") + filenamecomp);
                            // The row is inserted only after the file has been written. If the
                            // insert fails, the file stays in the folder without a row.
                            crudDb.insertar(objDb);
                            lblMensaje.Text = "";
                        }
                        else
                            throw new Exception("Error,El archivo supera el tamaño maximo permitido por favor guardelo en otra extension");
                    }
                    else
                        throw new Exception("Error,El archivo no tiene el formato correcto, MP4");

                }
                catch (Exception ex)
                {
                    Funciones objfunciones = new Funciones();
                    lblMensaje.Text = objfunciones.Mostrar_Mensaje(ex.Message, 2);
                }
            }
        }

        /// <summary>
        /// Builds a new template entity from the form for btnGuardar_Click. The caller sets the
        /// code afterwards when updating. The content field is filled only for types "3", "4" and
        /// "5", and for any other type it stays at its default.
        /// </summary>
        private gim_ModCom_plantillasMsg SetInfoToSave()
        {
            ObjSession obEmpleado = new ObjSession();
            obEmpleado = (ObjSession)Session["Empleado"];

            CultureInfo TrsCultureInfo = new CultureInfo("en-GB");

            gim_ModCom_plantillasMsg currentHorario = new gim_ModCom_plantillasMsg();

            currentHorario.ModCom_plant_descripcion = TexBoxDescripcion.Text;
            // Convert.ToInt32 throws if the selected value is not numeric. btnGuardar_Click
            // catches that and reports it.
            currentHorario.ModCom_plant_tipo = Convert.ToInt32(this.DropDownList_TipoPlant.SelectedValue);
            // Only "1" maps to true, and every other value maps to false.
            if (ddlEstado.SelectedValue == "1") currentHorario.estado = true; else currentHorario.estado = false;
            if(this.DropDownList_TipoPlant.SelectedValue == "3")
            {
                currentHorario.ModCom_plant_archivo = this.CKEditor1.Text;
            }
            else if (this.DropDownList_TipoPlant.SelectedValue == "4")
            {
                // For type "4" the content comes from TextBoxMsgArchivo and may be at most 160
                // characters: 160 passes, while 161 throws and aborts the whole save.
                if (this.TextBoxMsgArchivo.Text.Length > 160)
                {
                    throw new Exception("El tamaño máximo para el mensaje de texto es de 160 caracteres");
                }
                else
                    currentHorario.ModCom_plant_archivo = this.TextBoxMsgArchivo.Text;
            }
            else if (this.DropDownList_TipoPlant.SelectedValue == "5")
            {
                currentHorario.ModCom_plant_archivo = this.TextBoxMsgWS.Text;
            }
            // ModCom_plant_modificado is set to 1 on every save, for inserts and updates alike.
            currentHorario.ModCom_plant_modificado = 1;
            currentHorario.cdgimnasio = obEmpleado.cdgimnasio;

            return currentHorario;

        }

        /// <summary>
        /// Fills the form from the template whose id is in IdPlantilla. When IdPlantilla is 0, or
        /// GetById returns null, the controls keep their current values. Any exception, for example
        /// a stored tipo that has no entry in the dropdown, is shown in lblMensaje.
        /// </summary>
        private void LlenarInfoHorario()
        {
            Funciones obfunciones = new Funciones();
            try
            {
                ObjSession obEmpleado = new ObjSession();
                obEmpleado = (ObjSession)Session["Empleado"];                              
                if (IdPlantilla > 0)
                {
                    ModComPlantillasMsgBll CrudDB = new ModComPlantillasMsgBll(obEmpleado.cdgimnasio);
                    gim_ModCom_plantillasMsg currenH = new gim_ModCom_plantillasMsg();

                    currenH = CrudDB.GetById(IdPlantilla);

                    if (currenH != null)
                    {
                        // The type is selected first because the branches below read it back to
                        // choose which editor receives the stored content.
                        DropDownList_TipoPlant.SelectedValue = currenH.ModCom_plant_tipo.ToString();
                        if (DropDownList_TipoPlant.SelectedValue == "3")
                            this.CKEditor1.Text = currenH.ModCom_plant_archivo;
                        else if (DropDownList_TipoPlant.SelectedValue == "4")
                            this.TextBoxMsgArchivo.Text = currenH.ModCom_plant_archivo;
                        else if (DropDownList_TipoPlant.SelectedValue == "5")
                            this.TextBoxMsgWS.Text = currenH.ModCom_plant_archivo;

                        // Putting the code in TxtCodigo is what makes the next btnGuardar_Click
                        // update this record instead of inserting a new one.
                        TxtCodigo.Text = currenH.ModCom_plant_codigo.ToString();

                        TexBoxDescripcion.Text = currenH.ModCom_plant_descripcion;

                        this.ddlEstado.SelectedValue = currenH.estado ? "1" : "0";

                        Empleado_ModComPlantillasMsg.currenH = currenH;
                    }
                }
            }
            catch (Exception exf)
            {
                lblMensaje.Text = obfunciones.Mostrar_Mensaje(exf.Message, 2);
            }
        }

        /// <summary>
        /// Resets the form after a save so that TxtCodigo is empty again and the next save inserts.
        /// The type dropdown returns to its first item and ddlEstado returns to "1", which
        /// SetInfoToSave maps to estado true.
        /// </summary>
        private void LimpiarCampos()
        {
            TxtCodigo.Text = string.Empty;
            TexBoxDescripcion.Text = string.Empty;
            this.TextBoxMsgArchivo.Text = string.Empty;
            DropDownList_TipoPlant.SelectedIndex = 0;
            ddlEstado.SelectedValue = "1";
            CKEditor1.Text = string.Empty;
        }

        /// <summary>
        /// Supplies the grid rows: all templates for the session gym, taken from GetAllList. This
        /// throws if Session["Empleado"] is null.
        /// </summary>
        protected void LinqDataSource_ModComPlantillasMsg_Selecting1(object sender, LinqDataSourceSelectEventArgs e)
        {
            ObjSession obEmpleado = new ObjSession();
            obEmpleado = (ObjSession)Session["Empleado"];
            ModComPlantillasMsgBll CrudDB = new ModComPlantillasMsgBll(obEmpleado.cdgimnasio);
            e.Result = CrudDB.GetAllList(obEmpleado.cdgimnasio);
        }

        /// <summary>
        /// Mono's LinqDataSource never raises Selecting: the grid binds the list its handler gives.
        /// </summary>
        protected void GridView_ModComPlantillasMsg_DataBinding(object sender, EventArgs e)
        {
            // The handler reads only the gym from the session and sets Result, so empty arguments
            // are enough to call it directly.
            LinqDataSourceSelectEventArgs args = new LinqDataSourceSelectEventArgs(null, null, null, null, null, null);
            this.LinqDataSource_ModComPlantillasMsg_Selecting1(sender, args);
            this.GridView_ModComPlantillasMsg.DataSource = args.Result;
        }

        /// <summary>
        /// An instance field, so it is 0 again on every request. Only btnEditarPlantilla_Click sets
        /// it, before it calls LlenarInfoHorario within the same postback.
        /// </summary>
        private int IdPlantilla = 0;

        protected void btnEditarPlantilla_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton btnSender = (ImageButton)sender;
            // The grid's edit button carries the template id in CommandArgument. int.Parse throws
            // on a value that is empty or not numeric.
            IdPlantilla = int.Parse(btnSender.CommandArgument);

            this.LlenarInfoHorario();
        }

        /// <summary>
        /// Stores an image for the HTML editor in the gym's ~/images/ModuloComercial folder and
        /// registers it with ImagenModuloComercialBll. It accepts JPEG or PNG files under 2,024,000
        /// bytes, and failures are reported through abrirError.
        /// </summary>
        protected void btnGuardarImagen_ServerClick(object sender, EventArgs e)
        {
            ObjSession obEmpleado = new ObjSession();
            obEmpleado = (ObjSession)Session["Empleado"];

            var file = this.imagenHtml;
            if (file.HasFile)
            {
                
                try
                {
                    // Both "image/jpeg" and the non-standard "image/jpg" are accepted. The
                    // extension check on the name must also pass, so "foto.gif" sent as
                    // "image/png" is rejected.
                    if ((file.PostedFile.ContentType == "image/jpeg" || file.PostedFile.ContentType == "image/jpg" || file.PostedFile.ContentType == "image/png")
                        && ExtensionPermitida(file.FileName, ".jpg", ".jpeg", ".png"))
                    {
                        if (file.PostedFile.ContentLength < 2024000)
                        {
                            string filenamecomp = System.IO.Path.GetFileName(file.FileName);
                            if (Directory.Exists(HttpContext.Current.Server.MapPath(("~/images/ModuloComercial/") + obEmpleado.cdgimnasio + "/")))
                            {
                                // no Creo
                            }
                            else
                            {
                                //creo carpeta para el gimnasio
                                Directory.CreateDirectory(HttpContext.Current.Server.MapPath(("~/images/ModuloComercial/") + obEmpleado.cdgimnasio + "/"));
                            }

                            ImagenModuloComercialBll crudDb = new ImagenModuloComercialBll();
                            tblImagenModuloComercial objDb = new tblImagenModuloComercial();
                            objDb.strUrlImagen = "/images/ModuloComercial/" + obEmpleado.cdgimnasio + "/" + filenamecomp;
                            objDb.cdgimnasio = obEmpleado.cdgimnasio;
                            //validar Registro ya exite
                            if (crudDb.validarRegistroUnico(obEmpleado.cdgimnasio, objDb.strUrlImagen))
                            {
                                throw new Exception("Error,Ya existe un archivo con este nombre");
                            }

                            file.SaveAs(HttpContext.Current.Server.MapPath(("~/images/ModuloComercial/") + obEmpleado.cdgimnasio + "/") + filenamecomp);
                            crudDb.insertar(objDb);
                        }
                        else
                            throw new Exception("Error,El archivo supera el tamaño maximo permitido por favor guardelo en otra extension");
                    }
                    else
                        throw new Exception("Error,El archivo no tiene el formato correcto");

                }
                catch (Exception ex)
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "Error", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
                }
            }
        }

        /// <summary>
        /// Returns true when the extension of the bare file name equals any of the allowed values,
        /// ignoring case. "Foto.JPG" gives ".JPG" and matches ".jpg", while "a.png.exe" gives
        /// ".exe" and is rejected. A null name becomes an empty string, whose extension is empty
        /// and matches nothing unless an empty value is allowed.
        /// </summary>
        private static bool ExtensionPermitida(string fileName, params string[] extensiones)
        {
            string extension = System.IO.Path.GetExtension(System.IO.Path.GetFileName(fileName ?? string.Empty));
            foreach (string permitida in extensiones)
            {
                if (string.Equals(extension, permitida, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A small DTO returned by the page methods. It is used for both images and videos, with
        /// idimagen holding the row key and url holding the stored site-rooted path.
        /// </summary>
        public class ImagenComercial
        {
            public int idimagen { get; set; }
            public string url { get; set; }
        }

        /// <summary>
        /// Maps each row of consultarVideoModuloComercial to an ImagenComercial. An empty table
        /// gives an empty list. The key goes through ToString before Convert.ToInt32, so a DBNull
        /// key becomes "" and throws a FormatException.
        /// </summary>
        public static List<ImagenComercial> CargarVideos(int cdgimnasio)
        {
            ImagenComercial objimagencomercial = new ImagenComercial();
            DataTable dtimagenModuloComercial = new DataTable();
            VideoModuloComercialBll objClase = new VideoModuloComercialBll();
            dtimagenModuloComercial = objClase.consultarVideoModuloComercial(cdgimnasio);
            List<ImagenComercial> imagenComerciales = new List<ImagenComercial>();
            foreach (DataRow dr in dtimagenModuloComercial.Rows)
            {
                objimagencomercial = new ImagenComercial();
                objimagencomercial.idimagen = Convert.ToInt32(dr["intPKVideoModuloComercial"].ToString());
                objimagencomercial.url = dr["strUrlVideo"].ToString();
                imagenComerciales.Add(objimagencomercial);
            }
            return imagenComerciales;
        }

        /// <summary>
        /// The same mapping as CargarVideos, but it reads the image table's key and URL columns
        /// from consultarImagenModuloComercial.
        /// </summary>
        public static List<ImagenComercial> CargarImagenes(int cdgimnasio)
        {
            ImagenComercial objimagencomercial = new ImagenComercial();
            DataTable dtimagenModuloComercial = new DataTable();
            ImagenModuloComercialBll objClase = new ImagenModuloComercialBll();
            dtimagenModuloComercial = objClase.consultarImagenModuloComercial(cdgimnasio);
            List<ImagenComercial> imagenComerciales = new List<ImagenComercial>();
            foreach (DataRow dr in dtimagenModuloComercial.Rows)
            {
                objimagencomercial = new ImagenComercial();
                objimagencomercial.idimagen = Convert.ToInt32(dr["intPKImagenModuloComercial"].ToString());
                objimagencomercial.url = dr["strUrlImagen"].ToString();
                imagenComerciales.Add(objimagencomercial);
            }
            return imagenComerciales;
        }

        /// <summary>
        /// A page method that client script can call to list the session gym's images. It returns
        /// null, not an empty list, when no employee is in session.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<ImagenComercial> cargarImagen()
        {
            try
            {
                ObjSession obEmpleado = new ObjSession();
                obEmpleado = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (obEmpleado == null)
                    return null;
                return CargarImagenes(obEmpleado.cdgimnasio);
            }
            catch (Exception exp)
            {
                throw exp;
            } 
        }

        /// <summary>
        /// A page method that lists the session gym's videos. Like cargarImagen, it returns null
        /// when Session["Empleado"] is missing.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<ImagenComercial> cargarVideo()
        {
            try
            {
                ObjSession obEmpleado = new ObjSession();
                obEmpleado = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (obEmpleado == null)
                    return null;
                return CargarVideos(obEmpleado.cdgimnasio);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Stores an image uploaded through imagenWS with the same rules as
        /// btnGuardarImagen_ServerClick: JPEG or PNG, under 2,024,000 bytes, and a unique name per
        /// gym. It writes to the same per-gym images folder and table, so a name used by either
        /// upload blocks the other.
        /// </summary>
        protected void btnGuardarImagenWS_ServerClick(object sender, EventArgs e)
        {
            ObjSession obEmpleado = new ObjSession();
            obEmpleado = (ObjSession)Session["Empleado"];

            var file = this.imagenWS;
            if (file.HasFile)
            {

                try
                {
                    if ((file.PostedFile.ContentType == "image/jpeg" || file.PostedFile.ContentType == "image/jpg" || file.PostedFile.ContentType == "image/png")
                        && ExtensionPermitida(file.FileName, ".jpg", ".jpeg", ".png"))
                    {
                        if (file.PostedFile.ContentLength < 2024000)
                        {
                            string filenamecomp = System.IO.Path.GetFileName(file.FileName);
                            if (Directory.Exists(HttpContext.Current.Server.MapPath(("~/images/ModuloComercial/") + obEmpleado.cdgimnasio + "/")))
                            {
                                // no Creo
                            }
                            else
                            {
                                //creo carpeta para el gimnasio
                                Directory.CreateDirectory(HttpContext.Current.Server.MapPath(("~/images/ModuloComercial/") + obEmpleado.cdgimnasio + "/"));
                            }

                            ImagenModuloComercialBll crudDb = new ImagenModuloComercialBll();
                            tblImagenModuloComercial objDb = new tblImagenModuloComercial();
                            objDb.strUrlImagen = "/images/ModuloComercial/" + obEmpleado.cdgimnasio + "/" + filenamecomp;
                            objDb.cdgimnasio = obEmpleado.cdgimnasio;
                            //validar Registro ya exite
                            if (crudDb.validarRegistroUnico(obEmpleado.cdgimnasio, objDb.strUrlImagen))
                            {
                                throw new Exception("Error,Ya existe un archivo con este nombre");
                            }

                            file.SaveAs(HttpContext.Current.Server.MapPath(("~/images/ModuloComercial/") + obEmpleado.cdgimnasio + "/") + filenamecomp);
                            crudDb.insertar(objDb);
                        }
                        else
                            throw new Exception("Error,El archivo supera el tamaño maximo permitido por favor guardelo en otra extension");
                    }
                    else
                        throw new Exception("Error,El archivo no tiene el formato correcto");

                }
                catch (Exception ex)
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "Error", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
                }
            }
        }
        /// <summary>
        /// A button-driven variant of GuardarVideo for the same videoWS control. Its limit is
        /// stricter (under 2,024,000 bytes, compared with 3,024,000), and errors are shown through
        /// abrirError, not lblMensaje.
        /// </summary>
        protected void btnGuardarVideoWS_ServerClick(object sender, EventArgs e)
        {
            ObjSession obEmpleado = new ObjSession();
            obEmpleado = (ObjSession)Session["Empleado"];

            var file = this.videoWS;
            if (file.HasFile)
            {

                try
                {
                    // The MIME type must be exactly "video/mp4" and the name must end in ".mp4",
                    // in any letter case.
                    if (file.PostedFile.ContentType == "video/mp4" && ExtensionPermitida(file.FileName, ".mp4"))
                    {
                        if (file.PostedFile.ContentLength < 2024000)
                        {
                            string filenamecomp = System.IO.Path.GetFileName(file.FileName);
                            if (Directory.Exists(HttpContext.Current.Server.MapPath(("~/Videos/ModuloComercial/") + obEmpleado.cdgimnasio + "/")))
                            {
                                // no Creo
                            }
                            else
                            {
                                //creo carpeta para el gimnasio
                                Directory.CreateDirectory(HttpContext.Current.Server.MapPath(("~/Videos/ModuloComercial/") + obEmpleado.cdgimnasio + "/"));
                            }

                            VideoModuloComercialBll crudDb = new VideoModuloComercialBll();
                            tblVideoModuloComercial objDb = new tblVideoModuloComercial();
                            objDb.strUrlVideo = "/Videos/ModuloComercial/" + obEmpleado.cdgimnasio + "/" + filenamecomp;
                            objDb.cdgimnasio = obEmpleado.cdgimnasio;
                            //validar Registro ya exite
                            if (crudDb.validarRegistroUnico(obEmpleado.cdgimnasio, objDb.strUrlVideo))
                            {
                                throw new Exception("Error,Ya existe un archivo con este nombre");
                            }

                            file.SaveAs(HttpContext.Current.Server.MapPath(("~/Videos/ModuloComercial/") + obEmpleado.cdgimnasio + "/") + filenamecomp);
                            crudDb.insertar(objDb);
                            lblMensaje.Text = "";
                        }
                        else
                            throw new Exception("Error,El archivo supera el tamaño maximo permitido por favor guardelo en otra extension");
                    }
                    else
                        throw new Exception("Error,El archivo no tiene el formato correcto, MP4");

                }
                catch (Exception ex)
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "Error", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
                }
            }
        }
    }
}
