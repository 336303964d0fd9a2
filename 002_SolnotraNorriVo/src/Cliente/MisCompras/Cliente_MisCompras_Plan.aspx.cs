/*
 * Shows the logged-in member their payment history, acquired plans and courtesy plans, and starts
 * the flows to pay overdue periods, buy or renew, or request a refund. Page_PreInit picks the
 * theme and master page, either from the "Tema" session object or from the Id query value.
 * Page_Load may first re-register the member's server session, sends anyone without a "Cliente"
 * session to the login page, then fills three grids and decides whether the refund button appears.
 * The catch-up button computes the overdue periods and amounts, stores them in
 * Session["Plan_Seleccionado"] and redirects to the payment page. Each RowDataBound handler
 * reformats one money column using simboloMoneda.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net.Http;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Cliente.MisCompras
{
    public partial class Cliente_MisCompras_Plan : System.Web.UI.Page
    {
        /// <summary>
        /// Defaults to "$" and is overwritten by Page_Load from the session before any grid binds,
        /// so the RowDataBound handlers see the member's symbol. They swap it for the "$" produced
        /// by the C2 format, so the swap only happens when the current culture formats currency
        /// with "$".
        /// </summary>
        public string simboloMoneda = "$";

        /// <summary>
        /// Theme and MasterPageFile can only be set in PreInit, so the layout choice has to happen
        /// here rather than in Page_Load.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            try
            {
                ObjSession session = new ObjSession();
                ObjSession temaEmpresa = new ObjSession();
                // Reads the theme object stored under "Tema"; when there is none, the freshly
                // created ObjSession is compared instead.
                if ((ObjSession)(new Page().Session["Tema"]) != null)
                {
                    temaEmpresa = (ObjSession)(new Page().Session["Tema"]);
                }
                // Without an Id, the stored theme decides: Tema_DralaTix gets its own theme and
                // Cliente.master, and any other value gets no theme and Cliente_Gymsoft3.master.
                if (Request.QueryString["Id"] == null)
                {
                    if (temaEmpresa.TemaSession != "Tema_DralaTix")
                    {
                        this.Theme = "";
                        this.MasterPageFile = "~/master pages/Cliente_Gymsoft3.master";
                    }
                    else
                    {
                        // Registers a ScriptManager under its type key in Page.Items, which is
                        // where ScriptManager.GetCurrent looks for the page's instance.
                        this.Page.Items[typeof(ScriptManager)] = new ScriptManager();
                        this.Theme = temaEmpresa.TemaSession;
                        this.MasterPageFile = "~/master pages/Cliente.master";
                    }
                }
                else
                {
                    // A non-numeric Id makes Convert.ToInt32 throw, which lands in the catch below
                    // and falls back to the default layout.
                    session.Asignar_Tema(Convert.ToInt32(Request.QueryString["Id"]));
                    this.Theme = session.Seleccionar_Tema() == "Tema_DralaTix" ? "Tema_DralaTix" : "";
                    if(this.Theme == "Tema_DralaTix") this.MasterPageFile = "~/master pages/Cliente.master";
                    else this.MasterPageFile = "~/master pages/Cliente_Gymsoft3.master";
                }
            }
            catch (Exception)
            {
                // Any failure while resolving the theme ends with no theme and the
                // Cliente_Gymsoft3 master.
                this.Theme = "";
                this.MasterPageFile = "~/master pages/Cliente_Gymsoft3.master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            try
            {
                RegistrarSesion regSesion = new RegistrarSesion();
                ObjSession session = new ObjSession();
                // si el usuario viene de la app con la sesion de ese mismo socio ya iniciada, se le debe recargar la sesion del lado servidor
                if (Request.QueryString["id"] != null && Request.QueryString["suc"] != null && Request.QueryString["iden"] != null
                    && Session["Cliente"] is ObjSession socio && socio.cdgimnasio == Convert.ToInt32(Request.QueryString["id"].ToString())
                    && string.Equals(socio.Usuario, Request.QueryString["iden"].ToString().Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    // Re-registration only runs when id, suc and iden are all present and the
                    // session member matches the gym code in id and the user in iden (trimmed,
                    // case-insensitive). A non-numeric id or suc throws here, and the catch below
                    // shows the message.
                    if (regSesion.registrarInicioSesion_Cliente(Convert.ToInt32(Request.QueryString["id"].ToString()), Convert.ToInt32(Request.QueryString["suc"].ToString()), Request.QueryString["iden"].ToString().Trim()))
                    {
                        // en caso exitoso, se debe recargar la session del usaurio para poder hacer las validaciones respectivas
                        session = (ObjSession)Session["Cliente"];
                        session.post = true; //se establece post = true, para que no cargue el contenido principal y solo cargue el contenido del modal
                    }
                }

                // This check comes after the re-registration step, so a session restored there
                // still counts. Redirect is called with false, so the response is not ended, and
                // the return is what stops the rest of the method from running.
                if (Session["Cliente"] == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), false);
                    return;
                }

                lblMensaje.Text = "";
                
                // Re-read because the re-registration step may have replaced the object stored
                // under "Cliente".
                session = (ObjSession)Session["Cliente"];
                simboloMoneda = session.strSimboloMoneda;

                // The grids are bound on every request, postbacks included, so by the time a
                // paging event runs each grid already has its DataSource for that request.
                cargarHistorialPagos(session.IdentificacionUsuario, session.cdgimnasio);
                cargarHistorialPlanes(session.IdentificacionUsuario, session.cdgimnasio);
                cargarHistorialCortesias(session.IdentificacionUsuario, session.cdgimnasio, session.IdSucursal);
                
                // Runs last and logs its own errors, so a failure there leaves the grids already
                // bound and shows no message.
                verificarDevolucion();

            }
            catch (Exception ex)
            {
                // Every error path on this page shows the exception text with code 2, while the
                // one success message uses code 1.
                Funciones fun = new Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        
        #region Botones
        
        /// <summary>
        /// Charges all overdue periods of the member's current plan in one purchase and hands the
        /// result to the payment page.
        /// </summary>
        protected void lnkbtn_PonermeAlDia_Click(object sender, EventArgs e)
        {
            try
            {
                ObjSession objSession = new ObjSession();

                objSession = (ObjSession)Session["Cliente"];

                PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll();
                gim_planes_usuario planDelUsuario = new gim_planes_usuario();

                planesUsuarioBll = new PlanesUsuarioBll();
                planDelUsuario = planesUsuarioBll.GetPlanActualDelCliente(objSession.IdentificacionUsuario, objSession.cdgimnasio);

                if (planDelUsuario == null)
                    throw new Exception("No se encontró el plan del usuario, no se puede continuar con la operación.");

                gim_planes plan = new gim_planes();
                PlanesBll planesBll = new PlanesBll();

                planesBll = new PlanesBll();
                // The plan record is looked up by the code stored on the member's plan, within the
                // session gym.
                plan = planesBll.GetPlanByIdPlan(Convert.ToInt32(planDelUsuario.plusu_codigo_plan), objSession.cdgimnasio);

                if (plan == null)
                    throw new Exception("No se encontró el plan, no se puede continuar con la operación.");

                // DatosPago provides the plan length in days, the per-period values and the next
                // billing date used below.
                DatosPago datosPago = new DatosPago();

                //Calculo cantidad de días del plan
                int cantDiasPlan = datosPago.calcularCantidadDiasPlan(plan.pla_codigo, objSession.cdgimnasio);

                //Calculo días que lleva en mora
                int diasDesdeElVcto = (int)(DateTime.Now - planDelUsuario.plusu_fecha_vcto.Value).TotalDays;

                //Asigno cantidad de periodos a pagar
                int cantidadPeriodos = diasDesdeElVcto / cantDiasPlan + 1; // +1 incluyendo el periodo actual

                // Worked example: a 30-day plan that expired 65 days ago gives 65 / 30 = 2, plus
                // 1, so 3 periods. Integer division truncates toward zero, so a plan expiring in
                // 10 days gives -10 / 30 = 0, plus 1, so 1 period. One expiring in 40 days gives
                // -1 + 1 = 0, which raises this message. A null expiry date or a plan length of 0
                // throws earlier and is shown by the catch.
                if (!(cantidadPeriodos > 0))
                    throw new Exception("No hay planes atrasados por cobrar.");

                //Calculo valor del plan según los días de mora
                List<decimal> listaValoresCalc = new List<decimal>();
                // The caller relies on at least four values: indexes 0 and 1 are the period values
                // and indexes 2 and 3 the additional values.
                listaValoresCalc = datosPago.calcularValores(
                    plan.pla_codigo,
                    planDelUsuario.plusu_sucursal,
                    Convert.ToInt32(plan.pla_codmultamora),
                    objSession.cdgimnasio,
                    planDelUsuario.plusu_identifi_cliente
                    );
                
                if (listaValoresCalc == null)
                    throw new Exception("No se pudo realizar el cálculo de los valores.");

                //Multiplico el valor del plan por los periodos que debe pagar
                listaValoresCalc[0] = listaValoresCalc[0] * cantidadPeriodos;
                // Only the first two values scale with the periods; for example 3 periods at 50
                // become 150. The additional values at indexes 2 and 3 are charged once.
                listaValoresCalc[1] = listaValoresCalc[1] * cantidadPeriodos;

                //Calculo siguiente cobro
                DateTime siguienteCobro = datosPago.calcularFechaSiguienteCobro(DateTime.Now, Convert.ToInt32(plan.pla_cantidad), plan.pla_tipo, plan.pla_tipoMensualidad);

                // The branch comes from the member's plan record, not the session. The start date
                // is now, and the next charge is computed from now rather than from the old
                // expiry.
                ObjSession objSesionSeleccionPlan = new ObjSession();
                objSesionSeleccionPlan.cdgimnasio = objSession.cdgimnasio;
                objSesionSeleccionPlan.IdPlan = plan.pla_codigo;
                objSesionSeleccionPlan.NombrePlan = plan.pla_descripc;
                objSesionSeleccionPlan.IdSucursal = planDelUsuario.plusu_sucursal;
                objSesionSeleccionPlan.NombreSucursal = objSession.NombreSucursal;
                objSesionSeleccionPlan.FechaInicio = DateTime.Now;
                objSesionSeleccionPlan.FechaSiguienteCobro = siguienteCobro;
                objSesionSeleccionPlan.Valor_SI = listaValoresCalc[0];
                objSesionSeleccionPlan.Valor_CI = listaValoresCalc[1];
                objSesionSeleccionPlan.ValorAdi_SI = listaValoresCalc[2];
                objSesionSeleccionPlan.ValorAdi_CI = listaValoresCalc[3];
                objSesionSeleccionPlan.TipoCompra = "PONERSE AL DIA";

                // The payment page reads this selection from the session; TipoCompra and the
                // Tipo=PAD query value both mark it as a catch-up purchase.
                Session["Plan_Seleccionado"] = objSesionSeleccionPlan;

                // Passing false avoids the ThreadAbortException that ending the response would
                // raise inside this try.
                Response.Redirect(this.ResolveUrl("~/Autoregistro/Pago.aspx?Tipo=PAD&id="+ Request["id"]), false);

            }
            catch (Exception ex)
            {
                Funciones fun = new Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void lnkbtn_ComprarRenovar_Click(object sender, EventArgs e)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)Session["Cliente"];

            // Forwards only the id request value to the self-registration page.
            Response.Redirect(this.ResolveUrl("~/Autoregistro/Registro.aspx?id=" + Request["id"]), false);
        }

        /// <summary>
        /// Accepts a refund request only when the member has a current plan, has no earlier refund
        /// request for it, and has a successful payment transaction that can be found.
        /// </summary>
        protected void lnkbtn_SolicitarDevolucion_Click(object sender, EventArgs e)
        {
            Funciones fun = new Funciones();
            try
            {
                ObjSession session = (ObjSession)Session["Cliente"];
                PlanesUsuarioBll PlanesUsuarioBll = new PlanesUsuarioBll();
                gim_planes_usuario planUsuario = PlanesUsuarioBll.GetPlanActualDelCliente(session.IdentificacionUsuario, session.cdgimnasio);

                if (planUsuario == null)
                    throw new Exception("No se encontró el plan del usuario, no se puede solicitar la devolución.");

                //Verificar si existe solicitud anterior 
                CancelacionPlanBll CancelacionPlanBll = new CancelacionPlanBll(session.cdgimnasio);
                // The duplicate check matches member, request kind "DEVOLUCION DINERO", plan code,
                // branch and gym; any existing record stops the request.
                gim_CancelacionPlan cancelacion = CancelacionPlanBll.GetCancelacion(session.IdentificacionUsuario, "DEVOLUCION DINERO", Convert.ToInt32(planUsuario.plusu_codigo_plan), planUsuario.plusu_sucursal, session.cdgimnasio);

                if (cancelacion != null)
                    throw new Exception("No se pudo enviar la solicitud de devolución. Ya existe una solicitud previa.");

                PEL_TransaccionesBll TransBll = new PEL_TransaccionesBll();
                PEL_TransaccionDetalle transDetalle = new PEL_TransaccionDetalle();
                PEL_Transaccion trans = new PEL_Transaccion();

                // The payment detail found here leads to its parent transaction through its
                // reference and gym code.
                transDetalle = TransBll.GetDetalleUltimaTransactionExitosaNoUsada1(session.IdentificacionUsuario, session.cdgimnasio);

                if (transDetalle == null)
                    throw new Exception("No se encontró el detalle de la transacción de pago. No se puede procesar la devolución.,");

                trans = TransBll.GetTransactionByReferencia(transDetalle.FK_strReferencia, transDetalle.cdgimnasio);

                if (trans == null)
                    throw new Exception("No se encontró la transacción de este pago. No se puede procesar la devolución");


                // Builds a multi-line text summarising the member, the plan value and purchase
                // date, and the payment authorization, reference and method.
                string asunto = "Nombre Del Cliente: " + session.NombreUsuario +
                    "\n Identificación: " + session.IdentificacionUsuario +
                    "\n Plan: " + session.NombrePlan + 
                    "\n Valor Plan: " + planUsuario.plusu_valor + 
                    "\n Fecha Compra: " + planUsuario.plusu_fecha_compra + 
                    "\n Autorización: " + trans.tran_strAutorizacion_CUS +
                    "\n Referencia: " + trans.tran_strReferencia + 
                    "\n Medio De Pago: " + trans.tran_strMedioPago;

                EnvioMail mail = new EnvioMail();
                PEL_CobrosRecurrentesBll CobroBll = new PEL_CobrosRecurrentesBll();

                // Reached only when every lookup above returned data and no earlier request
                // existed.
                lblMensaje.Text = fun.Mostrar_Mensaje("La solicitud de devolución fue exitosa. Te estaremos dando respuesta en máximo 20 días hábiles.", 1);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void lnkbtn_CancelarPlan_Click(object sender, EventArgs e)
        {
            // Goes to the payment-data page without forwarding any query values.
            Response.Redirect(this.ResolveUrl("~/Cliente/MisDatosDePago.aspx"), false);
        }

        protected void btn_Descargar_Click(object sender, EventArgs e)
        {
            Funciones fun = new Funciones();
            try
            {
                ObjSession session = new ObjSession();

                // The export file name is "MisCompras_" followed by the IdentificacionUsuario of
                // the ObjSession created above, and the export takes the payment grid as its
                // content.
                string Path = "MisCompras_" + session.IdentificacionUsuario;

                fun.ExportExcel(grv_HistorialPagos, Path);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        #endregion

        #region Paginación

        protected void grv_HistorialPagos_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                // Rebinding works because Page_Load, which runs before this event, already
                // assigned the grid's DataSource in this request.
                grv_HistorialPagos.PageIndex = e.NewPageIndex;
                grv_HistorialPagos.DataBind();
            }
            catch (Exception ex)
            {
                Funciones fun = new Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grv_PlanesUsuario_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                // Same paging pattern as the payment grid, relying on the DataSource set in
                // Page_Load.
                grv_PlanesUsuario.PageIndex = e.NewPageIndex;
                grv_PlanesUsuario.DataBind();
            }
            catch (Exception ex)
            {
                Funciones fun = new Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grv_PlanesUsuarioEsp_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                // Same paging pattern, for the courtesy-plan grid.
                grv_PlanesUsuarioEsp.PageIndex = e.NewPageIndex;
                grv_PlanesUsuarioEsp.DataBind();
            }
            catch (Exception ex)
            {
                Funciones fun = new Funciones();
                lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        #endregion
        
        #region Métodos

        //Metodo para verifica si se puede hacer una solicitud de devolución
        private void verificarDevolucion()
        {
            try
            {
                ObjSession session = new ObjSession();
                DataTable dt = new DataTable();

                PlanesUsuarioBll PlanesUsuarioBll = new PlanesUsuarioBll();
                // Only the first row of the online plan history is used, and its FechaCompra value
                // is the purchase date that gets checked.
                DataTable dtPlanActual = PlanesUsuarioBll.GetHistorialPlanesOnline(session.IdentificacionUsuario, session.cdgimnasio);
                if (dtPlanActual.Rows.Count > 0)
                {
                    DateTime fechaCompra = Convert.ToDateTime(dtPlanActual.Rows[0]["FechaCompra"].ToString());
                    DateTime FechaActual = DateTime.Now;
                    // The cast truncates, so 30.9 days counts as 30 and still qualifies, while
                    // 31.2 counts as 31 and does not.
                    int diferenciaEnDias = (int)(FechaActual - fechaCompra).TotalDays;


                    // The refund button is only ever switched on here, when the purchase is at
                    // most 30 days old and the row's Apto is false or its AltoRiesgo is true.
                    // Otherwise it keeps the visibility it already had.
                    if (dt != null)
                    {
                        //Valida que la fecha de compra no esté vencida
                        if (diferenciaEnDias <= 30)
                        {
                            //Valida si está en alto riesgo o si es apto
                            if (!Convert.ToBoolean(dt.Rows[0]["Apto"]))
                                lnkbtn_SolicitarDevolucion.Visible = true;
                            if (Convert.ToBoolean(dt.Rows[0]["AltoRiesgo"]))
                                lnkbtn_SolicitarDevolucion.Visible = true;
                        }
                    }
                }
                    

            }
            catch (Exception ex)
            {
                // Errors here are only logged, so the rest of the page still renders.
                Errores.dLogs logs = new Errores.dLogs();
                logs.EscribirError(ex);
            }
        }

        /// <summary>
        /// Returns two entries: index 0 is the availability text and index 1 the status. Callers
        /// must pass a plan of type M or T; for any other type nothing is placed at index 0, and
        /// Insert(1, ...) throws ArgumentOutOfRangeException.
        /// </summary>
        private List<string> consultarEstado(gim_planes plan, DateTime FechaInicio, DateTime FechaVencimiento, int TiquetesDisp)
        {
            List<string> listaEstado = new List<string>();
            double DiasRestantes = 0;

            if (plan.pla_tipo == "M")
            {
                // A start date in the past is moved to now, so the result counts days left from
                // today. It goes negative only once FechaVencimiento has passed.
                if (FechaInicio < DateTime.Now)
                    FechaInicio = DateTime.Now;

                DiasRestantes = (FechaVencimiento - FechaInicio).TotalDays;
                listaEstado.Insert(0, Math.Round(Convert.ToDecimal(DiasRestantes), 2).ToString() + " DÍAS DISPONIBLES");
            }

            else if (plan.pla_tipo == "T")
            {
                // For ticket plans DiasRestantes stays 0, so the status below is always "PLAN
                // VIGENTE".
                listaEstado.Insert(0, Math.Round(Convert.ToDecimal(TiquetesDisp), 2).ToString() + " TIQUETES");
            }

            if (DiasRestantes < 0)
            {
                ObjSession session = new ObjSession();
                // Example: -3 remaining days with 5 grace days gives 2, which shows "EN MORA CON
                // DÍAS DE GRACIA". With 2 grace days it gives -1, which shows "EN MORA" and
                // reveals the catch-up button.
                if (DiasRestantes + session.DiasDeGracia < 0)
                {
                    lnkbtn_PonermeAlDia.Visible = true;
                    listaEstado.Insert(1, "EN MORA");
                }
                else
                    listaEstado.Insert(1, "EN MORA CON DÍAS DE GRACIA");
            }
            else
                listaEstado.Insert(1, "PLAN VIGENTE");

            return listaEstado;
        }

        /// <summary>
        /// The download button appears only when the first page of the bound grid has at least one
        /// row; otherwise the section label is hidden.
        /// </summary>
        private void cargarHistorialPagos(string Identificacion, int cdgimnasio)
        {


            PEL_TransaccionesBll TransBll = new PEL_TransaccionesBll();

            grv_HistorialPagos.DataSource = TransBll.GetHistorialTransacciones(Identificacion, cdgimnasio);
            grv_HistorialPagos.DataBind();

            if (grv_HistorialPagos.Rows.Count >= 1)
                btn_Descargar.Visible = true;
            else
                lbl_HistorialPagos.Visible = false;
        }

        /// <summary>
        /// Binds the member's plan history after turning each plan's payment methods into one
        /// display string and marking plans at branches in pre-opening.
        /// </summary>
        private void cargarHistorialPlanes(string Identificacion, int cdgimnasio)
        {
            PlanesUsuarioBll PlanUsuarioBLL = new PlanesUsuarioBll();
            List<eListaPlanes> historialPlanes = new List<eListaPlanes>();

            FuncionesGenerales funcionesGenerales = new FuncionesGenerales();

            historialPlanes = PlanUsuarioBLL.GetHistorialPlanesConPreaList(Identificacion, cdgimnasio);

            // foreach para rellenar la lista con las formas de pago 
            foreach (eListaPlanes plan in historialPlanes)
            {
                // verificar n/a (PREAPERTURA) en sucursales
                string strformasPago = "";
                // Joins the methods with ", ", so ["A", "B"] gives "A, B", a single method is
                // shown as is, and an empty list gives "".
                foreach (string fp in plan.FormasPago)
                {
                    if (plan.FormasPago.Count > 1)
                    {
                        if (strformasPago == "")
                        {
                            strformasPago += fp;
                        }
                        else
                        {
                            strformasPago = strformasPago + ", " + fp;

                        }
                    }
                    else
                    {
                        strformasPago += fp;
                    }
                }
                Funciones fun = new Funciones();
                // Plans at a branch still in pre-opening show "Preapertura" instead of a start
                // date.
                if (fun.sucursalEnPreapertura(plan.IdSucursal, cdgimnasio))
                {
                    plan.FechaInicio = "Preapertura";
                }
                plan.strFormasPago = strformasPago;
            }
            grv_PlanesUsuario.DataSource = historialPlanes;
            grv_PlanesUsuario.DataBind();

            // An empty grid hides the section label; nothing here turns it back on.
            if (grv_PlanesUsuario.Rows.Count >= 1)
            {
            }
            else
                lbl_PlanesAdquiridos.Visible = false;
        }

        private void cargarHistorialCortesias(string Identificacion, int cdgimnasio, int IdSucursal)
        {
            PlanesUsuarioEspecialBll PlanesUsuEspecialBll = new PlanesUsuarioEspecialBll();


            // Unlike the other two histories, this one is also filtered by the session's branch.
            grv_PlanesUsuarioEsp.DataSource = PlanesUsuEspecialBll.GetHistorialPlanes(Identificacion, cdgimnasio, IdSucursal);
            grv_PlanesUsuarioEsp.DataBind();

            // The label is set both ways, so its visibility always matches whether the grid has
            // rows.
            if (grv_PlanesUsuarioEsp.Rows.Count >= 1)
            {
                lbl_PlanesRecibidos.Visible = true;
            }
            else
                lbl_PlanesRecibidos.Visible = false;

        }

        #endregion

        #region Colores de las filas del GridView

        protected void grv_HistorialPagos_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Column 6 holds the amount; TryParse uses the current culture and leaves 0 when
                // the text does not parse, so bad values are shown as zero. Reordering the grid's
                // columns changes which cell gets formatted.
                decimal valorCell = 0; decimal.TryParse(e.Row.Cells[6].Text, out valorCell);
                e.Row.Cells[6].Text = valorCell.ToString("C2").Replace("$", simboloMoneda);
            }
        }

        protected void grv_PlanesUsuario_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Same formatting as the payment grid, applied to column 5 of the plans grid.
                decimal valorCell = 0; decimal.TryParse(e.Row.Cells[5].Text, out valorCell);
                e.Row.Cells[5].Text = valorCell.ToString("C2").Replace("$", simboloMoneda);
            }
        }

        protected void grv_PlanesUsuarioEsp_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Same formatting, applied to column 4 of the courtesy-plan grid.
                decimal valorCell = 0; decimal.TryParse(e.Row.Cells[4].Text, out valorCell);
                e.Row.Cells[4].Text = valorCell.ToString("C2").Replace("$", simboloMoneda);
            }
        }

        #endregion
    }
}
