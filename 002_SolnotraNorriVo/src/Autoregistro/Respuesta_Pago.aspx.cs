/*
 * Shows the outcome of the user's most recent payment and, on a first approval, turns it into
 * invoices, recurring charges, referral rewards and registration steps. On the first GET,
 * Page_Load calls consultarTransaccion. That method loads the latest transaction detail and its
 * transaction, then gets a result code from 0 to 3, either from the stored state or from the PSE
 * or TUYA web services. It renders that result through mostrarResultado and then updates the
 * stored transaction to match. An approved transaction that is not yet used goes through
 * generarFactura, which picks the gift, company or normal invoice path and stores the
 * CompraEmpresa, ProcesoRegistro and RegalarMembresia flags in Session for btn_Siguiente_Click to
 * read and clear. Each method re-reads the Cliente or Empresa session object into session_Clie,
 * and Cliente takes precedence.
 */
using Errores;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.wsPSE_P2P;
using Solnotra.NorriVo.wsTUYA_P2P;
using System;
using System.Collections.Generic;
using System.Web.UI;


namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Respuesta_Pago : System.Web.UI.Page
    {
        #region Variables
        /// <summary>
        /// Each handler replaces this with Session["Cliente"] or, failing that, Session["Empresa"]
        /// before using it; the empty instance created here stays in use only when neither key is
        /// set.
        /// </summary>
        ObjSession session_Clie = new ObjSession();
        ObjSession session_Memb = new ObjSession();
        /// <summary>
        /// Page_Load fills this from Session["Plan_Seleccionado"]. generarFactura clears that
        /// Session key but not this field, so case 1 of consultarTransaccion can still read the
        /// plan's convenio and referral codes after invoicing.
        /// </summary>
        ObjSession session_Plan = new ObjSession();
        /// <summary>
        /// Builds the authentication objects sent with the PSE and TUYA status queries.
        /// </summary>
        Autenticacion auth = new Autenticacion();
        /// <summary>
        /// Loads and persists PEL_Transaccion rows; consultarTransaccion and the invoice helpers
        /// write every state change through it.
        /// </summary>
        private PEL_TransaccionesBll tranBll = new PEL_TransaccionesBll();
        /// <summary>
        /// Removes step 9 after failed, rejected or invoiced payments and inserts steps 5 and 6
        /// after invoicing.
        /// </summary>
        private PasosRegistroBll prBll = new PasosRegistroBll();
        Funciones fun = new Funciones();
        EnvioMail mail = new EnvioMail();
        dLogs error = new dLogs();

        #endregion


        #region Propiedades
        /// <summary>
        /// Muesta Div con el resumen de la transacción
        /// </summary>
        public bool Mostrar_DIV_ListaResultados
        {
            // Reads and writes the Visible flag of the div directly, so when mostrarResultado
            // hides it for a pending transaction, the change takes effect in this same render.
            get { return div_ListaResultados.Visible; }
            set { div_ListaResultados.Visible = value; }
        }
        #endregion



        #region Eventos
        protected void Page_PreInit(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            // The user is sent to the login page, with the id query value carried along, only when
            // neither a Cliente nor an Empresa session exists. Redirect with false does not end
            // the request, but the else keeps the rest of this method from running.
            if (Session["Empresa"] == null && Session["Cliente"] == null)
            {
                Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), false);
            }
            else
            {
                // This may be null if no plan was selected; it is read later only in the approved
                // branch of consultarTransaccion.
                session_Plan = (ObjSession)Session["Plan_Seleccionado"];

                // Cliente wins when both keys are set, the same precedence used by every other
                // method here.
                if (Session["Cliente"] != null)
                    session_Clie = (ObjSession)Session["Cliente"];
                else if (Session["Empresa"] != null)
                    session_Clie = (ObjSession)Session["Empresa"];


                // The transaction is queried and processed only on the initial GET, so button
                // postbacks never rerun the payment handling or resend the emails.
                if (!IsPostBack)
                {
                    //el cliente ya termino el proceso de registro y quedó en preapertura
                    if (session_Clie.terminoRegistro(session_Clie.Usuario, session_Clie.cdgimnasio))
                        div_Pasos.Visible = false;
                    else
                    {
                        //el cliente no ha terminado el registro, entonces se muestran los pasos
                        lbl_Titulo.Text = "INSCRÍBETE AHORA";

                        // In an unfinished registration, the steps control is still hidden when
                        // the session's post flag is set.
                        if (session_Clie.post)
                        {
                            div_Pasos.Visible = false;
                        }
                        else
                        {
                            div_Pasos.Visible = true;
                        }
                    }

                    // The session user's identification and gym select which last transaction
                    // detail is shown.
                    consultarTransaccion(session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio);
                }
            }
        }

        /// <summary>
        /// Runs after an approved payment, when btn_Siguiente is visible, and chooses the next page
        /// from the flags that generarFactura left in Session.
        /// </summary>
        protected void btn_Siguiente_Click(object sender, EventArgs e)
        {
            try
            {
                if (Session["Cliente"] != null)
                    session_Clie = (ObjSession)Session["Cliente"];
                else if (Session["Empresa"] != null)
                    session_Clie = (ObjSession)Session["Empresa"];

                // Only generarFactura sets these flags, and only on an approved payment.
                // Convert.ToBoolean returns false for a missing (null) key, so without a fresh
                // approval the default purchases route is taken.
                bool CompraEmpresa = Convert.ToBoolean(Session["CompraEmpresa"]);
                bool ProcesoRegistro = Convert.ToBoolean(Session["ProcesoRegistro"]);
                bool RegalarMembresia = Convert.ToBoolean(Session["RegalarMembresia"]);

                // Clearing the flags right after reading them makes each one drive a single
                // navigation; the next payment starts again from false.
                Session["CompraEmpresa"] = null;
                Session["ProcesoRegistro"] = null;
                Session["RegalarMembresia"] = null;

                string pagina = "";

                // The order sets priority: a gift wins over a company purchase, which wins over a
                // registration or normal purchase. generarFactura can set RegalarMembresia
                // together with one of the others.
                if (RegalarMembresia)
                    pagina = "~/Cliente/Amigos/RegalarPlan.aspx?id=" + Request["id"];
                else if (CompraEmpresa)
                    pagina = "~/Empresa/ListaBeneficiarios.aspx";
                else
                {
                    if (ProcesoRegistro)
                    {
                        // A registration purchase whose branch is still in preapertura ends on the
                        // end-of-stage page instead of the purchases list; the return skips the
                        // second redirect.
                        if (fun.sucursalEnPreapertura(session_Clie.IdSucursal, session_Clie.cdgimnasio))
                        {
                            Response.Redirect(ResolveUrl("~/Cliente/FinEtapa1.aspx?id=" + Request["id"]), false);
                            return;
                        }
                    }
                    // This is the target for registration purchases in open branches and for every
                    // other purchase, keyed by the gym code.
                    pagina = "~/Cliente/MisCompras/Compras.aspx?Id=" + session_Clie.cdgimnasio;
                }

                

                Response.Redirect(ResolveUrl(pagina), false);
            }
            catch (Exception ex)
            {
                // Errors are logged and shown in lblMensaje rather than propagated, so the user
                // stays on this page.
                error.EscribirError(ex);
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Company sessions go back to the beneficiary list and everyone else goes to the payment
        /// page with the same id. In the pending case the button's text reads VOLVER AL INICIO, but
        /// it still follows this routing.
        /// </summary>
        protected void btn_Reintentar_Click(object sender, EventArgs e)
        {
            string pagina = "";
            if (Session["Empresa"] != null)
                pagina = "~/Empresa/ListaBeneficiarios.aspx";
            else
            {
                pagina = "~/Autoregistro/Pago.aspx?id=" + Request["id"];
            }
            Response.Redirect(ResolveUrl(pagina),false);
          
        }

        protected void btn_Imprimir_Click(object sender, EventArgs e)
        {
            // The script is emitted into the postback's response, so the browser opens its print
            // dialog once the page reloads with the receipt fields.
            ClientScript.RegisterStartupScript(GetType(), "Script", "<script>window.print();</script>");
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Consultar la transacción del cliente, hacer las respectivas verificaciones y finalmente mostrar la respuesta generada por el banco, entidad financiera o la página PLACETOPAY.COM
        /// </summary>
        /// <param name="Identificacion"></param>
        /// <param name="cdgimnasio"></param>
        private void consultarTransaccion(string Identificacion, int cdgimnasio)
        {
            try
            {
                // session_Clie is refreshed here as well, because the emails and step updates
                // below read from it.
                if (Session["Cliente"] != null)
                    session_Clie = (ObjSession)Session["Cliente"];
                else if (Session["Empresa"] != null)
                    session_Clie = (ObjSession)Session["Empresa"];

                //buscar detalle compra por Identificacion
                PEL_TransaccionDetalle TranDet = new PEL_TransaccionDetalle();
                PEL_Transaccion Tran = new PEL_Transaccion();

                // Only the latest detail for this identification and gym is considered; its
                // FK_strReferencia then leads to the transaction header.
                TranDet = tranBll.GetDetalleUltimaTransaction(Identificacion, cdgimnasio);

                // A missing detail or header throws into the catch below, which shows the message
                // and hides both navigation buttons.
                if (TranDet == null)
                    throw new Exception("No se encontró el detalle de la transacción para este usuario.");

                //buscar la compra por referencia
                Tran = tranBll.GetTransactionByReferencia(TranDet.FK_strReferencia, TranDet.cdgimnasio);

                if (Tran == null)
                    throw new Exception("No se encontró la transacción para este usuario.");

                // The subtitle reflects the state stored before this visit, not the result
                // computed below.
                if (Tran.tran_strEstado == "PENDIENTE")
                    lbl_Subtitulo.Text = "ESTADO DE TU TRANSACCIÓN";

                // Starting at 0 means any payment method other than PSE, TE or TC, and any TC
                // state outside the four listed, is handled as failed.
                int Resultado = 0;  // 0 = Fallida, 1 = Aprobada, 2 = Rechazada, 3 = Pendiente

                /////////////////////////////
                //consultar el servicio web para el PSE, hacer las respectivas verificaciones y finalmente mostrar la respuesta generada por los bancos y entidades financieras
                if (Tran.tran_strMedioPago == "PSE")
                {
                    // A PSE payment already stored as APROBADA is not queried again. Any other
                    // stored state asks the PSE service, which also refreshes the reason code and
                    // text; TE payments always ask the TUYA service.
                    if (Tran.tran_strEstado == "APROBADA")
                    {
                        Resultado = 1;
                    }
                    else
                    {
                        Resultado = consultarResultadoTransaccion_PSE(Tran, TranDet);
                    }

                }
                else if (Tran.tran_strMedioPago == "TE")
                    Resultado = consultarResultadoTransaccion_TUYA(Tran, TranDet);
                else if (Tran.tran_strMedioPago == "TC")
                {
                    // Card payments are not queried here; the stored state maps straight to the
                    // result code, for example RECHAZADA gives 2.
                    if (Tran.tran_strEstado == "FALLIDA")
                        Resultado = 0;
                    else if (Tran.tran_strEstado == "APROBADA")
                        Resultado = 1;
                    else if (Tran.tran_strEstado == "RECHAZADA")
                        Resultado = 2;
                    else if (Tran.tran_strEstado == "PENDIENTE")
                        Resultado = 3;
                }

                //Mostrar resultados
                mostrarResultado(Resultado, Tran, TranDet);

                //validar resultado de la transacción
                switch (Resultado)
                {
                    // The receipt is rendered before this switch updates the transaction, so the
                    // labels show the result even if a later step throws. On failure the user may
                    // retry, step 9 is removed, the transaction is closed as FALLIDA and marked
                    // used, and a failed-payment email goes to the session user.
                    case 0:
                        //fallida
                        btn_Siguiente.Visible = false;
                        btn_Reintentar.Visible = true;
                        prBll.DeletePaso(session_Clie.Usuario, 9, TranDet.cdgimnasio);
                        Tran.tran_strEstado = "FALLIDA";
                        Tran.tran_bitUsada = true;
                        tranBll.UpdateTransaccion(Tran);
                        mail.Enviar_Correo_Desde_Gimnasio(cdgimnasio, session_Clie.CorreoUsuario, session_Clie.NombreGimnasio + " - Pago Fallido ", mail.Cuerpo_Correo_Pago_Fallido(session_Clie.NombreUsuario, session_Clie.Usuario, cdgimnasio));
                        break;
                    // If the transaction is already used, only Siguiente is shown. Reloading the
                    // page after invoicing therefore does not bill, email or log again.
                    case 1:
                        //aprobado
                        if (Tran.tran_bitUsada == true)
                        {
                            btn_Siguiente.Visible = true;
                            btn_Reintentar.Visible = false;
                            break;
                        }
                        // The APROBADA state is saved first. generarFactura runs only if that
                        // update reports success; otherwise the exception below tells the user to
                        // contact the gym, citing the reference.
                        Tran.tran_strEstado = "APROBADA";
                        if (tranBll.UpdateTransaccion(Tran))
                        {
                            // generarFactura may throw, for example when the invoice insert fails.
                            // That skips the plan transfer and logging below and lands in the
                            // outer catch, which hides both buttons.
                            generarFactura(Tran, TranDet);
                            btn_Siguiente.Visible = true;
                            btn_Reintentar.Visible = false;


                            if (session_Clie != null)
                            {
                                // A plan transfer is recorded only when both the new branch and
                                // the new plan in the session are non-zero.
                                if (session_Clie.NuevaSucursal != 0 && session_Clie.NuevoPlan != 0)
                                {
                                    if (!InsertarTranferenciaPlan(session_Clie.IdentificacionUsuario, session_Clie.NuevoPlan, session_Clie.NuevaSucursal, session_Clie.cdgimnasio))
                                    {
                                        throw new Exception("Su compra fue éxitosa pero ocurrio un error al actualizar su transferencia de plan");
                                    }
                                }
                            }

                                #region Se guarda el log de pagos...
                                LogPagosBll LogPagosBLL = new LogPagosBll();
                                gim_detalle_factura Factura = new gim_detalle_factura();
                                DetalleFacturaBll DetalleFacturaBLL = new DetalleFacturaBll();
                                // The invoice is looked up by the payment reference; its
                                // det_factura number goes into the promo-code record and the
                                // payment log.
                                Factura = DetalleFacturaBLL.GetNumeroFactbyComprobante(Tran.tran_strReferencia);


                                ClientesBll ClientesBLL = new ClientesBll();
                                gim_clientes Cliente = new gim_clientes();
                                Cliente = ClientesBLL.GetClienteByIdentificacionYGym(session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio);
                                string Convenio = "";
                                // cli_codigosPromocionales holds pipe-separated entries prefixed
                                // cRegalo=, cConvenio= and cReferido=, and only the convenio part
                                // is kept. For example "cRegalo=|cConvenio= ABC|cReferido=" gives
                                // Convenio "ABC" after the prefix is removed and the value is
                                // trimmed.
                                if (Cliente.cli_codigosPromocionales != null && Cliente.cli_codigosPromocionales != "")
                                {
                                    string[] Codigos = Cliente.cli_codigosPromocionales.ToString().Split('|');
                                    if (Codigos.Length > 0)
                                    {
                                        string Regalo = Codigos[0] == null ? "" : Codigos[0].Replace("cRegalo=", "");
                                        string copc = Codigos[1] == null ? "" : Codigos[1].Replace("cConvenio=", "");
                                        string creferido = Codigos[2] == null ? "" : Codigos[2].Replace("cReferido=", "");

                                        if (copc != "")
                                        {
                                            Convenio = copc.ToString().Trim();
                                        }
                                    }
                                }
                                // When Session["Convenio"] is set, the plan's CodigoCortConv takes
                                // precedence over the code parsed from the client record, and the
                                // row is stored with promo type 1.
                                if (Session["Convenio"] != null)
                                {
                                    tblClientesXCodigopromocional listaClientesCont = new tblClientesXCodigopromocional();
                                    listaClientesCont.DescripcionCodigo = session_Plan.CodigoCortConv == null ? Convenio : session_Plan.CodigoCortConv.ToString();
                                    listaClientesCont.FechaCreacion = System.DateTime.Now;
                                    listaClientesCont.FKCodigopromocionalID = 1; // CONVENIO
                                    listaClientesCont.IdentificacionCliente = session_Clie.IdentificacionUsuario;
                                    listaClientesCont.intEmpresa = cdgimnasio;
                                    listaClientesCont.intSucursal = session_Plan.IdSucursal;
                                    listaClientesCont.intNumeroFactura = Factura.det_factura;
                                    ClientesXCodigosPromocionalesBll controllistaClientesCon = new ClientesXCodigosPromocionalesBll();

                                    if (controllistaClientesCon.Insert(listaClientesCont))
                                    {
                                    }

                                    //MODIFICA EL CAMPO CODIGO PROMOCIONAL
                                    Cliente.cli_codigosPromocionales = null;
                                    // Both branches then clear cli_codigosPromocionales on the
                                    // client; the results of Insert and UpdateCliente are not
                                    // checked.
                                    if (ClientesBLL.UpdateCliente(Cliente))
                                    {
                                    }
                                }
                                else if (session_Plan != null && session_Plan.CodigoReferido != null && session_Plan.CodigoReferido.Trim() != "")
                                {
                                    // Without a convenio in session, a non-blank referral code on
                                    // the selected plan is recorded instead, with promo type 2. At
                                    // most one of the two records is written per payment.
                                    tblClientesXCodigopromocional listaClientesCont = new tblClientesXCodigopromocional();
                                    listaClientesCont.DescripcionCodigo = session_Plan.CodigoReferido.ToString();
                                    listaClientesCont.FechaCreacion = System.DateTime.Now;
                                    listaClientesCont.FKCodigopromocionalID = 2; // REFERIDO
                                    listaClientesCont.IdentificacionCliente = session_Clie.IdentificacionUsuario;
                                    listaClientesCont.intEmpresa = cdgimnasio;
                                    listaClientesCont.intSucursal = session_Plan.IdSucursal;
                                    listaClientesCont.intNumeroFactura = Factura.det_factura;
                                    ClientesXCodigosPromocionalesBll controllistaClientesCon = new ClientesXCodigosPromocionalesBll();

                                    if (controllistaClientesCon.Insert(listaClientesCont))
                                    {

                                    }


                                    //MODIFICA EL CAMPO CODIGO PROMOCIONAL
                                    Cliente.cli_codigosPromocionales = null;
                                    if (ClientesBLL.UpdateCliente(Cliente))
                                    {
                                    }

                                }
                                //Se guarda log Pago
                                if (LogPagosBLL.InsertLogPago(Tran.tran_strReferencia, Tran.cdgimnasio, Tran.tran_strEstado, Tran.tran_strReasonText, Factura.det_factura) != 1)
                                {
                                    // A log insert that returns anything other than 1 is only
                                    // written to the error log, and the approval flow continues.
                                    error.EscribirError("No se guardo el log de pago para la transaccion" + Tran.tran_strReferencia.ToString());
                                }
                                #endregion

                        }
                        else
                        {
                            throw new Exception("Su pago fue éxitoso pero ocurrio un error al actualizar su compra. Por favor comuniquese con su gimnasio con el IdTransaction: " + TranDet.FK_strReferencia);
                        }
                        break;
                    // For a rejected payment, the transaction is closed as RECHAZADA and marked
                    // used. If a recurring debit charge exists for the buyer's identification and
                    // gym, it is deactivated before the declined-payment email is sent.
                    case 2:
                        //rechazada
                        btn_Reintentar.Visible = true;
                        btn_Siguiente.Visible = false;
                        prBll.DeletePaso(session_Clie.Usuario, 9, TranDet.cdgimnasio);


                        Tran.tran_strEstado = "RECHAZADA";
                        Tran.tran_bitUsada = true;
                        tranBll.UpdateTransaccion(Tran);

                        //Actualizar el cobro recurrente (después de la 1ra vez que no se cobre el dinero)
                        PEL_CobroRecuDebito CobroRecurrente = new PEL_CobroRecuDebito();
                        CobroRecuDebitoBll objCobroRecurrente = new CobroRecuDebitoBll();

                        CobroRecurrente = objCobroRecurrente.GetCobroRecuDebito(TranDet.det_strIdentificacion, TranDet.cdgimnasio);

                        if (CobroRecurrente != null)
                        {
                            CobroRecurrente.crd_activa = false;
                            objCobroRecurrente.Update(CobroRecurrente);
                        }

                        mail.Enviar_Correo_Desde_Gimnasio(cdgimnasio, session_Clie.CorreoUsuario, session_Clie.NombreGimnasio + " - Pago Rechazado ", mail.Cuerpo_Correo_Pago_Declinado(session_Clie.NombreUsuario, session_Clie.Usuario, cdgimnasio));
                        break;
                    // For a pending payment, only the state is rewritten and tran_bitUsada is left
                    // as it was, so a later visit evaluates the transaction again.
                    case 3:
                        //pendiente
                        Tran.tran_strEstado = "PENDIENTE";
                        tranBll.UpdateTransaccion(Tran);
                        btn_Siguiente.Visible = false;
                        btn_Reintentar.Text = "VOLVER AL INICIO";
                        btn_Reintentar.Visible = true;
                        break;
                }

                // PSE results are logged here without an invoice number for every outcome that got
                // through the switch, so a first-time PSE approval produces two log entries.
                if (Tran.tran_strMedioPago == "PSE")
                {
                    #region Se guarda el log de pagos...
                    LogPagosBll LogPagosBLL = new LogPagosBll();
                    //Se guarda log Pago
                    if (LogPagosBLL.InsertLogPago(Tran.tran_strReferencia, Tran.cdgimnasio, Tran.tran_strEstado, Tran.tran_strReasonText, null) != 1)
                    {
                        error.EscribirError("No se guardo el log de pago para la transaccion" + Tran.tran_strReferencia.ToString());
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookups, the web services or generarFactura ends here: it
                // is logged and shown to the user, and both navigation buttons are hidden.
                error.EscribirError(ex);
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
                btn_Siguiente.Visible = false;
                btn_Reintentar.Visible = false;
            }
        }//Fin consultarTransaccion


        private void generarFactura(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet)
        {
            try
            {
                // Clearing the selected plan ends the purchase in Session; consultarTransaccion
                // keeps working with the session_Plan field it read earlier.
                Session["Plan_Seleccionado"] = null;
                if (Session["Cliente"] != null)
                    session_Clie = (ObjSession)Session["Cliente"];
                else if (Session["Empresa"] != null)
                    session_Clie = (ObjSession)Session["Empresa"];

                bool CompraEmpresa = false;
                bool ProcesoRegistro = false;
                bool RegalarMembresia = false;
                bool CodigoReferido = false;

                //verificar que es una compra inicial del cliente
                if (TranDet.det_strTipoCompra == "PROCESO DE REGISTRO" || TranDet.det_strTipoCompra == "ENTRADA UNICA")
                {
                    // ENTRADA UNICA purchases are treated like registration purchases, both here
                    // and in the routing of btn_Siguiente_Click.
                    ProcesoRegistro = true;
                    Session["ProcesoRegistro"] = true;
                }
                else if (TranDet.det_strTipoCompra == "EMPRESA CLIENTE")
                {
                    CompraEmpresa = true;
                    Session["CompraEmpresa"] = true;
                }

                // A beneficiary identification marks the purchase as a gift whatever its purchase
                // type, so RegalarMembresia can be set together with ProcesoRegistro or
                // CompraEmpresa.
                if (!string.IsNullOrEmpty(TranDet.det_strIdentificacionMemb))
                {
                    RegalarMembresia = true;
                    Session["RegalarMembresia"] = true;
                }

                // The referral code is only noted here; the campaign reward is processed after
                // invoicing.
                if (!string.IsNullOrEmpty(TranDet.det_strCodigoReferido))
                    CodigoReferido = true;


                //verificar que acepto pago recurrente
                if (Tran.tran_strTipoPago == "RECURRENTE" && Tran.tran_strMedioPago != "PSE")
                    if (!insertarCompraRecurrente(Tran, TranDet))
                        throw new Exception("Ocurrió un error al programar su pago recurrente, sin embargo su pago se realizó exitosamente, por favor contacte su gimnasio para cofigurar su pago recurrente");

                // By this point, a RECURRENTE non-PSE payment has already been scheduled. If
                // scheduling failed, the exception stops the method before any invoice is written,
                // and since tran_bitUsada is set only by a successful insert, a later load runs
                // generarFactura again.
                if (RegalarMembresia)
                {
                    // On the gift path, the invoice is created for the beneficiary, and the
                    // beneficiary's latest plan then supplies the invoice number used in both
                    // emails.
                    if (insertarFacturaMembresia(Tran, TranDet, session_Clie.Usuario))
                    {

                        PlanesUsuarioBll PlanesUsuarioBLL = new PlanesUsuarioBll();
                        gim_planes_usuario ultimoPlan = new gim_planes_usuario();

                        //Se busca el usuario que acaba de ser registrado
                        ultimoPlan = PlanesUsuarioBLL.GetUltimoPlanDelCliente(TranDet.det_strIdentificacionMemb, TranDet.cdgimnasio);

                        if (ultimoPlan == null)
                            throw new Exception("No se encontró la factura de la membresía. Por favor contacte su gimnasio.");

                        //Se extrae el numero de factura
                        string numerofactura = ultimoPlan.plusu_numero_fact.ToString();
                        string idsucursal = ultimoPlan.plusu_sucursal.ToString();
                        // The displayed invoice number joins the invoice and the branch; for
                        // example plusu_numero_fact 1234 with plusu_sucursal 5 gives "1234-5".
                        numerofactura = numerofactura + "-" + idsucursal;

                        //Se busca el objeto cliente
                        ClientesBll ClientesBLL = new ClientesBll();
                        gim_clientes Cliente = new gim_clientes();
                        Cliente = ClientesBLL.GetClienteByIdentificacionYGym(TranDet.det_strIdentificacionMemb, session_Clie.cdgimnasio);

                        //Se extrae el Nombre del cliente 
                        string Nombre = "";
                        // A beneficiary with no client record still gets the email, with an empty
                        // name.
                        if (Cliente != null)
                            Nombre = Cliente.cli_nombres;

                        // The buyer receives the gift confirmation, and the beneficiary receives a
                        // separate notice at det_strCorreoMembresia that names the buyer.
                        mail.Enviar_Correo_Desde_Gimnasio(session_Clie.cdgimnasio, session_Clie.CorreoUsuario, session_Clie.NombreGimnasio + " - Tu regalo ha sido éxitoso", mail.Cuerpo_Correo_Membresia_Benefactor(session_Clie.NombreUsuario, TranDet.det_strIdentificacionMemb, TranDet.det_strCorreoMembresia, TranDet.det_strNombrePlan, TranDet.det_strNombreSucursal, session_Clie.NombreGimnasio, numerofactura, session_Clie.cdgimnasio));
                        mail.Enviar_Correo_Desde_Gimnasio(session_Clie.cdgimnasio, TranDet.det_strCorreoMembresia, session_Clie.NombreGimnasio + " - Eres el beneficiario de una membresía", mail.Cuerpo_Correo_Membresia_Beneficiario(Nombre, TranDet.det_strCorreoMembresia, session_Clie.NombreUsuario, TranDet.det_strNombrePlan,
                            TranDet.det_strNombreSucursal, session_Clie.NombreGimnasio, numerofactura, session_Clie.cdgimnasio, session_Clie.NombreUsuario));
                    }
                    else
                        throw new Exception("Su pago fue éxitoso pero ocurrió un error al guardar su factura, Por favor cierre sesion e intentelo mas tarde.");
                }//fin - if (RegalarMembresia)
                else
                {   //No es regalo, Compra normal...
                    // The && short-circuits, so company purchases never call insertarFactura and
                    // fall to the CompraEmpresa branch; a failed insert for anyone else reaches
                    // the final else.
                    if (!CompraEmpresa && insertarFactura(Tran, TranDet, session_Clie.Usuario))
                    {
                        // Registration purchases add step 6, keyed by the session email and
                        // pointing to the main page; other purchases only get the success email.
                        if (ProcesoRegistro)
                        {
                            //se inserto el proceso de registro
                            prBll.InsertarPaso(session_Clie.CorreoUsuario, session_Clie.cdgimnasio, 6, "~/Cliente/Principal/Principal.aspx?id=" + Request["id"]);
                        }

                        mail.Enviar_Correo_Desde_Gimnasio(session_Clie.cdgimnasio, session_Clie.CorreoUsuario, session_Clie.NombreGimnasio + " - Pago Exitoso ", mail.Cuerpo_Correo_Pago_Exitoso(session_Clie.NombreUsuario, session_Clie.Usuario, TranDet.det_strNombrePlan, TranDet.det_strNombreSucursal, TranDet.det_dtmFechaInicio, session_Clie.cdgimnasio));
                    }
                    else if (CompraEmpresa)
                    {
                        //se inserto el proceso de registro
                        prBll.InsertarPaso(session_Clie.Usuario, session_Clie.cdgimnasio, 5, "~/Empresa/Default.aspx");

                        // Company purchases first add step 5 for the company user. Corporativo
                        // companies get their email and then per-beneficiary invoices through
                        // insertarFacturasEmpresa, while convenio companies receive only the
                        // email.
                        if (session_Clie.Corporativo)
                        {
                            mail.Enviar_Correo_Desde_Gimnasio(session_Clie.cdgimnasio, session_Clie.CorreoUsuario, session_Clie.NombreGimnasio + " - Pago Éxitoso - Empresa Corporativo", mail.Cuerpo_Correo_Pago_Exitoso_EmpresaCorporativo(session_Clie.ContactoEmpresa, session_Clie.NombreUsuario, session_Clie.CorreoUsuario, TranDet.det_dtmFechaInicio, session_Clie.cdgimnasio));

                            insertarFacturasEmpresa(Tran, TranDet);
                        }
                        else if (session_Clie.Convenio)
                            mail.Enviar_Correo_Desde_Gimnasio(session_Clie.cdgimnasio, session_Clie.CorreoUsuario, session_Clie.NombreGimnasio + " - Pago Éxitoso - Empresa Convenio", mail.Cuerpo_Correo_Pago_Exitoso_EmpresaConvenio(session_Clie.ContactoEmpresa, session_Clie.NombreUsuario, session_Clie.CorreoUsuario, session_Clie.cdgimnasio));

                    }
                    else
                    {
                        // Reintentar is made visible here, but once this exception propagates, the
                        // outer catch in consultarTransaccion hides both buttons again.
                        btn_Reintentar.Visible = true;
                        throw new Exception("Su pago fue éxitoso pero ocurrió un error al guardar su factura, Por favor cierre sesion e intentelo mas tarde.");
                    }
                }//fin - Compra 

                //validacion de campaña de referidos
                if (CodigoReferido)
                {
                    // procesarCampañaReferidos acts only while the referral's ref_Estado is false,
                    // so it is called before UpdateEstado is applied to the same code.
                    procesarCampañaReferidos(TranDet.det_strCodigoReferido.Trim());

                    ReferidoBll objReferido = new ReferidoBll();
                    objReferido.UpdateEstado(TranDet.det_strCodigoReferido.Trim());
                }
            }
            catch (Exception ex)
            {
                // The exception is logged here and rethrown so that consultarTransaccion's catch
                // shows the message; it is therefore logged a second time there.
                error.EscribirError(ex);
                throw ex;
            }

        }//fin - generarFactura

        /// <summary>
        /// Consultar el resultado de la transaccion, enviando la autenticación y la transacción ID de la transacción al ws de PSE
        /// </summary>
        /// <param name="Tran"></param>
        /// <returns>(0 = Fallida), (1 = Aprobada), (2 = Rechazada), (3 = Pendiente)</returns>
        private int consultarResultadoTransaccion_PSE(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet)
        {
            try
            {

                // A new service client is created on each call. The authentication is built from
                // the detail's det_dcmValor_CI amount, gym and branch.
                PlacetoPay_PSEPortClient Servicio = new PlacetoPay_PSEPortClient();
                Solnotra.NorriVo.wsPSE_P2P.TransactionInformation Resultado = new Solnotra.NorriVo.wsPSE_P2P.TransactionInformation();

                Resultado = Servicio.getTransactionInformation(auth.autenticarPSE(TranDet.det_dcmValor_CI, TranDet.cdgimnasio, TranDet.det_intIdSucursal), Tran.tran_intTransactionId);

                if (Resultado == null)
                    throw new Exception("No se encontró la transacción: " + Tran.tran_strReferencia + " en el sistema de pagos. Por favor contacte su gimnasio.");

                // The provider's reason code and text are saved before returning, so the Motivo
                // field and the payment log show them.
                Tran.tran_strReasonCode = Resultado.responseReasonCode;
                Tran.tran_strReasonText = Resultado.responseReasonText;
                tranBll.UpdateTransaccion(Tran);

                // The response code is returned unchanged and becomes the switch value in
                // consultarTransaccion. A code outside 0 to 3 matches no case there, so only the
                // reason fields change.
                return Convert.ToInt32(Resultado.responseCode);
            }
            catch (Exception ex)
            {
                // The exception is rethrown to consultarTransaccion, which hides both buttons; a
                // failed query never falls back to a default result.
                error.EscribirError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Consultar el resultado de la transaccion y enviando la autenticación y la transacción ID de la transacción al ws de TUYA
        /// </summary>
        /// <param name="Tran"></param>
        /// <returns>(0 = Fallida), (1 = Aprobada), (2 = Rechazada), (3 = Pendiente)</returns>
        private int consultarResultadoTransaccion_TUYA(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet)
        {
            try
            {
                // This repeats the sequence of consultarResultadoTransaccion_PSE against the TUYA
                // service and is used for every TE payment, whatever its stored state.
                PlacetoPay_TuyaPortClient Servicio = new PlacetoPay_TuyaPortClient();
                Solnotra.NorriVo.wsTUYA_P2P.TransactionInformation Resultado = new Solnotra.NorriVo.wsTUYA_P2P.TransactionInformation();

                Resultado = Servicio.getTransactionInformation(auth.autenticarTUYA(TranDet.det_dcmValor_CI, TranDet.cdgimnasio, TranDet.det_intIdSucursal), Tran.tran_intTransactionId);

                if (Resultado == null)
                    throw new Exception("No se encontró la transacción: " + Tran.tran_strReferencia + " en el sistema de pagos. Por favor contacte su gimnasio.");

                Tran.tran_strReasonCode = Resultado.responseReasonCode;
                Tran.tran_strReasonText = Resultado.responseReasonText;
                tranBll.UpdateTransaccion(Tran);

                return Convert.ToInt32(Resultado.responseCode);
            }
            catch (Exception ex)
            {
                error.EscribirError(ex);
                throw ex;
            }
        }

        private bool insertarFactura(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, string Usuario)
        {
            try
            {
                PlanesUsuarioBll PlanesUsuarioBLL = new PlanesUsuarioBll();
                // The plan invoice is created from the detail's amount pairs, start date and
                // payment reference. Only on success is step 9 removed and the transaction marked
                // used and saved, which is what keeps case 1 from invoicing it again.
                if (PlanesUsuarioBLL.InsertFactura(TranDet.det_intIdPlan, TranDet.det_intIdSucursal, TranDet.det_strIdentificacion,
                    Tran.tran_strMedioPago, TranDet.det_dcmValor_SI, TranDet.det_dcmValor_CI, TranDet.det_dcmValorAdi_SI, TranDet.det_dcmValorAdi_CI,
                    TranDet.det_dtmFechaInicio, Tran.tran_strReferencia, TranDet.cdgimnasio))
                {
                    prBll.DeletePaso(Usuario, 9, TranDet.cdgimnasio);
                    Tran.tran_bitUsada = true;
                    tranBll.UpdateTransaccion(Tran);

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // Exceptions become false, which generarFactura turns into its save-invoice error.
                error.EscribirError(ex);
                return false;
            }
        }

        private bool insertarFacturaMembresia(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, string Usuario)
        {
            try
            {
                PlanesUsuarioBll PlanesUsuarioBLL = new PlanesUsuarioBll();
                // Without a company session, the gift is invoiced through InsertFacturaMembresia;
                // with one, the company variant also receives the company's identification from
                // Session["Empresa"].
                if (Session["Empresa"] == null)
                {
                    if (PlanesUsuarioBLL.InsertFacturaMembresia(TranDet.det_intIdPlan, TranDet.det_intIdSucursal, TranDet.det_strIdentificacion,
                        TranDet.det_strIdentificacionMemb, Tran.tran_strMedioPago, TranDet.det_dcmValor_SI, TranDet.det_dcmValor_CI, TranDet.det_dcmValorAdi_SI, TranDet.det_dcmValorAdi_CI,
                        TranDet.det_dtmFechaInicio, Tran.tran_strReferencia, TranDet.cdgimnasio))
                    {
                        prBll.DeletePaso(Usuario, 9, TranDet.cdgimnasio);
                        // When insertarFacturasEmpresa is the caller, Tran is the per-beneficiary
                        // object built there, so the used flag and the update apply to that
                        // object.
                        Tran.tran_bitUsada = true;
                        tranBll.UpdateTransaccion(Tran);

                        return true;
                    }
                }
                else
                {
                    // This local variable shadows the session_Clie field, but only inside this
                    // branch.
                    ObjSession session_Clie = (ObjSession)Session["Empresa"];
                    if (PlanesUsuarioBLL.InsertFacturaMembresiaClientesEmpresa(TranDet.det_intIdPlan, TranDet.det_intIdSucursal, TranDet.det_strIdentificacion,
                         TranDet.det_strIdentificacionMemb, Tran.tran_strMedioPago, TranDet.det_dcmValor_SI, TranDet.det_dcmValor_CI, TranDet.det_dcmValorAdi_SI, TranDet.det_dcmValorAdi_CI,
                         TranDet.det_dtmFechaInicio, Tran.tran_strReferencia, TranDet.cdgimnasio, session_Clie.IdentificacionUsuario))
                    {
                        prBll.DeletePaso(Usuario, 9, TranDet.cdgimnasio);
                        Tran.tran_bitUsada = true;
                        tranBll.UpdateTransaccion(Tran);

                        return true;
                    }
                }

                // This is reached when the chosen insert returns false; as with an exception, the
                // transaction is left unmarked.
                return false;
            }
            catch (Exception ex)
            {
                error.EscribirError(ex);
                return false;
            }
        }//insertarFacturaMembresia

        private bool insertarCompraRecurrente(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet)
        {
            try
            {
                PEL_TokenBll tokenBLL = new PEL_TokenBll();
                PEL_Tokens token = new PEL_Tokens();
                // The token recorded on the transaction is looked up; if it is not found, only an
                // error is logged and no recurring charge is created.
                token = tokenBLL.GetTokenByIdToken(Tran.tran_strTokenUtilizado);

                if (token == null)
                {
                    error.EscribirError("No existe el token " + Tran.tran_strTokenUtilizado + ". No se puede agregar la recurrencia.");
                    return true; //retorno true para que continue la creacion del paso de registro
                }

                PEL_CobrosRecurrentesBll CobroRecurrente = new PEL_CobrosRecurrentesBll();
                PEL_CobrosRecurrentes reco = new PEL_CobrosRecurrentes();
                // The new recurring charge starts active, with zero retries and the current time
                // as its last attempt.
                reco.cdgimnasio = TranDet.cdgimnasio;
                reco.cr_intIdPlan = TranDet.det_intIdPlan;
                reco.cr_intIdSucursal = TranDet.det_intIdSucursal;
                reco.cr_intReintentos = 0;
                reco.cr_bitEstado = true;
                reco.cr_dtmFechaUltimoReintento = DateTime.Now;

                PlanesBll planesBLL = new PlanesBll();
                gim_planes plan = new gim_planes();
                plan = planesBLL.GetPlanByIdPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
                // The next charge date is one month after the start date when the plan is not
                // found; otherwise it is the start date plus the plan's day count. For example,
                // day 1 of a 31-day month plus 30 days gives day 31.
                if (plan == null)
                    reco.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddMonths(1);
                else
                {
                    DatosPago dp = new DatosPago();
                    int diasPlan = dp.calcularCantidadDiasPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
                    reco.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddDays(diasPlan);
                }
                reco.cr_strIdentificacion = TranDet.det_strIdentificacion.Trim();
                reco.FK_strTokenUtilizado = Tran.tran_strTokenUtilizado.Trim();

                // Any existing charge for the session user, plan, branch and gym is removed with
                // the COMPRAR RENOVAR mode before the new one is inserted, and the method returns
                // the insert's result.
                CobroRecurrente.DeleteCobroRecurrente(session_Clie.IdentificacionUsuario, TranDet.det_intIdPlan, TranDet.det_intIdSucursal, session_Clie.cdgimnasio, "COMPRAR RENOVAR", reco.cr_Id, null);

                return CobroRecurrente.InsertCobroRecurrente(reco);
            }
            catch (Exception ex)
            {
                // Exceptions return false, which makes generarFactura throw its recurring-payment
                // message.
                error.EscribirError(ex);
                return false;
            }
        }//insertarCompraRecurrente

        private void procesarCampañaReferidos(string codigo)
        {
            try
            {
                ReferidoBll referidoBLL = new ReferidoBll();
                gim_Referido referido = new gim_Referido();
                // Unknown codes, and codes whose ref_Estado is true, are ignored without any
                // message.
                referido = referidoBLL.GetReferidoByCodigo(codigo);

                if (referido != null)
                {
                    if (!referido.ref_Estado) //si es false, es decir no ha sido canjeado por el referente, se procesa...
                    {
                        ClientesBll ClienteBLL = new ClientesBll();
                        gim_clientes cliente = new gim_clientes();
                        // The reward goes to the referrer, found by the referrer email and gym
                        // stored on the referral, not to the paying client.
                        cliente = ClienteBLL.GetClienteByEmailYGym(referido.ref_Correo_Refente, referido.cdgimnasio);

                        if (cliente != null)
                        {
                            PlanesUsuarioBll planesbll = new PlanesUsuarioBll();
                            gim_planes_usuario planref = new gim_planes_usuario();
                            planref = planesbll.GetUltimoPlanDelCliente(cliente.cli_identifi, cliente.cdgimnasio);

                            if (planref != null)
                            {
                                CampañaReferidosBll campañaBll = new CampañaReferidosBll();
                                gim_CampañaReferidos campaña = new gim_CampañaReferidos();

                                // The campaign used is the one current now for the gym and branch
                                // of the referrer's latest plan; if there is none, nothing
                                // changes.
                                campaña = campañaBll.GetCampañaVigente(DateTime.Now, planref.cdgimnasio, planref.plusu_sucursal);

                                if (campaña != null)
                                {
                                    // The expiry moves later by the campaign's day count; for
                                    // example, 15 days turns an expiry on day 10 into day 25 of
                                    // the same month. The modification fields are set before the
                                    // plan is saved.
                                    DateTime FechaVcto = Convert.ToDateTime(planref.plusu_fecha_vcto.ToString()).AddDays(campaña.cref_intNumeroDias);

                                    planref.plusu_fecha_vcto = FechaVcto;
                                    planref.bool_modificado_replica = true;
                                    planref.plusu_modificado = 1;
                                    planref.bits_replica = "111111111111111111111111111111";
                                    planesbll.UpdatePlanUsuario(planref);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown so that generarFactura's catch logs it; the referral
                // state update after this call is then skipped.
                throw ex;
            }
        }

        private void insertarFacturasEmpresa(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet)
        {
            try
            {
                BeneficiariosEmpresaClienteBll BeneficiariosEmpresaBLL = new BeneficiariosEmpresaClienteBll();
                List<eListaBeneficiariosEmpresaCliente> Lista = new List<eListaBeneficiariosEmpresaCliente>();
                // These are the beneficiaries selected for the company user in session; an empty
                // list inserts nothing.
                Lista = BeneficiariosEmpresaBLL.GetListaEneficiariosSeleccionadosEmpresaCliente(session_Clie.IdentificacionUsuario, session_Clie.cdgimnasio);

                gim_planes planEmpresa = new gim_planes();
                PlanesBll planesBLL = new PlanesBll();
                DatosPago datosPago = new DatosPago();

                gim_sucursales sucursalEmpresa = new gim_sucursales();
                SucursalesBll sucursalesBLL = new SucursalesBll();

                foreach (eListaBeneficiariosEmpresaCliente itemBeneficiario in Lista)
                {
                    int Idplan;
                    // A beneficiary without a plan id uses plan 0 for the amount calculation and
                    // the plan lookup.
                    if (itemBeneficiario.IdPlan == null)
                    {
                        Idplan = 0;
                    }
                    else
                    {
                        Idplan = Convert.ToInt32(itemBeneficiario.IdPlan);
                    }
                    gim_PagosXbeneficiario PagosBeneficiario = new gim_PagosXbeneficiario();
                    PagoxBeneficiarioEmpresaBll PagoxBeneficiario = new PagoxBeneficiarioEmpresaBll();
                    PagosBeneficiario.Fecha = DateTime.Now;
                    PagosBeneficiario.NitEmpresa = TranDet.det_strIdentificacion;
                    PagosBeneficiario.IdentificacionBeneficiario = itemBeneficiario.IdentificacionBen;
                    PagosBeneficiario.IdPlan = itemBeneficiario.IdPlan;
                    PagosBeneficiario.IdSucursal = itemBeneficiario.IdSucursal;
                    PagosBeneficiario.FkReferencia = Tran.tran_strReferencia;
                    // The payment-per-beneficiary row is written before the plan and branch
                    // checks, so it exists even for beneficiaries skipped below.
                    PagoxBeneficiario.Insert(PagosBeneficiario);


                    PEL_TransaccionDetalle TransaccionDetalles = new PEL_TransaccionDetalle();
                    PEL_Transaccion TransaccionItem = new PEL_Transaccion();
                    List<decimal> listaCalculos = new List<decimal>();
                    // The returned list is read by position: 0 and 1 feed det_dcmValor_SI and _CI,
                    // 2 and 3 the Adi pair, 4 det_intAdminCashingId, and 5 and 6 the Admin pair.
                    listaCalculos = datosPago.calcularValores(Idplan, itemBeneficiario.IdSucursal, 0, itemBeneficiario.cdgimnasio, TranDet.det_strIdentificacion);
                    planEmpresa = planesBLL.GetPlanByIdPlan(Idplan, Tran.cdgimnasio);


                    // A missing plan or branch is logged with the beneficiary's identification,
                    // and the loop moves on to the next beneficiary rather than failing the whole
                    // company invoice.
                    if (planEmpresa == null)
                    {
                        error.EscribirError("Ocurrió un error al insertar el paso de registro 6 para el usuario con identificación(No existe el plan elegido por el beneficiario): " + itemBeneficiario.IdentificacionBen);
                        continue;
                    }

                    sucursalEmpresa = sucursalesBLL.GetSucursalById(itemBeneficiario.IdSucursal, Tran.cdgimnasio);

                    if (sucursalEmpresa == null)
                    {
                        error.EscribirError("Ocurrió un error al insertar el paso de registro 6 para el usuario con identificación(No existe la sucursal elegida por el beneficiario): " + itemBeneficiario.IdentificacionBen);
                        continue;
                    }

                    // Each beneficiary gets its own detail: the company's identification as buyer,
                    // the beneficiary as det_strIdentificacionMemb, and the company detail's start
                    // date, purchase type and reference.
                    TransaccionDetalles.cdgimnasio = TranDet.cdgimnasio;
                    TransaccionDetalles.det_dcmValor_SI = listaCalculos[0];
                    TransaccionDetalles.det_dcmValor_CI = listaCalculos[1];
                    TransaccionDetalles.det_dcmValorAdi_SI = listaCalculos[2];
                    TransaccionDetalles.det_dcmValorAdi_CI = listaCalculos[3];
                    TransaccionDetalles.det_intAdminCashingId = Convert.ToInt32(listaCalculos[4]);
                    TransaccionDetalles.det_dcmValorAdmin_SI = listaCalculos[5];
                    TransaccionDetalles.det_dcmValorAdmin_CI = listaCalculos[6];
                    TransaccionDetalles.det_dtmFechaInicio = TranDet.det_dtmFechaInicio;
                    TransaccionDetalles.det_intIdPlan = Idplan;
                    TransaccionDetalles.det_intIdSucursal = itemBeneficiario.IdSucursal;
                    TransaccionDetalles.det_modificado = 1;
                    TransaccionDetalles.bits_replica = "111111111111111111111111111111";
                    TransaccionDetalles.det_strIdentificacion = TranDet.det_strIdentificacion;
                    TransaccionDetalles.det_strIdentificacionMemb = itemBeneficiario.IdentificacionBen;
                    TransaccionDetalles.det_strNombrePlan = planEmpresa.pla_descripc;
                    TransaccionDetalles.det_strNombreSucursal = sucursalEmpresa.suc_strNombre;
                    TransaccionDetalles.det_strTipoCompra = TranDet.det_strTipoCompra;
                    TransaccionDetalles.FK_strReferencia = TranDet.FK_strReferencia;




                    // The transaction object copies the company payment's fields, with
                    // tran_bitUsada already true. It is passed to insertarFacturaMembresia, which
                    // chooses its company or personal branch from Session["Empresa"].
                    TransaccionItem.cdgimnasio = Tran.cdgimnasio;
                    TransaccionItem.tran_bitUsada = true;
                    TransaccionItem.tran_dtmFecha = Tran.tran_dtmFecha;
                    TransaccionItem.tran_intTransactionId = Tran.tran_intTransactionId;
                    TransaccionItem.tran_modificado = 1;
                    TransaccionItem.bits_replica = "111111111111111111111111111111";
                    TransaccionItem.tran_strAutorizacion_CUS = Tran.tran_strAutorizacion_CUS;
                    TransaccionItem.tran_strCodigoFranquicia = Tran.tran_strCodigoFranquicia;
                    TransaccionItem.tran_strEstado = Tran.tran_strEstado;
                    TransaccionItem.tran_strMedioPago = Tran.tran_strMedioPago;
                    TransaccionItem.tran_strNombreBanco = Tran.tran_strNombreBanco;
                    TransaccionItem.tran_strReasonCode = Tran.tran_strReasonCode;
                    TransaccionItem.tran_strReasonText = Tran.tran_strReasonText;
                    TransaccionItem.tran_strReferencia = Tran.tran_strReferencia;
                    TransaccionItem.tran_strTipoMoneda = Tran.tran_strTipoMoneda;
                    TransaccionItem.tran_strTipoPago = Tran.tran_strTipoPago;
                    TransaccionItem.tran_strTokenUtilizado = Tran.tran_strTokenUtilizado;

                    if (insertarFacturaMembresia(TransaccionItem, TransaccionDetalles, session_Clie.Usuario))
                    {
                        //Actualizar paso6 beneficiario
                        UsuariosBll usuarioBLL = new UsuariosBll();
                        gim_usuarios usuario = new gim_usuarios();
                        // After invoicing, the beneficiary's user record, found by identification,
                        // gets step 6 through InsertarPaso1. A missing user or a failed insert is
                        // only logged.
                        usuario = usuarioBLL.GetUsuarioByIdentificacion(itemBeneficiario.IdentificacionBen);
                        if (usuario != null)
                        {
                            if (!prBll.InsertarPaso1(usuario.usu_usuario, session_Clie.cdgimnasio, 6, "~/Cliente/Default.aspx"))
                                error.EscribirError("Ocurrió un error al insertar el paso de registro 6 para el usuario con identificación: " + itemBeneficiario.IdentificacionBen);
                        }
                        else
                            error.EscribirError("No se pudo agregar a paso 6 al usuario con identificación: " + itemBeneficiario.IdentificacionBen + " porque no existe en la tabla usuarios.");
                    }
                    else
                    {
                        // Messages are appended with +=, so several failed beneficiaries appear
                        // together in lblMensaje, and the loop continues.
                        string msj = " un error al insertar la factura para el empleado: " + itemBeneficiario.IdentificacionBen + ". Por favor contacte su gimnasio. \n";
                        error.EscribirError(msj);
                        lblMensaje.Text += fun.Mostrar_Mensaje(msj, 2);
                    }
                }

            }
            catch (Exception ex)
            {
                // The exception is rethrown into generarFactura, which logs it again and passes it
                // on to consultarTransaccion.
                error.EscribirError(ex.ToString());
                throw ex;
            }
        }//fin procesar convenio corporativo

        private void mostrarResultado(int Resultado, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet)
        {
            try
            {
                if (Session["Cliente"] != null)
                    session_Clie = (ObjSession)Session["Cliente"];
                else if (Session["Empresa"] != null)
                    session_Clie = (ObjSession)Session["Empresa"];

                GimnasioBll gimBLL = new GimnasioBll();
                // The gym supplies the NIT, company name, phone and email for the receipt and for
                // the pending message.
                gim_gimnasio gimnasio = gimBLL.GetGymById(TranDet.cdgimnasio);

                switch (Resultado)
                {
                    // Mostrar_Mensaje gets 2 for failed and rejected results and 1 for approved
                    // and pending ones. A code outside 0 to 3 leaves lbl_Resultado unchanged.
                    case 0:
                        lbl_Resultado.Text = fun.Mostrar_Mensaje("TRANSACCIÓN FALLIDA", 2);
                        break;
                    case 1:
                        lbl_Resultado.Text = fun.Mostrar_Mensaje("TRANSACCIÓN APROBADA", 1);
                        break;
                    case 2:
                        lbl_Resultado.Text = fun.Mostrar_Mensaje("TRANSACCIÓN RECHAZADA", 2);
                        break;
                    case 3:
                        lbl_Resultado.Text = fun.Mostrar_Mensaje("TRANSACCIÓN PENDIENTE", 1);

                        // The long pending explanation is written only when the stored state is
                        // PENDIENTE and the request has no PV query value; the results summary is
                        // then hidden.
                        if (Tran.tran_strEstado == "PENDIENTE" && Request.QueryString["PV"] == null)
                        {
                            string idEntidad;
                            // PSE payments are referenced by their CUS authorization, and every
                            // other method by the provider transaction id.
                            switch (Tran.tran_strMedioPago)
                            {
                                case "PSE":
                                    idEntidad = Tran.tran_strAutorizacion_CUS;
                                    break;
                                default:
                                    idEntidad = Tran.tran_intTransactionId.ToString();
                                    break;
                            }

                            lbl_MensajePendiente.Text = "En este momento su compra # \"" + TranDet.FK_strReferencia + "\"";
                            lbl_MensajePendiente.Text += " presenta un proceso de pago cuya transacción se encuentra PENDIENTE de recibir confirmación ";
                            lbl_MensajePendiente.Text += "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
                            lbl_MensajePendiente.Text += "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
                            lbl_MensajePendiente.Text += "de su operación puede comunicarse a nuestras líneas de atención al cliente " + gimnasio.gim_telefono;
                            lbl_MensajePendiente.Text += " o enviar un correo electronico a " + gimnasio.gim_mail + " y preguntar por el estado de la transacción: " + idEntidad;

                            Mostrar_DIV_ListaResultados = false;
                        }

                        break;
                }

                lbl_NIT.Text = gimnasio.gim_nit;
                lbl_RazonSocial.Text = gimnasio.gim_razon_social;
                // Amounts use N0, which means no decimals and the current culture's group
                // separators, and they are prefixed by the currency code.
                lbl_Valor.Text = Tran.tran_strTipoMoneda + " $ " + TranDet.det_dcmValor_CI.ToString("N0");
                // The IVA shown is the difference between the two detail values; for example,
                // det_dcmValor_CI 119000 and det_dcmValor_SI 100000 give 19,000.
                lbl_IVA.Text = Tran.tran_strTipoMoneda + " $ " + (TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI).ToString("N0");
                lbl_Fecha.Text = Tran.tran_dtmFecha.ToString();
                // Known franchise codes map to display names, and pairs such as CR_MC and RM_MC
                // share one name; any other code is shown as it is.
                switch (Tran.tran_strCodigoFranquicia)
                {
                    case "CR_VS":
                        lbl_Franquicia.Text = "VISA";
                        break;
                    case "CR_VE":
                        lbl_Franquicia.Text = "VISA ELECTRON";
                        break;
                    case "CR_CR":
                        lbl_Franquicia.Text = "CREDENCIAL";
                        break;
                    case "CR_DN":
                        lbl_Franquicia.Text = "DINERS CLUB";
                        break;
                    case "CR_AM":
                        lbl_Franquicia.Text = "AMERICAN EXPRESS";
                        break;
                    case "CR_MC":
                    case "RM_MC":
                        lbl_Franquicia.Text = "MASTERCARD";
                        break;
                    case "TY_EX":
                        lbl_Franquicia.Text = "TARJETA ÉXITO";
                        break;
                    case "_PSE_":
                        lbl_Franquicia.Text = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                        break;
                    case "SFPAY":
                        lbl_Franquicia.Text = "SAFETY PAY";
                        break;
                    case "T1_BC":
                        lbl_Franquicia.Text = "BANCOLOMBIA";
                        break;
                    case "T1_CV":
                        lbl_Franquicia.Text = "CONAVI";
                        break;
                    case "AV_AV":
                        lbl_Franquicia.Text = "AV VILLAS";
                        break;
                    case "AV_BP":
                        lbl_Franquicia.Text = "BANCO POPULAR";
                        break;
                    case "AV_BB":
                        lbl_Franquicia.Text = "BANCO BOGOTÁ";
                        break;
                    case "AV_BO":
                        lbl_Franquicia.Text = "BANCO OCCIDENTE";
                        break;
                    case "_VBV_":
                    case "V_VBV":
                        lbl_Franquicia.Text = "VERIFIED BY VISA";
                        break;
                    case "_MSC_":
                        lbl_Franquicia.Text = "MASTERCARD SECURECODE";
                        break;
                    default:
                        lbl_Franquicia.Text = Tran.tran_strCodigoFranquicia;
                        break;
                }
                lbl_Banco.Text = Tran.tran_strNombreBanco;
                // PSE receipts show the plan name; other methods show the payment method, for
                // example "Compra por TC".
                if (Tran.tran_strMedioPago == "PSE")
                {
                    lbl_Descripcion.Text = TranDet.det_strNombrePlan;
                }
                else
                {
                    lbl_Descripcion.Text = "Compra por " + Tran.tran_strMedioPago;
                }
                lbl_Autorizacion.Text = Tran.tran_strAutorizacion_CUS;
                lbl_Recibo.Text = Tran.tran_intTransactionId.ToString();
                lbl_Referencia.Text = Tran.tran_strReferencia;
                // The client address is parsed and reformatted. If REMOTE_ADDR is not a valid IP,
                // Parse throws, and the catch below reports it.
                lbl_IP.Text = System.Net.IPAddress.Parse(Request.ServerVariables["REMOTE_ADDR"].ToString()).ToString();
                lbl_Motivo.Value = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
                lbl_Nombres.Text = session_Clie.NombreUsuario + " " + session_Clie.ApellidoUsuario;
                lbl_CorreoComprador.Text = session_Clie.CorreoUsuario;
                lbl_Contacto.Value = "Si tiene alguna inquietud contactenos al teléfono: " + gimnasio.gim_telefono + " o vía email: " + gimnasio.gim_mail;
                lbl_Plan.Text = TranDet.det_strNombrePlan;
                lbl_Sucursal.Text = TranDet.det_strNombreSucursal;
                // Branches in preapertura show a placeholder instead of the start date; otherwise
                // the date uses the long date format "D".
                if (fun.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), session_Clie.cdgimnasio))
                {
                    lbl_FechaInicio.Text = "La fecha de apertura del GYM";
                }
                else
                {
                    lbl_FechaInicio.Text = TranDet.det_dtmFechaInicio.ToString("D");
                }

            }
            catch (Exception ex)
            {
                // Errors here only produce a message; the caller still applies its result switch
                // afterwards.
                error.EscribirError(ex);
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }


        }//Fin mostrarResultado


        private bool InsertarTranferenciaPlan(string identificacion, int Plan, int sucursal, int cdgimnasio)
        {
            try
            {
                TransferenciasPlanBll TranferenciaBLL = new TransferenciasPlanBll();
                gim_TransferenciasPlan ITransferencia = new gim_TransferenciasPlan();

                // The transfer record holds the client, the requested plan and branch, and the
                // current time.
                ITransferencia.cdgimnasio = cdgimnasio;
                ITransferencia.Trans_Cli_Identifi = identificacion;
                ITransferencia.Trans_IdPlan = Plan;
                ITransferencia.Trans_Fecha = DateTime.Now;
                ITransferencia.Trans_IdSucursal = sucursal;

                // The Insert result is not inspected, so true is returned unless an exception
                // occurs. An exception is neither logged nor rethrown but only turned into false,
                // which the caller converts into its own error message.
                TranferenciaBLL.Insert(ITransferencia);
                return true;
            }
            catch(Exception)
            {
                return false;
            }

        }
        #endregion

    }
}
