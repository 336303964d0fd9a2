/*
 * Lists a gym's reservations and clients for an employee and handles cancellation, ticket viewing
 * and starting a new booking. Page_Load binds both grids and their filter grids once, using the
 * gym code from the employee session object. The filter buttons then apply each filter grid
 * through Filtro to the matching SqlDataSource. Row buttons carry CommandArgument values that the
 * click handlers split and turn into redirects to the cancellation, ticket or booking pages. Bulk
 * cancellation cancels the checked rows one by one, colors each row by its outcome and sends one
 * grouped email per client.
 */
using Errores;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public class Empleado_Reservas : System.Web.UI.Page
    {
        protected Label lblMensaje;
        protected GridView grvFiltrosClientes;
        protected Button btn_FiltrarClientes;
        protected GridView grvClientes;
        protected SqlDataSource sds_Clientes;
        protected LinkButton LinkButton2;
        protected Image Image1;
        protected ImageButton btnCancelarReservas;
        protected Panel Panel1;
        protected ImageButton ibtnMinimizarPanel;
        protected CheckBox chk_Filtros;
        protected HtmlGenericControl div_filtros;
        protected GridView grvFiltros;
        protected Button btn_Filtrar;
        protected GridView grvReservas;
        protected SqlDataSource sds_Reservas;

        protected void Page_PreInit(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!RegistrarSesion.ValidarSiHaySesion())
                    return;

                ObjSession objEmpleado = new ObjSession();
                objEmpleado = (ObjSession)Session["Empleado"];


                if (!IsPostBack)
                {
                    // Binding only on first load keeps the grids and their checkbox selections in
                    // view state across postbacks.
                    cargarGrvReservas(objEmpleado.cdgimnasio);
                    cargarGrvClientes(objEmpleado.cdgimnasio);
                }

                // Prepare the PostBackEvent
                ClientScript.GetPostBackEventReference(this, string.Empty);
                // Manually do the Comparison and then call the method
                if (Request.Form[postEventSourceID] == "btn_FiltrarClientes_Click")
                {
                    btn_FiltrarClientes_Click(this, new EventArgs());
                }

            }
            catch (Exception ex)
            {
                dLogs objLogs = new dLogs();
                Funciones objFunciones = new Funciones();
                objLogs.EscribirError(ex);
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2); ;
            }
        }

        protected void chk_Filtros_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The filter area's visibility follows the checkbox. Unchecking it rebinds the
                // reservations grid through cargarGrvReservas, and the client grid is rebound
                // either way.
                div_filtros.Visible = chk_Filtros.Checked;

                ObjSession objEmpleado = new ObjSession();
                objEmpleado = (ObjSession)Session["Empleado"];
                if (!chk_Filtros.Checked)
                    cargarGrvReservas(objEmpleado.cdgimnasio);

                cargarGrvClientes(objEmpleado.cdgimnasio);

            }
            catch (Exception ex)
            {
                // Unlike the other handlers, errors here are only shown and are not logged.
                Funciones objFunciones = new Funciones();
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2); ;
            }
        }

        protected void btnCancelarReserva_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                ImageButton ibControl = (ImageButton)sender;
                // CommandArgument holds the reservation id first, followed by the class date that
                // GridView_Reservas_RowDataBound reads.
                string[] split = ibControl.CommandArgument.Split(new Char[] { ';' });
                int cdReserva = Convert.ToInt32(split[0].ToString());

                ObjSession objEmpleado = new ObjSession();
                objEmpleado = (ObjSession)Session["Empleado"];

                gim_reservas objReserva = new gim_reservas();
                ReservasBll objBllReserva = new ReservasBll(objEmpleado.cdgimnasio);
                // The reservation is loaded again so the deadline and status checks use stored
                // values rather than what the grid shows.
                objReserva = objBllReserva.GetById(cdReserva);

                if (objReserva != null)
                {
                    // Cancellation is allowed up to and including the stored deadline; a null
                    // result from GetById falls to the generic error message instead.
                    if (objReserva.fecha_maxima_cancelacion >= DateTime.Now) 
                    {
                        if (objReserva.estado == "Anulada")
                            throw new Exception("Esta reserva ya se encuentra cancelada");

                        // Passing false keeps the response from ending at once; the redirect goes
                        // out after the handler returns.
                        Response.Redirect(this.ResolveUrl("CancelacionReserva.aspx?cdreserva=" + objReserva.cdreserva), false);
                    }
                    else
                        throw new Exception("No puede cancelar esta reserva debido a que la fecha maxima de cancelación ya ha caducado");

                }
                else
                    throw new Exception("Lo sentimos no pudimos procesar la solicitud");

            }
            catch (Exception ex)
            {
                dLogs objLogs = new dLogs();
                Funciones objFunciones = new Funciones();
                objLogs.EscribirError(ex);
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2); ;
            }
        }

        protected void btnSeleccionar_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                ImageButton ibControl = (ImageButton)sender;
                // CommandArgument is read as identification;name;invoice;cdplusu in that order.
                string[] split = ibControl.CommandArgument.Split(new Char[] { ';' });
                string num_identificacion = split[0].ToString();

                string NombreCli = split[1].ToString();
                string num_factura = split[2].ToString();
                string cdplusu = split[3].ToString();
                // These four keys are what ReservarEmpleado's Page_Load reads: it needs
                // cli_identifi and cdplusu, and it parses cdplusu as an integer.
                Response.Redirect(this.ResolveUrl("ReservarEmpleado.aspx?cli_identifi=" +
                    num_identificacion + "&NombreCli="+ NombreCli + "&num_factura="+ num_factura + "&cdplusu=" + cdplusu ), false);

            }
            catch (Exception ex)
            {
                dLogs objLogs = new dLogs();
                Funciones objFunciones = new Funciones();
                objLogs.EscribirError(ex);
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2); ;
            }
        }

        protected void btnVerTiquete_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                ImageButton ibControl = (ImageButton)sender;
                // Here CommandArgument holds only the reservation id, not the semicolon list used
                // by the cancel button.
                int cdReserva = int.Parse(ibControl.CommandArgument);

                Response.Redirect(this.ResolveUrl("ReservaConfirmacion.aspx?IdReserva=" + cdReserva.ToString()), false);

            }
            catch (Exception ex)
            {
                dLogs objLogs = new dLogs();
                Funciones objFunciones = new Funciones();
                objLogs.EscribirError(ex);
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2); ;
            }
        }

        protected void GridView_Reservas_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                GridViewRow row = e.Row;
                ImageButton btnCancelarReserva = (ImageButton)e.Row.FindControl("btnCancelarReserva");
                ImageButton btnVerTiquete = (ImageButton)e.Row.FindControl("btnVerTiquete");

                string[] split = btnCancelarReserva.CommandArgument.Split(new Char[] { ';' });
                // The class date is the second CommandArgument part. The cell checks below depend
                // on column order: cell 5 holds a date and cell 7 the status.
                DateTime fecha_clase = Convert.ToDateTime(split[1].ToString());
                DateTime fechaHoy = DateTime.Now;

                if (btnCancelarReserva != null)
                {
                    // Both buttons are hidden when the status is Anulada or Asistio or the cell 5
                    // date has passed. Otherwise only the cancel button hides once the class date
                    // has passed. For example, an active row whose cell 5 date is tomorrow and
                    // whose class date was yesterday keeps the ticket button and loses the cancel
                    // button.
                    if (row.Cells[7].Text == "Anulada" || Convert.ToDateTime(row.Cells[5].Text) < fechaHoy || row.Cells[7].Text == "Asistio")
                    {
                        btnCancelarReserva.Visible = false;
                        btnVerTiquete.Visible = false;
                    }
                    else
                        if (fecha_clase < fechaHoy)
                        btnCancelarReserva.Visible = false;
                    else
                        btnCancelarReserva.Visible = true;
                }

            }
        }

        protected void ibtnCrearReserva_Click(object sender, EventArgs e)
        {
            lblMensaje.Text = string.Empty;
            // Clears any earlier message and opens the panel; ibtnMinimizarPanel_Click hides it
            // again.
            Panel1.Visible = true;
        }

        protected void ibtnMinimizarPanel_Click(object sender, ImageClickEventArgs e)
        {
            Panel1.Visible = false;
        }

        protected void btnCancelarReservas_Click(object sender, ImageClickEventArgs e)
        {
            dLogs objLogError = new dLogs();
            Funciones objFunc = new Funciones();
            ObjSession objEmpleado = new ObjSession();
            objEmpleado = (ObjSession)Session["Empleado"];

            try
            {
                // The two outcome lists keep row indices, not reservation ids, so the rows can be
                // colored after rebinding; ids of successful cancellations go separately to the
                // email step.
                List<int> listaKeysExitos = new List<int>();
                List<int> listaKeysErrores = new List<int>();
                List<int> reservasEnviarCorreo = new List<int>();
                bool existeSeleccion = false;
                for (int i = 0; i < grvReservas.Rows.Count; i++)
                {
                    CheckBox chk = (CheckBox)grvReservas.Rows[i].FindControl("ckSeleccione");
                    if (chk.Checked)
                    {

                        existeSeleccion = true;
                        ReservasBll objBllReservas = new ReservasBll();
                        // DataKeys is indexed in step with Rows, so i gives the key of the same
                        // row.
                        int cdreserva = Convert.ToInt32(grvReservas.DataKeys[i].Values["cdreserva"]);

                        string comentario = "Cancelada masivamente por empleado";
                        // A row counts as failed only when cancelarReservaV2 throws, and one
                        // failure does not stop the loop over the remaining checked rows.
                        try
                        {
                            //Cancela la reserva 
                            bool resultadoCancelacion = objBllReservas.cancelarReservaV2(cdreserva, objEmpleado.cdgimnasio, comentario);
                            listaKeysExitos.Add(i);
                            reservasEnviarCorreo.Add(cdreserva);
                        }
                        catch (Exception)
                        {
                            listaKeysErrores.Add(i);
                        }
                    }

                }
                //Muestra mensaje de la secuencia de cancelaciones

                if (!existeSeleccion)
                    throw new Exception("Debe seleccionar al menos una reserva para anular el tiquete");
                else
                {
                    // The message is chosen from the two counts. For example, three checked rows
                    // that all cancel give 3 successes and 0 errors, which shows the success
                    // message.
                    if (listaKeysExitos.Count > 0 && listaKeysErrores.Count == 0)
                        lblMensaje.Text = objFunc.Mostrar_Mensaje("Las reservas han sido canceladas con éxito", 1);
                    else if (listaKeysErrores.Count > 1 && listaKeysExitos.Count == 0)
                        lblMensaje.Text = objFunc.Mostrar_Mensaje("No fué posible realizar ninguna cancelación", 2);
                    else if (listaKeysExitos.Count < listaKeysErrores.Count && listaKeysExitos.Count > 0)
                        lblMensaje.Text = objFunc.Mostrar_Mensaje("No fué posible cancelar todas las reservas seleccionadas. Las reservas de color rojo no se pueden cancelar, las de color verde fueron éxitosas", 2);
                    else if (listaKeysExitos.Count < listaKeysErrores.Count && listaKeysExitos.Count == 0)
                        lblMensaje.Text = objFunc.Mostrar_Mensaje("La reservas seleccionadas no se pueden cancelar", 2);

                    // Rebinding shows the new statuses; the stored indices rely on the rows coming
                    // back in the same order.
                    grvReservas.DataBind();

                    for (int j = 0; j < listaKeysExitos.Count; j++)
                    {
                        // Colors are applied after DataBind because binding recreates the rows and
                        // would drop attributes set before it.
                        grvReservas.Rows[Convert.ToInt32(listaKeysExitos[j].ToString())].Attributes["style"] = "background-color: rgba(48,204,89,1)";
                    }

                    for (int k = 0; k < listaKeysErrores.Count; k++)
                    {
                        grvReservas.Rows[Convert.ToInt32(listaKeysErrores[k].ToString())].Attributes["style"] = "background-color: rgba(255,0,0,0.6)";
                    }

                    // Emails are sent only after the grid update, and only for reservations whose
                    // cancellation did not throw.
                    EnvioCorreoReserva(reservasEnviarCorreo);
                }
            }
            catch (Exception ex)
            {
                objLogError.EscribirError(ex);
                lblMensaje.Text = objFunc.Mostrar_Mensaje(ex.Message, 2);
            }

        }

        protected void ckEncabezadoResultados_ReservasSeleccionadas(object sender, EventArgs e)
        {
            dLogs objLogError = new dLogs();
            Funciones objFunc = new Funciones();
            ObjSession objEmpleado = new ObjSession();
            objEmpleado = (ObjSession)Session["Empleado"];
            try
            {
                this.lblMensaje.Text = string.Empty;
                // The header checkbox sets every row's checkbox to its own state. It also resets
                // every row to white, clearing the green and red marks left by a previous bulk
                // cancellation.
                CheckBox chkBxHeader = (grvReservas.HeaderRow.FindControl("ckEncabezado") as CheckBox);
                foreach (GridViewRow row in grvReservas.Rows)
                {
                    grvReservas.Rows[row.RowIndex].Attributes["style"] = "background-color: rgba(255,255,255,1)";
                    CheckBox chkBxRow = (row.FindControl("ckSeleccione") as CheckBox);
                    if (chkBxHeader.Checked)
                        chkBxRow.Checked = true;
                    else
                        chkBxRow.Checked = false;

                }
            }
            catch (Exception ex)
            {
                objLogError.EscribirError(ex);
                Session["strError"] = ex.Message;
                this.lblMensaje.Text = objFunc.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void ckSeleccione_CheckedChanged(object sender, EventArgs e)
        {
            dLogs objLogError = new dLogs();
            Funciones objFunc = new Funciones();
            ObjSession objEmpleado = new ObjSession();
            objEmpleado = (ObjSession)Session["Empleado"];
            try
            {
                this.lblMensaje.Text = string.Empty;
                CheckBox chkBoxSeleccione = (CheckBox)sender;
                // The checkbox sits in a table cell inside the grid row, so two Parent steps reach
                // the row.
                TableCell c = (TableCell)chkBoxSeleccione.Parent;
                GridViewRow r = (GridViewRow)c.Parent;
                grvReservas.SelectedIndex = r.RowIndex;
                // Selecting the row also clears its outcome color from a previous bulk
                // cancellation.
                grvReservas.Rows[grvReservas.SelectedIndex].Attributes["style"] = "background-color: rgba(255,255,255,1)";

            }
            catch (Exception ex)
            {
                objLogError.EscribirError(ex);
                this.lblMensaje.Text = objFunc.Mostrar_Mensaje( ex.Message, 2);
            }
        }

        protected void grvFiltros_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            Errores.dLogs objlog = new Errores.dLogs();
            Funciones objfunc = new Funciones();
            Filtro objFiltro = new Filtro();
            try
            {
                // Each bound filter row is handed to Filtro, which receives the event by reference
                // together with the filter grid.
                objFiltro.cargarOpcionesFiltros(ref e, grvFiltros);
            }
            catch (Exception ex)
            {
                objlog.EscribirError(ex);
                this.lblMensaje.Text = objfunc.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grvFiltrosClientes_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            Errores.dLogs objlog = new Errores.dLogs();
            Funciones objfunc = new Funciones();
            Filtro objFiltro = new Filtro();
            try
            {
                objFiltro.cargarOpcionesFiltros(ref e, grvFiltrosClientes);
            }
            catch (Exception ex)
            {
                objlog.EscribirError(ex);
                this.lblMensaje.Text = objfunc.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_Filtrar_Click(object sender, EventArgs e)
        {
            Errores.dLogs objlog = new Errores.dLogs();
            Funciones objfunc = new Funciones();
            Filtro objFiltro = new Filtro();
            try
            {
                // Applies the reservation filter grid to sds_Reservas; btn_FiltrarClientes_Click
                // does the same for the clients grid.
                objFiltro.filtrarDatos(sds_Reservas, grvFiltros);
            }
            catch (Exception ex)
            {
                objlog.EscribirError(ex);
                this.lblMensaje.Text = objfunc.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_FiltrarClientes_Click(object sender, EventArgs e)
        {
            Errores.dLogs objlog = new Errores.dLogs();
            Funciones objfunc = new Funciones();
            Filtro objFiltro = new Filtro();
            try
            {
                // Also reached from Page_Load when a script posts this handler's name as the event
                // target.
                objFiltro.filtrarDatos(sds_Clientes, grvFiltrosClientes);
            }
            catch (Exception ex)
            {
                objlog.EscribirError(ex);
                this.lblMensaje.Text = objfunc.Mostrar_Mensaje(ex.Message, 2);
            }
        }


        /// <summary>
        /// Builds one HTML summary for each cancelled reservation whose reservation, class and
        /// client can all be loaded, skipping the others silently. It then sends one email per
        /// distinct client address, combining all of that client's summaries.
        /// </summary>
        protected void EnvioCorreoReserva(List<int> cdreservas)
        {
            try
            {
                ObjSession objEmpleado = new ObjSession();
                objEmpleado = (ObjSession)Session["Empleado"];

                if (cdreservas.Count == 0)
                    return;

                ReservasBll objBllReservas = new ReservasBll(objEmpleado.cdgimnasio);
                List<correosCancelacionClase> correos = new List<correosCancelacionClase>();
                // correos and correosBase hold the same objects: correos drives the send loop,
                // while correosBase is emptied as each address is handled.
                List<correosCancelacionClase> correosBase = new List<correosCancelacionClase>();
                List<string> enviados = new List<string>();

                //Consulta la informacion de las reservas (se obtienen primeros correos por reserva)
                foreach (int r in cdreservas)
                {
                    gim_reservas objReserva = new gim_reservas();
                    objReserva = objBllReservas.GetById(r);
                    if (objReserva != null)
                    {
                        ClasesBll objBllClases = new ClasesBll(objEmpleado.cdgimnasio);
                        gim_clases objClase = new gim_clases();
                        objClase = objBllClases.GetClaseById(objReserva.cdclase);
                        if (objClase != null)
                        {
                            UsuariosBll objBllUsuarios = new UsuariosBll(objEmpleado.cdgimnasio);
                            gim_clientes objCliente = new gim_clientes();
                            ClientesBll objBllCliente = new ClientesBll(objEmpleado.cdgimnasio);
                            objCliente = objBllCliente.GetClienteByIdentificacionYGym(objReserva.IdentificacionCliente, objEmpleado.cdgimnasio);

                            if (objCliente != null)
                            {
                                correosCancelacionClase correo = new correosCancelacionClase();
                                correo.correoCliente = objCliente.cli_mail;
                                // The comment text matches the one passed to cancelarReservaV2 in
                                // btnCancelarReservas_Click.
                                correo.mensaje = "Ha realizado la cancelación de la clase: <b>" + objClase.nombre + "</b><br/> <b>Fecha: </b> " + objReserva.fecha_clase.ToString() + "<br/><b>Comentario:</b><div style='border:1px solid black;text-align:center;' >" + "Cancelada masivamente por empleado" + "</div>";
                                correos.Add(correo);
                                correosBase.Add(correo);
                            }
                        }
                    }
                }

                // Envio por correo electronicos

                Boolean existe = false;
                // Example: reservations A and B belong to client X and C to client Y. At i=0 both
                // X entries join one message and are removed from correosBase. At i=1 (B, also X)
                // nothing matches, so existe stays false and nothing is sent. At i=2 Y gets its
                // single entry.
                for (int i = 0; i < correos.Count; i++)
                {
                    string mensajeCorreo = string.Empty;
                    mensajeCorreo += "Cordial saludo, <br/> <br/>";
                    // Reset on each pass so a client whose entries were already sent is skipped.
                    existe = false;
                    //Busca todas las reservas igual al correo y las concatena en un solo correo
                    foreach (correosCancelacionClase lista in correosBase)
                    {
                        if (lista.correoCliente == correos[i].correoCliente)
                        {
                            existe = true;
                            mensajeCorreo += lista.mensaje + "<br/>";
                        }
                    }

                    //Envia el correo agrupado con la informacion de cancelacion
                    if (existe)
                    {
                        mensajeCorreo += "<br/> Se le han retornado los puntos o tiquetes a su plan";
                        EnvioMail objMail = new EnvioMail();
                        // Each client receives one email with a fixed subject, containing all of
                        // that client's cancellation summaries.
                        objMail.Enviar_Correo_Desde_NorriVo(correos[i].correoCliente, "NorriVo - Gimnasio Virtual - ¡Cancelación de reserva!", mensajeCorreo);
                    }

                    //Remueve los correos que ya envio
                    correosBase.RemoveAll(p=> p.correoCliente == correos[i].correoCliente);

                }

            }
            catch (Exception ex)
            {
                // Mail errors replace the bulk-cancellation message in lblMensaje and are not
                // logged; cancellations already made stay in place.
                Funciones objFunciones = new Funciones();
                lblMensaje.Text = objFunciones.Mostrar_Mensaje("Error enviando correo " + ex.Message, 2); ;
            }
        }


        /// <summary>
        /// Pairs a recipient address with one reservation's HTML fragment so messages can be
        /// grouped by client.
        /// </summary>
        public class correosCancelacionClase
        {
            public string correoCliente { get; set; }
            public string mensaje { get; set; }
        }

        private void cargarGrvReservas(int cdgimnasio)
        {
            try
            {
                Filtro objFiltro = new Filtro();
                // The gym code becomes the default value of the cdgimnasio select parameter before
                // binding, so the data source is queried for this gym.
                sds_Reservas.SelectParameters["cdgimnasio"].DefaultValue = cdgimnasio.ToString();
                grvReservas.DataBind();
                // The filter grid is built from the reservations grid and its data source, so it
                // is bound only after grvReservas.
                grvFiltros.DataSource = (objFiltro.llenarGrvFiltro(grvReservas, sds_Reservas));
                grvFiltros.DataBind();
            }
            catch (Exception ex)
            {
                Errores.dLogs objlog = new Errores.dLogs();
                objlog.EscribirError(ex);
                // Errors are logged here and rethrown, so the calling handler also shows the
                // message.
                throw ex;
            }
        }

        private void cargarGrvClientes(int cdgimnasio)
        {
            try
            {
                Filtro objFiltro = new Filtro();
                // Same sequence as cargarGrvReservas, applied to the clients grid and its filter
                // grid.
                sds_Clientes.SelectParameters["cdgimnasio"].DefaultValue = cdgimnasio.ToString();
                grvClientes.DataBind();
                grvFiltrosClientes.DataSource = (objFiltro.llenarGrvFiltro(grvClientes, sds_Clientes));
                grvFiltrosClientes.DataBind();
            }
            catch (Exception ex)
            {
                Errores.dLogs objlog = new Errores.dLogs();
                objlog.EscribirError(ex);
                throw ex;
            }
        }

    }
}
