/*
 * Answers the return step of a bank account-debit registration for a gym client page, and looks up
 * payment-gateway transactions by reference. processDebitAccount reads the client, branch, plan
 * and both amounts from the query string. It loads the debit account only when the session marks
 * it as registered by this visit, then returns a rejected answer (no account, or the close flag
 * set, which also marks the debit and its account rejected) or a pending answer. Both answer
 * builders load the branch, currency symbol, plan, client and gym to fill an eRespPago for
 * display. processTransaction and processTransactionPAYU choose a gateway from the gym's
 * configured code, fetch and persist the transaction, then hand it to subscription or one-off
 * payment processing.
 */
using CKEditor.NET;
using Microsoft.ReportingServices.Diagnostics.Internal;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode.PaymentGateway_;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;
using Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay;
using Solnotra.NorriVo.Autoregistro;
using Suprema;
using Suprema.UFMatcher;
using System;
using System.Data;
using System.Drawing.Imaging;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        /// <summary>
        /// The query parameters ClienteId, SucId, PlanId, ValuePLan and ValuePlanWithOutIva are all
        /// required, and each missing or empty one throws with its own message before any data is
        /// loaded. SucId and PlanId go through Convert.ToInt32, so non-numeric text throws
        /// FormatException. The two amounts stay strings here and are parsed later by the answer
        /// builders.
        /// </summary>
        private static global::NorriVo.Core.Entidades.eRespPago processDebitAccount(int cdgimnasio, bool renueve)
        {
            //clientID
            if (HttpContext.Current.Request.QueryString["ClienteId"] == null || HttpContext.Current.Request.QueryString["ClienteId"].ToString() == "")
            {
                //variables de control
                throw new Exception("Ingrese un cliente");
            }
            //Obtengo id del cliente a travez del get
            String identification = HttpContext.Current.Request.QueryString["ClienteId"].ToString();
            //sucursal
            if (HttpContext.Current.Request.QueryString["SucId"] == null || HttpContext.Current.Request.QueryString["SucId"].ToString() == "")
            {
                //variables de control
                throw new Exception("Seleccione una sucursal");
            }
            //sucursal
            int branchID = Convert.ToInt32(HttpContext.Current.Request.QueryString["SucId"].ToString());
            //plan
            if (HttpContext.Current.Request.QueryString["PlanId"] == null || HttpContext.Current.Request.QueryString["PlanId"].ToString() == "")
            {
                //variables de control
                throw new Exception("Seleccione un plan");
            }
            //Obtengo id del plan a travez del get
            int idPlan = Convert.ToInt32(HttpContext.Current.Request.QueryString["PlanId"].ToString());
            //valor
            if (HttpContext.Current.Request.QueryString["ValuePLan"] == null || HttpContext.Current.Request.QueryString["ValuePLan"].ToString() == "")
            {
                //variables de control
                throw new Exception("No existe valor plan");
            }
            //Obtengo id del plan a travez del get
            String valueTotal = HttpContext.Current.Request.QueryString["ValuePLan"].ToString();
            //valor iva
            if (HttpContext.Current.Request.QueryString["ValuePlanWithOutIva"] == null || HttpContext.Current.Request.QueryString["ValuePlanWithOutIva"].ToString() == "")
            {
                //variables de control
                throw new Exception("No existe valor iva");
            }
            //Obtengo id del plan a travez del get
            String valueWithOutIva = HttpContext.Current.Request.QueryString["ValuePlanWithOutIva"].ToString();
            //Valida si se mostró la pantalla
            bool btnClose = false;
            // btnClose is optional, and absent or empty means false. Convert.ToBoolean accepts
            // "true" or "false" in any letter case and throws FormatException on anything else,
            // such as "1".
            if (HttpContext.Current.Request.QueryString["btnClose"] != null && HttpContext.Current.Request.QueryString["btnClose"].ToString() != "")
            {
                //variables de control
                btnClose = Convert.ToBoolean(HttpContext.Current.Request.QueryString["btnClose"].ToString());
            }
            //Obtengo cuenta de debito
            global::NorriVo.Core.Entidades.eDebitAccount respuesta = new global::NorriVo.Core.Entidades.eDebitAccount();
            // The business layer is scoped to the gym, so the account lookup below only searches
            // that gym's records.
            global::NorriVo.Core.BLL.DebitAccountBll bllDebitAccount = new global::NorriVo.Core.BLL.DebitAccountBll(cdgimnasio);
            // Only the account that this visit registered (Autoregistro_DebitAccount.saveDebitAccount) is answered or closed.
            respuesta = Equals(HttpContext.Current.Session["DebitAccountClient"], cdgimnasio + ":" + identification) ? bllDebitAccount.getByClient(identification, cdgimnasio) : null;
            // A null here covers two cases: no stored account for the client, or a session value
            // that does not equal the string "cdgimnasio:identification" (gym 5 and client "123"
            // need exactly "5:123"). In both cases the rejected answer is built from the
            // query-string values, and nothing is written to the store.
            if (respuesta == null)
            {
                //Retorna respuesta del debido a una se rechazo la compra.
                return getAnswerRejected(identification, cdgimnasio, idPlan, branchID, valueTotal, valueWithOutIva, renueve);
            }
            else
            {
                //Valido si se cerro el iframe
                if (btnClose)
                {
                    // The rejection is saved before the answer is built, so the debit record and
                    // its bank account are both inactive. The answer then uses the stored record's
                    // client, gym, plan and branch instead of the query-string ones, while the
                    // amounts still come from the query.
                    rejectedDebitAccount(respuesta);
                    return getAnswerRejected(respuesta.clientID, respuesta.cdgimnasio, respuesta.planID, respuesta.branchID, valueTotal, valueWithOutIva, renueve);
                }
                else
                {
                    //Retorna la respuesta que la aprovo y no se verificio que fuera debido
                    return getAnswerPending(respuesta, valueTotal, valueWithOutIva, renueve);
                }
            }
        }
        /// <summary>
        /// debito rechazado
        /// </summary>
        /// <param name="debitAccount"></param>
        private static void rejectedDebitAccount(global::NorriVo.Core.Entidades.eDebitAccount debitAccount)
        {
            // The debit is marked rejected and inactive, and the client's identification is
            // recorded as the modifying user.
            debitAccount.state = "REJECTED";
            debitAccount.active = false;
            debitAccount.modifyUser = debitAccount.clientID;
            // The update goes through a business layer bound to the record's own gym, not the gym
            // passed to processDebitAccount.
            global::NorriVo.Core.BLL.DebitAccountBll bllDebitAccount = new global::NorriVo.Core.BLL.DebitAccountBll(debitAccount.cdgimnasio);
            // The debit record is saved before its linked account is inactivated. If the second
            // step throws, the debit already stays rejected.
            bllDebitAccount.Update(debitAccount);
            //inactivar cuenta
            inactiveAccountDebitAccount(debitAccount.accountDebitAccountID);
        }
        /// <summary>
        /// Inactivar cuenta rechazando
        /// </summary>
        /// <param name="accountDebitAccountID"></param>
        private static void inactiveAccountDebitAccount(int accountDebitAccountID)
        {
            // This new instance is replaced by the result of get below. Only the loaded record is
            // modified and saved.
            global::NorriVo.Core.Entidades.eAccountDebitAccount account = new global::NorriVo.Core.Entidades.eAccountDebitAccount();
            global::NorriVo.Core.BLL.AccountDebitAccountBll bllAccount = new global::NorriVo.Core.BLL.AccountDebitAccountBll();
            // If get returns null for this id, setting active on the next line throws
            // NullReferenceException and nothing is updated.
            account = bllAccount.get(accountDebitAccountID);
            account.active = false;
            account.state = "REJECTED";
            // The account keeps all its loaded fields; only active and state change before the
            // save.
            bllAccount.Update(account);
        }
        /// <summary>
        /// Obtiene la respuesta a cuando esta pendiente la transaccion por debito a cuenta
        /// </summary>
        /// <param name="debitAccount"></param>
        /// <param name="valueTotal"></param>
        /// <param name="valueWithOutIva"></param>
        /// <returns></returns>
        private static global::NorriVo.Core.Entidades.eRespPago getAnswerPending(global::NorriVo.Core.Entidades.eDebitAccount debitAccount, string valueTotal, string valueWithOutIva, bool renueve)
        {
            //consulto sucursal
            string simbolo = "$";
            // The branch record supplies the name shown in Sucursal.
            global::NorriVo.Core.DAL.gim_sucursales sucursal = new global::NorriVo.Core.DAL.gim_sucursales();
            global::NorriVo.Core.BLL.SucursalesBll bllSucursal = new global::NorriVo.Core.BLL.SucursalesBll();
            sucursal = bllSucursal.GetSucursalById(debitAccount.branchID, debitAccount.cdgimnasio);
            //consulto divisa de la sucursal
            DataTable res = bllSucursal.ConsultaDivisaSucursal(debitAccount.cdgimnasio, debitAccount.branchID);
            // The symbol defaults to "$" and is replaced only when the currency query returns at
            // least one row with a non-empty div_strSimbolo. A branch with no configured currency
            // therefore shows amounts with "$".
            if (res != null && res.Rows.Count > 0 && res.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                simbolo = res.Rows[0]["div_strSimbolo"].ToString();
            }
            //consulto el plan
            global::NorriVo.Core.DAL.gim_planes plane = new global::NorriVo.Core.DAL.gim_planes();
            global::NorriVo.Core.BLL.PlanesBll bllPlane = new global::NorriVo.Core.BLL.PlanesBll();
            // The plan is looked up within the debit's gym, and its description fills Plan.
            plane = bllPlane.GetPlanByIdPlan(debitAccount.planID, debitAccount.cdgimnasio);
            string currency = bllSucursal.getDivisa(debitAccount.cdgimnasio, debitAccount.branchID);
            //obtengo el iva
            decimal amount = Convert.ToDecimal(valueTotal);
            // The tax is derived by subtraction. With valueTotal "119000" and valueWithOutIva
            // "100000", iva is 19000, shown through N2 as "$19,000.00" under an en-US culture.
            // Both Convert.ToDecimal and N2 follow the current culture, so separators in the query
            // amounts must match it.
            decimal iva = amount - Convert.ToDecimal(valueWithOutIva);
            //Consulto cliente
            global::NorriVo.Core.DAL.gim_clientes client = new global::NorriVo.Core.DAL.gim_clientes();
            global::NorriVo.Core.BLL.ClientesBll bllClient = new global::NorriVo.Core.BLL.ClientesBll();
            // The client is found by identification within the gym. Its mail and names fill Correo
            // and Nombres, and a null surname becomes an empty string, which leaves extra spaces.
            client = bllClient.GetClienteByIdentificacionGym(debitAccount.clientID, debitAccount.cdgimnasio);
            //consulto cuenta
            global::NorriVo.Core.Entidades.eAccountDebitAccount accountDebitAccount = new global::NorriVo.Core.Entidades.eAccountDebitAccount();
            global::NorriVo.Core.BLL.AccountDebitAccountBll bllAccountDebitAccount = new global::NorriVo.Core.BLL.AccountDebitAccountBll();
            // The linked bank account is loaded only to reach its bankID for the bank lookup
            // below.
            accountDebitAccount = bllAccountDebitAccount.get(debitAccount.accountDebitAccountID);
            //consulto banco
            global::NorriVo.Core.Entidades.eBank bank = new global::NorriVo.Core.Entidades.eBank();
            global::NorriVo.Core.BLL.BankBll bllBank = new global::NorriVo.Core.BLL.BankBll();
            // The bank name fills Banco, so the pending answer names the bank the debit was
            // registered against.
            bank = bllBank.get(accountDebitAccount.bankID);
            //Consultar el gimansio
            global::NorriVo.Core.DAL.gim_gimnasio gym = new global::NorriVo.Core.DAL.gim_gimnasio();
            global::NorriVo.Core.BLL.GimnasioBll bllGym = new global::NorriVo.Core.BLL.GimnasioBll();
            // The gym record provides the contact phone and mail, the tax number, the business
            // name and the redirect settings used in the answer.
            gym = bllGym.GetGymById(debitAccount.cdgimnasio);
            // Fecha is built by hand as day/month/year, with day and month padded to two digits;
            // day 3 of month 5 gives "03/05/" followed by the four-digit year.
            DateTime date = DateTime.Now.Date;
            global::NorriVo.Core.Entidades.eRespPago answer = new global::NorriVo.Core.Entidades.eRespPago
            {
                // The pending answer sets boton to "0" and fills MensajePendiente, while the
                // rejected answer uses "1" and leaves MensajePendiente unset.
                Banco = bank.name,
                AutorizacionCUS = "",
                boton = "0",
                Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gym.gim_telefono + " o vía email: " + gym.gim_mail,
                Correo = client.cli_mail,
                Descripcion = "PROCESO DE REGISTRO-Debito a tu cuenta",
                error = "",
                Fecha = date.Day.ToString().PadLeft(2, '0') + "/" + date.Month.ToString().PadLeft(2, '0') + "/" + date.Year,
                Franquicia = "",
                IdGym = debitAccount.cdgimnasio.ToString(),
                Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"],
                Iva = simbolo + iva.ToString("N2"),
                MedioPago = "Debito a tu Cuenta",
                MensajeNuevo = "Su pago se encuentra pendiente",
                MensajePendiente = "En este momento su compra " + 
                                   " presenta un proceso de pago cuya transacción se encuentra PENDIENTE de recibir confirmación " +
                                   "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde " + 
                                   "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual " +
                                   "de su operación puede comunicarse a nuestras líneas de atención al cliente " + gym.gim_telefono +
                                   " o enviar un correo electronico a " + gym.gim_mail + " y preguntar por el estado de la transacción: ",
                Motivo = "",
                Nit = gym.gim_nit,
                Nombres = client.cli_nombres + " " + (client.cli_primer_apellido == null ? "" : client.cli_primer_apellido) + " " + (client.cli_segundo_apellido == null ? "" : client.cli_segundo_apellido),
                PagePSE = "",
                PageRedirectBegin = renueve ? HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + @"/Cliente/Principal/principal.aspx?id=" + gym.cdgimnasio : gym.gim_PaginaRedirectInicio,
                PageRedirectRegister = renueve ? HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gym.gim_urlRegistro == null ? "" : gym.gim_urlRegistro) : HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gym.gim_urlRegistro == null ? "" : gym.gim_urlRegistro),
                Plan = plane.pla_descripc,
                RazonSocial = gym.gim_razon_social,
                Recibo = "",
                Referencia = "",
                ResultadoTran = "TRANSACCIÓN PENDIENTE",
                Sucursal = sucursal.suc_strNombre,
                TypeTransaction = 0,
                Valor = simbolo + amount.ToString("N2"),
            };
            // Runs after the answer is built, with the client's identification, gym and branch. If
            // it throws, the exception propagates and no pending answer reaches the caller.
            updateDebitAccountPreapertura(client.cli_identifi, debitAccount.cdgimnasio, debitAccount.branchID);
            //Retorno la respuesta
            return answer;
        }
        /// <summary>
        /// Obtiene la respuesta a cuando la transaccion es rechazada
        /// </summary>
        /// <param name="clientID"></param>
        /// <param name="cdgimnasio"></param>
        /// <param name="planID"></param>
        /// <param name="branchID"></param>
        /// <param name="valueTotal"></param>
        /// <param name="valueWithOutIva"></param>
        /// <param name="renueve"></param>
        /// <returns></returns>
        private static global::NorriVo.Core.Entidades.eRespPago getAnswerRejected(string clientID, int cdgimnasio, int planID, int branchID, string valueTotal, string valueWithOutIva, bool renueve)
        {
            //consulto sucursal
            string simbolo = "$";
            // The rejected answer loads the same branch, currency, plan, client and gym data as
            // the pending one, but skips the bank account and bank lookups.
            global::NorriVo.Core.DAL.gim_sucursales sucursal = new global::NorriVo.Core.DAL.gim_sucursales();
            global::NorriVo.Core.BLL.SucursalesBll bllSucursal = new global::NorriVo.Core.BLL.SucursalesBll();
            sucursal = bllSucursal.GetSucursalById(branchID, cdgimnasio);
            //consulto divisa de la sucursal
            DataTable res = bllSucursal.ConsultaDivisaSucursal(cdgimnasio, branchID);
            // Same symbol rule as the pending answer: "$" unless the branch currency row has a
            // non-empty div_strSimbolo.
            if (res != null && res.Rows.Count > 0 && res.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                simbolo = res.Rows[0]["div_strSimbolo"].ToString();
            }
            //consulto el plan
            global::NorriVo.Core.DAL.gim_planes plane = new global::NorriVo.Core.DAL.gim_planes();
            global::NorriVo.Core.BLL.PlanesBll bllPlane = new global::NorriVo.Core.BLL.PlanesBll();
            plane = bllPlane.GetPlanByIdPlan(planID, cdgimnasio);
            string currency = bllSucursal.getDivisa(cdgimnasio, branchID);
            //obtengo el iva
            decimal amount = Convert.ToDecimal(valueTotal);
            // The tax is total minus the untaxed amount, parsed with the current culture; for
            // example 119000 and 100000 give 19000.
            decimal iva = amount - Convert.ToDecimal(valueWithOutIva);
            //Consulto cliente
            global::NorriVo.Core.DAL.gim_clientes client = new global::NorriVo.Core.DAL.gim_clientes();
            global::NorriVo.Core.BLL.ClientesBll bllClient = new global::NorriVo.Core.BLL.ClientesBll();
            // The client is found by the identification passed in, which comes either from the
            // query string or from the stored debit record, depending on the caller.
            client = bllClient.GetClienteByIdentificacionGym(clientID, cdgimnasio);
            //Consultar el gimansio
            global::NorriVo.Core.DAL.gim_gimnasio gym = new global::NorriVo.Core.DAL.gim_gimnasio();
            global::NorriVo.Core.BLL.GimnasioBll bllGym = new global::NorriVo.Core.BLL.GimnasioBll();
            gym = bllGym.GetGymById(cdgimnasio);
            // The date format matches the pending answer: two-digit day and month, then the year.
            DateTime date = DateTime.Now.Date;
            //Retorno la respuesta
            return new global::NorriVo.Core.Entidades.eRespPago
            {
                // Banco stays empty because no bank account is looked up on this path. boton is
                // "1", and ResultadoTran reports a failed transaction.
                Banco = "",
                AutorizacionCUS = "",
                boton = "1",
                Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gym.gim_telefono + " o vía email: " + gym.gim_mail,
                Correo = client.cli_mail,
                Descripcion = "PROCESO DE REGISTRO-Debito a tu cuenta",
                error = "",
                Fecha = date.Day.ToString().PadLeft(2, '0') + "/" + date.Month.ToString().PadLeft(2, '0') + "/" + date.Year,
                Franquicia = "",
                IdGym = cdgimnasio.ToString(),
                Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"],
                Iva = simbolo + iva.ToString("N2"),
                MedioPago = "Debito a tu Cuenta",
                MensajeNuevo = "Su pago ha sido fallido",
                Motivo = "",
                Nit = gym.gim_nit,
                Nombres = client.cli_nombres + " " + (client.cli_primer_apellido == null ? "" : client.cli_primer_apellido) + " " + (client.cli_segundo_apellido == null ? "" : client.cli_segundo_apellido),
                PagePSE = "",
                PageRedirectBegin = renueve ? HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + @"/Cliente/Principal/principal.aspx?id=" + gym.cdgimnasio : gym.gim_PaginaRedirectInicio,
                PageRedirectRegister = renueve ? HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gym.gim_urlRegistro == null ? "" : gym.gim_urlRegistro) : HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gym.gim_urlRegistro == null ? "" : gym.gim_urlRegistro),
                Plan = plane.pla_descripc,
                RazonSocial = gym.gim_razon_social,
                Recibo = "",
                Referencia = "",
                ResultadoTran = "TRANSACCIÓN FALLIDA",
                Sucursal = sucursal.suc_strNombre,
                TypeTransaction = 0,
                Valor = simbolo + amount.ToString("N2"),
            };
        }

        #region WebMethods
        /// <summary>
        /// Obtener transaccion
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="referencia"></param>
        /// <param name="idr"></param>
        /// <param name="suc"></param>
        /// <returns></returns>
        [System.Web.Services.WebMethod]
        public static String GetDataTransactionTest(int cdgimnasio, string referencia, string idr, int suc)
        {
            //Consulto la pasarela de pagos activa para un gimnasio
            global::NorriVo.Core.DAL.PaymentGateway pasarela = new global::NorriVo.Core.DAL.PaymentGateway();
            // The gym's active payment gateway is loaded so that its Code can choose an
            // implementation.
            global::NorriVo.Core.BLL.PaymentGatewayBll bllPasarela = new global::NorriVo.Core.BLL.PaymentGatewayBll();
            pasarela = bllPasarela.getPaymenGatewayByGym(cdgimnasio);

            IPaymentGateway paymentGateway;
            // Codes "01" and "03" both map to PlaceToPay, "02" maps to PAYU, and any other code
            // throws.
            switch (pasarela.Code)
            {
                case "01":
                    paymentGateway = new PlaceToPay();
                    break;
                case "02":
                    paymentGateway = new Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU.PAYU();
                    break;
                case "03":
                    paymentGateway = new PlaceToPay();
                    break;
                default:
                    throw new Exception("Elo codigo de la pasarela no es valido");
            }

            return "";

        }
        #endregion
        /// <summary>
        /// procesar transaccion
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="cdgimnasio"></param>
        /// <param name="automaticDebit"></param>
        /// <returns></returns>
        private static global::NorriVo.Core.Entidades.eRespPago processTransaction(string reference, int cdgimnasio, bool automaticDebit, string dateInit, bool renueve, bool debitAccount)
        {       //consulto la pasarela de pagos
            //Consulto la pasarela de pagos activa para un gimnasio
            global::NorriVo.Core.DAL.PaymentGateway pasarela = new global::NorriVo.Core.DAL.PaymentGateway();
            // processTransaction also loads the gym's active gateway first. The gateway's response
            // decides which payment processing runs.
            global::NorriVo.Core.BLL.PaymentGatewayBll bllPasarela = new global::NorriVo.Core.BLL.PaymentGatewayBll();
            pasarela = bllPasarela.getPaymenGatewayByGym(cdgimnasio);

            IPaymentGateway paymentGateway;
            // A missing gateway record or a null Code throws a message saying the gym has no
            // gateway configured, before any transaction query.
            if (pasarela != null && pasarela.Code != null)
            {
                switch (pasarela.Code)
                {
                    // The mapping matches the web method: "01" and "03" use PlaceToPay, "02" uses
                    // PAYU, and any other code throws.
                    case "01":
                        paymentGateway = new PlaceToPay();
                        break;
                    case "02":
                        paymentGateway = new Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU.PAYU();
                        break;
                    case "03":
                        paymentGateway = new PlaceToPay();
                        break;
                    default:
                        throw new Exception("El código de la pasarela no es válido");
                }
            }
            else
            {
                throw new Exception("El gimnasio no tiene configurada la pasarela de pagos, no se puede continuar con el proceso de pago.");
            }

            // The transaction is fetched by reference through whichever implementation was chosen,
            // always as a TransactionInformationPlaceToPay. automaticDebit is passed through to
            // the gateway.
            TransactionInformationPlaceToPay respuesta = paymentGateway.getTransaction(reference, cdgimnasio, automaticDebit);

            // Three separate failures each throw their own message: a null response, a response
            // without status, and a failed update.
            if (respuesta != null)
            {
                if (respuesta.status != null)
                {
                    // The transaction is persisted through updateTransaction, with an empty last
                    // argument, before any payment processing. The processing only runs when that
                    // call returns true.
                    if (updateTransaction(respuesta, cdgimnasio, reference, automaticDebit, ""))
                    {
                        // automaticDebit chooses subscription processing. The debitAccount flag is
                        // forwarded only to processPay, on the one-off path.
                        if (automaticDebit)
                        {
                            return processPayBySubscription(respuesta, reference, cdgimnasio, dateInit, renueve);
                        }
                        else
                        {
                            return processPay(respuesta, reference, cdgimnasio, dateInit, renueve, debitAccount);
                        }
                    }
                    else
                    {
                        throw new Exception("Ocurrió un error al actualizar la transacción");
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

        /// <summary>
        /// processTransactionPAYU follows processTransaction step for step, except that
        /// subscription payments go to processPayBySubscriptionPAYU. The gateway is still chosen
        /// from the gym's configured code.
        /// </summary>
        private static global::NorriVo.Core.Entidades.eRespPago processTransactionPAYU(string reference, int cdgimnasio, bool automaticDebit, string dateInit, bool renueve, bool debitAccount)
        {       //consulto la pasarela de pagos
            //Consulto la pasarela de pagos activa para un gimnasio
            global::NorriVo.Core.DAL.PaymentGateway pasarela = new global::NorriVo.Core.DAL.PaymentGateway();
            global::NorriVo.Core.BLL.PaymentGatewayBll bllPasarela = new global::NorriVo.Core.BLL.PaymentGatewayBll();
            pasarela = bllPasarela.getPaymenGatewayByGym(cdgimnasio);

            IPaymentGateway paymentGateway;
            // A missing gateway record or code throws before the transaction is queried, as in
            // processTransaction.
            if (pasarela != null && pasarela.Code != null)
            {
                switch (pasarela.Code)
                {
                    // Codes "01" and "03" use PlaceToPay and "02" uses PAYU, so a gym configured
                    // with "01" is still queried through PlaceToPay on this path.
                    case "01":
                        paymentGateway = new PlaceToPay();
                        break;
                    case "02":
                        paymentGateway = new Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU.PAYU();
                        break;
                    case "03":
                        paymentGateway = new PlaceToPay();
                        break;
                    default:
                        throw new Exception("El código de la pasarela no es válido");
                }
            }
            else
            {
                throw new Exception("El gimnasio no tiene configurada la pasarela de pagos, no se puede continuar con el proceso de pago.");
            }

            // The reference is resolved through the chosen gateway, and the result feeds the same
            // update-then-process sequence as processTransaction.
            TransactionInformationPlaceToPay respuesta = paymentGateway.getTransaction(reference, cdgimnasio, automaticDebit);

            if (respuesta != null)
            {
                if (respuesta.status != null)
                {
                    // The transaction update must succeed before either processing call runs. A
                    // false result throws instead of returning an answer.
                    if (updateTransaction(respuesta, cdgimnasio, reference, automaticDebit, ""))
                    {
                        if (automaticDebit)
                        {
                            // Subscription payments use the PAYU-specific processing.
                            // Non-recurring payments below share processPay with
                            // processTransaction.
                            return processPayBySubscriptionPAYU(respuesta, reference, cdgimnasio, dateInit, renueve);
                        }
                        else
                        {
                            return processPay(respuesta, reference, cdgimnasio, dateInit, renueve, debitAccount);
                        }
                    }
                    else
                    {
                        throw new Exception("Ocurrió un error al actualizar la transacción");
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
    }
}
