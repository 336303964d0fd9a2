/*
 * Shows a reservation ticket to an employee and can print it from the server. Class, client,
 * location, date and salon come from the query string and are HTML-encoded into labels. The stored
 * receipt record supplies only the professor and confirms that the reservation exists. Page_Load
 * fills the per-request fields and calls CargarRecibo on every request, postbacks included.
 * Because of that, the labels and idReservaFormat are already set when Button1_Click prints
 * through pd_PrintPage, which decodes the label text again.
 */
using Solnotra.NorriVo.AppCode;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using System.Drawing;
using System.Drawing.Printing;
using barcodescsharp;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_ReservaConfirmacionAca : System.Web.UI.Page
    {        
        /// <summary>
        /// Exposes the master page as its concrete Empleado type by casting base.Master.
        /// </summary>
        public Solnotra.NorriVo.master_pages.Empleado Master
        {
            get { return (Solnotra.NorriVo.master_pages.Empleado)base.Master; }
        }

        /// <summary>
        /// These per-request fields are filled in Page_Load. idReservaFormat is set in CargarRecibo
        /// and later read by pd_PrintPage.
        /// </summary>
        int idReserva;
        String detclase;
        String ubicacion;
        String fecha_clase;
        String salon;
        String nom_cliente;
        String idReservaFormat;

        protected void Page_Load(object sender, EventArgs e)
        {

            ObjSession oSession = new ObjSession();
            //Validando Si Hay Sesion
            if (!RegistrarSesion.ValidarSiHaySesion())
                return;

            if (Session["Empleado"] == null)
            {
            }
            else
            {
                oSession = (ObjSession)Session["Empleado"];
                Image_Gimnasio.ImageUrl = "~/images/Gimnasios/" + oSession.URLImagen;
            }


            // Without IdReserva the id stays 0, and CargarRecibo still runs with that value.
            if (Request.QueryString["IdReserva"] != null)
                idReserva = Int32.Parse(Request.QueryString["IdReserva"]);
            if (Request.QueryString["detclase"] != null)
                detclase = Request.QueryString["detclase"];
            if (Request.QueryString["ubicacion"] != null)
                ubicacion = Request.QueryString["ubicacion"];
            if (Request.QueryString["fecha_clase"] != null)
                fecha_clase = Request.QueryString["fecha_clase"];
            if (Request.QueryString["salon"] != null)
                salon = Request.QueryString["salon"];
            if (Request.QueryString["nom_cliente"] != null)
                nom_cliente = Request.QueryString["nom_cliente"];

            // This call runs on postbacks too, which keeps the label values available to the print
            // handler.
            CargarRecibo(idReserva, detclase, ubicacion, fecha_clase, salon, nom_cliente);
        }

        protected void CargarRecibo(int idReserva, String detclase, String ubicacion, String fecha_clase,String salon, String nom_cliente)
        {
            // The date is parsed straight from the query string. Text that cannot be parsed throws
            // FormatException before any data is loaded.
            string dt = Convert.ToDateTime(Request.QueryString["fecha_clase"]).ToString("dd/MM/yyyy");
          
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)Session["Empleado"];
            ReservasBll reservasBll = new ReservasBll(oSession.cdgimnasio);

            vw_DatosRecibo datosRecibo = new vw_DatosRecibo();

            // If no record matches the id, the labels and the barcode are left unset.
            datosRecibo = reservasBll.GetDatosRecibo(idReserva);
            if (datosRecibo != null)
            {
                // Query values are HTML-encoded before they reach the labels. The print handler
                // decodes them back to the text as typed.
                Label_Clase.Text = HttpUtility.HtmlEncode(detclase);
                Label_Nombre.Text = HttpUtility.HtmlEncode(nom_cliente);
                Label_profesor.Text = datosRecibo.profesor;
                
                Label_Ubicacion.Text = HttpUtility.HtmlEncode(ubicacion);
                Label_FechaInicio.Text = HttpUtility.HtmlEncode(fecha_clase);
                Label_salon.Text = HttpUtility.HtmlEncode(salon);
                
                // Pads the id to twelve digits, so 7 becomes "000000000007". This value is used
                // for the file name, the barcode content and the printed line.
                idReservaFormat = String.Format("{0:000000000000}", idReserva);

                // A barcode GIF is created once per reservation and reused when the file already
                // exists.
                if (System.IO.File.Exists(Server.MapPath("~/") + "/images/CodigosBarras/" + idReservaFormat + ".gif"))
                    Image_CodigoBarras.ImageUrl = "~/images/CodigosBarras/" + idReservaFormat.ToString() + ".gif";
                else
                {
                    Barcode barcode = new Barcode();
                    System.Drawing.Bitmap bmp = barcode.CrearCodigoBarras("*" + idReservaFormat.ToString() + "*");
                    bmp.Save(Server.MapPath("~/images/CodigosBarras/" + idReservaFormat.ToString() + ".gif"), System.Drawing.Imaging.ImageFormat.Gif);
                    Image_CodigoBarras.ImageUrl = "~/images/CodigosBarras/" + idReservaFormat.ToString() + ".gif";
                    bmp.Dispose();
                }
                
                Label_FechaActual.Text = DateTime.Now.ToString();

                barcodes codigo_bar = new barcodes();
                // Nothing catches exceptions from this conversion, so a failure ends the request.
                codigo_bar.convertir_cod(idReservaFormat);
                imgCod.ImageUrl = "~/images/CodigosBarras/bc.png";
            }
        }

        /// <summary>
        /// Returns the first length characters of param, or "" for an empty string. param must be
        /// non-null and at least length long, otherwise Substring throws.
        /// </summary>
        public static string Left(string param, int length)
        {
            if (param != "")
            {
                //we start at 0 since we want to get the characters starting from the
                //left and with the specified lenght and assign it to a variable
                string result = param.Substring(0, length);
                //return the result of the operation
                return result;
            }
            else
                return "";
        }

        protected void Button1_Click(object sender, System.EventArgs e)
        {
                // Print raises PrintPage on the printer set up for the process running the page.
                // HasMorePages is never set, so the ticket prints as one page.
                PrintDocument pd = new PrintDocument();
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                pd.Print();//Manda a imprimir el ticket.
        }

        private void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {

            try
            {
                //inportante poner la fuente en escala 80mm
                float linesPerPage = 10;
                // linesPerPage is passed as the x coordinate, so every string starts 10 units from
                // the left. Rows step down 15 units from yPosition. For example, "Nombre:" sits at
                // 60 and its value at 75.
                float yPosition = 20;

                Font myFont = new Font("Arial", 8);
                Font myFont2 = new Font("Arial Black", 8);
                

                ev.Graphics.DrawString("TIQUETE DE RESERVA", myFont2, Brushes.Black, linesPerPage, yPosition, new StringFormat());
                ev.Graphics.DrawString("Nombre:", myFont2, Brushes.Black, linesPerPage, yPosition+40, new StringFormat());
                // Decoding reverses the HtmlEncode done in CargarRecibo, so a typed "&" prints as
                // "&" and not "&amp;".
                ev.Graphics.DrawString(HttpUtility.HtmlDecode(Label_Nombre.Text), myFont, Brushes.Black, linesPerPage, yPosition + 55, new StringFormat());
                ev.Graphics.DrawString("Clase:", myFont2, Brushes.Black, linesPerPage, yPosition + 70, new StringFormat());
                ev.Graphics.DrawString(HttpUtility.HtmlDecode(Label_Clase.Text), myFont, Brushes.Black, linesPerPage, yPosition + 85, new StringFormat());
                ev.Graphics.DrawString("Profesor(a):", myFont2, Brushes.Black, linesPerPage, yPosition + 100, new StringFormat());
                // The professor label was not encoded, so it is printed unchanged.
                ev.Graphics.DrawString(Label_profesor.Text, myFont, Brushes.Black, linesPerPage, yPosition + 115, new StringFormat());
                ev.Graphics.DrawString("Ubicación:", myFont2, Brushes.Black, linesPerPage, yPosition + 130, new StringFormat());
                ev.Graphics.DrawString(HttpUtility.HtmlDecode(Label_Ubicacion.Text), myFont, Brushes.Black, linesPerPage, yPosition + 145, new StringFormat());
                ev.Graphics.DrawString("Fecha de la Clase:", myFont2, Brushes.Black, linesPerPage, yPosition+160, new StringFormat());
                ev.Graphics.DrawString(HttpUtility.HtmlDecode(Label_FechaInicio.Text), myFont, Brushes.Black, linesPerPage, yPosition + 175, new StringFormat());
                ev.Graphics.DrawString("Salón:", myFont2, Brushes.Black, linesPerPage, yPosition + 190, new StringFormat());
                ev.Graphics.DrawString(HttpUtility.HtmlDecode(Label_salon.Text), myFont, Brushes.Black, linesPerPage, yPosition+205, new StringFormat());
                // The last row, at 240, prints the padded id as text between asterisks.
                ev.Graphics.DrawString("*" + idReservaFormat + "*", myFont2, Brushes.Black, linesPerPage, yPosition + 220, new StringFormat());

                ev.Graphics.Dispose();
            }

            catch (Exception ex)
            {
                throw ex;
                
            }
            
        }


    }
}
