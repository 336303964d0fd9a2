/*
 * Backs a client self-registration and payment page with static web methods that the browser calls
 * directly. The methods check a client's email, phone and birth date, return gym contact text and
 * the gym's payment gateway, and validate agreement and referral codes. Agreement prices get the
 * agreement's discount, and an administrative charge with IVA is added to them. The page can also
 * prefill data for a returning client, and it builds the retry URL from the query string. No state
 * is shared between the methods: each call builds its own BLL objects and reads the request, query
 * string or session through HttpContext.Current.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Services;
using CoreBLL = NorriVo.Core.BLL;
using CoreDal = NorriVo.Core.DAL;
using Entities = NorriVo.Core.Entidades;
using CoreHelpers = NorriVo.Core.Helpers;
using Solnotra.NorriVo.AppCode;
using MercadoPago.Client.Preference;
using MercadoPago.Config;
using MercadoPago.Resource.Preference;
using MercadoPago.Client.Payment;
using MercadoPago.Error;
using MercadoPago.Resource.Payment;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using Newtonsoft.Json.Linq;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;
using System.Web.Hosting;
using System.Net.Http;
using Openpay;
using Openpay.Entities.Request;
using Openpay.Entities;
using System.Globalization;
using NorriVo.Core;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        #region validations

        /// <summary>
        /// Returns false only when the email format is invalid. Otherwise it returns true, or it
        /// throws when the email already belongs to another client of the same gym. The gym's
        /// identification mode decides whether the client is looked up and compared by the numeric
        /// identification or by the string identification.
        /// </summary>
        private static bool ValidateValidEmail(string email, string identificacion, int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            ConfiguracionBll debitAccounConfigBll = new ConfiguracionBll(cdgimnasio);
            Boolean ValidarStringIdentifi;
            // When this gym setting is true, identifications may be alphanumeric and are kept in
            // cli_identifiString, so the comparisons further down use that field.
            ValidarStringIdentifi = debitAccounConfigBll.ValidarIdentificacionString(cdgimnasio);
            CoreDal.gim_clientes entityClient = new CoreDal.gim_clientes();
            ClientesBll clientBll = new ClientesBll();


            if (funciones.IsEmail(email))
            {
                if (ValidarStringIdentifi)
                {
                    bool result = false;
                    // Only identifications made entirely of digits can be looked up through the
                    // numeric identification.
                    result = funciones.IsNumeric3(identificacion);
                    if (result)
                    {
                        entityClient = clientBll.GetClienteByIdentificacionYGym(identificacion, cdgimnasio);
                    }
                    else {

                        if (entityClient == null)
                        {
                            entityClient = clientBll.GetClienteByIdentifiString(identificacion, cdgimnasio);

                        }
                    }
                    
                }
                else
                    entityClient = clientBll.GetClienteByIdentificacionYGym(identificacion, cdgimnasio);

                // No client has this identification, so the email must be free or already belong
                // to the same identification; for example, an email registered under
                // identification 123 with input 456 throws.
                if (entityClient == null)
                {
                    entityClient = clientBll.GetClienteByEmailYGym(email, cdgimnasio);

                    // A free email (no match) and an email matching the same identification both
                    // pass.
                    if (entityClient != null && entityClient.cli_identifi != identificacion)
                        throw new Exception("Ya existe un cliente registrado con este correo");
                    return true;
                }
                else
                {
                    CoreDal.gim_clientes entityEmail = new CoreDal.gim_clientes();

                    entityEmail = clientBll.GetClienteByEmailYGym(email, cdgimnasio);
                    // The client exists, so the email's owner must be the same person. Which
                    // identification field is compared depends on the gym's mode.
                    if (ValidarStringIdentifi == false)
                    {
                        if (entityEmail != null && entityEmail.cli_identifi != identificacion)
                            throw new Exception("Ya existe un cliente registrado con este correo");
                        return true;

                    }
                    else {
                        // In string-identification mode the input is compared with
                        // cli_identifiString, because cli_identifi may hold a different value.
                        if (entityEmail != null && entityEmail.cli_identifiString != identificacion)
                            throw new Exception("Ya existe un cliente registrado con este correo");
                        return true;

                    }


                }

            }
            else
                return false;
        }

        /// <summary>
        /// A phone is valid when Funciones.IsNumeric accepts it; length and format are not checked
        /// here.
        /// </summary>
        private static bool ValidateValidCellPhone(string cellPhone)
        {
            Funciones funciones = new Funciones();
            return funciones.IsNumeric(cellPhone);
        }

        /// <summary>
        /// Convert.ToDateTime parses with the current culture. Unparseable text fails, a date after
        /// today fails, and today's date passes.
        /// </summary>
        private static bool ValidateValidBirthDate(string birthDate)
        {
            try
            {
                if (Convert.ToDateTime(birthDate).Date > DateTime.Now.Date)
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
        /// Same rule as ValidateValidBirthDate: only a parseable date no later than today returns
        /// true.
        /// </summary>
        private static bool ValidateBirthDate(string birthDate)
        {
            try
            {
                if (Convert.ToDateTime(birthDate).Date > DateTime.Now.Date)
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
        /// Builds the contact text for the FAQ from the gym record and the branch's payment
        /// methods. When the gym is not found, an empty eDataFAQ is returned.
        /// </summary>
        private static Entities.eDataFAQ getDataFAQ(int cdgimnasio, int idBranch)
        {
            Entities.eDataFAQ response = new Entities.eDataFAQ();
            CoreDal.gim_gimnasio gym = new CoreDal.gim_gimnasio();
            CoreBLL.GimnasioBll gymBll = new CoreBLL.GimnasioBll(cdgimnasio);
            CoreDal.gim_sucursales branch = new CoreDal.gim_sucursales();
            CoreBLL.SucursalesBll branchBll = new CoreBLL.SucursalesBll(cdgimnasio);

            branch = branchBll.GetSucursalById(idBranch, cdgimnasio);
            gym = gymBll.GetGymById(cdgimnasio);

            if (gym != null)
            {
                response.mailResponsableCommerce = gym.gim_mail;
                response.nameCommerce = gym.gim_nombre_gimnasio;
                // Without a representative, the gym's name stands in as the responsible person.
                if (gym.gim_represen == null)
                    response.nameResponsableCommerce = gym.gim_nombre_gimnasio;
                else
                    response.nameResponsableCommerce = gym.gim_represen;
                response.telCommerce = gym.gim_telefono;
                // A null or empty branch payment-methods string is replaced by generic text naming
                // the gym in upper case.
                response.paymentMethodsCommerce = branch.suc_strMediosDePago == null ? "las formas de pago definidas por " + gym.gim_nombre_gimnasio.ToUpper() + "." : branch.suc_strMediosDePago == string.Empty ? "las formas de pago definidas por " + gym.gim_nombre_gimnasio.ToUpper() + "." : branch.suc_strMediosDePago;
            }
            return response;
        }

        private static CoreDal.PaymentGateway getLogoPaymentGatewayGym(int cdgimnasio)
        {
            CoreBLL.PaymentGatewayBll pgBll = new CoreBLL.PaymentGatewayBll(cdgimnasio);
            CoreDal.PaymentGateway pg = new CoreDal.PaymentGateway();

            // Returns whatever gateway record the BLL finds for the gym, which may be null.
            pg = pgBll.getPaymenGatewayByGym(cdgimnasio);


            return pg;
        }

        /// <summary>
        /// Page entry point that forwards to getDataFAQ.
        /// </summary>
        [WebMethod]
        public static Entities.eDataFAQ GetDataFAQ(int cdgimnasio, int idBranch)
        {
            return getDataFAQ(cdgimnasio, idBranch);
        }

        /// <summary>
        /// Page entry point that forwards to getLogoPaymentGatewayGym.
        /// </summary>
        [WebMethod]
        public static CoreDal.PaymentGateway getLogoPaymentGateway(int cdgimnasio)
        {
            return getLogoPaymentGatewayGym(cdgimnasio);
        }
        #endregion
        #region PromotionalCode
        /// <summary>
        /// Resolves the code to a client company, which must have an agreement. It then loads that
        /// company's plans with the agreement subgroup's discount and passes them through
        /// ValidateAdminCashing. An unknown code, a company without an agreement, or an agreement
        /// with no plans each throws with a message for the user.
        /// </summary>
        private static List<Entities.eListaValoresPlan> validatePromotionalCodeAgreement(string codigo, int cdgimnasio, int idBranch, bool renueve, string identifi)
        {
            Funciones fun = new Funciones();
            CoreBLL.EmpresasClientesBll empClientBll = new CoreBLL.EmpresasClientesBll(cdgimnasio);
            CoreDal.gim_empresasclientes entity = new CoreDal.gim_empresasclientes();
            entity = empClientBll.getEmpresaByPromocionalCode(codigo, cdgimnasio);
			List<Entities.eListaValoresPlan> listPlan = new List<Entities.eListaValoresPlan>();
			List<Entities.eListaValoresPlan> newlistPlan = new List<Entities.eListaValoresPlan>();
			if (entity != null)
            {
                // emprcli_bitconvenio marks the company as having an agreement; any other company
                // is rejected.
                if (Convert.ToBoolean(entity.emprcli_bitconvenio))
                {
                    CoreBLL.SubgruposBll subgrupoBll = new CoreBLL.SubgruposBll();
                    CoreDal.gim_subgrupos subgrupo = subgrupoBll.GetSubgrupo(entity.emprcli_intsubgrupo, cdgimnasio);
                    double dcto = 0;
                    // The subgroup stores the discount as a percentage, so 15 becomes 0.15. When
                    // no subgroup exists, no discount is applied.
                    if (subgrupo != null)
                        dcto = (Convert.ToDouble(subgrupo.subg_decdescuento) / 100);

                    listPlan = loadPlansEnterprise(codigo, cdgimnasio, idBranch, renueve, identifi, dcto);
                    // Thrown whenever no plans are loaded, which also means the empty branch below
                    // is reached only by an empty list.
                    if (listPlan.Count <= 0)
                        throw new Exception("Convenio incorrecto, comuníquese con su empresa y/o gimnasio");
                }
                else
                    throw new Exception("La empresa no tiene convenio");
            }
            else
                throw new Exception("Código inválido");

			//VALIDAR SI EXISTEN COBRO ADOMINISTRATIVOS
			newlistPlan = new List<Entities.eListaValoresPlan>();
			if(listPlan.Count > 0)
			{
				// Branch and gym ids are handed over as strings, and the returned list replaces
				// the discounted one.
				newlistPlan = ValidateAdminCashing(idBranch.ToString(), cdgimnasio.ToString(), identifi, listPlan);				
				return newlistPlan;
			}
			else 
			{
				return listPlan;
			}
        }

        /// <summary>
        /// Returns the company's plans for the branch with the discount applied in place to the
        /// plan value and the enrollment value.
        /// </summary>
        private static List<Entities.eListaValoresPlan> loadPlansEnterprise(string codigo, int cdgimnasio, int idBranch, bool renueve, string identifi, double dcto)
        {
            List<Entities.eListaValoresPlan> listPlanWithValor = new List<Entities.eListaValoresPlan>();
            CoreBLL.PlanesBll planesBll = new CoreBLL.PlanesBll();

            if (renueve)
            {
                // A renewal flag of true is replaced by cobrarInscripcion's answer for this
                // client; a false flag is passed on unchanged.
                renueve = cobrarInscripcion(identifi, Convert.ToInt32(cdgimnasio));

            }

            CoreBLL.PlanesEmpresasClientesBll planEntBll = new CoreBLL.PlanesEmpresasClientesBll(cdgimnasio);
            List<Entities.eListaValoresPlan> list = new List<Entities.eListaValoresPlan>();

            list = planEntBll.GetPlansEnterprise(codigo, cdgimnasio, idBranch,renueve);

            foreach (var p in list)
            {
                // Example: valorplan 100000 with dcto 0.15 becomes 100000 − 15000 = 85000; the
                // enrollment value is reduced the same way.
                p.valorplan = (p.valorplan - (p.valorplan * dcto));
                p.valorinscripcion = (p.valorinscripcion - (p.valorinscripcion * dcto));
            }
            return list;
        }

        /// <summary>
        /// Single-plan version of loadPlansEnterprise. It also works out the administrative charge,
        /// but only when the re-evaluated renewal flag is true.
        /// </summary>
        private static Entities.eListaValoresPlan loadPlanEnterprise(string codigo, int cdgimnasio, int idBranch, bool renueve, string identifi, double dcto, int idPlan)
        {
            CoreBLL.PlanesBll planesBll = new CoreBLL.PlanesBll();

            if (renueve)
            {
                // The flag is re-evaluated here as well, and the result also decides below whether
                // an administrative charge applies.
                renueve = cobrarInscripcion(identifi, Convert.ToInt32(cdgimnasio));
            }

            CoreBLL.PlanesEmpresasClientesBll planEntBll = new CoreBLL.PlanesEmpresasClientesBll(cdgimnasio);
            Entities.eListaValoresPlan item = new Entities.eListaValoresPlan();
            Entities.eListaValoresPlan itemConValorAdministrativo = new Entities.eListaValoresPlan();

            item = planEntBll.GetPlanEnterprise(codigo, cdgimnasio, idBranch, renueve, idPlan);

            // The agreement discount is applied before the administrative charge is computed;
            // GetCashingAdmin applies the same dcto to that charge.
            item.valorplan = (item.valorplan - (item.valorplan * dcto));
            item.valorinscripcion = (item.valorinscripcion - (item.valorinscripcion * dcto));

            // Without renewal, no administrative charge is attached, and any previous admin value
            // is cleared to 0.
            if (!renueve)
            {
                item.admin = false;
                item.valorAdmin = 0;
            }
            else
            {
                itemConValorAdministrativo = GetCashingAdmin(item, cdgimnasio, idBranch, idPlan, identifi, dcto);
                item = itemConValorAdministrativo;
            }
            
            return item;
        }

        /// <summary>
        /// Sets plan.valorAdmin and plan.admin from the additional charge tied to this plan and
        /// client, with IVA added when it is not already included, and then takes off the same
        /// discount. If the branch has no web DIAN code, there is no matching charge, or no charge
        /// record is found, the admin value is 0 and admin is false.
        /// </summary>
        private static Entities.eListaValoresPlan GetCashingAdmin(Entities.eListaValoresPlan plan, int cdgimnasio, int idBranch, int idPlan, string identifi, double dcto)
        {
            CoreHelpers.AdministrationHelpers ah = new CoreHelpers.AdministrationHelpers();

			CoreBLL.CobrosAdicionalesBll cobrosAdicionalesbll = new CoreBLL.CobrosAdicionalesBll(cdgimnasio);
            CoreDal.gim_cobros_adicionales cobroAdicional = new CoreDal.gim_cobros_adicionales();

            CoreDal.gim_sucursales branch = new CoreDal.gim_sucursales();
            CoreBLL.SucursalesBll branchBll = new CoreBLL.SucursalesBll();

            CoreDal.gim_dian dian = new CoreDal.gim_dian();
            CoreBLL.DianBll dianBll = new CoreBLL.DianBll(cdgimnasio);

            double ivaDian = 0;
            double valorCobroAdministrativo = 0;
            double valorTotalAdministrativo = 0;
            bool EsCobroAdministrativo = false;
            bool liquidokDian = false;

            if (plan != null)
            {
                branch = branchBll.GetSucursalById(idBranch, cdgimnasio);
                // The IVA settings come from the DIAN record linked to the branch's web code; a
                // branch without that code gets no administrative charge.
                if (branch != null && branch.suc_intfkCodigoDianWeb.HasValue)
                {                    
                    dian = dianBll.GetDianByIdDian(Convert.ToInt32(branch.suc_intfkCodigoDianWeb), cdgimnasio);
                    // A code of 0 or below means no administrative charge applies for this plan
                    // and client.
                    int codigoAdministrativo = ah.GetAdministrationCashing(idPlan, identifi, cdgimnasio);

                    // dia_iva_incluido tells whether the stored charge value already includes IVA.
                    if (dian != null && codigoAdministrativo > 0)
                    {
                        liquidokDian = dian.dia_iva_incluido;

                        cobroAdicional = cobrosAdicionalesbll.GetAddCashingById(cdgimnasio, codigoAdministrativo);
                        if (cobroAdicional != null)
                        {
                            // A null or empty charge value counts as 0.
                            valorCobroAdministrativo = (cobroAdicional.valor_cobro == null ? 0 : (cobroAdicional.valor_cobro.ToString() == "" ? 0 : Convert.ToDouble(cobroAdicional.valor_cobro)));
                            // The charge's own IVA percentage is used first; 19 becomes 0.19.
                            ivaDian = (cobroAdicional.por_iva == null ? 0 : (cobroAdicional.por_iva.ToString() == "" ? 0 : (Convert.ToDouble(cobroAdicional.por_iva) / 100)));
                            // If the charge has no IVA percentage, the DIAN record's rate is used
                            // instead.
                            if (ivaDian == 0)
                            {
                                ivaDian = Convert.ToDouble(dian.dia_iva_por) / 100;
                            }
                            // Example: a charge of 20000 with IVA 0.19 not included gives 23800;
                            // with IVA included it stays 20000.
                            valorTotalAdministrativo = liquidokDian ? valorCobroAdministrativo : valorCobroAdministrativo * (1 + ivaDian);
                            EsCobroAdministrativo = true;
                        }
                    }
                }
            }
            // The agreement discount is applied to the admin total as well: 23800 with dcto 0.1
            // gives 21420.
            plan.valorAdmin = valorTotalAdministrativo - (valorTotalAdministrativo * dcto);
            plan.admin = EsCobroAdministrativo;

            return plan;
        }

        /// <summary>
        /// Returns true only for a referral code that exists for the gym and is not yet used. The
        /// code is trimmed before the lookup, and both failures throw a message for the user.
        /// </summary>
        private static bool validatePromotionalCodeReferred(int cdgimnasio, string code)
        {
            CoreDal.gim_Referido entity = new CoreDal.gim_Referido();
            CoreBLL.ReferidoBll referBll = new CoreBLL.ReferidoBll();
            entity = referBll.GetReferidoByCodigoAndGym(code.Trim(), cdgimnasio);
            if (entity == null)
                throw new Exception("El código de referido ingresado no es válido.");
            // ref_Estado set to true marks the code as already redeemed.
            if (entity.ref_Estado)
                throw new Exception("Este código de referido ya ha sido utilizado. Por favor ingresa otro.");
            return true;
        }

        /// <summary>
        /// Throws when the client already has an active automatic debit. Otherwise it returns
        /// without a value, so callers treat "no exception" as passing.
        /// </summary>
        private static void validateDebitAccount(string clientID, int cdgimnaiso)
        {
            Entities.eDebitAccount entity = new Entities.eDebitAccount();
            CoreBLL.DebitAccountBll debitAccountLogic = new CoreBLL.DebitAccountBll(cdgimnaiso);
            entity = debitAccountLogic.getActiveByClient(clientID, cdgimnaiso);
            if (entity != null)
                throw new Exception("Existe un débito automático registrado con esta Identificación, se debe cancelar antes de registrar uno nuevo.");

        }


        #endregion
        #region webMethod

        /// <summary>
        /// Page entry point for agreement codes. Note that its parameter order differs from the
        /// private method it calls.
        /// </summary>
        [WebMethod]
        public static List<Entities.eListaValoresPlan> ValidatePromotionalCodeAgreement(int cdgimnasio, string code,int idBranch, bool renueve, string identifi)
        {
            return validatePromotionalCodeAgreement(code, cdgimnasio, idBranch, renueve, identifi);
        }

        [WebMethod]
        public static bool ValidatePromotionalCodeReferred(int cdgimnasio, string code)
        {
            return validatePromotionalCodeReferred(cdgimnasio, code);
        }
        /// <summary>
        /// Page entry point for promotional codes, delegating to the private overload that takes
        /// the code first.
        /// </summary>
        [WebMethod]
        public static List<Entities.eListaValoresPlan> validatePromotionalCodePromo(int cdgimnasio, string code, int idBranch, bool renueve, string identifi)
        {
            return validatePromotionalCodePromo(code, cdgimnasio, idBranch, renueve, identifi);
        }
        #endregion
        /// <summary>
        /// Looks up a returning client and returns data to prefill the form. It refuses clients
        /// with an active recurring charge, and it reports a pending payment transaction as a
        /// message in ifirstTimeGym. Returns null when no client matches.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static Entities.eCliente ValidateDataClient(int cdgimnasio, string idcliente)
        {
            CoreDal.gim_clientes _gimcliente = new CoreDal.gim_clientes();
            CoreDal.gim_clientes _gimcliente2 = new CoreDal.gim_clientes();
            ClientesBll cliebtbll = new ClientesBll(cdgimnasio);
            _gimcliente2 = cliebtbll.GetClienteByIdentificacionYGym(idcliente, cdgimnasio);
            // The numeric identification is tried first. A miss, or a record without cli_identifi,
            // falls back to the string identification.
            if (_gimcliente2 == null || _gimcliente2.cli_identifi == null)
                _gimcliente2 = cliebtbll.GetClienteByIdentificacionStringYGym(idcliente, cdgimnasio);

            if (_gimcliente2 != null)
            {
                // From here on the stored numeric identification is used, even when the caller
                // sent the string form.
                idcliente = _gimcliente2.cli_identifi;
                Boolean sePuedeLlenarBaseData = true;
                //Valida que no tenga en curso un cobro al cliente por Débtio Automático
                CoreBLL.PEL_CobrosRecurrentesBll _pelitexitoBll = new CoreBLL.PEL_CobrosRecurrentesBll(cdgimnasio);
                PEL_CobrosRecurrentes _pelitem = new PEL_CobrosRecurrentes();
                // A recurring charge that is still active blocks the flow with an exception.
                _pelitem = _pelitexitoBll.GetCobroRecurrenteActivo(idcliente, cdgimnasio);
                if (_pelitem == null)
                {
                    ConfiguracionBll debitAccounConfigBll = new ConfiguracionBll(cdgimnasio);
                    Boolean ValidarStringIdentifi;
                    ValidarStringIdentifi = false;
                    Boolean resultidentifi;
                    resultidentifi = false;
                    Funciones fun = new Funciones();
                    ValidarStringIdentifi = debitAccounConfigBll.ValidarIdentificacionString(cdgimnasio);
                    // The client is fetched again by cli_identifi, so the data below comes from
                    // the numeric-identification record.
                    _gimcliente = cliebtbll.GetClienteByIdentificacionYGym(idcliente, cdgimnasio);
                    Entities.eCliente respon = new Entities.eCliente();
                    // Missing surnames become empty strings, so a client with only a first surname
                    // gets a trailing space.
                    respon.cli_apellidos = (_gimcliente.cli_primer_apellido == null ? "" : _gimcliente.cli_primer_apellido) + " " + (_gimcliente.cli_segundo_apellido == null ? "" : _gimcliente.cli_segundo_apellido);
                    respon.cli_celular = _gimcliente.cli_celular;
                    respon.cli_direccio = _gimcliente.cli_direccio;                    
                    respon.cli_identifiReal = _gimcliente.cli_identifi;
                    // Without a stored birth date, today's date is sent so that the dd/MM/yyyy
                    // field is never empty.
                    respon.cli_fecha_nacimien = !_gimcliente.cli_fecha_nacimien.HasValue ? DateTime.Now.ToString("dd/MM/yyyy") : _gimcliente.cli_fecha_nacimien.Value.ToString("dd/MM/yyyy");
                    if (ValidarStringIdentifi)
                    {
                        // A null or "0" string identification is swapped for "1", which passes the
                        // numeric test, so cli_identifi is shown. Otherwise a numeric string shows
                        // cli_identifi, and an alphanumeric one shows cli_identifiString.
                        resultidentifi = fun.IsNumeric3((_gimcliente.cli_identifiString == null ? "0" : _gimcliente.cli_identifiString) == "0"? "1" : _gimcliente.cli_identifiString);
                        respon.cli_identifi = (resultidentifi ? _gimcliente.cli_identifi : _gimcliente.cli_identifiString);
                    }
                    else
                    {
                        respon.cli_identifi = _gimcliente.cli_identifi;
                    }
                    respon.cli_mail = _gimcliente.cli_mail;
                    respon.cli_nombres = _gimcliente.cli_nombres;
                    respon.cli_sexo = Convert.ToInt32(!_gimcliente.cli_sexo.HasValue ? 0 : _gimcliente.cli_sexo);
                    respon.cli_telefono = _gimcliente.cli_telefono;
                    respon.cli_tipo_identifi = Convert.ToInt32(!_gimcliente.cli_tipo_identifi.HasValue ? 0 : _gimcliente.cli_tipo_identifi);

                    PEL_Transaccion transaccion = new PEL_Transaccion();
                    // The pending-transaction check uses the identification chosen above, which
                    // may be the string form.
                    transaccion = hasTransactionPending(respon.cli_identifi, cdgimnasio);
                    string mensaje = "";
                    if (transaccion != null)
                    {
                        // An empty MinutesLiveSessionTransaction setting defaults to 5 minutes of
                        // waiting in the message.
                        int minutes = Convert.ToInt32(ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString() == "" ? "5" : ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString());
                        mensaje = "La referencia " + transaccion.tran_strReferencia + " está en proceso de pago debe esperar " + minutes + " minutos";
                    }

                    respon.ifirstTimeGym = mensaje;
                    // The client's data goes only to the signed-in member it belongs to; any other caller learns only
                    // the checks' outcome.
                    global::NorriVo.Core.Session.ObjSession sesion = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Cliente"];
                    if (sesion == null || sesion.cdgimnasio != cdgimnasio || sesion.IdentificacionUsuario != _gimcliente.cli_identifi)
                        return new Entities.eCliente { cli_identifi = respon.cli_identifi, ifirstTimeGym = respon.ifirstTimeGym };
                    return respon;
                }
                else
                {
                    throw new Exception("No se permite continuar, el cliente tiene débito automático activado");
                }
            }
            else
            {
                return null;
            }

        }
        /// <summary>
        /// Returns true whenever the gym setting for online purchases by existing clients has a
        /// value. The value itself is not inspected.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool validateGymShopPermission(int cdgimnasio)
        {
            CoreBLL.GimnasioBll gimBll = new CoreBLL.GimnasioBll(cdgimnasio);
            var PermitirComprasEnLineaClientesExistentesString = gimBll.Getgim_bitPermitirComprasEnLineaClientesExistentes(cdgimnasio);
            if (PermitirComprasEnLineaClientesExistentesString != null)
            {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Returns the branch and plan of the client's most recent plan. When the client has none,
        /// an ePlanAndBranch with default values is returned.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static Entities.ePlanAndBranch comparePlanAndBranch(int cdgimnasio, string idcliente, int idPlan, int idSucursal)
        {
            CoreBLL.PlanesUsuarioBll planUsBll = new CoreBLL.PlanesUsuarioBll();
            CoreDal.gim_planes_usuario entity = new CoreDal.gim_planes_usuario();

            entity = planUsBll.GetUltimoPlanDelCliente(idcliente, cdgimnasio);
            Entities.ePlanAndBranch plan = new Entities.ePlanAndBranch();

            if (entity != null)
            {
                plan.idBranch = entity.plusu_sucursal;
                plan.idPlan = entity.plusu_codigo_plan.Value;
            }

            return plan;
        }

        /// <summary>
        /// True only when the plan-branch record marks the plan as sold to existing clients. A null
        /// flag gives false.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool validarVentaAntiguos(int cdgimnasio, int idPlan, int idSucursal)
        {
            CoreBLL.PlanesSucursalBll planSucBll = new CoreBLL.PlanesSucursalBll(cdgimnasio);
            CoreDal.gim_planes_sucursal planSucursal = planSucBll.GetPlanSucursal(idPlan, idSucursal, cdgimnasio);

            if (planSucursal.plansuc_ventaantiguos == true)
            { return true; }

            return false;
        }

        /// <summary>
        /// The gym comes from the "Id" query parameter of the calling request; a missing or empty
        /// value throws before any lookup.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static Entities.eConfiguration getConfigurationDebitAccount()
        {
            if (HttpContext.Current.Request.QueryString["Id"] == null || HttpContext.Current.Request.QueryString["Id"].ToString() == "")
                throw new Exception("Ingrese desde su gimnasio");
            int cdgimnasio = Convert.ToInt32(HttpContext.Current.Request.QueryString["Id"].ToString());
            CoreBLL.ConfiguracionBll logicConfig = new CoreBLL.ConfiguracionBll(cdgimnasio);
            Entities.eConfiguration entity = new Entities.eConfiguration();
            entity = logicConfig.getConfiguration(cdgimnasio);
            return entity;
        }

        [System.Web.Services.WebMethod]
        public static string getUrlRetry()
        {
            // Throws only when "Id" is missing or empty and "Idgym" is also absent.
            if (HttpContext.Current.Request.QueryString["Id"] == null || HttpContext.Current.Request.QueryString["Id"].ToString() == "")
                if (HttpContext.Current.Request.QueryString["Idgym"] == null)
                    throw new Exception("Ingrese desde su gimnasio");

            int cdgimnasio = 0;
            // "Id" is parsed first. If that fails, "Idgym" is tried, and gym 0 is used when
            // neither parses.
            try
            {
                cdgimnasio = Convert.ToInt32(HttpContext.Current.Request.QueryString["Id"].ToString());
            }
            catch (Exception e)
            {
                try { cdgimnasio = Convert.ToInt32(HttpContext.Current.Request.QueryString["Idgym"].ToString()); }
                catch (Exception e1) { cdgimnasio = 0; }
            }
            return getUrlRetry(cdgimnasio);
        }

        private static string getUrlRetry(int cdgimnasio)
        {
            CoreBLL.GimnasioBll logGim = new CoreBLL.GimnasioBll();
            CoreDal.gim_gimnasio gim = new CoreDal.gim_gimnasio();
            gim = logGim.GetGymById(cdgimnasio);

            string url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro);

            return url;

        }

        /// <summary>
        /// Fills the plan's administrative fields. valorAdmin holds a charge that already applies
        /// to this client, and valorAdminToPay holds the plan's own administration charge. month
        /// holds the payment month name. IVA is added unless DIAN marks it as included. Without a
        /// DIAN record for the branch, both values are 0.
        /// </summary>
        private static Entities.eListaValoresPlan ValidateAdminCashingByPlan(int IdSucu, int IdGym, string identifi, Entities.eListaValoresPlan entityAux)
        {
            Entities.eListaValoresPlan LstPlan = new Entities.eListaValoresPlan();
            CoreHelpers.AdministrationHelpers ah = new CoreHelpers.AdministrationHelpers();
            CoreBLL.CobrosAdicionalesBll cobrosAdicionalesbll = new CoreBLL.CobrosAdicionalesBll(IdGym);
            CoreDal.gim_cobros_adicionales CobroGym = new CoreDal.gim_cobros_adicionales();
            CoreBLL.DianBll dianBll = new CoreBLL.DianBll(IdGym);
            CoreDal.gim_dian dian = new CoreDal.gim_dian();
            CoreDal.gim_planes planAdmin = new CoreDal.gim_planes();
            CoreBLL.PlanesBll planAdminBll = new CoreBLL.PlanesBll();
            CoreBLL.SucursalesBll SucursalesBll = new CoreBLL.SucursalesBll();
            CoreDal.gim_sucursales gimSuc = new CoreDal.gim_sucursales();
            gimSuc = SucursalesBll.GetBranchById(IdSucu, IdGym);
            int codigoAdministrativo = 0;
            double valorCobroAdministrativo = 0;
            double valorCobroAdministrativoPagar = 0;
            double ivaDian = 0;
            double ivaDianPlan = 0;
            string nombreMesPago = string.Empty;
            // The branch's web DIAN code picks the record that supplies the default IVA rate and
            // the included-IVA flag.
            dian = dianBll.GetDianByIdDian(Convert.ToInt32(gimSuc.suc_intfkCodigoDianWeb), IdGym);
            if (dian != null && entityAux != null)
            {
                // A positive code means an administrative charge applies for this plan and client.
                codigoAdministrativo = ah.GetAdministrationCashing(entityAux.codigo, identifi, IdGym);
                if (codigoAdministrativo > 0)
                {
                    CobroGym = cobrosAdicionalesbll.GetCobroAdicionalByIdCobro(codigoAdministrativo, IdGym, IdSucu);
                    // admin is set to true even if the charge record is then not found, in which
                    // case the value stays 0.
                    entityAux.admin = true;

                    if (CobroGym != null)
                    {
                        valorCobroAdministrativo = Convert.ToDouble(CobroGym.valor_cobro);
                        ivaDian = Convert.ToDouble(CobroGym.por_iva == null ? 0 : CobroGym.por_iva) / 100;
                        // The month name follows the server's current culture and the current
                        // month.
                        nombreMesPago = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(DateTime.Today.Month);
                    }
                    else
                    {
                        valorCobroAdministrativo = 0;
                        ivaDian = 0;
                        nombreMesPago = string.Empty;
                    }
                    // The DIAN rate is used whenever the charge gives no IVA, including when the
                    // charge record is missing.
                    if (ivaDian == 0)
                    {
                        ivaDian = Convert.ToDouble(dian.dia_iva_por) / 100;
                    }
                }
                else
                {
                    // With no client charge, the plan's own administration setting decides what
                    // has to be paid with the purchase.
                    planAdmin = planAdminBll.GetPlanByIdPlan(entityAux.codigo, IdGym);
                    if (planAdmin != null)
                    {
                        // Both the administration flag and a positive administration charge id are
                        // required; a null value counts as false or 0.
                        if (Convert.ToBoolean(planAdmin.pla_bitAdministration == null ? false : planAdmin.pla_bitAdministration) && (planAdmin.pla_intAdministracion == null ? 0 : planAdmin.pla_intAdministracion) > 0)
                        {
                            CobroGym = cobrosAdicionalesbll.GetAddCashingById(IdGym, Convert.ToInt32(planAdmin.pla_intAdministracion));
                            if (CobroGym != null)
                            {
                                valorCobroAdministrativoPagar = Convert.ToDouble(CobroGym.valor_cobro == null ? 0 : CobroGym.valor_cobro);
                                ivaDianPlan = Convert.ToDouble(CobroGym.por_iva == null ? 0 : CobroGym.por_iva) / 100;
                                // For plan charges, the month name comes from
                                // GetMonthAdministrationPay for that charge id instead of the
                                // current month.
                                nombreMesPago = GetMonthAdministrationPay(Convert.ToInt32(planAdmin.pla_intAdministracion), IdGym);
                                if (ivaDianPlan == 0)
                                {
                                    ivaDianPlan = Convert.ToDouble(dian.dia_iva_por) / 100;
                                }
                            }
                            entityAux.admin = true;
                        }
                        else
                        {
                            entityAux.admin = false;
                        }
                    }
                    else
                    {
                        entityAux.admin = false;
                    }
                    // On this path only valorAdminToPay can carry a value; valorAdmin ends up 0.
                    valorCobroAdministrativo = 0;
                    ivaDian = 0;
                }
                entityAux.month = nombreMesPago;
                // Example: a plan charge of 50000 with IVA 0.19 not included gives valorAdminToPay
                // 59500; when dia_iva_incluido is true it stays 50000.
                if (dian.dia_iva_incluido == true)
                {
                    entityAux.valorAdmin = valorCobroAdministrativo;
                    entityAux.valorAdminToPay = valorCobroAdministrativoPagar;
                }
                else
                {
                    entityAux.valorAdmin = valorCobroAdministrativo * (1 + ivaDian);
                    entityAux.valorAdminToPay = valorCobroAdministrativoPagar * (1 + ivaDianPlan);
                }
            }
            else
            {
                // A missing DIAN record, or a null entityAux, skips every charge and sets both
                // values to 0.
                entityAux.valorAdmin = 0;
                entityAux.valorAdminToPay = 0;
            }
            return entityAux;
        }
    }
}
