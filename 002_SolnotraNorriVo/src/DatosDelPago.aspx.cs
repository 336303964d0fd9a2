using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;

using Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.AppCode;

using System.Web.Services;
using System.Web.Script.Serialization;

using Newtonsoft.Json;
using Openpay.Entities.Request;



public partial class DatosDelPago : System.Web.UI.Page
{
    /// <summary>
    /// These start as empty ObjSession instances on every request. They only hold real data after
    /// Page_Load or a handler reassigns them from Session, so read them only after that assignment.
    /// </summary>
    private ObjSession session_Clie = new ObjSession();
    private ObjSession session_Plan = new ObjSession();
    private ObjSession session_Memb = new ObjSession();
    private NorriVo.Core.BLL.AccountInfoBll cuentaBll = new NorriVo.Core.BLL.AccountInfoBll();
    private Errores.dLogs error = new Errores.dLogs();
    /// <summary>
    /// Used to record the PEL registration step before the user is sent to a bank page, so the flow
    /// can resume at Respuesta_Pago.aspx.
    /// </summary>
    PasosRegistroBll prBll = new PasosRegistroBll();

    /// <summary>
    /// Token lookups: the saved-card list, lookup by token id, and lookup by last four digits plus
    /// installments.
    /// </summary>
    PEL_TokenBll tkBll = new PEL_TokenBll();

    /// <summary>
    /// Supplies the message formatting through Mostrar_Mensaje and the field validators used by
    /// validar.
    /// </summary>
    Funciones fun = new Funciones();

    /// <summary>
    /// Each Mostrar_* property forwards to the Visible flag of one markup control. Setting it shows
    /// or hides that panel, and the control keeps the value across postbacks through view state.
    /// </summary>
    public bool Mostrar_Div_TC
    {
        get { return div_TC.Visible; }
        set { div_TC.Visible = value; }
    }
    public bool Mostrar_Div_PSE
    {
        get { return div_PSE.Visible; }
        set { div_PSE.Visible = value; }
    }
    public bool Mostrar_Div_TUYA
    {
        get { return div_TUYA.Visible; }
        set { div_TUYA.Visible = value; }
    }
    public bool Mostrar_Div_Tokens
    {
        get { return div_Tokens.Visible; }
        set { div_Tokens.Visible = value; }
    }
    public bool Mostrar_Div_Cuentas
    {
        get { return div_Cuentas.Visible; }
        set { div_Cuentas.Visible = value; }
    }

    public bool Mostrar_Div_Formulario
    {
        get { return div_Formulario.Visible; }
        set { div_Formulario.Visible = value; }
    }
    public bool Mostrar_Div_Tipo_Pago
    {
        get { return div_Tipo_Pago.Visible; }
        set { div_Tipo_Pago.Visible = value; }
    }
    public bool Mostrar_div_TD
    {
        get { return div_TD.Visible; }
        set { div_TD.Visible = value; }
    }
    public bool Mostrar_ddlbanco
    {
        get { return ddlbanco.Visible; }
        set { ddlbanco.Visible = value; }
    }

    protected void Page_PreInit(object sender, EventArgs e)
    {
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // These checks run on every request, postbacks included, before any button handler
        // executes.
        try
        {
            // Cleared first so that an error from an earlier postback does not stay on screen.
            lblMensaje.Text = "";

            // Without TipoPago the user goes back to Pago.aspx, with the same id carried along in
            // the query string.
            if (Request.QueryString["TipoPago"] == null)
            {
                // Passing false to Redirect does not end the response, so the return is what stops
                // the rest of Page_Load.
                Response.Redirect(ResolveUrl("~/Autoregistro/Pago.aspx?id=" + Request["id"]), false);
                return;
            }

            if (Request.QueryString["TipoPago"] != "R"
                && Request.QueryString["TipoPago"] != "U"
                && Request.QueryString["TipoPago"] != "I"
                && Request.QueryString["TipoPago"] != "IA")
            {
                Response.Redirect(ResolveUrl("~/Autoregistro/Pago.aspx?id=" + Request["id"]), false);
                return;
            }

            // A logged-in client or company is required. Passing true to Redirect ends the
            // response at once.
            if (Session["Empresa"] == null && Session["Cliente"] == null)
            {
                Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), true);
                return;
            }

            if (Request.QueryString["TipoPago"] != "I")
            {
                if (Session["Plan_Seleccionado"] == null)
                {
                    Response.Redirect(ResolveUrl("~/Autoregistro/Registro.aspx?id=" + Request["id"]), false);
                    return;
                }
                session_Plan = (ObjSession)Session["Plan_Seleccionado"];
            }

            // The form is set up only on the first GET. Later postbacks rely on view state for the
            // dropdowns and panels.
            if (!IsPostBack)
            {

                // When both session keys exist, the client branch wins and the Empresa object is
                // ignored.
                if (Session["Cliente"] != null)
                {
                    
                   session_Clie = (ObjSession)Session["Cliente"];
                        if (Request.QueryString["TipoPago"] != "I")
                        {
                            if (Session["Plan_Seleccionado"] == null)
                            {
                                Response.Redirect(ResolveUrl("~/Autoregistro/Registro.aspx?id=" + Request["id"]), false);
                                return;
                            }
                            session_Plan = (ObjSession)Session["Plan_Seleccionado"];
                        }
                }
                else if (Session["Empresa"] != null)
                {
                        // For a company without a plan, the fallback page is the beneficiary list
                        // instead of Registro.aspx.
                        if (Request.QueryString["TipoPago"] != "I")
                        {
                            if (Session["Plan_Seleccionado"] == null)
                            {
                                Response.Redirect(ResolveUrl("~/Empresa/ListaBeneficiarios.aspx"), false);
                                return;
                            }
                        }
                     session_Clie = (ObjSession)Session["Empresa"];
                     cargarDatos(session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio);
                }

                 // A user who has finished registration gets a title that depends on the mode and
                 // no step indicator. Anyone else sees the steps.
                 if(session_Clie.terminoRegistro(session_Clie.Usuario, session_Clie.cdgimnasio))
                {
                    if (Request.QueryString["TipoPago"] == "I")lbl_Titulo.Text="INSCRIBIR MEDIO DE PAGO";
                    else lbl_Titulo.Text = "DATOS DEL PAGO";
                    divPasos.Visible = false;
                }else divPasos.Visible = true;

                // The post flag overrides the title set just above, and it replaces the Volver
                // button with a cancel button that leads to Principal.aspx.
                if (session_Clie.post)
                {
                    lbl_Titulo.Text = "INSCRÍBETE AHORA!";
                    divPasos.Visible = false;
                    btn_Volver.Visible = false;
                    btnCancelarPost.Visible = true;
                }

                cargarDatos(session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio);
                // Pressing Enter in the form then submits Continuar and not some other button.
                Page.Form.DefaultButton = this.btn_Continuar.UniqueID;

                PEL_TransaccionesBll transacciones = new PEL_TransaccionesBll();

                // A pending transaction sends the user to the response page to see its status,
                // before any payment form is built.
                if (transacciones.TieneTransaccionPendiente(session_Clie.IdentificacionUsuario))
                {
                    Response.Redirect(ResolveUrl("~/PEL/Respuesta_Pago.aspx?id=" + Request["id"]), false);
                    return;
                }

                if (Request.QueryString["TipoPago"] != "I")
                {
                    // Rebuilds the method dropdown from the plan's configured methods, so the TC
                    // item exists only if the plan allows credit cards.
                    habilitarFormulario(session_Plan.IdPlan, session_Plan.cdgimnasio);

                    // Saved tokens are offered only when credit card is an allowed method and the
                    // mode is not IA.
                    ListItem itemTC = ddl_MedioDePago.Items.FindByValue("TC");
                    if (itemTC != null && Request.QueryString["TipoPago"] != "IA")
                    {
                        // consultarTokens fills ddl_Token as a side effect. When at least one
                        // token exists, only the token panel is shown, and the return skips the IA
                        // step below.
                        if (consultarTokens(session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio))
                        {
                            // btn_ConfirmarPago_Click reads this flag to choose the saved-token
                            // path over the new-card path.
                            Session["PagoConToken"] = true;
                            Mostrar_Div_Tokens = true;
                            Mostrar_Div_Tipo_Pago = false;
                            Mostrar_Div_Cuentas = false;
                            Mostrar_Div_PSE = false;
                            Mostrar_Div_TC = false;
                            Mostrar_Div_TUYA = false;
                            Mostrar_div_TD = false;

                            return;
                        }
                    }
                }
                else
                {
                    habilitarFormulario();
                }

                // In IA mode the plan form built above is replaced by the debit-account enrollment
                // layout.
                if (Request.QueryString["TipoPago"] == "IA")
                {
                    habilitarFormularioInscripcionDebito();
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure during load is shown in the message label and does not propagate, so the
            // page still renders.
            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }
    }
    /// <summary>
    /// Leaves the saved-token panel for the full form. It needs session_Plan, which Page_Load loads
    /// on postbacks for every mode except I.
    /// </summary>
    protected void btn_Cancelar_Token_Click(object sender, EventArgs e)
    {
        try
        {
            habilitarFormulario(session_Plan.IdPlan, session_Plan.cdgimnasio);
        }
        catch (Exception ex)
        {
            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }
    }
    protected void btn_Cancelar_Cuenta_Click(object sender, EventArgs e)
    {
        try
        {
            // With this flag set, btn_Continuar_Click skips validar and
            // ddl_Tipo_Pago_SelectedIndexChanged keeps the debit layout.
            Session["PagoConCuenta"] = true;
            habilitarFormularioDebito(session_Plan.IdPlan, session_Plan.cdgimnasio);
        }
        catch (Exception ex)
        {
            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }
    }
    protected void btn_Volver_Click(object sender, EventArgs e)
    {
        session_Plan = (ObjSession)Session["Plan_Seleccionado"];

        string url = "";

        if (Request.QueryString["TipoPago"] == "I" || Request.QueryString["TipoPago"] == "IA")
            url = "~/Cliente/MisCompras/Compras.aspx?id=" + Request["id"];
        else
        {
            if (Session["Empresa"] != null)
                url = "~/Empresa/ListaBeneficiarios.aspx";
            else
                url = "~/Cliente/MisCompras/Compras.aspx?id=" + Request["id"];
        }
        Response.Redirect(ResolveUrl(url), false);
    }
    protected void btn_Continuar_Click(object sender, EventArgs e)
    {
        try
        {
            // Convert.ToBoolean(null) returns false, so a missing key and a false value both lead
            // to validar. Only an explicit true skips it.
            if (Convert.ToBoolean( Session["PagoConCuenta"])!=true ||Session["PagoConCuenta"]==null)
            {
                validar();
            }
            // The form and its buttons are hidden and the confirmation panel is shown.
            // btn_Cancelar_Click reverses each of these changes.
            btn_Volver.Visible = false;
            btn_Continuar.Visible = false;
            div_Contenido.Visible = false;
            if (Request.QueryString["TipoPago"] == "I")
            {                
                // For card enrollment the question and the confirm button text refer to
                // inscription instead of a charge.
                lbl_Confirmacion.Text = fun.Mostrar_Mensaje("¿ ESTÁ SEGURO DE REALIZAR LA INSCRIPCIÓN DE SU TARJETA ?",1);
                btn_ConfirmarPago.Text = "SI, INSCRIBIR";
            }
            else
            {
                // The amount comes from the session plan's Valor_CI. N0 formats it with group
                // separators and no decimals in the current culture, so 150000 becomes "150,000"
                // under an English culture.
                session_Plan = (ObjSession)Session["Plan_Seleccionado"];
                
                    lbl_Confirmacion.Text = fun.Mostrar_Mensaje("¿ ESTÁ SEGURO DE REALIZAR EL PAGO POR VALOR TOTAL DE: $ " + session_Plan.Valor_CI.ToString("N0") + " ?",
                                           1);
                
            }
            // The confirmation panel holds btn_ConfirmarPago and btn_Cancelar.
            div_Confirmacion.Visible = true;
            btnCancelarPost.Visible = false;
        }
        catch (Exception ex)
        {

            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }
    }
    /// <summary>
    /// Restores the form layout. btn_ConfirmarPago_Click also calls it after a successful
    /// enrollment and in its error handler, to send the user back to the form.
    /// </summary>
    protected void btn_Cancelar_Click(object sender, EventArgs e)
    {
        try
        {
            div_Confirmacion.Visible = false;
            btn_Volver.Visible = true;
            btn_Continuar.Visible = true;
            div_Contenido.Visible = true;
            Page.Form.DefaultButton = this.btn_Continuar.UniqueID;
        }
        catch (Exception ex)
        {

            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }
    }
    protected void btn_ConfirmarPago_Click(object sender, EventArgs e)
    {
        try
        {

            // For a client, the debit account fields entered in the form are written onto the
            // ObjSession taken from Session, together with a flag marking whether enrolled
            // accounts were listed.
            if (Session["Cliente"] != null)
            {
                session_Clie = (ObjSession)Session["Cliente"];



                session_Memb = (ObjSession)Session["RegalarMembresia"];

                session_Plan = (ObjSession)Session["Plan_Seleccionado"];

                session_Clie.NumeroCuenta = txtNumeroCuenta.Text;
                session_Clie.Banco = ddl_Bancos.SelectedValue.ToString();
                session_Clie.TipoCuenta = ddlTipoCuenta.SelectedValue.ToString();
                if (ddlCuentas.Items.Count > 0)
                    session_Clie.Cuentas = true;
            }
            else if (Session["Empresa"] != null)
                session_Clie = (ObjSession)Session["Empresa"];

            // Throws when the double-charge rules are broken. The catch below turns that into the
            // on-screen message.
            validarPagoDoble(session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio);

            string ultimos4_ = "";

            // Takes the last four characters of the card number, so "4111111111111111" gives
            // "1111". These digits identify the token in later lookups.
            if (ddl_MedioDePago.SelectedValue.ToString() == "TC")
                ultimos4_ = txt_num_tc.Text.Substring(txt_num_tc.Text.Trim().Length - 4, 4);


            // Enrollment mode only tokenizes the card. On success it clears the card number,
            // returns to the form layout and swaps Continuar for the button leading to
            // MisDatosDePago. The return then stops any payment branch from running.
            if (Request.QueryString["TipoPago"] == "I")
            {
                if (enviarATokenizar(ultimos4_.Trim(), session_Clie.IdentificacionUsuario,
                                     session_Clie.cdgimnasio, session_Clie.IdSucursal))
                {
                    lblMensaje.Text = fun.Mostrar_Mensaje("Su tarjeta se inscribió correctamente.", 1);
                    txt_num_tc.Text = string.Empty;
                    btn_Cancelar_Click(sender, e);
                    // Re-enabled so the user can confirm again from the restored form.
                    btn_ConfirmarPago.Enabled = true;

                    btn_Continuar.Visible = false;
                    btn_Continuar_Inscripcion.Visible = true;
                }
                return;
            }

            Pago_TC Pago_TC = new Pago_TC();

            // On the saved-token path the token is looked up by the id stored as the dropdown
            // value. A missing token becomes the user-facing error.
            if (Convert.ToBoolean(Session["PagoConToken"]))
            {
                PEL_Tokens token = new PEL_Tokens();

                token = tkBll.GetTokenByIdToken(ddl_Token.SelectedValue.ToString());

                if (token == null)
                    throw new Exception("Ocurrió un error al consultar la información de su tarjeta y no se puede proceder con el pago, por favor intente nuevamente.");

                return;
            }

            // A new card is first checked by enviarATokenizar. It is then looked up by last four
            // digits, trimmed identification and installment count, and a null result raises the
            // same error.
            if (ddl_MedioDePago.SelectedValue.ToString() == "TC")
            {
                if (
                    enviarATokenizar(ultimos4_.Trim(), session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio,
                                     session_Clie.IdSucursal))
                {
                    PEL_Tokens token = new PEL_Tokens();
                    token = tkBll.GetTokenByLast4YIdUsuario(ultimos4_.Trim(), session_Clie.IdentificacionUsuario.Trim(),
                                                            Convert.ToInt32(ddl_Cuotas.SelectedValue),
                                                            session_Clie.cdgimnasio);

                    if (token == null)
                        throw new Exception(
                            "Ocurrió un error al consultar la información de su tarjeta y no se puede proceder con el pago, por favor intente nuevamente.");
                }
                return;
            }


            // For PSE, a non-empty bank URL leads to the PEL step being recorded and then a
            // redirect. An empty one raises the bank-response message.
            if (ddl_MedioDePago.SelectedValue.ToString() == "PSE")
            {
                if (ddl_MedioDePago.SelectedValue.ToString() == "PSE" && Request["TipoPago"] == "R")
                {
                }

                string urlBanco = "";

                if (!String.IsNullOrEmpty(urlBanco))
                {
                    // Stores Respuesta_Pago.aspx with the current id as the step to resume after
                    // the bank returns.
                    prBll.InsertarPaso(session_Clie.Usuario, session_Clie.cdgimnasio, (int)Pasos.PEL,
                                       "~/PEL/Respuesta_Pago.aspx?id=" + Request["id"]);
                    Response.Redirect(ResolveUrl(urlBanco), false);
                }
                else
                    throw
                        new Exception(
                            "No se pudo obtener la respuesta por parte del banco. Por favor intente nuevamente");

                return;
            }
            else if (ddl_MedioDePago.SelectedValue.ToString() == "TE")
            {
                // The TARJETA TUYA (TE) branch follows the same record-step-then-redirect flow as
                // PSE.
                string urlBanco = "";

                if (!String.IsNullOrEmpty(urlBanco))
                {
                    prBll.InsertarPaso(session_Clie.Usuario, session_Clie.cdgimnasio, (int)Pasos.PEL,
                                       "~/PEL/Respuesta_Pago.aspx?id=" + Request["id"]);
                    Response.Redirect(ResolveUrl(urlBanco), false);
                }
                else
                    throw
                        new Exception(
                            "No se pudo obtener la respuesta por parte del banco. Por favor intente nuevamente");

                return;
            }
            else if (ddl_MedioDePago.SelectedValue.ToString() == "")
            {
                // A blank value means no method could be read from the dropdown. The "0"
                // placeholder value does not match this test.
                throw new Exception(
                    "No se pudo obtener el medio de pago seleccionado.Por favor contacte con su gimnasio");
            }

        }
        catch (Exception ex)
        {
            // Every failure lands here: the message is shown, the confirm button gets back its
            // enabled state and its payment label, and the form layout is restored.
            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            btn_ConfirmarPago.Enabled = true;
            btn_ConfirmarPago.Text = "SI, PAGAR";
            btn_Cancelar_Click(sender, e);

            // The log entry is the exception text followed directly by the user's identification.
            error.EscribirError(ex + session_Clie.IdentificacionUsuario);
        }
    }
    /// <summary>
    /// Sends the PEL FAQ PDF from the ~/PEL folder as a download attachment and not as page markup.
    /// </summary>
    protected void btn_FAQ_Click(object sender, EventArgs e)
    {
        string filename = "FAQs PEL.pdf";
        string MyFile = Server.MapPath("~/PEL/" + filename);

        HttpResponse response = HttpContext.Current.Response;

        // Buffered content is cleared first so that no page HTML is mixed into the PDF bytes.
        response.ClearContent();
        response.Clear();
        Response.Buffer = true;
        Response.Charset = "UTF-8";        
        Response.ContentType = "application/pdf";
        response.AddHeader("Content-Disposition", "attachment; filename=" + filename);
        response.TransmitFile(MyFile);
        response.Flush();
        response.Close();
    }
    /// <summary>
    /// Shows the panel for the chosen method. TC shows the card panel. TE shows the TUYA panel. PSE
    /// in recurring mode R shows the debit-account panel with banks. PSE in other modes shows the
    /// PSE panel with banks.
    /// </summary>
    protected void ddl_Tipo_Pago_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddl_MedioDePago.SelectedValue.ToString() == "TC")
        {
            Mostrar_div_TD = false;
            Mostrar_Div_TC = true;
            Mostrar_Div_PSE = false;
            Mostrar_Div_TUYA = false;
            Mostrar_ddlbanco = false;
            txt_num_tc.Focus();
        }
        else if (ddl_MedioDePago.SelectedValue.ToString() == "TE")
        {
            Mostrar_div_TD = false;
            Mostrar_Div_TC = false;
            Mostrar_Div_PSE = false;
            Mostrar_Div_TUYA = true;
            Mostrar_ddlbanco = false;
            txt_Identificacion.Focus();
        }
        else if (ddl_MedioDePago.SelectedValue.ToString() == "PSE" && Request["TipoPago"] == "R")
        {
            DatosPago _DatosPago = new DatosPago();

            if (!Convert.ToBoolean(Session["PagoConCuenta"]))
            {
                // Recurring PSE uses the debit-account panel (div_TD) and loads the bank list
                // fresh on this postback.
                Mostrar_ddlbanco = true;
                Mostrar_div_TD = true;
                Mostrar_Div_TC = false;
                Mostrar_Div_PSE = false;
                Mostrar_Div_TUYA = false;
                cargarListaBancos();
                ddl_Bancos.Focus();
                txt_num_tc.Focus();
            }
            else
            {
                Mostrar_ddlbanco = true;
                Mostrar_div_TD = true;
                Mostrar_Div_TC = false;
                Mostrar_Div_PSE = false;
                Mostrar_Div_TUYA = false;
                cargarListaBancos();
                ddl_Bancos.Focus();
                txt_num_tc.Focus();
            }
        }
        else if (ddl_MedioDePago.SelectedValue.ToString() == "PSE")
        {
            // One-time PSE shows the bank dropdown together with the PSE panel, and not the
            // account fields.
            Mostrar_ddlbanco = true;
            Mostrar_div_TD = false;
            Mostrar_Div_TC = false;
            Mostrar_Div_PSE = true;
            Mostrar_Div_TUYA = false;
            cargarListaBancos();
            ddl_Bancos.Focus();
        }
    }

    /// <summary>
    /// Blocks a new payment based on the user's latest transaction in this gym. The gym record must
    /// exist because its phone and email go into the pending-transaction message. The three rules
    /// are checked in order. Within TiempoEntreTransacciones minutes of the last transaction
    /// nothing is allowed. A transaction that is EN PROCESO or PENDIENTE is refused. Outside mode
    /// I, an APROBADA transaction within TiempoEntreTransaccionesAprobadas minutes is refused.
    /// </summary>
    private void validarPagoDoble(string Identificacion, int cdgimnasio)
    {
        try
        {
            PEL_TransaccionesBll transacciones = new PEL_TransaccionesBll();

            PEL_TransaccionDetalle detalle = new PEL_TransaccionDetalle();

            detalle = transacciones.GetDetalleUltimaTransactionAll(Identificacion, cdgimnasio);

            gim_gimnasio gimnasio = new gim_gimnasio();
            GimnasioBll gimnasioBll = new GimnasioBll();

            gimnasio = gimnasioBll.GetGymById(cdgimnasio);

            if (gimnasio == null)
                throw new Exception("No se encontro el gimnasio con este codigo para validar el cobro doble");
            
            // With no previous transaction detail, or no transaction for its reference, every rule
            // is skipped and the payment may go ahead.
            if (detalle != null)
            {
                PEL_Transaccion transaccion = new PEL_Transaccion();

                transaccion = transacciones.GetTransactionByReferencia(detalle.FK_strReferencia, detalle.cdgimnasio);

                if (transaccion != null)
                {
                    // A missing app setting reads as null, and Convert.ToInt32 turns that into 0.
                    // With 0 the matching time window is empty and never blocks.
                    int tiempoEspera = Convert.ToInt32(ConfigurationManager.AppSettings["TiempoEntreTransacciones"]);
                    int tiempoCompra = Convert.ToInt32(ConfigurationManager.AppSettings["TiempoEntreTransaccionesAprobadas"]);

                    // Integer division by 60 for the message only, so 1440 minutes shows 24 hours
                    // and 90 minutes shows 1.
                    int tiempoPagoEnHoras = tiempoCompra/60;

                    // Example: with tiempoEspera 5 and the last transaction at 10:00, a try at
                    // 10:03 fails because 10:05 is later than 10:03. At 10:06 it passes.
                    if (transaccion.tran_dtmFecha.AddMinutes(tiempoEspera) > DateTime.Now)
                        throw new Exception(
                            "No se puede crear una nueva transacción en un lapso de tiempo tan corto, por favor espera unos minutos para intentar una nueva transacción");

                    // This status check applies however old the transaction is, once the short
                    // wait above has passed.
                    if (transaccion.tran_strEstado == "EN PROCESO" || transaccion.tran_strEstado == "PENDIENTE")
                    {
                        throw new Exception(
                            "En este momento su compra del plan \""+detalle.FK_strReferencia+
                            "\"presenta un proceso de pago cuya transacción se encuentra PENDIENTE de recibir confirmación por parte" +
                            " de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde para verificar que " +
                            "su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual de su operación " +
                            "puede comunicarse a nuestras líneas de atención al cliente "+gimnasio.gim_telefono+" o enviar un " +
                            "correo electronico a "+gimnasio.gim_mail+" y preguntar por el estado de la transacción: " + transaccion.tran_strAutorizacion_CUS);
                    }
                       
                    // Card enrollment (I) is exempt from the wait after an approved purchase. The
                    // other modes are not.
                    if (Request.QueryString["TipoPago"] != "I")
                    {
                        if (transaccion.tran_dtmFecha.AddMinutes(tiempoCompra) > DateTime.Now &&
                            transaccion.tran_strEstado == "APROBADA")
                            throw new Exception("No se puede crear una nueva transacción en un lapso de tiempo tan corto, por favor espera " + tiempoPagoEnHoras + " horas para intentar una nueva transacción");
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Sends every failure, including the rule violations, back to btn_ConfirmarPago_Click
            // for display.
            throw ex;
        }
    }

    /// <summary>
    /// Resets to the generic plan payment form. It clears the saved-token flag, shows the method
    /// selector and the form, hides all method panels, fills the year list and rebuilds the method
    /// dropdown for the plan.
    /// </summary>
    private void habilitarFormulario(int plan, int cdgimnasio)
    {
        Session["PagoConToken"] = false;
        Mostrar_Div_Tokens = false;
        Mostrar_Div_Tipo_Pago = true;
        Mostrar_Div_Formulario = true;
        Mostrar_Div_TC = false;
        Mostrar_div_TD = false;
        Mostrar_Div_PSE = false;
        Mostrar_Div_TUYA = false;
        Mostrar_Div_Cuentas = false;
                     
        llenarFechas();
        txt_num_tc.Focus();
        // Cleared before refilling, so that calling this again, for example from the token cancel
        // button, does not duplicate methods.
        ddl_MedioDePago.Items.Clear();

        LlenarComboMedioPago(plan,cdgimnasio);
    }

    /// <summary>
    /// Fills the method dropdown. The mode gives the filter passed to llenarMetodoDDL: 1 for U, 2
    /// for R and 0 otherwise. Companies get a fixed list only in mode U, and in other modes their
    /// list stays empty.
    /// </summary>
    private void LlenarComboMedioPago(int plan, int cdgimnasio)
    {
        DetallePlanesMetodosPagoBll dpmp = new DetallePlanesMetodosPagoBll();
        int n = 0;
        if (Request.QueryString["TipoPago"] == "U")
        {
            n = 1;
        }

        if (Request.QueryString["TipoPago"] == "R")
        {
            n = 2;
            // Recurring payments hide the card panel directly, in addition to whatever
            // llenarMetodoDDL lists.
            div_TC.Visible = false;
        }

        if (Session["Empresa"] != null)
        {
            if (Request.QueryString["TipoPago"] == "U")
            {
                ddl_MedioDePago.Items.Add(new ListItem("SELECCIONE", "0"));
                ddl_MedioDePago.Items.Add(new ListItem("PSE", "PSE"));
                ddl_MedioDePago.Items.Add(new ListItem("TARJETA TUYA", "TE"));
                ddl_MedioDePago.Items.Add(new ListItem("TARJETA DE CRÉDITO", "TC"));
            }
        }
        else
        {
            dpmp.llenarMetodoDDL(ddl_MedioDePago, plan, cdgimnasio, n);
        }
    }
    /// <summary>
    /// Same reset as habilitarFormulario, but it opens the debit-account panel with a fresh bank
    /// list instead of hiding every method panel.
    /// </summary>
    private void habilitarFormularioDebito(int plan, int cdgimnasio)
    {
        ddl_Bancos.Visible = true;
        Mostrar_ddlbanco = true;
        Mostrar_Div_Tokens = false;
        Mostrar_Div_Formulario = true;
        Mostrar_Div_TC = false;
        Mostrar_div_TD = true;
        Mostrar_Div_PSE = false;
        Mostrar_Div_TUYA = false;
        Mostrar_Div_Cuentas = false;
        cargarListaBancos();
        ddl_Bancos.Focus();
        txt_num_tc.Focus();
        ddl_MedioDePago.Items.Clear();

        LlenarComboMedioPago(plan,cdgimnasio);
    }

    /// <summary>
    /// Layout for enrolling a debit account (IA). It hides the method selector and the Volver and
    /// Continuar buttons and shows btnInscribir. The method dropdown is left as it is.
    /// </summary>
    private void habilitarFormularioInscripcionDebito()
    {
        ddl_Bancos.Visible = true;
        Mostrar_ddlbanco = true;
        Mostrar_Div_Tokens = false;
        Mostrar_Div_Formulario = true;
        Mostrar_Div_TC = false;
        Mostrar_div_TD = true;
        Mostrar_Div_PSE = false;
        Mostrar_Div_TUYA = false;
        Mostrar_Div_Cuentas = false;
        cargarListaBancos();
        ddl_Bancos.Focus();
        txt_num_tc.Focus();


        btn_Volver.Visible = false;
        btn_Continuar.Visible = false;
        btnInscribir.Visible = true;
        Mostrar_Div_Tipo_Pago = false;
    }

    /// <summary>
    /// Re-reads the session user because on postbacks session_Clie is still a blank ObjSession, and
    /// the bank list depends on its cdgimnasio.
    /// </summary>
    private void cargarListaBancos()
    {
        if (Session["Cliente"] != null)
            session_Clie = (ObjSession)Session["Cliente"];
        else if (Session["Empresa"] != null)
            session_Clie = (ObjSession)Session["Empresa"];

        PEL_ListaBancosBll bancosBll = new PEL_ListaBancosBll();
        ddl_Bancos.DataSource = bancosBll.GetListaDeBancos(session_Clie.cdgimnasio);
        ddl_Bancos.DataValueField = "lstb_CodigoBanco";
        ddl_Bancos.DataTextField = "lstb_NombreBanco";
        ddl_Bancos.DataBind();
        // The "0" placeholder sits at index 0, which is why validar rejects SelectedIndex 0 as no
        // bank chosen.
        ddl_Bancos.Items.Insert(0, new ListItem("SELECCIONE", "0"));
    }
    /// <summary>
    /// Looks for an existing token with the same last four digits, identification, installments and
    /// gym. A token already used by a recurring charge stops the process with a message asking for
    /// another card or another installment count.
    /// </summary>
    private bool enviarATokenizar(string ultimos4,string Identificacion, int cdgimnasio, int IdSucursal)
    {
        try
        {
            PEL_Tokens token = new PEL_Tokens();
            // ddl_Cuotas must hold a numeric value here, because Convert.ToInt32 throws on text.
            // That exception reaches the caller's catch.
            token = tkBll.GetTokenByLast4YIdUsuario(ultimos4, Identificacion, Convert.ToInt32(ddl_Cuotas.SelectedValue), cdgimnasio);

            Token pago = new Token();
            if (token != null)
            {
                PEL_CobrosRecurrentesBll cobrosRecurrentes = new PEL_CobrosRecurrentesBll();

                if (cobrosRecurrentes.TokenEnUso(token.tk_TokenId) == false)
                {
                    session_Plan = (ObjSession)Session["Plan_Seleccionado"];
                }
                else
                    throw new Exception(
                        "No se puede agregar su tarjeta de credito como medio de pago debido a que ya se encuentra en uso por un pago recurrente. Por favor selecciona otra tarjeta o difiere el pago a otro número de cuotas.");
            }
            return false;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Adds eleven years to the expiry year dropdown, from the current year Y through Y+10. Items
    /// are appended to whatever the list already holds.
    /// </summary>
    private void llenarFechas()
    {
        int anio = System.DateTime.Now.Year;
        while (anio <= System.DateTime.Now.Year + 10)
        {
            ddl_Año.Items.Add(anio.ToString());
            anio = anio + 1;
        }
    }

    /// <summary>
    /// Adds one entry per saved token, labeled as franchise, "****", last four digits and
    /// installment count. Its value is the token id that GetTokenByIdToken later resolves. Returns
    /// true when the dropdown holds any item.
    /// </summary>
    private bool consultarTokens(string Identificacion, int cdgimnasio)
    {
        try
        {
            foreach (PEL_Tokens item in tkBll.GetListaTokenByCliente(Identificacion, cdgimnasio))
            {
                ddl_Token.Items.Add(new ListItem(
                    item.tk_Franquicia + " **** " + item.tk_UltimosCuatro + " diferido a " + item.tk_NumeroCuotas +
                    " Cuotas", item.tk_TokenId));
            }
            ddl_Token.DataBind();

            if (ddl_Token.Items.Count > 0)
                return true;

            return false;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Lists the client's enrolled accounts as "number-bank" text, where the value equals the text.
    /// If any exist it sets PagoConCuenta and hides the cancel-account button. Otherwise the flag
    /// stays null.
    /// </summary>
    private bool consultarCuentas(string IdentificacionTitular, int cdgimnasio)
    {
        try
        {
            Session["PagoConCuenta"] = null;

            foreach (PEL_AccountInfo item in cuentaBll.GetListAccountInfoInscrita(IdentificacionTitular, cdgimnasio))
            {
                ddlCuentas.Items.Add(new ListItem(item.aci_strNumero + "-" + item.aci_intBanco));
            }
            ddlCuentas.DataBind();

            if (ddlCuentas.Items.Count > 0)
            {
                Session["PagoConCuenta"] = true;
                btn_Cancelar_Cuenta.Visible = false;
                return true;
            }

            return false;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Fills the holder fields from the stored record. A client uses the gym's identification
    /// format, the document types and the contact data. A company uses its NIT and contact data.
    /// Errors are shown here and not rethrown, so the caller goes on.
    /// </summary>
    private void cargarDatos(string Identificacion, int cdgimnasio)
    {
        try
        {
            if (Session["Cliente"] != null)
            {
                gim_clientes cli = new gim_clientes();
                ClientesBll bllCliente = new ClientesBll();

                cli = bllCliente.GetClienteByIdentificacionYGym(Identificacion, cdgimnasio);

                ConfiguracionBll conf = new ConfiguracionBll();
                bool ValidaIdentificacionString = conf.ValidarIdentificacionString(cdgimnasio);

                if (cli != null)
                {
                    // The gym setting chooses between the text identification column and the
                    // numeric one.
                    if(ValidaIdentificacionString)
                    {
                        txt_Identificacion.Text = cli.cli_identifiString.ToString().Trim();
                    }
                    else
                    {
                        txt_Identificacion.Text = cli.cli_identifi.ToString().Trim();
                    }
                    TipoIdentificacionBll tipoIdentificacionBll = new TipoIdentificacionBll();

                    gim_tipo_identificacion tipo = new gim_tipo_identificacion();
                    // Null equivalence codes become "" so that binding to tipoiden_equivalencia
                    // gets a value for each row.
                    ddl_Tipo_Doc.DataSource = tipoIdentificacionBll.ListaTipoIdentificacionByGym(cdgimnasio).ConvertAll(t => new { tipoiden_equivalencia = t.tipoiden_equivalencia ?? "", t.tipoiden_descripc });
                    ddl_Tipo_Doc.DataValueField = "tipoiden_equivalencia";
                    ddl_Tipo_Doc.DataTextField = "tipoiden_descripc";
                    ddl_Tipo_Doc.DataBind();
                    ddl_Tipo_Doc.Items.Insert(0, new ListItem("SELECCIONE", "0"));

                    // A count of 1 means only the SELECCIONE placeholder was added, so the gym has
                    // no document types.
                    if (ddl_Tipo_Doc.Items.Count == 1)
                        throw new Exception("El gimnasio no tiene configurados los tipos de documento");

                    tipo = tipoIdentificacionBll.GetTipoId(Convert.ToInt32(cli.cli_tipo_identifi.ToString()), cdgimnasio);

                    // The client's numeric type is turned into its equivalence code for the hidden
                    // field. It falls back to "0" when either the type or its code is missing.
                    string equivalencia = tipo != null ? tipo.tipoiden_equivalencia != null ? tipo.tipoiden_equivalencia.ToString().Trim() : "0" : "0";
                    tipoIdentifi.Value = equivalencia;


                    txt_Correo.Text = cli.cli_mail.Trim();
                    txt_Direccion.Text = cli.cli_direccio.Trim();
                    txt_Nombres.Text = cli.cli_nombres.Trim();
                    txt_Apellidos.Text = cli.cli_primer_apellido.Trim() + " " + fun.IsNull(cli.cli_segundo_apellido).Trim();
                    txt_Celular.Text = cli.cli_celular.ToString();
                    // Parentheses are removed so that, for example, "(604)1234567" becomes
                    // "6041234567" and can pass the numeric check in validar.
                    txt_Telefono.Text = (cli.cli_telefono.ToString()).Replace("(", "").Replace(")", "");
                }
            }
            else if (Session["Empresa"] != null)
            {
                EmpresasClientesBll empBll = new EmpresasClientesBll();
                gim_empresasclientes emp = new gim_empresasclientes();

                emp = empBll.getEmpresaByNit(Identificacion, cdgimnasio);

                if (emp != null)
                {
                    txt_Identificacion.Text = emp.emprcli_strNit.Trim();

                    txt_Correo.Text = emp.emprcli_strEmail.Trim();
                    txt_Direccion.Text = emp.emprcli_strDireccion.Trim();
                    txt_Nombres.Text = emp.emprcli_strNombre.Trim();
                    // A company has no surname, so a fixed label fills the field and lets the
                    // surname checks in validar pass.
                    txt_Apellidos.Text = "Empresa cliente";
                    txt_Celular.Text = emp.emprcli_strTelefono.Trim();
                    // Both phone fields come from the one company phone value.
                    txt_Telefono.Text = (emp.emprcli_strTelefono.Trim()).Replace("(", "").Replace(")", "");
                }
            }
        }
        catch (Exception ex)
        {
            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }
    }
    /// <summary>
    /// Checks the form in a fixed order and throws on the first failure after moving focus to that
    /// field. The card fields are checked only for TC, the bank only for PSE, and account and bank
    /// for TD. The holder fields are checked for every method.
    /// </summary>
    private void validar()
    {
        try
        {
            if (ddl_MedioDePago.SelectedValue.ToString() == "TC")
            {
                if (String.IsNullOrEmpty(txt_num_tc.Text.Trim()))
                {
                    txt_num_tc.Text = "";
                    txt_num_tc.Focus();
                    throw new Exception("Por favor ingrese el número de su tarjeta.");
                }

                // The length is checked before the numeric test, so "12345" fails with the
                // 13-digit message and not the numbers-only message.
                if (txt_num_tc.Text.Trim().Length < 13)
                {
                    txt_num_tc.Focus();
                    throw new Exception("El número de tarjeta debe ser mínimo de 13 digitos.");
                }

                if (!fun.IsNumeric(txt_num_tc.Text.Trim()))
                {
                    txt_num_tc.Focus();
                    throw new Exception("Solo se permiten números sin espacios.");
                }

                if (!fun.IsValidCardNumber(txt_num_tc.Text))
                {
                    txt_num_tc.Focus();
                    throw new Exception("El número de tarjeta ingresado no es válido.");
                }

                if (ddl_Mes.SelectedIndex == 0)
                {
                    ddl_Mes.Focus();
                    throw new Exception("Por favor seleccione la fecha de vencimiento.");
                }

                // Both dates are built as the first day of a month and parsed in the current
                // culture. A card that expires in the current month therefore equals fechaActual
                // and passes. Only earlier months fail.
                DateTime fechaVencimiento =
                    Convert.ToDateTime("01/" + ddl_Mes.SelectedValue.ToString() + "/" + ddl_Año.SelectedValue.ToString());
                DateTime fechaActual = Convert.ToDateTime("01/" + System.DateTime.Now.Month + "/" + System.DateTime.Now.Year);

                if (fechaVencimiento < fechaActual)
                {
                    ddl_Mes.Focus();
                    throw new Exception("La fecha seleccionada indica que su tarjeta de crédito está vencida.");
                }

                if (string.IsNullOrEmpty(txt_cvv.Text.Trim()))
                {
                    txt_cvv.Text = "";
                    txt_cvv.Focus();
                    throw new Exception("Por favor ingrese el código de seguridad CVV.");
                }

                if (!fun.IsNumeric(txt_cvv.Text.Trim()))
                {
                    txt_cvv.Focus();
                    throw new Exception("Solo se permiten números sin espacios.");
                }

                if (ddl_Cuotas.SelectedIndex == 0)
                {
                    ddl_Cuotas.Focus();
                    throw new Exception("Por favor seleccione a cuantas cuotas desea diferir su pago.");
                }
            }

            else if (ddl_MedioDePago.SelectedValue.ToString() == "PSE")
            {
                if (ddl_Bancos.SelectedIndex == 0)
                {
                    ddl_Bancos.Focus();
                    throw new Exception("Por favor seleccione su banco.");
                }
            }
            // Debit account numbers must be numeric, and a bank must be chosen beyond the
            // placeholder.
            if (ddl_MedioDePago.SelectedValue.ToString() == "TD")
            {
                if (!fun.IsNumeric(txtNumeroCuenta.Text.Trim()))
                {
                    txtNumeroCuenta.Text = "";
                    txtNumeroCuenta.Focus();
                    throw new Exception("Por favor ingrese solo numeros.");
                }

                if (String.IsNullOrEmpty(txtNumeroCuenta.Text.Trim()))
                {
                    txtNumeroCuenta.Text = "";
                    txtNumeroCuenta.Focus();
                    throw new Exception("Por favor ingrese el número de su cuenta.");
                }

                if (ddl_Bancos.SelectedIndex == 0)
                {
                    ddl_Bancos.Focus();
                    throw new Exception("Por favor seleccione su banco.");
                }
            }

            if (string.IsNullOrEmpty(txt_Identificacion.Text.Trim()))
            {
                txt_Identificacion.Text = "";
                txt_Identificacion.Focus();
                throw new Exception("Por favor ingrese el documento del titular de la tarjeta.");
            }

            bool ValidaIdentificacionString = false;
            ConfiguracionBll confBll = new ConfiguracionBll();
            ValidaIdentificacionString = confBll.ValidarIdentificacionString(session_Plan.cdgimnasio);


            // Each known document type has its own format check. On failure, goto case "Error"
            // jumps to one shared message that names the selected type, for example a CC value
            // with letters.
            switch (ddl_Tipo_Doc.SelectedValue.ToString())
            {
                case "CC":
                    if(!fun.ValidarCC(txt_Identificacion.Text.Trim()))
                        goto case "Error";
                    break;
                case "CE":
                    if (!fun.ValidarCE(txt_Identificacion.Text.Trim()))
                        goto case "Error";
                    break;
                case "TI":
                    if (!fun.ValidarTI(txt_Identificacion.Text.Trim()))
                        goto case "Error";
                    break;
                case "NIT":
                    if (!fun.ValidarNIT(txt_Identificacion.Text.Trim()))
                        goto case "Error";
                    break;
                case "SSN":
                    if (!fun.ValidarSSN(txt_Identificacion.Text.Trim()))
                        goto case "Error";
                    break;
                case "PPN":
                case "LIC":
                case "TAX":
                    if (!fun.ValidarPPN_LIC_TAX(txt_Identificacion.Text.Trim()))
                        goto case "Error";
                    break;
                case "Error":
                    txt_Identificacion.Focus();
                    throw new Exception("Formato incorrecto para el tipo de documento " + ddl_Tipo_Doc.SelectedItem.ToString());
                // Types with no specific rule, the "0" placeholder included, must be numeric
                // unless the gym allows text identifications.
                default:
                    if (!ValidaIdentificacionString)
                    {
                        if (!fun.IsNumeric(txt_Identificacion.Text))
                        {
                            txt_Identificacion.Focus();
                            throw new Exception("Solo se permiten números sin espacios.");
                        }
                    }
                    break;
            }

            if (string.IsNullOrEmpty(txt_Correo.Text.Trim()))
            {
                txt_Correo.Text = "";
                txt_Correo.Focus();
                throw new Exception("Por favor ingrese el correo electrónico del titular de la tarjeta.");
            }

            // The text is first checked to be non-empty and then for email format, so each problem
            // gets its own message.
            if (!fun.IsEmail(txt_Correo.Text.Trim()))
            {
                txt_Correo.Focus();
                throw new Exception("Formato de correo electrónico inválido.");
            }

            if (string.IsNullOrEmpty(txt_Direccion.Text.Trim()))
            {
                txt_Direccion.Text = "";
                txt_Direccion.Focus();
                throw new Exception("Por favor ingrese la dirección del titular.");
            }

            // The address allows letters, digits and spaces. The names below allow only letters
            // and spaces.
            if (!fun.SoloLetrasYNumerosYEspacio(txt_Direccion.Text.Trim())){
                txt_Direccion.Focus();
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales.");
            }

            if (string.IsNullOrEmpty(txt_Nombres.Text.Trim()))
            {
                txt_Nombres.Text = "";
                txt_Nombres.Focus();
                throw new Exception("Por favor ingrese el nombre del titular de la tarjeta.");
            }

            if (!fun.SoloLetrasYEspacio(txt_Nombres.Text))
            {
                txt_Nombres.Focus();
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales.");
            }

            if (string.IsNullOrEmpty(txt_Apellidos.Text.Trim()))
            {
                txt_Apellidos.Text = "";
                txt_Apellidos.Focus();
                throw new Exception("Por favor ingrese el apellido del titular de la tarjeta.");
            }

            if (!fun.SoloLetrasYEspacio(txt_Apellidos.Text))
            {
                txt_Apellidos.Focus();
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales.");
            }

            if (string.IsNullOrEmpty(txt_Celular.Text.Trim()))
            {
                txt_Celular.Text = "";
                txt_Celular.Focus();
                throw new Exception("Por favor ingrese número de celular.");
            }

            // Mobile and landline numbers must be digits only. That is why cargarDatos removes
            // parentheses from the stored phone.
            if (!fun.IsNumeric(txt_Celular.Text.Trim()))
            {
                txt_Celular.Focus();
                throw new Exception("Solo se permiten números sin espacios.");
            }

            if (string.IsNullOrEmpty(txt_Telefono.Text.Trim()))
            {
                txt_Telefono.Text = "";
                txt_Telefono.Focus();
                throw new Exception("Por favor ingrese su número de teléfono.");
            }

            if (!fun.IsNumeric(txt_Telefono.Text.Trim()))
            {
                txt_Telefono.Focus();
                throw new Exception("Solo se permiten números sin espacios.");
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// In the post flow the cancel button sends the user to the client home page.
    /// </summary>
    protected void btnCancelarPost_Click(object sender, EventArgs e)
    {
        string url = "";
        url = "~/Cliente/Principal/Principal.aspx";

        Response.Redirect(ResolveUrl(url), false);
    }

    /// <summary>
    /// For a client, copies the debit account number, bank and account type onto the session client
    /// object, as btn_ConfirmarPago_Click does. With a company session it changes nothing.
    /// </summary>
    protected void btnInscribir_Click(object sender, EventArgs e)
    {
        if (Session["Cliente"] != null)
        {
            session_Clie = (ObjSession)Session["Cliente"];
            session_Plan = (ObjSession)Session["Plan_Seleccionado"];

            session_Clie.NumeroCuenta = txtNumeroCuenta.Text;
            session_Clie.Banco = ddl_Bancos.SelectedValue.ToString();
            session_Clie.TipoCuenta = ddlTipoCuenta.SelectedValue.ToString();
            if (ddlCuentas.Items.Count > 0)
                session_Clie.Cuentas = true;
        }
    }
    
    /// <summary>
    /// Layout for card enrollment (I): the card panel is visible from the start and TC is added to
    /// the method dropdown without clearing it.
    /// </summary>
    private void habilitarFormulario()
    {
        Session["PagoConToken"] = false;
        Mostrar_Div_Tokens = false;
        Mostrar_Div_Tipo_Pago = true;
        Mostrar_Div_Formulario = true;
        Mostrar_Div_TC = true;
        Mostrar_Div_PSE = false;
        Mostrar_Div_TUYA = false;
        Mostrar_Div_Cuentas = false;
        Mostrar_div_TD = false;
        
        llenarFechas();
        txt_num_tc.Focus();
        ddl_MedioDePago.Items.Add(new ListItem("TARJETA DE CRÉDITO", "TC"));
    }

    /// <summary>
    /// Shown only after a card enrolls successfully. It leads to the client's payment-data page
    /// with the same id.
    /// </summary>
    protected void btn_Continuar_Inscripcion_Click(object sender, EventArgs e)
    {
        Response.Redirect(ResolveUrl("~/Cliente/MisDatosDePago.aspx?id=" + Request["id"]), false);
    }
}
