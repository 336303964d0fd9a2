/*
 * Serves a customer self-service page for automatic card debits (recurring charges). Page_Load
 * only checks that a customer session exists, and the data work is done by static web methods.
 * Each web method reads the customer identification, gym code and user name from
 * Session["Cliente"] and throws "SessionFailed" when the session is missing. It then passes those
 * session values to a private helper, so the customer acted on comes from the session, not from
 * request arguments. Reads gather the active debit, stored card tokens, branches with plans, the
 * latest plan, cancellation reasons, identification types and customer data through business-layer
 * services. Saving validates branch, plan and token before inserting or updating the charge.
 * Cancelling checks gym settings, ownership and the gym's day-of-month window, then deletes the
 * charge, writes a movement log and emails the customer.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Cliente
{
    public partial class Cliente_MisDatosDePago1 : Page
    {
        /// <summary>
        /// Only guards access: without a customer session the browser goes to the login page, while
        /// the static data methods below do their own session checks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            /// lee como se encuentra la Session
            objSession = (ObjSession)Session["Cliente"];

            /// si la session está nula, redireccionar a inicio session
            if (Session["Cliente"] == null)
            {
                String qrv = "";
                // Forwards the incoming id query value, so a request with ?id=7 redirects to
                // IniciaSession.aspx?id=7; without it the login URL gets no query string.
                if (Request.QueryString["id"] != null)
                    qrv = "?id=" + Request.QueryString["id"].ToString();
                // Passing true ends the response at once, so nothing else in the page lifecycle
                // runs for a request without a session.
                Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + qrv), true);
                return;
            }
        }

        /// <summary>
        /// Returns whatever active automatic debit the service finds for this customer in this gym;
        /// it goes unchanged into eDatosPago.debAuto.
        /// </summary>
        private static eDebAuto getDebitoAutomatico(string identificacion, int cdgimnasio)
        {
            PEL_CobrosRecurrentesBll service = new PEL_CobrosRecurrentesBll();

            return service.GetListaDebAutoActiveByCliente(identificacion, cdgimnasio);
        }

        /// <summary>
        /// Builds one entry per branch of the gym, pairing a reduced copy of the branch with that
        /// branch's plans. It makes one plan query per branch, so a gym with 5 branches costs 6
        /// service calls; a gym with no branches yields an empty list.
        /// </summary>
        private static List<sucursalyPlanes> getSucursalYPlanes(int cdgimnasio)
        {
            List<sucursalyPlanes> sucursalesPls = new List<sucursalyPlanes>();

            List<eBranch> listaSucursales = new List<eBranch>();
            SucursalesBll sucursalService = new SucursalesBll();
            PlanesBll planService = new PlanesBll();

            listaSucursales = sucursalService.GetBranchesByGym(cdgimnasio);

            foreach (eBranch item in listaSucursales)
            {
                sucursalyPlanes spl = new sucursalyPlanes();

                // Only codigo and nombre are copied from the loaded branch, so these are the only
                // branch values set in the result.
                eBranch suc = new eBranch();
                suc.codigo = item.codigo;
                suc.nombre = item.nombre.ToString();

                List<ePlan> planes = new List<ePlan>();
                planes = planService.GetPlansByBranch(cdgimnasio, item.codigo);

                spl.sucursal = suc;
                spl.planes = planes;


                sucursalesPls.Add(spl);
            }

            return sucursalesPls;
        }

        /// <summary>
        /// Lists the customer's stored card tokens in this gym; getDatosPago exposes them as
        /// mediosPago.
        /// </summary>
        private static List<eToken> getTokenByIdentificacion(int cdgimnasio, string identificacion)
        {
            PEL_TokenBll Service = new PEL_TokenBll();
            List<eToken> lista = new List<eToken>();
            lista = Service.GetListTokenByCliente(identificacion, cdgimnasio);
            return lista;
        }

        /// <summary>
        /// Returns null when the customer's latest plan has already expired; otherwise it returns
        /// an eFactura carrying the due date formatted dd-MM-yyyy. A customer with no plan at all
        /// gets an empty eFactura rather than null, so null here means only "expired".
        /// </summary>
        private static eFactura getPlanActivo(string identifi, int cdgimnasio)
        {
            eFactura planActivo = new eFactura();
            PlanesUsuarioBll service = new PlanesUsuarioBll();
            gim_planes_usuario plaActivo = new gim_planes_usuario();

            plaActivo = service.GetUltimoPlanDelCliente(identifi, cdgimnasio);
            if (plaActivo != null)
            {
                planActivo.fechaVcto = plaActivo.plusu_fecha_vcto.Value.Date.ToString("dd-MM-yyyy");
                // The comparison uses dates only: a plan due today counts as expired and yields
                // null, while one due tomorrow is returned.
                if (plaActivo.plusu_fecha_vcto.Value.Date <= DateTime.Now.Date)
                {
                    return null;
                }

            }
            return planActivo;
        }

        /// <summary>
        /// Assembles the whole page payload in one object: active debit, tokens, branches with
        /// plans, the non-expired latest plan and the cancel-button flag. Each part is a separate
        /// service call, and an exception in any of them aborts the whole response.
        /// </summary>
        private static eDatosPago getDatosPago(string identifi, int cdgimnasio)
        {
            eDatosPago datos = new eDatosPago();

            eDebAuto debAuto = new eDebAuto();
            debAuto = getDebitoAutomatico(identifi, cdgimnasio);

            List<sucursalyPlanes> sucursalesYPlanes = new List<sucursalyPlanes>();
            sucursalesYPlanes = getSucursalYPlanes(cdgimnasio);

            List<eToken> listaToken = new List<eToken>();
            listaToken = getTokenByIdentificacion(cdgimnasio, identifi);

            datos.debAuto = debAuto;
            datos.mediosPago = listaToken;
            datos.sucursal = sucursalesYPlanes;
            datos.planActivo = getPlanActivo(identifi, cdgimnasio);
            datos.btnCancelar = permiteCancelar(cdgimnasio);

            return datos;
        }
        /// <summary>
        /// Reads the gym's show-cancel-button setting: an unset value gives false, and any other
        /// value is converted to bool.
        /// </summary>
        private static bool permiteCancelar(int cdgimnasio)
        {
            GimnasiosBll gimBll = new GimnasiosBll(cdgimnasio);
            gim_gimnasio gim = new gim_gimnasio();
            gim = gimBll.consultarGimnasioId(cdgimnasio);
            if (gim.gim_MostrarBtnCancelarDebitoAtomatico != null)
                if (Convert.ToBoolean(gim.gim_MostrarBtnCancelarDebitoAtomatico))
                    return true;
                else
                    return false;
            else
                return false;
        }
        /// <summary>
        /// Creates or updates the customer's recurring charge from the browser's eDebAuto.
        /// ValidateDebAuto runs before any write, so an unknown branch, plan or token throws
        /// without touching data. An idDebitoAutomatico of 0 means insert; any other id updates
        /// that charge after confirming it belongs to the session customer. The log entry is
        /// prepared first but stored only after a successful write. Every failure surfaces as an
        /// exception rather than a return value.
        /// </summary>
        private static string saveActiveDebAuto(eDebAuto debAuto, int cdgimnasio, string identifi, string usuario)
        {

            LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
            LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();

            log.cdgimnasio = cdgimnasio;
            log.IdentificacionCliente = identifi;
            log.FechaCreacion = DateTime.Now;
            log.UsuarioCreacion = usuario;

            ValidateDebAuto(debAuto, cdgimnasio, identifi);

            PEL_CobrosRecurrentesBll recurreService = new PEL_CobrosRecurrentesBll();
            PEL_CobrosRecurrentes cobroRecurrente = new PEL_CobrosRecurrentes();

            cobroRecurrente.cdgimnasio = cdgimnasio;
            cobroRecurrente.cr_bitEstado = true;
            // The next charge date goes through its string form and is parsed by
            // Convert.ToDateTime, which uses the current thread culture.
            cobroRecurrente.cr_dtmFechaSiguientePago = Convert.ToDateTime(debAuto.fechaSiguienteCobro.ToString());
            // Each save resets the retry state: the retry count becomes 0 and the last retry date
            // becomes today.
            cobroRecurrente.cr_dtmFechaUltimoReintento = DateTime.Now.Date;
            cobroRecurrente.cr_Id = debAuto.idDebitoAutomatico;
            cobroRecurrente.cr_intIdPlan = debAuto.idPlan;
            cobroRecurrente.cr_intIdSucursal = debAuto.idSucursal;
            cobroRecurrente.cr_intReintentos = 0;
            cobroRecurrente.cr_strIdentificacion = identifi;
            cobroRecurrente.FK_strTokenUtilizado = debAuto.token;

            if (cobroRecurrente.cr_Id == 0)
            {
                if (recurreService.InsertCobroRecurrente(cobroRecurrente) == true)
                {
                    log.Descripcion = "Activación debito automático";
                    logBll.Insert(log);
                    return "Se guardó satisfactoriamente";
                }
                else
                    throw new Exception("No se pudo guardar el cobro recurrente");
            }
            else
            {
                {
                    // ValidarCobroRecurrente throws if the id does not exist in this gym. The
                    // ordinal identification comparison then refuses a charge registered to
                    // another customer, with the same message as a missing one.
                    PEL_CobrosRecurrentes cobroExistente = ValidarCobroRecurrente(cobroRecurrente.cr_Id, cdgimnasio);
                    if (!string.Equals(cobroExistente.cr_strIdentificacion, identifi))
                        throw new Exception("El cobro enviado no existe");

                    if (recurreService.Update(cobroRecurrente) == true)
                    {
                        log.Descripcion = "Actualización debito automático";
                        logBll.Insert(log);
                        return "Se actualizó satisfactoriamente";
                    }
                    else
                        throw new Exception("No se pudo actualizar el cobro recurrente");
                }
            }
        }

        /// <summary>
        /// Loads branch, plan and token first and checks them afterwards, so when several are
        /// missing the error follows the order branch, plan, token. The token is looked up by token
        /// id together with the customer identification, so another customer's token counts as
        /// missing.
        /// </summary>
        private static void ValidateDebAuto(eDebAuto debAuto, int cdgimnasio, string identificacion)
        {
            gim_sucursales suc = new gim_sucursales();
            SucursalesBll sucursalBll = new SucursalesBll();
            suc = sucursalBll.GetSucursalById(debAuto.idSucursal, cdgimnasio);

            gim_planes plan = new gim_planes();
            PlanesBll planService = new PlanesBll();
            plan = planService.GetPlanByIdPlan(debAuto.idPlan, cdgimnasio);

            PEL_Tokens token = new PEL_Tokens();
            PEL_TokenBll tokenService = new PEL_TokenBll();
            token = tokenService.GetTokenByIdTokenAndIdentificacion(debAuto.token, identificacion);

            if (suc == null)
                throw new Exception("La sucursal enviada no existe");

            if (plan == null)
                throw new Exception("El plan enviado no existe");

            if (token == null)
                throw new Exception("El token enviado no existe");
        }
        /// <summary>
        /// Returns the gym's cancellation reasons as stored entities; GetMotivosCancelacion hands
        /// them straight to the browser.
        /// </summary>
        private static List<gim_motivoscancel> getMotivosCancelacion(int cdgimnasio)
        {
            MotivosCancelacionBll service = new MotivosCancelacionBll();
            List<gim_motivoscancel> motivos = service.listadoMotivos(cdgimnasio);
            return motivos;
        }
        /// <summary>
        /// Cancels a recurring charge through a chain of checks, each throwing its own message. The
        /// gym must exist and allow cancellation by this route, and the charge must exist and
        /// belong to the customer. Its plan, branch and token must also still exist. Only then does
        /// ValidarRecurrencia decide whether the cancellation window is open. On success it deletes
        /// the charge with the given reasons and comments, writes a movement log and emails the
        /// customer; it returns true or throws, never false.
        /// </summary>
        private static bool cancelarDebitoAutomatico(string identificacion, int idDebitoAutomatico, int cdgimnasio, List<eMotivosCancel>motivos, string comentarios, string usuario)
        {
            gim_gimnasio gimnasio = new gim_gimnasio();
            GimnasioBll gimBll = new GimnasioBll();
            gimnasio = gimBll.GetGymById(cdgimnasio);

            if (gimnasio != null)
            {
                // The setting is nullable, so an unset value is not equal to true and leads to the
                // "not allowed by this route" exception.
                if (gimnasio.gim_MostrarBtnCancelarDebitoAtomatico == true)
                {
                    PEL_CobrosRecurrentes cobroRecurrente = new PEL_CobrosRecurrentes();
                    gim_planes plan = new gim_planes();
                    PEL_Tokens token = new PEL_Tokens();
                    gim_sucursales sucursal = new gim_sucursales();
                    cobroRecurrente = ValidarCobroRecurrente(idDebitoAutomatico, cdgimnasio);
                    if (!string.Equals(cobroRecurrente.cr_strIdentificacion, identificacion))
                        throw new Exception("El cobro enviado no existe");
                    plan = ValidarPlan(cobroRecurrente.cr_intIdPlan, cdgimnasio);
                    sucursal = ValidarSucursal(cobroRecurrente.cr_intIdSucursal, cdgimnasio);
                    // Plan, branch and token are kept for the confirmation email, which shows the
                    // plan description, the card's last four digits and the branch name.
                    token = ValidarToken(cobroRecurrente.FK_strTokenUtilizado, cdgimnasio);

                    // When the window is closed, ValidarRecurrencia has already stored a pending
                    // cancellation record before returning false. The customer then gets the
                    // exception below while that record stays saved.
                    if (ValidarRecurrencia(cdgimnasio, identificacion))
                    {
                        if (BorrarDebitoAutomatico(identificacion, cobroRecurrente.cr_intIdPlan, cobroRecurrente.cr_intIdSucursal, cdgimnasio, cobroRecurrente.cr_Id, motivos, comentarios) == true)
                        {
                            LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
                            LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();
                            log.cdgimnasio = cdgimnasio;
                            log.IdentificacionCliente = identificacion;
                            log.FechaCreacion = DateTime.Now;
                            log.UsuarioCreacion = usuario;
                            log.Descripcion = "Cancelación debito automático";
                            logBll.Insert(log);

                            gim_clientes cli = new gim_clientes();
                            ClientesBll ClienteBll = new ClientesBll();
                            // The customer record supplies the email recipient address and the
                            // name used in the subject and body.
                            cli = ClienteBll.GetClienteByIdentificacionYGym(identificacion, cdgimnasio);

                            EnvioMail emailService = new EnvioMail();
                            // The subject joins the gym name with the customer's identification,
                            // email and first names. The body comes from the cancellation template
                            // filled with plan, card digits and branch.
                            emailService.Enviar_Correo_Desde_Gimnasio(cdgimnasio, cli.cli_mail, gimnasio.gim_nombre_gimnasio + " - Cancelacion de plan del cliente: " + identificacion + " " + cli.cli_mail + " " + cli.cli_nombres,
                                    emailService.Cuerpo_Correo_CancelacionRecurrencia(cli.cli_nombres, cli.cli_mail, cdgimnasio, plan.pla_descripc, token.tk_UltimosCuatro, sucursal.suc_strNombre));

                            return true;
                        }
                        else
                            throw new Exception("Ocurrió un error al cancelar el débito automático. Por favor intente de nuevo.");
                    }
                    else
                        throw new Exception("La empresa no permite la cancelación o renovación en esta fecha, la cancelación se realizara depues de su proximo pago, Comuniquese con Recepción");
                }
                else
                    throw new Exception("El gimnasio no permite la cancelación por este medio");
            }
            throw new Exception("El gimnasio no existe");
        }
        /// <summary>
        /// Shared by save and cancel: returns the charge with this id in this gym, or throws when
        /// the lookup yields null.
        /// </summary>
        private static PEL_CobrosRecurrentes ValidarCobroRecurrente(int idCobro, int cdgimnasio)
        {
            PEL_CobrosRecurrentes cobroRecurrente = new PEL_CobrosRecurrentes();
            PEL_CobrosRecurrentesBll CobrosService = new PEL_CobrosRecurrentesBll();
            cobroRecurrente = CobrosService.GetCobroByid(idCobro, cdgimnasio);
            if (cobroRecurrente != null)
                return cobroRecurrente;
            else
                throw new Exception("El cobro enviado no existe");
        }
        /// <summary>
        /// Returns the plan with this id in the gym and throws when the lookup yields null;
        /// ValidarSucursal below follows the same pattern for branches.
        /// </summary>
        private static gim_planes ValidarPlan(int idPlan, int cdgimnasio)
        {
            gim_planes plan = new gim_planes();
            PlanesBll planesService = new PlanesBll();
            plan = planesService.GetPlanByIdPlan(idPlan, cdgimnasio);
            if (plan != null)
                return plan;
            else
                throw new Exception("El plan enviado no existe");
        }
        private static gim_sucursales ValidarSucursal(int idSuc, int cdgimnasio)
        {
            gim_sucursales suc = new gim_sucursales();
            SucursalesBll sucursalesService = new SucursalesBll();
            suc = sucursalesService.GetSucursalById(idSuc, cdgimnasio);
            if (suc != null)
                return suc;
            else
                throw new Exception("La sucursal enviada no existe");
        }
        /// <summary>
        /// Looks the token up by id and gym, not by customer as ValidateDebAuto does. Ownership on
        /// this path rests on the earlier identification check of the charge itself.
        /// </summary>
        private static PEL_Tokens ValidarToken(string tokenId, int cdgimnasio)
        {
            PEL_Tokens token = new PEL_Tokens();
            PEL_TokenBll tokenService = new PEL_TokenBll();
            token = tokenService.GetTokenByIdTokenAnGym(tokenId, cdgimnasio);
            if (token != null)
                return token;
            else
                throw new Exception("El token enviado no existe");
        }
        /// <summary>
        /// Deletes the charge through the service with a fixed description text plus the selected
        /// reasons and comments. A false result becomes an exception, so this returns true or
        /// throws.
        /// </summary>
        private static bool BorrarDebitoAutomatico(string identificacion, int idPlan, int idSuc, int cdgimnasio, int cobroId, List<eMotivosCancel> motivos, string comentarios)
        {
            PEL_CobrosRecurrentesBll CobroService = new PEL_CobrosRecurrentesBll();
            if (CobroService.DeleteCobroRecurrente(identificacion, idPlan, idSuc, cdgimnasio, "CANCELACION DÉBITO AUTOMÁTICO", cobroId, motivos, comentarios) == true)
                return true;
            else
                throw new Exception("Ocurrió un error al cancelar el débito automático. Por favor intente de nuevo.");
        }
        /// <summary>
        /// Confirms that a cancellation reason id exists in the gym and throws otherwise; it
        /// returns nothing.
        /// </summary>
        private static void ValidarMotivo(int idMotivo, int cdgimnasio)
        {
            MotivosCancelacionBll service = new MotivosCancelacionBll();
            gim_motivoscancel motivo = new gim_motivoscancel();
            motivo = service.getMotivoCancel(idMotivo, cdgimnasio);
            if (motivo != null)
                return;
            else
                throw new Exception("El motivo enviado no existe");
        }
        /// <summary>
        /// Decides whether a cancellation may happen now. An unset immediate-cancel flag counts as
        /// allowed, and an unset day limit counts as 0. With immediate cancel off and a limit of
        /// 10, a request on day 7 of the month passes and one on day 15 fails.
        /// </summary>
        private static bool ValidarRecurrencia(int cdgimnasio, string identificacion)
        {
            GimnasioBll Gimbll = new GimnasioBll();
            gim_gimnasio gim = new gim_gimnasio();
            gim = Gimbll.GetGymById(cdgimnasio);
            bool permitecancelar = gim.gim_bitcancelarecurrenciainmediata == null ? true : Convert.ToBoolean(gim.gim_bitcancelarecurrenciainmediata.ToString());
            int diasRestantes = gim.gim_diascancelarecurrencia == null ? 0 : Convert.ToInt32(gim.gim_diascancelarecurrencia);

            // Day of month is at least 1, so with the flag off a limit of 0 never passes and every
            // request takes the else branch.
            if (permitecancelar == true || diasRestantes >= DateTime.Now.Date.Day)
            {
                return true;
            }
            else
            {
                // si no permite actualizar la recurrencia se guarda la confirmacion
                CancelaRecurrenciaBll cancelaRecBll = new CancelaRecurrenciaBll();
                gim_cancela_recurrencia cancela = new gim_cancela_recurrencia();

                cancela.cdgimnasio = cdgimnasio;
                cancela.gim_identificacion_cliente = identificacion;

                // A non-null insert result counts as success and returns false, which tells the
                // caller the window is closed; a failed insert throws instead.
                if (cancelaRecBll.Insert(cancela) != null)
                    return false;
                else
                    throw new Exception("Ocurrió un error al registrar la cancelacion de débito automático. Por favor intente nuevamente");
            }
        }

        /// <summary>
        /// Returns the gym's identification types; a null result throws, while an empty list is
        /// returned as is.
        /// </summary>
        private static List<eMaestro> getTipoIdentificacion(int cdgimnasio)
        {
            List<eMaestro> tipoIden = new List<eMaestro>();
            TipoIdentificacionBll service = new TipoIdentificacionBll();
            tipoIden = service.ListaTipoIdentificacionRest(cdgimnasio);

            if (tipoIden != null)
                return tipoIden;
            else
                throw new Exception("No existen tipos de identificación");
        }

        /// <summary>
        /// Maps the stored customer to the eCliente shape returned to the browser. Surnames are
        /// joined with one space and missing parts become empty strings, so a customer with only a
        /// first surname gets that surname plus a trailing space.
        /// </summary>
        private static eCliente getDataClient(int cdgimnasio, string idcliente)
        {
            gim_clientes cliente = new gim_clientes();
            ClientesBll client = new ClientesBll();
            cliente = client.GetClienteByIdentificacionYGym(idcliente, cdgimnasio);

            eCliente result = new eCliente();
            result.cli_apellidos = (cliente.cli_primer_apellido == null ? "" : cliente.cli_primer_apellido) + " " + (cliente.cli_segundo_apellido == null ? "" : cliente.cli_segundo_apellido);
            result.cli_celular = cliente.cli_celular;
            result.cli_direccio = cliente.cli_direccio;
            // A missing birth date is filled with today's date in dd/MM/yyyy form rather than left
            // empty.
            result.cli_fecha_nacimien = cliente.cli_fecha_nacimien == null ? DateTime.Now.ToString("dd/MM/yyyy") : cliente.cli_fecha_nacimien.Value.ToString("dd/MM/yyyy");
            result.cli_identifi = cliente.cli_identifi;
            result.cli_mail = cliente.cli_mail;
            result.cli_nombres = cliente.cli_nombres;
            // A null sex value, and below it a null identification type, becomes 0.
            result.cli_sexo = Convert.ToInt32(cliente.cli_sexo == null? 0 : cliente.cli_sexo);
            result.cli_telefono = cliente.cli_telefono;
            result.cli_tipo_identifi = Convert.ToInt32(cliente.cli_tipo_identifi == null ? 0 : cliente.cli_tipo_identifi);

            return result;
        }

        /// <summary>
        /// Browser-callable page method returning the full payment data for the session customer.
        /// </summary>
        [WebMethod]
        public static eDatosPago GetDatosPago()
        {
            ObjSession objSession = new ObjSession();

            /// lee como se encuentra la Session
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];

            // A missing session reaches the caller as an exception with the message SessionFailed,
            // not as the redirect Page_Load uses.
            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }
            return getDatosPago(objSession.IdentificacionUsuario, objSession.cdgimnasio);
        }

        /// <summary>
        /// Returns the same token list that GetDatosPago places in mediosPago, without the rest of
        /// the payment data.
        /// </summary>
        [WebMethod]
        public static List<eToken> GetAllTokenByIdentificacion()
        {
            ObjSession objSession = new ObjSession();

            /// lee como se encuentra la Session
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }
            return getTokenByIdentificacion(objSession.cdgimnasio, objSession.IdentificacionUsuario);
        }

        /// <summary>
        /// The charge data comes from the request, but identification, gym and the user name
        /// written to the log all come from the session.
        /// </summary>
        [WebMethod]
        public static string SaveActiveDebAuto(eDebAuto debAuto)
        {
            ObjSession objSession = new ObjSession();

            /// lee como se encuentra la Session
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }

            return saveActiveDebAuto(debAuto, objSession.cdgimnasio, objSession.IdentificacionUsuario, objSession.NombreUsuario);
        }

        /// <summary>
        /// Returns the cancellation reasons of the session customer's gym.
        /// </summary>
        [WebMethod]
        public static List<gim_motivoscancel> GetMotivosCancelacion()
        {
            ObjSession objSession = new ObjSession();
            /// lee como se encuentra la Session
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }
            return getMotivosCancelacion(objSession.cdgimnasio);
        }
        /// <summary>
        /// Only the charge id, comment and reasons come from the request; that id's owner is
        /// checked against the session identification in cancelarDebitoAutomatico.
        /// </summary>
        [WebMethod]
        public static bool CancelarDebitoAutomatico(int debAutoId, string comentario, List<eMotivosCancel> motivos)
        {
            ObjSession objSession = new ObjSession();

            /// lee como se encuentra la Session
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }

            return cancelarDebitoAutomatico(objSession.IdentificacionUsuario, debAutoId, objSession.cdgimnasio, motivos, comentario, objSession.NombreUsuario);
        }

        /// <summary>
        /// Returns the identification types of the session customer's gym; it throws when the
        /// service returns null.
        /// </summary>
        [WebMethod]
        public static List<eMaestro> GetTipoIdentificacion()
        {
            ObjSession objSession = new ObjSession();

            /// lee como se encuentra la Session
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }

            return getTipoIdentificacion(objSession.cdgimnasio);
        }
        /// <summary>
        /// Returns the profile data of the session customer only, since the identification comes
        /// from the session.
        /// </summary>
        [WebMethod]
        public static eCliente GetDataClient()
        {
            ObjSession objSession = new ObjSession();

            /// lee como se encuentra la Session
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }

            return getDataClient(objSession.cdgimnasio, objSession.IdentificacionUsuario);
        }

    }
}
