/*
 * Lists the session client's reservations and routes the cancel and ticket actions. On the first
 * GET, Page_Load calls the Selecting handler itself and binds the grid to the result. The handler
 * copies each row from GetMisReservas, puts in a replacement teacher's name when one exists, and
 * switches grid columns 7 and 8 by the gym's points mode. RowDataBound hides the cancel button on
 * rows that can no longer be cancelled. Both cancel handlers check the deadline and the state
 * again before redirecting to CancelacionReserva.aspx with the reservation id.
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
    public class Cliente_Mis_Reservas_MisReservas : System.Web.UI.Page
    {
        protected Label lblMensaje;
        protected GridView GridView_Reservas;
        protected LinqDataSource LinqDataSource_MisReservas;

        Solnotra.NorriVo.AppCode.Funciones funciones = new Solnotra.NorriVo.AppCode.Funciones();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Cliente"] == null)
            {
                // No return is needed here because the binding is in the else-if branch.
                Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), false);
            }
            else if (!IsPostBack)
            {
                // Mono's LinqDataSource never raises Selecting: the grid takes the member's own list that Selecting hands.
                LinqDataSourceSelectEventArgs args = new LinqDataSourceSelectEventArgs(null, null, null, null, null, null);
                LinqDataSource_MisReservas_Selecting(LinqDataSource_MisReservas, args);
                // Result is the list the handler built; if the handler failed before setting it,
                // Result is still null and the grid binds no rows.
                GridView_Reservas.DataSource = args.Result;
                GridView_Reservas.DataBind();
            }
        }

        /// <summary>
        /// Builds the grid's list and sets which points or tickets column is visible. Any exception
        /// is swallowed, which leaves e.Result unset.
        /// </summary>
        protected void LinqDataSource_MisReservas_Selecting(object sender, LinqDataSourceSelectEventArgs e)
        {
            try
            {
                ObjSession _objSession = new ObjSession();
                _objSession = (ObjSession)Session["Cliente"];
                ReservasBll bllReserva = new ReservasBll(_objSession.cdgimnasio);
                List<vw_ListaMisReservas> listaMisReservas = new List<vw_ListaMisReservas>();
                listaMisReservas = bllReserva.GetMisReservas(_objSession.IdentificacionUsuario, _objSession.cdgimnasio);
                List<vw_ListaMisReservas> shownList = new List<vw_ListaMisReservas>();
                if (listaMisReservas != null)
                {
                    foreach (var miReserva in listaMisReservas)
                    {
                        // Each row is rebuilt as a new object, so emp_nombre can be overwritten
                        // without touching the objects GetMisReservas returned.
                        vw_ListaMisReservas _modelo = new vw_ListaMisReservas();
                        _modelo.cdgimnasio = miReserva.cdgimnasio;
                        _modelo.cdreserva = miReserva.cdreserva;
                        _modelo.cdsucursal = miReserva.cdsucursal;
                        _modelo.cli_nombres = miReserva.cli_nombres;
                        _modelo.cli_primer_apellido = miReserva.cli_primer_apellido;
                        _modelo.cli_segundo_apellido = miReserva.cli_segundo_apellido;
                        _modelo.emp_nombre = miReserva.emp_nombre;
                        _modelo.emp_primer_apellido = miReserva.emp_primer_apellido;
                        _modelo.emp_segundo_apellido = miReserva.emp_segundo_apellido;
                        _modelo.estado = miReserva.estado;
                        _modelo.estadoImpreso = miReserva.estadoImpreso;
                        _modelo.fecha_clase = miReserva.fecha_clase;
                        _modelo.IdentificacionCliente = miReserva.IdentificacionCliente;
                        _modelo.intensidad = miReserva.intensidad;
                        _modelo.megas_utilizadas = miReserva.megas_utilizadas;
                        _modelo.nombre = miReserva.nombre;
                        _modelo.suc_strNombre = miReserva.suc_strNombre;
                        _modelo.tiq_utilizados = miReserva.tiq_utilizados;
                        _modelo.ubi_reserva = miReserva.ubi_reserva;
                        _modelo.url_imagen = miReserva.url_imagen;

                        gim_reservas mreservas = new gim_reservas();
                        ReservasBll rebll = new ReservasBll(_objSession.cdgimnasio);
                        // One extra lookup per row, needed for the class, schedule and date that
                        // the replacement lookup takes.
                        mreservas = rebll.GetById(miReserva.cdreserva);
                        if (mreservas != null)
                        {

                            ReemplazoClaseBll blReemplazoClase = new ReemplazoClaseBll(_objSession.cdgimnasio);
                            string nombreEmpleadoReal = string.Empty;
                            nombreEmpleadoReal = blReemplazoClase.GetReplacementTeacher(_objSession.cdgimnasio, Convert.ToInt32(mreservas.cdclase), Convert.ToInt32(mreservas.cdhorario_clase), Convert.ToDateTime(mreservas.fecha_clase));
                            // An empty result keeps the scheduled teacher's name.
                            if (!string.IsNullOrEmpty(nombreEmpleadoReal))
                            {
                                _modelo.emp_nombre = nombreEmpleadoReal;
                            }
                            
                        }

                        shownList.Add(_modelo);
                    }
                }
                e.Result = shownList;
                // Points gyms show column 7 and hide column 8, and other gyms get the reverse; the
                // indexes depend on the column order in the grid markup.
                if (_objSession.GimMegas )
                {
                    GridView_Reservas.Columns[8].Visible = false;

                    GridView_Reservas.Columns[7].Visible = true;

                }
                else
                {
                    GridView_Reservas.Columns[8].Visible = true;
                    GridView_Reservas.Columns[7].Visible = false;
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// CommandArgument carries the reservation id. The deadline must be strictly later than now
        /// and the state not "Anulada" before the redirect; every other case throws a message shown
        /// in lblMensaje.
        /// </summary>
        protected void LinkButton_Borrar_Click(object sender, EventArgs e)
        {
            try
            {
                LinkButton botpn = (LinkButton)sender;
                int cdReserva = int.Parse(botpn.CommandArgument);
                gim_reservas modeloReserva = new gim_reservas();
                // Unlike the session-based calls, this ReservasBll is built without a gym id.
                ReservasBll bllReserva = new ReservasBll();
                modeloReserva = bllReserva.GetById(cdReserva);

                if (modeloReserva != null)
                {
                    if (modeloReserva.fecha_maxima_cancelacion > DateTime.Now)
                    {
                        if (modeloReserva.estado == "Anulada")
                            throw new Exception("Esta reserva ya se encuentra cancelada");
                        Response.Redirect(this.ResolveUrl("CancelacionReserva.aspx?id=" + Request["id"] + "&cdreserva=" + modeloReserva.cdreserva), false);
                    }
                    else
                        throw new Exception("No puede cancelar esta reserva debido a que la fecha maxima de cancelación ya ha caducado");
                }
                else
                    throw new Exception("Lo sentimos no pudimos procesar la solicitud");

            }
            catch (Exception ex)
            {
                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, Solnotra.NorriVo.AppCode.Funciones.TIPO_MENSAJE.ERROR);
            }
        }

        /// <summary>
        /// Same checks and redirect as LinkButton_Borrar_Click, for the btnAnularReserva button.
        /// </summary>
        protected void btnAnularReserva_Click(object sender, EventArgs e)
        {
            try
            {
                LinkButton botpn = (LinkButton)sender;
                int cdReserva = int.Parse(botpn.CommandArgument);
                gim_reservas modeloReserva = new gim_reservas();
                ReservasBll bllReserva = new ReservasBll();
                modeloReserva = bllReserva.GetById(cdReserva);

                if (modeloReserva != null)
                {
                    if (modeloReserva.fecha_maxima_cancelacion > DateTime.Now)
                    {
                        if (modeloReserva.estado=="Anulada")
                        throw new Exception("Esta reserva ya se encuentra cancelada");
                        Response.Redirect(this.ResolveUrl("CancelacionReserva.aspx?id=" + Request["id"] + "&cdreserva=" + modeloReserva.cdreserva), false);
                    }
                    else
                        throw new Exception("No puede cancelar esta reserva debido a que la fecha maxima de cancelación ya ha caducado");
                }
                else
                    throw new Exception("Lo sentimos no pudimos procesar la solicitud");

            }
            catch (Exception ex)
            {
                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, Solnotra.NorriVo.AppCode.Funciones.TIPO_MENSAJE.ERROR);
            }
        }

        /// <summary>
        /// Runs for each data row and fetches that row's reservation to decide whether its cancel
        /// button is shown.
        /// </summary>
        protected void GridView_Reservas_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                GridViewRow row = e.Row;
                LinkButton btnAnularReserva = (LinkButton)e.Row.FindControl("btnAnularReserva");
                int cdReserva = int.Parse(btnAnularReserva.CommandArgument);
             
               
                gim_reservas modeloReserva = new gim_reservas();
                ReservasBll bllReserva = new ReservasBll();
                modeloReserva = bllReserva.GetById(cdReserva);

                DateTime fechaActual = DateTime.Now;

                if (btnAnularReserva != null)
                {
                        // Cell 6 holds the state text. The button is hidden for "Anulada" or
                        // "Asistio", or for "Activa" once the deadline is at or before now; for
                        // example, an Activa row whose deadline passed a minute ago loses it. Any
                        // other state keeps it visible.
                        if ((row.Cells[6].Text == "Anulada" || row.Cells[6].Text == "Asistio") || ((modeloReserva.fecha_maxima_cancelacion <= fechaActual) && row.Cells[6].Text == "Activa"))
                        {
                            btnAnularReserva.Visible = false;
                        }

                        else
                            btnAnularReserva.Visible = true;
                }

            }
        }

        /// <summary>
        /// Redirects to the ticket page with the row's reservation id as IdReserva.
        /// </summary>
        protected void btnVerTiquete_Click(object sender, EventArgs e)
        {
            try
            {
                LinkButton botpn = (LinkButton)sender;
                int cdReserva = int.Parse(botpn.CommandArgument);
                Response.Redirect(this.ResolveUrl("ReservaConfirmacion.aspx?id=" + Request["id"] + "&IdReserva=" + cdReserva.ToString()), false);

            }
            catch (Exception ex)
            {
                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, Solnotra.NorriVo.AppCode.Funciones.TIPO_MENSAJE.ERROR);
            }
        }

    }
}
