/*
 * Prepares a Wompi payment for a gym's self-registration shop, either as a renewal or as a new
 * registration. It first loads the gym's commerce data, payment gateway and configuration, fills a
 * default commercial adviser and checks debit account, promotional codes, plan prerequisite and
 * the branch's billing resolution dates. The renewal branch updates a found client from the form
 * or registers a missing one; the other branch always validates and registers a new client. Both
 * branches then build payment data and save a transaction chosen by automaticDebit (1 single, 2
 * recurring, 3 account debit), mark any earlier pending transaction as RECHAZADA, and fill a
 * DatosEnvioWompi with the response URL, customer identity, phone prefix and the total in cents.
 * Every failure throws an Exception with a Spanish message that propagates to the caller, and the
 * two branches repeat the same gateway code with small differences in client lookup.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using System.Data;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using System.Text;
using Solnotra.NorriVo.AppCode.Pagos;
using System.Web.Services;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {

        #region Botón Wompi
        /// <summary>
        /// Static page method, so it can be called from script without a postback. datosRegistro
        /// carries the form data and is changed in place (adviser, and on renewal the client fields
        /// it feeds). renueve picks the branch, and tokenContrato is only copied into recurring
        /// results. Every path either returns a filled DatosEnvioWompi or throws.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static DatosEnvioWompi RealizarPagoWompi(eDatosRegistro datosRegistro, bool renueve, string tokenContrato)
        {
            // Each BLL object is built with the gym code, and every lookup below also passes
            // cdgimnasio, so all data read and written here belongs to the single gym named in
            // datosRegistro.
            DataCommerceBll objDataCommerceBll = new DataCommerceBll(datosRegistro.cdgimnasio);
            eDataCommerce eDataCommerce = new eDataCommerce();
            // Commerce data is keyed by gym, branch and the numeric payment method. If metodoPago
            // cannot be converted, Convert.ToInt32 throws here, before any other step runs.
            eDataCommerce = objDataCommerceBll.getByGymBranchPaymentMethod(datosRegistro.cdgimnasio, datosRegistro.idBranch, Convert.ToInt32(datosRegistro.metodoPago));
            PaymentGatewayBll objPaymentGatewayBll = new PaymentGatewayBll(datosRegistro.cdgimnasio);
            PaymentGateway objPaymentGateway = new PaymentGateway();
            // The gateway is looked up per gym, not per branch. It is only checked near the end: a
            // null gateway or a Code other than "06" throws. Validation, client registration and
            // user creation therefore all run before a missing gateway is reported.
            objPaymentGateway = objPaymentGatewayBll.getPaymenGatewayByGym(datosRegistro.cdgimnasio);

            // Missing commerce data is fatal for every payment method except 3. For method 3 a
            // null eDataCommerce passes, and it is later copied into dataWompi.dataCommerce on the
            // paths that set that field.
            if (eDataCommerce == null && Convert.ToInt32(datosRegistro.metodoPago) != 3) throw new Exception("No existen datos de comercio para este método de pago");

            Funciones funciones = new Funciones();
            // continueTransaction runs before any validation below. Whatever it does for this
            // client and gym has therefore already happened when a later check throws.
            funciones.continueTransaction(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

            // The flag is only handed on: to SaveRegisterClient in both branches and to
            // ValidateDataRegister in the new-registration branch.
            bool requiredDataCommerce = getDataCommerce(datosRegistro.idBranch, datosRegistro.cdgimnasio);

            gim_sucursales objBranch = new gim_sucursales();
            SucursalesBll objBranchBll = new SucursalesBll();
            gim_gimnasio objGym = new gim_gimnasio();
            GimnasioBll objGymBll = new GimnasioBll(datosRegistro.cdgimnasio);
            PagoRegistroShop objPago = new PagoRegistroShop();
            // These objects are placeholders. objGym and objBranch are reassigned inside whichever
            // branch runs, and objDatosPago is assigned once, by getDatosPagoRenovacion or
            // getDatosPago, before it is read.
            DatosPago objDatosPago;

            ConfiguracionBll objConfiguracionBll = new ConfiguracionBll(datosRegistro.cdgimnasio);
            tblConfiguracion config = new tblConfiguracion();
            // config may be null. The adviser default below checks for that, and the renewal field
            // copy replaces a null config with an empty one.
            config = objConfiguracionBll.GetConfiguration(datosRegistro.cdgimnasio);

            // An adviser counts as missing when it is null, empty, "0" or the literal text "null".
            // When config is null the adviser is left as received, so an empty string stays empty.
            if (datosRegistro.commercialAdviser == "" || datosRegistro.commercialAdviser == "null" || datosRegistro.commercialAdviser == null || datosRegistro.commercialAdviser == "0")
            {
                if (config != null)
                {
                    if (config.ComercialPorDefectoAutoregistro != null && config.ComercialPorDefectoAutoregistro != "")
                    {
                        // The gym's configured default adviser takes priority over the fixed
                        // fallback.
                        datosRegistro.commercialAdviser = config.ComercialPorDefectoAutoregistro;
                    }
                    else
                    {
                        // Fixed fallback, used when the configuration exists but names no default
                        // adviser. The value is passed through unchanged.
                        datosRegistro.commercialAdviser = "999999";
                    }
                }
            }
            // validateDebitAccount runs only when the client did not choose debitAccount. With
            // debitAccount true this check is skipped entirely.
            if (!datosRegistro.debitAccount)
            {
                validateDebitAccount(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            }
            // Promotional codes are checked against the whole registration before any plan lookup
            // or client change. An invalid code therefore stops the request before a client is
            // registered or updated.
            validatePromotionalCodes(datosRegistro);

            gim_planes objPlans = new gim_planes();
            PlanesBll objPlansBll = new PlanesBll(datosRegistro.cdgimnasio);
            PlanesUsuarioBll objPlanUsuarioBll = new PlanesUsuarioBll(datosRegistro.cdgimnasio);

            // The plan is read by id and gym. Its prerequisite field decides whether the client
            // must already hold invoices of another plan.
            objPlans = objPlansBll.GetPlanByIdPlan(datosRegistro.idPlan, datosRegistro.cdgimnasio);

            string cadena = "";
            // Appending an empty string turns a null prerequisite into "" and any other value into
            // its text. The test below then treats null, empty and "0" alike as no prerequisite.
            cadena = objPlans.pla_planprerrequisito + "";

            if (cadena != "" && cadena != "0")
            {
                DataTable infoTablePlan = new DataTable("tblPrerequisito");
                // Returns the client's rows for the prerequisite plan id, and any row satisfies
                // the rule. Example: a prerequisite of 12 with no rows for this client throws,
                // with both plan descriptions in the message.
                infoTablePlan = objPlanUsuarioBll.TablaPlanesCliente(datosRegistro.cdgimnasio, datosRegistro.identifiClient, Convert.ToInt32(cadena));

                if (infoTablePlan.Rows.Count > 0)
                {
                    //Existe Plan Prerrequisito
                }
                else
                {
                    // The prerequisite plan is loaded only so its description can appear in the
                    // error.
                    gim_planes objPlansPrerequisite = objPlansBll.GetPlanByIdPlan(Convert.ToInt32(cadena), datosRegistro.cdgimnasio);
                    throw new Exception("El plan seleccionado : " + objPlans.pla_descripc + " tiene un plan prerrequisito llamado: " + objPlansPrerequisite.pla_descripc + " el cual, el cliente aun no cuenta con ninguna factura de ese plan.");
                }
            }

            // renueve picks one of two long branches with the same gateway logic. Renewal updates
            // a found client, registers one if none is found, and builds payment data with
            // getDatosPagoRenovacion. The else branch validates, always registers, and uses
            // getDatosPago.
            if (renueve)
            {
                // Gym and branch are loaded here. Both must exist, otherwise the request ends with
                // the "Empresa o Sede" error at the end of this branch.
                objGym = objGymBll.GetGymById(datosRegistro.cdgimnasio);
                objBranch = objBranchBll.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                string nombreGimnasio = "";

                if (objGym != null && objBranch != null)
                {
                    nombreGimnasio = objGym.gim_nombre_gimnasio == null ? "" : objGym.gim_nombre_gimnasio;

                    DianBll objDianBll = new DianBll(datosRegistro.cdgimnasio);
                    gim_dian objDian = new gim_dian();
                    // The branch's web billing resolution id. A null id becomes 0 and is still
                    // looked up, so a missing resolution shows up as objDian == null and throws
                    // below.
                    int idDian = objBranch.suc_intfkCodigoDianWeb == null ? 0 : Convert.ToInt32(objBranch.suc_intfkCodigoDianWeb);
                    objDian = objDianBll.GetDianByIdDian(idDian, datosRegistro.cdgimnasio);

                    if (objDian == null)
                    {
                        throw new Exception("No se encontró resolución de facturación configurada");
                    }
                    else
                    {
                        // Starting value that is kept when either resolution date is missing. A
                        // resolution without dates therefore passes the negative-days check.
                        int differenceDay = 16;
                        // Dates are compared without time against today's local date. An
                        // InitialDate after today throws "no vigente", a FinalDate before today
                        // throws "vencida", and otherwise the remaining days are counted. Example:
                        // a FinalDate equal to today gives 0 days and is accepted.
                        if (objDian.InitialDate != null && objDian.FinalDate != null)
                        {
                            if (objDian.InitialDate.Value.Date > DateTime.Now.Date)
                            {
                                throw new Exception("La resolución no se encuentra vigente");
                            }
                            else if (objDian.FinalDate.Value.Date < DateTime.Now.Date)
                            {
                                throw new Exception("La resolución  se encuentra vencida");
                            }
                            else if (objDian.FinalDate.Value.Date >= DateTime.Now.Date)
                            {
                                // Both operands are midnight dates, so TotalDays is a whole
                                // number. A FinalDate ten days ahead yields 10.
                                differenceDay = Convert.ToInt32((objDian.FinalDate.Value.Date - DateTime.Now.Date).TotalDays);
                            }
                        }

                        // Rejects a negative day count. differenceDay is not read anywhere else in
                        // this method.
                        if (differenceDay < 0)
                        {
                            throw new Exception("la resolución se encuentra vencida");
                        }

                        ClientesBll objClientesBll = new ClientesBll(datosRegistro.cdgimnasio);
                        gim_clientes objCliente = new gim_clientes();
                        // Renewal looks the client up by identification. A found client is updated
                        // from the form, and a missing one is registered as new in the else part.
                        objCliente = objClientesBll.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                        if (objCliente != null)
                        {
                            // An empty configuration replaces a null one so every flag can be read
                            // below. Convert.ToBoolean turns an unset flag into false, which means
                            // the matching form field is not copied.
                            if (config == null) config = new tblConfiguracion();
                            // Each flag enables copying form fields onto the stored client; fields
                            // whose flag is false keep their stored values. bitNovedadOBG alone
                            // controls four fields: RH, emergency phone, person to call and
                            // relationship.
                            if (Convert.ToBoolean(config.bitNovedadOBG))
                            {
                                objCliente.cli_rh = datosRegistro.RH;
                            }
                            if (Convert.ToBoolean(config.bitNovedadOBG))
                            {
                                objCliente.cli_telefono_emergencia = datosRegistro.TelefonoContacto;
                            }
                            if (Convert.ToBoolean(config.bitNovedadOBG))
                            {
                                objCliente.cli_nombre_Allamar = datosRegistro.llamarA;
                            }
                            if (Convert.ToBoolean(config.bitNovedadOBG))
                            {
                                objCliente.cli_Parentesco = datosRegistro.Parentesco;
                            }
                            // The remaining flags map one to one: EPS, neighbourhood, country,
                            // RUC, how the client heard of the gym, first time at a gym, mobile,
                            // phone, email, stratum and address.
                            if (Convert.ToBoolean(config.bitEpsOBG))
                            {
                                objCliente.cli_intepsc = datosRegistro.idEps;
                            }
                            if (Convert.ToBoolean(config.bitBarrioOBG))
                            {
                                objCliente.cli_barrio = datosRegistro.Barrio;
                            }
                            if (Convert.ToBoolean(config.bitPaisOBG))
                            {
                                objCliente.cli_intPais = datosRegistro.idPais;
                            }
                            if (Convert.ToBoolean(config.bitRUC))
                            {
                                objCliente.RUC = datosRegistro.RUC;
                            }
                            if (Convert.ToBoolean(config.HowKnow))
                            {
                                objCliente.cli_cod_como_supo = datosRegistro.howKnow;
                            }
                            if (Convert.ToBoolean(config.FirstTimeGym))
                            {
                                objCliente.cli_bitprimeravezgym = datosRegistro.firstTimeGym;
                            }
                            if (Convert.ToBoolean(config.bitCelularOBG))
                            {
                                objCliente.cli_celular = datosRegistro.cellPhone;
                            }
                            if (Convert.ToBoolean(config.bitTelefonoOBG))
                            {
                                objCliente.cli_telefono = datosRegistro.phone;
                            }
                            if (Convert.ToBoolean(config.bitEmailOBG))
                            {
                                objCliente.cli_mail = datosRegistro.mail;
                            }
                            if (Convert.ToBoolean(config.bitEstratoOBG))
                            {
                                objCliente.cli_intestrato = datosRegistro.stratum;
                            }
                            if (Convert.ToBoolean(config.bitDireccionOBG))
                            {
                                objCliente.cli_direccio = datosRegistro.addres;
                            }

                            // A non-empty photo is stored twice. The client record gets the UTF-8
                            // bytes of a data-URI string (the png header plus the base64 text, not
                            // decoded image bytes), and GuardarFotoperfil receives the raw base64
                            // text.
                            if (datosRegistro.foto != "")
                            {
                                objCliente.cli_foto = Encoding.UTF8.GetBytes("data:image/png;base64," + datosRegistro.foto);

                                // GuardarFotoperfil is an instance method of this page, but this
                                // web method is static. A fresh page instance is created only so
                                // it can be called.
                                Autoregistro_Shop autoregistro_Shop = new Autoregistro_Shop();

                                autoregistro_Shop.GuardarFotoperfil(datosRegistro.foto, objCliente.cli_identifi, objCliente.cdgimnasio);
                            }

                            // Writes every change made above, including the photo bytes, in one
                            // update.
                            objClientesBll.UpdateCliente(objCliente);
                        }
                        else
                        {
                            // A false result ends the request with a generic registration error.
                            // On success the welcome template is sent with the gym and branch
                            // already loaded.
                            if (SaveRegisterClient(datosRegistro, requiredDataCommerce))
                            {
                                enviarPlantillaRegistroExitoso(datosRegistro, objGym, objBranch);

                                objCliente = new gim_clientes();
                                // Reads the record just stored, so objCliente is no longer null
                                // after registration.
                                objCliente = objClientesBll.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                            }
                            else
                            {
                                throw new Exception("Ocurrió un error al registrar los datos. Por favor comuníquese con el administrador del sistema.");
                            }
                        }

                        PEL_Transaccion objPEL_Transaccion = new PEL_Transaccion();
                        // Any earlier pending transaction for this client is captured now. It is
                        // marked RECHAZADA only after this request's new transaction is saved, so
                        // a failed save leaves the old one as it was. The account-debit path never
                        // marks it.
                        objPEL_Transaccion = hasTransactionPending(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                        // The result is passed to getDatosPagoRenovacion and also decides whether
                        // the additional amounts are zeroed below.
                        bool clientInitialState = cobrarInscripcion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                        objDatosPago = objPago.getDatosPagoRenovacion(datosRegistro, clientInitialState);//Donde se llenan todos los campos de objDatosPago

                        bool clientIdentifiNumeric = funciones.IsNumeric3(datosRegistro.identifiClient);
                        // IsNumeric3 tells CreateUserForActiveClient whether the identification is
                        // numeric. The user is created before the gateway is checked, so it exists
                        // even when the gateway check throws.
                        CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, clientIdentifiNumeric);

                        // When the flag is true, valueAdi_CI and valueAdi_SI are forced to 0 after
                        // getDatosPagoRenovacion has filled them.
                        if (clientInitialState)
                        {
                            objDatosPago.valueAdi_CI = new decimal(0);
                            objDatosPago.valueAdi_SI = new decimal(0);
                        }

                        // Only a gateway whose Code is "06", the code marked as Wompi, is handled.
                        // Any other code throws the configuration error, and a null gateway throws
                        // "No se encontro pasarela configurada".
                        if (objPaymentGateway != null)
                        {
                            if (objPaymentGateway.Code == "06") //WOMPI
                            {
                                Funciones funcionesWompi = new Funciones();
                                string _urlApi = funcionesWompi.getPaymenGatewayCodeByGym(datosRegistro.cdgimnasio).UrlApi;
                                string urlRespuestaPago = "";

                                // Return URL: the request's scheme, host and port from
                                // GetLeftPart(UriPartial.Authority), the application path and the
                                // gym's configured response page. The query carries gym,
                                // reference, automaticDebit, start date as yyyy-MM-dd, the renewal
                                // flag as lowercase "true"/"false", branch, plan, client and
                                // WMP=1.
                                urlRespuestaPago = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                System.Web.HttpContext.Current.Request.ApplicationPath.ToString() + "/" + objGym.gim_PEL_PaginaRespuestaPago +
                                                                    "?Idgym=" + objDatosPago.cdgimnasio +
                                                                    "&ref=" + objDatosPago.reference +
                                                                    "&autoDeb=" + objDatosPago.automaticDebit +
                                                                    "&initDate=" + objDatosPago.initDate.ToString("yyyy-MM-dd") +
                                                                    "&rn=" + renueve.ToString().ToLower() +
                                                                    "&SucId=" + objDatosPago.idBranch +
                                                                    "&PlanId=" + objDatosPago.idPlan +
                                                                    "&ClienteId=" + objDatosPago.idClient +
                                                                    "&WMP=" + 1;

                                // One result object, filled differently on each path. The
                                // account-debit path sets only rpta.
                                DatosEnvioWompi dataWompi = new DatosEnvioWompi();
                                // A zero total takes its own route. Its return URL adds
                                // bitCodPro=1, single payments are saved with
                                // saveTransactionWompi_CODIGOSPROMOCIONALES, and account debit (3)
                                // is not offered, so it throws.
                                if (objDatosPago.totalValue == 0)
                                {
                                    string urlRespuestaPagoCodPromo = "";
                                    urlRespuestaPagoCodPromo = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                        System.Web.HttpContext.Current.Request.ApplicationPath.ToString() + "/" + objGym.gim_PEL_PaginaRespuestaPago +
                                        "?Idgym=" + objDatosPago.cdgimnasio +
                                        "&ref=" + objDatosPago.reference +
                                        "&autoDeb=" + objDatosPago.automaticDebit +
                                        "&initDate=" + objDatosPago.initDate.ToString("yyyy-MM-dd") +
                                        "&rn=" + renueve.ToString().ToLower() +
                                        "&SucId=" + objDatosPago.idBranch +
                                        "&PlanId=" + objDatosPago.idPlan +
                                        "&ClienteId=" + objDatosPago.idClient +
                                        "&WMP=" + 1 + "&bitCodPro=1";

                                    // automaticDebit values follow the comments further down: 1 is
                                    // a single payment, 2 recurring, 3 account debit.
                                    if (objDatosPago.automaticDebit == 1)
                                    {
                                        // A zero single payment returns only commerce data,
                                        // payment data, registration data, the bitCodPro return
                                        // URL and totalValue as text. Customer identity, phone
                                        // prefix and total in cents stay unset.
                                        if (saveTransactionWompi_CODIGOSPROMOCIONALES(objDatosPago))
                                        {
                                            // The earlier pending transaction is rejected only
                                            // once the new one has been saved. It goes through a
                                            // PEL_TransaccionesBll built without a gym code.
                                            if (objPEL_Transaccion != null)
                                            {
                                                PEL_TransaccionesBll objPEL_TransaccionesBll = new PEL_TransaccionesBll();

                                                objPEL_Transaccion.tran_strEstado = "RECHAZADA";
                                                objPEL_TransaccionesBll.updateTransaction(objPEL_Transaccion);
                                            }
                                            dataWompi.dataCommerce = eDataCommerce;
                                            dataWompi.datosPago = objDatosPago;
                                            dataWompi.datosRegistro = datosRegistro;
                                            dataWompi.urlRespuestaPago = urlRespuestaPagoCodPromo;
                                            // Convert.ToString of a zero decimal. The text follows
                                            // the decimal's scale and the current culture, for
                                            // example "0" or "0,00".
                                            dataWompi.totalValue = Convert.ToString(objDatosPago.totalValue);
                                            return dataWompi;
                                        }
                                        else
                                        {
                                            throw new Exception("No se pudo registrar la transacción");
                                        }
                                    }
                                    else if (objDatosPago.automaticDebit == 2)
                                    {
                                        // A zero-total recurring payment uses the ordinary
                                        // subscription save and the return URL without bitCodPro.
                                        // It then builds the same full payload as a non-zero
                                        // recurring payment.
                                        if (saveTransactionSubscriptionWompi(objDatosPago))
                                        {
                                            if (objPEL_Transaccion != null)
                                            {
                                                PEL_TransaccionesBll objPEL_TransaccionesBll = new PEL_TransaccionesBll();

                                                objPEL_Transaccion.tran_strEstado = "RECHAZADA";
                                                objPEL_TransaccionesBll.updateTransaction(objPEL_Transaccion);
                                            }

                                            dataWompi.dataCommerce = eDataCommerce;
                                            dataWompi.datosPago = objDatosPago;
                                            dataWompi.datosRegistro = datosRegistro;
                                            dataWompi.urlRespuestaPago = urlRespuestaPago;
                                            // tokenContrato is copied only on recurring results;
                                            // single payments leave it unset.
                                            dataWompi.tokenContrato = tokenContrato;

                                            #region Resolucion Factura datos Branch

                                            gim_sucursales objBranchResolucionFatura = new gim_sucursales();
                                            SucursalesBll objBranchBllResolucionFatura = new SucursalesBll(datosRegistro.cdgimnasio);
                                            objBranchResolucionFatura = objBranchBllResolucionFatura.GetBranchById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                                            #endregion Resolucion Factura

                                            gim_clientes objClienteFact = new gim_clientes();
                                            ClientesBll objClientesBll1 = new ClientesBll(datosRegistro.cdgimnasio);
                                            // The customer sent on comes from the stored client.
                                            // The first lookup is by identification, and the
                                            // second, by identification string and gym, runs only
                                            // when the first finds nothing.
                                            objClienteFact = objClientesBll1.GetClienteByIdentificacion(objDatosPago.idClient.Trim(), datosRegistro.cdgimnasio);
                                            if (objClienteFact == null)
                                            {
                                                objClienteFact = objClientesBll1.GetClienteByIdentificacionStringYGym(objDatosPago.idClient.Trim(), datosRegistro.cdgimnasio);
                                            }

                                            if (objClienteFact != null)
                                            {
                                                // The identification is trimmed, and the name joins
                                                // given names and both surnames with single spaces.
                                                // A null second surname is concatenated as empty,
                                                // leaving a trailing space.
                                                dataWompi.identificacionCliente = objClienteFact.cli_identifiString.Trim();
                                                dataWompi.nombreCompleto = objClienteFact.cli_nombres + " " + objClienteFact.cli_primer_apellido + " " + objClienteFact.cli_segundo_apellido;
                                            }
                                            else
                                            {
                                                // Fallback when neither lookup finds a client:
                                                // identification, name and surname are taken from
                                                // the payment data.
                                                dataWompi.identificacionCliente = objDatosPago.idClient.ToString().Trim();
                                                dataWompi.nombreCompleto = objDatosPago.nameClient + " " + objDatosPago.surname;
                                            }

                                            gim_Equivalencias gimEquivalencias = new gim_Equivalencias();
                                            // Maps the registration's identification type to the
                                            // gym's equivalence code. When no mapping exists, "CC"
                                            // is sent.
                                            gimEquivalencias = getEquivalenciaTypeIdentificacion(datosRegistro.typeIdentifiClient, datosRegistro.cdgimnasio);
                                            if (gimEquivalencias != null)
                                            {
                                                dataWompi.tipoDeIdentificacionCliente = gimEquivalencias.equi_strEquivalencia;
                                            }
                                            else
                                            {
                                                dataWompi.tipoDeIdentificacionCliente = "CC";
                                            }

                                            // Phone prefix chain: the branch's country id
                                            // (suc_Pais), then that country's Prefijo. The fixed
                                            // "+57" is used whenever the branch, a non-zero
                                            // country id, the country row or a non-empty prefix is
                                            // missing. Example: suc_Pais 0 gives "+57" without a
                                            // lookup.
                                            if (objBranch != null)
                                            {
                                                if (objBranch.suc_Pais != null && objBranch.suc_Pais != 0)
                                                {
                                                    PaisesBll objPaisesBll = new PaisesBll(datosRegistro.cdgimnasio);
                                                    tblPaises objPaises = new tblPaises();
                                                    objPaises = objPaisesBll.getPaises(objBranch.suc_Pais.Value, datosRegistro.cdgimnasio);
                                                    if (objPaises != null)
                                                    {
                                                        dataWompi.prefix = objPaises.Prefijo == null ? "+57" : objPaises.Prefijo.ToString() == "" ? "+57" : objPaises.Prefijo;
                                                    }
                                                    else
                                                    {
                                                        dataWompi.prefix = "+57";
                                                    }
                                                }
                                                else
                                                {
                                                    dataWompi.prefix = "+57";
                                                }
                                            }
                                            else
                                            {
                                                dataWompi.prefix = "+57";
                                            }

                                            string TotalValor = "";
                                            // The total is rounded to two decimals, with midpoints
                                            // rounded away from zero, then printed with the
                                            // current culture. The separator may therefore be a
                                            // comma or a point, and both are handled below. The
                                            // result is the amount in cents without a separator.
                                            TotalValor = Math.Round(Convert.ToDouble(objDatosPago.totalValue), 2, MidpointRounding.AwayFromZero).ToString();
                                            // Comma culture example: 12345.5 prints as "12345,5",
                                            // splits into "12345" and "5", and becomes "1234550".
                                            if (TotalValor.Trim().Contains(","))
                                            {
                                                String[] cents = TotalValor.Split(',');
                                                if (cents.Count() == 0)
                                                {
                                                    TotalValor = "00";
                                                }
                                                else if (cents.Count() == 1)
                                                {
                                                    TotalValor = cents[0] + "00";
                                                }
                                                else if (cents.Count() > 1)
                                                {
                                                    // A two-digit fraction is kept as is, a one-digit
                                                    // fraction gets a trailing 0, and a longer fraction
                                                    // is appended unchanged.
                                                    TotalValor = cents[0] + (cents[1].Length == 2 ? cents[1] : (cents[1].Length == 1 ? cents[1] + "0" : cents[1]));
                                                }
                                            }
                                            else if (TotalValor.Trim().Contains("."))
                                            {
                                                // Point culture: 99.9 becomes "9990" and 12.34
                                                // becomes "1234".
                                                String[] cents = TotalValor.Split('.');
                                                if (cents.Count() == 0)
                                                {
                                                    TotalValor = "00";
                                                }
                                                else if (cents.Count() == 1)
                                                {
                                                    TotalValor = cents[0] + "00";
                                                }
                                                else if (cents.Count() > 1)
                                                {
                                                    TotalValor = cents[0] + (cents[1].Length == 2 ? cents[1] : (cents[1].Length == 1 ? cents[1] + "0" : cents[1]));
                                                }
                                            }
                                            else
                                            {
                                                // Whole amounts print without a separator and get
                                                // two zeros, so 50000 becomes "5000000".
                                                TotalValor = TotalValor + "00";
                                            }
                                            // total holds the cents string. totalValue is not set
                                            // on this path, only on the zero single-payment path.
                                            dataWompi.total = TotalValor;

                                            if (dataWompi != null)
                                            {
                                                return dataWompi;
                                            }
                                            else
                                            {
                                                throw new Exception("No hay Datos para crear Transacciones o Fuentes de Pagos con Wompi");
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("No se pudo registrar la transacción de subscripción");
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("No hay otro medio de pago con Wompi que no sea unico o recurrente");
                                    }
                                }
                                else
                                {
                                    // Non-zero single payment. A false save throws "No se pudo
                                    // registrar la transacción" before the earlier pending
                                    // transaction is touched.
                                    if (objDatosPago.automaticDebit == 1)//PagoUnico
                                    {
                                        if (saveTransactionWompi(objDatosPago))
                                        {
                                            if (objPEL_Transaccion != null)
                                            {
                                                PEL_TransaccionesBll objPEL_TransaccionesBll = new PEL_TransaccionesBll();

                                                objPEL_Transaccion.tran_strEstado = "RECHAZADA";
                                                objPEL_TransaccionesBll.updateTransaction(objPEL_Transaccion);
                                            }

                                            dataWompi.dataCommerce = eDataCommerce;
                                            dataWompi.datosPago = objDatosPago;
                                            dataWompi.datosRegistro = datosRegistro;
                                            // Single payments use the return URL without bitCodPro
                                            // and never receive tokenContrato.
                                            dataWompi.urlRespuestaPago = urlRespuestaPago;

                                            #region Resolucion Factura datos Branch

                                            gim_sucursales objBranchResolucionFatura = new gim_sucursales();
                                            SucursalesBll objBranchBllResolucionFatura = new SucursalesBll(datosRegistro.cdgimnasio);
                                            objBranchResolucionFatura = objBranchBllResolucionFatura.GetBranchById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                                            #endregion Resolucion Factura

                                            gim_clientes objClienteFact = new gim_clientes();
                                            ClientesBll objClientesBll1 = new ClientesBll(datosRegistro.cdgimnasio);
                                            // Same two-step lookup as the recurring path: by
                                            // identification first, then by identification string
                                            // and gym.
                                            objClienteFact = objClientesBll1.GetClienteByIdentificacion(objDatosPago.idClient.Trim(), datosRegistro.cdgimnasio);
                                            if (objClienteFact == null)
                                            {
                                                objClienteFact = objClientesBll1.GetClienteByIdentificacionStringYGym(objDatosPago.idClient.Trim(), datosRegistro.cdgimnasio);
                                            }

                                            if (objClienteFact != null)
                                            {
                                                // Uses the stored identification string rather than
                                                // idClient, trimmed the same way.
                                                dataWompi.identificacionCliente = objClienteFact.cli_identifiString.Trim();
                                                dataWompi.nombreCompleto = objClienteFact.cli_nombres + " " + objClienteFact.cli_primer_apellido + " " + objClienteFact.cli_segundo_apellido;
                                            }
                                            else
                                            {
                                                dataWompi.identificacionCliente = objDatosPago.idClient.ToString().Trim();
                                                dataWompi.nombreCompleto = objDatosPago.nameClient + " " + objDatosPago.surname;
                                            }

                                            gim_Equivalencias gimEquivalencias = new gim_Equivalencias();
                                            // The identification type code falls back to "CC" when
                                            // the gym has no equivalence for the form's type.
                                            gimEquivalencias = getEquivalenciaTypeIdentificacion(datosRegistro.typeIdentifiClient, datosRegistro.cdgimnasio);
                                            if (gimEquivalencias != null)
                                            {
                                                dataWompi.tipoDeIdentificacionCliente = gimEquivalencias.equi_strEquivalencia;
                                            }
                                            else
                                            {
                                                dataWompi.tipoDeIdentificacionCliente = "CC";
                                            }

                                            if (objBranch != null)
                                            {
                                                // A null or zero country id skips the country lookup
                                                // and uses "+57".
                                                if (objBranch.suc_Pais != null && objBranch.suc_Pais != 0)
                                                {
                                                    PaisesBll objPaisesBll = new PaisesBll(datosRegistro.cdgimnasio);
                                                    tblPaises objPaises = new tblPaises();
                                                    objPaises = objPaisesBll.getPaises(objBranch.suc_Pais.Value, datosRegistro.cdgimnasio);
                                                    if (objPaises != null)
                                                    {
                                                        dataWompi.prefix = objPaises.Prefijo == null ? "+57" : objPaises.Prefijo.ToString() == "" ? "+57" : objPaises.Prefijo;
                                                    }
                                                    else
                                                    {
                                                        dataWompi.prefix = "+57";
                                                    }
                                                }
                                                else
                                                {
                                                    dataWompi.prefix = "+57";
                                                }
                                            }
                                            else
                                            {
                                                dataWompi.prefix = "+57";
                                            }

                                            string TotalValor = "";
                                            // Same cents conversion as above. Example: 150000
                                            // prints as "150000" with no separator and becomes
                                            // "15000000".
                                            TotalValor = Math.Round(Convert.ToDouble(objDatosPago.totalValue), 2, MidpointRounding.AwayFromZero).ToString();
                                            if (TotalValor.Trim().Contains(","))
                                            {
                                                String[] cents = TotalValor.Split(',');
                                                if (cents.Count() == 0)
                                                {
                                                    TotalValor = "00";
                                                }
                                                else if (cents.Count() == 1)
                                                {
                                                    TotalValor = cents[0] + "00";
                                                }
                                                else if (cents.Count() > 1)
                                                {
                                                    TotalValor = cents[0] + (cents[1].Length == 2 ? cents[1] : (cents[1].Length == 1 ? cents[1] + "0" : cents[1]));
                                                }
                                            }
                                            else if (TotalValor.Trim().Contains("."))
                                            {
                                                String[] cents = TotalValor.Split('.');
                                                if (cents.Count() == 0)
                                                {
                                                    TotalValor = "00";
                                                }
                                                else if (cents.Count() == 1)
                                                {
                                                    TotalValor = cents[0] + "00";
                                                }
                                                else if (cents.Count() > 1)
                                                {
                                                    TotalValor = cents[0] + (cents[1].Length == 2 ? cents[1] : (cents[1].Length == 1 ? cents[1] + "0" : cents[1]));
                                                }
                                            }
                                            else
                                            {
                                                TotalValor = TotalValor + "00";
                                            }
                                            // The caller receives total as digits only, where the
                                            // last two digits are cents.
                                            dataWompi.total = TotalValor;

                                            if (dataWompi != null)
                                            {
                                                return dataWompi;
                                            }
                                            else
                                            {
                                                throw new Exception("No hay Datos para el Botón de Pagos Wompi");
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("No se pudo registrar la transacción");
                                        }
                                    }
                                    else if (objDatosPago.automaticDebit == 2)//Recurrente
                                    {
                                        // Non-zero recurring payment.
                                        // saveTransactionSubscriptionWompi must succeed before the
                                        // old pending transaction is rejected and the payload is
                                        // built.
                                        if (saveTransactionSubscriptionWompi(objDatosPago))
                                        {
                                            if (objPEL_Transaccion != null)
                                            {
                                                PEL_TransaccionesBll objPEL_TransaccionesBll = new PEL_TransaccionesBll();

                                                objPEL_Transaccion.tran_strEstado = "RECHAZADA";
                                                objPEL_TransaccionesBll.updateTransaction(objPEL_Transaccion);
                                            }

                                            dataWompi.dataCommerce = eDataCommerce;
                                            dataWompi.datosPago = objDatosPago;
                                            dataWompi.datosRegistro = datosRegistro;
                                            dataWompi.urlRespuestaPago = urlRespuestaPago;
                                            // Recurring results are the only ones that carry
                                            // tokenContrato back to the caller.
                                            dataWompi.tokenContrato = tokenContrato;

                                            #region Resolucion Factura datos Branch

                                            gim_sucursales objBranchResolucionFatura = new gim_sucursales();
                                            SucursalesBll objBranchBllResolucionFatura = new SucursalesBll(datosRegistro.cdgimnasio);
                                            objBranchResolucionFatura = objBranchBllResolucionFatura.GetBranchById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                                            #endregion Resolucion Factura

                                            gim_clientes objClienteFact = new gim_clientes();
                                            ClientesBll objClientesBll1 = new ClientesBll(datosRegistro.cdgimnasio);
                                            // Identification lookup with the string-and-gym
                                            // fallback, as on the other renewal paths.
                                            objClienteFact = objClientesBll1.GetClienteByIdentificacion(objDatosPago.idClient.Trim(), datosRegistro.cdgimnasio);
                                            if (objClienteFact == null)
                                            {
                                                objClienteFact = objClientesBll1.GetClienteByIdentificacionStringYGym(objDatosPago.idClient.Trim(), datosRegistro.cdgimnasio);
                                            }

                                            if (objClienteFact != null)
                                            {
                                                dataWompi.identificacionCliente = objClienteFact.cli_identifiString.Trim();
                                                dataWompi.nombreCompleto = objClienteFact.cli_nombres + " " + objClienteFact.cli_primer_apellido + " " + objClienteFact.cli_segundo_apellido;
                                            }
                                            else
                                            {
                                                dataWompi.identificacionCliente = objDatosPago.idClient.ToString().Trim();
                                                dataWompi.nombreCompleto = objDatosPago.nameClient + " " + objDatosPago.surname;
                                            }

                                            gim_Equivalencias gimEquivalencias = new gim_Equivalencias();
                                            gimEquivalencias = getEquivalenciaTypeIdentificacion(datosRegistro.typeIdentifiClient, datosRegistro.cdgimnasio);
                                            if (gimEquivalencias != null)
                                            {
                                                dataWompi.tipoDeIdentificacionCliente = gimEquivalencias.equi_strEquivalencia;
                                            }
                                            else
                                            {
                                                dataWompi.tipoDeIdentificacionCliente = "CC";
                                            }

                                            if (objBranch != null)
                                            {
                                                if (objBranch.suc_Pais != null && objBranch.suc_Pais != 0)
                                                {
                                                    PaisesBll objPaisesBll = new PaisesBll(datosRegistro.cdgimnasio);
                                                    tblPaises objPaises = new tblPaises();
                                                    objPaises = objPaisesBll.getPaises(objBranch.suc_Pais.Value, datosRegistro.cdgimnasio);
                                                    if (objPaises != null)
                                                    {
                                                        // A Prefijo that is null or empty falls back to
                                                        // "+57"; otherwise the country's own prefix is sent.
                                                        dataWompi.prefix = objPaises.Prefijo == null ? "+57" : objPaises.Prefijo.ToString() == "" ? "+57" : objPaises.Prefijo;
                                                    }
                                                    else
                                                    {
                                                        dataWompi.prefix = "+57";
                                                    }
                                                }
                                                else
                                                {
                                                    dataWompi.prefix = "+57";
                                                }
                                            }
                                            else
                                            {
                                                dataWompi.prefix = "+57";
                                            }

                                            string TotalValor = "";
                                            // Rounding before printing keeps at most two fraction
                                            // digits in most cases. Example: 1999.9 becomes
                                            // "1999,9" or "1999.9" depending on culture, and
                                            // "199990" in both.
                                            TotalValor = Math.Round(Convert.ToDouble(objDatosPago.totalValue), 2, MidpointRounding.AwayFromZero).ToString();
                                            if (TotalValor.Trim().Contains(","))
                                            {
                                                String[] cents = TotalValor.Split(',');
                                                if (cents.Count() == 0)
                                                {
                                                    TotalValor = "00";
                                                }
                                                else if (cents.Count() == 1)
                                                {
                                                    TotalValor = cents[0] + "00";
                                                }
                                                else if (cents.Count() > 1)
                                                {
                                                    TotalValor = cents[0] + (cents[1].Length == 2 ? cents[1] : (cents[1].Length == 1 ? cents[1] + "0" : cents[1]));
                                                }
                                            }
                                            else if (TotalValor.Trim().Contains("."))
                                            {
                                                String[] cents = TotalValor.Split('.');
                                                if (cents.Count() == 0)
                                                {
                                                    TotalValor = "00";
                                                }
                                                else if (cents.Count() == 1)
                                                {
                                                    TotalValor = cents[0] + "00";
                                                }
                                                else if (cents.Count() > 1)
                                                {
                                                    TotalValor = cents[0] + (cents[1].Length == 2 ? cents[1] : (cents[1].Length == 1 ? cents[1] + "0" : cents[1]));
                                                }
                                            }
                                            else
                                            {
                                                TotalValor = TotalValor + "00";
                                            }
                                            // The rounded cents string is the value sent as the
                                            // total.
                                            dataWompi.total = TotalValor;

                                            if (dataWompi != null)
                                            {
                                                return dataWompi;
                                            }
                                            else
                                            {
                                                throw new Exception("No hay Datos para crear Transacciones o Fuentes de Pagos con Wompi");
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("No se pudo registrar la transacción de subscripción");
                                        }
                                    }
                                    else if (objDatosPago.automaticDebit == 3)//  Debito automatico
                                    {
                                        // Account debit (3) saves no transaction and rejects no
                                        // earlier one. It only builds a redirect response for the
                                        // caller.
                                        global::NorriVo.Core.Entidades.RespuestaRegistro respuestaRegistro = new global::NorriVo.Core.Entidades.RespuestaRegistro();

                                        // Uses the same response page, but the query starts with
                                        // id instead of Idgym. It also adds the plan value with
                                        // and without IVA, btnClose=true and the three promotional
                                        // codes.
                                        respuestaRegistro.PageAnswerPay = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                            System.Web.HttpContext.Current.Request.ApplicationPath.ToString() + "/" + objGym.gim_PEL_PaginaRespuestaPago + "?id=" + objDatosPago.cdgimnasio +
                                            "&ref=" + objDatosPago.reference + "&autoDeb=" + objDatosPago.automaticDebit + "&initDate=" + objDatosPago.initDate.ToString("yyyy-MM-dd") +
                                            "&rn=" + renueve.ToString().ToLower() + "&SucId=" + objDatosPago.idBranch +
                                            "&PlanId=" + objDatosPago.idPlan + "&ClienteId=" + objDatosPago.idClient + "&ValuePlan=" + objDatosPago.value_CI +
                                            "&ValuePlanWithOutIva=" + objDatosPago.value_SI + "&btnClose=true&strCodigoPromoActividad=" + objDatosPago.actPromoCode +
                                            "&strCodigoPromoConvenio=" + objDatosPago.aggreementCode + "&strCodigoPromoCampana=" + objDatosPago.codigoCampana;

                                        // Type is set to 3, matching the automaticDebit value of
                                        // this path.
                                        respuestaRegistro.Type = 3;
                                        // getPayCode derives the pay code from the payment data
                                        // built above.
                                        respuestaRegistro.payCode = getPayCode(objDatosPago);
                                        // Sends the client to DebitAccount.aspx with gym, client,
                                        // name, branch, plan, values and promotional codes. rn
                                        // here is the bool's own text, "True" or "False", unlike
                                        // the lowercase value in the other URLs.
                                        string pageRedirect = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
                                                               + System.Web.HttpContext.Current.Request.ApplicationPath
                                                               + "/Autoregistro/DebitAccount.aspx?Id=" + objDatosPago.cdgimnasio + "&clientID=" + objDatosPago.idClient +
                                                               "&clientName=" + objDatosPago.nameClient + " " + objDatosPago.surname +
                                                               "&SucId=" + objDatosPago.idBranch + "&PlanId=" + objDatosPago.idPlan + "&rn=" + renueve +
                                                               "&ValuePlan=" + objDatosPago.value_CI + "&ValuePlanWithOutIva=" + objDatosPago.value_SI +
                                                               "&strCodigoPromoActividad=" + objDatosPago.actPromoCode + "&strCodigoPromoConvenio=" + objDatosPago.aggreementCode + "&strCodigoPromoCampana=" + objDatosPago.codigoCampana;
                                        respuestaRegistro.PageRedirect = pageRedirect;

                                        // Only rpta is set. Commerce data, customer fields and the
                                        // total stay unset on this result.
                                        dataWompi.rpta = respuestaRegistro;

                                        return dataWompi;
                                    }
                                    else
                                    {
                                        // Any automaticDebit value other than 1, 2 or 3 ends the
                                        // renewal path with an exception whose message is empty.
                                        throw new Exception("");
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("Error en la configuración de la pasarela Wompi");
                            }
                        }
                        else
                        {
                            throw new Exception("No se encontro pasarela configurada");
                        }
                    }
                }
                else
                {
                    throw new Exception("No se encontro Empresa o Sede configurada");
                }
            }
            else
            {
                // New-registration branch. It runs the same gym, branch and resolution checks as
                // renewal but never updates an existing client.
                objGym = objGymBll.GetGymById(datosRegistro.cdgimnasio);
                objBranch = objBranchBll.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                string nombreGimnasio = "";

                if (objGym != null && objBranch != null)
                {
                    nombreGimnasio = objGym.gim_nombre_gimnasio == null ? "" : objGym.gim_nombre_gimnasio;

                    DianBll objDianBll = new DianBll(datosRegistro.cdgimnasio);
                    gim_dian objDian = new gim_dian();
                    // A null web resolution id becomes 0, and the lookup then yields null and
                    // throws below.
                    int idDian = objBranch.suc_intfkCodigoDianWeb == null ? 0 : Convert.ToInt32(objBranch.suc_intfkCodigoDianWeb);
                    objDian = objDianBll.GetDianByIdDian(idDian, datosRegistro.cdgimnasio);

                    if (objDian == null)
                    {
                        throw new Exception("No se encontró resolución de facturación configurada");
                    }
                    else
                    {
                        // Same rule as in renewal: with either date missing this value is kept and
                        // the resolution passes.
                        int differenceDay = 16;
                        if (objDian.InitialDate != null && objDian.FinalDate != null)
                        {
                            if (objDian.InitialDate.Value.Date > DateTime.Now.Date)
                            {
                                throw new Exception("La resolución no se encuentra vigente");
                            }
                            else if (objDian.FinalDate.Value.Date < DateTime.Now.Date)
                            {
                                throw new Exception("La resolución  se encuentra vencida");
                            }
                            else if (objDian.FinalDate.Value.Date >= DateTime.Now.Date)
                            {
                                // Example: a FinalDate thirty days ahead gives 30, and today gives
                                // 0; both are accepted.
                                differenceDay = Convert.ToInt32((objDian.FinalDate.Value.Date - DateTime.Now.Date).TotalDays);
                            }
                        }

                        if (differenceDay < 0)
                        {
                            throw new Exception("la resolución se encuentra vencida");
                        }

                        // Requires a non-zero gym code. ValidateDataRegister runs first, and then
                        // SaveRegisterClient always inserts the client from the form.
                        if (datosRegistro != null && datosRegistro.cdgimnasio != 0)
                        {
                            int _cdgimnasio = datosRegistro.cdgimnasio;
                            ValidateDataRegister(datosRegistro, _cdgimnasio, requiredDataCommerce);
                            if (SaveRegisterClient(datosRegistro, requiredDataCommerce))
                            {
                                // The welcome template is sent only after a successful save, using
                                // the gym and branch loaded above.
                                enviarPlantillaRegistroExitoso(datosRegistro, objGym, objBranch);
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

                        PEL_Transaccion objPEL_Transaccion = new PEL_Transaccion();
                        // The pending transaction is read after registration, so it reflects the
                        // client as just stored.
                        objPEL_Transaccion = hasTransactionPending(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                        // Here the flag is not passed to getDatosPago. It only decides the zeroing
                        // of the additional amounts below.
                        bool clientInitialState = cobrarInscripcion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                        // Builds the payment data from the registration alone, including
                        // reference, totals and automaticDebit.
                        objDatosPago = objPago.getDatosPago(datosRegistro);

                        bool clientIdentifiNumeric = funciones.IsNumeric3(datosRegistro.identifiClient);
                        // The user is created for the newly registered client before the gateway
                        // is checked.
                        CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, clientIdentifiNumeric);

                        if (clientInitialState)//Si ya habia cliente
                        {
                            objDatosPago.valueAdi_CI = new decimal(0);
                            objDatosPago.valueAdi_SI = new decimal(0);
                        }

                        if (objPaymentGateway != null)
                        {
                            // Only the gateway code marked as Wompi continues; any other code
                            // throws the configuration error.
                            if (objPaymentGateway.Code == "06") //WOMPI
                            {
                                Funciones funcionesWompi = new Funciones();
                                string _urlApi = funcionesWompi.getPaymenGatewayCodeByGym(datosRegistro.cdgimnasio).UrlApi;

                                string urlRespuestaPago = "";

                                // Same return URL shape as in renewal, with rn carrying "false"
                                // here because renueve is false on this branch.
                                urlRespuestaPago = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                System.Web.HttpContext.Current.Request.ApplicationPath.ToString() + "/" + objGym.gim_PEL_PaginaRespuestaPago +
                                                                    "?Idgym=" + objDatosPago.cdgimnasio +
                                                                    "&ref=" + objDatosPago.reference +
                                                                    "&autoDeb=" + objDatosPago.automaticDebit +
                                                                    "&initDate=" + objDatosPago.initDate.ToString("yyyy-MM-dd") +
                                                                    "&rn=" + renueve.ToString().ToLower() +
                                                                    "&SucId=" + objDatosPago.idBranch +
                                                                    "&PlanId=" + objDatosPago.idPlan +
                                                                    "&ClienteId=" + objDatosPago.idClient +
                                                                    "&WMP=" + 1;

                                DatosEnvioWompi dataWompi = new DatosEnvioWompi();
                                // Zero total: single payments go through the promotional-code save
                                // with the bitCodPro URL, recurring payments through the normal
                                // subscription save, and account debit throws.
                                if (objDatosPago.totalValue == 0)
                                {
                                    string urlRespuestaPagoCodPromo = "";
                                    urlRespuestaPagoCodPromo = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                        System.Web.HttpContext.Current.Request.ApplicationPath.ToString() + "/" + objGym.gim_PEL_PaginaRespuestaPago +
                                        "?Idgym=" + objDatosPago.cdgimnasio +
                                        "&ref=" + objDatosPago.reference +
                                        "&autoDeb=" + objDatosPago.automaticDebit +
                                        "&initDate=" + objDatosPago.initDate.ToString("yyyy-MM-dd") +
                                        "&rn=" + renueve.ToString().ToLower() +
                                        "&SucId=" + objDatosPago.idBranch +
                                        "&PlanId=" + objDatosPago.idPlan +
                                        "&ClienteId=" + objDatosPago.idClient +
                                        "&WMP=" + 1 + "&bitCodPro=1";

                                    if (objDatosPago.automaticDebit == 1)
                                    {
                                        // Only after this save succeeds is the earlier pending
                                        // transaction marked RECHAZADA.
                                        if (saveTransactionWompi_CODIGOSPROMOCIONALES(objDatosPago))
                                        {
                                            if (objPEL_Transaccion != null)
                                            {
                                                PEL_TransaccionesBll objPEL_TransaccionesBll = new PEL_TransaccionesBll();

                                                objPEL_Transaccion.tran_strEstado = "RECHAZADA";
                                                objPEL_TransaccionesBll.updateTransaction(objPEL_Transaccion);
                                            }
                                            dataWompi.dataCommerce = eDataCommerce;
                                            dataWompi.datosPago = objDatosPago;
                                            dataWompi.datosRegistro = datosRegistro;
                                            dataWompi.urlRespuestaPago = urlRespuestaPagoCodPromo;
                                            // totalValue is set only on this zero single-payment
                                            // result; other results carry total in cents.
                                            dataWompi.totalValue = Convert.ToString(objDatosPago.totalValue);
                                            return dataWompi;
                                        }
                                        else
                                        {
                                            throw new Exception("No se pudo registrar la transacción");
                                        }
                                    }
                                    else if (objDatosPago.automaticDebit == 2)
                                    {
                                        // A zero-total recurring payment is saved as an ordinary
                                        // subscription and gets the full customer payload.
                                        if (saveTransactionSubscriptionWompi(objDatosPago))
                                        {
                                            if (objPEL_Transaccion != null)
                                            {
                                                PEL_TransaccionesBll objPEL_TransaccionesBll = new PEL_TransaccionesBll();

                                                objPEL_Transaccion.tran_strEstado = "RECHAZADA";
                                                objPEL_TransaccionesBll.updateTransaction(objPEL_Transaccion);
                                            }

                                            dataWompi.dataCommerce = eDataCommerce;
                                            dataWompi.datosPago = objDatosPago;
                                            dataWompi.datosRegistro = datosRegistro;
                                            dataWompi.urlRespuestaPago = urlRespuestaPago;
                                            dataWompi.tokenContrato = tokenContrato;

                                            #region Resolucion Factura datos Branch

                                            gim_sucursales objBranchResolucionFatura = new gim_sucursales();
                                            SucursalesBll objBranchBllResolucionFatura = new SucursalesBll(datosRegistro.cdgimnasio);
                                            objBranchResolucionFatura = objBranchBllResolucionFatura.GetBranchById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                                            #endregion Resolucion Factura

                                            gim_clientes objClienteFact = new gim_clientes();
                                            ClientesBll objClientesBll1 = new ClientesBll(datosRegistro.cdgimnasio);
                                            // This zero-total recurring path still uses the
                                            // two-step client lookup; the non-zero paths below use
                                            // a single lookup.
                                            objClienteFact = objClientesBll1.GetClienteByIdentificacion(objDatosPago.idClient.Trim(), datosRegistro.cdgimnasio);
                                            if (objClienteFact == null)
                                            {
                                                objClienteFact = objClientesBll1.GetClienteByIdentificacionStringYGym(objDatosPago.idClient.Trim(), datosRegistro.cdgimnasio);
                                            }

                                            if (objClienteFact != null)
                                            {
                                                dataWompi.identificacionCliente = objClienteFact.cli_identifiString.Trim();
                                                dataWompi.nombreCompleto = objClienteFact.cli_nombres + " " + objClienteFact.cli_primer_apellido + " " + objClienteFact.cli_segundo_apellido;
                                            }
                                            else
                                            {
                                                dataWompi.identificacionCliente = objDatosPago.idClient.ToString().Trim();
                                                dataWompi.nombreCompleto = objDatosPago.nameClient + " " + objDatosPago.surname;
                                            }

                                            gim_Equivalencias gimEquivalencias = new gim_Equivalencias();
                                            // Falls back to "CC" when no equivalence exists for
                                            // the identification type.
                                            gimEquivalencias = getEquivalenciaTypeIdentificacion(datosRegistro.typeIdentifiClient, datosRegistro.cdgimnasio);
                                            if (gimEquivalencias != null)
                                            {
                                                dataWompi.tipoDeIdentificacionCliente = gimEquivalencias.equi_strEquivalencia;
                                            }
                                            else
                                            {
                                                dataWompi.tipoDeIdentificacionCliente = "CC";
                                            }

                                            if (objBranch != null)
                                            {
                                                // The branch's country decides the phone prefix, and
                                                // "+57" covers every missing step.
                                                if (objBranch.suc_Pais != null && objBranch.suc_Pais != 0)
                                                {
                                                    PaisesBll objPaisesBll = new PaisesBll(datosRegistro.cdgimnasio);
                                                    tblPaises objPaises = new tblPaises();
                                                    objPaises = objPaisesBll.getPaises(objBranch.suc_Pais.Value, datosRegistro.cdgimnasio);
                                                    if (objPaises != null)
                                                    {
                                                        dataWompi.prefix = objPaises.Prefijo == null ? "+57" : objPaises.Prefijo.ToString() == "" ? "+57" : objPaises.Prefijo;
                                                    }
                                                    else
                                                    {
                                                        dataWompi.prefix = "+57";
                                                    }
                                                }
                                                else
                                                {
                                                    dataWompi.prefix = "+57";
                                                }
                                            }
                                            else
                                            {
                                                dataWompi.prefix = "+57";
                                            }

                                            string TotalValor = "";
                                            // Example: 0 prints as "0" and becomes "000".
                                            TotalValor = Math.Round(Convert.ToDouble(objDatosPago.totalValue), 2, MidpointRounding.AwayFromZero).ToString();
                                            if (TotalValor.Trim().Contains(","))
                                            {
                                                String[] cents = TotalValor.Split(',');
                                                if (cents.Count() == 0)
                                                {
                                                    TotalValor = "00";
                                                }
                                                else if (cents.Count() == 1)
                                                {
                                                    TotalValor = cents[0] + "00";
                                                }
                                                else if (cents.Count() > 1)
                                                {
                                                    TotalValor = cents[0] + (cents[1].Length == 2 ? cents[1] : (cents[1].Length == 1 ? cents[1] + "0" : cents[1]));
                                                }
                                            }
                                            else if (TotalValor.Trim().Contains("."))
                                            {
                                                String[] cents = TotalValor.Split('.');
                                                if (cents.Count() == 0)
                                                {
                                                    TotalValor = "00";
                                                }
                                                else if (cents.Count() == 1)
                                                {
                                                    TotalValor = cents[0] + "00";
                                                }
                                                else if (cents.Count() > 1)
                                                {
                                                    TotalValor = cents[0] + (cents[1].Length == 2 ? cents[1] : (cents[1].Length == 1 ? cents[1] + "0" : cents[1]));
                                                }
                                            }
                                            else
                                            {
                                                TotalValor = TotalValor + "00";
                                            }
                                            // The cents string is the only total field set here.
                                            dataWompi.total = TotalValor;
                                            if (dataWompi != null)
                                            {
                                                return dataWompi;
                                            }
                                            else
                                            {
                                                throw new Exception("No hay Datos para crear Transacciones o Fuentes de Pagos con Wompi");
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("No se pudo registrar la transacción de subscripción");
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("No hay otro medio de pago con Wompi que no sea unico o recurrente");
                                    }
                                }
                                else
                                {
                                    // Non-zero single payment for a new client. The earlier
                                    // pending transaction is rejected only after
                                    // saveTransactionWompi succeeds.
                                    if (objDatosPago.automaticDebit == 1)
                                    {
                                        if (saveTransactionWompi(objDatosPago))
                                        {
                                            if (objPEL_Transaccion != null)
                                            {
                                                PEL_TransaccionesBll objPEL_TransaccionesBll = new PEL_TransaccionesBll();

                                                objPEL_Transaccion.tran_strEstado = "RECHAZADA";
                                                objPEL_TransaccionesBll.updateTransaction(objPEL_Transaccion);
                                            }

                                            dataWompi.dataCommerce = eDataCommerce;
                                            dataWompi.datosPago = objDatosPago;
                                            dataWompi.datosRegistro = datosRegistro;
                                            dataWompi.urlRespuestaPago = urlRespuestaPago;

                                            #region Resolucion Factura datos Branch

                                            gim_sucursales objBranchResolucionFatura = new gim_sucursales();
                                            SucursalesBll objBranchBllResolucionFatura = new SucursalesBll(datosRegistro.cdgimnasio);
                                            objBranchResolucionFatura = objBranchBllResolucionFatura.GetBranchById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                                            #endregion Resolucion Factura

                                            gim_clientes objClienteFact = new gim_clientes();
                                            ClientesBll objClientesBll1 = new ClientesBll(datosRegistro.cdgimnasio);
                                            // These new-registration paths look the client up only
                                            // with GetClienteByIdentifiString and the payment
                                            // data's gym code, with no second lookup. A miss falls
                                            // back to the name and surname in the payment data.
                                            objClienteFact = objClientesBll1.GetClienteByIdentifiString(objDatosPago.idClient.Trim(), objDatosPago.cdgimnasio);

                                            if (objClienteFact != null)
                                            {
                                                dataWompi.identificacionCliente = objClienteFact.cli_identifiString.Trim();
                                                dataWompi.nombreCompleto = objClienteFact.cli_nombres + " " + objClienteFact.cli_primer_apellido + " " + objClienteFact.cli_segundo_apellido;
                                            }
                                            else
                                            {
                                                dataWompi.identificacionCliente = objDatosPago.idClient.ToString().Trim();
                                                dataWompi.nombreCompleto = objDatosPago.nameClient + " " + objDatosPago.surname;
                                            }

                                            gim_Equivalencias gimEquivalencias = new gim_Equivalencias();
                                            // Identification type equivalence with "CC" as the
                                            // default, as elsewhere.
                                            gimEquivalencias = getEquivalenciaTypeIdentificacion(datosRegistro.typeIdentifiClient, datosRegistro.cdgimnasio);
                                            if (gimEquivalencias != null)
                                            {
                                                dataWompi.tipoDeIdentificacionCliente = gimEquivalencias.equi_strEquivalencia;
                                            }
                                            else
                                            {
                                                dataWompi.tipoDeIdentificacionCliente = "CC";
                                            }

                                            if (objBranch != null)
                                            {
                                                // Null or zero country id: "+57" is used without a
                                                // country lookup.
                                                if (objBranch.suc_Pais != null && objBranch.suc_Pais != 0)
                                                {
                                                    PaisesBll objPaisesBll = new PaisesBll(datosRegistro.cdgimnasio);
                                                    tblPaises objPaises = new tblPaises();
                                                    objPaises = objPaisesBll.getPaises(objBranch.suc_Pais.Value, datosRegistro.cdgimnasio);
                                                    if (objPaises != null)
                                                    {
                                                        dataWompi.prefix = objPaises.Prefijo == null ? "+57" : objPaises.Prefijo.ToString() == "" ? "+57" : objPaises.Prefijo;
                                                    }
                                                    else
                                                    {
                                                        dataWompi.prefix = "+57";
                                                    }
                                                }
                                                else
                                                {
                                                    dataWompi.prefix = "+57";
                                                }
                                            }
                                            else
                                            {
                                                dataWompi.prefix = "+57";
                                            }

                                            string TotalValor = "";
                                            // Same cents conversion. Example: 75000.25 becomes
                                            // "7500025".
                                            TotalValor = Math.Round(Convert.ToDouble(objDatosPago.totalValue), 2, MidpointRounding.AwayFromZero).ToString();
                                            if (TotalValor.Trim().Contains(","))
                                            {
                                                String[] cents = TotalValor.Split(',');
                                                if (cents.Count() == 0)
                                                {
                                                    TotalValor = "00";
                                                }
                                                else if (cents.Count() == 1)
                                                {
                                                    TotalValor = cents[0] + "00";
                                                }
                                                else if (cents.Count() > 1)
                                                {
                                                    TotalValor = cents[0] + (cents[1].Length == 2 ? cents[1] : (cents[1].Length == 1 ? cents[1] + "0" : cents[1]));
                                                }
                                            }
                                            else if (TotalValor.Trim().Contains("."))
                                            {
                                                String[] cents = TotalValor.Split('.');
                                                if (cents.Count() == 0)
                                                {
                                                    TotalValor = "00";
                                                }
                                                else if (cents.Count() == 1)
                                                {
                                                    TotalValor = cents[0] + "00";
                                                }
                                                else if (cents.Count() > 1)
                                                {
                                                    TotalValor = cents[0] + (cents[1].Length == 2 ? cents[1] : (cents[1].Length == 1 ? cents[1] + "0" : cents[1]));
                                                }
                                            }
                                            else
                                            {
                                                TotalValor = TotalValor + "00";
                                            }
                                            // total is the digits-only cents string the caller
                                            // sends on.
                                            dataWompi.total = TotalValor;
                                            if (dataWompi != null)
                                            {
                                                return dataWompi;
                                            }
                                            else
                                            {
                                                throw new Exception("No hay Datos para el Botón de Pagos Wompi");
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("No se pudo registrar la transacción");
                                        }
                                    }
                                    else if (objDatosPago.automaticDebit == 2)
                                    {
                                        // Non-zero recurring payment for a new client. A false
                                        // subscription save throws, and the old pending
                                        // transaction stays as it was.
                                        if (saveTransactionSubscriptionWompi(objDatosPago))
                                        {
                                            if (objPEL_Transaccion != null)
                                            {
                                                PEL_TransaccionesBll objPEL_TransaccionesBll = new PEL_TransaccionesBll();

                                                objPEL_Transaccion.tran_strEstado = "RECHAZADA";
                                                objPEL_TransaccionesBll.updateTransaction(objPEL_Transaccion);
                                            }

                                            dataWompi.dataCommerce = eDataCommerce;
                                            dataWompi.datosPago = objDatosPago;
                                            dataWompi.datosRegistro = datosRegistro;
                                            dataWompi.urlRespuestaPago = urlRespuestaPago;
                                            // tokenContrato from the request is passed back only
                                            // on recurring results.
                                            dataWompi.tokenContrato = tokenContrato;

                                            #region Resolucion Factura datos Branch

                                            gim_sucursales objBranchResolucionFatura = new gim_sucursales();
                                            SucursalesBll objBranchBllResolucionFatura = new SucursalesBll(datosRegistro.cdgimnasio);
                                            objBranchResolucionFatura = objBranchBllResolucionFatura.GetBranchById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                                            #endregion Resolucion Factura

                                            gim_clientes objClienteFact = new gim_clientes();
                                            ClientesBll objClientesBll1 = new ClientesBll(datosRegistro.cdgimnasio);
                                            // Single lookup, with the payment data's gym code, as
                                            // in the non-zero single path above.
                                            objClienteFact = objClientesBll1.GetClienteByIdentifiString(objDatosPago.idClient.Trim(), objDatosPago.cdgimnasio);

                                            if (objClienteFact != null)
                                            {
                                                dataWompi.identificacionCliente = objClienteFact.cli_identifiString.Trim();
                                                dataWompi.nombreCompleto = objClienteFact.cli_nombres + " " + objClienteFact.cli_primer_apellido + " " + objClienteFact.cli_segundo_apellido;
                                            }
                                            else
                                            {
                                                dataWompi.identificacionCliente = objDatosPago.idClient.ToString().Trim();
                                                dataWompi.nombreCompleto = objDatosPago.nameClient + " " + objDatosPago.surname;
                                            }

                                            gim_Equivalencias gimEquivalencias = new gim_Equivalencias();
                                            gimEquivalencias = getEquivalenciaTypeIdentificacion(datosRegistro.typeIdentifiClient, datosRegistro.cdgimnasio);
                                            if (gimEquivalencias != null)
                                            {
                                                dataWompi.tipoDeIdentificacionCliente = gimEquivalencias.equi_strEquivalencia;
                                            }
                                            else
                                            {
                                                dataWompi.tipoDeIdentificacionCliente = "CC";
                                            }

                                            if (objBranch != null)
                                            {
                                                if (objBranch.suc_Pais != null && objBranch.suc_Pais != 0)
                                                {
                                                    PaisesBll objPaisesBll = new PaisesBll(datosRegistro.cdgimnasio);
                                                    tblPaises objPaises = new tblPaises();
                                                    objPaises = objPaisesBll.getPaises(objBranch.suc_Pais.Value, datosRegistro.cdgimnasio);
                                                    if (objPaises != null)
                                                    {
                                                        // An empty or null Prefijo falls back to "+57".
                                                        dataWompi.prefix = objPaises.Prefijo == null ? "+57" : objPaises.Prefijo.ToString() == "" ? "+57" : objPaises.Prefijo;
                                                    }
                                                    else
                                                    {
                                                        dataWompi.prefix = "+57";
                                                    }
                                                }
                                                else
                                                {
                                                    dataWompi.prefix = "+57";
                                                }
                                            }
                                            else
                                            {
                                                dataWompi.prefix = "+57";
                                            }

                                            string TotalValor = "";
                                            // Rounded to two decimals and printed with the current
                                            // culture before the separator is removed.
                                            TotalValor = Math.Round(Convert.ToDouble(objDatosPago.totalValue), 2, MidpointRounding.AwayFromZero).ToString();
                                            if (TotalValor.Trim().Contains(","))
                                            {
                                                String[] cents = TotalValor.Split(',');
                                                if (cents.Count() == 0)
                                                {
                                                    TotalValor = "00";
                                                }
                                                else if (cents.Count() == 1)
                                                {
                                                    TotalValor = cents[0] + "00";
                                                }
                                                else if (cents.Count() > 1)
                                                {
                                                    TotalValor = cents[0] + (cents[1].Length == 2 ? cents[1] : (cents[1].Length == 1 ? cents[1] + "0" : cents[1]));
                                                }
                                            }
                                            else if (TotalValor.Trim().Contains("."))
                                            {
                                                String[] cents = TotalValor.Split('.');
                                                if (cents.Count() == 0)
                                                {
                                                    TotalValor = "00";
                                                }
                                                else if (cents.Count() == 1)
                                                {
                                                    TotalValor = cents[0] + "00";
                                                }
                                                else if (cents.Count() > 1)
                                                {
                                                    TotalValor = cents[0] + (cents[1].Length == 2 ? cents[1] : (cents[1].Length == 1 ? cents[1] + "0" : cents[1]));
                                                }
                                            }
                                            else
                                            {
                                                TotalValor = TotalValor + "00";
                                            }
                                            // Digits-only cents string, for example "10000" for
                                            // 100.
                                            dataWompi.total = TotalValor;

                                            if (dataWompi != null)
                                            {
                                                return dataWompi;
                                            }
                                            else
                                            {
                                                throw new Exception("No hay Datos para crear Transacciones o Fuentes de Pagos con Wompi");
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("No se pudo registrar la transacción de subscripción");
                                        }
                                    }
                                    else if (objDatosPago.automaticDebit == 3)//debito automatico
                                    {
                                        // Account debit for a new client. No transaction is saved;
                                        // the caller receives redirect data in rpta.
                                        global::NorriVo.Core.Entidades.RespuestaRegistro respuestaRegistro = new global::NorriVo.Core.Entidades.RespuestaRegistro();

                                        respuestaRegistro.PageAnswerPay = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                            System.Web.HttpContext.Current.Request.ApplicationPath.ToString() + "/" + objGym.gim_PEL_PaginaRespuestaPago + "?id=" + objDatosPago.cdgimnasio +
                                            "&ref=" + objDatosPago.reference + "&autoDeb=" + objDatosPago.automaticDebit + "&initDate=" + objDatosPago.initDate.ToString("yyyy-MM-dd") +
                                            "&rn=" + renueve.ToString().ToLower() + "&SucId=" + objDatosPago.idBranch +
                                            "&PlanId=" + objDatosPago.idPlan + "&ClienteId=" + objDatosPago.idClient + "&ValuePlan=" + objDatosPago.value_CI +
                                            "&ValuePlanWithOutIva=" + objDatosPago.value_SI + "&btnClose=true&strCodigoPromoActividad=" + objDatosPago.actPromoCode +
                                            "&strCodigoPromoConvenio=" + objDatosPago.aggreementCode + "&strCodigoPromoCampana=" + objDatosPago.codigoCampana;

                                        // Type 3 matches automaticDebit on this path.
                                        respuestaRegistro.Type = 3;
                                        respuestaRegistro.payCode = getPayCode(objDatosPago);
                                        // rn is concatenated from the bool directly, so it reads
                                        // "False" on this branch, and clientName holds name and
                                        // surname joined by a space.
                                        string pageRedirect = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
                                                               + System.Web.HttpContext.Current.Request.ApplicationPath
                                                               + "/Autoregistro/DebitAccount.aspx?Id=" + objDatosPago.cdgimnasio + "&clientID=" + objDatosPago.idClient +
                                                               "&clientName=" + objDatosPago.nameClient + " " + objDatosPago.surname +
                                                               "&SucId=" + objDatosPago.idBranch + "&PlanId=" + objDatosPago.idPlan + "&rn=" + renueve +
                                                               "&ValuePlan=" + objDatosPago.value_CI + "&ValuePlanWithOutIva=" + objDatosPago.value_SI +
                                                               "&strCodigoPromoActividad=" + objDatosPago.actPromoCode + "&strCodigoPromoConvenio=" + objDatosPago.aggreementCode + "&strCodigoPromoCampana=" + objDatosPago.codigoCampana;
                                        respuestaRegistro.PageRedirect = pageRedirect;

                                        dataWompi.rpta = respuestaRegistro;

                                        return dataWompi;
                                    }
                                    else
                                    {
                                        // automaticDebit values other than 1, 2 and 3 end the
                                        // new-registration path here.
                                        throw new Exception("Pailas");
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("Error en la configuración de la pasarela Wompi");
                            }
                        }
                        else
                        {
                            // Reached when the gym has no payment gateway, after the client has
                            // already been registered and its user created.
                            throw new Exception("No se encontro pasarela configurada");
                        }
                    }
                }
                else
                {
                    // Reached when the gym or the branch could not be loaded; nothing has been
                    // registered for the client at this point.
                    throw new Exception("No se encontro Empresa o Sede configurada");
                }
            }
        }

        #endregion Botón Wompi
    }
}
