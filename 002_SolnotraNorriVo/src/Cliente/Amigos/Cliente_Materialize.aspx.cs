/*
 * Lets a signed-in client manage recurring automatic charges: it lists card-based recurring
 * charges, debit-based recurring charges and stored payment tokens. From those lists the client
 * can activate a recurrence against the current plan, change the token each recurrence uses,
 * delete tokens that no recurrence uses, and go through a two-step cancellation. Page_Load loads
 * the three grids on the first request only. When the card grid is empty, cargarActivarRecurrencia
 * fills the activation panel and stores the current plan in Session["PlanUsuario"], which
 * btn_ActivarRecurrencia_Click later reads. The three visibility properties swap the main body,
 * the cancellation panel and the confirmation panel so that one is shown at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Cliente.Amigos
{
    public partial class Cliente_Materialize : System.Web.UI.Page
    {
        /// <summary>
        /// Replaced on each request by the ObjSession stored in Session["Cliente"], both in
        /// Page_Load and again inside most handlers.
        /// </summary>
        private ObjSession session_Clie = new ObjSession();

        /// <summary>
        /// Set by both RowDeleting handlers to the plan and branch of the row chosen for
        /// cancellation; being static, one value is held for the whole application rather than per
        /// page instance.
        /// </summary>
        private static Int32 IdPlan;
        private static Int32 IdSuc;

        #region Propiedades

        /// <summary>
        /// Each of these properties maps straight onto the Visible flag of one panel div, so hidden
        /// panels are not rendered at all.
        /// </summary>
        public bool Mostrar_DivCancelacion
        {
            get { return div_CancelarPlan.Visible; }
            set { div_CancelarPlan.Visible = value; }
        }

        public bool Mostrar_DivConfirmacionCancelacion
        {
            get { return div_ConfirmarCancelacion.Visible; }
            set { div_ConfirmarCancelacion.Visible = value; }
        }
        public bool Mostrar_DivCuerpo
        {
            get { return div_Cuerpo.Visible; }
            set { div_Cuerpo.Visible = value; }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Without a client session the page redirects to the public home; passing false keeps the
        /// thread running, so the return is needed to stop the loading that follows.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["Cliente"] == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Default.aspx"), false);
                    return;
                }

                session_Clie = (ObjSession)Session["Cliente"];
                // Cleared on every request so a message from an earlier postback does not stay on
                // screen.
                lblMensaje.Text = "";

                // Grids are bound only on the first request; on postbacks they are rebuilt from
                // view state, which the row handlers rely on for DataKeys.
                if (!IsPostBack)
                {
                    Mostrar_DivCancelacion = false;
                    Mostrar_DivConfirmacionCancelacion = false;
                    // When this grid comes back empty it also fills the activation panel through
                    // cargarActivarRecurrencia.
                    cargarGrvPagosRecurrentes(session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio);
                    cargarGrvMediosDePago(session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio);
                    // This also sets btn_Guardar, lbl_MisComprasRecurrentes and
                    // div_ActivarRecurrencia. Because it runs last, it decides their final
                    // visibility; an empty debit grid hides the save button only when the
                    // card-based grid is also empty.
                    cargarGrvPagosRecurrentesdebito(session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio);

                }
            }
            catch (Exception ex)
            {
                // Across this page, Mostrar_Mensaje gets 2 on error paths and 1 on success paths.
                Funciones fun = new Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Builds a new recurrence from the selected plan, the session branch and the selected
        /// token. It starts with zero retries, is active, and takes the current plan's expiry as
        /// its next payment date.
        /// </summary>
        protected void btn_ActivarRecurrencia_Click(object sender, EventArgs e)
        {
            Funciones fun = new Funciones();
            try
            {
                PEL_CobrosRecurrentesBll recuBll = new PEL_CobrosRecurrentesBll();
                PEL_CobrosRecurrentes recu = new PEL_CobrosRecurrentes();
                session_Clie = (ObjSession)Session["Cliente"];

                // The value is the plan code that cargarActivarRecurrencia inserted; an empty or
                // non-numeric value throws here and ends up in the catch below.
                Int32 cdPlan = Convert.ToInt32(ddl_Planes.SelectedValue);
                recu.cdgimnasio = session_Clie.cdgimnasio;
                recu.cr_intIdPlan = cdPlan;
                recu.cr_intIdSucursal = session_Clie.IdSucursal;
                recu.cr_intReintentos = 0;
                recu.cr_bitEstado = true;
                recu.cr_dtmFechaUltimoReintento = DateTime.Now;

                gim_planes_usuario planUsuario = new gim_planes_usuario();
                // The instance created above is discarded; this is null when
                // cargarActivarRecurrencia never stored a plan in this session.
                planUsuario = (gim_planes_usuario)Session["PlanUsuario"];
                if (planUsuario == null)
                    throw new Exception("No se encontró el plan actual del cliente. No se puede continuar con el proceso");
                else
                    recu.cr_dtmFechaSiguientePago = Convert.ToDateTime(planUsuario.plusu_fecha_vcto);
                recu.cr_strIdentificacion = session_Clie.IdentificacionUsuario;
                recu.FK_strTokenUtilizado = ddl_Tokens.SelectedValue.Trim();

                // A false result shows no message, but the grid is still reloaded below.
                if (recuBll.InsertCobroRecurrente(recu))
                    lblMensaje.Text = fun.Mostrar_Mensaje("Su débito automático se registró correctamente.", 1);

                // Once the new row is in the grid, the reload hides the activation panel and shows
                // the save button.
                cargarGrvPagosRecurrentes(session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio);
            }
            catch (Exception er)
            {
                lblMensaje.Text = fun.Mostrar_Mensaje(er.Message, 2);
            }
        }

        /// <summary>
        /// For every data row, fills that row's own token list with all of the client's tokens and
        /// selects the token the recurrence currently uses. The token query runs once per row. Each
        /// entry reads franchise, masked last four digits and the number of installments, with the
        /// token id as its value.
        /// </summary>
        protected void grv_PagosRecurrentes_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                PEL_TokenBll logicToken = new PEL_TokenBll();
                session_Clie = (ObjSession)Session["Cliente"];

                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    DropDownList ddl_tokens = (DropDownList)e.Row.FindControl("ddl_Tokens");

                    foreach (PEL_Tokens p in logicToken.GetListaTokenByCliente(session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio))
                    {
                        ddl_tokens.Items.Add(new ListItem(
                            p.tk_Franquicia + " **** " + p.tk_UltimosCuatro + " diferido a " + p.tk_NumeroCuotas + " Cuotas", p.tk_TokenId));
                    }
                    ddl_tokens.DataBind();

                    // If the stored token is no longer in the list, setting SelectedValue throws,
                    // and the catch shows that error.
                    ddl_tokens.SelectedValue = grv_PagosRecurrentes.DataKeys[e.Row.RowIndex].Values["FK_strTokenUtilizado"].ToString();
                }
            }
            catch (Exception er)
            {
                Funciones fun = new Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(er.Message, 2);
            }
        }

        /// <summary>
        /// Refuses to delete a token that a recurrence still uses. After a deletion both grids are
        /// reloaded, because every recurrence row lists the client's tokens.
        /// </summary>
        protected void grv_MediosDePago_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            Funciones fun = new Funciones();
            try
            {
                PEL_TokenBll logicToken = new PEL_TokenBll();
                PEL_CobrosRecurrentesBll logicRecurrentes = new PEL_CobrosRecurrentesBll();
                session_Clie = (ObjSession)Session["Cliente"];
                var tkid = grv_MediosDePago.DataKeys[e.RowIndex].Values["tk_TokenId"].ToString();

                if (logicRecurrentes.TokenEnUso(tkid))
                    throw new Exception("No se puede eliminar el medio de pago porque está asociado a un débito automático. Por favor verifica");

                if (logicToken.DeleteToken(tkid))
                {
                    lblMensaje.Text = fun.Mostrar_Mensaje("Medio de pago eliminado con éxito", 1);
                    cargarGrvMediosDePago(session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio);
                    cargarGrvPagosRecurrentes(session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio);
                }
                else
                    throw new Exception("Ocurrió un error al eliminar el medio de pago, por favor intente nuevamente.");
            }
            catch (Exception er)
            {
                lblMensaje.Text = fun.Mostrar_Mensaje(er.Message, 2);
            }
        }

        /// <summary>
        /// Nothing is deleted here; the row's plan and branch are remembered and the body is
        /// swapped for the cancellation panel.
        /// </summary>
        protected void grv_PagosRecurrentes_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            IdPlan = Convert.ToInt32(grv_PagosRecurrentes.DataKeys[e.RowIndex].Values["cr_intIdPlan"].ToString());
            IdSuc = Convert.ToInt32(grv_PagosRecurrentes.DataKeys[e.RowIndex].Values["cr_intIdSucursal"].ToString());

            Mostrar_DivCancelacion = true;
            Mostrar_DivCuerpo = false;
        }

        protected void grv_PagosRecurrentesdebito_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            IdPlan = Convert.ToInt32(grv_PagosRecurrentesDebito.DataKeys[e.RowIndex].Values["crd_intPlan"].ToString());
            IdSuc = Convert.ToInt32(grv_PagosRecurrentesDebito.DataKeys[e.RowIndex].Values["crd_intSucursal"].ToString());
            // Marks the cancellation as coming from the debit grid on the session object loaded in
            // Page_Load.
            session_Clie.RecurrenteDebito=true;
            Mostrar_DivCancelacion = true;
            Mostrar_DivCuerpo = false;
        }

        protected void btn_DeclinarCancelacion_Click(object sender, EventArgs e)
        {
            Mostrar_DivCancelacion = false;
            Mostrar_DivCuerpo = true;
        }

        /// <summary>
        /// Step one of cancellation: comments are required. With empty comments the box gets focus
        /// and the exception keeps the current panel. Otherwise the confirmation panel is shown,
        /// the reasons are loaded and the gym is emailed with the comments as body.
        /// </summary>
        protected void btn_AceptarCancelacion_Click(object sender, EventArgs e)
        {
            try
            {
                session_Clie = (ObjSession)Session["Cliente"];
                string strTemporalComentario = txt_Comentarios.Text.Trim();

                if (string.IsNullOrWhiteSpace(strTemporalComentario))
                {
                    txt_Comentarios.Focus();
                    throw new Exception("Por favor ingrese sus comentarios.");
                }

                // The panels switch before the email is sent, so a mail failure still leaves the
                // confirmation panel open with the error shown.
                Mostrar_DivCancelacion = false;
                Mostrar_DivConfirmacionCancelacion = true;
             
                cargarMotivosCancel(session_Clie.cdgimnasio);
                string strNombreGimnasio = "";
                GimnasioBll log = new GimnasioBll();
                gim_gimnasio gimBD = log.GetGymById(session_Clie.cdgimnasio);

                // The gym name stays empty when the gym or its name is missing, and the subject
                // then starts with " - Cancelacion".
                if (gimBD != null)
                    if (gimBD.gim_nombre_gimnasio != null)
                        strNombreGimnasio = gimBD.gim_nombre_gimnasio.Trim();

                Solnotra.NorriVo.AppCode.EnvioMail objEnvios = new Solnotra.NorriVo.AppCode.EnvioMail();
                objEnvios.Enviar_Correo_Desde_Gimnasio(session_Clie.cdgimnasio, session_Clie.EmailGimnasio, strNombreGimnasio+" - Cancelacion de plan del cliente: " + session_Clie.IdentificacionUsuario + " " + session_Clie.CorreoUsuario + " " + session_Clie.NombreUsuario, strTemporalComentario);
            }
            catch (Exception er)
            {
                Solnotra.NorriVo.AppCode.Funciones fun = new Solnotra.NorriVo.AppCode.Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(er.Message, 2);
            }
        }

        protected void btn_CancelarConfirmacion_Click(object sender, EventArgs e)
        {
            Mostrar_DivConfirmacionCancelacion = false;
            Mostrar_DivCuerpo = true;
        }

        protected void btn_AceptarConfirmacion_Click(object sender, EventArgs e)
        {
            try
            {
                session_Clie = (ObjSession)Session["Cliente"];

                // The value "SELECCIONE" counts as no reason chosen; past this check the handler
                // only switches back to the body.
                if (ddl_MotivosCancel.SelectedValue == "SELECCIONE")
                {
                    ddl_MotivosCancel.Focus();
                    throw new Exception("Por favor seleccione el motivo de la cancelación.");
                }               

                Mostrar_DivConfirmacionCancelacion = false;
                Mostrar_DivCuerpo = true;
            }
            catch (Exception er)
            {
                Solnotra.NorriVo.AppCode.Funciones fun = new Solnotra.NorriVo.AppCode.Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(er.Message, 2);
            }
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            Response.Redirect(this.ResolveUrl("~/Cliente/Default.aspx"), false);
        }

        protected void btnAqui_Click(object sender, EventArgs e)
        {
            Response.Redirect(this.ResolveUrl("~/PEL/DatosDelPago.aspx?TipoPago=I&Id=" + Request["Id"]), false);
        }

        protected void btnAquiDebito_Click(object sender, EventArgs e)
        {
            Response.Redirect(this.ResolveUrl("~/Autoregistro/Registro.aspx?TipoPago=IA&Id=" + Request["Id"]), false);
        }

        /// <summary>
        /// For each card-recurrence row, reads the token picked in that row and updates the
        /// matching stored recurrence found by client, plan, branch and gym. Debit rows are not
        /// touched.
        /// </summary>
        protected void btnGuardar_Click(object sender, EventArgs e)
        {
            Funciones fun = new Funciones();
            try
            {
                session_Clie = (ObjSession)Session["Cliente"];
                string tkId;

                foreach (GridViewRow row in grv_PagosRecurrentes.Rows)
                {
                    DropDownList ddl_Tokens = (DropDownList)row.FindControl("ddl_Tokens");
                    tkId = ddl_Tokens.SelectedValue.ToString();

                    Int32 idPlanFila = Convert.ToInt32(grv_PagosRecurrentes.DataKeys[row.RowIndex].Values["cr_intIdPlan"].ToString());
                    Int32 idSucFila = Convert.ToInt32(grv_PagosRecurrentes.DataKeys[row.RowIndex].Values["cr_intIdSucursal"].ToString());

                    PEL_CobrosRecurrentes recu = new PEL_CobrosRecurrentes();
                    PEL_CobrosRecurrentesBll logicRecu = new PEL_CobrosRecurrentesBll();
                    recu = logicRecu.GetCobroByCliente(session_Clie.IdentificacionUsuario, idPlanFila, idSucFila, session_Clie.cdgimnasio);

                    if (recu != null)
                    {
                        logicRecu.Update(recu, tkId.Trim());
                    }
                    else
                        throw new Exception("No se encontró el débito automático para actualizar, por favor intente nuevamente.");
                }

                lblMensaje.Text = fun.Mostrar_Mensaje("Tus pagos con débito automático se actualizaron con éxito", 1);
                cargarGrvPagosRecurrentes(session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio);
            }
            catch (Exception er)
            {
                lblMensaje.Text = fun.Mostrar_Mensaje(er.Message, 2);
            }
        }

        /// <summary>
        /// Prepares the activation panel. It needs a current plan, which it stores in
        /// Session["PlanUsuario"], that plan's details, and at least one token. Any missing piece
        /// throws to the caller. The activate button is made visible only after every step
        /// succeeds.
        /// </summary>
        private void cargarActivarRecurrencia()
        {
            PEL_TokenBll logicToken = new PEL_TokenBll();
            session_Clie = (ObjSession)Session["Cliente"];

            PlanesUsuarioBll logicPlanUsuario = new PlanesUsuarioBll();
            gim_planes_usuario planUsuario = new gim_planes_usuario();
            planUsuario = logicPlanUsuario.GetPlanActualDelCliente(session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio);
            if (planUsuario == null)
            {
                div_ActivarRecurrencia.Visible = false;
                throw new Exception(@"No posee un plan actual vigente. Lo invitamos a comprar o renovar su plan para poder activar el Débito automático.");
            }
            Session["PlanUsuario"] = planUsuario;

            PlanesBll logicPlan = new PlanesBll();
            gim_planes plan = new gim_planes();
            plan = logicPlan.GetPlanByIdPlan(Convert.ToInt32(planUsuario.plusu_codigo_plan), planUsuario.cdgimnasio);
            if (plan == null)
                throw new Exception("No se encontró la información del plan. No se puede cargar la lista de planes");

            // Only the client's current plan is offered, with its plan code as value, e.g. a code
            // of 12 gives the value "12".
            ddl_Planes.Items.Insert(0, new ListItem("TU PLAN ACTUAL: " + plan.pla_descripc, plan.pla_codigo.ToString()));

            List<PEL_Tokens> tokens = new List<PEL_Tokens>();
            tokens = logicToken.GetListaTokenByCliente(session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio);
            if (tokens == null || tokens.Count == 0)
                throw new Exception("No se podrá habilitar el Débito automático debido a que no tiene medios de pago inscritos. Por favor agrega un nuevo medio de pago.");

            // Cleared first so that reloading does not append the tokens twice.
            ddl_Tokens.Items.Clear();
            foreach (PEL_Tokens p in tokens)
            {
                ddl_Tokens.Items.Add(new ListItem(
                    p.tk_Franquicia + " **** " + p.tk_UltimosCuatro + " diferido a " + p.tk_NumeroCuotas + " Cuotas", p.tk_TokenId));
            }
            ddl_Tokens.DataBind();

            btn_ActivarRecurrencia.Visible = true;
        }

        /// <summary>
        /// Binds the client's tokens and hides the section label when there are none.
        /// </summary>
        private void cargarGrvMediosDePago(string Identificacion, int cdgimnasio)
        {
            PEL_TokenBll logicToken = new PEL_TokenBll();

            grv_MediosDePago.DataSource = logicToken.GetListaTokenByCliente(Identificacion, cdgimnasio);
            grv_MediosDePago.DataBind();

            if (grv_MediosDePago.Rows.Count == 0)
                lbl_MisMediosDePago.Visible = false;
        }

        /// <summary>
        /// An empty card grid switches to the activation panel and fills it. A non-empty one hides
        /// activation and shows the save button. Errors, such as having no current plan, appear in
        /// lblMensaje.
        /// </summary>
        private void cargarGrvPagosRecurrentes(string Identificacion, int cdgimnasio)
        {
            try
            {
                PEL_CobrosRecurrentesBll logicRecu = new PEL_CobrosRecurrentesBll();

                grv_PagosRecurrentes.DataSource = logicRecu.GetListaCobrosByCliente(Identificacion, cdgimnasio);
                grv_PagosRecurrentes.DataBind();

                if (grv_PagosRecurrentes.Rows.Count == 0)
                {
                    btn_Guardar.Visible = false;
                    lbl_MisComprasRecurrentes.Visible = false;
                    div_ActivarRecurrencia.Visible = true;

                    cargarActivarRecurrencia();
                }
                else
                {
                    div_ActivarRecurrencia.Visible = false;
                    btn_Guardar.Visible = true;
                }
            }
            catch (Exception er)
            {
                Funciones fun = new Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(er.Message, 2);
            }
        }


        /// <summary>
        /// Binds the debit recurrences through a business object built for this gym.
        /// </summary>
        private void cargarGrvPagosRecurrentesdebito(string Identificacion, int cdgimnasio)
        {
            try
            {
                CobroRecuDebitoBll logicRecu = new CobroRecuDebitoBll(cdgimnasio);

                grv_PagosRecurrentesDebito.DataSource = logicRecu.GetListaCobrosDebitoByCliente(Identificacion, cdgimnasio);
                grv_PagosRecurrentesDebito.DataBind();

                // For example, 0 card rows and 2 debit rows take the else branch: activation is
                // hidden and the save button is shown.
                if (grv_PagosRecurrentesDebito.Rows.Count == 0 && grv_PagosRecurrentes.Rows.Count == 0)
                {
                    btn_Guardar.Visible = false;
                    lbl_MisComprasRecurrentes.Visible = false;
                    div_ActivarRecurrencia.Visible = true;
                }
                else
                {
                    div_ActivarRecurrencia.Visible = false;
                    btn_Guardar.Visible = true;
                }
            }
            catch (Exception er)
            {
                Funciones fun = new Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(er.Message, 2);
            }
        }

        private void cargarMotivosCancel(int cdgimnasio)
        {
            MotivosCancelacionBll logicMC = new MotivosCancelacionBll();
            // The reasons list is passed in and the returned list is assigned back to the same
            // field.
            ddl_MotivosCancel = logicMC.llenarDDL(ddl_MotivosCancel, cdgimnasio);
        }


        #endregion
    }
}
