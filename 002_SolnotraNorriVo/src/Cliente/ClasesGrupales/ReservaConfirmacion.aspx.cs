/*
 * Shows a logged-in client the receipt for a group-class reservation. Page_Load sends anyone
 * without a "Cliente" session to the login page. Otherwise it parses IdReserva and loads the
 * reservation for the session's gym. The receipt is filled only when the reservation's gym and
 * client identification both match the session. CargarRecibo reads the receipt view through
 * ReservasBll, fills the labels and shows a barcode image named after the reservation id padded to
 * twelve digits. Both receipt methods read the session again without checking it, so they rely on
 * Page_Load's check having passed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System.Net.Mail;
using NorriVo.Core.Helpers;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.IO;
using barcodescsharp;
namespace Solnotra.NorriVo.Cliente.ClasesGrupales
{
    public partial class Cliente_ClasesGrupales_ReservaConfirmacion : System.Web.UI.Page
    {
        #region Eventos
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ObjSession sesion = new ObjSession();

                if (Session["Cliente"] == null)
                {
                    // Passing false does not end the response here, so the return that follows is
                    // what stops the rest of Page_Load from running; the incoming "id" value is
                    // forwarded to the login page.
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), false);
                    return;
                }

                sesion = (ObjSession)Session["Cliente"];

                if (Request.QueryString["IdReserva"] != null)
                {
                    // A non-numeric IdReserva makes int.Parse throw; the catch below swallows it
                    // and the page renders with no receipt data.
                    int idReserva = int.Parse(Request.QueryString["IdReserva"]);
                    gim_reservas reserva = new ReservasBll(sesion.cdgimnasio).GetById(idReserva);
                    // Example: a reservation from another gym, or one booked under another
                    // identification, fails this check, and no labels are filled.
                    if (reserva != null && reserva.cdgimnasio == sesion.cdgimnasio && reserva.IdentificacionCliente == sesion.IdentificacionUsuario)
                        CargarRecibo(idReserva);
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region Metodos

        /// <summary>
        /// Variant of CargarRecibo that writes a JPEG barcode on every call, overwriting any
        /// earlier file, and has no file-permission demand and no error message for convertir_cod.
        /// </summary>
        protected void CargarRecibo1(int idReserva)
        {

            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)Session["Cliente"];

            ReservasBll reservaBLL = new ReservasBll(sesion.cdgimnasio);
            vw_DatosRecibo infoRecibo = new vw_DatosRecibo();
            infoRecibo = reservaBLL.GetDatosRecibo(idReserva);

            if (infoRecibo != null)
            {
                Label_Clase.Text = infoRecibo.nombre;
                // The time parts are plain integers with no padding, so a start of 09:05:00 is
                // shown as "9:5:0".
                Label_FechaInicio.Text = infoRecibo.fecha_clase.ToString("dd/MM/yyyy") + " " + infoRecibo.hora.Hour + ":" + infoRecibo.hora.Minute + ":" + infoRecibo.hora.Second;
                Label_Nombre.Text = infoRecibo.cli_nombres.ToString() + " " + infoRecibo.cli_primer_apellido.ToString() + " " + infoRecibo.cli_segundo_apellido.ToString();
                Label_FechaFinalizacion.Text = infoRecibo.fecha_clase.ToString("dd/MM/yyyy") + " " + infoRecibo.hora_fin.Hour + ":" + infoRecibo.hora_fin.Minute + ":" + infoRecibo.hora_fin.Second;
                Label_profesor.Text = infoRecibo.profesor;
                Label_DiasDisponibles.Text = infoRecibo.dias_disponibles_plan.ToString();
                Label_FechaMaximaCancelacion.Text = infoRecibo.fecha_maxima_cancelacion.ToString();
                Label_Intensidad.Text = infoRecibo.intensidad;
                Label_Plan.Text = infoRecibo.descripcion_plan;
                Label_TipoPlan.Text = infoRecibo.tipo_plan;
                Label_Vigencia.Text = infoRecibo.fecha_vigencia_plan.ToString();

                // Pads the id to twelve digits, for example 345 becomes "000000000345"; this
                // string is used both as the barcode content and as the image file name.
                string Formato = string.Format("{0:000000000000}", idReserva);


                if (infoRecibo.ubi_reserva == null)
                {
                    Label_Ubicacion.Text = "Sin asignar";
                }
                else
                {
                    Label_Ubicacion.Text = infoRecibo.ubi_reserva.ToString();
                }


                Barcode bc = new Barcode();
                // The asterisks are added only to the encoded value; the saved file name uses the
                // bare twelve digits.
                Bitmap codBar = bc.CrearCodigoBarras("*" + Formato.ToString() + "*");
                codBar.Save(Server.MapPath("~/") + "/images/CodigosBarras/" + Formato + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

                Image_CodigoBarras.ImageUrl = "~/images/CodigosBarras/" + Formato + ".jpg";
                if (sesion.GimMegas)
                {
                    Lable_MegasUtilizados.Text = infoRecibo.megas_utilizadas.ToString();
                    // Available megas are the amount held at booking minus the amount used, for
                    // example 20 and 5 give 15; int.Parse throws if either value is not a whole
                    // number.
                    Label_MegasDisponibles.Text = Convert.ToString(int.Parse(infoRecibo.megas_vigentes_al_reservar.ToString()) - int.Parse(infoRecibo.megas_utilizadas.ToString()));
                }
                else
                {

                }




                Label_UltimaReserva.Text = "---";
                Label_FechaActual.Text = DateTime.Now.ToString();
                // Replaces the "---" placeholder; an exception here propagates to Page_Load's
                // catch and leaves the placeholder in place.
                Label_UltimaReserva.Text = reservaBLL.UltimaReservaR(idReserva).ToString();
                Label_FechaActual.Text = DateTime.Now.ToString();
                barcodes f = new barcodes();
                f.convertir_cod(Formato);
                // This URL is a fixed name not tied to the reservation, so every request points at
                // the same file.
                imgCod.ImageUrl = "~/images/CodigosBarras/bc.png";


            }
        }


        /// <summary>
        /// Fills the receipt for one reservation and reuses a GIF barcode on disk when one already
        /// exists for that id.
        /// </summary>
        protected void CargarRecibo(int idReserva)
        {

            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)Session["Cliente"];

            ReservasBll reservaBLL = new ReservasBll(sesion.cdgimnasio);
            vw_DatosRecibo infoRecibo = new vw_DatosRecibo();
            infoRecibo = reservaBLL.GetDatosRecibo(idReserva);

            if (infoRecibo != null)
            {
                Label_Clase.Text = infoRecibo.nombre;
                Label_Nombre.Text = infoRecibo.cli_nombres.ToString() + " " + infoRecibo.cli_primer_apellido.ToString() + " " + infoRecibo.cli_segundo_apellido.ToString();
                Label_FechaInicio.Text = infoRecibo.fecha_clase.ToString("dd/MM/yyyy") + " " + infoRecibo.hora.Hour + ":" + infoRecibo.hora.Minute + ":" + infoRecibo.hora.Second;
                Label_FechaFinalizacion.Text = infoRecibo.fecha_clase.ToString("dd/MM/yyyy") + " " + infoRecibo.hora_fin.Hour + ":" + infoRecibo.hora_fin.Minute + ":" + infoRecibo.hora_fin.Second;
                Label_profesor.Text = infoRecibo.profesor;
                Label_DiasDisponibles.Text = infoRecibo.dias_disponibles_plan.ToString();
                Label_FechaMaximaCancelacion.Text = infoRecibo.fecha_maxima_cancelacion.ToString();
                Label_Intensidad.Text = infoRecibo.intensidad;
                Label_Plan.Text = infoRecibo.descripcion_plan;
                Label_TipoPlan.Text = infoRecibo.tipo_plan;
                Label_Vigencia.Text = infoRecibo.fecha_vigencia_plan.ToString();


                //Para crear las imagenes de los codigos de barras
                FileIOPermission f = new FileIOPermission(FileIOPermissionAccess.AllAccess, Server.MapPath("~"));
                // Throws a SecurityException when the code lacks full file access to the
                // application root; Page_Load's catch absorbs it, and only the labels set above
                // remain filled.
                f.Demand();

                string Formato = string.Format("{0:000000000000}", idReserva);

                {
                    if (infoRecibo.ubi_reserva == null)
                        Label_Ubicacion.Text = "Sin asignar";
                    else
                        Label_Ubicacion.Text = infoRecibo.ubi_reserva.ToString();
                }


                // Funcion que valida existencia del archivo
                if (System.IO.File.Exists(Server.MapPath("~/") + "images\\CodigosBarras\\" + Formato.ToString() + ".gif"))

                    Image_CodigoBarras.ImageUrl = "~/images/CodigosBarras/" + Formato.ToString() + ".gif";

                else
                {
                    Barcode bc = new Barcode();
                    Bitmap codBar = bc.CrearCodigoBarras("*" + Formato.ToString() + "*");
                    codBar.Save(Server.MapPath("~/images/CodigosBarras/" + Formato.ToString() + ".gif"), System.Drawing.Imaging.ImageFormat.Gif);

                    Image_CodigoBarras.ImageUrl = "~/images/CodigosBarras/" + Formato.ToString() + ".gif";
                    // Releases the bitmap's GDI resources once it has been saved to disk.
                    codBar.Dispose();
                }

                if (sesion.GimMegas)
                {
                    Lable_MegasUtilizados.Text = infoRecibo.megas_utilizadas.ToString();
                    // Same calculation as in CargarRecibo1: megas held at booking minus megas
                    // used.
                    Label_MegasDisponibles.Text = Convert.ToString(int.Parse(infoRecibo.megas_vigentes_al_reservar.ToString()) - int.Parse(infoRecibo.megas_utilizadas.ToString()));
                }

                Label_UltimaReserva.Text = "---";
                Label_FechaActual.Text = DateTime.Now.ToString();
                barcodes f1 = new barcodes();
                // Overwrites the "---" placeholder set two lines up.
                Label_UltimaReserva.Text = reservaBLL.UltimaReservaR(idReserva).ToString();
                Label_FechaActual.Text = DateTime.Now.ToString();

                try
                {
                    // A failure here only shows a stop message; the remaining steps still run.
                    f1.convertir_cod(Formato);
                }
                catch (Exception )
                {
                    Funciones Funciones = new Funciones();
                    lblMensaje.Text = Funciones.Mostrar_Mensaje("Error al intentar convertir clase a codigo de barras", Funciones.TipoMensaje.Stop);
                }


                // This points at a different folder from the bc.png path used in CargarRecibo1.
                imgCod.ImageUrl = "~/barcodes/bc.png";



            }
        }
        #endregion
    }
}
