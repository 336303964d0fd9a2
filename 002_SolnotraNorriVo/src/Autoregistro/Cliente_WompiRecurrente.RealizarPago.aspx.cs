/*
 * Takes a client's registration data and either renews an existing client's plan or registers a
 * new client, then decides how payment goes on. Before branching it checks merchant data for the
 * chosen payment method, fills in a default commercial adviser, and validates the debit account,
 * promotional codes and any prerequisite plan. Both branches need a current billing resolution for
 * the branch and build a DatosPago through PagoRegistroShop. When the total is zero they pick a
 * response by datospago.automaticDebit; otherwise processPetition handles the charge. Failures are
 * reported by throwing Exception with a Spanish message, not through a response field.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using MercadoPago;
using MercadoPago.DataStructures.Preference;
using MercadoPago.DataStructures.Payer;
using MercadoPago.Resources;
using Openpay;
using Openpay.Entities;
using Openpay.Entities.Request;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;
using System;
using System.Data;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        /// <summary>
        /// Static and session-enabled so page script can call it. renueve selects the renewal path
        /// for an existing client instead of the new-registration path. It returns a
        /// RespuestaRegistro whose Type, PageRedirect, PageAnswerPay and payCode tell the caller
        /// where to go, or whatever processPetition returns.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static RespuestaRegistro RealizarPago(eDatosRegistro datosRegistro, bool renueve)
        {

            // The BLL and its lookup are scoped to the gym code, so the later calls all use
            // datosRegistro.cdgimnasio.
            DataCommerceBll bllDataCommerce = new DataCommerceBll(datosRegistro.cdgimnasio);


            eDataCommerce datacommerce = new eDataCommerce();
            /*existe info en el data commerce diferente a Wompi*/
            datacommerce = bllDataCommerce.getByGymBranchPaymentMethod(datosRegistro.cdgimnasio, datosRegistro.idBranch, Convert.ToInt32(datosRegistro.metodoPago));

            // Payment method 3 may go on with no merchant row; any other method without one stops
            // here before any data is touched. The lookup result is used only for this check.
            if (datacommerce == null && Convert.ToInt32(datosRegistro.metodoPago) != 3)
            {
                throw new Exception("No existen datos de comercio para este método de pago");
            }

            Funciones funciones = new Funciones();
            // Called before any validation, so it runs even when a later check throws.
            funciones.continueTransaction(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

            // Used only on the new-registration path. It decides whether saving the client starts
            // a payment or the client is just sent to the gym's start page.
            Boolean dataCommerce = getDataCommerce(datosRegistro.idBranch, datosRegistro.cdgimnasio);

            gim_sucursales sucursal = new gim_sucursales();
            SucursalesBll bllSucursal = new SucursalesBll();

            gim_gimnasio gim = new gim_gimnasio();
            GimnasioBll bllGym = new GimnasioBll(datosRegistro.cdgimnasio);

            PagoRegistroShop pago = new PagoRegistroShop();
            DatosPago datospago;
            ConfiguracionBll config = new ConfiguracionBll(datosRegistro.cdgimnasio);
            tblConfiguracion configGimnasio = new tblConfiguracion();
            configGimnasio = config.GetConfiguration(datosRegistro.cdgimnasio);
            if (datosRegistro.commercialAdviser == null || datosRegistro.commercialAdviser == ""
                || datosRegistro.commercialAdviser == "null" || datosRegistro.commercialAdviser == "0")
            {
                if (configGimnasio != null)
                {
                    if (configGimnasio.ComercialPorDefectoAutoregistro != null && configGimnasio.ComercialPorDefectoAutoregistro != "")
                    {
                        datosRegistro.commercialAdviser = configGimnasio.ComercialPorDefectoAutoregistro;
                    }
                    else
                    {
                        datosRegistro.commercialAdviser = "999999";
                    }

                }
            }

            // The debit-account check runs only when the client did not flag a debit account.
            if (!datosRegistro.debitAccount)
            {
                validateDebitAccount(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            }

            // Runs on both paths before the plan is read, so an invalid code stops the request
            // before any client update.
            validatePromotionalCodes(datosRegistro);

            gim_planes plan = new gim_planes();
            PlanesBll bllPlan = new PlanesBll(datosRegistro.cdgimnasio);

            PlanesUsuarioBll bllPlanUsuario = new PlanesUsuarioBll(datosRegistro.cdgimnasio);

            plan = bllPlan.GetPlanByIdPlan(datosRegistro.idPlan, datosRegistro.cdgimnasio);

            // verificacion del plan prerrequisito
            string prerrequisito = "";
            // An empty or "0" prerequisite means the plan has none.
            prerrequisito = plan.pla_planprerrequisito != null ? plan.pla_planprerrequisito.ToString() : "";
            if (prerrequisito != "" && prerrequisito != "0")
            {

                DataTable dt = new DataTable("tblPrerequisito");

                // Any row returned for the prerequisite plan counts as meeting it. An empty table
                // rejects the request, and the message names both plans by description.
                dt = bllPlanUsuario.TablaPlanesCliente(datosRegistro.cdgimnasio, datosRegistro.identifiClient, Convert.ToInt32(prerrequisito));

                if (dt.Rows.Count > 0)
                {
                    //tiene cliente q cumple prerrequisito, entonces se puede avanzar con el registro
                }
                else
                {
                    //no cumple prerrequisito

                    gim_planes prerrequisitodata = bllPlan.GetPlanByIdPlan(Convert.ToInt32(prerrequisito), datosRegistro.cdgimnasio);
                    throw new Exception("El plan seleccionado : " + plan.pla_descripc + " tiene un plan prerrequisito llamado: " + prerrequisitodata.pla_descripc + " el cual, el cliente aun no cuenta con ninguna factura de ese plan.");
                }

            }

            // On the renewal path the client already exists, so there is no registration save or
            // welcome template; the client record is only updated.
            if (renueve)
            {

                gim = bllGym.GetGymById(datosRegistro.cdgimnasio);
                sucursal = bllSucursal.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                // If the gym or branch is missing, the resolution check is skipped and execution
                // goes on.
                if (gim != null && sucursal != null)
                {

                    DianBll bllDian = new DianBll(datosRegistro.cdgimnasio);
                    gim_dian dian = new gim_dian();

                    // A branch with no web resolution code asks for resolution 0; a null result
                    // aborts.
                    dian = bllDian.GetDianByIdDian(sucursal.suc_intfkCodigoDianWeb == null ? 0 : Convert.ToInt32(sucursal.suc_intfkCodigoDianWeb), datosRegistro.cdgimnasio);

                    if (dian == null)
                    {
                        throw new Exception("No se encontró resolución de facturación configurada");
                    }

                    // Stays 16 when either resolution date is missing, so such a resolution passes
                    // the expiry check below.
                    int cantDias = 16;
                    if (dian.InitialDate != null && dian.FinalDate != null)
                    {
                        // A resolution that starts after today, or ended before today, is
                        // rejected. Comparisons use only the date part of the local clock.
                        if (dian.InitialDate.Value.Date > System.DateTime.Now.Date)
                        {
                            throw new Exception("La resolución no se encuentra vigente");
                        }
                        if (dian.FinalDate.Value.Date < System.DateTime.Now.Date)
                        {
                            throw new Exception("La resolución  se encuentra vencida");
                        }
                        else if (dian.FinalDate.Value.Date >= System.DateTime.Now.Date)
                        {
                            // Days left until the end date. For example, a FinalDate ten days from
                            // today gives 10, and a FinalDate of today gives 0, which still
                            // passes.
                            cantDias = Convert.ToInt32((dian.FinalDate.Value.Date - System.DateTime.Now.Date).TotalDays);
                        }
                    }


                    if (cantDias < 0)
                    {
                        throw new Exception("la resolución se encuentra vencida");
                    }
                }

                PEL_Transaccion transaccionMedioPago = new PEL_Transaccion();
                // Read here and only passed on to processPetition.
                transaccionMedioPago = hasTransactionPending(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                Boolean cobrarInscripcioBoolean = cobrarInscripcion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                // Builds the renewal amounts and reference. The redirect URLs below read
                // reference, initDate, idBranch, idPlan and idClient from this object.
                datospago = pago.getDatosPagoRenovacion(datosRegistro, cobrarInscripcioBoolean);


                /* Actualizar Usuario para clientes activos*/

                Boolean esNumero = funciones.IsNumeric3(datosRegistro.identifiClient);

                // esNumero tells whether the identification is numeric, as judged by
                // Funciones.IsNumeric3.
                CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, esNumero);

                /* Actualizar asesor comercial para clientes registrados*/

                ClientesBll clientSaveimagebll = new ClientesBll(datosRegistro.cdgimnasio);
                gim_clientes datosCliente = new gim_clientes();
                // Only an existing client row is updated. Phone and adviser are always
                // overwritten; country only when a non-zero idPais is sent. With no row there is
                // no update, and the flow goes on.
                datosCliente = clientSaveimagebll.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                if (datosCliente != null)
                {
                    datosCliente.cli_celular = datosRegistro.cellPhone;
                    datosCliente.cli_comercial = Convert.ToDouble(datosRegistro.commercialAdviser);
                    if (datosRegistro.idPais != null && datosRegistro.idPais != 0)
                    {
                        datosCliente.cli_intPais = datosRegistro.idPais;
                    }
                    clientSaveimagebll.UpdateCliente(datosCliente);
                }

                // consulta 05-12-2023 si el plan de inscripcion lo envia en cero, siempre que sea una renovacion no enviar inscripcion
                if (cobrarInscripcioBoolean)
                {
                    // When cobrarInscripcion returned true, the additional values on the built
                    // datospago are zeroed before totalValue is read below.
                    datospago.valueAdi_CI = 0;
                    datospago.valueAdi_SI = 0;

                }
                //por solicitud del cliente 03-12-2022
                if (datospago.totalValue == 0)
                {
                    RespuestaRegistro respuesta = new RespuestaRegistro();
                    // Only the values 1, 2 and 3 have cases. Any other value skips the switch and
                    // leaves respuesta with only the payCode and PageRedirect set after it.
                    switch (datospago.automaticDebit)
                    {
                        case 1:
                            // Case 1 returns its own response and never reaches the
                            // getSessionPayment lines after the switch.
                            eSessionPay session = new eSessionPay();
                            RespuestaRegistro respuestaValue0 = new RespuestaRegistro();
                            respuestaValue0.Type = 1;

                            // The response page URL is rebuilt from the current request's scheme,
                            // host and application path plus the gym's configured response page.
                            // The payment data goes in the query string, with debitAccount and
                            // valueTotal both fixed at 0.
                            respuestaValue0.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/" + gim.gim_PEL_PaginaRespuestaPago +
                                                "?id=" + datospago.cdgimnasio + "&ref=" + datospago.reference + "&autoDeb=" + datospago.automaticDebit + "&initDate=" + datospago.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() +
                                                "&SucId=" + datospago.idBranch + "&PlanId=" + datospago.idPlan + "&ClienteId=" + datospago.idClient + "&debitAccount=" + 0 + "&valueTotal=" + 0;

                            // The zero-value transaction is saved before this method assigns
                            // session.processUrl below. A false result aborts.
                            if (saveTransactionCodPromo(session, datospago, renueve))
                            {

                            }
                            else
                            {
                                throw new Exception("Ocurrió un error al generar la transacción");
                            }

                            string codTransaction = getPayCode(datospago);
                            respuestaValue0.payCode = codTransaction;

                            // Same URL as PageAnswerPay, stored on the session and used as the
                            // redirect.
                            session.processUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/" + gim.gim_PEL_PaginaRespuestaPago +
                                                "?id=" + datospago.cdgimnasio + "&ref=" + datospago.reference + "&autoDeb=" + datospago.automaticDebit + "&initDate=" + datospago.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() +
                                                "&SucId=" + datospago.idBranch + "&PlanId=" + datospago.idPlan + "&ClienteId=" + datospago.idClient + "&debitAccount=" + 0 + "&valueTotal=" + 0;

                            respuestaValue0.PageRedirect = session.processUrl.ToString();
                            respuesta = respuestaValue0;
                            return respuesta;

                        case 2:
                            // Even with a zero total, this case hands off to processPetition like
                            // a normal charge.
                            return processPetition(datospago, renueve, gim, transaccionMedioPago, datosRegistro.debitAccount);

                        case 3:
                            // This URL carries the plan values with and without IVA, btnClose and
                            // the activity promo code, instead of the debitAccount and valueTotal
                            // flags.
                            respuesta.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/" + gim.gim_PEL_PaginaRespuestaPago +
                                                "?id=" + datospago.cdgimnasio + "&ref=" + datospago.reference + "&autoDeb=" + datospago.automaticDebit + "&initDate=" + datospago.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() +
                                                "&SucId=" + datospago.idBranch + "&PlanId=" + datospago.idPlan + "&ClienteId=" + datospago.idClient + "&ValuePlan=" + datospago.value_CI +
                                                "&ValuePlanWithOutIva=" + datospago.value_SI + "&btnClose=true&strCodigoPromoActividad=" + datospago.actPromoCode;
                            respuesta.Type = 3;
                            break;

                    }

                    // Reached by case 3 and by unmatched values. Sets payCode and PageRedirect
                    // from a fresh session, without saving a transaction here as case 1 does.
                    eSessionPay sessionPayment = getSessionPayment(datospago, renueve);
                    respuesta.payCode = getPayCode(datospago);
                    respuesta.PageRedirect = sessionPayment.processUrl.ToString();

                    return respuesta;

                }

                // Non-zero totals go to processPetition with the pending transaction read above.
                return processPetition(datospago, renueve, gim, transaccionMedioPago, datosRegistro.debitAccount);
            }
            else
            {


                // New-registration path. Unlike renewal, a missing gym or branch rejects the
                // request. The resolution checks repeat the renewal ones, so a change to one must
                // be mirrored in the other.
                gim = bllGym.GetGymById(datosRegistro.cdgimnasio);
                sucursal = bllSucursal.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                if (gim != null && sucursal != null)
                {

                    DianBll bllDian = new DianBll(datosRegistro.cdgimnasio);
                    gim_dian dian = new gim_dian();

                    dian = bllDian.GetDianByIdDian(sucursal.suc_intfkCodigoDianWeb == null ? 0 : Convert.ToInt32(sucursal.suc_intfkCodigoDianWeb), datosRegistro.cdgimnasio);

                    if (dian == null)
                    {
                        throw new Exception("No se encontró resolución de facturación configurada");
                    }

                    int cantDias = 16;
                    if (dian.InitialDate != null && dian.FinalDate != null)
                    {
                        if (dian.InitialDate.Value.Date > System.DateTime.Now.Date)
                        {
                            throw new Exception("La resolución no se encuentra vigente");
                        }
                        if (dian.FinalDate.Value.Date < System.DateTime.Now.Date)
                        {
                            throw new Exception("La resolución  se encuentra vencida");
                        }
                        else if (dian.FinalDate.Value.Date >= System.DateTime.Now.Date)
                        {
                            cantDias = Convert.ToInt32((dian.FinalDate.Value.Date - System.DateTime.Now.Date).TotalDays);
                        }
                    }


                    if (cantDias < 0)
                    {
                        throw new Exception("la resolución se encuentra vencida");
                    }


                    // A gym code of 0 is rejected with the same message as a missing gym or
                    // branch.
                    if (datosRegistro != null && datosRegistro.cdgimnasio != 0)
                    {
                        int cdgimnasio = datosRegistro.cdgimnasio;

                        // Validation runs before saving, and dataCommerce is passed to both calls.
                        ValidateDataRegister(datosRegistro, cdgimnasio, dataCommerce);

                        // The welcome template is sent only after a successful save and before any
                        // payment starts. Nothing in this method reverts the saved registration if
                        // payment later fails.
                        if (SaveRegisterClient(datosRegistro, dataCommerce))
                        {
                            enviarPlantillaRegistroExitoso(datosRegistro, gim, sucursal);

                            if (dataCommerce)
                            {
                                PEL_Transaccion transaccionMedioPago = new PEL_Transaccion();
                                transaccionMedioPago = hasTransactionPending(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                                // New clients use getDatosPago rather than the renewal variant,
                                // and no step here clears the additional values.
                                datospago = pago.getDatosPago(datosRegistro);

                                if (datospago.totalValue == 0)
                                {
                                    RespuestaRegistro respuesta = new RespuestaRegistro();

                                    // Same automaticDebit handling as on the renewal path,
                                    // including the fall-through for case 3 and unmatched values.
                                    switch (datospago.automaticDebit)
                                    {
                                        case 1:
                                            eSessionPay session = new eSessionPay();
                                            RespuestaRegistro respuestaValue0 = new RespuestaRegistro();
                                            respuestaValue0.Type = 1;
                                            respuestaValue0.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/" + gim.gim_PEL_PaginaRespuestaPago +
                                                                "?id=" + datospago.cdgimnasio + "&ref=" + datospago.reference + "&autoDeb=" + datospago.automaticDebit + "&initDate=" + datospago.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() +
                                                                "&SucId=" + datospago.idBranch + "&PlanId=" + datospago.idPlan + "&ClienteId=" + datospago.idClient + "&debitAccount=" + 0 + "&valueTotal=" + 0;

                                            if (saveTransactionCodPromo(session, datospago, renueve))
                                            {

                                            }
                                            else
                                            {
                                                throw new Exception("Ocurrió un error al generar la transacción");
                                            }
                                            respuestaValue0.payCode = getPayCode(datospago);

                                            session.processUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/" + gim.gim_PEL_PaginaRespuestaPago +
                                                                "?id=" + datospago.cdgimnasio + "&ref=" + datospago.reference + "&autoDeb=" + datospago.automaticDebit + "&initDate=" + datospago.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() +
                                                                "&SucId=" + datospago.idBranch + "&PlanId=" + datospago.idPlan + "&ClienteId=" + datospago.idClient + "&debitAccount=" + 0 + "&valueTotal=" + 0;

                                            respuestaValue0.PageRedirect = session.processUrl.ToString();
                                            respuesta = respuestaValue0;
                                            return respuesta;

                                        case 2:
                                            return processPetition(datospago, renueve, gim, transaccionMedioPago, datosRegistro.debitAccount);

                                        case 3:
                                            respuesta.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/" + gim.gim_PEL_PaginaRespuestaPago +
                                                                "?id=" + datospago.cdgimnasio + "&ref=" + datospago.reference + "&autoDeb=" + datospago.automaticDebit + "&initDate=" + datospago.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() +
                                                                "&SucId=" + datospago.idBranch + "&PlanId=" + datospago.idPlan + "&ClienteId=" + datospago.idClient + "&ValuePlan=" + datospago.value_CI +
                                                                "&ValuePlanWithOutIva=" + datospago.value_SI + "&btnClose=true&strCodigoPromoActividad=" + datospago.actPromoCode;

                                            respuesta.Type = 3;
                                            break;


                                    }

                                    eSessionPay sessionPayment = getSessionPayment(datospago, renueve);
                                    respuesta.payCode = getPayCode(datospago);
                                    respuesta.PageRedirect = sessionPayment.processUrl.ToString();

                                    return respuesta;

                                }

                                return processPetition(datospago, renueve, gim, transaccionMedioPago, datosRegistro.debitAccount);

                            }
                            else
                            {
                                // Without merchant data the client is registered but no payment
                                // starts; Type 2 sends the browser to the gym's start page.
                                gim = bllGym.GetGymById(datosRegistro.cdgimnasio);

                                RespuestaRegistro respuesta = new RespuestaRegistro();
                                respuesta.Type = 2;
                                respuesta.PageRedirect = gim.gim_PaginaRedirectInicio;
                                return respuesta;
                            }

                        }
                        else
                        {
                            // A false return from SaveRegisterClient becomes this generic error
                            // after validation has already passed.
                            throw new Exception("Ocurrió un error al registrar los datos. Por favor comuníquese con el administrador del sistema.");
                        }

                    }
                    else
                    {
                        throw new Exception("Por favor ingrese desde su gimnasio.");
                    }
                }
                else
                {
                    throw new Exception("Por favor ingrese desde su gimnasio.");
                }
            }


        }


    }
}
