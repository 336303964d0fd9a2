/*
 * Shows a client's reservation receipt. Page_Load requires a client session, reads the reservation
 * id from the query string and fills the receipt only when the reservation's gym code and client
 * identification match that session. CargarRecibo copies fields from the reservation receipt view
 * into labels and renders the zero-padded id as a barcode image under images/CodigosBarras,
 * reusing an existing GIF when one is already there. It also fills the megas labels when the gym
 * flag is set. The page theme is applied in PreInit, before Page_Load runs. CargarRecibo1 is a
 * variant loader that writes a JPEG on every call.
 */
using System;
using barcodescsharp;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System.Drawing;

namespace Solnotra.NorriVo.Cliente
{
    public partial class ReservaConfirmacion : System.Web.UI.Page
    {
        /// <summary>
        /// Typed view of the page's master page, so its members can be used without a cast at each
        /// use; the cast throws if the page runs under a different master type.
        /// </summary>
        public new master_pages.Cliente Master
        {
            get { return (master_pages.Cliente)base.Master; }
        }

        /// <summary>
        /// ASP.NET only lets Theme be assigned up to PreInit and raises an error if it is changed
        /// later, so the theme chosen by the session object is applied here.
        /// </summary>
        protected void Page_PreInit(Object sender, EventArgs e)
        {
            global::NorriVo.Core.Session.ObjSession session = new global::NorriVo.Core.Session.ObjSession();
            Theme = session.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["Cliente"] == null)
                {
                    // With endResponse false the redirect does not abort the thread, so the return
                    // that follows is what stops the rest of the handler from running.
                    Response.Redirect(this.ResolveUrl("~/Default.aspx"), false);
                    return;
                }

                global::NorriVo.Core.Session.ObjSession session = new global::NorriVo.Core.Session.ObjSession();
                session = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
                Image_Gimnasio.ImageUrl = "~/images/Gimnasios/" + session.URLImagen;

                if (Request.QueryString["IdReserva"]!=null)
                {
                    // A non-numeric IdReserva makes int.Parse throw; the exception lands in the
                    // catch below and the receipt labels stay empty.
                    int idReserva = int.Parse(Request.QueryString["IdReserva"]);
                    gim_reservas reserva = new ReservasBll().GetById(idReserva);
                    // The receipt is filled only when the reservation exists and both its gym code
                    // and client identification equal the session's; any other id leaves the page
                    // blank.
                    if (reserva != null && reserva.cdgimnasio == session.cdgimnasio && reserva.IdentificacionCliente == session.IdentificacionUsuario)
                        CargarRecibo(idReserva);
                }
            }
            catch (Exception ex)
            {

            }
        }

        protected void CargarRecibo1(int idReserva)
        {
            ReservasBll reservasBLL = new ReservasBll();
            vw_DatosRecibo _Recibo = new vw_DatosRecibo();
            _Recibo = reservasBLL.GetDatosRecibo(idReserva);
            if (_Recibo != null)
            {
                Label_Clase.Text = _Recibo.nombre;
                // Hour, minute and second are not padded, so a start of 9:05:00 appears as 9:5:0
                // after the date.
                Label_FechaInicio.Text = _Recibo.fecha_clase.ToString("dd/MM/yyyy") + " " + _Recibo.hora.Hour + ":" + _Recibo.hora.Minute + ":" + _Recibo.hora.Second;
                Label_Nombre.Text = _Recibo.cli_nombres.ToString() + " " + _Recibo.cli_primer_apellido.ToString() + " " + _Recibo.cli_segundo_apellido.ToString();
                Label_FechaFinalizacion.Text = _Recibo.fecha_clase.ToString("dd/MM/yyyy") + " " + _Recibo.hora_fin.Hour + ":" + _Recibo.hora_fin.Minute + ":" + _Recibo.hora_fin.Second;
                Label_profesor.Text = _Recibo.profesor;
                Label_DiasDisponibles.Text = _Recibo.dias_disponibles_plan.ToString();
                Label_FechaMaximaCancelacion.Text = _Recibo.fecha_maxima_cancelacion.ToString();
                Label_Intensidad.Text = _Recibo.intensidad;
                Label_Plan.Text = _Recibo.descripcion_plan;
                Label_TipoPlan.Text = _Recibo.tipo_plan;
                Label_Vigencia.Text = _Recibo.fecha_vigencia_plan.ToString();
                // Pads the id to twelve digits, so 42 becomes "000000000042"; this string is both
                // the barcode content and the image file name.
                string str = String.Format("{0:000000000000}", idReserva);
                

                if (_Recibo.ubi_reserva == null)
                {
                    Label_Ubicacion.Text = "Sin asignar";
                }
                else
                {
                    Label_Ubicacion.Text = _Recibo.ubi_reserva.ToString();
                }
                //crear barra codigo
                Barcode codbarr = new Barcode();
                // The padded id is wrapped in asterisks before the barcode bitmap is drawn, so 42
                // is encoded as "*000000000042*".
                Bitmap codigo = codbarr.CrearCodigoBarras("*" + str + "*");
                codigo.Save(Server.MapPath("~/") + "/images/CodigosBarras/" + str + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                Image_CodigoBarras.ImageUrl = "~/images/CodigosBarras/" + str + ".jpg";

                global::NorriVo.Core.Session.ObjSession Session1 = new global::NorriVo.Core.Session.ObjSession();

                // The megas flag is read from a newly constructed ObjSession, not from the object
                // stored in Session["Cliente"].
                if (Session1.GimMegas)
                {
                    Lable_MegasUtilizados.Text = _Recibo.megas_utilizadas.ToString();
                    // Available megas are the megas held when the reservation was made minus those
                    // used; for example, 10 and 3 give "7".
                    Label_MegasDisponibles.Text = Convert.ToString(int.Parse(_Recibo.megas_vigentes_al_reservar.ToString()) - int.Parse(_Recibo.megas_utilizadas.ToString()));
                }
                else
                {
                    // When the gym has no megas, these three labels are hidden instead of being
                    // filled.
                    Label13.Visible = false;
                    Label14.Visible = false;
                    Label15.Visible = false;
                }


                Label_UltimaReserva.Text = "---";
                Label_FechaActual.Text = DateTime.Now.ToString();

                barcodescsharp.barcodes converData = new barcodescsharp.barcodes();
                converData.convertir_cod(str);
                imgCod.ImageUrl = "~/images/CodigosBarras/bc.png";
            }



        }

        protected void CargarRecibo(int idReserva)
        {
            ReservasBll reservasBLL = new ReservasBll();
            vw_DatosRecibo _Recibo = new vw_DatosRecibo();
            _Recibo = reservasBLL.GetDatosRecibo(idReserva);
            if (_Recibo != null)
            {
                Label_Clase.Text = _Recibo.nombre;
                
                Label_Nombre.Text = _Recibo.cli_nombres.ToString() + " " + _Recibo.cli_primer_apellido.ToString() + " " + _Recibo.cli_segundo_apellido.ToString();
                Label_FechaInicio.Text = _Recibo.fecha_clase.ToString("dd/MM/yyyy") + " " + _Recibo.hora.Hour + ":" + _Recibo.hora.Minute + ":" + _Recibo.hora.Second;
                Label_FechaFinalizacion.Text = _Recibo.fecha_clase.ToString("dd/MM/yyyy") + " " + _Recibo.hora_fin.Hour + ":" + _Recibo.hora_fin.Minute + ":" + _Recibo.hora_fin.Second;
                Label_profesor.Text = _Recibo.profesor;
                Label_DiasDisponibles.Text = _Recibo.dias_disponibles_plan.ToString();
                Label_FechaMaximaCancelacion.Text = _Recibo.fecha_maxima_cancelacion.ToString();
                Label_Intensidad.Text = _Recibo.intensidad;
                Label_Plan.Text = _Recibo.descripcion_plan;
                Label_TipoPlan.Text = _Recibo.tipo_plan;
                Label_Vigencia.Text = _Recibo.fecha_vigencia_plan.ToString();

                // Demand requires full file access to the application root before any barcode
                // image is written, and throws a SecurityException otherwise, which ends the
                // receipt load.
                System.Security.Permissions.FileIOPermission f = new System.Security.Permissions.FileIOPermission(System.Security.Permissions.FileIOPermissionAccess.AllAccess, Server.MapPath("~"));
                f.Demand();
                string str = String.Format("{0:000000000000}", idReserva);

                if (_Recibo.ubi_reserva == null)
                    Label_Ubicacion.Text = "Sin asignar";
                else
                    Label_Ubicacion.Text = _Recibo.ubi_reserva.ToString();

                // A GIF saved earlier for the same padded id is reused. Only when none exists is a
                // bitmap drawn, saved and disposed, so each id is generated once.
                if (System.IO.File.Exists(Server.MapPath("~/") + "images\\CodigosBarras\\" + str.ToString() + ".gif"))
                    Image_CodigoBarras.ImageUrl = "~/images/CodigosBarras/" + str.ToString() + ".gif";
                else
                {
                    //crear barra codigo
                    Barcode codbarr = new Barcode();
                    Bitmap codigo = codbarr.CrearCodigoBarras("*" + str.ToString() + "*");
                    codigo.Save(Server.MapPath("~/images/CodigosBarras/" + str.ToString() + ".gif"), System.Drawing.Imaging.ImageFormat.Gif);
                    Image_CodigoBarras.ImageUrl = "~/images/CodigosBarras/" + str.ToString() + ".gif";
                    codigo.Dispose();
                }

                global::NorriVo.Core.Session.ObjSession Session1 = new global::NorriVo.Core.Session.ObjSession();

                if (Session1.GimMegas)
                {
                    Lable_MegasUtilizados.Text = _Recibo.megas_utilizadas.ToString();
                    Label_MegasDisponibles.Text = Convert.ToString(int.Parse(_Recibo.megas_vigentes_al_reservar.ToString()) - int.Parse(_Recibo.megas_utilizadas.ToString()));
                }


                Label_UltimaReserva.Text = "---";
                Label_FechaActual.Text = DateTime.Now.ToString();

                barcodescsharp.barcodes converData = new barcodescsharp.barcodes();
                // If convertir_cod fails, the error message is shown in lblMensaje while the
                // labels filled above keep their values.
                try
                {
                    converData.convertir_cod(str);
                }
                catch (Exception ex)
                {
                    Solnotra.NorriVo.AppCode.Funciones fun = new AppCode.Funciones();
                    lblMensaje.Text = fun.Mostrar_Mensaje("Error al intentar convertir clase a codigo de barras", 2);
                }

                // imgCod is pointed at this path whether or not the conversion above succeeded.
                imgCod.ImageUrl = "~/barcodes/bc.png";
            }



        }
    }
}
