/*
 * Shows a signed-in gym client's account status and offers the purchase actions around it. The
 * status covers the last entry, the current or last plan, the days or tickets left, and whether
 * the plan is current or in arrears. Page_PreInit picks the theme and master page. Page_Load sends
 * visitors without a "Cliente" session to the login page; on first load it fills the labels
 * through cargarEstadoCuenta, which calls cargarUltimoIngreso, consultarEstado and
 * cargarLabelsInfo and also decides which buttons show. The catch-up and buy/renew handlers end by
 * redirecting to Autoregistro/Shop.aspx; the catch-up path also stores an ObjSession in
 * Session["Plan_Seleccionado"] first. Renewal first runs ValidarRecurrencia, which can cancel the
 * recurring credit and debit charges or record a deferred cancellation. Every handler reads the
 * client from Session["Cliente"] and reports errors either in lblMensaje or through a startup
 * script.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Errores;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;

namespace Solnotra.NorriVo.Cliente.MisCompras
{
    /// <summary>
    /// Code-behind for the client purchases page. ASP.NET fills the protected control fields below
    /// from the controls in the page markup whose IDs match.
    /// </summary>
    public class Cliente_MisCompras_Compras : System.Web.UI.Page
    {
        protected Label lblMensaje;
        protected LinkButton lnkbtn_PonermeAlDia;
        protected LinkButton lnkbtn_SolicitarDevolucion;
        protected Label lblMsj;
        /// <summary>
        /// Panel holding the buy/renew buttons. btn_Cancelar_Click makes it visible again.
        /// </summary>
        protected HtmlGenericControl div_RenovarComprar;
        protected LinkButton lnkbtn_ComprarRenovar;
        protected LinkButton lnkbtn_CancelarPlanRec;
        protected Label lbl_Estado;
        protected Label lbl_SedeUltimoIngreso;
        protected Label lbl_FechaUltimoIngreso;
        protected Label lbl_TiquetesRestantes;
        protected Label lbl_TiquetesEntrada;
        protected Label lbl_NumFactura;
        protected Label lbl_Plan;
        protected Label lbl_DiasDisponibles;
        protected Label lbl_FechaCompra;
        protected Label lbl_FechaInicio;
        /// <summary>
        /// Paragraph around the expiry date. cargarLabelsInfo hides it when the plan's branch is in
        /// pre-opening.
        /// </summary>
        protected HtmlGenericControl p_fechaVencimiento;
        protected Label lbl_FechaVencimiento;
        protected LinkButton lnkbtn_CancelarPlan;

        /// <summary>
        /// Text for the pending-transaction message. Being public, it can be read from the page
        /// markup. It is set only in lnkbtn_ComprarRenovar_Click, when a PENDIENTE transaction
        /// exists.
        /// </summary>
        public string mensajetransacion;
        /// <summary>
        /// Theme and MasterPageFile must be set in PreInit, because ASP.NET applies them before
        /// controls are built. Every path, including the catch, ends with both properties assigned.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            try
            {
                var sessionTemaDefault = new ObjSession();
                var sessionTema = new ObjSession();
                var page = new System.Web.UI.Page();
                sessionTema = (ObjSession)page.Session["Tema"];

                // With no Id in the query string, the theme comes from the "Tema" session object.
                // With an Id, that number is used to look up the theme instead.
                if (Request.QueryString["Id"] == null)
                {
                    if (sessionTema.TemaSession == "Tema_DralaTix") 
                    {
                        // asigno un ScriptManager a la página
                        this.Page.Items[typeof(ScriptManager)] = new ScriptManager();

                        // asigno el tema personalizado de DralaTix
                        this.Theme = sessionTema.TemaSession;
                        this.MasterPageFile = "~/master pages/Cliente.master";
                    }
                    else 
                    {
                        this.Theme = "";
                        this.MasterPageFile = "~/master pages/Cliente_Allenor3.master";
                    }
                }
                else
                {
                    // Convert.ToInt32 throws on a non-numeric Id, and the catch below then applies
                    // the default master with no theme.
                    sessionTemaDefault.Asignar_Tema(Convert.ToInt32(Request.QueryString["Id"]));
                    var tema = sessionTemaDefault.Seleccionar_Tema();
                    // Only "Tema_DralaTix" gets its own theme and master. Every other value goes to
                    // the default master with an empty theme.
                    this.Theme = tema == "Tema_DralaTix" ? "Tema_DralaTix" : "";
                    this.MasterPageFile = this.Theme == "Tema_DralaTix" ? "~/master pages/Cliente.master" : "~/master pages/Cliente_Allenor3.master";
                }
            }
            catch (Exception)
            {
                // Fallback for any failure above, such as a missing or unexpected "Tema" session
                // value: no theme and the default client master.
                this.Theme = "";
                this.MasterPageFile = "~/master pages/Cliente_Allenor3.master";
            }
        }
        #region " EVENTOS DE LA PÁGINA "

        /// <summary>
        /// Runs on every request. Only the first GET fills the labels; postbacks keep the label
        /// text through view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                if (Session["Cliente"] == null)
                {
                    // Passing false to Redirect skips the thread abort that Response.End would
                    // raise, so the return right after it is what stops the method. The incoming
                    // id is carried to the login page.
                    Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), false);
                    return;
                }

                if (!IsPostBack)
                {
                    lblMensaje.Text = "";
                    var session = new ObjSession();
                    session = (ObjSession)Session["Cliente"];

                    //cargar ultima compra
                    cargarEstadoCuenta(session.IdentificacionUsuario, session.cdgimnasio);

                    // verifica si se muestra la opcion de devolucion
                    verificarDevolucion();

                    //Valida si se muestra el boton para cancelar el débito automatico
                    var gym = new gim_gimnasio();
                    var gymBll = new GimnasioBll();
                    var activeBtnCancelEplus = new PlanesUsuarioBll();
                    gym = gymBll.GetGymById(session.cdgimnasio);
                    // This replaces whatever cargarEstadoCuenta decided. The cancel-debit button
                    // shows only if the gym flag has a value and is true.
                    lnkbtn_CancelarPlanRec.Visible = gym.gim_MostrarBtnCancelarDebitoAtomatico.HasValue && Convert.ToBoolean(gym.gim_MostrarBtnCancelarDebitoAtomatico);
                    if (lnkbtn_CancelarPlanRec.Visible)
                    {
                        // Even when the gym allows it, the button is hidden when
                        // GetPlanActualDelClientebyGim returns 0 for this client and gym.
                        if (activeBtnCancelEplus.GetPlanActualDelClientebyGim(session.IdentificacionUsuario, session.cdgimnasio) == 0)
                        {
                            lnkbtn_CancelarPlanRec.Visible = false;
                        }
                    }

                    // lblMsj follows the same gym flag. Its text was already chosen in
                    // cargarEstadoCuenta.
                    lblMsj.Visible = gym.gim_MostrarBtnCancelarDebitoAtomatico.HasValue && Convert.ToBoolean(gym.gim_MostrarBtnCancelarDebitoAtomatico);
                }
            }
            catch (Exception ex)
            {
                // Error path shared by the page: the exception text goes through Mostrar_Mensaje
                // with code 2, while the refund success message uses code 1.
                Funciones oFunc = new Funciones();
                this.lblMensaje.Text = oFunc.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        #endregion

        #region " EVENTOS "
        /// <summary>
        /// Builds a "catch-up" purchase covering every overdue plan period and sends the client to
        /// the shop. It tries the last regular plan first and falls back to the last special plan.
        /// Both branches compute the same values and end with a redirect.
        /// </summary>
        protected void lnkbtn_PonermeAlDia_Click(object sender, EventArgs e)
        {
            try
            {
                var sesion = new ObjSession();
                sesion = (ObjSession)Session["Cliente"];

                //se busca el plan del usuario
                var plan_usuario = new gim_planes_usuario();
                var plan_usuarioBLL = new PlanesUsuarioBll();
                plan_usuarioBLL = new PlanesUsuarioBll();
                // A null result means the client has no regular plan, and control moves on to the
                // special-plan block further down.
                plan_usuario = plan_usuarioBLL.GetUltimoPlanDelCliente(sesion.IdentificacionUsuario, sesion.cdgimnasio);

                var plan = new gim_planes();
                if (plan_usuario != null)
                {
                    //se busca el plan en general
                    var planBll = new PlanesBll();
                    planBll = new PlanesBll();
                    plan = planBll.GetPlanByIdPlan(Convert.ToInt32(plan_usuario.plusu_codigo_plan), sesion.cdgimnasio);

                    if (plan == null)
                        throw new Exception("No se encontró el plan, no se puede continuar con la operación.");

                    var oDatosPago = new DatosPago();

                    // se calcula la cantidad de dias del plan (independiente al tipo de plan).
                    int cantidadDiasPlan = oDatosPago.calcularCantidadDiasPlan(plan.pla_codigo, sesion.cdgimnasio);

                    //Dias vencidos
                    int dias_Vencidos = (int)(DateTime.Now - (DateTime)plan_usuario.plusu_fecha_vcto).TotalDays;
                    // Integer division truncates toward zero. With a 30-day plan, 45 days overdue
                    // gives 45/30 + 1 = 2 periods, and 10 days before expiry gives -10/30 + 1 = 1.
                    // Only at 30 or more days before expiry, e.g. -40/30 + 1 = 0, does the check
                    // below reject the request.
                    int cantidad_Vigencias = (dias_Vencidos / cantidadDiasPlan) + 1;

                    if (cantidad_Vigencias <= 0)
                        throw new Exception("No hay planes atrasados por cobrar.");

                    //se calculan los valores
                    var valor_Pagar = new List<decimal>();
                    // The returned list is read at indexes 0 to 3. Those are the recurring totals
                    // and the additional values, as the session fields below name them.
                    valor_Pagar = oDatosPago.calcularValores(plan.pla_codigo, plan_usuario.plusu_sucursal, Convert.ToInt32(plan.pla_codmultamora), sesion.cdgimnasio, plan_usuario.plusu_identifi_cliente);
                    if (valor_Pagar == null)
                        throw new Exception("No se pudo realizar el cálculo de los valores.");

                    // Only the two recurring amounts are scaled by the number of periods. For
                    // example, 50000 for 2 periods becomes 100000, while indexes 2 and 3 are
                    // charged once.
                    valor_Pagar[0] = valor_Pagar[0] * cantidad_Vigencias; // recurrente total
                    valor_Pagar[1] = valor_Pagar[1] * cantidad_Vigencias; // recurrente ST

                    //se calcula la fecha de siguiente cobro.
                    var fechaSiguienteCobro = oDatosPago.calcularFechaSiguienteCobro(DateTime.Now, Convert.ToInt32(plan.pla_cantidad), plan.pla_tipo, plan.pla_tipoMensualidad);

                    // A fresh ObjSession carries the selected plan, branch, dates and amounts.
                    // TipoCompra marks it as a catch-up purchase for whatever reads
                    // Session["Plan_Seleccionado"].
                    var objSession = new ObjSession();
                    objSession.cdgimnasio = sesion.cdgimnasio;
                    objSession.IdPlan = plan.pla_codigo;
                    objSession.NombrePlan = plan.pla_descripc;
                    objSession.IdSucursal = plan_usuario.plusu_sucursal;
                    objSession.NombreSucursal = sesion.NombreSucursal;
                    objSession.FechaInicio = DateTime.Now;
                    objSession.FechaSiguienteCobro = fechaSiguienteCobro;
                    objSession.Valor_SI = valor_Pagar[0];
                    objSession.Valor_CI = valor_Pagar[1];
                    objSession.ValorAdi_SI = valor_Pagar[2];
                    objSession.ValorAdi_CI = valor_Pagar[3];
                    objSession.TipoCompra = "PONERSE AL DIA";

                    //seteo las sesiones
                    Session["Plan_Seleccionado"] = objSession;

                    var queryString = GetOptionalQueryString(sesion.cdgimnasio, sesion.IdentificacionUsuario);
                    // Absolute shop URL built from scheme and host plus the application path. It
                    // carries rn=true and isNew=0, and the permanence SucId/PlanId pair when
                    // GetOptionalQueryString returns one.
                    var url = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/Autoregistro/Shop.aspx?Id=" + sesion.cdgimnasio + "&rn=true&ClienteId=" + sesion.IdentificacionUsuario + "&isNew=0" + queryString;
                    Response.Redirect(url, false);
                    // Without this return, execution would continue into the special-plan block.
                    // Redirect(url, false) does not stop the method by itself.
                    return;
                }
                #region ANTERIOR
                // Same calculation as above, but based on gim_planes_usuario_especiales. If that
                // is also missing, the catch-up button is swapped for the buy button before
                // throwing, so the error in lblMensaje comes with the buy option visible.
                if (plan_usuario == null)
                {
                    //se busca el plan del usuario
                    var plan_usuario_esp = new gim_planes_usuario_especiales();
                    var plan_usuario_espBLL = new PlanesUsuarioEspecialBll();
                    plan_usuario_espBLL = new PlanesUsuarioEspecialBll();
                    plan_usuario_esp = plan_usuario_espBLL.GetUltimoPlanDelCliente(sesion.IdentificacionUsuario, sesion.cdgimnasio);

                    if (plan_usuario_esp == null)
                    {
                        lnkbtn_PonermeAlDia.Visible = false;
                        lnkbtn_ComprarRenovar.Visible = true;
                        throw new Exception("No se encontró el plan del usuario, no se puede continuar con la operación.");
                    }

                    //se busca el plan en general
                    var planBll = new PlanesBll();
                    planBll = new PlanesBll();
                    plan = planBll.GetPlanByIdPlan(Convert.ToInt32(plan_usuario_esp.plusu_codigo_plan), sesion.cdgimnasio);

                    if (plan == null)
                        throw new Exception("No se encontró el plan, no se puede continuar con la operación.");

                    var oDatosPago = new DatosPago();

                    // se calcula la cantidad de dias del plan (independiente al tipo de plan).
                    int cantidadDiasPlan = oDatosPago.calcularCantidadDiasPlan(plan.pla_codigo, sesion.cdgimnasio);

                    //Dias vencidos
                    int dias_Vencidos = (int)(DateTime.Now - (DateTime)plan_usuario_esp.plusu_fecha_vcto).TotalDays;
                    int cantidad_Vigencias = (dias_Vencidos / cantidadDiasPlan) + 1;

                    if (cantidad_Vigencias <= 0)
                        throw new Exception("No hay planes atrasados por cobrar.");

                    //se calculan los valores
                    var valor_Pagar = new List<decimal>();
                    valor_Pagar = oDatosPago.calcularValores(plan.pla_codigo, plan_usuario_esp.plusu_sucursal, Convert.ToInt32(plan.pla_codmultamora), sesion.cdgimnasio, plan_usuario_esp.plusu_identifi_cliente);
                    if (valor_Pagar == null)
                        throw new Exception("No se pudo realizar el cálculo de los valores.");

                    valor_Pagar[0] = valor_Pagar[0] * cantidad_Vigencias; // recurrente total
                    valor_Pagar[1] = valor_Pagar[1] * cantidad_Vigencias; // recurrente ST

                    //se calcula la fecha de siguiente cobro.
                    var fechaSiguienteCobro = oDatosPago.calcularFechaSiguienteCobro(DateTime.Now, Convert.ToInt32(plan.pla_cantidad), plan.pla_tipo, plan.pla_tipoMensualidad);

                    var objSession = new ObjSession();
                    objSession.cdgimnasio = sesion.cdgimnasio;
                    objSession.IdPlan = plan.pla_codigo;
                    objSession.NombrePlan = plan.pla_descripc;
                    objSession.IdSucursal = plan_usuario_esp.plusu_sucursal;
                    objSession.NombreSucursal = sesion.NombreSucursal;
                    objSession.FechaInicio = DateTime.Now;
                    objSession.FechaSiguienteCobro = fechaSiguienteCobro;
                    objSession.Valor_SI = valor_Pagar[0];
                    objSession.Valor_CI = valor_Pagar[1];
                    objSession.ValorAdi_SI = valor_Pagar[2];
                    objSession.ValorAdi_CI = valor_Pagar[3];
                    objSession.TipoCompra = "PONERSE AL DIA";

                    //seteo las sesiones
                    Session["Plan_Seleccionado"] = objSession;

                    var queryString = GetOptionalQueryString(sesion.cdgimnasio, sesion.IdentificacionUsuario);
                    var url = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/Autoregistro/Shop.aspx?Id=" + sesion.cdgimnasio + "&rn=true&ClienteId=" + sesion.IdentificacionUsuario + "&isNew=0" + queryString;
                    Response.Redirect(url, false);
                    return;
                }
                #endregion
            }
            catch (Exception ex)
            {
                Funciones oFunc = new Funciones();
                this.lblMensaje.Text = oFunc.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Handles buy/renew. ValidarRecurrencia may cancel the client's recurring charges as a
        /// side effect before any redirect happens.
        /// </summary>
        protected void lnkbtn_ComprarRenovar_Click(object sender, EventArgs e)
        {
            try
            {
                var session = new ObjSession();
                session = (ObjSession)Session["Cliente"];

                if (this.ValidarRecurrencia())
                {
                    // The shop URL is prepared up front but is followed only when no pending
                    // transaction exists.
                    var queryString = GetOptionalQueryString(session.cdgimnasio, session.IdentificacionUsuario);
                    var url = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/Autoregistro/Shop.aspx?Id=" + session.cdgimnasio + "&rn=true&ClienteId=" + session.IdentificacionUsuario + "&isNew=0" + queryString;
                    var script = "$(\"#divModalConfirmarTransacion\").openModal();";
                    var transaccionBll = new PEL_TransaccionesBll(session.cdgimnasio);
                    var result = new PEL_Transaccion();
                    // A PENDIENTE transaction for this client and gym blocks a new purchase. The
                    // modal is opened instead.
                    result = transaccionBll.GetTransactionByClientGymAndState(session.IdentificacionUsuario, session.cdgimnasio, "PENDIENTE");


                    if (result != null)
                    {
                        // Waiting time in minutes from the MinutesLiveSessionTransaction app
                        // setting. An empty value falls back to 5.
                        int min = Convert.ToInt32(ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString() == "" ? "5" : ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString());
                        this.mensajetransacion = "La referencia " + result.tran_strReferencia + " está en proceso de pago debe esperar " + min + " minutos";
                        // Registers the script that opens #divModalConfirmarTransacion on the
                        // client, where mensajetransacion is meant to be shown.
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "MostrarMensaje", script, true);
                    }
                    else
                    {
                        // This overload ends the response after redirecting.
                        Response.Redirect(url);
                    }  
                }
                else
                {
                    // A false result from ValidarRecurrencia means a deferred cancellation was
                    // recorded, so the client is told it will take effect after the next payment.
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "MostrarMensaje", "abrirError('Error','La empresa no permite la cancelación del débito automático en esta fecha, esta se realizará después de su próximo pago. Por favor comuníquese con recepción');", true);
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown through the client-side abrirError function, with its
                // message placed inside a script string literal.
                ScriptManager.RegisterStartupScript(this, typeof(Page), "MostrarMensaje", "abrirError('Error','" + ex.Message + "');", true);
            }
           
        }


        /// <summary>
        /// Metodo que recupera la cadena opcional para la query string
        /// </summary>
        /// <returns>String con la cadena</returns>
        private string GetOptionalQueryString(int gymId, string clientId)
        {
            //se realizan las validaciones para renovacion por politica de permanencia
            var planUserBll = new PlanesUsuarioBll();
            var planUserBe = new gim_planes_usuario();
            var planBll = new PlanesBll();
            var planBe = new gim_planes();
            var configBll = new ConfiguracionBll();
            var configBe = new tblConfiguracion();

            // Returns "&SucId=<branch>&PlanId=<plan>" only when the chain below holds throughout.
            // Otherwise it returns an empty string. The chain: the gym configuration has
            // applyTermPlan true; the client's last plan has a code above 0; that plan has
            // pla_bitPermanencia true and a positive number of months; and the client has at least
            // one invoice but fewer invoices than that number of months.
            int idPlan = 0;
            int idSede = 0;
            int policyMonths = 0;
            int qntyInvoices = 0;
            var queryStringOptional = string.Empty;
            bool hasTermPlan = false;
            bool permanencePolicy = false;

            // The configuration is looked up with gymId.
            configBe = configBll.GetConfiguration(gymId);

            if (configBe != null && configBe.applyTermPlan.HasValue) // Ese unico caso de validacion es porque si no viene creado, queda null y el convert lanza excepcion
            {
                hasTermPlan = (configBe.applyTermPlan.HasValue && configBe.applyTermPlan.ToString() != "" && Convert.ToBoolean(configBe.applyTermPlan));
                if (hasTermPlan)
                {
                    // The last regular plan of the client in this gym. Special plans are not
                    // considered here.
                    planUserBe = planUserBll.GetUltimoPlanDelCliente(clientId, gymId);
                    if (planUserBe != null && planUserBe.plusu_codigo_plan != null && planUserBe.plusu_codigo_plan > 0)
                    {
                        idSede = planUserBe.plusu_sucursal;
                        idPlan = planUserBe.plusu_codigo_plan == null ? 0 : Convert.ToInt32(planUserBe.plusu_codigo_plan);
                        planBe = planBll.GetPlanByIdPlan(idPlan, gymId);
                        if (planBe != null && planBe.pla_bitPermanencia.HasValue)
                        {
                            permanencePolicy = (planBe.pla_bitPermanencia.HasValue && planBe.pla_bitPermanencia.ToString() != "" && Convert.ToBoolean(planBe.pla_bitPermanencia));
                            // A missing number of months counts as 0, which turns the permanence
                            // rule off.
                            policyMonths = planBe.pla_intMesesPermanencia == null ? 0 : Convert.ToInt32(planBe.pla_intMesesPermanencia);

                            if (permanencePolicy && policyMonths > 0)
                            {
                                //obtengo la cantidad de facturas
                                qntyInvoices = this.GetQuantityInvoices(clientId, idPlan, gymId);
                                if (qntyInvoices > 0)
                                {
                                    // For example, a 12-month policy with 4 invoices adds the
                                    // parameters. With 12 invoices, or with 0, nothing is added.
                                    if (qntyInvoices < policyMonths)
                                    {
                                        queryStringOptional = "&SucId=" + idSede + "&PlanId=" + idPlan;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return queryStringOptional;
        }

        /// <summary>
        /// Metodo que optiene la cantidad de facturas por cliente
        /// </summary>
        /// <param name="clientId">Id del cliente</param>
        /// <param name="planId">Id del Plan</param>
        /// <param name="gymId">Id del gimnasio</param>
        /// <returns>Entero con el numero de facturas</returns>
        private int GetQuantityInvoices(string clientId, int planId, int gymId)
        {
            // Counts the rows of the first table returned for this client, plan and gym. A null
            // DataSet or an empty table gives 0.
            var planUserBll = new PlanesUsuarioBll();
            int result = 0;

            // The using block disposes the DataSet after the rows are counted.
            using (DataSet dSet = planUserBll.GetInvoicesClient("GetInvoicesClient", clientId, planId, gymId))
            {
                if (dSet != null)
                {
                    if (dSet.Tables[0] != null)
                    {
                        if (dSet.Tables[0].Rows.Count > 0)
                        {
                            result = dSet.Tables[0].Rows.Count;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Valida la recurrencia, Verifica que se puede cancelar el débito automático. Cancela la Recurrencia
        /// </summary>
        /// <returns></returns>
        private bool ValidarRecurrencia()
        {
            // Returns true when the purchase may go ahead. It only acts when the client has both a
            // recurring credit charge and a recurring debit. Without both it returns true and
            // changes nothing.
            var session = new ObjSession();
            session = (ObjSession)Session["Cliente"];

            var credito = new PEL_CobrosRecurrentes();
            var creditoBll = new CobroRecurrenteBll();
            credito = creditoBll.GetCobroRecurrente(session.IdentificacionUsuario, session.cdgimnasio);

            var debito = new PEL_CobroRecuDebito();
            var debitoBll = new CobroRecuDebitoBll();
            debito = debitoBll.GetCobroRecuDebito(session.IdentificacionUsuario, session.cdgimnasio);

            if (credito != null && debito != null)
            {
                var gymBll = new GimnasioBll();
                var gymConfiBe = new gim_gimnasio();
                gymConfiBe = gymBll.GetGymById(session.cdgimnasio);


                // A gym with no value for the immediate-cancel flag is treated as allowing
                // immediate cancellation.
                var bitcancelarecurrenciainmediata = !gymConfiBe.gim_bitcancelarecurrenciainmediata.HasValue || Convert.ToBoolean(gymConfiBe.gim_bitcancelarecurrenciainmediata.ToString());
                int diasCancelarecurrencia = !gymConfiBe.gim_diascancelarecurrencia.HasValue ? 0 : Convert.ToInt32(gymConfiBe.gim_diascancelarecurrencia);


                // Cancels right away if the gym allows it, or if today's day of the month is at or
                // before the configured day. For example, with a limit of 10, the 8th cancels now,
                // while the 15th records a deferred cancellation and returns false.
                if (bitcancelarecurrenciainmediata || diasCancelarecurrencia >= DateTime.Now.Date.Day)
                {
                    // Credit is cancelled first. If it throws, the debit is left untouched and the
                    // exception reaches the click handler.
                    this.CancelarRecurrenciaCredito();
                    this.CancelarRecurrenciaDebito();
                    return true;
                }
                else
                {
                    var cancelarecurrencia = new CancelaRecurrenciaBll();
                    var objCan = new gim_cancela_recurrencia();
                    objCan.cdgimnasio = session.cdgimnasio;
                    objCan.gim_identificacion_cliente = session.IdentificacionUsuario;

                    // A non-null result from Insert counts as success. Null throws so the client
                    // is asked to retry.
                    var retorno = cancelarecurrencia.Insert(objCan);

                    if (retorno != null)
                    {
                        return false;
                    }

                    throw new Exception("Ocurrió un error al registrar la cancelación del Débito automático. Por favor intente nuevamente");
                }
            }

            return true;
        }

        /// <summary>
        /// Recarga el Div Para mostrar los Botones de Comprar y renovar. 
        /// </summary>
        protected void btn_Cancelar_Click(object sender, EventArgs e)
        {
            // Shows the buy/renew panel again.
            this.div_RenovarComprar.Visible = true;
        }


        /// <summary>
        /// Registra la solicitud de devolución del dinero del plan actual
        /// y desactiva el débito automático del cliente
        /// </summary>
        protected void lnkbtn_SolicitarDevolucion_Click(object sender, EventArgs e)
        {
            try
            {
                var session = new ObjSession();
                session = (ObjSession)Session["Cliente"];

                //se recupera el plan del cliente
                var plan_usuario = new gim_planes_usuario();
                var plan_usuarioBll = new PlanesUsuarioBll();
                // Uses the current plan, not the last one. A client with no current plan gets an
                // error instead of a request.
                plan_usuario = plan_usuarioBll.GetPlanActualDelCliente(session.IdentificacionUsuario, session.cdgimnasio);
                if (plan_usuario == null)
                    throw new Exception("No se encontró el plan del usuario, no se puede solicitar la devolución.");

                var CancelacionBll = new CancelacionPlanBll(session.cdgimnasio);
                var Estado_Cancelacion = new gim_CancelacionPlan();

                // A previous "DEVOLUCION DINERO" record for the same client, plan and branch
                // blocks a second request.
                Estado_Cancelacion = CancelacionBll.GetCancelacion(session.IdentificacionUsuario, "DEVOLUCION DINERO", Convert.ToInt32(plan_usuario.plusu_codigo_plan), plan_usuario.plusu_sucursal, session.cdgimnasio);

                if (Estado_Cancelacion != null)
                    throw new Exception("No se pudo enviar la solicitud de devolución. Ya existe una solicitud previa.");

                //se recupera la ultima transaccion aprobada
                var transactionBll = new PEL_TransaccionesBll();
                var transaction_Det = new PEL_TransaccionDetalle();
                var transaction = new PEL_Transaccion();
                // The detail row of the client's last successful transaction, as returned by
                // GetDetalleUltimaTransactionExitosaNoUsada1. Its reference is then used to load
                // the transaction header.
                transaction_Det = transactionBll.GetDetalleUltimaTransactionExitosaNoUsada1(session.IdentificacionUsuario, session.cdgimnasio);

                if (transaction_Det == null)
                    throw new Exception("No se encontró el detalle de la transacción de pago. No se puede procesar la devolución.,");

                transaction = transactionBll.GetTransactionByReferencia(transaction_Det.FK_strReferencia, transaction_Det.cdgimnasio);

                if (transaction == null)
                    throw new Exception("No se encontró la transacción de este pago. No se puede procesar la devolución");

                //se arma el detalle de la devolucion del valor del plan.
                var correo = new EnvioMail();
                var Cuerpo = "Nombre Del Cliente: " + session.NombreUsuario +
                          "\n Identificación: " + session.IdentificacionUsuario +
                          "\n Plan: " + session.NombrePlan +
                          "\n Valor Plan: " + plan_usuario.plusu_valor +
                          "\n Fecha Compra: " + plan_usuario.plusu_fecha_compra +
                          "\n Autorización: " + transaction.tran_strAutorizacion_CUS +
                          "\n Referencia: " + transaction.tran_strReferencia +
                          "\n Medio De Pago: " + transaction.tran_strMedioPago;

                var debitoCancel = new PEL_CobrosRecurrentes();
                var debitoCancelBll = new CobroRecurrenteBll();

                debitoCancel = debitoCancelBll.GetCobroRecurrente(session.IdentificacionUsuario, session.cdgimnasio);

                // The recurring credit charge is removed with the reason "DEVOLUCION DINERO". The
                // success message is set only inside this branch, after that removal succeeds.
                if (debitoCancel != null)
                {
                    var DD = new PEL_CobrosRecurrentesBll();
                    // A failed removal throws, and the catch shows the instructions in that
                    // exception text.
                    if (!DD.DeleteCobroRecurrente(session.IdentificacionUsuario, Convert.ToInt32(plan_usuario.plusu_codigo_plan), plan_usuario.plusu_sucursal, session.cdgimnasio, "DEVOLUCION DINERO", debitoCancel.cr_Id))
                        throw new Exception("Su solicitud de devolución fue enviada, pero ocurrió un error al desactivar su débito automático. Por favor comuniquese con su gimnasio o eliminelo manualmente en la opcion \"MIS DATOS DE PAGO\"");
                                                
                    var _Funcion = new Funciones();
                    lblMensaje.Text = _Funcion.Mostrar_Mensaje("La solicitud de devolución fue exitosa. Te estaremos dando respuesta en máximo 20 días hábiles.", 1);
                }
            }
            catch (Exception ex)
            {
                Funciones oFunc = new Funciones();
                this.lblMensaje.Text = oFunc.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        #endregion
        protected void lnkbtn_CancelarPlan_Click(object sender, EventArgs e)
        {
        }

        private void CancelarRecurrenciaCredito()
        {

            // Looks up the plan name, the branch name and the last four card digits for the
            // cancellation email, then deletes the recurring credit charge with the reason
            // "COMPRAR RENOVAR". A failed lookup leaves that value as an empty string in the
            // email.
            var credito = new PEL_CobrosRecurrentesBll();
            var cobro = new PEL_CobrosRecurrentes();
            var cobroBll = new CobroRecurrenteBll();
            var plan = new PlanesBll();
            var planBe = new gim_planes();
            var token = new PEL_TokenBll();
            var token2 = new PEL_Tokens();
            var sucursal = new gim_sucursales();
            var sucursalBll = new SucursalesBll();

            string tokenn = "";
            string NomPlan = "";
            string NomSede = "";

            var session = new ObjSession();
            session = (ObjSession)Session["Cliente"];

            cobro = cobroBll.GetCobroRecurrente(session.IdentificacionUsuario, session.cdgimnasio);
            if (cobro != null)
            {
                planBe = plan.GetPlanByIdPlan(cobro.cr_intIdPlan, session.cdgimnasio);

                if (planBe != null)
                {
                    NomPlan = planBe.pla_descripc;
                }

                sucursal = sucursalBll.GetSucursalById(cobro.cr_intIdSucursal, session.cdgimnasio);

                if (sucursal != null)
                {
                    NomSede = sucursal.suc_strNombre;
                }

                // The stored charge names the token it used. Only its last four digits go into the
                // email.
                token2 = token.GetTokenByIdToken(cobro.FK_strTokenUtilizado);

                if (token2 != null)
                {
                    tokenn = token2.tk_UltimosCuatro;
                }
            }

            // A failed deletion throws before the email, so the client is only notified after the
            // charge was removed.
            if (!credito.DeleteCobroRecurrenteClienteCredito(session.IdentificacionUsuario,
                session.cdgimnasio, "COMPRAR RENOVAR", cobro.cr_Id))
            {
                throw new Exception("Ocurrió un error al desactivar su débito automático. Por favor intente nuevamente");
            }



            var cobrorecu = new EnvioMail();
            // The email is sent on the gym's behalf to the client's address. Its subject holds the
            // gym name plus the client's id, email and name.
            cobrorecu.Enviar_Correo_Desde_Gimnasio
                        (
                        session.cdgimnasio,
                        session.CorreoUsuario,
                        (session.NombreGimnasio + " - Cancelacion de plan del cliente: " + session.IdentificacionUsuario + " " + session.CorreoUsuario + " " + session.NombreUsuario),
                        cobrorecu.Cuerpo_Correo_CancelacionRecurrencia(session.NombreUsuario, session.CorreoUsuario, session.cdgimnasio, NomPlan, tokenn, NomSede)
                        );

        }

        private void CancelarRecurrenciaDebito()
        {
            var sesion = new ObjSession();
            sesion = (ObjSession)Session["Cliente"];

            var debit = new CobroRecuDebitoBll();

            // Deletes the recurring debit with the reason "CANCELACION RDAC". On failure the
            // exception text includes the client's identification.
            if (!debit.DeleteCobroRecurrenteClienteDebito(sesion.IdentificacionUsuario, sesion.cdgimnasio, "CANCELACION RDAC"))
            {
                throw new Exception("Cuenta rechazada en su incripcion, se cancela el débito automático" + sesion.IdentificacionUsuario);
            }

        }
        
        private void cargarEstadoCuenta(string Identificacion, int cdgimnasio)
        {
            // The session is read only for the gym id used in the branch lookups. The plan lookups
            // use the parameters.
            var session = new ObjSession();
            session = (ObjSession)Session["Cliente"];

            //carga el ultimo ingreso realizado por el cliente;
            this.cargarUltimoIngreso(Identificacion, cdgimnasio);

            //carga el plan actual
            var plan_usuario = new gim_planes_usuario();
            var plan_usuarioBll = new PlanesUsuarioBll();
            var plan_bll = new PlanesBll();
            var plan = new gim_planes();
            var estadoActual = new List<string>(); ;
            var sucursalBll = new SucursalesBll();

            // Fallback order: the last regular plan, then the last special plan, then a "no plan"
            // view with the buy button and zero or N/A labels.
            plan_usuario = plan_usuarioBll.GetUltimoPlanDelCliente(Identificacion, cdgimnasio);

            if (plan_usuario == null)
            {
                //se busca el ultimo plan en la tabla de planes especiales
                var plan_usuario_esp = new gim_planes_usuario_especiales();
                var plan_usuariobll_esp = new PlanesUsuarioEspecialBll();

                plan_usuario_esp = plan_usuariobll_esp.GetUltimoPlanDelCliente(Identificacion, cdgimnasio);

                if (plan_usuario_esp == null)
                {
                    this.lnkbtn_ComprarRenovar.Text = "COMPRAR PLAN";
                    this.lblMsj.Text = "Para Comprar tu plan selecciona la siguiente opción:";

                    // No plan means nothing to cancel. Page_Load still re-evaluates this button
                    // afterwards.
                    lnkbtn_CancelarPlanRec.Visible = false;

                    this.lbl_Estado.Text = "SIN PLAN VIGENTE";
                    this.lbl_Plan.Text = "SIN PLAN";
                    this.lbl_DiasDisponibles.Text = "0";
                    this.lbl_FechaCompra.Text = "N/A";
                    this.lbl_FechaInicio.Text = "N/A";
                    this.lbl_FechaVencimiento.Text = "N/A";
                }
                else
                {
                    var sucursal_esp = new gim_sucursales();
                    sucursal_esp = sucursalBll.GetSucursalById(plan_usuario_esp.plusu_sucursal, session.cdgimnasio);
                    if (sucursal_esp == null)
                        throw new Exception("No se encontró la sucursal, no se puede continuar con la operación.");

                    plan = plan_bll.GetPlanByIdPlan(Convert.ToInt32(plan_usuario_esp.plusu_codigo_plan), cdgimnasio);
                    if (plan == null)
                        throw new Exception("No se encontró el plan. No se puede continuar con la operación.");

                    // consultarEstado returns two strings: index 0 holds days or tickets left, and
                    // index 1 holds the plan status. They are passed to cargarLabelsInfo in that
                    // order.
                    estadoActual = this.consultarEstado(plan, Convert.ToDateTime(plan_usuario_esp.plusu_fecha_inicio), Convert.ToDateTime(plan_usuario_esp.plusu_fecha_vcto.Value), Convert.ToInt32(plan_usuario_esp.plusu_tiq_disponible));

                    // ToString("D") uses the current culture's long date pattern. Special plans
                    // get a suffix on the status text.
                    this.cargarLabelsInfo(plan_usuario_esp.plusu_fecha_compra.Value.ToString("D"), Convert.ToDateTime(plan_usuario_esp.plusu_fecha_inicio).ToString("D"),
                    plan_usuario_esp.plusu_fecha_vcto.Value.ToString("D"), plan.pla_descripc + " " + sucursal_esp.suc_strNombre, "#" + plan_usuario_esp.plusu_numero_fact,
                        estadoActual[0], estadoActual[1] + " (MEMBRESÍA / CORTESÍA)", Convert.ToInt32(plan_usuario_esp.plusu_sucursal), plan.cdgimnasio, Convert.ToInt32(plan_usuario_esp.plusu_intcantidadtotaltiquetes ?? 0), Convert.ToInt32(plan_usuario_esp.plusu_tiq_disponible ?? 0));
                }
            }
            else
            {
                var sucursal = new gim_sucursales();
                sucursal = sucursalBll.GetSucursalById(plan_usuario.plusu_sucursal, session.cdgimnasio);
                if (sucursal == null)
                    throw new Exception("No se encontró la sucursal, no se puede continuar con la operación.");

                plan = plan_bll.GetPlanByIdPlan(Convert.ToInt32(plan_usuario.plusu_codigo_plan), cdgimnasio);
                if (plan == null)
                    throw new Exception("No se encontró el plan. No se puede continuar con la operación.");

                // obtiene el debito automatico
                var debitocust = new PEL_CobroRecuDebito();
                var DebitoBll = new CobroRecuDebitoBll();
                debitocust = DebitoBll.GetCobroRecuDebito(Identificacion, cdgimnasio);

                // obtiene el recurrente
                var pel_debitoCust = new PEL_CobrosRecurrentes();
                var pel_debitoBll = new PEL_CobrosRecurrentesBll();
                pel_debitoCust = pel_debitoBll.GetCobroRecurrenteActivo(Identificacion, cdgimnasio);

                // cancelar o debito automatico
                if (debitocust != null && debitocust.crd_activa == true)
                {
                    // mostrar boton para cancelar plan recurrente
                    this.lnkbtn_ComprarRenovar.Visible = false;
                    this.lnkbtn_CancelarPlanRec.Visible = true;
                    this.lblMsj.Text = "Para cancelar tu plan selecciona la siguiente opción:";
                }

                // This check runs after the debit one. Without an active recurring charge it
                // hides the cancel button, unless the debit check above showed it.
                if (pel_debitoCust != null)
                {
                    this.lnkbtn_ComprarRenovar.Visible = false;
                    this.lnkbtn_CancelarPlanRec.Visible = true;
                    this.lblMsj.Text = "Para cancelar tu plan selecciona la siguiente opción:";
                }
                else if (debitocust == null || debitocust.crd_activa != true)
                {
                    lnkbtn_CancelarPlanRec.Visible = false;
                    // With no active debit and no active recurring charge, the buy button is
                    // relabelled as a renewal.
                    this.lnkbtn_ComprarRenovar.Text = "RENOVAR PLAN";
                    this.lblMsj.Text = "Para renovar tu plan selecciona la siguiente opción:";
                }
                // This runs after the visibility choices above. If the plan is in arrears past its
                // grace days, consultarEstado hides buy/renew and shows the catch-up button, and
                // that wins.
                estadoActual = this.consultarEstado(plan, Convert.ToDateTime(plan_usuario.plusu_fecha_inicio), Convert.ToDateTime(plan_usuario.plusu_fecha_vcto.Value), Convert.ToInt32(plan_usuario.plusu_tiq_disponible));

                // The total-tickets value feeds lbl_TiquetesRestantes and the available-tickets
                // value feeds lbl_TiquetesEntrada.
                this.cargarLabelsInfo(plan_usuario.plusu_fecha_compra.Value.ToString("D"), Convert.ToDateTime(plan_usuario.plusu_fecha_inicio).ToString("D"),
                plan_usuario.plusu_fecha_vcto.Value.ToString("D"), plan.pla_descripc + " " + sucursal.suc_strNombre, "#" + plan_usuario.plusu_numero_fact,
                        estadoActual[0], estadoActual[1], Convert.ToInt32(plan_usuario.plusu_sucursal), plan.cdgimnasio, Convert.ToInt32(plan_usuario.plusu_intcantidadtotaltiquetes ?? 0), Convert.ToInt32(plan_usuario.plusu_tiq_disponible ?? 0));

                //se consulta el cobro recurrente del plan del cliente
                var planRecurrenteBll = new PEL_CobrosRecurrentesBll();
                var planRecurrente = new PEL_CobrosRecurrentes();

                planRecurrente = planRecurrenteBll.GetCobroByCliente(session.IdentificacionUsuario, Convert.ToInt32(plan_usuario.plusu_codigo_plan), plan_usuario.plusu_sucursal, session.cdgimnasio);
            }
        }

        private void verificarDevolucion()
        {
            try
            {
                var session = new ObjSession();
                session = (ObjSession)Session["Cliente"];

                var info = new DataTable();
                var planBll = new PlanesUsuarioBll();
                var dtHistorial = new DataTable();

                // The first history row's FechaCompra is taken as the purchase to compare against
                // today.
                dtHistorial = planBll.GetHistorialPlanesOnline(session.IdentificacionUsuario, session.cdgimnasio);

                if (dtHistorial.Rows.Count > 0)
                {
                    var FechaCompra = Convert.ToDateTime(dtHistorial.Rows[0]["FechaCompra"].ToString());
                    var FechaAhora = DateTime.Now;

                    // The difference is between day-of-year numbers. For example, a purchase on
                    // day 100 checked on day 115 gives 15, which is within the 30-day window.
                    var Diferencia = FechaAhora.DayOfYear - FechaCompra.DayOfYear;

                    if (info != null && Diferencia <= 30)
                    {
                        if (!Convert.ToBoolean(info.Rows[0]["Apto"]))
                            lnkbtn_SolicitarDevolucion.Visible = true;

                        if (Convert.ToBoolean(info.Rows[0]["AltoRiesgo"]))
                            lnkbtn_SolicitarDevolucion.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are only logged through dLogs, so the page still renders without the
                // refund button.
                var _Error = new dLogs();
                _Error.EscribirError(ex);
            }
        }

        /// <summary>
        /// Builds two strings: index 0 holds the remaining days for "M" plans or the remaining
        /// tickets for "T" plans, and index 1 holds the arrears status. It can also switch the page
        /// to the catch-up button.
        /// </summary>
        private List<string> consultarEstado(gim_planes plan, DateTime FechaInicio, DateTime FechaVencimiento, int TiquetesDisp)
        {
            var result = new List<string>();
            var daysQue = 0D;

            if (plan.pla_tipo == "M")
            {
                // FORMATO PLAN VIGENTE/ PLAN EN MORA
                if (FechaInicio < DateTime.Now)
                    FechaInicio = DateTime.Now;

                TimeSpan TotalDiasDisponibles = (FechaVencimiento - FechaInicio);
                daysQue = TotalDiasDisponibles.TotalDays;

                // Truncation drops partial days. For example, 10.7 days left shows "10 DÍAS
                // DISPONIBLES".
                var totalDays = Math.Truncate(daysQue);
                result.Insert(0, Convert.ToInt32(totalDays).ToString() + " DÍAS DISPONIBLES");
            }
            else if (plan.pla_tipo == "T")
            {
                // The ticket count is an integer, so rounding to two decimals leaves it unchanged.
                // For example, 5 becomes "5 TIQUETES".
                result.Insert(0, Math.Round(Convert.ToDecimal(TiquetesDisp), 2).ToString() + " TIQUETES");
            }

            // Only an expired "M" plan gets a negative value. Ticket plans keep 0 and always read
            // "PLAN VIGENTE".
            if (Math.Truncate(daysQue) < 0)
            {
                var session = new ObjSession();
                session = (ObjSession)Session["Cliente"];
                // Grace days from the session are added to the truncated overdue days. For
                // example, 3.2 days overdue gives -3: with 5 grace days, -3 + 5 = 2 means grace;
                // with 2 grace days, -3 + 2 = -1 means "EN MORA" and the catch-up button.
                if (Math.Truncate(daysQue) + session.DiasDeGracia < 0)
                {
                    this.lnkbtn_PonermeAlDia.Visible = true;
                    this.lnkbtn_ComprarRenovar.Visible = false;
                    result.Insert(1, "EN MORA");
                }
                else
                    result.Insert(1, "EN MORA CON DÍAS DE GRACIA");
            }
            else
                result.Insert(1, "PLAN VIGENTE");

            return result;
        }

        private void cargarLabelsInfo(string FechaCompra, string FechaInicio, string FechaVencimiento, string NombrePlan, string NumeroFactura, string DiasDisponibles, string EstadoActual, int Sucursal, int cdgimnasio, int tiquetesD, int entradasD)
        {
            Funciones oFunciones = new Funciones();
            // For a branch in pre-opening, the start date is replaced by a fixed text and the
            // expiry paragraph is hidden. lbl_FechaVencimiento is still filled, only hidden with
            // its paragraph.
            if (oFunciones.sucursalEnPreapertura(Sucursal, cdgimnasio))
            {
                this.lbl_FechaInicio.Text = "La fecha de apertura del GYM";
                this.p_fechaVencimiento.Visible = false;
            }
            else
            {
                this.lbl_FechaInicio.Text = FechaInicio;
            }
            this.lbl_FechaCompra.Text = FechaCompra;
            this.lbl_FechaVencimiento.Text = FechaVencimiento;
            // The invoice number is already prefixed with "#" by the caller. A trailing space is
            // added here.
            this.lbl_NumFactura.Text = NumeroFactura + " ";
            this.lbl_Plan.Text = NombrePlan;
            this.lbl_DiasDisponibles.Text = DiasDisponibles;
            this.lbl_Estado.Text = EstadoActual;
            this.lbl_TiquetesRestantes.Text = tiquetesD.ToString();
            this.lbl_TiquetesEntrada.Text = entradasD.ToString();
        }

        private void cargarUltimoIngreso(string Identificacion, int cdgimnasio)

        {
            var EntradasUsuario = new EntradasUsuarioBll(cdgimnasio);

            // A null list means no entry was recorded. Otherwise index 0 is shown as the date and
            // index 1 as the branch of the last entry.
            List<string> lstIngresosCliente = EntradasUsuario.GetUltimoIngresoCliente(Identificacion, cdgimnasio);

            if (lstIngresosCliente == null)
            {
                this.lbl_FechaUltimoIngreso.Text = "NO REGISTRA";
                this.lbl_SedeUltimoIngreso.Text = "NO REGISTRA";
            }
            else
            {
                this.lbl_FechaUltimoIngreso.Text = lstIngresosCliente[0];
                this.lbl_SedeUltimoIngreso.Text = lstIngresosCliente[1];
            }

        }

        #region " EVENTOS "
        protected void lnkbtn_CancelarPlanRec_Click(object sender, EventArgs e)
        {

            //se recupero una sesion
            var sesion = new ObjSession();
            sesion = (ObjSession)Session["Cliente"];

            // Sends the client to the payment data page with Tipo=crc and the gym id. The actual
            // cancellation happens there, not on this page.
            Response.Redirect(ResolveUrl("~/Cliente/MisDatosDePago.aspx?Tipo=crc&id="+ sesion.cdgimnasio), false);
        }
        #endregion
    }
}
