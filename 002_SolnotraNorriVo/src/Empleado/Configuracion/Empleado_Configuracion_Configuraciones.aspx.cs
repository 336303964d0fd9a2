/*
 * Backs an employee configuration page: the page load and a set of static web methods read the
 * employee session from ASP.NET session state under the key "Empleado", take its gym code
 * (cdgimnasio) and call business-layer classes scoped to that gym. The read methods gather
 * configuration, banks, branches, account types, social networks, employees, tablets, forms,
 * contract types and accounting interfaces, and the dropdown ones sort their entries by
 * Description. guardarConfiguracion is the write path: it validates the submitted entity, makes
 * sure a fallback online-billing employee exists, and rewrites tablet and accounting-interface
 * settings. It then inserts or updates the company configuration with its alerts and account
 * types, saves platform settings, and syncs kiosk contract types only after a successful company
 * save. Every web method except GetDefaultAppId needs a live session; all but saveBranchMail throw
 * when it is missing, and saveBranchMail returns false.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using System.Configuration;
using System.Data;
using Microsoft.Reporting.WebForms;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public partial class Empleado_Configuracion_Configuraciones : System.Web.UI.Page
    {
        /// <summary>
        /// Builds a version-like string in Vrs from two random numbers, then requires the employee
        /// session and copies its currency symbol into simbolodemoneda.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            Random a = new Random();

            // Random.Next excludes its upper bound, so this gives a single digit from 1 to 8.
            Vrs = a.Next(1, 9).ToString();
            a = new Random();
            // Gives a five-digit number from 10000 to 99998, again because the upper bound is
            // exclusive.
            int cdg = a.Next(10000, 99999);

            // For example, 4 and 52317 give "4.52317".
            Vrs = Vrs + "." + cdg.ToString();

            ObjSession objsession = new ObjSession();
            // A missing session entry casts to null, which the next check turns into an exception
            // that stops the page load.
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {
                throw new Exception("SessionFailed");
            }
            simbolodemoneda = objsession.strSimboloMoneda;
        }

        /// <summary>
        /// Returns the table-shaped configuration row that ConfiguracionBll.GetConfiguration gives
        /// for the gym.
        /// </summary>
        private static tblConfiguracion ConsultaDatosPrincipales(int cdgimnasio)
        {
            DataTable tabladeconfiguracion = new DataTable("XD");
            ConfiguracionBll getConf = new ConfiguracionBll();
            tblConfiguracion conf = new tblConfiguracion();
            conf = getConf.GetConfiguration(cdgimnasio);
            return conf;

        }

        /// <summary>
        /// Returns the eConfiguration form of the gym settings, which fills the configuration
        /// member of ConsultaPrincipal's result.
        /// </summary>
        private static eConfiguration getConfiguration(int cdgimnasio)
        {
            ConfiguracionBll bllConfiguration = new ConfiguracionBll();
            return bllConfiguration.getConfiguration(cdgimnasio);
        }

        /// <summary>
        /// Calls BankBll.getState; its list becomes the bank member of the page data, kept apart
        /// from the getBankgeneral list.
        /// </summary>
        private static List<eBank> getBank()
        {
            BankBll bllBank = new BankBll();
            return bllBank.getState();
        }

        /// <summary>
        /// Calls BankBll.get; its list becomes the bankGeneral member of the page data.
        /// </summary>
        private static List<eBank> getBankgeneral()
        {
            BankBll bllBank = new BankBll();
            return bllBank.get();
        }

        /// <summary>
        /// Maps each branch of the gym to a key/value pair, with the branch id as a string for key
        /// and the branch name for value. getDataConfiguration and selectBranches share this
        /// mapping.
        /// </summary>
        private static List<EKeyValue> ConsultarSucursales(int cdgimnasio)
        {
            List<EKeyValue> lstKeyValue = new List<EKeyValue>();
            SucursalesBll sucbll = new SucursalesBll(cdgimnasio);
            List<gim_sucursales> lstSucursales = sucbll.listaSucursalesByGym(Convert.ToInt32(cdgimnasio));
            foreach (gim_sucursales item in lstSucursales)
            {
                lstKeyValue.Add(new EKeyValue
                {
                    key = item.suc_intpkIdentificacion.ToString(),
                    value = item.suc_strNombre
                }
                    );
            }
            return lstKeyValue;
        }

        /// <summary>
        /// Entry point for the page's initial data. It resolves the gym from the session and hands
        /// off to getDataConfiguration.
        /// </summary>
        [WebMethod]
        public static eDataConfiguration ConsultaPrincipal()
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {
                throw new Exception("SessionFailed");
            }
            return getDataConfiguration(objsession.cdgimnasio);
        }

        /// <summary>
        /// Fills the composite result through six separate business-layer calls in a fixed order.
        /// accountTypes and socialNetworks come back null, not empty, when the gym has no rows.
        /// </summary>
        private static eDataConfiguration getDataConfiguration(int cdgimnasio)
        {
            eDataConfiguration oResultado = new eDataConfiguration();
            oResultado.configuration = Empleado_Configuracion_Configuraciones.getConfiguration(cdgimnasio);
            oResultado.bank = Empleado_Configuracion_Configuraciones.getBank();
            oResultado.bankGeneral = Empleado_Configuracion_Configuraciones.getBankgeneral();
            oResultado.branch = ConsultarSucursales(cdgimnasio);
            oResultado.accountTypes = GetAccountTypes(cdgimnasio);
            oResultado.socialNetworks = GetSelectedSocialNetworksByGym(cdgimnasio);
            return oResultado;
        }

        /// <summary>
        /// Turns the account-type table into eGenericEntity items: key from id, value from
        /// account_type_description, isChecked from isCheck. It returns null when the table is null
        /// or has no rows, so callers must handle null as well as a list.
        /// </summary>
        private static List<eGenericEntity> GetAccountTypes(int cdgimnasio)
        {
            Gym_Account_TypesBll bll = new Gym_Account_TypesBll();
            List<eGenericEntity> list = new List<eGenericEntity>();
            DataTable table = new DataTable();
            table = bll.GetSelectedAccountTypesByGym(cdgimnasio);

            if (table != null && table.Rows.Count > 0)
            {
                foreach (DataRow item in table.Rows)
                {
                    eGenericEntity obj = new eGenericEntity();
                    obj.key = item["id"].ToString();
                    obj.value = item["account_type_description"].ToString();
                    obj.isChecked = Convert.ToBoolean(item["isCheck"] == null ? false : item["isCheck"]);
                    list.Add(obj);
                }
                return list;
            }
            else return null;

        }


        /// <summary>
        /// Returns the employee dropdown entries of the session's gym, sorted by Description.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetComercial()
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {
                throw new Exception("DeadSession");

            }
            return Empleado_Configuracion_Configuraciones.getListEmpleadosActivos(objsession.cdgimnasio);
        }

        public static List<DropDownInfoEntityString> getListEmpleadosActivos(int cdgimnasio)
        {

            List<DropDownInfoEntityString> listaDeEhorarios = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> listaDeEhorariosOrdenada = new List<DropDownInfoEntityString>();

            EmpleadosBll empleadobll = new EmpleadosBll(cdgimnasio);
            listaDeEhorarios = empleadobll.GetDropDownListInfo(cdgimnasio);

            // OrderBy is a stable sort, so entries with equal descriptions keep the order the
            // business layer gave them.
            listaDeEhorariosOrdenada = listaDeEhorarios.OrderBy(a => a.Description).ToList();

            return listaDeEhorariosOrdenada;

        }

        /// <summary>
        /// Returns the alert configuration of the session's gym from a ConfiguracionBll built for
        /// that gym.
        /// </summary>
        [WebMethod]
        public static tblConfiguracionAlertas getAlertasGim()
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {
                throw new Exception("DeadSession");

            }

            ConfiguracionBll bllConfig = new ConfiguracionBll(objsession.cdgimnasio);
            return bllConfig.getAlertByGym(objsession.cdgimnasio);
        }

        /// <summary>
        /// Stamps every submitted social network with the session user as creation_user, then hands
        /// off to the private overload. conf.socialNetworks must not be null, because its Count is
        /// read directly.
        /// </summary>
        [WebMethod]
        public static bool guardarConfiguracion(eConfiguration conf)
        {
            string ids = string.Empty;
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {
                throw new Exception("DeadSession");

            }

            if (conf.socialNetworks.Count > 0)
            {
                foreach (eSocialNetwork item in conf.socialNetworks)
                {
                    item.creation_user = objsession.IdentificacionUsuario;
                }
            }

            // The gym code and user come from the session, never from the client payload.
            return guardarConfiguracion(conf, objsession.cdgimnasio, objsession.IdentificacionUsuario);
        }

        /// <summary>
        /// The steps run in this order: validation, fallback employee, tablets, accounting
        /// interfaces, company data with alerts and account types, platform settings, and finally
        /// contract types. A validation exception stops everything before the first write.
        /// </summary>
        private static bool guardarConfiguracion(eConfiguration conf, int cdgimnasio, string user)
        {
            //Validate configuration entity
            validateConfiguration(conf);

            ConfiguracionBll config = new ConfiguracionBll(cdgimnasio);
            tblConfiguracion consulta = new tblConfiguracion();
            // The existing row is read before any write, and whether it is null later decides
            // between insert and update for the company data.
            consulta = config.GetConfiguration(cdgimnasio);
            bool response;
            InterfacesContablesBll bllinterfaces;
            AppConfiguration appConfiguration;


            // Validación de empleado facturador en linea
            if (((conf.ComercialPorDefectoAutoregistro == "") || (conf.ComercialPorDefectoAutoregistro == "0") || (conf.ComercialPorDefectoAutoregistro == "-1") || (conf.ComercialPorDefectoAutoregistro == "null")) || (conf.ComercialPorDefectoAutoregistro == null))
            {
                // Reached when the default self-registration commercial is empty, "0", "-1", the
                // text "null" or null. For example, a client value of "-1" is replaced by
                // "999999". An employee with that identification is then looked up and created if
                // absent, so the saved configuration always points at an existing employee.
                EmpleadosBll emp = new EmpleadosBll(cdgimnasio);
                gim_empleados empl = new gim_empleados();
                // The value is overwritten before the lookup, so the configuration saved later
                // carries "999999" and not the original value.
                conf.ComercialPorDefectoAutoregistro = "999999";
                empl = emp.GetEmpleadoByIdentificacion(conf.ComercialPorDefectoAutoregistro, cdgimnasio);
                if (empl == null)
                {
                    //Se crea el empleado
                    gim_empleados gim_empleado_facturador_en_linea = new gim_empleados();
                    gim_empleado_facturador_en_linea.emp_identifi = "999999";
                    gim_empleado_facturador_en_linea.cdgimnasio = cdgimnasio;
                    gim_empleado_facturador_en_linea.emp_nombre = "Facturador en línea";
                    gim_empleado_facturador_en_linea.bits_replica = "111111111111111111111111111111";
                    gim_empleado_facturador_en_linea.emp_estado = true;
                    //Se agrega el empleado facturador
                    emp.Insert(gim_empleado_facturador_en_linea);
                }
            }

            // Reflects the company-data save; a successful platform save does not set it to true
            // when the company save failed.
            response = false;

            //Se guardan las tablets, sus formularios y sucursales
            saveTabletsConfigurations(conf.tabletConfigurations, cdgimnasio);

            //Se guardan los datos de la configuracio del maestro de interfaces contables
            bllinterfaces = new InterfacesContablesBll(cdgimnasio);
            // The accounting-interface settings are saved before the company data and whatever its
            // outcome, so they stay written even when the company save returns false.
            bllinterfaces.saveTabletConfigMaestroInterfacesContables(conf.TabletConfigurationMaestroInterfacesContables, cdgimnasio);

            //Se guarda la información de la empresa.
            if (consulta == null)
            {
                // Alerts and account types are written only when the insert reports success.
                // Otherwise response stays false and the contract-type step is skipped.
                if (config.insertConfiguration(conf, cdgimnasio, user))
                {
                    config.Update_Insert_Configuracion_Alertas(conf, cdgimnasio);
                    // Replaces the gym's account types wholesale with the submitted list.
                    SaveAccountTypes(conf.accountTypesList, cdgimnasio, user);
                    response = true;
                }
                else response = false;
            }
            else
            {
                // Same sequence as the insert branch, applied to an existing row.
                if (config.updateConfiguration(conf, cdgimnasio, user))
                {
                    config.Update_Insert_Configuracion_Alertas(conf, cdgimnasio);
                    SaveAccountTypes(conf.accountTypesList, cdgimnasio, user);
                    response = true;
                }
                else response = false;
            }

            //Se obtienen las configuraciones de la plataforma
            appConfiguration = config.GetAppConfiguration(cdgimnasio);
            // Platform settings are saved whatever response holds. The insert call gets no user,
            // while the update call records one.
            if (appConfiguration == null)
            {
                config.insertAppConfiguration(conf.appConfigurations, cdgimnasio);
            }
            else
            {
                config.updateAppConfiguration(conf.appConfigurations, cdgimnasio, user);
            }

            //se guardan los contratos configurados en la bd, y se eliminan o ponen en false los que no estan en esta lista del front
            if (response)
            {
                // Runs only after a successful company save. It loads the gym's contract types and
                // the stored kiosk contract configuration, then passes both with the client's list
                // to ValidateToInsertOrUpdateContractTypes, which decides what to insert, update
                // or switch off.
                Configuration_Contracts_QuioscoBLL bllConfiguration_Contracts_Quiosco = new Configuration_Contracts_QuioscoBLL(cdgimnasio);

                // consulatando tipo de contratos 
                ContratoBll bllContrato = new ContratoBll(cdgimnasio);
                List<gim_tipo_contrato> gimtypecontracts = new List<gim_tipo_contrato>();
                gimtypecontracts = bllContrato.getTipoContratos(cdgimnasio);

                List<Configuration_Contracts_Quiosco> dblist = new List<Configuration_Contracts_Quiosco>();
                dblist = bllConfiguration_Contracts_Quiosco.GetConfigurationContracts(cdgimnasio);
                bllConfiguration_Contracts_Quiosco.ValidateToInsertOrUpdateContractTypes(conf.contractTypesQuiosco, dblist, gimtypecontracts, cdgimnasio);
            }


            //Final
            return response;
        }

        /// <summary>
        /// Deletes all account types of the gym first, then inserts one row per item. A null or
        /// empty list therefore leaves the gym with none. Each key must parse as an integer; for
        /// example keys "2" and "5" give two rows.
        /// </summary>
        private static void SaveAccountTypes(List<EKeyValue> accountTypesList, int cdgimnasio, string user)
        {
            Gym_Account_TypesBll bll = new Gym_Account_TypesBll();
            bll.Delete(cdgimnasio);
            if (accountTypesList != null && accountTypesList.Count > 0)
            {
                foreach (var item in accountTypesList)
                {
                    bll.Insert(cdgimnasio, Convert.ToInt32(item.key),user);
                }
            }

        }

        /// <summary>
        /// Checks the rules only when debitAccount is true and the selected bank is not exactly
        /// "BBVA México". The string comparison is case- and accent-sensitive, so a different
        /// spelling still goes through the checks. The checks run in order, and the first one that
        /// fails throws its message.
        /// </summary>
        private static void validateConfiguration(eConfiguration conf)
        {
            if (conf.debitAccount)
            {
                if (conf.bancoSeleccionado != "BBVA México")
                {
                    if (conf.integrationWith == 0)
                    {
                        throw new Exception("Seleccione banco para integrar");
                    }

                    // Whitespace-only codes count as empty because of the Trim.
                    if (conf.agreementCode.Trim() == "")
                    {
                        throw new Exception("Ingrese codigo de convenio");
                    }

                    if (conf.agreementName.Trim() == "")
                    {
                        throw new Exception("Ingrese nombre de convenio");
                    }
                    // Requires at least one account type, because SaveAccountTypes later deletes
                    // and reinserts exactly this list.
                    if (conf.accountTypesList == null || !(conf.accountTypesList.Count > 0))
                    {

                        throw new Exception("Selecicone al menos un tipo de cuenta");
                    }
                    // conf.bank must be non-null here, since its Count is read directly.
                    if (conf.bank.Count == 0)
                    {
                        throw new Exception("Agregue al menos un banco para inscripción y cobros");
                    }
                    int numberRetryCollect = conf.numberRetryCollect;
                    // The allowed range is 0 to 5 inclusive: 0 and 5 pass, while -1 and 6 throw.
                    if (conf.numberRetryCollect < 0 || conf.numberRetryCollect > 5)
                    {
                        throw new Exception("La cantidad de reintentos de cobro debe ser un valor entre 0 y 5");
                    }
                }
            }

        }

        /// <summary>
        /// Returns the same branch pairs that ConsultaPrincipal puts in branch, for a refresh
        /// without reloading the rest.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> selectBranches()
        {
            Empleado_Configuracion_Configuraciones obj = new Empleado_Configuracion_Configuraciones();
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {
                throw new Exception("Debes iniciar sesión.");
            }
            return Empleado_Configuracion_Configuraciones.ConsultarSucursales(objsession.cdgimnasio);
        }

        /// <summary>
        /// Returns the mail address stored on one branch of the session's gym.
        /// </summary>
        [WebMethod]
        public static string selectBranchMail(int idBranch)
        {
            Empleado_Configuracion_Configuraciones obj = new Empleado_Configuracion_Configuraciones();
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {

                throw new Exception("Debes iniciar sesión.");

            }
            // ConsultarEmailSucursal is an instance method, so the call goes through a page object
            // created for it.
            return obj.ConsultarEmailSucursal(objsession.cdgimnasio, idBranch);
        }

        /// <summary>
        /// With no session this returns false instead of throwing, so the client sees the same
        /// false as for a failed save.
        /// </summary>
        [WebMethod]
        public static bool saveBranchMail(int idBranch, string email)
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {
                return false;
            }
            // The gym comes from the session, which ties the branch update to the employee's gym.
            return GuardarEmailPorSucursal(idBranch, email, objsession.cdgimnasio);
        }

        /// <summary>
        /// Maps each row to an eSocialNetwork with id, checked state, name, application id and key.
        /// It returns null when the table is null or has no rows.
        /// </summary>
        private static List<eSocialNetwork> GetSelectedSocialNetworksByGym(int gymId)
        {
            DataTable table = new DataTable();
            Social_NetworksBll bll = new Social_NetworksBll(gymId);
            List<eSocialNetwork> list = new List<eSocialNetwork>();
            table = bll.GetSelectedSocialNetworksByGym(gymId);
            if (table != null && table.Rows.Count > 0)
            {
                foreach (DataRow item in table.Rows)
                {
                    eSocialNetwork obj = new eSocialNetwork();
                    obj.id = Convert.ToInt32(item["id"].ToString());
                    // Convert.ToBoolean on a string accepts only "True" or "False" (any case), so
                    // isCheck must hold one of those texts or a FormatException is thrown.
                    obj.isCheck = Convert.ToBoolean(item["isCheck"].ToString());
                    obj.social_network_name = item["social_network_name"].ToString();
                    obj.applicationId = item["application_id"].ToString();
                    obj.applicationKey = item["application_key"].ToString();
                    list.Add(obj);
                }
                if (list.Count > 0)
                {
                    return list;
                }
                else return null;
            }
            else return null;
        }

        /// <summary>
        /// Needs no session. Maps a social network id to its application id from AppSettings:
        /// facebook and google each read their own key, and any other id gives an empty string.
        /// </summary>
        [WebMethod]
        public static string GetDefaultAppId(int socialNetworkId)
        {
            string response = string.Empty;
            try
            {
                switch (socialNetworkId)
                {
                    case (int)Enumerations.enum_social_network_types.facebook:
                        response = ConfigurationManager.AppSettings["applicationIdFacebook"].ToString();
                        break;
                    case (int)Enumerations.enum_social_network_types.google:
                        response = ConfigurationManager.AppSettings["applicationIdGoogle"].ToString();
                        break;
                    default:
                        response = string.Empty;
                        break;
                }
            }
            catch (Exception)
            {
                // A missing AppSettings key makes ToString throw on null, and the catch turns that
                // into the same empty string as an unknown id.
                response = string.Empty;

            }
            return response;
        }
        /// <summary>
        /// Loads the branch by id within the gym and returns its suc_strMail. GetBranchById must
        /// return a branch, since the result is dereferenced directly.
        /// </summary>
        private string ConsultarEmailSucursal(Int32 cdgimnasio, int idSucursal)
        {
            SucursalesBll bll = new SucursalesBll(cdgimnasio);
            gim_sucursales data = new gim_sucursales();
            data = bll.GetBranchById(idSucursal, cdgimnasio);
            return data.suc_strMail;
        }
        /// <summary>
        /// Sends a gim_sucursales with only id, gym and mail set to saveMailBranch and returns its
        /// result.
        /// </summary>
        private static bool GuardarEmailPorSucursal(int idSucursal, string email, int cdgimnasio)
        {
            SucursalesBll bll = new SucursalesBll(cdgimnasio);
            tblConfiguracion consultaConf = new tblConfiguracion();
            gim_sucursales gimSurcursales = new gim_sucursales();
            gimSurcursales.suc_intpkIdentificacion = idSucursal;
            gimSurcursales.cdgimnasio = cdgimnasio;
            gimSurcursales.suc_strMail = email;
            return bll.saveMailBranch(gimSurcursales);
        }

        //Comboboxes
        [WebMethod]
        public static List<DropDownInfoEntityString> getBranchesServer()
        {
            // Returns the gym's branches as dropdown entries sorted by Description. Unlike the
            // other branch calls, this one uses the parameterless SucursalesBll constructor and
            // passes the gym code only to the query.
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> _myDropDowm = new List<DropDownInfoEntityString>();
            SucursalesBll _myAccess = new SucursalesBll();
            _myDropDowm = _myAccess.GetDropDownListInfo(objsession.cdgimnasio); ;
            List<DropDownInfoEntityString> _myOrderDropDown = _myDropDowm.OrderBy(o => o.Description).ToList();
            return _myOrderDropDown;
        }

        [WebMethod]
        public static List<DropDownInfoEntityString> getFormsServer()
        {
            // Only checks for a session; the form list query takes no gym code.
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> _myDropDowm = new List<DropDownInfoEntityString>();
            TabletConfigurationBLL _myAccess = new TabletConfigurationBLL();
            _myDropDowm = _myAccess.GetDropDownListInfoForms(); ;
            List<DropDownInfoEntityString> _myOrderDropDown = _myDropDowm.OrderBy(o => o.Description).ToList();
            return _myOrderDropDown;
        }

        [WebMethod]
        public static List<DropDownInfoEntityString> getTabletsServer()
        {
            // Only checks for a session; the tablet list query takes no gym code.
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> _myDropDowm = new List<DropDownInfoEntityString>();
            TabletConfigurationBLL _myAccess = new TabletConfigurationBLL();
            _myDropDowm = _myAccess.GetDropDownListInfoTablets(); ;
            List<DropDownInfoEntityString> _myOrderDropDown = _myDropDowm.OrderBy(o => o.Description).ToList();
            return _myOrderDropDown;
        }

        //Save configurations
        public static void saveTabletsConfigurations(List<eTabletConfiguration> list, int cdgimnasio)
        {
            // Deletes all tablet assignments of the gym, then inserts one row per item. An empty
            // list clears them all, and list must not be null because it is enumerated directly.
            TabletConfigurationBLL bll = new TabletConfigurationBLL(cdgimnasio);
            bll.deleteByGym(cdgimnasio);

            foreach (var item in list)
            {
                TabletConfiguration entity = new TabletConfiguration();
                entity.branchId = item.branchId;
                entity.cdgimnasio = cdgimnasio;
                entity.formId = item.formId;
                entity.tabletId = item.tabletId;
                bll.insert(entity);

            }
        }

        /// <summary>
        /// Returns one entry per contract type of the gym, marked checked when the stored kiosk
        /// configuration has an active row for that type.
        /// </summary>
        [WebMethod]
        public static List<eGenericEntity> GetContractTypes()
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            List<eGenericEntity> response = new List<eGenericEntity>();
            if (objsession == null)
            {
                throw new Exception("SesionMuerta");
            }

            // Consulta de los tipos de contrato
            // consulatando tipo de contratos 
            ContratoBll bllContrato = new ContratoBll(objsession.cdgimnasio);
            List<gim_tipo_contrato> gimtypecontracts = new List<gim_tipo_contrato>();
            gimtypecontracts = bllContrato.getTipoContratos(objsession.cdgimnasio);


            // Consultar la lista de contratos subidos en la bd
            Configuration_Contracts_QuioscoBLL bllConfiguration_Contracts_Quiosco = new Configuration_Contracts_QuioscoBLL(objsession.cdgimnasio); ;
            List<Configuration_Contracts_Quiosco> lstConfiguration_Contracts_QuioscoContractsGym = new List<Configuration_Contracts_Quiosco>();
            lstConfiguration_Contracts_QuioscoContractsGym = bllConfiguration_Contracts_Quiosco.GetConfigurationContracts(objsession.cdgimnasio);


            // Adapatacion del resultado al formato del front
            foreach (var item in gimtypecontracts)
            {
                eGenericEntity itemRes = new eGenericEntity()
                {
                    id = item.gim_codigo_contrato,
                    value = item.gim_descripcion,
                };
                // For example, stored rows for type 3 with state true and type 5 with state false
                // mark type 3 checked, and types 5 and 7 unchecked.
                if (lstConfiguration_Contracts_QuioscoContractsGym.Exists(cc => (cc.contractTypeId == item.gim_codigo_contrato) && cc.configurationContractsState == true))
                {
                    itemRes.isChecked = true;
                }
                else
                {
                    itemRes.isChecked = false;
                }
                response.Add(itemRes);
            }

            return response;
        }

        [WebMethod]
        public static List<DropDownInfoEntityString> getMaestroInterfacesContablesServer()
        {
            // Returns the accounting-interface dropdown entries sorted by Description. A session
            // is required, but the list query takes no gym code.
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objsession == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> _myDropDowm = new List<DropDownInfoEntityString>();
            InterfacesContablesBll _myAccess = new InterfacesContablesBll();
            _myDropDowm = _myAccess.getlstInterfacesContables();
            List<DropDownInfoEntityString> _myOrderDropDown = _myDropDowm.OrderBy(o => o.Description).ToList();
            return _myOrderDropDown;
        }

    }
}
