/*
 * Checks the data a client enters on the shop's self-registration page and prices plans reached
 * through an enterprise agreement code, exposing these checks to the page's script as static page
 * methods. Identification, address and phone checks are delegated to Funciones, while the email
 * check also looks up existing clients so that one email cannot be shared by two identifications.
 * Agreement codes resolve to a company, then to its subgroup's discount, then to discounted plans
 * that go through ValidateAdminCashing. ValidateDataClient looks a client up by numeric and then
 * string identification, refuses clients with an active recurring charge or subscription, and
 * hands full data only to the matching signed-in session.
 */
namespace Solnotra.NorriVo.Autoregistro
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Services;
    using System.Web.UI;
    using global::NorriVo.Core.DAL;
    using Solnotra.NorriVo.AppCode;
    using global::NorriVo.Core.BLL;
    using global::NorriVo.Core.Entidades;
    using System.Configuration;
    using Suprema;
    using System.Security.Cryptography;
    using System.Web.UI.WebControls;
    using global::NorriVo.Core.Helpers;
    using System.Security.Cryptography.X509Certificates;


    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Each identification check builds its own Funciones and returns its verdict unchanged, so
        /// the rules for each identification type live in Funciones rather than here.
        /// </summary>
        private static Boolean ValidateEquivalenciaCC(string equi)
        {
            Funciones func = new Funciones();
            return func.ValidarCC(equi);
        }
        private static Boolean ValidateEquivalenciaCE(string equi)
        {
            Funciones func = new Funciones();
            return func.ValidarCE(equi);
        }
        private static Boolean ValidateEquivalenciaTI(string equi)
        {
            Funciones func = new Funciones();
            return func.ValidarTI(equi);
        }
        private static Boolean ValidateEquivalenciaNIT(string equi)
        {
            Funciones func = new Funciones();
            return func.ValidarNIT(equi);
        }
        private static Boolean ValidateEquivalenciaSSN(string equi)
        {

            Funciones func = new Funciones();
            return func.ValidarSSN(equi);
        }
        /// <summary>
        /// The PPN, LIC and TAX checks all go through the same Funciones.ValidarPPN_LIC_TAX rule,
        /// so changing that rule changes all three.
        /// </summary>
        private static Boolean ValidateEquivalenciaPPN(string equi)
        {
            Funciones func = new Funciones();
            return func.ValidarPPN_LIC_TAX(equi);
        }
        private static Boolean ValidateEquivalenciaLIC(string equi)
        {
            Funciones func = new Funciones();
            return func.ValidarPPN_LIC_TAX(equi);
        }
        private static Boolean ValidateEquivalenciaTAX(string equi)
        {
            Funciones func = new Funciones();
            return func.ValidarPPN_LIC_TAX(equi);
        }
        /// <summary>
        /// Accepts the address only as far as Funciones.SoloLetrasYNumerosYEspacio accepts it;
        /// nothing else is checked.
        /// </summary>
        private static Boolean ValidateValidAddres(string addres)
        {
            Funciones func = new Funciones();
            return func.SoloLetrasYNumerosYEspacio(addres);
        }
        /// <summary>
        /// Returns false only when the email format fails; an email already held by another client
        /// is reported by throwing, so callers must handle both a false result and an exception.
        /// Whether identifications are numeric or strings is a per-gym setting read from
        /// ConfiguracionBll.
        /// </summary>
        private static Boolean ValidateValidEmail(string email, string identificacion, int cdgimnasio)
        {
            Funciones func = new Funciones();
            ConfiguracionBll configuracionBll = new ConfiguracionBll(cdgimnasio);
            Boolean identUseString = configuracionBll.ValidarIdentificacionString(cdgimnasio);
            gim_clientes clienteE = new gim_clientes();
            ClientesBll bll = new ClientesBll();

            if (func.IsEmail(email))
            {
                if (identUseString)
                {
                    Boolean isNumber = func.IsNumeric3(identificacion);
                    if (isNumber)
                    {
                        clienteE = bll.GetClienteByIdentificacionYGym(identificacion, cdgimnasio);
                    }
                    else
                    {
                        if (clienteE == null)
                        {
                            clienteE = bll.GetClienteByIdentifiString(identificacion, cdgimnasio);
                        }
                    }
                }
                else
                {
                    clienteE = bll.GetClienteByIdentificacionYGym(identificacion, cdgimnasio);
                }
                // No client was found for this identification: the email passes if nobody has it,
                // or if its owner has this same identification, and throws only when it belongs to
                // a client with a different one.
                if (clienteE == null)
                {
                    clienteE = bll.GetClienteByEmailYGym(email, cdgimnasio);
                    if (clienteE != null)
                    {
                        if (clienteE.cli_identifi != identificacion)
                        {
                            throw new Exception("Ya existe un cliente registrado con este correo");
                        }
                    }
                    return true;
                }
                else
                {
                    // A client was found for this identification, so the email's owner must be
                    // that same client; with string identifications the owner's cli_identifiString
                    // is compared, otherwise cli_identifi.
                    gim_clientes clienteEmail = new gim_clientes();
                    clienteEmail = bll.GetClienteByEmailYGym(email, cdgimnasio);
                    if (!identUseString)
                    {
                        if (clienteEmail != null)
                        {
                            if (clienteEmail.cli_identifi != identificacion)
                            {

                                throw new Exception("Ya existe un cliente registrado con este correo");
                            }
                        }
                        return true;
                    }
                    else
                    {
                        if (clienteEmail != null)
                        {
                            if (clienteEmail.cli_identifiString != identificacion)
                            {
                                throw new Exception("Ya existe un cliente registrado con este correo");
                            }
                        }
                        return true;
                    }
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// The phone is accepted exactly when Funciones.IsNumeric accepts it; no length rule is
        /// applied here.
        /// </summary>
        private static Boolean ValidateValidCellPhone(string cellPhone)
        {
            Funciones func = new Funciones();
            return func.IsNumeric(cellPhone);
        }
        /// <summary>
        /// Parses with Convert.ToDateTime under the current culture and compares dates only, so
        /// today's date passes and any later date fails. A string that cannot be parsed returns
        /// false instead of throwing; a null string converts to DateTime.MinValue and passes.
        /// </summary>
        private static Boolean ValidateValidBirthDate(String birthDate)
        {
            try
            {
                if (Convert.ToDateTime(birthDate).Date > System.DateTime.Now.Date)
                {
                    return false;
                }
                return true;
            }
            catch 
            {
                return false;
            }
        }
        /// <summary>
        /// Same rule as ValidateValidBirthDate: a future date or an unparseable string gives false,
        /// today or earlier gives true.
        /// </summary>
        private static Boolean ValidateBirthDate(String birthDate)
        {
            try
            {
                if (Convert.ToDateTime(birthDate).Date > System.DateTime.Now.Date)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Builds the contact and payment text for the FAQ from the gym and the branch; when the
        /// gym is not found every field keeps its default. A missing representative falls back to
        /// the gym name.
        /// </summary>
        private static eDataFAQ getDataFAQ(int cdgimnasio, int idBranch)
        {
            eDataFAQ eFAQ = new eDataFAQ();
            gim_gimnasio gymE = new gim_gimnasio();
            GimnasioBll gymBll = new GimnasioBll(cdgimnasio);
            gim_sucursales branchE = new gim_sucursales();
            SucursalesBll branchBll = new SucursalesBll(cdgimnasio);
            branchE = branchBll.GetSucursalById(idBranch, cdgimnasio);
            gymE = gymBll.GetGymById(cdgimnasio);
            if (gymE != null)
            {
                eFAQ.mailResponsableCommerce = gymE.gim_mail;
                eFAQ.nameCommerce = gymE.gim_nombre_gimnasio;
                eFAQ.nameResponsableCommerce = gymE.gim_represen == null ? gymE.gim_nombre_gimnasio : gymE.gim_represen;
                eFAQ.telCommerce = gymE.gim_telefono;
                // A null or empty payment-methods text on the branch is replaced by a sentence
                // naming the gym in upper case; for a gym named Fit this yields "las formas de
                // pago definidas por FIT.".
                eFAQ.paymentMethodsCommerce = branchE.suc_strMediosDePago == null ? "las formas de pago definidas por " + gymE.gim_nombre_gimnasio.ToUpper() + "." :
                    branchE.suc_strMediosDePago == string.Empty ? "las formas de pago definidas por " + gymE.gim_nombre_gimnasio.ToUpper() + "." : branchE.suc_strMediosDePago;
            }
            return eFAQ;
        }
        /// <summary>
        /// Returns whatever PaymentGatewayBll returns for the gym; the new PaymentGateway created
        /// first is always replaced by that result.
        /// </summary>
        private static PaymentGateway getLogoPaymentGatewayGym(int cdgimnasio)
        {
            PaymentGatewayBll paymentGatewayBll = new PaymentGatewayBll(cdgimnasio);
            PaymentGateway paymentGateway = new PaymentGateway();
            paymentGateway = paymentGatewayBll.getPaymenGatewayByGym(cdgimnasio);
            return paymentGateway;
        }
        /// <summary>
        /// Page method for the client script; it only forwards to getDataFAQ.
        /// </summary>
        [WebMethod]
        public static eDataFAQ GetDataFAQ(int cdgimnasio, int idBranch)
        {
            return getDataFAQ(cdgimnasio, idBranch);
        }
        [WebMethod]
        public static PaymentGateway getLogoPaymentGateway(int cdgimnasio)
        {
            return getLogoPaymentGatewayGym(cdgimnasio);
        }
        /// <summary>
        /// The code must name a company whose agreement flag is set, and that company must yield at
        /// least one plan; every other outcome throws with a message for the client. The subgroup's
        /// discount percentage becomes a fraction, so 10 becomes 0.1, and a missing subgroup means
        /// no discount at all.
        /// </summary>
        private static List<eListaValoresPlan> validatePromotionalCodeAgreement(string codigo, int cdgimnasio, int idBranch, bool renueve, string identifi)
        {
            Funciones func = new Funciones();
            EmpresasClientesBll empBll = new EmpresasClientesBll(cdgimnasio);
            gim_empresasclientes empresaE = new gim_empresasclientes();
            empresaE = empBll.getEmpresaByPromocionalCode(codigo, cdgimnasio);
            List<eListaValoresPlan> listaPlanesEmpresasCliente = new List<eListaValoresPlan>();
            if (empresaE != null)
            {
                if (Convert.ToBoolean(empresaE.emprcli_bitconvenio))
                {
                    SubgruposBll subgruposbll = new SubgruposBll();
                    gim_subgrupos subgrupo = subgruposbll.GetSubgrupo(empresaE.emprcli_intsubgrupo, cdgimnasio);
                    double descuento = 0;
                    if (subgrupo != null)
                    {
                        descuento = Convert.ToDouble(subgrupo.subg_decdescuento) / 100;
                    }
                    listaPlanesEmpresasCliente = loadPlansEnterprise(codigo, cdgimnasio, idBranch, renueve, identifi, descuento);

                    if (!(listaPlanesEmpresasCliente.Count > 0))
                    {
                        throw new Exception("Convenio incorrecto, comuníquese con su empresa y/o gimnasio");
                    }
                }
                else
                {
                    throw new Exception("La empresa no tiene convenio");
                }
            }
            else
            {
                throw new Exception("Código inválido");
            }

            // Reaching this point means the list already holds at least one plan, so the plans
            // always pass through ValidateAdminCashing before being returned.
            List<eListaValoresPlan> plans = new List<eListaValoresPlan>();
            if (listaPlanesEmpresasCliente.Count > 0)
            {
                plans = ValidateAdminCashing(idBranch.ToString(), cdgimnasio.ToString(), identifi, listaPlanesEmpresasCliente);
                return plans;
            }
            return listaPlanesEmpresasCliente;
        }
        /// <summary>
        /// Unlike the promotional-code loaders, which only record the discount on each plan, this
        /// one lowers the prices themselves: with dcto 0.1 a plan of 100000 becomes 90000 and an
        /// enrolment fee of 20000 becomes 18000.
        /// </summary>
        private static List<eListaValoresPlan> loadPlansEnterprise(string codigo, int cdgimnasio, int idBranch, bool renueve, string identifi, double dcto)
        {
            List<eListaValoresPlan> eListaPlanes = new List<eListaValoresPlan>();

            PlanesBll planesBll = new PlanesBll();
            // A renewing client keeps the renewal flag only if cobrarInscripcion says so; that
            // flag is passed to GetPlansEnterprise together with the code, gym and branch.
            if (renueve)
            {
                renueve = cobrarInscripcion(identifi, Convert.ToInt32(cdgimnasio));
            }

            PlanesEmpresasClientesBll planesEmpresaClienteBll = new PlanesEmpresasClientesBll(cdgimnasio);
            List<eListaValoresPlan> listaPlanesEmpresasCliente = new List<eListaValoresPlan>();


            listaPlanesEmpresasCliente = planesEmpresaClienteBll.GetPlansEnterprise(codigo, cdgimnasio, idBranch, renueve);

            foreach (eListaValoresPlan item in listaPlanesEmpresasCliente)
            {
                item.valorplan = item.valorplan - (item.valorplan * dcto);
                item.valorinscripcion = item.valorinscripcion - (item.valorinscripcion * dcto);
            }

            return listaPlanesEmpresasCliente;
        }
        /// <summary>
        /// Loads one agreement plan, discounts its plan price and enrolment fee by the fraction
        /// dcto, then settles the administration charge; throws when the plan is not found for the
        /// code.
        /// </summary>
        private static eListaValoresPlan loadPlanEnterprise(string codigo, int cdgimnasio, int idBranch, bool renueve, string identifi, double dcto, int idPlan)
        {
            PlanesBll planesBll = new PlanesBll();
            if (renueve)
            {
                renueve = cobrarInscripcion(identifi, Convert.ToInt32(cdgimnasio));
            }

            PlanesEmpresasClientesBll planesEmpresaClienteBll = new PlanesEmpresasClientesBll(cdgimnasio);
            eListaValoresPlan eplanEmpresaCliente = new eListaValoresPlan();
            eListaValoresPlan eplan = new eListaValoresPlan();

            eplanEmpresaCliente = planesEmpresaClienteBll.GetPlanEnterprise(codigo, cdgimnasio, idBranch, renueve, idPlan);

            if (eplanEmpresaCliente != null)
            {
                eplanEmpresaCliente.valorplan = eplanEmpresaCliente.valorplan - (eplanEmpresaCliente.valorplan * dcto);
                eplanEmpresaCliente.valorinscripcion = eplanEmpresaCliente.valorinscripcion - (eplanEmpresaCliente.valorinscripcion * dcto);
                // When the client is not treated as renewing, no administration charge applies;
                // otherwise GetCashingAdmin computes it with the same discount fraction.
                if (!renueve)
                {
                    eplanEmpresaCliente.admin = false;
                    eplanEmpresaCliente.valorAdmin = 0;
                }
                else
                {
                    eplan = GetCashingAdmin(eplanEmpresaCliente, cdgimnasio, idBranch, idPlan, identifi, dcto);
                    eplanEmpresaCliente = eplan;
                }

                return eplanEmpresaCliente;
            }
            else
            {
                throw new Exception("Pailas");
            }
        }
        /// <summary>
        /// Loads one agreement plan without changing its prices and stores dcto in
        /// porcentajeDesc_Promo exactly as given, with no division by 100. A plan that is missing
        /// or has no name is reported with the same message.
        /// </summary>
        private static eListaValoresPlan eloadPlanEnterprise(string codigo, int cdgimnasio, int idBranch, bool renueve, string identifi, double dcto, int idPlan)
        {
            PlanesBll planesBll = new PlanesBll();
            if (renueve)
            {
                renueve = cobrarInscripcion(identifi, Convert.ToInt32(cdgimnasio));
            }

            PlanesEmpresasClientesBll planesEmpresaClienteBll = new PlanesEmpresasClientesBll(cdgimnasio);
            eListaValoresPlan eplanEmpresaCliente = new eListaValoresPlan();
            eListaValoresPlan eplan = new eListaValoresPlan();

            eplanEmpresaCliente = planesEmpresaClienteBll.eGetPlanEnterprise(codigo, cdgimnasio, idBranch, renueve, idPlan);

            if (eplanEmpresaCliente != null)
            {
                if (eplanEmpresaCliente.nombre != null)
                {
                    eplanEmpresaCliente.porcentajeDesc_Promo = dcto;
                    return eplanEmpresaCliente;
                }
                else
                {
                    throw new Exception("El plan no esta asociado con el codigo promocional");
                }
            }
            else
            {
                throw new Exception("El plan no esta asociado con el codigo promocional");
            }
        }
        /// <summary>
        /// Works out the administration charge through a chain: the branch's web tax code, that tax
        /// record, the cashing id from AdministrationHelpers and the cashing record. If any link is
        /// missing or the id is not positive, the charge stays 0 and admin stays false.
        /// </summary>
        private static eListaValoresPlan GetCashingAdmin(eListaValoresPlan plan, int cdgimnasio, int idBranch, int idPlan, string identifi, double dcto)
        {
            AdministrationHelpers admHelp = new AdministrationHelpers();
            CobrosAdicionalesBll cashingBll = new CobrosAdicionalesBll(cdgimnasio);
            gim_cobros_adicionales cashingE = new gim_cobros_adicionales();
            gim_sucursales branchE = new gim_sucursales();
            SucursalesBll branchBll = new SucursalesBll();
            gim_dian dianE = new gim_dian();
            DianBll dianBll = new DianBll(cdgimnasio);
            double dian = 0; double precio = 0; double cobroinscripcion = 0;
            bool dianIncluded = false; bool admin = false;
            if (plan != null)
            {
                branchE = branchBll.GetSucursalById(idBranch, cdgimnasio);
                if (branchE != null)
                {
                    if (branchE.suc_intfkCodigoDianWeb != null)
                    {
                        dianE = dianBll.GetDianByIdDian(Convert.ToInt32(branchE.suc_intfkCodigoDianWeb), cdgimnasio);
                        int cashingId = admHelp.GetAdministrationCashing(idPlan, identifi, cdgimnasio);
                        if (dianE != null && cashingId > 0)
                        {
                            dianIncluded = dianE.dia_iva_incluido;
                            cashingE = cashingBll.GetAddCashingById(cdgimnasio, cashingId);
                            if (cashingE != null)
                            {
                                // A null or empty price counts as 0; a null, empty or zero tax
                                // rate on the cashing record falls back to the tax record's
                                // dia_iva_por, in both cases turned from a percentage into a
                                // fraction.
                                precio = cashingE.valor_cobro == null ? 0 : cashingE.valor_cobro.ToString() == "" ? 0 : Convert.ToDouble(cashingE.valor_cobro);
                                dian = cashingE.por_iva == null ? 0 : cashingE.por_iva.ToString() == "" ? 0 : Convert.ToDouble(cashingE.por_iva) / 100;
                                if (dian == 0)
                                {
                                    dian = Convert.ToDouble(dianE.dia_iva_por) / 100;
                                }
                                // When tax is already included the price is used as is; otherwise
                                // it is grossed up. Example: price 50000, rate 19 and tax not
                                // included give 59500, and a dcto of 0.1 then leaves valorAdmin at
                                // 53550.
                                cobroinscripcion = dianIncluded == true ? precio : precio * (1 + dian);
                                admin = true;
                            }
                        }
                    }
                }
            }
            plan.valorAdmin = cobroinscripcion - (cobroinscripcion * dcto);
            plan.admin = admin;
            return plan;
        }
        /// <summary>
        /// Looks up the trimmed referral code for the gym and throws when it is not found or when
        /// ref_Estado is already set; it never returns false, so true means the code can be used.
        /// </summary>
        private static Boolean validatePromotionalCodeReferred(int cdgimnasio, string code)
        {
            gim_Referido referidoE = new gim_Referido();
            ReferidoBll referidoBll = new ReferidoBll();
            referidoE = referidoBll.GetReferidoByCodigoAndGym(code.Trim(), cdgimnasio);
            if (referidoE == null)
            {
                throw new Exception("El código de referido ingresado no es válido.");
            }
            else
            {
                if (referidoE.ref_Estado)
                {
                    throw new Exception("Este código de referido ya ha sido utilizado. Por favor ingresa otro.");
                }
            }
            return true;
        }
        /// <summary>
        /// Returns normally only when the client has no active debit account; an existing one makes
        /// it throw, so a second automatic debit cannot be registered.
        /// </summary>
        private static void validateDebitAccount(string clientID, int cdgimnaiso)
        {
            eDebitAccount debitAccounteE = new eDebitAccount();
            DebitAccountBll debitAccountBll = new DebitAccountBll(cdgimnaiso);
            debitAccounteE = debitAccountBll.getActiveByClient(clientID, cdgimnaiso);
            if (debitAccounteE != null)
            {
                throw new Exception("Existe un débito automático registrado con esta Identificación, se debe cancelar antes de registrar uno nuevo.");
            }
        }
        /// <summary>
        /// Page method wrappers: the arguments arrive in a different order from the private
        /// implementations and are reordered here.
        /// </summary>
        [WebMethod]
        public static List<eListaValoresPlan> ValidatePromotionalCodeAgreement(int cdgimnasio, string code, int idBranch, bool renueve, string identifi)
        {
            return validatePromotionalCodeAgreement(code, cdgimnasio, idBranch, renueve, identifi);
        }

        [WebMethod]
        public static Boolean ValidatePromotionalCodeReferred(int cdgimnasio, string code)
        {
            return validatePromotionalCodeReferred(cdgimnasio, code);
        }
        /// <summary>
        /// This public method and the private validatePromotionalCodePromo share a name but take
        /// the code and gym id in opposite order; passing the string code first makes overload
        /// resolution pick the private implementation rather than this method.
        /// </summary>
        [WebMethod]
        public static List<eListaValoresPlan> validatePromotionalCodePromo(int cdgimnasio, string code, int idBranch, bool renueve, string identifi)
        {
            return validatePromotionalCodePromo(code, cdgimnasio, idBranch, renueve, identifi);
        }
        /// <summary>
        /// Session access is enabled because the result depends on Session["Cliente"]. The client
        /// is looked up by numeric identification first and by string identification only when that
        /// finds nothing or finds a record without cli_identifi.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static eCliente ValidateDataClient(int cdgimnasio, string idcliente)
        {
            gim_clientes cliente = new gim_clientes();
            gim_clientes clientebd = new gim_clientes();
            ClientesBll clienteBll = new ClientesBll(cdgimnasio);

            clientebd = clienteBll.GetClienteByIdentificacionYGym(idcliente, cdgimnasio);
            if (clientebd == null || clientebd.cli_identifi == null)
            {
                clientebd = clienteBll.GetClienteByIdentificacionStringYGym(idcliente, cdgimnasio);
            }

            if (clientebd != null)
            {
                // From here on the stored cli_identifi replaces what was typed, so a client found
                // by string identification is then handled through its numeric one.
                idcliente = clientebd.cli_identifi;
                PEL_CobrosRecurrentesBll bll = new PEL_CobrosRecurrentesBll(cdgimnasio);
                PEL_CobrosRecurrentes cobro = new PEL_CobrosRecurrentes();
                cobro = bll.GetCobroRecurrenteActivo(idcliente, cdgimnasio);
                PEL_SUSCRIPCION_MERCADO_PAGO suscripcion = new PEL_SUSCRIPCION_MERCADO_PAGO();
                SuscripcionMercadoPagoBll suscripcionBll = new SuscripcionMercadoPagoBll(cdgimnasio);
                suscripcion = suscripcionBll.GetSuscripcionActiva(cdgimnasio, idcliente);

                // An active recurring charge or an active Mercado Pago subscription stops the
                // purchase with an exception; only a client with neither goes on.
                if (cobro == null && suscripcion == null)
                {
                    ConfiguracionBll configuracionBll = new ConfiguracionBll(cdgimnasio);
                    bool identUseString = false;
                    bool isnumber = false;
                    Funciones fun = new Funciones();
                    identUseString = configuracionBll.ValidarIdentificacionString(cdgimnasio);
                    cliente = clienteBll.GetClienteByIdentificacionYGym(idcliente, cdgimnasio);
                    eCliente ecliente = new eCliente();
                    // Missing surnames become empty strings and the two are always joined by a
                    // space, so a single surname ends in a trailing space.
                    ecliente.cli_apellidos = (cliente.cli_primer_apellido == null ? "" : cliente.cli_primer_apellido) + " " + (cliente.cli_segundo_apellido == null ? "" : cliente.cli_segundo_apellido);
                    ecliente.cli_celular = cliente.cli_celular;
                    ecliente.cli_direccio = cliente.cli_direccio;
                    ecliente.cli_identifiReal = cliente.cli_identifi;
                    // A missing birth date is filled with today's date, in the same dd/MM/yyyy
                    // format as a stored one.
                    ecliente.cli_fecha_nacimien = !cliente.cli_fecha_nacimien.HasValue ? DateTime.Now.ToString("dd/MM/yyyy") : cliente.cli_fecha_nacimien.Value.ToString("dd/MM/yyyy");

                    if (identUseString)
                    {
                        // A null or "0" string identification is tested as "1" instead; the
                        // numeric cli_identifi is shown whenever IsNumeric3 accepts the tested
                        // value, and the string identification otherwise.
                        isnumber = fun.IsNumeric3((cliente.cli_identifiString == null ? "0" : cliente.cli_identifiString) == "0" ? "1" : cliente.cli_identifiString);
                        ecliente.cli_identifi = isnumber == true ? cliente.cli_identifi : cliente.cli_identifiString;
                    }
                    else
                    {
                        ecliente.cli_identifi = cliente.cli_identifi;
                    }
                    ecliente.cli_mail = cliente.cli_mail;
                    ecliente.cli_nombres = cliente.cli_nombres;
                    // A missing sex or identification type is reported as 0.
                    ecliente.cli_sexo = Convert.ToInt32(!cliente.cli_sexo.HasValue ? 0 : cliente.cli_sexo);
                    ecliente.cli_telefono = cliente.cli_telefono;
                    ecliente.cli_tipo_identifi = Convert.ToInt32(!cliente.cli_tipo_identifi.HasValue ? 0 : cliente.cli_tipo_identifi);

                    PEL_Transaccion transE = new PEL_Transaccion();
                    // ifirstTimeGym carries a message for the client, not a flag: a pending
                    // payment transaction yields a wait message naming its reference. An empty
                    // MinutesLiveSessionTransaction setting falls back to 5 minutes.
                    transE = hasTransactionPending(ecliente.cli_identifi, cdgimnasio);
                    string sms = "";
                    if (transE != null)
                    {
                        int minutes = Convert.ToInt32(ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString() == "" ? "5" : ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString());
                        sms = "La referencia " + transE.tran_strReferencia + " está en proceso de pago debe esperar " + minutes + " minutos";
                        ecliente.ifirstTimeGym = sms;
                    }
                    else
                    {
                        // A PlanId of "C" in the request's query string, in any letter case, asks
                        // for a courtesy plan, which is refused with a message when the client
                        // already has a current plan; any other PlanId clears the message.
                        string idplan = HttpContext.Current.Request.QueryString["PlanId"] == null ? "" : HttpContext.Current.Request.QueryString["PlanId"].ToString();
                        if (idplan.ToUpper() == "C")
                        {
                            PlanesUsuarioBll planuserBll = new PlanesUsuarioBll();
                            int planActual = 0;
                            planActual = planuserBll.GetPlanActualDelClientebyGim(cliente.cli_identifiString, cdgimnasio);
                            if (planActual != 0)
                            {
                                ecliente.ifirstTimeGym = "No puede solicitar la cortesia debido a que ya tiene un plan vigente.";
                            }
                        }
                        else
                        {
                            ecliente.ifirstTimeGym = "";
                        }
                    }

                    // The client's data goes only to the signed-in member it belongs to (Mis compras' link to the shop);
                    // any other caller learns only the checks' outcome.
                    global::NorriVo.Core.Session.ObjSession sesion = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Cliente"];
                    if (sesion == null || sesion.cdgimnasio != cdgimnasio || sesion.IdentificacionUsuario != cliente.cli_identifi)
                        return new eCliente { cli_identifi = ecliente.cli_identifi, ifirstTimeGym = ecliente.ifirstTimeGym };
                    return ecliente;
                }
                else
                {
                    throw new Exception("No se permite continuar, el cliente tiene débito automático activado");
                }
            }
            // Null means neither identification lookup found a client.
            return null;
        }
        /// <summary>
        /// Returns true whenever the BLL returns any non-null value; the value itself is not
        /// inspected.
        /// </summary>
        [WebMethod]
        public static Boolean validateGymShopPermission(int cdgimnasio)
        {
            GimnasioBll gimnasioBll = new GimnasioBll(cdgimnasio);
            if (gimnasioBll.Getgim_bitPermitirComprasEnLineaClientesExistentes(cdgimnasio) != null)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Reports the branch and plan of the client's last plan; when the client has none, the
        /// returned ePlanAndBranch keeps its default values.
        /// </summary>
        [WebMethod]
        public static ePlanAndBranch comparePlanAndBranch(int cdgimnasio, string idcliente, int idPlan, int idSucursal)
        {
            PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll();
            gim_planes_usuario planUsuario = new gim_planes_usuario();
            ePlanAndBranch ePlanBranch = new ePlanAndBranch();
            planUsuario = planesUsuarioBll.GetUltimoPlanDelCliente(idcliente, cdgimnasio);
            if (planUsuario != null)
            {
                ePlanBranch.idBranch = planUsuario.plusu_sucursal;
                ePlanBranch.idPlan = planUsuario.plusu_codigo_plan.Value;
            }
            return ePlanBranch;
        }
        /// <summary>
        /// Compares the flag with == true, so only an explicit true allows the plan to be sold at
        /// that branch to existing clients.
        /// </summary>
        [WebMethod]
        public static Boolean validarVentaAntiguos(int cdgimnasio, int idPlan, int idSucursal)
        {
            PlanesSucursalBll psBll = new PlanesSucursalBll(cdgimnasio);
            gim_planes_sucursal ps = psBll.GetPlanSucursal(idPlan, idSucursal, cdgimnasio);
            if (ps.plansuc_ventaantiguos == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
