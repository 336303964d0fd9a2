/*
 * Takes a self-registration or renewal request for a gym plan, validates it, stores or refreshes
 * the client, records a payment transaction and returns what the browser needs to go on with
 * Openpay. The single page method first loads the commerce data, the gym's gateway configuration
 * and the general configuration, then applies the shared checks: commerce data, the default
 * commercial adviser, the debit account, promotional codes and the prerequisite plan. The renueve
 * flag then picks a renewal branch or a new-user branch. Both branches check the branch's billing
 * resolution dates, persist the client, build payment data and then branch on the total and on
 * automaticDebit. Each outcome either returns a filled DatosOpenpay or throws, and an older
 * pending transaction is marked rejected only after the new one has been saved.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Openpay;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.AppCode.Pagos;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {


        /// <summary>
        /// Exposed as an ASP.NET page method, so it is static and is called from client script with
        /// the registration data serialized as JSON. It cannot reach page controls and reads the
        /// request only through HttpContext.Current. When renueve is true the renewal path runs;
        /// when false the new-user path runs. Which members of the returned DatosOpenpay are filled
        /// depends on the route: a redirect URL for single payments, a copy of the subscription
        /// data for recurring payments, or rpta for automatic debit. Every failure leaves the
        /// method as an exception.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static DatosOpenpay RealizarPagoOpenpay(eDatosRegistro datosRegistro, bool renueve)
        {
            // Commerce data is looked up by gym, branch and payment method together, so one gym
            // can hold different data for each branch and method. The method code arrives as
            // metodoPago and is converted to an int both for this lookup and for the check below.
            DataCommerceBll bllDataCommerce = new DataCommerceBll(datosRegistro.cdgimnasio);
            eDataCommerce dataCommerce = new eDataCommerce();
            dataCommerce = bllDataCommerce.getByGymBranchPaymentMethod(datosRegistro.cdgimnasio, datosRegistro.idBranch, Convert.ToInt32(datosRegistro.metodoPago));
      
            // The gateway configuration for the whole gym is read once here and reused later. Its
            // Code decides whether the Openpay path runs at all, and Code together with
            // PaymentGatewayID sets the recurrence sandbox flag.
            PaymentGatewayBll bllPaymentGateway = new PaymentGatewayBll(datosRegistro.cdgimnasio);
            PaymentGateway paymentGateway = new PaymentGateway();
            // Se trae la configuracíon de la pasarela del gimnasio.
            paymentGateway = bllPaymentGateway.getPaymenGatewayByGym(datosRegistro.cdgimnasio);

            #region Validaciones

            #region Datos de Comercio
            //Valida que existan datos de comercio
            if (dataCommerce == null && Convert.ToInt32(datosRegistro.metodoPago) != 3)
            {
                // Reached only when the lookup returned null and the method is not 3. Method 3 may
                // therefore go on with dataCommerce null, and that null is later passed as it is
                // into the recurring result and into the Openpay redirect call. Any other method
                // without a row, for example 1 or 2, stops here before anything is written.
                throw new Exception("No existen datos de comercio para este método de pago");
            }
            #endregion

            #region Validar codigos promocionales
            // One Funciones instance serves continueTransaction and IsNumeric3. It is replaced by
            // a fresh instance inside the Openpay branches before the gateway lookup there.
            // continueTransaction runs before every other check, with the client identification
            // and the gym.
            Funciones fn = new Funciones();
            fn.continueTransaction(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

            // This flag drives no decision inside this method. It is handed on unchanged to
            // ValidateDataRegister and SaveRegisterClient, so client registration in both branches
            // sees the same value.
            bool _transitionCard = getDataCommerce(datosRegistro.idBranch, datosRegistro.cdgimnasio);
        

            // The gym, branch, payment and configuration helpers are created before the split
            // because both branches use them. Gim and Suc are filled only inside the branch that
            // renueve selects, and datosPago stays unassigned until one branch builds it.
            GimnasioBll gimBll = new GimnasioBll(datosRegistro.cdgimnasio);
            gim_gimnasio Gim = new gim_gimnasio();

            SucursalesBll sucBll = new SucursalesBll();
            gim_sucursales Suc = new gim_sucursales();
            PagoRegistroShop pagoRegistroShop = new PagoRegistroShop();
            DatosPago datosPago;

            ConfiguracionBll configuracionBll = new ConfiguracionBll(datosRegistro.cdgimnasio);
            tblConfiguracion Conf = new tblConfiguracion();
            // Conf may come back null. In that case the adviser default below leaves
            // commercialAdviser as it was sent.
            Conf = configuracionBll.GetConfiguration(datosRegistro.cdgimnasio);

            ///Valida parametro del asesor comercial
            if (!(string.IsNullOrEmpty(datosRegistro.commercialAdviser)) &&
                !(datosRegistro.commercialAdviser == "null") &&
                !(datosRegistro.commercialAdviser == null) && !(datosRegistro.commercialAdviser == "0"))
            {

            }
            else
            {
                // Reached when the adviser is empty, null, the text "null" or "0"; any other value
                // is kept as sent. With configuration present, the adviser becomes the gym's
                // default self-registration adviser, or the fixed code 999999 when that default is
                // null or empty. Example: commercialAdviser "0" with an empty default ends as
                // "999999". Everything after this point sees the rewritten value inside
                // datosRegistro.
                if (Conf != null)
                {
                    if (Conf.ComercialPorDefectoAutoregistro != null && Conf.ComercialPorDefectoAutoregistro != "")
                    {
                        datosRegistro.commercialAdviser = Conf.ComercialPorDefectoAutoregistro;
                    }
                    else
                    {
                        datosRegistro.commercialAdviser = "999999";

                    }
                }
            }


            ///No permite pagar con tarjeta de crédito
            if (!(datosRegistro.debitAccount))
            {
                // Called only when the request is not marked as a debit account. Nothing it
                // returns is read here, so it can stop the flow only by throwing.
                validateDebitAccount(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            }

            // Runs after commercialAdviser may have been rewritten above, so it receives the
            // updated registration object. As with the debit check, only an exception from it can
            // stop the request.
            validatePromotionalCodes(datosRegistro);
            #endregion

            #region Validar plan premium


            #region Validar Plan prerrequisito de solo debe pagar inscripción
            // The plan being bought is loaded by idPlan. Its prerequisite field drives the check
            // below, and its description goes into the error message.
            gim_planes Plan_A_Inscribir = new gim_planes();
            PlanesBll planBll = new PlanesBll(datosRegistro.cdgimnasio);
            PlanesUsuarioBll planUsuBll = new PlanesUsuarioBll(datosRegistro.cdgimnasio);

            Plan_A_Inscribir = planBll.GetPlanByIdPlan(datosRegistro.idPlan, datosRegistro.cdgimnasio);

            // The prerequisite is turned into a string so that the no-prerequisite cases collapse.
            // Null becomes empty, and both empty and "0" mean the plan has no prerequisite, so the
            // check is skipped.
            string strCodigoPlanPrerrequisito = "";

            if (Plan_A_Inscribir.pla_planprerrequisito == null)
            {
                strCodigoPlanPrerrequisito = "";
            }
            else
            {
                strCodigoPlanPrerrequisito = Plan_A_Inscribir.pla_planprerrequisito.ToString();
            }



            if (strCodigoPlanPrerrequisito != "" && strCodigoPlanPrerrequisito != "0")
            {
                DataTable tblPrerequisito = new DataTable("tblPrerequisito");

                // Returns the client's rows for the prerequisite plan, and the prerequisite counts
                // as met when at least one row exists. Example: plan 7 with prerequisite 3, and a
                // client with no rows for plan 3, gives an empty table and the request fails.
                tblPrerequisito = planUsuBll.TablaPlanesCliente(datosRegistro.cdgimnasio, datosRegistro.identifiClient, Convert.ToInt32(strCodigoPlanPrerrequisito));


                if (tblPrerequisito.Rows.Count <= 0)
                {
                    // The prerequisite plan is loaded only to put its description into the
                    // message. The exception stops the request before the client or any
                    // transaction is touched.
                    gim_planes PlanPrerrequisito = new gim_planes();
                    PlanPrerrequisito = planBll.GetPlanByIdPlan(Convert.ToInt32(strCodigoPlanPrerrequisito), datosRegistro.cdgimnasio);
                    throw new Exception("El plan seleccionado : " + Plan_A_Inscribir.pla_descripc + " tiene un plan prerrequisito llamado: " + PlanPrerrequisito.pla_descripc + " el cual, el cliente aun no cuenta con ninguna factura de ese plan.");
                }
            }


            #endregion

            #endregion

            #endregion

            #region Transacción


            // Both branches below follow the same order: load the gym and branch, check the
            // billing resolution, persist the client, read the pending transaction, build
            // datosPago, then route on the gateway code, the total and automaticDebit. The renewal
            // branch differs in three ways: it updates an existing client, it builds payment data
            // with getDatosPagoRenovacion, and it skips ValidateDataRegister.
            if (renueve)
            {
                #region Renovación
                // The gym and branch are looked up after the split, and both must exist, or the
                // branch ends in the error at its bottom. Gim later supplies the answer page name
                // used in every URL built below.
                Gim = gimBll.GetGymById(datosRegistro.cdgimnasio);
                Suc = sucBll.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                if (Gim != null && Suc != null)
                {
                    string _gimName = Gim.gim_nombre_gimnasio == null ? "" : Gim.gim_nombre_gimnasio;

                    #region "FACTURACIÓN ELECTRÓNICA"
                    //Cosulta la resolución de sede
                    DianBll dianBll = new DianBll(datosRegistro.cdgimnasio);
                    gim_dian sedeDian = new gim_dian();
                    // The branch's resolution id is nullable. A null id is turned into 0 and still
                    // looked up, so such a branch fails below only if no resolution is stored
                    // under 0.
                    int sede = !(Suc.suc_intfkCodigoDianWeb == null) ? Convert.ToInt32(Suc.suc_intfkCodigoDianWeb) : 0;
                    sedeDian = dianBll.GetDianByIdDian(sede, datosRegistro.cdgimnasio);

                    if (sedeDian == null)
                    {
                        throw new Exception("No se encontró resolución de facturación configurada");
                    }
                    // facturaTX starts at 16 and keeps that value when either resolution date is
                    // null. A resolution without dates therefore passes the check below.
                    int facturaTX = 16;
                    if (sedeDian.InitialDate != null && sedeDian.FinalDate != null)
                    {
                        // Comparisons use .Date on both sides, so the time of day is ignored. A
                        // resolution that starts tomorrow fails, while one that starts today
                        // passes.
                        if (sedeDian.InitialDate.Value.Date > DateTime.Now.Date)
                        {
                            throw new Exception("La resolución no se encuentra vigente");
                        }
                        if (sedeDian.FinalDate.Value.Date < DateTime.Now.Date)
                        {
                            throw new Exception("La resolución  se encuentra vencida");
                        }
                        if (sedeDian.FinalDate.Value.Date >= DateTime.Now.Date)
                        {
                            // The whole days left in the resolution. Example: an end date ten days
                            // after today gives 10, and an end date equal to today gives 0, which
                            // is still accepted.
                            facturaTX = Convert.ToInt32((sedeDian.FinalDate.Value.Date - DateTime.Now.Date).TotalDays);
                        }
                    }
                    // Final guard on the computed day count. Only a negative value throws, so 0 on
                    // the last valid day goes through.
                    if (facturaTX < 0)
                    {
                        throw new Exception("la resolución se encuentra vencida");
                    }
                    #endregion
                    #region Guardar los datos del  Cliente
                    //valida si el cliente que esta renovando se le actualizan los datos
                    ClientesBll clientBll = new ClientesBll(datosRegistro.cdgimnasio);
                    gim_clientes client = new gim_clientes();
                    // The renewing client is looked up by identification within the gym. An
                    // existing record is refreshed field by field. A missing one is registered as
                    // new, so a renewal can still go ahead for someone this gym does not know.
                    client = clientBll.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                    if (client != null)
                    {
                        // Each field is overwritten only when its configuration flag converts to
                        // true. A null flag converts to false and leaves the stored value
                        // untouched. RH, TelefonoContacto, llamarA and Parentesco are all gated by
                        // the same bitNovedadOBG flag, so they change together or not at all.
                        if (Convert.ToBoolean(Conf.bitNovedadOBG))
                        {
                            client.cli_rh = datosRegistro.RH;
                        }

                        if (Convert.ToBoolean(Conf.bitNovedadOBG))
                        {
                            client.cli_telefono_emergencia = datosRegistro.TelefonoContacto;
                        }

                        if (Convert.ToBoolean(Conf.bitNovedadOBG))
                        {
                            client.cli_nombre_Allamar = datosRegistro.llamarA;
                        }


                        if (Convert.ToBoolean(Conf.bitNovedadOBG))
                        {
                            client.cli_Parentesco = datosRegistro.Parentesco;
                        }


                        // Each remaining field has its own flag. Values are copied straight from
                        // the request without any emptiness check, so an enabled flag with an
                        // empty request value overwrites the stored value with that empty value.
                        if (Convert.ToBoolean(Conf.bitEpsOBG))
                        {
                            client.cli_intepsc = datosRegistro.idEps;
                        }

                        if (Convert.ToBoolean(Conf.bitBarrioOBG))
                        {
                            client.cli_barrio = datosRegistro.Barrio;
                        }

                        if (Convert.ToBoolean(Conf.bitPaisOBG))
                        {
                            client.cli_intPais = datosRegistro.idPais;
                        }
                        if (Convert.ToBoolean(Conf.bitRUC))
                        {
                            client.RUC = datosRegistro.RUC;
                        }

                        if (Convert.ToBoolean(Conf.HowKnow))
                        {
                            client.cli_cod_como_supo = datosRegistro.howKnow;
                        }

                        if (Convert.ToBoolean(Conf.FirstTimeGym))
                        {
                            client.cli_bitprimeravezgym = datosRegistro.firstTimeGym;
                        }

                        if (Convert.ToBoolean(Conf.bitCelularOBG))
                        {
                            client.cli_celular = datosRegistro.cellPhone;
                        }

                        if (Convert.ToBoolean(Conf.bitTelefonoOBG))
                        {
                            client.cli_telefono = datosRegistro.phone;
                        }

                        if (Convert.ToBoolean(Conf.bitEmailOBG))
                        {
                            client.cli_mail = datosRegistro.mail;
                        }

                        if (Convert.ToBoolean(Conf.bitEstratoOBG))
                        {
                            client.cli_intestrato = datosRegistro.stratum;
                        }
                        if (Convert.ToBoolean(Conf.bitDireccionOBG))
                        {
                            client.cli_direccio = datosRegistro.addres;
                        }


                        #region  Actualiza foto datos cliente
                        // Only a non-empty photo replaces the stored one. The photo is used twice:
                        // converted by Base64ToImage into cli_foto, and passed in its original
                        // form to GuardarFotoperfil. This method is static, so a new page instance
                        // is created to call that instance method.
                        if (datosRegistro.foto != "")
                        {
                            client.cli_foto = Base64ToImage(datosRegistro.foto);
                            Autoregistro_Shop autoregistro_Shop = new Autoregistro_Shop();
                            autoregistro_Shop.GuardarFotoperfil(datosRegistro.foto, client.cli_identifi, client.cdgimnasio);

                        }
                        #endregion


                        // All flagged fields and the photo are written in a single update, after
                        // every flag has been applied.
                        clientBll.UpdateCliente(client);
                    }
                    else
                    {
                        // Unknown client on renewal: the record is created with the same routine
                        // the new-user branch uses, the success template is sent, and the client
                        // is read again from storage. A false result stops the request before any
                        // payment data is built.
                        if (SaveRegisterClient(datosRegistro, _transitionCard))
                        {
                            enviarPlantillaRegistroExitoso(datosRegistro, Gim, Suc);
                            client = new gim_clientes();
                            client = clientBll.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                        }
                        else
                        {
                            throw new Exception("Ocurrió un error al registrar los datos. Por favor comuníquese con el administrador del sistema.");
                        }
                    }
                    #endregion
                    #region Consultar Ultima Transacción en estado Pendiente
                    PEL_Transaccion transactionPending = new PEL_Transaccion();
                    // The latest pending transaction is read before any new transaction is saved
                    // below. It is not changed yet. It is marked RECHAZADA only after its
                    // replacement has been saved, so a failed save leaves the old pending
                    // transaction as it was.
                    transactionPending = hasTransactionPending(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                    #endregion
                    #region Guardar datos de pago
                    // cobrarInscripcion is asked with the identification and the gym. On renewal
                    // its result is also passed into getDatosPagoRenovacion. When it is true, both
                    // additional amounts are set to 0 afterwards, whatever that builder put in
                    // them.
                    bool valorInscripcion = cobrarInscripcion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                    datosPago = pagoRegistroShop.getDatosPagoRenovacion(datosRegistro, valorInscripcion);

                    // IsNumeric3 classifies the identification, and the result goes with it to
                    // CreateUserForActiveClient. That call runs before the gateway is checked, so
                    // it happens even when the request later fails on gateway configuration.
                    bool isNumeric = fn.IsNumeric3(datosRegistro.identifiClient);

                    CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, isNumeric);

                    if (valorInscripcion)
                    {
                        datosPago.valueAdi_CI = 0;
                        datosPago.valueAdi_SI = 0;	
                    }

                    // Only gateway code 07 is handled. A null configuration and any other code
                    // both end in an exception, after the client, photo and user work above has
                    // already been done.
                    if (paymentGateway != null)
                    {
                        #region Openpay
                        if (paymentGateway.Code == "07")
                        {


                            fn = new Funciones();
                            string UrlApi = fn.getPaymenGatewayCodeByGym(datosRegistro.cdgimnasio).UrlApi;

                            string urlPageAnswerPay = "";
                            // The answer page URL joins the current request's scheme, host and
                            // port (GetLeftPart with Authority), the application path and the
                            // gym's configured answer page. The query holds what the answer page
                            // reads back: gym, reference, automaticDebit, the start date as
                            // yyyy-MM-dd, the renewal flag in lower case ("true" or "false"),
                            // branch, plan, client and OP=1.
                            urlPageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                               HttpContext.Current.Request.ApplicationPath.ToString() + "/" +
                                               Gim.gim_PEL_PaginaRespuestaPago + "?Idgym=" + datosPago.cdgimnasio +
                                               "&ref=" + datosPago.reference +
                                               "&autoDeb=" + datosPago.automaticDebit + "&initDate=" +
                                               datosPago.initDate.ToString("yyyy-MM-dd") + "&rn=" +
                                               renueve.ToString().ToLower() + "&SucId=" + datosPago.idBranch +
                                               "&PlanId=" + datosPago.idPlan + 
                                                "&ClienteId=" + datosPago.idClient +
                                               "&OP=1"; //se coloca 1 para saber que la respuesta la esta ejecuntando en Openpay

                            // One Openpay helper serves this branch. Only the non-zero
                            // single-payment path calls it.
                            AppCode.PaymentGateway_.Openpay.Openpay op = new AppCode.PaymentGateway_.Openpay.Openpay();

                            DatosOpenpay datosOpenpay = new DatosOpenpay();
                            #region OPENPAY REDIRECT
                            #region  "BUSACR NOMBRE DE LA SEDE"
                            gim_sucursales objSucursal = new gim_sucursales();
                            SucursalesBll bllSucursal = new SucursalesBll(datosRegistro.cdgimnasio);
                            objSucursal = bllSucursal.GetBranchById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                            #endregion

                            // A total of 0 takes its own route. Single payments are saved with the
                            // promotional-code variant of the transaction save, and the browser
                            // goes straight to the answer page without any call to the Openpay
                            // helper. Recurring payments and automatic debit are built the same
                            // way as for a non-zero total.
                            if (datosPago.totalValue == 0)
                            {
                                #region PAGO UNICO
                                // automaticDebit selects the payment type, following the region
                                // names: 1 single, 2 recurring, 3 automatic debit. Any other value
                                // throws.
                                if (datosPago.automaticDebit == 1)
                                {
                                    if (saveTransactionOpenpay_CODIGOSPROMOCIONALES(datosPago))
                                    {
                                        //Se elimina la última transacción pendiente.
                                        if (transactionPending != null)
                                        {
                                            PEL_TransaccionesBll tranBLL = new PEL_TransaccionesBll();
                                            transactionPending.tran_strEstado = "RECHAZADA";
                                            tranBLL.updateTransaction(transactionPending);
                                        }
                                        // For a zero total, the redirect URL is the local answer
                                        // page itself, and TotalValue carries the total as text,
                                        // which is "0" on this path.
                                        datosOpenpay.urlRedireccionamientoPagosUnicos = urlPageAnswerPay;
                                        datosOpenpay.TotalValue = Convert.ToString(datosPago.totalValue);
                                        return datosOpenpay;
                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo registrar la transacción");
                                    }
                                }
                                #endregion
                                #region PAGO RECURRENTE
                                else if (datosPago.automaticDebit == 2)
                                {
                                    if (saveTransactionSubscriptionOpenpay(datosPago))
                                    {
                                        //Se elimina la última transacción pendiente.
                                        if (transactionPending != null)
                                        {
                                            PEL_TransaccionesBll tranBLL = new PEL_TransaccionesBll();
                                            transactionPending.tran_strEstado = "RECHAZADA";
                                            tranBLL.updateTransaction(transactionPending);
                                        }
                                        // Recurring payments return no redirect URL. Instead, the
                                        // commerce data, the registration and a copy of the
                                        // payment data are returned to the caller, together with
                                        // the answer page URL.
                                        datosOpenpay.urlRedireccionamientoPagosUnicos = "";
                                        datosOpenpay.dataCommerce = dataCommerce;
                                        datosOpenpay.datosRegistro = datosRegistro;


                                        // The payment data is copied field by field into the
                                        // DatosPagoOpenpay shape that the caller receives.
                                        // initDate becomes text through Convert.ToString, which
                                        // follows the current culture, unlike the fixed yyyy-MM-dd
                                        // in the URLs. A field that must reach the caller has to
                                        // be added to all four copies in this method.
                                        DatosPagoOpenpay datosSubscription = new DatosPagoOpenpay();
                                        datosSubscription.actPromoCode = datosPago.actPromoCode;
                                        datosSubscription.aggreementCode = datosPago.aggreementCode;
                                        datosSubscription.authorizationCUS = datosPago.authorizationCUS;
                                        datosSubscription.automaticDebit = datosPago.automaticDebit;
                                        datosSubscription.cashingAdminCI = datosPago.cashingAdminCI;
                                        datosSubscription.cashingAdminId = datosPago.cashingAdminId;
                                        datosSubscription.cashingAdminSI = datosPago.cashingAdminSI;
                                        datosSubscription.cdgimnasio = datosPago.cdgimnasio;
                                        datosSubscription.Celular = datosPago.Celular;
                                        datosSubscription.cokie = datosPago.cokie;
                                        datosSubscription.currency = datosPago.currency;
                                        datosSubscription.description = datosPago.description;
                                        datosSubscription.Direccion = datosPago.Direccion;
                                        datosSubscription.email = datosPago.email;
                                        datosSubscription.idBranch = datosPago.idBranch;
                                        datosSubscription.idClient = datosPago.idClient;
                                        datosSubscription.idPlan = datosPago.idPlan;
                                        datosSubscription.initDate = Convert.ToString(datosPago.initDate);
                                        datosSubscription.ipAdress = datosPago.ipAdress;
                                        datosSubscription.nameBranch = datosPago.nameBranch;
                                        datosSubscription.nameClient = datosPago.nameClient;
                                        datosSubscription.namePLan = datosPago.namePLan;
                                        datosSubscription.NombreEmpresa = datosPago.NombreEmpresa;
                                        datosSubscription.Pais = datosPago.Pais;
                                        datosSubscription.PaisTitutar = datosPago.PaisTitutar;
                                        datosSubscription.reference = datosPago.reference;
                                        datosSubscription.referredCode = datosPago.referredCode;
                                        datosSubscription.sessionID = datosPago.sessionID;
                                        datosSubscription.surname = datosPago.surname;
                                        datosSubscription.token = datosPago.token;
                                        datosSubscription.totalDescontado = datosPago.totalDescontado;
                                        datosSubscription.totalValue = datosPago.totalValue;
                                        datosSubscription.typeIdentifi = datosPago.typeIdentifi;
                                        datosSubscription.typePay = datosPago.typePay;
                                        datosSubscription.userAgent = datosPago.userAgent;
                                        datosSubscription.valueAdi_CI = datosPago.valueAdi_CI;
                                        datosSubscription.valueAdi_SI = datosPago.valueAdi_SI;
                                        datosSubscription.value_CI = datosPago.value_CI;
                                        datosSubscription.value_SI = datosPago.value_SI;
                                        if (datosSubscription != null)
                                        {
                                            datosOpenpay.datosPago = datosSubscription;
                                        }
                                        //Openpay en modo sandbox
                                        //Para activar recurrencia en Openpay en Test, se debe colocar datosOpenpay.SandboxModeRecurrencia en FALSE
                                        //De lo contrario, la recurrencia queda de Openpay queda en modo TEST y no se realiza ningún cobro en el comercio
                                        if (paymentGateway.Code == "07" && paymentGateway.PaymentGatewayID == 14)
                                        {
                                            // The sandbox flag is false only for code 07 with
                                            // PaymentGatewayID 14, and true for every other
                                            // configuration. Code 07 is already certain on this
                                            // path, so the id alone decides.
                                            datosOpenpay.setSandboxModeRecurrencia = false;
                                        }else{
                                            datosOpenpay.setSandboxModeRecurrencia = true;
                                        }
                                        // Here the answer page URL goes back as urlRespuestaPago
                                        // instead of as a redirect, and TotalValue is filled with
                                        // the total as text. The non-zero recurring path does not
                                        // set TotalValue.
                                        datosOpenpay.urlRespuestaPago = urlPageAnswerPay;
                                        datosOpenpay.TotalValue = Convert.ToString(datosPago.totalValue);
                                        return datosOpenpay;
                                    }
                                }
                                #endregion
                                #region DEBITO AUTOMATICO
                                else if (datosPago.automaticDebit == 3)
                                {
                                    // Automatic debit returns no Openpay data at all; rpta carries
                                    // two URLs and a pay code. This answer URL passes the gym as
                                    // id rather than Idgym. It adds the plan value with and
                                    // without Iva, the activity, agreement and campaign
                                    // promotional codes and btnClose=true, and it has no OP
                                    // parameter.
                                    RespuestaRegistro debitAccount = new RespuestaRegistro();
                                    debitAccount.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                                                HttpContext.Current.Request.ApplicationPath.ToString() + "/" +
                                                                Gim.gim_PEL_PaginaRespuestaPago + "?id=" + datosPago.cdgimnasio +
                                                                "&ref=" + datosPago.reference + "&autoDeb=" +
                                                                datosPago.automaticDebit + "&initDate=" +
                                                                datosPago.initDate.ToString("yyyy-MM-dd") + "&rn=" +
                                                                renueve.ToString().ToLower() + "&SucId=" + datosPago.idBranch +
                                                                "&PlanId=" + datosPago.idPlan + "&ClienteId=" + datosPago.idClient +
                                                                "&ValuePlan=" + datosPago.value_CI + "&ValuePlanWithOutIva=" +
                                                                datosPago.value_SI + "&btnClose=true&strCodigoPromoActividad=" + datosPago.actPromoCode + "&strCodigoPromoConvenio=" + datosPago.aggreementCode + "&strCodigoPromoCampana=" + datosPago.codigoCampana;
                                    debitAccount.Type = 3;
                                    // getPayCode derives the pay code from the same payment data
                                    // used to build both URLs.
                                    debitAccount.payCode = getPayCode(datosPago);
                                    // The redirect points to DebitAccount.aspx under the
                                    // application path, carrying gym, client, full name, branch,
                                    // plan, renewal flag, plan values and promotional codes.
                                    // renueve is joined here without ToLower, so it appears as
                                    // True or False, unlike the lower-case value in the answer
                                    // URL.
                                    debitAccount.PageRedirect = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) +
                                                                HttpContext.Current.Request.ApplicationPath + "/Autoregistro/DebitAccount.aspx?Id=" +
                                                                datosPago.cdgimnasio + "&clientID=" + datosPago.idClient + "&clientName=" +
                                                                datosPago.nameClient + " " + datosPago.surname + "&SucId=" +
                                                                datosPago.idBranch + "&PlanId=" + datosPago.idPlan + "&rn=" +
                                                                renueve + "&ValuePlan=" + datosPago.value_CI +
                                                                "&ValuePlanWithOutIva=" + datosPago.value_SI + "&strCodigoPromoActividad=" + datosPago.actPromoCode + "&strCodigoPromoConvenio=" + datosPago.aggreementCode + "&strCodigoPromoCampana=" + datosPago.codigoCampana; ;
                                    datosOpenpay.rpta = debitAccount;
                                    return datosOpenpay;
                                }
                                #endregion
                                else
                                {
                                    // Reached for any automaticDebit other than 1, 2 or 3. No
                                    // transaction has been saved for that request in this block.
                                    throw new Exception("");
                                }


                            }

                            {
                                #region PAGO UNICO
                                // This block has no condition of its own. It runs whenever the
                                // zero-total branch above has not already returned or thrown,
                                // which covers every non-zero total.
                                if (datosPago.automaticDebit == 1)
                                {
                                    // Non-zero single payment: the transaction is saved first, the
                                    // older pending transaction is rejected next, and only then is
                                    // Openpay asked for a redirect URL. A saved transaction
                                    // therefore exists even if the redirect request fails.
                                    if (saveTransactionOpenpay(datosPago))
                                    {
                                        //Se elimina la última transacción pendiente.
                                        if (transactionPending != null)
                                        {
                                            PEL_TransaccionesBll tranBLL = new PEL_TransaccionesBll();
                                            transactionPending.tran_strEstado = "RECHAZADA";
                                            tranBLL.updateTransaction(transactionPending);
                                        }

                                        string urlDirectOpenpay = "";
                                        // redireccionamientoOpenpay receives the payment data, the
                                        // renewal flag, the commerce data, the local answer URL,
                                        // the registration, and the gateway code and id. It
                                        // returns the address to send the browser to. A null
                                        // result is treated as no answer from the API and throws,
                                        // after the new transaction was saved and the pending one
                                        // rejected.
                                        urlDirectOpenpay = op.redireccionamientoOpenpay(datosPago, renueve, dataCommerce, urlPageAnswerPay, datosRegistro, paymentGateway.Code, paymentGateway.PaymentGatewayID);
                                        if (urlDirectOpenpay != null)
                                        {
                                            datosOpenpay.urlRedireccionamientoPagosUnicos = urlDirectOpenpay;
                                            return datosOpenpay;
                                        }
                                        else
                                        {
                                            throw new Exception("No hubo respuesta de la Api de Openpay");
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo registrar la transacción");
                                    }
                                }
                                #endregion
                                #region PAGO RECURRENTE
                                else if (datosPago.automaticDebit == 2)
                                {
                                    // Matches the zero-total recurring path, except that a failed
                                    // subscription save throws here with its own message, and
                                    // TotalValue is left unset.
                                    if (saveTransactionSubscriptionOpenpay(datosPago))
                                    {
                                        //Se elimina la última transacción pendiente.
                                        if (transactionPending != null)
                                        {
                                            PEL_TransaccionesBll tranBLL = new PEL_TransaccionesBll();
                                            transactionPending.tran_strEstado = "RECHAZADA";
                                            tranBLL.updateTransaction(transactionPending);
                                        }
                                        datosOpenpay.urlRedireccionamientoPagosUnicos = "";
                                        datosOpenpay.dataCommerce = dataCommerce;
                                        datosOpenpay.datosRegistro = datosRegistro;


                                        // Same field-by-field copy as in the zero-total block. Any
                                        // change to the copied fields must be repeated in every
                                        // copy.
                                        DatosPagoOpenpay datosSubscription = new DatosPagoOpenpay();
                                        datosSubscription.actPromoCode = datosPago.actPromoCode;
                                        datosSubscription.aggreementCode = datosPago.aggreementCode;
                                        datosSubscription.authorizationCUS = datosPago.authorizationCUS;
                                        datosSubscription.automaticDebit = datosPago.automaticDebit;
                                        datosSubscription.cashingAdminCI = datosPago.cashingAdminCI;
                                        datosSubscription.cashingAdminId = datosPago.cashingAdminId;
                                        datosSubscription.cashingAdminSI = datosPago.cashingAdminSI;
                                        datosSubscription.cdgimnasio = datosPago.cdgimnasio;
                                        datosSubscription.Celular = datosPago.Celular;
                                        datosSubscription.cokie = datosPago.cokie;
                                        datosSubscription.currency = datosPago.currency;
                                        datosSubscription.description = datosPago.description;
                                        datosSubscription.Direccion = datosPago.Direccion;
                                        datosSubscription.email = datosPago.email;
                                        datosSubscription.idBranch = datosPago.idBranch;
                                        datosSubscription.idClient = datosPago.idClient;
                                        datosSubscription.idPlan = datosPago.idPlan;
                                        datosSubscription.initDate = Convert.ToString(datosPago.initDate);
                                        datosSubscription.ipAdress = datosPago.ipAdress;
                                        datosSubscription.nameBranch = datosPago.nameBranch;
                                        datosSubscription.nameClient = datosPago.nameClient;
                                        datosSubscription.namePLan = datosPago.namePLan;
                                        datosSubscription.NombreEmpresa = datosPago.NombreEmpresa;
                                        datosSubscription.Pais = datosPago.Pais;
                                        datosSubscription.PaisTitutar = datosPago.PaisTitutar;
                                        datosSubscription.reference = datosPago.reference;
                                        datosSubscription.referredCode = datosPago.referredCode;
                                        datosSubscription.sessionID = datosPago.sessionID;
                                        datosSubscription.surname = datosPago.surname;
                                        datosSubscription.token = datosPago.token;
                                        datosSubscription.totalDescontado = datosPago.totalDescontado;
                                        datosSubscription.totalValue = datosPago.totalValue;
                                        datosSubscription.typeIdentifi = datosPago.typeIdentifi;
                                        datosSubscription.typePay = datosPago.typePay;
                                        datosSubscription.userAgent = datosPago.userAgent;
                                        datosSubscription.valueAdi_CI = datosPago.valueAdi_CI;
                                        datosSubscription.valueAdi_SI = datosPago.valueAdi_SI;
                                        datosSubscription.value_CI = datosPago.value_CI;
                                        datosSubscription.value_SI = datosPago.value_SI;
                                        if (datosSubscription != null)
                                        {
                                            datosOpenpay.datosPago = datosSubscription;
                                        }
                                        //Openpay en modo sandbox
                                        //Para activar recurrencia en Openpay en Test, se debe colocar datosOpenpay.SandboxModeRecurrencia en FALSE
                                        //De lo contrario, la recurrencia queda de Openpay queda en modo TEST y no se realiza ningún cobro en el comercio
                                        if (paymentGateway.Code == "07" && paymentGateway.PaymentGatewayID == 14)
                                        {
                                            // Same rule as above: false only for PaymentGatewayID
                                            // 14 under code 07.
                                            datosOpenpay.setSandboxModeRecurrencia = false;
                                        }else{
                                            datosOpenpay.setSandboxModeRecurrencia = true;
                                        }
                                        datosOpenpay.urlRespuestaPago = urlPageAnswerPay;
                                        return datosOpenpay;
                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo registrar la transacción de subscripción");
                                    }
                                }
                                #endregion
                                #region DEBITO AUTOMATICO
                                else if (datosPago.automaticDebit == 3)
                                {
                                    // Built exactly like the automatic-debit response in the
                                    // zero-total block; the total does not change how this case is
                                    // answered.
                                    RespuestaRegistro debitAccount = new RespuestaRegistro();
                                    debitAccount.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                                                HttpContext.Current.Request.ApplicationPath.ToString() + "/" +
                                                                Gim.gim_PEL_PaginaRespuestaPago + "?id=" + datosPago.cdgimnasio +
                                                                "&ref=" + datosPago.reference + "&autoDeb=" +
                                                                datosPago.automaticDebit + "&initDate=" +
                                                                datosPago.initDate.ToString("yyyy-MM-dd") + "&rn=" +
                                                                renueve.ToString().ToLower() + "&SucId=" + datosPago.idBranch +
                                                                "&PlanId=" + datosPago.idPlan + "&ClienteId=" + datosPago.idClient +
                                                                "&ValuePlan=" + datosPago.value_CI + "&ValuePlanWithOutIva=" +
                                                                datosPago.value_SI + "&btnClose=true&strCodigoPromoActividad=" + datosPago.actPromoCode + "&strCodigoPromoConvenio=" + datosPago.aggreementCode + "&strCodigoPromoCampana=" + datosPago.codigoCampana;
                                    debitAccount.Type = 3;
                                    debitAccount.payCode = getPayCode(datosPago);
                                    debitAccount.PageRedirect = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) +
                                                                HttpContext.Current.Request.ApplicationPath + "/Autoregistro/DebitAccount.aspx?Id=" +
                                                                datosPago.cdgimnasio + "&clientID=" + datosPago.idClient + "&clientName=" +
                                                                datosPago.nameClient + " " + datosPago.surname + "&SucId=" +
                                                                datosPago.idBranch + "&PlanId=" + datosPago.idPlan + "&rn=" +
                                                                renueve + "&ValuePlan=" + datosPago.value_CI +
                                                                "&ValuePlanWithOutIva=" + datosPago.value_SI + "&strCodigoPromoActividad=" + datosPago.actPromoCode + "&strCodigoPromoConvenio=" + datosPago.aggreementCode + "&strCodigoPromoCampana=" + datosPago.codigoCampana; ;
                                    datosOpenpay.rpta = debitAccount;
                                    return datosOpenpay;
                                }
                                #endregion
                                else
                                {
                                    // Reached for an automaticDebit other than 1, 2 or 3 on the
                                    // non-zero path of a renewal. The new-user branch throws a
                                    // descriptive message for the same case.
                                    throw new Exception("");
                                }
                            }


                            #endregion
                        }
                        else
                        {
                            // Any gateway code other than 07 is treated as a configuration error
                            // for this Openpay method.
                            throw new Exception("Error en la configuración de la pasarela Openpay");
                        }
                        #endregion
                    }
                    else
                    {
                        // No gateway configuration for the gym. By this point the client record,
                        // any photo and the user creation are already done.
                        throw new Exception("No se encontro pasarela configurada");
                    }
                    #endregion

                }
                else
                {
                    // The gym or branch is missing. Nothing has been written for this renewal,
                    // because this check comes before the resolution and client steps.
                    throw new Exception("No se encontro Empresa o Sede configurada");
                }

                #endregion

            }
            else
            {
                #region Nuevo Usuario
                // New-user branch. It uses the same gym and branch lookup as renewal, but declares
                // _gimName outside the existence check.
                Gim = gimBll.GetGymById(datosRegistro.cdgimnasio);
                Suc = sucBll.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                string _gimName = "";
                if (Gim != null && Suc != null)
                {
                    _gimName = Gim.gim_nombre_gimnasio == null ? "" : Gim.gim_nombre_gimnasio;

                    #region "FACTURACIÓN ELECTRÓNICA"
                    //Cosulta la resolución de sede
                    DianBll dianBll = new DianBll(datosRegistro.cdgimnasio);
                    gim_dian sedeDian = new gim_dian();
                    // Same resolution lookup as in renewal: a null branch resolution id becomes 0
                    // for the lookup.
                    int sede = !(Suc.suc_intfkCodigoDianWeb == null) ? Convert.ToInt32(Suc.suc_intfkCodigoDianWeb) : 0;
                    sedeDian = dianBll.GetDianByIdDian(sede, datosRegistro.cdgimnasio);

                    if (sedeDian == null)
                    {
                        throw new Exception("No se encontró resolución de facturación configurada");
                    }
                    // Same date rules as the renewal branch, written as an else-if chain. The
                    // outcome matches because each earlier case throws. Example: an end date equal
                    // to today gives facturaTX 0, and the request continues.
                    int facturaTX = 16;
                    if (sedeDian.InitialDate != null && sedeDian.FinalDate != null)
                    {
                        if (sedeDian.InitialDate.Value.Date > DateTime.Now.Date)
                        {
                            throw new Exception("La resolución no se encuentra vigente");
                        }
                        else if (sedeDian.FinalDate.Value.Date < DateTime.Now.Date)
                        {
                            throw new Exception("La resolución  se encuentra vencida");
                        }
                        else if (sedeDian.FinalDate.Value.Date >= DateTime.Now.Date)
                        {
                            facturaTX = Convert.ToInt32((sedeDian.FinalDate.Value.Date - DateTime.Now.Date).TotalDays);
                        }
                    }
                    if (facturaTX < 0)
                    {
                        throw new Exception("la resolución se encuentra vencida");
                    }
                    #endregion

                    #region Guardar los datos del registro y del cliente

                    // A gym code of 0 is rejected here, after the resolution check, so a
                    // registration without a gym cannot reach the save below.
                    if (datosRegistro != null && datosRegistro.cdgimnasio != 0)
                    {
                        int cdgimnasio = datosRegistro.cdgimnasio;

                        #region Opcional
                        // ValidateDataRegister runs only for new users and before the save, so it
                        // can stop the request with an exception before anything is stored.
                        // Nothing is read from it here.
                        ValidateDataRegister(datosRegistro, cdgimnasio, _transitionCard);
                        #endregion

                        #region Guarda los datos del cliente y los datos de la transacción
                        // The client and registration are saved with the same flag passed to the
                        // validation. The success template is sent by mail only after a successful
                        // save. A failed save stops the request before any payment step.
                        if (SaveRegisterClient(datosRegistro, _transitionCard))
                        {

                            #region "Envia la plantilla por correo"
                            enviarPlantillaRegistroExitoso(datosRegistro, Gim, Suc);
                            #endregion
                        }
                        else
                        {
                            throw new Exception("Ocurrió un error al registrar los datos. Por favor comuníquese con el administrador del sistema.");
                        }

                        #endregion

                    }
                    else
                    {
                        throw new Exception("No hay datos de registro o no hay un gimnasio configurado correctamente");
                    }

                    #endregion


                    #region Consultar Ultima Transacción en estado Pendiente
                    PEL_Transaccion transactionPending = new PEL_Transaccion();
                    // As in renewal, the last pending transaction is read before a new one is
                    // saved. It is rejected only after that save succeeds.
                    transactionPending = hasTransactionPending(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                    #endregion

                    // Unlike renewal, getDatosPago does not receive the cobrarInscripcion result.
                    // That result only decides afterwards whether the two additional amounts are
                    // cleared.
                    bool valorInscripcion = cobrarInscripcion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                    datosPago = pagoRegistroShop.getDatosPago(datosRegistro);
                    bool isNumeric = fn.IsNumeric3(datosRegistro.identifiClient);

                    // The user is created for the new client right after registration, before the
                    // gateway is validated.
                    CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, isNumeric);

                    if (valorInscripcion)
                    {
                        datosPago.valueAdi_CI = 0;
                        datosPago.valueAdi_SI = 0;
                    }

                    // Gateway checks and routing repeat the renewal branch. With renueve false,
                    // the answer URL carries rn=false and the DebitAccount redirect carries
                    // rn=False.
                    if (paymentGateway != null)
                    {
                        #region Openpay
                        if (paymentGateway.Code == "07")
                        {


                            fn = new Funciones();
                            string UrlApi = fn.getPaymenGatewayCodeByGym(datosRegistro.cdgimnasio).UrlApi;

                            string urlPageAnswerPay = "";
                            urlPageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                               HttpContext.Current.Request.ApplicationPath.ToString() + "/" +
                                               Gim.gim_PEL_PaginaRespuestaPago + "?Idgym=" + datosPago.cdgimnasio +
                                               "&ref=" + datosPago.reference +
                                               "&autoDeb=" + datosPago.automaticDebit + "&initDate=" +
                                               datosPago.initDate.ToString("yyyy-MM-dd") + "&rn=" +
                                               renueve.ToString().ToLower() + "&SucId=" + datosPago.idBranch +
                                               "&PlanId=" + datosPago.idPlan +
                                                "&ClienteId=" + datosPago.idClient  +
                                               "&OP=1"; //se coloca 1 para saber que la respuesta la esta ejecuntando en Openpay

                            AppCode.PaymentGateway_.Openpay.Openpay op = new AppCode.PaymentGateway_.Openpay.Openpay();

                            DatosOpenpay datosOpenpay = new DatosOpenpay();
                            #region OPENPAY
                            if (datosPago.totalValue == 0)
                            {
                                #region PAGO UNICO
                                if (datosPago.automaticDebit == 1)
                                {
                                    // Zero-total single payment for a new user: the transaction is
                                    // saved with the promotional-code variant, the pending
                                    // transaction is rejected, and the browser is sent straight to
                                    // the answer page.
                                    if (saveTransactionOpenpay_CODIGOSPROMOCIONALES(datosPago))
                                    {
                                        //Se elimina la última transacción pendiente.
                                        if (transactionPending != null)
                                        {
                                            PEL_TransaccionesBll tranBLL = new PEL_TransaccionesBll();
                                            transactionPending.tran_strEstado = "RECHAZADA";
                                            tranBLL.updateTransaction(transactionPending);
                                        }
                                        datosOpenpay.urlRedireccionamientoPagosUnicos = urlPageAnswerPay;
                                        datosOpenpay.TotalValue = Convert.ToString(datosPago.totalValue);
                                        return datosOpenpay;
                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo registrar la transacción");
                                    }
                                }
                                #endregion
                                #region PAGO RECURRENTE
                                else if (datosPago.automaticDebit == 2)
                                {
                                    // Recurring payment with zero total for a new user uses the
                                    // same subscription save as the non-zero path.
                                    if (saveTransactionSubscriptionOpenpay(datosPago))
                                    {
                                        //Se elimina la última transacción pendiente.
                                        if (transactionPending != null)
                                        {
                                            PEL_TransaccionesBll tranBLL = new PEL_TransaccionesBll();
                                            transactionPending.tran_strEstado = "RECHAZADA";
                                            tranBLL.updateTransaction(transactionPending);
                                        }
                                        datosOpenpay.urlRedireccionamientoPagosUnicos = "";
                                        datosOpenpay.dataCommerce = dataCommerce;
                                        datosOpenpay.datosRegistro = datosRegistro;


                                        // Same field-by-field copy into DatosPagoOpenpay, with
                                        // initDate formatted by the current culture.
                                        DatosPagoOpenpay datosSubscription = new DatosPagoOpenpay();
                                        datosSubscription.actPromoCode = datosPago.actPromoCode;
                                        datosSubscription.aggreementCode = datosPago.aggreementCode;
                                        datosSubscription.authorizationCUS = datosPago.authorizationCUS;
                                        datosSubscription.automaticDebit = datosPago.automaticDebit;
                                        datosSubscription.cashingAdminCI = datosPago.cashingAdminCI;
                                        datosSubscription.cashingAdminId = datosPago.cashingAdminId;
                                        datosSubscription.cashingAdminSI = datosPago.cashingAdminSI;
                                        datosSubscription.cdgimnasio = datosPago.cdgimnasio;
                                        datosSubscription.Celular = datosPago.Celular;
                                        datosSubscription.cokie = datosPago.cokie;
                                        datosSubscription.currency = datosPago.currency;
                                        datosSubscription.description = datosPago.description;
                                        datosSubscription.Direccion = datosPago.Direccion;
                                        datosSubscription.email = datosPago.email;
                                        datosSubscription.idBranch = datosPago.idBranch;
                                        datosSubscription.idClient = datosPago.idClient;
                                        datosSubscription.idPlan = datosPago.idPlan;
                                        datosSubscription.initDate = Convert.ToString(datosPago.initDate);
                                        datosSubscription.ipAdress = datosPago.ipAdress;
                                        datosSubscription.nameBranch = datosPago.nameBranch;
                                        datosSubscription.nameClient = datosPago.nameClient;
                                        datosSubscription.namePLan = datosPago.namePLan;
                                        datosSubscription.NombreEmpresa = datosPago.NombreEmpresa;
                                        datosSubscription.Pais = datosPago.Pais;
                                        datosSubscription.PaisTitutar = datosPago.PaisTitutar;
                                        datosSubscription.reference = datosPago.reference;
                                        datosSubscription.referredCode = datosPago.referredCode;
                                        datosSubscription.sessionID = datosPago.sessionID;
                                        datosSubscription.surname = datosPago.surname;
                                        datosSubscription.token = datosPago.token;
                                        datosSubscription.totalDescontado = datosPago.totalDescontado;
                                        datosSubscription.totalValue = datosPago.totalValue;
                                        datosSubscription.typeIdentifi = datosPago.typeIdentifi;
                                        datosSubscription.typePay = datosPago.typePay;
                                        datosSubscription.userAgent = datosPago.userAgent;
                                        datosSubscription.valueAdi_CI = datosPago.valueAdi_CI;
                                        datosSubscription.valueAdi_SI = datosPago.valueAdi_SI;
                                        datosSubscription.value_CI = datosPago.value_CI;
                                        datosSubscription.value_SI = datosPago.value_SI;
                                        if (datosSubscription != null)
                                        {
                                            datosOpenpay.datosPago = datosSubscription;
                                        }
                                        //Openpay en modo sandbox
                                        //Para activar recurrencia en Openpay en Test, se debe colocar datosOpenpay.SandboxModeRecurrencia en FALSE
                                        //De lo contrario, la recurrencia queda de Openpay queda en modo TEST y no se realiza ningún cobro en el comercio
                                        if (paymentGateway.Code == "07" && paymentGateway.PaymentGatewayID == 14)
                                        {
                                            // Same sandbox rule as the renewal branch, decided by
                                            // PaymentGatewayID.
                                            datosOpenpay.setSandboxModeRecurrencia = false;
                                        }else{
                                            datosOpenpay.setSandboxModeRecurrencia = true;
                                        }
                                        datosOpenpay.urlRespuestaPago = urlPageAnswerPay;
                                        datosOpenpay.TotalValue = Convert.ToString(datosPago.totalValue);
                                        return datosOpenpay;
                                    }
                                }
                                #endregion
                                #region DEBITO AUTOMATICO
                                else if (datosPago.automaticDebit == 3)
                                {
                                    // Same automatic-debit response as in renewal, with the
                                    // renewal flag false in both URLs.
                                    RespuestaRegistro debitAccount = new RespuestaRegistro();
                                    debitAccount.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                                                HttpContext.Current.Request.ApplicationPath.ToString() + "/" +
                                                                Gim.gim_PEL_PaginaRespuestaPago + "?id=" + datosPago.cdgimnasio +
                                                                "&ref=" + datosPago.reference + "&autoDeb=" +
                                                                datosPago.automaticDebit + "&initDate=" +
                                                                datosPago.initDate.ToString("yyyy-MM-dd") + "&rn=" +
                                                                renueve.ToString().ToLower() + "&SucId=" + datosPago.idBranch +
                                                                "&PlanId=" + datosPago.idPlan + "&ClienteId=" + datosPago.idClient +
                                                                "&ValuePlan=" + datosPago.value_CI + "&ValuePlanWithOutIva=" +
                                                                datosPago.value_SI + "&btnClose=true&strCodigoPromoActividad=" + datosPago.actPromoCode + "&strCodigoPromoConvenio=" + datosPago.aggreementCode + "&strCodigoPromoCampana=" + datosPago.codigoCampana;
                                    debitAccount.Type = 3;
                                    debitAccount.payCode = getPayCode(datosPago);
                                    debitAccount.PageRedirect = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) +
                                                                HttpContext.Current.Request.ApplicationPath + "/Autoregistro/DebitAccount.aspx?Id=" +
                                                                datosPago.cdgimnasio + "&clientID=" + datosPago.idClient + "&clientName=" +
                                                                datosPago.nameClient + " " + datosPago.surname + "&SucId=" +
                                                                datosPago.idBranch + "&PlanId=" + datosPago.idPlan + "&rn=" +
                                                                renueve + "&ValuePlan=" + datosPago.value_CI +
                                                                "&ValuePlanWithOutIva=" + datosPago.value_SI + "&strCodigoPromoActividad=" + datosPago.actPromoCode + "&strCodigoPromoConvenio=" + datosPago.aggreementCode + "&strCodigoPromoCampana=" + datosPago.codigoCampana; ;
                                    datosOpenpay.rpta = debitAccount;
                                    return datosOpenpay;
                                }
                                #endregion
                                else
                                {
                                    // In the zero-total block, any other automaticDebit value
                                    // throws without a descriptive message, unlike the non-zero
                                    // block below.
                                    throw new Exception("");
                                }


                            }

                            {
                                #region PAGO UNICO
                                // Unconditioned block again: it handles every total that the
                                // zero-total branch did not finish.
                                if (datosPago.automaticDebit == 1)
                                {
                                    if (saveTransactionOpenpay(datosPago))
                                    {
                                        //Se elimina la última transacción pendiente.
                                        if (transactionPending != null)
                                        {
                                            PEL_TransaccionesBll tranBLL = new PEL_TransaccionesBll();
                                            transactionPending.tran_strEstado = "RECHAZADA";
                                            tranBLL.updateTransaction(transactionPending);
                                        }

                                        string urlDirectOpenpay = "";
                                        // Openpay is asked for the redirect only after the
                                        // transaction is saved and the pending one rejected. A
                                        // null URL throws and leaves that saved transaction in
                                        // place.
                                        urlDirectOpenpay = op.redireccionamientoOpenpay(datosPago, renueve, dataCommerce, urlPageAnswerPay, datosRegistro, paymentGateway.Code, paymentGateway.PaymentGatewayID);
                                        if (urlDirectOpenpay != null)
                                        {
                                            datosOpenpay.urlRedireccionamientoPagosUnicos = urlDirectOpenpay;
                                            return datosOpenpay;
                                        }
                                        else
                                        {
                                            throw new Exception("No hubo respuesta de la Api de Openpay");
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo registrar la transacción");
                                    }
                                }
                                #endregion
                                #region PAGO RECURRENTE
                                else if (datosPago.automaticDebit == 2)
                                {
                                    // Non-zero recurring payment for a new user: a failed save
                                    // throws with the subscription message, and TotalValue is not
                                    // filled.
                                    if (saveTransactionSubscriptionOpenpay(datosPago))
                                    {
                                        //Se elimina la última transacción pendiente.
                                        if (transactionPending != null)
                                        {
                                            PEL_TransaccionesBll tranBLL = new PEL_TransaccionesBll();
                                            transactionPending.tran_strEstado = "RECHAZADA";
                                            tranBLL.updateTransaction(transactionPending);
                                        }
                                        datosOpenpay.urlRedireccionamientoPagosUnicos = "";
                                        datosOpenpay.dataCommerce = dataCommerce;
                                        datosOpenpay.datosRegistro = datosRegistro;


                                        // Fourth copy of the payment data into DatosPagoOpenpay,
                                        // kept field for field with the other three.
                                        DatosPagoOpenpay datosSubscription = new DatosPagoOpenpay();
                                        datosSubscription.actPromoCode = datosPago.actPromoCode;
                                        datosSubscription.aggreementCode = datosPago.aggreementCode;
                                        datosSubscription.authorizationCUS = datosPago.authorizationCUS;
                                        datosSubscription.automaticDebit = datosPago.automaticDebit;
                                        datosSubscription.cashingAdminCI = datosPago.cashingAdminCI;
                                        datosSubscription.cashingAdminId = datosPago.cashingAdminId;
                                        datosSubscription.cashingAdminSI = datosPago.cashingAdminSI;
                                        datosSubscription.cdgimnasio = datosPago.cdgimnasio;
                                        datosSubscription.Celular = datosPago.Celular;
                                        datosSubscription.cokie = datosPago.cokie;
                                        datosSubscription.currency = datosPago.currency;
                                        datosSubscription.description = datosPago.description;
                                        datosSubscription.Direccion = datosPago.Direccion;
                                        datosSubscription.email = datosPago.email;
                                        datosSubscription.idBranch = datosPago.idBranch;
                                        datosSubscription.idClient = datosPago.idClient;
                                        datosSubscription.idPlan = datosPago.idPlan;
                                        datosSubscription.initDate = Convert.ToString(datosPago.initDate);
                                        datosSubscription.ipAdress = datosPago.ipAdress;
                                        datosSubscription.nameBranch = datosPago.nameBranch;
                                        datosSubscription.nameClient = datosPago.nameClient;
                                        datosSubscription.namePLan = datosPago.namePLan;
                                        datosSubscription.NombreEmpresa = datosPago.NombreEmpresa;
                                        datosSubscription.Pais = datosPago.Pais;
                                        datosSubscription.PaisTitutar = datosPago.PaisTitutar;
                                        datosSubscription.reference = datosPago.reference;
                                        datosSubscription.referredCode = datosPago.referredCode;
                                        datosSubscription.sessionID = datosPago.sessionID;
                                        datosSubscription.surname = datosPago.surname;
                                        datosSubscription.token = datosPago.token;
                                        datosSubscription.totalDescontado = datosPago.totalDescontado;
                                        datosSubscription.totalValue = datosPago.totalValue;
                                        datosSubscription.typeIdentifi = datosPago.typeIdentifi;
                                        datosSubscription.typePay = datosPago.typePay;
                                        datosSubscription.userAgent = datosPago.userAgent;
                                        datosSubscription.valueAdi_CI = datosPago.valueAdi_CI;
                                        datosSubscription.valueAdi_SI = datosPago.valueAdi_SI;
                                        datosSubscription.value_CI = datosPago.value_CI;
                                        datosSubscription.value_SI = datosPago.value_SI;
                                        if (datosSubscription != null)
                                        {
                                            datosOpenpay.datosPago = datosSubscription;
                                        }
                                        //Openpay en modo sandbox
                                        //Para activar recurrencia en Openpay en Test, se debe colocar datosOpenpay.SandboxModeRecurrencia en FALSE
                                        //De lo contrario, la recurrencia queda de Openpay queda en modo TEST y no se realiza ningún cobro en el comercio
                                        if (paymentGateway.Code == "07" && paymentGateway.PaymentGatewayID == 14)
                                        {
                                            // Same sandbox rule: false only for PaymentGatewayID
                                            // 14.
                                            datosOpenpay.setSandboxModeRecurrencia = false;
                                        }else{
                                            datosOpenpay.setSandboxModeRecurrencia = true;
                                        }
                                        datosOpenpay.urlRespuestaPago = urlPageAnswerPay;
                                        return datosOpenpay;
                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo registrar la transacción de subscripción");
                                    }
                                }
                                #endregion
                                #region DEBITO AUTOMATICO
                                else if (datosPago.automaticDebit == 3)
                                {
                                    // Same automatic-debit response as in the other three blocks.
                                    RespuestaRegistro debitAccount = new RespuestaRegistro();
                                    debitAccount.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                                                HttpContext.Current.Request.ApplicationPath.ToString() + "/" +
                                                                Gim.gim_PEL_PaginaRespuestaPago + "?id=" + datosPago.cdgimnasio +
                                                                "&ref=" + datosPago.reference + "&autoDeb=" +
                                                                datosPago.automaticDebit + "&initDate=" +
                                                                datosPago.initDate.ToString("yyyy-MM-dd") + "&rn=" +
                                                                renueve.ToString().ToLower() + "&SucId=" + datosPago.idBranch +
                                                                "&PlanId=" + datosPago.idPlan + "&ClienteId=" + datosPago.idClient +
                                                                "&ValuePlan=" + datosPago.value_CI + "&ValuePlanWithOutIva=" +
                                                                datosPago.value_SI + "&btnClose=true&strCodigoPromoActividad=" + datosPago.actPromoCode + "&strCodigoPromoConvenio=" + datosPago.aggreementCode + "&strCodigoPromoCampana=" + datosPago.codigoCampana;
                                    debitAccount.Type = 3;
                                    debitAccount.payCode = getPayCode(datosPago);
                                    debitAccount.PageRedirect = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) +
                                                                HttpContext.Current.Request.ApplicationPath + "/Autoregistro/DebitAccount.aspx?Id=" +
                                                                datosPago.cdgimnasio + "&clientID=" + datosPago.idClient + "&clientName=" +
                                                                datosPago.nameClient + " " + datosPago.surname + "&SucId=" +
                                                                datosPago.idBranch + "&PlanId=" + datosPago.idPlan + "&rn=" +
                                                                renueve + "&ValuePlan=" + datosPago.value_CI +
                                                                "&ValuePlanWithOutIva=" + datosPago.value_SI + "&strCodigoPromoActividad=" + datosPago.actPromoCode + "&strCodigoPromoConvenio=" + datosPago.aggreementCode + "&strCodigoPromoCampana=" + datosPago.codigoCampana;
                                    datosOpenpay.rpta = debitAccount;
                                    return datosOpenpay;
                                }
                                #endregion
                                else
                                {
                                    // For a non-zero total, any automaticDebit other than 1, 2 or
                                    // 3 ends with this message.
                                    throw new Exception("No hay otro medio de pago con Openpay que no sea unico o recurrente");
                                }
                            }


                            #endregion
                        }
                        else
                        {
                            // Any gateway code other than 07 is a configuration error here as
                            // well, raised after the new client has already been registered.
                            throw new Exception("Error en la configuración de la pasarela Openpay");
                        }
                        #endregion
                    }
                    else
                    {
                        // No gateway configuration for the gym, reported after registration, the
                        // mail template and user creation have already run.
                        throw new Exception("No se encontro pasarela configurada");
                    }

                }
                else
                {
                    // The gym or branch is missing for a new user. Nothing has been saved at this
                    // point.
                    throw new Exception("No se encontro Empresa o Sede configurada");
                }
                #endregion
            }
            #endregion
        }
    }
}
