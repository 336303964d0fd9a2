/*
 * Starts a monthly recurring charge for a self-registering gym client and returns the gateway's
 * init_point string, the checkout link for the browser to open. RealizarPagoMercadoPagoRecurrencia
 * first checks the commerce data, the gateway code, the plan prerequisite and the billing
 * resolution. It then either updates an existing client (renewal) or registers a new one. In both
 * cases it reuses a PENDIENTE subscription transaction or creates one through
 * getSessionSubscriptionMercadoPago, which builds the reference and has
 * saveTransactionPendingSubscriptionMercadoPago store the header, detail and payment-log rows.
 * That same reference is sent as external_reference and placed in the back URL, so the gateway's
 * answer points back to the stored transaction.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using Newtonsoft.Json;
using System.Collections;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.AppCode.PaymentGateway_.MercadoPago;
using System.Data;
using System.Web.Util;





namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Static page method called from client script: ASP.NET binds the JSON body to
        /// datosRegistro and renueve, and the returned checkout URL becomes the JSON result.
        /// renueve true takes the renewal path for an existing client, and false registers the
        /// client first. Every failure ends as an Exception carrying a Spanish message.
        /// </summary>
        [WebMethod]
        public static string RealizarPagoMercadoPagoRecurrencia(eDatosRegistro datosRegistro, bool renueve)
        {
            try
            {
                // gim and idBranch are read once from the request and reused for the commerce and
                // gateway lookups, the transaction lookup and both back URLs.
                int gim = 0;
                int idBranch = 0;
                gim = datosRegistro.cdgimnasio;
                idBranch = datosRegistro.idBranch;
                DataCommerceBll dataCommerceBll = new DataCommerceBll(gim);
                eDataCommerce dataCommerce = new eDataCommerce();
                // Commerce credentials for this gym and branch with payment method id 2. Later,
                // transactionalKey becomes the access token and merchantID becomes collector_id.
                dataCommerce = dataCommerceBll.getByGymBranchPaymentMethodMPRecurrente(gim, idBranch, 2);

                // Missing commerce data is let through only when metodoPago converts to 3. Every
                // other value needs a commerce record to continue.
                if (dataCommerce == null && Convert.ToInt32(datosRegistro.metodoPago) != 3)
                {
                    throw new Exception("No existen datos de comercio para este método de pago");
                }

                PaymentGatewayBll pgbll = new PaymentGatewayBll(gim);

                PaymentGateway pg = new PaymentGateway();
                // The gym's configured gateway. Its Code decides below whether the rest of the
                // method runs at all.
                pg = pgbll.getPaymenGatewayByGym(gim);

                gim_sucursales datSucursal = new gim_sucursales();
                SucursalesBll bllSucursales = new SucursalesBll();

                gim_gimnasio gimData = new gim_gimnasio();

                GimnasioBll gymbll = new GimnasioBll(datosRegistro.cdgimnasio);

                // pagos builds the DatosPago (amounts, currency, plan name) used for the gateway
                // request. Each branch assigns datPay before reading it.
                PagoRegistroShop pagos = new PagoRegistroShop();
                DatosPago datPay;
                Funciones fun = new Funciones();

                // All the work runs only when the gateway Code equals "05". Any other code ends in
                // the not-authorised exception at the bottom of the method.
                if (pg.Code == "05")
                {
                    // Called with the client id and gym before any validation below can throw.
                    fun.continueTransaction(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                    // Computed once here and passed to ValidateDataRegisterMP and
                    // SaveRegisterClient in the new-client path.
                    bool comercialpordefecto = getDataCommerce(datosRegistro.idBranch, datosRegistro.cdgimnasio);
                    ConfiguracionBll bllConfiguracion = new ConfiguracionBll(datosRegistro.cdgimnasio);
                    tblConfiguracion config = new tblConfiguracion();
                    config = bllConfiguracion.GetConfiguration(datosRegistro.cdgimnasio);


                    // An adviser that is empty, the text "null", null or "0" counts as absent. It
                    // is replaced by the configured default, or by "999999" when that setting is
                    // null or empty. When config itself is null, the adviser is left as it came.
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

                    // Receives datosRegistro after the adviser default has been filled in, and
                    // before any client data is written.
                    validatePromotionalCodes(datosRegistro);

                    gim_planes pla = new gim_planes();
                    PlanesBll pb = new PlanesBll(datosRegistro.cdgimnasio);

                    PlanesUsuarioBll pu = new PlanesUsuarioBll(datosRegistro.cdgimnasio);
        

                    pla = pb.GetPlanByIdPlan(datosRegistro.idPlan, datosRegistro.cdgimnasio);

                    string idPreRequisito = "";
                    // A null prerequisite becomes "", and both "" and "0" mean the plan has none.
                    idPreRequisito = pla.pla_planprerrequisito == null ? "" : pla.pla_planprerrequisito.ToString();
                 
                    if (idPreRequisito != "" && idPreRequisito != "0")
                    {
                        DataTable dtPreRe = new DataTable("tblPrerequisito");
                        // Looks up the client's plans for the prerequisite plan id. Zero rows
                        // blocks the purchase, with a message that names both the selected plan
                        // and the prerequisite.
                        dtPreRe = pu.TablaPlanesCliente(datosRegistro.cdgimnasio, datosRegistro.identifiClient, Convert.ToInt32(idPreRequisito));

                        if (!(dtPreRe.Rows.Count > 0))
                        {
                            gim_planes plaRequisito = pb.GetPlanByIdPlan(Convert.ToInt32(idPreRequisito), datosRegistro.cdgimnasio);
                            throw new Exception("El plan seleccionado : " + pla.pla_descripc + " tiene un plan prerrequisito llamado: " + plaRequisito.pla_descripc + " el cual, el cliente aun no cuenta con ninguna factura de ese plan.");
                        }
                    }

                    gimData = gymbll.GetGymById(datosRegistro.cdgimnasio);
                    datSucursal = bllSucursales.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);

                    // The billing-resolution checks run only when both the gym and the branch were
                    // found. If either lookup returns null, they are skipped and processing
                    // continues.
                    if (gimData != null && datSucursal != null)
                    {
                        DianBll dianbll = new DianBll(datosRegistro.cdgimnasio);
                        gim_dian dian = new gim_dian();
                        // A branch with no web resolution id falls back to id 0.
                        int iddian = datSucursal.suc_intfkCodigoDianWeb == null ? 0 : Convert.ToInt32(datSucursal.suc_intfkCodigoDianWeb);
                        dian = dianbll.GetDianByIdDian(iddian, datosRegistro.cdgimnasio);

                        if (dian == null )
                        {
                            throw new Exception("No se encontró resolución de facturación configurada");
                        }
                      
                        // Default kept when the resolution lacks either date, so a resolution
                        // without dates passes this check.
                        int diasVigentes = 16;
                        // With both dates set, a start after today or an end before today rejects
                        // the resolution. Otherwise diasVigentes is the number of whole days left:
                        // an end 10 days after today gives 10, and an end of today gives 0, which
                        // still passes. .Date drops the time of day, so the current hour never
                        // matters.
                        if (dian.InitialDate.HasValue && dian.FinalDate.HasValue )
                        {
                            if (dian.InitialDate.Value.Date > DateTime.Now.Date)
                            {
                                throw new Exception("La resolución no se encuentra vigente");
                            }
                            else if (dian.FinalDate.Value.Date < DateTime.Now.Date)
                            {
                                throw new Exception("La resolución  se encuentra vencida");
                            }
                            else if (dian.FinalDate.Value.Date >= DateTime.Now.Date)
                            {
                                diasVigentes = Convert.ToInt32((dian.FinalDate.Value.Date - DateTime.Now.Date).TotalDays);
                            }
                        }
                        if (diasVigentes < 0)
                        {
                            throw new Exception("la resolución se encuentra vencida");
                        }

                    }

                    
                    // Renewal path: the client already exists, so its stored record is refreshed
                    // from the form instead of being registered again.
                    if (renueve)
                    {
                        PEL_Transaccion tran = new PEL_Transaccion();
                        PEL_TransaccionesBll transbll = new PEL_TransaccionesBll(gim);
                        // A PENDIENTE subscription transaction for this client and gym is looked
                        // up first. Repeated attempts then keep the same reference instead of
                        // storing a new transaction each time.
                        tran = transbll.GetTransactionByClientGymAndStateSuscripcionMP(datosRegistro.identifiClient, datosRegistro.cdgimnasio, "PENDIENTE");

                        // The boolean from cobrarInscripcion is passed to getDatosPagoRenovacion,
                        // which builds the renewal amounts.
                        bool inscripcion = cobrarInscripcion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                        datPay = pagos.getDatosPagoRenovacion(datosRegistro, inscripcion);

                        bool isNumeric = fun.IsNumeric3(datosRegistro.identifiClient);

                        // isNumeric tells CreateUserForActiveClient whether the identification
                        // text is numeric.
                        CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, isNumeric);

                        ClientesBll clibBll = new ClientesBll(datosRegistro.cdgimnasio);
                        gim_clientes clien = new gim_clientes();
                        clien = clibBll.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                        // A missing configuration is replaced by a new object, so the flag checks
                        // below read its default values. Convert.ToBoolean turns a null flag into
                        // false.
                        if (config == null)
                        {
                            config = new tblConfiguracion();
                        }
                        if (clien != null)
                        {
                            // Each optional field is copied from the form only when its
                            // configuration flag is set. A field whose flag is off keeps its
                            // stored value. The four emergency-contact fields all follow
                            // bitNovedadOBG.
                            if (Convert.ToBoolean(config.bitNovedadOBG))
                            {
                                clien.cli_rh = datosRegistro.RH; 
                            }
                            if (Convert.ToBoolean(config.bitNovedadOBG))
                            {
                                clien.cli_telefono_emergencia = datosRegistro.TelefonoContacto; 
                            }
                            if (Convert.ToBoolean(config.bitNovedadOBG))
                            {
                                clien.cli_nombre_Allamar = datosRegistro.llamarA; 
                            }
                            if (Convert.ToBoolean(config.bitNovedadOBG))
                            {
                                clien.cli_Parentesco = datosRegistro.Parentesco; 
                            }
                            if (Convert.ToBoolean(config.bitEpsOBG))
                            {
                                clien.cli_intepsc = datosRegistro.idEps; 
                            }
                            if (Convert.ToBoolean(config.bitBarrioOBG))
                            {
                                clien.cli_barrio = datosRegistro.Barrio;
                            }
                            if (Convert.ToBoolean(config.bitPaisOBG))
                            {
                                clien.cli_intPais = datosRegistro.idPais;
                            }
                            if (Convert.ToBoolean(config.bitRUC))
                            {
                                clien.RUC = datosRegistro.RUC;
                            }
                            if (Convert.ToBoolean(config.HowKnow))
                            {
                                clien.cli_cod_como_supo = datosRegistro.howKnow;
                            }
                            if (Convert.ToBoolean(config.FirstTimeGym))
                            {
                                clien.cli_bitprimeravezgym = datosRegistro.firstTimeGym;
                            }
                            if (Convert.ToBoolean(config.bitCelularOBG))
                            {
                                clien.cli_celular = datosRegistro.cellPhone;
                            }
                            if (Convert.ToBoolean(config.bitTelefonoOBG))
                            {
                                clien.cli_telefono = datosRegistro.phone;                          
                            }
                            if (Convert.ToBoolean(config.bitEmailOBG))
                            {
                                clien.cli_mail = datosRegistro.mail; 
                            }
                            if (Convert.ToBoolean(config.bitEstratoOBG) )
                            {
                                clien.cli_intestrato = datosRegistro.stratum;
                            }
                            if (Convert.ToBoolean(config.bitDireccionOBG))
                            {
                                clien.cli_direccio = datosRegistro.addres;
                            }
                            // A non-empty photo goes to two places: it is decoded into the
                            // client's binary photo column and also passed to GuardarFotoperfil.
                            // That call needs a page instance because it is called on an object,
                            // not statically.
                            if (datosRegistro.foto != "")
                            {
                                clien.cli_foto = (System.Data.Linq.Binary)Base64ToImage(datosRegistro.foto);
                                Autoregistro_Shop p = new Autoregistro_Shop();
                                p.GuardarFotoperfil(datosRegistro.foto, clien.cli_identifi.ToString(), clien.cdgimnasio);
                            }
                          

                            // The client update is written before the gateway is contacted, so it
                            // stays saved even if the subscription request fails later.
                            clibBll.UpdateCliente(clien);
                        }
                        

                        RespuestaRegistro respuesta = new RespuestaRegistro();
                        string reference = "";

                        // With no pending transaction, a new one is created and stored and its
                        // reference is used. Otherwise the stored tran_strReferencia is reused.
                        if (tran == null)
                        {
                            respuesta = getSessionSubscriptionMercadoPago(gim, datPay);
                            if (respuesta == null)
                            {
                                throw new Exception("No se encontro respuesta de la pasarela intente de nuevo");
                            }

                            reference = respuesta.Reference;
                        }
                        else
                        {
                            reference = tran.tran_strReferencia;
                        }


                        string redirectUrl = "";
                        redirectUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
                                              + HttpContext.Current.Request.ApplicationPath.ToString() + "/" + gimData.gim_PEL_PaginaRespuestaPago + "?Id=" + datosRegistro.cdgimnasio + "&ref=" + reference + "&SucId=" + idBranch + "&MPS=1&autoDeb=2"; ;

                        string ACCESS_TOKEN = "TEST-ACCESS-TOKEN-PLACEHOLDER";
                        // Both starting literals are overwritten at once: the access token comes
                        // from the commerce transactionalKey and the collector id from its
                        // merchantID.
                        ACCESS_TOKEN = dataCommerce.transactionalKey;

                        string cdgimnasio = "MERCHANT-ID-PLACEHOLDER";
                        cdgimnasio = dataCommerce.merchantID;

                        string dcmail = "test_payer@testuser.example";
                        // The payer email is the address the client typed. The sandbox check below
                        // may replace it.
                        dcmail = datosRegistro.mail;

                        MP mp = new MP(ACCESS_TOKEN);
                        // Recurrence of one charge per month for datPay.totalValue, in
                        // datPay.currency, or in MXN when that is null or empty.
                        MP_auto_recurring a = new MP_auto_recurring();
                        a.currency_id = string.IsNullOrEmpty(datPay.currency) ? "MXN" : datPay.currency;
                        a.transaction_amount = datPay.totalValue.ToString();
                        a.frequency = "1";
                        a.frequency_type = "months";


                        MP_jsonSuscrip json = new MP_jsonSuscrip();
                        // When the built URL contains "localhost", a fixed public answer page
                        // becomes back_url instead. It carries Id, ref, SucId and MPS=1 but not
                        // autoDeb.
                        json.back_url = redirectUrl.Contains("localhost") ? "https://shop.example/NorriVo/Autoregistro/RespuestaShop.aspx?Id=" + gim + "&ref=" + reference + "&SucId=" + idBranch + "&MPS=1" : redirectUrl;
                        ;
                        json.auto_recurring = a;
                        json.collector_id = cdgimnasio;
                        // external_reference is the same reference stored on the PENDIENTE
                        // transaction row, which ties the gateway subscription to that row.
                        json.external_reference = reference;
                        json.payer_email = dcmail;
                        json.reason = datPay.namePLan;
                        json.status = "pending";

                        // An access token containing "TEST" turns on sandbox and swaps the payer
                        // email for the fixed test payer. Any other token leaves sandbox off and
                        // keeps the client's email.
                        if (ACCESS_TOKEN.Contains("TEST"))
                        {
                            mp.sandbox = true;
                            json.payer_email = "test_payer@testuser.example";
                        }
                        else
                        {
                            mp.sandbox = false;
                        }

                        string jsonS = JsonConvert.SerializeObject(json);

                        // A null or empty Hashtable counts as no answer from the gateway and
                        // throws below.
                        Hashtable preference = mp.post("/preapproval", jsonS);

                        if (preference != null && preference.Count > 0)
                        {
                            MP_Respuesta_Suscripcion res = new MP_Respuesta_Suscripcion();
                            // The Hashtable is serialized to JSON again and read into
                            // MP_Respuesta_Suscripcion. Status 200 or 201 returns
                            // response.init_point to the caller. Any other status reads the
                            // message from the "response" entry and throws it.
                            res = JsonConvert.DeserializeObject<MP_Respuesta_Suscripcion>(JsonConvert.SerializeObject(preference));

                            if (res != null && (res.status == 201 || res.status == 200))
                            {
                                return res.response.init_point;
                            }
                            else
                            {
                                MP_message message = new MP_message();
                                message = JsonConvert.DeserializeObject<MP_message>(JsonConvert.SerializeObject(preference["response"]));
                                throw new Exception("No se encontro respuesta de la pasarela intente de nuevo: " + message.message);
                            }
                        }
                        else
                        {
                            throw new Exception("No se encontro respuesta de la pasarela intente de nuevo");
                        }
                    }
                    else
                    {
                        // New-client path: the data is validated and then registered. A false
                        // result from SaveRegisterClient throws before the gateway is contacted or
                        // any payment data is built.
                        ValidateDataRegisterMP(datosRegistro, gim, comercialpordefecto);

                        PEL_TransaccionesBll transacBll = new PEL_TransaccionesBll(gim);

                        if (SaveRegisterClient(datosRegistro, comercialpordefecto))
                        {
                            // The registration template is sent before payment setup, so it goes
                            // out even if the gateway call fails afterward.
                            enviarPlantillaRegistroExitoso(datosRegistro, gimData, datSucursal);
                            datPay = pagos.getDatosPago(datosRegistro);

                            PEL_Transaccion tran = new PEL_Transaccion();

                            // As in renewal, a PENDIENTE subscription transaction for this client
                            // is reused when one exists.
                            tran = transacBll.GetTransactionByClientGymAndStateSuscripcionMP(datosRegistro.identifiClient, datosRegistro.cdgimnasio, "PENDIENTE");

                            RespuestaRegistro respuesta = new RespuestaRegistro();
                            string reference = "";

                            if (tran == null)
                            {
                                respuesta = getSessionSubscriptionMercadoPago(gim, datPay);
                                if (respuesta == null)
                                {
                                    throw new Exception("No se encontro respuesta de la pasarela intente de nuevo");
                                }

                                reference = respuesta.Reference;
                            }
                            else
                            {
                                reference = tran.tran_strReferencia;
                            }


                            string redirectUrl = "";
                            // The URL, credentials, recurrence and request below are built exactly
                            // as in the renewal path. Only the text of the gateway error message
                            // differs.
                            redirectUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
                                                  + HttpContext.Current.Request.ApplicationPath.ToString() + "/" + gimData.gim_PEL_PaginaRespuestaPago + "?Id=" + datosRegistro.cdgimnasio + "&ref=" + reference + "&SucId=" + idBranch + "&MPS=1&autoDeb=2"; ;

                            string ACCESS_TOKEN = "TEST-ACCESS-TOKEN-PLACEHOLDER";
                            ACCESS_TOKEN = dataCommerce.transactionalKey;

                            string cdgimnasio = "MERCHANT-ID-PLACEHOLDER";
                            cdgimnasio = dataCommerce.merchantID;

                            string dcmail = "test_payer@testuser.example";
                            dcmail = datosRegistro.mail;

                            MP mp = new MP(ACCESS_TOKEN);
                            MP_auto_recurring a = new MP_auto_recurring();
                            a.currency_id = string.IsNullOrEmpty(datPay.currency) ? "MXN" : datPay.currency;
                            a.transaction_amount = datPay.totalValue.ToString();
                            a.frequency = "1";
                            a.frequency_type = "months";


                            MP_jsonSuscrip json = new MP_jsonSuscrip();
                            json.back_url = redirectUrl.Contains("localhost") ? "https://shop.example/NorriVo/Autoregistro/RespuestaShop.aspx?Id="+gim+"&ref="+reference+"&SucId="+idBranch+"&MPS=1" :redirectUrl;;
                            json.auto_recurring = a;
                            json.collector_id = cdgimnasio;
                            json.external_reference = reference;
                            json.payer_email = dcmail;
                            json.reason = datPay.namePLan;
                            json.status = "pending";

                            if (ACCESS_TOKEN.Contains("TEST"))
                            {
                                mp.sandbox = true;
                                json.payer_email = "test_payer@testuser.example";
                            } else
                            {
                                mp.sandbox = false;
                            }

                            string jsonS = JsonConvert.SerializeObject(json);

                            Hashtable preference = mp.post("/preapproval", jsonS);

                            if (preference != null && preference.Count > 0)
                            {
                                MP_Respuesta_Suscripcion res = new MP_Respuesta_Suscripcion();
                                res = JsonConvert.DeserializeObject<MP_Respuesta_Suscripcion>(JsonConvert.SerializeObject(preference));

                                if (res != null && (res.status == 201 || res.status == 200))
                                {
                                    return res.response.init_point;
                                }
                                else
                                {
                                    MP_message message = new MP_message();
                                    message = JsonConvert.DeserializeObject<MP_message>(JsonConvert.SerializeObject(preference["response"]));
                                    // Unlike the renewal path, this error text begins "Error, la
                                    // pasarela devolvio:" before the gateway's message.
                                    throw new Exception("Error, la pasarela devolvio: " + message.message);
                                }

                            }
                            else
                            {
                                throw new Exception("No se encontro respuesta de la pasarela intente de nuevo");
                            }

                        }
                        else
                        {
                            throw new Exception("Ocurrió un error al registrar los datos. Por favor comuníquese con el administrador del sistema.");
                        }
                    }
                }
                else
                {
                    throw new Exception("No esta autorizado para consumir este metodo, debe tener configurada la pasarela de Mercado Pago");
                }
            }
            catch (Exception ex)
            {
                // Every exception from the steps above is rethrown to the page-method caller.
                throw ex;
            }
        }

        /// <summary>
        /// Resolves the client, creates and stores a PENDIENTE subscription transaction, and
        /// returns a RespuestaRegistro. Of that result, RealizarPagoMercadoPagoRecurrencia reads
        /// only Reference.
        /// </summary>
        private static RespuestaRegistro getSessionSubscriptionMercadoPago(int cdgimnasio, DatosPago datos)
        {
            int tipoIdentificacion = 0;
            gim_clientes datCli = new gim_clientes();
            ClientesBll cliBLL = new ClientesBll();
            // The client is looked up by identification and gym, then by string identification.
            // When found, its document type and stored cli_identifi replace the incoming id, and
            // datos.idClient is overwritten with it.
            datCli = cliBLL.GetClienteByIdentificacionYGym(datos.idClient, cdgimnasio);

            if (datCli == null)
            {
                datCli = cliBLL.GetClienteByIdentifiString(datos.idClient, cdgimnasio);
            }
            if (datCli != null)
            {
                tipoIdentificacion = Convert.ToInt32(datCli.cli_tipo_identifi == null ? 0 : datCli.cli_tipo_identifi);
                datos.idClient = datCli.cli_identifi.ToString();
            }
            EquivalenciasBLL bllEquivalencias = new EquivalenciasBLL();
            gim_Equivalencias datEquivalencia = new gim_Equivalencias();
            // Maps the internal document type to the text in equi_strEquivalencia. With no
            // matching row, typeDocument stays empty.
            datEquivalencia = bllEquivalencias.GetEquivalencia("gim_tipo_identificacion", tipoIdentificacion, cdgimnasio, 3, 0);
            string typeDocument = "";

            if (datEquivalencia != null)
            {
                typeDocument = datEquivalencia.equi_strEquivalencia;
            }



            RespuestaRegistro respuesta = new RespuestaRegistro();
            PaymentGateway paymentGateway = new PaymentGateway();

            PaymentGatewayBll paybll = new PaymentGatewayBll(cdgimnasio);
            paymentGateway = paybll.getPaymenGatewayByGym(cdgimnasio);
            DatosPago dp = new DatosPago();
            dp.automaticDebit = 2;
            // The reference is a 12-digit local timestamp (yyMMddHHmmss) followed by the gym code
            // and the client id. For gym 12 and client 1001, "121001" follows the timestamp, so
            // the value changes every second for the same client.
            dp.reference = (DateTime.Now.ToString("yyMMddHHmmss") + cdgimnasio + datos.idClient).ToString();
            dp.idBranch = datos.idBranch;
            // The IP and user agent are fixed values, not taken from the current request.
            dp.ipAdress = "192.168.1.254";
            dp.userAgent = "Chrome/59.0.3071.86";
            dp.cdgimnasio = cdgimnasio;
            dp.idClient = datos.idClient;
            dp.typeIdentifi = typeDocument;
            dp.email = datCli.cli_mail;
            dp.surname = datCli.cli_primer_apellido + " " + datCli.cli_segundo_apellido;
            dp.nameClient = datCli.cli_nombres;
            dp.value_CI = datos.value_CI;
            dp.value_SI = datos.value_SI;
            dp.valueAdi_CI = datos.valueAdi_CI;
            dp.valueAdi_SI = datos.valueAdi_SI;
            dp.initDate = DateTime.Now;
            dp.namePLan = datos.namePLan;
            dp.nameBranch = datos.nameBranch;
            dp.idPlan = datos.idPlan;
            // Currency falls back to MXN when null or empty, the same rule the caller applies to
            // the recurrence currency.
            dp.currency = datos.currency == null ? "MXN" : datos.currency == "" ? "MXN" : datos.currency;

            string redirectUrlLp = "";
            // A tokenize answer URL under /Cliente with id and ref. It is returned as
            // PageAnswerPay, while the subscription request builds its own back URL.
            redirectUrlLp = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
                                  + HttpContext.Current.Request.ApplicationPath.ToString() + "/Cliente/AnswerTokenize.aspx?id=" + dp.cdgimnasio + "&ref=" + dp.reference;



            // The response is filled in only after the transaction is stored. A false result
            // throws here, and the save also throws on its own when the insert fails.
            if (saveTransactionPendingSubscriptionMercadoPago(dp))
            {
            }
            else
            {
                throw new Exception("Ocurrió un error al generar la transacción");
            }

            respuesta.Type = 1;
            respuesta.PageRedirect = "";
            respuesta.PageAnswerPay = redirectUrlLp;
            respuesta.Reference = dp.reference;
            return respuesta;
        }

        /// <summary>
        /// Metodo para guardar la transaccion pendiente tokenizacion
        /// </summary>
        private static bool saveTransactionPendingSubscriptionMercadoPago(DatosPago dp)
        {
            // Builds a transaction header and a detail row that share dp.reference, then inserts
            // them together.
            Funciones f = new Funciones();
            Errores.dLogs logs = new Errores.dLogs();

            DataCommerceBll dcbll = new DataCommerceBll();
            eDataCommerce datCommerc = new eDataCommerce();
            // This lookup uses getByGymBranchPaymentMethod for payment method 2, not the
            // MPRecurrente lookup in the web method. The keys stored on the transaction come from
            // this record.
            datCommerc = dcbll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, 2);
            //Se crean los objetos de la transaccion
            PEL_Transaccion pel = new PEL_Transaccion();
            pel.cdgimnasio = dp.cdgimnasio;
            pel.tran_bitUsada = false;
            pel.tran_dtmFecha = DateTime.Now;
            pel.tran_intTransactionId = 0;
            pel.strTransactionId = "";
            // PENDIENTE is the state GetTransactionByClientGymAndStateSuscripcionMP searches for,
            // so later attempts for this client find this row and reuse its reference.
            pel.tran_strEstado = "PENDIENTE";
            pel.tran_strReferencia = dp.reference;
            pel.tran_strTipoPago = "SUBSCRIPCIÓN";
            pel.tran_Identificador = datCommerc.identifier;
            pel.tran_LlaveTransaccional = datCommerc.transactionalKey;
            pel.tran_LlaveMD5 = "";
            pel.MerchantID = datCommerc.merchantID;
            pel.AccountID = datCommerc.accountID;
            pel.PaymentMethodID = 2;
            pel.tran_strAutorizacion_CUS = "";
            pel.tran_strCodigoFranquicia = "";
            pel.tran_strMedioPago = "";
            pel.tran_strNombreBanco = "";
            pel.tran_strReasonCode = "";
            pel.tran_strReasonText = "Suscripción Mercado Pago";
            pel.tran_strTipoMoneda = dp.currency;
            pel.tran_strTokenUtilizado = "";
            // The gateway id is resolved again from the gym through Funciones, not taken from the
            // caller.
            pel.tran_PaymentGatewayId = f.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            PEL_TransaccionDetalle det = new PEL_TransaccionDetalle();
            det.cdgimnasio = dp.cdgimnasio;
            det.det_dcmValor_CI = dp.value_CI;
            det.det_dcmValor_SI = dp.value_SI;
            det.det_dcmValorAdi_CI = dp.valueAdi_CI;
            det.det_dcmValorAdi_SI = dp.valueAdi_SI;
            det.det_dtmFechaInicio = dp.initDate;
            det.det_intIdPlan = dp.idPlan;
            det.det_intIdSucursal = dp.idBranch;
            det.det_modificado = 1;
            det.det_strCodigoReferido = "";
            det.det_strCorreoMembresia = "";

            Funciones func = new Funciones();

            // A numeric identification is stored as given. Otherwise the client is looked up by
            // its string identification and the stored cli_identifi is used, with the raw text as
            // fallback when no client is found. Every branch trims the value.
            if (func.IsNumeric(dp.idClient.Trim()))
            {
                det.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes datCliente = new gim_clientes();
                ClientesBll bllCliente = new ClientesBll();

                datCliente = bllCliente.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);

                if (datCliente != null)
                {
                    det.det_strIdentificacion = datCliente.cli_identifi.ToString().Trim();
                }
                else
                {
                    det.det_strIdentificacion = dp.idClient.Trim();
                }
            }


            det.det_strIdentificacionMemb = "";
            det.det_strNombrePlan = dp.namePLan;
            det.det_strNombreSucursal = dp.nameBranch;
            det.det_strTipoCompra = "PROCESO DE TOKENIZACIÓN";
            det.FK_strReferencia = dp.reference;


            PEL_TransaccionesBll bll = new PEL_TransaccionesBll();

            // InsertTransaction writes both rows. On success a payment log holding only the
            // reference and gym is added. A log result other than 1 is written to the error log,
            // and the method still returns true.
            if (bll.InsertTransaction(pel, det))
            {

                LogPagosBll lBLL = new LogPagosBll();
                if (lBLL.InsertLogPago(pel.tran_strReferencia, pel.cdgimnasio, null, null, null) != 1)
                {
                    logs.EscribirError("No se guardo el log de pago para la transaccion" + pel.tran_strReferencia.ToString());
                }
                return true;
            }
            else
            {
                // An insert failure throws with the message shown to the client, which ends with
                // the transaction id.
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuniquese con su gimnasio. IdTransaction: " + pel.tran_intTransactionId);
            }
        }
    }
}
