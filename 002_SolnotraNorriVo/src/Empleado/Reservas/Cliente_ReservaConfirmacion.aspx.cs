/*
 * Builds a printable reservation receipt for the reservation id in the query string and renders it
 * with the gym logo from the employee session. CargarRecibo loads the receipt record through the
 * gym-scoped business layer and fills every label from it. It reuses the reservation's barcode GIF
 * from disk or creates it on first view, and it also asks a second barcode component to convert
 * the id. The theme and logo both depend on the session object stored under "Empleado".
 */
using Solnotra.NorriVo.AppCode;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using barcodescsharp;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Cliente_ReservaConfirmacion : System.Web.UI.Page
    {        
        /// <summary>
        /// Exposes the master page as its concrete Empleado type by casting base.Master.
        /// </summary>
        public Solnotra.NorriVo.master_pages.Empleado Master
        {
            get { return (Solnotra.NorriVo.master_pages.Empleado)base.Master; }
        }
        /// <summary>
        /// The theme has to be chosen here because ASP.NET only accepts Page.Theme changes during
        /// PreInit. Without a session, the default theme stays.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession oSession = new ObjSession();
            //Session del Empleado
            oSession = (ObjSession)Session["Empleado"];
            //Asignando Estilo
            if (oSession != null)
                this.Theme = oSession.Seleccionar_Tema();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            //Validando Si Hay Sesion
            if (!RegistrarSesion.ValidarSiHaySesion())
                return;

            if (Session["Empleado"] == null)
            {
            }
            else
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)Session["Empleado"];
                Image_Gimnasio.ImageUrl = "~/images/Gimnasios/" + oSession.URLImagen;
            }
            if (Request.QueryString["IdReserva"] != null)
            {
                // Int32.Parse throws FormatException on a non-numeric IdReserva, so a bad query
                // string fails the request.
                int idReserva = Int32.Parse(Request.QueryString["IdReserva"]);
                CargarRecibo(idReserva);
            }
        }
        protected void CargarRecibo(int idReserva)
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)Session["Empleado"];
            // The business layer is scoped to the session's gym code, so receipts are looked up
            // within that gym.
            ReservasBll reservasBll = new ReservasBll(oSession.cdgimnasio);

            vw_DatosRecibo datosRecibo = new vw_DatosRecibo();

            datosRecibo = reservasBll.GetDatosRecibo(idReserva);
            // When no record matches the id, the method ends and no barcode is produced.
            if (datosRecibo != null)
            {
                Label_Clase.Text =datosRecibo.nombre;
                Label_Nombre.Text = datosRecibo.cli_nombres.ToString() + " " + datosRecibo.cli_primer_apellido.ToString() + " " + datosRecibo.cli_segundo_apellido.ToString();
                // Hour, minute and second are not zero-padded, so 9:05:00 shows as "9:5:0".
                Label_FechaInicio.Text = datosRecibo.fecha_clase.ToString("dd/MM/yyyy") + " " + datosRecibo.hora.Hour + ":" + datosRecibo.hora.Minute + ":" + datosRecibo.hora.Second;
                Label_FechaFinalizacion.Text = datosRecibo.fecha_clase.ToString("dd/MM/yyyy") + " " + datosRecibo.hora_fin.Hour + ":" + datosRecibo.hora_fin.Minute + ":" + datosRecibo.hora_fin.Second;
                Label_profesor.Text = datosRecibo.profesor;
                Label_DiasDisponibles.Text = datosRecibo.dias_disponibles_plan.ToString();
                Label_FechaMaximaCancelacion.Text = datosRecibo.fecha_maxima_cancelacion.ToString();
                Label_Intensidad.Text = datosRecibo.intensidad;
                Label_Plan.Text = datosRecibo.descripcion_plan;
                Label_TipoPlan.Text = datosRecibo.tipo_plan;
                Label_Vigencia.Text = datosRecibo.fecha_vigencia_plan.ToString();
                // Demands full file access to the site root before the barcode image is written. A
                // failed demand throws SecurityException.
                System.Security.Permissions.FileIOPermission writePermission = new System.Security.Permissions.FileIOPermission(System.Security.Permissions.FileIOPermissionAccess.AllAccess, Server.MapPath("~"));
                writePermission.Demand();               
                // Pads the id to twelve digits, e.g. 42 becomes "000000000042". This text is the
                // barcode content and also the file name.
                string idReservaFormat = String.Format("{0:000000000000}", idReserva);
                if (datosRecibo.ubi_reserva == null) Label_Ubicacion.Text = "Sin asignar";
                else Label_Ubicacion.Text = datosRecibo.ubi_reserva.ToString();

                // A barcode GIF is created once per reservation and reused on later views of the
                // same id.
                if (System.IO.File.Exists(Server.MapPath("~/") + "images\\CodigosBarras\\" + idReservaFormat.ToString() + ".gif"))
                    Image_CodigoBarras.ImageUrl = "~/images/CodigosBarras/" + idReservaFormat.ToString() + ".gif";
                else
                {
                    Barcode barcode = new Barcode();
                    // The padded id is wrapped in asterisks before it is encoded.
                    System.Drawing.Bitmap bmp = barcode.CrearCodigoBarras("*" + idReservaFormat.ToString() + "*");
                    bmp.Save(Server.MapPath("~/images/CodigosBarras/" + idReservaFormat.ToString() + ".gif"), System.Drawing.Imaging.ImageFormat.Gif);
                    Image_CodigoBarras.ImageUrl = "~/images/CodigosBarras/" + idReservaFormat.ToString() + ".gif";
                    bmp.Dispose();
                }

                // The mega figures are filled only for gyms with GimMegas set. For example, 50
                // megas held at booking minus 12 used shows 38 available.
                if (oSession.GimMegas)
                {
                    Lable_MegasUtilizados.Text = datosRecibo.megas_utilizadas.ToString();
                    Label_MegasDisponibles.Text = (Convert.ToString(int.Parse(datosRecibo.megas_vigentes_al_reservar.ToString()) - int.Parse(datosRecibo.megas_utilizadas.ToString())));
                }
                    // Always shows dashes, whatever the GimMegas setting.
                    Label_UltimaReserva.Text = "---";
                Label_FechaActual.Text = DateTime.Now.ToString();

                barcodes codigo_bar = new barcodes();
                try
                {
                    // A failed conversion only shows an error message. The receipt still renders.
                    codigo_bar.convertir_cod(idReservaFormat); 
                }
                catch (Exception)
                {
                    Funciones funciones = new Funciones();

                    lblMensaje.Text = funciones.Mostrar_Mensaje("Error al intentar convertir clase a codigo de barras", 2);
                }
                // imgCod points at the fixed bc.png path even when the conversion above failed.
                imgCod.ImageUrl = "~/barcodes/bc.png";

            }
        }
    }
}
