/*
 * Lets a signed-in client cancel one of their group-class reservations. On the first GET it reads
 * the reservation id from the query string and checks that the reservation belongs to the session
 * client. When the gym works with points (GimMegas), it also shows the points spent, the class's
 * cancellation percentage and the points to give back. On the Finalizar postback it reads the id
 * again, requires an observation, repeats the ownership check and takes the points to return from
 * the label filled on first load. It then calls ReservasBll.CancelarReserva, where a result of 0
 * means the cancellation deadline has passed, and after success it emails the client and hides the
 * button. Any exception ends as an error message in lblMensaje.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Cliente.ClasesGrupales
{
    public class Cliente_ClasesGrupales_CancelacionReserva : System.Web.UI.Page
    {
        protected Label lblMensaje;
        protected HtmlGenericControl mostrarMulta;
        protected Label Label_Valor_megasreserva;
        protected Label Label_Porcentaje_Cancelacion;
        protected Label Label_Megas_Retornar;
        protected Literal Literal_Mensaje;
        protected HtmlGenericControl div_megas;
        protected HtmlGenericControl ul_error;
        protected TextBox TextBoxObservaciones;
        protected LinkButton btn_Finalizar;

        /// <summary>
        /// Reservation id and plan id for the current request only; page fields are rebuilt on
        /// every request, so both are refilled from the query string or from the reservation each
        /// time.
        /// </summary>
        int icdreserva = 0, icdplusu = 0;
        Solnotra.NorriVo.AppCode.Funciones funciones = new Solnotra.NorriVo.AppCode.Funciones();
        public int cdreserva
        {
            get
            {
                return icdreserva;
            }
            set
            {
                icdreserva = value;
            }
        }

        public int cdplusu
        {
            get
            {
                return icdplusu;
            }
            set
            {
                icdplusu = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ObjSession _objSession = new ObjSession();
                if (Session["Cliente"] == null)
                {
                    // Redirect with false does not end the request, so the return is what stops
                    // the rest of Page_Load when there is no "Cliente" session.
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), false);
                    return;
                }
                _objSession = (ObjSession)Session["Cliente"];
                // Data is loaded only on the first GET; on postback the labels keep the values set
                // here, and btn_Finalizar_Click reads Label_Megas_Retornar from them.
                if (!IsPostBack)
                {
                    _objSession = (ObjSession)Session["Cliente"];
                    btn_Finalizar.Visible = true;


                    if (Request.QueryString["cdreserva"] != null)
                    {
                        // int.Parse throws on a non-numeric id; the catch below turns that into an
                        // error message instead of a failed page.
                        cdreserva = int.Parse(Request.QueryString["cdreserva"]);
                        CargarDatos();
                    }
                    else
                        cdreserva = 0;

                }

            }
            catch (Exception ex)
            {
                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, Solnotra.NorriVo.AppCode.Funciones.TIPO_MENSAJE.ERROR);
            }
        }
        /// <summary>
        /// Order matters here: session check, reload of the reservation, required observation,
        /// ownership check, the points to return, the cancel call, and only then the email and the
        /// success message.
        /// </summary>
        protected void btn_Finalizar_Click(object sender, EventArgs e)
        {
            try
            {
                ObjSession _objSession = new ObjSession();
                // Casting a missing session entry gives null rather than throwing, so the null
                // check below still catches an expired session.
                _objSession = (ObjSession)Session["Cliente"];
                if (Session["Cliente"] == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), false);
                    return;
                }
                _objSession = (ObjSession)Session["Cliente"];


                // cdreserva is not kept across postbacks, so it is read from the query string
                // again; if the parameter is absent it stays 0.
                if (Request.QueryString["cdreserva"] != null)
                {
                    cdreserva = int.Parse(Request.QueryString["cdreserva"]);
                }

                int multasRetornables;
                gim_reservas modeloReserva = new gim_reservas();

                ReservasBll bllReserva = new ReservasBll(_objSession.cdgimnasio);
                modeloReserva = bllReserva.GetById(cdreserva);

                // An empty observation shows the ul_error block and returns before anything is
                // changed.
                if (string.IsNullOrEmpty(TextBoxObservaciones.Text))
                {
                    ul_error.Visible = true;
                    return;
                }

                // The reservation must exist and also appear in the session client's own
                // reservation list; otherwise the generic error is shown.
                if (modeloReserva == null || !EsReservaDelCliente(_objSession, cdreserva))
                    throw new Exception("Lo sentimos no pudimos procesar la solicitud");

                if (modeloReserva != null)
                {
                    // .Value throws when the reservation has no plan id, and the catch shows that
                    // as an error.
                    cdplusu = modeloReserva.cdplusu.Value;
                }

                // The label is blank when the points block was never filled, giving 0. For
                // example, 10 points at 50% shows 5, so 5 is sent to CancelarReserva.
                if (Label_Megas_Retornar.Text.Trim() == "")
                    multasRetornables = 0;
                else
                    multasRetornables = Convert.ToInt32(Label_Megas_Retornar.Text.Trim());

                bllReserva = new ReservasBll(_objSession.cdgimnasio);
                // Passes the trimmed observation, the points to return, the plan id, the gym's
                // points flag, the client identification, the branch and the reservation's
                // tipo_Corte_Fact; a return of 0 means the cancellation was refused.
                int consulta = bllReserva.CancelarReserva(cdreserva, TextBoxObservaciones.Text.Trim(), multasRetornables, cdplusu, _objSession.GimMegas, _objSession.cdgimnasio, _objSession.IdentificacionUsuario, _objSession.IdSucursal, modeloReserva.tipo_Corte_Fact);

                if (consulta == 0)
                    throw new Exception("Lo sentimos su reserva no puede ser cancelada ya ha pasado la fecha maxima de cancelación");

                // EnvioCorreoReserva catches its own errors and writes them to lblMensaje, but the
                // success text set next replaces any such message.
                EnvioCorreoReserva();

                lblMensaje.Text = funciones.Mostrar_Mensaje("Cancelación éxitosa, sus puntos han sido restablecidos", Solnotra.NorriVo.AppCode.Funciones.TIPO_MENSAJE.CORRECTO);
                btn_Finalizar.Visible = false;

                ul_error.Visible = false;

            }
            catch (Exception ex)
            {
                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, Solnotra.NorriVo.AppCode.Funciones.TIPO_MENSAJE.ERROR);
            }

        }

        /// <summary>
        /// Reloads the reservation, its class and the client record found by identification and
        /// gym, and sends mail only when all three are found. The body includes the class name, the
        /// class date, the observation text and the points-to-return label.
        /// </summary>
        protected void EnvioCorreoReserva()
        {
            try
            {
                ObjSession _objSession = new ObjSession();
                _objSession = (ObjSession)Session["Cliente"];
                ReservasBll bllReserva = new ReservasBll(_objSession.cdgimnasio);
                gim_reservas modeloReserva = new gim_reservas();
                modeloReserva = bllReserva.GetById(cdreserva);
                if (modeloReserva != null)
                {
                    ClasesBll bllClase = new ClasesBll(_objSession.cdgimnasio);
                    gim_clases modeloClase = new gim_clases();
                    ClientesBll bllClientes = new ClientesBll(_objSession.cdgimnasio);
                    modeloClase = bllClase.GetClaseById(modeloReserva.cdclase);
                    if (modeloClase != null)
                    {
                        UsuariosBll bllUsuarios = new UsuariosBll(_objSession.cdgimnasio);
                        gim_clientes modeloCliente = new gim_clientes();
                        modeloCliente = bllClientes.GetClienteByIdentificacionYGym(_objSession.IdentificacionUsuario, _objSession.cdgimnasio);

                        if (modeloCliente != null)
                        {
                            AppCode.EnvioMail correo = new AppCode.EnvioMail();
                            string mensaje = "Cordial saludo, <br/> <br/> Ha realizado la cancelación de la clase: <b>" + modeloClase.nombre + "</b><br/> <b>Fecha: </b> " + modeloReserva.fecha_clase.ToString() + "<br/><b>Comentario:</b><div style='border:1px solid black;text-align:center;' >" + TextBoxObservaciones.Text + "</div>  <br/> Se le han retornado " + Label_Megas_Retornar.Text + " los puntos a su plan";
                            correo.Enviar_Correo_Desde_Gimnasio(modeloCliente.cdgimnasio, modeloCliente.cli_mail, _objSession.NombreGimnasio + " - ¡Cancelación de reserva! ", mensaje);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, Solnotra.NorriVo.AppCode.Funciones.TIPO_MENSAJE.ERROR);
            }
        }
        /// <summary>
        /// Fills the points block for an owned reservation. It has no own try/catch, so a missing
        /// class or percentage throws up into Page_Load's handler.
        /// </summary>
        private void CargarDatos()
        {
            ObjSession _objSession = new ObjSession();
            _objSession = (ObjSession)Session["Cliente"];
            ReservasBll bllReserva = new ReservasBll(_objSession.cdgimnasio);
            //Load data.
            gim_reservas modeloReserva = new gim_reservas();
            modeloReserva = bllReserva.GetById(cdreserva);
            if (modeloReserva != null && EsReservaDelCliente(_objSession, cdreserva))
            {
                // Gyms that do not use points get the block hidden, and Label_Megas_Retornar then
                // stays empty.
                if (_objSession.GimMegas)
                {
                    mostrarMulta.Visible = true;
                    cdplusu = modeloReserva.cdplusu.Value;
                    div_megas.Visible = true;
                    int megas_reservas = modeloReserva.megas_utilizadas;
                    int porcentaje_cancelacion = 0;
                    int megas_retorno = 0;
                    Label_Valor_megasreserva.Text = modeloReserva.megas_utilizadas.ToString();
                    ClasesBll bllClase = new ClasesBll(_objSession.cdgimnasio);
                    gim_clases modeloClase = new gim_clases();
                    modeloClase = bllClase.GetClaseById(modeloReserva.cdclase);
                    // .Value throws if the class has no cancellation percentage.
                    porcentaje_cancelacion = modeloClase.porcentaje_cancelacion.Value;
                    Label_Porcentaje_Cancelacion.Text = " " + porcentaje_cancelacion + "%   ";
                    // Integer division truncates: 7 points at 50% gives 350 / 100 = 3.
                    megas_retorno = (megas_reservas * porcentaje_cancelacion) / 100;
                    Label_Megas_Retornar.Text = megas_retorno+"";
                }
                else
                {
                    mostrarMulta.Visible = false;
                }
            }
        }

        /// <summary>
        /// Ownership means that the id appears in GetMisReservas for the session's identification
        /// and gym; a null list counts as not owned.
        /// </summary>
        private bool EsReservaDelCliente(ObjSession objSession, int idReserva)
        {
            ReservasBll bllReserva = new ReservasBll(objSession.cdgimnasio);
            List<vw_ListaMisReservas> lista = bllReserva.GetMisReservas(objSession.IdentificacionUsuario, objSession.cdgimnasio);
            return lista != null && lista.Exists(r => r.cdreserva == idReserva);
        }
    }
}
