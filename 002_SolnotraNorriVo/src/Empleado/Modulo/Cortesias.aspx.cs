/*
 * Backs an employee page whose server-side load builds a grid header row with one column per
 * branch and decides whether the extra-charges controls are hidden, while static web methods
 * called from the page's scripts return plans, sellers, clients, products, branch price data and
 * age checks as serializable objects. Every web method first reads the "Empleado" session object,
 * and most throw "DeadSession" when it is missing, so the page's calls only work after a login has
 * stored it. The grid header and the per-branch flag strings from cargarEditarValoresPlanes both
 * come from listaSucursalesByGym for the same gym, so their column order lines up.
 */
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.wsMelleTia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Cortesias : System.Web.UI.Page
    {
        /// <summary>
        /// Session-backed value shared across the static methods: the getter yields an empty string
        /// when the key is absent, and the setter stores whatever string is given.
        /// </summary>
        private static string cdDian
        {
            get { return (HttpContext.Current.Session["cdDian"] ?? "").ToString(); }
            set { HttpContext.Current.Session["cdDian"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Vrs gets the form "digit.five digits", e.g. "3.48211": the first Next call returns 1
            // to 8 and the second 10000 to 99998, since the upper bound is exclusive. It is set
            // before the session check, so it exists even when the method returns early.
            Random r = new Random();
            int i = r.Next(1, 9);
            Vrs = i.ToString();
            r = new Random();
            i = r.Next(10000, 99999);
            Vrs = Vrs + '.' + i;

            // Without a valid session nothing else is prepared, and the grid header and the
            // extra-charges flag stay unassigned.
            if (!RegistrarSesion.ValidarSiHaySesion())
            {

                return;
            }
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();

            objSession = ((global::NorriVo.Core.Session.ObjSession)Session["Empleado"]);

            if (!IsPostBack)
            {
                simboloMoneda = objSession.strSimboloMoneda;
                // The grid header has fixed columns plus one column per branch, in the same order
                // used for datosSucursales. Branch names are HTML-encoded into the markup.
                columnasGrid = "<tr><th class='notranslate'></th><th class='notranslate'>VenderEn</th><th class='notranslate'>Sucursal</th><th>Valor</th><th class='notranslate'>VentaOnLine</th><th class='notranslate'>VentaANuevos</th><th class='notranslate'>VentaAAntiguos</th>";
                // The branches fetched here fix the column order of the header; the
                // "True/False<code>" lists built per branch in cargarEditarValoresPlanes follow
                // the same order, so the page can match them by position.
                var lSucursalbyGym = new global::NorriVo.Core.BLL.SucursalesBll(objSession.cdgimnasio);
                List<global::NorriVo.Core.DAL.gim_sucursales> lSucursales = lSucursalbyGym.listaSucursalesByGym(objSession.cdgimnasio);

                foreach (var lSuc in lSucursales)
                {
                    columnasGrid += "<th class='notranslate'>" + HttpUtility.HtmlEncode(lSuc.suc_strNombre) + "</th>";
                }
                columnasGrid += "</tr>";

                global::NorriVo.Core.BLL.ConfiguracionBll lConfiguracionBll = new global::NorriVo.Core.BLL.ConfiguracionBll(objSession.cdgimnasio);
                global::NorriVo.Core.DAL.tblConfiguracion lConfiguracion = new global::NorriVo.Core.DAL.tblConfiguracion();
                lConfiguracion = lConfiguracionBll.GetConfiguration(objSession.cdgimnasio);
                if (lConfiguracion != null)
                {
                    // A flag that is false or null both give "d-none", and only true gives an
                    // empty value. When no configuration is found, the outer check skips this
                    // assignment, so the field keeps whatever value it already had.
                    ActivarCobrosAdicionales = (lConfiguracion != null) ? ((lConfiguracion.bitAgregar_cobros_adicionales_en_cortesias != true) ? "d-none" : "") : "d-none";
                }
            }
        }

        /// <summary>
        /// Picks a list by exact, case-sensitive name: "Plan" or "Seller". Any other name returns
        /// null instead of throwing, so the caller has to handle a null result.
        /// </summary>
        [WebMethod]
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = ((global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"]);
            // This "DeadSession" exception is the signal that the session expired; most methods
            // below repeat the same check before touching session fields.
            if (objSession == null) { throw new Exception("DeadSession"); }
            switch (ddlName)
            {
                case "Plan":
                    return GetlistPlan(objSession.cdgimnasio);
                case "Seller":
                    return GetlistSeller(objSession.cdgimnasio);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns both dropdown lists in one response, so the page needs one round trip instead of
        /// two separate GetDropDownInformation calls.
        /// </summary>
        [WebMethod]
        public static DropDownInfoEntityStringGeneral GetDropDownInformationGeneral()
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = ((global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"]);
            if (objSession == null) { throw new Exception("DeadSession"); }
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> lstPlan = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            lstPlan = GetlistPlan(objSession.cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> lstSeller = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            lstSeller = GetlistSeller(objSession.cdgimnasio);
            DropDownInfoEntityStringGeneral lst = new DropDownInfoEntityStringGeneral();
            lst.ListPlan = lstPlan;
            lst.ListSeller = lstSeller;
            return lst;
        }



        [WebMethod]
        public static List<ClienteGen> cargarClientesGen(string cc)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = ((global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"]);
            if (objSession == null) { throw new Exception("DeadSession"); }
            return listaClientesGen(objSession.cdgimnasio, cc);
        }
        [WebMethod]
        public static List<ClienteGen> BuscaridentificacionCliente(string cc)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = ((global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"]);
                if (objSession == null) { throw new Exception("DeadSession"); }
                List<ClienteGen> lcliente = new List<ClienteGen>();
                global::NorriVo.Core.BLL.ClientesBll lclientesbll = new global::NorriVo.Core.BLL.ClientesBll();
                DataTable ldata = new DataTable("XD");
                // The identification is trimmed before the query, so leading or trailing spaces
                // typed by the user do not stop a match.
                ldata = lclientesbll.consultarClientesParaCortesias(objSession.cdgimnasio, cc.Trim());
                // No match gives null rather than an empty list, so callers must test for null.
                if (ldata.Rows.Count == 0)
                {
                    return null;
                }
                else
                {
                    foreach (DataRow dr in ldata.Rows)
                    {
                        ClienteGen lcli = new ClienteGen();
                        lcli.identificacion = dr["cli_identifi"].ToString();
                        lcli.nombre = dr["nombre_cliente"].ToString();

                        string grupof = dr["grupof"].ToString();
                        lcli.grupo = dr["grupo"].ToString();
                        lcli.subgrupo = dr["subgrupo"].ToString();
                        // A decimal comma is turned into a dot, e.g. "12,5" becomes "12.5", so the
                        // page's script can parse the discount whatever number format the data
                        // source used.
                        lcli.descuento = dr["subgrupodescuento"].ToString().Replace(",", ".");
                        lcli.nitEmpresa = "";
                        lcli.nombreEmpresa = "";
                        lcli.Tipo = dr["Tipo"].ToString();
                        // Only the exact text "True" counts as a family group; any other value,
                        // including an empty one, gives "NO".
                        if (grupof == "True")
                        {
                            lcli.grupofamiliar = "SI";
                        }
                        else
                        {
                            lcli.grupofamiliar = "NO";
                        }

                        lcliente.Add(lcli);
                    }

                    return lcliente;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }


        }


        /// <summary>
        /// Returns the logged-in employee's identification straight from the session, with no
        /// database access.
        /// </summary>
        [WebMethod]
        public static string Comercialid()
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = ((global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"]);
            if (objSession == null) { throw new Exception("DeadSession"); }
            return objSession.IdentificacionUsuario;
        }

        /// <summary>
        /// The display name is first name, a space and surname, so a missing surname leaves a
        /// trailing space.
        /// </summary>
        [WebMethod]
        public static datosUsuario consultarUsuario()
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = ((global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"]);
            if (objSession == null) { throw new Exception("DeadSession"); }
            Cortesias.datosUsuario lUsuario = new Cortesias.datosUsuario();
            lUsuario.nombreUsuario = objSession.NombreUsuario + " " + objSession.ApellidoUsuario;
            lUsuario.nombreSucursal = objSession.NombreSucursal;

            return lUsuario;
        }

        /// <summary>
        /// Plans are filtered by the caller's role id, which comes from the remote permissions
        /// service and is keyed by the employee's identification and the gym code stored for that
        /// service.
        /// </summary>
        [WebMethod]
        public static List<Planes> cargarPlanes()
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = ((global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"]);
            if (objSession == null) { throw new Exception("DeadSession"); }
            DataTable dtConsultarPermisoUsuarios = new DataTable();
            int idroll = 0;
            // The using block disposes the SOAP client after the single call, even if the call
            // throws.
            using (wsMelleTiaSoapClient objPaw = new wsMelleTiaSoapClient())
            {
                dtConsultarPermisoUsuarios = objPaw.ConsultarPermisos(0, "ListarPorIdentification", objSession.IdentificacionUsuario, objSession.cdgimnasio_MSW);
                // Only the first row's "idRoll" is used. With no rows the role stays 0, and a
                // non-numeric value makes Convert.ToInt32 throw.
                if (dtConsultarPermisoUsuarios.Rows.Count > 0)
                    idroll = Convert.ToInt32(dtConsultarPermisoUsuarios.Rows[0]["idRoll"].ToString());
            }

            return listaPlanes(objSession.cdgimnasio, idroll);
        }

        [WebMethod]
        public static List<Productos> cargarProductos()
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = ((global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"]);
            if (objSession == null) { throw new Exception("DeadSession"); }
            return listaProductos(objSession.cdgimnasio, objSession.IdSucursal);
        }

        /// <summary>
        /// Builds one product per additional charge of the gym, with its price, VAT rate, VAT
        /// amount and stock counters as strings. The branch argument is not used in the shown body.
        /// </summary>
        private static List<Productos> listaProductos(int cdgimnasio, int sucursal)
        {
            List<Productos> lProductos = new List<Productos>();
            global::NorriVo.Core.BLL.CobrosAdicionalesBll objCobrosAdicionales = new global::NorriVo.Core.BLL.CobrosAdicionalesBll(cdgimnasio);
            List<global::NorriVo.Core.DAL.gim_cobros_adicionales> lCobrosAdicionales = new List<global::NorriVo.Core.DAL.gim_cobros_adicionales>();
            lCobrosAdicionales = objCobrosAdicionales.GetListaCobrosAdicionales(cdgimnasio);

            global::NorriVo.Core.DAL.gim_dian objDian = new global::NorriVo.Core.DAL.gim_dian();
            // A billing resolution is required because it supplies both the VAT-included setting
            // and the fallback VAT rate. Without it, the method throws instead of returning
            // products without tax data.
            objDian = dian();
            if (objDian == null) { throw new Exception("No se encontró resolución de facturación configurada"); }
            bool inclido = objDian.dia_iva_incluido;

            foreach (var c in lCobrosAdicionales)
            {
                double vr = 0;
                double iva = 0;
                double ivatotal = 0;
                Productos lproducto = new Productos();
                lproducto.id = Convert.ToInt32(c.nro_cobro.ToString());
                lproducto.nombre = c.detalle_cobro.ToString();
                // A null rate becomes 0. Convert.ToInt32 rounds a fractional rate to a whole
                // number before it is used.
                iva = c.por_iva == null ? 0 : Convert.ToInt32(c.por_iva);
                lproducto.bitApportionmentRate = Convert.ToBoolean(c.bitApportionmentRate == null ? false : c.bitApportionmentRate);
                // The charge's own rate wins when it is above zero. A zero or null rate falls back
                // to the resolution's dia_iva_por.
                if (iva > 0)
                {
                    if (inclido == true)
                    {
                        lproducto.inclido = "SI";

                        // In both the included and not-included cases, the VAT amount is base
                        // times rate over 100 and the shown value is the base. Only the "SI"/"NO"
                        // label differs. Example: a base of 100 at 19 gives ivatotal 19 and valor
                        // "100".
                        ivatotal = Convert.ToDouble(Convert.ToDouble(c.@base) * Convert.ToDouble(Convert.ToDouble(iva) / 100));
                        vr = Convert.ToDouble(Convert.ToDouble(c.@base));

                    }
                    else
                    {
                        lproducto.inclido = "NO";
                        ivatotal = Convert.ToDouble(c.@base) * iva / 100;
                        vr = Convert.ToDouble(Convert.ToDouble(c.@base));
                    }
                }
                else
                {
                    iva = objDian.dia_iva_por;
                    if (inclido == true)
                    {
                        lproducto.inclido = "SI";
                        ivatotal = Convert.ToDouble(Convert.ToDouble(c.@base) * Convert.ToDouble(Convert.ToDouble(iva) / 100));
                        vr = Convert.ToDouble(Convert.ToDouble(c.@base));
                    }
                    else
                    {
                        lproducto.inclido = "NO";
                        ivatotal = Convert.ToDouble(c.@base) * iva / 100;
                        vr = Convert.ToDouble(Convert.ToDouble(c.@base));
                    }
                }

                int cantini = c.cant_inicial == null ? 0 : Convert.ToInt32(c.cant_inicial);
                int cantve = c.cant_vend == null ? 0 : Convert.ToInt32(c.cant_vend);
                int cantfin = c.cant_final == null ? 0 : Convert.ToInt32(c.cant_final);

                // Stock counters are reported only when an initial quantity exists; otherwise both
                // start and end show "0", even if a final quantity is stored.
                if (cantini > 0)
                {
                    lproducto.cantini = cantini.ToString();
                    lproducto.cantfin = cantfin.ToString();
                }
                else
                {
                    lproducto.cantini = "0";
                    lproducto.cantfin = "0";
                }

                // Only the value is rounded to two decimals; ivatotal is sent unrounded, e.g.
                // 33.333333… for a base of 175.4386 at 19.
                lproducto.valor = Math.Round(vr, 2).ToString();
                lproducto.iva = iva.ToString();
                lproducto.ivatotal = ivatotal.ToString();
                lproducto.isAdministration = false;
                lproducto.allowReactivation = c.bitReactivation;
                lproducto.CodigodeBarra = c.codigo_barras;
                lProductos.Add(lproducto);
            }
            return lProductos;
        }

        /// <summary>
        /// Answers true when the client may take the plan, and signals a refusal by throwing with
        /// an HTML message instead of returning false, so the page shows the exception text.
        /// </summary>
        [WebMethod]
        public static bool ConsultarEdadClientePlan(string identificacion, int cdplan)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = ((global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"]);
            if (objSession == null) { throw new Exception("DeadSession"); }
            global::NorriVo.Core.DAL.gim_planes _plan = new global::NorriVo.Core.DAL.gim_planes();
            global::NorriVo.Core.BLL.PlanesBll _planBll = new global::NorriVo.Core.BLL.PlanesBll(objSession.cdgimnasio);
            _plan = _planBll.GetPlanByIdPlan(cdplan, objSession.cdgimnasio);

            // An unknown plan id is accepted rather than refused.
            if (_plan == null)
            {
                return true;
            }
            else
            {
                // en else se debe validar si el plan tiene activo ValidarEdad, si esta activo en true debe hacer la validacion

                bool ValidarEdad = _plan.pla_bitActivaValidarEdad == null ? false : Convert.ToBoolean(_plan.pla_bitActivaValidarEdad);
                if (ValidarEdad == false)
                {
                    return true;
                }

                global::NorriVo.Core.DAL.gim_clientes _cli = new global::NorriVo.Core.DAL.gim_clientes();
                global::NorriVo.Core.BLL.ClientesBll _cliBll = new global::NorriVo.Core.BLL.ClientesBll(objSession.cdgimnasio);
                // The client is looked up only when the plan asks for age validation, so clients
                // without a birth date can still take plans that don't check age.
                _cli = _cliBll.GetClienteByIdentificacion(identificacion, objSession.cdgimnasio);
                if (_cli == null)
                {
                    throw new Exception("No se encontraron datos del cliente con identificación: " + identificacion);
                }
                if (_cli.cli_fecha_nacimien == null)
                {
                    throw new Exception("Se debe configurar la fecha de nacimiento del cliente para poder continuar.");
                }

                DateTime _dateBirthday = Convert.ToDateTime(_cli.cli_fecha_nacimien);
                int nYear;
                int edadInicial;
                int edadFinal;

                // The age comes from the tick difference read as a date counted from year 1.
                // Someone 30 years and a few days old lands in year 31, so subtracting 1 gives 30
                // completed years.
                nYear = (new DateTime(DateTime.Today.Ticks - _dateBirthday.Ticks)).Year - 1;
                edadInicial = _plan.pla_intEdadInicial == null ? 0 : Convert.ToInt32(_plan.pla_intEdadInicial);
                // Missing bounds are open: a null lower bound becomes 0 and a null upper bound
                // int.MaxValue. Both limits are inclusive, so with 18 to 25, ages 18 and 25 pass
                // and 26 throws.
                edadFinal = _plan.pla_intEdadFinal == null ? int.MaxValue : Convert.ToInt32(_plan.pla_intEdadFinal);

                // validar edad
                if ((nYear >= edadInicial) && (nYear <= edadFinal))
                {
                    return true;
                }
                else
                {
                    throw new Exception("El cliente no cumple con la edad establecida para ingresar al plan. <br> Edad del cliente: " + nYear + " años <br> Edad del plan: entre los " + edadInicial.ToString() + " a " + edadFinal.ToString() + " años");
                }
            }

        }

        /// <summary>
        /// For plan id, fills each branch price entry with the plan's settings at that branch and a
        /// comma-separated list saying, for every branch, whether buyers from the entry's branch
        /// may enter there. An expired session or any exception returns null instead of throwing.
        /// </summary>
        [WebMethod]
        public static List<global::NorriVo.Core.BLL.SucursalesBll.listValoresPlan> cargarEditarValoresPlanes(int id)
        {

            try
            {
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = ((global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"]);
                if (objSession == null) { return null; }
                global::NorriVo.Core.BLL.SucursalesBll lSucursalbyGym = new global::NorriVo.Core.BLL.SucursalesBll(objSession.cdgimnasio);

                List<global::NorriVo.Core.BLL.SucursalesBll.listValoresPlan> lValoresSucurSalesPlan = lSucursalbyGym.ListaValorSucursalPlanes(objSession.cdgimnasio);
                List<global::NorriVo.Core.DAL.gim_planes_sucursal_ingreso> lValoresSucurSalesIngreso = lSucursalbyGym.ListaPlanesIngresoPorPlan(objSession.cdgimnasio, id);
                List<global::NorriVo.Core.DAL.gim_planes_sucursal> lPlanesSucursal = lSucursalbyGym.listaPlanesSucursal(objSession.cdgimnasio, id); ;
                List<global::NorriVo.Core.DAL.gim_sucursales> lSucursales = lSucursalbyGym.listaSucursalesByGym(objSession.cdgimnasio);

                foreach (global::NorriVo.Core.BLL.SucursalesBll.listValoresPlan lSucurValor in lValoresSucurSalesPlan)
                {
                    // Entries for branches where the plan is not set up keep their values as
                    // returned by ListaValorSucursalPlanes. Null fields on a matched entry become
                    // 0 or false.
                    global::NorriVo.Core.DAL.gim_planes_sucursal lPlanesSucur = lPlanesSucursal.Find(x => x.plansuc_intpkSucursal == lSucurValor.idSucursal);
                    if (lPlanesSucur != null)
                    {
                        lSucurValor.seleccion = true;
                        lSucurValor.valor = (lPlanesSucur.plansuc_floValor == null ? 0 : Convert.ToDouble(lPlanesSucur.plansuc_floValor));
                        lSucurValor.ventaOnLine = (lPlanesSucur.plansuc_ventaonline == null ? false : Convert.ToBoolean(lPlanesSucur.plansuc_ventaonline));
                        lSucurValor.ventaNuevos = (lPlanesSucur.plansuc_ventanuevosclientes == null ? false : Convert.ToBoolean(lPlanesSucur.plansuc_ventanuevosclientes));
                        lSucurValor.ventaAntiguos = (lPlanesSucur.plansuc_ventaantiguos == null ? false : Convert.ToBoolean(lPlanesSucur.plansuc_ventaantiguos));
                    }
                    foreach (global::NorriVo.Core.DAL.gim_sucursales lSuc in lSucursales)
                    {
                        // The comma is added before every item except the first, e.g. branches
                        // with codes 1 and 2 and entry allowed only at 2 give "False1,True2".
                        // Length is read directly, so datosSucursales has to start non-null for
                        // this to work.
                        if (lSucurValor.datosSucursales.Length > 0)
                        {
                            lSucurValor.datosSucursales = lSucurValor.datosSucursales + ",";
                        }
                        // Branch codes are stored as strings and parsed here. A non-numeric code
                        // makes int.Parse throw, which the catch below turns into a null result
                        // for the whole call.
                        if (lValoresSucurSalesIngreso.Exists(x => x.sucing_intfkSucursalVender == lSucurValor.idSucursal && x.sucing_intfkSucursalEntrar == int.Parse(lSuc.suc_strCodigo)))
                        {
                            lSucurValor.datosSucursales = lSucurValor.datosSucursales + "True" + lSuc.suc_strCodigo;
                        }
                        else
                        {
                            lSucurValor.datosSucursales = lSucurValor.datosSucursales + "False" + lSuc.suc_strCodigo;
                        }
                    }
                }

                return lValoresSucurSalesPlan;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Passes the three raw strings to listaDatosGen2 with the session's gym code. No parsing
        /// or validation of identification, plan or quantity happens in this method.
        /// </summary>
        [WebMethod]
        public static List<DatosGenCliente> CargarDatosGenerados(string getidentificacion, string getidplan, string getCantidadVent)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = ((global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"]);
            if (objSession == null) { throw new Exception("DeadSession"); }
            return listaDatosGen2(objSession.cdgimnasio, getidentificacion, getidplan, getCantidadVent);
        }

    }
}
