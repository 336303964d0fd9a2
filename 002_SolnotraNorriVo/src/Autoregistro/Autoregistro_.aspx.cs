/*
 * Serves the page's web methods for the self-registration shop. GetDataClient fills the sign-up
 * form from a gym client's record, and returns the full record only to the member signed in
 * through the "Cliente" session entry. GetDataTransaction handles the return from a payment. It
 * reads the current request's query string and branches on automaticDebit: a value-total path, a
 * gateway path chosen by the gym's configured gateway code, or the debit-to-account path. The
 * gateway helpers ask the gateway for the transaction, record its status with updateTransaction,
 * then build the receipt. The debit-account path answers only when the "DebitAccountClient"
 * session entry matches the holder.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System.Data;
using System.Security.Cryptography;
using MercadoPago.DataStructures.Payment;
using System.Net.Http;
using System.ServiceModel;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using MercadoPago.DataStructures.Customer;
using Solnotra.NorriVo.AppCode.PaymentGateway_;
using Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Looks up a client of gym cdgimnasio by identification and maps the record to an eCliente
        /// for the form. If no client matches, it returns an empty eCliente. If one matches but the
        /// caller is not that signed-in member of this gym, it returns an eCliente carrying only
        /// cli_identifi. The caller can then tell "registered" from "unknown" without seeing the
        /// data.
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static eCliente GetDataClient(int cdgimnasio, string idcliente, bool renueve)
        {
            gim_clientes client = new gim_clientes();
            ClientesBll clientsBll = new ClientesBll(cdgimnasio);
            tblConfiguracion tblConfiguracion = new tblConfiguracion();
            ConfiguracionBll confiBll = new ConfiguracionBll(cdgimnasio);
            bool isText = false;
            bool identNumeric = false;
            AppCode.Funciones fnc = new AppCode.Funciones();
            // The gym's configuration decides whether identifications are stored as text. That
            // choice changes both the lookup used and the identification value returned.
            isText = confiBll.ValidarIdentificacionString(cdgimnasio);

            if (isText == false)
            {
                client = clientsBll.GetClienteByIdentificacionYGym(idcliente, cdgimnasio);
            }
            else
            {
                // Text mode tries the text identification first and falls back to the numeric
                // lookup. A client registered before the gym switched modes is still found.
                client = clientsBll.GetClienteByIdentificacionStringYGym(idcliente, cdgimnasio);

                if (client == null)
                {
                    client = clientsBll.GetClienteByIdentificacionYGym(idcliente, cdgimnasio);
                }
            }

            if (client != null)
            {
                // Missing surnames become empty strings, so the joined apellidos is never "null".
                // A missing birth date is filled with today's date in dd/MM/yyyy, so the form
                // always gets a parseable date.
                eCliente cli = new eCliente() { cli_apellidos = (client.cli_primer_apellido == null ? "" : client.cli_primer_apellido) + " " + (client.cli_segundo_apellido == null ? "" : client.cli_segundo_apellido), cli_celular = client.cli_celular, cli_direccio = client.cli_direccio, cli_identifiReal = client.cli_identifi, cli_fecha_nacimien = client.cli_fecha_nacimien == null ? DateTime.Now.ToString("dd/MM/yyyy") : client.cli_fecha_nacimien.Value.ToString("dd/MM/yyyy") };

                if (isText)
                {
                    // A null or "0" text identification is replaced by "1" before the numeric
                    // test. For example, null becomes "0", which matches "0", so IsNumeric3 checks
                    // "1". When the test passes, the numeric cli_identifi is shown; otherwise the
                    // text value is shown.
                    identNumeric = fnc.IsNumeric3((client.cli_identifiString == null ? "0" : client.cli_identifiString) == "0" ? "1" : client.cli_identifiString);
                    cli.cli_identifi = identNumeric ? client.cli_identifi : client.cli_identifiString;
                }
                else
                {
                    cli.cli_identifi = client.cli_identifi;
                }

                cli.cli_mail = client.cli_mail; cli.cli_nombres = client.cli_nombres;
                // Nullable codes default to 0 before conversion, so a client without sex,
                // identification type, stratum, EPS or neighborhood still maps without an
                // exception.
                cli.cli_sexo = Convert.ToInt32(client.cli_sexo == null ? 0 : client.cli_sexo); cli.cli_telefono = client.cli_telefono;
                cli.cli_tipo_identifi = Convert.ToInt32(client.cli_tipo_identifi == null ? 0 : client.cli_tipo_identifi);
                // The first-time flag is sent as the string "true" or "false", with null treated
                // as "false", so the client script gets a fixed pair of values.
                cli.ifirstTimeGym = client.cli_bitprimeravezgym == null ? "false" : Convert.ToBoolean(client.cli_bitprimeravezgym) ? "true" : "false"; cli.ihowKnow = client.cli_cod_como_supo;
                cli.idPais = client.cli_intPais == null ? 0 : client.cli_intPais;
                cli.RUC = client.RUC;
                cli.stratumID = Convert.ToInt32(client.cli_intestrato == null ? 0 : client.cli_intestrato);
                // FotoCliente is an instance method, so this static web method creates a page
                // instance only to call it. The photo is fetched by numeric identification and
                // gym.
                Autoregistro_Shop autoRegiste = new Autoregistro_Shop();
                cli.foto = autoRegiste.FotoCliente(client.cli_identifi, client.cdgimnasio);
                cli.itrainingGoals = clientsBll.ConsultarTrainingGoals(cdgimnasio, client.cli_identifi);
                cli.epsID = Convert.ToInt32(client.cli_intepsc == null ? 0 : client.cli_intepsc);
                cli.neighborhoodID = Convert.ToInt32(client.cli_barrio == null ? 0 : client.cli_barrio);
                cli.contactName = client.cli_nombre_Allamar;
                cli.contactPhone = client.cli_telefono_emergencia;
                cli.parentesco = client.cli_Parentesco;
                cli.rh = client.cli_rh;
                // The client's data goes only to the signed-in member it belongs to (Mis compras' link to the shop);
                // any other caller learns only that the identification is a client's.
                global::NorriVo.Core.Session.ObjSession sesion = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Cliente"];
                // The check uses the stored numeric identification, not the display value chosen
                // above. A text-mode member still matches their own session.
                if (sesion == null || sesion.cdgimnasio != cdgimnasio || sesion.IdentificacionUsuario != client.cli_identifi)
                    return new eCliente { cli_identifi = cli.cli_identifi };
                return cli;
            }
            else
            {
                // A fresh eCliente with no fields set marks "no such client" for the caller.
                eCliente cli = new eCliente();
                return cli;
            }
        }
        /// <summary>
        /// parametros que me llegan de la pasarela de pagos
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static eRespPago GetDataTransaction(int cdgimnasio, string referencia, int automaticDebit, string dateInit, bool renueve)
        {
            // Every failure below, including validation messages, is logged by dLogs and then sent
            // back to the caller.
            try
            {
                PaymentGateway entPaymentGateway = new PaymentGateway();
                PaymentGatewayBll paymentGatewayBll = new PaymentGatewayBll();
                // The gym's configured gateway drives the routing below. A gym without a
                // configuration fails with an exception here when Code is read, and that exception
                // is logged by the outer catch.
                entPaymentGateway = paymentGatewayBll.getPaymenGatewayByGym(cdgimnasio);

                // automaticDebit selects the flow. 1 is a one-time payment, 2 is a subscription,
                // and 3 is debit to account. Any other value returns null.
                switch (automaticDebit)
                {
                    case 1:

                        // The value-total path is taken only when both valueTotal and debitAccount
                        // are in the query string. If either is missing, the generic exception is
                        // swallowed and control falls through to the gateway routing. A malformed
                        // value still surfaces as FormatException or OverflowException.
                        int valueWithIvaDA = 0;
                        bool codPromo = false;
                        try
                        {
                            if (System.Web.HttpContext.Current.Request.QueryString["valueTotal"] == null || System.Web.HttpContext.Current.Request.QueryString["valueTotal"].ToString() == "")
                                throw new Exception("No se encontro registro");

                            // Example: valueTotal=150000 gives 150000. "150000.50" or text throws
                            // FormatException, which the catch rethrows instead of falling
                            // through.
                            valueWithIvaDA = Convert.ToInt32(System.Web.HttpContext.Current.Request.QueryString["valueTotal"].ToString());

                            if (System.Web.HttpContext.Current.Request.QueryString["debitAccount"] == null || System.Web.HttpContext.Current.Request.QueryString["debitAccount"].ToString() == "")
                                throw new Exception("Ingrese débito a tu cuenta");

                            bool debit = false;
                            debit = Convert.ToBoolean(System.Web.HttpContext.Current.Request.QueryString["debitAccount"].ToString());

                            // The flag is set just before the call so that any exception from
                            // processTransactionCodPromo is rethrown and never falls back to the
                            // gateway routing.
                            codPromo = true;
                            return processTransactionCodPromo(referencia, cdgimnasio, false, dateInit, renueve, debit, valueWithIvaDA);
                        }
                        catch (Exception ex)
                        {
                            //si no viene el valor con iva, no debe hacer nada
                            if (codPromo || ex is FormatException || ex is OverflowException)
                                throw;
                        }

                        // The flag is read again because the first read belongs only to the
                        // value-total path. Here a missing or invalid debitAccount simply leaves
                        // false.
                        bool debiAccoutn = false;
                        try
                        {
                            if (System.Web.HttpContext.Current.Request.QueryString["debitAccount"] == null || System.Web.HttpContext.Current.Request.QueryString["debitAccount"].ToString() == "")
                                throw new Exception("Ingrese débito a tu cuenta");
                            debiAccoutn = Convert.ToBoolean(System.Web.HttpContext.Current.Request.QueryString["debitAccount"].ToString());
                        }
                        catch { }

                        // Codes "01" and "03" both go through the PlaceToPay flow and "02" through
                        // the PAYU flow. "05" continues to the Mercado Pago checks after the
                        // switch. Any other code is rejected.
                        switch (entPaymentGateway.Code)
                        {
                            case "01":
                                IPaymentGateway placeToPay = new PlaceToPay();
                                return processTransaction(referencia, cdgimnasio, false, dateInit, renueve, debiAccoutn);
                            case "02":
                                IPaymentGateway payu = new AppCode.PaymentGateway_.PAYU.PAYU();
                                return processTransactionPAYU(referencia, cdgimnasio, false, dateInit, renueve, debiAccoutn);
                            case "03":
                                IPaymentGateway zeus = new PlaceToPay();
                                return processTransaction(referencia, cdgimnasio, false, dateInit, renueve, debiAccoutn);
                            // Mercado Pago returns the payment data on the query string, so
                            // payment_id is checked before the switch exits.
                            case "05":
                                if (System.Web.HttpContext.Current.Request.QueryString["payment_id"] == null || System.Web.HttpContext.Current.Request.QueryString["payment_id"].ToString() == "")
                                    throw new Exception("No se encontro registro de pago en Mercado pago (payment_id)");
                                break;
                            default:
                                throw new Exception("El codigo de la pasarela no es valido");
                        }
                        // preference_id and status are also required. All three values are passed
                        // unchanged to processTransactionMercadoPago.
                        if (System.Web.HttpContext.Current.Request.QueryString["preference_id"] == null || System.Web.HttpContext.Current.Request.QueryString["preference_id"].ToString() == "")
                            throw new Exception("No se encontro registro de pago en Mercado pago (preference_id)");

                        if (System.Web.HttpContext.Current.Request.QueryString["status"] == null || System.Web.HttpContext.Current.Request.QueryString["status"].ToString() == "")
                            throw new Exception("No se recibió estado del pago desde Mercado pago (status)");

                        string paymentId = System.Web.HttpContext.Current.Request.QueryString["payment_id"].ToString();
                        string preferenceId = System.Web.HttpContext.Current.Request.QueryString["preference_id"].ToString();
                        string status = System.Web.HttpContext.Current.Request.QueryString["status"].ToString();

                        return processTransactionMercadoPago(referencia, cdgimnasio, false, dateInit, renueve, debiAccoutn, paymentId, preferenceId, status);
                    // Subscriptions pass automaticDebit true and debitAccount false. Mercado Pago
                    // ("05") is not accepted here, so it falls to the invalid-code exception.
                    case 2:
                        switch (entPaymentGateway.Code)
                        {
                            case "01":
                                IPaymentGateway placeToPay = new PlaceToPay();
                                return processTransaction(referencia, cdgimnasio, true, dateInit, renueve, false);
                            case "02":
                                IPaymentGateway payu = new AppCode.PaymentGateway_.PAYU.PAYU();
                                return processTransactionPAYU(referencia, cdgimnasio, true, dateInit, renueve, false);
                            case "03":
                                IPaymentGateway zeus = new PlaceToPay();
                                return processTransaction(referencia, cdgimnasio, true, dateInit, renueve, false);
                            default:
                                throw new Exception("El codigo de la pasarela no es valido");
                        }
                    // Debit to account reads all of its data from the query string and session
                    // inside processDebitAccount.
                    case 3:
                        return processDebitAccount(cdgimnasio, renueve);
                    default:
                        return null;
                }
            }
            catch (Exception e)
            {
                // The error is written to the log before being rethrown, so the web method caller
                // still receives the failure.
                Errores.dLogs dLogs = new Errores.dLogs();
                dLogs.EscribirError(e);
                throw e;
            }
        }

        /// <summary>
        /// Builds the receipt for the debit-to-account flow. ClienteId, SucId, PlanId, ValuePLan
        /// and ValuePlanWithOutIva are required, and each missing one throws its own message.
        /// btnClose and holderID are optional. The answer is pending, or rejected, depending on the
        /// session match and btnClose.
        /// </summary>
        private static eRespPago processDebitAccount(int cdgimnasio, bool renueve)
        {
            if (System.Web.HttpContext.Current.Request.QueryString["ClienteId"] == null || System.Web.HttpContext.Current.Request.QueryString["ClienteId"].ToString() == "")
                throw new Exception("Ingrese un cliente");
            string clientID = System.Web.HttpContext.Current.Request.QueryString["ClienteId"].ToString();

            if (System.Web.HttpContext.Current.Request.QueryString["SucId"] == null || System.Web.HttpContext.Current.Request.QueryString["SucId"].ToString() == "")
                throw new Exception("Seleccione una sucursal");
            // SucId and PlanId must be integers, or Convert.ToInt32 throws. The plan values are
            // kept as strings until the answer builders convert them to decimals.
            int branchID = Convert.ToInt32(System.Web.HttpContext.Current.Request.QueryString["SucId"].ToString());

            if (System.Web.HttpContext.Current.Request.QueryString["PlanId"] == null || System.Web.HttpContext.Current.Request.QueryString["PlanId"].ToString() == "")
                throw new Exception("Seleccione un plan");
            int planID = Convert.ToInt32(System.Web.HttpContext.Current.Request.QueryString["PlanId"].ToString());

            if (System.Web.HttpContext.Current.Request.QueryString["ValuePLan"] == null || System.Web.HttpContext.Current.Request.QueryString["ValuePLan"].ToString() == "")
                throw new Exception("No existe valor plan");
            string valueTotal = System.Web.HttpContext.Current.Request.QueryString["ValuePLan"].ToString();

            if (System.Web.HttpContext.Current.Request.QueryString["ValuePlanWithOutIva"] == null || System.Web.HttpContext.Current.Request.QueryString["ValuePlanWithOutIva"].ToString() == "")
                throw new Exception("No existe valor iva");
            string valueWithOutIva = System.Web.HttpContext.Current.Request.QueryString["ValuePlanWithOutIva"].ToString();

            // btnClose=true means the user closed the debit flow. The matched account is then
            // marked rejected instead of left pending. A non-boolean value throws FormatException.
            bool btnClose = false;
            if (System.Web.HttpContext.Current.Request.QueryString["btnClose"] != null && System.Web.HttpContext.Current.Request.QueryString["btnClose"].ToString() != "")
                btnClose = Convert.ToBoolean(System.Web.HttpContext.Current.Request.QueryString["btnClose"].ToString());

            string holderID = "";
            if (System.Web.HttpContext.Current.Request.QueryString["holderID"] != null && System.Web.HttpContext.Current.Request.QueryString["holderID"].ToString() != "")
                holderID = System.Web.HttpContext.Current.Request.QueryString["holderID"].ToString();

            eDebitAccount debitAccount = new eDebitAccount();
            // The session key joins gym and holder with a colon. For example, gym 12 and holder
            // "1032" must match "12:1032". If there is no session entry or a different holder, no
            // account is loaded.
            DebitAccountBll debitAccountBll = new DebitAccountBll(cdgimnasio);
            // Only the account that this visit registered (Autoregistro_DebitAccount.saveDebitAccount) is answered or closed.
            debitAccount = Equals(System.Web.HttpContext.Current.Session["DebitAccountClient"], cdgimnasio + ":" + holderID) ? debitAccountBll.getByClient(holderID, cdgimnasio) : null;

            // With no matching account, the rejected answer uses the query-string client, plan and
            // branch. When an account is found, the rejected and pending answers use the stored
            // account's data instead.
            if (debitAccount == null)
                return getAnswerRejected(clientID, cdgimnasio, planID, branchID, valueTotal, valueWithOutIva, renueve);
            else if (btnClose)
            {
                rejectedDebitAccount(debitAccount);
                return getAnswerRejected(debitAccount.clientID, debitAccount.cdgimnasio, debitAccount.planID, debitAccount.branchID, valueTotal, valueWithOutIva, renueve);
            }
            else
                return getAnswerPending(debitAccount, valueTotal, valueWithOutIva, renueve, clientID);
        }

        /// <summary>
        /// Marks the debit-account request and its linked account record as rejected and inactive.
        /// The client's own identification is recorded as the modifying user.
        /// </summary>
        private static void rejectedDebitAccount(eDebitAccount debitAccount)
        {
            debitAccount.state = "REJECTED";
            debitAccount.active = false;
            debitAccount.modifyUser = debitAccount.clientID;
            DebitAccountBll debitAccountBll = new DebitAccountBll(debitAccount.cdgimnasio);
            debitAccountBll.Update(debitAccount);

            // The linked account is deactivated after the request is saved, so both records end in
            // REJECTED.
            inactiveAccountDebitAccount(debitAccount.accountDebitAccountID);
        }

        /// <summary>
        /// Loads the account record by id, sets it inactive and REJECTED, and saves it. The record
        /// must exist, since its fields are set without a null check.
        /// </summary>
        private static void inactiveAccountDebitAccount(int accountDebitAccountID)
        {
            eAccountDebitAccount activeAccountDebitAccount = new eAccountDebitAccount();
            AccountDebitAccountBll accountDebitAccountBll = new AccountDebitAccountBll();
            activeAccountDebitAccount = accountDebitAccountBll.get(accountDebitAccountID);
            activeAccountDebitAccount.active = false;
            activeAccountDebitAccount.state = "REJECTED";
            accountDebitAccountBll.Update(activeAccountDebitAccount);
        }

        /// <summary>
        /// Builds the "TRANSACCIÓN PENDIENTE" receipt from the stored debit account: branch, plan,
        /// client, bank and gym data, plus amounts formatted with the branch currency symbol. It
        /// then calls updateDebitAccountPreapertura for the client and branch before returning.
        /// </summary>
        private static eRespPago getAnswerPending(eDebitAccount debitAccount, string valueTotal, string valueWithOutIva, bool renueve, string clientID)
        {
            string valueTipoIva = "$";
            gim_sucursales entSucursal = new gim_sucursales();
            SucursalesBll sucursalesBll = new SucursalesBll();
            entSucursal = sucursalesBll.GetSucursalById(debitAccount.branchID, debitAccount.cdgimnasio);
            System.Data.DataTable tblDivisas = sucursalesBll.ConsultaDivisaSucursal(debitAccount.cdgimnasio, debitAccount.branchID);
            // The symbol defaults to "$" and is replaced only by a non-empty div_strSimbolo in the
            // first row of the branch's currency table.
            if (tblDivisas != null && tblDivisas.Rows.Count > 0 && tblDivisas.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                valueTipoIva = tblDivisas.Rows[0]["div_strSimbolo"].ToString();
            }
            gim_planes entPlan = new gim_planes();
            PlanesBll planBll = new PlanesBll();
            entPlan = planBll.GetPlanByIdPlan(debitAccount.planID, debitAccount.cdgimnasio);
            string codDivisa = sucursalesBll.getDivisa(debitAccount.cdgimnasio, debitAccount.branchID);

            //validacion de los valores del valor total y el iva
            decimal totalValueFinal = Convert.ToDecimal(valueTotal);
            // The tax is the difference between the two amounts. For example, "119000" and
            // "100000" give 19000, which is shown with two decimals as the symbol plus 19000 in
            // the current culture's N2 format. Both strings are parsed with the current culture.
            decimal vlrIva = totalValueFinal - Convert.ToDecimal(valueWithOutIva);

            gim_clientes entCliente = new gim_clientes();
            ClientesBll clientesBll = new ClientesBll();
            // The stored account's client is tried first, then the query-string client. One of
            // them must exist, because its mail and names are read below without a check.
            entCliente = clientesBll.GetClienteByIdentificacionGym(debitAccount.clientID, debitAccount.cdgimnasio);
            if (entCliente == null)
                entCliente = clientesBll.GetClienteByIdentificacionGym(clientID, debitAccount.cdgimnasio);

            eAccountDebitAccount activeAccountDebitAccount = new eAccountDebitAccount();
            AccountDebitAccountBll accountDebitAccountBll = new AccountDebitAccountBll();
            activeAccountDebitAccount = accountDebitAccountBll.get(debitAccount.accountDebitAccountID);
            eBank entBankDebitAccount = new eBank();
            BankBll bankBll = new BankBll();
            //sino la encontro es por que ya paso por otro flujo de vuelta
            if (activeAccountDebitAccount != null)
                entBankDebitAccount = bankBll.get(activeAccountDebitAccount.bankID);

            gim_gimnasio _oGimnasio = new gim_gimnasio();
            GimnasioBll _oGimnasioBll = new GimnasioBll();
            _oGimnasio = _oGimnasioBll.GetGymById(debitAccount.cdgimnasio);

            DateTime date = DateTime.Now.Date;
            eRespPago objEnvRecibo = new eRespPago();
            // Banco is always a string. A missing bank or empty bank name becomes "".
            if (entBankDebitAccount != null)
            {
                if (entBankDebitAccount.name != null && entBankDebitAccount.name != "")
                    objEnvRecibo.Banco = entBankDebitAccount.name;
                else
                    objEnvRecibo.Banco = "";
            }
            else
            {
                objEnvRecibo.Banco = "";
            }
            // boton "0" here and "1" in the rejected answer let the page tell the two outcomes
            // apart.
            objEnvRecibo.AutorizacionCUS = ""; objEnvRecibo.boton = "0";
            objEnvRecibo.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + _oGimnasio.gim_telefono + " o vía email: " + _oGimnasio.gim_mail;
            objEnvRecibo.Correo = entCliente.cli_mail;
            objEnvRecibo.Descripcion = "PROCESO DE REGISTRO-Debito a tu cuenta"; objEnvRecibo.error = "";
            // The date is built by hand as dd/MM/yyyy. For example, 5 March gives "05/03/" plus
            // the year.
            objEnvRecibo.Fecha = date.Day.ToString().PadLeft(2, '0') + "/" + date.Month.ToString().PadLeft(2, '0') + "/" + date.Year;
            objEnvRecibo.Franquicia = ""; objEnvRecibo.IdGym = debitAccount.cdgimnasio.ToString();
            objEnvRecibo.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            objEnvRecibo.Iva = valueTipoIva + vlrIva.ToString("N2");
            objEnvRecibo.MedioPago = "Debito a tu Cuenta";
            objEnvRecibo.MensajeNuevo = "Su pago se encuentra pendiente";
            objEnvRecibo.MensajePendiente = "En este momento su compra ";
            objEnvRecibo.MensajePendiente += " presenta un proceso de pago cuya transacción se encuentra PENDIENTE de recibir confirmación ";
            objEnvRecibo.MensajePendiente += "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
            objEnvRecibo.MensajePendiente += "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
            objEnvRecibo.MensajePendiente += "de su operación puede comunicarse a nuestras líneas de atención al cliente " + _oGimnasio.gim_telefono;
            objEnvRecibo.MensajePendiente += " o enviar un correo electronico a " + _oGimnasio.gim_mail + " y preguntar por el estado de la transacción: ";
            objEnvRecibo.Motivo = ""; objEnvRecibo.Nit = _oGimnasio.gim_nit;
            objEnvRecibo.Nombres = entCliente.cli_nombres + " " + (entCliente.cli_primer_apellido == null ? "" : entCliente.cli_primer_apellido) + " " + (entCliente.cli_segundo_apellido == null ? "" : entCliente.cli_segundo_apellido);
            objEnvRecibo.PagePSE = "";
            // A renewal sends the user back to this application's client principal page for the
            // gym. A new registration goes to the gym's configured start page. The registration
            // link is the same in both cases.
            if (renueve)
            {
                objEnvRecibo.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + _oGimnasio.cdgimnasio;
                objEnvRecibo.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
                                            + HttpContext.Current.Request.ApplicationPath + (_oGimnasio.gim_urlRegistro == null ? "" : _oGimnasio.gim_urlRegistro);
            }
            else
            {
                objEnvRecibo.PageRedirectBegin = _oGimnasio.gim_PaginaRedirectInicio;
                objEnvRecibo.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
                                            + HttpContext.Current.Request.ApplicationPath + (_oGimnasio.gim_urlRegistro == null ? "" : _oGimnasio.gim_urlRegistro);
            }

            objEnvRecibo.Plan = entPlan.pla_descripc;
            objEnvRecibo.RazonSocial = _oGimnasio.gim_razon_social; objEnvRecibo.Recibo = ""; objEnvRecibo.Referencia = "";
            objEnvRecibo.ResultadoTran = "TRANSACCIÓN PENDIENTE";
            objEnvRecibo.Sucursal = entSucursal.suc_strNombre; objEnvRecibo.TypeTransaction = 0;
            objEnvRecibo.Valor = valueTipoIva + totalValueFinal.ToString("N2");

            // This update happens only on the pending path, after the receipt is built. Rejected
            // answers never call it.
            updateDebitAccountPreapertura(entCliente.cli_identifi, debitAccount.cdgimnasio, debitAccount.branchID);

            return objEnvRecibo;
        }

        /// <summary>
        /// Builds the "TRANSACCIÓN FALLIDA" receipt from explicit client, plan and branch values.
        /// It uses the same currency and tax calculation as the pending answer. It has no bank
        /// lookup and no pending message, and it writes nothing to the database.
        /// </summary>
        private static eRespPago getAnswerRejected(string clientID, int cdgimnasio, int planID, int branchID, string valueTotal, string valueWithOutIva, bool renueve)
        {
            string valueTipoIva = "$";
            gim_sucursales entSucursal = new gim_sucursales();
            SucursalesBll sucursalesBll = new SucursalesBll();
            entSucursal = sucursalesBll.GetSucursalById(branchID, cdgimnasio);
            System.Data.DataTable tblDivisas = sucursalesBll.ConsultaDivisaSucursal(cdgimnasio, branchID);
            if (tblDivisas != null && tblDivisas.Rows.Count > 0 && tblDivisas.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                valueTipoIva = tblDivisas.Rows[0]["div_strSimbolo"].ToString();
            }
            gim_planes entPlan = new gim_planes();
            PlanesBll planBll = new PlanesBll();
            entPlan = planBll.GetPlanByIdPlan(planID, cdgimnasio);
            string codDivisa = sucursalesBll.getDivisa(cdgimnasio, branchID);

            //validacion de los valores del valor total y el iva
            decimal totalValueFinal = Convert.ToDecimal(valueTotal);
            decimal vlrIva = totalValueFinal - Convert.ToDecimal(valueWithOutIva);

            gim_clientes entCliente = new gim_clientes();
            ClientesBll clientesBll = new ClientesBll();
            // The client must exist for this gym, since its mail and names are read without a null
            // check.
            entCliente = clientesBll.GetClienteByIdentificacionGym(clientID, cdgimnasio);

            gim_gimnasio _oGimnasio = new gim_gimnasio();
            GimnasioBll _oGimnasioBll = new GimnasioBll();
            _oGimnasio = _oGimnasioBll.GetGymById(cdgimnasio);

            DateTime date = DateTime.Now.Date;
            eRespPago objEnvRecibo = new eRespPago();
            objEnvRecibo.Banco = "";
            objEnvRecibo.AutorizacionCUS = "";
            // "1" marks the failed outcome, in contrast to "0" on the pending receipt.
            objEnvRecibo.boton = "1";
            objEnvRecibo.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + _oGimnasio.gim_telefono + " o vía email: " + _oGimnasio.gim_mail;
            objEnvRecibo.Correo = entCliente.cli_mail;
            objEnvRecibo.Descripcion = "PROCESO DE REGISTRO-Debito a tu cuenta";
            objEnvRecibo.error = "";
            objEnvRecibo.Fecha = date.Day.ToString().PadLeft(2, '0') + "/" + date.Month.ToString().PadLeft(2, '0') + "/" + date.Year;
            objEnvRecibo.Franquicia = "";
            objEnvRecibo.IdGym = cdgimnasio.ToString();
            objEnvRecibo.Ip = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            objEnvRecibo.Iva = valueTipoIva + vlrIva.ToString("N2");
            objEnvRecibo.MedioPago = "Debito a tu Cuenta";
            objEnvRecibo.MensajeNuevo = "Su pago ha sido fallido";
            objEnvRecibo.Motivo = "";
            objEnvRecibo.Nit = _oGimnasio.gim_nit;
            objEnvRecibo.Nombres = entCliente.cli_nombres + " " + (entCliente.cli_primer_apellido == null ? "" : entCliente.cli_primer_apellido) + " " + (entCliente.cli_segundo_apellido == null ? "" : entCliente.cli_segundo_apellido);
            objEnvRecibo.PagePSE = "";
            if (renueve)
            {
                objEnvRecibo.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/principal.aspx?id=" + _oGimnasio.cdgimnasio;
                objEnvRecibo.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
                                            + HttpContext.Current.Request.ApplicationPath + (_oGimnasio.gim_urlRegistro == null ? "" : _oGimnasio.gim_urlRegistro);
            }
            else
            {
                objEnvRecibo.PageRedirectBegin = _oGimnasio.gim_PaginaRedirectInicio;
                objEnvRecibo.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
                                            + HttpContext.Current.Request.ApplicationPath + (_oGimnasio.gim_urlRegistro == null ? "" : _oGimnasio.gim_urlRegistro);
            }
            objEnvRecibo.Plan = entPlan.pla_descripc;
            objEnvRecibo.RazonSocial = _oGimnasio.gim_razon_social;
            objEnvRecibo.Recibo = "";
            objEnvRecibo.Referencia = "";
            objEnvRecibo.ResultadoTran = "TRANSACCIÓN FALLIDA";
            objEnvRecibo.Sucursal = entSucursal.suc_strNombre;
            objEnvRecibo.TypeTransaction = 0;
            // Valor uses the same symbol and N2 format as Iva. For example, "$" and 119000 give
            // the symbol followed by 119000 with two decimals.
            objEnvRecibo.Valor = valueTipoIva + totalValueFinal.ToString("N2");

            return objEnvRecibo;
        }

        /// <summary>
        /// Resolves the gym's gateway and checks only that its code is "01", "02" or "03". It
        /// returns an empty string for those codes and throws for any other, including "05".
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string GetDataTransactionTest(int cdgimnasio, string referencia, string idr, int suc)
        {
            PaymentGateway entPaymentGateway = new PaymentGateway();
            PaymentGatewayBll paymentGatewayBll = new PaymentGatewayBll();
            entPaymentGateway = paymentGatewayBll.getPaymenGatewayByGym(cdgimnasio);

            switch (entPaymentGateway.Code)
            {
                case "01":
                    IPaymentGateway placeToPay = new PlaceToPay();
                    break;
                case "02":
                    IPaymentGateway payu = new AppCode.PaymentGateway_.PAYU.PAYU();
                    break;
                case "03":
                    IPaymentGateway zeus = new PlaceToPay();
                    break;
                default:
                    throw new Exception("Elo codigo de la pasarela no es valido");
            }
            return "";
        }

        /// <summary>
        /// Checks a PlaceToPay or PAYU transaction by reference, records its status, then hands it
        /// to the subscription or one-time payment processing. Each failure step throws its own
        /// message: no gateway configured, an invalid code, no transaction, no status, or a failed
        /// update.
        /// </summary>
        private static eRespPago processTransaction(string reference, int cdgimnasio, bool automaticDebit, string dateInit, bool renueve, bool debitAccount)
        {
            PaymentGateway entPaymentGateway = new PaymentGateway();
            PaymentGatewayBll paymentGatewayBll = new PaymentGatewayBll();
            // The configuration is read again here, so this method can be called on its own
            // without the caller's lookup.
            entPaymentGateway = paymentGatewayBll.getPaymenGatewayByGym(cdgimnasio);

            IPaymentGateway iPaymentGateway;
            if (entPaymentGateway != null && entPaymentGateway.Code != null)
            {
                switch (entPaymentGateway.Code)
                {
                    case "01":
                        iPaymentGateway = new PlaceToPay();
                        break;
                    case "02":
                        iPaymentGateway = new AppCode.PaymentGateway_.PAYU.PAYU();
                        break;
                    case "03":
                        iPaymentGateway = new PlaceToPay();
                        break;
                    default:
                        throw new Exception("El código de la pasarela no es válido");
                }
            }
            else
            {
                throw new Exception("El gimnasio no tiene configurada la pasarela de pagos, no se puede continuar con el proceso de pago.");
            }

            // The gateway returns the transaction for this reference and gym. automaticDebit
            // selects the subscription query.
            TransactionInformationPlaceToPay tranInformation = iPaymentGateway.getTransaction(reference, cdgimnasio, automaticDebit);

            if (tranInformation != null)
            {
                if (tranInformation.status != null)
                {
                    // The stored transaction must be updated before processing. A false result
                    // stops the flow with an exception, so the receipt is never built from unsaved
                    // data.
                    if (updateTransaction(tranInformation, cdgimnasio, reference, automaticDebit, ""))
                    {
                        // Subscriptions go to processPayBySubscription. One-time payments go to
                        // processPay with the debitAccount flag from the query string.
                        if (automaticDebit)
                        {
                            return processPayBySubscription(tranInformation, reference, cdgimnasio, dateInit, renueve);
                        }
                        else
                            return processPay(tranInformation, reference, cdgimnasio, dateInit, renueve, debitAccount);
                    }
                    else
                        throw new Exception("Ocurrió un error al actualizar la transacción");
                }
                else
                    throw new Exception("Error en la respuesta");
            }
            else
                throw new Exception("Ocurrió un problema al consultar la transacción");
        }

        /// <summary>
        /// Follows the same steps as processTransaction, with the same gateway mapping and checks.
        /// The only difference is that subscriptions are handed to processPayBySubscriptionPAYU.
        /// </summary>
        private static eRespPago processTransactionPAYU(string reference, int cdgimnasio, bool automaticDebit, string dateInit, bool renueve, bool debitAccount)
        {
            PaymentGateway entPaymentGateway = new PaymentGateway();
            PaymentGatewayBll paymentGatewayBll = new PaymentGatewayBll();
            entPaymentGateway = paymentGatewayBll.getPaymenGatewayByGym(cdgimnasio);

            IPaymentGateway iPaymentGateway;
            if (entPaymentGateway != null && entPaymentGateway.Code != null)
            {
                switch (entPaymentGateway.Code)
                {
                    case "01":
                        iPaymentGateway = new PlaceToPay();
                        break;
                    case "02":
                        iPaymentGateway = new AppCode.PaymentGateway_.PAYU.PAYU();
                        break;
                    case "03":
                        iPaymentGateway = new PlaceToPay();
                        break;
                    default:
                        throw new Exception("El código de la pasarela no es válido");
                }
            }
            else
            {
                throw new Exception("El gimnasio no tiene configurada la pasarela de pagos, no se puede continuar con el proceso de pago.");
            }

            TransactionInformationPlaceToPay tranInformation = iPaymentGateway.getTransaction(reference, cdgimnasio, automaticDebit);

            if (tranInformation != null)
            {
                if (tranInformation.status != null)
                {
                    if (updateTransaction(tranInformation, cdgimnasio, reference, automaticDebit, ""))
                    {
                        if (automaticDebit)
                        {
                            // This is the only call that differs from processTransaction. One-time
                            // payments share processPay, so the PAYU route changes behavior only
                            // for subscriptions.
                            return processPayBySubscriptionPAYU(tranInformation, reference, cdgimnasio, dateInit, renueve);
                        }
                        else
                            return processPay(tranInformation, reference, cdgimnasio, dateInit, renueve, debitAccount);
                    }
                    else
                        throw new Exception("Ocurrió un error al actualizar la transacción");
                }
                else
                    throw new Exception("Error en la respuesta");
            }
            else
                throw new Exception("Ocurrió un problema al consultar la transacción");
        }
    }
}
