/*
 * Lets an employee list, cancel, reschedule and inspect a client's recurring charges, and manage
 * bank debit subscription files. Each static web method reads the "Empleado" session object and
 * throws when it is missing. It then hands the session's gym code, and the employee identification
 * or branch where needed, to a private helper that works through the business-layer classes.
 * Cancel, date update and detail lookup all branch on a tipo code ("C", "D", "S" for MercadoPago
 * subscriptions, and "1"/"2" for debit accounts). Pending debit accounts are marked as in
 * subscription, each with a new pending transaction, and a bank response file is later uploaded,
 * checked against the configured bank and processed.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.PaymentGateway_.MercadoPago;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using static NorriVo.Core.Enums;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_DebitoAutomatico : System.Web.UI.Page
    {
        /// <summary>
        /// Only confirms through RegistrarSesion that a session exists before reading the employee
        /// session object. The page's operations run in the static web methods below, which read
        /// the session again themselves because static methods have no page instance.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!RegistrarSesion.ValidarSiHaySesion())
            {
                return;
            }
            global::NorriVo.Core.Session.ObjSession sesion = new global::NorriVo.Core.Session.ObjSession();
            sesion = ((global::NorriVo.Core.Session.ObjSession)(Session["Empleado"]));
        }


        #region Helpers
        /// <summary>
        /// Merges several recurring-charge sources for one client into a single flat list, choosing
        /// the sources by methodPayment. Items keep their insertion order: MercadoPago
        /// subscriptions first, then bank debits, then card charges, then (in the CreditCard case
        /// only) available debit accounts. A methodPayment that matches no case returns an empty
        /// list. The identification is trimmed again only for the DebitAccountBll calls.
        /// </summary>
        private static List<eDebitoAutomatico> listaDebitoAutomatico(int cdgimnasio, int methodPayment, int registrationState, string identifiacion)
        {
            List<eDebitoAutomatico> listaLimpia = new List<eDebitoAutomatico>();

            CobroRecurrenteBll PPBLL = new CobroRecurrenteBll(cdgimnasio);
            CobroRecuDebitoBll DBBLL = new CobroRecuDebitoBll(cdgimnasio);
            DebitAccountBll debitAccountBLL = new DebitAccountBll(cdgimnasio);
            List<eDebitoAutomatico> ListaCobroCred = new List<eDebitoAutomatico>();
            List<eDebitoAutomatico> listaDebitosBancarios = new List<eDebitoAutomatico>();
            List<eDebitoAutomatico> listDebitAcounts = new List<eDebitoAutomatico>();
            List<eDebitoAutomatico> suscripcionesMP = new List<eDebitoAutomatico>();

            // Worked cases: CreditCard merges four sources, DebitAccount merges three, InAccount
            // uses only debit accounts filtered by the caller's registrationState, and MercadoPago
            // uses only subscriptions.
            switch (methodPayment)
            {
                case (int)MethodPayments.CreditCard:
                    ListaCobroCred = PPBLL.GetListaCobroRecurrenteCliente(cdgimnasio, identifiacion);
                    listaDebitosBancarios = DBBLL.GetListaCobroRecurrenteCliente(cdgimnasio, identifiacion);
                    listaDebitosBancarios = DBBLL.GetListaCobroRecurrenteCliente(cdgimnasio, identifiacion);
                    suscripcionesMP = debitAccountBLL.GetSuscripcionPorCliente(cdgimnasio, identifiacion.Trim());
                    listaLimpia.AddRange(suscripcionesMP);
                    listaLimpia.AddRange(listaDebitosBancarios);
                    listaLimpia.AddRange(ListaCobroCred);
                    // The caller's registrationState is overwritten here, so this branch always
                    // lists debit accounts in the AVAILABLE state whatever the request asked for.
                    registrationState = (int)RegistrationState.AVAILABLE;
                    listDebitAcounts = debitAccountBLL.GetListDebitAccountClient(cdgimnasio, registrationState, identifiacion.Trim());
                    // AddRange throws ArgumentNullException on a null collection, so this list is
                    // appended only when it exists and has items.
                    if (listDebitAcounts != null && listDebitAcounts.Count > 0)
                    {
                        listaLimpia.AddRange(listDebitAcounts);
                    }
                    break;
                case (int)MethodPayments.DebitAccount:
                    ListaCobroCred = PPBLL.GetListaCobroRecurrenteCliente(cdgimnasio, identifiacion);
                    listaDebitosBancarios = DBBLL.GetListaCobroRecurrenteCliente(cdgimnasio, identifiacion);
                    suscripcionesMP = debitAccountBLL.GetSuscripcionPorCliente(cdgimnasio, identifiacion.Trim());
                    listaLimpia.AddRange(suscripcionesMP);
                    listaLimpia.AddRange(listaDebitosBancarios);
                    listaLimpia.AddRange(ListaCobroCred);
                    break;
                case (int)MethodPayments.InAccount:
                    listDebitAcounts = debitAccountBLL.GetListDebitAccountClient(cdgimnasio, registrationState, identifiacion.Trim());
                    listaLimpia.AddRange(listDebitAcounts);
                    break;
                case (int)MethodPayments.MercadoPago:
                    suscripcionesMP = debitAccountBLL.GetSuscripcionPorCliente(cdgimnasio, identifiacion.Trim());
                    listaLimpia.AddRange(suscripcionesMP);
                    break;
                default:
                    break;
            }

            return listaLimpia;
        }
        /// <summary>
        /// Cancels one recurring charge chosen by tipo. When the deletion reports success, it loads
        /// the client, plan and branch and emails the client a cancellation notice. An unknown tipo
        /// or a failed deletion returns false and sends no email. A mail failure throws after the
        /// cancellation is already stored, so the caller gets an exception even though the charge
        /// is cancelled. Only the "C" branch passes comentario and motivos on to the data layer.
        /// </summary>
        private static bool CancelarRecu(int cdgimnasio, int cdrecurrencia, string tipo, string empleado, string comentario, List<eMotivosCancel> motivos)
        {
            PEL_CobrosRecurrentesBll CRBLL = new PEL_CobrosRecurrentesBll(cdgimnasio);
            CobroRecuDebitoBll CDBLL = new CobroRecuDebitoBll(cdgimnasio);
            DebitAccountBll eAccountDebitAccountBll = new DebitAccountBll(cdgimnasio);
            // The cancellation label joins a fixed prefix with the employee identification, so
            // employee "123" produces "Cancelado por el empleado:123".
            string TipoCancelacion = "Cancelado por el empleado:" + empleado;

            bool bandera = false;
            EnvioMail EM = new EnvioMail();

            if (tipo == "C")
            {
                bandera = CRBLL.DeleteCobroRecurrenteClienteCreditoById(cdgimnasio, TipoCancelacion, cdrecurrencia, comentario, motivos);

                if (bandera)
                {
                    PEL_CobrosRecurrentes cobro = new PEL_CobrosRecurrentes();
                    ClientesBll clientesBll = new ClientesBll(cdgimnasio);
                    gim_clientes cliente = new gim_clientes();
                    PlanesBll planesBll = new PlanesBll(cdgimnasio);
                    gim_planes plan = new gim_planes();
                    SucursalesBll sucursalesBll = new SucursalesBll(cdgimnasio);
                    gim_sucursales sucursal = new gim_sucursales();
                    PEL_TokenBll tokenBll = new PEL_TokenBll();
                    PEL_Tokens token = new PEL_Tokens();

                    // The charge is read back after the delete call, so the plan, branch, token
                    // and identification in the email come from the record as stored after
                    // cancellation.
                    cobro = CRBLL.GetCobroByid(cdrecurrencia, cdgimnasio);
                    // The card's last four digits come from the token the charge used, which is
                    // looked up by the charge's token key.
                    token = tokenBll.GetTokenByIdToken(cobro.FK_strTokenUtilizado);
                    plan = planesBll.GetPlanByIdPlan(cobro.cr_intIdPlan, cdgimnasio);
                    sucursal = sucursalesBll.GetSucursalById(cobro.cr_intIdSucursal, cdgimnasio);
                    string identificacion = cobro.cr_strIdentificacion;
                    cliente = clientesBll.GetClienteByIdentificacionYGym(identificacion, cdgimnasio);
                    string correo = cliente.cli_mail;
                    string nombres = cliente.cli_nombres;
                    string ultimosCuatro = token.tk_UltimosCuatro;
                    string nombrePlan = plan.pla_descripc;
                    string nombreSucursal = sucursal.suc_strNombre;
                    // The gym name stays empty when the gym or its name is not found, so the
                    // subject then starts with " - Cancelacion".
                    string nombreGimnasio = "";

                    GimnasioBll gimnasioBll = new GimnasioBll(cdgimnasio);
                    gim_gimnasio gimnasio = gimnasioBll.GetGymById(cdgimnasio);
                    if (gimnasio != null && gimnasio.gim_nombre_gimnasio != null)
                    {
                        nombreGimnasio = gimnasio.gim_nombre_gimnasio.Trim();
                    }

                    try
                    {
                        EM.Enviar_Correo_Desde_Gimnasio(cdgimnasio, correo, nombreGimnasio + " - Cancelacion de plan del cliente: " + identificacion + " " + correo + " " + nombres, EM.Cuerpo_Correo_CancelacionRecurrencia(nombres, correo, cdgimnasio, nombrePlan, ultimosCuatro, nombreSucursal));
                    }
                    catch (Exception)
                    {
                        // The original exception is replaced, so its details are lost. The new
                        // message tells the caller that the cancellation itself went through.
                        throw new Exception("Error, La recurrencia se canceló correctamente pero ocurrió un problema al enviar correo al cliente");
                    }
                }
            }
            else if (tipo == "D")
            {
                // This branch passes neither the employee comment nor the selected reasons to the
                // delete call.
                bandera = CDBLL.DeleteCobroRecurrenteClienteDebitoById(cdgimnasio, TipoCancelacion, cdrecurrencia);

                if (bandera)
                {
                    PEL_CobroRecuDebito cobro = new PEL_CobroRecuDebito();
                    ClientesBll clientesBll = new ClientesBll(cdgimnasio);
                    gim_clientes cliente = new gim_clientes();
                    PlanesBll planesBll = new PlanesBll(cdgimnasio);
                    gim_planes plan = new gim_planes();
                    SucursalesBll sucursalesBll = new SucursalesBll(cdgimnasio);
                    gim_sucursales sucursal = new gim_sucursales();

                    cobro = CDBLL.GetCobroRecuDebitobyId(cdrecurrencia, cdgimnasio);
                    plan = planesBll.GetPlanByIdPlan(cobro.crd_intPlan, cdgimnasio);
                    sucursal = sucursalesBll.GetSucursalById(cobro.crd_intSucursal, cdgimnasio);
                    string identificacion = cobro.crd_strIdentificacion;
                    cliente = clientesBll.GetClienteByIdentificacionYGym(identificacion, cdgimnasio);
                    string correo = cliente.cli_mail;
                    string nombres = cliente.cli_nombres;
                    // No card token exists for this kind of charge, so the email gets the fixed
                    // text "****" where the card branch shows the last four digits.
                    string ultimosCuatro = "****";
                    string nombrePlan = plan.pla_descripc;
                    string nombreSucursal = sucursal.suc_strNombre;
                    string nombreGimnasio = "";

                    GimnasioBll gimnasioBll = new GimnasioBll();
                    gim_gimnasio gimnasio = gimnasioBll.GetGymById(cdgimnasio);
                    if (gimnasio != null && gimnasio.gim_nombre_gimnasio != null)
                    {
                        nombreGimnasio = gimnasio.gim_nombre_gimnasio.Trim();
                    }

                    try
                    {
                        EM.Enviar_Correo_Desde_Gimnasio(cdgimnasio, correo, nombreGimnasio + " - Cancelacion de plan del cliente: " + identificacion + " " + correo + " " + nombres, EM.Cuerpo_Correo_CancelacionRecurrencia(nombres, correo, cdgimnasio, nombrePlan, ultimosCuatro, nombreSucursal));
                    }
                    catch (Exception)
                    {
                        throw new Exception("Error, La recurrencia se canceló correctamente pero ocurrió un problema al enviar correo al cliente.");
                    }
                }
            }
            else if (tipo == "S")
            {
                SuscripcionMercadoPagoBll SUSBLL = new SuscripcionMercadoPagoBll(cdgimnasio);
                bandera = SUSBLL.DeleteSuscripcionClienteDebitoById(cdgimnasio, TipoCancelacion, cdrecurrencia);

                if (bandera)
                {
                    PEL_SUSCRIPCION_MERCADO_PAGO suscripcion = new PEL_SUSCRIPCION_MERCADO_PAGO();
                    ClientesBll clientesBll = new ClientesBll(cdgimnasio);
                    gim_clientes cliente = new gim_clientes();
                    PlanesBll planesBll = new PlanesBll(cdgimnasio);
                    gim_planes plan = new gim_planes();
                    SucursalesBll sucursalesBll = new SucursalesBll(cdgimnasio);
                    gim_sucursales sucursal = new gim_sucursales();

                    // The subscription's branch decides which MercadoPago commerce credentials are
                    // used to cancel it remotely.
                    suscripcion = SUSBLL.GetSuscripcionId(cdgimnasio, cdrecurrencia);
                    plan = planesBll.GetPlanByIdPlan(suscripcion.intIdPlan, cdgimnasio);
                    sucursal = sucursalesBll.GetSucursalById(suscripcion.intIdSucursal, cdgimnasio);
                    string identificacion = suscripcion.Identificacion;
                    cliente = clientesBll.GetClienteByIdentificacionYGym(identificacion, cdgimnasio);
                    string correo = cliente.cli_mail;
                    string nombres = cliente.cli_nombres;
                    string ultimosCuatro = "****";
                    string nombrePlan = plan.pla_descripc;
                    string nombreSucursal = sucursal.suc_strNombre;
                    string nombreGimnasio = "";

                    GimnasioBll gimnasioBll = new GimnasioBll();
                    gim_gimnasio gimnasio = gimnasioBll.GetGymById(cdgimnasio);

                    DataCommerceBll dataCommerceBll = new DataCommerceBll(cdgimnasio);
                    eDataCommerce dataCommerce = new eDataCommerce();
                    // The transactional key configured for that gym and branch builds the MP
                    // client. The preapproval is cancelled with the stored token only after the
                    // local deletion succeeded. The remote Hashtable response does not affect the
                    // returned value, which reflects only the local deletion.
                    dataCommerce = dataCommerceBll.getByGymBranchPaymentMethodMP(cdgimnasio, suscripcion.intIdSucursal);
                    string llaveTransaccional = dataCommerce.transactionalKey;
                    MP mercadoPago = new MP(llaveTransaccional);
                    Hashtable respuestaCancelacion = mercadoPago.cancelPreapprovalPayment(suscripcion.strTokenUtilizado);

                    if (gimnasio != null && gimnasio.gim_nombre_gimnasio != null)
                    {
                        nombreGimnasio = gimnasio.gim_nombre_gimnasio.Trim();
                    }

                    try
                    {
                        EM.Enviar_Correo_Desde_Gimnasio(cdgimnasio, correo, nombreGimnasio + " - Cancelacion de la suscripción del plan del cliente: " + identificacion + " " + correo + " " + nombres, EM.Cuerpo_Correo_CancelacionRecurrencia(nombres, correo, cdgimnasio, nombrePlan, ultimosCuatro, nombreSucursal));
                    }
                    catch (Exception)
                    {
                        throw new Exception("Error, La suscripción se canceló correctamente pero ocurrió un problema al enviar correo al cliente.");
                    }
                }
            }
            else if (tipo == "1" || tipo == "2")
            {
                // The debit account is loaded first because deleteByID needs its client, plan and
                // branch, and these same values later fill the email.
                DebitAccount se = new DebitAccount();
                se = eAccountDebitAccountBll.getDebitAccount(cdrecurrencia);
                bandera = eAccountDebitAccountBll.deleteByID(se.ClientID, se.PlanID, se.BranchID, cdgimnasio, TipoCancelacion, cdrecurrencia, 0, string.Empty);

                if (bandera)
                {
                    AccountDebitAccountBll accountDebitAccountBll = new AccountDebitAccountBll(cdgimnasio);
                    AccountDebitAccount cuenta = new AccountDebitAccount();
                    ClientesBll clientesBll = new ClientesBll(cdgimnasio);
                    gim_clientes cliente = new gim_clientes();
                    PlanesBll planesBll = new PlanesBll(cdgimnasio);
                    gim_planes plan = new gim_planes();
                    SucursalesBll sucursalesBll = new SucursalesBll(cdgimnasio);
                    gim_sucursales sucursal = new gim_sucursales();

                    cuenta = accountDebitAccountBll.getAccountDebitAccount(se.AccountDebitAccountID);
                    plan = planesBll.GetPlanByIdPlan(se.PlanID, cdgimnasio);
                    sucursal = sucursalesBll.GetSucursalById(se.BranchID, cdgimnasio);
                    string identificacion = se.ClientID;
                    cliente = clientesBll.GetClienteByIdentificacionYGym(identificacion, cdgimnasio);
                    string correo = cliente.cli_mail;
                    string nombres = cliente.cli_nombres;
                    // Shows only the last four characters of the account number, so "0012345678"
                    // becomes "5678". The length check keeps Substring from throwing, so a shorter
                    // number such as "123" is shown whole.
                    string ultimosCuatro = (cuenta.AccountNumber.Length >= 4) ? cuenta.AccountNumber.Substring(cuenta.AccountNumber.Length - 4, 4) : cuenta.AccountNumber;
                    string nombrePlan = plan.pla_descripc;
                    string nombreSucursal = sucursal.suc_strNombre;
                    string nombreGimnasio = "";

                    GimnasioBll gimnasioBll = new GimnasioBll(cdgimnasio);
                    gim_gimnasio gimnasio = gimnasioBll.GetGymById(cdgimnasio);
                    if (gimnasio != null && gimnasio.gim_nombre_gimnasio != null)
                    {
                        nombreGimnasio = gimnasio.gim_nombre_gimnasio.Trim();
                    }

                    try
                    {
                        EM.Enviar_Correo_Desde_Gimnasio(cdgimnasio, correo, nombreGimnasio + " - Cancelación de plan del cliente: " + identificacion + " " + correo + " " + nombres, EM.Cuerpo_Correo_CancelacionRecurrencia(nombres, correo, cdgimnasio, nombrePlan, ultimosCuatro, nombreSucursal));
                    }
                    catch (Exception)
                    {
                        throw new Exception("Error, El débito a tu cuenta se canceló correctamente pero ocurrió un problema al enviar correo al cliente.");
                    }
                }

            }

            return bandera;
        }
        /// <summary>
        /// Moves the next collection date of one recurring charge and returns whether the store
        /// accepted the change. For "C" and "D", the next-payment and last-retry dates both receive
        /// the same value. For "S", the subscription is updated only when found, and it is flagged
        /// as having had its current plan's due date changed. Any other tipo, including the
        /// debit-account codes "1" and "2", returns false without touching data.
        /// </summary>
        private static bool ActualizaRecu(int cdgimnasio, int cdrecurrencia, DateTime fecha, string tipo)
        {
            PEL_CobrosRecurrentesBll CRBLL = new PEL_CobrosRecurrentesBll(cdgimnasio);
            CobroRecuDebitoBll CDBLL = new CobroRecuDebitoBll(cdgimnasio);

            bool bandera = false;

            if (tipo == "C")
            {
                PEL_CobrosRecurrentes cobro = new PEL_CobrosRecurrentes();
                cobro = CRBLL.GetCobroByid(cdrecurrencia, cdgimnasio);
                cobro.cr_dtmFechaSiguientePago = fecha;
                cobro.cr_dtmFechaUltimoReintento = fecha;
                bandera = CRBLL.UpdateFecha(cobro);
            }
            else if (tipo == "D")
            {
                PEL_CobroRecuDebito cobro = new PEL_CobroRecuDebito();
                cobro = CDBLL.GetCobroRecuDebitobyId(cdrecurrencia, cdgimnasio);
                cobro.crd_FechaSiguientePago = fecha;
                cobro.crd_FechaUltimoReintento = fecha;
                bandera = CDBLL.UpdateFecha(cobro);
            }
            else if (tipo == "S")
            {
                PEL_SUSCRIPCION_MERCADO_PAGO suscripcion = new PEL_SUSCRIPCION_MERCADO_PAGO();
                SuscripcionMercadoPagoBll suscripcionBLL = new SuscripcionMercadoPagoBll(cdgimnasio);
                suscripcion = suscripcionBLL.GetSuscripcionId(cdgimnasio, cdrecurrencia);

                // A missing subscription leaves bandera false instead of throwing.
                if (suscripcion != null)
                {
                    suscripcion.FechaProximoPago = fecha;
                    suscripcion.FechaProximoPago = fecha;
                    // This flag is set on every date change made through this path, regardless of
                    // its previous value.
                    suscripcion.bitCambiodeFechadeVencimientodelPlanVigente = true;
                    bandera = suscripcionBLL.update(suscripcion);
                }
                
            }
            return bandera;
        }
        /// <summary>
        /// Returns the cancellation details of a charge for display. For every tipo except "S", it
        /// loads the cancellation by recurrence id and throws "No se encontro detalle" when none
        /// exists. It then replaces motivo with an HTML bullet list of the recorded reasons.
        /// Subscriptions ("S") take their cancellation data straight from the MercadoPago
        /// subscription layer, without that check or the reason list.
        /// </summary>
        private static eCancelacionPlan getCancelacionPlan(int cdgimnasio, int idrecu, string tipo)
        {
            eCancelacionPlan eCancelacionPlan = new eCancelacionPlan();

            if (tipo != "S")
            {
                CancelacionPlanBll cancelacionPlanBll = new CancelacionPlanBll(cdgimnasio);
                eCancelacionPlan = cancelacionPlanBll.GetCancelacionByRecurrencia(idrecu, cdgimnasio);
                MotivosCancelDetalleBll motivosCancelDetalleBll = new MotivosCancelDetalleBll();
                if (eCancelacionPlan == null)
                {
                    throw new Exception("No se encontro detalle");
                }

                List<eMotivosCancel> listMotivos = motivosCancelDetalleBll.SelectMotivosCancel(eCancelacionPlan.idCancelacion, cdgimnasio);


                // When the reason list is null or empty, motivo keeps whatever value came with the
                // cancellation record.
                if (listMotivos != null)
                {
                    if (listMotivos.Count > 0)
                    {
                        string motivosConcatenated = string.Empty;
                        foreach (eMotivosCancel motivo in listMotivos)
                        {
                            // Only a reason whose text is exactly "Otro" gets a colon. For
                            // example, reasons ("Horario", "") and ("Otro", "Mudanza") build "•
                            // Horario <br>• Otro: Mudanza<br>".
                            motivosConcatenated += "• " + ((motivo.text == "Otro") ? motivo.text + ":" : motivo.text) + " " + motivo.description + "<br>";
                        }


                        eCancelacionPlan.motivo = motivosConcatenated;
                    }
                }
            }
            else
            {
                SuscripcionMercadoPagoBll suscripcionBLL = new SuscripcionMercadoPagoBll(cdgimnasio);
                eCancelacionPlan = suscripcionBLL.GetSuscripcionCancelacion(idrecu, cdgimnasio);
            }


            return eCancelacionPlan;

        }

        #endregion

        #region Metodos Expuestos 
        /// <summary>
        /// The gym code comes from the session and never from the request. The identification is
        /// trimmed before the helper runs, so surrounding spaces do not change the lookup.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eDebitoAutomatico> cargarRecurrencias(int methodPayment, int registrationState, string identifi)
        {
            global::NorriVo.Core.Session.ObjSession sesion = new global::NorriVo.Core.Session.ObjSession();
            sesion = ((global::NorriVo.Core.Session.ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]));
            if (sesion == null)
            {
                // "SesionMuerta" is the message these first web methods throw on an expired
                // session; the later ones throw "SessionFailed" instead.
                throw new Exception("SesionMuerta");
            }

            return listaDebitoAutomatico(sesion.cdgimnasio, methodPayment, registrationState, identifi.Trim());
        }

        [System.Web.Services.WebMethod]
        public static bool CancelarRecurrencia(int id, string tipo, string comentarios, List<eMotivosCancel> motivos)
        {
            global::NorriVo.Core.Session.ObjSession sesion = new global::NorriVo.Core.Session.ObjSession();
            sesion = ((global::NorriVo.Core.Session.ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]));
            if (sesion == null)
            {
                throw new Exception("SesionMuerta");
            }

            // The employee identification from the session is what ends up in the cancellation
            // label and on the record.
            return CancelarRecu(sesion.cdgimnasio, id, tipo, sesion.IdentificacionUsuario, comentarios, motivos);
        }
        [System.Web.Services.WebMethod]
        public static bool ActualizarFechaSiguienteCobro(int id, string fecha, string tipo)
        {
            global::NorriVo.Core.Session.ObjSession sesion = new global::NorriVo.Core.Session.ObjSession();
            sesion = ((global::NorriVo.Core.Session.ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]));
            if (sesion == null)
            {
                throw new Exception("SesionMuerta");
            }

            // Convert.ToDateTime parses with the server's current culture, so the client must send
            // day and month in that culture's order. An unparsable string throws FormatException,
            // and a null string yields DateTime.MinValue.
            DateTime fechaSig = Convert.ToDateTime(fecha);
            return ActualizaRecu(sesion.cdgimnasio, id, fechaSig, tipo);
        }
        [System.Web.Services.WebMethod]
        public static eCancelacionPlan abrirDetalleDebitoAutomatico(int id, string tipo)
        {
            global::NorriVo.Core.Session.ObjSession sesion = new global::NorriVo.Core.Session.ObjSession();
            sesion = ((global::NorriVo.Core.Session.ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]));
            if (sesion == null)
            {
                throw new Exception("SesionMuerta");
            }

            // Session checking happens here, and the tipo-specific lookup happens in
            // getCancelacionPlan.
            return getCancelacionPlan(sesion.cdgimnasio, id, tipo);
        }

        /// <summary>
        /// Lists the gym's debit accounts that are still pending, using the session gym code. The
        /// work is done by a private overload of the same name.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eBankSubscription> getAccountDebitAccountPending()
        {
            global::NorriVo.Core.Session.ObjSession sesion = new global::NorriVo.Core.Session.ObjSession();
            sesion = ((global::NorriVo.Core.Session.ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]));
            if (sesion == null)
            {
                throw new Exception("SessionFailed");
            }


            return getAccountDebitAccountPending(sesion.cdgimnasio);
        }

        /// <summary>
        /// The gym code is passed both to the constructor and to the query method, and the result
        /// is returned as the data layer gives it.
        /// </summary>
        private static List<eBankSubscription> getAccountDebitAccountPending(int cdgimnasio)
        {
            List<eBankSubscription> eAccountDebitAccounts = new List<eBankSubscription>();
            AccountDebitAccountBll AccountDebitAccountBll = new AccountDebitAccountBll(cdgimnasio);
            eAccountDebitAccounts = AccountDebitAccountBll.getAccountDebitAccountPending(cdgimnasio);
            return eAccountDebitAccounts;
        }


        /// <summary>
        /// Marks each selected debit account as in subscription on behalf of the session employee.
        /// The session branch is written into each pending transaction's detail.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static void updateSubscriptionDownload(List<int> accounts)
        {
            global::NorriVo.Core.Session.ObjSession sesion = new global::NorriVo.Core.Session.ObjSession();
            sesion = ((global::NorriVo.Core.Session.ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]));
            if (sesion == null)
            {
                throw new Exception("SessionFailed");
            }

            updateSubscriptionDownload(sesion.IdentificacionUsuario, accounts, sesion.cdgimnasio, sesion.IdSucursal);
        }

        /// <summary>
        /// Accounts are handled one at a time with no shared transaction, so an exception part-way
        /// leaves the earlier accounts already updated. An empty list does nothing.
        /// </summary>
        private static void updateSubscriptionDownload(string user, List<int> accounts, int cdgimnasio, int branchID)
        {
            foreach (var item in accounts)
            {
                AccountDebitAccountBll AccountDebitAccountBll = new AccountDebitAccountBll();
                eAccountDebitAccount accountDebit = new eAccountDebitAccount();
                accountDebit = AccountDebitAccountBll.get(item);

                accountDebit.state = "IN SUBSCRIPTION";
                accountDebit.user = user;
                // The pending transaction is inserted before the account is saved, and its
                // reference is stored on the account. A failing Update therefore leaves the
                // inserted transaction behind.
                accountDebit.reference = generateTransactionSubscriptionPending(accountDebit, cdgimnasio, branchID);


                AccountDebitAccountBll.Update(accountDebit);
            }
        }

        /// <summary>
        /// Inserts a pending transaction header and detail for one debit account and returns the
        /// reference that links them. The reference joins the current time as yyMMddHHmmss, the
        /// account id, the gym code and the client identification, with no separators.
        /// ClientID_Autoregistro is used when it is non-null and non-empty, otherwise clientID.
        /// Example: account 57, gym 3, client "900" gives twelve time digits followed by "573900".
        /// </summary>
        private static string generateTransactionSubscriptionPending(eAccountDebitAccount account, int cdgimnasio, int branchID)
        {
            PEL_Transaccion eTransacciones = new PEL_Transaccion();
            PEL_TransaccionDetalle eTransaccionesDetalle = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll bSuscripcionTransacciones = new PEL_TransaccionesBll(cdgimnasio);

            //SE GENERA LA REFERENCIA A PARTIR DEL IDENTIFICADOR 
            eTransacciones.tran_strReferencia = (DateTime.Now.ToString("yyMMddHHmmss") + account.accountDebitAccountID.ToString() + (cdgimnasio) + ((account.ClientID_Autoregistro != null) ? ((account.ClientID_Autoregistro != "") ? account.ClientID_Autoregistro : account.clientID) : account.clientID)).ToString();

            Funciones Funciones = new Funciones();
            // Uses the account id as the numeric transaction id when Funciones.IsNumeric2 accepts
            // its text, and falls back to 1 otherwise.
            eTransacciones.tran_intTransactionId = Funciones.IsNumeric2(account.accountDebitAccountID.ToString()) ? Convert.ToInt32(account.accountDebitAccountID) : 1;
            eTransacciones.strTransactionId = account.accountDebitAccountID.ToString();
            eTransacciones.tran_strAutorizacion_CUS = "";
            eTransacciones.tran_strCodigoFranquicia = account.bankCode;
            eTransacciones.tran_strReasonCode = "";
            eTransacciones.tran_strReasonText = "La transacción se encuentra pendiente de respuesta";
            eTransacciones.tran_strNombreBanco = account.bankName;
            eTransacciones.tran_strTipoMoneda = "COP";
            // The account id text doubles as the transaction's token, the same value stored in
            // strTransactionId.
            eTransacciones.tran_strTokenUtilizado = account.accountDebitAccountID.ToString();
            eTransacciones.tran_strMedioPago = "DC";
            eTransacciones.tran_strTipoPago = "SUBSCRIPCIÓN DC";
            eTransacciones.tran_dtmFecha = System.DateTime.Now;
            eTransacciones.tran_strEstado = "PENDIENTE DC";
            // The transaction starts out unused and in the "PENDIENTE DC" state, with an empty
            // authorization and reason code.
            eTransacciones.tran_bitUsada = false;
            eTransacciones.tran_modificado = 1;
            eTransacciones.cdgimnasio = cdgimnasio;
            eTransacciones.bits_replica = "111111111111111111111111111111";

            // The detail points at the header through the same reference string, which is why the
            // reference is built before either object is filled.
            eTransaccionesDetalle.FK_strReferencia = eTransacciones.tran_strReferencia;
            // Uses the same identification rule as the reference, so the detail's client always
            // matches the one embedded in the reference text.
            eTransaccionesDetalle.det_strIdentificacion = (account.ClientID_Autoregistro != null) ? ((account.ClientID_Autoregistro != "") ? account.ClientID_Autoregistro : account.clientID) : account.clientID;
            eTransaccionesDetalle.det_strTipoCompra = "SUBSCRIPCIÓN DC";
            eTransaccionesDetalle.det_intIdSucursal = branchID;
            eTransaccionesDetalle.det_strNombreSucursal = "";
            // The detail carries no plan, plan name or amounts; every value field is zero.
            eTransaccionesDetalle.det_intIdPlan = 0;
            eTransaccionesDetalle.det_strNombrePlan = "";
            eTransaccionesDetalle.det_dcmValor_SI = 0;
            eTransaccionesDetalle.det_dcmValor_CI = 0;
            eTransaccionesDetalle.det_dcmValorAdi_SI = 0;
            eTransaccionesDetalle.det_dcmValorAdi_CI = 0;
            eTransaccionesDetalle.det_dtmFechaInicio = System.DateTime.Now;
            eTransaccionesDetalle.det_strIdentificacionMemb = "";
            eTransaccionesDetalle.det_strCorreoMembresia = "";
            eTransaccionesDetalle.det_modificado = 1;
            eTransaccionesDetalle.cdgimnasio = cdgimnasio;
            eTransaccionesDetalle.bits_replica = "111111111111111111111111111111";
            eTransaccionesDetalle.det_intAdminCashingId = 0;
            eTransaccionesDetalle.det_dcmValorAdmin_SI = 0;
            eTransaccionesDetalle.det_dcmValorAdmin_CI = 0;

            // Header and detail are handed to the data layer together in a single insert call.
            bSuscripcionTransacciones.InsertTransaction(eTransacciones, eTransaccionesDetalle);


            return eTransacciones.tran_strReferencia;
        }

        /// <summary>
        /// Accepts a bank response file as base64 text plus its display name, and processes it for
        /// the session gym and employee.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eResponseUploadFile> uploadResponseSubscription(string file64, string name)
        {
            global::NorriVo.Core.Session.ObjSession sesion = new global::NorriVo.Core.Session.ObjSession();
            sesion = ((global::NorriVo.Core.Session.ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]));
            if (sesion == null)
            {
                throw new Exception("SessionFailed");
            }

            return uploadResponseSubscription(file64, name, sesion.cdgimnasio, sesion.IdentificacionUsuario);
        }

        /// <summary>
        /// Decodes the upload, writes it to a per-gym file on disk and identifies the gym's bank
        /// through the configuration's integrationWith value. It then checks the file's structure
        /// for that bank's code. A valid file is recorded in the database and processed, and the
        /// processing result is returned. An invalid file throws "Estructura del archivo
        /// incorrecta" after being written to disk, but nothing is recorded.
        /// </summary>
        private static List<eResponseUploadFile> uploadResponseSubscription(string file64, string name, int cdgimnasio, string user)
        {
            // The path is plain concatenation, so the pathSaveFileUploadSubscription setting must
            // end with a directory separator. For gym 7 the file name ends in
            // "ResponseSubscription7.txt".
            string fileResponse = System.Configuration.ConfigurationManager.AppSettings["pathSaveFileUploadSubscription"].ToString() + "ResponseSubscription" + cdgimnasio + ".txt";
            // Invalid base64 throws FormatException here, before any file is written or deleted.
            byte[] bytes = Convert.FromBase64String(file64);

            // There is one file name per gym, so each new upload replaces the previous one for
            // that gym.
            if (System.IO.File.Exists(fileResponse ?? "")) { System.IO.File.Delete(fileResponse ?? ""); }

            System.IO.File.WriteAllBytes(fileResponse ?? "", bytes);

            ConfiguracionBll configurationBLL = new ConfiguracionBll(cdgimnasio);
            eConfiguration configuration = new eConfiguration();
            configuration = configurationBLL.getConfiguration(cdgimnasio);

            BankBll eBankBLL = new BankBll();
            eBank eBank = new eBank();
            eBank = eBankBLL.get(configuration.integrationWith);

            // Without a bank for the configured integration, the file cannot be checked or
            // processed, so this throws before validation.
            if (eBank == null) {
                throw new Exception("No se encontro el banco asociado a la integración");
            }
            FileUploadSubscriptionBll fileUploadSubscriptionBLL = new FileUploadSubscriptionBll();


            // Validation and processing both read the file written to disk, not the base64 string
            // received.
            if (fileUploadSubscriptionBLL.validateFileSubscription(fileResponse, eBank.bankCode)) { 
                eFileUploadSubscription fileUploadSubscription = new eFileUploadSubscription();
                fileUploadSubscription.name = name;
                fileUploadSubscription.fileSubscription = file64;
                fileUploadSubscription.bankID = configuration.integrationWith;
                fileUploadSubscription.cdgimnasio = cdgimnasio;
                // The upload is recorded before processing, so it stays stored even when
                // processing throws.
                fileUploadSubscriptionBLL.Insert(fileUploadSubscription);
                return fileUploadSubscriptionBLL.processFileSubscription(fileResponse, eBank.bankCode, cdgimnasio, user);
            }
            else { 
                throw new Exception("Estructura del archivo incorrecta");
            }
        }

        /// <summary>
        /// Passes the encoded file text to DebitAccountBll.CargaMasiva with the session gym,
        /// employee and branch. The DataTable it returns is converted into a list of error entries
        /// for the caller.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eErrorCargaMasivaDebitos> CargaMasivaDebitosExcel(string BaseEncoding)
        {
            global::NorriVo.Core.Session.ObjSession sesion = new global::NorriVo.Core.Session.ObjSession();
            sesion = ((global::NorriVo.Core.Session.ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]));
            DebitAccountBll bl = new DebitAccountBll(sesion.cdgimnasio);

            DataTable responseFile = new DataTable();
            responseFile = bl.CargaMasiva(BaseEncoding, sesion.cdgimnasio, sesion.IdentificacionUsuario, sesion.IdSucursal);
            ConvertDataTableToList<eErrorCargaMasivaDebitos> convertDataTableToList = new ConvertDataTableToList<eErrorCargaMasivaDebitos>();
            List<eErrorCargaMasivaDebitos> listResponseFile = new List<eErrorCargaMasivaDebitos>();
            listResponseFile = convertDataTableToList.DataTableToList(responseFile);
            return listResponseFile;
        }
        #endregion
    }
}
