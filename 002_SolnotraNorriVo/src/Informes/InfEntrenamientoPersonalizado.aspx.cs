/*
 * Serves a report of personalized-training additional charges, showing quantity and value per
 * charge for one or more branches. On the first load, Page_Load builds HTML option markup for a
 * company selector into public string fields, along with the report day limit. The static web
 * methods each read the "Empleado" session object and throw when it is missing. CargarSucursales
 * lists the branches for a company NIT, and cargarInforme checks the requested branch before
 * delegating to ListaInforme. The same branch-restriction test appears in all three request paths:
 * the session's branch flag is above zero and the user has at least one branch-entry row.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using NorriVo.Core.Session;
using Solnotra.NorriVo;
using System.Web.Services;

namespace Solnotra.NorriVo.Informes
{
    public partial class InfEntrenamientoPersonalizado : System.Web.UI.Page
    {
        /// <summary>
        /// Accumulates option tags for the company selector; it stays empty when there is no
        /// session or on a postback.
        /// </summary>
        public string ListEmpresa = "";
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Defaults to "31" and is replaced only when the gym configuration supplies a limit, so a
        /// configured 60 yields "60".
        /// </summary>
        public string diasReporte = "31";
        protected void Page_Load(object sender, EventArgs e)
        {
            // The freshly created ObjSession is immediately replaced by the session value, so ses
            // is null when the "Empleado" key is absent.
            global::NorriVo.Core.Session.ObjSession ses = new ObjSession();
            ses = (ObjSession)Session["Empleado"];
            // Each request gets a new page instance, so on a postback all three public fields keep
            // their initializer values.
            if (!IsPostBack)
            {
                if (ses != null)
                {
                    DataTable dt = new DataTable("dtSuc");
                    int Sucursales_Aplicar_Sistema = ses.intSucursal_Permitida;
                    int cdgimnasio = ses.cdgimnasio;
                    string UserId = ses.IdentificacionUsuario;
                    bool Apply_Branch = false;
                    
                    tblConfiguracion objConf = new tblConfiguracion();
                    ConfiguracionBll objConfBll = new ConfiguracionBll(cdgimnasio);
                    objConf = objConfBll.GetConfiguration(cdgimnasio);
                    // diasReporte changes only when both the configuration and its limit are
                    // non-null.
                    if (objConf != null)
                        if (objConf.intLimitNumberDaysReports != null)
                            diasReporte = (objConf.intLimitNumberDaysReports == null ? "31" : objConf.intLimitNumberDaysReports.ToString());

                    SucursalesIngresoUsrBll objSiu = new SucursalesIngresoUsrBll(cdgimnasio);

                    List<User_Branches_Entry> listas = new List<User_Branches_Entry>();
                    // Restricted mode needs both a positive flag and a non-empty entry list; a
                    // flag of 1 with no entries falls back to the all-companies branch below.
                    if (Sucursales_Aplicar_Sistema > 0)
                    {
                        listas = objSiu.List_User_Branches_Entry(cdgimnasio, UserId);
                        if (listas.Count > 0)
                        {
                            Apply_Branch = true;
                        }
                    }

                    if (Apply_Branch)
                    {
                        ConfiguradoSuc = "SI";
                        // Restricted users see only the companies returned for the
                        // "EmpresaSucursal" query, read from its DESCRIPCION and ID columns, under
                        // a placeholder whose value is empty.
                        dt = objSiu.TablaSucursalIngresoUsuario(cdgimnasio, UserId, "EmpresaSucursal", "", 0, false, 0, 0);
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dt != null)
                        {
                            if (dt.Rows.Count > 0)
                            {
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    string description = dt.Rows[i]["DESCRIPCION"].ToString();
                                    string value = dt.Rows[i]["ID"].ToString();
                                    // Both value and text are HTML-encoded, so a quote or angle
                                    // bracket in the data cannot end the attribute or inject
                                    // markup.
                                    ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(value) + "'>" + HttpUtility.HtmlEncode(description) + "</option>";
                                }
                            }

                        }
                        

                    }
                    else
                    {
                        EmpresasBll objEmpBll = new EmpresasBll();
                        List<gim_empresas> listaEmpresas = new List<gim_empresas>();
                        listaEmpresas = objEmpBll.ListsRazonSocialGym(ses.cdgimnasio);
                        // Unrestricted users get "Todas" with value 0 as the default, followed by
                        // one option per company using its NIT as the value.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (var item in listaEmpresas)
                        {
                            ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(item.gim_nit) + "'>" + HttpUtility.HtmlEncode(item.gim_razon_social) + "</option>";
                        }

                    }
                }
            }
            
        }
        

        /// <summary>
        /// Returns the selectable branches for a company NIT, sorted by description, so the client
        /// can fill a branch list after a company is chosen.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            global::NorriVo.Core.Session.ObjSession ses = new ObjSession();
            ses = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ses == null)
                throw new Exception("DeadSession");

            List<DropDownInfoEntityString> aSucursales = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> sucursalesLst = new List<DropDownInfoEntityString>();
            DataTable dt = new DataTable("dtSuc");
            int Sucursales_Aplicar_Sistema = ses.intSucursal_Permitida;
            int cdgimnasio = ses.cdgimnasio;
            string UserId = ses.IdentificacionUsuario;
            bool Apply_Branch = false;
            SucursalesIngresoUsrBll objSiu = new SucursalesIngresoUsrBll(cdgimnasio);

            List<User_Branches_Entry> listas = new List<User_Branches_Entry>();
            if (Sucursales_Aplicar_Sistema > 0)
            {
                listas = objSiu.List_User_Branches_Entry(cdgimnasio, UserId);
                if (listas.Count > 0)
                {
                    Apply_Branch = true;
                }
            }
            if (Apply_Branch)
            {
                // The NIT is trimmed only in this restricted path; a null nit throws a
                // NullReferenceException here, but not in the other path.
                dt = objSiu.TablaSucursalIngresoUsuario(cdgimnasio, UserId, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            DropDownInfoEntityString objSucursal = new DropDownInfoEntityString();
                            objSucursal.Description = dt.Rows[i]["DESCRIPCION"].ToString();
                            objSucursal.Value = dt.Rows[i]["ID"].ToString();

                            aSucursales.Add(objSucursal);

                        }
                    }

                }
                
                // A null table or zero rows leaves aSucursales empty, so an empty list is
                // returned.
                sucursalesLst = aSucursales.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll objSucBll = new SucursalesBll();

                // Unrestricted users receive every branch the business layer lists for the gym and
                // NIT, with the NIT passed untrimmed.
                aSucursales = objSucBll.GetDropDownListInfoNit(ses.cdgimnasio, nit);
                sucursalesLst = aSucursales.OrderBy(o => o.Description).ToList();


            }
            return sucursalesLst;

        }

        /// <summary>
        /// Builds the report rows. Each infEntrenamientoPersonalizado holds one branch, or "Todas",
        /// with one CobroAdicional per charge in cobrosLst, and each charge's quantity and value
        /// come from a separate call per branch and charge.
        /// </summary>
        private static List<infEntrenamientoPersonalizado> ListaInforme(int idSucursal, DateTime fechaDesde, DateTime fechaHasta, bool consolidado, int cdgimnasio, bool onlySelled, string nitempresa)
        {
            TimeSpan tsInicioDia = new TimeSpan(0, 0, 0);
            TimeSpan tsFinDia = new TimeSpan(23, 59, 59);

            // Widens the range to whole days: a fechaDesde at 08:15 becomes 00:00:00 of that day,
            // and a fechaHasta at 14:30 becomes 23:59:59.
            fechaDesde = fechaDesde.Date + tsInicioDia;
            fechaHasta = fechaHasta.Date + tsFinDia;

            List<infEntrenamientoPersonalizado> lstInformePagos = new List<infEntrenamientoPersonalizado>();
            SucursalesBll objSucBll = new SucursalesBll();
            CobrosAdicionalesBll objCobBll = new CobrosAdicionalesBll();
            List<gim_cobros_adicionales> cobrosLst = new List<gim_cobros_adicionales>();
            // With onlySelled false, every personalized-training charge of the gym is listed; with
            // true, only the charges returned for that branch, range and company are listed.
            if (!onlySelled)
            {
                cobrosLst = objCobBll.GetListaCobrosAdicionalesEntrenamientoPersonalizado(cdgimnasio);
            }
            else
            {
                cobrosLst = objCobBll.GetAdditionalCashingPersonalizedTraining(cdgimnasio, idSucursal, fechaDesde, fechaHasta, nitempresa);
            }


            CobroFacturaBll objCobFacBll = new CobroFacturaBll();
            // The condition reduces to consolidado or a specific branch. Only non-consolidated
            // requests for branch 0 take the per-branch path; for example, idSucursal 0 with
            // consolidado true yields a single "Todas" entry.
            if ((consolidado) || (idSucursal != 0 && !consolidado))
            {
                List<CobroAdicional> cobrosAdicionales = new List<CobroAdicional>();
                infEntrenamientoPersonalizado inf = new infEntrenamientoPersonalizado();
                inf.idSucursal = idSucursal;
                if (idSucursal == 0)
                {
                    inf.sucursal = "Todas";
                }
                else
                {
                    gim_sucursales objSuc = new gim_sucursales();
                    // The branch must be found for this gym and company NIT; otherwise the whole
                    // report fails with "No se encontraron datos".
                    objSuc = objSucBll.GetSucursalByIdNitcompany(idSucursal, cdgimnasio, nitempresa);
                    if (objSuc != null)
                    {
                        inf.sucursal = objSuc.suc_strNombre;

                    }
                    else
                    {
                        throw new Exception("No se encontraron datos");
                    }
                }
                // Issues one lookup per charge, so N charges produce N calls; a charge with no
                // rows still appears with quantity 0 and value "0".
                foreach (var item in cobrosLst)
                {
                    var dt = new System.Data.DataTable();
                    dt = objCobFacBll.getValorCantidadBySucursalFechaCobroAdicional(cdgimnasio, idSucursal, fechaDesde, fechaHasta, item.nro_cobro, nitempresa);

                    int cantidad = 0;
                    string valor = "0";
                    if (dt.Rows.Count > 0)
                    {
                        // An empty cantidad, as produced by a DBNull, becomes 0 instead of making
                        // Convert.ToInt32 fail on an empty string.
                        cantidad = Convert.ToInt32(dt.Rows[0]["cantidad"].ToString() == "" ? "0" : dt.Rows[0]["cantidad"].ToString());
                        valor = dt.Rows[0]["valor"].ToString() == "" ? "0" : dt.Rows[0]["valor"].ToString();
                    }

                    CobroAdicional cobroAdicional = new CobroAdicional();
                    cobroAdicional.cobroAdicional = item.detalle_cobro;
                    cobroAdicional.idCobroAdicional = item.nro_cobro;
                    cobroAdicional.cantidad = cantidad;
                    // The value is reformatted with two decimals in the current culture, so "1500"
                    // becomes "1500.00" where the decimal separator is a period.
                    cobroAdicional.valor = Convert.ToDouble(valor).ToString("F2");
                    cobrosAdicionales.Add(cobroAdicional);
                }
                inf.cobroAdicional = cobrosAdicionales;
                lstInformePagos.Add(inf);
            }
            else
            {
                List<gim_sucursales> lstSuc = new List<gim_sucursales>();
                // Every branch of the gym and company gets its own entry, even when all of its
                // charges total zero.
                lstSuc = objSucBll.listaSucursalesByGymNitCompány(cdgimnasio, nitempresa);
                foreach (var itemSuc in lstSuc)
                {
                    List<CobroAdicional> cobrosAdicionales = new List<CobroAdicional>();
                    infEntrenamientoPersonalizado inf = new infEntrenamientoPersonalizado();
                    inf.idSucursal = itemSuc.suc_intpkIdentificacion;
                    inf.sucursal = itemSuc.suc_strNombre;
                    foreach (var item in cobrosLst)
                    {
                        var dt = new System.Data.DataTable();
                        // Same per-charge lookup as in the consolidated block, but scoped to this
                        // branch's id.
                        dt = objCobFacBll.getValorCantidadBySucursalFechaCobroAdicional(cdgimnasio, itemSuc.suc_intpkIdentificacion, fechaDesde, fechaHasta, item.nro_cobro, nitempresa);

                        int cantidad = 0;
                        string valor = "0";
                        if (dt.Rows.Count > 0)
                        {
                            cantidad = Convert.ToInt32(dt.Rows[0]["cantidad"].ToString() == "" ? "0" : dt.Rows[0]["cantidad"].ToString());
                            valor = dt.Rows[0]["valor"].ToString() == "" ? "0" : dt.Rows[0]["valor"].ToString();
                        }

                        CobroAdicional cobroAdicional = new CobroAdicional();
                        cobroAdicional.cobroAdicional = item.detalle_cobro;
                        cobroAdicional.idCobroAdicional = item.nro_cobro;
                        cobroAdicional.cantidad = cantidad;
                        cobroAdicional.valor = Convert.ToDouble(valor).ToString("F2");
                        cobrosAdicionales.Add(cobroAdicional);
                    }
                    inf.cobroAdicional = cobrosAdicionales;
                    lstInformePagos.Add(inf);

                }
            }



            return lstInformePagos;
        }

        /// <summary>
        /// Entry point for the client's report request: it checks the session and the branch
        /// restriction, then delegates to ListaInforme.
        /// </summary>
        [WebMethod]
        public static List<infEntrenamientoPersonalizado> cargarInforme(int idSucursal, DateTime fechaDesde, DateTime fechaHasta, bool consolidado, bool onlySelled, string nitempresa)
        {
            global::NorriVo.Core.Session.ObjSession ses = new ObjSession();
            ses = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ses == null)
                throw new Exception("SesionMuerta");

            // Users limited to some branches may only ask for one of the branches CargarSucursales lists for them; 0 (all) is none of them.
            if (ses.intSucursal_Permitida > 0 && new SucursalesIngresoUsrBll(ses.cdgimnasio).List_User_Branches_Entry(ses.cdgimnasio, ses.IdentificacionUsuario).Count > 0
                && !CargarSucursales("").Any(s => s.Value == idSucursal.ToString()))
            {
                // For restricted users, the permitted list is what CargarSucursales returns when
                // called with an empty NIT.
                throw new Exception("SucursalNoPermitida");
            }

            // The gym id comes from the session, not from the request parameters.
            return ListaInforme(idSucursal, fechaDesde, fechaHasta, consolidado, ses.cdgimnasio, onlySelled, nitempresa);

        }

        /// <summary>
        /// Returns the currency symbol stored in the session so the client can label the report
        /// values; it throws "DeadSession" when the session is missing.
        /// </summary>
        [WebMethod]
        public static string SimboloMoneda()
        {
            global::NorriVo.Core.Session.ObjSession ses = new ObjSession();
            ses = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ses == null)
                throw new Exception("DeadSession");

            return ses.strSimboloMoneda;
        }
    }
}
