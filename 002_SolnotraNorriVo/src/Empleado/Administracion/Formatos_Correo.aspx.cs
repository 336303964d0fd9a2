/*
 * Serves an email-template editor through static web methods. They list template types, list the
 * gym's templates, list and upload commercial images, save template HTML and return a template's
 * tags. Each web method reads the "Empleado" session object. If it is missing, the method returns
 * null, false or an empty string, except image upload, which throws. Otherwise it calls a private
 * helper with the session's gym code, using a new page instance. Page_Load has no work; all
 * activity goes through these calls.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public class FormatosCorreo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        ///Metodos Aqui
        #region METODOS
        private List<gim_Formato_Correo_tipo> GetListaFormatoCorreos()
        {
            FormatoCorreoTipoBLL _formotoCorreoTipoBLL = new FormatoCorreoTipoBLL();
            return _formotoCorreoTipoBLL.GetListFormatosCorreo();
        }

        private List<gim_Formato_Correo> GetListaTodosLosFormatoCorreos(int cdgimnasio)
        {
            FormatoCorreoBll _formotoCorreoBll = new FormatoCorreoBll();
            return _formotoCorreoBll.ListaFormatos(cdgimnasio);
        }

        /// <summary>
        /// Maps each row of the gym's image query to an ImagenComercial with its id and url. An
        /// empty table gives an empty list.
        /// </summary>
        private List<ImagenComercial> CargarImagenes(int cdgimnasio)
        {
            //Variables

            ImagenComercial img = new ImagenComercial();
            DataTable dt = new DataTable();
            ImagenModuloComercialBll _imgModuloComercialBll = new ImagenModuloComercialBll();
            dt = _imgModuloComercialBll.consultarImagenModuloComercial(cdgimnasio);
            List<ImagenComercial> lst = new List<ImagenComercial>();
            foreach (DataRow item in dt.Rows)
            {
                img = new ImagenComercial();
                img.idimagen = Convert.ToInt32(item["intPKImagenModuloComercial"].ToString());
                img.url = item["strUrlImagen"].ToString();
                lst.Add(img);
            }
            return lst;
        }

        /// <summary>
        /// Id 0 means save by name: the gym's template with that name is looked up, then inserted
        /// if absent (forcor_modificado false) or overwritten (true). A nonzero id builds a fresh
        /// entity holding only gym, id, html and flags and updates by id; forcor_Tipo is not set
        /// there. Every completed path returns true.
        /// </summary>
        private bool guardarPlantilla(int id, string nombrePlantilla, string html, int cdgimnasio, bool estadoPlantilla)
        {
            FormatoCorreoBll _formatocorreoBll = new FormatoCorreoBll();
            gim_Formato_Correo _formatoCorreo = new gim_Formato_Correo();
            if (id == 0)
            {
                _formatoCorreo = _formatocorreoBll.GetFormato(nombrePlantilla, cdgimnasio);
                if (_formatoCorreo == null)
                {
                    _formatoCorreo = new gim_Formato_Correo();
                    _formatoCorreo.cdgimnasio = cdgimnasio;
                    _formatoCorreo.forcor_Tipo = nombrePlantilla;
                    _formatoCorreo.forcor_Texto_Correo = html;
                    // Each save path sets this same replica string and bool_modificado_replica to
                    // true.
                    _formatoCorreo.bits_replica = "111111111111111111111111111111";
                    _formatoCorreo.bool_modificado_replica = true;
                    _formatoCorreo.forcor_modificado = false;
                    _formatoCorreo.bitEstadoPlant = estadoPlantilla;
                    _formatocorreoBll.Insert(_formatoCorreo);

                    return true;
                }
                else
                {
                    _formatoCorreo.forcor_Texto_Correo = html;
                    _formatoCorreo.bits_replica = "111111111111111111111111111111";//limpiando el paquete de bits
                    _formatoCorreo.bool_modificado_replica = true; //Habilitando Para enviar replica
                    _formatoCorreo.forcor_modificado = true;
                    _formatoCorreo.bitEstadoPlant = estadoPlantilla;
                    _formatocorreoBll.UpdatebyId(_formatoCorreo);
                    return true;
                }
            }
            else
            {
                _formatoCorreo.cdgimnasio = cdgimnasio;
                _formatoCorreo.forcor_Id_Formato = id;
                _formatoCorreo.forcor_Texto_Correo = html;
                _formatoCorreo.bits_replica = "111111111111111111111111111111";
                _formatoCorreo.bool_modificado_replica = true;
                _formatoCorreo.forcor_modificado = true;
                _formatoCorreo.bitEstadoPlant = estadoPlantilla;
                _formatocorreoBll.UpdatebyId(_formatoCorreo);

                return true;
            }
        }

        private string etiquetasPlantilla(int id,int cdgimnasio)
        {
            FormatoCorreoBll _formatocorreoBll = new FormatoCorreoBll();
           return  _formatocorreoBll.GetTagsPlantillasbyId(id,cdgimnasio);
        }
        #endregion

        ///WebMethod Aqui
        #region WEBMETHOD

       [WebMethod]
        public static List<gim_Formato_Correo_tipo> GetListForCor()
        {
            ObjSession _osesion = new ObjSession();
            // The page instance exists only to reach the instance helpers from this static method.
            FormatosCorreo _page = new FormatosCorreo();
            _osesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (_osesion == null) return null;
            return _page.GetListaFormatoCorreos();
        }

        [WebMethod]
        public static List<gim_Formato_Correo> GetListAllForCor()
        {
            ObjSession _osesion = new ObjSession();
            FormatosCorreo _page = new FormatosCorreo();
            _osesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (_osesion == null) return null;
            return _page.GetListaTodosLosFormatoCorreos(_osesion.cdgimnasio);
        }
         
        [WebMethod]
        public static List<ImagenComercial> getImagesServer()
        {
            ObjSession _osesion = new ObjSession();
            FormatosCorreo _page = new FormatosCorreo();
            _osesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (_osesion == null) return null;
            return _page.CargarImagenes(_osesion.cdgimnasio);
        }        

        [WebMethod]
        public static bool savePlant(int id, string nombrePlantilla, string html,bool estadoPlantilla)
        {
            ObjSession _osesion = new ObjSession();
            FormatosCorreo _page = new FormatosCorreo();
            _osesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (_osesion == null) return false;
            // The client sends the HTML URL-encoded, so it is decoded before being stored.
            html = HttpUtility.UrlDecode(html);
            return _page.guardarPlantilla(id,nombrePlantilla,html,_osesion.cdgimnasio, estadoPlantilla);
        }


        [WebMethod]
        public static string selectTagsPlant(int _id)
        {
            ObjSession _osesion = new ObjSession();
            FormatosCorreo _page = new FormatosCorreo();
            _osesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (_osesion == null) return string.Empty;
            return _page.etiquetasPlantilla(_id, _osesion.cdgimnasio);
        }

        [WebMethod]
        public static bool SaveImage(string imageCanvas, string imageName)
        {
            ObjSession _osesion = new ObjSession();
            _osesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            ImagenModuloComercialBll _imgModuloComercialBll = new ImagenModuloComercialBll();
            tblImagenModuloComercial img = new tblImagenModuloComercial();
            if (_osesion == null)
            {
                // Unlike the other web methods, a missing session raises an error to the caller
                // instead of returning a value.
                throw new Exception("Debe Iniciar Sesión.");
            }
            byte[] mybyte = Base64ToImage(imageCanvas);
            //Path carpeta clientes si no existe se crea
            string pathFoto = HttpContext.Current.Server.MapPath("~/images/ModuloComercial/" + _osesion.cdgimnasio + "/");
            if (!Directory.Exists(pathFoto))
            {
                Directory.CreateDirectory(pathFoto);
            }
            // Spaces are removed and Path.GetFileName keeps only the last path segment, so the
            // name cannot point outside the gym folder.
            imageName = Path.GetFileName(imageName.Replace(" ", ""));
            pathFoto += imageName;

            //Guardando Imagen Serv
            MemoryStream mymemory = new MemoryStream(mybyte);
            mymemory.Write(mybyte, 0, mybyte.Length);
            Image newImg = Image.FromStream(mymemory, true);
            // Written as JPEG whatever extension the given name has.
            newImg.Save(pathFoto, ImageFormat.Jpeg);

            //Guardar en la BD
            img.cdgimnasio = _osesion.cdgimnasio;
            // The stored url is site-relative and mirrors the folder the file was written to.
            img.strUrlImagen = "/images/ModuloComercial/" + _osesion.cdgimnasio + "/" + imageName ?? "";
            //Validando que se inserto correctamente
            if (_imgModuloComercialBll.insertar(img))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Drops the first 22 characters, a fixed-length prefix ahead of the base64 data, then
        /// decodes the rest. Any failure, such as a string shorter than 22 or invalid base64,
        /// returns null.
        /// </summary>
        private static byte[] Base64ToImage(string base64String)
        {
            try
            {
                // Convert Base64 String to byte[]
                base64String = base64String.Remove(0, 22);

                byte[] imageBytes = Convert.FromBase64String(base64String);

                return imageBytes;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        //Clases
        public class ImagenComercial
        {
            /// <summary>
            /// Primary key of the image row, taken from intPKImagenModuloComercial.
            /// </summary>
            public int idimagen { get; set; }
            public string url { get; set; }
        }
    }
}
