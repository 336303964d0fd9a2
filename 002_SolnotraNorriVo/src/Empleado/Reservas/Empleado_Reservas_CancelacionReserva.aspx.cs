/*
 * Cancels one reservation from the employee area. Page_Load reads the reservation code from the
 * query string into the session-backed cdreserva2, so the finish postback acts on the same code.
 * On first load, CargarDatos shows the megas figures, but only for gyms with the GimMegas flag.
 * btn_Finalizar_Click requires an observation and cancels through ReservasBll. On success it
 * emails the client and hides the button.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Reservas_CancelacionReserva : System.Web.UI.Page
    {

        #region Eventos de la página

        /// <summary>
        /// The theme comes from Seleccionar_Tema. The master page is set only in the fallback path,
        /// when that call throws.
        /// </summary>
        protected void Page_PreInit(Object sender, EventArgs e)
        {
            global::NorriVo.Core.Session.ObjSession objsession = new global::NorriVo.Core.Session.ObjSession();
            global::NorriVo.Core.Session.ObjSession session = new global::NorriVo.Core.Session.ObjSession();
            try
            {
                // Any exception here falls through to the session theme stored in TemaSession.
                Theme = objsession.Seleccionar_Tema();
            }
            catch (Exception)
            {
                Theme = session.TemaSession;
                MasterPageFile = "~/master pages/Empleado.master";
            }
        }

        /// <summary>
        /// cdreserva, permite mantener la variable cdreserva siempre disponible
        /// por medio de la sesión
        /// </summary>
        public static int cdreserva2
        {
            set { HttpContext.Current.Session["cdreserva2"] = value; }
            // The value lives in the user's session, so it is shared by every page of that
            // session, not across users. A missing entry reads as 0.
            get { return int.Parse((HttpContext.Current.Session["cdreserva2"] ?? 0).ToString()); }
        }

        /// <summary>
        /// This is set only inside CargarDatos. It is a plain page property, so it does not survive
        /// to the next postback.
        /// </summary>
        public int cdplusu { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                lblMensaje.Text = "prueba";
                Empleado_Reservas_CancelacionReserva.cdreserva2 = 0;

                // With no valid employee session the page stops here before touching any
                // reservation data.
                if (!RegistrarSesion.ValidarSiHaySesion())
                    return;
                btn_Finalizar.Visible = true;

                // Page_Load runs before the click handler on every request, so cdreserva2 always
                // reflects the current query string. A missing code becomes 0, and a non-numeric
                // one makes Convert throw into the catch below.
                if (Request.QueryString["cdreserva"] != null)
                {

                    cdreserva2 = System.Convert.ToInt32(Request.QueryString["cdreserva"] == null ? "0" : Request.QueryString["cdreserva"]);
                }
                else
                    cdreserva2 = 0;

                // Only the first request fills the labels. On postback btn_Finalizar_Click reads
                // Label_Megas_Retornar back, so that text must persist from this load.
                if (!IsPostBack)
                {

                    CargarDatos(cdreserva2);
                }
            }
            catch (Exception ex)
            {
                // The error text is shown both in the observation box and in the message label.
                TextBoxObservaciones.Text = ex.Message;
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Looks up the reservation and, for GimMegas gyms, shows the megas used, the class's
        /// cancellation percentage and the megas to return. A null reservation leaves the block
        /// hidden.
        /// </summary>
        private void CargarDatos(int cdreserva)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession User = new global::NorriVo.Core.Session.ObjSession();
                User = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
                ReservasBll blRreservas = new ReservasBll();
                gim_reservas objDatoReserva = new gim_reservas();
                objDatoReserva = blRreservas.GetById(cdreserva);
                if (objDatoReserva != null)
                {
                    if (User.GimMegas)
                    {

                        cdplusu = (int)objDatoReserva.cdplusu;
                        div_megas.Visible = true;
                        int _megausadas = objDatoReserva.megas_utilizadas;
                        int porcentaje = 0;
                        int _megasretornar = 0;
                        Label_Valor_megasreserva.Text = objDatoReserva.megas_utilizadas.ToString();
                        ClasesBll objclasesbll = new ClasesBll();
                        gim_clases objclases = new gim_clases();
                        objclases = objclasesbll.GetClaseById(objDatoReserva.cdclase);
                        porcentaje = (int)objclases.porcentaje_cancelacion;
                        Label_Porcentaje_Cancelacion.Text = " " + porcentaje + "%   ";
                        // Integer division truncates. For example, 10 megas at 50% gives 5, and 7
                        // megas at 50% gives 350 / 100 = 3.
                        _megasretornar = (_megausadas * porcentaje) / 100;
                        Label_Megas_Retornar.Text = _megasretornar + "";
                    }
                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);

            }



        }

        #endregion


        /// <summary>
        ///  funciones: contiene una lista de funciones generales para la web
        /// </summary>
        Funciones fun = new Funciones();
        /// <summary>
        /// Cancels the reservation whose code was stored in session by Page_Load on this same
        /// request.
        /// </summary>
        protected void btn_Finalizar_Click(object sender, EventArgs e)
        {

            try
            {
                //Variables session
                global::NorriVo.Core.Session.ObjSession User = new global::NorriVo.Core.Session.ObjSession();
                User = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

                // Throwing sends the validation message through the same catch that shows every
                // other error.
                if (string.IsNullOrEmpty(TextBoxObservaciones.Text)) throw new Exception("El campo observación de cancelación es obligatorio");

                ReservasBll objreservabll = new ReservasBll();

                Int32 asistencias_retornar = 0;

                // An empty label, as when the megas block was never shown, leaves the value at 0.
                if (Label_Megas_Retornar.Text.Trim() != "")
                    asistencias_retornar = Int32.Parse(Label_Megas_Retornar.Text.Trim());

                bool Creservars = objreservabll.cancelarReservaV2(cdreserva2, User.cdgimnasio, TextBoxObservaciones.Text);

                // A false result shows no message and keeps the button visible.
                if (Creservars == true)
                {
                    // The email step catches its own errors. Any message it sets is replaced by
                    // the success message below.
                    EnvioCorreoReserva(cdreserva2);
                    btn_Finalizar.Visible = false;
                    lblMensaje.Text = fun.Mostrar_Mensaje("Cancelación éxitosa, los puntos o tiquetes del usuario han sido restablecidos", 1);
                }

            }
            catch (Exception ex)
            {
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);

            }





        }







        /// <summary>
        /// Looks up the reservation, then its class, then the client by identification within the
        /// employee's gym. A null at any step ends the method without sending.
        /// </summary>
        protected void EnvioCorreoReserva(Int32 cdreserva)
        {
            try
            {
                //Variables session
                global::NorriVo.Core.Session.ObjSession User = new global::NorriVo.Core.Session.ObjSession();
                User = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
                ReservasBll blLreservas = new ReservasBll();
                gim_reservas drdetalle = new gim_reservas();
                drdetalle = blLreservas.GetById(cdreserva);

                if (drdetalle != null)
                {
                    ClasesBll blLclases = new ClasesBll();
                    gim_clases dr = new gim_clases();
                    dr = blLclases.GetClaseById(drdetalle.cdclase);

                    if (dr != null)
                    {
                        UsuariosBll blLusuarios = new UsuariosBll();

                        gim_clientes drcliente = new gim_clientes();
                        ClientesBll blLclientes = new ClientesBll();
                        drcliente = blLclientes.GetClienteByIdentificacionYGym(drdetalle.IdentificacionCliente, User.cdgimnasio);

                        if (drcliente != null)
                        {
                            EnvioMail envioCorreo = new EnvioMail();
                            // The class name and the observation are HTML-encoded because they are
                            // placed inside the HTML body. The date uses the default ToString
                            // format of the current culture.
                            string mensajeCorreo = "Cordial saludo, <br/> " +
                              "<br/> Ha realizado la cancelación de la clase: <b>"
                               + HttpUtility.HtmlEncode(dr.nombre) + "</b>" +
                              "<br/> <b>Fecha: </b> "
                              + drdetalle.fecha_clase.ToString() +




            "<br/><b>Comentario:</b><div style='border:1px solid black;text-align:center;' >" + HttpUtility.HtmlEncode(TextBoxObservaciones.Text) + "</div> " +

            " <br/> Se le han retornado los puntos o tiquetes a su plan";





                            // The subject is prefixed with the gym name from the employee session.
                            envioCorreo.Enviar_Correo_Desde_NorriVo(drcliente.cli_mail, User.NombreGimnasio + " - ¡Cancelación de reserva!", mensajeCorreo);
                        }
                    }

                   
                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = fun.Mostrar_Mensaje("Error enviando correo " + ex.Message, 2);
            }
        }
    }
}
