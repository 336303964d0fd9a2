/*
 * Implements the Mercado Pago flow of the self-registration shop: preparing a checkout preference,
 * storing a pending transaction, and later settling that transaction from the payment outcome.
 * RealizarPagoMercadoPago repeats the validations of the generic payment method, updates or
 * registers the client, and returns the preference request, API URL and public key for the caller
 * to submit. saveTransactionMercadoPago writes the PENDIENTE transaction under the same reference
 * sent as ExternalReference. On return, processTransactionMercadoPago asks Mercado Pago for the
 * payment status and moves the transaction to APROBADA, PENDIENTE or RECHAZADA, invoicing approved
 * ones; processTransactionMercadoPagoRecurrencia only reads the state already stored.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Linq;
using System.Collections.Generic;
using System.Net.Mail;
using System.Web.Configuration;
using Solnotra.NorriVo.AppCode;
// libreria para correo
using System.Net.Mail;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Web.Services;
using System.Net.Http;
using System.IO.Compression;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode.Pagos;
using System.Net.Mail;
using System.Drawing.Imaging;
using Errores;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        #region "Pagar Mercado Pago"
        
        /// <summary>
        /// Unlike RealizarPago there is no renewal branch and no EnableSession; renueve only
        /// travels into the return URL. The billing resolution is checked whenever gym and branch
        /// exist, an existing client is updated and a new one registered. The Mercado Pago
        /// preference is built but not sent: the caller receives it inside MercadoPagoEnvio with
        /// the API URL and the commerce identifier as public key.
        /// </summary>
        [WebMethod]
        public static MercadoPagoEnvio RealizarPagoMercadoPago(eDatosRegistro datosRegistro, bool renueve)
        {
            DataCommerceBll dcBd = new DataCommerceBll(datosRegistro.cdgimnasio);
            eDataCommerce aux = new eDataCommerce();
            aux = dcBd.getByGymBranchPaymentMethod(datosRegistro.cdgimnasio, datosRegistro.idBranch, Convert.ToInt32(datosRegistro.metodoPago));
            PaymentGatewayBll pgB = new PaymentGatewayBll(datosRegistro.cdgimnasio);
            PaymentGateway pg = new PaymentGateway();
            // The gateway configured for the gym decides at the end whether this flow may run; a
            // missing gateway, or one whose code is not "05", throws only after the client has
            // been updated or registered.
            pg = pgB.getPaymenGatewayByGym(datosRegistro.cdgimnasio);
            // Commerce data may be missing only for payment method 3; every other method stops
            // here.
            if (aux == null && Convert.ToInt32(datosRegistro.metodoPago) != 3)
            {
                throw new Exception("No existen datos de comercio para este método de pago");
            }

            Funciones fnc = new Funciones();

            fnc.continueTransaction(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

            // This flag is handed to SaveRegisterClient when a new client has to be registered
            // below.
            bool cobrarInscripcionS = getDataCommerce(datosRegistro.idBranch, datosRegistro.cdgimnasio);


            gim_sucursales sucursal = new gim_sucursales();
            SucursalesBll sucB = new SucursalesBll();
            gim_gimnasio gim = new gim_gimnasio();
            GimnasioBll gimB = new GimnasioBll(datosRegistro.cdgimnasio);
            PagoRegistroShop answerPay = new PagoRegistroShop();


            #region "Comercial por defecto"
            DatosPago pagos;
            ConfiguracionBll confBll = new ConfiguracionBll(datosRegistro.cdgimnasio);
            tblConfiguracion confBd = new tblConfiguracion();
            confBd = confBll.GetConfiguration(datosRegistro.cdgimnasio);

            // Same default-adviser rule as RealizarPago: empty, null, "null" or "0" is replaced by
            // the configured default or by "999999", and left alone when no configuration exists.
            if (datosRegistro.commercialAdviser == "" || datosRegistro.commercialAdviser == "null" || datosRegistro.commercialAdviser == null || datosRegistro.commercialAdviser == "0")
            {
                if (confBd != null)
                {
                    if (confBd.ComercialPorDefectoAutoregistro != null &&
                        confBd.ComercialPorDefectoAutoregistro != "")
                    {
                        datosRegistro.commercialAdviser = confBd.ComercialPorDefectoAutoregistro;
                    }
                    else
                    {
                        datosRegistro.commercialAdviser = "999999";
                    }
                }
            }
             #endregion
            // The debit-account check runs only when the client did not choose debit to an
            // account.
            if (!datosRegistro.debitAccount)
                validateDebitAccount(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            #region "Validar Codigo Promocional"
            // Promo Actividad
            validatePromotionalCodes(datosRegistro);

            //Pago prerrequisito.
            gim_planes plan = new gim_planes();
            PlanesBll planesBll = new PlanesBll(datosRegistro.cdgimnasio);
            PlanesUsuarioBll publl = new PlanesUsuarioBll(datosRegistro.cdgimnasio);
            plan = planesBll.GetPlanByIdPlan(datosRegistro.idPlan, datosRegistro.cdgimnasio);
            string pprerreq = "";

            if (plan.pla_planprerrequisito == null)
                pprerreq = "";
            else
                pprerreq = Convert.ToString(plan.pla_planprerrequisito);
            // A prerequisite id other than "" or "0" requires the client to hold at least one row
            // of that plan in TablaPlanesCliente; otherwise both plan descriptions go into the
            // error.
            if (pprerreq != "" && pprerreq != "0")
            {
                System.Data.DataTable tblPrerequisito = new System.Data.DataTable("tblPrerequisito");
                tblPrerequisito = publl.TablaPlanesCliente(datosRegistro.cdgimnasio, datosRegistro.identifiClient, Convert.ToInt32(pprerreq));
                if (tblPrerequisito.Rows.Count <= 0)
                {
                    gim_planes pre = planesBll.GetPlanByIdPlan(Convert.ToInt32(pprerreq), datosRegistro.cdgimnasio);
                    throw new Exception("El plan seleccionado : " + plan.pla_descripc + " tiene un plan prerrequisito llamado: " + pre.pla_descripc + " el cual, el cliente aun no cuenta con ninguna factura de ese plan.");
                }
            }

            #endregion

            #region"Consultar Resolución"
            gim = gimB.GetGymById(datosRegistro.cdgimnasio);
            sucursal = sucB.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

            // The resolution must exist for the branch's web resolution id, 0 when unset. alerta
            // stays 16 if either date is missing; with both dates, a future start or a past end
            // throws, and otherwise alerta is the days left, e.g. an end date 30 days out gives
            // 30.
            if (gim != null && sucursal != null)
            {
                DianBll diaBll = new DianBll(datosRegistro.cdgimnasio);

                gim_dian dian = new gim_dian();


                int iddian = sucursal.suc_intfkCodigoDianWeb == null ? 0 : Convert.ToInt32(sucursal.suc_intfkCodigoDianWeb);
                dian = diaBll.GetDianByIdDian(iddian, datosRegistro.cdgimnasio);

                if (dian == null)
                {
                    throw new Exception("No se encontró resolución de facturación configurada");
                }

                int alerta = 16;
                if (dian.InitialDate != null && dian.FinalDate != null)
                {
                    if (dian.InitialDate.Value.Date > DateTime.Now.Date)
                        throw new Exception("La resolución no se encuentra vigente");
                    else if (dian.FinalDate.Value.Date < DateTime.Now.Date)
                        throw new Exception("La resolución  se encuentra vencida");
                    else if (dian.FinalDate.Value.Date >= DateTime.Now.Date)
                        alerta = Convert.ToInt32((dian.FinalDate.Value.Date - DateTime.Now.Date).TotalDays);
                }

                if (alerta < 0)
                    throw new Exception("la resolución se encuentra vencida");

            }

            #endregion

            #region "Editar/Ingresar Cliente"

            ClientesBll clienteBll = new ClientesBll(datosRegistro.cdgimnasio);
            gim_clientes cliente = new  gim_clientes();

            cliente = clienteBll.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            // An existing client gets only the fields whose configuration flag is set overwritten,
            // with bitNovedadOBG covering the four emergency-contact fields; unlike RealizarPago,
            // the commercial adviser is not written to the client here.
            if (cliente != null)
            {
                if (Convert.ToBoolean(confBd.bitNovedadOBG))
                    cliente.cli_rh = datosRegistro.RH;
                if (Convert.ToBoolean(confBd.bitNovedadOBG))
                    cliente.cli_telefono_emergencia = datosRegistro.TelefonoContacto;
                if (Convert.ToBoolean(confBd.bitNovedadOBG))
                    cliente.cli_nombre_Allamar = datosRegistro.llamarA;
                if (Convert.ToBoolean(confBd.bitNovedadOBG))
                    cliente.cli_Parentesco = datosRegistro.Parentesco;

                if (Convert.ToBoolean(confBd.bitEpsOBG))
                    cliente.cli_intepsc = datosRegistro.idEps;
                if (Convert.ToBoolean(confBd.bitBarrioOBG))
                    cliente.cli_barrio = datosRegistro.Barrio;
                if (Convert.ToBoolean(confBd.bitPaisOBG))
                    cliente.cli_intPais = datosRegistro.idPais;
                if (Convert.ToBoolean(confBd.bitRUC))
                    cliente.RUC = datosRegistro.RUC;
                if (Convert.ToBoolean(confBd.HowKnow))
                    cliente.cli_cod_como_supo = datosRegistro.howKnow;
                if (Convert.ToBoolean(confBd.FirstTimeGym))
                    cliente.cli_bitprimeravezgym = datosRegistro.firstTimeGym;
                if (Convert.ToBoolean(confBd.bitCelularOBG))
                    cliente.cli_celular = datosRegistro.cellPhone;
                if (Convert.ToBoolean(confBd.bitTelefonoOBG))
                    cliente.cli_telefono = datosRegistro.phone;
                if (Convert.ToBoolean(confBd.bitEmailOBG))
                    cliente.cli_mail = datosRegistro.mail;
                if (Convert.ToBoolean(confBd.bitEstratoOBG))
                    cliente.cli_intestrato = datosRegistro.stratum;
                if (Convert.ToBoolean(confBd.bitDireccionOBG))
                    cliente.cli_direccio = datosRegistro.addres;

                // A non-empty photo is decoded into the client's binary column and also passed to
                // GuardarFotoperfil, an instance method, hence the new page object.
                if (datosRegistro.foto != "")
                {
                    cliente.cli_foto = Base64ToImage(datosRegistro.foto);
                    Autoregistro_Shop Autorregistro = new Autoregistro_Shop();
                    Autorregistro.GuardarFotoperfil(datosRegistro.foto, cliente.cli_identifi, cliente.cdgimnasio);
                }

                clienteBll.UpdateCliente(cliente);
            }
            else
            {
                // A client not found is registered first; only after SaveRegisterClient succeeds
                // is the registration template sent and the client reloaded.
                bool saveT = SaveRegisterClient(datosRegistro, cobrarInscripcionS);
                if (saveT)
                {
                    enviarPlantillaRegistroExitoso(datosRegistro, gim, sucursal);
                    cliente = new gim_clientes();
                    cliente = clienteBll.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                }
                else
                {
                    throw new Exception("Ocurrió un error al registrar los datos. Por favor comuníquese con el administrador del sistema.");
                }
            }

            #endregion

            #region "Datos y Valores de la Transacción"

                PEL_Transaccion pendingTransaction = new PEL_Transaccion();
                pendingTransaction = hasTransactionPending(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                // When cobrarInscripcion is true, the inscription amounts with and without tax are
                // zeroed after getDatosPago computed them, so the stored transaction detail
                // records zero for both.
                bool cobrarInscripcionCliente = cobrarInscripcion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                pagos = answerPay.getDatosPago(datosRegistro);
                bool isClient = fnc.IsNumeric3(datosRegistro.identifiClient);

                CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, isClient);

                if (cobrarInscripcionCliente)
                {
                    pagos.valueAdi_CI = 0;
                    pagos.valueAdi_SI = 0;
                }
            #endregion
                if (pg != null)
                {
                    // Only gateway code "05" is accepted here; the same code is stamped as
                    // CodigoPasarela when the transaction is settled.
                    if (pg.Code == "05")
                    {
                        fnc = new Funciones();
                        string url = "";
                        string urlmp = "";
                        // The preference endpoint is the gateway's configured UrlApi with
                        // "/checkout/preferences" appended.
                        url = fnc.getPaymenGatewayCodeByGym(datosRegistro.cdgimnasio).UrlApi;
                        urlmp = "/checkout/preferences";
                        url = url + urlmp;

                        // Success, pending and failure all return to this one answer-page URL,
                        // whose query string carries gym, reference, debit type, start date as
                        // yyyy-MM-dd, renewal flag, branch, plan and client.
                        string linkProceso = System.Web.HttpContext.Current.Request.Url.GetLeftPart(System.UriPartial.Authority).ToString() + System.Web.HttpContext.Current.Request.ApplicationPath.ToString() + "/" + gim.gim_PEL_PaginaRespuestaPago + "?id=" + pagos.cdgimnasio + "&ref=" + pagos.reference + "&autoDeb="+pagos.automaticDebit+"&initDate="+pagos.initDate.ToString("yyyy-MM-dd")+"&rn="+renueve.ToString().ToLower()+"&SucId="+pagos.idBranch+"&PlanId="+pagos.idPlan+"&ClienteId="+pagos.idClient;
                        // ExternalReference is set to the payment reference, and
                        // getPaymentStatusMercadoPago later refuses any payment whose external
                        // reference differs from it. Installments is set to 12 and credit_card is
                        // the default payment method; the gym's name is the statement descriptor.
                        MercadoPago.Client.Preference.PreferenceRequest request = new MercadoPago.Client.Preference.PreferenceRequest
                        {
                            Items = new List<MercadoPago.Client.Preference.PreferenceItemRequest>
                            {
                            new MercadoPago.Client.Preference.PreferenceItemRequest
                            {

                                // The whole charge is sent as a single item of quantity 1 priced
                                // at totalValue, in the currency from the payment data.
                                Id= pagos.idPlan.ToString(),
                                Title= pagos.namePLan,
                                CurrencyId= pagos.currency,
                                Quantity= 1,
                                UnitPrice= pagos.totalValue,
                                PictureUrl="https://www.mercadopago.com/org-img/MP3/home/logomp3.gif"
                            }
                            },

                            BackUrls = new MercadoPago.Client.Preference.PreferenceBackUrlsRequest
                            {
                                Success = linkProceso,
                                Pending = linkProceso,
                                Failure = linkProceso
                            },

                            AutoReturn = "all",

                            Payer = new MercadoPago.Client.Preference.PreferencePayerRequest
                            {
                                Name=pagos.nameClient,
                                Surname=pagos.surname,
                                Email=pagos.email,
                                Phone=new MercadoPago.Client.Common.PhoneRequest{
                                AreaCode=datosRegistro.typeCode.ToString(),
                                Number=datosRegistro.cellPhone
                                },
                                Identification=new MercadoPago.Client.Common.IdentificationRequest{
                                    Type=datosRegistro.typeIdentifiClient.ToString(),
                                    Number=datosRegistro.identifiClient
                                },
                                Address=new MercadoPago.Client.Common.AddressRequest
                                {
                                    StreetName= datosRegistro.addres
                                }
                            },

                            PaymentMethods = new MercadoPago.Client.Preference.PreferencePaymentMethodsRequest
                            {
                                ExcludedPaymentTypes = new List<MercadoPago.Client.Preference.PreferencePaymentTypeRequest> {
                                    new MercadoPago.Client.Preference.PreferencePaymentTypeRequest { Id = "ticket " }
                                },
                                Installments = 12,
                                DefaultPaymentMethodId = "credit_card"
                            },
                            StatementDescriptor = gim.gim_nombre_gimnasio,

                            ExternalReference=pagos.reference
                        };

                        // The returned envelope carries the request, the endpoint, the
                        // registration data and the commerce identifier as public_key, with
                        // acces_token left null.
                        MercadoPagoEnvio url_request = new MercadoPagoEnvio();
                        url_request.request = request;
                        url_request.url = url;
                        url_request.acces_token = null;
                        url_request.public_key = aux.identifier;
                        url_request.datosregistro = datosRegistro;

                        // The pending transaction is stored after the preference is built and
                        // before it is returned; saveTransactionMercadoPago throws when the insert
                        // fails.
                        bool saveTransaction = saveTransactionMercadoPago(pagos);
                        if (saveTransaction)
                        {
                            return url_request;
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
        /// Settles a Mercado Pago return for the transaction named by reference. The estadoPago
        /// argument is replaced by the status fetched from Mercado Pago, so the outcome depends
        /// only on that lookup. Both the transaction and its detail must exist. approved stores
        /// APROBADA and invoices, in_process stores PENDIENTE, rejected stores RECHAZADA; any other
        /// status, or a null stored state, throws. Each branch then loads the client by the
        /// detail's identification to build the response.
        /// </summary>
        private static eRespPago processTransactionMercadoPago(string reference, int cdgimnasio, bool automaticDebit, string dateInit, bool renueve, bool debitAccount, string payment_id, string preference_id,string estadoPago)
        {
            PEL_TransaccionesBll transaccionesBd = new PEL_TransaccionesBll(cdgimnasio);
            PEL_Transaccion transaccion = new PEL_Transaccion();
            PEL_TransaccionDetalle transaccionDetalle = new PEL_TransaccionDetalle();
            transaccion = transaccionesBd.GetTransactionByReferencia(reference, cdgimnasio);

            if (transaccion == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            transaccionDetalle = transaccionesBd.GetTransactionDetalleByReferencia(reference, cdgimnasio);

            if (transaccionDetalle == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            // The transactional key that saveTransactionMercadoPago copied from the commerce data
            // is used as the access token for the status query.
            estadoPago = getPaymentStatusMercadoPago(payment_id, reference, transaccion.tran_LlaveTransaccional);

            // The approved row is saved with tran_bitUsada false before generateInvoice runs; only
            // after the invoice succeeds is tran_bitUsada set true and saved again, so a failed
            // invoice leaves an approved transaction with tran_bitUsada false. The payment id goes
            // to the authorization field and the preference id to ReferenceCollcet.
            if (transaccion.tran_strEstado != null && estadoPago=="approved")
            {
                transaccion.tran_strEstado = "APROBADA";
                transaccion.tran_intTransactionId = 1;
                transaccion.tran_strAutorizacion_CUS = payment_id;
                transaccion.ReferenceCollcet = preference_id;
                transaccion.CodigoPasarela = "05";
                transaccion.tran_bitUsada = false; //Modificar a FALSE para comparar con la validación de Transacciones sitio
                transaccion.tran_strReasonText = "Aprobada";

                if (transaccionesBd.updateTransaction(transaccion))
                {
                    if (generateInvoice(reference, cdgimnasio))
                    {
                        transaccion.tran_bitUsada = true;
                        if (transaccionesBd.updateTransaction(transaccion))
                        {
                            gim_clientes cli = new gim_clientes();
                            ClientesBll cliBd = new ClientesBll(cdgimnasio);
                            cli = cliBd.GetClienteByIdentificacion(transaccionDetalle.det_strIdentificacion, cdgimnasio);
                            if (cli != null)
                            {
                                return getAnswerPayApprovedMercadoPago(transaccion, transaccionDetalle, cli, renueve);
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
            }
            else if (transaccion.tran_strEstado != null && estadoPago=="in_process")
            {
                // in_process keeps the transaction open: PENDIENTE, transaction id 0 and
                // tran_bitUsada false, with no invoice generated.
                transaccion.tran_strEstado = "PENDIENTE";
                transaccion.tran_intTransactionId = 0;
                transaccion.tran_strAutorizacion_CUS = payment_id.ToString();
                transaccion.ReferenceCollcet = preference_id;
                transaccion.CodigoPasarela = "05";
                transaccion.tran_bitUsada = false;
                transaccion.tran_strReasonText = "Pendiente";

                if (transaccionesBd.updateTransaction(transaccion))
                {
                    gim_clientes cli = new gim_clientes();
                    ClientesBll cliBd = new ClientesBll(cdgimnasio);
                    cli = cliBd.GetClienteByIdentificacion(transaccionDetalle.det_strIdentificacion, cdgimnasio);
                    if (cli != null)
                    {
                        return getAnswerPayPendingMercadoPago(transaccion, transaccionDetalle, cli,renueve);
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
            }
            else if (transaccion.tran_strEstado != null && estadoPago=="rejected")
            {
                // A rejection stores RECHAZADA with transaction id 1 and tran_bitUsada true,
                // without invoicing.
                transaccion.tran_strEstado = "RECHAZADA";
                transaccion.tran_intTransactionId = 1;
                transaccion.tran_strAutorizacion_CUS = payment_id.ToString();
                transaccion.ReferenceCollcet = preference_id;
                transaccion.CodigoPasarela = "05";
                transaccion.tran_bitUsada = true;
                transaccion.tran_strReasonText = "Rechazada";

                if (transaccionesBd.updateTransaction(transaccion))
                {
                    gim_clientes cli = new gim_clientes();
                    ClientesBll cliBd = new ClientesBll(cdgimnasio);
                    cli = cliBd.GetClienteByIdentificacion(transaccionDetalle.det_strIdentificacion, cdgimnasio);
                    if (cli != null)
                    {
                        return getAnswerPayRejectedMercadoPago(transaccion, transaccionDetalle, cli, renueve);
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
            }
            else
            {
                throw new Exception("Ocurrió un problema al consultar la transacción");
            }

        }

        /// <summary>
        /// Fetches the payment by id using the given access token and returns its status string,
        /// which the caller compares with "approved", "in_process" and "rejected". A non-numeric
        /// payment id, a missing payment, or one whose ExternalReference differs from the
        /// transaction reference all throw the same generic error, so a payment made against
        /// another preference is never applied to this transaction.
        /// </summary>
        private static string getPaymentStatusMercadoPago(string paymentId, string reference, string accessToken)
        {
            long id;
            if (!long.TryParse(paymentId, out id))
            {
                throw new Exception("Ocurrió un problema al consultar la transacción");
            }

            MercadoPago.Client.Payment.PaymentClient client = new MercadoPago.Client.Payment.PaymentClient();
            MercadoPago.Resource.Payment.Payment payment = client.Get(id, new MercadoPago.Client.RequestOptions { AccessToken = accessToken });

            if (payment == null || payment.ExternalReference != reference)
            {
                throw new Exception("Ocurrió un problema al consultar la transacción");
            }

            return payment.Status;
        }

        /// <summary>
        /// Builds the response for a transaction whose state is already stored, without contacting
        /// Mercado Pago. The client is looked up by the detail's identification, falling back to
        /// GetClienteByIdentificacionStringYGym. The stored state is compared through ToUpper, so
        /// "aprobada" and "APROBADA" both select the approved response; any other state throws.
        /// </summary>
        private static eRespPago processTransactionMercadoPagoRecurrencia(string reference, int cdgimnasio,  int automaticDebit, bool renueve)
        {
            PEL_TransaccionesBll transaccionesBd = new PEL_TransaccionesBll(cdgimnasio);
            PEL_Transaccion transaccion = new PEL_Transaccion();
            PEL_TransaccionDetalle transaccionDetalle = new PEL_TransaccionDetalle();
            transaccion = transaccionesBd.GetTransactionByReferencia(reference, cdgimnasio);

            if (transaccion == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            transaccionDetalle = transaccionesBd.GetTransactionDetalleByReferencia(reference, cdgimnasio);

            if (transaccionDetalle == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            gim_clientes cli = new gim_clientes();
            ClientesBll cliBd = new ClientesBll(cdgimnasio);
            cli = cliBd.GetClienteByIdentificacion(transaccionDetalle.det_strIdentificacion, cdgimnasio);
            if (cli == null)
            {
                cli = cliBd.GetClienteByIdentificacionStringYGym(transaccionDetalle.det_strIdentificacion, cdgimnasio);
            }

            if (cli != null)
            {
                if (transaccion.tran_strEstado.ToUpper() == "APROBADA")
                {
                    return getAnswerPayApprovedMercadoPago(transaccion, transaccionDetalle, cli, renueve);
                }
                else if (transaccion.tran_strEstado.ToUpper() == "PENDIENTE")
                {
                    return getAnswerPayPendingMercadoPago(transaccion, transaccionDetalle, cli, renueve);
                }
                else if (transaccion.tran_strEstado.ToUpper() == "RECHAZADA")
                {
                    return getAnswerPayRejectedMercadoPago(transaccion, transaccionDetalle, cli, renueve);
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
        /// Stores a new PENDIENTE transaction and its detail for the payment data under
        /// dp.reference, the value RealizarPagoMercadoPago also sends as the preference's external
        /// reference. Returns true after a successful insert; a failed insert throws instead of
        /// returning false.
        /// </summary>
        private static bool saveTransactionMercadoPago(DatosPago dp)
        {
            string paymentType = "";

            // automaticDebit values 1, 2 and 3 map to the three payment-type labels; any other
            // value leaves the type empty.
            if (dp.automaticDebit == 1)
                paymentType = "UNICO";
            else if (dp.automaticDebit == 2)
                paymentType = "SUBSCRIPCIÓN";
            else if (dp.automaticDebit == 3)
                paymentType = "DEBITO A TU CUENTA";

            PEL_Transaccion transaccion = new PEL_Transaccion();
            Funciones fnc = new Funciones();
            dLogs errores = new dLogs();

            DataCommerceBll dcBd = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce aux = new eDataCommerce();
            // Here automaticDebit is passed as the payment-method argument, so the identifier,
            // transactional key, merchant and account stored on the transaction come from the
            // commerce row for that value.
            aux = dcBd.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            transaccion.cdgimnasio = dp.cdgimnasio;
            transaccion.tran_bitUsada = false;
            transaccion.tran_dtmFecha = DateTime.Now;
            transaccion.tran_intTransactionId = 0;
            transaccion.tran_modificado = 1;
            transaccion.tran_strEstado = "PENDIENTE";
            transaccion.tran_strReferencia = dp.reference;
            transaccion.tran_strTipoPago = paymentType;
            transaccion.tran_Identificador = aux.identifier;
            transaccion.tran_LlaveTransaccional = aux.transactionalKey;
            transaccion.tran_LlaveMD5 = "";
            transaccion.MerchantID = aux.merchantID;
            transaccion.AccountID = aux.accountID;
            transaccion.PaymentMethodID = dp.automaticDebit;
            // Gateway-reported fields start as empty strings; when the transaction is settled the
            // authorization field receives the Mercado Pago payment id.
            transaccion.tran_strAutorizacion_CUS = "";
            transaccion.tran_strCodigoFranquicia = "";
            transaccion.tran_strMedioPago = "";
            transaccion.tran_strNombreBanco = "";
            transaccion.tran_strReasonCode = "";
            transaccion.tran_strReasonText = "";
            transaccion.tran_strTipoMoneda = "";
            transaccion.tran_strTokenUtilizado = "";
            transaccion.tran_PaymentGatewayId = fnc.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            PEL_TransaccionDetalle transaccionDetalle = new PEL_TransaccionDetalle();
            transaccionDetalle.cdgimnasio = dp.cdgimnasio;
            transaccionDetalle.det_dcmValor_CI = dp.value_CI;
            transaccionDetalle.det_dcmValor_SI = dp.value_SI;
            transaccionDetalle.det_dcmValorAdi_CI = dp.valueAdi_CI;
            transaccionDetalle.det_dcmValorAdi_SI = dp.valueAdi_SI;
            transaccionDetalle.det_dtmFechaInicio = dp.initDate;
            transaccionDetalle.det_intIdPlan = dp.idPlan;
            transaccionDetalle.det_intIdSucursal = dp.idBranch;
            transaccionDetalle.det_modificado = 1;
            transaccionDetalle.det_strCodigoReferido = dp.referredCode;
            transaccionDetalle.det_strCodigoConvenio = dp.aggreementCode;
            transaccionDetalle.det_strCodigoPromoActividad = dp.actPromoCode;
            // A numeric identification is stored trimmed, e.g. " 12345 " becomes "12345". A
            // non-numeric one is resolved to the client's stored cli_identifi when that client
            // exists, and otherwise kept trimmed as given. processTransactionMercadoPago later
            // finds the client through this value.
            if (fnc.IsNumeric(dp.idClient.Trim()))
            {
                transaccionDetalle.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes cli = new gim_clientes();
                ClientesBll cliBd = new ClientesBll(dp.cdgimnasio);
                cli = cliBd.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (cli != null)
                {
                    transaccionDetalle.det_strIdentificacion = cli.cli_identifi.ToString().Trim();
                }
                else
                {
                    transaccionDetalle.det_strIdentificacion = dp.idClient.Trim();
                }
            }

            transaccionDetalle.det_strIdentificacionMemb = "";
            transaccionDetalle.det_strNombrePlan = dp.namePLan;
            transaccionDetalle.det_strNombreSucursal = dp.nameBranch;
            transaccionDetalle.det_strTipoCompra = "COMPRA NORMAL";
            transaccionDetalle.FK_strReferencia = dp.reference;
            transaccionDetalle.det_intAdminCashingId = dp.cashingAdminId;
            transaccionDetalle.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            transaccionDetalle.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            PEL_TransaccionesBll saveTransaccion = new PEL_TransaccionesBll(dp.cdgimnasio);
            if (saveTransaccion.InsertTransaction(transaccion, transaccionDetalle))
            {
                // After a successful insert, a non-empty activity promo code is passed to
                // validatePromotionalCodePromoUpdate with the gym and the stored identification.
                if (transaccionDetalle != null && transaccionDetalle.det_strCodigoPromoActividad != null && transaccionDetalle.det_strCodigoPromoActividad != "")
                {
                    validatePromotionalCodePromoUpdate(transaccionDetalle.cdgimnasio, transaccionDetalle.det_strCodigoPromoActividad, transaccionDetalle.det_strIdentificacion);
                }

                //Insertar el registro de Log_Pago
                //Insertar el Log_Pagos.
                LogPagosBll save_LogPagos = new LogPagosBll();
                // InsertLogPago is expected to return 1; any other result is only written to the
                // error log and does not fail the save.
                if (save_LogPagos.InsertLogPago(transaccion.tran_strReferencia, transaccion.cdgimnasio, null, null, null) != 1)
                {
                    errores.EscribirError("No se guardo el log de pago para la transaccion" + transaccion.tran_strReferencia.ToString());
                }

                return true;
            }
            else
            {
                // The error text includes tran_intTransactionId, which was set to 0 above.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + transaccion.tran_intTransactionId);
            }
        }
        #endregion
    }
}
