/*
 * Backs a consolidated sales report page. On the first non-postback request with an "Empleado"
 * session, Page_Load reads the report day limit from configuration into diasReporte. It then
 * builds ListEmpresa option markup from either the branches the user may enter (setting
 * ConfiguradoSuc to "SI") or the gym's companies. The static WebMethods read the same session key
 * and throw when it is absent, taking cdgimnasio from the session rather than from the client.
 * getMainConsolidatedServer and getPaymentMethodsServer create a page instance to run per-branch
 * loops that overwrite opts.idBranch on each pass. GetPlanDetailConsolidatedServer and
 * getClientsServer map a numeric variable id to a query key for
 * InformeBll.GetDatosInformeVentasConsolidado and turn the first returned table into plan rows or
 * client rows.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;

namespace Solnotra.NorriVo.Informes.Consolidated
{
    public class SalesConsolidated : System.Web.UI.Page
    {
        /// <summary>
        /// HTML option list for the company or branch selector. It is filled only on the first
        /// request with a live session, so it stays empty on postbacks and when the session is
        /// missing.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user has branch-entry records and intSucursal_Permitida is
        /// positive; otherwise it stays empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Report day limit kept as a string. It defaults to "31" and is replaced only when the
        /// configuration row exists and its intLimitNumberDaysReports has a value, so a stored 60
        /// becomes "60".
        /// </summary>
        public string diasReporte = "31";
        /// <summary>
        /// Runs its setup only when !IsPostBack, so the public fields keep their initial values on
        /// postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            // Casts whatever is stored under "Empleado". When no employee is logged in this is
            // null and the setup block is skipped entirely.
            objSession = (ObjSession)Session["Empleado"];
            if (!IsPostBack)
            {
                if (objSession != null)
                {
                    var dtSuc = new DataTable("dtSuc");
                    int intSuc = objSession.intSucursal_Permitida;
                    int cdgimnasio = objSession.cdgimnasio;
                    string strIdentificacionUsuario = objSession.IdentificacionUsuario;
                    bool tieneSucursales = false;

                    tblConfiguracion tConf = new tblConfiguracion();
                    var configBll = new ConfiguracionBll(cdgimnasio);

                    tConf = configBll.GetConfiguration(cdgimnasio);
                    if (tConf != null)
                    {
                        if (tConf.intLimitNumberDaysReports != null)
                        {
                            // Reached only when the limit is non-null, so the "31" fallback in the
                            // conditional never replaces an existing value here.
                            diasReporte = tConf.intLimitNumberDaysReports == null ? "31" : tConf.intLimitNumberDaysReports.ToString();
                        }
                    }

                    var sucIngUsrBll = new SucursalesIngresoUsrBll(cdgimnasio);
                    var usrBranchEntries = new List<User_Branches_Entry>();

                    // Branch-entry records are looked up only when intSucursal_Permitida is
                    // positive. With zero or less, the user gets the full company list even if
                    // such records exist.
                    if (intSuc > 0)
                    {
                        usrBranchEntries = sucIngUsrBll.List_User_Branches_Entry(cdgimnasio, strIdentificacionUsuario);
                        if (usrBranchEntries.Count > 0)
                        {
                            tieneSucursales = true;
                        }
                    }

                    if (tieneSucursales)
                    {
                        ConfiguradoSuc = "SI";
                        // The "EmpresaSucursal" mode returns rows read by their ID and DESCRIPCION
                        // columns. The remaining arguments are passed as empty string, zero and
                        // false.
                        dtSuc = sucIngUsrBll.TablaSucursalIngresoUsuario(cdgimnasio, strIdentificacionUsuario, "EmpresaSucursal", "", 0, false, 0, 0);

                        // The first option has an empty value and is preselected, so the user must
                        // choose explicitly. An empty or null table leaves only this option.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dtSuc != null && dtSuc.Rows.Count > 0)
                        {
                            for (var i = 0; i < dtSuc.Rows.Count; i++)
                            {
                                string descSuc = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                                string idSuc = dtSuc.Rows[i]["ID"].ToString();

                                // Option markup is built by concatenating HTML-encoded database
                                // text.
                                ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(idSuc) + "'>" + HttpUtility.HtmlEncode(descSuc) + "</option>";
                            }
                        }
                    }
                    else
                    {
                        var gymBLL = new EmpresasBll();
                        var empresas = gymBLL.ListsRazonSocialGym(objSession.cdgimnasio);

                        // In this path the preselected default carries value '0' with text
                        // "Todas", unlike the empty value used in the branch-restricted path.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (var item in empresas)
                        {
                            // The option value is the company's gim_nit and the text is
                            // gim_razon_social, both HTML-encoded before concatenation.
                            ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(item.gim_nit) + "'>" + HttpUtility.HtmlEncode(item.gim_razon_social) + "</option>";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one eConsolidated per selected branch. Each holds a private copy of the concept
        /// list, filled from the JSON returned by salesConsolidatedJSON and from the branch's
        /// monthly goal. Callers should expect opts.idBranch to be changed on return.
        /// </summary>
        public List<eConsolidated> getMainConsolidated(int cdgimnasio, eConsolidatedOptions opts)
        {
            SalesConsolidatedBll bll = new SalesConsolidatedBll(cdgimnasio);
            SucursalesBll sbll = new SucursalesBll(cdgimnasio);
            List<eConsolidated> eC = new List<eConsolidated>();
            List<eConsolidatedItems> eCI = new List<eConsolidatedItems>();
            List<eConsolidatedItems> eCopy = new List<eConsolidatedItems>();
            List<eGenericEntity> eGE = new List<eGenericEntity>();
            String json;

            // The concept list is fetched once and used only as a template; each branch gets fresh
            // copies below.
            eCI = bll.getConcepts();

            // With idBranch 0 and isConsolidated, a single pseudo-branch with id 0 and name
            // "TOTAL" is queried. With idBranch 0 alone, every branch of the gym is queried. Any
            // other id keeps only the matching branch, so an unknown id yields an empty list.
            if (opts.idBranch == 0)
            {
                if (opts.isConsolidated)
                {
                    eGE.Add(new eGenericEntity { id = 0, value = "TOTAL" });
                }
                else
                {
                    eGE = sbll.getBranchsByGym(cdgimnasio);
                }
            }
            else
            {
                eGE = sbll.getBranchsByGym(cdgimnasio).Where(x => x.id == opts.idBranch).ToList<eGenericEntity>();
            }

            foreach (var item in eGE)
            {

                // New item objects per branch are needed because results are written into them.
                // Reusing the template objects would make every branch share, and overwrite, the
                // same items.
                eCopy = new List<eConsolidatedItems>();
                foreach (var eci in eCI)
                {
                    // Only the descriptive fields are copied; quantity, value, goal and completed
                    // are filled later from the query results.
                    eCopy.Add(new eConsolidatedItems
                    {
                        idConcept = eci.idConcept,
                        concept = eci.concept,
                        description = eci.description,
                        idGoal = eci.idGoal,
                        detailByPlan = eci.detailByPlan,
                        globalAffiliate = eci.globalAffiliate,
                        idDetail = eci.idDetail
                    });
                }

                // opts is mutated in place so the query runs for this branch. After the loop, the
                // caller's object holds the last branch id, for example 0 for the "TOTAL" case.
                opts.idBranch = item.id;

                json = bll.salesConsolidatedJSON(cdgimnasio, opts);

                // The JSON is expected to be an array of eConsolidatedItems carrying idConcept,
                // type, quantity and value.
                var res = Newtonsoft.Json.JsonConvert.DeserializeObject<List<eConsolidatedItems>>(json);

                foreach (var res1 in res)
                {
                    var idConcept = res1.idConcept;
                    // Results are matched to the copied concepts by idConcept. Concepts with no
                    // result row keep only the fields copied from the template.
                    var iii = eCopy.Where(x => x.idConcept == idConcept).FirstOrDefault();
                    var goal = (double)0;

                    // The goal is looked up only for concepts with an idGoal. It uses the month
                    // and year of dateFrom alone, so dateTo has no effect on the goal.
                    if (iii.idGoal != null)
                    {
                        goal = sbll.getMetaBySucGym(cdgimnasio, item.id, Convert.ToInt32(iii.idGoal), opts.dateFrom.Month, opts.dateFrom.Year);
                    }

                    iii.idConcept = res1.idConcept;
                    iii.type = res1.type;
                    iii.quantity = res1.quantity;
                    iii.value = res1.value;
                    iii.goal = goal;
                    // With a goal of 0, the percentage is 100 when any quantity exists and 0
                    // otherwise. With a goal, it is quantity*100/goal rounded to two decimals:
                    // quantity 45 with goal 60 gives 75, and quantity 80 with goal 60 gives
                    // 133.33.
                    var porCentaje = Math.Round(goal == 0 ? (iii.quantity > 0) ? 100 : 0 : (iii.quantity * 100) / goal, 2);
                    // Capped at 100, so the 133.33 above is stored as 100 while goal and quantity
                    // keep their real values.
                    iii.completed = porCentaje > 100 ? 100 : porCentaje;

                }

                // The branch name comes from the branch entity, or "TOTAL" for the consolidated
                // pseudo-branch.
                eC.Add(new eConsolidated
                {
                    idBranch = item.id,
                    branchName = item.value,
                    consolidatedItems = eCopy
                });
            }

            return eC;
        }

        /// <summary>
        /// Uses the same branch selection and opts mutation as getMainConsolidated, but reads a
        /// DataTable of payment methods instead of concept JSON. Each row becomes one item that
        /// carries only a name and a value.
        /// </summary>
        public List<eConsolidated> getPaymentMethods(int cdgimnasio, eConsolidatedOptions opts)
        {
            SalesConsolidatedBll bll = new SalesConsolidatedBll(cdgimnasio);
            SucursalesBll sbll = new SucursalesBll(cdgimnasio);
            List<eConsolidated> eC = new List<eConsolidated>();
            List<eGenericEntity> eGE = new List<eGenericEntity>();

            if (opts.idBranch == 0)
            {
                if (opts.isConsolidated)
                {
                    eGE.Add(new eGenericEntity { id = 0, value = "TOTAL" });
                }
                else
                {
                    eGE = sbll.getBranchsByGym(cdgimnasio);
                }
            }
            else
            {
                eGE = sbll.getBranchsByGym(cdgimnasio).Where(x => x.id == opts.idBranch).ToList<eGenericEntity>();
            }

            foreach (var item in eGE)
            {
                var eCI = new List<eConsolidatedItems>();
                // Overwrites the caller's opts.idBranch exactly as in getMainConsolidated.
                opts.idBranch = item.id;
                DataTable res = bll.paymentMethodsConsolidated(cdgimnasio, opts);
                // The counter restarts at 1 for every branch, so idConcept values are unique only
                // within one branch's list and follow the row order of the table.
                var ix = 1;
                foreach (DataRow row in res.Rows)
                {
                    // Only the PaymentMethod and Value columns are read. Quantity, goal and
                    // completed are fixed at zero and type is always "Formas de pago".
                    eCI.Add(new eConsolidatedItems
                    {
                        idConcept = ix,
                        concept = row["PaymentMethod"].ToString(),
                        quantity = 0,
                        value = Convert.ToDouble(row["Value"]),
                        idGoal = null,
                        goal = 0,
                        completed = 0,
                        type = "Formas de pago",
                        description = "",
                        detailByPlan = false,
                        globalAffiliate = false,
                        idDetail = 0
                    });
                    ix++;
                }

                eC.Add(new eConsolidated
                {
                    idBranch = item.id,
                    branchName = item.value,
                    consolidatedItems = eCI
                });
            }

            return eC;
        }

        /// <summary>
        /// Maps a variable id to a query key, runs it for one branch, plan and date range, and
        /// turns the first result table into client rows. An id with no case leaves dt as an empty
        /// table, so an empty list is returned.
        /// </summary>
        private static List<infCliente> listaClientesByVariable(int idVariable, int idSucursal, DateTime fechaDesde, DateTime fechaHasta, int cdgimnasio, int planId, string nit, bool IncludeRenewedClients)
        {
            try
            {
                // Marks the plan-specific queries for variables 8 and 17, whose rows also carry a
                // tipoPago column.
                bool totalVig = false;
                DataTable dt = new DataTable();
                var bInf = new InformeBll();
                // planId is forwarded for 6, 7, 9, 22, 23, 24, 25 and the plan branches of 8 and
                // 17. The others pass 0. Only case 24 forwards IncludeRenewedClients; every other
                // query passes true.
                switch (idVariable)
                {
                    #region Unidades nuevas
                    case 6:
                        dt = bInf.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "AffiliatesNew", 0, planId, nit, true).Tables[0];
                        break;
                    #endregion
                    #region Unidades Renovadas
                    case 7:
                        dt = bInf.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "AffiliatesRenewed", 0, planId, nit, true).Tables[0];
                        break;
                    #endregion
                    #region Total Afiliados
                    case 8:
                        // Without a plan, all current affiliates are listed without payment type.
                        // With a plan, the "AffiliateClients" query is used and totalVig makes the
                        // mapping below read tipoPago.
                        if (planId == 0)
                        {
                            dt = bInf.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesAfiliadosVigentes", 0, 0, nit, true).Tables[0];
                            break;
                        }
                        else
                        {
                            dt = bInf.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "AffiliateClients", 0, planId, nit, true).Tables[0];
                            totalVig = true;
                        }
                        break;
                    #endregion
                    #region Afiliados en Mora
                    case 9:
                        dt = bInf.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesAfiliadosMora", 0, planId, nit, true).Tables[0];
                        break;
                    #endregion
                    #region Afiliados Mensualidades
                    case 13:
                        dt = bInf.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesTotalAfiliadosMensualidades", 0, 0, nit, true).Tables[0];
                        break;
                    #endregion
                    #region Afiliados NO Mensualidades
                    case 14:
                        dt = bInf.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesTotalAfiliadosNoMensualidades", 0, 0, nit, true).Tables[0];
                        break;
                    #endregion
                    #region Afiliados Baja por Mora
                    case 16:
                        dt = bInf.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesAfiliadosBajaMora", 0, 0, nit, true).Tables[0];
                        break;
                    #endregion
                    #region Afiliados Baja por Cancelacion
                    case 17:
                        // Same split as variable 8: the general cancellation query without a plan,
                        // and the by-plan query with payment type when a plan is given.
                        if (planId == 0)
                        {
                            dt = bInf.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesAfiliadosBajaCancelacion", 0, 0, nit, true).Tables[0];
                            totalVig = false;
                        }
                        else
                        {
                            dt = bInf.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "AffiliatesTerminatedByCancellation", 0, planId, nit, true).Tables[0];
                            totalVig = true;
                        }
                        break;
                    #endregion
                    #region Afiliados Vigentes con solicitud Cancelación
                    case 18:
                        dt = bInf.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesAfiliadosVigentesSolicitudCancelación", 0, 0, nit, true).Tables[0];
                        break;
                    #endregion
                    #region Afiliados Mora con solicitud Cancelación
                    case 19:
                        dt = bInf.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesAfiliadosMoraSolicitudCancelación", 0, 0, nit, true).Tables[0];
                        break;
                    #endregion
                    #region Unidades Renovadas Continuidad
                    case 22:
                        dt = bInf.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "AffiliatesRenewedContinue", 0, planId, nit, true).Tables[0];
                        break;
                    #endregion
                    #region Unidades Renovadas Reingreso
                    case 23:
                        dt = bInf.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "AffiliatesRenewedReentry", 0, planId, nit, true).Tables[0];
                        break;
                    #endregion
                    #region Unidades de planes no mensuales vencidos por plan
                    case 24:
                        dt = bInf.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "UnidadesPlanesNoMensualesVencidosPlanXAfiliado", 0, planId, nit, IncludeRenewedClients).Tables[0];
                        break;
                    #endregion
                    #region Afiliados en Mora Mes Anterior
                    case 25:
                        dt = bInf.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesAfiliadosMoraMesAnterior", 0, planId, nit, true).Tables[0];
                        break;
                    #endregion
                }

                var listaInf = new List<infCliente>();
                // Variables 9 and 25 return a wider row with debt amounts, mapped separately and
                // returned early.
                if (idVariable == 9 || idVariable == 25)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var curRow = new infCliente();
                        curRow.address = dr["cli_direccio"].ToString();
                        curRow.sucursal = dr["sucursal"].ToString();
                        curRow.celular = dr["celular"].ToString();
                        curRow.identificacion = dr["identificacion"].ToString();
                        curRow.nombre = dr["nombre"].ToString();
                        curRow.endDate = dr["fechaVcto"].ToString();
                        // Amount columns are converted through their string form, so an empty
                        // value there would fail the conversion.
                        curRow.fine = Convert.ToDouble(dr["multa"].ToString());

                        curRow.correo = dr["correo"].ToString();
                        curRow.telefono = dr["telefono"].ToString();
                        curRow.planFee = Convert.ToDouble(dr["valorPlan"].ToString());
                        curRow.registrationFee = Convert.ToDouble(dr["saldoIns"].ToString());
                        curRow.planId = Convert.ToInt32(dr["codPlan"].ToString());
                        curRow.planName = dr["planName"].ToString();
                        curRow.paymentType = dr["tipoPago"].ToString();
                        var adminFlag = new AdministrationHelpers();
                        // The admin fee comes from the additional-charge record found by
                        // GetAdministrationCashing when both planId and identificacion are
                        // present; otherwise it is taken from the saldoAdmin column. A missing
                        // record, or a null or empty valor_cobro, gives 0.
                        if (curRow.planId > 0 && curRow.identificacion != "")
                        {
                            var cobrosAdicionalesBll = new CobrosAdicionalesBll();
                            gim_cobros_adicionales getaddtional = new gim_cobros_adicionales();
                            AdministrationHelpers administrationshelper = new AdministrationHelpers();
                            int adminId = administrationshelper.GetAdministrationCashing(curRow.planId, curRow.identificacion, cdgimnasio);
                            getaddtional = cobrosAdicionalesBll.GetAddCashingById(cdgimnasio, adminId);
                            if (getaddtional != null)
                            {
                                curRow.adminFee = getaddtional.valor_cobro == null ? 0 : getaddtional.valor_cobro.ToString() == "" ? 0 : Convert.ToDouble(getaddtional.valor_cobro);
                            }
                            else
                            {
                                curRow.adminFee = 0;
                            }

                        }
                        else
                        {
                            curRow.adminFee = Convert.ToDouble(dr["saldoAdmin"].ToString());
                        }
                        // The total owed is the sum of the four amounts: fine 5, plan fee 50,
                        // registration 10 and admin 15 give 80.
                        curRow.total = curRow.fine + curRow.planFee + curRow.registrationFee + curRow.adminFee;
                        listaInf.Add(curRow);
                    }
                    return listaInf;
                }

                // All other variables produce contact-only rows.
                foreach (DataRow dr in dt.Rows)
                {
                    var curRow = new infCliente();
                    curRow.identificacion = dr["identificacion"].ToString();
                    curRow.nombre = dr["nombre"].ToString();
                    curRow.telefono = dr["telefono"].ToString();
                    curRow.celular = dr["celular"].ToString();
                    curRow.correo = dr["correo"].ToString();
                    curRow.sucursal = dr["sucursal"].ToString();
                    // tipoPago is read only for the queries known to include it: 6, 7, 22, 23, and
                    // the plan-specific variants of 8 and 17.
                    if (idVariable == 6 || idVariable == 7 || (idVariable == 8 && totalVig) || (idVariable == 17 && totalVig) || idVariable == 22 || idVariable == 23)
                    {
                        curRow.paymentType = dr["tipoPago"].ToString();
                    }

                    listaInf.Add(curRow);
                }
                return listaInf;
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Page method for the main report. It creates a page instance only to reach the instance
        /// method and takes cdgimnasio from the session, never from opts.
        /// </summary>
        [WebMethod]
        public static List<eConsolidated> getMainConsolidatedServer(eConsolidatedOptions opts)
        {
            ObjSession objSession = new ObjSession();
            var slc = new SalesConsolidated();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            // This method and several others throw "DeadSession", while
            // GetPlanDetailConsolidatedServer and getClientsServer throw "SesionMuerta", so the
            // message depends on the method called.
            if (objSession == null) throw new Exception("DeadSession");
            return slc.getMainConsolidated(objSession.cdgimnasio, opts);
        }

        /// <summary>
        /// Returns the branches for a nit sorted by Description. Unlike CargarSucursales, it
        /// ignores the user's branch-entry records.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> getBranchesServer(String nit)
        {
            ObjSession objSession = new ObjSession();
            
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");
            var lista = new List<DropDownInfoEntityString>();
            var sucurBLL = new SucursalesBll();
            var lista2 = sucurBLL.GetDropDownListInfoNit(objSession.cdgimnasio, nit);
            var lista3 = lista2.OrderBy(o => o.Description).ToList();

            return lista3;
        }

        /// <summary>
        /// Returns the same company list that Page_Load uses for its fallback options, as objects
        /// with gim_nit as Value, and without the default entry.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> getCompaniesServer()
        {
            ObjSession objSession = new ObjSession();

            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");
            var lista = new List<DropDownInfoEntityString>();
            EmpresasBll gymBLL = new EmpresasBll();
            var empresas = gymBLL.ListsRazonSocialGym(objSession.cdgimnasio);

            foreach (var item in empresas)
            {
                lista.Add(new DropDownInfoEntityString
                {
                    Value = item.gim_nit,
                    Description = item.gim_razon_social
                });
            }

            return lista;
        }

        /// <summary>
        /// Page method for the payment-method breakdown, following the same session and delegation
        /// pattern as getMainConsolidatedServer.
        /// </summary>
        [WebMethod]
        public static List<eConsolidated> getPaymentMethodsServer(eConsolidatedOptions opts)
        {
            ObjSession objSession = new ObjSession();
            var slc = new SalesConsolidated();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");
            return slc.getPaymentMethods(objSession.cdgimnasio, opts);
        }

        /// <summary>
        /// Returns a per-plan breakdown for the variable in opts.id, or null when the id has no
        /// case or the query returns no rows.
        /// </summary>
        [WebMethod]
        public static List<ePlanConsolidado> GetPlanDetailConsolidatedServer(eConsolidatedOptions opts)
        {
            try
            {

                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                // Starts empty so an id without a case falls through to the null return.
                DataTable dt = new DataTable();
                var bInf = new InformeBll();
                var lista = new List<ePlanConsolidado>();

                int id = opts.id;
                int idBranch = opts.idBranch;
                DateTime dateFrom = opts.dateFrom;
                DateTime dateTo = opts.dateTo;
                String nit = opts.nit;
                bool IncludeRenewedClients = opts.isIncludeRenewedClients;

                if (objSession == null)
                {
                    throw new Exception("SesionMuerta");
                }

                switch (id)
                {
                    case 6:
                        dt = bInf.GetDatosInformeVentasConsolidado(objSession.cdgimnasio, idBranch, dateFrom, dateTo, "NewUnitiesByPlan", 0, 0, nit, true).Tables[0];
                        break;
                    case 7:
                        dt = bInf.GetDatosInformeVentasConsolidado(objSession.cdgimnasio, idBranch, dateFrom, dateTo, "RenewedUnitiesByPlan", 0, 0, nit, true).Tables[0];
                        break;
                    case 8:
                        dt = bInf.GetDatosInformeVentasConsolidado(objSession.cdgimnasio, idBranch, dateFrom, dateTo, "TotalAffiliatesByPlan", 0, 0, nit, true).Tables[0];
                        break;
                    case 9:
                        dt = bInf.GetDatosInformeVentasConsolidado(objSession.cdgimnasio, idBranch, dateFrom, dateTo, "ClientesAfiliadosMorabyPlan", 0, 0, nit, true).Tables[0];
                        break;
                    case 17:
                        dt = bInf.GetDatosInformeVentasConsolidado(objSession.cdgimnasio, idBranch, dateFrom, dateTo, "AffiliatesTerminatedByCancellationByPlan", 0, 0, nit, true).Tables[0];
                        break;
                    case 22:
                        dt = bInf.GetDatosInformeVentasConsolidado(objSession.cdgimnasio, idBranch, dateFrom, dateTo, "RenewedUnitiesContinueByPlan", 0, 0, nit, true).Tables[0];
                        break;
                    case 23:
                        dt = bInf.GetDatosInformeVentasConsolidado(objSession.cdgimnasio, idBranch, dateFrom, dateTo, "RenewedUnitiesReentryByPlan", 0, 0, nit, true).Tables[0];
                        break;
                    case 24:
                        dt = bInf.GetDatosInformeVentasConsolidado(objSession.cdgimnasio, idBranch, dateFrom, dateTo, "UnidadesPlanesNoMensualesVencidosPlan", 0, 0, nit, IncludeRenewedClients).Tables[0];
                        break;
                    case 25:
                        dt = bInf.GetDatosInformeVentasConsolidado(objSession.cdgimnasio, idBranch, dateFrom, dateTo, "ClientesAfiliadosMorabyPlanMesAnterior", 0, 0, nit, true).Tables[0];
                        break;
                }

                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var oPlan = new ePlanConsolidado();
                        // DataRow indexing yields DBNull rather than null for database nulls.
                        // DBNull's ToString is "", so the empty-string test is what turns those
                        // into 0. Missing columns would throw instead.
                        oPlan.planId = dr["planId"] == null ? 0 : dr["planId"].ToString() == "" ? 0 : Convert.ToInt32(dr["planId"].ToString());
                        oPlan.planName = dr["planName"] == null ? "" : dr["planName"].ToString();
                        oPlan.quantity = dr["quantity"] == null ? 0 : dr["quantity"].ToString() == "" ? 0 : Convert.ToInt32(dr["quantity"].ToString());
                        // An empty Permanencia is reported as "NO".
                        oPlan.permanence = dr["Permanencia"] == null ? "NO" : dr["Permanencia"].ToString() == "" ? "NO" : dr["Permanencia"].ToString();
                        // Only variable 22 has separate continuing and new automatic-debit
                        // columns. Every other id reads DebitoAutomatico into quantityDA and sets
                        // quantityDAN to 0.
                        if (id == 22)
                        {
                            oPlan.quantityDA = dr["DebitoAutomaticoContinuo"] == null ? 0 : dr["DebitoAutomaticoContinuo"].ToString() == "" ? 0 : Convert.ToInt32(dr["DebitoAutomaticoContinuo"].ToString());
                            oPlan.quantityDAN = dr["DebitoAutomaticoNuevo"] == null ? 0 : dr["DebitoAutomaticoNuevo"].ToString() == "" ? 0 : Convert.ToInt32(dr["DebitoAutomaticoNuevo"].ToString());
                        }
                        else
                        {
                            oPlan.quantityDA = dr["DebitoAutomatico"] == null ? 0 : dr["DebitoAutomatico"].ToString() == "" ? 0 : Convert.ToInt32(dr["DebitoAutomatico"].ToString());
                            oPlan.quantityDAN = 0;
                        }
                        // PagoUnico and Cortesia are required in every result shape, using the
                        // same null-or-empty-to-0 rule.
                        oPlan.quantityPU = dr["PagoUnico"] == null ? 0 : dr["PagoUnico"].ToString() == "" ? 0 : Convert.ToInt32(dr["PagoUnico"].ToString());
                        oPlan.quantityCO = dr["Cortesia"] == null ? 0 : dr["Cortesia"].ToString() == "" ? 0 : Convert.ToInt32(dr["Cortesia"].ToString());
                        lista.Add(oPlan);
                    }
                    if (lista.Count > 0)
                    {
                        return lista;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Page method that copies the filter values out of opts, checks the session and delegates
        /// to listaClientesByVariable with the session's cdgimnasio.
        /// </summary>
        [WebMethod]
        public static List<infCliente> getClientsServer(eConsolidatedOptions opts)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                int id = opts.id;
                int idBranch = opts.idBranch;
                DateTime dateFrom = opts.dateFrom;
                DateTime dateTo = opts.dateTo;
                String nit = opts.nit;
                int idPlan = opts.idPlan;
                bool IncludeRenewedClients = opts.isIncludeRenewedClients;

                if (objSession == null)
                {
                    throw new Exception("SesionMuerta");
                }
                // idPlan is forwarded as the plan filter and IncludeRenewedClients takes effect
                // only for variable 24.
                return listaClientesByVariable(id, idBranch, dateFrom, dateTo, objSession.cdgimnasio, idPlan, nit, IncludeRenewedClients);
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Branch list for a nit, restricted the same way as Page_Load. Users with a positive
        /// intSucursal_Permitida and entry records see only their "SucursalesIngreso" rows for the
        /// trimmed nit; everyone else sees all branches for that nit.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(String nit)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            var lista = new List<DropDownInfoEntityString>();
            var lista2 = new List<DropDownInfoEntityString>();
            var dtSuc = new DataTable("dtSuc");
            int intSuc = objSession.intSucursal_Permitida;
            int cdgimnasio = objSession.cdgimnasio;
            string strIdentificacionUsuario = objSession.IdentificacionUsuario;
            bool tieneSucursales = false;
            var sucIngUsrBll = new SucursalesIngresoUsrBll(cdgimnasio);
            var usrBranchEntries = new List<User_Branches_Entry>();
            // Same gate as in Page_Load: records are consulted only when intSucursal_Permitida is
            // positive.
            if (intSuc > 0)
            {
                usrBranchEntries = sucIngUsrBll.List_User_Branches_Entry(cdgimnasio, strIdentificacionUsuario);
                if (usrBranchEntries.Count > 0)
                {
                    tieneSucursales = true;
                }
            }
            if (tieneSucursales)
            {
                dtSuc = sucIngUsrBll.TablaSucursalIngresoUsuario(cdgimnasio, strIdentificacionUsuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                if (dtSuc != null && dtSuc.Rows.Count > 0)
                {
                    for (int i = 0; i < dtSuc.Rows.Count; i++)
                    {
                        string descSuc = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                        string idSuc = dtSuc.Rows[i]["ID"].ToString();
                        lista.Add(new DropDownInfoEntityString
                        {
                            Description = descSuc,
                            Value = idSuc
                        });
                    }
                }
                // Both paths sort by Description, so the client receives the same ordering
                // whichever source was used.
                lista2 = lista.OrderBy(o => o.Description).ToList();
            }
            else
            {
                var sucurBLL = new SucursalesBll();
                lista = sucurBLL.GetDropDownListInfoNit(objSession.cdgimnasio, nit);
                lista2 = lista.OrderBy(o => o.Description).ToList();
            }
            return lista2;
        }

        /// <summary>
        /// Returns the currency symbol stored in the session, so amounts can be formatted for the
        /// logged-in gym.
        /// </summary>
        [WebMethod]
        public static string SimboloMoneda()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");
            return objSession.strSimboloMoneda;
        }
    }
}
