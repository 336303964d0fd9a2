/*
 * Serves the accounting-account configuration page through static page methods that client script
 * calls: one saves or updates a configuration row, one lists rows for a grid, one loads a single
 * row, and one fills the drop-down lists. Each page method first reads the employee session
 * through validarSession and scopes its work with that session's cdgimnasio, so a request without
 * a session fails with "DeadSession" before anything is read or written. Numeric codes from the
 * client become the "Débito"/"Crédito" strings and entity fields here, and the business layer
 * classes do the lookups and writes.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class ConfiguracionCuentasContables : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds one gim_ConfigCuentasContables from the form values and either updates the row
        /// with the given id or inserts a new one; the returned text is the message shown to the
        /// user, and failures surface as exceptions carrying Spanish messages.
        /// </summary>
        [WebMethod]
        public static string saveAccountingAccount(bool blnActualiza, int id,
                                            int tipo, int idPlan, int idCobroAdicional, int idFormaPago, string cuentaContable,
                                            int idSucursal, int comision, int porcInicial, int porcFinal, int tipoCuenta,
                                            int estado, string cuentaContrapartida,
                                            int tipoCuentaContrapartida)
        {
            ObjSession objSession = validarSession();
            string tipoCuentaContable = "";
            string tipoCuentaContrapartida1 = "";
            bool blnEstado = false;

            // Only estado 1 activates the record; any other value, such as 0 or 2, stores it as
            // inactive.
            if (estado == 1) blnEstado = true;
            // Any tipoCuenta other than 1 is stored as "Crédito", so an unexpected code such as 0
            // still yields a credit account; the counterpart type below follows the same rule.
            if (tipoCuenta == 1) tipoCuentaContable = "Débito";
            else tipoCuentaContable = "Crédito";

            if (tipoCuentaContrapartida == 1) tipoCuentaContrapartida1 = "Débito";
            else tipoCuentaContrapartida1 = "Crédito";

            AccountingAccountBLL objBll = new AccountingAccountBLL();
            gim_ConfigCuentasContables obj = new gim_ConfigCuentasContables();
            obj.cdgimnasio = objSession.cdgimnasio;
            obj.cuecont_intTipo = tipo;
            obj.cuecont_intSucursal = idSucursal;
            obj.cuecont_strCuentaContable = cuentaContable;
            obj.cuecont_strTipoCD = tipoCuentaContable;
            obj.cuecont_bitState = blnEstado;
            obj.bits_replica = "111111111111111111111111111111";

            // The configuration type decides which incoming id lands in cuecont_intPlan: the plan
            // for 1 to 3, the additional charge for 4 and the payment method for 5 and 6. Only 2
            // and 6 keep a counterpart account, only 6 keeps a commission, and 7 keeps just the
            // initial and final range; other types keep only the common fields. For example tipo 4
            // with idCobroAdicional 12 stores 12 in cuecont_intPlan and ignores idPlan.
            switch (obj.cuecont_intTipo)
            {
                case 1:
                    obj.cuecont_intPlan = idPlan;
                    break;
                case 2:
                    obj.cuecont_intPlan = idPlan;
                    obj.cuecont_strCounterpartAccount = cuentaContrapartida;
                    obj.cuecont_strCounterpartAccountType = tipoCuentaContrapartida1;
                    break;
                case 3:
                    obj.cuecont_intPlan = idPlan;
                    break;
                case 4:
                    obj.cuecont_intPlan = idCobroAdicional;
                    break;
                case 5:
                    obj.cuecont_intPlan = idFormaPago;
                    break;
                case 6:
                    obj.cuecont_intPlan = idFormaPago;
                    obj.cuecont_porcentaje = comision;
                    obj.cuecont_strCounterpartAccount = cuentaContrapartida;
                    obj.cuecont_strCounterpartAccountType = tipoCuentaContrapartida1;
                    break;
                case 7:
                    obj.cuecont_valorinicial = porcInicial;
                    obj.cuecont_valorfinal = porcFinal;
                    break;
            }

            if (blnActualiza)//actualizo
            {
                // The id is set only for updates; new rows are saved without it.
                obj.cuecont_pkId = id;
                // A false result means no row was updated, which is reported as an exception
                // rather than a message.
                if (objBll.updateAccountingAccount(obj))
                    return "Registro actualizado con éxito";
                else
                    throw new Exception("No se encontró el registro a actualizar");
            }
            else//guardo
            {
                gim_ConfigCuentasContables existe = new gim_ConfigCuentasContables();
                // Insertion is refused when the business layer already returns a row for this
                // entity, raising "Ya hay un registro con esa identificación" instead of storing a
                // duplicate.
                existe = objBll.getAccountingAccountById(obj);
                if (existe != null) throw new Exception("Ya hay un registro con esa identificación");
                objBll.saveAccountingAccount(obj);
                return "Registro guardado con éxito";
            }
        }

        /// <summary>
        /// Returns the grid rows for the current gym filtered by branch, configuration type,
        /// account side, account text and state; plan, additional charge and payment method ids go
        /// to the business layer as separate arguments rather than on the entity.
        /// </summary>
        [WebMethod]
        public static List<gridAccountingAccount> getDataAccountingAccount(int idSucursal,
            int tipoConfiguracion, int tipoCuentaContable, int idPlan, int idCobroAdicional,
            int idFormaPago, string cuentaContable, int estado)
        {
            ObjSession objSession = validarSession();
            string strTipoCuenta = "";

            // Unlike the save path, only 1 and 2 map to a side; any other code leaves
            // strTipoCuenta empty when it reaches the query.
            if (tipoCuentaContable == 1) strTipoCuenta = "Débito";
            else if (tipoCuentaContable == 2) strTipoCuenta = "Crédito";

            gim_ConfigCuentasContables obj = new gim_ConfigCuentasContables();
            obj.cdgimnasio = objSession.cdgimnasio;
            obj.cuecont_intSucursal = idSucursal;
            obj.cuecont_intTipo = tipoConfiguracion;
            obj.cuecont_strCuentaContable = cuentaContable;
            obj.cuecont_strTipoCD = strTipoCuenta;

            AccountingAccountBLL objBll = new AccountingAccountBLL(objSession.cdgimnasio);
            return objBll.getDataAccountingAccount(obj, estado, idPlan, idCobroAdicional, idFormaPago);
        }

        [WebMethod]
        public static gim_ConfigCuentasContables getAccountingAccountById(string id)
        {
            ObjSession objSession = validarSession();
            gim_ConfigCuentasContables obj = new gim_ConfigCuentasContables();
            obj.cdgimnasio = objSession.cdgimnasio;
            // Convert.ToInt32 throws FormatException for non-numeric text and turns a null id into
            // 0.
            obj.cuecont_pkId = Convert.ToInt32(id);

            AccountingAccountBLL objBll = new AccountingAccountBLL(objSession.cdgimnasio);
            return objBll.getAccountingAccountById(obj);
        }

        #region "DropDown List Information"

        /// <summary>
        /// The four recognised keys each load a list for the session's gym; any other name returns
        /// null to the client.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityStringWithState> GetDropDownInformation(string ddlName)
        {
            ObjSession objSession = validarSession();
            switch (ddlName)
            {
                case "Branch":
                    return GetlistBranchOffices(objSession.cdgimnasio);
                case "Plan":
                    return GetlistPlan(objSession.cdgimnasio);
                case "AdditionalCharges":
                    return getListAdditionalCharges(objSession.cdgimnasio);
                case "PaymentMethods":
                    return getListPaymentMethods(objSession.cdgimnasio);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads the employee object stored in the ASP.NET session under "Empleado"; a missing or
        /// expired session throws "DeadSession", which every page method relies on to stop before
        /// touching data.
        /// </summary>
        private static ObjSession validarSession()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");
            return objSession;
        }

        //Lista de planes existentes
        public static List<DropDownInfoEntityStringWithState> GetlistPlan(int cdgimnasio)
        {
            Funciones fun = new Funciones();
            List<DropDownInfoEntityStringWithState> plan = new List<DropDownInfoEntityStringWithState>();
            // Loads the gym's plans with their state and sorts them by Description so the
            // drop-down lists them alphabetically; the three helpers below follow the same
            // load-then-sort pattern with their own business class.
            PlanesBll bll = new PlanesBll(cdgimnasio);
            plan = bll.GetDropDownListInfoWithState(cdgimnasio);
            var orden = plan.OrderBy(o => o.Description).ToList();
            return orden;
        }

        //Lista de sucursales existentes
        public static List<DropDownInfoEntityStringWithState> GetlistBranchOffices(int cdgimnasio)
        {
            Funciones fun = new Funciones();
            List<DropDownInfoEntityStringWithState> sucursal = new List<DropDownInfoEntityStringWithState>();
            SucursalesBll bll = new SucursalesBll(cdgimnasio);
            sucursal = bll.GetDropDownListInfoWithState(cdgimnasio);
            var orden = sucursal.OrderBy(o => o.Description).ToList();
            return orden;
        }

        //Lista de cobros adicionales
        public static List<DropDownInfoEntityStringWithState> getListAdditionalCharges(int cdgimnasio)
        {
            Funciones fun = new Funciones();
            List<DropDownInfoEntityStringWithState> cobrosAdicionales = new List<DropDownInfoEntityStringWithState>();
            CobrosAdicionalesBll bll = new CobrosAdicionalesBll(cdgimnasio);
            cobrosAdicionales = bll.GetDropDownListInfoWithState(cdgimnasio);
            var orden = cobrosAdicionales.OrderBy(o => o.Description).ToList();
            return orden;
        }

        //Lista de formas de pago
        public static List<DropDownInfoEntityStringWithState> getListPaymentMethods(int cdgimnasio)
        {
            Funciones fun = new Funciones();
            List<DropDownInfoEntityStringWithState> formaPago = new List<DropDownInfoEntityStringWithState>();
            FormasPagoBll bll = new FormasPagoBll(cdgimnasio);
            formaPago = bll.GetDropDownListInfoWithState(cdgimnasio);
            var orden = formaPago.OrderBy(o => o.Description).ToList();
            return orden;
        }

        #endregion
    }
}
