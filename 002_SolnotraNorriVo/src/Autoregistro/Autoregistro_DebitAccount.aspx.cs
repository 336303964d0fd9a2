/*
 * Serves the direct-debit step of self-registration through static page methods called from the
 * browser. One method builds the gym's debit-account configuration plus a return URL for the
 * payment answer; the other stores the bank account the client enters. Both read the gym, branch,
 * plan and client from the current request's query string and throw an Exception with a Spanish
 * message when a required key is missing or empty. Saving runs two inserts in a fixed order: first
 * the account record, then a debit record linked to it by the returned ID. The bank name resolved
 * from configuration decides whether both records are written as "APPROVED" or "PENDING".
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_DebitAccount : System.Web.UI.Page
    {
        /// <summary>
        /// Left empty because the page's work happens in the static web methods, which take
        /// everything from HttpContext.Current.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        #region Métodos Web
        /// <summary>
        /// A static page method called by client script, so it has no page instance. It reads the
        /// gym ID from the "id" key and hands off to the overload that does the work.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eConfiguration getDataInitialDebitAccount()
        {
            if (HttpContext.Current.Request.QueryString["id"] == null || HttpContext.Current.Request.QueryString["id"].ToString() == "")
            {
                throw new Exception("Ingrese desde su gimnasio");
            }
            // For example, "?id=12" gives 12, while "12a" makes Convert.ToInt32 throw a
            // FormatException instead of the Spanish message.
            int cdgimnasio = Convert.ToInt32(HttpContext.Current.Request.QueryString["id"].ToString());
            return getDataInitialDebitAccount(cdgimnasio);
        }

        /// <summary>
        /// This overload takes the gym ID as a parameter but still reads rn, SucId, PlanId,
        /// clientID, ValuePlan and ValuePlanWithOutIva from the current request, so it only works
        /// inside a live HTTP request. Those keys are checked after the configuration, gym and bank
        /// lookups, so the lookups still run when a key is missing.
        /// </summary>
        public static eConfiguration getDataInitialDebitAccount(int cdgimnasio)
        {
            ConfiguracionBll ConfiguracionBll = new ConfiguracionBll(cdgimnasio);
            eConfiguration configuration = new eConfiguration();
            // The eConfiguration created on the line above is replaced by whatever this lookup
            // returns.
            configuration = ConfiguracionBll.getConfigurationDebitAccount(cdgimnasio);

            //Traer el host para páginas de retorno
            gim_gimnasio _gim_gimnasio = new gim_gimnasio();
            GimnasioBll _gimnasioBll = new GimnasioBll();
            // The gym record supplies gim_PEL_PaginaRespuestaPago, which is the page the return
            // URL built below points to.
            _gim_gimnasio = _gimnasioBll.GetGymById(cdgimnasio);

            BankDebitAccountBll BankDebitAccountBll = new BankDebitAccountBll();
            if (configuration != null)
            {
                // When integrationWith is zero or less, bancoSeleccionado keeps the value the
                // configuration lookup gave it.
                if (configuration.integrationWith > 0)
                {
                    configuration.bancoSeleccionado = BankDebitAccountBll.NombreBancoSeleccionado(cdgimnasio, configuration.integrationWith);
                }
            }
            //Url de Retorno y guardado del usuario al cual se le realiza el proceso
            if (HttpContext.Current.Request.QueryString["rn"] == null || HttpContext.Current.Request.QueryString["rn"].ToString() == "")
            {
                throw new Exception("Falta renovación");
            }
            // Convert.ToBoolean accepts "true" or "false" in any letter case; any other text, such
            // as "1", throws a FormatException.
            bool bool_rn = Convert.ToBoolean(HttpContext.Current.Request.QueryString["rn"].ToString());

            if (HttpContext.Current.Request.QueryString["SucId"] == null || HttpContext.Current.Request.QueryString["SucId"].ToString() == "")
            {
                throw new Exception("Seleccione una sucursal");
            }
            var SucId = Convert.ToInt32(HttpContext.Current.Request.QueryString["SucId"].ToString());

            if (HttpContext.Current.Request.QueryString["PlanId"] == null || HttpContext.Current.Request.QueryString["PlanId"].ToString() == "")
            {
                throw new Exception("Seleccione un plan");
            }
            var PlanId = Convert.ToInt32(HttpContext.Current.Request.QueryString["PlanId"].ToString());

            if (HttpContext.Current.Request.QueryString["clientID"] == null || HttpContext.Current.Request.QueryString["clientID"].ToString() == "")
            {
                throw new Exception("Ingrese un cliente");
            }
            // The client ID is kept as text with no numeric conversion and goes into the return
            // URL as ClienteId.
            var _ClientIdNoAuto = HttpContext.Current.Request.QueryString["clientID"].ToString();

            if (HttpContext.Current.Request.QueryString["ValuePlan"] == null || HttpContext.Current.Request.QueryString["ValuePlan"].ToString() == "")
            {
                throw new Exception("Ingrese un valor");
            }

            // Both plan values stay as raw text with no numeric parsing, so the format the caller
            // sent reaches the URL unchanged.
            var _ValuePlan = HttpContext.Current.Request.QueryString["ValuePlan"].ToString();

            if (HttpContext.Current.Request.QueryString["ValuePlanWithOutIva"] == null || HttpContext.Current.Request.QueryString["ValuePlanWithOutIva"].ToString() == "")
            {
                throw new Exception("Ingrese un valor sin iva");
            }
            var _ValuePlanWithOutIva = HttpContext.Current.Request.QueryString["ValuePlanWithOutIva"].ToString();


            //Promos en Autoregistro se deben pasar en el Query String, el Padre no existe en dicho momento
            string _strCodigoPromoActividad = "";
            // When the first self-registration payment applies, any promo code in the query string
            // is ignored and the code stays empty.
            if (configuration.firstSelfRegistrationPayment)
            {
                _strCodigoPromoActividad = "";
            }
            else
            {
                if (HttpContext.Current.Request.QueryString["strCodigoPromoActividad"] != null && HttpContext.Current.Request.QueryString["strCodigoPromoActividad"].ToString() != "")
                {
                    _strCodigoPromoActividad = HttpContext.Current.Request.QueryString["strCodigoPromoActividad"].ToString();
                }
            }

            configuration.answerPay = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
            + HttpContext.Current.Request.ApplicationPath.ToString()
            + "/" + _gim_gimnasio.gim_PEL_PaginaRespuestaPago + "?id=" + cdgimnasio
                           + "&ref=&autoDeb=3&initDate=&rn=" + bool_rn.ToString().ToLower() + "&SucId=" + SucId
                           + "&PlanId=" + PlanId + "&ClienteId=" + _ClientIdNoAuto + "&ValuePlan=" + _ValuePlan
                           + "&ValuePlanWithOutIva=" + _ValuePlanWithOutIva;

            return configuration;
        }

        /// <summary>
        /// EnableSession is set so this method can write the session entry below. It requires id,
        /// SucId, PlanId and clientID in the query string; unlike the initial method, it does not
        /// check rn or the plan values.
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static bool saveDebitAccount(eDataDebitAccount debitAccount)
        {
            if (HttpContext.Current.Request.QueryString["id"] == null || HttpContext.Current.Request.QueryString["id"].ToString() == "")
            {
                throw new Exception("Ingrese desde su gimnasio");
            }
            int cdgimnasio = Convert.ToInt32(HttpContext.Current.Request.QueryString["id"].ToString());


            if (HttpContext.Current.Request.QueryString["SucId"] == null || HttpContext.Current.Request.QueryString["SucId"].ToString() == "")
            {
                throw new Exception("Seleccione una sucursal");
            }
            var SucId = Convert.ToInt32(HttpContext.Current.Request.QueryString["SucId"].ToString());

            if (HttpContext.Current.Request.QueryString["PlanId"] == null || HttpContext.Current.Request.QueryString["PlanId"].ToString() == "")
            {
                throw new Exception("Seleccione un plan");
            }
            var PlanId = Convert.ToInt32(HttpContext.Current.Request.QueryString["PlanId"].ToString());

            if (HttpContext.Current.Request.QueryString["clientID"] == null || HttpContext.Current.Request.QueryString["clientID"].ToString() == "")
            {
                throw new Exception("Ingrese un cliente");
            }
            // The holderID posted by the browser becomes the clientID on both records, while the
            // query-string clientID is kept apart and stored as ClientID_Autoregistro.
            string _Id = debitAccount.holderID;
            var _ClientIdNoAuto = HttpContext.Current.Request.QueryString["clientID"].ToString();
            ConfiguracionBll ConfiguracionBll = new ConfiguracionBll(cdgimnasio);
            eConfiguration configuration = new eConfiguration();
            configuration = ConfiguracionBll.getConfigurationDebitAccount(cdgimnasio);

            //Promos en Autoregistro se deben pasar en el Query String, el Padre no existe en dicho momento
            string _strCodigoPromoActividad = "";
            // All three promo codes follow the same rule. When the first self-registration payment
            // applies, the code is empty. Otherwise it is taken from the query string if that key
            // is present and non-empty, and left empty if not.
            if (configuration.firstSelfRegistrationPayment)
            {
                _strCodigoPromoActividad = "";
            }
            else
            {
                if (HttpContext.Current.Request.QueryString["strCodigoPromoActividad"] != null && HttpContext.Current.Request.QueryString["strCodigoPromoActividad"].ToString() != "")
                {
                    _strCodigoPromoActividad = HttpContext.Current.Request.QueryString["strCodigoPromoActividad"].ToString();
                }
            }

            string _strCodigoPromoConvenio = "";
            if (configuration.firstSelfRegistrationPayment)
            {
                _strCodigoPromoConvenio = "";
            }
            else
            {
                if (HttpContext.Current.Request.QueryString["strCodigoPromoConvenio"] != null && HttpContext.Current.Request.QueryString["strCodigoPromoConvenio"].ToString() != "")
                {
                    _strCodigoPromoConvenio = HttpContext.Current.Request.QueryString["strCodigoPromoConvenio"].ToString();
                }
            }
            string _strCodigoPromoCampana = "";
            if (configuration.firstSelfRegistrationPayment)
            {
                _strCodigoPromoCampana = "";
            }
            else
            {
                if (HttpContext.Current.Request.QueryString["strCodigoPromoCampana"] != null && HttpContext.Current.Request.QueryString["strCodigoPromoCampana"].ToString() != "")
                {
                    _strCodigoPromoCampana = HttpContext.Current.Request.QueryString["strCodigoPromoCampana"].ToString();
                }
            }

            // This overwrites whatever clientID the browser posted in the body.
            debitAccount.clientID = _Id;
            // The account this visit registers: the payment's answer (processDebitAccount) looks up no other.
            HttpContext.Current.Session["DebitAccountClient"] = cdgimnasio + ":" + _Id;
            // The session entry is already written at this point, for example "5:ABC123" for gym 5
            // and holder ABC123, so it holds that value even if the inserts below throw.
            return saveDebitAccount(debitAccount, cdgimnasio, SucId,
                   PlanId, _strCodigoPromoActividad, _strCodigoPromoConvenio, _strCodigoPromoCampana, _ClientIdNoAuto);
        }

        /// <summary>
        /// Runs the two inserts. It loads configuration with getConfiguration rather than
        /// getConfigurationDebitAccount and resolves the bank name again, so the branch it takes
        /// does not depend on anything the initial method returned.
        /// </summary>
        private static bool saveDebitAccount(eDataDebitAccount debitAccount, int cdgimnasio, int branchID, int planID, string strCodigoPromoActividad, string strCodigoPromoConvenio, string strCodigoPromoCampana, string ClientID_Autoregistro)
        {
            eConfiguration configuration = new eConfiguration();
            ConfiguracionBll ConfiguracionBll = new ConfiguracionBll(cdgimnasio);
            BankDebitAccountBll BankDebitAccountBll = new BankDebitAccountBll();
            configuration = ConfiguracionBll.getConfiguration(cdgimnasio);
            if (configuration != null)
            {
                if (configuration.integrationWith > 0)
                {
                    configuration.bancoSeleccionado = BankDebitAccountBll.NombreBancoSeleccionado(cdgimnasio, configuration.integrationWith);
                }
            }

            AccountDebitAccountBll AccountDebitAccountBll = new AccountDebitAccountBll();
            eAccountDebitAccount accountDA = new eAccountDebitAccount();
            // Only an exact, case-sensitive match of the resolved bank name to this literal writes
            // both records as APPROVED. Any other name, a null name, or integrationWith of zero or
            // less takes the PENDING branch.
            if (configuration.bancoSeleccionado != null && configuration.bancoSeleccionado == "BBVA México")
            {
                // The account is inserted first because its returned accountDebitAccountID is the
                // link the debit record stores, so the order of the two calls cannot be swapped.
                accountDA = saveAccountDebitAccountAPPROVED(debitAccount, cdgimnasio, ClientID_Autoregistro);
                // A null result from InsertAccount becomes this generic error. Exceptions thrown
                // inside the insert are instead rethrown by the saveAccount methods with their
                // message appended.
                if (accountDA == null)
                {
                    throw new Exception("Ocurrió un error al guardar la cuenta");
                }
                saveDebitAccountAPPROVED(debitAccount, cdgimnasio, branchID, planID, accountDA.accountDebitAccountID, strCodigoPromoActividad, strCodigoPromoConvenio, strCodigoPromoCampana);
                return true;
            }
            else
            {
                accountDA = saveAccountDebitAccountPending(debitAccount, cdgimnasio, ClientID_Autoregistro);
                if (accountDA == null)
                {
                    throw new Exception("Ocurrió un error al guardar la cuenta");
                }
                saveDebitAccountPending(debitAccount, cdgimnasio, branchID, planID, accountDA.accountDebitAccountID, strCodigoPromoActividad, strCodigoPromoConvenio, strCodigoPromoCampana);
                return true;
            }
        }

        /// <summary>
        /// Builds the account record in state PENDING. It is active unless the configuration marks
        /// a first self-registration payment, in which case it is saved inactive. Both clientID and
        /// user take the holder ID set by the public method.
        /// </summary>
        private static eAccountDebitAccount saveAccountDebitAccountPending(eDataDebitAccount debitAccount, int cdgimnasio, string ClientID_Autoregistro)
        {
            try
            {
                eAccountDebitAccount accountDebitAccount = new eAccountDebitAccount();
                eConfiguration configuration = new eConfiguration();
                ConfiguracionBll ConfiguracionBll = new ConfiguracionBll(cdgimnasio);
                configuration = ConfiguracionBll.getConfiguration(cdgimnasio);
                accountDebitAccount.active = true;
                accountDebitAccount.state = "PENDING";
                if (configuration != null)
                {
                    if (configuration.firstSelfRegistrationPayment)
                    {
                        accountDebitAccount.active = false;
                    }
                }
                accountDebitAccount.accountNumber = debitAccount.numberAccount;
                accountDebitAccount.accountType = debitAccount.accountType;
                accountDebitAccount.bankID = debitAccount.bankID;
                accountDebitAccount.clientID = debitAccount.clientID;
                accountDebitAccount.holderIdType = debitAccount.holderIdType;
                accountDebitAccount.holderID = debitAccount.holderID;
                accountDebitAccount.holderName = debitAccount.holderName;
                accountDebitAccount.user = debitAccount.clientID;
                accountDebitAccount.ClientID_Autoregistro = ClientID_Autoregistro;
                AccountDebitAccountBll AccountDebitAccountBll = new AccountDebitAccountBll();
                accountDebitAccount = AccountDebitAccountBll.InsertAccount(accountDebitAccount, cdgimnasio);
                return accountDebitAccount;
            }
            catch (Exception ex)
            {
                // The caller receives a plain Exception: the fixed Spanish text followed directly
                // by the inner message, with no separator and with no inner exception attached.
                throw new Exception("Ocurrió un error al registrar la cuenta." + ex.Message);
            }
        }

        /// <summary>
        /// Writes the pending debit record. It applies the same active rule as the pending account,
        /// so when the first self-registration payment applies, both records are stored inactive
        /// together.
        /// </summary>
        private static void saveDebitAccountPending(eDataDebitAccount dataDebitAccount, int cdgimnasio, int branchID, int planID, int accountID
            , string strCodigoPromoActividad, string strCodigoPromoConvenio, string strCodigoPromoCampana)
        {
            eDebitAccount debitAccount = new eDebitAccount();
            DebitAccountBll DebitAccountBll = new DebitAccountBll(cdgimnasio);
            eConfiguration configuration = new eConfiguration();
            ConfiguracionBll ConfiguracionBll = new ConfiguracionBll(cdgimnasio);
            configuration = ConfiguracionBll.getConfiguration(cdgimnasio);
            debitAccount.active = true;
            debitAccount.state = "PENDING";
            if (configuration != null)
            {
                if (configuration.firstSelfRegistrationPayment)
                {
                    debitAccount.active = false;
                }
            }
            debitAccount.branchID = branchID;
            debitAccount.cdgimnasio = cdgimnasio;
            debitAccount.clientID = dataDebitAccount.clientID;//Cliente que se está registrando o el que está haciendo la venta
            debitAccount.creationUser = dataDebitAccount.clientID;
            debitAccount.accountDebitAccountID = accountID;
            debitAccount.planID = planID;

            debitAccount.strCodigoPromoActividad = strCodigoPromoActividad;
            debitAccount.strCodigoPromoConvenio = strCodigoPromoConvenio;
            debitAccount.strCodigoPromoCampana = strCodigoPromoCampana;

            // The return value of Insert is not checked here, so a failure shows up only as an
            // exception thrown by DebitAccountBll.
            DebitAccountBll.Insert(debitAccount);
        }

        /// <summary>
        /// Maps the same fields as the pending variant, but the account is always active with state
        /// APPROVED. The configuration is loaded, yet none of its values affect this record.
        /// </summary>
        private static eAccountDebitAccount saveAccountDebitAccountAPPROVED(eDataDebitAccount debitAccount, int cdgimnasio, string ClientID_Autoregistro)
        {
            try
            {
                eAccountDebitAccount accountDebitAccount = new eAccountDebitAccount();
                eConfiguration configuration = new eConfiguration();
                ConfiguracionBll ConfiguracionBll = new ConfiguracionBll(cdgimnasio);
                configuration = ConfiguracionBll.getConfiguration(cdgimnasio);
                accountDebitAccount.active = true;
                accountDebitAccount.state = "APPROVED";
                accountDebitAccount.accountNumber = debitAccount.numberAccount;
                accountDebitAccount.accountType = debitAccount.accountType;
                accountDebitAccount.bankID = debitAccount.bankID;
                accountDebitAccount.clientID = debitAccount.clientID;
                accountDebitAccount.holderIdType = debitAccount.holderIdType;
                accountDebitAccount.holderID = debitAccount.holderID;
                accountDebitAccount.holderName = debitAccount.holderName;
                accountDebitAccount.user = debitAccount.clientID;
                accountDebitAccount.ClientID_Autoregistro = ClientID_Autoregistro;
                AccountDebitAccountBll AccountDebitAccountBll = new AccountDebitAccountBll();
                accountDebitAccount = AccountDebitAccountBll.InsertAccount(accountDebitAccount, cdgimnasio);
                return accountDebitAccount;
            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al registrar la cuenta." + ex.Message);
            }
        }

        /// <summary>
        /// Writes the approved debit record. It is always active with state APPROVED regardless of
        /// the first self-registration payment setting, unlike its pending counterpart.
        /// </summary>
        private static void saveDebitAccountAPPROVED(eDataDebitAccount dataDebitAccount, int cdgimnasio, int branchID, int planID, int accountID
            , string strCodigoPromoActividad, string strCodigoPromoConvenio, string strCodigoPromoCampana)
        {
            eDebitAccount debitAccount = new eDebitAccount();
            DebitAccountBll DebitAccountBll = new DebitAccountBll(cdgimnasio);
            eConfiguration configuration = new eConfiguration();
            ConfiguracionBll ConfiguracionBll = new ConfiguracionBll(cdgimnasio);
            configuration = ConfiguracionBll.getConfiguration(cdgimnasio);
            debitAccount.active = true;
            debitAccount.state = "APPROVED";
            debitAccount.branchID = branchID;
            debitAccount.cdgimnasio = cdgimnasio;
            debitAccount.clientID = dataDebitAccount.clientID;// cliente que se está registrando o el que está haciendo la venta
            debitAccount.creationUser = dataDebitAccount.clientID;
            debitAccount.accountDebitAccountID = accountID;
            debitAccount.planID = planID;
            debitAccount.strCodigoPromoActividad = strCodigoPromoActividad;
            debitAccount.strCodigoPromoConvenio = strCodigoPromoConvenio;
            debitAccount.strCodigoPromoCampana = strCodigoPromoCampana;
            DebitAccountBll.Insert(debitAccount);
        }

        #endregion Métodos Web
    }
}
