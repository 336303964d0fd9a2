using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode.PaymentGateway_;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;
using Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay;
using System.Web.Services;
using Errores;
using Newtonsoft.Json;
using Session = NorriVo.Core.Session;

namespace Solnotra.NorriVo.Cliente
{
    /// <summary>
    /// Only Page_Load and OcultarBoton belong to the page instance; every endpoint is static, so
    /// each call gets its state from HttpContext.Current.Session and the Bll layer, never from
    /// fields of this class.
    /// </summary>
    public class MisDatosDePago : System.Web.UI.Page
    {
        /// <summary>
        /// Inline style attribute text, empty by default so nothing is hidden; Page_Load sets it to
        /// a display:none style when the gym's gateway code is "05".
        /// </summary>
        public string OcultarBoton = "";
        /// <summary>
        /// Runs the login and gateway checks only when the request is not a postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {

                // The new ObjSession is discarded at once: the cast of the "Cliente" entry
                // replaces it, and a missing entry casts to null.
                Session.ObjSession SessionObj = new Session.ObjSession();
                SessionObj = (Session.ObjSession)Session["Cliente"];
                // No client in session: the visitor is sent to the login page. Response.Redirect
                // with endResponse true ends the request (in ASP.NET by a ThreadAbortException),
                // so the gateway lookup below never runs with a null SessionObj.
                if (Session["Cliente"] == null)
                {
                    string usr = "";
                    // Forwards the incoming id query value so the login page receives the same
                    // one; without it the login URL has no query string.
                    if (Request.QueryString["id"] != null)
                        usr = "?id=" + Request.QueryString["id"].ToString();
                    Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + usr), true);
                }
                // Reads the gateway configured for the session's gym; the first assignment is
                // replaced by the Bll result.
                PaymentGateway pay = new PaymentGateway();
                PaymentGatewayBll payBll = new PaymentGatewayBll(SessionObj.cdgimnasio);
                pay = payBll.getPaymenGatewayByGym(SessionObj.cdgimnasio);

                // Code "05" is one of the codes getSessionSubscription rejects with an exception,
                // so the tokenization button is hidden up front for it; codes "06" and "07" are
                // not affected by this check.
                if (pay.Code == "05")
                {
                    OcultarBoton = "style='display:none'";
                }
            }
        }

        /// <summary>
        /// Returns the client's active recurring card charge in the gym as an eDebAuto;
        /// saveActiveDebAuto treats a null result as no active charge and then falls back to the
        /// last plan's due date.
        /// </summary>
        private static eDebAuto getDebitoAutomatico(string identificacion, int cdgimnasio)
        {

            PEL_CobrosRecurrentesBll cobroRecBll = new PEL_CobrosRecurrentesBll();
            return cobroRecBll.GetListaDebAutoActiveByCliente(identificacion, cdgimnasio);
        }

        /// <summary>
        /// Builds one sucursalyPlanes per branch of the gym, each carrying the plan list for this
        /// client. The choice between the two plan queries is made once, before the loop, and
        /// applied to every branch alike.
        /// </summary>
        private static List<sucursalyPlanes> getSucursalYPlanes(string identificacion, int cdgimnasio)
        {

            List<sucursalyPlanes> ListaSucursalyPlanes = new List<sucursalyPlanes>();
            List<gim_sucursales> listaSucursales = new List<gim_sucursales>();
            SucursalesBll sucursalBll = new SucursalesBll();
            PlanesBll planBll = new PlanesBll();
            listaSucursales = sucursalBll.listaSucursalesByGym(cdgimnasio);

            PlanesUsuarioBll plansClientBll = new PlanesUsuarioBll();
            PlanesUsuarioEspecialBll cortesiasClientBll = new PlanesUsuarioEspecialBll(cdgimnasio);
            DataTable plansClientTable = new DataTable();
            DataTable cortesiasClienteTable = new DataTable();
            // The flag ends up true exactly when dtPlanAllClients returns no rows: the courtesy
            // query only runs in that case, and both of its outcomes set the flag to true.
            bool noExisteRegistroPlanes = false;
            // identificacion is trimmed for both lookups, so a null identificacion throws here
            // before any branch is read.
            plansClientTable = plansClientBll.dtPlanAllClients(identificacion.Trim(), cdgimnasio);
            if (plansClientTable.Rows.Count == 0)
            {
                noExisteRegistroPlanes = true;
                cortesiasClienteTable = cortesiasClientBll.dtCortesiasAllClients(identificacion.Trim(), cdgimnasio);
                if (cortesiasClienteTable.Rows.Count == 0)
                {
                    noExisteRegistroPlanes = true;
                }
            }
            else
            {
                noExisteRegistroPlanes = false;
            }

            // An empty branch list gives an empty result without any plan query.
            foreach (gim_sucursales sucursalesIterator in listaSucursales)
            {
                sucursalyPlanes sucPLanes = new sucursalyPlanes();
                eBranch branch = new eBranch();
                branch.codigo = sucursalesIterator.suc_intpkIdentificacion;
                // suc_strNombre must be non-null, because ToString is called on it directly.
                branch.nombre = sucursalesIterator.suc_strNombre.ToString();
                List<ePlan> Listaplanes = new List<ePlan>();
                // Clients with no plan rows get GetPlansByBranch; clients with plan rows get
                // GetPlansByBranch2, for every branch.
                if (noExisteRegistroPlanes)
                {
                    Listaplanes = planBll.GetPlansByBranch(cdgimnasio, sucursalesIterator.suc_intpkIdentificacion);
                }
                else
                {
                    Listaplanes = planBll.GetPlansByBranch2(cdgimnasio, sucursalesIterator.suc_intpkIdentificacion);
                }

                sucPLanes.sucursal = branch;
                sucPLanes.planes = Listaplanes;

                ListaSucursalyPlanes.Add(sucPLanes);
            }
            return ListaSucursalyPlanes;
        }

        /// <summary>
        /// Lists the client's stored card tokens in the gym; the parameter order here (gym first)
        /// is the reverse of GetListTokenByCliente's.
        /// </summary>
        private static List<eToken> getTokenByIdentificacion(int cdgimnasio, string identificacion)
        {

            PEL_TokenBll tokenBll = new PEL_TokenBll();

            List<eToken> lstTokens = new List<eToken>();
            lstTokens = tokenBll.GetListTokenByCliente(identificacion, cdgimnasio);
            return lstTokens;
        }

        /// <summary>
        /// Returns null when the client has no last plan; otherwise an eFactura whose only filled
        /// field is that plan's due date as dd-MM-yyyy, returned whether the date has passed or
        /// not.
        /// </summary>
        private static eFactura getPlanActivo(String identifi, int cdgimnasio)
        {
            eFactura factura = new eFactura();
            PlanesUsuarioBll PlanUsuBll = new PlanesUsuarioBll();
            gim_planes_usuario planUsu = new gim_planes_usuario();
            factura = null;
            // GetUltimoPlanDelCliente decides which plan counts as the last one; only its
            // plusu_fecha_vcto is used here.
            planUsu = PlanUsuBll.GetUltimoPlanDelCliente(identifi, cdgimnasio);
            if (planUsu != null)
            {
                factura = new eFactura();
                // plusu_fecha_vcto is read through .Value, so a last plan without a due date
                // throws InvalidOperationException. saveActiveDebAuto later turns this dd-MM-yyyy
                // text back into a date with Convert.ToDateTime under the current culture.
                factura.fechaVcto = planUsu.plusu_fecha_vcto.Value.Date.ToString("dd-MM-yyyy");
                // Past due dates take this early return and future ones fall through to the final
                // return; both yield the same object.
                if (planUsu.plusu_fecha_vcto.Value.Date < DateTime.Now.Date)
                {
                    return factura;
                }
            }
            else
            {
                factura = null;
                return factura;
            }
            return factura;
        }




        /// <summary>
        /// Gathers everything the page shows in one eDatosPago: active card charge, active bank
        /// debit, registered accounts, gym configuration, branches with plans, card tokens, banks,
        /// the last plan's due date and whether cancellation is allowed. Each source is queried on
        /// its own; only clientName depends on another lookup's result.
        /// </summary>
        private static eDatosPago getDatosPago(String identifi, int cdgimnasio, string clientName)
        {
            eDatosPago dataPago = new eDatosPago();
            eDebAuto debAuto = new eDebAuto();

            // Null when the client has no active card charge; stored unchanged as debAuto.
            debAuto = getDebitoAutomatico(identifi, cdgimnasio);

            //Logica Debito a tu cuenta
            eDebitAccount debitAccount = new eDebitAccount();
            DebitAccountBll debitAccountBll = new DebitAccountBll();
            // The client's active bank-account debit, if any, exposed as debitAccount.
            debitAccount = debitAccountBll.getActiveByClient(identifi, cdgimnasio);

            gim_clientes client = new gim_clientes();
            ClientesBll clientBll = new ClientesBll();
            // Only used to rebuild clientName below; when the client is not found the session name
            // stays.
            client = clientBll.GetClienteByIdentificacion(identifi, cdgimnasio);


            //Logica Debito a tu cuenta
            List<eAccountDebitAccount> accounts = new List<eAccountDebitAccount>();
            AccountDebitAccountBll accountsBll = new AccountDebitAccountBll();
            // Every account returned by getAccountsByClientAll, exposed as mediosPagoDC.
            accounts = accountsBll.getAccountsByClientAll(identifi, cdgimnasio);

            //Logica Debito a tu cuenta
            tblConfiguracion conf = new tblConfiguracion();
            ConfiguracionBll configuracionBll = new ConfiguracionBll();
            // conf must be non-null, since SavingAccount and CheckingAccount are read from it
            // without a check.
            conf = configuracionBll.GetConfiguration(cdgimnasio);


            List<sucursalyPlanes> lstSucPlan = new List<sucursalyPlanes>();
            lstSucPlan = getSucursalYPlanes(identifi, cdgimnasio);


            List<eToken> lstToken = new List<eToken>();
            lstToken = getTokenByIdentificacion(cdgimnasio, identifi);

            //Logica Debito a tu cuenta
            List<eBank> banks = new List<eBank>();
            BankBll bankBll = new BankBll();
            // Banks available for bank-account debit in this gym.
            banks = bankBll.getByDebitAccount(cdgimnasio);

            dataPago.banks = banks;
            dataPago.debAuto = debAuto;
            dataPago.mediosPago = lstToken;
            dataPago.sucursal = lstSucPlan;
            // getPlanActivo and permiteCancelar each perform their own database reads at this
            // point.
            dataPago.planActivo = getPlanActivo(identifi, cdgimnasio);
            dataPago.btnCancelar = permiteCancelar(cdgimnasio);
            dataPago.debitAccount = debitAccount;
            dataPago.mediosPagoDC = accounts;
            // clientID always holds the session identification, while clientName starts as the
            // session name passed in.
            dataPago.clientID = identifi;
            dataPago.clientName = clientName;
            // When the client record exists, the name becomes nombres, space, first surname,
            // space, second surname, with null surnames turned into empty text. Because ?: binds
            // loosest, a null cli_nombres makes the whole name empty even if surnames exist;
            // nombres N, first surname null and second S give "N  S" with two spaces.
            if (client != null)
            {
                dataPago.clientName = client.cli_nombres == null ? "" : client.cli_nombres + " " + (client.cli_primer_apellido == null ? "" : client.cli_primer_apellido) + " " + (client.cli_segundo_apellido == null ? "" : client.cli_segundo_apellido);
            }

            // A null flag counts as false; only an explicit true enables each account type.
            dataPago.savingAccount = conf.SavingAccount.HasValue && Convert.ToBoolean(conf.SavingAccount);
            dataPago.checkingAccount = conf.CheckingAccount.HasValue && Convert.ToBoolean(conf.CheckingAccount);

            return dataPago;
        }

        /// <summary>
        /// True only when the gym's gim_MostrarBtnCancelarDebitoAtomatico is set and true, null
        /// counting as false. cancelarDebitoAutomatico and cancelDebitAccount check the same flag
        /// before cancelling anything.
        /// </summary>
        private static Boolean permiteCancelar(int cdgimnasio)
        {
            GimnasiosBll gimnasiosBll = new GimnasiosBll();
            gim_gimnasio gimnasio = new gim_gimnasio();
            gimnasio = gimnasiosBll.consultarGimnasioId(cdgimnasio);
            return gimnasio.gim_MostrarBtnCancelarDebitoAtomatico.HasValue && Convert.ToBoolean(gimnasio.gim_MostrarBtnCancelarDebitoAtomatico);
        }

        /// <summary>
        /// Ownership test used by most update, cancel and delete paths that take an id from the
        /// caller: both identifications must be non-null and equal after Trim. The comparison is
        /// ordinal and case-sensitive, so " 123" matches "123 " but "ab1" does not match "AB1".
        /// </summary>
        private static bool mismoCliente(string identificacionRegistro, string identificacionCliente)
        {
            return identificacionRegistro != null && identificacionCliente != null
                && identificacionRegistro.Trim() == identificacionCliente.Trim();
        }


        /// <summary>
        /// Creates or updates the client's recurring card charge. Validation runs first, then the
        /// next charge date is chosen, then a PEL_CobrosRecurrentes is built from debAuto with gym
        /// and identification taken from the arguments; cr_Id 0 inserts, any other id updates an
        /// existing charge that must belong to the client. Returns a Spanish success text; failed
        /// validations and saves throw.
        /// </summary>
        private static string saveActiveDebAuto(eDebAuto debAuto, int cdgimnasio, string identifi, string usuario)
        {
            // The log entry is prepared up front but only written after a successful insert or
            // update, with a description that depends on which of the two happened.
            LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
            LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();
            log.cdgimnasio = cdgimnasio;
            log.IdentificacionCliente = identifi;
            log.FechaCreacion = DateTime.Now;
            log.UsuarioCreacion = usuario;
            // Throws before any further read or write if the branch, plan or token does not
            // resolve.
            ValidateDebAuto(debAuto, cdgimnasio, identifi);
            // Next charge date: an existing active charge keeps its own date, so re-saving does
            // not move the billing day; otherwise the last plan's due date is used, and if neither
            // exists the fechaSiguienteCobro sent by the client remains.
            eDebAuto debAutoAux = getDebitoAutomatico(identifi, cdgimnasio);
            if (debAutoAux != null)
            {
                debAuto.fechaSiguienteCobro = debAutoAux.fechaSiguienteCobro.ToString();
            }
            else
            {

                eFactura fac = getPlanActivo(identifi, cdgimnasio);
                if (fac != null)
                {
                    debAuto.fechaSiguienteCobro = fac.fechaVcto.ToString();
                }

            }
            // cobroRec is built from debAuto and the session values only; the stored row is read
            // just for the ownership check on update.
            PEL_CobrosRecurrentesBll cobrosRecBll = new PEL_CobrosRecurrentesBll();
            PEL_CobrosRecurrentes cobroRec = new PEL_CobrosRecurrentes();
            cobroRec.cdgimnasio = cdgimnasio;
            // Every save activates the charge, resets reintentos to 0 and stamps today as the last
            // retry date.
            cobroRec.cr_bitEstado = true;
            // Convert.ToDateTime parses with the current culture, so whichever date text was
            // chosen above must be in a format that culture reads.
            cobroRec.cr_dtmFechaSiguientePago = Convert.ToDateTime(debAuto.fechaSiguienteCobro.ToString());
            cobroRec.cr_dtmFechaUltimoReintento = DateTime.Now.Date;
            // cr_Id comes from the request; 0 selects the insert branch below.
            cobroRec.cr_Id = debAuto.idDebitoAutomatico;
            cobroRec.cr_intIdPlan = debAuto.idPlan;
            cobroRec.cr_intIdSucursal = debAuto.idSucursal;
            cobroRec.cr_intReintentos = 0;
            cobroRec.cr_strIdentificacion = identifi;
            cobroRec.FK_strTokenUtilizado = debAuto.token;
            String result = "";
            // Insert path: the new card charge replaces any bank-account debit, and
            // inactiveDebitAccount runs only after the insert reports success, so a failed insert
            // removes nothing.
            if (cobroRec.cr_Id == 0)
            {
                if (cobrosRecBll.InsertCobroRecurrente(cobroRec) == true)
                {
                    inactiveDebitAccount(identifi, cdgimnasio);
                    log.Descripcion = "Activación debito automático";
                    logBll.Insert(log);
                    result = "Se guardó satisfactoriamente";
                }
                else
                {
                    throw new Exception("No se pudo guardar el cobro recurrente");
                };
            }
            else
            {
                // Update path: the id must exist in this gym and belong to the session client; a
                // foreign id gets the same "does not exist" message as a missing one. Unlike the
                // insert path, any bank-account debit is left in place.
                PEL_CobrosRecurrentes cobroExistente = ValidarCobroRecurrente(cobroRec.cr_Id, cdgimnasio);
                if (!mismoCliente(cobroExistente.cr_strIdentificacion, identifi))
                {
                    throw new Exception("El cobro enviado no existe");
                }
                if (cobrosRecBll.Update(cobroRec) == true)
                {
                    log.Descripcion = "Actualización debito automático";
                    logBll.Insert(log);
                    result = "Se actualizó satisfactoriamente";
                }
                else
                {
                    throw new Exception("No se pudo actualizar el cobro recurrente");
                };
            }
            return result;
        }

        /// <summary>
        /// Removes the client's bank-account debit in the gym through
        /// DebitAccountBll.deleteByClient; called after a card charge is inserted and before an
        /// approved bank debit is inserted.
        /// </summary>
        private static void inactiveDebitAccount(string identifi, int cdgimnasio)
        {
            DebitAccountBll debitAccountBll = new DebitAccountBll();
            AccountDebitAccountBll debitAccountBllAccount = new AccountDebitAccountBll();
            debitAccountBll.deleteByClient(identifi, cdgimnasio);
        }




        /// <summary>
        /// Creates or updates the client's bank-account debit. The account's state drives the
        /// outcome: a branch in pre-opening forces PREAPERTURA, PENDING and IN SUBSCRIPTION store
        /// the debit and return a pending-enrollment text, and APPROVED on insert also cancels any
        /// card charge and removes earlier debits before storing the new one. Returns a Spanish
        /// text or throws.
        /// </summary>
        private static string saveActiveDebitAccount(eDebitAccount debitAccount, int cdgimnasio, string identifi, string usuario)
        {
            LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
            LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();
            log.cdgimnasio = cdgimnasio;
            log.IdentificacionCliente = identifi;
            log.FechaCreacion = DateTime.Now;
            log.UsuarioCreacion = usuario;
            // Throws if branch, plan or account is missing or the account belongs to another
            // client; the account is then read again below for its state.
            validateDebitAccount(debitAccount, cdgimnasio, identifi);
            // accountDebitAccount is non-null here, because validateDebitAccount has already
            // thrown for a missing account.
            eAccountDebitAccount accountDebitAccount = new eAccountDebitAccount();
            AccountDebitAccountBll accountDebitBll = new AccountDebitAccountBll();
            accountDebitAccount = accountDebitBll.get(debitAccount.accountDebitAccountID);
            // dc is rebuilt from the request's ids plus session values; active is forced to true
            // and clientID to the session identification.
            eDebitAccount dc = new eDebitAccount();
            dc.debitAccountID = debitAccount.debitAccountID;
            dc.active = true;
            dc.accountDebitAccountID = debitAccount.accountDebitAccountID;
            dc.branchID = debitAccount.branchID;
            dc.cdgimnasio = cdgimnasio;
            dc.clientID = identifi;
            dc.planID = debitAccount.planID;
            Funciones fun = new Funciones();
            // Pre-opening overrides the account's own state, so a debit on a branch in pre-opening
            // always takes the default branch of the switches below.
            if (fun.sucursalEnPreapertura(debitAccount.branchID, cdgimnasio))
            {
                dc.state = "PREAPERTURA";
            }
            else
            {
                dc.state = accountDebitAccount.state;
            }
            DebitAccountBll dcBll = new DebitAccountBll();
            // debitAccountID 0 means a new debit; any other value updates an existing one after an
            // ownership check.
            if (dc.debitAccountID == 0)
            {
                switch (dc.state)
                {
                    // Account still waiting for bank enrollment: the debit is stored, but the card
                    // charge and any earlier debit are left as they are, and the reply says debits
                    // begin once the bank approves and the next payment date arrives.
                    case "PENDING":
                    case "IN SUBSCRIPTION":
                        {
                            dc.creationUser = identifi;
                            dcBll.Insert(dc);
                            log.Descripcion = "Activación debito automático";
                            logBll.Insert(log);
                            return "El medio de pago seleccionado como Débito Automático se encuentra pendiente de inscripción " +
                                " ante el banco. En cuanto sea aprobada la inscripción y llegada la próxima fecha de pago se comenzarán a generar "+
                                "los débitos a su cuenta";
                        }
                    // Approved account: the active card charge, if any, is cancelled with a single
                    // motive of value "-1", then inactiveDebitAccount runs, then the new debit is
                    // inserted. deleteByClient is therefore called while the new debit is not yet
                    // stored.
                    case "APPROVED":
                        {
                            PEL_CobrosRecurrentesBll cobrosRecBll = new PEL_CobrosRecurrentesBll();
                            PEL_CobrosRecurrentes cobroRec = new PEL_CobrosRecurrentes();
                            CobroRecurrenteBll cobroBLL = new CobroRecurrenteBll();
                            // The charge is found through CobroRecurrenteBll, a different Bll from
                            // the PEL_CobrosRecurrentesBll that performs the delete.
                            cobroRec = cobroBLL.GetCobroRecurrente(identifi, cdgimnasio);

                            List<eMotivosCancel> motivos = new List<eMotivosCancel>();
                            motivos.Add(new eMotivosCancel() { value = "-1",description= "Cambio a débito a tu cuenta por el cliente."});

                            if (cobroRec != null)
                            {
                                cobrosRecBll.DeleteCobroRecurrenteClienteCreditoById(cdgimnasio, "Cambio a débito a tu cuenta por el cliente: " + identifi, cobroRec.cr_Id,"",motivos);
                            }

                            inactiveDebitAccount(identifi, cdgimnasio);
                            dc.creationUser = identifi;
                            dcBll.Insert(dc);
                            log.Descripcion = "Activación debito automático";
                            logBll.Insert(log);
                            return "Se guardó satisfactoriamente";
                        }
                    // Any other state, including PREAPERTURA, is stored without touching the card
                    // charge or earlier debits.
                    default:
                        {
                            dc.creationUser = identifi;
                            dcBll.Insert(dc);
                            log.Descripcion = "Activación debito automático";
                            logBll.Insert(log);
                            return "Se guardó satisfactoriamente";
                        }
                }

            }
            else
            {
                // Update path: the id must belong to an active debit (getActive) owned by the
                // session client; the debit is updated and logged first, and only then is the
                // reply text chosen.
                eDebitAccount debitExistente = validateDebitAccount(dc.debitAccountID, cdgimnasio);
                if (!mismoCliente(debitExistente.clientID, identifi))
                {
                    throw new Exception("El debito a tu cuenta enviado no existe");
                }
                dc.modifyUser = identifi;
                dcBll.Update(dc);
                log.Descripcion = "Actualización debito automático";
                logBll.Insert(log);
                // Pending states still get the enrollment warning after an update; APPROVED and
                // every other state get the same updated text.
                switch (dc.state)
                {
                    case "PENDING":
                    case "IN SUBSCRIPTION":
                        {
                            return "El medio de pago seleccionado como Débito Automático se encuentra pendiente de inscripción " +
                               " ante el banco. En cuanto sea aprobada la inscripción y llegada la próxima fecha de pago se comenzarán a generar " +
                               "los débitos a su cuenta";
                        }
                    case "APPROVED":
                        {
                            return "Se actualizó satisfactoriamente";
                        }
                    default:
                        {
                            return "Se actualizó satisfactoriamente";
                        }
                }
            }
        }

        /// <summary>
        /// Asks PEL_TransaccionesBll whether the client has a pending bank-debit transaction in the
        /// gym; exposed through validateTransactionPending.
        /// </summary>
        private static Boolean hasTransaction(String clientID, int cdgimnasio)
        {
            var dataTransaction = new PEL_TransaccionesBll();
            return dataTransaction.withTransactionPendingDebitAccount(clientID,cdgimnasio);
        }

        /// <summary>
        /// Checks that branch and plan exist in the gym and that the token belongs to the given
        /// identification. All three lookups run before any check, and the first missing one
        /// throws; the token lookup uses the identification, not the gym.
        /// </summary>
        private static void ValidateDebAuto(eDebAuto debAuto, int cdgimnasio, string identificacion)
        {
            gim_sucursales suc = new gim_sucursales();
            var sucBll = new SucursalesBll();
            suc = sucBll.GetSucursalById(debAuto.idSucursal, cdgimnasio);

            gim_planes plan = new gim_planes();
            var planBll = new PlanesBll();
            plan = planBll.GetPlanByIdPlan(debAuto.idPlan, cdgimnasio);

            PEL_Tokens token = new PEL_Tokens();
            var tokenBll = new PEL_TokenBll();
            token = tokenBll.GetTokenByIdTokenAndIdentificacion(debAuto.token, identificacion);

            // Checks run in the order branch, plan, token, so a request missing both branch and
            // token reports the branch.
            if (suc == null)
            {
                throw new Exception("La sucursal enviada no existe");
            }
            if (plan == null)
            {
                throw new Exception("La sucursal enviada no existe");
            }
            if (token == null)
            {
                throw new Exception("El token enviado no existe");
            }

        }

        /// <summary>
        /// Same checks for a bank-account debit: branch and plan in the gym, and an account that
        /// exists and belongs to the client. The account is fetched by id alone, so ownership rests
        /// on mismoCliente.
        /// </summary>
        private static void validateDebitAccount(eDebitAccount debitAccount, int cdgimnasio, string identificacion)
        {
            gim_sucursales suc = new gim_sucursales();
            var sucBll = new SucursalesBll();
            suc = sucBll.GetSucursalById(debitAccount.branchID, cdgimnasio);

            gim_planes plan = new gim_planes();
            var planBll = new PlanesBll();
            plan = planBll.GetPlanByIdPlan(debitAccount.planID, cdgimnasio);

            eAccountDebitAccount accountDebitAccount = new eAccountDebitAccount();
            AccountDebitAccountBll accountDebitBll = new AccountDebitAccountBll();
            accountDebitAccount = accountDebitBll.get(debitAccount.accountDebitAccountID);

            if (suc == null)
            {
                throw new Exception("La sucursal enviada no existe");
            }
            if (plan == null)
            {
                throw new Exception("La sucursal enviada no existe");
            }
            if (accountDebitAccount == null || !mismoCliente(accountDebitAccount.clientID, identificacion))
            {
                throw new Exception("La cuenta enviada no existe");
            }

        }

        /// <summary>
        /// Returns the gym's cancellation reasons exactly as the Bll gives them.
        /// </summary>
        private static List<gim_motivoscancel> getMotivosCancelacion(int cdgimnasio)
        {
            var motivosBll = new MotivosCancelacionBll();
            List<gim_motivoscancel> motivos = motivosBll.listadoMotivos(cdgimnasio);

            return motivos;
        }

        /// <summary>
        /// Cancels the client's card charge. Checks run in order: gym exists, gym allows
        /// self-cancellation, charge exists and is the client's, plan, branch and token resolve;
        /// then ValidarRecurrencia decides between cancelling now and queuing the cancellation, the
        /// latter reported as an exception. On success a log row is written and the client is
        /// emailed; returns true or throws.
        /// </summary>
        private static bool cancelarDebitoAutomatico(String identificacion, int idDebitoAutomatico, int cdgimnasio, List<eMotivosCancel> motivos, String comentarios, string usuario)
        {

            gim_gimnasio gimnasio = new gim_gimnasio();
            var gimBll = new GimnasioBll();
            gimnasio = gimBll.GetGymById(cdgimnasio);
            if (gimnasio != null)
            {
                // gim_MostrarBtnCancelarDebitoAtomatico is compared with == true, so null blocks
                // cancellation just like false.
                if (gimnasio.gim_MostrarBtnCancelarDebitoAtomatico == true)
                {
                    PEL_CobrosRecurrentes cobroRec = new PEL_CobrosRecurrentes();
                    gim_planes plan = new gim_planes();
                    PEL_Tokens token = new PEL_Tokens();
                    gim_sucursales suc = new gim_sucursales();

                    // A charge id belonging to another client fails here with the same message as
                    // a missing one.
                    cobroRec = ValidarCobroRecurrente(idDebitoAutomatico, cdgimnasio);
                    if (!mismoCliente(cobroRec.cr_strIdentificacion, identificacion))
                    {
                        throw new Exception("El cobro enviado no existe");
                    }
                    // plan, suc and token are loaded here because the plan description, branch
                    // name and card's last four digits go into the email body.
                    plan = ValidarPlan(cobroRec.cr_intIdPlan, cdgimnasio);
                    suc = ValidarSucursal(cobroRec.cr_intIdSucursal, cdgimnasio);
                    // The token is resolved by id and gym; a charge whose token no longer resolves
                    // cannot be cancelled through this method.
                    token = ValidarToken(cobroRec.FK_strTokenUtilizado, cdgimnasio);

                    // Type 1 marks a card-charge cancellation in gim_cancela_recurrencia;
                    // cancelDebitAccount passes 2 for bank debits. When ValidarRecurrencia returns
                    // false it has already stored the deferred request, and the exception below
                    // only informs the client.
                    if (ValidarRecurrencia(cdgimnasio, identificacion, 1))
                    {
                        // BorrarDebitoAutomatico throws on failure rather than returning false.
                        if (BorrarDebitoAutomatico(identificacion, cobroRec.cr_intIdPlan, cobroRec.cr_intIdSucursal, cdgimnasio, cobroRec.cr_Id, motivos, comentarios))
                        {
                            LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
                            LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();
                            log.cdgimnasio = cdgimnasio;
                            log.IdentificacionCliente = identificacion;
                            log.FechaCreacion = DateTime.Now;
                            log.UsuarioCreacion = usuario;
                            log.Descripcion = "Cancelación debito automático";
                            logBll.Insert(log);


                            gim_clientes cliente = new gim_clientes();
                            ClientesBll clienteBll = new ClientesBll();
                            // The client is read by identification and gym; the email goes to
                            // cli_mail, and its subject joins the gym name, identification, mail
                            // and names.
                            cliente = clienteBll.GetClienteByIdentificacionYGym(identificacion, cdgimnasio);
                            EnvioMail envioMail = new EnvioMail();
                            envioMail.Enviar_Correo_Desde_Gimnasio(cdgimnasio, cliente.cli_mail, gimnasio.gim_nombre_gimnasio + " - Cancelacion de plan del cliente: " + identificacion + " " + cliente.cli_mail + " " + cliente.cli_nombres, envioMail.Cuerpo_Correo_CancelacionRecurrencia(cliente.cli_nombres, cliente.cli_mail, cdgimnasio, plan.pla_descripc, token.tk_UltimosCuatro, suc.suc_strNombre));
                            return true;
                        }
                        else
                        {
                            throw new Exception("Ocurrió un error al cancelar el débito automático. Por favor intente de nuevo.");
                        }
                    }
                    else
                    {
                        throw new Exception("La empresa no permite la cancelación o renovación en esta fecha, la cancelación se realizara depues de su proximo pago, Comuniquese con Recepción");
                    }
                }
                else
                {
                    throw new Exception("El gimnasio no permite la cancelación por este medio");
                }
            }
            else
            {
                throw new Exception("El gimnasio no existe");
            }
        }


        /// <summary>
        /// Cancels the client's bank-account debit through the same gates as
        /// cancelarDebitoAutomatico, with one motiveID that must exist in the gym instead of a
        /// motive list, and ValidarRecurrencia called with type 2. Returns true or throws.
        /// </summary>
        private static bool cancelDebitAccount(string clientID, int debitAccountID, int cdgimnasio, int motiveID, string comentarios, string user)
        {
            gim_gimnasio gimnasio = new gim_gimnasio();
            var gimBll = new GimnasioBll();
            gimnasio = gimBll.GetGymById(cdgimnasio);
            if (gimnasio != null)
            {
                if (gimnasio.gim_MostrarBtnCancelarDebitoAtomatico == true)
                {
                    eDebitAccount debitAccount = new eDebitAccount();
                    gim_planes plan = new gim_planes();
                    gim_sucursales suc = new gim_sucursales();
                    // validateDebitAccount(int) only finds active debits, so a debit already
                    // cancelled reports that it does not exist.
                    debitAccount = validateDebitAccount(debitAccountID, cdgimnasio);
                    if (!mismoCliente(debitAccount.clientID, clientID))
                    {
                        throw new Exception("El debito a tu cuenta enviado no existe");
                    }

                    eAccountDebitAccount accountDebitAccount = new eAccountDebitAccount();
                    AccountDebitAccountBll accountDebitBll = new AccountDebitAccountBll();
                    // The linked account supplies the digits shown in the email.
                    accountDebitAccount = accountDebitBll.get(debitAccount.accountDebitAccountID);

                    if (accountDebitAccount == null)
                    {
                        throw new Exception("No existe la cuenta asociada al debito a tu cuenta");

                    }

                    plan = ValidarPlan(debitAccount.planID, cdgimnasio);
                    suc = ValidarSucursal(debitAccount.branchID, cdgimnasio);
                    // ValidarMotivo only checks existence; the motive id itself is passed on to
                    // deleteDebitAccount.
                    ValidarMotivo(motiveID, cdgimnasio);

                    if (ValidarRecurrencia(cdgimnasio, clientID, 2))
                    {
                        if (deleteDebitAccount(clientID, debitAccount.planID, debitAccount.branchID, cdgimnasio, debitAccount.debitAccountID, motiveID, comentarios))
                        {
                            LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
                            LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();
                            log.cdgimnasio = cdgimnasio;
                            log.IdentificacionCliente = clientID;
                            log.FechaCreacion = DateTime.Now;
                            log.UsuarioCreacion = user;
                            log.Descripcion = "Cancelación débito a tu cuenta";
                            logBll.Insert(log);


                            gim_clientes cliente = new gim_clientes();
                            ClientesBll clienteBll = new ClientesBll();
                            cliente = clienteBll.GetClienteByIdentificacionYGym(clientID, cdgimnasio);
                            EnvioMail envioMail = new EnvioMail();
                            // The email shows accountNumber.Substring(Length - 5, 4), the four
                            // characters ending one before the last. For "1234567890" (length 10)
                            // that is Substring(5, 4) = "6789"; an account number shorter than
                            // five characters throws ArgumentOutOfRangeException.
                            envioMail.Enviar_Correo_Desde_Gimnasio(cdgimnasio, cliente.cli_mail, gimnasio.gim_nombre_gimnasio + " - Cancelacion de plan del cliente: " + clientID + " " + cliente.cli_mail + " " + cliente.cli_nombres, envioMail.Cuerpo_Correo_CancelacionRecurrencia(cliente.cli_nombres, cliente.cli_mail, cdgimnasio, plan.pla_descripc, accountDebitAccount.accountNumber.Substring(accountDebitAccount.accountNumber.Length - 5, 4), suc.suc_strNombre));
                            return true;
                        }
                        else
                        {
                            throw new Exception("Ocurrió un error al cancelar el débito a tu cuenta. Por favor intente de nuevo.");
                        }
                    }
                    else
                    {
                        throw new Exception("La empresa no permite la cancelación o renovación en esta fecha, la cancelación se realizara depues de su proximo pago, Comuniquese con Recepción");
                    }
                }
                else
                {
                    throw new Exception("El gimnasio no permite la cancelación por este medio");
                }
            }
            else
            {
                throw new Exception("El gimnasio no existe");
            }
        }

        /// <summary>
        /// Loads a recurring charge by id within the gym or throws; callers still run the ownership
        /// check on the result.
        /// </summary>
        private static PEL_CobrosRecurrentes ValidarCobroRecurrente(int idCobro, int cdgimnasio)
        {
            PEL_CobrosRecurrentes cobroRecurrente = new PEL_CobrosRecurrentes();
            var cobrosBll = new PEL_CobrosRecurrentesBll();
            cobroRecurrente = cobrosBll.GetCobroByid(idCobro, cdgimnasio);
            if (cobroRecurrente != null)
            {
                return cobroRecurrente;
            }
            else
            {
                throw new Exception("El cobro enviado no existe");
            }
        }

        /// <summary>
        /// Loads an active debit through getActive or throws; the lookup is by id alone, and
        /// callers follow it with mismoCliente against the session client.
        /// </summary>
        private static eDebitAccount validateDebitAccount(int debitAccountID, int cdgimnasio)
        {
            var debitAccountBll = new DebitAccountBll();
            eDebitAccount debitAccount = new eDebitAccount();
            debitAccount = debitAccountBll.getActive(debitAccountID);
            if (debitAccount != null)
            {
                return debitAccount;
            }
            else
            {
                throw new Exception("El debito a tu cuenta enviado no existe");
            }
        }

        /// <summary>
        /// Plan by id within the gym, or throws; used both as a check and to fetch the plan
        /// description for the emails.
        /// </summary>
        private static gim_planes ValidarPlan(int idPlan, int cdgimnasio)
        {
            gim_planes plan = new gim_planes();
            var planBll = new PlanesBll();
            plan = planBll.GetPlanByIdPlan(idPlan, cdgimnasio);
            if (plan != null)
            {
                return plan;
            }
            else
            {
                throw new Exception("El plan enviado no existe");
            }
        }
        /// <summary>
        /// Branch by id within the gym, or throws.
        /// </summary>
        private static gim_sucursales ValidarSucursal(int idSuc, int cdgimnasio)
        {
            gim_sucursales suc = new gim_sucursales();
            var sucBll = new SucursalesBll();
            suc = sucBll.GetSucursalById(idSuc, cdgimnasio);
            if (suc != null)
            {
                return suc;
            }
            else
            {
                throw new Exception("La sucursal enviada no existe");
            }
        }
        /// <summary>
        /// Token by token id and gym, or throws; ownership is not checked here.
        /// </summary>
        private static PEL_Tokens ValidarToken(String tokenId, int cdgimnasio)
        {
            PEL_Tokens token = new PEL_Tokens();
            var tokenBll = new PEL_TokenBll();
            token = tokenBll.GetTokenByIdTokenAnGym(tokenId, cdgimnasio);
            if (token != null)
            {
                return token;
            }
            else
            {
                throw new Exception("El token enviado no existe");
            }
        }

        /// <summary>
        /// Deletes the recurring charge with the fixed reason text "CANCELACION DÉBITO AUTOMÁTICO"
        /// plus the client's motives and comments; returns true or throws, never false.
        /// </summary>
        private static bool BorrarDebitoAutomatico(string identificacion, int idPlan, int idSuc, int cdgimnasio, int cobroId, List<eMotivosCancel> motivos, String comentarios)
        {
            var deleteCobroRecurrente = new PEL_CobrosRecurrentesBll();
            if (deleteCobroRecurrente.DeleteCobroRecurrente(identificacion, idPlan, idSuc, cdgimnasio, "CANCELACION DÉBITO AUTOMÁTICO", cobroId, motivos, comentarios))
            {
                return true;
            }
            else
            {
                throw new Exception("Ocurrió un error al cancelar el débito automático. Por favor intente de nuevo.");
            }
        }
        /// <summary>
        /// Bank-debit counterpart of BorrarDebitoAutomatico, taking one motive id; returns true or
        /// throws.
        /// </summary>
        private static bool deleteDebitAccount(string identificacion, int idPlan, int idSuc, int cdgimnasio, int debitID, int motivoId, String comentarios)
        {
            var deleteDebitAccount = new DebitAccountBll();
            if (deleteDebitAccount.deleteByID(identificacion, idPlan, idSuc, cdgimnasio, "CANCELACIÓN DÉBITO A TU CUENTA", debitID, motivoId, comentarios))
            {
                return true;
            }
            else
            {
                throw new Exception("Ocurrió un error al cancelar el débito atu cuenta. Por favor intente de nuevo.");
            }
        }

        /// <summary>
        /// Only checks that the motive exists for the gym; returns nothing on success.
        /// </summary>
        private static void ValidarMotivo(int idMotivo, int cdgimnasio)
        {
            gim_motivoscancel motivo = new gim_motivoscancel();
            var motivoBll = new MotivosCancelacionBll();
            motivo = motivoBll.getMotivoCancel(idMotivo, cdgimnasio);
            if (motivo != null)
            {
                return;
            }
            else
            {
                throw new Exception("El motivo enviado no existe");
            }
        }


        /// <summary>
        /// Decides whether a cancellation may happen now. Returns true when the gym's
        /// immediate-cancellation flag is null or true, or when today's day of month is at most
        /// gim_diascancelarecurrencia (null counting as 0). Otherwise it inserts a
        /// gim_cancela_recurrencia row for the client with the given type and returns false,
        /// throwing if that insert returns null.
        /// </summary>
        private static bool ValidarRecurrencia(int cdgimnasio, String identificacion, int type)
        {
            gim_gimnasio gym = new gim_gimnasio();
            GimnasioBll gimBll = new GimnasioBll();
            gym = gimBll.GetGymById(cdgimnasio);
            // A null flag means immediate cancellation; a non-null value is converted through its
            // text, which Convert.ToBoolean accepts only as True or False in any letter case.
            var cancelaImplicito = gym.gim_bitcancelarecurrenciainmediata == null ? true : Convert.ToBoolean(gym.gim_bitcancelarecurrenciainmediata.ToString());
            var cancelaImplicitoDias = gym.gim_diascancelarecurrencia == null ? 0 : Convert.ToInt32(gym.gim_diascancelarecurrencia);
            // Example with the flag false and 10 days: on day 7 the test 10 >= 7 passes and
            // cancellation goes ahead; on day 15 it fails, the row is stored and false comes back.
            if (cancelaImplicito || cancelaImplicitoDias >= DateTime.Now.Date.Day)
            {
                return true;
            }
            else
            {
                CancelaRecurrenciaBll cancelaRecBll = new CancelaRecurrenciaBll();
                gim_cancela_recurrencia cancelaRec = new gim_cancela_recurrencia();
                cancelaRec.cdgimnasio = cdgimnasio;
                cancelaRec.gim_identificacion_cliente = identificacion;
                cancelaRec.Type = type;
                // A non-null insert result means the deferred request was stored; callers then
                // throw a message saying the cancellation happens after the next payment.
                if (cancelaRecBll.Insert(cancelaRec) != null)
                    return false;
                else
                throw new Exception("Ocurrió un error al registrar la cancelacion de débito automático. Por favor intente nuevamente");
            }
        }



        /// <summary>
        /// Lists identification types for the gym; only a null list throws, while an empty list is
        /// returned as it is.
        /// </summary>
        private static List<eMaestro> getTipoIdentificacion(int cdgimnasio)
        {
            List<eMaestro> lstTiposIdentificacion = new List<eMaestro>();
            TipoIdentificacionBll tipoIdentificacionBll = new TipoIdentificacionBll();

            lstTiposIdentificacion = tipoIdentificacionBll.ListaTipoIdentificacionRest(cdgimnasio);

            if (lstTiposIdentificacion != null)
            {
                return lstTiposIdentificacion;
            }
            else
            {
                throw new Exception("No existen tipos de identificación");
            }
        }

        /// <summary>
        /// Maps the stored client record to the eCliente shown in the form; the client must exist,
        /// since its fields are read without a null check.
        /// </summary>
        private static eCliente getDataClient(int cdgimnasio, string idcliente)
        {

            gim_clientes clienteBll = new gim_clientes();
            ClientesBll clibll = new ClientesBll();
            clienteBll = clibll.GetClienteByIdentificacionYGym(idcliente, cdgimnasio);

            eCliente cliente = new eCliente();
            // Surnames are joined by a space with nulls turned into empty text, so a client with
            // only a first surname P gets "P " with a trailing space.
            cliente.cli_apellidos = (clienteBll.cli_primer_apellido == null ? "" : clienteBll.cli_primer_apellido) + " " + (clienteBll.cli_segundo_apellido == null ? "" : clienteBll.cli_segundo_apellido);
            cliente.cli_celular = clienteBll.cli_celular;
            cliente.cli_direccio = clienteBll.cli_direccio;
            // A missing birth date is shown as today's date in dd/MM/yyyy rather than left empty.
            cliente.cli_fecha_nacimien = clienteBll.cli_fecha_nacimien == null ? DateTime.Now.ToString("dd/MM/yyyy") : clienteBll.cli_fecha_nacimien.Value.ToString("dd/MM/yyyy");
            cliente.cli_identifi = clienteBll.cli_identifi;
            cliente.cli_mail = clienteBll.cli_mail;
            cliente.cli_nombres = clienteBll.cli_nombres;
            // Null sex and identification type both become 0.
            cliente.cli_sexo = Convert.ToInt32(clienteBll.cli_sexo == null ? 0 : clienteBll.cli_sexo);
            cliente.cli_telefono = clienteBll.cli_telefono;
            cliente.cli_tipo_identifi = Convert.ToInt32(clienteBll.cli_tipo_identifi == null ? 0 : clienteBll.cli_tipo_identifi);
            return cliente;
        }

        /// <summary>
        /// Removes a stored card. The token must exist in the gym and must not be referenced by a
        /// recurring charge (TokenEnUso); only then is destokenizar called, and a successful call
        /// writes a log naming the card's last four digits. The DeleteCreditCard endpoint checks
        /// ownership before calling this.
        /// </summary>
        private static Boolean deleteCreditCard(string idCard, int cdgimnasio, int idSucursal, string usuario)
        {
            PEL_TokenBll tokenB = new PEL_TokenBll();
            PEL_Tokens token = new PEL_Tokens();

            token = tokenB.GetTokenByIdTokenAnGym(idCard, cdgimnasio);

            if (token == null)
            {
                throw new Exception("La tarjeta enviada no existe");
            }
            // Identification and last four are copied into locals before destokenizar runs; the
            // log entry uses these values.
            string identificacion = token.tk_Identificacion;
            string ultCuatro = token.tk_UltimosCuatro;

            PEL_CobrosRecurrentesBll cobBll = new PEL_CobrosRecurrentesBll();

            // A card referenced by any recurring charge cannot be removed here.
            if (cobBll.TokenEnUso(token.tk_TokenId))
            {
                throw new Exception("La tarjeta se encuentra en uso");
            }


            Token destokenizardor = new Token();
            // The first argument is 0 and the branch comes from the session; a false result throws
            // a message suggesting the card may still be enrolled.
            if (destokenizardor.destokenizar(0, cdgimnasio, idSucursal, token.tk_TokenId))
            {
                LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
                LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();
                log.cdgimnasio = cdgimnasio;
                log.IdentificacionCliente = identificacion;
                log.FechaCreacion = DateTime.Now;
                log.UsuarioCreacion = usuario;
                log.Descripcion = "Eliminar Tarjeta ****" + ultCuatro;
                logBll.Insert(log);
                return true;
            }

            else
            {
                throw new Exception("Ocurrio un error al eliminar su información de pago ya que es posible que esta tarjeta ya se encuentre inscrita. Por favor intente nuevamente");
            }
        }

        /// <summary>
        /// Soft-deletes a registered bank account: after the existence, ownership and accountInUse
        /// checks, the record is updated with active false and the client as user.
        /// ActiveAccountDebitAccount sets active back to true.
        /// </summary>
        private static Boolean deleteAccountDebitAccount(int accountID, string clientID)
        {
            var accountServices = new AccountDebitAccountBll();
            eAccountDebitAccount account = new eAccountDebitAccount();
            account = accountServices.get(accountID);
            if(account == null || !mismoCliente(account.clientID, clientID))
            {
                throw new Exception("La cuenta no existe");
            }
            if (accountServices.accountInUse(accountID))
            {
                throw new Exception("La cuenta se encuentra en uso");
            }
            account.active = false;
            account.user = clientID;
            accountServices.Update(account);

            return true;
        }

        /// <summary>
        /// Starts card tokenization for gateways with a hosted page. It maps the client's
        /// identification type, builds a zero-value DatosPago with a new reference, asks the gym's
        /// gateway for a session, stores a PENDIENTE transaction under that reference and returns
        /// the gateway URL to redirect to, the return URL and the reference.
        /// </summary>
        private static RespuestaRegistro getSessionSubscription(int cdgimnasio, string identidicacion, int sucId)
        {

            // typeID stays 0 when the client is missing or has no identification type.
            int typeID = 0;

            gim_clientes clienteByIdBase = new gim_clientes();
            ClientesBll clibll = new ClientesBll();
            clienteByIdBase = clibll.GetClienteByIdentificacionYGym(identidicacion, cdgimnasio);

            if (clienteByIdBase != null)
            {
                typeID = Convert.ToInt32(clienteByIdBase.cli_tipo_identifi == null ? 0 : clienteByIdBase.cli_tipo_identifi);
            }

            EquivalenciasBLL tipoIdentificacionbll = new EquivalenciasBLL();
            // Maps the internal identification type to the gateway's code through the equivalences
            // lookup; without a mapping typeIdentifi is the empty string.
            gim_Equivalencias tipoIdentificacion1 = tipoIdentificacionbll.GetEquivalencia("gim_tipo_identificacion", typeID, cdgimnasio, 3, 0);

            string tipoIdentificacion = "";

            if (tipoIdentificacion1 != null)
            {
                tipoIdentificacion= tipoIdentificacion1.equi_strEquivalencia;
            }

            RespuestaRegistro RespRegis = new RespuestaRegistro();
            IPaymentGateway paymentGateway;
            PaymentGateway gatewayC = new PaymentGateway();
            PaymentGatewayBll gatewayCBll = new PaymentGatewayBll(cdgimnasio);
            gatewayC = gatewayCBll.getPaymenGatewayByGym(cdgimnasio);
            // Codes "01" and "03" both use PlaceToPay and "02" uses PAYU; "05", "06" and "07"
            // throw gateway-specific messages, and any other code throws too. Wompi ("06") and
            // Openpay ("07") have their own flows further down.
            switch (gatewayC.Code)
            {
                case "01":
                    paymentGateway = new PlaceToPay();
                    break;
                case "02":
                    paymentGateway = new AppCode.PaymentGateway_.PAYU.PAYU();
                    break;
                case "03":
                    paymentGateway = new PlaceToPay();
                    break;
                case "05":
                    throw new Exception("Mercado Pago no puede tokenizar tarjeta para pagos recurrentes");
                case "06":
                    throw new Exception("WOMPI no puede tokenizar tarjeta para pagos recurrentes");
                case "07":
                    throw new Exception("Openpay no puede tokenizar tarjeta para pagos recurrentes");
                default:
                    throw new Exception("El código de la pasarela no es valido");
            }

            DatosPago retornoPasarela4 = new DatosPago();

            // automaticDebit is 2 in all three session builders of this page.
            retornoPasarela4.automaticDebit = 2;
            // Reference = yyMMddHHmmss stamp + gym + identification; for gym 12 and identification
            // 900 it is the 12-digit stamp followed by "12900". Two requests by the same client
            // within one second produce the same reference.
            retornoPasarela4.reference = DateTime.Now.ToString("yyMMddHHmmss") + cdgimnasio + identidicacion;
            retornoPasarela4.idBranch = sucId;
            retornoPasarela4.ipAdress = "192.168.1.254";
            retornoPasarela4.userAgent = "Chrome/59.0.3071.86";
            retornoPasarela4.cdgimnasio = cdgimnasio;
            retornoPasarela4.idClient = identidicacion;
            retornoPasarela4.typeIdentifi = tipoIdentificacion;
            // The client record is dereferenced here without a check; the null test above only
            // guards typeID.
            retornoPasarela4.email = clienteByIdBase.cli_mail;
            // Null surnames concatenate as empty text, leaving a trailing space when the second
            // one is missing.
            retornoPasarela4.surname = clienteByIdBase.cli_primer_apellido + " " + clienteByIdBase.cli_segundo_apellido;
            retornoPasarela4.nameClient = clienteByIdBase.cli_nombres;
            // All amounts are 0: this transaction records the tokenization, not a payment.
            retornoPasarela4.value_CI = 0;
            retornoPasarela4.value_SI = 0;
            retornoPasarela4.valueAdi_CI = 0;
            retornoPasarela4.valueAdi_SI = 0;
            retornoPasarela4.initDate = DateTime.Now;
            retornoPasarela4.namePLan = "";
            retornoPasarela4.nameBranch = "";
            
            
            // Return URL: scheme, host and port of the current request, then the application path,
            // then AnswerTokenize.aspx with the gym and the reference in the query.
            string responseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
                + HttpContext.Current.Request.ApplicationPath.ToString()
                + "/Cliente/AnswerTokenize.aspx?id=" + retornoPasarela4.cdgimnasio + "&ref=" + retornoPasarela4.reference;

            // The gateway creates the hosted session; its processUrl and requestID_String are used
            // below.
            var dataSession = paymentGateway.getSessionSubscription(retornoPasarela4, responseUrl);

            //INSERTAR TRANSACCION 
            if (saveTransactionPendingSubscription(dataSession, retornoPasarela4))
            {
                //ok
            }
            else
            {
                throw new Exception("Ocurrió un error al generar la transacción");
            }


            // The reference returned here is what processTransaction later needs to finish the
            // tokenization.
            RespRegis.Type = 1;
            RespRegis.PageRedirect = dataSession.processUrl.ToString();
            RespRegis.PageAnswerPay = responseUrl;
            RespRegis.Reference = retornoPasarela4.reference;
            return RespRegis;
        }

        /// <summary>
        /// Stores the PENDIENTE, unused subscription transaction and its detail under dp.reference.
        /// Identifier, key, merchant and account ids come from the DataCommerce record for the gym,
        /// branch and payment method 2, which must exist. Returns true or throws; a failed
        /// payment-log insert only goes to the error log.
        /// </summary>
        private static Boolean saveTransactionPendingSubscription(eSessionPay sessionPay, DatosPago dp)
        {
            Funciones fun = new Funciones();
            dLogs log = new dLogs();
            DataCommerceBll bllDC = new DataCommerceBll();
            eDataCommerce dc = new eDataCommerce();

            dc = bllDC.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, 2);//Metodo 2 -SUBSCRIPTION

            PEL_Transaccion tran = new PEL_Transaccion();
            tran.cdgimnasio = dp.cdgimnasio;
            tran.tran_bitUsada = false;
            tran.tran_dtmFecha = DateTime.Now;
            tran.tran_intTransactionId = 1;
            // The gateway's request id is kept when present; otherwise "1" is stored.
            tran.strTransactionId = sessionPay.requestID_String == null ? "1" : sessionPay.requestID_String;
            tran.tran_modificado = 1;
            tran.tran_strEstado = "PENDIENTE";
            tran.tran_strReferencia = dp.reference;
            tran.tran_strTipoPago = "SUBSCRIPCIÓN";
            tran.tran_Identificador = dc.identifier;
            tran.tran_LlaveTransaccional = dc.transactionalKey;
            tran.tran_LlaveMD5 = "";
            tran.MerchantID = dc.merchantID;
            tran.AccountID = dc.accountID;
            // PaymentMethodID matches the method id used for the DataCommerce lookup above.
            tran.PaymentMethodID = 2;
            tran.tran_strAutorizacion_CUS = "";
            tran.tran_strCodigoFranquicia = "";
            tran.tran_strMedioPago = "";
            tran.tran_strNombreBanco = "";
            tran.tran_strReasonCode = "";
            tran.tran_strReasonText = "";
            tran.tran_strTipoMoneda = "";
            tran.tran_strTokenUtilizado = "";
            tran.tran_PaymentGatewayId = fun.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;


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
            Funciones funcs = new Funciones();
            // Identifications that Funciones.IsNumeric accepts are stored trimmed as given. Others
            // are looked up with GetClienteByIdentifiString and replaced by the client's
            // cli_identifi when found, falling back to the raw text. ContinuarRecurrenciaOpenpay
            // relies on this rule when matching a session identification against the stored one.
            if (funcs.IsNumeric(dp.idClient.Trim()))
            {
                det.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes clienteByIdBase = new gim_clientes();
                ClientesBll clibll = new ClientesBll();
                clienteByIdBase = clibll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (clienteByIdBase != null)
                {
                    det.det_strIdentificacion = clienteByIdBase.cli_identifi.ToString().Trim();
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



            var transact2 = new PEL_TransaccionesBll();

            // Header and detail are inserted together; a false result throws, and the message
            // quotes tran_intTransactionId, which was set to 1 above.
            if (transact2.InsertTransaction(tran, det))
            {
                LogPagosBll logBll = new LogPagosBll();
                int responseLog = logBll.InsertLogPago(tran.tran_strReferencia, tran.cdgimnasio);
                // InsertLogPago must return 1; anything else is written to the error log but does
                // not fail the call.
                if (responseLog != 1)
                {
                    log.EscribirError("No se guardo el log de pago para la transaccion" + tran.tran_strReferencia.ToString());
                }
                return true;
            }
            else
            {
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuniquese con su gimnasio. IdTransaction: " + tran.tran_intTransactionId);
            }




        }

        /// <summary>
        /// Pattern shared by the endpoints: cast the "Cliente" session entry, throw "SessionFailed"
        /// (or "DeadSession" in SimboloMoneda, getContratoTerminosWompi and TokenizarWompi) when it
        /// is missing, then pass the session's gym and identification to the private worker.
        /// </summary>
        [WebMethod
 ]
        public static eDatosPago GetDatosPago()
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }
            // The session's NombreUsuario is only the fallback name; getDatosPago prefers the
            // stored client's names.
            return getDatosPago(SessionObj.IdentificacionUsuario, SessionObj.cdgimnasio,SessionObj.NombreUsuario);
        }

        [WebMethod
        ]
        public static List<eToken> GetAllTokenByIdentificacion()
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }
            // Same list as GetDatosPago's mediosPago, without the other lookups.
            return getTokenByIdentificacion(SessionObj.cdgimnasio, SessionObj.IdentificacionUsuario);
        }

        [WebMethod
        ]
        public static string SaveActiveDebAuto(eDebAuto debAuto)
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }
            // The session supplies gym and identification, and NombreUsuario is recorded as the
            // log's creating user; only the charge fields come from the request.
            return saveActiveDebAuto(debAuto, SessionObj.cdgimnasio, SessionObj.IdentificacionUsuario, SessionObj.NombreUsuario);
        }

        [WebMethod
        ]
        public static List<gim_motivoscancel> GetMotivosCancelacion()
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }
            // Cancellation reasons for the session's gym.
            return getMotivosCancelacion(SessionObj.cdgimnasio);
        }
        [WebMethod
       ]
        public static bool CancelarDebitoAutomatico(int debAutoId, string comentario, List<eMotivosCancel> motivos)
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }
            // motivos and comentario are passed through to the delete call; the charge id is
            // checked for ownership inside the worker.
            return cancelarDebitoAutomatico(SessionObj.IdentificacionUsuario, debAutoId, SessionObj.cdgimnasio, motivos, comentario, SessionObj.NombreUsuario);
        }
        /// <summary>
        /// Public overload of the private cancelDebitAccount; debAutoId is the bank-debit id, and
        /// the six-argument call resolves to the private version.
        /// </summary>
        [WebMethod
       ]
        public static bool cancelDebitAccount(int debAutoId, string comentario, int motivoId)
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }
            return cancelDebitAccount(SessionObj.IdentificacionUsuario, debAutoId, SessionObj.cdgimnasio, motivoId, comentario, SessionObj.NombreUsuario);
        }
        [WebMethod
       ]
        public static List<eMaestro> GetTipoIdentificacion()
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }
            // Identification types for the session's gym.
            return getTipoIdentificacion(SessionObj.cdgimnasio);
        }
        [WebMethod]
        public static eCliente GetDataClient()
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }
            // Client data for the session's identification and gym.
            return getDataClient(SessionObj.cdgimnasio, SessionObj.IdentificacionUsuario);
        }

        /// <summary>
        /// Entry for hosted-page tokenization (PlaceToPay or PAYU); the branch comes from the
        /// session's IdSucursal.
        /// </summary>
        [WebMethod]
        public static RespuestaRegistro getSessionSubscription()
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }

            return getSessionSubscription(SessionObj.cdgimnasio, SessionObj.IdentificacionUsuario, SessionObj.IdSucursal);
        }
        /// <summary>
        /// Finishes a hosted-page tokenization by reference; the ownership check runs before any
        /// gateway call.
        /// </summary>
        [WebMethod]
        public static eRespPago processTransaction(String reference)
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }
            PEL_TransaccionDetalle propia = new PEL_TransaccionesBll().GetTransactionDetalleByReferencia(reference, SessionObj.cdgimnasio);
            // The detail must exist in the session's gym and its det_strIdentificacion must equal
            // the session identification exactly, without the trimming mismoCliente does.
            if (propia == null || propia.det_strIdentificacion != SessionObj.IdentificacionUsuario)
            {
                throw new Exception("La transacción no es del cliente de la sesión");
            }
            // After the check, the worker uses only the reference and the session's gym.
            return processTransaction(reference, SessionObj.cdgimnasio);
        }




        /// <summary>
        /// Queries the gateway for the subscription result, writes it onto the stored transaction
        /// with updateTransaction, then builds the reply with processPayBySubscription, passing
        /// today's date as yyyy-MM-dd. Only codes "01", "02" and "03" are accepted here.
        /// </summary>
        private static eRespPago processTransaction(string reference, int cdgimnasio)
        {

            IPaymentGateway paymentGateway;


            PaymentGateway gateway = new PaymentGateway();
            PaymentGatewayBll gatewayBll = new PaymentGatewayBll();
            gateway = gatewayBll.getPaymenGatewayByGym(cdgimnasio);

            switch (gateway.Code)
            {
                case "01":
                    paymentGateway = new PlaceToPay();
                    break;
                case "02":
                    paymentGateway = new AppCode.PaymentGateway_.PAYU.PAYU();
                    break;
                case "03":
                    paymentGateway = new PlaceToPay();
                    break;
                default:
                    throw new Exception("El código de la pasarela no es valido");
            }

            // The third argument is true for a subscription query; a null result or a null status
            // throws before anything is written.
            var dataTI = paymentGateway.getTransactionSubscription(reference, cdgimnasio, true);//subscripcion

            if (dataTI != null)
            {
                if (dataTI.status != null)
                {
                   
                    // updateTransaction also finds transactions already marked as used, so calling
                    // this again with the same reference updates the record again instead of
                    // failing.
                    if (updateTransaction(dataTI, cdgimnasio, reference, true, ""))//subscripcion
                    {
                        return processPayBySubscription(dataTI, reference, cdgimnasio, DateTime.Now.Date.ToString("yyyy-MM-dd"));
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
        /// Turns the gateway result into an eRespPago. The unused transaction for the reference is
        /// marked used; if none is unused, the used one is loaded and UsesTransaction is set, so a
        /// repeated call does not store the token twice. The token is saved only when the request
        /// status is APPROVED and the subscription status is OK.
        /// </summary>
        private static eRespPago processPayBySubscription(TransactionInformationPlaceToPay tI, String referenceSubscription, int cdgimnasio, string dateInit)
        {
            PEL_TransaccionDetalle tranDet = new PEL_TransaccionDetalle();
            PEL_Transaccion Tran = new PEL_Transaccion();
            PEL_TransaccionesBll bllTran = new PEL_TransaccionesBll();

            tranDet = bllTran.GetTransactionDetalleByReferencia(referenceSubscription, cdgimnasio);
            Tran = bllTran.GetTransactionByReferencia(referenceSubscription, cdgimnasio);
            bool UsesTransaction = false;
            // First call for a reference: mark the transaction used and save it, throwing if the
            // save fails.
            if (Tran != null)
            {
                //actualizar transaccion
                Tran.tran_bitUsada = true;
                bllTran = new PEL_TransaccionesBll();
                if (bllTran.UpdateTransaccion(Tran))
                {
                    //ok                
                }
                else
                {
                    throw new Exception("No se pudo actualizar subscripción");
                }
            }
            else//Si llega a hacer null, primero se valida si se tokenizó con el mensaje de "Se usa la transaccion". Significa que Transacción ya se encuentra usada, por ende la revisamos
            {
                // Later calls: the reference was already consumed, so the token was stored on the
                // first call.
                UsesTransaction = true;
                Tran = bllTran.GetTransactionByReferenciaused(referenceSubscription, cdgimnasio);
            }
            gim_clientes cli = new gim_clientes();
            ClientesBll cltBll = new ClientesBll();

            gim_gimnasio gim = new gim_gimnasio();
            GimnasioBll gimBll = new GimnasioBll();

            // Tran is non-null here because updateTransaction, called first by processTransaction,
            // has already thrown if neither lookup found the reference.
            cli = cltBll.GetClienteByIdentificacionYGym(tranDet.det_strIdentificacion, Tran.cdgimnasio);
            gim = gimBll.GetGymById(Tran.cdgimnasio);

            eRespPago respPago = new eRespPago();
            // Example: request APPROVED, subscription OK, first call: token saved and an approved
            // reply. Same reference again: UsesTransaction is true, no token save, same reply. Any
            // request status other than APPROVED: the reply comes from
            // getAnswerPetitionSubcription with that status.
            switch (tI.status.status)
            {
                case "APPROVED":


                    // A subscription status outside OK, REJECTED, PENDING and FAILED leaves
                    // respPago as a new, empty eRespPago.
                    switch (tI.subscription.status.status)
                    {
                        case "OK":


                            string token = "";
                            string franchise = "";

                            foreach (processorFieldsPlaceToPay processorFields in tI.subscription.instrument)
                            {
                                if (processorFields.keyword == "token")
                                {
                                    token = processorFields.value;
                                }
                                if (processorFields.keyword == "franchise")
                                {
                                    franchise = processorFields.value;
                                }
                            }


                            string dateSys = "";
                            string authorization = "";
                            string reasoncode = "";
                            string reasontext = "";

                            reasoncode = tI.subscription.status.reason;
                            reasontext = tI.subscription.status.message;
                            if (!UsesTransaction)//Si es diferente de null. Significa que tokenizó y cambió estado a APROBADA el cobrorecurrente
                            {
                                // saveAutomaticDebit returns true or throws, so a failed token
                                // save surfaces as an exception rather than a false.
                                if (saveAutomaticDebit(tI, referenceSubscription, cdgimnasio))
                                {
                                    //ok
                                }
                                else
                                {
                                    throw new Exception("Ocurrió un error al guardar token");
                                }
                            }


                            respPago = getAnswerPaySubcription(tI, Tran, tranDet, cli);

                            break;

                        case "REJECTED":



                            respPago = getAnswerPaySubcription(tI, Tran, tranDet, cli);

                            break;

                        case "PENDING":



                            respPago = getAnswerPaySubcription(tI, Tran, tranDet, cli);

                            break;

                        case "FAILED":


                            respPago = getAnswerPaySubcription(tI, Tran, tranDet, cli);
                            break;

                    }



                    break;

                default:
                   
                    respPago = getAnswerPetitionSubcription(tI.status.status, Tran, tranDet, cli);
                    break;
            }



            return respPago;
        }

        /// <summary>
        /// Copies the gateway's subscription result onto the stored transaction for the reference,
        /// looking first for an unused transaction and then a used one, and saves it. With no
        /// subscription block only bits_replica changes before the save. Returns true or throws.
        /// </summary>
        private static Boolean updateTransaction(TransactionInformationPlaceToPay tICollect, int cdgimnasio, string reference, bool automaticDebit, string token)
        {

            dLogs log = new dLogs();

            PEL_TransaccionesBll pelTransaccionBll = new PEL_TransaccionesBll();
            PEL_Transaccion transac = new PEL_Transaccion();

            transac = pelTransaccionBll.GetTransactionByReferencia(reference, cdgimnasio);
            if (transac == null)//Sino se encuentra pueede estar ya usada y la estamos buscando aparte para no modificar otro BLL
            {
                transac = pelTransaccionBll.GetTransactionByReferenciaused(reference, cdgimnasio);
            }
            if (transac != null)
            {
                // bits_replica is set to a fixed run of ones on every update, with or without a
                // subscription block.
                transac.bits_replica = "111111111111111111111111111111";
                if (tICollect.subscription != null)
                {
                    string ccode = "";
                    string token2 = "";
                    // Only the franchise and token keywords are read; when a keyword repeats, the
                    // last value wins.
                    foreach (processorFieldsPlaceToPay processorFields in tICollect.subscription.instrument)
                    {
                        if (processorFields.keyword == "franchise")
                        {
                            ccode = processorFields.value;
                        }
                        if (processorFields.keyword == "token")
                        {
                            token2 = processorFields.value;
                        }
                    }


                    string status = "";
                    // Gateway status to stored state: OK becomes APROBADA, REJECTED RECHAZADA,
                    // PENDING PENDIENTE and FAILED FALLIDA; any other status stores an empty
                    // state.
                    switch (tICollect.subscription.status.status)
                    {
                        case "OK":
                            status = "APROBADA";
                            break;

                        case "REJECTED":
                            status = "RECHAZADA";
                            break;

                        case "PENDING":
                            status = "PENDIENTE";
                            break;

                        case "FAILED":
                            status = "FALLIDA";
                            break;
                    }


                    // The gateway's date text is parsed with Convert.ToDateTime under the current
                    // culture and replaces the creation date.
                    transac.tran_dtmFecha = Convert.ToDateTime(tICollect.subscription.status.date);
                    // The status reason is stored both as the CUS authorization and as the reason
                    // code.
                    transac.tran_strAutorizacion_CUS = tICollect.subscription.status.reason;
                    transac.tran_strCodigoFranquicia = ccode;
                    transac.tran_strReasonCode = tICollect.subscription.status.reason;
                    transac.tran_strReasonText = tICollect.subscription.status.message;
                    transac.tran_strEstado = status;
                    // Payment medium is fixed to "TC" and bank and currency are cleared; with an
                    // empty currency the reply's amounts begin with " $ ".
                    transac.tran_strMedioPago = "TC";
                    transac.tran_strNombreBanco = "";
                    transac.tran_strTipoMoneda = "";
                    transac.tran_strTipoPago = "SUBSCRIPCIÓN";

                    transac.tran_strTokenUtilizado = token2;



                }

                pelTransaccionBll = new PEL_TransaccionesBll();
                // A failed payment-log insert only goes to the error log; a failed transaction
                // update throws.
                if (pelTransaccionBll.UpdateTransaccion(transac))
                {

                    LogPagosBll logBll = new LogPagosBll();
                    int responseLog = logBll.InsertLogPago(transac.tran_strReferencia, transac.cdgimnasio);
                    if (responseLog != 1)
                    {
                        log.EscribirError("No se guardo el log de pago para la transaccion" + transac.tran_strReferencia.ToString());
                    }
                    return true;
                }
                else
                {
                    throw new Exception("Ocurrió un error al actualizar la transaccion");
                }
            }
            else
            {

                throw new Exception("No existe transaccion sin usar");
            }

        }

        /// <summary>
        /// Builds the reply shown after a hosted-page tokenization from the subscription status,
        /// the stored transaction and detail, the client and the gym. getAnswerPetitionSubcription
        /// fills the same fields from the request status instead.
        /// </summary>
        private static eRespPago getAnswerPaySubcription(TransactionInformationPlaceToPay tI, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli)
        {
            dLogs log = new dLogs();
            eRespPago respPago = new eRespPago();

            Funciones fun = new Funciones();
            GimnasioBll gimBLL = new GimnasioBll();
            gim_gimnasio gim = gimBLL.GetGymById(TranDet.cdgimnasio);


            // boton is "1" for FAILED and REJECTED and "0" for OK and PENDING; other statuses
            // leave ResultadoTran, MensajeNuevo and boton unset.
            switch (tI.subscription.status.status)
            {
                case "FAILED":
                    respPago.ResultadoTran = "TRANSACCIÓN FALLIDA";
                    respPago.MensajeNuevo = "Su pago ha sido fallido";
                    respPago.boton = "1";


                    break;

                case "OK":
                    respPago.ResultadoTran = "SUBSCRIPCIÓN APROBADA";
                    respPago.MensajeNuevo = "Su inscripción  ha sido realizado con éxito";
                    respPago.boton = "0";
                    break;

                case "REJECTED":
                    respPago.ResultadoTran = "SUBSCRIPCIÓN RECHAZADA";
                    respPago.MensajeNuevo = "Su inscripción ha sido rechazada";
                    respPago.boton = "1";
                    break;

                case "PENDING":
                    respPago.ResultadoTran = "SUBSCRIPCIÓN PENDIENTE";
                    respPago.MensajeNuevo = "Su inscripción se encuentra pendiente";
                    respPago.boton = "0";

                    // updateTransaction maps PENDING to PENDIENTE before this runs, so a pending
                    // subscription normally gets the long message with the gym's phone, mail and
                    // transaction id.
                    if (Tran.tran_strEstado == "PENDIENTE")
                    {

                        string tranId = Tran.tran_intTransactionId.ToString();
                        respPago.MensajePendiente = "En este momento su inscripción # \"" + TranDet.FK_strReferencia + "\"";
                        respPago.MensajePendiente += " presenta un proceso de subcripción cuya transacción se encuentra PENDIENTE de recibir confirmación ";
                        respPago.MensajePendiente += "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
                        respPago.MensajePendiente += "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
                        respPago.MensajePendiente += "de su operación puede comunicarse a nuestras líneas de atención al cliente " + gim.gim_telefono;
                        respPago.MensajePendiente += " o enviar un correo electronico a " + gim.gim_mail + " y preguntar por el estado de la transacción: " + tranId;
                    }

                    break;

            }

            respPago.IdGym = gim.cdgimnasio.ToString();
            respPago.Nit = gim.gim_nit;
            respPago.RazonSocial = gim.gim_razon_social;
            // Amounts use N0 (group separators, no decimals, current culture). For tokenization
            // both values are 0, giving " $ 0" for Valor and Iva; with det_dcmValor_CI 119000 and
            // det_dcmValor_SI 100000 Iva is the difference 19000, shown as " $ 19,000" under an
            // en-US culture.
            respPago.Valor = Tran.tran_strTipoMoneda + " $ " + TranDet.det_dcmValor_CI.ToString("N0");
            respPago.Iva = Tran.tran_strTipoMoneda + " $ " + (TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI).ToString("N0");
            respPago.Fecha = Tran.tran_dtmFecha.ToString();
            // Known franchise codes are turned into readable names; an unknown code is shown as
            // stored.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    respPago.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    respPago.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    respPago.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    respPago.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    respPago.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    respPago.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    respPago.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    respPago.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    respPago.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    respPago.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    respPago.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    respPago.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    respPago.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    respPago.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    respPago.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    respPago.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    respPago.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    respPago.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }


            respPago.Banco = Tran.tran_strNombreBanco;
            respPago.Descripcion = TranDet.det_strTipoCompra;
            respPago.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            respPago.Recibo = Tran.tran_intTransactionId.ToString();
            respPago.Referencia = Tran.tran_strReferencia;
            // Remote address of the current HTTP request.
            respPago.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            respPago.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            respPago.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;

            respPago.Correo = cli.cli_mail;
            respPago.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gim.gim_telefono + " o vía email: " + gim.gim_mail;
            respPago.MedioPago = Tran.tran_strMedioPago;
            respPago.Plan = TranDet.det_strNombrePlan;
            respPago.Sucursal = TranDet.det_strNombreSucursal;
            // For a branch in pre-opening the start date is replaced by a fixed text; otherwise
            // det_dtmFechaInicio is shown in long date format ("D").
            if (fun.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                respPago.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                respPago.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            // Both redirect targets are the same principal.aspx URL for the gym.
            respPago.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
               + HttpContext.Current.Request.ApplicationPath.ToString()
               + "/Cliente/Principal/principal.aspx?id=" + gim.cdgimnasio;
            respPago.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
               + HttpContext.Current.Request.ApplicationPath.ToString()
               + "/Cliente/Principal/principal.aspx?id=" + gim.cdgimnasio;




            return respPago;

        }

        /// <summary>
        /// Finds the transaction detail for the reference and stores the token under that detail's
        /// identification, tying the token to the client recorded when the session was started.
        /// Returns true or throws.
        /// </summary>
        private static Boolean saveAutomaticDebit(TransactionInformationPlaceToPay tI, String reference, int cdgimnasio)
        {
            PEL_TransaccionDetalle transactionDetail = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll trans = new PEL_TransaccionesBll();
            transactionDetail = trans.GetTransactionDetalleByReferencia(reference, cdgimnasio);
            if (transactionDetail != null)
            {
                if (saveToken(tI.subscription, cdgimnasio, transactionDetail.det_strIdentificacion))
                {
                    return true;
                }
                else
                {
                    throw new Exception("Ocurrió un problema al guardar el token");
                }
            }
            else
            {
                throw new Exception("No existe transaccion para la referncia:" + reference);
            }
        }

        /// <summary>
        /// Stores a gateway token for the client when the subscription status is OK. Fields are
        /// picked from the instrument list by keyword; installments defaults to "0" when null or
        /// empty and otherwise must parse with Convert.ToInt32. The log entry is written only when
        /// InsertToken reports success.
        /// </summary>
        private static Boolean saveToken(subscriptionAnswerPlaceToPay subscription, int cdgimnasio, string identificacion)
        {
            if (subscription.status.status == "OK")
            {
                string lastCuatro = "";
                string validUntil = "";
                string token = "";
                string franchiseName = "";
                string quotas = "";
                //ALMACENAR TOKEN
                foreach (processorFieldsPlaceToPay processorFields in subscription.instrument)
                {
                    if (processorFields.keyword == "token")
                    {
                        token = processorFields.value;
                    }

                    if (processorFields.keyword == "lastDigits")
                    {
                        lastCuatro = processorFields.value;
                    }

                    if (processorFields.keyword == "validUntil")
                    {
                        validUntil = processorFields.value;
                    }

                    if (processorFields.keyword == "franchiseName")
                    {
                        franchiseName = processorFields.value;
                    }

                    if (processorFields.keyword == "installments")
                    {
                        quotas = processorFields.value == null ? "0" : (processorFields.value.ToString() == "" ? "0" : processorFields.value.ToString());
                    }
                }

                PEL_Tokens tn = new PEL_Tokens();
                PEL_TokenBll tokenBLL = new PEL_TokenBll();

                tn.cdgimnasio = cdgimnasio;
                tn.tk_Franquicia = franchiseName;
                tn.tk_Identificacion = identificacion;
                tn.tk_NombreBanco = "";
                tn.tk_NumeroCuotas = Convert.ToInt32(quotas);
                tn.tk_TokenId = token;
                tn.tk_UltimosCuatro = lastCuatro;
                tn.tk_Activa = true;

                if (tokenBLL.InsertToken(tn))
                {
                    LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
                    LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();
                    log.cdgimnasio = cdgimnasio;
                    log.IdentificacionCliente = identificacion;
                    log.FechaCreacion = DateTime.Now;
                    log.UsuarioCreacion = identificacion;
                    log.Descripcion = "Tokenizar Tarjeta ****" + lastCuatro;
                    logBll.Insert(log);
                }

                return true;
            }
            else
            {
                throw new Exception("Error, " + subscription.status.status + "--" + subscription.status.message);
            }

        }







        /// <summary>
        /// Same reply layout as getAnswerPaySubcription, but the texts come from the request-level
        /// status passed in tI; only FAILED, OK, REJECTED and PENDING set them, any other value
        /// leaves them empty.
        /// </summary>
        private static eRespPago getAnswerPetitionSubcription(String tI, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli)
        {
            dLogs log = new dLogs();
            eRespPago respPago = new eRespPago();

            Funciones fun = new Funciones();
            GimnasioBll gimBLL = new GimnasioBll();
            gim_gimnasio gim = gimBLL.GetGymById(TranDet.cdgimnasio);


            switch (tI)
            {
                case "FAILED":
                    respPago.ResultadoTran = "TRANSACCIÓN FALLIDA";
                    respPago.MensajeNuevo = "Su pago ha sido fallido";
                    respPago.boton = "1";


                    break;

                case "OK":
                    respPago.ResultadoTran = "SUBSCRIPCIÓN APROBADA";
                    respPago.MensajeNuevo = "Su inscripción  ha sido realizado con éxito";
                    respPago.boton = "0";
                    break;

                case "REJECTED":
                    respPago.ResultadoTran = "SUBSCRIPCIÓN RECHAZADA";
                    respPago.MensajeNuevo = "Su inscripción ha sido rechazada";
                    respPago.boton = "1";
                    break;

                case "PENDING":
                    respPago.ResultadoTran = "SUBSCRIPCIÓN PENDIENTE";
                    respPago.MensajeNuevo = "Su inscripción se encuentra pendiente";
                    respPago.boton = "0";

                    // Same pending message as in getAnswerPaySubcription, shown only when the
                    // stored state is PENDIENTE.
                    if (Tran.tran_strEstado == "PENDIENTE")
                    {

                        string tranId = Tran.tran_intTransactionId.ToString();
                        respPago.MensajePendiente = "En este momento su inscripción # \"" + TranDet.FK_strReferencia + "\"";
                        respPago.MensajePendiente += " presenta un proceso de subcripción cuya transacción se encuentra PENDIENTE de recibir confirmación ";
                        respPago.MensajePendiente += "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
                        respPago.MensajePendiente += "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
                        respPago.MensajePendiente += "de su operación puede comunicarse a nuestras líneas de atención al cliente " + gim.gim_telefono;
                        respPago.MensajePendiente += " o enviar un correo electronico a " + gim.gim_mail + " y preguntar por el estado de la transacción: " + tranId;
                    }

                    break;

            }

            respPago.IdGym = gim.cdgimnasio.ToString();
            respPago.Nit = gim.gim_nit;
            respPago.RazonSocial = gim.gim_razon_social;
            respPago.Valor = Tran.tran_strTipoMoneda + " $ " + TranDet.det_dcmValor_CI.ToString("N0");
            respPago.Iva = Tran.tran_strTipoMoneda + " $ " + (TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI).ToString("N0");
            respPago.Fecha = Tran.tran_dtmFecha.ToString();
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    respPago.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    respPago.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    respPago.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    respPago.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    respPago.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    respPago.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    respPago.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    respPago.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    respPago.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    respPago.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    respPago.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    respPago.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    respPago.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    respPago.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    respPago.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    respPago.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    respPago.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    respPago.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }


            respPago.Banco = Tran.tran_strNombreBanco;
            respPago.Descripcion = TranDet.det_strTipoCompra;
            respPago.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            respPago.Recibo = Tran.tran_intTransactionId.ToString();
            respPago.Referencia = Tran.tran_strReferencia;
            respPago.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            respPago.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            respPago.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            respPago.Correo = cli.cli_mail;
            respPago.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + gim.gim_telefono + " o vía email: " + gim.gim_mail;
            respPago.MedioPago = Tran.tran_strMedioPago;
            respPago.Plan = TranDet.det_strNombrePlan;
            respPago.Sucursal = TranDet.det_strNombreSucursal;
            if (fun.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                respPago.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                respPago.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            respPago.PageRedirectBegin = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
               + HttpContext.Current.Request.ApplicationPath.ToString()
               + "/Cliente/Principal/principal.aspx?id=" + gim.cdgimnasio;
            respPago.PageRedirectRegister = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
               + HttpContext.Current.Request.ApplicationPath.ToString()
               + "/Cliente/Principal/principal.aspx?id=" + gim.cdgimnasio;




            return respPago;

        }

        /// <summary>
        /// Ownership check for card removal: the token must be found for the session identification
        /// before deleteCreditCard, which looks it up only by gym, is called.
        /// </summary>
        [WebMethod
 ]
        public static Boolean DeleteCreditCard(string idCard)
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }
            PEL_TokenBll tokenBll = new PEL_TokenBll();
            if (tokenBll.GetTokenByIdTokenAndIdentificacion(idCard, SessionObj.IdentificacionUsuario) == null)
            {
                throw new Exception("La tarjeta enviada no existe");
            }
            // Branch and log user come from the session.
            return deleteCreditCard(idCard, SessionObj.cdgimnasio, SessionObj.IdSucursal, SessionObj.NombreUsuario);
        }

        /// <summary>
        /// Public overload taking only the account id; the private overload receives the session
        /// identification for its ownership check.
        /// </summary>
        [WebMethod
]
        public static Boolean deleteAccountDebitAccount(int accountID)
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }
            return deleteAccountDebitAccount(accountID, SessionObj.IdentificacionUsuario);
        }
        /// <summary>
        /// Copies only holder, bank, type and number from the request (numberAccount becomes
        /// accountNumber); state, activity and owner are set by the private overload, so the
        /// request cannot supply them.
        /// </summary>
        [WebMethod]
        public static Boolean saveAccountDebit(eDataDebitAccount accountDebit)
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }
            eAccountDebitAccount account = new eAccountDebitAccount();
            account.holderIdType = accountDebit.holderIdType;
            account.holderID = accountDebit.holderID;
            account.holderName = accountDebit.holderName;
            account.bankID = accountDebit.bankID;
            account.accountType = accountDebit.accountType;
            account.accountNumber = accountDebit.numberAccount;
            return saveAccountDebit(account, SessionObj.cdgimnasio, SessionObj.IdentificacionUsuario);
        }

        /// <summary>
        /// Registers a new bank account for the client as active with state PENDING, so
        /// saveActiveDebitAccount treats a debit on a freshly registered account as pending
        /// enrollment. An account already registered with the same client, gym, type and number
        /// makes it throw.
        /// </summary>
        private static Boolean saveAccountDebit(eAccountDebitAccount account, int cdgimnasio, string clientID)
        {
            account.active = true;
            account.clientID = clientID;
            account.state = "PENDING";
            account.user = clientID;
            
            var accountBLL = new AccountDebitAccountBll();
            eAccountDebitAccount account2 = new eAccountDebitAccount();
            // Duplicate check: the same number under a different account type counts as a separate
            // account.
            account2 = accountBLL.getAccountByClientNumberType(clientID, cdgimnasio, account.accountType, account.accountNumber);

            if (account2 == null)
            {
                accountBLL.InsertAccountDebit(account, cdgimnasio);
                return true;
            }
            else
            {
                throw new Exception("Esta cuenta ya se encuentra registrada");
            }

           

        }

        [WebMethod]
        public static string saveActiveDebitAccount(eDebitAccount debitAccount)
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }
            // Request ids drive the debit; gym, identification and log user come from the session.
            return saveActiveDebitAccount(debitAccount, SessionObj.cdgimnasio, SessionObj.IdentificacionUsuario, SessionObj.NombreUsuario);
        }

        /// <summary>
        /// True when hasTransaction finds a pending bank-debit transaction for the session client.
        /// </summary>
        [WebMethod]
        public static Boolean validateTransactionPending()
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }
            return hasTransaction(SessionObj.IdentificacionUsuario, SessionObj.cdgimnasio);
        }

        /// <summary>
        /// Returns the account types marked isCheck for the session's gym as key/value pairs of id
        /// and account_type_description. Returns null when the table is null or has no rows, and an
        /// empty list when rows exist but none is checked.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> GetAccountsType()
        {
            var Bll = new Gym_Account_TypesBll();
            List<EKeyValue> list = new List<EKeyValue>();
            DataTable Dt = new DataTable();
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }
            Dt = Bll.GetSelectedAccountTypesByGym(SessionObj.cdgimnasio);
            if (Dt != null && Dt.Rows.Count > 0)
            {
                foreach (DataRow Hmm in Dt.Rows)
                {
                    EKeyValue eBranches = new EKeyValue();
                    // isCheck must convert to a boolean; a DBNull value makes Convert.ToBoolean
                    // throw InvalidCastException.
                    if (Convert.ToBoolean(Hmm["isCheck"]) == true)
                    {
                        eBranches.key = Hmm["id"].ToString();
                        eBranches.value = Hmm["account_type_description"].ToString();
                        list.Add(eBranches);
                    }
                }
                return list;
            }
            else
            {
                // Null, not an empty list, signals that the gym has no account-type rows.
                return null;
            }
        }

        [WebMethod]
        public static Boolean ActiveAccountDebitAccount(int accountDebitAccountID)
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }
            return ActiveAccountDebitAccount(accountDebitAccountID, SessionObj.IdentificacionUsuario, SessionObj.cdgimnasio);
        }

        /// <summary>
        /// Sets active back to true on the client's account after the same existence and ownership
        /// check as deleteAccountDebitAccount; the account's state is left as it is.
        /// </summary>
        private static Boolean ActiveAccountDebitAccount(int accountDebitAccountID, string user, int cdgimnasio)
        {
            var AccountBLL = new AccountDebitAccountBll();
            eAccountDebitAccount account = new eAccountDebitAccount();
            account = AccountBLL.get(accountDebitAccountID);
            if (account == null || !mismoCliente(account.clientID, user))
            {
                throw new Exception("La cuenta no existe");
            }
            account.active = true;
            account.user = user;
            AccountBLL.Update(account);
            return true;
        }
        /// <summary>
        /// Returns the currency symbol kept in the session.
        /// </summary>
        [WebMethod]
        public static string SimboloMoneda()
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
                throw new Exception("DeadSession");

            return SessionObj.strSimboloMoneda;

        }
        /// <summary>
        /// Returns the gateway configuration for the gym id supplied by the caller; unlike the
        /// other endpoints it reads no session. A null record throws.
        /// </summary>
        [WebMethod]
        public static PaymentGateway dataCommerceGlo(int cdgimnasio)
        {
            PaymentGateway datosCommerce = new PaymentGateway();
            PaymentGatewayBll gymBll = new PaymentGatewayBll();
            datosCommerce = gymBll.getPaymenGatewayByGym(cdgimnasio);
            if (datosCommerce != null)
            {
                return datosCommerce;
            }
            else
            {
                throw new Exception("No hay datos de pago configurados en clientes");
            }
        }

        //INICIO WOMPI


        public class DatosContinuarRecurrencia
        {
            /// <summary>
            /// Request body of TokenizarWompi. Tipo selects the flow: "CARD" reads the card name,
            /// number, expiry month and year, security code and ddlNCuotasWMP (parsed as an
            /// integer), and "NEQUI" reads txtCuentaNequi. The contract token sent to Wompi is
            /// TokenizarWompi's separate tokenContrato parameter.
            /// </summary>
            public string txtNombreTarjetaWompi { get; set; }
            public string txtNumeroTarjetaWompi { get; set; }
            public string ddlMesvencimientoTarjetaWMP { get; set; }
            public string ddlAniovencimientoTarjetaWMP { get; set; }
            public string txtCodigoSeguridadWompi { get; set; }
            public string ddlNCuotasWMP { get; set; }
            public string txtCuentaNequi { get; set; }
            public string Tipo { get; set; }
            public string tokenContrato { get; set; }
            public string referenciaTransaccionSubs { get; set; }
        }

        /// <summary>
        /// Entry for Wompi: creates the pending transaction and returns its reference and return
        /// URL; no gateway session is requested.
        /// </summary>
        [WebMethod
]
        public static RespuestaRegistro getSessionSubscriptionWompi()
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }

            return getSessionSubscriptionWOMPI(SessionObj.cdgimnasio, SessionObj.IdentificacionUsuario, SessionObj.IdSucursal);
        }

        /// <summary>
        /// Wompi variant of getSessionSubscription: the same client, identification-type and
        /// DatosPago steps, but no gateway session is created, so PageRedirect is empty and only
        /// the pending transaction and return URL come out. TokenizarWompi calls it after storing
        /// the token to get a reference it then approves.
        /// </summary>
        private static RespuestaRegistro getSessionSubscriptionWOMPI(int cdgimnasio, string identidicacion, int sucId)
        {

            int typeID = 0;

            gim_clientes clienteByIdBase = new gim_clientes();
            ClientesBll clibll = new ClientesBll();
            clienteByIdBase = clibll.GetClienteByIdentificacionYGym(identidicacion, cdgimnasio);

            if (clienteByIdBase != null)
            {
                typeID = Convert.ToInt32(clienteByIdBase.cli_tipo_identifi == null ? 0 : clienteByIdBase.cli_tipo_identifi);
            }

            EquivalenciasBLL tipoIdentificacionbll = new EquivalenciasBLL();
            gim_Equivalencias tipoIdentificacion1 = tipoIdentificacionbll.GetEquivalencia("gim_tipo_identificacion", typeID, cdgimnasio, 3, 0);

            string tipoIdentificacion = "";

            if (tipoIdentificacion1 != null)
            {
                tipoIdentificacion = tipoIdentificacion1.equi_strEquivalencia;
            }

            RespuestaRegistro RespRegis = new RespuestaRegistro();



            PaymentGateway gatewayC = new PaymentGateway();
            PaymentGatewayBll gatewayCBll = new PaymentGatewayBll(cdgimnasio);
            gatewayC = gatewayCBll.getPaymenGatewayByGym(cdgimnasio);


            DatosPago retornoPasarela4 = new DatosPago();

            retornoPasarela4.automaticDebit = 2;
            // Same reference layout as getSessionSubscription: stamp to the second, then gym, then
            // identification.
            retornoPasarela4.reference = DateTime.Now.ToString("yyMMddHHmmss") + cdgimnasio + identidicacion;
            retornoPasarela4.idBranch = sucId;
            retornoPasarela4.ipAdress = "192.168.1.254";
            retornoPasarela4.userAgent = "Chrome/59.0.3071.86";
            retornoPasarela4.cdgimnasio = cdgimnasio;
            retornoPasarela4.idClient = identidicacion;
            retornoPasarela4.typeIdentifi = tipoIdentificacion;
            retornoPasarela4.email = clienteByIdBase.cli_mail;
            retornoPasarela4.surname = clienteByIdBase.cli_primer_apellido + " " + clienteByIdBase.cli_segundo_apellido;
            retornoPasarela4.nameClient = clienteByIdBase.cli_nombres;
            retornoPasarela4.value_CI =0;
            retornoPasarela4.value_SI = 0;
            retornoPasarela4.valueAdi_CI = 0;
            retornoPasarela4.valueAdi_SI = 0;
            retornoPasarela4.initDate = DateTime.Now;
            retornoPasarela4.namePLan = "";
            retornoPasarela4.nameBranch = "";


            string responseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
                + HttpContext.Current.Request.ApplicationPath.ToString()
                + "/Cliente/AnswerTokenize.aspx?id=" + retornoPasarela4.cdgimnasio + "&ref=" + retornoPasarela4.reference;


            //INSERTAR TRANSACCION 
            if (saveTransactionPendingSubscriptionWompi(retornoPasarela4))
            {
                //ok
            }
            else
            {
                throw new Exception("Ocurrió un error al generar la transacción");
            }


            
            RespRegis.Type = 1;
            // No hosted page exists in this flow, so PageRedirect stays empty.
            RespRegis.PageRedirect = "";
            RespRegis.PageAnswerPay = responseUrl;
            RespRegis.Reference = retornoPasarela4.reference;
            return RespRegis;
        }

        /// <summary>
        /// Fetches Wompi's terms contract for the session's gym and branch as JSON and deserializes
        /// it with Json.NET; a null JSON string and a null deserialized object each throw their own
        /// message.
        /// </summary>
        [WebMethod
]
        public static Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi.EntidadContratoWompi getContratoTerminosWompi()
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
                throw new Exception("DeadSession");

            int _idSucursal = SessionObj.IdSucursal;
            int _cdgimnasio = SessionObj.cdgimnasio;

            string jsonContratoWompi = "";

            var wompi = new Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi.Wompi(_cdgimnasio);
            var responseContrato = new Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi.EntidadContratoWompi();

            jsonContratoWompi = wompi.getContratoTerminosWompi(_cdgimnasio, _idSucursal);

            if (jsonContratoWompi != null)
            {
                // The JSON literal null deserializes to a null object and therefore throws the
                // second message.
                responseContrato = JsonConvert.DeserializeObject<Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi.EntidadContratoWompi>(jsonContratoWompi);
                if (responseContrato != null)
                {
                    return responseContrato;
                }
                else
                {
                    throw new Exception("La data de la Api de Wompi llego en null");
                }
            }
            else
            {
                throw new Exception("No hubo respuesta del contrato de la Api de Wompi");
            }


           
        }

        /// <summary>
        /// Stores a Wompi payment source for the session client and records it as an approved
        /// subscription. CARD: tokenize the card, create a payment source with the contract token
        /// and require status AVAILABLE. NEQUI: tokenize the phone, require the token status
        /// APPROVED, then create the source and require AVAILABLE. Both then insert the token
        /// inactive, create and approve a subscription transaction with gateway code "06" and call
        /// updateTokenEstado; returns "OK" or throws.
        /// </summary>
        [WebMethod]
        public static string TokenizarWompi(DatosContinuarRecurrencia continuarRec, string tokenContrato) 
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
                throw new Exception("DeadSession");

            int _idSucursal = SessionObj.IdSucursal;
            int _cdgimnasio = SessionObj.cdgimnasio;
            // The session's mail is what is sent when the payment source is created.
            string correoCliente = SessionObj.CorreoUsuario;

            string idTn = "";
            string estadoTn = "";

            AppCode.PaymentGateway_.Wompi.RespuestaTokenizacionNumeroCelWompi respTokenNumeroCel = new AppCode.PaymentGateway_.Wompi.RespuestaTokenizacionNumeroCelWompi();
            AppCode.PaymentGateway_.Wompi.RespuestaTokenizacionTarjetaWompi resptn1 = new AppCode.PaymentGateway_.Wompi.RespuestaTokenizacionTarjetaWompi();
            AppCode.PaymentGateway_.Wompi.RespuestaFuenteDePagoTarjeta respFP = new AppCode.PaymentGateway_.Wompi.RespuestaFuenteDePagoTarjeta();
            AppCode.PaymentGateway_.Wompi.RespuestaFuenteDePagoNequi respFPN = new AppCode.PaymentGateway_.Wompi.RespuestaFuenteDePagoNequi();

            var wompi = new Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi.Wompi(_cdgimnasio);

            string respTokenStatusCel = "";
            AppCode.PaymentGateway_.Wompi.EntidadConsultaTransaccionWompi responseQuerry = new AppCode.PaymentGateway_.Wompi.EntidadConsultaTransaccionWompi();
            AppCode.PaymentGateway_.Wompi.EntidadConsultaTokenCelWompi responseQuerryCelStatus = new AppCode.PaymentGateway_.Wompi.EntidadConsultaTokenCelWompi();

            // Tipo is compared case-sensitively with "CARD" and "NEQUI".
            if (continuarRec.Tipo == "CARD")
            {
                resptn1 = wompi.tokenizarTarjetaCreditoWompi(_cdgimnasio,
                    _idSucursal,
                    continuarRec.txtNumeroTarjetaWompi,
                    continuarRec.txtCodigoSeguridadWompi,
                    continuarRec.ddlMesvencimientoTarjetaWMP,
                    continuarRec.ddlAniovencimientoTarjetaWMP,
                    continuarRec.txtNombreTarjetaWompi);

                // data.id is the card token id; a null or empty id throws before any payment
                // source is created.
                idTn = resptn1.data.id;

                if (idTn != null && idTn != "")
                {
                    respFP = wompi.crearFuentePagoWompiTarjeta(tokenContrato,_cdgimnasio, _idSucursal, idTn, continuarRec.Tipo, correoCliente);
                    
                    estadoTn = respFP.data.status;

                    // Only AVAILABLE counts as a usable source; any other status throws.
                    if (estadoTn == "AVAILABLE")
                    {

                        PEL_Tokens tokenAInsertar = new PEL_Tokens();
                        PEL_Tokens tokenObj = new PEL_Tokens();
                        PEL_TokenBll tokenB = new PEL_TokenBll();

                        // A token id already present in PEL_Tokens throws, so repeating the call
                        // with the same card token cannot store it twice.
                        tokenObj = tokenB.GetTokenByIdToken(idTn);
                        if (tokenObj == null)
                        {
                            tokenAInsertar.cdgimnasio = _cdgimnasio;
                            tokenAInsertar.tk_Franquicia = resptn1.data.brand;
                            tokenAInsertar.tk_Identificacion = SessionObj.IdentificacionUsuario;
                            tokenAInsertar.tk_NombreBanco = "";
                            // Installments come from ddlNCuotasWMP and must parse as an integer.
                            tokenAInsertar.tk_NumeroCuotas = Convert.ToInt32(continuarRec.ddlNCuotasWMP);
                            tokenAInsertar.tk_TokenId = idTn;
                            tokenAInsertar.tk_UltimosCuatro = "";
                            // The token is stored with tk_Activa false; updateTokenEstado is
                            // called with it only after the transaction update succeeds, so a
                            // throw in between leaves the inserted row inactive.
                            tokenAInsertar.tk_Activa = false;

                            // The Wompi payment-source id is kept alongside the token id, together
                            // with the payment type.
                            tokenAInsertar.ID_FUENTE_DE_PAGO_WOMPI = respFP.data.id.ToString();
                            tokenAInsertar.TIPO_DE_PAGO_WOMPI = continuarRec.Tipo;

                            if (tokenB.InsertToken(tokenAInsertar))
                            {
                                LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
                                LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();
                                log.cdgimnasio = _cdgimnasio;
                                log.IdentificacionCliente = SessionObj.IdentificacionUsuario;
                                log.FechaCreacion = DateTime.Now;
                                log.UsuarioCreacion = SessionObj.NombreUsuario;
                                log.Descripcion = "Tokenizacion Wompi: " + idTn;
                                logBll.Insert(log);
                            }
                            else
                            {
                                throw new Exception("Hubo un problema al insertar el token en la tabla de Tokens");
                            }
                        }
                        else
                        {
                            throw new Exception("El token ya existe en la tabla de PEL_Tokens");
                        }

                        var respPasarela = new RespuestaRegistro();
                        // A new pending transaction with its own reference is created only now,
                        // after the token is stored, and is read back by that reference.
                        respPasarela = getSessionSubscriptionWOMPI(_cdgimnasio, SessionObj.IdentificacionUsuario, _idSucursal);
                        if (respPasarela != null)
                        {
                            var refePasarela = respPasarela.Reference;
                            PEL_TransaccionesBll transacciones = new PEL_TransaccionesBll(_cdgimnasio);
                            PEL_Transaccion tran = new PEL_Transaccion();
                            tran = transacciones.GetTransactionByReferencia(refePasarela, _cdgimnasio);
                            if (tran == null)
                            {
                                throw new Exception("No se encontró la transacción enviada");
                            }
                            // The new transaction is set to APROBADA with the token as used token,
                            // gateway code "06" and transaction id 1.
                            tran.tran_strEstado = "APROBADA";
                            tran.tran_strReasonText = "Aprobada";
                            tran.tran_strReasonCode = "";
                            tran.tran_strTokenUtilizado = idTn;
                            tran.tran_LlaveMD5 = "";
                            tran.CodigoPasarela = "06";
                            tran.tran_intTransactionId = 1;

                            if (transacciones.updateTransaction(tran))
                            {
                                tokenB.updateTokenEstado(tokenAInsertar);
                                return "OK";
                            }
                            else
                            {
                                throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN");
                            }
                        }

                    }
                    else
                    {
                        if (estadoTn == "" || estadoTn == null)
                        {
                            throw new Exception("No se pudo crear la fuente de pago con la API de Wompi");
                        }
                        else
                        {
                            throw new Exception("No se pudo crear la fuente de pago con la API de Wompi");
                        }

                    }

                }
                else
                {
                    throw new Exception("No se pudo Tokenizar la tarjeta de Crédito del cliente");
                }
            }
            else if (continuarRec.Tipo == "NEQUI")
            {

                // NEQUI: the phone number is tokenized and the token's status queried before
                // anything is stored.
                respTokenNumeroCel = wompi.tokenizarNumeroCelularWompi(_cdgimnasio, _idSucursal, continuarRec.txtCuentaNequi);

                idTn = respTokenNumeroCel.data.id;

                if (respTokenNumeroCel != null)
                {
                    respTokenStatusCel = wompi.getStatusNumeroCelTokenizado(_cdgimnasio, _idSucursal, idTn);
                    if (respTokenStatusCel != null && respTokenStatusCel != "")
                    {
                        // The status reply is JSON deserialized with Json.NET; its data.status
                        // drives the three outcomes below.
                        responseQuerryCelStatus = JsonConvert.DeserializeObject<AppCode.PaymentGateway_.Wompi.EntidadConsultaTokenCelWompi>(respTokenStatusCel);

                        //verificar estado de la respuesta para ingresarlo en la BD
                        if (responseQuerryCelStatus.data.status == "APPROVED")
                        {
                            respFPN = wompi.crearFuentePagoWompiNequi(tokenContrato,
                            _cdgimnasio,
                            _idSucursal,
                            idTn,
                            continuarRec.Tipo,
                            correoCliente);

                            estadoTn = respFPN.data.status;

                            if (estadoTn == "AVAILABLE")
                            {

                                PEL_Tokens tokenAInsertar = new PEL_Tokens();
                                PEL_Tokens tokenObj = new PEL_Tokens();
                                PEL_TokenBll tokenB = new PEL_TokenBll();

                                tokenObj = tokenB.GetTokenByIdToken(idTn);
                                if (tokenObj == null)
                                {
                                    tokenAInsertar.cdgimnasio = _cdgimnasio;
                                    // Nequi tokens are stored with franchise "NEQUI", one
                                    // installment and no last four digits.
                                    tokenAInsertar.tk_Franquicia = "NEQUI";
                                    tokenAInsertar.tk_Identificacion = SessionObj.IdentificacionUsuario;
                                    tokenAInsertar.tk_NombreBanco = "";
                                    tokenAInsertar.tk_NumeroCuotas = 1;
                                    tokenAInsertar.tk_TokenId = idTn;
                                    tokenAInsertar.tk_UltimosCuatro = "";
                                    tokenAInsertar.tk_Activa = false;

                                    tokenAInsertar.ID_FUENTE_DE_PAGO_WOMPI = respFPN.data.id.ToString();
                                    tokenAInsertar.TIPO_DE_PAGO_WOMPI = continuarRec.Tipo;

                                    if (tokenB.InsertToken(tokenAInsertar))
                                    {
                                        LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
                                        LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();
                                        log.cdgimnasio = _cdgimnasio;
                                        log.IdentificacionCliente = SessionObj.IdentificacionUsuario;
                                        log.FechaCreacion = DateTime.Now;
                                        log.UsuarioCreacion = SessionObj.NombreUsuario;
                                        log.Descripcion = "Tokenizacion Wompi con Nequi: " + idTn;
                                        logBll.Insert(log);
                                    }
                                    else
                                    {
                                        throw new Exception("Hubo un problema al insertar el token en la tabla de Tokens");
                                    }
                                }
                                else
                                {
                                    throw new Exception("El token ya existe en la tabla de PEL_Tokens");
                                }

                                var respPasarela = new RespuestaRegistro();
                                respPasarela = getSessionSubscriptionWOMPI(_cdgimnasio, SessionObj.IdentificacionUsuario, _idSucursal);
                                if (respPasarela != null)
                                {
                                    var refePasarela = respPasarela.Reference;
                                    PEL_TransaccionesBll transacciones = new PEL_TransaccionesBll(_cdgimnasio);
                                    PEL_Transaccion tran = new PEL_Transaccion();
                                    tran = transacciones.GetTransactionByReferencia(refePasarela, _cdgimnasio);
                                    if (tran == null)
                                    {
                                        throw new Exception("No se encontró la transacción enviada");
                                    }
                                    tran.tran_strEstado = "APROBADA";
                                    tran.tran_strReasonText = "Aprobada";
                                    tran.tran_strReasonCode = "";
                                    tran.tran_strTokenUtilizado = idTn;
                                    tran.tran_LlaveMD5 = "";
                                    tran.CodigoPasarela = "06";
                                    tran.tran_intTransactionId = 1;
                                    tran.tran_bitUsada = true;
                                    if (transacciones.updateTransaction(tran))
                                    {
                                        tokenB.updateTokenEstado(tokenAInsertar);
                                        return "OK";
                                    }
                                    else
                                    {
                                        throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN");
                                    }
                                }

                            }
                            else
                            {
                                if (estadoTn == "" || estadoTn == null)
                                {
                                    throw new Exception("No se pudo crear la fuente de pago con Nequi");
                                }
                                else
                                {
                                    throw new Exception("No se pudo crear la fuente de pago con Nequi");
                                }

                            }
                        }
                        else if (responseQuerryCelStatus.data.status == "PENDING")
                        {
                            // A pending phone token is not waited for: the call throws, nothing
                            // has been stored yet, and the client is asked to approve in Nequi.
                            throw new Exception("Se esta esperando aprobar en tu cuenta de Nequi");
                        }
                        else
                        {

                            throw new Exception("No se creo el token del celular del cliente");

                        }
                    }
                    else
                    {
                        throw new Exception("No hubo respuesta del estado del token del celular del cliente en Wompi");
                    }
                }
                else
                {
                    throw new Exception("No hubo respuesta del estado del token del celular del cliente en Wompi");
                }
            }
            else
            {
                // Any other Tipo value throws.
                throw new Exception("Solo hay pagos recurrentes con Wompi usando Trajetas de Crédito o NEQUI");
            }
            return "";
        }

        /// <summary>
        /// Same pending transaction as saveTransactionPendingSubscription, except strTransactionId
        /// is empty, since no gateway request id exists, and tran_modificado is not set. Returns
        /// true or throws.
        /// </summary>
        private static Boolean saveTransactionPendingSubscriptionWompi(AppCode.Pagos.DatosPago dp)
        {
            Funciones fun = new Funciones();
            dLogs log = new dLogs();
            DataCommerceBll bllDC = new DataCommerceBll();
            eDataCommerce dc = new eDataCommerce();

            dc = bllDC.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, 2);//Metodo 2 -SUBSCRIPTION

            PEL_Transaccion tran = new PEL_Transaccion();
            tran.cdgimnasio = dp.cdgimnasio;
            tran.tran_bitUsada = false;
            tran.tran_dtmFecha = DateTime.Now;
            tran.tran_intTransactionId = 1;
            tran.strTransactionId = "";
            tran.tran_strEstado = "PENDIENTE";
            tran.tran_strReferencia = dp.reference;
            tran.tran_strTipoPago = "SUBSCRIPCIÓN";
            tran.tran_Identificador = dc.identifier;
            tran.tran_LlaveTransaccional = dc.transactionalKey;
            tran.tran_LlaveMD5 = "";
            tran.MerchantID = dc.merchantID;
            tran.AccountID = dc.accountID;
            tran.PaymentMethodID = 2;
            tran.tran_strAutorizacion_CUS = "";
            tran.tran_strCodigoFranquicia = "";
            tran.tran_strMedioPago = "";
            tran.tran_strNombreBanco = "";
            tran.tran_strReasonCode = "";
            tran.tran_strReasonText = "";
            tran.tran_strTipoMoneda = "";
            tran.tran_strTokenUtilizado = "";
            tran.tran_PaymentGatewayId = fun.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;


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
            // Same rule as saveTransactionPendingSubscription for the stored identification:
            // numeric as given, otherwise cli_identifi when the client is found.
            if (fun.IsNumeric(dp.idClient.Trim()))
            {
                det.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes clienteByIdBase = new gim_clientes();
                ClientesBll clibll = new ClientesBll();
                clienteByIdBase = clibll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (clienteByIdBase != null)
                {
                    det.det_strIdentificacion = clienteByIdBase.cli_identifi.ToString().Trim();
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



            var transact2 = new PEL_TransaccionesBll();

            if (transact2.InsertTransaction(tran, det))
            {
                LogPagosBll logBll = new LogPagosBll();
                int responseLog = logBll.InsertLogPago(tran.tran_strReferencia, tran.cdgimnasio);
                if (responseLog != 1)
                {
                    log.EscribirError("No se guardo el log de pago para la transaccion" + tran.tran_strReferencia.ToString());
                }
                return true;
            }
            else
            {
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuniquese con su gimnasio. IdTransaction: " + tran.tran_intTransactionId);
            }
        }


        //Fin Wompi

        //Inicio - Openpay 

        public class DatosOpenpay
        {
            /// <summary>
            /// Reply of getSessionSubscriptionOP: the branch's merchant data, the sandbox flag, and
            /// the DatosPago whose reference must come back as datosPagoOpenpay.reference in
            /// ContinuarRecurrenciaOpenpay.
            /// </summary>
            public eDataCommerce dataCommerce { get; set; }
            public bool setSandboxModeRecurrencia { get; set; }
            public DatosPago datosPago { get; set; }
            
        }
        public class dataOpenpay
        {
            /// <summary>
            /// Token payload posted to ContinuarRecurrenciaOpenpay: id is stored as the token id
            /// and must be non-empty, and card supplies the brand and card number.
            /// </summary>
            public CardOpenpay card {  get; set; }
            public string id {  get; set; }
        }
        public class CardOpenpay
        {
            /// <summary>
            /// Of these fields, brand and card_number are read on this page; card_number needs at
            /// least four characters because its last four are taken with Substring.
            /// </summary>
            public string address {  get; set; }
            public string brand {  get; set; }
            public string card_number {  get; set; }
            public string creation_date {  get; set; }
            public string expiration_month {  get; set; }
            public string expiration_year {  get; set; }
            public string holder_name {  get; set; }
        }
        [WebMethod]
        public static DatosOpenpay getSessionSubscriptionOP()
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }

            // Gym, client and branch for the Openpay setup come from the session.
            return getSessionSubscriptionOpenpay(SessionObj.cdgimnasio, SessionObj.IdentificacionUsuario, SessionObj.IdSucursal);
        }

        /// <summary>
        /// Openpay variant: requires the DataCommerce record for the gym, branch and method 2,
        /// throwing when it is missing, works out the sandbox flag, builds the same zero-value
        /// DatosPago and pending transaction as the other flows, and returns the merchant data,
        /// flag and DatosPago together.
        /// </summary>
        private static DatosOpenpay getSessionSubscriptionOpenpay(int cdgimnasio, string identidicacion, int sucId)
        {

            DatosOpenpay DatosOpenpay = new DatosOpenpay();

            int typeID = 0;

            gim_clientes clienteByIdBase = new gim_clientes();
            ClientesBll clibll = new ClientesBll();
            clienteByIdBase = clibll.GetClienteByIdentificacionYGym(identidicacion, cdgimnasio);

            if (clienteByIdBase != null)
            {
                typeID = Convert.ToInt32(clienteByIdBase.cli_tipo_identifi == null ? 0 : clienteByIdBase.cli_tipo_identifi);
            }

            EquivalenciasBLL tipoIdentificacionbll = new EquivalenciasBLL();
            gim_Equivalencias tipoIdentificacion = tipoIdentificacionbll.GetEquivalencia("gim_tipo_identificacion", typeID, cdgimnasio, 3, 0);

            string tipoIdentificacion1 = "";

            if (tipoIdentificacion != null)
            {
                tipoIdentificacion1 = tipoIdentificacion.equi_strEquivalencia;
            }

            //info gym 
            DataCommerceBll DataCommerceBll = new DataCommerceBll(cdgimnasio);
            eDataCommerce DataCommerce = new eDataCommerce();
            // This flow checks the DataCommerce record up front; the save methods reach the same
            // record later and dereference it there.
            DataCommerce = DataCommerceBll.getByGymBranchPaymentMethod(cdgimnasio, sucId, 2);

            if (DataCommerce == null)
            {
                throw new Exception("No hay Datos de comercio Configurados en SYLATO");
            }

            
            RespuestaRegistro RespRegis = new RespuestaRegistro();


            PaymentGateway gatewayC = new PaymentGateway();
            PaymentGatewayBll gatewayCBll = new PaymentGatewayBll(cdgimnasio);
            gatewayC = gatewayCBll.getPaymenGatewayByGym(cdgimnasio);

            bool setSandboxModeRecurrencia = false;


            // Sandbox is off only for gateway code "07" with PaymentGatewayID 14; every other
            // combination, such as code "07" with a different id, turns it on.
            if (gatewayC.Code == "07" && gatewayC.PaymentGatewayID == 14)
            {
                setSandboxModeRecurrencia = false;
            }
            else
            {
                setSandboxModeRecurrencia = true;
            }
            DatosPago retornoPasarela4 = new DatosPago();

            retornoPasarela4.automaticDebit = 2;
            retornoPasarela4.reference = DateTime.Now.ToString("yyMMddHHmmss") + cdgimnasio + identidicacion;
            retornoPasarela4.idBranch = sucId;
            retornoPasarela4.ipAdress = "192.168.1.254";
            retornoPasarela4.userAgent = "Chrome/59.0.3071.86";
            retornoPasarela4.cdgimnasio = cdgimnasio;
            retornoPasarela4.idClient = identidicacion;
            retornoPasarela4.typeIdentifi = tipoIdentificacion1;
            retornoPasarela4.email = clienteByIdBase.cli_mail;
            retornoPasarela4.surname = clienteByIdBase.cli_primer_apellido + " " + clienteByIdBase.cli_segundo_apellido;
            retornoPasarela4.nameClient = clienteByIdBase.cli_nombres;
            retornoPasarela4.value_CI = 0;
            retornoPasarela4.value_SI = 0;
            retornoPasarela4.valueAdi_CI = 0;
            retornoPasarela4.valueAdi_SI = 0;
            retornoPasarela4.initDate = DateTime.Now;
            retornoPasarela4.namePLan = "";
            retornoPasarela4.nameBranch = "";


            string responseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
                + HttpContext.Current.Request.ApplicationPath.ToString()
                + "/Cliente/AnswerTokenize.aspx?id=" + retornoPasarela4.cdgimnasio + "&ref=" + retornoPasarela4.reference;


            
            //INSERTAR TRANSACCION 
            if (saveTransactionPendingSubscriptionOpenpay(retornoPasarela4))
            {
                //ok
            }
            else
            {
                throw new Exception("Ocurrió un error al generar la transacción");
            }

            DatosOpenpay.dataCommerce = DataCommerce;
            DatosOpenpay.setSandboxModeRecurrencia = setSandboxModeRecurrencia;
            DatosOpenpay.datosPago = retornoPasarela4;
            if (DatosOpenpay != null)
            {
                return DatosOpenpay;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Same as saveTransactionPendingSubscriptionWompi; the Openpay flow also starts with an
        /// empty strTransactionId.
        /// </summary>
        private static Boolean saveTransactionPendingSubscriptionOpenpay(AppCode.Pagos.DatosPago dp)
        {
            Funciones fun = new Funciones();
            dLogs log = new dLogs();
            DataCommerceBll bllDC = new DataCommerceBll();
            eDataCommerce dc = new eDataCommerce();

            dc = bllDC.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, 2);//Metodo 2 -SUBSCRIPTION

            PEL_Transaccion tran = new PEL_Transaccion();
            tran.cdgimnasio = dp.cdgimnasio;
            tran.tran_bitUsada = false;
            tran.tran_dtmFecha = DateTime.Now;
            tran.tran_intTransactionId = 1;
            tran.strTransactionId = "";
            tran.tran_strEstado = "PENDIENTE";
            tran.tran_strReferencia = dp.reference;
            tran.tran_strTipoPago = "SUBSCRIPCIÓN";
            tran.tran_Identificador = dc.identifier;
            tran.tran_LlaveTransaccional = dc.transactionalKey;
            tran.tran_LlaveMD5 = "";
            tran.MerchantID = dc.merchantID;
            tran.AccountID = dc.accountID;
            tran.PaymentMethodID = 2;
            tran.tran_strAutorizacion_CUS = "";
            tran.tran_strCodigoFranquicia = "";
            tran.tran_strMedioPago = "";
            tran.tran_strNombreBanco = "";
            tran.tran_strReasonCode = "";
            tran.tran_strReasonText = "";
            tran.tran_strTipoMoneda = "";
            tran.tran_strTokenUtilizado = "";
            tran.tran_PaymentGatewayId = fun.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;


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
            if (fun.IsNumeric(dp.idClient.Trim()))
            {
                det.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes clienteByIdBase = new gim_clientes();
                ClientesBll clibll = new ClientesBll();
                clienteByIdBase = clibll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (clienteByIdBase != null)
                {
                    det.det_strIdentificacion = clienteByIdBase.cli_identifi.ToString().Trim();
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



            var transact2 = new PEL_TransaccionesBll();

            if (transact2.InsertTransaction(tran, det))
            {
                LogPagosBll logBll = new LogPagosBll();
                int responseLog = logBll.InsertLogPago(tran.tran_strReferencia, tran.cdgimnasio);
                if (responseLog != 1)
                {
                    log.EscribirError("No se guardo el log de pago para la transaccion" + tran.tran_strReferencia.ToString());
                }
                return true;
            }
            else
            {
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuniquese con su gimnasio. IdTransaction: " + tran.tran_intTransactionId);
            }
        }

        /// <summary>
        /// Completes Openpay tokenization for a reference created by getSessionSubscriptionOP. The
        /// transaction and detail must exist in the session's gym and belong to the session client,
        /// and the token id must be non-empty and not yet stored. The token is inserted inactive,
        /// an Openpay customer is created if the client has no ID_Openpay, the card is attached
        /// with the token, and the transaction is marked APROBADA with code "07" before
        /// updateTokenEstado; returns true or throws.
        /// </summary>
        [WebMethod]
        public static Boolean ContinuarRecurrenciaOpenpay(string deviceSessionId, dataOpenpay datosTokenOpenPay, Solnotra.NorriVo.AppCode.PaymentGateway_.Openpay.DatosPagoOpenpay datosPagoOpenpay)
        {
            Session.ObjSession SessionObj = new Session.ObjSession();
            SessionObj = (Session.ObjSession)HttpContext.Current.Session["Cliente"];
            if (SessionObj == null)
            {
                throw new Exception("SessionFailed");
            }

            string token = "";

            Solnotra.NorriVo.AppCode.PaymentGateway_.Openpay.Openpay openpay = new Solnotra.NorriVo.AppCode.PaymentGateway_.Openpay.Openpay();
            Boolean creacionClienteOpenpay = false;
            Boolean creacionTarjetaOpenpay = false;


            PEL_TransaccionesBll transacciones = new PEL_TransaccionesBll(SessionObj.cdgimnasio);
            PEL_Transaccion tran = new PEL_Transaccion();
            PEL_TransaccionDetalle detTran = new PEL_TransaccionDetalle();

            string refePasarela = datosPagoOpenpay.reference;

            // Transaction and detail are both looked up by that reference in the session's gym,
            // and either one missing throws.
            tran = transacciones.GetTransactionByReferencia(refePasarela, SessionObj.cdgimnasio);
            if (tran == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            detTran = transacciones.GetTransactionDetalleByReferencia(refePasarela, SessionObj.cdgimnasio);

            if (detTran == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            // Ownership passes on a direct match or, failing that, when the client found by the
            // session identification has a cli_identifi equal to the detail's. This pairs with the
            // save methods storing cli_identifi for non-numeric identifications: a session
            // identification AB1 whose client has cli_identifi 555 matches a detail holding "555".
            if (!mismoCliente(detTran.det_strIdentificacion, SessionObj.IdentificacionUsuario))
            {
                gim_clientes clienteSesion = new ClientesBll().GetClienteByIdentifiString(SessionObj.IdentificacionUsuario.Trim(), SessionObj.cdgimnasio);
                if (clienteSesion == null || !mismoCliente(clienteSesion.cli_identifi.ToString(), detTran.det_strIdentificacion))
                {
                    throw new Exception("No se encontró la transacción enviada");
                }
            }

            string ultimos4 = "";
            // Storing the token and every Openpay call below require a non-empty token id.
            if (datosTokenOpenPay.id != null && datosTokenOpenPay.id != "")
            {
                token = datosTokenOpenPay.id;

                PEL_Tokens tokenAInsertar = new PEL_Tokens();
                PEL_Tokens tokenObj = new PEL_Tokens();
                PEL_TokenBll tokenB = new PEL_TokenBll();

                tokenObj = tokenB.GetTokenByIdToken(datosTokenOpenPay.id);
                if (tokenObj == null)
                {
                    tokenAInsertar.cdgimnasio = SessionObj.cdgimnasio;
                    tokenAInsertar.tk_Franquicia = datosTokenOpenPay.card.brand;
                    tokenAInsertar.tk_Identificacion = SessionObj.IdentificacionUsuario;
                    tokenAInsertar.tk_NombreBanco = "";
                    // Openpay card tokens are stored with one installment and the device session
                    // id.
                    tokenAInsertar.tk_NumeroCuotas = 1;
                    tokenAInsertar.tk_TokenId = token;
                    tokenAInsertar.tk_UltimosCuatro = "";
                    tokenAInsertar.tk_Activa = false;

                    tokenAInsertar.DeviceSessionId = deviceSessionId;
                    // Last four characters of card_number; for a 16-character number this is
                    // Substring(12, 4).
                    ultimos4 = datosTokenOpenPay.card.card_number.Substring(datosTokenOpenPay.card.card_number.Length - 4, 4);
                    tokenAInsertar.tk_UltimosCuatro = ultimos4;

                    if (tokenB.InsertToken(tokenAInsertar))
                    {
                        LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
                        LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();
                        log.cdgimnasio = SessionObj.cdgimnasio;
                        log.IdentificacionCliente = SessionObj.IdentificacionUsuario;
                        log.FechaCreacion = DateTime.Now;
                        log.UsuarioCreacion = SessionObj.NombreUsuario;
                        log.Descripcion = "Tokenizacion Openpay: " + token;
                        logBll.Insert(log);
                    }
                    else
                    {
                        throw new Exception("Hubo un problema al insertar el token en la tabla de Tokens");
                    }
                }
                else
                {
                    throw new Exception("El token ya existe en la tabla de PEL_Tokens");
                }

                gim_clientes clienteObj = new gim_clientes();
                ClientesBll clientesB = new ClientesBll(SessionObj.cdgimnasio);
                // The client is looked up by the detail's identification, first with
                // GetClienteByIdentificacion and then with the string lookup, since the detail may
                // hold either form.
                clienteObj = clientesB.GetClienteByIdentificacion(detTran.det_strIdentificacion, SessionObj.cdgimnasio);


                if (clienteObj == null)
                {
                    clienteObj = clientesB.GetClienteByIdentificacionStringYGym(detTran.det_strIdentificacion, SessionObj.cdgimnasio);
                }

                if (clienteObj != null)
                {
                    // A client without ID_Openpay first gets an Openpay customer, then the card; a
                    // client that already has one only gets the card.
                    if (clienteObj.ID_Openpay == null || clienteObj.ID_Openpay == "")
                    {
                        // Both Openpay calls receive the session, device session id, token,
                        // payment data and the transaction with its detail.
                        creacionClienteOpenpay = openpay.crearClienteOpenPaySESIONCLIENTES(SessionObj, deviceSessionId, token, datosPagoOpenpay, tran, detTran);
                        if (creacionClienteOpenpay)
                        {
                            creacionTarjetaOpenpay = openpay.crearTarjetaConTokenSESIONCLIENTES(SessionObj, deviceSessionId, token, datosPagoOpenpay, tran, detTran);
                            if (creacionTarjetaOpenpay)
                            {
                                string refePasar = datosPagoOpenpay.reference;

                                PEL_Transaccion tran1 = new PEL_Transaccion();
                                // The transaction is read again by reference, and this fresh copy
                                // is the one approved and saved.
                                tran1 = transacciones.GetTransactionByReferencia(refePasar, SessionObj.cdgimnasio);
                                if (tran == null)
                                {
                                    throw new Exception("No se encontró la transacción enviada");
                                }
                                tran1.tran_strEstado = "APROBADA";
                                tran1.tran_strReasonText = "Aprobada";
                                tran1.tran_strReasonCode = "";
                                tran1.tran_strTokenUtilizado = token;
                                tran1.tran_LlaveMD5 = "";
                                tran1.CodigoPasarela = "07";
                                tran1.tran_intTransactionId = 1;

                                // updateTokenEstado runs only after the transaction update
                                // succeeds; any earlier throw leaves the inserted token inactive.
                                if (transacciones.updateTransaction(tran1))
                                {
                                    tokenB.updateTokenEstado(tokenAInsertar);
                                    return true;
                                }
                                else
                                {
                                    throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN");
                                }
                            }
                            else
                            {
                                throw new Exception("No se pudo crear un token con tarjeta en Openpay");
                            }
                        }
                        else
                        {
                            throw new Exception("No se puedo crear una tarjeta con token en Openpay");
                        }
                    }
                    else
                    {
                        creacionTarjetaOpenpay = openpay.crearTarjetaConTokenSESIONCLIENTES(SessionObj, deviceSessionId, token, datosPagoOpenpay, tran, detTran);
                        if (creacionTarjetaOpenpay)
                        {
                            string refePasar = datosPagoOpenpay.reference;

                            PEL_Transaccion tran2 = new PEL_Transaccion();
                            tran2 = transacciones.GetTransactionByReferencia(refePasar, SessionObj.cdgimnasio);
                            if (tran == null)
                            {
                                throw new Exception("No se encontró la transacción enviada");
                            }
                            tran2.tran_strEstado = "APROBADA";
                            tran2.tran_strReasonText = "Aprobada";
                            tran2.tran_strReasonCode = "";
                            tran2.tran_strTokenUtilizado = token;
                            tran2.tran_LlaveMD5 = "";
                            tran2.CodigoPasarela = "07";
                            tran2.tran_intTransactionId = 1;

                            if (transacciones.updateTransaction(tran2))
                            {
                                tokenB.updateTokenEstado(tokenAInsertar);
                                return true;
                            }
                            else
                            {
                                throw new Exception("Ocurrio un Problema al Actualizar la Transacción de SUBSCRIPCIÓN");
                            }
                        }
                        else
                        {
                            throw new Exception("No se pudo crear un token con tarjeta en Openpay");
                        }
                    }
                }
                else
                {
                    // The token row has already been inserted when this is thrown.
                    throw new Exception("El cliente no se encuentra registrado en SYLATO");
                }
            }
            else
            {
                // An empty token id throws before any token, customer or transaction change.
                throw new Exception("No se tokenizo la tarjeta usando la pasarela de pagos Openpay");
            }
        }
        //Fin Openpay
    }
}
