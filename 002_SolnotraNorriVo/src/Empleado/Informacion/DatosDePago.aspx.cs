/*
 * Backs an employee page whose static page methods manage one gym client's payment setup: saved
 * card tokens, recurring card charges, bank accounts and bank debits, cancellations with a reason,
 * and gateway card tokenization. Each public [WebMethod] reads the ObjSession stored under
 * Session["Empleado"], throws "SessionFailed" when it is missing, and hands the session's
 * cdgimnasio to a private worker, so every read and write is scoped to that gym. Workers check the
 * referenced rows first and throw an Exception with a Spanish user message on a missing row or
 * failed write. Only then do they persist and append a LogMovimientoDebitoAutomatico entry.
 * Tokenization takes two calls: getSessionSubscription stores a PENDIENTE transaction under a new
 * reference, and processTransaction later consumes that same reference.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.PaymentGateway_;
using Solnotra.NorriVo.AppCode.Pagos;
using PlaceToPay = Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;
using System.Data;
using System.Collections.Generic;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_DatosDePago : System.Web.UI.Page
    {
        /// <summary>
        /// Page_Load only checks that a session exists. The client data shown on the page is
        /// fetched afterwards through the page methods below.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            #region Validación sesion
            // When RegistrarSesion.ValidarSiHaySesion returns false, the handler returns at once
            // and does no further work in this request.
            if (!RegistrarSesion.ValidarSiHaySesion())
            {
                return;
            }
            #endregion
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)Session["Empleado"];
        }

        /// <summary>
        /// Returns the list ClientesBll.getClientsByGym gives for the gym. The gym code is passed
        /// both to the BLL constructor and to the query itself.
        /// </summary>
        private static List<eCliente> getClients(int cdgimnasio)
        {
            List<eCliente> result = new List<eCliente>();
            ClientesBll cBll = new ClientesBll(cdgimnasio);
            result = cBll.getClientsByGym(cdgimnasio);
            return result;
        }


        /// <summary>
        /// Looks up the client's active recurring card charge by identification and gym. Whatever
        /// the BLL returns is placed unchanged into eDatosPago.debAuto by getDatosPago.
        /// </summary>
        private static eDebAuto getDebitoAutomatico(string identificacion, int cdgimnasio)
        {
            PEL_CobrosRecurrentesBll recurren = new PEL_CobrosRecurrentesBll(cdgimnasio);
            return recurren.GetListaDebAutoActiveByCliente(identificacion, cdgimnasio);
        }

        /// <summary>
        /// Builds one sucursalyPlanes entry per branch of the gym, each holding the branch code,
        /// the branch name and the plans offered there. The plan query depends on the client's plan
        /// history: when dtPlanAllClients returns no rows, GetPlansByBranch is used; otherwise
        /// GetPlansByBranch2 is used. The entries follow the order listaSucursalesByGym returns.
        /// </summary>
        private static List<sucursalyPlanes> getSucursalYPlanes(string identificacion, int cdgimnasio)
        {
            List<sucursalyPlanes> sucuyplanes = new List<sucursalyPlanes>();
            List<gim_sucursales> Branches = new List<gim_sucursales>();
            SucursalesBll sucBll = new SucursalesBll(cdgimnasio);
            PlanesBll pBll = new PlanesBll(cdgimnasio);
            Branches = sucBll.listaSucursalesByGym(cdgimnasio);
            PlanesUsuarioBll puBll = new PlanesUsuarioBll(cdgimnasio);
            PlanesUsuarioEspecialBll puEBll = new PlanesUsuarioEspecialBll(cdgimnasio);
            DataTable planes = new DataTable();
            DataTable courtesys = new DataTable();
            bool esPromocionReferido = false;
            // The identification is trimmed before each query, so surrounding spaces sent by the
            // caller do not hide the client's rows.
            planes = puBll.dtPlanAllClients(identificacion.Trim(), cdgimnasio);
            // The flag ends up true exactly when no plan rows come back. The courtesy lookup does
            // run in that case, but both of its outcomes leave the flag true, so it never changes
            // which plan query is chosen.
            if (planes.Rows.Count == 0)
            {
                esPromocionReferido = true;
                courtesys = puEBll.dtCortesiasAllClients(identificacion.Trim(), cdgimnasio);
                if (courtesys.Rows.Count == 0)
                {
                    esPromocionReferido = true;
                }
            }
            else
            {
                esPromocionReferido = false;
            }
            // Example: a gym with branches 1 and 2 and a client with no plan rows yields two
            // entries, each filled by GetPlansByBranch with its own branch id.
            foreach (gim_sucursales item in Branches)
            {
                sucursalyPlanes sucu = new sucursalyPlanes();
                eBranch branh = new eBranch();
                branh.codigo = item.suc_intpkIdentificacion;
                branh.nombre = item.suc_strNombre.ToString();
                List<ePlan> plans = new List<ePlan>();
                if (esPromocionReferido)
                {
                    plans = pBll.GetPlansByBranch(cdgimnasio, item.suc_intpkIdentificacion);
                }
                else
                {
                    plans = pBll.GetPlansByBranch2(cdgimnasio, item.suc_intpkIdentificacion);
                }
                sucu.sucursal = branh;
                sucu.planes = plans;
                sucuyplanes.Add(sucu);

            }
            return sucuyplanes;
        }

        /// <summary>
        /// Returns the client's stored card tokens for the gym. PEL_TokenBll is built without a gym
        /// code, so the gym filter comes only from the argument passed to GetListTokenByCliente.
        /// </summary>
        private static List<eToken> getTokenByIdentificacion(int cdgimnasio, string identificacion)
        {
            PEL_TokenBll tBll = new PEL_TokenBll();
            List<eToken> tokens = new List<eToken>();
            tokens = tBll.GetListTokenByCliente(identificacion, cdgimnasio);
            return tokens;
        }

        /// <summary>
        /// Returns an eFactura holding only fechaVcto, formatted as dd-MM-yyyy, for the client's
        /// latest plan while that plan has not expired; otherwise it returns null. Only an expiry
        /// strictly before today's date is rejected. For example, a plan expiring today is still
        /// returned, while one that expired yesterday gives null. A missing plan also gives null.
        /// </summary>
        private static eFactura getPlanActivo(string identifi, int cdgimnasio)
        {
            eFactura planActivo = new eFactura();
            PlanesUsuarioBll puBll = new PlanesUsuarioBll(cdgimnasio);
            gim_planes_usuario planUsuario = new gim_planes_usuario();
            planActivo = null;
            planUsuario = puBll.GetUltimoPlanDelCliente(identifi, cdgimnasio);
            if (planUsuario != null)
            {
                planActivo = new eFactura();
                // The stored text and the comparison both use only the date part, so the time of
                // day in plusu_fecha_vcto never changes the outcome.
                planActivo.fechaVcto = Convert.ToDateTime(planUsuario.plusu_fecha_vcto).Date.ToString("dd-MM-yyyy");
                if (Convert.ToDateTime(planUsuario.plusu_fecha_vcto).Date < DateTime.Now.Date)
                    return null;
            }
            else
            {
                planActivo = null;
            }
            return planActivo;
        }

        /// <summary>
        /// Gathers everything the page shows for one client into a single eDatosPago. It includes
        /// the active recurring card charge, the active bank debit, all of the client's bank
        /// accounts, the branch and plan catalog, and saved card tokens. It also adds the banks
        /// available for account debit, the current plan and which account types the gym accepts.
        /// Each piece comes from its own query, so an empty piece does not stop the others from
        /// being filled.
        /// </summary>
        private static eDatosPago getDatosPago(string identifi, int cdgimnasio)
        {
            // nameClient is never assigned again, so clientName is always returned as an empty
            // string.
            string nameClient = "";
            eDatosPago datosPago = new eDatosPago();
            eDebAuto debAuto = new eDebAuto();
            debAuto = getDebitoAutomatico(identifi, cdgimnasio);
            eDebitAccount debitAccount = new eDebitAccount();//activeDebitAccount
            DebitAccountBll abll = new DebitAccountBll(cdgimnasio);
            debitAccount = abll.getActiveByClient(identifi, cdgimnasio);
            List<eAccountDebitAccount> accounts = new List<eAccountDebitAccount>();
            AccountDebitAccountBll bll = new AccountDebitAccountBll(cdgimnasio);
            accounts = bll.getAccountsByClientAll(identifi, cdgimnasio);
            tblConfiguracion configurations = new tblConfiguracion();
            ConfiguracionBll confBll = new ConfiguracionBll(cdgimnasio);
            // The configuration row supplies the savingAccount and checkingAccount switches set at
            // the end of this method.
            configurations = confBll.GetConfiguration(cdgimnasio);

            List<sucursalyPlanes> planesBranches = new List<sucursalyPlanes>();
            planesBranches = getSucursalYPlanes(identifi, cdgimnasio);
            List<eToken> token = new List<eToken>();
            token = getTokenByIdentificacion(cdgimnasio, identifi);


            List<eBank> banks = new List<eBank>();
            BankBll bll_1 = new BankBll();
            banks = bll_1.getByDebitAccount(cdgimnasio);
            datosPago.banks = banks;

            datosPago.debAuto = debAuto;
            datosPago.mediosPago = token;
            datosPago.sucursal = planesBranches;
            datosPago.planActivo = getPlanActivo(identifi, cdgimnasio);
            // btnCancelar is always true in the result; permiteCancelar is not consulted.
            datosPago.btnCancelar = true;
            datosPago.debitAccount = debitAccount;
            datosPago.mediosPagoDC = accounts;
            datosPago.clientID = identifi;
            datosPago.clientName = nameClient;
            // A null setting in tblConfiguracion counts as false, so a gym with nothing configured
            // offers neither account type. A set value goes through Convert.ToBoolean.
            datosPago.savingAccount = configurations.SavingAccount != null ? Convert.ToBoolean(configurations.SavingAccount) : false;
            datosPago.checkingAccount = configurations.CheckingAccount != null ? Convert.ToBoolean(configurations.CheckingAccount) : false;
            return datosPago;
        }


        /// <summary>
        /// Always returns true without reading the gym code.
        /// </summary>
        private static bool permiteCancelar(int cdgimnasio)
        {
            bool y = true;
            return y;
        }

        /// <summary>
        /// Creates or updates the client's recurring card charge and returns a Spanish success
        /// message. ValidateDebAuto runs before any write, so a missing branch, plan or token stops
        /// the save. An idDebitoAutomatico of 0 means a new charge: it is inserted, and then the
        /// client's bank debit records are removed through inactiveDebitAccount, so the card charge
        /// replaces them. A non-zero id updates that row instead. A failed insert or update throws
        /// rather than returning.
        /// </summary>
        private static string saveActiveDebAuto(eDebAuto debAuto, int cdgimnasio, string identifi, string usuario)
        {
            PEL_CobrosRecurrentesBll cRBll = new PEL_CobrosRecurrentesBll(cdgimnasio);
            PEL_CobrosRecurrentes cobroRe = new PEL_CobrosRecurrentes();
            // The log entry is filled in here but inserted only after a successful insert or
            // update, so a failed save leaves no log row.
            LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
            LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();

            log.cdgimnasio = cdgimnasio;
            log.IdentificacionCliente = identifi;
            log.FechaCreacion = DateTime.Now;
            log.UsuarioCreacion = usuario;


            ValidateDebAuto(debAuto, cdgimnasio, identifi);

            cobroRe.cdgimnasio = cdgimnasio;
            cobroRe.cr_bitEstado = true;
            // fechaSiguienteCobro is turned into text and parsed back with Convert.ToDateTime. Its
            // text must therefore parse under the server's current culture, or the save throws
            // before any write.
            cobroRe.cr_dtmFechaSiguientePago = Convert.ToDateTime(debAuto.fechaSiguienteCobro.ToString());
            // Every save resets the retry counter to 0, stamps today's date as the last retry and
            // stores the charge as active, including on updates.
            cobroRe.cr_dtmFechaUltimoReintento = DateTime.Now.Date;
            cobroRe.cr_Id = debAuto.idDebitoAutomatico;
            cobroRe.cr_intIdPlan = debAuto.idPlan;
            cobroRe.cr_intIdSucursal = debAuto.idSucursal;
            cobroRe.cr_intReintentos = 0;
            cobroRe.cr_strIdentificacion = identifi;
            cobroRe.FK_strTokenUtilizado = debAuto.token;

            if (cobroRe.cr_Id == 0)
            {
                if (cRBll.InsertCobroRecurrente(cobroRe))

                {
                    // The bank debit removal runs only after the card charge insert succeeds, so a
                    // failed insert leaves the existing debit in place. Updates never remove bank
                    // debits.
                    inactiveDebitAccount(identifi, cdgimnasio);
                    log.Descripcion = "Activación debito automático";
                    logBll.Insert(log);
                    return "Se guardó satisfactoriamente";
                }
                else
                {
                    throw new Exception("No se pudo guardar el debito automático");
                }
            }
            else
            {
                if (cRBll.Update(cobroRe))
                {
                    log.Descripcion = "Actualización debito automático";
                    logBll.Insert(log);
                    return "Se actualizó satisfactoriamente";
                }
                else
                {
                    throw new Exception("No se pudo actualizar debito automático");
                }

            }
        }

        /// <summary>
        /// Removes all bank debit records of the client through DebitAccountBll.deleteByClient. The
        /// registered bank accounts themselves are not changed by this call.
        /// </summary>
        private static void inactiveDebitAccount(string identifi, int cdgimnasio)
        {
            DebitAccountBll bll = new DebitAccountBll(cdgimnasio);
            AccountDebitAccountBll accountBll = new AccountDebitAccountBll(cdgimnasio);
            bll.deleteByClient(identifi, cdgimnasio);
        }

        /// <summary>
        /// Checks that the branch, plan and token named by the request exist, throwing on the first
        /// missing one in that order. All three lookups run before any check. The token lookup
        /// matches both the token id and the client's identification, so a token saved for another
        /// client counts as missing.
        /// </summary>
        private static void ValidateDebAuto(eDebAuto debAuto, int cdgimnasio, string identificacion)
        {
            gim_sucursales sucu = new gim_sucursales();
            SucursalesBll sbll = new SucursalesBll(cdgimnasio);
            sucu = sbll.GetSucursalById(debAuto.idSucursal, cdgimnasio);

            gim_planes plan = new gim_planes();
            PlanesBll pbll = new PlanesBll(cdgimnasio);
            plan = pbll.GetPlanByIdPlan(debAuto.idPlan, cdgimnasio);

            PEL_Tokens token = new PEL_Tokens();
            PEL_TokenBll tbll = new PEL_TokenBll();
            token = tbll.GetTokenByIdTokenAndIdentificacion(debAuto.token, identificacion);


            if (sucu == null)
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
        /// Lists the gym's cancellation reasons. Their ids are what ValidarMotivo accepts when a
        /// cancellation is later sent.
        /// </summary>
        private static List<gim_motivoscancel> getMotivosCancelacion(int cdgimnasio)
        {
            MotivosCancelacionBll mBll = new MotivosCancelacionBll();
            List<gim_motivoscancel> lista = mBll.listadoMotivos(cdgimnasio);
            return lista;
        }

        /// <summary>
        /// Cancels a recurring card charge. The gym must exist, then the charge, its plan, branch
        /// and token must resolve, and the reason id must be valid; only after all of these pass is
        /// the charge deleted. After deletion, a log row is written and the client is emailed with
        /// the plan description, the card's last four digits and the branch name. The plan, branch
        /// and token are resolved before the delete because the email needs them afterwards.
        /// </summary>
        private static bool cancelarDebitoAutomatico(string identificacion, int idDebitoAutomatico, int cdgimnasio, int motivoId, string comentarios
            , string usuario)
        {
            gim_gimnasio gim = new gim_gimnasio();
            GimnasioBll gba = new GimnasioBll(cdgimnasio);
            gim = gba.GetGymById(cdgimnasio);
            if (gim != null)
            {
                PEL_CobrosRecurrentes cobroRecurrente = new PEL_CobrosRecurrentes();
                gim_planes plan = new gim_planes();
                PEL_Tokens token = new PEL_Tokens();
                gim_sucursales sucu = new gim_sucursales();

                // The charge is loaded by id alone. Its own stored plan, branch and token ids then
                // drive the remaining checks, rather than values from the request.
                cobroRecurrente = ValidarCobroRecurrente(idDebitoAutomatico, cdgimnasio);
                plan = ValidarPlan(cobroRecurrente.cr_intIdPlan, cdgimnasio);
                sucu = ValidarSucursal(cobroRecurrente.cr_intIdSucursal, cdgimnasio);
                token = ValidarToken(cobroRecurrente.FK_strTokenUtilizado, cdgimnasio);
                ValidarMotivo(motivoId, cdgimnasio);

                // The delete combines the identification from the request with the plan, branch
                // and id stored on the charge.
                if (BorrarDebitoAutomatico(identificacion, cobroRecurrente.cr_intIdPlan, cobroRecurrente.cr_intIdSucursal, cdgimnasio
                    , cobroRecurrente.cr_Id, motivoId, comentarios))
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
                    ClientesBll cBll = new ClientesBll(cdgimnasio);
                    // The client is reloaded for the email address and names. The message goes to
                    // cli_mail, and its subject carries the gym name, the identification, the
                    // email and the first names.
                    cliente = cBll.GetClienteByIdentificacionYGym(identificacion, cdgimnasio);
                    EnvioMail correo = new EnvioMail();
                    correo.Enviar_Correo_Desde_Gimnasio(cdgimnasio, cliente.cli_mail, gim.gim_nombre_gimnasio + " - Cancelacion de plan del cliente: " +
                        identificacion + " " + cliente.cli_mail + " " + cliente.cli_nombres, correo.Cuerpo_Correo_CancelacionRecurrencia(
                        cliente.cli_nombres, cliente.cli_mail, cdgimnasio, plan.pla_descripc, token.tk_UltimosCuatro, sucu.suc_strNombre));
                    return true;
                }
                else
                {
                    throw new Exception("Ocurrió un error al cancelar el débito automático. Por favor intente de nuevo.");
                }
            }
            else
            {
                throw new Exception("El gimnasio no existe");
            }
        }

        /// <summary>
        /// Cancels a bank debit along the same lines as the card path. The record comes from
        /// DebitAccountBll and must carry the session's gym code, and the linked bank account must
        /// exist and pass isAccountOfGym. Plan, branch, account and reason are all validated before
        /// deleteDebitAccount runs. The email shows the account number where the card path shows
        /// the last four digits.
        /// </summary>
        private static bool cancelDebitAccount(string identificacion, int idDebitoAutomatico, int cdgimnasio, int motivoId, string comentarios, string usuario)
        {
            gim_gimnasio gim = new gim_gimnasio();
            GimnasioBll gba = new GimnasioBll(cdgimnasio);
            gim = gba.GetGymById(cdgimnasio);
            if (gim != null)
            {
                DebitAccountBll daBLL = new DebitAccountBll(cdgimnasio);
                eDebitAccount debitAccount = new eDebitAccount();


                debitAccount = daBLL.get(idDebitoAutomatico);
                // A debit stored under another gym code is reported as missing, exactly like a row
                // that does not exist.
                if (debitAccount == null || debitAccount.cdgimnasio != cdgimnasio)
                {
                    throw new Exception("No exiete el debito a tu cuenta enviado");
                }

                gim_planes plan = new gim_planes();
                eAccountDebitAccount account = new eAccountDebitAccount();
                AccountDebitAccountBll adaBll = new AccountDebitAccountBll(cdgimnasio);
                account = adaBll.get(debitAccount.accountDebitAccountID);
                gim_sucursales sucu = new gim_sucursales();


                plan = ValidarPlan(debitAccount.planID, cdgimnasio);
                sucu = ValidarSucursal(debitAccount.branchID, cdgimnasio);

                // The account check comes after plan and branch validation, so a missing plan or
                // branch is reported before a missing account.
                if (account == null || !isAccountOfGym(account, cdgimnasio))
                {
                    throw new Exception("No existe la cuenta asociada al débito");
                }

                ValidarMotivo(motivoId, cdgimnasio);

                // The delete uses the plan, branch and id stored on the debit record; only the
                // identification comes from the request.
                if (deleteDebitAccount(identificacion, debitAccount.planID, debitAccount.branchID, cdgimnasio, debitAccount.debitAccountID, motivoId, comentarios))
                {
                    LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
                    LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();

                    log.cdgimnasio = cdgimnasio;
                    log.IdentificacionCliente = identificacion;
                    log.FechaCreacion = DateTime.Now;
                    log.UsuarioCreacion = usuario;
                    log.Descripcion = "Cancelación debito a tu cuenta";
                    logBll.Insert(log);
                    gim_clientes cliente = new gim_clientes();
                    ClientesBll cBll = new ClientesBll(cdgimnasio);
                    cliente = cBll.GetClienteByIdentificacionYGym(identificacion, cdgimnasio);
                    EnvioMail correo = new EnvioMail();
                    correo.Enviar_Correo_Desde_Gimnasio(cdgimnasio, cliente.cli_mail, gim.gim_nombre_gimnasio + " - Cancelacion de plan del cliente: " +
                        identificacion + " " + cliente.cli_mail + " " + cliente.cli_nombres, correo.Cuerpo_Correo_CancelacionRecurrencia(
                        cliente.cli_nombres, cliente.cli_mail, cdgimnasio, plan.pla_descripc, account.accountNumber, sucu.suc_strNombre));
                    return true;
                }
                else
                {
                    throw new Exception("Ocurrió un error al cancelar el débito a tu cuenta. Por favor intente de nuevo.");
                }
            }
            else
            {
                throw new Exception("El gimnasio no existe");
            }
        }

        /// <summary>
        /// The four Validar helpers share one shape: look up the row by id within the gym, return
        /// it, or throw an Exception naming what was not found. Callers run them before any write
        /// so that nothing is deleted when a reference is missing.
        /// </summary>
        private static PEL_CobrosRecurrentes ValidarCobroRecurrente(int idCobro, int cdgimnasio)
        {
            PEL_CobrosRecurrentes cRe = new PEL_CobrosRecurrentes();
            PEL_CobrosRecurrentesBll crBll = new PEL_CobrosRecurrentesBll(cdgimnasio);
            cRe = crBll.GetCobroByid(idCobro, cdgimnasio);
            if (cRe != null)
                return cRe;
            else
                throw new Exception("El cobro enviado no existe");
        }

        /// <summary>
        /// Plan lookup through PlanesBll.GetPlanByIdPlan. Both cancellation paths use the returned
        /// row so the email can show pla_descripc.
        /// </summary>
        private static gim_planes ValidarPlan(int idPlan, int cdgimnasio)
        {
            gim_planes plan = new gim_planes();
            PlanesBll pbll = new PlanesBll(cdgimnasio);
            plan = pbll.GetPlanByIdPlan(idPlan, cdgimnasio);
            if (plan != null)
                return plan;
            else
                throw new Exception("El plan enviado no existe");
        }

        /// <summary>
        /// Branch lookup through SucursalesBll.GetSucursalById. The returned row provides
        /// suc_strNombre for the cancellation email.
        /// </summary>
        private static gim_sucursales ValidarSucursal(int idSuc, int cdgimnasio)
        {
            gim_sucursales sucu = new gim_sucursales();
            SucursalesBll sbll = new SucursalesBll(cdgimnasio);
            sucu = sbll.GetSucursalById(idSuc, cdgimnasio);
            if (sucu != null)
                return sucu;
            else
                throw new Exception("La sucursal enviada no existe");
        }

        /// <summary>
        /// Token lookup by token id and gym, without the client's identification, unlike the token
        /// check in ValidateDebAuto.
        /// </summary>
        private static PEL_Tokens ValidarToken(string tokenId, int cdgimnasio)
        {
            PEL_Tokens t = new PEL_Tokens();
            PEL_TokenBll tBll = new PEL_TokenBll();
            t = tBll.GetTokenByIdTokenAnGym(tokenId, cdgimnasio);
            if (t != null)
                return t;
            else
                throw new Exception("El token enviado no existe");
        }

        /// <summary>
        /// Deletes the recurring card charge with the fixed label "CANCELACION DÉBITO AUTOMÁTICO",
        /// the reason id and the comments. It returns true on success and throws otherwise, so
        /// callers never receive false.
        /// </summary>
        private static bool BorrarDebitoAutomatico(string identificacion, int idPlan, int idSuc, int cdgimnasio, int cobroId, int motivoId, string comentarios)
        {
            PEL_CobrosRecurrentesBll cBll = new PEL_CobrosRecurrentesBll(cdgimnasio);
            if (cBll.DeleteCobroRecurrente(identificacion, idPlan, idSuc, cdgimnasio, "CANCELACION DÉBITO AUTOMÁTICO", cobroId, motivoId, comentarios))
            {
                return true;
            }
            else
            {
                throw new Exception("Ocurrió un error al cancelar el débito automático. Por favor intente de nuevo.");
            }
        }

        /// <summary>
        /// Bank debit counterpart of BorrarDebitoAutomatico: it passes the label "CANCELACIÓN
        /// DÉBITO A TU CUENTA" to DebitAccountBll.deleteByID and likewise either returns true or
        /// throws.
        /// </summary>
        private static bool deleteDebitAccount(string identificacion, int idPlan, int idSuc, int cdgimnasio, int cobroId, int motivoId, string comentarios)
        {
            DebitAccountBll bll = new DebitAccountBll(cdgimnasio);
            if (bll.deleteByID(identificacion, idPlan, idSuc, cdgimnasio, "CANCELACIÓN DÉBITO A TU CUENTA", cobroId, motivoId, comentarios))
            {
                return true;
            }
            else
            {
                throw new Exception("Ocurrió un error al cancelar el débito a tu cuenta. Por favor intente de nuevo.");
            }
        }

        /// <summary>
        /// Returns silently when the reason id exists for the gym and throws otherwise. Both
        /// cancellation paths call it before deleting anything.
        /// </summary>
        private static void ValidarMotivo(int idMotivo, int cdgimnasio)
        {
            MotivosCancelacionBll mc = new MotivosCancelacionBll();
            gim_motivoscancel mot = new gim_motivoscancel();
            mot = mc.getMotivoCancel(idMotivo, cdgimnasio);
            if (mot != null)
            {
                return;
            }
            else
            {
                throw new Exception("El motivo enviado no existe");
            }
        }

        /// <summary>
        /// Decides whether a recurrence may be cancelled now. A null
        /// gim_bitcancelarecurrenciainmediata counts as allowed, and a null
        /// gim_diascancelarecurrencia counts as day 0. If immediate cancellation is allowed, or
        /// today's day of month is at most the configured day, it returns true. Otherwise it
        /// records a gim_cancela_recurrencia row for the client and returns false, throwing if that
        /// insert returns null. Example: with the setting at 10, the 8th returns true, while the
        /// 12th records the request and returns false.
        /// </summary>
        private static bool ValidarRecurrencia(int cdgimnasio, string identificacion)
        {
            GimnasioBll gbll = new GimnasioBll(cdgimnasio);
            gim_gimnasio gym = new gim_gimnasio();
            gym = gbll.GetGymById(cdgimnasio);
            // The flag is read through ToString and Convert.ToBoolean, so the stored value must
            // parse as a boolean.
            bool permitirHoy = gym.gim_bitcancelarecurrenciainmediata != null ? Convert.ToBoolean(gym.gim_bitcancelarecurrenciainmediata.ToString()) : true;
            int diacancel = gym.gim_diascancelarecurrencia == null ? 0 : Convert.ToInt32(gym.gim_diascancelarecurrencia);

            if (permitirHoy)
            {
                return true;
            }
            // With the day setting at 0 this test never passes, because the day of month is at
            // least 1. A gym with no day configured and immediate cancellation off therefore
            // always records the request and returns false.
            if (diacancel >= DateTime.Now.Date.Day)
            {
                return true;
            }

            CancelaRecurrenciaBll cancelarRBll = new CancelaRecurrenciaBll();
            gim_cancela_recurrencia cancelarR = new gim_cancela_recurrencia();
            cancelarR.cdgimnasio = cdgimnasio;
            cancelarR.gim_identificacion_cliente = identificacion;
            if (cancelarRBll.Insert(cancelarR) != null)
            {
                return false;
            }
            else
            {
                throw new Exception("Ocurrió un error al registrar la cancelacion de débito automático. Por favor intente nuevamente");
            }
        }



        /// <summary>
        /// Lists identification types for the gym. A null list throws, while an empty list is
        /// returned as is.
        /// </summary>
        private static List<eMaestro> getTipoIdentificacion(int cdgimnasio)
        {
            List<eMaestro> datos = new List<eMaestro>();

            TipoIdentificacionBll tBll = new TipoIdentificacionBll(cdgimnasio);
            datos = tBll.ListaTipoIdentificacionRest(cdgimnasio);
            if (datos != null)
                return datos;
            else
                throw new Exception("No existen tipos de identificación");
        }

        /// <summary>
        /// Copies the client row into an eCliente for the page. Surnames are joined with a single
        /// space after null parts become empty text, so a first surname "A" with no second surname
        /// gives "A ". A missing birth date is filled with today's date, dates are formatted
        /// dd/MM/yyyy, and a missing sex or identification type becomes 0.
        /// </summary>
        private static eCliente getDataClient(int cdgimnasio, string idcliente)
        {
            gim_clientes cliRest = new gim_clientes();
            ClientesBll cBll = new ClientesBll(cdgimnasio);
            cliRest = cBll.GetClienteByIdentificacionYGym(idcliente, cdgimnasio);

            eCliente newCli = new eCliente();
            newCli.cli_apellidos = (cliRest.cli_primer_apellido == null ? "" : cliRest.cli_primer_apellido) + " " + (cliRest.cli_segundo_apellido == null ? "" : cliRest.cli_segundo_apellido);
            newCli.cli_celular = cliRest.cli_celular;
            newCli.cli_direccio = cliRest.cli_direccio;
            newCli.cli_fecha_nacimien = cliRest.cli_fecha_nacimien == null ? DateTime.Now.ToString("dd/MM/yyyy") : cliRest.cli_fecha_nacimien.Value.ToString("dd/MM/yyyy");
            newCli.cli_identifi = cliRest.cli_identifi;
            newCli.cli_mail = cliRest.cli_mail;
            newCli.cli_nombres = cliRest.cli_nombres;
            newCli.cli_sexo = Convert.ToInt32(cliRest.cli_sexo == null ? 0 : cliRest.cli_sexo);
            newCli.cli_telefono = cliRest.cli_telefono;
            newCli.cli_tipo_identifi = Convert.ToInt32(cliRest.cli_tipo_identifi == null ? 0 : cliRest.cli_tipo_identifi);

            return newCli;
        }

        /// <summary>
        /// Removes a saved card. The token is found by id and gym and refused while TokenEnUso
        /// reports it attached to a recurring charge. It is then destokenized through
        /// Token.destokenizar with the gym and the session's branch. Only a successful destokenize
        /// writes the log row, whose description keeps the card's last four digits. The
        /// identification logged comes from the token row, not from the caller.
        /// </summary>
        private static bool deleteCreditCard(string idCard, int cdgimnasio, int idSucursal, string usuario)
        {
            PEL_TokenBll tBll = new PEL_TokenBll();
            PEL_Tokens token = new PEL_Tokens();
            token = tBll.GetTokenByIdTokenAnGym(idCard, cdgimnasio);

            if (token == null)
            {
                throw new Exception("La tarjeta enviada no existe");
            }

            string identifi = token.tk_Identificacion;
            string cardDigits = token.tk_UltimosCuatro;



            PEL_CobrosRecurrentesBll cBll = new PEL_CobrosRecurrentesBll(cdgimnasio);
            // Refusing here keeps a recurring charge from referring to a card that has already
            // been destokenized.
            if (cBll.TokenEnUso(token.tk_TokenId))
            {
                throw new Exception("La tarjeta se encuentra en uso");
            }


            Token destokenizar = new Token();

            if (destokenizar.destokenizar(0, cdgimnasio, idSucursal, token.tk_TokenId))
            {
                LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
                LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();

                log.cdgimnasio = cdgimnasio;
                log.IdentificacionCliente = identifi;
                log.FechaCreacion = DateTime.Now;
                log.UsuarioCreacion = usuario;
                log.Descripcion = "Eliminar Tarjeta ****" + cardDigits;
                logBll.Insert(log);
                return true;
            }
            else
            {
                throw new Exception("Ocurrio un error al eliminar su información de pago ya que es posible que esta tarjeta ya se encuentre inscrita. Por favor intente nuevamente");
            }
        }

        /// <summary>
        /// Starts a gateway tokenization session for a client and returns where the browser must
        /// go. The client's identification type is translated through gim_Equivalencias into the
        /// gateway's code. The gateway class is picked from the gym's PaymentGateway.Code. A
        /// DatosPago request with zero amounts is then sent along with a return URL. The pending
        /// transaction is stored before returning, because processTransaction later finds it by the
        /// same reference.
        /// </summary>
        private static RespuestaRegistro getSessionSubscription(int cdgimnasio, string identidicacion, int sucId)
        {
            int type = 0;
            gim_clientes c = new gim_clientes();
            ClientesBll cliBll = new ClientesBll(cdgimnasio);
            c = cliBll.GetClienteByIdentificacionYGym(identidicacion, cdgimnasio);
            // A missing client leaves the type at 0 for the equivalence lookup.
            if (c != null)
            {
                type = Convert.ToInt32(c.cli_tipo_identifi == null ? 0 : c.cli_tipo_identifi);
            }
            EquivalenciasBLL eqBll = new EquivalenciasBLL();
            gim_Equivalencias eq = eqBll.GetEquivalencia("gim_tipo_identificacion", type, cdgimnasio, 3, 0);
            string idtype = "";
            // Without a matching equivalence, the identification type is sent as an empty string.
            if (eq != null)
            {
                idtype = eq.equi_strEquivalencia;
            }
            RespuestaRegistro response = new RespuestaRegistro();


            IPaymentGateway paymentGateway;
            PaymentGateway objComercio = new PaymentGateway();
            PaymentGatewayBll paymentBll = new PaymentGatewayBll(cdgimnasio);
            objComercio = paymentBll.getPaymenGatewayByGym(cdgimnasio);
            // Codes "01" and "03" both use the PlaceToPay class and "02" uses PAYU. Any other code
            // throws before a request is built.
            switch (objComercio.Code)
            {
                case "01":
                    paymentGateway = new Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay.PlaceToPay();
                    break;
                case "02":
                    paymentGateway = new Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU.PAYU();
                    break;
                case "03":
                    paymentGateway = new Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay.PlaceToPay();
                    break;
                default:
                    throw new Exception("Elo codigo de la pasarela no es valido");
            }

            DatosPago dp = new DatosPago();
            dp.automaticDebit = 2;
            // The reference is the timestamp in yyMMddHHmmss form followed by the gym code and the
            // identification, with no separators. For gym 15 and identification 1020, it is the
            // twelve timestamp digits followed by "151020". Two requests for the same client
            // within the same second produce the same text.
            dp.reference = string.Concat(DateTime.Now.ToString("yyMMddHHmmss"), cdgimnasio, identidicacion).ToString();
            dp.idBranch = sucId;
            // The IP address and user agent sent to the gateway are fixed literals, not values
            // read from the current request.
            dp.ipAdress = "192.168.1.254";
            dp.userAgent = "Chrome/59.0.3071.86";
            dp.cdgimnasio = cdgimnasio;
            dp.idClient = identidicacion;
            dp.typeIdentifi = idtype;
            dp.email = c.cli_mail;
            dp.surname = c.cli_primer_apellido + " " + c.cli_segundo_apellido;
            dp.nameClient = c.cli_nombres;
            // All four amounts are zero and the plan and branch names are empty, since this
            // session only registers a card. The receipt built later shows these zero amounts.
            dp.value_CI = 0;
            dp.value_SI = 0;
            dp.valueAdi_CI = 0;
            dp.valueAdi_SI = 0;
            dp.initDate = DateTime.Now;
            dp.namePLan = "";
            dp.nameBranch = "";


            // The return URL combines the current request's scheme, host and port with the
            // application path, then adds AnswerTokenize.aspx with id set to the gym code and ref
            // set to the reference.
            string pageAnswer = string.Concat(HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
                , HttpContext.Current.Request.ApplicationPath.ToString(), "/Empleado/Informacion/AnswerTokenize.aspx?id=", dp.cdgimnasio, "&ref=", dp.reference);
            Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.eSessionPay resultSession = paymentGateway.getSessionSubscription(dp, pageAnswer);
            // A false result throws, so a gateway session whose transaction was not stored is
            // never returned to the browser.
            if (saveTransactionPendingSubscription(resultSession, dp))
            {

            }
            else
            {
                throw new Exception("Ocurrió un error al generar la transacción");
            }

            // Type 1 and PageRedirect, the gateway's processUrl, tell the caller where to send the
            // browser. PageAnswerPay and Reference echo the return URL and the reference.
            response.Type = 1;
            response.PageRedirect = resultSession.processUrl.ToString();
            response.PageAnswerPay = pageAnswer;
            response.Reference = dp.reference;

            return response;
        }

        /// <summary>
        /// Writes the PEL_Transaccion and its PEL_TransaccionDetalle for a new tokenization
        /// session. Both are keyed by dp.reference, with the transaction marked PENDIENTE and not
        /// yet used. Commerce credentials come from DataCommerceBll for the gym, the session's
        /// branch and payment method 2, and the same 2 is stored as PaymentMethodID. Returns true
        /// after a successful insert. A failed payment-log insert is only written to the error log,
        /// while a failed transaction insert throws.
        /// </summary>
        private static bool saveTransactionPendingSubscription(Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.eSessionPay sessionPay, DatosPago dp)
        {

            Funciones functions = new Funciones();
            Errores.dLogs er = new Errores.dLogs();

            DataCommerceBll dataBLL = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce objComercio = new eDataCommerce();
            objComercio = dataBLL.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, 2);


            PEL_Transaccion Tran = new PEL_Transaccion();


            Tran.cdgimnasio = dp.cdgimnasio;
            Tran.tran_bitUsada = false;
            Tran.tran_dtmFecha = DateTime.Now;
            Tran.tran_intTransactionId = 1;
            // When the gateway returns no string request id, "1" is stored instead.
            // tran_intTransactionId is always 1 for rows written here.
            Tran.strTransactionId = sessionPay.requestID_String == null ? "1" : sessionPay.requestID_String;
            Tran.tran_modificado = 1;
            Tran.tran_strEstado = "PENDIENTE";
            Tran.tran_strReferencia = dp.reference;
            Tran.tran_strTipoPago = "SUBSCRIPCIÓN";
            Tran.tran_Identificador = objComercio.identifier;
            Tran.tran_LlaveTransaccional = objComercio.transactionalKey;
            Tran.tran_LlaveMD5 = "";
            Tran.MerchantID = objComercio.merchantID;
            Tran.AccountID = objComercio.accountID;
            Tran.PaymentMethodID = 2;
            Tran.tran_strAutorizacion_CUS = "";
            Tran.tran_strCodigoFranquicia = "";
            Tran.tran_strMedioPago = "";
            Tran.tran_strNombreBanco = "";
            Tran.tran_strReasonCode = "";
            Tran.tran_strReasonText = "";
            Tran.tran_strTipoMoneda = "";
            Tran.tran_strTokenUtilizado = "";
            Tran.tran_PaymentGatewayId = functions.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;

            PEL_TransaccionDetalle TranDet = new PEL_TransaccionDetalle();

            TranDet.cdgimnasio = dp.cdgimnasio;
            TranDet.det_dcmValor_CI = dp.value_CI;
            TranDet.det_dcmValor_SI = dp.value_SI;
            TranDet.det_dcmValorAdi_CI = dp.valueAdi_CI;
            TranDet.det_dcmValorAdi_SI = dp.valueAdi_SI;
            TranDet.det_dtmFechaInicio = dp.initDate;
            TranDet.det_intIdPlan = dp.idPlan;
            TranDet.det_intIdSucursal = dp.idBranch;
            TranDet.det_modificado = 1;
            TranDet.det_strCodigoReferido = "";
            TranDet.det_strCorreoMembresia = "";
            Funciones Bimfunction = new Funciones();
            // A numeric identification is stored trimmed without any lookup, so "1020 " becomes
            // "1020". Other values are resolved through GetClienteByIdentifiString and replaced by
            // the stored cli_identifi. If that lookup finds nobody, the trimmed input is kept.
            if (Bimfunction.IsNumeric(dp.idClient.Trim()))
            {
                TranDet.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes cli = new gim_clientes();
                ClientesBll cBll = new ClientesBll(dp.cdgimnasio);
                cli = cBll.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if(cli != null)
                {
                    TranDet.det_strIdentificacion = cli.cli_identifi.ToString().Trim();
                }
                else
                {
                    TranDet.det_strIdentificacion = dp.idClient.Trim();
                }
            }
            TranDet.det_strIdentificacionMemb = "";
            TranDet.det_strNombrePlan = dp.namePLan;
            TranDet.det_strNombreSucursal = dp.nameBranch;
            // This purchase type marks the detail as a tokenization. It later appears as
            // Descripcion on the receipt.
            TranDet.det_strTipoCompra = "PROCESO DE TOKENIZACIÓN";
            TranDet.FK_strReferencia = dp.reference;



            PEL_TransaccionesBll tran_BLL = new PEL_TransaccionesBll(dp.cdgimnasio);


            if (tran_BLL.InsertTransaction(Tran, TranDet))
            {
                LogPagosBll log_BLL = new LogPagosBll();
                // InsertLogPago must return exactly 1 to count as success. Any other value only
                // writes an error line, and the method still returns true.
                if (log_BLL.InsertLogPago(Tran.tran_strReferencia, Tran.cdgimnasio) != 1)
                {
                    er.EscribirError("No se guardo el log de pago para la transaccion" + Tran.tran_strReferencia.ToString());
                }
                return true;
            }
            else
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuniquese con su gimnasio. IdTransaction: " + Tran.tran_intTransactionId);
        }

        /// <summary>
        /// Returns all clients of the session's gym; the gym code is never taken from the browser.
        /// </summary>
        [WebMethod]
        public static List<eCliente> GetClients()
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("SessionFailed");
            }
            return getClients(SessionUsuario.cdgimnasio);
        }

        /// <summary>
        /// Loads the full payment view for the given identification within the session's gym.
        /// </summary>
        [WebMethod]
        public static eDatosPago GetDatosPago(string identificacion)
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("SessionFailed");
            }
            return getDatosPago(identificacion, SessionUsuario.cdgimnasio);
        }

        /// <summary>
        /// The client's identification comes from debAuto.identificacion in the request body, while
        /// the gym and the acting user name come from the session.
        /// </summary>
        [WebMethod]
        public static string SaveActiveDebAuto(eDebAuto debAuto)
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("SessionFailed");
            }
            return saveActiveDebAuto(debAuto, SessionUsuario.cdgimnasio, debAuto.identificacion, SessionUsuario.NombreUsuario);
        }

        /// <summary>
        /// Lists cancellation reasons for the session's gym.
        /// </summary>
        [WebMethod]
        public static List<gim_motivoscancel> GetMotivosCancelacion()
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("SessionFailed");
            }
            return getMotivosCancelacion(SessionUsuario.cdgimnasio);
        }

        /// <summary>
        /// A type of 1 routes to the recurring card charge cancellation, and any other value routes
        /// to the bank debit cancellation, so debAutoId must name a row of the matching kind. The
        /// session user name is recorded as the log author.
        /// </summary>
        [WebMethod]
        public static bool CancelarDebitoAutomatico(int debAutoId, string comentario, int motivoId, string identificacion, int type)
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("SessionFailed");
            }
            if (type == 1)
                return cancelarDebitoAutomatico(identificacion, debAutoId, SessionUsuario.cdgimnasio, motivoId, comentario, SessionUsuario.NombreUsuario);
            else
                return cancelDebitAccount(identificacion, debAutoId, SessionUsuario.cdgimnasio, motivoId, comentario, SessionUsuario.NombreUsuario);
        }

        /// <summary>
        /// Returns identification types for the session's gym; the worker throws when the BLL gives
        /// null.
        /// </summary>
        [WebMethod]
        public static List<eMaestro> GetTipoIdentificacion()
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("SessionFailed");
            }
            return getTipoIdentificacion(SessionUsuario.cdgimnasio);
        }

        /// <summary>
        /// Returns the stored client data for the identification within the session's gym.
        /// </summary>
        [WebMethod]
        public static eCliente GetDataClient(string identificacion)
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("SessionFailed");
            }
            return getDataClient(SessionUsuario.cdgimnasio, identificacion);
        }

        /// <summary>
        /// The session's IdSucursal is used as the branch for both the commerce credentials and the
        /// pending transaction.
        /// </summary>
        [WebMethod]
        public static RespuestaRegistro getSessionSubscription(string identifi)
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("SessionFailed");
            }
            return getSessionSubscription(SessionUsuario.cdgimnasio, identifi, SessionUsuario.IdSucursal);
        }


        /// <summary>
        /// Second step of tokenization. It is called with the reference that getSessionSubscription
        /// returned once the gateway flow is finished.
        /// </summary>
        [WebMethod]
        public static eRespPago processTransaction(string reference)
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("SessionFailed");
            }
            return processTransaction(reference, SessionUsuario.cdgimnasio);
        }

        /// <summary>
        /// Fetches the gateway's answer for the reference, writes it onto the stored transaction
        /// through updateTransaction, then builds the result in processPayBySubscription. Each
        /// stage throws its own message: no answer, an answer without a status, or a failed update.
        /// </summary>
        private static eRespPago processTransaction(string reference, int cdgimnasio)
        {

            IPaymentGateway paymentGateway;
            PaymentGateway objComercio = new PaymentGateway();
            PaymentGatewayBll paymentBll = new PaymentGatewayBll(cdgimnasio);
            objComercio = paymentBll.getPaymenGatewayByGym(cdgimnasio);
            // In this lookup, code "01" selects the PlaceToPay class while "02" and "03" select
            // PAYU. Each class must return the TransactionInformationPlaceToPay shape read below.
            switch (objComercio.Code)
            {
                case "01":
                    paymentGateway = new Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay.PlaceToPay();
                    break;
                case "02":
                    paymentGateway = new Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU.PAYU();
                    break;
                case "03":
                    paymentGateway = new Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU.PAYU();
                    break;
                default:
                    throw new Exception("Elo codigo de la pasarela no es valido");
            }


            // The third argument is passed as true. Today's date is handed on to
            // processPayBySubscription as yyyy-MM-dd.
            PlaceToPay.TransactionInformationPlaceToPay TIP = paymentGateway.getTransactionSubscription(reference, cdgimnasio, true);
            if (TIP != null)
            {
                if (TIP.status != null)
                {
                    if (updateTransaction(TIP, cdgimnasio, reference, true, ""))
                    {
                        return processPayBySubscription(TIP, reference, cdgimnasio, DateTime.Now.Date.ToString("yyyy-MM-dd"));
                    }
                    throw new Exception("Ocurrió un error al actualizar la transacción");

                }
                throw new Exception("Error en la respuesta");
            }
            throw new Exception("Ocurrió un problema al consultar la transacción");
        }

        /// <summary>
        /// Turns the gateway answer into a receipt, saving the card token at most once per
        /// reference. If an unused transaction exists, it is marked used and the token is saved. If
        /// only a used one exists, the call is treated as a repeat and only the receipt is rebuilt.
        /// With an overall status of APPROVED, the subscription status picks the receipt. Any other
        /// overall status goes to getAnswerPetitionSubcription.
        /// </summary>
        private static eRespPago processPayBySubscription(PlaceToPay.TransactionInformationPlaceToPay tI, string referenceSubscription, int cdgimnasio, string dateInit)
        {
            PEL_TransaccionDetalle pelTransaccionDetalle = new PEL_TransaccionDetalle();
            PEL_Transaccion pelTransaccion = new PEL_Transaccion();
            PEL_TransaccionesBll pelTransaccionesBll = new PEL_TransaccionesBll(cdgimnasio);
            pelTransaccionDetalle = pelTransaccionesBll.GetTransactionDetalleByReferencia(referenceSubscription, cdgimnasio);
            pelTransaccion = pelTransaccionesBll.GetTransactionByReferencia(referenceSubscription, cdgimnasio);
            bool isTransactionused = false;
            // The transaction is marked used before the token is saved. A second call for the same
            // reference therefore takes the else branch and skips saveAutomaticDebit, so a
            // repeated answer does not store a duplicate token.
            if (pelTransaccion != null)
            {
                pelTransaccion.tran_bitUsada = true;
                if (!pelTransaccionesBll.UpdateTransaccion(pelTransaccion))
                {
                    throw new Exception("No se pudo actualizar subscripción");
                }
            }
            else
            {
                isTransactionused = true;
                pelTransaccion = pelTransaccionesBll.GetTransactionByReferenciaused(referenceSubscription, cdgimnasio);
            }
            

            gim_clientes cli = new gim_clientes();
            ClientesBll cBll = new ClientesBll(cdgimnasio);
            gim_gimnasio gim = new gim_gimnasio();
            GimnasioBll gimBll = new GimnasioBll(cdgimnasio);
            // The client and gym are loaded with the gym code stored on the transaction and the
            // identification stored on the detail, not with the caller's values.
            cli = cBll.GetClienteByIdentificacionYGym(pelTransaccionDetalle.det_strIdentificacion, pelTransaccion.cdgimnasio);
            gim = gimBll.GetGymById(pelTransaccion.cdgimnasio);




            eRespPago Estadotx = new eRespPago();

            switch (tI.status.status)
            {
                case "APPROVED":
                    switch (tI.subscription.status.status)
                    {
                        case "OK":
                            string tk = "";
                            string franquicia = "";
                            foreach (PlaceToPay.processorFieldsPlaceToPay field in tI.subscription.instrument)
                            {
                                if (field.keyword == "token")
                                {
                                    tk = field.value;
                                }
                                if (field.keyword == "franchise")
                                {
                                    franquicia = field.value;
                                }
                            }
                            string Lastdigits = "";
                            string issuerCode = "";
                            string errorCode = "";
                            string reason = "";
                            string description = "";


                            reason = tI.subscription.status.reason;
                            description = tI.subscription.status.message;

                            if (!isTransactionused)
                            {
                                // Only the first processing of a reference stores the token; a
                                // false result is turned into an exception.
                                if (saveAutomaticDebit(tI, referenceSubscription, cdgimnasio))
                                {

                                }
                                else
                                {
                                    throw new Exception("Ocurrió un error al guardar token");
                                }
                            }
                            Estadotx = getAnswerPaySubcription(tI, pelTransaccion, pelTransaccionDetalle, cli);
                            break;
                        case "REJECTED":
                            Estadotx = getAnswerPaySubcription(tI, pelTransaccion, pelTransaccionDetalle, cli);
                            break;
                        case "PENDING":
                            Estadotx = getAnswerPaySubcription(tI, pelTransaccion, pelTransaccionDetalle, cli);
                            break;
                        case "FAILED":
                            Estadotx = getAnswerPaySubcription(tI, pelTransaccion, pelTransaccionDetalle, cli);
                            break;
                        // An unrecognised subscription status leaves Estadotx as a new, empty
                        // eRespPago.
                        default:
                            break;
                    }
                    break;
                // Any overall status other than APPROVED is passed on as a plain string. Only
                // FAILED, OK, REJECTED and PENDING set the headline texts there.
                default:
                    Estadotx = getAnswerPetitionSubcription(tI.status.status, pelTransaccion, pelTransaccionDetalle, cli);
                    break;
            }
            return Estadotx;
        }

        /// <summary>
        /// Copies the gateway's subscription answer onto the stored transaction for the reference
        /// and saves it, preferring an unused row and falling back to a used one. Subscription
        /// statuses OK, REJECTED, PENDING and FAILED become APROBADA, RECHAZADA, PENDIENTE and
        /// FALLIDA; an unlisted status stores an empty state. When the answer has no subscription
        /// part, only bits_replica changes before saving. A missing row or a failed update throws,
        /// while a failed payment-log insert is only logged.
        /// </summary>
        private static bool updateTransaction(PlaceToPay.TransactionInformationPlaceToPay tICollect, int cdgimnasio, string reference, bool automaticDebit, string token)
        {

            Errores.dLogs er = new Errores.dLogs();

            PEL_TransaccionesBll tBll = new PEL_TransaccionesBll(cdgimnasio);
            PEL_Transaccion Tran = new PEL_Transaccion();
            Tran = tBll.GetTransactionByReferencia(reference, cdgimnasio);
            if (Tran == null)
            {
                Tran = tBll.GetTransactionByReferenciaused(reference, cdgimnasio);
            }
            if (Tran != null)
            {
                // bits_replica is overwritten with a fixed value on every update, including when
                // no subscription data arrived.
                Tran.bits_replica = "111111111111111111111111111111";

                if (tICollect.subscription != null)
                {
                    string CodigoFor = "";
                    string Token = "";
                    // The instrument is a list of keyword and value pairs. A later pair with the
                    // same keyword overwrites an earlier one, and missing keywords leave empty
                    // strings.
                    foreach (PlaceToPay.processorFieldsPlaceToPay field in tICollect.subscription.instrument)
                    {
                        if (field.keyword == "franchise")
                        {
                            CodigoFor = field.value;
                        }
                        if (field.keyword == "token")
                        {
                            Token = field.value;
                        }
                    }

                    string GestionCod = "";
                    switch (tICollect.subscription.status.status)
                    {
                        case "OK":
                            GestionCod = "APROBADA";
                            break;
                        case "REJECTED":
                            GestionCod = "RECHAZADA";
                            break;
                        case "PENDING":
                            GestionCod = "PENDIENTE";
                            break;
                        case "FAILED":
                            GestionCod = "FALLIDA";
                            break;
                    }
                    // status.date must parse with Convert.ToDateTime under the server's culture,
                    // or this throws before anything is saved. The reason text goes into both
                    // tran_strAutorizacion_CUS and tran_strReasonCode.
                    Tran.tran_dtmFecha = Convert.ToDateTime(tICollect.subscription.status.date);
                    Tran.tran_strAutorizacion_CUS = tICollect.subscription.status.reason;
                    Tran.tran_strCodigoFranquicia = CodigoFor;
                    Tran.tran_strReasonCode = tICollect.subscription.status.reason;
                    Tran.tran_strReasonText = tICollect.subscription.status.message;
                    Tran.tran_strEstado = GestionCod;
                    Tran.tran_strMedioPago = "TC";
                    Tran.tran_strNombreBanco = "";
                    Tran.tran_strTipoMoneda = "";
                    Tran.tran_strTipoPago = "SUBSCRIPCIÓN";
                    Tran.tran_strTokenUtilizado = Token;

                }
                if (tBll.UpdateTransaccion(Tran))
                {
                    LogPagosBll log_BLL = new LogPagosBll();
                    if (log_BLL.InsertLogPago(Tran.tran_strReferencia, Tran.cdgimnasio) != 1)
                    {
                        er.EscribirError("No se guardo el log de pago para la transaccion" + Tran.tran_strReferencia.ToString());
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
        /// Builds the receipt shown after tokenization from the stored transaction, its detail, the
        /// client and the gym. The subscription status sets the headline texts and boton: "1" for
        /// FAILED and REJECTED, and "0" for OK and PENDING. A pending message with the gym's phone,
        /// email and receipt number is added only when the stored state is PENDIENTE, which
        /// updateTransaction writes for a PENDING answer.
        /// </summary>
        private static eRespPago getAnswerPaySubcription(PlaceToPay.TransactionInformationPlaceToPay tI, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli)
        {

            Errores.dLogs er = new Errores.dLogs();
            eRespPago Response = new eRespPago();

            Funciones functions = new Funciones();
            GimnasioBll gimnasiobll = new GimnasioBll(TranDet.cdgimnasio);
            gim_gimnasio TraGim = gimnasiobll.GetGymById(TranDet.cdgimnasio);
            switch (tI.subscription.status.status)
            {

                case "FAILED":

                    Response.ResultadoTran = "TRANSACCIÓN FALLIDA";
                    Response.MensajeNuevo = "Su pago ha sido fallido";
                    Response.boton = "1";
                    break;

                case "OK":

                    Response.ResultadoTran = "SUBSCRIPCIÓN APROBADA";
                    Response.MensajeNuevo = "Su inscripción  ha sido realizado con éxito";
                    Response.boton = "0";
                    break;

                case "REJECTED":

                    Response.ResultadoTran = "SUBSCRIPCIÓN RECHAZADA";
                    Response.MensajeNuevo = "Su inscripción ha sido rechazada";
                    Response.boton = "1";
                    break;

                case "PENDING":

                    Response.ResultadoTran = "SUBSCRIPCIÓN PENDIENTE";
                    Response.MensajeNuevo = "Su inscripción se encuentra pendiente";
                    Response.boton = "0";
                    if (Tran.tran_strEstado == "PENDIENTE")
                    {
                        string reciboPago = Tran.tran_intTransactionId.ToString();
                        Response.MensajePendiente = "En este momento su inscripción # \"" + TranDet.FK_strReferencia + "\"";
                        Response.MensajePendiente += " presenta un proceso de subcripción cuya transacción se encuentra PENDIENTE de recibir confirmación ";
                        Response.MensajePendiente += "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
                        Response.MensajePendiente += "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
                        Response.MensajePendiente += "de su operación puede comunicarse a nuestras líneas de atención al cliente " + TraGim.gim_telefono;
                        Response.MensajePendiente += " o enviar un correo electronico a " + TraGim.gim_mail + " y preguntar por el estado de la transacción: " + reciboPago;
                    }
                    break;
            }

            // Amounts print as the currency text, " $ " and the number in N0 format, and Iva is CI
            // minus SI. With CI at 119000 and SI at 100000, Iva shows 19,000 under an en-US style
            // culture. For a tokenization both amounts are 0 and the currency text is empty, so
            // both fields read " $ 0".
            Response.IdGym = TraGim.cdgimnasio.ToString();
            Response.Nit = TraGim.gim_nit;
            Response.RazonSocial = TraGim.gim_razon_social;

            //Valor
            Response.Valor = Tran.tran_strTipoMoneda + " $ " + TranDet.det_dcmValor_CI.ToString("N0");

            //Iva
            Response.Iva = Tran.tran_strTipoMoneda + " $ " + (TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI).ToString("N0");
            Response.Fecha = Tran.tran_dtmFecha.ToString();

            // Maps the stored franchise code to a display name, with a few codes sharing one name.
            // An unknown code is shown exactly as stored.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    Response.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    Response.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    Response.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    Response.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    Response.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    Response.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    Response.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    Response.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    Response.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    Response.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    Response.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    Response.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    Response.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    Response.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    Response.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    Response.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    Response.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    Response.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }

            Response.Banco = Tran.tran_strNombreBanco;
            Response.Descripcion = TranDet.det_strTipoCompra;
            Response.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            Response.Recibo = Tran.tran_intTransactionId.ToString();
            Response.Referencia = Tran.tran_strReferencia;
            // The IP shown is REMOTE_ADDR of the request calling this page method, not the fixed
            // address sent to the gateway.
            Response.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            //Motivo de respuesta
            Response.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            //Nombres del cliente
            Response.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            Response.Correo = cli.cli_mail;
            Response.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + TraGim.gim_telefono + " o vía email: " + TraGim.gim_mail;
            Response.MedioPago = Tran.tran_strMedioPago;
            Response.Plan = TranDet.det_strNombrePlan;
            Response.Sucursal = TranDet.det_strNombreSucursal;
            // A branch in pre-opening shows a fixed text instead of the start date. Otherwise the
            // start date uses the current culture's long date pattern "D".
            if (functions.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                Response.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                Response.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            // Both redirect targets point to the same client main page, carrying the gym code as
            // id.
            Response.PageRedirectBegin = string.Concat(HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority), HttpContext.Current.Request.ApplicationPath, "/Cliente/Principal/principal.aspx?id=", TraGim.cdgimnasio);
            Response.PageRedirectRegister = string.Concat(HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority), HttpContext.Current.Request.ApplicationPath, "/Cliente/Principal/principal.aspx?id=", TraGim.cdgimnasio);

            return Response;
        }

        /// <summary>
        /// Finds the detail row for the reference to learn the client's identification, then hands
        /// the subscription to saveToken. A missing detail row and a false result from saveToken
        /// both throw.
        /// </summary>
        private static bool saveAutomaticDebit(PlaceToPay.TransactionInformationPlaceToPay tI, string reference, int cdgimnasio)
        {
            PEL_TransaccionDetalle TranDet = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll tBll = new PEL_TransaccionesBll(cdgimnasio);
            TranDet = tBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);
            if (TranDet != null)
            {

                if (saveToken(tI.subscription, cdgimnasio, TranDet.det_strIdentificacion))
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
        /// Stores the tokenized card from an OK subscription as an active PEL_Tokens row and logs
        /// it; any other status throws with the status and the gateway message. It reads the
        /// instrument keywords token, lastDigits, validUntil, franchiseName and installments. It
        /// returns false only when InsertToken fails, which saveAutomaticDebit turns into an
        /// exception.
        /// </summary>
        private static bool saveToken(PlaceToPay.subscriptionAnswerPlaceToPay subscription, int cdgimnasio, string identificacion)
        {


            if (subscription.status.status == "OK")
            {
                string cardDigits = "";
                string validUntil = "";
                string newToken = "";
                string franchiseName = "";
                string installments = "0";
                foreach (PlaceToPay.processorFieldsPlaceToPay field in subscription.instrument)
                {
                    if (field.keyword == "token")
                    {
                        newToken = field.value;
                    }
                    if (field.keyword == "lastDigits")
                    {
                        cardDigits = field.value;
                    }
                    if (field.keyword == "validUntil")
                    {
                        validUntil = field.value;
                    }
                    if (field.keyword == "franchiseName")
                    {
                        franchiseName = field.value;
                    }
                    if (field.keyword == "installments")
                    {
                        // A null or empty installments value becomes "0" before Convert.ToInt32,
                        // so only non-numeric text would throw at that conversion.
                        installments = field.value == null ? "0" : field.value.ToString() == "" ? "0" : field.value.ToString();
                    }
                }

                PEL_Tokens pel = new PEL_Tokens();
                PEL_TokenBll pBll = new PEL_TokenBll();
                pel.cdgimnasio = cdgimnasio;
                pel.tk_Franquicia = franchiseName;
                pel.tk_Identificacion = identificacion;
                pel.tk_NombreBanco = "";
                pel.tk_NumeroCuotas = Convert.ToInt32(installments);
                pel.tk_TokenId = newToken;
                pel.tk_UltimosCuatro = cardDigits;
                pel.tk_Activa = true;
                if (pBll.InsertToken(pel))
                {
                    LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
                    LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();

                    log.cdgimnasio = cdgimnasio;
                    log.IdentificacionCliente = identificacion;
                    log.FechaCreacion = DateTime.Now;
                    // Unlike the employee-driven paths, the log author here is the client's own
                    // identification.
                    log.UsuarioCreacion = identificacion;
                    log.Descripcion = "Tokenizar Tarjeta ****" + cardDigits;
                    logBll.Insert(log);
                }
                else
                {
                    return false;
                }

                return true;
            }
            else
            {
                throw new Exception("Error, " + subscription.status.status + "--" + subscription.status.message);
            }

        }
        /// <summary>
        /// Builds the same receipt as getAnswerPaySubcription, but picks the headline from the
        /// overall status string passed in rather than from the subscription part, so it never
        /// reads tI.subscription. Statuses outside FAILED, OK, REJECTED and PENDING leave
        /// ResultadoTran, MensajeNuevo and boton unset, while the other fields are still filled.
        /// </summary>
        private static eRespPago getAnswerPetitionSubcription(string tI, PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, gim_clientes cli)
        {

            Errores.dLogs er = new Errores.dLogs();
            eRespPago Response = new eRespPago();

            Funciones functions = new Funciones();
            GimnasioBll gimnasiobll = new GimnasioBll(TranDet.cdgimnasio);
            gim_gimnasio TraGim = gimnasiobll.GetGymById(TranDet.cdgimnasio);
            switch (tI)
            {

                case "FAILED":

                    Response.ResultadoTran = "TRANSACCIÓN FALLIDA";
                    Response.MensajeNuevo = "Su pago ha sido fallido";
                    Response.boton = "1";
                    break;

                case "OK":

                    Response.ResultadoTran = "SUBSCRIPCIÓN APROBADA";
                    Response.MensajeNuevo = "Su inscripción  ha sido realizado con éxito";
                    Response.boton = "0";
                    break;

                case "REJECTED":

                    Response.ResultadoTran = "SUBSCRIPCIÓN RECHAZADA";
                    Response.MensajeNuevo = "Su inscripción ha sido rechazada";
                    Response.boton = "1";
                    break;

                case "PENDING":

                    Response.ResultadoTran = "SUBSCRIPCIÓN PENDIENTE";
                    Response.MensajeNuevo = "Su inscripción se encuentra pendiente";
                    Response.boton = "0";
                    if (Tran.tran_strEstado == "PENDIENTE")
                    {
                        string reciboPago = Tran.tran_intTransactionId.ToString();
                        Response.MensajePendiente = "En este momento su inscripción # \"" + TranDet.FK_strReferencia + "\"";
                        Response.MensajePendiente += " presenta un proceso de subcripción cuya transacción se encuentra PENDIENTE de recibir confirmación ";
                        Response.MensajePendiente += "por parte de su entidad financiera. Por favor espere unos minutos y vuelva a consultar más tarde ";
                        Response.MensajePendiente += "para verificar que su pago fue confirmado de forma exitosa. Si desea mayor información sobre el estado actual ";
                        Response.MensajePendiente += "de su operación puede comunicarse a nuestras líneas de atención al cliente " + TraGim.gim_telefono;
                        Response.MensajePendiente += " o enviar un correo electronico a " + TraGim.gim_mail + " y preguntar por el estado de la transacción: " + reciboPago;
                    }
                    break;
            }

            // Gym identity, amounts and Iva follow the same rules as in getAnswerPaySubcription.
            Response.IdGym = TraGim.cdgimnasio.ToString();
            Response.Nit = TraGim.gim_nit;
            Response.RazonSocial = TraGim.gim_razon_social;

            //Valor
            Response.Valor = Tran.tran_strTipoMoneda + " $ " + TranDet.det_dcmValor_CI.ToString("N0");

            //Iva
            Response.Iva = Tran.tran_strTipoMoneda + " $ " + (TranDet.det_dcmValor_CI - TranDet.det_dcmValor_SI).ToString("N0");
            Response.Fecha = Tran.tran_dtmFecha.ToString();

            // Same franchise code table as in getAnswerPaySubcription, kept as a separate copy
            // here.
            switch (Tran.tran_strCodigoFranquicia)
            {
                case "CR_VS":
                    Response.Franquicia = "VISA";
                    break;
                case "CR_VE":
                    Response.Franquicia = "VISA ELECTRON";
                    break;
                case "CR_CR":
                    Response.Franquicia = "CREDENCIAL";
                    break;
                case "CR_DN":
                    Response.Franquicia = "DINERS CLUB";
                    break;
                case "CR_AM":
                    Response.Franquicia = "AMERICAN EXPRESS";
                    break;
                case "CR_MC":
                case "RM_MC":
                    Response.Franquicia = "MASTERCARD";
                    break;
                case "TY_EX":
                    Response.Franquicia = "TARJETA ÉXITO";
                    break;
                case "_PSE_":
                    Response.Franquicia = "DÉBITO A CUENTAS CORRIENTES Y AHORROS (PSE)";
                    break;
                case "SFPAY":
                    Response.Franquicia = "SAFETY PAY";
                    break;
                case "T1_BC":
                    Response.Franquicia = "BANCOLOMBIA";
                    break;
                case "T1_CV":
                    Response.Franquicia = "CONAVI";
                    break;
                case "AV_AV":
                    Response.Franquicia = "AV VILLAS";
                    break;
                case "AV_BP":
                    Response.Franquicia = "BANCO POPULAR";
                    break;
                case "AV_BB":
                    Response.Franquicia = "BANCO BOGOTÁ";
                    break;
                case "AV_BO":
                    Response.Franquicia = "BANCO OCCIDENTE";
                    break;
                case "_VBV_":
                case "V_VBV":
                    Response.Franquicia = "VERIFIED BY VISA";
                    break;
                case "_MSC_":
                    Response.Franquicia = "MASTERCARD SECURECODE";
                    break;
                default:
                    Response.Franquicia = Tran.tran_strCodigoFranquicia;
                    break;
            }

            Response.Banco = Tran.tran_strNombreBanco;
            Response.Descripcion = TranDet.det_strTipoCompra;
            Response.AutorizacionCUS = Tran.tran_strAutorizacion_CUS;
            Response.Recibo = Tran.tran_intTransactionId.ToString();
            Response.Referencia = Tran.tran_strReferencia;
            Response.Ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            //Motivo de respuesta
            Response.Motivo = Tran.tran_strReasonCode + " " + Tran.tran_strReasonText;
            //Nombres del cliente
            Response.Nombres = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido;
            Response.Correo = cli.cli_mail;
            Response.Contacto = "Si tiene alguna inquietud contactenos al teléfono: " + TraGim.gim_telefono + " o vía email: " + TraGim.gim_mail;
            Response.MedioPago = Tran.tran_strMedioPago;
            Response.Plan = TranDet.det_strNombrePlan;
            Response.Sucursal = TranDet.det_strNombreSucursal;
            // The pre-opening check and date format match the other receipt builder.
            if (functions.sucursalEnPreapertura(Convert.ToInt32(TranDet.det_intIdSucursal), cli.cdgimnasio))
            {
                Response.FechaInicio = "La fecha de apertura del GYM";
            }
            else
            {
                Response.FechaInicio = TranDet.det_dtmFechaInicio.ToString("D");
            }
            Response.PageRedirectBegin = string.Concat(HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority), HttpContext.Current.Request.ApplicationPath, "/Cliente/Principal/principal.aspx?id=", TraGim.cdgimnasio);
            Response.PageRedirectRegister = string.Concat(HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority), HttpContext.Current.Request.ApplicationPath, "/Cliente/Principal/principal.aspx?id=", TraGim.cdgimnasio);

            return Response;
        }


        /// <summary>
        /// Deletes a card by token id within the session's gym. The session's branch is used for
        /// destokenization and the session user name for the log.
        /// </summary>
        [WebMethod]
        public static bool DeleteCreditCard(string idCard)
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("SessionFailed");
            }
            return deleteCreditCard(idCard, SessionUsuario.cdgimnasio, SessionUsuario.IdSucursal, SessionUsuario.NombreUsuario);
        }

        /// <summary>
        /// Maps the browser's eDataDebitAccount onto an eAccountDebitAccount, renaming
        /// numberAccount to accountNumber, and registers it for the session's gym.
        /// </summary>
        [WebMethod]
        public static bool saveAccountDebit(eDataDebitAccount accountDebit)
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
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
            account.clientID = accountDebit.clientID;
            return saveAccountDebit(account, SessionUsuario.cdgimnasio);
        }

        /// <summary>
        /// Registers a new bank account as active, with state PENDING and the client's
        /// identification as the user. An account with the same client, type and number already in
        /// the gym throws, so duplicates are refused. Otherwise true is returned once
        /// InsertAccountDebit completes.
        /// </summary>
        private static bool saveAccountDebit(eAccountDebitAccount account, int cdgimnasio)
        {
            account.active = true;
            account.state = "PENDING";
            account.user = account.clientID;
            AccountDebitAccountBll bll = new AccountDebitAccountBll(cdgimnasio);

            eAccountDebitAccount accountDB = new eAccountDebitAccount();
            accountDB = bll.getAccountByClientNumberType(account.clientID, cdgimnasio, account.accountType, account.accountNumber);
            if (accountDB == null)
            {
                bll.InsertAccountDebit(account, cdgimnasio);
                return true;
            }
            else
            {
                throw new Exception("Esta cuenta ya se encuentra registrada");
            }
        }

        /// <summary>
        /// An account found under another gym is refused here. An id that finds nothing passes on
        /// to the private overload, which throws "La cuenta no existe". The session's
        /// IdentificacionUsuario becomes the modifying user.
        /// </summary>
        [WebMethod]
        public static bool deleteAccountDebitAccount(int accountID)
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("SessionFailed");
            }
            AccountDebitAccountBll gymBll = new AccountDebitAccountBll(SessionUsuario.cdgimnasio);
            eAccountDebitAccount gymAccount = gymBll.get(accountID);
            if (gymAccount != null && !isAccountOfGym(gymAccount, SessionUsuario.cdgimnasio))
            {
                throw new Exception("La cuenta no existe");
            }
            return deleteAccountDebitAccount(accountID, SessionUsuario.IdentificacionUsuario);
        }

        /// <summary>
        /// Tests gym ownership by repeating the client, type and number lookup scoped to
        /// cdgimnasio; a row found there means the account belongs to this gym. Only those three
        /// fields are compared, not the account id.
        /// </summary>
        private static bool isAccountOfGym(eAccountDebitAccount account, int cdgimnasio)
        {
            AccountDebitAccountBll bll = new AccountDebitAccountBll(cdgimnasio);
            return bll.getAccountByClientNumberType(account.clientID, cdgimnasio, account.accountType, account.accountNumber) != null;
        }

        /// <summary>
        /// Soft-deletes a bank account. The account must exist and must not be reported in use by
        /// accountInUse. Then active is set to false and the acting user is stored before Update.
        /// </summary>
        private static bool deleteAccountDebitAccount(int accountID, string user)
        {
            AccountDebitAccountBll bll = new AccountDebitAccountBll();
            eAccountDebitAccount account = new eAccountDebitAccount();
            account = bll.get(accountID);
            if (account == null)
            {
                throw new Exception("La cuenta no existe");
            }

            if (bll.accountInUse(accountID))
            {
                throw new Exception("La cuenta se encuentra en uso");
            }

            account.active = false;
            account.user = user;
            bll.Update(account);
            return true;
        }

        /// <summary>
        /// The acting user's identification is stored as the creation or modification user, and the
        /// session user name as the log author.
        /// </summary>
        [WebMethod]
        public static string saveActiveDebitAccount(eDebitAccount debitAccount)
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("SessionFailed");
            }
            return saveActiveDebitAccount(debitAccount, SessionUsuario.cdgimnasio, SessionUsuario.IdentificacionUsuario, SessionUsuario.NombreUsuario);
        }


        /// <summary>
        /// Creates or updates the client's bank debit and returns a Spanish message for the page.
        /// After validateDebitAccount, the state is "PREAPERTURA" for a pre-opening branch;
        /// otherwise it is copied from the linked bank account. A new debit in PENDING or IN
        /// SUBSCRIPTION is inserted with the pending-enrollment message. An APPROVED one first
        /// removes any recurring card charge and existing debits. Any other state is inserted
        /// directly. An existing debit is updated, with a message that depends on the state.
        /// </summary>
        private static string saveActiveDebitAccount(eDebitAccount debitAccount, int cdgimnasio, string userID, string usuario)
        {
            LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
            LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();

            log.cdgimnasio = cdgimnasio;
            log.IdentificacionCliente = debitAccount.clientID;
            log.FechaCreacion = DateTime.Now;
            log.UsuarioCreacion = usuario;


            validateDebitAccount(debitAccount, cdgimnasio, debitAccount.clientID);
            eAccountDebitAccount debitAccountDB = new eAccountDebitAccount();
            AccountDebitAccountBll abll = new AccountDebitAccountBll(cdgimnasio);
            // The linked account is read only for its state. validateDebitAccount has already
            // thrown if it is missing, so it is present when the state is copied.
            debitAccountDB = abll.get(debitAccount.accountDebitAccountID);
            eDebitAccount debitA = new eDebitAccount();
            debitA.debitAccountID = debitAccount.debitAccountID;
            debitA.active = true;
            debitA.accountDebitAccountID = debitAccount.accountDebitAccountID;
            debitA.branchID = debitAccount.branchID;
            debitA.cdgimnasio = cdgimnasio;
            debitA.clientID = debitAccount.clientID;
            debitA.planID = debitAccount.planID;
            Funciones f = new Funciones();
            if (f.sucursalEnPreapertura(debitAccount.branchID, cdgimnasio))
            {
                debitA.state = "PREAPERTURA";
            }
            else
            {
                debitA.state = debitAccountDB.state;
            }
            DebitAccountBll bll = new DebitAccountBll();

            if (debitA.debitAccountID == 0)
            {
                // Example: a new debit on an APPROVED account skips the inserts in this switch and
                // continues below. PREAPERTURA and any unlisted state fall to default and are
                // inserted without touching the card charge.
                switch (debitA.state)
                {
                    case "PENDING":
                    case "IN SUBSCRIPTION":
                        debitA.creationUser = userID;
                        bll.Insert(debitA);
                        log.Descripcion = "Activación debito automático";
                        logBll.Insert(log);
                        return "El medio de pago seleccionado como Débito Automático se encuentra pendiente de inscripción ante el banco. En cuanto sea aprobada la inscripción y llegada la próxima fecha de pago se comenzarán a generar los débitos a su cuenta.";
                    case "APPROVED":

                        break;
                    default:
                        debitA.creationUser = userID;
                        bll.Insert(debitA);
                        log.Descripcion = "Activación debito automático";
                        logBll.Insert(log);
                        return "Se guardó satisfactoriamente";
                }
                //credit card
                PEL_CobrosRecurrentesBll cRBll = new PEL_CobrosRecurrentesBll(cdgimnasio);
                PEL_CobrosRecurrentes cobroRecurrente = new PEL_CobrosRecurrentes();
                CobroRecurrenteBll cobroR_BLL = new CobroRecurrenteBll();
                cobroRecurrente = cobroR_BLL.GetCobroRecurrente(debitAccount.clientID, cdgimnasio);
                List<eMotivosCancel> motivos = new List<eMotivosCancel>();
                // The reason list holds a single entry with value "-1" and a fixed description,
                // and it is passed along with the delete of the card charge.
                motivos.Add(new eMotivosCancel
                {
                    value = "-1",
                    description = "Cambio a débito a tu cuenta por el cliente."
                });

                if (cobroRecurrente != null)
                {

                    // The comment text passed to the delete names the acting user's
                    // identification.
                    cRBll.DeleteCobroRecurrenteClienteCreditoById(cdgimnasio, "Cambio a débito a tu cuenta por el empleado: " + userID, cobroRecurrente.cr_Id, "", motivos);
                }

                // Existing debits for the client are removed before the new one is inserted, so
                // this cleanup cannot remove the row inserted next.
                inactiveDebitAccount(debitAccount.clientID, cdgimnasio);
                debitA.creationUser = userID;
                bll.Insert(debitA);
                log.Descripcion = "Activación debito automático";
                logBll.Insert(log);
                return "Se guardó satisfactoriamente";
            }
            else
            {
                debitA.modifyUser = userID;
                bll.Update(debitA);
                log.Descripcion = "Actualización debito automático";
                logBll.Insert(log);
                // After an update, PENDING and IN SUBSCRIPTION return the pending-enrollment text;
                // every other state returns the plain update message.
                switch (debitA.state)
                {
                    case "PENDING":
                    case "IN SUBSCRIPTION":
                        return "El medio de pago seleccionado como Débito Automático se encuentra pendiente de inscripción  ante el banco. En cuanto sea aprobada la inscripción y llegada la próxima fecha de pago se comenzarán a generar los débitos a su cuenta";
                    case "APPROVED":
                        return "Se actualizó satisfactoriamente";
                }
                return "Se actualizó satisfactoriamente";
            }
        }

        /// <summary>
        /// Asks PEL_TransaccionesBll whether the client has a pending bank-debit transaction in the
        /// gym.
        /// </summary>
        private static bool hasTransaction(string clientID, int cdgimnasio)
        {
            PEL_TransaccionesBll pelTransaccionesBll = new PEL_TransaccionesBll(cdgimnasio);
            return pelTransaccionesBll.withTransactionPendingDebitAccount(clientID, cdgimnasio);
        }




        /// <summary>
        /// Checks, before any write, that the branch and plan exist and that the bank account
        /// exists and belongs to the gym. For an existing debit id it also checks that the stored
        /// debit exists under the same gym code. An id of 0 skips that last check because it means
        /// a new debit.
        /// </summary>
        private static void validateDebitAccount(eDebitAccount debitAccount, int cdgimnasio, string identificacion)
        {
            gim_sucursales sucu = new gim_sucursales();
            SucursalesBll sbll = new SucursalesBll(cdgimnasio);
            sucu = sbll.GetSucursalById(debitAccount.branchID, cdgimnasio);

            gim_planes plan = new gim_planes();
            PlanesBll pbll = new PlanesBll(cdgimnasio);
            plan = pbll.GetPlanByIdPlan(debitAccount.planID, cdgimnasio);


            eAccountDebitAccount account = new eAccountDebitAccount();
            AccountDebitAccountBll akBll = new AccountDebitAccountBll(cdgimnasio);
            account = akBll.get(debitAccount.accountDebitAccountID);


            if (sucu == null)
            {
                throw new Exception("La sucursal enviada no existe");
            }

            if (plan == null)
            {
                throw new Exception("La sucursal enviada no existe");
            }

            if (account == null || !isAccountOfGym(account, cdgimnasio))
            {
                throw new Exception("La cuenta enviada no existe");
            }

            if (debitAccount.debitAccountID != 0)
            {
                DebitAccountBll dBll = new DebitAccountBll(cdgimnasio);
                eDebitAccount debitAccountDB = dBll.get(debitAccount.debitAccountID);
                if (debitAccountDB == null || debitAccountDB.cdgimnasio != cdgimnasio)
                {
                    throw new Exception("No exiete el debito a tu cuenta enviado");
                }
            }

        }

        /// <summary>
        /// Returns true when the client has a pending bank-debit transaction in the session's gym.
        /// </summary>
        [WebMethod]
        public static bool validateTransactionPending(string clientID)
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("SessionFailed");
            }
            return hasTransaction(clientID, SessionUsuario.cdgimnasio);
        }

        /// <summary>
        /// Builds key/value pairs from the gym's account types, keeping only rows whose isCheck
        /// column is true, with id as the key and account_type_description as the value. A null or
        /// empty table returns null, while a table with no checked rows returns an empty list.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> GetAccountsType()
        {
            Gym_Account_TypesBll accountTypeBLL = new Gym_Account_TypesBll();
            List<EKeyValue> newList = new List<EKeyValue>();
            DataTable dataTable = new DataTable();
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("SessionFailed");
            }
            dataTable = accountTypeBLL.GetSelectedAccountTypesByGym(SessionUsuario.cdgimnasio);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataRow typeType in dataTable.Rows)
                {
                    EKeyValue key = new EKeyValue();
                    // Convert.ToBoolean throws on a DBNull value, so isCheck must be filled for
                    // every row returned.
                    if (Convert.ToBoolean(typeType["isCheck"]))
                    {
                        key.key = typeType["id"].ToString();
                        key.value = typeType["account_type_description"].ToString();
                        newList.Add(key);
                    }
                }
                return newList;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reactivates a bank account for the session's gym, recording the session user's
        /// identification.
        /// </summary>
        [WebMethod]
        public static bool ActiveAccountDebitAccount(int accountDebitAccountID)
        {
            ObjSession SessionUsuario = new ObjSession();
            SessionUsuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionUsuario == null)
            {
                throw new Exception("SessionFailed");
            }
            return ActiveAccountDebitAccount(accountDebitAccountID, SessionUsuario.IdentificacionUsuario, SessionUsuario.cdgimnasio);
        }

        /// <summary>
        /// The account must exist and pass isAccountOfGym, or it is reported as missing. Then
        /// active is set to true and saved, while the stored state is left unchanged.
        /// </summary>
        private static bool ActiveAccountDebitAccount(int accountDebitAccountID, string user, int cdgimnasio)
        {
            AccountDebitAccountBll bll = new AccountDebitAccountBll(cdgimnasio);
            eAccountDebitAccount account = new eAccountDebitAccount();
            account = bll.get(accountDebitAccountID);
            if (account == null || !isAccountOfGym(account, cdgimnasio))
            {
                throw new Exception("La cuenta no existe");
            }
            account.active = true;
            account.user = user;
            bll.Update(account);
            return true;
        }

    }
}
