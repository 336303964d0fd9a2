/*
 * Prepares a Mercado Pago checkout for a gym self-registration and later records what the gateway
 * reports about that payment. RealizarPagoMercadoPago runs in order: it validates the commerce
 * data, adviser, promotional codes, plan prerequisite and billing resolution; it creates or
 * updates the client; it saves a PENDIENTE transaction through saveTransactionMercadoPago; and it
 * returns a preference request for the caller to send. The reference given to that request as
 * ExternalReference is the same one stored as tran_strReferencia. processTransactionMercadoPago
 * later uses that reference to find the transaction, update it from the gateway status and build
 * the response. processTransactionMercadoPagoRecurrencia builds the same kinds of response from
 * the stored state alone, without changing the transaction.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Services;
using System.Web.UI;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {



        /// <summary>
        /// Page method exposed to client script. Each failed check throws an Exception whose
        /// Spanish message is what the caller receives. On success it returns the built preference
        /// request together with the gateway URL and a public key; the request itself is not sent
        /// from here, and the access token is returned as null.
        /// </summary>
        [WebMethod]
        public static MercadoPagoEnvio RealizarPagoMercadoPago(global::NorriVo.Core.Entidades.eDatosRegistro datosRegistro, bool renueve)
        {

            DataCommerceBll dataComBll = new DataCommerceBll(datosRegistro.cdgimnasio);
            global::NorriVo.Core.Entidades.eDataCommerce dc = new global::NorriVo.Core.Entidades.eDataCommerce();
            // Commerce configuration is looked up by gym, branch and payment method number.
            // metodoPago is converted to int here and again on the next check, so a value that is
            // not numeric fails with a conversion error before any other validation.
            dc = dataComBll.getByGymBranchPaymentMethod(datosRegistro.cdgimnasio, datosRegistro.idBranch, Convert.ToInt32(datosRegistro.metodoPago));

            PaymentGatewayBll paymentGatewayBll = new PaymentGatewayBll(datosRegistro.cdgimnasio);
            PaymentGateway paymentGateway = new PaymentGateway();
            // The gateway configuration is only examined after the client is registered and the
            // other checks pass; a null result ends the method with "No se encontro pasarela
            // configurada".
            paymentGateway = paymentGatewayBll.getPaymenGatewayByGym(datosRegistro.cdgimnasio);
            // Payment method 3 may continue without commerce data; any other method without a
            // commerce row stops here.
            if (dc == null && !(Convert.ToInt32(datosRegistro.metodoPago) == 3))
            {
                throw new Exception("No existen datos de comercio para este método de pago");
            }
            Funciones funciones = new Funciones();
            funciones.continueTransaction(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

            // The result is only used when a new client has to be registered, where it is passed
            // to SaveRegisterClient.
            bool bdatacommerce = getDataCommerce(datosRegistro.idBranch, datosRegistro.cdgimnasio);

            gim_sucursales sucursal = new gim_sucursales();
            SucursalesBll sucursalBll = new SucursalesBll();

            gim_gimnasio gym = new gim_gimnasio();
            GimnasioBll gymBll = new GimnasioBll(datosRegistro.cdgimnasio);

            PagoRegistroShop pago = new PagoRegistroShop();
            DatosPago datos;
            ConfiguracionBll configBll = new ConfiguracionBll(datosRegistro.cdgimnasio);
            tblConfiguracion config = new tblConfiguracion();
            config = configBll.GetConfiguration(datosRegistro.cdgimnasio);
            // The adviser counts as missing when it is null, empty, the literal text "null" or
            // "0". It is then filled from the configured default, or with "999999" when that
            // default is empty. Example: adviser "0" with a default of "1234" becomes "1234". If
            // no configuration row exists, the value is left as it came.
            if (datosRegistro.commercialAdviser == "" || datosRegistro.commercialAdviser == "null" || datosRegistro.commercialAdviser == null || datosRegistro.commercialAdviser == "0")
            {
                if (config != null)
                {
                    if (config.ComercialPorDefectoAutoregistro != null && config.ComercialPorDefectoAutoregistro != "")
                    {
                        datosRegistro.commercialAdviser = config.ComercialPorDefectoAutoregistro;
                    }
                    else
                    {
                        datosRegistro.commercialAdviser = "999999";
                    }
                }
            }

            // validateDebitAccount runs only when the registration does not ask for a debit
            // account. Promotional codes are validated on every call.
            if (!datosRegistro.debitAccount)
            {
                validateDebitAccount(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            }
            validatePromotionalCodes(datosRegistro);


            gim_planes plan = new gim_planes();
            PlanesBll planesBll = new PlanesBll(datosRegistro.cdgimnasio);
            PlanesUsuarioBll planesUsuariosBll = new PlanesUsuarioBll(datosRegistro.cdgimnasio);
            plan = planesBll.GetPlanByIdPlan(datosRegistro.idPlan, datosRegistro.cdgimnasio);
            string prerrequisito = "";
            // The plan's prerequisite id is read as a string, where "" or "0" means no
            // prerequisite. Otherwise the client must already hold at least one row of the
            // prerequisite plan.
            prerrequisito = plan.pla_planprerrequisito.ToString();
            if (prerrequisito != "" && prerrequisito != "0")
            {
                DataTable tblPrerequisito = new DataTable("tblPrerequisito");
                tblPrerequisito = planesUsuariosBll.TablaPlanesCliente(datosRegistro.cdgimnasio, datosRegistro.identifiClient, Convert.ToInt32(prerrequisito));
                if (tblPrerequisito.Rows.Count <= 0)
                {
                    gim_planes planPre = new gim_planes();
                    planPre = planesBll.GetPlanByIdPlan(Convert.ToInt32(prerrequisito), datosRegistro.cdgimnasio);
                    // Both plan descriptions go into the message so the user can see which earlier
                    // plan is required.
                    throw new Exception("El plan seleccionado : " + plan.pla_descripc + " tiene un plan prerrequisito llamado: " + planPre.pla_descripc + " el cual, el cliente aun no cuenta con ninguna factura de ese plan.");
                }
            }
            gym = gymBll.GetGymById(datosRegistro.cdgimnasio);
            sucursal = sucursalBll.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);
            // The billing resolution is checked only when both the gym and the branch are found;
            // if either lookup returns null, the whole block is skipped.
            if (gym != null && sucursal != null)
            {
                DianBll dianBll = new DianBll(datosRegistro.cdgimnasio);
                gim_dian dian = new gim_dian();
                int diandId;
                // A branch without a web resolution id is looked up with id 0. A null resolution
                // from either path stops the payment.
                if (sucursal.suc_intfkCodigoDianWeb != null)
                {
                    diandId = Convert.ToInt32(sucursal.suc_intfkCodigoDianWeb);
                }
                else
                {
                    diandId = 0;
                }
                dian = dianBll.GetDianByIdDian(diandId, datosRegistro.cdgimnasio);
                if (dian == null)
                {
                    throw new Exception("No se encontró resolución de facturación configurada");
                }
                else
                {
                    // daysleft starts at 16 so that a resolution lacking either date passes the
                    // final check. Dates are compared by calendar day. A start after today means
                    // the resolution is not yet valid, and an end before today means it has
                    // expired. Otherwise daysleft is the whole number of days remaining: an end
                    // ten days ahead gives 10, and an end of today gives 0, which still passes.
                    int daysleft = 16;
                    if (dian.InitialDate != null & dian.FinalDate != null)
                    {
                        if (dian.InitialDate.Value.Date > DateTime.Now.Date)
                        {
                            throw new Exception("La resolución no se encuentra vigente");
                        }
                        if (dian.FinalDate.Value.Date < DateTime.Now.Date)
                        {
                            throw new Exception("La resolución  se encuentra vencida");
                        }
                        else if (dian.FinalDate.Value.Date >= DateTime.Now.Date)
                        {
                            daysleft = Convert.ToInt32((dian.FinalDate.Value.Date - DateTime.Now.Date).TotalDays);
                        }
                    }
                    if (daysleft < 0)
                    {
                        throw new Exception("la resolución se encuentra vencida");
                    }
                }
            }

            ClientesBll cliBll;
            gim_clientes cli;
           
            cliBll = new ClientesBll(datosRegistro.cdgimnasio);
            cli = new gim_clientes();
            cli = cliBll.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            // For an existing client, the cell phone and adviser are overwritten. The adviser is
            // converted to double, so it must be numeric text at this point. The country changes
            // only when idPais is non-null and non-zero.
            if (cli != null)
            {
                 
                cli.cli_celular = datosRegistro.cellPhone;
                cli.cli_comercial = Convert.ToDouble(datosRegistro.commercialAdviser);
                if (datosRegistro.idPais != null && datosRegistro.idPais != 0)
                {
                    cli.cli_intPais = datosRegistro.idPais;
                }

                cliBll.UpdateCliente(cli);
            }
            else
            {
                // A new client is saved first, then sent the success template, then read back so
                // cli holds the stored row.
                if (SaveRegisterClient(datosRegistro, bdatacommerce))
                {
                    enviarPlantillaRegistroExitoso(datosRegistro, gym, sucursal);

                    cli = new gim_clientes();
                    cli = cliBll.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                }
                else
                {
                    throw new Exception("Ocurrió un error al registrar los datos. Por favor comuníquese con el administrador del sistema.");
                }
            }

            PEL_Transaccion trans = new PEL_Transaccion();
            trans = hasTransactionPending(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            // When cobrarInscripcion returns true, both additional values are zeroed on datos
            // before the transaction is saved. They therefore reach the detail row as 0.
            bool isCobinsc = cobrarInscripcion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            
            // getDatosPago supplies the reference, amounts, names, dates and ids used for both the
            // preference request and the stored transaction.
            datos = pago.getDatosPago(datosRegistro);

            bool isNum = funciones.IsNumeric3(datosRegistro.identifiClient);
            // The IsNumeric3 result on the identification is handed to CreateUserForActiveClient,
            // which receives the identification again alongside it.
            CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, isNum);

            if (isCobinsc)
            {
                datos.valueAdi_CI = 0;
                datos.valueAdi_SI = 0;
            }

            if (paymentGateway != null)
            {
                // Only gateway code "05" is handled here. The same code is written to
                // CodigoPasarela when a status arrives, and any other code is treated as a
                // configuration error.
                if (paymentGateway.Code == "05")
                {
                    funciones = new Funciones();
                    string bin = "";
                    string cli2 = "";
                    // The endpoint is the gym's configured API base URL with
                    // "/checkout/preferences" appended. It is returned to the caller as url rather
                    // than called from here.
                    bin = funciones.getPaymenGatewayCodeByGym(datosRegistro.cdgimnasio).UrlApi;
                    cli2 = "/checkout/preferences";
                    bin = bin + cli2;

                    string cod = "";
                    // The return address combines the current request's scheme, host and
                    // application path with the gym's response page. Its query string carries the
                    // gym, reference, debit mode, start date as yyyy-MM-dd, renewal flag, branch,
                    // plan and client. The renewal flag is lower-cased, so true becomes "rn=true".
                    cod = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                        HttpContext.Current.Request.ApplicationPath.ToString() + "/" + gym.gim_PEL_PaginaRespuestaPago +
                       "?id=" + datos.cdgimnasio +
                       "&ref=" + datos.reference +
                       "&autoDeb=" + datos.automaticDebit +
                       "&initDate=" + datos.initDate.ToString("yyyy-MM-dd") +
                       "&rn=" + renueve.ToString().ToLower() +
                       "&SucId=" + datos.idBranch +
                       "&PlanId=" + datos.idPlan +
                       "&ClienteId=" + datos.idClient;

                    // The request has a single item with quantity 1 priced at totalValue, so the
                    // whole total is charged as one line. Success, pending and failure all return
                    // to the same address with AutoReturn "all". ExternalReference carries
                    // datos.reference, the key later used to find the stored transaction. Payments
                    // allow up to 12 installments, default to credit card, and exclude the listed
                    // payment type.
                    MercadoPago.Client.Preference.PreferenceRequest request = new MercadoPago.Client.Preference.PreferenceRequest
                    {
                        Items = new List<MercadoPago.Client.Preference.PreferenceItemRequest> {
                             new MercadoPago.Client.Preference.PreferenceItemRequest {

                                   Id=datos.idPlan.ToString(),
                                   Title=datos.namePLan,
                                   CurrencyId=datos.currency,
                                   Quantity=1,
                                   UnitPrice=datos.totalValue,                                
                                   PictureUrl="https://www.mercadopago.com/org-img/MP3/home/logomp3.gif"
                             }
                        },
                        BackUrls = new MercadoPago.Client.Preference.PreferenceBackUrlsRequest
                        {
                            Success = cod,
                            Pending = cod,
                            Failure = cod
                        },
                        AutoReturn = "all",
                        Payer = new MercadoPago.Client.Preference.PreferencePayerRequest
                        {
                            Name=datos.nameClient,
                            Surname=datos.surname,
                            Email =datos.email,
                            Phone = new MercadoPago.Client.Common.PhoneRequest
                            {
                                AreaCode=datosRegistro.typeCode.ToString(),
                                Number=datosRegistro.cellPhone
                            },
                            Identification = new MercadoPago.Client.Common.IdentificationRequest { 
                            
                            Type=datosRegistro.typeIdentifiClient.ToString(),
                            Number=datosRegistro.identifiClient
                            },
                            Address = new MercadoPago.Client.Common.AddressRequest
                            {
                                    StreetName=datosRegistro.addres 
                            }


                        },
                        PaymentMethods = new MercadoPago.Client.Preference.PreferencePaymentMethodsRequest { 
                        
                        ExcludedPaymentTypes=new List<MercadoPago.Client.Preference.PreferencePaymentTypeRequest> { 
                        
                        new MercadoPago.Client.Preference.PreferencePaymentTypeRequest{ Id = "ticket " }
                        },
                        Installments=12,
                        DefaultPaymentMethodId="credit_card"



                        },
                        StatementDescriptor = gym.gim_nombre_gimnasio,
                        ExternalReference = datos.reference
                        
                    };

                    MercadoPagoEnvio respuesta = new MercadoPagoEnvio();
                    respuesta.request = request;
                    respuesta.url = bin;
                    respuesta.acces_token = null;
                    // The public key comes from the commerce row's identifier, so dc is read here
                    // even on the method-3 path that was allowed past the earlier null check.
                    respuesta.public_key = dc.identifier;
                    respuesta.datosregistro = datosRegistro;
                    // The pending transaction is stored before the request goes back to the
                    // caller, so a later status callback can find it by reference.
                    // saveTransactionMercadoPago throws its own message when the insert fails.
                    if (saveTransactionMercadoPago(datos))
                    {
                        return respuesta;
                    }
                    else
                    {
                        throw new Exception("No se puedo registrar la transacción");
                    }

                }
                else
                {
                    throw new Exception("Error en la configuración de la pasarela Mercado Pago");
                }

            }
            else
            {
                throw new Exception("No se encontro pasarela configurada");
            }
        }

        /// <summary>
        /// Updates a stored transaction from the status the gateway reports and builds the matching
        /// response. The header and detail rows are both required and are looked up by reference.
        /// Only the exact lower-case statuses "approved", "in_process" and "rejected" are handled.
        /// Any other status, or a stored state of null, throws.
        /// </summary>
        static global::NorriVo.Core.Entidades.eRespPago processTransactionMercadoPago(string reference, int cdgimnasio, bool automaticDebit, string dateInit, bool renueve, bool debitAccount, string payment_id, string preference_id, string estadoPago)
        {
            PEL_TransaccionesBll pTran = new PEL_TransaccionesBll(cdgimnasio);
            PEL_Transaccion trans = new PEL_Transaccion();
            PEL_TransaccionDetalle transDet = new PEL_TransaccionDetalle();
            trans = pTran.GetTransactionByReferencia(reference, cdgimnasio);
            if (trans == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }
            transDet = pTran.GetTransactionDetalleByReferencia(reference, cdgimnasio);
            if (transDet == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            // On approval, the payment id is stored as the authorization and the preference id as
            // the collection reference. The first update leaves tran_bitUsada false. Only after
            // generateInvoice succeeds is it set to true and saved again, so an approved
            // transaction whose invoice failed stays recorded as approved but unused.
            if (trans.tran_strEstado != null && estadoPago == "approved")
            {
                trans.tran_strEstado = "APROBADA";
                trans.tran_intTransactionId=1;
                trans.tran_strAutorizacion_CUS = payment_id;
                trans.ReferenceCollcet = preference_id;
                trans.CodigoPasarela = "05";
                trans.tran_bitUsada = false;
                trans.tran_strReasonText = "Aprobada";
                if (pTran.updateTransaction(trans))
                {
                    if (generateInvoice(reference, cdgimnasio))
                    {
                        trans.tran_bitUsada = true;
                        if (pTran.updateTransaction(trans))
                        {
                            gim_clientes cli = new gim_clientes();
                            ClientesBll cliBll = new ClientesBll(cdgimnasio);
                            // The client is found through the detail row's identification, not
                            // through any value in the callback.
                            cli = cliBll.GetClienteByIdentificacion(transDet.det_strIdentificacion, cdgimnasio);
                            if (cli != null)
                            {
                                global::NorriVo.Core.Entidades.eRespPago respuesta;
                                respuesta = getAnswerPayApprovedMercadoPago(trans, transDet, cli, renueve);
                                return respuesta;
                            }
                            else
                            {
                                throw new Exception("Error en la respuesta");
                            }
                        }
                        else
                        {
                            throw new Exception("Error en la respuesta");
                        }
                    }
                    else
                    {
                        throw new Exception("Error en la respuesta");
                    }

                }
                else
                {
                    throw new Exception("Ocurrió un problema al consultar la transacción");
                }

            }//fin if aprobado
            else if (trans.tran_strEstado != null && estadoPago == "in_process")
            {
                // A pending payment is stored with transaction id 0 and remains unused; no invoice
                // is generated.
                trans.tran_strEstado = "PENDIENTE";
                trans.tran_intTransactionId = 0;
                trans.tran_strAutorizacion_CUS = payment_id.ToString();
                trans.ReferenceCollcet = preference_id;
                trans.CodigoPasarela = "05";
                trans.tran_bitUsada = false;
                trans.tran_strReasonText = "Pendiente";
                if (pTran.updateTransaction(trans))
                {
                    gim_clientes cli = new gim_clientes();
                    ClientesBll cliBll = new ClientesBll(cdgimnasio);
                    cli = cliBll.GetClienteByIdentificacion(transDet.det_strIdentificacion, cdgimnasio);
                    if (cli != null)
                    {
                        global::NorriVo.Core.Entidades.eRespPago respuesta;
                        respuesta = getAnswerPayPendingMercadoPago(trans, transDet, cli, renueve);
                        return respuesta;
                    }
                    else
                    {
                        throw new Exception("Error en la respuesta");
                    }

                }//fin pendiente
                else
                {
                    throw new Exception("Ocurrió un problema al consultar la transacción");
                }

            }
            else if (trans.tran_strEstado != null && estadoPago == "rejected")
            {
                // A rejected payment is marked used at once, with transaction id 1, and no invoice
                // is attempted.
                trans.tran_strEstado = "RECHAZADA";
                trans.tran_intTransactionId = 1;
                trans.tran_strAutorizacion_CUS = payment_id.ToString();
                trans.ReferenceCollcet = preference_id;
                trans.CodigoPasarela = "05";
                trans.tran_bitUsada = true;
                trans.tran_strReasonText = "Rechazada";

                if (pTran.updateTransaction(trans))
                {
                    gim_clientes cli = new gim_clientes();
                    ClientesBll cliBll = new ClientesBll(cdgimnasio);
                    cli = cliBll.GetClienteByIdentificacion(transDet.det_strIdentificacion, cdgimnasio);
                    if (cli != null)
                    {
                        global::NorriVo.Core.Entidades.eRespPago respuesta;
                        respuesta = getAnswerPayRejectedMercadoPago(trans, transDet, cli, renueve);
                        return respuesta;

                    }
                    else
                    {
                        throw new Exception("Error en la respuesta");
                    }

                }//fin rechazada
                else
                {
                    throw new Exception("Ocurrió un problema al consultar la transacción");
                }
            }
            else
            {
                throw new Exception("Ocurrió un problema al consultar la transacción");
            }

        }

        /// <summary>
        /// Builds a response from the state already stored for the reference, changing nothing. The
        /// state is compared in upper case, so "aprobada" and "APROBADA" both count as approved.
        /// Any state other than the three known values throws.
        /// </summary>
        static global::NorriVo.Core.Entidades.eRespPago processTransactionMercadoPagoRecurrencia(string reference, int cdgimnasio, int automaticDebit, bool renueve)
        {
            PEL_TransaccionesBll pTran = new PEL_TransaccionesBll(cdgimnasio);
            PEL_Transaccion trans = new PEL_Transaccion();
            PEL_TransaccionDetalle transDet = new PEL_TransaccionDetalle();
            trans = pTran.GetTransactionByReferencia(reference, cdgimnasio);
            if (trans == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }
            transDet = pTran.GetTransactionDetalleByReferencia(reference, cdgimnasio);
            if (transDet == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }
            gim_clientes cli = new gim_clientes();
            ClientesBll cliBll = new ClientesBll(cdgimnasio);
            cli = cliBll.GetClienteByIdentificacion(transDet.det_strIdentificacion, cdgimnasio);

            if (cli == null)
            {
                // When the first client lookup finds nothing, a second lookup by identification
                // string and gym is tried before giving up.
                cli = (cliBll.GetClienteByIdentificacionStringYGym(transDet.det_strIdentificacion, cdgimnasio));
            }
            if (cli != null)
            {
                if (trans.tran_strEstado.ToUpper() == "APROBADA")
                {
                    return getAnswerPayApprovedMercadoPago(trans, transDet, cli, renueve);
                }
                else if (trans.tran_strEstado.ToUpper() == "PENDIENTE")
                {
                    return getAnswerPayPendingMercadoPago(trans, transDet, cli, renueve);
                }
                else if (trans.tran_strEstado.ToUpper() == "RECHAZADA")
                {
                    return getAnswerPayRejectedMercadoPago(trans, transDet, cli, renueve);
                }
                else
                {
                    throw new Exception("El campo del Estado de la Transacción esta vacio");
                }
            }
            else
            {
                throw new Exception("No existe el cliente en la Base de Datos");
            }
        }

        /// <summary>
        /// Writes the header and detail rows for a new payment in one insert call, and either
        /// returns true or throws.
        /// </summary>
        static bool saveTransactionMercadoPago(DatosPago dp)
        {
            string tam = "";

            // automaticDebit 1, 2 and 3 map to the purchase-type labels; any other value leaves
            // tran_strTipoPago empty.
            switch (dp.automaticDebit)
            {
                case 1: tam = "UNICO";
                    break;
                case 2: tam = "SUBSCRIPCIÓN";
                    break;
                case 3: tam = "DEBITO A TU CUENTA";
                    break;
            }
            Funciones funciones = new Funciones();
            Errores.dLogs log = new Errores.dLogs();
            PEL_Transaccion trans = new PEL_Transaccion();

            DataCommerceBll dataComBll = new DataCommerceBll(dp.cdgimnasio);
            global::NorriVo.Core.Entidades.eDataCommerce dc = new global::NorriVo.Core.Entidades.eDataCommerce();
            // Here the commerce row is looked up with automaticDebit as the payment-method
            // argument, and its identifier, keys, merchant and account ids are copied onto the
            // header.
            dc = dataComBll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            // The header starts as PENDIENTE, unused, with transaction id 0. The text fields that
            // the gateway response fills later start as empty strings.
            trans.cdgimnasio = dp.cdgimnasio;
            trans.tran_bitUsada = false;
            trans.tran_dtmFecha = DateTime.Now;
            trans.tran_intTransactionId = 0;
            trans.tran_modificado = 1;
            trans.tran_strEstado = "PENDIENTE";
            trans.tran_strReferencia = dp.reference;
            trans.tran_strTipoPago = tam;
            trans.tran_Identificador = dc.identifier;
            trans.tran_LlaveTransaccional = dc.transactionalKey;
            trans.tran_LlaveMD5 = "";
            trans.MerchantID = dc.merchantID;
            trans.AccountID = dc.accountID;
            trans.PaymentMethodID = dp.automaticDebit;
            trans.tran_strAutorizacion_CUS = "";
            trans.tran_strCodigoFranquicia = "";
            trans.tran_strMedioPago = "";
            trans.tran_strNombreBanco = "";
            trans.tran_strReasonCode = "";
            trans.tran_strReasonText = "";
            trans.tran_strTipoMoneda = "";
            trans.tran_strTokenUtilizado = "";
            // The gateway id is taken from the gym's configured gateway at the time of saving.
            trans.tran_PaymentGatewayId = funciones.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            PEL_TransaccionDetalle tran = new PEL_TransaccionDetalle();
            tran.cdgimnasio = dp.cdgimnasio;
            tran.det_dcmValor_CI = dp.value_CI;
            tran.det_dcmValor_SI = dp.value_SI;
            tran.det_dcmValorAdi_CI = dp.valueAdi_CI;
            tran.det_dcmValorAdi_SI = dp.valueAdi_SI;
            tran.det_dtmFechaInicio = dp.initDate;
            tran.det_intIdPlan = dp.idPlan;
            tran.det_intIdSucursal = dp.idBranch;
            tran.det_modificado = 1;
            tran.det_strCodigoReferido = dp.referredCode;
            tran.det_strCodigoConvenio = dp.aggreementCode;
            tran.det_strCodigoPromoActividad = dp.actPromoCode;
            Funciones f = new Funciones();
            // A numeric identification is stored trimmed, so " 12345 " becomes "12345". A
            // non-numeric one is resolved to the matching client's cli_identifi. If no client
            // matches, the trimmed input is kept. The response methods later look the client up
            // through this stored value.
            if (f.IsNumeric(dp.idClient.Trim()))
            {
                tran.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes cli = new gim_clientes();
                ClientesBll cliBll = new ClientesBll(dp.cdgimnasio);
                cli = cliBll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);

                if (cli != null)
                {
                    tran.det_strIdentificacion = cli.cli_identifi.ToString().Trim();

                }
                else
                {
                    tran.det_strIdentificacion = dp.idClient.Trim();
                }

            }
            tran.det_strIdentificacionMemb = "";
            tran.det_strNombrePlan = dp.namePLan;
            tran.det_strNombreSucursal = dp.nameBranch;
            tran.det_strTipoCompra = "COMPRA NORMAL";
            tran.FK_strReferencia = dp.reference;
            tran.det_intAdminCashingId = dp.cashingAdminId;
            tran.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            tran.det_dcmValorAdmin_SI = dp.cashingAdminSI;


            PEL_TransaccionesBll ptran;
            ptran = new PEL_TransaccionesBll(dp.cdgimnasio);

            // The promotional activity code is updated only after the rows are inserted and only
            // when the code is non-empty. A payment-log insert that does not return 1 is written
            // to the error log, but the method still returns true.
            if (ptran.InsertTransaction(trans, tran))
            {
                if (tran != null && tran.det_strCodigoPromoActividad != null && tran.det_strCodigoPromoActividad != "")
                {
                    validatePromotionalCodePromoUpdate(tran.cdgimnasio, tran.det_strCodigoPromoActividad, tran.det_strIdentificacion);
                }

                LogPagosBll logBll = new LogPagosBll();
                if (logBll.InsertLogPago(trans.tran_strReferencia, trans.cdgimnasio) != 1)
                {
                    log.EscribirError("No se guardo el log de pago para la transaccion" + trans.tran_strReferencia.ToString());
                }
                return true;
            }
            else
            {
                // The message includes tran_intTransactionId, which is still the 0 assigned when
                // the header was built.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + trans.tran_intTransactionId);
            }
        }
    }
}
