/*
 * Serves a sales-by-advisor report page. On first load it builds HTML option lists of companies
 * and sets a day limit for the report range. Its static web methods return advisors, branches and
 * the report rows for the current session's gym. Every entry point reads the ObjSession stored
 * under Session["Empleado"] and takes the gym code from it. A user whose permission value is above
 * zero and who has branch entries is treated as branch-restricted: their companies and branches
 * come from SucursalesIngresoUsrBll, and otherwise from the company and branch BLLs. cargarInforme
 * checks the requested branch against CargarSucursales1, then listaInforme groups the sale rows by
 * advisor and appends a totals row for each group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Resources;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System.Web.UI;
using System.Web.Services;

namespace Solnotra.NorriVo.Informes
{
    public class VentasXComercial : System.Web.UI.Page
    {

        /// <summary>
        /// HTML option markup for the company selector. Page_Load fills it only on the first load,
        /// so on postbacks a fresh page instance leaves it empty.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user is branch-restricted; otherwise it stays empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Day limit for the report range, as text. It is replaced by the configured
        /// intLimitNumberDaysReports when a configuration with that value exists.
        /// </summary>
        public string diasReporte = "31";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Stops here when ValidarSiHaySesion returns false, and nothing below runs.
            if (!RegistrarSesion.ValidarSiHaySesion()) 
                return;
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];

            if (!IsPostBack)
            {
                if (objSession != null)
                {
                    DataTable dtSucPermitidas = new DataTable("dtSuc");
                    int intTipoPermiso = objSession.intSucursal_Permitida;
                    int cdgimnasio = objSession.cdgimnasio;
                    string _IdentificacionUsuario = objSession.IdentificacionUsuario;
                    bool sucursalConfigurada = false;
                    tblConfiguracion _configuracion = new tblConfiguracion();
                    ConfiguracionBll configuracionBll = new ConfiguracionBll(cdgimnasio);
                    _configuracion = configuracionBll.GetConfiguration(cdgimnasio);

                    if (_configuracion != null)
                        if (_configuracion.intLimitNumberDaysReports != null)
                        {
                            diasReporte = ((_configuracion.intLimitNumberDaysReports == null) ? "31" : (_configuracion.intLimitNumberDaysReports.ToString()));
                        }

                    SucursalesIngresoUsrBll sucursalesIngresoUsrBll = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> list_User_Branches_Entry = new List<User_Branches_Entry>();

                    // A user counts as branch-restricted only if the permission value is above
                    // zero and at least one branch entry exists. A positive value with no entries
                    // falls back to the full company list.
                    if (intTipoPermiso > 0)
                    {
                        list_User_Branches_Entry = sucursalesIngresoUsrBll.List_User_Branches_Entry(cdgimnasio, _IdentificacionUsuario);
                        if (list_User_Branches_Entry.Count > 0)
                        {
                            sucursalConfigurada = true;
                        }
                    }

                    if (sucursalConfigurada == true)
                    {
                        ConfiguradoSuc = "SI";

                        dtSucPermitidas = sucursalesIngresoUsrBll.TablaSucursalIngresoUsuario(cdgimnasio, _IdentificacionUsuario, "EmpresaSucursal", "",0, false, 0, 0);
                        // Restricted users start with an empty-valued "Seleccione" option, so no
                        // company is chosen by default, unlike the "Todas" option with value 0
                        // below.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dtSucPermitidas != null)
                        {
                            if (dtSucPermitidas.Rows.Count > 0)
                            {
                                for (int i = 0; i < dtSucPermitidas.Rows.Count; i++)
                                {
                                    string descripcion = dtSucPermitidas.Rows[i]["DESCRIPCION"].ToString();
                                    string id = dtSucPermitidas.Rows[i]["ID"].ToString();
                                    // Both id and description are HTML-encoded before being joined
                                    // into the option markup.
                                    ListEmpresa += "<option value='" + System.Web.HttpUtility.HtmlEncode(id) + "'>" + System.Web.HttpUtility.HtmlEncode(descripcion) + "</option>";
                                }
                            }
                        }


                    }
                    else
                    {
                        EmpresasBll empresasBll = new EmpresasBll();
                        List<gim_empresas> empresas = empresasBll.ListsRazonSocialGym(objSession.cdgimnasio);
                        // Value 0 stands for all companies. The other options take the company's
                        // gim_nit as value and its encoded razon social as text.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (var item in empresas)
                        {
                            ListEmpresa += "<option value='" + item.gim_nit + "'>" + System.Web.HttpUtility.HtmlEncode(item.gim_razon_social) + "</option>";
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Advisor entry returned by cargarAsesores, holding the identification and display name
        /// from the active-employee table.
        /// </summary>
        public class Asesor
        {
            public string identificacion { get; set; }
            public string nombre { get; set; }
        };

        /// <summary>
        /// Branch entry returned by cargarSucursales.
        /// </summary>
        public class Sucursal
        {
            public int id { get; set; }
            public string nombre { get; set; }
        };

        /// <summary>
        /// One report row, either a sale or an advisor totals row. Amounts and dates are already
        /// formatted as strings, so the caller gets display text rather than numbers.
        /// </summary>
        public class Informe
        {
            public string nombreAsesor { get; set; }
            public string numeroFactura { get; set; }
            public string subTotal { get; set; }
            public string iva { get; set; }
            public string total { get; set; }
            public string fechaGeneracion { get; set; }
            public string producto { get; set; }
            public string nombreCliente { get; set; }
            public string idCliente { get; set; }
            public string telefonoCliente { get; set; }
            public string celularCliente { get; set; }
            public string correoCliente { get; set; }
            public string sucursal { get; set; }

        };

        /// <summary>
        /// Maps each row of GetListadoEmpleadosActivos to an Asesor using the identifica and
        /// nombres columns. An empty table gives an empty list.
        /// </summary>
        private static List<Asesor> listaAsesores(int cdgimnasio)
        {
            List<Asesor> lista = new List<Asesor>();

            EmpleadosBll empleadosBll = new EmpleadosBll();
            DataTable empleadosActual = new DataTable();

            empleadosActual = empleadosBll.GetListadoEmpleadosActivos(cdgimnasio);



            foreach (DataRow row in empleadosActual.Rows)
            {
                Asesor item = new Asesor();
                item.identificacion = row["identifica"].ToString();
                item.nombre = row["nombres"].ToString();
                lista.Add(item);
            }





            return lista;
        }

        /// <summary>
        /// Maps the gym's branches to Sucursal items. The id goes through ToString and
        /// Convert.ToInt32, so it must be text that parses as an int.
        /// </summary>
        private static List<Sucursal> listaSucursales(int cdgimnasio)
        {
            List<Sucursal> lista = new List<Sucursal>();
            SucursalesBll sucursalesBll = new SucursalesBll();
            List<gim_sucursales> sucursalesGim = new List<gim_sucursales>();
            sucursalesGim = sucursalesBll.listaSucursalesByGym(cdgimnasio);

            foreach (gim_sucursales sucursal in sucursalesGim)
            {
                Sucursal sucu = new Sucursal();
                sucu.id = Convert.ToInt32(sucursal.suc_intpkIdentificacion.ToString());
                sucu.nombre = sucursal.suc_strNombre.ToString();
                lista.Add(sucu);
            }





            return lista;
        }


        /// <summary>
        /// Static page method, so it reads the session through HttpContext rather than the page
        /// instance. A missing session raises an exception with the message SesionMuerta.
        /// </summary>
        [WebMethod]

        public static List<Asesor> cargarAsesores()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("SesionMuerta");
            }

            return listaAsesores(objSession.cdgimnasio);
        }

        /// <summary>
        /// Same session check as cargarAsesores, then lists every branch of the gym without
        /// applying the user's branch restrictions.
        /// </summary>
        [WebMethod]

        public static List<Sucursal> cargarSucursales()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("SesionMuerta");
            }

            return listaSucursales(objSession.cdgimnasio);
        }


        /// <summary>
        /// Returns the branches of company nit, sorted by Description. This method raises
        /// DeadSession rather than SesionMuerta when the session is missing.
        /// </summary>
        [WebMethod]

        public static List<DropDownInfoEntityString> CargarSucursales1(string nit)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }


            List<DropDownInfoEntityString> lista = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> listaOrdenada = new List<DropDownInfoEntityString>();
            DataTable dtSucPermitidas = new DataTable("dtSuc");
            int intTipoPermiso = objSession.intSucursal_Permitida;
            int cdgimnasio = objSession.cdgimnasio;
            string _IdentificacionUsuario = objSession.IdentificacionUsuario;
            bool sucursalConfigurada = false;
            SucursalesIngresoUsrBll sucursalesIngresoUsrBll = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> list_User_Branches_Entry = new List<User_Branches_Entry>();

            // Same restriction test as Page_Load: a permission value above zero plus at least one
            // branch entry.
            if (intTipoPermiso > 0)
            {
                list_User_Branches_Entry = sucursalesIngresoUsrBll.List_User_Branches_Entry(cdgimnasio, _IdentificacionUsuario);
                if (list_User_Branches_Entry.Count > 0)
                {
                    sucursalConfigurada = true;
                }
            }

            if (sucursalConfigurada == true)
            {
                // Restricted users get only their permitted branches, from the SucursalesIngreso
                // table filtered by the trimmed nit.
                dtSucPermitidas = sucursalesIngresoUsrBll.TablaSucursalIngresoUsuario(cdgimnasio, _IdentificacionUsuario, "SucursalesIngreso", nit.Trim(),0, false, 0, 0);


                if (dtSucPermitidas != null)
                {
                    if (dtSucPermitidas.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtSucPermitidas.Rows.Count; i++)
                        {
                            DropDownInfoEntityString item = new DropDownInfoEntityString();
                            item.Description = dtSucPermitidas.Rows[i]["DESCRIPCION"].ToString();
                            item.Value = dtSucPermitidas.Rows[i]["ID"].ToString();
                            lista.Add(item);
                        }
                    }
                }

                // Both cases sort by Description ascending. LINQ orderby is stable, so equal
                // descriptions keep their source order.
                listaOrdenada = (from o in lista
                                 orderby o.Description
                                 select o).ToList();
            }
            else
            {
                // Unrestricted users get every branch that GetDropDownListInfoNit returns for the
                // nit.
                SucursalesBll cs = new SucursalesBll();
                lista = cs.GetDropDownListInfoNit(objSession.cdgimnasio, nit);

                listaOrdenada = (from o in lista
                                 orderby o.Description
                                 select o).ToList();
            }












            return listaOrdenada;
        }

        [WebMethod]
        public static List<Informe> cargarInforme(
            int idSucursal,
            DateTime fechaDesde,
            DateTime fechaHasta,
            string idAsesor,
            bool incDetalleFact,
            string nit
        )
        {
            // Report entry point: it validates the session and branch access, then delegates to
            // listaInforme.
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("SesionMuerta");
            }

            // Users limited to some branches may only ask for one of the branches CargarSucursales1 lists for them; 0 (all) is none of them.
            if (objSession.intSucursal_Permitida > 0 && new SucursalesIngresoUsrBll(objSession.cdgimnasio).List_User_Branches_Entry(objSession.cdgimnasio, objSession.IdentificacionUsuario).Count > 0
                && !CargarSucursales1("").Any(s => s.Value == idSucursal.ToString()))
            {
                // Reached when idSucursal, as text, matches no Value in the list. For example, 12
                // needs an entry whose Value is exactly "12".
                throw new Exception("SucursalNoPermitida");
            }

            // The argument order differs from cargarInforme's parameters: listaInforme takes the
            // advisor before the dates.
            return listaInforme(objSession.cdgimnasio, idAsesor, fechaDesde, fechaHasta, idSucursal, incDetalleFact,nit);
        }

        /// <summary>
        /// Builds the report in a control-break pass over the GetInformeVentasXAsesor rows, where
        /// consecutive rows with the same idAsesor form one group. Only adjacent rows are merged,
        /// so rows of one advisor that are not together produce several totals rows for that
        /// advisor.
        /// </summary>
        private static List<Informe> listaInforme
        (
            int cdgimnasio,
            string cdAsesor,
            DateTime fechaDesde,
            DateTime fechaHasta,
            int idSucursal,
            bool incDetalleFact,
            string nit
        )
        {
            List<Informe> lista = new List<Informe>();
            PlanesUsuarioBll planesUsrBll = new PlanesUsuarioBll();
            List<gim_sucursales> sucursalesGim = new List<gim_sucursales>();
            DataTable vendedoresVentas = new DataTable();

            vendedoresVentas = planesUsrBll.GetInformeVentasXAsesor(cdAsesor, cdgimnasio, fechaDesde, fechaHasta, idSucursal,nit);

            string refer = "";
            int i = 0;
            double totalAuxFactura = 0;
            int cantFacturas = 0;
            double subTotalAux = 0;
            double IVAauX = 0;
            // An empty result returns an empty list, and no totals rows are produced.
            if (vendedoresVentas.Rows.Count > 0)
            {
                while (i < vendedoresVentas.Rows.Count)
                {
                    // Starts a group at row i and resets the running count and sums.
                    refer = vendedoresVentas.Rows[i]["idAsesor"].ToString();
                    totalAuxFactura = 0;
                    cantFacturas = 0;
                    subTotalAux = 0;
                    IVAauX = 0;
                    // Runs while the row belongs to the current advisor. Row i is always valid
                    // here because the break below leaves before i reaches Rows.Count.
                    while (refer == vendedoresVentas.Rows[i]["idAsesor"].ToString())
                    {

                        // Amounts are rounded to two decimals as F2 text and parsed back below for
                        // the sums, so the totals add rounded values: 1234.567 counts as 1234.57.
                        string subTotal = vendedoresVentas.Rows[i]["subTotal"] == null ? "0" : Convert.ToDouble(vendedoresVentas.Rows[i]["subTotal"]).ToString("F2");
                        string total = vendedoresVentas.Rows[i]["total"] == null ? "0" : Convert.ToDouble(vendedoresVentas.Rows[i]["total"]).ToString("F2");
                        string iva = vendedoresVentas.Rows[i]["iva"] == null ? "0" : Convert.ToDouble(vendedoresVentas.Rows[i]["iva"]).ToString("F2");

                        Informe item = new Informe();
                        item.nombreAsesor = vendedoresVentas.Rows[i]["nombreAsesor"] == null ? "" : vendedoresVentas.Rows[i]["nombreAsesor"].ToString();
                        item.numeroFactura = vendedoresVentas.Rows[i]["numeroFactura"] == null ? "" : vendedoresVentas.Rows[i]["numeroFactura"].ToString();
                        // Display amounts use the current culture's C currency format on the raw,
                        // unrounded value.
                        item.subTotal = vendedoresVentas.Rows[i]["subTotal"] == null ? "0" : Convert.ToDouble(vendedoresVentas.Rows[i]["subTotal"]).ToString("C");
                        item.iva = vendedoresVentas.Rows[i]["iva"] == null ? "0" : Convert.ToDouble(vendedoresVentas.Rows[i]["iva"]).ToString("C");
                        item.total = vendedoresVentas.Rows[i]["total"] == null ? "0" : Convert.ToDouble(vendedoresVentas.Rows[i]["total"]).ToString("C");
                        // The date goes through ToString and Convert.ToDateTime, then back to text
                        // in the current culture's default format.
                        item.fechaGeneracion = vendedoresVentas.Rows[i]["fechaGeneracion"] == null ? "" : Convert.ToDateTime(vendedoresVentas.Rows[i]["fechaGeneracion"].ToString()).ToString();
                        item.producto = vendedoresVentas.Rows[i]["producto"] == null ? "" : vendedoresVentas.Rows[i]["producto"].ToString();
                        item.nombreCliente = vendedoresVentas.Rows[i]["nombreCliente"] == null ? "" : vendedoresVentas.Rows[i]["nombreCliente"].ToString();
                        item.idCliente = vendedoresVentas.Rows[i]["idCliente"] == null ? "" : vendedoresVentas.Rows[i]["idCliente"].ToString();
                        item.telefonoCliente = vendedoresVentas.Rows[i]["telefonoCliente"] == null ? "" : vendedoresVentas.Rows[i]["telefonoCliente"].ToString();
                        item.celularCliente = vendedoresVentas.Rows[i]["celularCliente"] == null ? "" : vendedoresVentas.Rows[i]["celularCliente"].ToString();
                        item.correoCliente = vendedoresVentas.Rows[i]["correoCliente"] == null ? "" : vendedoresVentas.Rows[i]["correoCliente"].ToString();
                        item.sucursal = vendedoresVentas.Rows[i]["sucursal"].ToString();
                        // Detail rows are kept only when incDetalleFact is true. Counting and
                        // summing happen either way, so the totals are the same.
                        if (incDetalleFact == true)
                        {
                            lista.Add(item);
                        }

                        // Counts rows, not distinct numeroFactura values, so an invoice spread
                        // across several rows is counted once per row.
                        cantFacturas++;

                        totalAuxFactura += total == "" ? 0 : Convert.ToDouble(total);
                        IVAauX += iva == "" ? 0 : Convert.ToDouble(iva);
                        subTotalAux += subTotal == "" ? 0 : Convert.ToDouble(subTotal);
                        i++;
                        // Leaving here at the end of the table also ends the outer loop, whose
                        // condition fails with the same i.
                        if (i >= vendedoresVentas.Rows.Count)
                        {
                            break;
                        }
                    }

                    // Row i-1 is the last row of the finished group. Example: advisors A, A, B
                    // give A's two detail rows, an A totals row with Cantidad Facturas:2, then B's
                    // detail row and its totals row.
                    Informe itemTotales = new Informe();
                    itemTotales.nombreAsesor = (vendedoresVentas.Rows[i - 1]["nombreAsesor"] == null ? "" : vendedoresVentas.Rows[i - 1]["nombreAsesor"].ToString()) + " Totales ";
                    itemTotales.numeroFactura = "Cantidad Facturas:" + cantFacturas.ToString();
                    itemTotales.subTotal = subTotalAux.ToString("C");
                    itemTotales.iva = IVAauX.ToString("C");
                    itemTotales.total = totalAuxFactura.ToString("C");
                    itemTotales.fechaGeneracion = "";
                    itemTotales.producto = "";
                    itemTotales.nombreCliente = "";
                    itemTotales.idCliente = "";
                    itemTotales.telefonoCliente = "";
                    itemTotales.celularCliente = "";
                    itemTotales.correoCliente = "";
                    itemTotales.sucursal = "";
                    lista.Add(itemTotales);
                }
            }
            // Each totals row follows its group's detail rows. With incDetalleFact false, the list
            // holds only totals rows.
            return lista;
        }
    }



}
