/*
 * Shows the signed-in client's reservations in a grid and sends cancellation and ticket requests
 * on to other pages. Page_Load turns away visitors with no "Cliente" session, then on first load
 * calls the Selecting handler itself and binds the list it returns. Selecting reads the session's
 * user and gym to fetch the reservations and picks which of two alternate columns to show. Both
 * cancel handlers apply the same checks, report any failure as an exception message in lblMensaje,
 * and redirect only when every check passes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Cliente
{
    public partial class Cliente_MisReservas : System.Web.UI.Page
    {
        /// <summary>
        /// Hides the base Master with a typed cast, so the page must run under master_pages.Cliente
        /// or the getter throws.
        /// </summary>
        public master_pages.Cliente Master
        {
            get { return (master_pages.Cliente)base.Master; }
        }

        #region "LOAD"

        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            // The theme is set in PreInit because ASP.NET rejects a Theme change once this stage
            // has passed.
            Theme = objSession.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Cliente"] == null)
            {
                // endResponse is true, so the request stops here and nothing below runs for a
                // visitor without a session.
                Response.Redirect(ResolveUrl("~/Default.aspx"), true);
            }
            else if (!IsPostBack)
            {
                // Mono's LinqDataSource never raises Selecting: the grid takes the member's own list that Selecting hands.
                LinqDataSourceSelectEventArgs args = new LinqDataSourceSelectEventArgs(null, null, null, null, null, null);
                // The handler ignores sender and reads only the session, so passing the data
                // source is enough.
                LinqDataSource_MisReservas_Selecting(LinqDataSource_MisReservas, args);
                GridView_Reservas.DataSource = args.Result;
                GridView_Reservas.DataBind();
            }
        }
        protected void LinqDataSource_MisReservas_Selecting(object sender, LinqDataSourceSelectEventArgs e)
        {
            ObjSession session = new ObjSession();
            // Relies on Session["Cliente"] holding an ObjSession; the new instance created above
            // is discarded.
            session = (ObjSession)Session["Cliente"];
            ReservasBll objReservasBll = new ReservasBll();
            e.Result = objReservasBll.GetMisReservas(session.IdentificacionUsuario, session.cdgimnasio);
            // Columns 7 and 8 are alternates, and exactly one is visible: GimMegas true shows 7
            // and hides 8. These indexes follow the grid's column order, so they shift if columns
            // are added or moved.
            if(session.GimMegas == true){
                GridView_Reservas.Columns[8].Visible = false;
                GridView_Reservas.Columns[7].Visible = true;
            }
            else{
                GridView_Reservas.Columns[8].Visible = true;
                GridView_Reservas.Columns[7].Visible = false;
            }
        }

        #endregion

        #region "BORRARY"

        protected void LinkButton_Borrar_Click(object sender, EventArgs e)
        {
            try
            {
                LinkButton linkButton = (LinkButton)sender;
                // A non-numeric CommandArgument makes int.Parse throw, and the catch below shows
                // that as the message.
                int cdreserva = int.Parse(linkButton.CommandArgument);
                gim_reservas objreserva = new gim_reservas();
                ReservasBll objReservabll = new ReservasBll();
                objreserva = objReservabll.GetById(cdreserva);
                if (objreserva != null)
                {
                    // The deadline must be strictly later than now: with a deadline of 10:00 and a
                    // time of exactly 10:00, the expired message is shown.
                    if (objreserva.fecha_maxima_cancelacion > DateTime.Now)
                    {
                        if (objreserva.estado == "Anulada")
                            throw new Exception("Esta reserva ya se encuentra cancelada");

                        // endResponse is false, so the redirect throws nothing inside the try that
                        // the catch would turn into an error message.
                        Response.Redirect(ResolveUrl("CancelacionReserva.aspx?cdreserva=" + objreserva.cdreserva),false);
                    }
                    else
                        throw new Exception("No puede cancelar esta reserva debido a que la fecha maxima de cancelación ya ha caducado");
                }
                else
                    throw new Exception("Lo sentimos no pudimos procesar la solicitud");

            }
            catch (Exception ex)
            {
                Funciones funciones = new Funciones();
                // Every failure above, including a parse error or a missing reservation, ends up
                // as text in lblMensaje.
                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        #endregion

        #region "ANULAR"

        /// <summary>
        /// Repeats LinkButton_Borrar_Click's checks for the grid's image button.
        /// </summary>
        protected void btnAnularReserva_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                ImageButton imageButton = (ImageButton)sender;
                int cdreserva = int.Parse(imageButton.CommandArgument);
                gim_reservas objreserva = new gim_reservas();
                ReservasBll objReservabll = new ReservasBll();
                objreserva = objReservabll.GetById(cdreserva);
                if (objreserva != null)
                {
                    if (objreserva.fecha_maxima_cancelacion > DateTime.Now)
                    {
                        if (objreserva.estado == "Anulada")
                            throw new Exception("Esta reserva ya se encuentra cancelada");

                        Response.Redirect(ResolveUrl("CancelacionReserva.aspx?cdreserva=" + objreserva.cdreserva), false);
                    }
                    else
                        throw new Exception("No puede cancelar esta reserva debido a que la fecha maxima de cancelación ya ha caducado");
                }
                else
                    throw new Exception("Lo sentimos no pudimos procesar la solicitud");

            }
            catch (Exception ex)
            {
                Funciones funciones = new Funciones();
                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        #endregion

        protected void GridView_Reservas_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                GridViewRow row = e.Row;
                ImageButton btnAnular = (ImageButton)e.Row.FindControl("btnAnularReserva");
                if (btnAnular != null)
                {
                    // Cell 6 holds the reservation state as text; the match is exact, so only
                    // "Anulada" and "Asistio" hide the button.
                    if(row.Cells[6].Text == "Anulada" || row.Cells[6].Text == "Asistio")
                        btnAnular.Visible = false;
                    else
                        btnAnular.Visible = true;
                }
            }
        }

        protected void btnVerTiquete_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                ImageButton imageButton = (ImageButton)sender;
                int cdreserva = int.Parse(imageButton.CommandArgument);
                // The id goes straight into the query string, with no lookup or state check like
                // the cancel handlers make.
                Response.Redirect(ResolveUrl("ReservaConfirmacion.aspx?IdReserva=" + cdreserva), false);
            }
            catch (Exception ex)
            {
                Funciones funciones = new Funciones();
                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }
    }
}
