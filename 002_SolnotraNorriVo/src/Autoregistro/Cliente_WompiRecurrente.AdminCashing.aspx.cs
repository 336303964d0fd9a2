/*
 * Builds the plan and lookup data a self-registration page needs. ValidateAdminCashing walks a
 * list of plans for one customer and fills in each plan's administration fee (both amounts), its
 * billing month and the branch currency symbol. It uses GetMonthAdministrationPay for the month
 * label when the fee comes from the plan's own setup. The static WebMethods are called from the
 * page's client script and mostly pass a gym or plan id straight to a Bll and return its list.
 * cobrarInscripcion and getDataCommerce answer yes/no questions about a customer's current plan
 * and the gym's payment setup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web.Services;
using System.Web.UI;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : Page
    {
        /// <summary>
        /// Changes the items of listAux in place and adds those same objects to the returned list.
        /// Items whose plan honours a sale end date that has passed are left out. Every other item
        /// is returned with admin, month, valorAdmin, valorAdminToPay and strSimboloMoneda filled
        /// in.
        /// </summary>
        static List<eListaValoresPlan> ValidateAdminCashing(string IdSucu, string IdGym, string identifi, List<eListaValoresPlan> listAux)
        {
            List<eListaValoresPlan> listAuxReturn = new List<eListaValoresPlan>();
            var AdministrationHelpers = new AdministrationHelpers();
            var CobrosAdicionalesBll = new CobrosAdicionalesBll(Convert.ToInt32(IdGym));
            var gim_cobros_adicionales = new gim_cobros_adicionales();
            var DianBll = new DianBll(Convert.ToInt32(IdGym));
            var gim_dian = new gim_dian();

            gim_planes gim_planes_exento = new gim_planes(); gim_planes gim_planes = new gim_planes();
            var planesBll = new PlanesBll(Convert.ToInt32(IdGym));
            var refSucursalesBll = new SucursalesBll();
            var refGimSucursales = new gim_sucursales();
            refGimSucursales = refSucursalesBll.GetBranchById(Convert.ToInt32(IdSucu), Convert.ToInt32(IdGym));


            var addCashingAdmin = 0;
            double valueCashingAdmin = 0; double auxPayValueCashingAdmin = 0;
            double valueIVACashingAdmin = 0; double auxValueIVACashingAdmin = 0;
            string auxMonth = string.Empty;

            gim_dian = DianBll.GetDianByIdDian(Convert.ToInt32(refGimSucursales.suc_intfkCodigoDianWeb), Convert.ToInt32(IdGym));

            #region Simbolo moneda
            // "$" stays the symbol when the currency query returns no rows or an empty
            // div_strSimbolo. The same symbol later replaces "$" inside benefit texts.
            string strSimboloMoneda = "$";
            var Divisa = refSucursalesBll.ConsultaDivisaSucursal(int.Parse(IdGym), int.Parse(IdSucu));
            if (Divisa != null && Divisa.Rows.Count > 0)
            {
                if (Divisa.Rows[0]["div_strSimbolo"].ToString().Length > 0)
                {
                    strSimboloMoneda = Divisa.Rows[0]["div_strSimbolo"].ToString();
                }
            }
            #endregion

            // Without a dian record or with an empty list, the else branch returns every item with
            // both fee amounts set to zero.
            if (gim_dian != null && listAux != null && listAux.Count > 0)
            {
                foreach (var item in listAux)
                {
                    gim_planes_exento = planesBll.GetPlanByIdPlan(item.codigo, Convert.ToInt32(IdGym));

                    bool recValidToDateSale = gim_planes_exento.pla_reconocer_f_fin_venta.HasValue ? Convert.ToBoolean(gim_planes_exento.pla_reconocer_f_fin_venta) : false;
                    DateTime planSaleEndDate = !gim_planes_exento.pla_fecha_fin_venta.HasValue ? DateTime.Now : Convert.ToDateTime(gim_planes_exento.pla_fecha_fin_venta);

                    var gims = Convert.ToInt32(IdGym);
                    var gim_clientes = new gim_clientes();
                    var clientesBll = new ClientesBll(gims);
                    // The customer is looked up again for every item with the same identifi. Only
                    // the exemption flag affects the fee branches below.
                    gim_clientes = clientesBll.GetClienteByIdentificacion(identifi, gims);

                    bool exenTCayption = false;
                    bool recValidRetDateCustomer = false;
                    DateTime cutomerRetirementDate = DateTime.Now;
                    if (gim_clientes != null)
                    {
                        // An exempt customer skips both fee branches. The item's admin flag is
                        // left as it came in, its amounts stay zero and its month stays empty.
                        exenTCayption = gim_clientes.bitExentoCuotaAdministracion.HasValue ? gim_clientes.bitExentoCuotaAdministracion.Value : false;
                        cutomerRetirementDate = !gim_clientes.FechaRetiroCliente.HasValue ? DateTime.Now : Convert.ToDateTime(gim_clientes.FechaRetiroCliente);
                        recValidRetDateCustomer = gim_clientes.FechaRetiroCliente.HasValue ? true : false;
                    }

                    // A positive result is the id of an additional charge tied to this plan and
                    // customer. It takes precedence over the fee set up on the plan.
                    addCashingAdmin = AdministrationHelpers.GetAdministrationCashing(item.codigo, identifi, Convert.ToInt32(IdGym));

                    if (addCashingAdmin > 0 && !exenTCayption)
                    {
                        // item.admin is set to true even when the charge record is not found. In
                        // that case both amounts end up zero.
                        gim_cobros_adicionales = CobrosAdicionalesBll.GetCobroAdicionalByIdCobro(addCashingAdmin, Convert.ToInt32(IdGym), Convert.ToInt32(IdSucu));
                        item.admin = true;
                        if (gim_cobros_adicionales != null)
                        {
                            valueCashingAdmin = Convert.ToDouble(gim_cobros_adicionales.valor_cobro);
                            // por_iva is stored as a percentage, so a value of 19 becomes a rate
                            // of 0.19. A null por_iva counts as 0.
                            valueIVACashingAdmin = Convert.ToDouble(gim_cobros_adicionales.por_iva == null ? 0 : gim_cobros_adicionales.por_iva) / 100;
                            auxMonth = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(DateTime.Today.Month);
                            auxPayValueCashingAdmin = valueCashingAdmin;
                            auxValueIVACashingAdmin = valueIVACashingAdmin;
                        }
                        else
                        {
                            valueCashingAdmin = 0;
                            valueIVACashingAdmin = 0;
                            auxMonth = string.Empty;
                        }
                        // A zero rate, whether from a missing charge or a charge with no VAT set,
                        // falls back to the dian record's dia_iva_por.
                        if (valueIVACashingAdmin == 0)
                        {
                            valueIVACashingAdmin = Convert.ToDouble(gim_dian.dia_iva_por) / 100;
                        }

                        if (auxValueIVACashingAdmin == 0)
                        {
                            auxValueIVACashingAdmin = Convert.ToDouble(gim_dian.dia_iva_por) / 100;
                        }
                    }
                    else if (!exenTCayption)
                    {
                        gim_planes = planesBll.GetPlanByIdPlan(item.codigo, Convert.ToInt32(IdGym));
                        if (gim_planes != null)
                        {
                            // Both conditions must hold: the plan's pla_bitAdministration is true
                            // and pla_intAdministracion is above zero. Otherwise item.admin
                            // becomes false and no fee is set.
                            if (Convert.ToBoolean(gim_planes.pla_bitAdministration == null ? false : gim_planes.pla_bitAdministration)
                                && gim_planes.pla_intAdministracion > 0)
                            {
                                gim_cobros_adicionales = CobrosAdicionalesBll.GetAddCashingById(Convert.ToInt32(IdGym), Convert.ToInt32(gim_planes.pla_intAdministracion));
                                if (gim_cobros_adicionales != null)
                                {
                                    auxPayValueCashingAdmin = Convert.ToDouble(gim_cobros_adicionales.valor_cobro == null ? 0 : gim_cobros_adicionales.valor_cobro);
                                    auxValueIVACashingAdmin = Convert.ToDouble(gim_cobros_adicionales.por_iva == null ? 0 : gim_cobros_adicionales.por_iva) / 100;
                                    // The month shown comes from the period rows of the fee's
                                    // configuration, not from today's month as in the
                                    // direct-charge branch.
                                    auxMonth = GetMonthAdministrationPay(Convert.ToInt32(gim_planes.pla_intAdministracion), Convert.ToInt32(IdGym));
                                    if (auxValueIVACashingAdmin == 0)
                                    {
                                        auxValueIVACashingAdmin = Convert.ToDouble(gim_dian.dia_iva_por) / 100;
                                    }
                                }
                                item.admin = true;
                            }
                            else
                            {
                                item.admin = false;
                            }
                        }
                        else
                        {
                            item.admin = false;
                        }
                        valueCashingAdmin = 0;
                        valueIVACashingAdmin = 0;
                    }

                    item.month = auxMonth;
                    // When dia_iva_incluido is true, stored values are shown as they are.
                    // Otherwise they are grossed up; for example, 100000 at a rate of 0.19 becomes
                    // 119000.
                    if (gim_dian.dia_iva_incluido)
                    {
                        item.valorAdmin = valueCashingAdmin;
                        item.valorAdminToPay = auxPayValueCashingAdmin;
                    }
                    else
                    {
                        item.valorAdmin = (valueCashingAdmin * (1 + valueIVACashingAdmin));
                        item.valorAdminToPay = (auxPayValueCashingAdmin * (1 + auxValueIVACashingAdmin));
                    }
                    item.strSimboloMoneda = strSimboloMoneda;
                    // Only plans flagged to honour their sale end date are filtered. They are kept
                    // while that date is today or later.
                    if (recValidToDateSale)
                    {
                        if (planSaleEndDate.Date >= DateTime.Now.Date)
                        {
                            listAuxReturn.Add(item);
                        }
                    }
                    else
                    {
                        listAuxReturn.Add(item);
                    }
                    auxPayValueCashingAdmin = 0;
                    auxValueIVACashingAdmin = 0;
                    auxMonth = string.Empty;
                    valueCashingAdmin = 0;
                    valueIVACashingAdmin = 0;

                }
            }
            else
            {
                // Both amounts are zeroed and the currency symbol is still set, so the client
                // always gets a symbol.
                foreach (var item in listAux)
                {
                    item.valorAdmin = 0;
                    item.valorAdminToPay = 0;
                    item.strSimboloMoneda = strSimboloMoneda;
                    listAuxReturn.Add(item);
                }
            }

            //Reemplazar el monto por el correspondiente al pais
            foreach (eListaValoresPlan aux in listAuxReturn)
            {
                // Every "$" in each benefit text becomes the branch symbol. This changes nothing
                // when the symbol is "$".
                for (int i = 0; i < aux.beneficios.Count; i++)
                {
                    aux.beneficios[i] = aux.beneficios[i].Replace("$", strSimboloMoneda);
                }
            }

            return listAuxReturn;
        }

        /// <summary>
        /// Reads the second table of the returned DataSet, in which each row gives an initial
        /// month, a final month and a cashing month. When today's month falls inside a row's range
        /// (bounds included), the result is that row's cashing month name in the current culture. A
        /// later matching row overwrites an earlier one, and with no match the result is an empty
        /// string. Example: a row with period 1–6 and cashing month 2, read in March, gives the
        /// name of February.
        /// </summary>
        static string GetMonthAdministrationPay(int addCashingAdmin, int gymId)
        {
            var AdministrationBll = new AdministrationBll();
            string auxMonth = string.Empty;
            using (DataSet ds = AdministrationBll.GetAdminFeeConfig("GetAdminFeeConfig", addCashingAdmin, gymId))
            {
                if (ds != null && ds.Tables.Count > 0)
                {
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {

                            if ((DateTime.Today.Month >= Convert.ToInt32(dr["pdb_intInitialMonthPeriod"].ToString())) &&
                                (DateTime.Today.Month <= Convert.ToInt32(dr["pdb_intFinalMonthPeriod"].ToString())))
                            {
                                auxMonth = CultureInfo.CurrentCulture
                                    .DateTimeFormat
                                    .GetMonthName(Convert.ToInt32(dr["pdb_intCashingMonth"].ToString()));
                            }
                        }
                    }
                }
            }
            return auxMonth;
        }

        #region Métodos para cobrar inscripción
        /// <summary>
        /// Returns true whenever GetPlanActualDelClienteWithDiasinscripcion finds a plan for this
        /// identifi and gym, and false when it returns null.
        /// </summary>
        static bool cobrarInscripcion(string identifi, int idGym)
        {
            var auxPlanUsuario = new gim_planes_usuario();
            var auxPlanesUsuariosBll = new PlanesUsuarioBll();
            auxPlanUsuario = auxPlanesUsuariosBll.GetPlanActualDelClienteWithDiasinscripcion(identifi, idGym);
            if (auxPlanUsuario == null)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region MÉTODOS WEB ISERVICE REST

        /// <summary>
        /// A gymId of 0 throws straight away, and an id that ValidateGym rejects throws the "does
        /// not exist" message. Each employee becomes a pair whose key is emp_identifi and whose
        /// value is the three name parts joined by spaces. A missing part becomes a single space.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> GetCommercialAdviser(int gymId)
        {
            if (gymId.ToString() == "undefined" || gymId == 0 || gymId.ToString() == "")
            {
                throw new Exception("Debe ingresar desde su gimnasio.");
            }

            var gimnasioBLL = new GimnasioBll(gymId);
            List<gim_empleados> employeesList = new List<gim_empleados>();
            List<EKeyValue> keyvalue = new List<EKeyValue>();
            var emp = new EmpleadosBll(gymId);

            if (gimnasioBLL.ValidateGym(gymId))
            {
                employeesList = emp.GetEmployeesList(gymId);
                if (employeesList != null && employeesList.Count > 0)
                {
                    foreach (var item in employeesList)
                    {
                        EKeyValue kvalue = new EKeyValue();
                        kvalue.key = item.emp_identifi;
                        kvalue.value = (item.emp_nombre == null ? " " : item.emp_nombre) + " " +
                                       (item.emp_primer_apellido == null ? " " : item.emp_primer_apellido) + " " +
                                       (item.emp_segundo_apellido == null ? " " : item.emp_segundo_apellido);
                        keyvalue.Add(kvalue);
                    }
                }

                // With no employees, the method returns null rather than an empty list.
                if (keyvalue.Count > 0)
                {
                    return keyvalue;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception("El gimnasio desde el que desea realizar el registro no existe en gymsoft, por favor verifique y vuelva a intentarlo.");
            }
        }

        /// <summary>
        /// Starts as true when the gym and branch have at least one commerce data row. A
        /// configuration with debitAccount set to true forces true. A false debitAccount or a
        /// missing configuration leaves the first result unchanged. Example: no commerce rows but
        /// debitAccount true gives true.
        /// </summary>
        static bool getDataCommerce(int idSuc, int cdgimnasio)
        {
            bool valTrx = false;
            var _DataCommerceBll = new DataCommerceBll(cdgimnasio);
            List<eDataCommerce> DataC = new List<eDataCommerce>();
            DataC = _DataCommerceBll.getByGymBranch(cdgimnasio, idSuc);
            if (DataC.Count > 0)
            {
                valTrx = true;
            }
            eConfiguration configCommerce = new eConfiguration();
            var ConfiguracionBll = new ConfiguracionBll(cdgimnasio);
            configCommerce = ConfiguracionBll.getConfigurationDebitAccount(cdgimnasio);
            if (configCommerce != null)
            {
                valTrx = configCommerce.debitAccount == false ? valTrx : configCommerce.debitAccount;
            }
            return valTrx;
        }

        /// <summary>
        /// Id is parsed with Convert.ToInt32, so non-numeric text throws. An empty list is returned
        /// as it is.
        /// </summary>
        [WebMethod]
        public static List<eMaestro> MaestroTipoIdentificacion(string Id)
        {
            List<eMaestro> maestroTypeId = new List<eMaestro>();
            var tipoIdentificacionBll = new TipoIdentificacionBll();
            maestroTypeId = tipoIdentificacionBll.ListaTipoIdentificacionRest(Convert.ToInt32(Id));
            if (maestroTypeId.Count > 0)
            {                
                return maestroTypeId;
            }
            else
            {
                return maestroTypeId;
            }

        }

        /// <summary>
        /// An empty result is given a single eMaestro carrying only an error text, so the caller
        /// receives a count of 1 rather than 0.
        /// </summary>
        [WebMethod]
        public static List<eMaestro> MaestroEstrato(string Id)
        {
            List<eMaestro> maestroType = new List<eMaestro>();
            var estratosBll = new EstratosBll(Convert.ToInt32(Id));
            maestroType = estratosBll.estratosRest(Convert.ToInt32(Id));
            if (maestroType.Count > 0)
            {                
                return maestroType;
            }
            else
            {
                maestroType.Add(new eMaestro { error = "no se encuentran maestros para este id gimnasio" });
                return maestroType;
            }

        }

        /// <summary>
        /// Returns the sexosRest list for the parsed Id unchanged, whether it is empty or not.
        /// </summary>
        [WebMethod]
        public static List<eMaestro> MaestroSexo(string Id)
        {
            List<eMaestro> maestroTypeSex = new List<eMaestro>();
            var sexosBll = new SexosBll();
            maestroTypeSex = sexosBll.sexosRest(Convert.ToInt32(Id));
            if (maestroTypeSex.Count > 0)
            {               
                return maestroTypeSex;
            }
            else
            {
                return maestroTypeSex;
            }

        }

        /// <summary>
        /// Passes the plan and gym ids straight to GetMetodosByIdPlan and returns its list
        /// unchanged.
        /// </summary>
        [WebMethod]
        public static List<PaymentMethod> loadPaymentMethod(int plan, int cdgimnasio)
        {
            var paMe = new DetallePlanesMetodosPagoBll();
            List<PaymentMethod> paymentMethod = new List<PaymentMethod>();
            paymentMethod = paMe.GetMetodosByIdPlan(plan, cdgimnasio);
            return paymentMethod;
        }

        /// <summary>
        /// Returns the bank list for the parsed Id, with an empty list returned as it is.
        /// </summary>
        [WebMethod]
        public static List<eBancs> MaestroBanco(string Id)
        {
            List<eBancs> maestroBancoSex = new List<eBancs>();
            var pel_ListaBancosBll = new PEL_ListaBancosBll();
            maestroBancoSex = pel_ListaBancosBll.GetListaDeBancosMaestro(Convert.ToInt32(Id));
            if (maestroBancoSex.Count > 0)
            {                
                return maestroBancoSex;
            }
            else
            {
                return maestroBancoSex;
            }

        }

        /// <summary>
        /// Calls the same ListaTipoIdentificacionRest as MaestroTipoIdentificacion, so both methods
        /// return the same list for the same Id.
        /// </summary>
        [WebMethod]
        public static List<eMaestro> MaestroPersona(string Id)
        {
            List<eMaestro> maestroPerson = new List<eMaestro>();
            var tipoIdentificacionBll = new TipoIdentificacionBll();
            maestroPerson = tipoIdentificacionBll.ListaTipoIdentificacionRest(Convert.ToInt32(Id));
            if (maestroPerson.Count > 0)
            {               
                return maestroPerson;
            }
            else
            {
                return maestroPerson;
            }

        }
        #endregion
    }
}
