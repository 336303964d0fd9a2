/*
 * Handles a page web method that takes the registration form data and prepares a card payment
 * through the Datafast class. First it checks the commerce and gateway setup, the promotional
 * codes, plan prerequisites and the billing resolution dates. Then it registers or updates the
 * client, asks the gateway for a checkout id, and stores a pending transaction. The renewal and
 * new-registration branches run the same gateway steps; they differ in how the client row is
 * written and how DatosPago is built. saveTransactionDataFast writes the transaction rows for
 * single payments, and validatePromotionalCodes rejects bad codes before anything is saved. Every
 * failure throws an Exception with a Spanish message, and a throw after SaveRegisterClient or
 * UpdateCliente does not undo them in this method.
 */
using Solnotra.NorriVo.AppCode.PaymentGateway_.DataFast;
using Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.AppCode;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using Errores;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.DataFastC;
using System.Web.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {

        /// <summary>
        /// Returns a DatosPagoEnvio holding the checkout id, the return URL, the gateway API URL
        /// and the reference; every other path throws. Order matters: the adviser default, the
        /// debit-account and promo checks, and the prerequisite check all run before any client row
        /// is written. The old pending transaction is read before the new one is saved, so it can
        /// be marked rejected only once the new record exists.
        /// </summary>
        [WebMethod]
        public static DatosPagoEnvio RealizarPagoDatafast(eDatosRegistro datosRegistro, bool renueve)
        {
            #region main

            DataCommerceBll commerceBll = new DataCommerceBll(datosRegistro.cdgimnasio);
            global::NorriVo.Core.Entidades.eDataCommerce dataCommerce = new global::NorriVo.Core.Entidades.eDataCommerce();
            // The commerce record is looked up by gym, branch and metodoPago as an int. Its
            // identifier and transactionalKey become the MID and TID parameters sent to the
            // gateway further down.
            dataCommerce = commerceBll.getByGymBranchPaymentMethod(datosRegistro.cdgimnasio, datosRegistro.idBranch, Convert.ToInt32(datosRegistro.metodoPago));

            global::NorriVo.Core.BLL.PaymentGatewayBll paymentGatewayBll = new global::NorriVo.Core.BLL.PaymentGatewayBll(datosRegistro.cdgimnasio);
            global::NorriVo.Core.DAL.PaymentGateway paymentGateway = new global::NorriVo.Core.DAL.PaymentGateway();
            // The gateway is looked up by gym only. A null result does not stop the method here;
            // it throws "No se encontro pasarela configurada" only after the client has already
            // been registered or updated.
            paymentGateway = paymentGatewayBll.getPaymenGatewayByGym(datosRegistro.cdgimnasio);

            // A metodoPago of 3 is exempt from this check, so dataCommerce can still be null
            // below. The gateway branches check it again before reading its fields.
            if (dataCommerce == null && Convert.ToInt32(datosRegistro.metodoPago) != 3)
            {
                throw new Exception("No existen datos de comercio para este método de pago");
            }

            Funciones functions = new Funciones();

            // Called with the client identification and gym before any validation runs; its result
            // is not kept.
            functions.continueTransaction(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

            // Computed once and reused by both branches: it is passed to ValidateDataRegister and
            // SaveRegisterClient.
            bool inscripcionComercio = getDataCommerce(datosRegistro.idBranch, datosRegistro.cdgimnasio);

            global::NorriVo.Core.DAL.gim_sucursales sucursal = new global::NorriVo.Core.DAL.gim_sucursales();
            global::NorriVo.Core.BLL.SucursalesBll sucursal_bll = new global::NorriVo.Core.BLL.SucursalesBll();
            global::NorriVo.Core.DAL.gim_gimnasio gimnasio = new global::NorriVo.Core.DAL.gim_gimnasio();
            global::NorriVo.Core.BLL.GimnasioBll _gymBll = new global::NorriVo.Core.BLL.GimnasioBll(datosRegistro.cdgimnasio);

            PagoRegistroShop pagos = new PagoRegistroShop();
            DatosPago datosPago;

            ConfiguracionBll configuracionBll = new ConfiguracionBll(datosRegistro.cdgimnasio);
            tblConfiguracion _configuracion = new tblConfiguracion();
            _configuracion = configuracionBll.GetConfiguration(datosRegistro.cdgimnasio);
            // Empty text, null, the text "null" and "0" all count as no adviser. Example: "0" with
            // ComercialPorDefectoAutoregistro "12" becomes "12"; with that setting empty it
            // becomes "999999". When _configuracion is null, the incoming value is kept unchanged.
            if ((datosRegistro.commercialAdviser == "" || datosRegistro.commercialAdviser == "null" || datosRegistro.commercialAdviser == null) || (datosRegistro.commercialAdviser == "0"))
            {
                if (_configuracion != null)
                {
                    if ((_configuracion.ComercialPorDefectoAutoregistro != null) && (_configuracion.ComercialPorDefectoAutoregistro != ""))
                    {
                        datosRegistro.commercialAdviser = _configuracion.ComercialPorDefectoAutoregistro;
                    }
                    else
                    {
                        datosRegistro.commercialAdviser = "999999";
                    }
                }
            }

            // validateDebitAccount runs only when debitAccount is false.
            if (!datosRegistro.debitAccount)
            {
                validateDebitAccount(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            }

            #region prerrequisitos
            // Throws for an unknown company code or a company without an agreement, before any
            // record is written.
            validatePromotionalCodes(datosRegistro);

            gim_planes _planes = new gim_planes();
            global::NorriVo.Core.BLL.PlanesBll planBll = new global::NorriVo.Core.BLL.PlanesBll(datosRegistro.cdgimnasio);
            PlanesUsuarioBll _clientePlanBll = new PlanesUsuarioBll(datosRegistro.cdgimnasio);

            _planes = planBll.GetPlanByIdPlan(datosRegistro.idPlan, datosRegistro.cdgimnasio);

            string cod_prerre = "";
            // Convert.ToString turns a null prerequisite into "", so both "" and "0" mean the plan
            // has no prerequisite.
            cod_prerre = Convert.ToString(_planes.pla_planprerrequisito);

            if (cod_prerre != "" && cod_prerre != "0")
            {

                DataTable _dtClientePlanesPrerrequisito = new DataTable("tblPrerequisito");
                // Lists the client's plans for the prerequisite plan id; a single row is enough to
                // pass.
                _dtClientePlanesPrerrequisito = _clientePlanBll.TablaPlanesCliente(datosRegistro.cdgimnasio, datosRegistro.identifiClient, Convert.ToInt32(cod_prerre));

                if (_dtClientePlanesPrerrequisito.Rows.Count == 0)
                {
                    // The prerequisite plan is loaded only to put its description into the error
                    // message.
                    gim_planes _prerrequisito = planBll.GetPlanByIdPlan(Convert.ToInt32(cod_prerre), datosRegistro.cdgimnasio);
                    throw new Exception("El plan seleccionado : " + _planes.pla_descripc + " tiene un plan prerrequisito llamado: " + _prerrequisito.pla_descripc + " el cual, el cliente aun no cuenta con ninguna factura de ese plan.");
                }
            }
            #endregion
            #region ejecutar registro



            // With renueve true, an existing client is updated (or registered if absent) and
            // DatosPago comes from getDatosPagoRenovacion. With false, the data is always
            // validated and registered, and DatosPago comes from getDatosPago. From the
            // transaction lookup onward both branches run the same gateway code, except that rn in
            // the return URL carries this flag.
            if (renueve)
            {
                #region Renovación   
                gimnasio = _gymBll.GetGymById(datosRegistro.cdgimnasio);
                sucursal = sucursal_bll.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                string razonSocial = "";
                // A missing gym or branch skips everything below and throws at the end of this
                // branch.
                if (gimnasio != null && sucursal != null)
                {
                    razonSocial = gimnasio.gim_nombre_gimnasio == null ? "" : gimnasio.gim_nombre_gimnasio;

                    #region Traer datos de resolución
                    global::NorriVo.Core.BLL.DianBll dianBll = new global::NorriVo.Core.BLL.DianBll(datosRegistro.cdgimnasio);
                    global::NorriVo.Core.DAL.gim_dian dian = new global::NorriVo.Core.DAL.gim_dian();
                    // A null suc_intfkCodigoDianWeb is looked up as id 0; a null resolution throws
                    // straight away.
                    dian = dianBll.GetDianByIdDian(sucursal.suc_intfkCodigoDianWeb == null ? 0 : Convert.ToInt32(sucursal.suc_intfkCodigoDianWeb), datosRegistro.cdgimnasio);

                    if (dian == null)
                    {
                        throw new Exception("No se encontró resolución de facturación configurada");
                    }

                    // The value 16 is kept when either resolution date is missing, so the negative
                    // check below passes. With both dates set, a start date after today or an end
                    // date before today throws. Otherwise the value is the number of whole days
                    // left: an end date ten days after today gives 10, and an end date of today
                    // gives 0, which still passes.
                    int diasResolucion = 16;

                    if ((dian.InitialDate != null) && (dian.FinalDate != null))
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
                            diasResolucion = Convert.ToInt32((dian.FinalDate.Value.Date - DateTime.Now.Date).TotalDays);
                        }
                    }

                    if (diasResolucion < 0)
                    {
                        throw new Exception("la resolución se encuentra vencida");
                    }
                    #endregion

                    #region Renovar los datos del cliente
                    ClientesBll _clienteBll = new ClientesBll(datosRegistro.cdgimnasio);
                    gim_clientes _cliente = new gim_clientes();
                    _cliente = _clienteBll.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                    if (_cliente != null)
                    {
                        _cliente.cli_celular = datosRegistro.cellPhone;
                        _cliente.cli_comercial = Convert.ToDouble(datosRegistro.commercialAdviser);
                        if (datosRegistro.idPais != null && datosRegistro.idPais != 0)
                        {
                            _cliente.cli_intPais = datosRegistro.idPais;
                        }
                        _clienteBll.UpdateCliente(_cliente);
                    }
                    else
                    {
                        //insert del cliente
                        if (SaveRegisterClient(datosRegistro, inscripcionComercio))
                        {
                            //envio de plantilla
                            enviarPlantillaRegistroExitoso(datosRegistro, gimnasio, sucursal);
                            _cliente = new gim_clientes();
                            _cliente = _clienteBll.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                        }
                        else
                        {
                            throw new Exception("Ocurrió un error al registrar los datos. Por favor comuníquese con el administrador del sistema.");
                        }
                    }
                    #endregion
                    #region ejecutar envio de datos a datafast
                    PEL_Transaccion transaccionPending = new PEL_Transaccion();
                    // Read before the new transaction is saved. If a pending one is found, it is
                    // set to "RECHAZADA" only after the new record is stored, so any failure
                    // before that leaves it as it was.
                    transaccionPending = hasTransactionPending(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                    // The same flag is passed to getDatosPagoRenovacion and also decides the
                    // zeroing of the additional values below.
                    bool cobrarInscripcionRenew = cobrarInscripcion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                    datosPago = pagos.getDatosPagoRenovacion(datosRegistro, cobrarInscripcionRenew);
                    // The numeric test on the raw identification is passed to
                    // CreateUserForActiveClient.
                    bool esNumerico = functions.IsNumeric3(datosRegistro.identifiClient);


                    // Runs before the gateway configuration is checked, so the user is created
                    // even when the gateway step later throws.
                    CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, esNumerico);

                    if (cobrarInscripcionRenew)
                    {
                        // Only the two additional-value fields change, and saveTransactionDataFast
                        // stores these zeros in det_dcmValorAdi_CI and det_dcmValorAdi_SI.
                        // totalValue, which is sent as the cart price, keeps what
                        // getDatosPagoRenovacion set.
                        datosPago.valueAdi_CI = 0;
                        datosPago.valueAdi_SI = 0;
                    }

                    if (paymentGateway != null)
                    {
                        // Only a gateway whose Code is "04" is handled; any other code throws the
                        // configuration error.
                        if (paymentGateway.Code == "04")
                        {
                            functions = new Funciones();
                            // UrlApi goes back to the caller as urlDatafast.
                            // saveTransactionDataFast queries the same lookup again for
                            // PaymentGatewayID.
                            string urlDatafast = functions.getPaymenGatewayCodeByGym(datosRegistro.cdgimnasio).UrlApi;
                            string url = "";
                            // Built from the request authority, the application path and the gym's
                            // gim_PEL_PaginaRespuestaPago page. Its query string carries the gym,
                            // the reference, the debit type, the start date as yyyy-MM-dd, the
                            // renewal flag as lowercase "true" or "false", and the branch, plan
                            // and client ids.
                            url = "" + HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/" +
                            gimnasio.gim_PEL_PaginaRespuestaPago +
                            "?idgym=" + datosPago.cdgimnasio +
                            "&ref=" + datosPago.reference +
                            "&autoDeb=" + datosPago.automaticDebit +
                            "&initDate=" + datosPago.initDate.ToString("yyyy-MM-dd") +
                            "&rn=" + renueve.ToString().ToLower() +
                            "&SucId=" + datosPago.idBranch +
                            "&PlanId=" + datosPago.idPlan +
                            "&ClienteId=" + datosPago.idClient;

                            Datafast datafast = new Datafast(datosRegistro.cdgimnasio);

                            #region los add a la entidad datafast
                            DatafastC parametros = new DatafastC();

                            //customer validatation field 
                            // Datos formulario
                            string[] parts = datosRegistro.nameClient.Split(' ');
                            string nombre = parts[0];
                            // Example: nameClient "Ana Maria Lopez" splits into three words, so
                            // nombre2 is "Maria"; lastName "Perez Gomez" gives apellido "Perez".
                            // Words after these are not sent in the middle-name or surname fields.
                            string nombre2 = parts.Length > 1 ? parts[1] : "";
                            string[] parts2 = datosRegistro.lastName.Split(' ');
                            string apellido = parts2[0];
                            string identification = datosPago.idClient;
                            // Pads the identification with leading zeros to ten characters:
                            // "12345" becomes "0000012345". Ids of ten or more characters, null or
                            // empty pass through unchanged. Only the document id gets this
                            // padding; customer_merchantCustomerId receives the raw idClient.
                            if (identification != null && identification != "")
                            {
                                if (identification.Length < 10)
                                {
                                    while (identification.Length < 10)
                                    {
                                        identification = "0" + identification;
                                    }
                                }
                            }
                            string liPais = "";
                            liPais = "EC";
                            //parametros - comprador
                            parametros.customer_givenName = datosRegistro.nameClient;
                            // The given-name field gets the whole nameClient, while the middle
                            // name is only its second word.
                            parametros.customer_middleName = nombre2;
                            parametros.customer_surname = apellido;
                            parametros.customer_ip = datosPago.ipAdress;
                            parametros.customer_merchantCustomerId = datosPago.idClient;
                            parametros.merchantTransactionId = datosPago.reference; //referencia
                            parametros.customer_email = datosRegistro.mail;


                            //documentos que identifican al comprador por ejemplo cedula de ciudadania
                            parametros.customer_identificationDocType = "IDCARD";
                            parametros.customer_identificationDocId = identification;

                            //datos del producto que se esta vendiendo
                            parametros.cart_items_name = datosPago.namePLan == "" || datosPago.namePLan == null ? "Plan" : datosPago.namePLan;
                            // An empty or null plan name and description are replaced with "Plan"
                            // and "No hay".
                            parametros.cart_items_description = datosPago.description == "" || datosPago.description == null ? "No hay" : datosPago.description;
                            parametros.cart_items_price = Convert.ToString(datosPago.totalValue);
                            // The cart always holds a single item priced at the full totalValue.
                            parametros.cart_items_quantity = "1";

                            //datos del comprador
                            parametros.customer_phone = datosRegistro.cellPhone;

                            //datos de dirección de envio
                            parametros.shipping_street1 = datosRegistro.addres;

                            //datos de dirección de facturación
                            parametros.billing_street1 = datosRegistro.addres;

                            //pais
                            parametros.shipping_country = liPais;
                            parametros.billing_country = liPais;

                            //WPWL.WPWL_TEST - WPWL.WPWL_LIVE - EXTERNAL
                            //EXTERNAL
                            parametros.testMode = "EXTERNAL";

                            //info del comercio
                            parametros.customParameters_SHOPPER_VAL_BASE0 = "0";
                            // The three SHOPPER_VAL fields are always sent as "0", whatever the
                            // plan's values.
                            parametros.customParameters_SHOPPER_VAL_BASEIMP = "0";
                            parametros.customParameters_SHOPPER_VAL_IVA = "0";
                            // Reached with a null dataCommerce only when metodoPago was 3, because
                            // the earlier check let that case through. Throwing here stops the
                            // method before identifier is read.
                            if (dataCommerce == null)
                            {
                                throw new Exception("No existen datos de comercio para este método de pago");
                            }
                            // MID and TID come from the commerce record. The ECI, PSERV and
                            // VERSIONDF values below are fixed text.
                            parametros.customParameters_SHOPPER_MID = dataCommerce.identifier;
                            parametros.customParameters_SHOPPER_TID = dataCommerce.transactionalKey;
                            parametros.customParameters_SHOPPER_ECI = "0103910";
                            parametros.customParameters_SHOPPER_PSERV = "17913101";
                            parametros.customParameters_SHOPPER_VERSIONDF = "2";

                            #endregion

                            // Carries gim_nombre_gimnasio, or "" when that name is null.
                            parametros.risk_parameters_USER_DATA2 = razonSocial;
                            string response = "", response2 = "";
                            DatosPagoEnvio datosPagoDatafast = new DatosPagoEnvio();

                            // automaticDebit picks the call. A value of 1 asks CheckoutID and
                            // stores the transaction through saveTransactionDataFast. A value of 2
                            // asks StandAlone and stores it through
                            // saveTransactionSubscriptionDatafast. Any other value throws before
                            // anything is stored.
                            if (datosPago.automaticDebit == 1)
                            {
                                response = datafast.CheckoutID(datosPago, renueve, parametros, dataCommerce);
                                if (response != null)
                                {
                                    if (response != "")
                                    {
                                        datosPagoDatafast.CheckoutID = response;
                                        datosPagoDatafast.datosregistro = datosRegistro;
                                        datosPagoDatafast.url = url;
                                        datosPagoDatafast.urlDatafast = urlDatafast;
                                    }
                                }

                                // A null or empty checkout id throws before the transaction is
                                // saved, so no pending record exists for that attempt.
                                if (string.IsNullOrEmpty(response))
                                {
                                    throw new Exception("No se pudo obtener el identificador de pago de Datafast");
                                }

                                // The method shown below either returns true or throws, and its
                                // own exception message reaches the caller.
                                if (saveTransactionDataFast(datosPago))
                                {
                                    datosPagoDatafast.Referencia_tran = datosPago.reference;
                                    // Once the new transaction is stored, the pending one found
                                    // earlier for this client is overwritten with state
                                    // "RECHAZADA".
                                    if (transaccionPending != null)
                                    {
                                        PEL_TransaccionesBll transaction = new PEL_TransaccionesBll();
                                        transaccionPending.tran_strEstado = "RECHAZADA";
                                        transaction.updateTransaction(transaccionPending);
                                    }


                                    return datosPagoDatafast;
                                }
                                else
                                {
                                    throw new Exception("No se pudo registrar la transacción");
                                }

                            }
                            else if (datosPago.automaticDebit == 2)
                            {

                                // The StandAlone result is not checked for empty. When it is null
                                // or "", the subscription transaction is still saved and
                                // CheckoutID stays unset in the returned object.
                                response2 = datafast.StandAlone(datosPago, renueve, parametros, dataCommerce);

                                if (response2 != null)
                                {
                                    if (response2 != "")
                                    {
                                        datosPagoDatafast.CheckoutID = response2;
                                        datosPagoDatafast.datosregistro = datosRegistro;
                                        datosPagoDatafast.url = url;
                                        datosPagoDatafast.urlDatafast = urlDatafast;
                                    }
                                }

                                if (saveTransactionSubscriptionDatafast(datosPago))
                                {
                                    datosPagoDatafast.Referencia_tran = datosPago.reference;

                                    if (transaccionPending != null)
                                    {
                                        PEL_TransaccionesBll transaction = new PEL_TransaccionesBll();
                                        transaccionPending.tran_strEstado = "RECHAZADA";
                                        transaction.updateTransaction(transaccionPending);
                                    }

                                    return datosPagoDatafast;
                                }
                                else
                                {
                                    throw new Exception("No se pudo registrar la transacción de subscripción");
                                }
                            }
                            else
                            {
                                // Debit type 3 or any other value ends here without a gateway
                                // call.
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
                    #endregion
                }
                else
                {
                    throw new Exception("No se encontro Empresa o Sede configurada");
                }
                #endregion
            }
            else
            {
                #region Nuevo registro
                gimnasio = _gymBll.GetGymById(datosRegistro.cdgimnasio);
                sucursal = sucursal_bll.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                string razonSocial = "";
                if (gimnasio != null && sucursal != null)
                {
                    razonSocial = gimnasio.gim_nombre_gimnasio == null ? "" : gimnasio.gim_nombre_gimnasio;

                    #region Traer datos de resolución
                    global::NorriVo.Core.BLL.DianBll dianBll = new global::NorriVo.Core.BLL.DianBll(datosRegistro.cdgimnasio);
                    global::NorriVo.Core.DAL.gim_dian dian = new global::NorriVo.Core.DAL.gim_dian();
                    // Same resolution lookup and date rules as the renewal branch; a branch
                    // without a configured id is looked up as 0.
                    dian = dianBll.GetDianByIdDian(sucursal.suc_intfkCodigoDianWeb == null ? 0 : Convert.ToInt32(sucursal.suc_intfkCodigoDianWeb), datosRegistro.cdgimnasio);

                    if (dian == null)
                    {
                        throw new Exception("No se encontró resolución de facturación configurada");
                    }

                    int diasResolucion = 16;

                    if ((dian.InitialDate != null) && (dian.FinalDate != null))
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
                            diasResolucion = Convert.ToInt32((dian.FinalDate.Value.Date - DateTime.Now.Date).TotalDays);
                        }
                    }

                    if (diasResolucion < 0)
                    {
                        throw new Exception("la resolución se encuentra vencida");
                    }
                    #endregion

                    // A cdgimnasio of 0 stops the registration before ValidateDataRegister runs.
                    if (datosRegistro != null && datosRegistro.cdgimnasio != 0)
                    {
                        int idGym = datosRegistro.cdgimnasio;

                        // Runs before SaveRegisterClient, so a validation exception leaves no
                        // client row. Unlike renewal, this branch never looks up an existing
                        // client before saving.
                        ValidateDataRegister(datosRegistro, idGym, inscripcionComercio);

                        if (SaveRegisterClient(datosRegistro, inscripcionComercio))
                        {
                            // The welcome template is sent only after a successful save; a failed
                            // save throws instead.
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

                    #region ejecutar envio de datos a datafast
                    PEL_Transaccion transaccionPending = new PEL_Transaccion();
                    transaccionPending = hasTransactionPending(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                    bool cobrarInscripcionDatafast = cobrarInscripcion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                    // getDatosPago takes only the form data; cobrarInscripcionDatafast is used
                    // only to zero the additional values below.
                    datosPago = pagos.getDatosPago(datosRegistro);


                    bool esNumerico = functions.IsNumeric3(datosRegistro.identifiClient);


                    // As in renewal, the user is created before the gateway configuration is known
                    // to be valid.
                    CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, esNumerico);

                    if (cobrarInscripcionDatafast)
                    {
                        datosPago.valueAdi_CI = 0;
                        datosPago.valueAdi_SI = 0;
                    }

                    if (paymentGateway != null)
                    {
                        if (paymentGateway.Code == "04")
                        {
                            functions = new Funciones();
                            string urlDatafast = functions.getPaymenGatewayCodeByGym(datosRegistro.cdgimnasio).UrlApi;
                            string url = "";
                            // Same return URL layout as renewal, with rn set to "false".
                            url = "" + HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/" +
                            gimnasio.gim_PEL_PaginaRespuestaPago +
                            "?idgym=" + datosPago.cdgimnasio +
                            "&ref=" + datosPago.reference +
                            "&autoDeb=" + datosPago.automaticDebit +
                            "&initDate=" + datosPago.initDate.ToString("yyyy-MM-dd") +
                            "&rn=" + renueve.ToString().ToLower() +
                            "&SucId=" + datosPago.idBranch +
                            "&PlanId=" + datosPago.idPlan +
                            "&ClienteId=" + datosPago.idClient;

                            Datafast datafast = new Datafast(datosRegistro.cdgimnasio);

                            #region los add a la entidad datafast
                            DatafastC parametros = new DatafastC();

                            //customer validatation field 
                            // Datos formulario
                            string[] parts = datosRegistro.nameClient.Split(' ');
                            string nombre = parts[0];
                            string nombre2 = parts.Length > 1 ? parts[1] : "";
                            string[] parts2 = datosRegistro.lastName.Split(' ');
                            string apellido = parts2[0];
                            string identification = datosPago.idClient;
                            if (identification != null && identification != "")
                            {
                                if (identification.Length < 10)
                                {
                                    while (identification.Length < 10)
                                    {
                                        identification = "0" + identification;
                                    }
                                }
                            }
                            string liPais = "";
                            liPais = "EC";
                            //parametros - comprador
                            parametros.customer_givenName = datosRegistro.nameClient;
                            parametros.customer_middleName = nombre2;
                            parametros.customer_surname = apellido;
                            parametros.customer_ip = datosPago.ipAdress;
                            parametros.customer_merchantCustomerId = datosPago.idClient;
                            parametros.merchantTransactionId = datosPago.reference; //referencia
                            parametros.customer_email = datosRegistro.mail;


                            //documentos que identifican al comprador por ejemplo cedula de ciudadania
                            parametros.customer_identificationDocType = "IDCARD";
                            parametros.customer_identificationDocId = identification;

                            //datos del producto que se esta vendiendo
                            parametros.cart_items_name = datosPago.namePLan == "" || datosPago.namePLan == null ? "Plan" : datosPago.namePLan;
                            parametros.cart_items_description = datosPago.description == "" || datosPago.description == null ? "No hay" : datosPago.description;
                            parametros.cart_items_price = Convert.ToString(datosPago.totalValue);
                            parametros.cart_items_quantity = "1";

                            //datos del comprador
                            parametros.customer_phone = datosRegistro.cellPhone;

                            //datos de dirección de envio
                            parametros.shipping_street1 = datosRegistro.addres;

                            //datos de dirección de facturación
                            parametros.billing_street1 = datosRegistro.addres;

                            //pais
                            parametros.shipping_country = liPais;
                            parametros.billing_country = liPais;

                            //WPWL.WPWL_TEST - WPWL.WPWL_LIVE - EXTERNAL
                            //EXTERNAL
                            parametros.testMode = "EXTERNAL";

                            //info del comercio
                            parametros.customParameters_SHOPPER_VAL_BASE0 = "0";
                            parametros.customParameters_SHOPPER_VAL_BASEIMP = "0";
                            parametros.customParameters_SHOPPER_VAL_IVA = "0";
                            // Same guard as in renewal: only metodoPago 3 can reach this point
                            // with no commerce record.
                            if (dataCommerce == null)
                            {
                                throw new Exception("No existen datos de comercio para este método de pago");
                            }
                            parametros.customParameters_SHOPPER_MID = dataCommerce.identifier;
                            parametros.customParameters_SHOPPER_TID = dataCommerce.transactionalKey;
                            parametros.customParameters_SHOPPER_ECI = "0103910";
                            parametros.customParameters_SHOPPER_PSERV = "17913101";
                            parametros.customParameters_SHOPPER_VERSIONDF = "2";

                            #endregion

                            parametros.risk_parameters_USER_DATA2 = razonSocial;
                            string response = "", response2 = "";
                            DatosPagoEnvio datosPagoDatafast = new DatosPagoEnvio();

                            // Same dispatch as in renewal; the data sent differs only in how
                            // DatosPago was built and the rn flag.
                            if (datosPago.automaticDebit == 1)
                            {
                                response = datafast.CheckoutID(datosPago, renueve, parametros, dataCommerce);
                                if (response != null)
                                {
                                    if (response != "")
                                    {
                                        datosPagoDatafast.CheckoutID = response;
                                        datosPagoDatafast.datosregistro = datosRegistro;
                                        datosPagoDatafast.url = url;
                                        datosPagoDatafast.urlDatafast = urlDatafast;
                                    }
                                }

                                if (string.IsNullOrEmpty(response))
                                {
                                    throw new Exception("No se pudo obtener el identificador de pago de Datafast");
                                }

                                if (saveTransactionDataFast(datosPago))
                                {
                                    datosPagoDatafast.Referencia_tran = datosPago.reference;
                                    if (transaccionPending != null)
                                    {
                                        PEL_TransaccionesBll transaction = new PEL_TransaccionesBll();
                                        transaccionPending.tran_strEstado = "RECHAZADA";
                                        transaction.updateTransaction(transaccionPending);
                                    }

                                    return datosPagoDatafast;
                                }
                                else
                                {
                                    throw new Exception("No se pudo registrar la transacción");
                                }
                            }
                            else if (datosPago.automaticDebit == 2)
                            {
                                // As in renewal, an empty StandAlone response still leads to a
                                // saved subscription transaction.
                                response2 = datafast.StandAlone(datosPago, renueve, parametros, dataCommerce);

                                if (response2 != null)
                                {
                                    if (response2 != "")
                                    {
                                        datosPagoDatafast.CheckoutID = response2;
                                        datosPagoDatafast.datosregistro = datosRegistro;
                                        datosPagoDatafast.url = url;
                                        datosPagoDatafast.urlDatafast = urlDatafast;
                                    }
                                }

                                if (saveTransactionSubscriptionDatafast(datosPago))
                                {
                                    datosPagoDatafast.Referencia_tran = datosPago.reference;

                                    if (transaccionPending != null)
                                    {
                                        PEL_TransaccionesBll transaction = new PEL_TransaccionesBll();
                                        transaccionPending.tran_strEstado = "RECHAZADA";
                                        transaction.updateTransaction(transaccionPending);
                                    }


                                    return datosPagoDatafast;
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
                        else
                        {
                            throw new Exception("Error en la configuración de la pasarela Datafast");
                        }
                    }
                    else
                    {
                        throw new Exception("No se encontro pasarela configurada");
                    }
                    #endregion
                }
                else
                {
                    throw new Exception("No se encontro Empresa o Sede configurada");
                }

                #endregion
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// Builds a PEL_Transaccion header in state "PENDIENTE" and a PEL_TransaccionDetalle with
        /// plan, branch, amounts and codes copied from DatosPago. It inserts both through
        /// InsertTransaction, then updates the activity promo code and writes a payment log.
        /// Returns true on success and throws when the insert fails; it never returns false.
        /// </summary>
        private static bool saveTransactionDataFast(DatosPago dp)
        {
            string tipoPago = "";
            // Example: automaticDebit 1 gives "UNICO" and 2 gives "SUBSCRIPCIÓN". Any value
            // outside 1 to 3 leaves "".
            switch (dp.automaticDebit)
            {
                case 1:
                    tipoPago = "UNICO";
                    break;
                case 2:
                    tipoPago = "SUBSCRIPCIÓN";
                    break;
                case 3:
                    tipoPago = "DEBITO A TU CUENTA";
                    break;
            }

            Funciones functions = new Funciones();
            dLogs WomplyLog = new dLogs();
            PEL_Transaccion transaccion = new PEL_Transaccion();
            DataCommerceBll commerceBll = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce dataCommerce = new eDataCommerce();

            // Looked up with automaticDebit as the payment-method id, not with the metodoPago the
            // caller used. Its identifier, transactionalKey, merchantID and accountID are copied
            // into the header.
            dataCommerce = commerceBll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            transaccion.cdgimnasio = dp.cdgimnasio;
            transaccion.tran_bitUsada = false;
            transaccion.tran_dtmFecha = DateTime.Now;
            // The header starts with id 0, unused, state pending and payment medium "TC". The
            // bank, franchise and reason fields stay empty until something else fills them.
            transaccion.tran_intTransactionId = 0;
            transaccion.tran_modificado = 1;
            transaccion.tran_strEstado = "PENDIENTE";
            transaccion.tran_strReferencia = dp.reference == null ? "" : dp.reference;
            transaccion.tran_strTipoPago = tipoPago == null ? "" : tipoPago;
            transaccion.tran_Identificador = dataCommerce.identifier;
            transaccion.tran_LlaveTransaccional = dataCommerce.transactionalKey;
            transaccion.tran_LlaveMD5 = "";
            transaccion.MerchantID = dataCommerce.merchantID;
            transaccion.AccountID = dataCommerce.accountID;
            transaccion.PaymentMethodID = dp.automaticDebit;
            transaccion.tran_strAutorizacion_CUS = "";
            transaccion.tran_strCodigoFranquicia = "";
            transaccion.tran_strMedioPago = "TC";
            transaccion.tran_strNombreBanco = "";
            transaccion.tran_strReasonCode = "";
            transaccion.tran_strReasonText = "";
            transaccion.tran_strTipoMoneda = "";
            transaccion.tran_strTokenUtilizado = "";
            // Uses the same per-gym gateway lookup that gave the caller its UrlApi.
            transaccion.tran_PaymentGatewayId = functions.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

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
            Funciones numFunctions = new Funciones();
            // A numeric trimmed idClient is stored as is, so " 12345 " becomes "12345". Otherwise
            // the client is looked up by that text and its cli_identifi is stored; if no client is
            // found, the trimmed text is kept.
            if (numFunctions.IsNumeric(dp.idClient.Trim()))
            {
                transaccionDetalle.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes _clienteInfo = new gim_clientes();
                ClientesBll _clienteBll = new ClientesBll(dp.cdgimnasio);
                _clienteInfo = _clienteBll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (_clienteInfo != null)
                {
                    transaccionDetalle.det_strIdentificacion = _clienteInfo.cli_identifi.ToString().Trim();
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
            // The admin cashing id and its two amounts are copied unchanged from DatosPago.
            transaccionDetalle.det_intAdminCashingId = dp.cashingAdminId;
            transaccionDetalle.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            transaccionDetalle.det_dcmValorAdmin_SI = dp.cashingAdminSI;
            PEL_TransaccionesBll transaccionBll = new PEL_TransaccionesBll(dp.cdgimnasio);

            // Header and detail go in one call. The promo update that follows uses the detail's
            // resolved identification, not the raw idClient.
            if (transaccionBll.InsertTransaction(transaccion, transaccionDetalle))
            {
                if (transaccionDetalle != null)
                {
                    // The activity promo code is updated only when it is non-empty, and only after
                    // the insert has succeeded.
                    if (transaccionDetalle.det_strCodigoPromoActividad != null && transaccionDetalle.det_strCodigoPromoActividad != "")
                    {
                        validatePromotionalCodePromoUpdate(transaccionDetalle.cdgimnasio, transaccionDetalle.det_strCodigoPromoActividad, transaccionDetalle.det_strIdentificacion);
                    }
                }

                LogPagosBll _logPago = new LogPagosBll();

                // InsertLogPago must return 1. Any other result only writes an error through
                // dLogs, and the method still returns true.
                if (_logPago.InsertLogPago(transaccion.tran_strReferencia, transaccion.cdgimnasio, null, null, null) != 1)
                {
                    WomplyLog.EscribirError("No se guardo el log de pago para la transaccion" + transaccion.tran_strReferencia.ToString());
                }

                return true;

            }
            else
            {
                // The message carries tran_intTransactionId as the object holds it after the
                // failed insert.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + transaccion.tran_intTransactionId);
            }
        }

        /// <summary>
        /// Does nothing when withCode is false. typeCode 1 treats promotionalCode as a company NIT:
        /// a missing company throws "Codigo inválido", and a company whose emprcli_bitconvenio
        /// converts to false throws. typeCode 2 is checked by validatePromotionalCodeReferred. Any
        /// other typeCode passes without a check.
        /// </summary>
        private static void validatePromotionalCodes(eDatosRegistro datosRegistro)
        {
            if (datosRegistro.withCode)
            {
                switch (datosRegistro.typeCode)
                {
                    case 1://--- empresa
                        #region codigo empresa
                        Funciones funciones = new Funciones();
                        EmpresasClientesBll empresaBll = new EmpresasClientesBll(datosRegistro.cdgimnasio);
                        gim_empresasclientes empresa = new gim_empresasclientes();

                        empresa = empresaBll.getEmpresaByNit(datosRegistro.promotionalCode, datosRegistro.cdgimnasio);

                        List<eListaValoresPlan> valoresplan = new List<eListaValoresPlan>();

                        if (empresa != null)
                        {
                            // Convert.ToBoolean turns a null flag into false, so such a company is
                            // rejected. Companies that pass fall through to break with nothing
                            // else done.
                            if (System.Convert.ToBoolean(empresa.emprcli_bitconvenio))
                            {
                            }
                            else
                            {
                                throw new Exception("La empresa no tiene convenio");
                            }

                        }
                        else
                        {
                            throw new Exception("Codigo inválido");
                        }

                        #endregion
                        break;
                    case 2://--referido
                        validatePromotionalCodeReferred(datosRegistro.cdgimnasio, datosRegistro.promotionalCode);
                        break;
                }
            }
        }
    }

}
