/*
 * Handles the self-registration shop's payment request for one client, either renewing an existing
 * client's plan or registering a new one, and returns a RespuestaRegistro telling the browser
 * where to go next. It first checks commerce data for the chosen payment method and fills a
 * default commercial adviser. It then runs debit-account, promotional-code and prerequisite-plan
 * checks, verifies the branch's billing resolution, and on renewal updates the stored client from
 * the form. A zero total is settled by automaticDebit through a saved transaction or a
 * session-payment URL, and any other total goes to processPetition. Failures surface as Exceptions
 * with Spanish messages.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;
using Solnotra.NorriVo.AppCode.Pagos;
using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL = NorriVo.Core.BLL;
using DAL = NorriVo.Core.DAL;
using Pagos = Solnotra.NorriVo.AppCode.Pagos;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Page method callable from client script; EnableSession gives it access to session state,
        /// and the returned RespuestaRegistro is serialized back to the caller. renueve selects the
        /// renewal path for an existing client over the new-registration path. The response's Type
        /// tells the caller how to proceed: 1 and 3 are zero-total outcomes built here, 2 is a
        /// registration that ends without payment, and other outcomes come from processPetition or
        /// getSessionPayment.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static RespuestaRegistro RealizarPago(eDatosRegistro datosRegistro, bool renueve)
        {
            BLL.DataCommerceBll obj_DataCommerceBll = new BLL.DataCommerceBll(datosRegistro.cdgimnasio);
            eDataCommerce oDataCommerce = new eDataCommerce();
            // Commerce data is looked up per gym, branch and payment method; metodoPago goes
            // through Convert.ToInt32, so it must hold a number.
            oDataCommerce = obj_DataCommerceBll.getByGymBranchPaymentMethod(
                                datosRegistro.cdgimnasio,
                                datosRegistro.idBranch,
                                Convert.ToInt32(datosRegistro.metodoPago));

            // Missing commerce data is tolerated only for payment method 3; every other method
            // aborts here before any record is touched.
            if (oDataCommerce == null && Convert.ToInt32(datosRegistro.metodoPago) != 3)
            {
                throw new Exception("No existen datos de comercio para este método de pago");
            }

            Funciones obj_funciones = new Funciones();
            // continueTransaction runs before every validation below, so it takes effect even when
            // a later check throws.
            obj_funciones.continueTransaction(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

            // On the new-registration path this flag decides whether the client goes on to payment
            // after registering or is just redirected to the gym's start page.
            bool bitAutorrenovacion = getDataCommerce(datosRegistro.idBranch, datosRegistro.cdgimnasio);

            DAL.gim_sucursales obj_sucursal = new DAL.gim_sucursales();
            BLL.SucursalesBll obj_sucursalesBll = new SucursalesBll();

            DAL.gim_gimnasio obj_gimnasio = new DAL.gim_gimnasio();
            BLL.GimnasioBll obj_gimnasioBll = new BLL.GimnasioBll(datosRegistro.cdgimnasio);

            Pagos.PagoRegistroShop obj_pagoRegistro = new Pagos.PagoRegistroShop();
            Pagos.DatosPago obj_datosPago;

            BLL.ConfiguracionBll ObjConfiguracionBll = new BLL.ConfiguracionBll(datosRegistro.cdgimnasio);
            DAL.tblConfiguracion objConfiguracion = new DAL.tblConfiguracion();
            objConfiguracion = ObjConfiguracionBll.GetConfiguration(datosRegistro.cdgimnasio);


            // The adviser counts as missing when it is empty, null, the literal text "null" or
            // "0". It is replaced by the configured self-registration default, or by "999999" when
            // that default is blank; when no configuration row exists the value stays as it came.
            if (datosRegistro.commercialAdviser == "" || datosRegistro.commercialAdviser == "null" || datosRegistro.commercialAdviser == null || datosRegistro.commercialAdviser == "0")
            {
                if (objConfiguracion != null)
                {
                    if (objConfiguracion.ComercialPorDefectoAutoregistro != null && objConfiguracion.ComercialPorDefectoAutoregistro != "")
                    {
                        datosRegistro.commercialAdviser = objConfiguracion.ComercialPorDefectoAutoregistro;
                    }
                    else
                    {
                        datosRegistro.commercialAdviser = "999999";
                    }
                }
            }

            #region Validar débito automático
            // The debit-account check runs only when the client did not choose debit to an
            // account.
            if (datosRegistro.debitAccount == false)
                validateDebitAccount(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            #endregion

            #region Validar código promocional
            validatePromotionalCodes(datosRegistro);
            #endregion

            #region Validar plan prerrequisito

            DAL.gim_planes objplanactual = new DAL.gim_planes();
            BLL.PlanesBll obj_planesBll = new BLL.PlanesBll(datosRegistro.cdgimnasio);
            BLL.PlanesUsuarioBll obj_planesUsuario = new BLL.PlanesUsuarioBll(datosRegistro.cdgimnasio);
            objplanactual = obj_planesBll.GetPlanByIdPlan(datosRegistro.idPlan, datosRegistro.cdgimnasio);

            string prerequisito = "";

            // A null prerequisite becomes "", and both "" and "0" mean the plan has none. Example:
            // for a plan whose pla_planprerrequisito is 7, TablaPlanesCliente must return at least
            // one row for this client and plan 7; with zero rows, plan 7 is loaded only to put its
            // description into the error.
            prerequisito = (objplanactual.pla_planprerrequisito == null ? "" : objplanactual.pla_planprerrequisito.ToString());

            if (prerequisito != "" && prerequisito != "0")
            {
                DataTable DT_pinternaciona = new DataTable("tblPrerequisito");
                DT_pinternaciona = obj_planesUsuario.TablaPlanesCliente(datosRegistro.cdgimnasio, datosRegistro.identifiClient, Convert.ToInt32(prerequisito));
                if (DT_pinternaciona.Rows.Count <= 0)
                {
                    DAL.gim_planes objplanreq = new DAL.gim_planes();
                    objplanreq = obj_planesBll.GetPlanByIdPlan(Convert.ToInt32(prerequisito), datosRegistro.cdgimnasio);

                    throw new Exception("El plan seleccionado : " + objplanactual.pla_descripc + " tiene un plan prerrequisito llamado: " + objplanreq.pla_descripc +
                        " el cual, el cliente aun no cuenta con ninguna factura de ese plan.");
                }
            }
            #endregion
            #region Autorrenovación
            // Renewal path: the client already exists, so their record is updated instead of
            // registered, and the inscription amounts can be dropped.
            if (renueve)
            {
                obj_gimnasio = obj_gimnasioBll.GetGymById(datosRegistro.cdgimnasio);
                obj_sucursal = obj_sucursalesBll.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                #region Validar resolución facturación
                // The resolution check is skipped entirely when the gym or branch is not found.
                // Otherwise the branch's web resolution id, 0 when unset, must resolve to a
                // gim_dian row or the payment stops.
                if (obj_gimnasio != null && obj_sucursal != null)
                {
                    BLL.DianBll obj_dianBll = new BLL.DianBll(datosRegistro.cdgimnasio);
                    DAL.gim_dian obj_dian = new DAL.gim_dian();
                    int intIdDian = Convert.ToInt32(obj_sucursal.suc_intfkCodigoDianWeb == null ? 0 : obj_sucursal.suc_intfkCodigoDianWeb);
                    obj_dian = obj_dianBll.GetDianByIdDian(intIdDian, datosRegistro.cdgimnasio);
                    if (obj_dian == null)
                    {
                        throw new Exception("No se encontró resolución de facturación configurada");
                    }
                    else
                    {
                        // 16 is kept when either resolution date is missing, so a resolution
                        // without dates passes. With both dates set, a start after today or an end
                        // before today throws; otherwise DaysDian becomes the days left, e.g. an
                        // end date ten days away gives 10.
                        int DaysDian = 16;
                        if (obj_dian.InitialDate != null && obj_dian.FinalDate != null)
                        {
                            if (obj_dian.InitialDate.Value.Date > DateTime.Now.Date)
                            {
                                throw new Exception("La resolución no se encuentra vigente");
                            }
                            if (obj_dian.FinalDate.Value.Date < DateTime.Now.Date)
                            {
                                throw new Exception("La resolución  se encuentra vencida");
                            }
                            if (obj_dian.FinalDate.Value.Date >= DateTime.Now.Date)
                            {
                                DaysDian = Convert.ToInt32((obj_dian.FinalDate.Value.Date - DateTime.Now.Date).TotalDays);
                            }
                        }
                        if (DaysDian < 0)
                        {
                            throw new Exception("la resolución se encuentra vencida");
                        }
                    }
                }
                #endregion
                DAL.PEL_Transaccion objTransaccion = new DAL.PEL_Transaccion();
                // The pending transaction found here is only used when the request reaches
                // processPetition.
                objTransaccion = hasTransactionPending(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                // This flag feeds both the renewal payment data and the zeroing of the inscription
                // amounts further down.
                bool blCobrarInscripcion = cobrarInscripcion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                obj_datosPago = obj_pagoRegistro.getDatosPagoRenovacion(datosRegistro, blCobrarInscripcion);


                bool blEsClientNumeric = obj_funciones.IsNumeric3(datosRegistro.identifiClient);

                // The numeric test on the identification is passed to CreateUserForActiveClient
                // together with the raw identification, before the client row is updated.
                CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, blEsClientNumeric);

                #region Actualización de datos del cliente
                BLL.ClientesBll Obj_ClientesBLL = new BLL.ClientesBll(datosRegistro.cdgimnasio);
                DAL.gim_clientes Obj_tblClientes = new DAL.gim_clientes();
                Obj_tblClientes = Obj_ClientesBLL.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);


                // When no client row matches the identification, no update is made and the flow
                // goes straight on to payment.
                if (Obj_tblClientes != null)
                {
                    // A missing configuration is replaced by a new empty one so the flag reads
                    // below do not dereference null.
                    if (objConfiguracion == null) objConfiguracion = new DAL.tblConfiguracion();
                    // Each form field overwrites the stored value only when its configuration flag
                    // is set; bitNovedadOBG alone governs the four emergency-contact fields: blood
                    // type, contact phone, person to call and relationship.
                    if (Convert.ToBoolean(objConfiguracion.bitNovedadOBG))
                    {
                        Obj_tblClientes.cli_rh = datosRegistro.RH;
                    }
                    if (Convert.ToBoolean(objConfiguracion.bitNovedadOBG))
                    {
                        Obj_tblClientes.cli_telefono_emergencia = datosRegistro.TelefonoContacto;
                    }
                    if (Convert.ToBoolean(objConfiguracion.bitNovedadOBG))
                    {
                        Obj_tblClientes.cli_nombre_Allamar = datosRegistro.llamarA;
                    }
                    if (Convert.ToBoolean(objConfiguracion.bitNovedadOBG))
                    {
                        Obj_tblClientes.cli_Parentesco = datosRegistro.Parentesco;
                    }
                    if (Convert.ToBoolean(objConfiguracion.bitEpsOBG))
                    {
                        Obj_tblClientes.cli_intepsc = datosRegistro.idEps;
                    }
                    if (Convert.ToBoolean(objConfiguracion.bitBarrioOBG))
                    {
                        Obj_tblClientes.cli_barrio = datosRegistro.Barrio;
                    }
                    if (Convert.ToBoolean(objConfiguracion.bitPaisOBG))
                    {
                        Obj_tblClientes.cli_intPais = datosRegistro.idPais;
                    }
                    if (Convert.ToBoolean(objConfiguracion.bitRUC))
                    {
                        Obj_tblClientes.RUC = datosRegistro.RUC;
                    }
                    if (Convert.ToBoolean(objConfiguracion.HowKnow))
                    {
                        Obj_tblClientes.cli_cod_como_supo = datosRegistro.howKnow;
                    }
                    if (Convert.ToBoolean(objConfiguracion.FirstTimeGym))
                    {
                        Obj_tblClientes.cli_bitprimeravezgym = datosRegistro.firstTimeGym;
                    }
                    if (Convert.ToBoolean(objConfiguracion.bitCelularOBG))
                    {
                        Obj_tblClientes.cli_celular = datosRegistro.cellPhone;
                    }
                    if (Convert.ToBoolean(objConfiguracion.bitTelefonoOBG))
                    {
                        Obj_tblClientes.cli_telefono = datosRegistro.phone;
                    }
                    if (Convert.ToBoolean(objConfiguracion.bitEmailOBG))
                    {
                        Obj_tblClientes.cli_mail = datosRegistro.mail;
                    }
                    if (Convert.ToBoolean(objConfiguracion.bitEstratoOBG))
                    {
                        Obj_tblClientes.cli_intestrato = datosRegistro.stratum;
                    }
                    if (Convert.ToBoolean(objConfiguracion.bitDireccionOBG))
                    {
                        Obj_tblClientes.cli_direccio = datosRegistro.addres;
                    }
                    // The adviser is written unconditionally and converted to a number, so the
                    // default chosen at the top ends up on the client.
                    Obj_tblClientes.cli_comercial = Convert.ToDouble(datosRegistro.commercialAdviser);

                    // A non-empty photo is stored twice: decoded into the client's binary column
                    // and passed to GuardarFotoperfil, an instance method, which is why a page
                    // object is created inside this static method.
                    if (datosRegistro.foto != "")
                    {
                        Obj_tblClientes.cli_foto = (System.Data.Linq.Binary)Autoregistro_Shop.Base64ToImage(datosRegistro.foto);

                        var objAutoregistro = new Autoregistro_Shop();

                        objAutoregistro.GuardarFotoperfil(datosRegistro.foto, Obj_tblClientes.cli_identifi, Obj_tblClientes.cdgimnasio);
                    }


                    Obj_ClientesBLL.UpdateCliente(Obj_tblClientes);
                }
                #endregion



                // With blCobrarInscripcion true, the inscription amounts that
                // getDatosPagoRenovacion built are cleared before the total is examined.
                if (blCobrarInscripcion)
                {
                    obj_datosPago.valueAdi_CI = 0.0M; //Valor de inscripción CON iva
                    obj_datosPago.valueAdi_SI = 0.0M; //Valor de inscripción SIN iva
                }

                // A zero total is dispatched on automaticDebit: 1 saves the transaction and
                // returns a Type 1 redirect to the gym's answer page, 2 goes through
                // processPetition like a paid total, and 3 fills a Type 3 answer URL with plan
                // values and promo codes. Value 3 and any value other than 1 or 2 then fall
                // through to getSessionPayment, which supplies PageRedirect alongside the pay
                // code.
                if (obj_datosPago.totalValue == 0 || obj_datosPago.totalValue == 0.0m)
                {
                    RespuestaRegistro resp = new RespuestaRegistro();

                    if (obj_datosPago.automaticDebit == 1)
                    {
                        eSessionPay obj_eSessionPay = new eSessionPay();
                        RespuestaRegistro resp_1 = new RespuestaRegistro();
                        resp_1.Type = 1;
                        // The answer-page query string carries gym, reference, debit type, start
                        // date as yyyy-MM-dd, renewal flag, branch, plan and client, plus
                        // debitAccount=0 and valueTotal=0; the redirect built below differs only
                        // in sending debitAccount=false.
                        resp_1.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                    HttpContext.Current.Request.ApplicationPath.ToString() + "/" + obj_gimnasio.gim_PEL_PaginaRespuestaPago + "?id=" + obj_datosPago.cdgimnasio +
                                    "&ref=" + obj_datosPago.reference + "&autoDeb=" + obj_datosPago.automaticDebit + "&initDate=" + obj_datosPago.initDate.ToString("yyyy-MM-dd") +
                                    "&rn=" + renueve.ToString().ToLower() + "&SucId=" + obj_datosPago.idBranch + "&PlanId=" + obj_datosPago.idPlan + "&ClienteId=" + obj_datosPago.idClient +
                                    "&debitAccount=" + 0 + "&valueTotal=" + 0;

                        // The transaction must be stored before the pay code is taken and the
                        // redirect returned; a failed save aborts with an error.
                        if (saveTransactionCodPromo(obj_eSessionPay, obj_datosPago, renueve) == false)
                        {
                            throw new Exception("Ocurrió un error al generar la transacción");
                        }

                        resp_1.payCode = getPayCode(obj_datosPago);

                        obj_eSessionPay.processUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                    HttpContext.Current.Request.ApplicationPath.ToString() + "/" + obj_gimnasio.gim_PEL_PaginaRespuestaPago + "?id=" + obj_datosPago.cdgimnasio +
                                    "&ref=" + obj_datosPago.reference + "&autoDeb=" + obj_datosPago.automaticDebit + "&initDate=" + obj_datosPago.initDate.ToString("yyyy-MM-dd") +
                                    "&rn=" + renueve.ToString().ToLower() + "&SucId=" + obj_datosPago.idBranch + "&PlanId=" + obj_datosPago.idPlan + "&ClienteId=" + obj_datosPago.idClient +
                                    "&debitAccount=false&valueTotal=" + 0;
                        resp_1.PageRedirect = obj_eSessionPay.processUrl.ToString();
                        resp = resp_1;
                        return resp;
                    }
                    if (obj_datosPago.automaticDebit == 2)
                    {
                        return processPetition(obj_datosPago, renueve, obj_gimnasio, objTransaccion, datosRegistro.debitAccount);
                    }
                    else if (obj_datosPago.automaticDebit == 3)
                    {
                        resp.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                   HttpContext.Current.Request.ApplicationPath.ToString() + "/" + obj_gimnasio.gim_PEL_PaginaRespuestaPago + "?id=" + obj_datosPago.cdgimnasio +
                                   "&ref=" + obj_datosPago.reference + "&autoDeb=" + obj_datosPago.automaticDebit + "&initDate=" + obj_datosPago.initDate.ToString("yyyy-MM-dd") +
                                   "&rn=" + renueve.ToString().ToLower() + "&SucId=" + obj_datosPago.idBranch + "&PlanId=" + obj_datosPago.idPlan + "&ClienteId=" + obj_datosPago.idClient +
                                   "&ValuePlan=" + obj_datosPago.value_CI + "&ValuePlanWithOutIva=" + obj_datosPago.value_SI + "&btnClose=true&strCodigoPromoActividad=" + obj_datosPago.actPromoCode + "&strCodigoPromoConvenio=" + obj_datosPago.aggreementCode+ "&strCodigoPromoCampana=" + obj_datosPago.codigoCampana ;
                        resp.Type = 3;
                    }
                    eSessionPay urlSession = getSessionPayment(obj_datosPago, renueve);

                    resp.payCode = getPayCode(obj_datosPago);
                    resp.PageRedirect = urlSession.processUrl.ToString();
                    return resp;
                }
                else
                {
                    // A non-zero total goes to processPetition with the pending transaction and
                    // the client's debit-account choice.
                    return processPetition(obj_datosPago, renueve, obj_gimnasio, objTransaccion, datosRegistro.debitAccount);
                }
            }
            #endregion
            else
            {
                // New-registration path: the client is validated and saved here rather than
                // updated, and the same resolution check as renewal follows.
                obj_gimnasio = obj_gimnasioBll.GetGymById(datosRegistro.cdgimnasio);
                obj_sucursal = obj_sucursalesBll.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                #region Validar resolución facturación
                if (obj_gimnasio != null && obj_sucursal != null)
                {
                    BLL.DianBll obj_dianBll = new BLL.DianBll(datosRegistro.cdgimnasio);
                    DAL.gim_dian obj_dian = new DAL.gim_dian();
                    int intIdDian = Convert.ToInt32(obj_sucursal.suc_intfkCodigoDianWeb == null ? 0 : obj_sucursal.suc_intfkCodigoDianWeb);
                    obj_dian = obj_dianBll.GetDianByIdDian(intIdDian, datosRegistro.cdgimnasio);
                    if (obj_dian == null)
                    {
                        throw new Exception("No se encontró resolución de facturación configurada");
                    }
                    else
                    {
                        int DaysDian = 16;
                        if (obj_dian.InitialDate != null && obj_dian.FinalDate != null)
                        {
                            if (obj_dian.InitialDate.Value.Date > DateTime.Now.Date)
                            {
                                throw new Exception("La resolución no se encuentra vigente");
                            }
                            if (obj_dian.FinalDate.Value.Date < DateTime.Now.Date)
                            {
                                throw new Exception("La resolución  se encuentra vencida");
                            }
                            if (obj_dian.FinalDate.Value.Date >= DateTime.Now.Date)
                            {
                                DaysDian = Convert.ToInt32((obj_dian.FinalDate.Value.Date - DateTime.Now.Date).TotalDays);
                            }
                        }
                        if (DaysDian < 0)
                        {
                            throw new Exception("la resolución se encuentra vencida");
                        }
                    }
                }
                #endregion
                // Registration requires the gym and branch to exist and a non-zero gym code;
                // otherwise the client is told to enter from their gym.
                if (obj_gimnasio != null && obj_sucursal != null && datosRegistro != null && datosRegistro.cdgimnasio != 0)
                {
                    int cdgimnasio = datosRegistro.cdgimnasio;

                    ValidateDataRegister(datosRegistro, (cdgimnasio), bitAutorrenovacion);

                    // A false result from SaveRegisterClient aborts with an error. On success the
                    // registration template is sent before any payment is attempted, so the client
                    // stays registered even if payment later fails.
                    if (SaveRegisterClient(datosRegistro, bitAutorrenovacion))
                    {
                        #region Envio Plantila Registro Exiroso
                        enviarPlantillaRegistroExitoso(datosRegistro, obj_gimnasio, obj_sucursal);
                        #endregion
                        // When the getDataCommerce flag is set, payment data comes from
                        // getDatosPago, with no inscription flag and no zeroing of inscription
                        // amounts, and then passes through the same zero-total dispatch as the
                        // renewal path.
                        if (bitAutorrenovacion)
                        {
                            DAL.PEL_Transaccion objTransaccion = new DAL.PEL_Transaccion();
                            objTransaccion = hasTransactionPending(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                            obj_datosPago = obj_pagoRegistro.getDatosPago(datosRegistro);

                            if (obj_datosPago.totalValue == 0 || obj_datosPago.totalValue == 0.0m)
                            {
                                RespuestaRegistro resp = new RespuestaRegistro();

                                if(obj_datosPago.automaticDebit == 1)
                                {
                                    eSessionPay obj_eSessionPay = new eSessionPay();
                                    RespuestaRegistro resp_1 = new RespuestaRegistro();
                                    resp_1.Type = 1;
                                    resp_1.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                                HttpContext.Current.Request.ApplicationPath.ToString() + "/" + obj_gimnasio.gim_PEL_PaginaRespuestaPago + "?id=" + obj_datosPago.cdgimnasio +
                                                "&ref=" + obj_datosPago.reference + "&autoDeb=" + obj_datosPago.automaticDebit + "&initDate=" + obj_datosPago.initDate.ToString("yyyy-MM-dd") +
                                                "&rn=" + renueve.ToString().ToLower() + "&SucId=" + obj_datosPago.idBranch + "&PlanId=" + obj_datosPago.idPlan + "&ClienteId=" + obj_datosPago.idClient +
                                                "&debitAccount=" + 0 + "&valueTotal=" + 0;

                                    if (saveTransactionCodPromo(obj_eSessionPay, obj_datosPago, renueve) == false)
                                    {
                                        throw new Exception("Ocurrió un error al generar la transacción");
                                    }

                                    resp_1.payCode = getPayCode(obj_datosPago);

                                    obj_eSessionPay.processUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                                HttpContext.Current.Request.ApplicationPath.ToString() + "/" + obj_gimnasio.gim_PEL_PaginaRespuestaPago + "?id=" + obj_datosPago.cdgimnasio +
                                                "&ref=" + obj_datosPago.reference + "&autoDeb=" + obj_datosPago.automaticDebit + "&initDate=" + obj_datosPago.initDate.ToString("yyyy-MM-dd") +
                                                "&rn=" + renueve.ToString().ToLower() + "&SucId=" + obj_datosPago.idBranch + "&PlanId=" + obj_datosPago.idPlan + "&ClienteId=" + obj_datosPago.idClient +
                                                "&debitAccount=false&valueTotal=" + 0;
                                    resp_1.PageRedirect = obj_eSessionPay.processUrl.ToString();
                                    resp = resp_1;
                                    return resp;
                                }
                                if (obj_datosPago.automaticDebit == 2)
                                {
                                    return processPetition(obj_datosPago, renueve, obj_gimnasio, objTransaccion, datosRegistro.debitAccount);
                                }
                                else if (obj_datosPago.automaticDebit == 3)
                                {
                                    resp.PageAnswerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                                           HttpContext.Current.Request.ApplicationPath.ToString() + "/" + obj_gimnasio.gim_PEL_PaginaRespuestaPago + "?id=" + obj_datosPago.cdgimnasio +
                                           "&ref=" + obj_datosPago.reference + "&autoDeb=" + obj_datosPago.automaticDebit + "&initDate=" + obj_datosPago.initDate.ToString("yyyy-MM-dd") +
                                           "&rn=" + renueve.ToString().ToLower() + "&SucId=" + obj_datosPago.idBranch + "&PlanId=" + obj_datosPago.idPlan + "&ClienteId=" + obj_datosPago.idClient +
                                           "&ValuePlan=" + obj_datosPago.value_CI + "&ValuePlanWithOutIva=" + obj_datosPago.value_SI + "&btnClose=true&strCodigoPromoActividad=" + obj_datosPago.actPromoCode + "&strCodigoPromoConvenio=" + obj_datosPago.aggreementCode + "&strCodigoPromoCampana=" + obj_datosPago.codigoCampana;
                                    resp.Type = 3;
                                }
                                eSessionPay urlSession = getSessionPayment(obj_datosPago, renueve);

                                resp.payCode = getPayCode(obj_datosPago);
                                resp.PageRedirect = urlSession.processUrl.ToString();
                                return resp;
                            }
                            else
                            {
                                return processPetition(obj_datosPago, renueve, obj_gimnasio, objTransaccion, datosRegistro.debitAccount);
                            }

                        }
                        else
                        {
                            // Without that flag no payment is made: a Type 2 response sends the
                            // browser to the gym's configured start page.
                            obj_gimnasio = obj_gimnasioBll.GetGymById(datosRegistro.cdgimnasio);

                            RespuestaRegistro resp = new RespuestaRegistro();
                            resp.Type = 2;
                            resp.PageRedirect = obj_gimnasio.gim_PaginaRedirectInicio;
                            return resp;
                        }
                    }
                    else
                    {
                        throw new Exception("Ocurrió un error al registrar los datos. Por favor comuníquese con el administrador del sistema.");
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
