/*
 * Cancels one of the client's class reservations, identified by the cdreserva query-string value.
 * On the first load, CargarDatos reads the reservation and, when the gym uses megas, shows how
 * many of them will be returned, based on the class's cancellation percentage. The Finalizar
 * button requires an observation, then calls ReservasBll.CancelarReserva with the amount read back
 * from Label_Megas_Retornar, and then emails the client a summary. The cdreserva and cdplusu
 * fields belong to one request only, so the click handler reloads them from the query string and
 * from the reservation record.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Net.Mail;


namespace Solnotra.NorriVo.Cliente
{
    public partial class Cliente_CancelacionReserva : System.Web.UI.Page
    {
        /// <summary>
        /// These are plain instance fields backing cdreserva and cdplusu, so every postback starts
        /// them at zero.
        /// </summary>
        int icdreserva;
        int icdplusu;

        /// <summary>
        /// Gives typed access to the Cliente master page's members without a cast at each use.
        /// </summary>
        public Solnotra.NorriVo.master_pages.Cliente Master
        {
            get { return (Solnotra.NorriVo.master_pages.Cliente)base.Master; }
        }
        public int cdreserva
        {
            get { return icdreserva; }
            set { icdreserva = value; }
        }
        public int cdplusu
        {
            get { return icdplusu; }
            set { icdplusu = value; }
        }
        protected void Page_PreInit(object sender, EventArgs e)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            this.Theme = objSession.Seleccionar_Tema();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession _objSession = new global::NorriVo.Core.Session.ObjSession();

                if (Session["Cliente"] == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Default.aspx"), false);
                    return;
                }
                _objSession = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];

                // The query string is read only on the first request. Without cdreserva, the page
                // keeps 0 and loads no data.
                if (!IsPostBack)
                {
                    _objSession = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
                    btn_Finalizar.Visible = true;
                    if (Request.QueryString["cdreserva"] != null)
                    {
                        // int.Parse throws on text that is not a number, and the catch shows that
                        // message.
                        cdreserva = int.Parse(Request.QueryString["cdreserva"]);
                        CargarDatos();
                    }
                    else
                        cdreserva = 0;
                }
            }
            catch (Exception ex)
            {
                Funciones objFunciones = new Funciones();
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        protected void btn_Finalizar_Click(object sender, EventArgs e)
        {
            Funciones objFunciones = new Funciones();
            try
            {
                global::NorriVo.Core.Session.ObjSession _objSession = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];

                if (Request.QueryString["cdreserva"] != null)
                {
                    // Read again here because the value set during the first load does not survive
                    // to this postback. With no query-string value, cdreserva stays 0.
                    cdreserva = int.Parse(Request.QueryString["cdreserva"]);
                }

                global::NorriVo.Core.DAL.gim_reservas regReservaOri = new global::NorriVo.Core.DAL.gim_reservas();
                global::NorriVo.Core.BLL.ReservasBll ctrReservasBll = new global::NorriVo.Core.BLL.ReservasBll();
                regReservaOri = ctrReservasBll.GetById(cdreserva);

                // An empty observation shows the ul_error block and returns before any
                // cancellation is attempted.
                if (string.IsNullOrEmpty(TextBoxObservaciones.Text))
                {
                    ul_error.Visible = true;
                    return;
                }

                //buscar la reserva para traer su plan cdplusu
                if (regReservaOri != null)
                {
                    // Reading .Value throws if the reservation has no cdplusu, and that exception
                    // ends up in lblMensaje.
                    cdplusu = regReservaOri.cdplusu.Value;
                }

                int iMegasRetornar;
                // The amount comes from the label that CargarDatos filled on the first load, and
                // the label's text is kept through ViewState. When the gym does not use megas the
                // label stays empty and 0 is passed.
                if (Label_Megas_Retornar.Text.Trim() == "")
                    iMegasRetornar = 0;
                else
                    iMegasRetornar = Convert.ToInt32(Label_Megas_Retornar.Text.Trim());

                int iRetornaReserva = ctrReservasBll.CancelarReserva(cdreserva, TextBoxObservaciones.Text.Trim(),
                    iMegasRetornar, cdplusu, _objSession.GimMegas, _objSession.cdgimnasio, 
                    _objSession.IdentificacionUsuario, _objSession.IdSucursal, regReservaOri.tipo_Corte_Fact);
                // CancelarReserva returns 0 when the cancellation is refused, and that result is
                // reported as the cancellation deadline having passed.
                if (iRetornaReserva == 0) throw new Exception("Lo sentimos su reserva no puede ser cancelada ya ha pasado la fecha maxima de cancelación");

                //ENVIO DE CORREOS
                this.EnvioCorreoReserva();

                lblMensaje.Text = objFunciones.Mostrar_Mensaje("Cancelación éxitosa, sus puntos han sido restablecidos", 1);
                // Hiding the button stops the same reservation from being submitted again from
                // this page.
                btn_Finalizar.Visible = false;
            }
            catch (Exception Ex)
            {
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(Ex.Message, 2);
            }
        }

        /// <summary>
        /// Reloads the reservation and its class, finds the client by identification and gym, and
        /// sends the HTML summary through the gym's mail sender. If the reservation, class or
        /// client is missing, the email is skipped without any message.
        /// </summary>
        protected void EnvioCorreoReserva()
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession _objSession = new global::NorriVo.Core.Session.ObjSession();
                global::NorriVo.Core.BLL.ReservasBll ctrReservasBll = new global::NorriVo.Core.BLL.ReservasBll();
                global::NorriVo.Core.DAL.gim_reservas regReservaOri = new global::NorriVo.Core.DAL.gim_reservas();
                regReservaOri = ctrReservasBll.GetById(cdreserva);
                if (regReservaOri != null)
                {
                    global::NorriVo.Core.BLL.ClasesBll prClasesBll = new global::NorriVo.Core.BLL.ClasesBll();
                    global::NorriVo.Core.DAL.gim_clases regClase = new global::NorriVo.Core.DAL.gim_clases();
                    global::NorriVo.Core.BLL.ClientesBll ctrClientesBll = new global::NorriVo.Core.BLL.ClientesBll();
                    
                    regClase = prClasesBll.GetClaseById(regReservaOri.cdclase);
                    if (regClase != null)
                    {
                        global::NorriVo.Core.BLL.UsuariosBll ctrUsuariosBll = new global::NorriVo.Core.BLL.UsuariosBll();
                        global::NorriVo.Core.DAL.gim_clientes regCliente = new global::NorriVo.Core.DAL.gim_clientes();
                        regCliente = ctrClientesBll.GetClienteByIdentificacionYGym(_objSession.IdentificacionUsuario, _objSession.cdgimnasio);
                        if (regCliente != null)
                        {
                            EnvioMail objMail = new EnvioMail();
                            string strMensaje = "Cordial saludo, <br/> <br/> Ha realizado la cancelación de la clase: <b>" + regClase.nombre + "</b><br/> <b>Fecha: </b> " + regReservaOri.fecha_clase.ToString() + "<br/><b>Comentario:</b><div style='border:1px solid black;text-align:center;' >" +TextBoxObservaciones.Text + "</div>  <br/> Se le han retornado " + Label_Megas_Retornar.Text + " los puntos a su plan";
                            objMail.Enviar_Correo_Desde_Gimnasio(regCliente.cdgimnasio, regCliente.cli_mail, _objSession.NombreGimnasio + " - ¡Cancelación de reserva! ", strMensaje);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Funciones objFunciones = new Funciones();
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Fills the megas panel only when GimMegas is true. Otherwise Label_Megas_Retornar stays
        /// empty, which makes a later cancellation return 0.
        /// </summary>
        private void CargarDatos()
        {
            global::NorriVo.Core.BLL.ReservasBll ctrReservasBll = new global::NorriVo.Core.BLL.ReservasBll();
            global::NorriVo.Core.DAL.gim_reservas regReserva = new global::NorriVo.Core.DAL.gim_reservas();
            regReserva = ctrReservasBll.GetById(cdreserva);

            global::NorriVo.Core.Session.ObjSession _objSession = new global::NorriVo.Core.Session.ObjSession();

            if (regReserva != null)
            {
                if (_objSession.GimMegas == true)
                {
                    cdplusu = regReserva.cdplusu.Value;
                    div_megas.Visible = true;
                    Int32 megas_utilizadas = regReserva.megas_utilizadas;
                    Int32 toatl_cancelacion = 0;
                    Int32 megas_retornar = 0;
                    Label_Valor_megasreserva.Text = regReserva.megas_utilizadas.ToString();

                    global::NorriVo.Core.BLL.ClasesBll prClasesBll = new global::NorriVo.Core.BLL.ClasesBll();
                    global::NorriVo.Core.DAL.gim_clases regClase = new global::NorriVo.Core.DAL.gim_clases();
                    regClase = prClasesBll.GetClaseById(regReserva.cdclase);
                    // Reading .Value throws if the class has no cancellation percentage. Because
                    // CargarDatos has no catch of its own, that exception goes to Page_Load's
                    // handler.
                    toatl_cancelacion = regClase.porcentaje_cancelacion.Value;

                    Label_Porcentaje_Cancelacion.Text = " " + toatl_cancelacion + "%   ";

                    // Integer division truncates the result. For example, 15 megas at 30% gives
                    // 450 / 100 = 4, not 4.5.
                    megas_retornar = (megas_utilizadas * toatl_cancelacion) / 100;
                    Label_Megas_Retornar.Text = megas_retornar + "";
                }
            }
        }
    }
}
