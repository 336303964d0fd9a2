/*
 * Supplies the server-side state and helpers for an employee billing page. On first load,
 * Page_Load reads the employee's ObjSession and sets several values: the create permission, a grid
 * header with one column per branch, the currency icon, the auto-print flag, and a CSS block that
 * hides navigation for certain query string combinations. The static helpers dian and dianId pick
 * an invoicing resolution and store its next number in session under "cdDian". The remaining
 * helpers map customer rows and plan rows into ClienteGen and Planes view models. listaPlanes and
 * listaPlanesId call dian(false) first, because its tax-included flag and default rate drive the
 * net/tax split of every plan price.
 */
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;
using Suprema;
using System.Net.Http;
using Newtonsoft.Json;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Web.UI.WebControls;


namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : Page
    {
        /// <summary>
        /// Although declared static, the value lives in the current user's session, so each user
        /// has their own. Reading it before anything is stored returns an empty string. dian and
        /// dianId write the next invoice number here, or "0" when no resolution is found.
        /// </summary>
        static string cdDian
        {
            get
            {
                return (HttpContext.Current.Session["cdDian"] ?? "").ToString();
            }

            set
            {
                HttpContext.Current.Session["cdDian"] = value;
            }
        }

        /// <summary>
        /// Runs on every request, postbacks included. Vrs is built before the session check, so it
        /// changes each time. Everything else is computed only on the first GET of a request that
        /// has a valid employee session.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Random rand = new Random();
            // Random.Next excludes its upper bound, so the first part is a single digit 1–8 and
            // the second part is 10000–99998, giving something like "3.48215".
            int rand_num = rand.Next(1, 9);
            Vrs = rand_num.ToString();
            rand = new Random();
            rand_num = rand.Next(10000, 99999);
            Vrs = Vrs + "." + rand_num.ToString();
            // Without a valid session the method stops here, and none of the page fields below are
            // filled for this request.
            if (!RegistrarSesion.ValidarSiHaySesion())
                return;

            ObjSession objsession = new ObjSession();
            // The ObjSession created on the previous line is replaced by the one stored under
            // "Empleado". The code below reads its members directly.
            objsession = (ObjSession)Session["Empleado"];
            // These values are set only on the first load. A postback keeps whatever the page
            // itself preserves and does not recompute them here.
            if (!IsPostBack)
            {
                simbolomoneda = objsession.strSimboloMoneda;
                cdGim = objsession.cdgimnasio.ToString();
                // OcultarBoton holds a raw inline style attribute meant to be written into markup.
                // A false MELLETIA_CREAR hides the create button and also sets permitirCrear to
                // "NO".
                if (objsession.MELLETIA_CREAR == false)
                {
                    permitirCrear = "NO";
                    OcultarBoton = "style='display:none'";
                }
                else
                {
                    permitirCrear = "SI";
                    OcultarBoton = "style='display:inline'";
                }

                // The header row starts with seven fixed columns, then gets one th per branch of
                // the gym in list order. For example, branches "Norte" and "Sur" add <th
                // class='notranslate'>Norte</th><th class='notranslate'>Sur</th> before the
                // closing </tr>.
                columnasGrid = "<tr><th class='notranslate'></th><th class='notranslate'>VenderEn</th><th class='notranslate'>Sucursal</th><th>Valor</th><th class='notranslate'>VentaOnLine</th><th class='notranslate'>VentaANuevos</th><th class='notranslate'>VentaAAntiguos</th>";
                SucursalesBll bllSuc = new SucursalesBll(objsession.cdgimnasio);
                List<gim_sucursales> listaSucursales = bllSuc.listaSucursalesByGym(objsession.cdgimnasio);
                foreach (var item in listaSucursales)
                {
                    columnasGrid = columnasGrid + ("<th class='notranslate'>" + item.suc_strNombre + "</th>");
                }
                columnasGrid = columnasGrid + "</tr>";

                DataTable dtSucursal = new DataTable();
                // Only the first returned row is read. When the query returns no rows, divisa and
                // impresionauto keep their prior values.
                dtSucursal = bllSuc.SpConsultaSucursales("SeleccionarTodoParaDivisa", objsession.cdgimnasio, objsession.IdSucursal);
                if (dtSucursal.Rows.Count > 0)
                {
                    //para el color del carrito
                    if (dtSucursal.Rows[0]["div_icon"].ToString() == "")
                    {
                        divisa = "attach_money";
                    }
                    else
                    {                        
                        if (dtSucursal.Rows[0]["div_icon"] == null || dtSucursal.Rows[0]["div_icon"].ToString() == String.Empty)
                        {
                            divisa = "attach_money";
                        }
                        else
                        {
                            divisa = dtSucursal.Rows[0]["div_icon"].ToString();
                        }
                    }                    

                    //Impresion automatica
                    if (dtSucursal.Rows[0]["GuardarImprimeFactura"].ToString() == "" || dtSucursal.Rows[0]["GuardarImprimeFactura"].ToString() == null)
                    {
                        impresionauto = "NO";
                    }
                    else
                    {
                        if (Convert.ToBoolean(dtSucursal.Rows[0]["GuardarImprimeFactura"].ToString()))
                        {
                            impresionauto = "SI";
                        }
                        else
                        {
                            impresionauto = "NO";
                        }

                    }
                }
                // Tener en cuenta que si alguien cambia el querystring.....
                if (Request.QueryString["id"] != null && Request.QueryString["suc"] != null && Request.QueryString["dian"] != null && Request.QueryString["fac"] != null)
                {
                    style = " <style type='text/css'> \r\n" +
                        "                        #divContenedor,#menuNavegacion,#clientModalQuery, #side-nav-menu,#alert-success,#dvmenuContainer,#pageHeader,#userHeader {\r\n" +
                        "                        display: none !important;\r\n" +
                            "                            }\r\n" +
                        "                        .pageHeader{\r\n" +
                                "                                display: none !important;\r\n" +
                            "                            }\r\n" +
                    "                    .modal-dialog {\r\n" +
                        "                        max-width: 100% !important;\r\n" +
                        "                        margin: -0.25rem auto !important;\r\n" +
                    "                    }\r\n" +
                "                </style>";
                }
                else if (Request.QueryString["rc"] != null && Request.QueryString["id"] != null) {
                    style = " <style type='text/css'> \r\n" +
                        "                        #divContenedor,#menuNavegacion,#clientModalQuery, #side-nav-menu,#alert-success,#dvmenuContainer,#pageHeader,#userHeader {\r\n" +
                        "                        display: none !important;\r\n" +
                            "                            }\r\n" +
                        "                        .pageHeader{\r\n" +
                                "                                display: none !important;\r\n" +
                            "                            }\r\n" +
                    "                    .modal-dialog {\r\n" +
                        "                        max-width: 100% !important;\r\n" +
                        "                        margin: -0.25rem auto !important;\r\n" +
                    "                    }\r\n" +
                    "                    #clientModal{\r\n" +
                        "                        padding-left= 0px !important;\r\n" +
                        "                        padding-right=0px !important;\r\n" +
                    "                    }\r\n" +
                    "                    .modal-backdrop{\r\n" +
                         "                         background-color: white !important;\r\n" +
                    "                    }\r\n" +
                    "                 </style>";
                }
                else if (Request.QueryString["id"] != null && Request.QueryString["cc"] != null && Request.QueryString["bitNuevafact"] != null) {
                    style = " <style type='text/css'> \r\n" +
                        "                        #divContenedor,#menuNavegacion,#clientModalQuery, #side-nav-menu,#alert-success,#dvmenuContainer,#pageHeader,#userHeader {\r\n" +
                        "                        display: none !important;\r\n" +
                            "                            }\r\n" +
                        "                        .pageHeader{\r\n" +
                                "                                display: none !important;\r\n" +
                            "                            }\r\n" +
                    "                    .modal-dialog {\r\n" +
                        "                        max-width: 100% !important;\r\n" +
                        "                        //margin: -0.25rem auto !important;\r\n" +
                    "                    }\r\n" +
                    "                    #clientModal{\r\n" +
                        "                        padding-left= 0px !important;\r\n" +
                        "                        padding-right=0px !important;\r\n" +
                    "                    }\r\n" +
                    "                    .modal-backdrop{\r\n" +
                         "                         background-color: white !important;\r\n" +
                    "                    }\r\n" +
                    "                 </style>";
                }              
            }

        }

        /// <summary>
        /// Chooses between the branch's electronic and non-electronic resolution. Electronic
        /// billing applies when three things hold: the branch has a company NIT that is not empty
        /// or "0", that company exists, and its TechnologicalSupplierID is above 0. If the company
        /// also has manual assignment enabled, electronic applies only when the caller passes true.
        /// Example: supplier 5, manual flag true, argument false → the non-electronic resolution
        /// intfkCodigoDianNoElectronica is loaded.
        /// </summary>
        public static gim_dian dian(bool bitDocumentoElectronico = false)
        {
            // gym
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];

            //sucursal

            SucursalesBll bllSucursal = new SucursalesBll(objsession.cdgimnasio);
            gim_sucursales sucursal = new gim_sucursales();
            gim_empresas empresa = new gim_empresas();

            DianBll bllDian = new DianBll(objsession.cdgimnasio);
            gim_dian dian = new gim_dian();
            // The branch comes from the session's IdSucursal. Its NIT and both resolution ids are
            // read below without a null check on the branch itself.
            sucursal = bllSucursal.GetSucursalById(objsession.IdSucursal, objsession.cdgimnasio);
            bool blnEsFacturacionElectronica = false;
            // valida si la sucursal seleccionada es electronica

            if (sucursal.suc_strfkGimnasioNit != null && sucursal.suc_strfkGimnasioNit != "" && sucursal.suc_strfkGimnasioNit != "0")
            {

                EmpresasBll empBll = new EmpresasBll(objsession.cdgimnasio);
                empresa = empBll.ConsultadeRazonSocial(objsession.cdgimnasio, sucursal.suc_strfkGimnasioNit);
                // TechnologicalSupplierID is nullable, so the null test comes before the > 0
                // comparison.
                if (empresa != null && empresa.TechnologicalSupplierID != null && empresa.TechnologicalSupplierID > 0) {
                    blnEsFacturacionElectronica = true;
                    // Manual assignment overrides the supplier check. The caller's argument alone
                    // then decides between electronic and non-electronic.
                    if (empresa.bitAsignacionManualDocumentosElectronicos != null && Convert.ToBoolean(empresa.bitAsignacionManualDocumentosElectronicos) == true)
                    {
                        if (bitDocumentoElectronico)
                        {
                            blnEsFacturacionElectronica = true; 
                        }
                        else {
                            blnEsFacturacionElectronica = false;
                        }
                    }
                }

            }

            if (blnEsFacturacionElectronica )
            {
                // The nullable resolution id is passed through Convert.ToInt32, which turns null
                // into 0. Which resolution a 0 id returns depends on GetDianByIdDian.
                dian = bllDian.GetDianByIdDian(Convert.ToInt32(sucursal.suc_intfkCodigoDianWeb), objsession.cdgimnasio);
            }
            else {
                dian = bllDian.GetDianByIdDian(Convert.ToInt32(sucursal.intfkCodigoDianNoElectronica), objsession.cdgimnasio);
            }

            // As a side effect, the session value cdDian is updated to the next number to use. For
            // example, dia_numero_actual 150 stores "151". dian.User receives the branch id as
            // text.
            if (dian != null)
            {
                int numeroActual = Convert.ToInt32(dian.dia_numero_actual);
                cdDian = (dian.dia_numero_actual + 1).ToString();

                dian.User = objsession.IdSucursal.ToString();
            }
            else
            {
                cdDian = ("0").ToString();
            }
            return dian;
        }


        /// <summary>
        /// Loads a resolution directly by id, skipping the branch and company checks in dian. It
        /// has the same session side effect: cdDian becomes current number + 1, or "0" when nothing
        /// is found.
        /// </summary>
        public static gim_dian dianId(int idResolucion)
        {
            // gym

            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)HttpContext.Current.Session["Empleado"];

            DianBll bllDian = new DianBll(objsession.cdgimnasio);
            gim_dian dian = new gim_dian();
            dian = bllDian.GetDianByIdDian(Convert.ToInt32(idResolucion), objsession.cdgimnasio);

                     
            if (dian != null)
            {
                int numeroActual = Convert.ToInt32(dian.dia_numero_actual);
                cdDian = (dian.dia_numero_actual + 1).ToString();

                dian.User = objsession.IdSucursal.ToString();
            }
            else
            {
                cdDian = ("0").ToString();
            }
            return dian;
        }
      

       
                
        /// <summary>
        /// Returns null, not an empty list, when the query for the trimmed identification has no
        /// rows, so callers must test for null. Each row becomes one ClienteGen.
        /// </summary>
        private static List<ClienteGen> listaClientesGen(int cdgimnasio, string cc)
        {
            List<ClienteGen> cliente = new List<ClienteGen>();
            var blOH = new ClientesBll(cdgimnasio);


            DataTable dtClientes = new DataTable("XD");

            // cc must not be null, since Trim is called on it before the query.
            dtClientes = blOH.ConsultarClienteGruposSp(cc.Trim(), cdgimnasio);
            if (dtClientes.Rows.Count == 0)
                dtClientes = null;


            if (dtClientes == null)            
                return null;
            
            foreach (DataRow i in dtClientes.Rows)
            {
                ClienteGen client = new ClienteGen();

                client.identificacion = i["identificacion"].ToString();
                client.nombre = i["nombre_cliente"].ToString();
                string grupofamiliar = i["grupof"].ToString();
                client.grupo = i["grupo"].ToString();
                client.subgrupo = i["subgrupo"].ToString();
                // The discount is normalised to a dot decimal separator, so "12,5" becomes "12.5"
                // whatever format the database produced.
                client.descuento = i["subgrupodescuento"].ToString().Replace(",", ".");
                client.Celular = i["Celular"].ToString();
                client.Direccion = i["Direccion"].ToString();
                client.Telefono = i["telefono"].ToString();
                client.GrupoFamiliar = i["grupoFamiliar"].ToString();

                string strAcudiente = i["Acudiente"].ToString();
                // The guardian column counts as empty when it is "", "0" or the literal text
                // "null". Otherwise a second lookup per row formats the guardian as
                // "identification- names first-surname".
                if (strAcudiente != "" && strAcudiente != "0" && strAcudiente != "null" && strAcudiente != null)
                {
                    var vgim_clientes = new gim_clientes();
                    vgim_clientes = blOH.GetClienteByIdentificacion(strAcudiente, cdgimnasio);
                    if (vgim_clientes != null)
                    {
                        client.Acudiente = (vgim_clientes.cli_identifi + "- " + vgim_clientes.cli_nombres + " " + vgim_clientes.cli_primer_apellido);
                    }
                    else
                    {
                        client.Acudiente = "";
                    }

                }
                else
                    client.Acudiente = "";

                // grupof arrives as the text of a boolean, so only "True" maps to "SI". Any other
                // value, including an empty one, maps to "NO".
                if (grupofamiliar == "True")
                    client.grupofamiliar = "SI";
                else
                    client.grupofamiliar = "NO";



                cliente.Add(client);
            }

            return cliente;
        }

        /// <summary>
        /// Uses the same row-to-ClienteGen mapping as listaClientesGen, but fills it from
        /// ConsultaClienteGrupoxCC. It also returns null rather than an empty list when nothing
        /// matches.
        /// </summary>
        private static List<ClienteGen> ConsultaClienteGrupoxCC(int cdgimnasio, string cc)
        {
            List<ClienteGen> cliente = new List<ClienteGen>();
            var blOH = new ClientesBll(cdgimnasio);


            DataTable dtClientes = new DataTable("XD");

            // The identification is trimmed before querying, so leading or trailing spaces typed
            // by the user do not affect the match.
            dtClientes = blOH.ConsultaClienteGrupoxCC(cc.Trim(), cdgimnasio);
            if (dtClientes.Rows.Count == 0)
                dtClientes = null;


            if (dtClientes == null)
                return null;

            foreach (DataRow i in dtClientes.Rows)
            {
                ClienteGen client = new ClienteGen();

                client.identificacion = i["identificacion"].ToString();
                client.nombre = i["nombre_cliente"].ToString();
                string grupofamiliar = i["grupof"].ToString();
                client.grupo = i["grupo"].ToString();
                client.subgrupo = i["subgrupo"].ToString();
                client.descuento = i["subgrupodescuento"].ToString().Replace(",", ".");
                client.Celular = i["Celular"].ToString();
                client.Direccion = i["Direccion"].ToString();
                client.Telefono = i["telefono"].ToString();
                client.GrupoFamiliar = i["grupoFamiliar"].ToString();

                string strAcudiente = i["Acudiente"].ToString();
                // Guardian rule is as in listaClientesGen: "", "0" or "null" leave Acudiente
                // empty. So does an identification that finds no customer.
                if (strAcudiente != "" && strAcudiente != "0" && strAcudiente != "null" && strAcudiente != null)
                {
                    var vgim_clientes = new gim_clientes();
                    vgim_clientes = blOH.GetClienteByIdentificacion(strAcudiente, cdgimnasio);
                    if (vgim_clientes != null)
                    {
                        client.Acudiente = (vgim_clientes.cli_identifi + "- " + vgim_clientes.cli_nombres + " " + vgim_clientes.cli_primer_apellido);
                    }
                    else
                    {
                        client.Acudiente = "";
                    }

                }
                else
                    client.Acudiente = "";

                if (grupofamiliar == "True")
                    client.grupofamiliar = "SI";
                else
                    client.grupofamiliar = "NO";



                cliente.Add(client);
            }

            return cliente;
        }

        /// <summary>
        /// Builds the plan list shown for sale. Missing configuration, or null flags, count as
        /// false. When bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede is on, only plans sold at
        /// idsucursal are listed; otherwise all gym plans without additional payment are listed.
        /// Calling dian(false) also overwrites cdDian in session, using the non-electronic path
        /// whenever the company has manual assignment enabled.
        /// </summary>
        private static List<Planes> listaPlanes(int cdgimnasio, int idsucursal)
        {
            var confbll = new ConfiguracionBll(cdgimnasio);
            var conf = new tblConfiguracion();
            bool changeplanequalvalue = false;
            bool confistickests = false;
            bool bitPorSucursales = false;
     


            conf = confbll.GetConfiguration(cdgimnasio);
            if (conf != null)
            {
                changeplanequalvalue = Convert.ToBoolean(conf.ChangePlanEqualValue == null ? false : conf.ChangePlanEqualValue);
                confistickests = Convert.ToBoolean(conf.SaveTicketsPreviousPlan == null ? false : conf.SaveTicketsPreviousPlan);
                bitPorSucursales = Convert.ToBoolean((conf.bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede == null ? false : conf.bitAlFacturarOcultarPlanesQueNoSeVendenEnLaSede));
            }
            var blOH = new PlanesBll(cdgimnasio);
            List<Planes> planes = new List<Planes>();

            List<gim_planes> listaq = new List<gim_planes>();

            //Se valida si al facturar solo se deb mostrar los planes que se venden en la sede o mostrar todos 
            if (bitPorSucursales)
            {
                listaq = blOH.ListaDePlanesByGymWithOutAdditionalPaymentSuc(cdgimnasio, idsucursal);
            }
            else {
                listaq = blOH.ListaDePlanesByGymWithOutAdditionalPayment(cdgimnasio);
            }                

            var dia = new gim_dian();
            // Without a resolution there is no tax-included flag or default rate, so the whole
            // listing stops with an exception instead of returning plans.
            dia = dian(false);
            if (dia == null)
            {
                throw new Exception("No se encontró resolución de facturación configurada");
            }
            bool IVA_INCLUIDO = dia.dia_iva_incluido;

            foreach (var row in listaq)
            {
                Boolean compartido = false;
                int personas = 0;
                double prefijoInterno = 0;
                double valor = 0;
                double ivavalor = 0;

                var plan = new Planes();
                plan.id = Convert.ToInt32(row.pla_codigo.ToString());
                plan.nombre = row.pla_descripc.ToString();
                prefijoInterno = row.pla_por_iva == null ? 0 : Convert.ToInt32(row.pla_por_iva);
                // A plan's own positive tax rate takes precedence. Otherwise the resolution's
                // dia_iva_por is used, and plan.iva then reports that rate. With tax included, the
                // tax is extracted: 119000 at 19% gives ivavalor 119000·19/119 = 19000 and valor
                // 100000. With tax excluded it is added on top: 100000 gives ivavalor 19000.
                if (prefijoInterno > 0)
                {
                    if (IVA_INCLUIDO)
                    {
                        plan.inclido = "SI";
                        ivavalor = Convert.ToDouble(row.pla_valor) * prefijoInterno / (100d + prefijoInterno);
                        valor = Convert.ToDouble(row.pla_valor) - ivavalor;
                    }
                    else
                    {
                        plan.inclido = "NO";
                        valor = Convert.ToDouble(row.pla_valor);
                        ivavalor = valor * prefijoInterno / 100;

                    }
                }
                else
                {
                    prefijoInterno = dia.dia_iva_por;
                    if (IVA_INCLUIDO)
                    {
                        plan.inclido = "SI";
                        ivavalor = Convert.ToDouble(row.pla_valor) * prefijoInterno / (100d + prefijoInterno);
                        valor = Convert.ToDouble(row.pla_valor) - ivavalor;
                    }
                    else
                    {
                        plan.inclido = "NO";
                        valor = Convert.ToDouble(Convert.ToDouble(row.pla_valor));
                        ivavalor = valor * prefijoInterno / 100;
                    }
                }

                // Only the net value is rounded to two decimals; ivatotal keeps full double
                // precision. Both use ToString with the current culture, so the decimal separator
                // follows the server culture.
                plan.valor = Math.Round(valor, 2).ToString();

                plan.iva = (prefijoInterno).ToString();
                plan.ivatotal = ivavalor.ToString();
                // A plan counts as shared only when it allows more than one person. Otherwise
                // compartido stays false and personas stays 0.
                if (row.pla_cantidad_personas != null)
                {
                    if (Convert.ToInt32(row.pla_cantidad_personas) > 1)
                    {
                        compartido = true;
                        personas = Convert.ToInt32(row.pla_cantidad_personas);
                    }
                }

                // Maps the type codes after trimming. "M" gives MENSUALIDAD, or DIAS when
                // pla_tipoMensualidad is "D". "T" gives TIQUETERA. Anything else leaves the type
                // as an empty string.
                string tipo = "";
                if (row.pla_tipo != null && (row.pla_tipo).Trim() == "M")
                {
                    tipo = "MENSUALIDAD";
                    if (row.pla_tipoMensualidad != null && (row.pla_tipoMensualidad).Trim() == "D")
                    {
                        tipo = "DIAS";
                    } 
                }
                else if (row.pla_tipo != null && (row.pla_tipo).Trim() == "T")
                {
                    tipo = "TIQUETERA";
                }
                plan.tipo = tipo;
                plan.dias = Convert.ToInt32(row.pla_cantidad);
                // For ticket plans the validity comes from pla_vigencia; for all other types it
                // repeats pla_cantidad.
                plan.vigenciatiquetes = tipo == "TIQUETERA" ? Convert.ToInt32(row.pla_vigencia) : Convert.ToInt32(row.pla_cantidad);
                plan.tiquetes = Convert.ToInt32(row.pla_can_tiq_spi == null ? 0 : row.pla_can_tiq_spi);
                plan.compartido = compartido;
                plan.personas = personas;
                plan.allowReactivation = row.bitReactivation;
                plan.bitPlanFechaVcto = row.pla_reconocer_fecha;
                if (plan.bitPlanFechaVcto)
                {
                    
                    // The fixed expiry date uses the yyyy/MM/dd pattern, and "/" there is the
                    // culture's date separator. A plan flagged for a fixed date but without one
                    // gets today's date.
                    plan.planFechaVcto = row.pla_fecha_vcto == null ? DateTime.Now.ToString("yyyy/MM/dd") : row.pla_fecha_vcto.Value.ToString("yyyy/MM/dd");
                }

                
                // HavePackage is set only for plans marked as packages. It is true only when at
                // least one package component is found. For non-package plans it keeps the Planes
                // default.
                if (row.bitPaquete == true)
                {
                     List<ePlanesPaquete> lstWithPaquetes = new List<ePlanesPaquete>();
                    lstWithPaquetes = blOH.GetPlanPaqueteByIdwithoutAbstract(row.pla_codigo, cdgimnasio);                    
                    if (lstWithPaquetes != null && lstWithPaquetes.Count > 0)
                    {
                        plan.HavePackage = true;
                        plan.lstPlanesPaquete = lstWithPaquetes;
                    }
                    else 
                    {
                        plan.HavePackage = false;
                    }
                }
                // Nullable flags collapse to false.
                plan.bitApportionmentRate = Convert.ToBoolean((row.bitApportionmentRate == null ? false : row.bitApportionmentRate));
                plan.bitProrrateoXPeriodo = Convert.ToBoolean((row.bitProrrateoXPeriodo == null ? false : row.bitProrrateoXPeriodo));
                plan.bitProrrateoXPeriodo_Clases = Convert.ToBoolean((row.bitProrrateoPeriodo_X_Clases == null ? false : row.bitProrrateoPeriodo_X_Clases));
                // The days flag is the inverse of the classes flag, but only for an explicit
                // false. A null classes flag leaves both the classes and the days flags false.
                plan.bitProrrateoXPeriodo_Dias = Convert.ToBoolean(row.bitProrrateoPeriodo_X_Clases == null || row.bitProrrateoPeriodo_X_Clases == true ? false  : true);

                // Prorating details are looked up only for plans with prorating enabled and a
                // positive period id. The data context is disposed by the using block after the
                // single query.
                if(plan.bitProrrateoXPeriodo && row.intProrrateoPeriodo != null && row.intProrrateoPeriodo > 0)
                {
                    using (AbstractEntityDataContext dc = new AbstractEntityDataContext(cdgimnasio))
                    {
                        var item = new tblConfiguracion_Periodos_Prorrateo_Enc();
                        item = dc.tblConfiguracion_Periodos_Prorrateo_Enc.Where(p => p.cdgimnasio == cdgimnasio && p.intIdPeriodo == row.intProrrateoPeriodo).FirstOrDefault();

                        if (item != null)
                        {
                            // When the period exists, its description is copied. The four day and
                            // value fields are all set to "0", because each is the ToString of a
                            // local that stays at zero.
                            plan.ProrrateoPeriodo = item.strDescripcionProrrateo;
                            double diff = 0;
                            double valorDif = 0;
                            double difClase = 0;
                            double valorDifCLase = 0;
                            plan.ProrrateoPeriodo_Dias_Faltantes = diff.ToString();
                            plan.ProrrateoPeriodo_Dias_Faltantes_Valor = valorDif.ToString();
                            plan.ProrrateoPeriodo_Dias = difClase.ToString();
                            plan.ProrrateoPeriodo_Dias_Valor = valorDifCLase.ToString();
                        }
                    }
                    
                }
                
                plan.ChangePlanEqualValue = changeplanequalvalue;
                plan.SaveTicketsPreviousPlan = confistickests;

                //Se valida que el plan pueda verse para nuevas ventas.

                bool pla_reconocer_f_fin_venta = row.pla_reconocer_f_fin_venta == null ? false : Convert.ToBoolean(row.pla_reconocer_f_fin_venta);
                DateTime pla_fecha_fin_venta = row.pla_fecha_fin_venta == null ? DateTime.Now : Convert.ToDateTime(row.pla_fecha_fin_venta);

                // The sales-end date filters the plan only when its flag is set. The plan is kept
                // while that date is today or later. A missing date counts as today, so such a
                // plan is kept.
                if (pla_reconocer_f_fin_venta == true )
                {
                    if (pla_fecha_fin_venta.Date >= DateTime.Now.Date)
                    {
                        planes.Add(plan);
                    }
                }
                else {
                    planes.Add(plan);
                }
                   
            }

            return planes;
        }
    

        /// <summary>
        /// Lists the plans returned by ListaDePlanesByGymId for the given id. Tax splitting, type
        /// mapping, package and end-of-sale rules match listaPlanes, with a few differences: a null
        /// price counts as 0, there is no branch filter, no prorating fields except
        /// bitApportionmentRate are filled, and the resolution is read before the configuration.
        /// </summary>
        private static List<Planes> listaPlanesId(int cdgimnasio, int id)
        {
            List<Planes> planes = new List<Planes>();
            var blOH = new PlanesBll(cdgimnasio);
            List<gim_planes> listaq = new List<gim_planes>();

            listaq = blOH.ListaDePlanesByGymId(cdgimnasio, id);
            var dia = new gim_dian();
            // As in listaPlanes, this call also replaces cdDian in session and is needed for the
            // tax-included flag and default rate.
            dia = dian(false);
            if (dia == null)
            {
                throw new Exception("No se encontró resolución de facturación configurada");
            }
            bool IVA_INCLUIDO = dia.dia_iva_incluido;

            var confbll = new ConfiguracionBll(cdgimnasio);
            var conf = new tblConfiguracion();
            bool changeplanequalvalue = false;
            bool confistickests = false;
            // Only the two plan-change flags are read here. Missing configuration leaves both
            // false.
            conf = confbll.GetConfiguration(cdgimnasio);
            if (conf != null)
            {
                changeplanequalvalue = Convert.ToBoolean(conf.ChangePlanEqualValue == null ? false : conf.ChangePlanEqualValue);
                confistickests = Convert.ToBoolean(conf.SaveTicketsPreviousPlan == null ? false : conf.SaveTicketsPreviousPlan);
            }

            foreach (var row in listaq)
            {
                Boolean compartido = false;
                int personas = 0;
                double prefijoInterno = 0;
                double valor = 0;
                double ivavalor = 0;

                var plan = new Planes();
                plan.id = Convert.ToInt32(row.pla_codigo.ToString());
                plan.nombre = row.pla_descripc.ToString();
                prefijoInterno = row.pla_por_iva == null ? 0 : Convert.ToInt32(row.pla_por_iva);
                plan.bitApportionmentRate = Convert.ToBoolean((row.bitApportionmentRate == null ? false : row.bitApportionmentRate));
                // Same split as listaPlanes. With no plan rate and a 19% resolution rate, tax
                // included, a price of 59500 gives ivavalor 9500 and valor 50000. A null price
                // gives 0 for both.
                if (prefijoInterno > 0)
                {
                    if (IVA_INCLUIDO)
                    {
                        plan.inclido = "SI";
                        ivavalor = Convert.ToDouble(row.pla_valor == null ? 0 : row.pla_valor) * prefijoInterno / (100d + prefijoInterno);
                        valor = Convert.ToDouble(row.pla_valor == null ? 0 : row.pla_valor) - ivavalor;
                    }
                    else
                    {
                        plan.inclido = "NO";
                        valor = Convert.ToDouble(row.pla_valor == null ? 0 : row.pla_valor);
                        ivavalor = valor * prefijoInterno / 100;

                    }
                }
                else
                {
                    prefijoInterno = dia.dia_iva_por;
                    if (IVA_INCLUIDO)
                    {
                        plan.inclido = "SI";
                        ivavalor = Convert.ToDouble(row.pla_valor == null ? 0 : row.pla_valor) * prefijoInterno / (100d + prefijoInterno);
                        valor = Convert.ToDouble(row.pla_valor == null ? 0 : row.pla_valor) - ivavalor;
                    }
                    else
                    {
                        plan.inclido = "NO";
                        valor = Convert.ToDouble(Convert.ToDouble(row.pla_valor == null ? 0 : row.pla_valor));
                        ivavalor = valor * prefijoInterno / 100;
                    }
                }
                plan.valor = Math.Round(valor, 2).ToString();
                plan.iva = (prefijoInterno).ToString();
                plan.ivatotal = ivavalor.ToString();
                if (row.pla_cantidad_personas != null)
                {
                    if (Convert.ToInt32(row.pla_cantidad_personas) > 1)
                    {
                        compartido = true;
                        personas = Convert.ToInt32(row.pla_cantidad_personas);
                    }
                }
                string tipo = "";
                if (row.pla_tipo != null && (row.pla_tipo).Trim() == "M")
                {
                    tipo = "MENSUALIDAD";
                    if (row.pla_tipoMensualidad != null && (row.pla_tipoMensualidad).Trim() == "D")
                    {
                        tipo = "DIAS";
                    }
                }
                else if (row.pla_tipo != null && (row.pla_tipo).Trim() == "T")
                {
                    tipo = "TIQUETERA";
                }
                plan.tipo = tipo;
                plan.dias = Convert.ToInt32(row.pla_cantidad);
                plan.vigenciatiquetes = tipo == "TIQUETERA" ? Convert.ToInt32(row.pla_vigencia) : Convert.ToInt32(row.pla_cantidad);
                plan.tiquetes = Convert.ToInt32(row.pla_can_tiq_spi == null ? 0 : row.pla_can_tiq_spi);
                plan.compartido = compartido;
                plan.personas = personas;
                plan.allowReactivation = row.bitReactivation;
                plan.bitPlanFechaVcto = row.pla_reconocer_fecha;
                if (plan.bitPlanFechaVcto)
                {
                    plan.planFechaVcto = row.pla_fecha_vcto == null ? DateTime.Now.ToString("yyyy/MM/dd") : row.pla_fecha_vcto.Value.ToString("yyyy/MM/dd");
                }

                // A package plan with no components found gets HavePackage false. A plan not
                // marked as a package keeps the default.
                if (row.bitPaquete == true)
                {
                    List<ePlanesPaquete> lstWithPaquetes = new List<ePlanesPaquete>();
                    lstWithPaquetes = blOH.GetPlanPaqueteByIdwithoutAbstract(row.pla_codigo, cdgimnasio);
                    if (lstWithPaquetes != null && lstWithPaquetes.Count > 0)
                    {
                        plan.HavePackage = true;
                        plan.lstPlanesPaquete = lstWithPaquetes;
                    }
                    else
                    {
                        plan.HavePackage = false;
                    }
                }
                plan.ChangePlanEqualValue = changeplanequalvalue;
                plan.SaveTicketsPreviousPlan = confistickests;

                //Se valida que el plan pueda verse para nuevas ventas.
                bool pla_reconocer_f_fin_venta = row.pla_reconocer_f_fin_venta == null ? false : Convert.ToBoolean(row.pla_reconocer_f_fin_venta);
                DateTime pla_fecha_fin_venta = row.pla_fecha_fin_venta == null ? DateTime.Now : Convert.ToDateTime(row.pla_fecha_fin_venta);

                // A plan whose flagged sales-end date has passed is left out, so the result can be
                // empty even when the id matched a plan.
                if (pla_reconocer_f_fin_venta == true)
                {
                    if (pla_fecha_fin_venta.Date >= DateTime.Now.Date)
                    {
                        planes.Add(plan);
                    }
                }
                else
                {
                    planes.Add(plan);
                }
            }

            return planes;
        }
    
    
    }
}
