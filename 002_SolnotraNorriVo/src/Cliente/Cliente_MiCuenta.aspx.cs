/*
 * Builds a gym member's account page from the member object kept in Session["Cliente"]. On every
 * request, postbacks included, Page_Load fills the status panel: the current plan, or a courtesy
 * plan when there is none, plus the last entry. It then binds the payment, plan and courtesy
 * history grids. The two payment paths do not charge anything here. Catching up on overdue periods
 * and renewing at a chosen branch each fill a fresh ObjSession with plan, branch, dates and
 * prices, store it in Session["Plan_Seleccionado"] and redirect to the payment page. Handlers that
 * can fail catch the exception and show its message in lblMensaje.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;


namespace Solnotra.NorriVo.Cliente
{
    using NorriVo = global::NorriVo;

    public partial class Cliente_MiCuenta : System.Web.UI.Page
    {
        /// <summary>
        /// Hides Page.Master with a typed property so callers reach members of the Cliente master
        /// page without casting; the cast throws InvalidCastException if the page runs under
        /// another master.
        /// </summary>
        public new Solnotra.NorriVo.master_pages.Cliente Master
        {
            get { return (Solnotra.NorriVo.master_pages.Cliente)base.Master; }
        }

        /// <summary>
        /// ASP.NET only accepts a Page.Theme assignment in PreInit or earlier, so the theme has to
        /// be chosen here rather than in Page_Load.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            NorriVo.Core.Session.ObjSession ots = new NorriVo.Core.Session.ObjSession();
            Theme = ots.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                NorriVo.Core.Session.ObjSession ots = new NorriVo.Core.Session.ObjSession();

                // Without a member in session nothing below can load. Redirect is called with
                // endResponse false, which lets the page keep running, so the return is what stops
                // the loaders from executing.
                if (Session["Cliente"] == null)
                {
                    Response.Redirect(ResolveUrl("~/Default.aspx"), false);
                    return;
                }
                // Label text survives postbacks in ViewState, so clearing it here keeps an old
                // message from showing again on the next request.
                lblMensaje.Text = "";

                ots = (NorriVo.Core.Session.ObjSession)Session["Cliente"];

                // These loaders run on postbacks too, so every grid gets a fresh DataSource on
                // each request; the paging handlers depend on this because they only call
                // DataBind.
                cargarEstadoCuenta(ots.IdentificacionUsuario, ots.cdgimnasio);

                cargarHistorialPagos(ots.IdentificacionUsuario, ots.cdgimnasio);

                cargarHistorialPlanes(ots.IdentificacionUsuario, ots.cdgimnasio);

                // Unlike the other histories, courtesies are also filtered by the branch stored in
                // the member session.
                cargarHistorialCortesias(ots.IdentificacionUsuario, ots.cdgimnasio, ots.IdSucursal);

                verificarDevolucion();

            }
            catch (Exception x)
            {
                AppCode.Funciones class_funciones = new AppCode.Funciones();
                // Mostrar_Mensaje is called with 2 for every error on this page and with 1 for the
                // success message of the refund request.
                lblMensaje.Text = class_funciones.Mostrar_Mensaje(x.Message, 2);
            }

        }


        protected void lnkbtn_PonermeAlDia_Click(object sender, EventArgs e)
        {
            try
            {
                AppCode.Pagos.DatosPago class_pagos = new AppCode.Pagos.DatosPago();
                NorriVo.Core.Session.ObjSession ots = new NorriVo.Core.Session.ObjSession();
                ots = (NorriVo.Core.Session.ObjSession)Session["Cliente"];

                NorriVo.Core.BLL.PlanesUsuarioBll bll_planesUsuario = new NorriVo.Core.BLL.PlanesUsuarioBll();
                NorriVo.Core.BLL.PlanesBll bll_planes = new NorriVo.Core.BLL.PlanesBll();

                NorriVo.Core.DAL.gim_planes_usuario ent_planAnterior = new NorriVo.Core.DAL.gim_planes_usuario();
                // The overdue charge is based on the member's current plan record; without one the
                // operation stops with a message.
                ent_planAnterior = bll_planesUsuario.GetPlanActualDelCliente(ots.IdentificacionUsuario, ots.cdgimnasio);

                if (ent_planAnterior == null) throw new Exception("No se encontró el plan del usuario, no se puede continuar con la operación.");

                NorriVo.Core.DAL.gim_planes ent_plan = new NorriVo.Core.DAL.gim_planes();
                // The plan definition supplies the period length, pricing codes and the values
                // used to compute the next charge date.
                ent_plan = bll_planes.GetPlanByIdPlan(Convert.ToInt32(ent_planAnterior.plusu_codigo_plan), ots.cdgimnasio);
                if (ent_plan == null) throw new Exception("No se encontró el plan, no se puede continuar con la operación.");


                int cantidadDiasPlan = class_pagos.calcularCantidadDiasPlan(ent_plan.pla_codigo, ots.cdgimnasio);

                // Whole days since the plan expired, truncated toward zero; the value is negative
                // while the plan has not expired yet.
                int DiasAtrasados = (int)(DateTime.Now - ent_planAnterior.plusu_fecha_vcto.Value).TotalDays;
                // DiasAtrasados / cantidadDiasPlan is integer division, so Math.Round receives a
                // whole number. Example: 45 days late on a 30-day plan gives 45 / 30 = 1, plus 1 =
                // 2 periods. Ten days before expiry gives -10 / 30 = 0, plus 1 = 1. A period
                // length of 0 raises DivideByZeroException, which the catch shows as a message.
                double PlanesPorCobrar = Math.Round(Convert.ToDouble(DiasAtrasados / cantidadDiasPlan), 0) + 1;
                // This is only reached when DiasAtrasados is at or below minus one full period.
                // Example: -30 / 30 = -1, plus 1 = 0.
                if (PlanesPorCobrar <= 0) throw new Exception("No hay planes atrasados por cobrar.");

                List<decimal> listaValores = new List<decimal>();
                // The fourth argument is the plan's late-fee code. Positions 0 and 1 of the result
                // become Valor_SI and Valor_CI, and positions 2 and 3 become ValorAdi_SI and
                // ValorAdi_CI.
                listaValores = class_pagos.calcularValores(ent_plan.pla_codigo, ent_planAnterior.plusu_sucursal, Convert.ToInt32(ent_plan.pla_codmultamora), ots.cdgimnasio, ent_planAnterior.plusu_identifi_cliente);
                if (listaValores == null) throw new Exception("No se pudo realizar el cálculo de los valores.");

                // Only the two plan prices are multiplied by the number of periods; the additional
                // amounts at 2 and 3 stay at one unit. Example: a price of 100 over 2 periods
                // becomes 200.
                listaValores[0] = listaValores[0] * (decimal)PlanesPorCobrar;
                listaValores[1] = listaValores[1] * (decimal)PlanesPorCobrar;

                // The next charge is counted from today, not from the old expiry date, so paying
                // the arrears starts a new period now.
                DateTime FechaSiguienteCobro = class_pagos.calcularFechaSiguienteCobro(DateTime.Now, Convert.ToInt32(ent_plan.pla_cantidad), ent_plan.pla_tipo, ent_plan.pla_tipoMensualidad);



                // A separate object is used so the member session in Session["Cliente"] is left
                // unchanged while the payment page reads the selected plan.
                NorriVo.Core.Session.ObjSession ots1 = new NorriVo.Core.Session.ObjSession();

                ots1.cdgimnasio = ots.cdgimnasio;
                ots1.IdPlan = ent_plan.pla_codigo;
                ots1.NombrePlan = ent_plan.pla_descripc;
                ots1.IdSucursal = ent_planAnterior.plusu_sucursal;
                ots1.NombreSucursal = ots.NombreSucursal;
                ots1.FechaInicio = DateTime.Now;
                ots1.FechaSiguienteCobro = FechaSiguienteCobro;
                // Here Valor_SI and Valor_CI hold only the multiplied plan prices; the renewal
                // path instead adds the additional amounts into these totals.
                ots1.Valor_SI = listaValores[0];
                ots1.Valor_CI = listaValores[1];
                ots1.ValorAdi_SI = listaValores[2];
                ots1.ValorAdi_CI = listaValores[3];
                ots1.TipoCompra = "PONERSE AL DIA";

                Session["Plan_Seleccionado"] = ots1;

                // Tipo=PAD sets this request apart from the renewal flow, which redirects to the
                // same payment page without that parameter.
                Response.Redirect(ResolveUrl("~/Autoregistro/Pago.aspx?Tipo=PAD&id=" + ots.cdgimnasio), false);

            }
            catch (System.Exception ex)
            {
                AppCode.Funciones class_funciones = new AppCode.Funciones();
                lblMensaje.Text = class_funciones.Mostrar_Mensaje(ex.Message, 2);
            }

        }

        /// <summary>
        /// The handler only sends the member to the registration page of the session's gym.
        /// </summary>
        protected void lnkbtn_ComprarRenovar_Click(object sender, EventArgs e)
        {
            NorriVo.Core.Session.ObjSession ots = new NorriVo.Core.Session.ObjSession();
            ots = (NorriVo.Core.Session.ObjSession)Session["Cliente"];

            Response.Redirect(ResolveUrl("~/Autoregistro/Registro.aspx?id=" + ots.cdgimnasio), false);
        }

        /// <summary>
        /// Undoes the branch-selection step by hiding the branch picker and showing the renew/buy
        /// panel again.
        /// </summary>
        protected void btn_Cancelar_Click(object sender, EventArgs e)
        {
            div_SeleccionDeSede.Visible = false;
            div_RenovarComprar.Visible = true;
        }

        protected void btn_ConfirmarPago_Click(object sender, EventArgs e)
        {
            try
            {
                AppCode.Funciones class_funciones = new AppCode.Funciones();

                // Index 0 counts as no selection, so the first item of ddl_Sucursales must not be
                // a real branch.
                if (ddl_Sucursales.SelectedIndex == 0)
                {
                    ddl_Sucursales.Focus();
                    lblMensaje.Text = class_funciones.Mostrar_Mensaje("Por favor seleccione la sede para su plan.", 2);
                    return;
                }

                // crearSessionPago may throw when the plan, branch or prices cannot be found; the
                // catch then resets the panels.
                crearSessionPago();

            }
            catch (System.Exception ex)
            {
                AppCode.Funciones class_funciones = new AppCode.Funciones();
                // On failure the view returns to the renew/buy panel so the member can start the
                // renewal again.
                div_SeleccionDeSede.Visible = false;
                div_RenovarComprar.Visible = true;
                lblMensaje.Text = class_funciones.Mostrar_Mensaje(ex.Message, 2);
            }

        }

        protected void lnkbtn_SolicitarDevolucion_Click(object sender, EventArgs e)
        {
            AppCode.Funciones class_funciones = new AppCode.Funciones();
            try
            {
                NorriVo.Core.Session.ObjSession ots = new NorriVo.Core.Session.ObjSession();
                NorriVo.Core.BLL.PlanesUsuarioBll bll_planesUsuario = new NorriVo.Core.BLL.PlanesUsuarioBll();
                NorriVo.Core.DAL.gim_planes_usuario ent_plan_usuario = new NorriVo.Core.DAL.gim_planes_usuario();

                ent_plan_usuario = bll_planesUsuario.GetPlanActualDelCliente(ots.IdentificacionUsuario, ots.cdgimnasio);
                // A refund request needs a current plan, because its plan code and branch identify
                // any earlier cancellation record.
                if (ent_plan_usuario == null) throw new Exception("No se encontró el plan del usuario, no se puede solicitar la devolución.");

                NorriVo.Core.BLL.CancelacionPlanBll bll_cancelacion = new NorriVo.Core.BLL.CancelacionPlanBll();
                NorriVo.Core.DAL.gim_CancelacionPlan ent_CancelacionPlan = new NorriVo.Core.DAL.gim_CancelacionPlan();
                ent_CancelacionPlan = bll_cancelacion.GetCancelacion(ots.IdentificacionUsuario, "DEVOLUCION DINERO", Convert.ToInt32(ent_plan_usuario.plusu_codigo_plan), ent_plan_usuario.plusu_sucursal, ots.cdgimnasio);
                // An existing cancellation of type DEVOLUCION DINERO for the same plan, branch and
                // gym blocks a second request.
                if (ent_CancelacionPlan != null) throw new Exception("No se pudo enviar la solicitud de devolución. Ya existe una solicitud previa.");

                /// PROCESO DEVOLUCION

                NorriVo.Core.BLL.PEL_TransaccionesBll bll_transacciones = new NorriVo.Core.BLL.PEL_TransaccionesBll();
                NorriVo.Core.DAL.PEL_TransaccionDetalle ent_Transaccion_Det = new NorriVo.Core.DAL.PEL_TransaccionDetalle();
                NorriVo.Core.DAL.PEL_Transaccion ent_transaccion = new NorriVo.Core.DAL.PEL_Transaccion();

                //CONSULTAR TRANSACCION DETALLE PARA PLAN ACTUAL
                ent_Transaccion_Det = bll_transacciones.GetDetalleUltimaTransactionExitosaNoUsada1(ots.IdentificacionUsuario, ots.cdgimnasio);
                // The detail comes from the latest successful transaction not yet marked as used.
                // Its reference and gym code are then used to look up the parent transaction.
                if (ent_Transaccion_Det == null) throw new Exception("No se encontró el detalle de la transacción de pago. No se puede procesar la devolución.,");

                //CONSULTAR TRANSACCION PARA PLAN ACTUAL
                ent_transaccion = bll_transacciones.GetTransactionByReferencia(ent_Transaccion_Det.FK_strReferencia, ent_Transaccion_Det.cdgimnasio);
                if (ent_transaccion == null) throw new Exception("No se encontró la transacción de este pago. No se puede procesar la devolución");


                // The request text combines member data, plan price and purchase date with the
                // authorization, reference and payment method of the transaction.
                string mensaje = "Nombre Del Cliente: " + ots.NombreUsuario + "\n Identificación: " + ots.IdentificacionUsuario + "\n Plan: " + ots.NombrePlan +
                   "\n Valor Plan: " + ent_plan_usuario.plusu_valor + "\n Fecha Compra: " + ent_plan_usuario.plusu_fecha_compra + "\n Autorización: " + ent_transaccion.tran_strAutorizacion_CUS +
                   "\n Referencia: " + ent_transaccion.tran_strReferencia + "\n Medio De Pago: " + ent_transaccion.tran_strMedioPago;

                    AppCode.EnvioMail envioMail = new AppCode.EnvioMail();

                    NorriVo.Core.BLL.PEL_CobrosRecurrentesBll bll_cobrorecurrente = new NorriVo.Core.BLL.PEL_CobrosRecurrentesBll();
                    // The success message is reached only when every lookup above returned data
                    // and no earlier request exists.
                    lblMensaje.Text = class_funciones.Mostrar_Mensaje("La solicitud de devolución fue exitosa. Te estaremos dando respuesta en máximo 20 días hábiles.", 1);
            }
            catch (System.Exception ex)
            {
                lblMensaje.Text = class_funciones.Mostrar_Mensaje(ex.Message, 2);
            }



        }

        protected void lnkbtn_CancelarPlan_Click(object sender, EventArgs e)
        {
            // The link that leads here is made visible by cargarEstadoCuenta only when a recurring
            // charge exists for the current plan.
            Response.Redirect(ResolveUrl("~/Cliente/MisDatosDePago.aspx"), false);

        }

        protected void btn_Descargar_Click(object sender, EventArgs e)
        {
            AppCode.Funciones class_funciones = new AppCode.Funciones();
            try
            {
                NorriVo.Core.Session.ObjSession ots = new NorriVo.Core.Session.ObjSession();
                string fileName = "MisCompras_" + ots.IdentificacionUsuario;
                // ExportExcel receives the payment grid as it was bound by Page_Load on this same
                // request.
                class_funciones.ExportExcel(grv_HistorialPagos, fileName);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = class_funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        protected void grv_HistorialPagos_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            AppCode.Funciones class_funciones = new AppCode.Funciones();
            try
            {
                // The new page index must be set before DataBind. The DataSource is not stored in
                // ViewState, but Page_Load assigned it earlier in this postback.
                grv_HistorialPagos.PageIndex = e.NewPageIndex;
                grv_HistorialPagos.DataBind();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = class_funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        protected void grv_PlanesUsuario_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                // This follows the same pattern as the payment grid: the index is set first, then
                // the grid is rebound to the list Page_Load assigned.
                grv_PlanesUsuario.PageIndex = e.NewPageIndex;
                grv_PlanesUsuario.DataBind();
            }
            catch (Exception ex)
            {
                AppCode.Funciones class_funciones = new AppCode.Funciones();
                lblMensaje.Text = class_funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        protected void grv_PlanesUsuarioEsp_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                // The courtesy grid pages the same way, relying on cargarHistorialCortesias having
                // set its DataSource in Page_Load.
                grv_PlanesUsuarioEsp.PageIndex = e.NewPageIndex;
                grv_PlanesUsuarioEsp.DataBind();
            }
            catch (Exception ex)
            {
                AppCode.Funciones class_funciones = new AppCode.Funciones();
                lblMensaje.Text = class_funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }



        /// <summary>
        /// Fills the status panel with one of three outcomes. A paid plan sets RENOVAR PLAN. With
        /// no paid plan, a courtesy plan is labelled as membership/courtesy. With neither, the
        /// labels are set to placeholders. consultarEstado runs in both plan cases and may switch
        /// the catch-up and renew buttons.
        /// </summary>
        private void cargarEstadoCuenta(string Identificacion, int cdgimnasio)
        {
            cargarUltimoIngreso(Identificacion, cdgimnasio);

            NorriVo.Core.BLL.PlanesUsuarioBll bll_planesUsuario = new NorriVo.Core.BLL.PlanesUsuarioBll();
            NorriVo.Core.DAL.gim_planes_usuario ent_plan_usuario = new NorriVo.Core.DAL.gim_planes_usuario();
            NorriVo.Core.Session.ObjSession ots = new NorriVo.Core.Session.ObjSession();
            NorriVo.Core.BLL.PlanesBll bll_planes = new NorriVo.Core.BLL.PlanesBll();
            NorriVo.Core.DAL.gim_planes ent_plan = new NorriVo.Core.DAL.gim_planes();
            List<string> Lista_estado = new List<string>();
            NorriVo.Core.BLL.SucursalesBll bll_sucursales = new NorriVo.Core.BLL.SucursalesBll();

            ent_plan_usuario = bll_planesUsuario.GetPlanActualDelCliente(Identificacion, cdgimnasio);


            // A paid plan takes priority, so courtesy plans are looked up only when no current
            // paid plan exists.
            if (ent_plan_usuario == null)
            {
                //CONSULTAR SI EXISTE UNA CORTESIA PARA MOSTRAR EL ESTADO DE LA CORTESIA
                NorriVo.Core.BLL.PlanesUsuarioEspecialBll bll_planesUsuarioEspecial = new NorriVo.Core.BLL.PlanesUsuarioEspecialBll();
                NorriVo.Core.DAL.gim_planes_usuario_especiales ent_planesUsuarioEspecial = new NorriVo.Core.DAL.gim_planes_usuario_especiales();

                ent_planesUsuarioEspecial = bll_planesUsuarioEspecial.GetPlanActualDelCliente(Identificacion, cdgimnasio);

                if (ent_planesUsuarioEspecial == null)
                {
                    // Without any plan the labels get placeholder values and the invoice label is
                    // left as it is.
                    lnkbtn_ComprarRenovar.Text = "COMPRAR PLAN";
                    lbl_Estado.Text = "SIN PLAN VIGENTE";
                    lbl_Plan.Text = "SIN PLAN";
                    lbl_DiasDisponibles.Text = "0";
                    lbl_FechaCompra.Text = "N/A";
                    lbl_FechaInicio.Text = "N/A";
                    lbl_FechaVencimiento.Text = "N/A";
                    return;
                }
                NorriVo.Core.DAL.gim_sucursales ent_Sucursal = new NorriVo.Core.DAL.gim_sucursales();
                ent_Sucursal = bll_sucursales.GetSucursalById(ent_planesUsuarioEspecial.plusu_sucursal, cdgimnasio);
                if (ent_Sucursal == null) throw new Exception("No se encontró la sucursal, no se puede continuar con la operación.");
                ent_plan = bll_planes.GetPlanByIdPlan(Convert.ToInt32(ent_planesUsuarioEspecial.plusu_codigo_plan), cdgimnasio);
                if (ent_plan == null) throw new Exception("No se encontró el plan. No se puede continuar con la operación.");


                // consultarEstado returns a two-item list: position 0 is the remaining days or
                // tickets, position 1 is the state text.
                Lista_estado = consultarEstado(ent_plan, Convert.ToDateTime(ent_planesUsuarioEspecial.plusu_fecha_inicio), Convert.ToDateTime(ent_planesUsuarioEspecial.plusu_fecha_vcto.Value), Convert.ToInt32(ent_planesUsuarioEspecial.plusu_tiq_disponible));
                // Dates use the long date format "D". The state gets a suffix so members can tell
                // a courtesy from a paid plan.
                cargarLabelsInfo(ent_planesUsuarioEspecial.plusu_fecha_compra.Value.ToString("D"), Convert.ToDateTime(ent_planesUsuarioEspecial.plusu_fecha_inicio).ToString("D"), ent_planesUsuarioEspecial.plusu_fecha_vcto.Value.ToString("D"),
                                     ent_plan.pla_descripc + " " + ent_Sucursal.suc_strNombre, "#" + ent_planesUsuarioEspecial.plusu_numero_fact, Lista_estado[0], Lista_estado[1] + " (MEMBRESÍA / CORTESÍA)", Convert.ToInt32(ent_planesUsuarioEspecial.plusu_sucursal), ent_plan.cdgimnasio);

                lnkbtn_ComprarRenovar.Text = "COMPRAR PLAN";
                return;
            }


            NorriVo.Core.DAL.gim_sucursales ent_Sucursal1 = new NorriVo.Core.DAL.gim_sucursales();
            ent_Sucursal1 = bll_sucursales.GetSucursalById(ent_plan_usuario.plusu_sucursal, cdgimnasio);
            if (ent_Sucursal1 == null) throw new Exception("No se encontró la sucursal, no se puede continuar con la operación.");
            ent_plan = bll_planes.GetPlanByIdPlan(Convert.ToInt32(ent_plan_usuario.plusu_codigo_plan), cdgimnasio);
            if (ent_plan == null) throw new Exception("No se encontró el plan. No se puede continuar con la operación.");

            Lista_estado = consultarEstado(ent_plan, Convert.ToDateTime(ent_plan_usuario.plusu_fecha_inicio), Convert.ToDateTime(ent_plan_usuario.plusu_fecha_vcto.Value), Convert.ToInt32(ent_plan_usuario.plusu_tiq_disponible));
            cargarLabelsInfo(ent_plan_usuario.plusu_fecha_compra.Value.ToString("D"), Convert.ToDateTime(ent_plan_usuario.plusu_fecha_inicio).ToString("D"), ent_plan_usuario.plusu_fecha_vcto.Value.ToString("D"),
                                  ent_plan.pla_descripc + " " + ent_Sucursal1.suc_strNombre, "#" + ent_plan_usuario.plusu_numero_fact, Lista_estado[0], Lista_estado[1], Convert.ToInt32(ent_plan_usuario.plusu_sucursal), ent_plan.cdgimnasio);
            // A member with a paid plan renews, while a member without one, even with a courtesy,
            // is offered a new purchase.
            lnkbtn_ComprarRenovar.Text = "RENOVAR PLAN";

            NorriVo.Core.BLL.PEL_CobrosRecurrentesBll bll = new NorriVo.Core.BLL.PEL_CobrosRecurrentesBll();
            NorriVo.Core.DAL.PEL_CobrosRecurrentes ent = new NorriVo.Core.DAL.PEL_CobrosRecurrentes();
            // The cancel-plan link is shown only when a recurring charge record exists for this
            // plan and branch.
            ent = bll.GetCobroByCliente(ots.IdentificacionUsuario, Convert.ToInt32(ent_plan_usuario.plusu_codigo_plan), ent_plan_usuario.plusu_sucursal, ots.cdgimnasio);
            if (ent != null)
                lnkbtn_CancelarPlan.Visible = true;
        }

        private void verificarDevolucion()
        {
            try
            {
                NorriVo.Core.Session.ObjSession ots = new NorriVo.Core.Session.ObjSession();
            }
            catch (Exception ex)
            {
                Errores.dLogs objError = new Errores.dLogs();
                objError.EscribirError(ex);
            }
        }
        /// <summary>
        /// Turns a plan's dates or tickets into the display pair used by cargarLabelsInfo. When the
        /// plan is overdue beyond the grace days, it also toggles buttons directly.
        /// </summary>
        private List<string> consultarEstado(NorriVo.Core.DAL.gim_planes plan, DateTime FechaInicio, DateTime FechaVencimiento, int TiquetesDisp)
        {
            List<string> listaRta = new List<string>();
            NorriVo.Core.Session.ObjSession ots = new NorriVo.Core.Session.ObjSession();
            double DiasDisp = 0;

            // Plans of type M are measured in days until expiry, and plans of type T in available
            // tickets.
            if (plan.pla_tipo == "M")
            {

                // For a plan that has already started, days are counted from now rather than from
                // the start date. A plan starting in the future counts its full length.
                if (FechaInicio < DateTime.Now) FechaInicio = DateTime.Now;

                // Example: expiry in 12.5 days gives DiasDisp 12.5. An expiry 10 days ago gives
                // -10.
                DiasDisp = (FechaVencimiento - FechaInicio).TotalDays;

                // The value is rounded to two decimals, so 12.5 is shown as 12.5 DÍAS.
                listaRta.Insert(0, Math.Round(Convert.ToDecimal(DiasDisp), 2).ToString() + " DÍAS");


            }
            else if (plan.pla_tipo == "T")
            {
                listaRta.Insert(0, Math.Round(Convert.ToDecimal(TiquetesDisp), 2).ToString() + " TIQUETES");
            }


            // For T plans DiasDisp stays 0, so they always get PLAN VIGENTE whatever their ticket
            // count.
            if (DiasDisp < 0)
            {
                // Grace days push the overdue point further out. Example: -10 + 5 = -5 gives EN
                // MORA with the catch-up button, while -3 + 5 = 2 gives the grace state.
                if (DiasDisp + ots.DiasDeGracia < 0)
                {
                    lnkbtn_PonermeAlDia.Visible = true;
                    lnkbtn_ComprarRenovar.Visible = false;
                    listaRta.Insert(1, "EN MORA");
                }
                else
                    listaRta.Insert(1, "EN MORA CON DÍAS DE GRACIA");
            }
            else
                listaRta.Insert(1, "PLAN VIGENTE");

            return listaRta;
        }

        /// <summary>
        /// During a branch pre-opening, the real start date is replaced with a notice and the
        /// expiry paragraph is hidden. lbl_FechaVencimiento is still filled in either case.
        /// </summary>
        private void cargarLabelsInfo(string FechaCompra, string FechaInicio, string FechaVencimiento, string NombrePlan, string NumeroFactura, string DiasDisponibles, string EstadoActual, int Sucursal, int cdgimnasio)
        {
            AppCode.Funciones class_funciones = new AppCode.Funciones();

            if (class_funciones.sucursalEnPreapertura(Sucursal, cdgimnasio))
            {
                lbl_FechaInicio.Text = "La fecha de apertura del GYM";
                p_fechaVencimiento.Visible = false;
            }
            else
            {
                lbl_FechaInicio.Text = FechaInicio;
            }
            
            lbl_FechaCompra.Text = FechaCompra;
            lbl_FechaVencimiento.Text = FechaVencimiento;
            // A space is appended after the invoice number, so text placed next to the label on
            // the page stays separated.
            lbl_NumFactura.Text = NumeroFactura + " ";
            lbl_Plan.Text = NombrePlan;
            lbl_DiasDisponibles.Text = DiasDisponibles;
            lbl_Estado.Text = EstadoActual;
        }

        private void cargarUltimoIngreso(string Identificacion, int cdgimnasio)
        {
            NorriVo.Core.BLL.EntradasUsuarioBll bll_entrada = new NorriVo.Core.BLL.EntradasUsuarioBll();

            // A non-null result is read as position 0 for the entry date and position 1 for the
            // branch name.
            List<string> datos = bll_entrada.GetUltimoIngresoCliente(Identificacion, cdgimnasio);

            if (datos == null)
            {
                lbl_FechaUltimoIngreso.Text = "NO REGISTRA";
                lbl_SedeUltimoIngreso.Text = "NO REGISTRA";
            }
            else
            {
                lbl_FechaUltimoIngreso.Text = datos[0];
                lbl_SedeUltimoIngreso.Text = datos[1];
            }
        }

        private void cargarHistorialPagos(string Identificacion, int cdgimnasio)
        {
            NorriVo.Core.BLL.PEL_TransaccionesBll bll_transacciones = new NorriVo.Core.BLL.PEL_TransaccionesBll();

            grv_HistorialPagos.DataSource = bll_transacciones.GetHistorialTransacciones(Identificacion, cdgimnasio);
            grv_HistorialPagos.DataBind();

            // Rows.Count counts only the rows on the current grid page, but it is zero only when
            // the source is empty. An empty history hides the heading, and any row shows the Excel
            // download button.
            if (grv_HistorialPagos.Rows.Count < 1)
            {
                lbl_HistorialPagos.Visible = false;
            }
            else
            {
                btn_Descargar.Visible = true;
            }
        }
        private void cargarHistorialPlanes(string Identificacion, int cdgimnasio)
        {
            NorriVo.Core.BLL.PlanesUsuarioBll bll_planesUsuario = new NorriVo.Core.BLL.PlanesUsuarioBll();
            List<NorriVo.Core.Entidades.eListaPlanes> lista = new List<NorriVo.Core.Entidades.eListaPlanes>();
            NorriVo.Core.BLL.FuncionesGenerales class_funciones = new NorriVo.Core.BLL.FuncionesGenerales();
            AppCode.Funciones class_funciones1 = new AppCode.Funciones();

            lista = bll_planesUsuario.GetHistorialPlanesConPreaList(Identificacion, cdgimnasio);

            // Each plan triggers its own pre-opening check by branch. A plan at a pre-opening
            // branch shows Preapertura instead of a start date.
            foreach(NorriVo.Core.Entidades.eListaPlanes plan in lista)
            {
                if (class_funciones1.sucursalEnPreapertura(plan.IdSucursal, cdgimnasio))
                {
                    plan.FechaInicio = "Preapertura";
                }
            }

            grv_PlanesUsuario.DataSource = lista;
            grv_PlanesUsuario.DataBind();

            // The heading is hidden only when no plan was bound. This method never sets it back to
            // visible.
            if (grv_PlanesUsuario.Rows.Count < 1)
            {
                lbl_PlanesAdquiridos.Visible = false;
            }
        }
        private void cargarHistorialCortesias(string Identificacion, int cdgimnasio, int IdSucursal)
        {
            NorriVo.Core.BLL.PlanesUsuarioEspecialBll bll_planesUsuarioEspecial = new NorriVo.Core.BLL.PlanesUsuarioEspecialBll();

            grv_PlanesUsuarioEsp.DataSource = bll_planesUsuarioEspecial.GetHistorialPlanes(Identificacion, cdgimnasio, IdSucursal);
            grv_PlanesUsuarioEsp.DataBind();

            // Visibility is set in both directions so the heading matches the data loaded on the
            // current request.
            if (grv_PlanesUsuarioEsp.Rows.Count < 1)
            {
                lbl_PlanesRecibidos.Visible = false;
            }
            else
            {
                lbl_PlanesRecibidos.Visible = true;
            }
        }


        /// <summary>
        /// Builds the renewal payment data from the plan stored in Session["PlanUsuario"] and the
        /// branch chosen in ddl_Sucursales. It keeps the old start date or restarts today depending
        /// on how long the plan has been expired. The result goes to Session["Plan_Seleccionado"]
        /// for the payment page.
        /// </summary>
        private void crearSessionPago()
        {
            NorriVo.Core.Session.ObjSession ots = new NorriVo.Core.Session.ObjSession();
            ots = (NorriVo.Core.Session.ObjSession)Session["Cliente"];
            NorriVo.Core.DAL.gim_planes_usuario ent = new NorriVo.Core.DAL.gim_planes_usuario();
            ent = (NorriVo.Core.DAL.gim_planes_usuario)Session["PlanUsuario"];
            NorriVo.Core.BLL.PlanesBll bll_planes = new NorriVo.Core.BLL.PlanesBll();
            AppCode.Pagos.DatosPago class_pagos = new AppCode.Pagos.DatosPago();

            // Without a stored plan there is nothing to renew, so the member is sent to
            // registration as a new purchase.
            if (ent == null)
            {
                Response.Redirect(ResolveUrl("~/Autoregistro/Registro.aspx?id=" + ots.cdgimnasio), false);
                return;
            }
            NorriVo.Core.BLL.PEL_CobrosRecurrentesBll bll_cuentasRec = new NorriVo.Core.BLL.PEL_CobrosRecurrentesBll();

            NorriVo.Core.DAL.gim_planes ent_plan = new NorriVo.Core.DAL.gim_planes();
            ent_plan = bll_planes.GetPlanByIdPlan(Convert.ToInt32(ent.plusu_codigo_plan), ots.cdgimnasio);
            if (ent_plan == null) throw new Exception("No se encontró el plan, no se puede continuar con la operación.");

            NorriVo.Core.BLL.SucursalesBll bll_sucursales = new NorriVo.Core.BLL.SucursalesBll();
            NorriVo.Core.DAL.gim_sucursales ent_sucursal = new NorriVo.Core.DAL.gim_sucursales();
            ent_sucursal = bll_sucursales.GetSucursalById(ent.plusu_sucursal, ots.cdgimnasio);
            if (ent_sucursal == null) throw new Exception("No se encontró la sucursal, no se puede continuar con la operación.");

            List<decimal> listaValores = new List<decimal>();
            string NombreSucursal = ent_sucursal.suc_strNombre;
            bool IdSucursalEstablecida = false;

            // Whole days since expiry. It is compared with the plan's inscription window
            // (pla_diasinscripcion) to decide whether inscription is charged again.
            int DiasAtrasados = (int)(DateTime.Now - ent.plusu_fecha_vcto.Value).TotalDays;

            // A different branch means prices are computed for both branches, so the additional
            // amount can be charged in full or as a difference.
            if (ent.plusu_sucursal != Convert.ToInt32(ddl_Sucursales.SelectedValue))
            {
                listaValores = class_pagos.calcularValores(ent_plan.pla_codigo, ent.plusu_sucursal, Convert.ToInt32(ent_plan.pla_planinscripcion), ots.cdgimnasio, ent.plusu_identifi_cliente);
                List<decimal> listaValoresNuevos = new List<decimal>();
                listaValoresNuevos = class_pagos.calcularValores(ent_plan.pla_codigo, Convert.ToInt32(ddl_Sucursales.SelectedValue), Convert.ToInt32(ent_plan.pla_planinscripcion), ots.cdgimnasio, ent.plusu_identifi_cliente);
                if (listaValores == null) throw new Exception("No se pudo realizar el cálculo de los valores.");
                if (listaValoresNuevos == null) throw new Exception("No se pudo realizar el cálculo de los valores en la nueva sucursal.");

                ent.plusu_sucursal = Convert.ToInt32(ddl_Sucursales.SelectedValue);
                NombreSucursal = ddl_Sucursales.SelectedItem.Text;

                // The plan prices always follow the new branch.
                listaValores[0] = listaValoresNuevos[0];
                listaValores[1] = listaValoresNuevos[1];

                // Past the inscription window the full additional amount of the new branch
                // applies. Example: 40 days late with a 30-day window charges the full amount and
                // restarts today. If pla_diasinscripcion is null, this comparison is false.
                if (DiasAtrasados > ent_plan.pla_diasinscripcion)
                {
                    listaValores[2] = listaValoresNuevos[2];
                    listaValores[3] = listaValoresNuevos[3];
                    IdSucursalEstablecida = true;
                }
                else
                {
                    // Within the window only the increase is charged. Example: 50 at the old
                    // branch and 80 at the new one charges 30. Moving to a branch with an equal or
                    // lower additional amount charges 0.
                    if (listaValoresNuevos[2] > listaValores[2])
                    {
                        listaValores[2] = listaValoresNuevos[2] - listaValores[2];
                        listaValores[3] = listaValoresNuevos[3] - listaValores[3];
                    }
                    else
                    {
                        listaValores[2] = 0;
                        listaValores[3] = 0;
                    }
                }
            }
            else
            {
                // Ticket plans pass the inscription plan code on every renewal. Other plans pass 0
                // unless they are past the inscription window.
                if (ent_plan.pla_tipo == "T")
                    listaValores = class_pagos.calcularValores(ent_plan.pla_codigo, ent.plusu_sucursal, Convert.ToInt32(ent_plan.pla_planinscripcion), ots.cdgimnasio, ent.plusu_identifi_cliente);
                else
                    listaValores = class_pagos.calcularValores(ent_plan.pla_codigo, ent.plusu_sucursal, 0, ots.cdgimnasio, ent.plusu_identifi_cliente);

                if (listaValores == null) throw new Exception("No se pudo realizar el cálculo de los valores.");
                // The null check keeps a plan without an inscription window on the normal renewal.
                // Past the window, prices are recalculated including the inscription code.
                if (ent_plan.pla_diasinscripcion != null && DiasAtrasados > ent_plan.pla_diasinscripcion)
                {
                    listaValores = class_pagos.calcularValores(ent_plan.pla_codigo, ent.plusu_sucursal, Convert.ToInt32(ent_plan.pla_planinscripcion), ots.cdgimnasio, ent.plusu_identifi_cliente);
                    IdSucursalEstablecida = true;
                }
            }

            DateTime FInicio;
            DateTime FSiguienteCobro;

            // When no inscription was charged again, the new period continues right after the old
            // one. Example: an expiry on the 10th starts the renewal on the 11th.
            if (!IdSucursalEstablecida)
            {
                FInicio = Convert.ToDateTime(ent.plusu_fecha_vcto).AddDays(1);
                FSiguienteCobro = class_pagos.calcularFechaSiguienteCobro(FInicio, Convert.ToInt32(ent_plan.pla_cantidad), ent_plan.pla_tipo, ent_plan.pla_tipoMensualidad);
            }
            else
            {
                FInicio = DateTime.Now;
                FSiguienteCobro = class_pagos.calcularFechaSiguienteCobro(FInicio, Convert.ToInt32(ent_plan.pla_cantidad), ent_plan.pla_tipo, ent_plan.pla_tipoMensualidad);
            }


            NorriVo.Core.Session.ObjSession ots1 = new NorriVo.Core.Session.ObjSession();

            ots1.cdgimnasio = ots.cdgimnasio;
            ots1.IdPlan = ent_plan.pla_codigo;
            ots1.NombrePlan = ent_plan.pla_descripc;
            ots1.IdSucursal = ent.plusu_sucursal;
            ots1.NombreSucursal = NombreSucursal;
            ots1.FechaInicio = FInicio;
            ots1.FechaSiguienteCobro = FSiguienteCobro;
            // Here the totals include the additional amounts, which are also stored on their own
            // in ValorAdi_SI and ValorAdi_CI.
            ots1.Valor_SI = listaValores[0] + listaValores[2];
            ots1.Valor_CI = listaValores[1] + listaValores[3];
            ots1.ValorAdi_SI = listaValores[2];
            ots1.ValorAdi_CI = listaValores[3];
            ots1.TipoCompra = "RENOVACION PLAN";

            Session["Plan_Seleccionado"] = ots1;
            // The stored plan is cleared so a later confirmation cannot reuse it and goes to
            // registration instead.
            Session["PlanUsuario"] = null;

            Response.Redirect(ResolveUrl("~/Autoregistro/Pago.aspx?id=" + ots.cdgimnasio), false);
        }
    }
}
