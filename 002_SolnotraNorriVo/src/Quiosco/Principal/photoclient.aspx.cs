/*
 * Saves a client's profile photo sent from the kiosk page as a prefixed base64 string. The static
 * web method Guardar creates a page instance and passes the data to GuardarFotoperfil. That method
 * decodes the data and writes it as the trimmed identification plus .jpg under
 * images/FotosUsuarios in a folder named after the gym code. It then asks ClientesBll to delete
 * the replicated-photo record for that file name.
 */
using System;
using System.IO;
using System.Web.Services;
using System.Web.UI;

using NorriVo.Core.BLL;

namespace Solnotra.NorriVo.Quiosco.Principal
{
    public class photoclient : Page
    {
        public class Validaciondepasos
        {
            public bool bitexisteusuario { get; set; }
            public bool bittienefoto { get; set; }
            public bool bitplanvigente { get; set; }
            public bool bitEncuesta { get; set; }
            public bool bitHuella { get; set; }
            public bool bitcitamedica { get; set; }
            public bool bitteclado { get; set; }
            public bool bitfirmad { get; set; }
            public bool bitfirmah { get; set; }
            public string id { get; set; }
            public string mensaje { get; set; }
            public int intinactividad { get; set; }
            public int cdgym { get; set; }
            public int cdsuc { get; set; }
        }

        /// <summary>
        /// On a first request that carries both id and Qc, a missing Session["inactividad"] sends
        /// the browser to Default.aspx with the same id. Passing false to Redirect lets the page
        /// lifecycle finish instead of ending the response at once.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    if (Request.QueryString["id"] != null &&
                        Request.QueryString["Qc"] != null)
                    {
                        if (Session["inactividad"] == null)
                        {
                            Response.Redirect(this.ResolveUrl("~/Quiosco/Principal/Default.aspx?id=" +
                                Request.QueryString["id"]), false);
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        public bool GuardarFotoperfil(string getimg_Logo, string cc, int cdgimnasio)
        {
            try
            {
                // An empty string returns false without touching the disk. A null value passes
                // this test, then fails on Remove, and the catch turns that into false.
                if (getimg_Logo != "")
                {
                    string nombreImagen = cc.Trim() + ".jpg";

                    // Drops the first 22 characters before decoding. A shorter string, or a
                    // remainder that is not valid base64, throws, and the method returns false.
                    getimg_Logo = getimg_Logo.Remove(0, 22);

                    byte[] newProfilePh = Convert.FromBase64String(getimg_Logo);

                    string ruta = Server.MapPath("~/images/FotosUsuarios/");

                    ruta = ruta + @"\" + cdgimnasio + @"\";

                    if (!Directory.Exists(System.IO.Path.GetDirectoryName(ruta)))
                    {
                        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(ruta));
                    }

                    string carpeta = System.IO.Path.GetFullPath(ruta);

                    ruta = ruta + nombreImagen;

                    // Compares the resolved file path with the resolved gym folder. An
                    // identification such as ..\x would resolve outside the folder, so the method
                    // returns false and nothing is written.
                    if (!System.IO.Path.GetFullPath(ruta).StartsWith(carpeta, StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }

                    // WriteAllBytes replaces any earlier file with the same name, so a new capture
                    // for the same identification overwrites the old photo.
                    File.WriteAllBytes(ruta, newProfilePh);

                    ClientesBll cliBll = new ClientesBll(cdgimnasio);
                    // Runs only after the file is written, so a failed write leaves the
                    // replication record in place.
                    cliBll.eliminarRegistroFotoReplicada(cdgimnasio, nombreImagen);

                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        [WebMethod]
        public static bool Guardar(string image, int cdgimnasio, string identificacion)
        {
            photoclient p = new photoclient();
            bool result = p.GuardarFotoperfil(image, identificacion, cdgimnasio);
            return result;
        }
    }
}
