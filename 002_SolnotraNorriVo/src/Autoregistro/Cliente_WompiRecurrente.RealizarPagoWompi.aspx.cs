/*
 * Prepares the data a browser script needs to open a Wompi checkout for a gym plan, either a
 * renewal or a new self-registration. It first loads the merchant data, the payment gateway and
 * the configuration for the gym. It then checks the commercial adviser, the debit account, the
 * promotional codes and the prerequisite plan. Both branches check that the branch's invoicing
 * resolution is in its date range, save or update the client, and build payment data from
 * PagoRegistroShop. They then save a single or recurring Wompi transaction, mark any earlier
 * pending transaction "RECHAZADA", and return a DatosEnvioWompi holding the return URL, the client
 * identity, the phone prefix and the total as a digit string.
 */
using ClosedXML.Excel;
using Newtonsoft.Json;
using NorriVo.Core.BLL;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using System;
using System.Data;
using System.Linq;
using System.Web;
using Solnotra.NorriVo.Autoregistro;
using NorriVo.Core.Entidades;
using DataTable = System.Data.DataTable;
using System.Web.Services;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        /// <summary>
        /// A static page method that client script calls by AJAX, and ASP.NET serializes the
        /// returned DatosEnvioWompi to JSON. Every failure is an Exception with a Spanish message,
        /// and it reaches the calling script as a failed call. The method never returns normally
        /// except through one of the four "return DatosWompi" points, so every gateway, debit-mode
        /// or configuration mismatch ends in a throw. "renueve" picks the renewal branch, and
        /// "tokenContrato" is only copied into the result for recurring (automaticDebit 2)
        /// payments.
        /// </summary>
        [WebMethod]
        public static DatosEnvioWompi RealizarPagoWompi(eDatosRegistro datosRegistro, bool renueve, string tokenContrato)
        {
            // Merchant data is looked up by gym, branch and payment method together, so the same
            // gym can have different merchant settings per branch and method; metodoPago must be a
            // numeric string or Convert.ToInt32 throws.
            DataCommerceBll dataComercioBll = new DataCommerceBll(datosRegistro.cdgimnasio);
            eDataCommerce dataComerce = new eDataCommerce();
            dataComerce = dataComercioBll.getByGymBranchPaymentMethod(datosRegistro.cdgimnasio, datosRegistro.idBranch, Convert.ToInt32(datosRegistro.metodoPago));

            // The gateway is read per gym only, not per branch; a null result is tolerated here
            // and only turned into the "No se encontro pasarela configurada" error after the
            // client has already been saved.
            PaymentGatewayBll paymenGatewayBll = new PaymentGatewayBll(datosRegistro.cdgimnasio);
            PaymentGateway gateway = new PaymentGateway();
            gateway = paymenGatewayBll.getPaymenGatewayByGym(datosRegistro.cdgimnasio);

            // Missing merchant data is an error for every payment method except method 3; with
            // method 3 a null dataComerce is allowed and is later copied as null into
            // DatosWompi.dataCommerce.
            if (dataComerce == null && Convert.ToInt32(datosRegistro.metodoPago) != 3)
            {
                throw new Exception("No existen datos de comercio para este método de pago");
            }


            Funciones fn1 = new Funciones();
            // continueTransaction runs before any validation below, so whatever it does for this
            // client and gym happens even when a later check throws.
            fn1.continueTransaction(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

            // The boolean from getDataCommerce for this branch and gym is later passed as the
            // terms flag to ValidateDataRegister and SaveRegisterClient, so it shapes how the
            // client record is validated and stored.
            bool terminos = getDataCommerce(datosRegistro.idBranch, datosRegistro.cdgimnasio);
            gim_sucursales sucursal = new gim_sucursales();
            SucursalesBll sucBll = new SucursalesBll();
            gim_gimnasio Infogim = new gim_gimnasio();
            GimnasioBll gimBll = new GimnasioBll(datosRegistro.cdgimnasio);
            PagoRegistroShop Pago_Shop = new PagoRegistroShop();
            // Assigned only inside the renewal or registration branch, from getDatosPagoRenovacion
            // or getDatosPago; its reference, totalValue, automaticDebit and ids feed the return
            // URL, the saved transaction and the returned amount.
            DatosPago Info_SioPago;
            ConfiguracionBll ConfigurationBll = new ConfiguracionBll(datosRegistro.cdgimnasio);
            tblConfiguracion datosConfiguracion = new tblConfiguracion();
            // The configuration row supplies the default adviser for self-registration; it may be
            // null, and the adviser step below handles that.
            datosConfiguracion = ConfigurationBll.GetConfiguration(datosRegistro.cdgimnasio);

            // Four spellings count as "no adviser": empty, the literal text "null", a real null
            // and "0", because the browser can send any of them for an unselected adviser.
            if (datosRegistro.commercialAdviser == "" || datosRegistro.commercialAdviser == "null" || datosRegistro.commercialAdviser == null || datosRegistro.commercialAdviser == "0")
            {

                if(datosConfiguracion != null)
                {
                    if(datosConfiguracion.ComercialPorDefectoAutoregistro != null && datosConfiguracion.ComercialPorDefectoAutoregistro != "")
                    {
                        // The configured default adviser replaces the missing one whenever it is
                        // neither null nor empty.
                        datosRegistro.commercialAdviser = datosConfiguracion.ComercialPorDefectoAutoregistro;

                    }
                    else
                    {
                        // The fixed code "999999" is used when the configuration has no default
                        // adviser; it is numeric, so it still converts in the renewal branch
                        // (999999.0).
                        datosRegistro.commercialAdviser = "999999";
                    }
                }
            }

            // The debit-account check runs only when the request says the client does not use a
            // debit account; both this check and the promotional-code check run before the plan is
            // read and before any client record is written.
            if (!datosRegistro.debitAccount)
            {
                //Se validan los datos de la cuenta 
                validateDebitAccount(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            }
            //Se validan los códigos promocionales
            validatePromotionalCodes(datosRegistro);

            gim_planes planes = new gim_planes();
            PlanesBll planesBll = new PlanesBll(datosRegistro.cdgimnasio);
            PlanesUsuarioBll PlanesUsuariobll = new PlanesUsuarioBll(datosRegistro.cdgimnasio);

            // The selected plan is read by id and gym; planes is dereferenced right away, so the
            // plan id must exist for this gym.
            planes = planesBll.GetPlanByIdPlan(datosRegistro.idPlan, datosRegistro.cdgimnasio);

            string PlanPre = "";
            // The prerequisite is handled as text so both "" and "0" can mean "no prerequisite"; a
            // non-empty value must be an integer for the Convert.ToInt32 calls below.
            PlanPre = planes.pla_planprerrequisito.ToString() ?? "";

            // A prerequisite plan blocks the sale unless the client already holds that plan; e.g.
            // plan 12 with prerequisite "5" requires at least one row from TablaPlanesCliente for
            // plan 5.
            if (PlanPre != "" && PlanPre != "0")
            {
                DataTable dtClientesPlan = new DataTable("tblPrerequisito");
                // Any returned row counts as proof that the client holds the prerequisite plan;
                // only an empty table blocks the sale.
                dtClientesPlan = PlanesUsuariobll.TablaPlanesCliente(datosRegistro.cdgimnasio, datosRegistro.identifiClient, Convert.ToInt32(PlanPre));
                if (dtClientesPlan.Rows.Count <= 0)
                {
                    // The prerequisite plan is read again only to put its description into the
                    // error message, beside the selected plan's description.
                    gim_planes planCliInscripcion = planesBll.GetPlanByIdPlan(Convert.ToInt32(PlanPre), datosRegistro.cdgimnasio);
                    //No existe el prerrequisito, mostrar mensaje y no dejar continuar
                    throw new Exception("El plan seleccionado : " + planes.pla_descripc + " tiene un plan prerrequisito llamado: " + planCliInscripcion.pla_descripc + " el cual, el cliente aun no cuenta con ninguna factura de ese plan.");
                }
            }
            // Renewal branch: the client may already exist, so it is updated instead of validated
            // and registered; the same gateway, transaction and amount steps then follow as in the
            // registration branch.
            if (renueve)
            {
                // Gym and branch are both required; if either lookup returns null, nothing below
                // is done and the branch ends with "No se encontro Empresa o Sede configurada".
                Infogim = gimBll.GetGymById(datosRegistro.cdgimnasio);
                sucursal = sucBll.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);
                string gimName = "";
                if (Infogim != null && sucursal != null)
                {

                    gimName = Infogim.gim_nombre_gimnasio == null ? "" : Infogim.gim_nombre_gimnasio;
                    DianBll dianBll = new DianBll(datosRegistro.cdgimnasio);
                    gim_dian dian = new gim_dian();
                    // The branch's web invoicing-resolution id may be null; it then becomes 0 and
                    // is still passed to GetDianByIdDian, whose null result throws right below.
                    int dianId = sucursal.suc_intfkCodigoDianWeb == null ? 0 : Convert.ToInt32(sucursal.suc_intfkCodigoDianWeb);
                    dian = dianBll.GetDianByIdDian(dianId, datosRegistro.cdgimnasio);
                    if (dian == null)
                    {
                        throw new Exception("No se encontró resolución de facturación configurada");
                    }
                    // 16 is the default day count, used when the resolution lacks either date;
                    // with that default the negative-days check below passes.
                    int TResolDias = 16;
                    // Dates are checked only when both bounds exist; a resolution with one or both
                    // dates missing is accepted without a date check.
                    if (dian.InitialDate != null && dian.FinalDate != null)
                    {
                        // A resolution that starts after today is rejected, and so is one that
                        // ended before today; e.g. FinalDate yesterday throws "se encuentra
                        // vencida".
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
                            // Days left are counted from today's date to the final date; e.g.
                            // today 10 March and FinalDate 20 March gives 10, and a FinalDate of
                            // today gives 0.
                            TResolDias = Convert.ToInt32((dian.FinalDate.Value.Date - DateTime.Now.Date).TotalDays);
                        }
                    }
                    // Applied after the date checks, so a resolution that passed them is never
                    // rejected here.
                    if (TResolDias < 0)
                    {
                        throw new Exception("la resolución se encuentra vencida");
                    }


                    ClientesBll clientesBll = new ClientesBll(datosRegistro.cdgimnasio);
                    gim_clientes client = new gim_clientes();
                    // In the renewal branch the client is looked up by identification first, to
                    // choose between updating an existing record and creating a new one.
                    client = clientesBll.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);


                    if (client != null)
                    {
                        // For an existing client only the cellphone, the commercial adviser and,
                        // when given, the country are overwritten; names, emails and other fields
                        // stay as stored.
                        client.cli_celular = datosRegistro.cellPhone;
                        // cli_comercial is numeric, so the adviser text must parse as a double
                        // here; e.g. "1034" becomes 1034.0, and a non-numeric value throws a
                        // FormatException out of the page method.
                        client.cli_comercial = Convert.ToDouble(datosRegistro.commercialAdviser);
                        //El cliente ya existe, actualizar los datos de celular y comercial únicamente
                        if (datosRegistro.idPais != null && datosRegistro.idPais != 0)
                        {
                            client.cli_intPais = datosRegistro.idPais;
                        }
                        // The update is written before any payment step, so a later gateway or
                        // transaction error still leaves the new phone and adviser saved.
                        clientesBll.UpdateCliente(client);
                    }
                    else
                    {
                        //El cliente no existe, Crear al cliente
                        if (SaveRegisterClient(datosRegistro, terminos))
                        {
                            //Enviar correo electrónico con información del plan a adquirir a los interesados
                            enviarPlantillaRegistroExitoso(datosRegistro, Infogim, sucursal);
                            // The client is read again after creation so that later steps see the
                            // row SaveRegisterClient just stored.
                            client = new gim_clientes();
                            client = clientesBll.GetClienteByIdentificacion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                        }
                        else
                        {
                            // A false result from SaveRegisterClient stops the renewal before any
                            // payment data is built or any email is sent.
                            throw new Exception("Ocurrió un error al registrar los datos. Por favor comuníquese con el administrador del sistema.");
                        }
                    }
                    PEL_Transaccion transaction = new PEL_Transaccion();
                    // Any earlier pending transaction is read before the new one is saved, so it
                    // can be marked "RECHAZADA" once the new one is stored.
                    transaction = hasTransactionPending(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                    // The boolean from cobrarInscripcion both feeds getDatosPagoRenovacion and
                    // decides below whether the two additional values are zeroed.
                    bool inscripcionCobrada = cobrarInscripcion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                    // Renewal payment data is built from the registration request plus the
                    // enrollment flag; the registration branch uses getDatosPago without that
                    // flag.
                    Info_SioPago = Pago_Shop.getDatosPagoRenovacion(datosRegistro, inscripcionCobrada);

                    // The result of IsNumeric3 for the identification is passed on to
                    // CreateUserForActiveClient, so numeric and non-numeric ids can be handled
                    // differently there.
                    bool DataresultDoble = fn1.IsNumeric3(datosRegistro.identifiClient);

                    // The client's user is created before the payment is even started, so it
                    // exists whether or not the Wompi payment later succeeds.
                    CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, DataresultDoble);


                    // When cobrarInscripcion returned true, both additional values are forced to 0
                    // after the payment data is built, overriding whatever getDatosPagoRenovacion
                    // put there.
                    if (inscripcionCobrada)
                    {
                        Info_SioPago.valueAdi_CI = 0;
                        Info_SioPago.valueAdi_SI = 0;
                    }
                    if (gateway != null)
                    {
                        // Only gateway code "06" is handled; any other configured gateway ends in
                        // "Error en la configuración de la pasarela Wompi" after the client work
                        // above is already done.
                        if (gateway.Code == "06")
                        {
                            //Pagos por WOMPI
                            fn1 = new Funciones();
                            string UrlApi = fn1.getPaymenGatewayCodeByGym(datosRegistro.cdgimnasio).UrlApi;
                            string UrlRespuestaPago = "";
                            UrlRespuestaPago = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/" + Infogim.gim_PEL_PaginaRespuestaPago + "?Idgym=" + Info_SioPago.cdgimnasio + "&ref=" + Info_SioPago.reference + "&autoDeb=" + Info_SioPago.automaticDebit + "&initDate=" + Info_SioPago.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() + "&SucId=" + Info_SioPago.idBranch + "&PlanId=" + Info_SioPago.idPlan + "&ClienteId=" + Info_SioPago.idClient + "&WMP=1";
                            //Dado que la plataforma Wompi devuelve el control a este sitio luego del pago, el parámetro idGym se está enviando en la redirección
                            DatosEnvioWompi DatosWompi = new DatosEnvioWompi();
                            // automaticDebit chooses the Wompi mode: 1 saves a single transaction,
                            // 2 saves a subscription transaction and also returns the contract
                            // token; any other value throws.
                            if (Info_SioPago.automaticDebit == 1)
                            {
                                // The new transaction is saved before the old pending one is
                                // marked "RECHAZADA"; if saving fails the method throws and the
                                // old transaction keeps its state.
                                if (saveTransactionWompi(Info_SioPago))
                                {
                                    // Only the transaction found by hasTransactionPending is
                                    // changed; marking it "RECHAZADA" leaves just the new
                                    // transaction open for this client.
                                    if (transaction != null)
                                    {
                                        PEL_TransaccionesBll transacbll = new PEL_TransaccionesBll();
                                        transaction.tran_strEstado = "RECHAZADA";
                                        transacbll.updateTransaction(transaction);
                                    }
                                    // The result carries the merchant data, the payment data, the
                                    // original request and the return URL so the browser can build
                                    // the Wompi checkout without another server call.
                                    DatosWompi.dataCommerce = dataComerce;
                                    DatosWompi.datosPago = Info_SioPago;
                                    DatosWompi.datosRegistro = datosRegistro;
                                    DatosWompi.urlRespuestaPago = UrlRespuestaPago;

                                    gim_sucursales sucursalget = new gim_sucursales();
                                    SucursalesBll sucursalBll = new SucursalesBll(datosRegistro.cdgimnasio);
                                    // The branch is read again here only to find its country for
                                    // the phone prefix.
                                    sucursalget = sucursalBll.GetBranchById(datosRegistro.idBranch, datosRegistro.cdgimnasio);


                                    gim_clientes clienGet = new gim_clientes();
                                    ClientesBll clienBll = new ClientesBll(datosRegistro.cdgimnasio);
                                    // The lookup trims the id because payment data may carry
                                    // spaces; if the first lookup returns null, the string-and-gym
                                    // lookup is tried before falling back to raw values.
                                    clienGet = clienBll.GetClienteByIdentificacion(Info_SioPago.idClient.Trim(), datosRegistro.cdgimnasio);

                                    if (clienGet == null)
                                    {
                                        clienGet = clienBll.GetClienteByIdentificacionStringYGym(Info_SioPago.idClient.Trim(), datosRegistro.cdgimnasio);

                                    }
                                    // With a found client, the stored string identification and
                                    // "names first-surname second-surname" are sent; without one,
                                    // the trimmed payment id and an empty name are sent.
                                    if (clienGet != null)
                                    {
                                        DatosWompi.identificacionCliente = clienGet.cli_identifiString.Trim();
                                        DatosWompi.nombreCompleto = clienGet.cli_nombres + " " + clienGet.cli_primer_apellido + " " + clienGet.cli_segundo_apellido;
                                    }
                                    else
                                    {
                                        DatosWompi.identificacionCliente = Info_SioPago.idClient.ToString().Trim();
                                        DatosWompi.nombreCompleto = "";
                                    }

                                    gim_Equivalencias equiv = new gim_Equivalencias();
                                    // The client's identification type is translated into the code
                                    // expected by the gateway through the gym's equivalence table.
                                    equiv = getEquivalenciaTypeIdentificacion(datosRegistro.typeIdentifiClient, datosRegistro.cdgimnasio);
                                    if (equiv != null)
                                    {
                                        DatosWompi.tipoDeIdentificacionCliente = equiv.equi_strEquivalencia;
                                    }
                                    else
                                    {
                                        // "CC" is the identification type sent when no equivalence
                                        // row exists for the client's type.
                                        DatosWompi.tipoDeIdentificacionCliente = "CC";
                                    }

                                    // The phone prefix comes from the branch's country; a missing
                                    // branch, a null or zero country, a missing country row or an
                                    // empty Prefijo all give "+57".
                                    if (sucursalget != null)
                                    {
                                        if (sucursalget.suc_Pais != null && sucursalget.suc_Pais != 0)
                                        {
                                            PaisesBll paisesBll = new PaisesBll(datosRegistro.cdgimnasio);
                                            tblPaises pais = new tblPaises();
                                            pais = paisesBll.getPaises(sucursalget.suc_Pais.Value, datosRegistro.cdgimnasio);
                                            if (pais != null)
                                            {
                                                DatosWompi.prefix = pais.Prefijo == null ? "+57" : (pais.Prefijo.ToString() == "" ? "+57" : pais.Prefijo);
                                            }
                                            else
                                            {
                                                DatosWompi.prefix = "+57";
                                            }
                                        }
                                        else
                                        {
                                            DatosWompi.prefix = "+57";
                                        }
                                    }
                                    else
                                    {
                                        DatosWompi.prefix = "+57";
                                    }
                                    string total = "";
                                    // The total becomes a digit string with two implied decimals:
                                    // it is rounded to 2 places (midpoint away from zero) and
                                    // printed with the current culture's decimal separator, which
                                    // may be "," or "."; e.g. 89900.5 prints "89900,5" or
                                    // "89900.5".
                                    total = Math.Round(Convert.ToDouble(Info_SioPago.totalValue), 2, MidpointRounding.AwayFromZero).ToString();
                                    // With a comma separator the integer part and the decimals are
                                    // joined; a single decimal digit is padded, so "89900,5"
                                    // becomes "8990050" and "89900,75" becomes "8990075".
                                    if (total.Trim().Contains(","))
                                    {
                                        string[] cus = total.Split(',');
                                        if (cus.Count() == 0)
                                        {
                                            total = "00";
                                        }
                                        else if (cus.Count() == 1)
                                        {
                                            total = cus[0] + "00";
                                        }
                                        else if (cus.Count() > 1)
                                        {
                                            total = cus[0] + (cus[1].Length == 2 ? cus[1] : cus[1].Length == 1 ? cus[1] + "0" : cus[1]);
                                        }
                                    }
                                    else if (total.Trim().Contains("."))
                                    {
                                        // The same join for a dot separator: "125.4" becomes
                                        // "12540" and "125.45" becomes "12545".
                                        string[] cus = total.Split('.');
                                        if (cus.Count() == 0)
                                        {
                                            total = "00";
                                        }
                                        else if (cus.Count() == 1)
                                        {
                                            total = cus[0] + "00";
                                        }
                                        else if (cus.Count() > 1)
                                        {
                                            total = cus[0] + (cus[1].Length == 2 ? cus[1] : cus[1].Length == 1 ? cus[1] + "0" : cus[1]);
                                        }
                                    }
                                    else
                                    {
                                        // A whole amount prints with no separator, so two zeros
                                        // are appended; e.g. 150000 becomes "15000000".
                                        total = total + "00";
                                    }
                                    DatosWompi.total = total;
                                    if (DatosWompi != null)
                                    {
                                        return DatosWompi;
                                    }
                                    else
                                    {
                                        throw new Exception("No hay Datos para el Botón de Pagos Wompi");
                                    }
                                }
                                else
                                {
                                    // Reached when saveTransactionWompi returns false; no
                                    // DatosWompi is returned and the earlier pending transaction
                                    // is left as it was.
                                    throw new Exception("No se pudo registrar la transacción");
                                }

                            }
                            else if (Info_SioPago.automaticDebit == 2)
                            {
                                // Recurring mode saves through saveTransactionSubscriptionWompi;
                                // it then fills the same result fields as single mode, plus the
                                // contract token.
                                if (saveTransactionSubscriptionWompi(Info_SioPago))
                                {
                                    if (transaction != null)
                                    {
                                        PEL_TransaccionesBll transacbll = new PEL_TransaccionesBll();
                                        transaction.tran_strEstado = "RECHAZADA";
                                        transacbll.updateTransaction(transaction);
                                    }
                                    DatosWompi.dataCommerce = dataComerce;
                                    DatosWompi.datosPago = Info_SioPago;
                                    DatosWompi.datosRegistro = datosRegistro;
                                    DatosWompi.urlRespuestaPago = UrlRespuestaPago;
                                    // Only the recurring result carries tokenContrato; in single
                                    // mode the token argument is ignored.
                                    DatosWompi.tokenContrato = tokenContrato;

                                    gim_sucursales sucursalget = new gim_sucursales();
                                    SucursalesBll sucursalBll = new SucursalesBll(datosRegistro.cdgimnasio);
                                    sucursalget = sucursalBll.GetBranchById(datosRegistro.idBranch, datosRegistro.cdgimnasio);


                                    gim_clientes clienGet = new gim_clientes();
                                    ClientesBll clienBll = new ClientesBll(datosRegistro.cdgimnasio);
                                    // The same two-step client lookup as in single mode: by
                                    // identification, then by identification string and gym.
                                    clienGet = clienBll.GetClienteByIdentificacion(Info_SioPago.idClient.Trim(), datosRegistro.cdgimnasio);
                                    if (clienGet == null)
                                    {
                                        clienGet = clienBll.GetClienteByIdentificacionStringYGym(Info_SioPago.idClient.Trim(), datosRegistro.cdgimnasio);
                                    }
                                    if (clienGet != null)
                                    {
                                        DatosWompi.identificacionCliente = clienGet.cli_identifiString.Trim();
                                        DatosWompi.nombreCompleto = clienGet.cli_nombres + " " + clienGet.cli_primer_apellido + " " + clienGet.cli_segundo_apellido;
                                    }
                                    else
                                    {
                                        DatosWompi.identificacionCliente = Info_SioPago.idClient.ToString().Trim();
                                        DatosWompi.nombreCompleto = "";
                                    }

                                    gim_Equivalencias equiv = new gim_Equivalencias();
                                    equiv = getEquivalenciaTypeIdentificacion(datosRegistro.typeIdentifiClient, datosRegistro.cdgimnasio);
                                    if (equiv != null)
                                    {
                                        DatosWompi.tipoDeIdentificacionCliente = equiv.equi_strEquivalencia;
                                    }
                                    else
                                    {
                                        DatosWompi.tipoDeIdentificacionCliente = "CC";
                                    }

                                    if (sucursalget != null)
                                    {
                                        if (sucursalget.suc_Pais != null && sucursalget.suc_Pais != 0)
                                        {
                                            PaisesBll paisesBll = new PaisesBll(datosRegistro.cdgimnasio);
                                            tblPaises pais = new tblPaises();
                                            pais = paisesBll.getPaises(sucursalget.suc_Pais.Value, datosRegistro.cdgimnasio);
                                            if (pais != null)
                                            {
                                                DatosWompi.prefix = pais.Prefijo == null ? "+57" : (pais.Prefijo.ToString() == "" ? "+57" : pais.Prefijo);
                                            }
                                            else
                                            {
                                                DatosWompi.prefix = "+57";
                                            }
                                        }
                                        else
                                        {
                                            DatosWompi.prefix = "+57";
                                        }
                                    }
                                    else
                                    {
                                        DatosWompi.prefix = "+57";
                                    }
                                    string total = "";
                                    // Same amount conversion as single mode; e.g. 45000.25 is
                                    // printed "45000,25" or "45000.25" depending on culture, and
                                    // both give "4500025".
                                    total = Math.Round(Convert.ToDouble(Info_SioPago.totalValue), 2, MidpointRounding.AwayFromZero).ToString();
                                    if (total.Trim().Contains(","))
                                    {
                                        string[] cus = total.Split(',');
                                        if (cus.Count() == 0)
                                        {
                                            total = "00";
                                        }
                                        else if (cus.Count() == 1)
                                        {
                                            total = cus[0] + "00";
                                        }
                                        else if (cus.Count() > 1)
                                        {
                                            total = cus[0] + (cus[1].Length == 2 ? cus[1] : cus[1].Length == 1 ? cus[1] + "0" : cus[1]);
                                        }
                                    }
                                    else if (total.Trim().Contains("."))
                                    {
                                        string[] cus = total.Split('.');
                                        if (cus.Count() == 0)
                                        {
                                            total = "00";
                                        }
                                        else if (cus.Count() == 1)
                                        {
                                            total = cus[0] + "00";
                                        }
                                        else if (cus.Count() > 1)
                                        {
                                            total = cus[0] + (cus[1].Length == 2 ? cus[1] : cus[1].Length == 1 ? cus[1] + "0" : cus[1]);
                                        }
                                    }
                                    else
                                    {
                                        total = total + "00";
                                    }
                                    DatosWompi.total = total;
                                    if (DatosWompi != null)
                                    {
                                        return DatosWompi;
                                    }
                                    else
                                    {
                                        throw new Exception("No hay Datos para crear Transacciones o Fuentes de Pagos con Wompi");
                                    }
                                }
                                else
                                {
                                    // Reached when saveTransactionSubscriptionWompi returns false;
                                    // the method stops before any pending transaction is marked
                                    // rejected.
                                    throw new Exception("No se pudo registrar la transacción de subscripción");
                                }

                            }
                            else
                            {
                                // Raised for any automaticDebit other than 1 or 2, after the
                                // client was saved and the user created but before any transaction
                                // is written.
                                throw new Exception("No hay otro medio de pago con Wompi que no sea unico o recurrente");
                            }

                        }
                        else
                        {
                            // Raised when the gym's gateway exists but its code is not "06".
                            throw new Exception("Error en la configuración de la pasarela Wompi");
                        }

                    }
                    else
                    {
                        // Raised when no gateway row exists for the gym; the client work above has
                        // already been done.
                        throw new Exception("No se encontro pasarela configurada");
                    }

                }
                else
                {
                    // Renewal ends here when the gym or the branch was not found.
                    throw new Exception("No se encontro Empresa o Sede configurada");
                }
            }
            else
            {
                //Capturar información de la sucursal y la empresa
                Infogim = gimBll.GetGymById(datosRegistro.cdgimnasio);
                // Registration branch: the gym and branch must exist, and the resolution dates are
                // checked exactly as in renewal before the client is validated and saved.
                sucursal = sucBll.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);
                string gimName = "";
                if (Infogim != null && sucursal != null)
                {
                    gimName = Infogim.gim_nombre_gimnasio == null ? "" : Infogim.gim_nombre_gimnasio;
                    DianBll dianBll = new DianBll(datosRegistro.cdgimnasio);
                    gim_dian dian = new gim_dian();
                    // A null web resolution id becomes 0, and the lookup result is then checked
                    // for null.
                    int dianId = sucursal.suc_intfkCodigoDianWeb == null ? 0 : Convert.ToInt32(sucursal.suc_intfkCodigoDianWeb);
                    dian = dianBll.GetDianByIdDian(dianId, datosRegistro.cdgimnasio);
                    if (dian == null)
                    {
                        throw new Exception("No se encontró resolución de facturación configurada");
                    }
                    // Default of 16 days when the resolution has no date pair; with both dates,
                    // today must fall inside them, as in renewal.
                    int TResolDias = 16;
                    if (dian.InitialDate != null && dian.FinalDate != null)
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
                            // e.g. FinalDate 31 December with today 1 December gives 30 days.
                            TResolDias = Convert.ToInt32((dian.FinalDate.Value.Date - DateTime.Now.Date).TotalDays);
                        }
                    }
                    if (TResolDias < 0)
                    {
                        throw new Exception("la resolución se encuentra vencida");
                    }
                    // Registration needs a non-zero gym id; otherwise nothing is saved and "No hay
                    // datos de registro…" is thrown.
                    if (datosRegistro != null && datosRegistro.cdgimnasio != 0)
                    {
                        int gimId = datosRegistro.cdgimnasio;
                        // Unlike renewal, the registration data is validated with the terms flag
                        // before saving, and the client is always created rather than looked up
                        // and updated.
                        ValidateDataRegister(datosRegistro, gimId, terminos);
                        // The confirmation email is sent only after a successful save; a false
                        // result stops the flow before any payment data or transaction exists.
                        if (SaveRegisterClient(datosRegistro, terminos))
                        {
                            //Enviar correo electrónico con información del plan a adquirir a los interesados
                            enviarPlantillaRegistroExitoso(datosRegistro, Infogim, sucursal);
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
                    // As in renewal, any earlier pending transaction is captured now so it can be
                    // rejected once the new one is saved.
                    transaction = hasTransactionPending(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                    bool inscripcionCobrada = cobrarInscripcion(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

                    // New registrations build payment data from the request alone; the enrollment
                    // flag is applied only afterwards, by zeroing the additional values.
                    Info_SioPago = Pago_Shop.getDatosPago(datosRegistro);

                    bool DataresultDoble = fn1.IsNumeric3(datosRegistro.identifiClient);

                    // The client's user is created here too, before the gateway is checked.
                    CreateUserForActiveClient(datosRegistro, datosRegistro.identifiClient, DataresultDoble);


                    // When cobrarInscripcion returned true, the two additional values are zeroed
                    // so they do not enter the payment data used from here on.
                    if (inscripcionCobrada)
                    {
                        Info_SioPago.valueAdi_CI = 0;
                        Info_SioPago.valueAdi_SI = 0;
                    }
                    if (gateway != null)
                    {
                        if (gateway.Code == "06")
                        {
                            //Pagos por WOMPI
                            fn1 = new Funciones();
                            string UrlApi = fn1.getPaymenGatewayCodeByGym(datosRegistro.cdgimnasio).UrlApi;
                            string UrlRespuestaPago = "";
                            // Same return URL as renewal, but "rn" is "false" here because this
                            // branch runs only when renueve is false.
                            UrlRespuestaPago = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/" + Infogim.gim_PEL_PaginaRespuestaPago + "?Idgym=" + Info_SioPago.cdgimnasio + "&ref=" + Info_SioPago.reference + "&autoDeb=" + Info_SioPago.automaticDebit + "&initDate=" + Info_SioPago.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() + "&SucId=" + Info_SioPago.idBranch + "&PlanId=" + Info_SioPago.idPlan + "&ClienteId=" + Info_SioPago.idClient + "&WMP=1";
                            //Dado que la plataforma Wompi devuelve el control a este sitio luego del pago, el parámetro idGym se está enviando en la redirección
                            DatosEnvioWompi DatosWompi = new DatosEnvioWompi();
                            // Mode 1 saves a single transaction, mode 2 a subscription; any other
                            // automaticDebit throws, as in renewal.
                            if (Info_SioPago.automaticDebit == 1)
                            {
                                if (saveTransactionWompi(Info_SioPago))
                                {
                                    if (transaction != null)
                                    {
                                        PEL_TransaccionesBll transacbll = new PEL_TransaccionesBll();
                                        transaction.tran_strEstado = "RECHAZADA";
                                        transacbll.updateTransaction(transaction);
                                    }
                                    DatosWompi.dataCommerce = dataComerce;
                                    DatosWompi.datosPago = Info_SioPago;
                                    DatosWompi.datosRegistro = datosRegistro;
                                    DatosWompi.urlRespuestaPago = UrlRespuestaPago;

                                    gim_sucursales sucursalget = new gim_sucursales();
                                    SucursalesBll sucursalBll = new SucursalesBll(datosRegistro.cdgimnasio);
                                    sucursalget = sucursalBll.GetBranchById(datosRegistro.idBranch, datosRegistro.cdgimnasio);


                                    gim_clientes clienGet = new gim_clientes();
                                    ClientesBll clienBll = new ClientesBll(datosRegistro.cdgimnasio);
                                    // Registration looks the client up only by identification
                                    // string and the payment data's gym, with no second lookup; a
                                    // miss sends the trimmed payment id and an empty name.
                                    clienGet = clienBll.GetClienteByIdentifiString(Info_SioPago.idClient.Trim(), Info_SioPago.cdgimnasio);

                                    if (clienGet != null)
                                    {
                                        DatosWompi.identificacionCliente = clienGet.cli_identifiString.Trim();
                                        DatosWompi.nombreCompleto = clienGet.cli_nombres + " " + clienGet.cli_primer_apellido + " " + clienGet.cli_segundo_apellido;
                                    }
                                    else
                                    {
                                        DatosWompi.identificacionCliente = Info_SioPago.idClient.ToString().Trim();
                                        DatosWompi.nombreCompleto = "";
                                    }

                                    gim_Equivalencias equiv = new gim_Equivalencias();
                                    equiv = getEquivalenciaTypeIdentificacion(datosRegistro.typeIdentifiClient, datosRegistro.cdgimnasio);
                                    if (equiv != null)
                                    {
                                        // The mapped identification type is sent when an
                                        // equivalence exists, else "CC".
                                        DatosWompi.tipoDeIdentificacionCliente = equiv.equi_strEquivalencia;
                                    }
                                    else
                                    {
                                        DatosWompi.tipoDeIdentificacionCliente = "CC";
                                    }

                                    if (sucursalget != null)
                                    {
                                        if (sucursalget.suc_Pais != null && sucursalget.suc_Pais != 0)
                                        {
                                            PaisesBll paisesBll = new PaisesBll(datosRegistro.cdgimnasio);
                                            tblPaises pais = new tblPaises();
                                            pais = paisesBll.getPaises(sucursalget.suc_Pais.Value, datosRegistro.cdgimnasio);
                                            if (pais != null)
                                            {
                                                // A null or empty country prefix falls back to
                                                // "+57", as do a missing country row, a zero country
                                                // and a missing branch.
                                                DatosWompi.prefix = pais.Prefijo == null ? "+57" : (pais.Prefijo.ToString() == "" ? "+57" : pais.Prefijo);
                                            }
                                            else
                                            {
                                                DatosWompi.prefix = "+57";
                                            }
                                        }
                                        else
                                        {
                                            DatosWompi.prefix = "+57";
                                        }
                                    }
                                    else
                                    {
                                        DatosWompi.prefix = "+57";
                                    }
                                    string total = "";
                                    // Same culture-dependent amount conversion; e.g. 99999.9 gives
                                    // "9999990" and 99999 gives "9999900".
                                    total = Math.Round(Convert.ToDouble(Info_SioPago.totalValue), 2, MidpointRounding.AwayFromZero).ToString();
                                    if (total.Trim().Contains(","))
                                    {
                                        string[] cus = total.Split(',');
                                        if (cus.Count() == 0)
                                        {
                                            total = "00";
                                        }
                                        else if (cus.Count() == 1)
                                        {
                                            total = cus[0] + "00";
                                        }
                                        else if (cus.Count() > 1)
                                        {
                                            total = cus[0] + (cus[1].Length == 2 ? cus[1] : cus[1].Length == 1 ? cus[1] + "0" : cus[1]);
                                        }
                                    }
                                    else if (total.Trim().Contains("."))
                                    {
                                        string[] cus = total.Split('.');
                                        if (cus.Count() == 0)
                                        {
                                            total = "00";
                                        }
                                        else if (cus.Count() == 1)
                                        {
                                            total = cus[0] + "00";
                                        }
                                        else if (cus.Count() > 1)
                                        {
                                            total = cus[0] + (cus[1].Length == 2 ? cus[1] : cus[1].Length == 1 ? cus[1] + "0" : cus[1]);
                                        }
                                    }
                                    else
                                    {
                                        total = total + "00";
                                    }
                                    DatosWompi.total = total;
                                    if (DatosWompi != null)
                                    {
                                        return DatosWompi;
                                    }
                                    else
                                    {
                                        throw new Exception("No hay Datos para el Botón de Pagos Wompi");
                                    }
                                }
                                else
                                {
                                    // The single transaction could not be saved, so the earlier
                                    // pending transaction keeps its state.
                                    throw new Exception("No se pudo registrar la transacción");
                                }

                            }
                            else if (Info_SioPago.automaticDebit == 2)
                            {
                                // The subscription transaction is saved first, then any earlier
                                // pending transaction is marked "RECHAZADA".
                                if (saveTransactionSubscriptionWompi(Info_SioPago))
                                {
                                    if (transaction != null)
                                    {
                                        PEL_TransaccionesBll transacbll = new PEL_TransaccionesBll();
                                        transaction.tran_strEstado = "RECHAZADA";
                                        transacbll.updateTransaction(transaction);
                                    }
                                    DatosWompi.dataCommerce = dataComerce;
                                    DatosWompi.datosPago = Info_SioPago;
                                    DatosWompi.datosRegistro = datosRegistro;
                                    DatosWompi.urlRespuestaPago = UrlRespuestaPago;
                                    // The contract token from the caller is returned only in this
                                    // recurring path.
                                    DatosWompi.tokenContrato = tokenContrato;

                                    gim_sucursales sucursalget = new gim_sucursales();
                                    SucursalesBll sucursalBll = new SucursalesBll(datosRegistro.cdgimnasio);
                                    sucursalget = sucursalBll.GetBranchById(datosRegistro.idBranch, datosRegistro.cdgimnasio);


                                    gim_clientes clienGet = new gim_clientes();
                                    ClientesBll clienBll = new ClientesBll(datosRegistro.cdgimnasio);
                                    // Same single lookup as registration's mode 1, keyed by the
                                    // payment data's gym rather than the request's gym.
                                    clienGet = clienBll.GetClienteByIdentifiString(Info_SioPago.idClient.Trim(), Info_SioPago.cdgimnasio);
                                    if (clienGet != null)
                                    {
                                        DatosWompi.identificacionCliente = clienGet.cli_identifiString.Trim();
                                        DatosWompi.nombreCompleto = clienGet.cli_nombres + " " + clienGet.cli_primer_apellido + " " + clienGet.cli_segundo_apellido;
                                    }
                                    else
                                    {
                                        DatosWompi.identificacionCliente = Info_SioPago.idClient.ToString().Trim();
                                        DatosWompi.nombreCompleto = "";
                                    }

                                    gim_Equivalencias equiv = new gim_Equivalencias();
                                    equiv = getEquivalenciaTypeIdentificacion(datosRegistro.typeIdentifiClient, datosRegistro.cdgimnasio);
                                    if (equiv != null)
                                    {
                                        DatosWompi.tipoDeIdentificacionCliente = equiv.equi_strEquivalencia;
                                    }
                                    else
                                    {
                                        DatosWompi.tipoDeIdentificacionCliente = "CC";
                                    }

                                    if (sucursalget != null)
                                    {
                                        if (sucursalget.suc_Pais != null && sucursalget.suc_Pais != 0)
                                        {
                                            PaisesBll paisesBll = new PaisesBll(datosRegistro.cdgimnasio);
                                            tblPaises pais = new tblPaises();
                                            pais = paisesBll.getPaises(sucursalget.suc_Pais.Value, datosRegistro.cdgimnasio);
                                            if (pais != null)
                                            {
                                                DatosWompi.prefix = pais.Prefijo == null ? "+57" : (pais.Prefijo.ToString() == "" ? "+57" : pais.Prefijo);
                                            }
                                            else
                                            {
                                                DatosWompi.prefix = "+57";
                                            }
                                        }
                                        else
                                        {
                                            DatosWompi.prefix = "+57";
                                        }
                                    }
                                    else
                                    {
                                        DatosWompi.prefix = "+57";
                                    }

                                    string total = "";
                                    // Same conversion again; e.g. 12000.05 gives "1200005",
                                    // because the two decimal digits are kept as printed.
                                    total = Math.Round(Convert.ToDouble(Info_SioPago.totalValue), 2, MidpointRounding.AwayFromZero).ToString();
                                    if (total.Trim().Contains(","))
                                    {
                                        string[] cus = total.Split(',');
                                        if (cus.Count() == 0)
                                        {
                                            total = "00";
                                        }
                                        else if (cus.Count() == 1)
                                        {
                                            total = cus[0] + "00";
                                        }
                                        else if (cus.Count() > 1)
                                        {
                                            total = cus[0] + (cus[1].Length == 2 ? cus[1] : cus[1].Length == 1 ? cus[1] + "0" : cus[1]);
                                        }
                                    }
                                    else if (total.Trim().Contains("."))
                                    {
                                        string[] cus = total.Split('.');
                                        if (cus.Count() == 0)
                                        {
                                            total = "00";
                                        }
                                        else if (cus.Count() == 1)
                                        {
                                            total = cus[0] + "00";
                                        }
                                        else if (cus.Count() > 1)
                                        {
                                            total = cus[0] + (cus[1].Length == 2 ? cus[1] : cus[1].Length == 1 ? cus[1] + "0" : cus[1]);
                                        }
                                    }
                                    else
                                    {
                                        total = total + "00";
                                    }
                                    DatosWompi.total = total;
                                    if (DatosWompi != null)
                                    {
                                        return DatosWompi;
                                    }
                                    else
                                    {
                                        throw new Exception("No hay Datos para crear Transacciones o Fuentes de Pagos con Wompi");
                                    }
                                }
                                else
                                {
                                    // The subscription transaction could not be saved; no result
                                    // is returned and no pending transaction is changed.
                                    throw new Exception("No se pudo registrar la transacción de subscripción");
                                }

                            }
                            else
                            {
                                // Raised for any automaticDebit other than 1 or 2, after the
                                // client and user were created.
                                throw new Exception("No hay otro medio de pago con Wompi que no sea unico o recurrente");
                            }

                        }
                        else
                        {
                            // The configured gateway is not code "06", so no Wompi data is built.
                            throw new Exception("Error en la configuración de la pasarela Wompi");
                        }

                    }
                    else
                    {
                        // No gateway row for the gym, raised after the new client was already
                        // saved and emailed.
                        throw new Exception("No se encontro pasarela configurada");
                    }

                }
                else
                {
                    // Registration ends here when the gym or the branch was not found, before any
                    // client is validated or saved.
                    throw new Exception("No se encontro Empresa o Sede configurada");
                }
            }

        }
    }
}
