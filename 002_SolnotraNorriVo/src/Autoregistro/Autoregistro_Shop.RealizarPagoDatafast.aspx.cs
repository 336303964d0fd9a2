/*
 * Runs the Datafast variant of the self-registration payment and returns a DatosPagoEnvio carrying
 * a checkout id and URLs. It first loads merchant data and the gym's gateway record and replaces
 * the form's identification with the stored one. It then applies the same adviser default, debit,
 * promo and prerequisite checks and validates the billing resolution dates. The renewal path
 * refreshes an existing client or registers a missing one, while the new path always registers.
 * Both then fill a DatafastC request and, by automaticDebit, get a checkout id (1) or a standalone
 * subscription (2), save the matching transaction and mark any earlier pending one RECHAZADA.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using System.ServiceModel;
using NorriVo.Core;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using Newtonsoft.Json;
using System.Data.SqlClient;
using Solnotra.NorriVo.AppCode.PaymentGateway_.DataFast;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.DataFastC;
using NorriVo;
namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Page method for the Datafast flow. datosRegistro is changed in place (identification,
        /// adviser) and returned inside the result, so the caller receives the adjusted values.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static DatosPagoEnvio RealizarPagoDatafast(eDatosRegistro datosRegistro,bool renueve)
        {
            DataCommerceBll datacommerceBll = new DataCommerceBll(datosRegistro.cdgimnasio);
            eDataCommerce datacommerce = new eDataCommerce();
            // Merchant data is keyed by gym, branch and payment method. The gym's gateway record
            // is loaded separately and later decides whether this flow can go on at all.
            datacommerce = datacommerceBll.getByGymBranchPaymentMethod(datosRegistro.cdgimnasio, datosRegistro.idBranch, Convert.ToInt32(datosRegistro.metodoPago));
            PaymentGatewayBll payBll = new PaymentGatewayBll(datosRegistro.cdgimnasio);
            PaymentGateway paym = new PaymentGateway();
            paym = payBll.getPaymenGatewayByGym(datosRegistro.cdgimnasio);


            // Method 3 may pass this point without merchant data, but the checkout setup further
            // down throws if it is still null.
            if (datacommerce == null && Convert.ToInt32(datosRegistro.metodoPago) != 3)
            {
                throw new Exception("No existen datos de comercio para este método de pago");
            }

            ClientesBll cliB = new ClientesBll(datosRegistro.cdgimnasio);

            DatosPago datosPago = new DatosPago();

            gim_clientes cli = new gim_clientes();
            // The client is looked up first by identification and gym, then with
            // GetClienteByIdentifiString. When one is found, its stored cli_identifi replaces the
            // form value, so every later lookup and the checkout use the stored identification.
            cli = cliB.GetClienteByIdentificacionYGym(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            if (cli == null)
            {
                cli = cliB.GetClienteByIdentifiString(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            }
            string identifica = "";
            if (cli == null)
            {
                identifica = datosRegistro.identifiClient;
            }
            else
            {
                identifica = cli.cli_identifi;
            }
            datosRegistro.identifiClient = identifica;

            Funciones fun = new Funciones();
            // continueTransaction runs with the replaced identification and before any validation.
            fun.continueTransaction(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

            // celularDef holds getDataCommerce's result. Here it does not gate payment; it is only
            // passed to ValidateDataRegister and SaveRegisterClient.
            bool celularDef = getDataCommerce(datosRegistro.idBranch, datosRegistro.cdgimnasio);
            gim_sucursales sucursal = new gim_sucursales();
            SucursalesBll sucursalBll = new SucursalesBll();
            gim_gimnasio gimnasio = new gim_gimnasio();
            GimnasioBll gimnasioBll = new GimnasioBll(datosRegistro.cdgimnasio);
            PagoRegistroShop pagoShop = new PagoRegistroShop();
            DatosPago pago;
            ConfiguracionBll configBll = new ConfiguracionBll(datosRegistro.cdgimnasio);
            tblConfiguracion config = new tblConfiguracion();
            config = configBll.GetConfiguration(datosRegistro.cdgimnasio);
            // Empty, null, "null" or "0" advisers take the configured default or "999999"; without
            // a configuration the value is kept. This flow never copies the adviser onto the
            // stored client in the renewal update.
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
            // The debit-account check runs only when the form says the client has no debit
            // account.
            if (datosRegistro.debitAccount == false)
            {
                validateDebitAccount(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            }
            // Promo codes are checked before any client data is written or registered.
            validatePromotionalCodes(datosRegistro);

            var plan = new gim_planes();
            PlanesBll plaBLL = new PlanesBll(datosRegistro.cdgimnasio);
            PlanesUsuarioBll plaUsuBll = new PlanesUsuarioBll(datosRegistro.cdgimnasio);
            plan = plaBLL.GetPlanByIdPlan(datosRegistro.idPlan, datosRegistro.cdgimnasio);
            string prerrequisito = "";
            prerrequisito = plan.pla_planprerrequisito == null ? "" : plan.pla_planprerrequisito.ToString();//si en la BD hay prerrequisito sera diferente de null

            if (prerrequisito != "" && prerrequisito != "0")//comprueba que el valor del prerrequisito, en la BD, no esté vacío o sea 0
            {
                DataTable tabla = new DataTable("tblPrerequisito");
                tabla = plaUsuBll.TablaPlanesCliente(datosRegistro.cdgimnasio, datosRegistro.identifiClient, Convert.ToInt32(prerrequisito));//Devuelve los planes que ha ocupado el cliente
                if (tabla.Rows.Count <= 0)//si el top 1 del select del método TablaPlanesCliente, devuelve 0, quiere decir que el cliente no ha ocupado el plan prerrequisito.
                {
                    var planPre = plaBLL.GetPlanByIdPlan(Convert.ToInt32(prerrequisito), datosRegistro.cdgimnasio);//obtiene el nombre del plan prerrequisito
                    throw new Exception("El plan seleccionado : " + plan.pla_descripc + " tiene un plan prerrequisito llamado: " + planPre.pla_descripc + " el cual, el cliente aun no cuenta con ninguna factura de ese plan.");
                }
            }

            // Renewal path: gym, branch and billing resolution are checked, and the client is
            // updated if found or registered if not. Payment is then prepared with
            // getDatosPagoRenovacion.
            if (renueve == true)
            {
                gimnasio = gimnasioBll.GetGymById(datosRegistro.cdgimnasio);
                sucursal = sucursalBll.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);
                string gym = "";
                if (gimnasio != null && sucursal != null)
                {
                    // The gym name, or empty text, is kept for the checkout's risk parameter
                    // USER_DATA2.
                    gym = gimnasio.gim_nombre_gimnasio == null ? "" : gimnasio.gim_nombre_gimnasio;

                    DianBll dianB = new DianBll(datosRegistro.cdgimnasio);
                    gim_dian dian = new gim_dian();
                    // A branch without a web resolution id is looked up as id 0; nothing found
                    // ends the request.
                    int intfkCodigoDian = sucursal.suc_intfkCodigoDianWeb == null ? 0 : Convert.ToInt32(sucursal.suc_intfkCodigoDianWeb);
                    dian = dianB.GetDianByIdDian(intfkCodigoDian, datosRegistro.cdgimnasio);
                    if (dian == null)
                    {
                        throw new Exception("No se encontró resolución de facturación configurada");
                    }
                    // DiasRestantes stays 16 when either date is missing, so the resolution
                    // passes. With both dates set, a start after today or an end before today
                    // throws. For example, an end on the 20th with today the 15th gives 5, and an
                    // end date of today gives 0, which is accepted.
                    int DiasRestantes = 16;
                    if (dian.InitialDate != null && dian.FinalDate != null)
                    {
                        if (dian.InitialDate.Value.Date > DateTime.Now.Date)
                        {
                            throw new Exception("La resolución no se encuentra vigente");
                        }
                        if (dian.FinalDate.Value.Date < DateTime.Now.Date)
                        {
                            throw new Exception("La resolución  se encuentra vencida");
                        }
                        if (dian.FinalDate.Value.Date >= DateTime.Now.Date)
                        {
                            DiasRestantes = Convert.ToInt32((dian.FinalDate.Value.Date - DateTime.Now.Date).TotalDays);
                        }
                    }
                    if (DiasRestantes < 0)
                    {
                        throw new Exception("la resolución se encuentra vencida");
                    }
                    ClientesBll cliBLL = new ClientesBll(datosRegistro.cdgimnasio);
                    gim_clientes cliente = new gim_clientes();
                    // Unlike the other page method, a client that is not found is not skipped; the
                    // else branch registers them.
                    cliente = cliBLL.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                    if (cliente != null)
                    {
                        // A null configuration becomes a new object so the flag checks can run on
                        // its defaults.
                        if (config == null)
                        {
                            config = new tblConfiguracion();
                        }
                        // Each field is copied only when its configuration flag is on. The four
                        // emergency-contact fields all depend on bitNovedadOBG.
                        if (Convert.ToBoolean(config.bitNovedadOBG))
                        {
                                cliente.cli_rh = datosRegistro.RH;
                        }
                        if (Convert.ToBoolean(config.bitNovedadOBG))
                        {
                                cliente.cli_telefono_emergencia = datosRegistro.TelefonoContacto;
                        }
                        if (Convert.ToBoolean(config.bitNovedadOBG))
                        {
                                cliente.cli_nombre_Allamar = datosRegistro.llamarA;
                        }
                        if (Convert.ToBoolean(config.bitNovedadOBG))
                        {
                                cliente.cli_Parentesco = datosRegistro.Parentesco;
                        }  
                        if (Convert.ToBoolean(config.bitEpsOBG))
                        {
                            cliente.cli_intepsc = datosRegistro.idEps;
                        }
                        if (Convert.ToBoolean(config.bitBarrioOBG))
                        {
                            cliente.cli_barrio = datosRegistro.Barrio;
                        }
                        
                        if (Convert.ToBoolean(config.bitPaisOBG))
                        {
                            cliente.cli_intPais = datosRegistro.idPais;
                        }
                        if (Convert.ToBoolean(config.bitRUC))
                        {
                            cliente.RUC = datosRegistro.RUC;
                        }
                        if (Convert.ToBoolean(config.HowKnow))
                        {
                            cliente.cli_cod_como_supo = datosRegistro.howKnow;
                        }
                        if (Convert.ToBoolean(config.FirstTimeGym))
                        {
                            cliente.cli_bitprimeravezgym = datosRegistro.firstTimeGym;
                        }
                        if (Convert.ToBoolean(config.bitCelularOBG))
                        {
                            cliente.cli_celular = datosRegistro.cellPhone;
                        }
                        if (Convert.ToBoolean(config.bitTelefonoOBG))
                        {
                            cliente.cli_telefono = datosRegistro.phone;
                        }
                        if (Convert.ToBoolean(config.bitEmailOBG))
                        {
                            cliente.cli_mail = datosRegistro.mail;
                        }
                        if (Convert.ToBoolean(config.bitEstratoOBG))
                        {
                            cliente.cli_intestrato = datosRegistro.stratum;
                        }
                        if (Convert.ToBoolean(config.bitDireccionOBG))
                        {
                            cliente.cli_direccio = datosRegistro.addres;
                        }
                        
                        // A non-empty base64 photo is stored on the record and saved through
                        // GuardarFotoperfil on a new page instance, since this method is static.
                        if (datosRegistro.foto != "")
                        {
                            cliente.cli_foto = Base64ToImage(datosRegistro.foto);
                            Autoregistro_Shop auto = new Autoregistro_Shop();
                            auto.GuardarFotoperfil(datosRegistro.foto, cliente.cli_identifi, cliente.cdgimnasio);
                        }
                        //save
                        cliBLL.UpdateCliente(cliente);
                    }
                    else
                    {
                        // Registration uses celularDef. On success the success template is sent
                        // and the client is read again by identification; a false result aborts
                        // with the generic error.
                        if (SaveRegisterClient(datosRegistro, celularDef) == true)
                        {
                            enviarPlantillaRegistroExitoso(datosRegistro, gimnasio, sucursal);
                            cliente = new gim_clientes();
                            cliente = cliBLL.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                        }
                        else
                        {
                            throw new Exception("Ocurrió un error al registrar los datos. Por favor comuníquese con el administrador del sistema.");
                        }

                    }

                    PEL_Transaccion transaction = new PEL_Transaccion();
                    // The pending transaction, if any, is kept so it can be marked RECHAZADA once
                    // the new transaction has been saved.
                    transaction = hasTransactionPending(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                    // cobrarInscrip goes into getDatosPagoRenovacion and, when true, also clears
                    // the registration fee amounts below.
                    bool cobrarInscrip = cobrarInscripcion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                    pago = pagoShop.getDatosPagoRenovacion(datosRegistro, cobrarInscrip);

                    // IsNumeric3's verdict on the identification becomes the third argument of
                    // CreateUserForActiveClient.
                    bool aptoPago = fun.IsNumeric3(datosRegistro.identifiClient);
                    CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, aptoPago);

                    if (cobrarInscrip == true)
                    {
                        pago.valueAdi_CI = 0;
                        pago.valueAdi_SI = 0;
                    }

                    // A gym with no gateway record throws "no gateway configured", and a gateway
                    // whose Code is not "04" throws a configuration error.
                    if (paym != null)
                    {
                        if (paym.Code == "04")//datafast
                        {
                            Funciones funcio = new Funciones();
                            // UrlApi of the gym's gateway goes back to the caller as urlDatafast.
                            string UrlDatafast = funcio.getPaymenGatewayCodeByGym(datosRegistro.cdgimnasio).UrlApi;
                            string Urlresp = "";
                            // Urlresp points to the gym's response page. It uses idgym rather than
                            // id and carries reference, debit mode, start date as yyyy-MM-dd,
                            // renewal flag, branch, plan, client and DF=1.
                            Urlresp = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + '/' + gimnasio.gim_PEL_PaginaRespuestaPago + "?idgym=" + pago.cdgimnasio + "&ref=" + pago.reference + "&autoDeb=" + pago.automaticDebit + "&initDate=" + pago.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() + "&SucId=" + pago.idBranch +"&PlanId="+pago.idPlan+"&ClienteId="+pago.idClient + "&DF=1";

                            Solnotra.NorriVo.AppCode.PaymentGateway_.DataFast.Datafast datafast = new Solnotra.NorriVo.AppCode.PaymentGateway_.DataFast.Datafast(datosRegistro.cdgimnasio);
                            DatafastC infoCheckout = new DatafastC();
                            // The given name is the whole first-name text, the middle name is its
                            // second word, and the surname is the first word of the last name. For
                            // example, "A B" with "C D" gives given "A B", middle "B", surname
                            // "C"; a one-word first name gives an empty middle name.
                            string[] name = datosRegistro.nameClient.Split(' ');
                            string first_name = name[0];
                            string second_name = name.Length > 1 ? name[1] : "";

                            string[] lastname = datosRegistro.lastName.Split(' ');
                            string family_name = lastname[0];
                            string idcliente = pago.idClient;

                            // The document id is left-padded with zeros to 10 characters, so
                            // "12345" becomes "0000012345". Longer ids stay as they are, and
                            // customer_merchantCustomerId keeps the unpadded value.
                            if (idcliente != null && idcliente != "")
                            {
                                if (idcliente.Length < 10)
                                {
                                    while (idcliente.Length < 10)
                                    {
                                        idcliente = "0" + idcliente;
                                    }
                                }
                            }
                            // Shipping and billing country are always "EC".
                            string country = "";
                            country = "EC";

                            infoCheckout.customer_givenName = datosRegistro.nameClient;
                            infoCheckout.customer_middleName = second_name;
                            infoCheckout.customer_surname = family_name;
                            infoCheckout.customer_ip = pago.ipAdress;
                            infoCheckout.customer_merchantCustomerId = pago.idClient;
                            infoCheckout.merchantTransactionId = pago.reference;
                            infoCheckout.customer_email = datosRegistro.mail;
                            infoCheckout.customer_identificationDocType = "IDCARD";
                            infoCheckout.customer_identificationDocId = idcliente;
                            infoCheckout.cart_items_name = pago.namePLan != "" && pago.namePLan != null ? pago.namePLan : "Plan";
                            infoCheckout.cart_items_description = pago.description != "" && pago.description != null ? pago.description : "No hay";
                            // The price is the total as Convert.ToString writes it, so its decimal
                            // separator follows the current culture.
                            infoCheckout.cart_items_price = Convert.ToString(pago.totalValue);
                            infoCheckout.cart_items_quantity = "1";
                            infoCheckout.customer_phone = datosRegistro.cellPhone;
                            infoCheckout.shipping_street1 = datosRegistro.addres;
                            infoCheckout.billing_street1 = datosRegistro.addres;
                            infoCheckout.shipping_country = country;
                            infoCheckout.billing_country = country;
                            // testMode and the three tax-base parameters are fixed; all tax bases
                            // are sent as "0".
                            infoCheckout.testMode = "EXTERNAL";
                            infoCheckout.customParameters_SHOPPER_VAL_BASE0 = "0";
                            infoCheckout.customParameters_SHOPPER_VAL_BASEIMP = "0";
                            infoCheckout.customParameters_SHOPPER_VAL_IVA = "0";
                            // At this point merchant data is required for every payment method,
                            // including method 3.
                            if (datacommerce == null)
                            {
                                throw new Exception("No existen datos de comercio para este método de pago");
                            }
                            // Merchant identifier and transactional key come from the commerce
                            // record, while ECI, PSERV and VERSIONDF are constants.
                            infoCheckout.customParameters_SHOPPER_MID = datacommerce.identifier;
                            infoCheckout.customParameters_SHOPPER_TID = datacommerce.transactionalKey;
                            infoCheckout.customParameters_SHOPPER_ECI = "0103910";
                            infoCheckout.customParameters_SHOPPER_PSERV = "17913101";
                            infoCheckout.customParameters_SHOPPER_VERSIONDF = "2";
                            infoCheckout.risk_parameters_USER_DATA2 = gym;//nombre de la empresa
                            string url_checkout = "";
                            string url_Standalone_debito = "";
                            DatosPagoEnvio data = new DatosPagoEnvio();
                            // A zero total still follows automaticDebit. Mode 1 returns data with
                            // an empty CheckoutID once
                            // saveTransactionDataFast_CODIGOSPROMOCIONALES succeeds; if that save
                            // returns false, control falls to the mode-2 test and ends in the "no
                            // other payment method" exception.
                            if (pago.totalValue == 0)
                            {
                                if (pago.automaticDebit == 1)
                                {
                                    data.CheckoutID = "";
                                    data.datosregistro = datosRegistro;
                                    data.url = Urlresp;
                                    data.urlDatafast = UrlDatafast;
                                    data.TotalValue = Convert.ToString(pago.totalValue);
                                    data.automaticDebit = Convert.ToString(pago.automaticDebit);

                                    if (saveTransactionDataFast_CODIGOSPROMOCIONALES(pago))
                                    {
                                        data.Referencia_tran = pago.reference;
                                        if (transaction != null)
                                        {
                                            PEL_TransaccionesBll pelT = new PEL_TransaccionesBll();
                                            // The earlier pending transaction is marked RECHAZADA
                                            // only after the new one has been saved.
                                            transaction.tran_strEstado = "RECHAZADA";
                                            pelT.updateTransaction(transaction);
                                        }

                                        return data;
                                    }
                                }

                                if (pago.automaticDebit == 2)
                                {
                                    // StandAlone's result becomes CheckoutID only when it is
                                    // non-empty. An empty result leaves data without its URLs and
                                    // ids, but the subscription is still saved and returned.
                                    url_Standalone_debito = datafast.StandAlone(pago, renueve, infoCheckout, datacommerce);

                                    if (url_Standalone_debito != null && url_Standalone_debito != "")
                                    {
                                        data.CheckoutID = url_Standalone_debito;
                                        data.datosregistro = datosRegistro;
                                        data.url = Urlresp;
                                        data.urlDatafast = UrlDatafast;
                                        data.TotalValue = Convert.ToString(pago.totalValue);
                                        data.automaticDebit = Convert.ToString(pago.automaticDebit);
                                    }

                                    // A failed subscription save throws even if StandAlone
                                    // returned a value.
                                    if (saveTransactionSubscriptionDatafast(pago) == true)
                                    {
                                        data.Referencia_tran = pago.reference;
                                        if (transaction != null)
                                        {
                                            PEL_TransaccionesBll pelT = new PEL_TransaccionesBll();
                                            transaction.tran_strEstado = "RECHAZADA";
                                            pelT.updateTransaction(transaction);
                                        }

                                        return data;
                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo registrar la transacción de subscripción");
                                    }
                                }
                                else
                                {
                                    throw new Exception("No hay otro medio de pago con Datafast que no sea unico o recurrente");
                                }
                            }

                            // Non-zero total, mode 1: datafast.CheckoutID must return a value, and
                            // then saveTransactionDataFast must succeed, or an exception is
                            // thrown.
                            if (pago.automaticDebit == 1)
                            {
                               url_checkout = datafast.CheckoutID(pago, renueve, infoCheckout, datacommerce);

                                if (url_checkout != null && url_checkout != "")
                                {
                                    data.CheckoutID = url_checkout;
                                    data.datosregistro = datosRegistro;
                                    data.url = Urlresp;
                                    data.urlDatafast = UrlDatafast;
                                    data.TotalValue = Convert.ToString(pago.totalValue);
                                    data.automaticDebit = Convert.ToString(pago.automaticDebit);
                                }
                                else
                                {
                                    throw new Exception("No se pudo obtener el checkout de la pasarela Datafast");
                                }

                                if (saveTransactionDataFast(pago))
                                {
                                    data.Referencia_tran = pago.reference;
                                    if (transaction != null)
                                    {
                                        PEL_TransaccionesBll pelT = new PEL_TransaccionesBll();
                                        transaction.tran_strEstado = "RECHAZADA";
                                        pelT.updateTransaction(transaction);
                                    }

                                    return data;
                                }
                                else
                                {
                                    throw new Exception("No se pudo registrar la transacción");
                                }
                            }
                            // Non-zero total, mode 2: same as the zero-total subscription case; an
                            // empty StandAlone result is not an error by itself.
                            if (pago.automaticDebit == 2)
                            {
                                url_Standalone_debito = datafast.StandAlone(pago, renueve, infoCheckout, datacommerce);

                                if (url_Standalone_debito != null && url_Standalone_debito != "")
                                {
                                    data.CheckoutID = url_Standalone_debito;
                                    data.datosregistro = datosRegistro;
                                    data.url = Urlresp;
                                    data.urlDatafast = UrlDatafast;
                                    data.TotalValue = Convert.ToString(pago.totalValue);
                                    data.automaticDebit = Convert.ToString(pago.automaticDebit);
                                }

                                if (saveTransactionSubscriptionDatafast(pago) == true)
                                {
                                    data.Referencia_tran = pago.reference;
                                    if (transaction != null)
                                    {
                                        PEL_TransaccionesBll pelT = new PEL_TransaccionesBll();
                                        transaction.tran_strEstado = "RECHAZADA";
                                        pelT.updateTransaction(transaction);
                                    }

                                    return data;
                                }
                                else
                                {
                                    throw new Exception("No se pudo registrar la transacción de subscripción");
                                }
                            }
                            else
                            {
                                // Any automaticDebit other than 1 or 2 is refused for this
                                // gateway.
                                throw new Exception("No hay otro medio de pago con Datafast que no sea unico o recurrente");
                            }
                        }
                        else
                        {
                            throw new Exception("Error en la configuración de la pasarela Datafast");
                        }
                    }
                    else
                    {
                        throw new Exception("No se encontro pasarela configurada");
                    }
                }
                else
                {
                    throw new Exception("No se encontro Empresa o Sede configurada");
                }
            }
            else
            {
                // New-registration path: the client is always validated and registered, then
                // priced with getDatosPago. The resolution checks and checkout building match the
                // renewal path.
                gimnasio = gimnasioBll.GetGymById(datosRegistro.cdgimnasio);
                sucursal = sucursalBll.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);
                string gym = "";
                if (gimnasio != null && sucursal != null)
                {
                    gym = gimnasio.gim_nombre_gimnasio == null ? "" : gimnasio.gim_nombre_gimnasio;
                    DianBll dianB = new DianBll(datosRegistro.cdgimnasio);
                    gim_dian dian = new gim_dian();
                    int intfkCodigoDian = sucursal.suc_intfkCodigoDianWeb == null ? 0 : Convert.ToInt32(sucursal.suc_intfkCodigoDianWeb);
                    dian = dianB.GetDianByIdDian(intfkCodigoDian, datosRegistro.cdgimnasio);
                    if (dian == null)
                    {
                        throw new Exception("No se encontró resolución de facturación configurada");
                    }
                    // Same date rule as the renewal path: 16 when a date is missing, and a start
                    // after today or an end before today throws.
                    int DiasRestantes = 16;
                    if (dian.InitialDate != null && dian.FinalDate != null)
                    {
                        if (dian.InitialDate.Value.Date > DateTime.Now.Date)
                        {
                            throw new Exception("La resolución no se encuentra vigente");
                        }
                        if (dian.FinalDate.Value.Date < DateTime.Now.Date)
                        {
                            throw new Exception("La resolución  se encuentra vencida");
                        }
                        if (dian.FinalDate.Value.Date >= DateTime.Now.Date)
                        {
                            DiasRestantes = Convert.ToInt32((dian.FinalDate.Value.Date - DateTime.Now.Date).TotalDays);
                        }
                    }
                    if (DiasRestantes < 0)
                    {
                        throw new Exception("la resolución se encuentra vencida");
                    }
                    // Registration needs a non-zero gym id. ValidateDataRegister runs before
                    // SaveRegisterClient, and the success template is sent only after a successful
                    // save.
                    if (datosRegistro != null && datosRegistro.cdgimnasio != 0)
                    {
                        int cdGimnasio = datosRegistro.cdgimnasio;
                        ValidateDataRegister(datosRegistro, cdGimnasio, celularDef);
                        if (SaveRegisterClient(datosRegistro, celularDef))
                        {
                            enviarPlantillaRegistroExitoso(datosRegistro, gimnasio, sucursal);
                        }
                        else
                        {
                            throw new Exception("Ocurrió un error al registrar los datos. Por favor comuníquese con el administrador del sistema.");
                        }

                    }
                    else
                    {
                        throw new Exception("No hay datos de registro o no hay un gimnasio configurado correctamente");
                    }

                    PEL_Transaccion transaction = new PEL_Transaccion();
                    // The pending transaction is kept so it can be marked RECHAZADA after the new
                    // transaction is saved.
                    transaction = hasTransactionPending(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                    
                    // getDatosPago takes no fee flag, so cobrarInscrip here only clears the
                    // registration fee amounts after pricing.
                    bool cobrarInscrip = cobrarInscripcion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                    pago = pagoShop.getDatosPago(datosRegistro);

                    bool aptoPago = fun.IsNumeric3(datosRegistro.identifiClient);
                    CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, aptoPago);

                    if (cobrarInscrip == true)
                    {
                        pago.valueAdi_CI = 0;
                        pago.valueAdi_SI = 0;
                    }

                    if(paym != null)
                    {
                            if (paym.Code == "04")//datafast
                            {
                                Funciones funcio = new Funciones();
                                string UrlDatafast = funcio.getPaymenGatewayCodeByGym(datosRegistro.cdgimnasio).UrlApi;
                                string Urlresp = "";
                                // Same response URL as the renewal path: idgym, reference, debit
                                // mode, start date, renewal flag, branch, plan, client and DF=1.
                                Urlresp = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + '/' + gimnasio.gim_PEL_PaginaRespuestaPago + "?idgym=" + pago.cdgimnasio + "&ref=" + pago.reference + "&autoDeb=" + pago.automaticDebit + "&initDate=" + pago.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() + "&SucId=" + pago.idBranch + "&PlanId=" + pago.idPlan + "&ClienteId=" + pago.idClient + "&DF=1";

                                Solnotra.NorriVo.AppCode.PaymentGateway_.DataFast.Datafast datafast = new Solnotra.NorriVo.AppCode.PaymentGateway_.DataFast.Datafast(datosRegistro.cdgimnasio);
                                DatafastC infoCheckout = new DatafastC();

                                // Name split as in renewal: the whole first-name text is the given
                                // name, its second word the middle name, and the first word of the
                                // last name the surname.
                                string[] name = datosRegistro.nameClient.Split(' ');
                                string first_name = name[0];
                                string second_name = name.Length > 1?  name[1] : "";

                                string[] lastname = datosRegistro.lastName.Split(' ');
                                string family_name = lastname[0];
                                string idcliente = pago.idClient;

                                // Zero-padding to 10 characters applies only to the document id,
                                // not to the merchant customer id.
                                if(idcliente != null && idcliente!="")
                                {
                                    if(idcliente.Length < 10)
                                    {
                                        while(idcliente.Length < 10)
                                        {
                                            idcliente = "0" + idcliente;
                                        }
                                    }
                                }
                                string country = "";
                                country = "EC";

                                infoCheckout.customer_givenName = datosRegistro.nameClient;
                                infoCheckout.customer_middleName = second_name;
                                infoCheckout.customer_surname = family_name;
                                infoCheckout.customer_ip = pago.ipAdress;
                                infoCheckout.customer_merchantCustomerId = pago.idClient;
                                infoCheckout.merchantTransactionId = pago.reference;
                                infoCheckout.customer_email = datosRegistro.mail;
                                infoCheckout.customer_identificationDocType = "IDCARD";
                                infoCheckout.customer_identificationDocId = idcliente;
                                infoCheckout.cart_items_name = pago.namePLan != "" && pago.namePLan != null? pago.namePLan : "Plan";
                                infoCheckout.cart_items_description = pago.description != "" && pago.description != null? pago.description:"No hay";
                                infoCheckout.cart_items_price = Convert.ToString(pago.totalValue);
                                infoCheckout.cart_items_quantity = "1";
                                infoCheckout.customer_phone = datosRegistro.cellPhone;
                                infoCheckout.shipping_street1 = datosRegistro.addres;
                                infoCheckout.billing_street1 = datosRegistro.addres;
                                infoCheckout.shipping_country = country;
                                infoCheckout.billing_country = country;
                                infoCheckout.testMode = "EXTERNAL";
                                infoCheckout.customParameters_SHOPPER_VAL_BASE0 = "0";
                                infoCheckout.customParameters_SHOPPER_VAL_BASEIMP = "0";
                                infoCheckout.customParameters_SHOPPER_VAL_IVA = "0";
                                // Merchant data is required here for every payment method,
                                // including method 3.
                                if (datacommerce == null)
                                {
                                    throw new Exception("No existen datos de comercio para este método de pago");
                                }
                                infoCheckout.customParameters_SHOPPER_MID =   datacommerce.identifier;
                                infoCheckout.customParameters_SHOPPER_TID =  datacommerce.transactionalKey;
                                infoCheckout.customParameters_SHOPPER_ECI = "0103910";
                                infoCheckout.customParameters_SHOPPER_PSERV = "17913101";
                                infoCheckout.customParameters_SHOPPER_VERSIONDF = "2";
                                infoCheckout.risk_parameters_USER_DATA2 = gym;//nombre de la empresa
                                string url_checkout = "";
                                string url_Standalone_debito = "";
                                DatosPagoEnvio data = new DatosPagoEnvio();
                               // In this path a zero total with mode 1 saves through
                               // saveTransactionDataFast, not the promo-code save used on renewal.
                               // If that save returns false, control again falls to the mode-2
                               // test and its exception.
                               if(pago.totalValue == 0)
                                  {
                                        if (pago.automaticDebit == 1)
                                        {
                                        data.CheckoutID = "";
                                        data.datosregistro = datosRegistro;
                                        data.url = Urlresp;
                                        data.urlDatafast = UrlDatafast;
                                        data.TotalValue = Convert.ToString(pago.totalValue);
                                        data.automaticDebit = Convert.ToString(pago.automaticDebit);
                                            
                                            if (saveTransactionDataFast(pago))
                                            {
                                                data.Referencia_tran = pago.reference;
                                                if (transaction != null)
                                                {
                                                    PEL_TransaccionesBll pelT = new PEL_TransaccionesBll();
                                                    transaction.tran_strEstado = "RECHAZADA";
                                                    pelT.updateTransaction(transaction);
                                                }

                                                return data;
                                            }
                                         
                                        }

                                        if (pago.automaticDebit == 2)
                                        {
                                            // The subscription is saved whether or not StandAlone
                                            // returned a value; only a failed save throws.
                                            url_Standalone_debito = datafast.StandAlone(pago, renueve, infoCheckout, datacommerce);

                                            if (url_Standalone_debito != null && url_Standalone_debito != "")
                                            {
                                                data.CheckoutID = url_Standalone_debito;
                                                data.datosregistro = datosRegistro;
                                                data.url = Urlresp;
                                                data.urlDatafast = UrlDatafast;
                                                data.TotalValue = Convert.ToString(pago.totalValue);
                                                data.automaticDebit = Convert.ToString(pago.automaticDebit);
                                            }

                                            if (saveTransactionSubscriptionDatafast(pago) == true)
                                            {
                                                data.Referencia_tran = pago.reference;
                                                if (transaction != null)
                                                {
                                                    PEL_TransaccionesBll pelT = new PEL_TransaccionesBll();
                                                    transaction.tran_strEstado = "RECHAZADA";
                                                    pelT.updateTransaction(transaction);
                                                }

                                                return data;
                                            }
                                            else
                                            {
                                                throw new Exception("No se pudo registrar la transacción de subscripción");
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("No hay otro medio de pago con Datafast que no sea unico o recurrente");
                                        }
                                  }

                                // Non-zero total, mode 1: a checkout id from datafast.CheckoutID
                                // is required, then saveTransactionDataFast must succeed.
                                if(pago.automaticDebit == 1)
                                {
                                    url_checkout = datafast.CheckoutID(pago, renueve, infoCheckout, datacommerce);

                                    if (url_checkout != null && url_checkout != "")
                                    {
                                        data.CheckoutID = url_checkout;
                                        data.datosregistro = datosRegistro;
                                        data.url = Urlresp;
                                        data.urlDatafast = UrlDatafast;
                                        data.TotalValue = Convert.ToString(pago.totalValue);
                                        data.automaticDebit = Convert.ToString(pago.automaticDebit);
                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo obtener el checkout de la pasarela Datafast");
                                    }

                                    if (saveTransactionDataFast(pago))
                                    {
                                        data.Referencia_tran = pago.reference;
                                        if (transaction != null)
                                        {
                                            PEL_TransaccionesBll pelT = new PEL_TransaccionesBll();
                                            transaction.tran_strEstado = "RECHAZADA";
                                            pelT.updateTransaction(transaction);
                                        }

                                        return data;
                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo registrar la transacción");
                                    }
                                }
                                // Non-zero total, mode 2: the standalone subscription is requested
                                // and saved, then any earlier pending transaction is marked
                                // RECHAZADA.
                                if (pago.automaticDebit == 2)
                                {
                                    url_Standalone_debito = datafast.StandAlone(pago, renueve, infoCheckout, datacommerce);

                                    if (url_Standalone_debito != null && url_Standalone_debito != "")
                                    {
                                        data.CheckoutID = url_Standalone_debito;
                                        data.datosregistro = datosRegistro;
                                        data.url = Urlresp;
                                        data.urlDatafast = UrlDatafast;
                                        data.TotalValue = Convert.ToString(pago.totalValue);
                                        data.automaticDebit = Convert.ToString(pago.automaticDebit);
                                    }

                                    if (saveTransactionSubscriptionDatafast(pago) == true)
                                    {
                                        data.Referencia_tran = pago.reference;
                                        if (transaction != null)
                                        {
                                            PEL_TransaccionesBll pelT = new PEL_TransaccionesBll();
                                            transaction.tran_strEstado = "RECHAZADA";
                                            pelT.updateTransaction(transaction);
                                        }

                                        return data;
                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo registrar la transacción de subscripción");
                                    }
                                }
                                else
                                {
                                    // Any automaticDebit other than 1 or 2 is refused for this
                                    // gateway.
                                    throw new Exception("No hay otro medio de pago con Datafast que no sea unico o recurrente");
                                }
                                

                            }
                            else
                            {
                                throw new Exception("Error en la configuración de la pasarela Datafast");
                            }
                    }
                    else
                    {
                        throw new Exception("No se encontro pasarela configurada");
                    }

                }
                else
                {
                    // Missing gym or branch records end the new-registration path before any
                    // registration.
                    throw new Exception("No se encontro Empresa o Sede configurada");
                }
               
            }

          
        }
        
       
    }
}
