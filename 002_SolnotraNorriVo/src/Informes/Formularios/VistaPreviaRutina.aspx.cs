/*
 * A page method returns a .jpg or .png file from the folder two levels above this page as a base64
 * data URI. It returns an empty string for a path outside that folder or for any other file type.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Informes.Formularios
{
    public partial class VistaPreviaRutina : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        [System.Web.Services.WebMethod]
        public static string ObtenerImagenComoBase64(string url)
        {
            // The trailing separator makes the prefix test compare whole folder names, so a base
            // of ...\sitio does not admit ...\sitio2\a.png.
            string baseFolder = System.IO.Path.GetFullPath(System.Web.HttpContext.Current.Server.MapPath("../../"));
            if (!baseFolder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                baseFolder += System.IO.Path.DirectorySeparatorChar;
            }
            // GetFullPath collapses ".." segments before the check. A url of "../x.png" therefore
            // resolves three levels up, fails the prefix test and returns "".
            string imagePath = System.IO.Path.GetFullPath(System.Web.HttpContext.Current.Server.MapPath("../../" + url));
            if (!imagePath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
            {
                return "";
            }
            string mimeType; 
            var file = new System.IO.FileInfo(imagePath);

            // Extensions are lowered first, so ".PNG" is accepted while ".jpeg" returns "". A
            // missing file with an accepted extension throws from ReadAllBytes.
            if (file.Extension.ToLower() == ".jpg")
            {
                mimeType = "data:image/jpg;base64,";
            }
            else if(file.Extension.ToLower() == ".png")
            {
                mimeType = "data:image/png;base64,";
            }
            else
            {
                return "";
            }

            return mimeType + Convert.ToBase64String(System.IO.File.ReadAllBytes(imagePath));
        }

    }
}
