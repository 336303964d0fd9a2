/*
 * Uploads a file from inside a DetailsView and saves it to disk only after the DetailsView reports
 * a successful insert or update. FileName gives the stored name. That is the hidden-field value
 * when no file was posted, "0" when the extension is rejected, or a free name in TargetFolder with
 * a counter added. SaveFile writes the upload under that name and then deletes the file named in
 * ViewState["FileName"]. OnPreRender shows a link to the current file while the parent DetailsView
 * is in edit mode.
 */
using System;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.WebControls
{
    public class Empleado_WebControls_FileUploader : System.Web.UI.UserControl
    {
        protected FileUpload FileUpload_Archivo;
        protected Panel Panel_Preview;
        protected HyperLink HyperLink_Preview;
        protected HiddenField HiddenField_Image;

        // url de la carpeta contenedora del archivo a cargar
        public string TargetFolder { get; set; }
        // directorio ("físico") donde se guardarán las miniaturas
        public string ThumbTargetFolder { get; set; }
        // ¿generar la miniatura?
        public bool GenerateThumbnail { get; set; }
        // extensiones de archivos permitidas
        private string[] _allowedFileExtensions;
        /// <summary>
        /// The value is split on spaces and commas, so "jpg, png" becomes "jpg", "" and "png". Null
        /// or empty gives an empty array, which IsValidExtension treats as allowing every
        /// extension.
        /// </summary>
        public string AllowedFileExtensions 
        {
            set 
            {
                if (string.IsNullOrEmpty(value))
                {
                    _allowedFileExtensions = new string[] { };
                }
                else
                {
                    _allowedFileExtensions = value.Split(" ,".ToCharArray());
                }
            }
        }
        // para SELECT y UPDATE, guarda el identificador del registro actual
        public string DetailsViewId { get; set; }

        // retorna el nombre del archivo actual
        public string FileName { get { return GetFileName(); } 
            // The hidden field carries the name across postbacks for GetFileName. The ViewState
            // copy is the earlier file that SaveFile deletes after a new upload.
            set { this.HiddenField_Image.Value = value; ViewState["FileName"] = value; }
        }

        // tamaño máximo de la imagen
        public int MaxWidth { get; set; }
        public int MaxHeight { get; set; }

        public int ThumbMaxWidth { get; set; }
        public int ThumbMaxHeight { get; set; }

        /// <summary>
        /// Event handlers are not kept between requests, so they are attached on every load. This
        /// happens before the DetailsView raises ItemInserted or ItemUpdated in postback event
        /// handling.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            DetailsView dv = GetParentDetailsView();
            dv.ItemInserted += new DetailsViewInsertedEventHandler(dv_ItemInserted);
            dv.ItemUpdated += new DetailsViewUpdatedEventHandler(dv_ItemUpdated);
        }

        /// <summary>
        /// A preview is shown only when the hidden field holds a name other than "0" and the parent
        /// DetailsView's DefaultMode is Edit.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            DetailsView dv = GetParentDetailsView();
            if (HiddenField_Image.Value != null && HiddenField_Image.Value != "0" && !string.IsNullOrEmpty(HiddenField_Image.Value) && dv.DefaultMode == DetailsViewMode.Edit)
            {
                Panel_Preview.Visible = true;
                HyperLink_Preview.Text = HiddenField_Image.Value;
                string file_path = Path.Combine(TargetFolder, HiddenField_Image.Value);
                HyperLink_Preview.NavigateUrl = this.ResolveUrl(file_path);
            }
            else
            {
                Panel_Preview.Visible = false;
            }
        }

        /// <summary>
        /// An update with no new file leaves the stored file untouched.
        /// </summary>
        private void dv_ItemUpdated(object sender, DetailsViewUpdatedEventArgs e)
        {
            if (e.Exception == null && FileUpload_Archivo.HasFile)
            {
                SaveFile();
            }
        }

        private void dv_ItemInserted(object sender, DetailsViewInsertedEventArgs e)
        {
            // Inserts call SaveFile even without a posted file, and SaveFile itself then skips the
            // write.
            if (e.Exception == null)
            {
                SaveFile();
            }
        }

        /// <summary>
        /// A name is recomputed against the disk on each call. If photo.jpg and photo1.jpg both
        /// exist, the loop checks photo.jpg, then photo1.jpg, and returns photo2.jpg.
        /// </summary>
        private string GetFileName()
        {
            if (FileUpload_Archivo.HasFile && !IsValidExtension())
            {
                //No se pudo grabar
                return "0";
            }
            else if (!FileUpload_Archivo.HasFile)
            {                
                return HiddenField_Image.Value;
            }
            
            int file_append = 1;
            
            string folderPath = Server.MapPath(TargetFolder);
            string filePath = Path.Combine(folderPath, FileUpload_Archivo.FileName);
            while (File.Exists(filePath))
            {
                string fileNameOnly = Path.GetFileNameWithoutExtension(FileUpload_Archivo.FileName);
                string extension = Path.GetExtension(FileUpload_Archivo.FileName);
                filePath = Path.Combine(folderPath, fileNameOnly + file_append.ToString() + extension);
                file_append++;
            }
            return Path.GetFileName(filePath);
        }

        private bool IsValidExtension()
        {
            string fileExtension = System.IO.Path.GetExtension(FileUpload_Archivo.FileName).ToLower();
            
            // An empty or unset list accepts any extension.
            if (_allowedFileExtensions == null || _allowedFileExtensions.Count() == 0) return true; // el usuario quiere permitir todas las extensiones?

            foreach (string extension in _allowedFileExtensions)
            {
                // A dot is added and both sides are lower-cased, so an entry "jpg" matches ".JPG".
                // An entry written as ".jpg" becomes "..jpg" and never matches.
                string validFileExtension = "." + extension.ToLower();
                if (fileExtension == validFileExtension)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The walk goes up through Parent until the exact type is DetailsView, so a subclass of
        /// DetailsView is not matched. With no such ancestor, Parent eventually becomes null and
        /// GetType throws.
        /// </summary>
        private DetailsView GetParentDetailsView()
        {
            Control parent = this;
            do
            {
                parent = parent.Parent;
            } while (parent.GetType() != typeof(System.Web.UI.WebControls.DetailsView));
            return (DetailsView)parent;
        }

        private void SaveFile()
        {
            // A name of "0" means the extension was rejected, so nothing is written.
            if (!string.IsNullOrEmpty(FileName) && FileName != "0" && FileUpload_Archivo.HasFile)
            {
                string folderPath = Server.MapPath(TargetFolder);
                string filePath = Path.Combine(folderPath, FileName);
                string thumbPath = Path.Combine(Server.MapPath(ThumbTargetFolder), FileName);
                FileInfo fileInfo = new FileInfo(filePath);
                // A missing target directory is created before SaveAs.
                if (!fileInfo.Directory.Exists)
                {
                    fileInfo.Directory.Create();
                }
                FileUpload_Archivo.SaveAs(filePath);
                // borra el archivo anterior
                try
                {
                    // Path.GetFileName drops any directory part from the stored name. Any
                    // exception from the delete, such as a missing file, is swallowed, so the new
                    // file stays saved.
                    filePath = Path.Combine(folderPath, Path.GetFileName(Convert.ToString(ViewState["FileName"])));
                    File.Delete(filePath);
                }
                catch
                {
                }
            }
        }
    }
}
