using System;
using System.Collections.Generic;
using System.Web.UI;
using NorriVo.Core.Session;
using System.Web.Services;
using System.Data;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode;
using System.Data.SqlClient;
using System.Transactions;
using System.Data.Linq;
using System.Security.Cryptography.X509Certificates;
using Openpay;
using Openpay.Entities;
using MercadoPago;
using MercadoPago.DataStructures.Customer;
using Newtonsoft.Json;
using Document = Openpay.Entities.Request.Document;
using System.Linq.Expressions;
using System.Collections.Concurrent;
using System.Web;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using NorriVo.Core.Enumeradores;
using System.Net.Http.Headers;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Xml.Xsl;


namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Abonados : System.Web.UI.Page
    {
        //Columnas para generar el grid dinamico de planes de acuerdo a las sucursales que esten asociadas al gym

        private static string cdDian
        {
            // Backed by session state, so the value is per user even though the property is
            // static. It reads as an empty string when nothing is stored.
            get { return (System.Web.HttpContext.Current.Session["cdDian"] ?? "").ToString(); }
            set { System.Web.HttpContext.Current.Session["cdDian"] = value; }
        }

        /// <summary>
        /// Page_Load de la página
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Vrs is a random "digit.five-digits" value, for example "3.48217", made on every
            // request, including postbacks.
            Random rnd = new Random();
            int rndNumber = rnd.Next(1, 9);
            Vrs = rndNumber.ToString();
            // A second Random built right after the first can share its time-based seed. The two
            // parts are still each within their own range.
            rnd = new Random();
            rndNumber = rnd.Next(10000, 99999);
            Vrs = Vrs + "." + rndNumber.ToString();
            if (RegistrarSesion.ValidarSiHaySesion() == false)
            {
            }
            else
            {
                //Instancia el objeto de la sesion que contiene los datos de la asociacion
                ObjSession sesObj = new ObjSession();
                // When a session exists, this is assumed to hold an ObjSession. A different type
                // in this slot would throw on the cast.
                sesObj = (ObjSession)Session["Empleado"];


                if (!IsPostBack)
                {                    
                    simboloMoneda = sesObj.strSimboloMoneda;
                    // The header starts with seven fixed columns, then adds one column per branch
                    // in the order listSucursalesByGym returns them. The client grid has to build
                    // its rows in that same order so each cell lines up with its header.
                    columnasGrid = "<tr><th class='notranslate'></th><th class='notranslate'>VenderEn</th><th class='notranslate'>Sucursal</th><th>Valor</th><th class='notranslate'>VentaOnLine</th><th class='notranslate'>VentaANuevos</th><th class='notranslate'>VentaAAntiguos</th>";

                    var sucblls = new SucursalesBll(sesObj.cdgimnasio);

                    List<global::NorriVo.Core.DAL.gim_sucursales> lstsuc = sucblls.listaSucursalesByGym(sesObj.cdgimnasio);
                    foreach (global::NorriVo.Core.DAL.gim_sucursales lSuc in lstsuc)
                    {

                        // Branch names are HTML-encoded before they are concatenated into the header.
                        columnasGrid += "<th class='notranslate'>" + HttpUtility.HtmlEncode(lSuc.suc_strNombre) + "</th>";
                    }

                    columnasGrid += "</tr>";

                    //obtener la configuracion del empleado
                    var blls = new ConfiguracionBll(sesObj.cdgimnasio);
                    var config = new global::NorriVo.Core.DAL.tblConfiguracion();
                    config = blls.GetConfiguration(sesObj.cdgimnasio);
                    if (config != null)
                    {
                        // Holds the CSS class for the extra-charges section. "d-none" hides it
                        // unless the gym configuration turns extra charges on. A null config skips
                        // this assignment and leaves the field null.
                        ActivarCobrosAdicionales = (config != null) ? (config.bitAgregar_cobros_adicionales_a_los_abonados != true) ? "d-none" : "" : "d-none";
                    }
                }
            }
        }



        //metodo que me retornara si el cliente tiene o no los cobro recurrente por debito activos, para este caso
        //lo usaremos con de validador para bloqueador la bimprecion de factura y recibo
        [WebMethod]
        public static List<DatosCobroRecurrenteDebitoClliente> ConsultaClienteCobroRecurrenteDebitoActivo(string CC)
        {
            //Instancia el objeto de la sesion que contiene los datos del gimnasio
            ObjSession sesObj = new ObjSession();
            sesObj = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (sesObj == null) throw new Exception("DeadSession");
            var cobrosRecurrentesDeb = new List<DatosCobroRecurrenteDebitoClliente>();
            var dt = new DataTable();
            // Ejecutar el sp para obtener los datos de los cobros recurrentes
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(sesObj.cdgimnasio)) {
                // Only the connection string is taken from the data context, so the query runs on
                // a separate ADO.NET connection to the same database.
                string connection = db.Connection.ConnectionString;
                using (var conn = new SqlConnection(connection))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand("[spCobrosRecurrentesDebitosActivosxCliente]", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the stored procedure run with no time limit, so the
                        // request waits for as long as it takes.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", sesObj.cdgimnasio);
                        cmd.Parameters.AddWithValue("@CC", CC);

                        new SqlDataAdapter(cmd).Fill(dt);
                        // Fill has already read the rows, so the connection can close here, before
                        // the result table is read. The using blocks would also dispose it.
                        conn.Close();
                        conn.Dispose();

                        // Si el sp me devuelve algun dato que me valla guardando en la clase
                        if (dt.Rows.Count > 0)
                        {
                            var cobroRe = new DatosCobroRecurrenteDebitoClliente();
                            cobroRe.CC = dt.Rows[0]["CC"].ToString();
                            cobroRe.Cliente = dt.Rows[0]["Cliente"].ToString();
                            cobroRe.IDPLAN = dt.Rows[0]["IDPLAN"].ToString();
                            cobroRe.PLAN = dt.Rows[0]["PLAN"].ToString();
                            cobroRe.Tipo = dt.Rows[0]["Tipo"].ToString();
                            cobroRe.Resultado = dt.Rows[0]["Resultado"].ToString();
                            cobroRe.ProximoCobro = Convert.ToDateTime(dt.Rows[0]["ProximoCobro"].ToString());
                            cobrosRecurrentesDeb.Add(cobroRe);
                            return cobrosRecurrentesDeb;
                        }
                        else
                        {
                            return null;
                        }

                    }
                }
            }
        }

        //Metodo para cargar las dropdownlist correspondientes
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            //Instancia el objeto de la sesion que contiene los datos del gimnasio
            ObjSession sesObj = new ObjSession();
            sesObj = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (sesObj == null) throw new Exception("DeadSession");

            switch (ddlName)
            {

                case "Plan":
                    return GetlistPlan(sesObj.cdgimnasio);
                case "Seller":
                    return GetlistSeller(sesObj.cdgimnasio);
                // Any name other than "Plan" or "Seller" returns null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// WebMethdod para cargar el cliente a tabla html cuando se selecciona 
        /// </summary>
        /// <param name="cc">Doc del cliente seleccionado</param>
        /// <returns>Lista con los datos del cliente seleccionado</returns>
        [WebMethod]
        public static List<ClienteGen> cargarClientesGen(string cc)
        {
            //Instancia el objeto de la sesion que contiene los datos del gimnasio
            ObjSession sesObj = new ObjSession();
            sesObj = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (sesObj == null) throw new Exception("DeadSession");

            return listaClientesGen(sesObj.cdgimnasio, cc);
        }

        /// <summary>
        /// WebMethod para buscar un cliente dentro del sistema cuando se escribe su doc en el campo de texto
        /// </summary>
        /// <param name="cc">Doc del cliente que se escribio en el campo de texto</param>
        /// <returns>Lista con los datos del cliente</returns>
        [WebMethod]
        public static List<ClienteGen> BuscaridentificacionCliente(string cc)
        {
            //Instancia el objeto de la sesion que contiene los datos del gimnasio
            ObjSession sesObj = new ObjSession();
            sesObj = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (sesObj == null) throw new Exception("DeadSession");

            var cliente = new List<ClienteGen>();

            var blls = new ClientesBll();
            DataTable dt = new DataTable("XD");
            // The document is trimmed before searching, so a null cc throws here.
            dt = blls.ConsultarClienteGruposSp2(cc.Trim(), sesObj.cdgimnasio);

            // Si no se encuentran resultados que retorne null
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow lCliente in dt.Rows)
                {
                    var clientes = new ClienteGen();

                    clientes.identificacion = lCliente["identificacion"].ToString();
                    clientes.nombre = lCliente["nombre_cliente"].ToString();
                    string grupofamiliar = lCliente["grupof"].ToString();
                    clientes.grupo = lCliente["grupo"].ToString();
                    clientes.subgrupo = lCliente["subgrupo"].ToString();
                    // Commas in the discount become dots, so the browser can parse it as a number
                    // whatever decimal format the server culture uses.
                    clientes.descuento = lCliente["subgrupodescuento"].ToString().Replace(",", ".");
                    clientes.nitEmpresa = lCliente["nitEmpresa"].ToString();
                    clientes.nombreEmpresa = lCliente["empresa"].ToString();
                    // Matches the text that ToString gives for a bit column that is true. Any
                    // other value, including DBNull, is shown as "NO".
                    if (grupofamiliar == "True")
                    {
                        clientes.grupofamiliar = "SI";
                    }
                    else
                    {
                        clientes.grupofamiliar = "NO";
                    }

                    cliente.Add(clientes);
                }

                return cliente;
            }

        }

        /// <summary>
        /// WebMethod para obtener la identificacion del empleado que se encuentra en sesion
        /// </summary>
        /// <returns>Identificacion del empleado</returns>
        [WebMethod]
        public static string Comercialid()
        {
            //Instancia el objeto de la sesion que contiene los datos del gimnasio
            ObjSession sesObj = new ObjSession();
            sesObj = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (sesObj == null) throw new Exception("DeadSession");

            return sesObj.IdentificacionUsuario;
        }

        /// <summary>
        /// WebMethod para obtener la identificación y nombre del empleado que se encuentra en sesión y el nombre de la sucursal en donde se está vendiendo el plan
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public static datosUsuario consultarUsuario()
        {
            //Instancia el objeto de la sesion que contiene los datos del gimnasio
            ObjSession sesObj = new ObjSession();
            sesObj = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (sesObj == null) throw new Exception("DeadSession");

            var dts = new datosUsuario();
            dts.nombreUsuario = sesObj.NombreUsuario + " " + sesObj.ApellidoUsuario;
            dts.nombreSucursal = sesObj.NombreSucursal;

            return dts;
        }

        /// <summary>
        /// WebMethod para cargar los planes disponibles del gym
        /// </summary>
        /// <returns>Lista con los planes disponibles del gym y sus especificaciones</returns>
        [WebMethod]
        public static List<Planes> cargarPlanes(string nitEmpresa)
        {
            //Instancia el objeto de la sesion que contiene los datos del gimnasio
            ObjSession sesObj = new ObjSession();
            sesObj = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (sesObj == null) throw new Exception("DeadSession");

            return listaPlanes(sesObj.cdgimnasio, nitEmpresa);
        }

        /// <summary>
        /// WebMethod para cargar los planes disponibles del gym
        /// </summary>
        /// <returns>Lista con los planes disponibles del gym y sus especificaciones</returns>
        [WebMethod]
        public static List<Planes> cargarPlanesId(string nitEmpresa, int id)
        {
            //Instancia el objeto de la sesion que contiene los datos del gimnasio
            ObjSession sesObj = new ObjSession();
            sesObj = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (sesObj == null) throw new Exception("DeadSession");

            return listaPlanesId(sesObj.cdgimnasio, nitEmpresa, id);
        }

        /// <summary>
        /// WebMethod para consultar el campo de la edad del cliente, con el fin de validar si el plan
        /// esta configurado con una edad en particular, y poder dar el aviso de que no cumple con la
        /// con el rango necesario
        /// </summary>
        /// <param name="identificacion">Identificación del cliente</param>
        /// <param name="cdplan">Id del plan que se desea validar</param>
        /// <returns>True or False</returns>
        [WebMethod]
        public static bool ConsultarEdadClientePlan(string identificacion, int cdplan)
        {
            //Instancia el objeto de la sesion que contiene los datos del gimnasio
            ObjSession sesObj = new ObjSession();
            sesObj = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (sesObj == null) throw new Exception("DeadSession");

            var consultPlan = new global::NorriVo.Core.DAL.gim_planes();

            var bllPlanes = new PlanesBll(sesObj.cdgimnasio);
            consultPlan = bllPlanes.GetPlanByIdPlan(cdplan, sesObj.cdgimnasio);

            // An unknown plan, or one with age validation off, passes the check without loading
            // the client at all.
            if (consultPlan == null)
                return true;

            bool activaCartaEM = (consultPlan.pla_bitActivaValidarEdad != null) && Convert.ToBoolean(consultPlan.pla_bitActivaValidarEdad);

            if (!activaCartaEM)
                return true;

            var consltClient = new gim_clientes();
            var blsClient = new ClientesBll(sesObj.cdgimnasio);
            consltClient = blsClient.GetClienteByIdentificacion(identificacion, sesObj.cdgimnasio);

            // Client lookup and birth date are needed only once validation is on, and their
            // absence is reported as an exception, not as false.
            if (consltClient == null)
                throw new Exception("No se encontraron datos del cliente con identificación: " + identificacion);

            if (consltClient.cli_fecha_nacimien == null)
                throw new Exception("Se debe configurar la fecha de nacimiento del cliente para poder continuar.");

            DateTime _fechaNacimiento = Convert.ToDateTime(consltClient.cli_fecha_nacimien);

            int yearViejo, yearMin, yearMax;
            // Age in whole years: today minus birth date as ticks, turned into a DateTime counted
            // from year 1, so subtract 1. Example: born 2000-06-15, today 2024-06-14 gives a span
            // of 8,765 days, which lands in year 24, so age 23; on 2024-06-15 it reaches year 25,
            // so age 24. Leap days can shift the birthday boundary by a day.
            yearViejo = (new DateTime(DateTime.Today.Ticks - _fechaNacimiento.Ticks)).Year - 1;

            // A missing lower age bound becomes 0, and a missing upper age bound leaves the range
            // open above, so any client at or over the lower bound passes.
            yearMin = (consultPlan.pla_intEdadInicial == null) ? 0 : Convert.ToInt32(consultPlan.pla_intEdadInicial);
            yearMax = (consultPlan.pla_intEdadFinal == null) ? int.MaxValue : Convert.ToInt32(consultPlan.pla_intEdadFinal);

            // Both bounds are inclusive. A failed check throws instead of returning false, so the
            // client script receives the HTML message, with its <br> breaks, as the error text.
            if (yearViejo >= yearMin && yearViejo <= yearMax) return true;
            else
                throw new Exception("El cliente no cumple con la edad establecida para ingresar al plan. <br> Edad del cliente: "
                                    + yearViejo + " años <br> Edad del plan: entre los "
                                    + yearMin.ToString() + " a " + yearMax.ToString() + " años");
        }


        /// <summary>
        /// WebMethod para obtener la configuración de cada plan por sucursal
        /// </summary>
        /// <param name="id">Id del plan que se desea obtener su configuración</param>
        /// <returns>Lista con la configuración del plan</returns>
        [WebMethod]
        public static List<SucursalesBll.listValoresPlan> cargarEditarValoresPlanes(int id)
        {


            try
            {
                //Instancia el objeto de la sesion que contiene los datos del gimnasio
                ObjSession sesObj = new ObjSession();
                sesObj = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];


                // Unlike the other web methods, a dead session or any error here returns null
                // instead of throwing "DeadSession", so the client cannot tell these cases from an
                // empty result.
                if (sesObj == null) return null;

                var sucblls = new SucursalesBll(sesObj.cdgimnasio);


                var lstplanes = sucblls.ListaValorSucursalPlanes(sesObj.cdgimnasio);
                var lstSucsIng = sucblls.ListaPlanesIngresoPorPlan(sesObj.cdgimnasio, id);
                var lsSuc = sucblls.listaPlanesSucursal(sesObj.cdgimnasio, id);

                var lstsuc = sucblls.listaSucursalesByGym(sesObj.cdgimnasio);
                foreach (SucursalesBll.listValoresPlan lSucurValor in lstplanes)
                {
                    // Rows start with the values ListaValorSucursalPlanes gives. Only branches
                    // that have a record for this plan are marked selected and take the stored
                    // price and sale flags. A null price becomes 0, and null flags become false.
                    var infoPlan = lsSuc.Find(x => x.plansuc_intpkSucursal == lSucurValor.idSucursal);

                    if (infoPlan != null)
                    {
                        lSucurValor.seleccion = true;
                        lSucurValor.valor = (double)(infoPlan.plansuc_floValor ?? 00);
                        lSucurValor.ventaOnLine = infoPlan.plansuc_ventaonline ?? false;
                        lSucurValor.ventaNuevos = infoPlan.plansuc_ventanuevosclientes ?? false;
                        lSucurValor.ventaAntiguos = infoPlan.plansuc_ventaantiguos ?? false;

                    }

                    foreach (global::NorriVo.Core.DAL.gim_sucursales lSuc in lstsuc)
                    {

                        // The comma goes in before each entry after the first. This relies on
                        // datosSucursales starting empty and not null, which would throw on
                        // Length.
                        if (lSucurValor.datosSucursales.Length > 0)
                            lSucurValor.datosSucursales = lSucurValor.datosSucursales + ",";

                        // Builds a comma-separated list with one entry per branch of the gym, such
                        // as "True1,False2", marking whether a sale made at this row's branch
                        // allows entry at that branch. The comparison parses suc_strCodigo as an
                        // int, so a non-numeric code throws and the catch below turns the whole
                        // result into null.
                        if (lstSucsIng.Exists(x => x.sucing_intfkSucursalVender == lSucurValor.idSucursal && x.sucing_intfkSucursalEntrar == int.Parse(lSuc.suc_strCodigo)))
                            lSucurValor.datosSucursales = lSucurValor.datosSucursales + "True" + lSuc.suc_strCodigo;
                        else
                            lSucurValor.datosSucursales = lSucurValor.datosSucursales + "False" + lSuc.suc_strCodigo;


                    }

                }
                return lstplanes;
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// WebMethod para cargar los datos generados dentro de la tabla html
        /// </summary>
        /// <param name="getidentificacion">Número de identificación</param>
        /// <param name="getidplan">Id del plan</param>
        /// <param name="getCantidadVent">Cantidad de la venta</param>
        /// <returns>Lista con los datos que están en la tabla html</returns>
        [WebMethod]
        public static List<DatosGenCliente> CargarDatosGenerados(string getidentificacion, string getidplan, string getCantidadVent)
        {
            //Instancia el objeto de la sesion que contiene los datos del gimnasio
            ObjSession sesObj = new ObjSession();
            sesObj = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (sesObj == null) throw new Exception("DeadSession");

            return listaDatosGen2(sesObj.cdgimnasio, getidentificacion, getidplan, getCantidadVent);
        }



    }
}
