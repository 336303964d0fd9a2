/*
 * Records promo-code purchases and grants courtesy plans for the self-registration shop page. The
 * two saveTransaction…_CODIGOSPROMOCIONALES methods turn a DatosPago into a PENDIENTE transaction
 * header and a detail row and insert both through PEL_TransaccionesBll. Only after that insert
 * succeeds do they update the activity promo code and write a payment log.
 * GuardarCortesiaAutoregistro is the web-method entry: it loads the gym, then updates or registers
 * the client, checks the courtesy limit, resolves the commercial adviser and calls
 * GuardarCortesia. GuardarCortesia inserts the courtesy plan row and creates a login for the
 * client when none exists. Failures along this path are thrown as exceptions whose messages reach
 * the caller.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using Solnotra.NorriVo.AppCode;
using System.Web.Script.Serialization;
using MercadoPago.Resource.Payment;
using MercadoPago.DataStructure.Payment;
using MercadoPago.Config;
using Solnotra.NorriVo.AppCode.Pagos;
using NorriVo.Core.BLL;
using Solnotra.NorriVo.Autoregistro;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System.Data;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Builds and stores the transaction for a promo-code purchase. The same automaticDebit
        /// value drives both the tipoPago label and the commerce-data lookup. The method returns
        /// true after a stored transaction; a failed insert throws instead, so callers never
        /// receive false.
        /// </summary>
        static bool saveTransactionWompi_CODIGOSPROMOCIONALES(DatosPago dp)
        {

            // Maps automaticDebit to the stored payment-type label: 1 gives UNICO, 2 gives
            // SUBSCRIPCIÓN and 3 gives DEBITO A TU CUENTA. Any other value keeps the empty string,
            // so tran_strTipoPago is then stored empty rather than null.
            string tipoPago = "";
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


            Funciones funciones = new Funciones();
            Errores.dLogs dL = new Errores.dLogs();
            global::NorriVo.Core.DAL.PEL_Transaccion pelTransaccion = new global::NorriVo.Core.DAL.PEL_Transaccion();
            global::NorriVo.Core.BLL.DataCommerceBll bllDataCommerce = new global::NorriVo.Core.BLL.DataCommerceBll(dp.cdgimnasio);
            global::NorriVo.Core.Entidades.eDataCommerce dataCommerce = new global::NorriVo.Core.Entidades.eDataCommerce();
            // The lookup is keyed by gym, branch and payment method. The result supplies the
            // identifier, transactional key, merchant id and account id copied onto the header
            // below.
            dataCommerce = bllDataCommerce.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            pelTransaccion.cdgimnasio = dp.cdgimnasio;
            pelTransaccion.tran_bitUsada = false;
            pelTransaccion.tran_dtmFecha = DateTime.Now;
            pelTransaccion.tran_intTransactionId = 0;
            pelTransaccion.tran_modificado = 1;
            // Every row starts as PENDIENTE, with tran_intTransactionId 0, tran_bitUsada false and
            // tran_modificado 1.
            pelTransaccion.tran_strEstado = "PENDIENTE";
            // A null reference is stored on the header as an empty string; the payment log below
            // is keyed by this header value.
            pelTransaccion.tran_strReferencia = dp.reference != null ? dp.reference : "";
            pelTransaccion.tran_strTipoPago = tipoPago != null ? tipoPago : "";
            pelTransaccion.tran_Identificador = dataCommerce.identifier;
            pelTransaccion.tran_LlaveTransaccional = dataCommerce.transactionalKey;
            pelTransaccion.tran_LlaveMD5 = "";
            pelTransaccion.MerchantID = dataCommerce.merchantID;
            pelTransaccion.AccountID = dataCommerce.accountID;
            pelTransaccion.PaymentMethodID = dp.automaticDebit;
            pelTransaccion.tran_strAutorizacion_CUS = "";
            pelTransaccion.tran_strCodigoFranquicia = "";
            pelTransaccion.tran_strMedioPago = "0";
            // Fixed markers tag the row as a promo-code payment: payment medium "0" and bank name
            // Codigo Promo. The card- and bank-specific fields stay empty.
            pelTransaccion.tran_strNombreBanco = "Codigo Promo";
            pelTransaccion.tran_strReasonCode = "";
            pelTransaccion.tran_strReasonText = "";
            pelTransaccion.tran_strTipoMoneda = "";
            pelTransaccion.tran_strTokenUtilizado = "";
            // The gateway id comes from the gym's configured payment gateway, independent of the
            // branch and payment method used for the commerce data.
            pelTransaccion.tran_PaymentGatewayId = funciones.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            global::NorriVo.Core.DAL.PEL_TransaccionDetalle transaccionDetalle = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle();
            transaccionDetalle.cdgimnasio = dp.cdgimnasio;
            // The _CI and _SI amount pairs for plan, additional and admin-cashing values are
            // copied exactly as the caller supplied them; nothing here recalculates them.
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
            transaccionDetalle.det_strCodigoPromoCampana = dp.codigoCampana;

            Funciones fn = new Funciones();
            // idClient must not be null, because Trim is called on it. A numeric value is stored
            // as is after trimming; for example "12345" is stored directly. A non-numeric value is
            // looked up as an identifier string and replaced by the matching client's
            // cli_identifi, or stored trimmed when no client matches.
            if (fn.IsNumeric(dp.idClient.Trim()) == true)
            {
                //si el id es número lo guardamos...
                transaccionDetalle.det_strIdentificacion = dp.idClient.Trim();

            }
            else
            {
                // si el id no es un número, buscamos en el sistema el usuario c este email
                // y si lo encontramos guardamos el id interno del cliente
                global::NorriVo.Core.DAL.gim_clientes client = new global::NorriVo.Core.DAL.gim_clientes();
                global::NorriVo.Core.BLL.ClientesBll cBll = new global::NorriVo.Core.BLL.ClientesBll(dp.cdgimnasio);
                client = cBll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (client != null)
                {
                    transaccionDetalle.det_strIdentificacion = client.cli_identifi.ToString().Trim();

                }
                else
                {
                    transaccionDetalle.det_strIdentificacion = dp.idClient.Trim();
                }
            }

            transaccionDetalle.det_strIdentificacionMemb = "";
            transaccionDetalle.det_strNombrePlan = dp.namePLan;
            transaccionDetalle.det_strNombreSucursal = dp.nameBranch;
            // These promo-code rows always record purchase type COMPRA NORMAL and an empty member
            // identification.
            transaccionDetalle.det_strTipoCompra = "COMPRA NORMAL";
            transaccionDetalle.FK_strReferencia = dp.reference;
            transaccionDetalle.det_intAdminCashingId = dp.cashingAdminId;
            transaccionDetalle.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            transaccionDetalle.det_dcmValorAdmin_SI = dp.cashingAdminSI;

            global::NorriVo.Core.BLL.PEL_TransaccionesBll bllTransaccion = new global::NorriVo.Core.BLL.PEL_TransaccionesBll(dp.cdgimnasio);
            // Header and detail go in through one call. The promo update and the payment log run
            // only when it returns true.
            if (bllTransaccion.InsertTransaction(pelTransaccion, transaccionDetalle))
            {
                // Promo usage is updated only when an activity promo code is present. It is keyed
                // by gym, code and the resolved identification, not the raw idClient.
                if ((transaccionDetalle != null) && (transaccionDetalle.det_strCodigoPromoActividad != null) && (transaccionDetalle.det_strCodigoPromoActividad != ""))
                {
                    validatePromotionalCodePromoUpdate(transaccionDetalle.cdgimnasio, transaccionDetalle.det_strCodigoPromoActividad, transaccionDetalle.det_strIdentificacion);
                }

                //Despues de que la transacción se haya guardado inserta un log de pago.
                global::NorriVo.Core.BLL.LogPagosBll bllLogPagos = new global::NorriVo.Core.BLL.LogPagosBll();
                // The log uses the header's reference, which is empty when dp.reference was null.
                // A result other than 1 is only written to the error log, so a missing log never
                // fails the purchase.
                int resLog = bllLogPagos.InsertLogPago(pelTransaccion.tran_strReferencia, pelTransaccion.cdgimnasio, null, null, null);
                if (resLog != 1)
                {
                    dL.EscribirError("No se guardo el log de pago para la transaccion" + pelTransaccion.tran_strReferencia.ToString());
                }

                return true;

            }
            else
            {
                // An insert failure throws with this user-facing message, carrying whatever
                // tran_intTransactionId the header holds at that moment.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + pelTransaccion.tran_intTransactionId);
            }
        }
        //*********************----** - METODOS PARA PROCESAR LOS CODIGOS PROMOCIONALES - **-*************************
        static bool saveTransactionOpenpay_CODIGOSPROMOCIONALES(DatosPago dp)
        {

            // Builds and stores the header and detail exactly as
            // saveTransactionWompi_CODIGOSPROMOCIONALES does, including this
            // automaticDebit-to-label mapping. A change to either record layout has to be repeated
            // in both methods to keep the rows from both gateways alike.
            string tipoPago = "";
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


            Funciones funciones = new Funciones();
            Errores.dLogs dL = new Errores.dLogs();
            global::NorriVo.Core.DAL.PEL_Transaccion pelTransaccion = new global::NorriVo.Core.DAL.PEL_Transaccion();
            global::NorriVo.Core.BLL.DataCommerceBll bllDataCommerce = new global::NorriVo.Core.BLL.DataCommerceBll(dp.cdgimnasio);
            global::NorriVo.Core.Entidades.eDataCommerce dataCommerce = new global::NorriVo.Core.Entidades.eDataCommerce();
            // Commerce keys are looked up per gym, branch and payment method, and their
            // identifier, keys and merchant/account ids are copied onto the header.
            dataCommerce = bllDataCommerce.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);

            pelTransaccion.cdgimnasio = dp.cdgimnasio;
            pelTransaccion.tran_bitUsada = false;
            pelTransaccion.tran_dtmFecha = DateTime.Now;
            pelTransaccion.tran_intTransactionId = 0;
            pelTransaccion.tran_modificado = 1;
            pelTransaccion.tran_strEstado = "PENDIENTE";
            pelTransaccion.tran_strReferencia = dp.reference != null ? dp.reference : "";
            pelTransaccion.tran_strTipoPago = tipoPago != null ? tipoPago : "";
            pelTransaccion.tran_Identificador = dataCommerce.identifier;
            pelTransaccion.tran_LlaveTransaccional = dataCommerce.transactionalKey;
            pelTransaccion.tran_LlaveMD5 = "";
            pelTransaccion.MerchantID = dataCommerce.merchantID;
            pelTransaccion.AccountID = dataCommerce.accountID;
            pelTransaccion.PaymentMethodID = dp.automaticDebit;
            pelTransaccion.tran_strAutorizacion_CUS = "";
            pelTransaccion.tran_strCodigoFranquicia = "";
            pelTransaccion.tran_strMedioPago = "0";
            pelTransaccion.tran_strNombreBanco = "Codigo Promo";
            pelTransaccion.tran_strReasonCode = "";
            pelTransaccion.tran_strReasonText = "";
            pelTransaccion.tran_strTipoMoneda = "";
            pelTransaccion.tran_strTokenUtilizado = "";
            pelTransaccion.tran_PaymentGatewayId = funciones.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            global::NorriVo.Core.DAL.PEL_TransaccionDetalle transaccionDetalle = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle();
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
            transaccionDetalle.det_strCodigoPromoCampana = dp.codigoCampana;

            Funciones fn = new Funciones();
            // The same identification rule applies here: a numeric idClient is kept after
            // trimming. Otherwise the matching client's cli_identifi is used, falling back to the
            // trimmed input when no client is found.
            if (fn.IsNumeric(dp.idClient.Trim()) == true)
            {
                //si el id es número lo guardamos...
                transaccionDetalle.det_strIdentificacion = dp.idClient.Trim();

            }
            else
            {
                // si el id no es un número, buscamos en el sistema el usuario c este email
                // y si lo encontramos guardamos el id interno del cliente
                global::NorriVo.Core.DAL.gim_clientes client = new global::NorriVo.Core.DAL.gim_clientes();
                global::NorriVo.Core.BLL.ClientesBll cBll = new global::NorriVo.Core.BLL.ClientesBll(dp.cdgimnasio);
                client = cBll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (client != null)
                {
                    transaccionDetalle.det_strIdentificacion = client.cli_identifi.ToString().Trim();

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

            global::NorriVo.Core.BLL.PEL_TransaccionesBll bllTransaccion = new global::NorriVo.Core.BLL.PEL_TransaccionesBll(dp.cdgimnasio);
            // The promo update and the payment log depend on this combined insert returning true.
            if (bllTransaccion.InsertTransaction(pelTransaccion, transaccionDetalle))

            {
                if ((transaccionDetalle != null) && (transaccionDetalle.det_strCodigoPromoActividad != null) && (transaccionDetalle.det_strCodigoPromoActividad != ""))
                {
                    validatePromotionalCodePromoUpdate(transaccionDetalle.cdgimnasio, transaccionDetalle.det_strCodigoPromoActividad, transaccionDetalle.det_strIdentificacion);
                }
                //Despues de que la transacción se haya guardado inserta un log de pago.
                global::NorriVo.Core.BLL.LogPagosBll bllLogPagos = new global::NorriVo.Core.BLL.LogPagosBll();
                // The payment log is written after the transaction; a result other than 1 is only
                // logged as an error and does not change the true result.
                int resLog = bllLogPagos.InsertLogPago(pelTransaccion.tran_strReferencia, pelTransaccion.cdgimnasio, null, null, null);
                if (resLog != 1)
                {
                    dL.EscribirError("No se guardo el log de pago para la transaccion" + pelTransaccion.tran_strReferencia.ToString());
                }

                return true;

            }
            else
            {
                // A failed insert throws rather than returning false, so this method likewise only
                // ever returns true.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + pelTransaccion.tran_intTransactionId);
            }


        }
        /// <summary>
        /// Page web method that grants the gym's configured courtesy plan to a self-registering
        /// client and returns the gym's registration URL. Every failure is thrown as an exception.
        /// The string cdgimnasio is parsed for the gym, plan and courtesy-limit lookups, while
        /// client, configuration and redirect lookups use datosRegistro.cdgimnasio, so both must
        /// name the same gym.
        /// </summary>
        [WebMethod]
        public static string GuardarCortesiaAutoregistro(string cdgimnasio, bool rn, string CodigoCortesiaAutoregistro, string CortesiaAutoregistro, string sucursal, eDatosRegistro datosRegistro)
        {
            string respuesta = "";
            gim_gimnasio gim = new global::NorriVo.Core.DAL.gim_gimnasio();
            GimnasioBll gb = new GimnasioBll(Convert.ToInt32(cdgimnasio));
            gim = gb.GetGymById(Convert.ToInt32(cdgimnasio));
            if (gim != null)
            {
                // A courtesy can be granted only when the gym has a positive
                // gim_codigo_plan_generacion_cortesias; that plan id is the one GuardarCortesia
                // assigns.
                if ((gim.gim_codigo_plan_generacion_cortesias != null) && (gim.gim_codigo_plan_generacion_cortesias > 0))
                {
                    Funciones f = new Funciones();
                    // Computed once before the rn branch; only the new-client path passes it on,
                    // to validation and registration.
                    bool bdatacommer = getDataCommerce(datosRegistro.idBranch, datosRegistro.cdgimnasio);


                    // With rn true, a user is created if needed and the client found by
                    // identification has its phone, RUC, adviser, country and photo refreshed.
                    // With rn false, the form data is validated and a new client is registered,
                    // and a failed registration throws.
                    if (rn == true)
                    {

                        // The IsNumeric3 result is passed along so CreateUserForActiveClient knows
                        // whether identifiClient is numeric.
                        bool resul = f.IsNumeric3(datosRegistro.identifiClient);

                        CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, resul);
                        global::NorriVo.Core.BLL.ClientesBll cb = new global::NorriVo.Core.BLL.ClientesBll(datosRegistro.cdgimnasio);
                        global::NorriVo.Core.DAL.gim_clientes cli = new global::NorriVo.Core.DAL.gim_clientes();
                        cli = cb.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                        if (cli != null)
                        {
                            cli.cli_celular = datosRegistro.cellPhone;
                            cli.RUC = datosRegistro.RUC;
                            double comercialCli;
                            // The adviser is overwritten only when commercialAdviser parses as a
                            // double; otherwise the stored value stays.
                            if (double.TryParse(datosRegistro.commercialAdviser, out comercialCli))
                            {
                                cli.cli_comercial = comercialCli;
                            }
                            // The country is overwritten only for a non-null, non-zero idPais.
                            if ((datosRegistro.idPais != null) && (datosRegistro.idPais != 0))
                            {
                                cli.cli_intPais = datosRegistro.idPais;
                            }
                            // A non-empty Base64 photo is converted into cli_foto. It is also
                            // saved as the profile photo through a new page instance, keyed by the
                            // client's identification and gym.
                            if (datosRegistro.foto != "")
                            {
                                cli.cli_foto = Base64ToImage(datosRegistro.foto);
                                Autoregistro_Shop autoregistroShop = new Autoregistro_Shop();
                                autoregistroShop.GuardarFotoperfil(datosRegistro.foto, cli.cli_identifi, cli.cdgimnasio);

                            }
                            // The update runs only when the client was found; a missing client is
                            // skipped without any error.
                            cb.UpdateCliente(cli);
                        }
                    }
                    else
                    {
                        int cId = datosRegistro.cdgimnasio;

                        ValidateDataRegisterCortesia(datosRegistro, cId, bdatacommer);
                        //cuando no está creado el cliente lo quiero crear y asignarle el plan 
                        if (!SaveRegisterClient(datosRegistro, bdatacommer))
                        {
                            throw new Exception("Ocurrió un error al registrar los datos. Por favor comuníquese con el administrador del sistema.");
                        }
                    }
                    global::NorriVo.Core.DAL.gim_planes plan = new global::NorriVo.Core.DAL.gim_planes();
                    global::NorriVo.Core.BLL.PlanesBll bllplan = new global::NorriVo.Core.BLL.PlanesBll(Convert.ToInt32(cdgimnasio));
                    // The gym's configured courtesy plan id is looked up here; when no plan is
                    // found, the configured-plan error below is thrown.
                    plan = bllplan.GetPlanByIdPlan(Convert.ToInt32(gim.gim_codigo_plan_generacion_cortesias), Convert.ToInt32(cdgimnasio));
                    if (plan != null)
                    {
                        int tiquetesDia = 0;
                        if (plan.pla_tipo == "M")
                        {

                            if (plan.pla_tipoMensualidad == "D")
                            {
                                tiquetesDia = plan.pla_cantidad.Value;
                            }
                            if (plan.pla_tipoMensualidad == "M")
                            {
                                tiquetesDia = 0;
                            }
                        }
                        else if (plan.pla_tipo == "T")
                        {
                            tiquetesDia = plan.pla_cantidad.Value;
                        }


                        ////***************----- Validar La cantida de cortesias****--******


                        /*Al guardar un plan de cortesía ,el sistema debe primero validar la configuración 
                         * "Validar Cantidad Máxima de Cortesías" 
                         */
                        DataTable DtTabla;
                        global::NorriVo.Core.BLL.ClientesBll dtbllCli = new global::NorriVo.Core.BLL.ClientesBll(Convert.ToInt32(cdgimnasio));
                        DataTable dt = new DataTable("XD");
                        // The courtesy limit is checked after the client was updated or
                        // registered, so a rejected courtesy still leaves those changes. Only the
                        // last row's Respuesta text is kept. If it contains Alerta, that text
                        // becomes the exception message and no plan is inserted.
                        DtTabla = dtbllCli.ValidarCantidaddeCortesiasConfiguracionCliente(Convert.ToInt32(cdgimnasio), datosRegistro.identifiClient.Trim());
                        string ObservacionEspe = "";
                        if (DtTabla.Rows.Count > 0)
                        {
                            foreach (DataRow row in DtTabla.Rows)
                            {
                                ObservacionEspe = row["Respuesta"].ToString();
                            }
                       
                         if (ObservacionEspe.Contains("Alerta"))
                         {
                                throw new Exception(ObservacionEspe);

                        }
                        }


                        global::NorriVo.Core.BLL.ConfiguracionBll cb = new global::NorriVo.Core.BLL.ConfiguracionBll(datosRegistro.cdgimnasio);
                        tblConfiguracion config = new global::NorriVo.Core.DAL.tblConfiguracion();
                        config = cb.GetConfiguration(datosRegistro.cdgimnasio);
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

                        gim_gimnasio gi = new gim_gimnasio();
                        GimnasioBll bgi = new GimnasioBll(datosRegistro.cdgimnasio);
                        gi = bgi.GetGymById(datosRegistro.cdgimnasio);

                        string urlRedirect = "";
                        if (gi != null)
                        {

                            // The URL is built from the request's scheme and host, the application
                            // path, "/", gim_urlRegistro and "?Id=" plus the gym id; for gym 5 it
                            // ends in "?Id=5". It stays empty when the gym lookup fails, and that
                            // empty string is still what is returned on success.
                            urlRedirect = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/" + gi.gim_urlRegistro + "?Id=" + gi.cdgimnasio;

                        }
                        // The configured plan id is turned into a string, which GuardarCortesia
                        // parses back. GuardarCortesia returns the courtesy invoice number as
                        // text, and any non-empty result counts as success.
                        respuesta = GuardarCortesia(Convert.ToInt32(cdgimnasio), datosRegistro.identifiClient, Convert.ToInt32(gim.gim_codigo_plan_generacion_cortesias).ToString(), datosRegistro.idBranch, Convert.ToDouble(datosRegistro.commercialAdviser)).ToString();
                        if (respuesta != null && respuesta != "")
                        {
                            return urlRedirect;
                        }
                        else
                        {
                            throw new Exception("No se pudo crear la cortesía ");
                        }
                    }
                    else
                    {
                        throw new Exception("El Plan que se configuro no se encuentra en la tabla de Planes");
                    }
                }
                else
                {
                    throw new Exception("Error,No se Encuentra Un Plan configurado para asignar la Cortesía al Cliente");
                }
            }
            else
            {
                throw new Exception("Error,No se Encuentra Gimnasio");
            }
        }

        /// <summary>
        /// Inserts a zero-value courtesy plan row for the identification and returns its invoice
        /// number as a string, then ensures the client has a login. The plan must exist, because
        /// its fields are read without a null check.
        /// </summary>
        public static string GuardarCortesia(int cdgimnasio, string identificacion, string CodigoPlan, int IdSucursal, double idcomercial)
        {
            global::NorriVo.Core.BLL.PlanesUsuarioEspecialBll blle = new global::NorriVo.Core.BLL.PlanesUsuarioEspecialBll(cdgimnasio);
            global::NorriVo.Core.DAL.gim_planes_usuario_especiales e = new global::NorriVo.Core.DAL.gim_planes_usuario_especiales();

            int codigoPlanInt = Convert.ToInt32(CodigoPlan);
            int tiquetesDia = 0;
            global::NorriVo.Core.BLL.PlanesBll plb = new global::NorriVo.Core.BLL.PlanesBll(cdgimnasio);
            global::NorriVo.Core.DAL.gim_planes pl = new global::NorriVo.Core.DAL.gim_planes();
            pl = plb.GetPlanByIdPlan(codigoPlanInt, cdgimnasio);
            // Available tickets are set as follows: type M with pla_tipoMensualidad D takes
            // pla_cantidad, type M with M gets 0, type T takes pla_cantidad, and any other type
            // keeps 0. For example, a T plan with pla_cantidad 10 gives 10 tickets. pla_cantidad
            // must have a value in the D and T cases.
            if (pl.pla_tipo == "M")
            {
                if (pl.pla_tipoMensualidad == "D")
                {
                    tiquetesDia = pl.pla_cantidad.Value;
                }
                if (pl.pla_tipoMensualidad == "M")
                {
                    tiquetesDia = 0;
                }
            }
            else if (pl.pla_tipo == "T")
            {
                tiquetesDia = pl.pla_cantidad.Value;
            }
            e.plusu_fecha_compra = DateTime.Now;
            e.plusu_identifi_cliente = identificacion;
            e.plusu_codigo_plan = codigoPlanInt;
            e.plusu_tiq_disponible = tiquetesDia;
            e.plusu_descripc_anulada = "Solicitud de cortesía en Autoregistro";
            DatosFechas dtf = new DatosFechas();
            // Dates come from ListaFechaFinIni_Esp. When it returns null, the courtesy starts at
            // today's midnight and expires 24 hours after now. For example, a request at 15:00
            // starts at 00:00 today and expires at 15:00 tomorrow.
            dtf = ListaFechaFinIni_Esp(cdgimnasio, identificacion, codigoPlanInt.ToString());
            if (dtf != null)
            {
                e.plusu_fecha_inicio = Convert.ToDateTime(dtf.fechainicio);
                e.plusu_fecha_vcto = Convert.ToDateTime(dtf.fechafin);
            }
            else
            {
                e.plusu_fecha_inicio = DateTime.Now.Date;
                e.plusu_fecha_vcto = DateTime.Now.AddDays(1);
            }
            e.numero_Cambio = 0;
            e.plusu_descuento = 0;
            e.plusu_est_impreso = false;
            e.plusu_est_copia = false;
            e.plusu_est_anulada = false;
            e.plusu_avisado = false;
            // Courtesy rows carry no charge: value, tax, discount and points are 0, quantity is 1,
            // and the printed, copy, void and notified flags are false.
            e.plusu_valor = 0;
            e.plusu_sucursal = IdSucursal;
            e.plusu_valor_iva = 0;
            e.plusu_cantidad = 1;
            e.plusu_dias_congelados = 0;
            e.plusu_modificado = 1;
            e.plusu_sede = 0;
            // The total ticket count comes from pla_can_tiq_spi, separate from the available
            // tickets computed above; it must be non-null because .Value is read.
            e.plusu_intcantidadtotaltiquetes = pl.pla_can_tiq_spi.Value;
            e.plusu_intfkSucursalPlan = IdSucursal;
            e.plusu_fkdia_codigo = 0;
            e.plusu_bitAbonado = false;
            e.plusu_bitBolsaDinero = false;
            e.plusu_empresasclientes = "";
            e.plusu_numero_fact_titular = 0;
            e.plusu_fkdia_codigo = 0;
            e.plusu_empresasclientes = "";
            e.plusu_comercial = (double)idcomercial;
            e.plusu_strAutorizacion = "";
            e.bool_modificado_replica = true;
            e.plusu_puntosdisponibles = 0;
            e.cdgimnasio = cdgimnasio;
            // The next courtesy consecutive is taken before the insert; this number is what the
            // method returns.
            e.plusu_numero_fact = blle.getConsecutivoCortesia(cdgimnasio);
            e.plusu_usuario = "";
            string numeroFact = "";
            // A failed insert throws instead of producing an empty number.
            if (blle.InsertPlanUsuarioEsp2(e))
            {
                numeroFact = e.plusu_numero_fact.ToString();
            }
            else
            {
                throw new Exception("Error, No se pudo insertar el registro");
            }
            if (numeroFact != "")
            {

                global::NorriVo.Core.DAL.gim_clientes clientex = new global::NorriVo.Core.DAL.gim_clientes();
                global::NorriVo.Core.BLL.ClientesBll clientesBLL = new global::NorriVo.Core.BLL.ClientesBll(cdgimnasio);
                //crear el usuario si no lo tiene ya
                string identifi = identificacion;
                // After the courtesy is stored, the client is looked up by identification and gym,
                // and a login is created only when no user exists for that identification.
                clientex = clientesBLL.GetClienteByIdentificacionYGym(identifi, cdgimnasio);
                if (clientex != null)
                {
                    global::NorriVo.Core.BLL.UsuariosBll ub = new global::NorriVo.Core.BLL.UsuariosBll(cdgimnasio);
                    global::NorriVo.Core.DAL.gim_usuarios usu = new global::NorriVo.Core.DAL.gim_usuarios();
                    usu = ub.GetUsuarioByIdentificacion(clientex.cli_identifi);
                    if (usu == null)
                    {
                        global::NorriVo.Core.Helpers.CryptoMD5 cripto = new global::NorriVo.Core.Helpers.CryptoMD5();

                        global::NorriVo.Core.DAL.gim_usuarios registro = new global::NorriVo.Core.DAL.gim_usuarios();
                        registro.usu_documento = clientex.cli_identifi;
                        registro.usu_usuario = clientex.cli_mail;
                        // Both usu_usuario and email are the client's cli_mail, and the stored
                        // password value is CryptoMD5.GetMD5 of the identification.
                        registro.usu_contrasena = cripto.GetMD5(clientex.cli_identifi);
                        registro.usu_perfil = 2;    //Perfil de cliente.
                        registro.bits_replica = "111111111111111111111111111111";
                        registro.usu_modificado = 1;
                        registro.bool_modificado_replica = true;
                        // The names are joined with single spaces; each step is string-plus-char
                        // concatenation. For example, names A with surnames B and C give "A B C",
                        // while an empty second surname leaves a trailing space.
                        registro.nombre = clientex.cli_nombres + ' ' + clientex.cli_primer_apellido + ' ' + clientex.cli_segundo_apellido;
                        registro.email = clientex.cli_mail;
                        registro.estado = "Activo";
                        // The gym id is passed alongside the record.
                        ub.Insert(registro, cdgimnasio);
                    }
                }
            }
            return numeroFact;
        }
    }
}
