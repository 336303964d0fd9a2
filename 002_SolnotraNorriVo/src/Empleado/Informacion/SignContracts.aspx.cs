/*
 * Runs the employee page where gym clients sign contracts. The page load builds an employee
 * dropdown, and static page methods called over AJAX supply contract types, invoices, filled
 * contract texts, questions and each client's list of contracts to sign. Every page method first
 * reads the employee object from Session["Empleado"], throws when it is missing, and scopes every
 * query to that session's gym id. A typical path starts at ConsultaClienteV, which decides which
 * contract types apply and whether a guardian is needed. The DetalleContrato methods then fill
 * template placeholders. Last, GuardarActualizar stores one signed detail per contract type and
 * plan row, saves questionnaire answers through DetallePreguntas and rebuilds report data from the
 * stored record.
 */
using CKEditor.NET;
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    /// <summary>
    /// Only Page_Load and the two public fields use instance state; everything else is static, so
    /// page method calls share nothing except the ASP.NET session.
    /// </summary>
    public class SignContracts : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the option markup for an employee select. It is filled only on the first GET, and
        /// on postbacks it keeps its empty initial value because each request gets a new page
        /// instance.
        /// </summary>
        public string ListEmpleado = "";
        /// <summary>
        /// The session gym id as text, set on every request including postbacks.
        /// </summary>
        public string cdGym = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // When the session check fails the method returns at once, leaving both public fields
            // empty; the session read below runs only after a successful check.
            if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
            {
                return;
            }

            global::NorriVo.Core.Session.ObjSession Sesion = new global::NorriVo.Core.Session.ObjSession();
            Sesion = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

            if (!IsPostBack)
            {
                // Employees are fetched only on first load, so a postback costs no employee query.
                EmpleadosBll GymAttendanceModuleBll = new EmpleadosBll(Sesion.cdgimnasio);

                List<gim_empleados> l_Lista = new List<gim_empleados>();

                l_Lista = GymAttendanceModuleBll.GetEmployeesList(Sesion.cdgimnasio);
                // A preselected placeholder option with value 0 comes first, ahead of any employee
                // options.
                ListEmpleado = "<option value='0' selected='selected'>Seleccione</option>";

                foreach (gim_empleados item in l_Lista)
                {
                    string nombre = item.emp_nombre + " " + item.emp_primer_apellido + " " + item.emp_segundo_apellido;
                    // Value and text are both HTML-encoded because the markup is built by string
                    // concatenation. A null name part concatenates as empty text and leaves extra
                    // spaces in the label.
                    ListEmpleado += "<option value='" + HttpUtility.HtmlEncode(item.emp_identifi) + "'>" + HttpUtility.HtmlEncode(nombre) + "</option>";
                }
            }

            // Runs outside the IsPostBack check, so cdGym is available on every request.
            cdGym = Sesion.cdgimnasio.ToString();

        }

        /// <summary>
        /// Page method returning the gym's contract types from getTipoContratos2. A missing session
        /// reaches the caller as an exception whose message is SesionMuerta.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eContratos> GetContractTypes()
        {
            global::NorriVo.Core.Session.ObjSession Sesion = new global::NorriVo.Core.Session.ObjSession();
            Sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Sesion == null)
            {
                throw new Exception("SesionMuerta");
            }

            ContratoBll GymContratoBL = new ContratoBll(Sesion.cdgimnasio);
            List<eContratos> l_Lista = new List<eContratos>();
            l_Lista = GymContratoBL.getTipoContratos2(Sesion.cdgimnasio);
            return l_Lista;
        }

        /// <summary>
        /// Links a guardian to a client and returns the guardian's full name for display. Both
        /// identifications must belong to clients of the session gym. The guardian is checked
        /// first, and the exception message says which of the two is missing.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string actualizarAcudiente(string identificacion, string IdAcudiente)
        {
            global::NorriVo.Core.Session.ObjSession Sesion = new global::NorriVo.Core.Session.ObjSession();
            Sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Sesion == null)
            {
                throw new Exception("SesionMuerta");
            }
            ClientesBll GymClientBLL = new ClientesBll(Sesion.cdgimnasio);
            gim_clientes id_acudiente = new gim_clientes();
            id_acudiente = GymClientBLL.GetClienteByIdentificacion(IdAcudiente, Sesion.cdgimnasio);
            if (id_acudiente == null)
            {
                throw new Exception("El acudiente no existe");
            }

            gim_clientes gClient = new gim_clientes();
            gClient = GymClientBLL.GetClienteByIdentificacion(identificacion, Sesion.cdgimnasio);

            if (gClient == null)
            {
                throw new Exception("El cliente no existe");
            }
            // This changes only the fetched object; the stored row is updated through the separate
            // data context below.
            gClient.cli_acudiente = IdAcudiente;
            string nombre;
            gim_clientes updateClients;
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(Sesion.cdgimnasio))
            {
                // A CommandTimeout of 0 removes the command time limit for this LINQ to SQL
                // context.
                db.CommandTimeout = 0;
                updateClients = new gim_clientes();
                // The row is matched on trimmed identification and on the client's own gym, so
                // stored values padded with spaces still match.
                updateClients = db.gim_clientes.FirstOrDefault(s => s.cli_identifi.Trim() == gClient.cli_identifi.Trim() && s.cdgimnasio == gClient.cdgimnasio);
                if (updateClients != null)
                {
                    // Any exception from SubmitChanges is caught with no further handling, so the
                    // guardian name is returned whether or not the link was saved.
                    try
                    {
                        updateClients.cli_acudiente = IdAcudiente;
                        db.SubmitChanges();
                    }
                    catch (Exception)
                    {
                    }
                }

            }

            // ToString is called on each name part, so a guardian with a null name part raises
            // NullReferenceException here.
            nombre = id_acudiente.cli_nombres.ToString() + ' ' + id_acudiente.cli_primer_apellido.ToString() + ' ' + id_acudiente.cli_segundo_apellido.ToString();

            return nombre;
        }

        /// <summary>
        /// Lists a client's invoices for the signing screen and chooses the stored procedure by
        /// tipo: 0 for contract invoices, 4 for plan invoices. Any other tipo leaves the empty
        /// table created above, so the result is an empty list.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<FacturaList> FacturaListCliente(string identificacion, int tipo)
        {
            global::NorriVo.Core.Session.ObjSession Sesion = new global::NorriVo.Core.Session.ObjSession();
            Sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Sesion == null)
            {
                throw new Exception("SesionMuerta");
            }

            ContratoFirmaBll GymContratoBLL = new ContratoFirmaBll();

            List<FacturaList> l_Lista = new List<FacturaList>();
            DataTable dtResultado = new DataTable("tblResultado");
            if (tipo == 0)
            {
                //SEARCH INVOICE FOR CONTRACT
                dtResultado = GymContratoBLL.ConsultaSp("SELECCIONACLIENTEFACT", identificacion, 0, Sesion.cdgimnasio);
            }
            else if (tipo == 4)
            {
                //SEARCH INVOICE PLANS TABLET
                dtResultado = GymContratoBLL.ConsultaSp("SELECCIONARFACPLAN", identificacion, 0, Sesion.cdgimnasio);
            }

            if (dtResultado.Rows.Count > 0)
            {
                // Each row becomes one FacturaList, with every column kept as text.
                for (int i = 0; i < dtResultado.Rows.Count; i++)
                {
                    FacturaList _list = new FacturaList();
                    _list.Dian = dtResultado.Rows[i]["Dian"].ToString();
                    _list.Factura = dtResultado.Rows[i]["Factura"].ToString();
                    // The date goes out to text and is parsed back with the current culture, then
                    // shortened with ToShortDateString. A database null becomes empty text and
                    // throws FormatException here.
                    _list.Fecha_Compra = Convert.ToDateTime(dtResultado.Rows[i]["Fecha_Compra"].ToString()).ToShortDateString();
                    _list.Producto = dtResultado.Rows[i]["Producto"].ToString();
                    _list.Cobro = dtResultado.Rows[i]["Cobro"].ToString();
                    _list.codcobro = dtResultado.Rows[i]["codcobro"].ToString();
                    l_Lista.Add(_list);
                }

            }
            return l_Lista;
        }

        /// <summary>
        /// Returns the contract template of type tipo filled in for one client, in a list of at
        /// most one item. The list is empty when the gym has no template of that type or when the
        /// identification matches no client.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatoContrato> DetalleContrato(int tipo, string identificacion)
        {
            global::NorriVo.Core.Session.ObjSession Sesion = new global::NorriVo.Core.Session.ObjSession();
            Sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Sesion == null)
            {
                throw new Exception("SesionMuerta");
            }

            List<DatoContrato> l_Lista = new List<DatoContrato>();

            //LLAMO LA INFORMACION DEL CONTRATO
            ContratoBll GymContratoBL = new ContratoBll(Sesion.cdgimnasio);
            gim_contrato l_DatosContratoTipos = new gim_contrato();
            l_DatosContratoTipos = GymContratoBL.ContratoTipo(Sesion.cdgimnasio, tipo);

            if (l_DatosContratoTipos != null)
            {
                ClientesBll GymClientBLL = new ClientesBll(Sesion.cdgimnasio);
                gim_clientes gClient = new gim_clientes();
                gClient = GymClientBLL.GetClienteByIdentificacion(identificacion, Sesion.cdgimnasio);
                if (gClient != null)
                {
                    DatoContrato l_DatoDetalle = new DatoContrato();
                    l_DatoDetalle.cont_codigo = l_DatosContratoTipos.cont_codigo;

                    string firma_de_responsable = "";

                    // The responsible party's stored signature image is sent as Base64 text, or as
                    // an empty string when none is stored.
                    if (l_DatosContratoTipos.cont_firma_responsable != null)
                    {
                        var bytes = l_DatosContratoTipos.cont_firma_responsable.ToArray();
                        firma_de_responsable = System.Convert.ToBase64String(bytes);
                    }
                    CiudadesBll gCiudadbll = new CiudadesBll();
                    SucursalesBll gSucursalBLL = new SucursalesBll();
                    PlanesUsuarioBll gPlanBLL = new PlanesUsuarioBll();

                    string nombreCiudadCliente = "";
                    string nombreSucursal = "";

                    // A null or zero city id skips the lookup and leaves the city placeholder
                    // blank. The branch lookup below follows the same rule.
                    if (gClient.cli_intCiudad != null && gClient.cli_intCiudad != 0)
                    {
                        gim_ciudades gCiudad = new gim_ciudades();
                        gCiudad = gCiudadbll.GetCiudad((int)gClient.cli_intCiudad, Sesion.cdgimnasio);
                        if (gCiudad != null)
                        {
                            nombreCiudadCliente = gCiudad.ciu_nombre;
                        }
                    }

                    if (gClient.cli_sucursal != null && gClient.cli_sucursal != 0)
                    {
                        gim_sucursales gSucursal = new gim_sucursales();
                        gSucursal = gSucursalBLL.GetSucursalById((int)gClient.cli_sucursal, Sesion.cdgimnasio);

                        if (gSucursal != null)
                        {
                            nombreSucursal = gSucursal.suc_strNombre;
                        }
                    }

                    // Summary of the client's current plan. It can be null, and then every plan
                    // placeholder below receives null.
                    ePlanVigenteClienteParaContrato gvPlanVigente = gPlanBLL.GetPlanActualDelClienteParaContrato(gClient.cli_identifi, Sesion.cdgimnasio);

                    l_DatoDetalle.cont_firma_responsable = firma_de_responsable;
                    // Each placeholder is replaced on its own. When the replacement is null, as it
                    // is for the plan fields without a current plan or for empty client fields,
                    // String.Replace removes the placeholder from the text. The signing date uses
                    // the server's short date format, while plan dates use day/month/year. A null
                    // cont_texto makes the chain throw.
                    l_DatoDetalle.cont_texto = l_DatosContratoTipos.cont_texto.
                        Replace("<<NombreCliente>>", gClient.cli_nombres + ' ' + gClient.cli_primer_apellido + ' ' + gClient.cli_segundo_apellido).
                        Replace("<<IdentificacionCliente>>", identificacion).
                        Replace("<<NombreEmpleado>>", Sesion.NombreUsuario + ' ' + Sesion.ApellidoUsuario).
                        Replace("<<IdentificacionEmpleado>>", Sesion.IdentificacionUsuario).
                        Replace("<<FechaFirma>>", System.DateTime.Now.ToShortDateString()).
                        Replace("<<DireccionCliente>>", gClient.cli_direccio).
                        Replace("<<CelularCliente>>", gClient.cli_celular).
                        Replace("<<CiudadCliente>>", nombreCiudadCliente).
                        Replace("<<EmailCliente>>", gClient.cli_mail).
                        Replace("<<TipoPlan>>", gvPlanVigente?.strTipoPlan).
                        Replace("<<NombrePlan>>", gvPlanVigente?.strNombrePlan).
                        Replace("<<FechaCompraPlan>>", gvPlanVigente?.dtmFechaCompraPlan.ToString("dd/MM/yyyy")).
                        Replace("<<FechaInicioPlan>>", gvPlanVigente?.dtmFechaInicioPlan.ToString("dd/MM/yyyy")).
                        Replace("<<FechaVencimientoPlan>>", gvPlanVigente?.dtmFechaVencimientoPlan.ToString("dd/MM/yyyy"))
                        .Replace("<<CostoPlan>>", gvPlanVigente?.dblCostoPlan.ToString())
                        .Replace("<<NombreSucursal>>", nombreSucursal);


                    // Convert.ToInt32 turns a null type code into 0.
                    l_DatoDetalle.int_fkTipoContrato = Convert.ToInt32(l_DatosContratoTipos.int_fkTipoContrato);

                    l_Lista.Add(l_DatoDetalle);
                }
            }
            return l_Lista;
        }

        /// <summary>
        /// Builds the plan contract (type 4) text for one client and plan code codplan. Contract
        /// data comes from GetDataContract, or from GetDataContractSoloPlan when that returns null.
        /// The list is empty only when both return null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatoContrato> DetalleContratoPlan(int tipo, string identificacion, int codplan)
        {
            global::NorriVo.Core.Session.ObjSession Sesion = new global::NorriVo.Core.Session.ObjSession();
            Sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Sesion == null)
            {
                throw new Exception("SesionMuerta");
            }

            PlanesUsuarioBll GymPlanesUsuarioBll = new PlanesUsuarioBll(Sesion.cdgimnasio);

            List<DatoContrato> contractList = new List<DatoContrato>();

            eDataToDownloadContract dataToDownloadContract = new eDataToDownloadContract();

            dataToDownloadContract = GymPlanesUsuarioBll.GetDataContract(Sesion.cdgimnasio, Sesion.IdSucursal, codplan, identificacion);

            // A null from the full-data query triggers the plan-only query with the same gym,
            // branch, plan and client arguments.
            if (dataToDownloadContract == null)
            {
                dataToDownloadContract = new eDataToDownloadContract();
                dataToDownloadContract = GymPlanesUsuarioBll.GetDataContractSoloPlan(Sesion.cdgimnasio, Sesion.IdSucursal, codplan, identificacion);
            }

            if (dataToDownloadContract != null)
            {
                ClientesBll GymClientBLL = new ClientesBll(Sesion.cdgimnasio);
                gim_clientes client = new gim_clientes();
                client = GymClientBLL.GetClienteByIdentificacion(identificacion, Sesion.cdgimnasio);

                CiudadesBll cityBLL = new CiudadesBll();
                SucursalesBll branchBLL = new SucursalesBll();
                PlanesUsuarioBll planesBLL = new PlanesUsuarioBll();

                string clientCityName = "";
                string branchName = "";

                if (client.cli_intCiudad != null && client.cli_intCiudad != 0)
                {
                    gim_ciudades city = new gim_ciudades();
                    city = cityBLL.GetCiudad((int)client.cli_intCiudad, Sesion.cdgimnasio);
                    if (city != null)
                    {
                        clientCityName = city.ciu_nombre;
                    }
                }

                if (client.cli_sucursal != null && client.cli_sucursal != 0)
                {
                    gim_sucursales branch = new gim_sucursales();
                    branch = branchBLL.GetSucursalById((int)client.cli_sucursal, Sesion.cdgimnasio);
                    if (branch != null)
                    {
                        branchName = branch.suc_strNombre;
                    }
                }

                // The plan summary is looked up by codplan and the session branch, so the
                // placeholders describe that purchase rather than the client's current plan.
                ePlanVigenteClienteParaContrato plan = planesBLL.GetPlanClienteParaContratoPorCodPlan(client.cli_identifi, Sesion.cdgimnasio, Sesion.IdSucursal, codplan);

                LogEmailSendingHelper ObjEmail = new LogEmailSendingHelper();

                DatoContrato datosDetalle = new DatoContrato();
                // Plan contracts always report code 4 and type 4 and carry no responsible
                // signature, whatever tipo was passed.
                datosDetalle.cont_codigo = 4;

                string firma_de_responsable = "";
                datosDetalle.cont_firma_responsable = firma_de_responsable;
                // GetCompleteContractin returns the header plus the template with its encoded
                // angle brackets restored, so the placeholder replacements that follow can match.
                // Br tags become newlines before those replacements run.
                datosDetalle.cont_texto = GetCompleteContractin(dataToDownloadContract).Replace("<br>", "\n").Replace("</br>", "\n");
                // Uses the same placeholder set and null rule as DetalleContrato, filled from the
                // plan-specific lookups above.
                datosDetalle.cont_texto = datosDetalle.cont_texto.
                    Replace("<<NombreCliente>>", client.cli_nombres + ' ' + client.cli_primer_apellido + ' ' + client.cli_segundo_apellido).
                    Replace("<<IdentificacionCliente>>", identificacion).
                    Replace("<<NombreEmpleado>>", Sesion.NombreUsuario + ' ' + Sesion.ApellidoUsuario).
                    Replace("<<IdentificacionEmpleado>>", Sesion.IdentificacionUsuario).
                    Replace("<<FechaFirma>>", System.DateTime.Now.ToShortDateString()).
                    Replace("<<DireccionCliente>>", client.cli_direccio).
                    Replace("<<CelularCliente>>", client.cli_celular).
                    Replace("<<CiudadCliente>>", clientCityName).
                    Replace("<<EmailCliente>>", client.cli_mail).
                    Replace("<<TipoPlan>>", plan?.strTipoPlan).
                    Replace("<<NombrePlan>>", plan?.strNombrePlan).
                    Replace("<<FechaCompraPlan>>", plan?.dtmFechaCompraPlan.ToString("dd/MM/yyyy")).
                    Replace("<<FechaInicioPlan>>", plan?.dtmFechaInicioPlan.ToString("dd/MM/yyyy")).
                    Replace("<<FechaVencimientoPlan>>", plan?.dtmFechaVencimientoPlan.ToString("dd/MM/yyyy"))
                    .Replace("<<CostoPlan>>", plan?.dblCostoPlan.ToString())
                    .Replace("<<NombreSucursal>>", branchName);
                datosDetalle.int_fkTipoContrato = 4;
                contractList.Add(datosDetalle);
            }

            return contractList;
        }



        /// <summary>
        /// Builds the plain text of a plan contract: a labeled header of client and purchase data,
        /// then the stored contract template. Returns an empty string when dataEntity is null or
        /// has an empty clientId.
        /// </summary>
        public static string GetCompleteContractin(eDataToDownloadContract dataEntity)
        {
            string contract = string.Empty;
            string typeOfPayment = string.Empty;
            bool isCreditCard = false;

            if (dataEntity != null && !string.IsNullOrEmpty(dataEntity.clientId))
            {
                // Card payments label the payment line as a card type, and others as payment
                // forms; in both cases the value printed is cardType.
                isCreditCard = dataEntity.isCardType;
                if (isCreditCard)
                {
                    typeOfPayment = "Tipo de Tarjeta:";
                }
                else
                {
                    typeOfPayment = "Forma(s) de Pago:";
                }

                // Money values use the "C" format of the server's current culture. In the
                // template, "&lt;&lt;" becomes "<<" and "&gt;&gt;" becomes ">>", so placeholders
                // saved in HTML-encoded form can be replaced afterwards. A null contract field
                // throws at this point.
                contract += "CONTRATO " + "\n Cliente: " + dataEntity.clientName
                    + "\n Cedula: " + dataEntity.clientId
                    + "\n Dirección: " + dataEntity.clientAddress
                    + "\n Teléfono: " + dataEntity.clientTelephone
                    + "\n Celular: " + dataEntity.clientCelular
                    + "\n Email: " + dataEntity.clientMail
                    + "\n Tipo de Plan: " + dataEntity.planType
                    + "\n Fecha de Compra: " + dataEntity.buyDate
                    + "\n Fecha de Inicio: " + dataEntity.startDate
                    + "\n Valor de Inscripción: " + dataEntity.inscriptionValue.ToString("C")
                    + "\n Valor del Plan: " + dataEntity.planValue.ToString("C")
                    + "\n Sucursal: " + dataEntity.branchName
                    + "\n" + typeOfPayment + "  " + dataEntity.cardType
                    + "\n \n" + dataEntity.contract.Replace("&lt;&lt;", "<<").Replace("&gt;&gt;", ">>");
            }

            return contract;
        }

        /// <summary>
        /// Fills the contract template of type tipo from the client's latest current plan, using
        /// GetContractText's placeholder set rather than the one in DetalleContrato. The client
        /// comes from the active-client lookup. The list is empty when either the template or a
        /// current plan is missing.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatoContrato> DetalleContratoDatosBiometricos(int tipo, string identificacion)
        {
            global::NorriVo.Core.Session.ObjSession Sesion = new global::NorriVo.Core.Session.ObjSession();
            Sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Sesion == null)
            {
                throw new Exception("SesionMuerta");
            }


            //ARMO LA LISTA QUE VAMOS A DEVOLVER
            List<DatoContrato> l_Lista = new List<DatoContrato>();

            //LLAMO LA INFORMACION DEL CONTRATO
            ContratoBll GymContratoBL = new ContratoBll(Sesion.cdgimnasio);
            gim_contrato l_DatosContratoTipos = new gim_contrato();
            gim_planes_usuario l_Plan = new gim_planes_usuario();
            PlanesUsuarioBll GymPlanesUsuarioBll = new PlanesUsuarioBll(Sesion.cdgimnasio);

            EmpleadosBll GymEmpleadoBll = new EmpleadosBll(Sesion.cdgimnasio);
            gim_empleados l_Empleados = new gim_empleados();

            ClientesBll GymClientBLL = new ClientesBll(Sesion.cdgimnasio);
            gim_clientes l_Clientes = new gim_clientes();

            PlanesBll l_PlanBoll = new PlanesBll(Sesion.cdgimnasio);
            gim_planes l_Plan_m = new gim_planes();

            //NAME OR IDENTIFICATIO CLIENT IS CHANGED = JUST CLIENT ACTIVE AND NOT REPLICATE
            l_Clientes = GymClientBLL.GetClienteByIdentificacionActivo(identificacion, Sesion.cdgimnasio);

            l_DatosContratoTipos = GymContratoBL.ContratoTipo(Sesion.cdgimnasio, tipo);
            l_Plan = GymPlanesUsuarioBll.GetUltimoPlanDelClienteVigente(identificacion, Sesion.cdgimnasio);

            // Both the template and a current plan are required; the client record may still be
            // null here, and GetContractText accepts that.
            if (l_DatosContratoTipos != null && l_Plan != null)
            {
                DatoContrato l_DatoDetalle = new DatoContrato();

                l_DatoDetalle.cont_codigo = l_DatosContratoTipos.cont_codigo;
                string firma_de_responsable = "";
                if (l_DatosContratoTipos.cont_firma_responsable != null)
                {
                    var bytes = l_DatosContratoTipos.cont_firma_responsable.ToArray();
                    firma_de_responsable = System.Convert.ToBase64String(bytes);
                }
                l_DatoDetalle.cont_firma_responsable = firma_de_responsable;
                // The employee is looked up from the plan's plusu_usuario field and the plan
                // definition from its plan code. Either may come back null, and GetContractText
                // accepts that.
                l_Empleados = GymEmpleadoBll.GetEmpleadoByIdentificacion(l_Plan.plusu_usuario, Sesion.cdgimnasio);
                l_Plan_m = l_PlanBoll.GetPlanByIdPlan(System.Convert.ToInt32(l_Plan.plusu_codigo_plan), Sesion.cdgimnasio);

                l_DatoDetalle.cont_texto = GetContractText(l_DatosContratoTipos.cont_texto, l_Plan, l_Clientes, l_Empleados, l_Plan_m);
                l_DatoDetalle.int_fkTipoContrato = Convert.ToInt32(l_DatosContratoTipos.int_fkTipoContrato);
                l_Lista.Add(l_DatoDetalle);
            }

            return l_Lista;
        }

        /// <param name="cont_texto">Texto del Contrato</param>
        /// <param name="pu">Datos del plan Usuario</param>
        /// <param name="client">Datos del Cliente</param>
        /// <param name="employee">Datos del Empleado</param>
        /// <param name="plan">Datos del Plan</param>
        static string GetContractText(string cont_texto, gim_planes_usuario pu, gim_clientes client, gim_empleados employee, gim_planes plan)
        {
            // Returns an empty string when the template is null or empty. Otherwise each missing
            // entity leaves its placeholders replaced with empty text. Unlike the other fill paths
            // it supports <<CodigoPlan>> and <<CodigoFactura>>, and it writes the signing date as
            // year-month-day.
            string Result = string.Empty;
            string clientName = string.Empty;
            string clientId = string.Empty;
            string employeeName = string.Empty;
            string employeeId = string.Empty;
            string planName = string.Empty;
            string planId = string.Empty;
            string numberPlan = string.Empty;
            string todayDate = string.Empty;

            if (!string.IsNullOrEmpty(cont_texto))
            {
                if (client != null)
                {
                    // Null name parts become empty strings, so a client with only a first name
                    // yields that name followed by two spaces.
                    clientName = (client.cli_nombres == null ? "" : client.cli_nombres) + " " + (client.cli_primer_apellido == null ? "" : client.cli_primer_apellido) + " " + (client.cli_segundo_apellido == null ? "" : client.cli_segundo_apellido);
                    clientId = client.cli_identifi;
                }
                if (employee != null)
                {
                    employeeId = employee.emp_identifi;
                    employeeName = (employee.emp_nombre == null ? "" : employee.emp_nombre) + " " + (employee.emp_segundo_apellido == null ? "" : employee.emp_segundo_apellido);
                }
                if (plan != null)
                {
                    planId = plan.pla_codigo.ToString();
                    planName = plan.pla_descripc;
                }
                if (pu != null)
                {
                    // The invoice number of the user plan fills <<CodigoFactura>>.
                    numberPlan = pu.plusu_numero_fact.ToString();
                }

                todayDate = DateTime.Now.ToString("yyyy-MM-dd");

                Result = cont_texto.Replace("<<NombreCliente>>", clientName)
                                   .Replace("<<IdentificacionCliente>>", clientId)
                                   .Replace("<<NombreEmpleado>>", employeeName)
                                   .Replace("<<IdentificacionEmpleado>>", employeeId)
                                   .Replace("<<NombrePlan>>", planName)
                                   .Replace("<<CodigoPlan>>", planId)
                                   .Replace("<<CodigoFactura>>", numberPlan)
                                   .Replace("<<FechaFirma>>", todayDate);
            }

            return Result;
        }

        /// <summary>
        /// Returns the questions that getPreguntas gives for contract cdcontrato in the session
        /// gym.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<gim_preguntas> Preguntas(int cdcontrato)
        {
            global::NorriVo.Core.Session.ObjSession Sesion = new global::NorriVo.Core.Session.ObjSession();
            Sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Sesion == null)
            {
                throw new Exception("SesionMuerta");
            }

            ContratoBll GymContratoBL = new ContratoBll(Sesion.cdgimnasio);

            List<gim_preguntas> l_Lista = new List<gim_preguntas>();
            l_Lista = GymContratoBL.getPreguntas(Sesion.cdgimnasio, cdcontrato);
            return l_Lista;
        }

        /// <summary>
        /// Starting point for listing a client's contracts to sign. A blank tipo means all contract
        /// types: it builds a comma list of every type set up for the gym plus 4 and takes the
        /// lenient path. A non-blank tipo is taken as the user's selection and goes to the strict
        /// path, which throws on problems.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<ClientesPlanV> ConsultaClienteV(string identificacion, string tipo, bool bitfirmaContratosAcudienteMenor, short intAnosMayoriaEdad)
        {
            global::NorriVo.Core.Session.ObjSession Sesion = new global::NorriVo.Core.Session.ObjSession();
            Sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Sesion == null)
            {
                throw new Exception("SesionMuerta");
            }

            List<ClientesPlanV> lists = new List<ClientesPlanV>();
            if (tipo.Trim() == "")
            {
                //SI EL TIPO ESTA VACIO SIGINICA ES NECESARIO SELECIONAR CON OPCION PARA QUE SEAN TODOS LOS CONTRATOS
                ContratoBll GymContratoBL = new ContratoBll(Sesion.cdgimnasio);
                List<gim_contrato> l_Lista = new List<gim_contrato>();
                l_Lista = GymContratoBL.ContratoTipoGym(Sesion.cdgimnasio);
                // With types 1, 2 and 5 set up, the loop yields "1,2,5" and the append after it
                // gives "1,2,5,4". With none set up, tipo ends as ",4", and the split loop skips
                // its empty first segment.
                foreach (gim_contrato item in l_Lista)
                {
                    if (tipo == "")
                    {
                        tipo = item.int_fkTipoContrato.ToString();
                    }
                    else
                    {
                        tipo += "," + item.int_fkTipoContrato.ToString();
                    }
                }
                //NUEVO TIPO 4 CONTRATO POR PLAN 
                tipo += ",4";
                lists = ConsultaClienteLosContratos(identificacion, tipo, bitfirmaContratosAcudienteMenor, intAnosMayoriaEdad);
            }
            else
            {
                lists = ConsultaClienteSelecioncontrato(identificacion, tipo, bitfirmaContratosAcudienteMenor, intAnosMayoriaEdad);
            }
            return lists;
        }

        /// <summary>
        /// Builds one ClientesPlanV per type in the comma list. Types that cannot be signed now get
        /// activar false instead of being rejected. Types 1 and 4 still throw when the client has
        /// no plan or no current plan, and an unknown identification throws before any type is
        /// checked.
        /// </summary>
        private static List<ClientesPlanV> ConsultaClienteLosContratos(string identificacion, string tipo, bool bitfirmaContratosAcudienteMenor, short intAnosMayoriaEdad)
        {
            global::NorriVo.Core.Session.ObjSession Sesion = new global::NorriVo.Core.Session.ObjSession();
            Sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Sesion == null)
            {
                throw new Exception("SesionMuerta");
            }

            ContratoFirmaBll GymContratoBLL = new ContratoFirmaBll();

            List<ClientesPlanV> lists = new List<ClientesPlanV>();
            DataTable dtResultado = new DataTable("tblResultado");
            DataTable dtResultadoC = new DataTable("tblResultadoC");
            DataTable dtResultadoF = new DataTable("tblResultadoR");
            DataTable dtResultadoR = new DataTable("tblResultadoR");

            PlanesUsuarioBll GymPlanBLL = new PlanesUsuarioBll(Sesion.cdgimnasio);
            List<gim_planes_usuario> l_Plan = new List<gim_planes_usuario>();

            PlanesUsuarioEspecialBll GymPlanEspecialBLL = new PlanesUsuarioEspecialBll(Sesion.cdgimnasio);
            List<gim_planes_usuario_especiales> l_PlanEspecial = new List<gim_planes_usuario_especiales>();

            ClientesBll GymClientBLL = new ClientesBll(Sesion.cdgimnasio);
            gim_clientes gClient = new gim_clientes();
            gClient = GymClientBLL.GetClienteByIdentificacion(identificacion, Sesion.cdgimnasio);

            bool bithuella = false;

            if (gClient == null)
            {
                throw new Exception("El cliente no existe");
            }

            // Regular and special current plans are loaded once, and either kind satisfies the
            // plan requirement of types 1 and 4.
            l_Plan = GymPlanBLL.GetListaPlanesUsuariosVigentes(identificacion, Sesion.cdgimnasio);
            l_PlanEspecial = GymPlanEspecialBLL.GetListaPlanesUsuariosEspecialesVigentes(identificacion, Sesion.cdgimnasio);

            string[] substrings = tipo.Split(',');
            foreach (var item in substrings)
            {
                if (item.Trim() != string.Empty)
                {
                    // Maps codes to display names: 1 general, 2 personal training, 3 informed
                    // consent, 4 plans, 5 biometric data consent; any other code gets the
                    // rules-of-use label.
                    string tipoContract = item.ToString() == "1" ? "Contrato General" : item.ToString() == "2" ? "Contrato de Entrenamiento Personalizado" : item.ToString() == "3" ? "Contrato Consentimiento Informado" : item.ToString() == "4" ? "Contrato de planes" : item.ToString() == "5" ? "Consentimiento de datos biométricos" : "Reglamento de uso";
                    bool activar = true;
                    if (item.ToString() == "1" || item.ToString() == "4")
                    {
                        if ((l_Plan == null || l_Plan.Count == 0) && (l_PlanEspecial == null || l_PlanEspecial.Count == 0))
                        {
                            throw new Exception("El cliente no tiene plan adquirido para firmar");
                        }
                    }

                    // No rows from VALIDARCONTRATOVIGENCIA only disables the entry here; the same
                    // result throws in the selection path.
                    dtResultadoC = GymContratoBLL.ConsultaSp("VALIDARCONTRATOVIGENCIA", identificacion, Convert.ToInt32(item.ToString()), Sesion.cdgimnasio);
                    if (dtResultadoC.Rows.Count == 0)
                    {
                        activar = false;
                    }

                    // No rows from VALIDARREQUIEREFIRMAVIGENCIA throws for types 1 and 4 and is
                    // ignored for the others.
                    dtResultadoF = GymContratoBLL.ConsultaSp("VALIDARREQUIEREFIRMAVIGENCIA", identificacion, Convert.ToInt32(item.ToString()), Sesion.cdgimnasio);
                    if (dtResultadoF.Rows.Count == 0)
                    {
                        if (item.ToString() == "1" || item.ToString() == "4")
                        {
                            //ESTE CONTRATO ES ESPECIAL PARA CLIENTES ACTIVOS QUE SE VENZAN EN EL DIA DE HOY NO SE OALBIDE LA FIRMA
                            throw new Exception("El cliente no tiene plan vigente, por lo tanto no tiene contratos por firmar");
                        }
                    }

                    ContratoBll GymContratoBL = new ContratoBll(Sesion.cdgimnasio);
                    gim_contrato l_DatosContratoTipos = new gim_contrato();
                    // Types other than 4 are checked through their configured template: a missing
                    // template, or an existing signature for its type code, disables the entry.
                    // Type 4 has no template here, so the signed check uses code 4 directly.
                    if (item.ToString() != "4")
                    {
                        l_DatosContratoTipos = GymContratoBL.ContratoTipo(Sesion.cdgimnasio, Convert.ToInt32(item.ToString()));
                        if (l_DatosContratoTipos != null)
                        {
                            dtResultadoR = GymContratoBLL.ConsultaSp("VALIDARCONTRATOFIRMADO", identificacion, Convert.ToInt32(l_DatosContratoTipos.int_fkTipoContrato), Sesion.cdgimnasio);
                            if (dtResultadoR.Rows.Count > 0)
                            {
                                activar = false;
                            }
                        }
                        else
                        {
                            activar = false;
                        }
                    }
                    else
                    {
                        dtResultadoR = GymContratoBLL.ConsultaSp("VALIDARCONTRATOFIRMADO", identificacion, Convert.ToInt32(item.ToString()), Sesion.cdgimnasio);
                        if (dtResultadoR.Rows.Count > 0)
                        {
                            activar = false;
                        }
                    }

                    if (item.ToString() != "")
                    {
                        // VALIDARREQUIEREFIRMA supplies invoice details, but its first row is used
                        // only for types 1 and 4. Every other case describes the entry from the
                        // client record, with an empty invoice number and the display name as
                        // tipo.
                        dtResultado = GymContratoBLL.ConsultaSp("VALIDARREQUIEREFIRMA", identificacion, Convert.ToInt32(item.ToString()), Sesion.cdgimnasio);
                        ClientesPlanV _planes = new ClientesPlanV();
                        ClientesBll GymClient1BLL = new ClientesBll(Sesion.cdgimnasio);
                        gim_clientes gClient1 = new gim_clientes();
                        gClient1 = GymClient1BLL.GetClienteByIdentificacion(identificacion, Sesion.cdgimnasio);

                        if (dtResultado.Rows.Count > 0 && (item.ToString() == "1" || item.ToString() == "4"))
                        {
                            _planes.CLIENTE = dtResultado.Rows[0]["CLIENTE"].ToString();
                            _planes.cli_identifi = dtResultado.Rows[0]["cli_identifi"].ToString();
                            _planes.plusu_numero_fact = dtResultado.Rows[0]["plusu_numero_fact"].ToString();
                            _planes.tipo = dtResultado.Rows[0]["tipo"].ToString();
                            _planes.bithuella = bithuella;
                            _planes.intcontrato = item.ToString();
                            _planes.contrato = tipoContract;
                            _planes.activar = activar;
                        }
                        else
                        {
                            _planes.CLIENTE = (gClient1.cli_nombres == null ? "" : gClient1.cli_nombres) + " " + (gClient1.cli_primer_apellido == null ? "" : gClient1.cli_primer_apellido) + " " + (gClient1.cli_segundo_apellido == null ? "" : gClient1.cli_segundo_apellido);
                            _planes.cli_identifi = gClient1.cli_identifi;
                            _planes.plusu_numero_fact = "";
                            _planes.tipo = tipoContract;
                            _planes.bithuella = bithuella;
                            _planes.intcontrato = item.ToString();
                            _planes.contrato = tipoContract;
                            _planes.activar = activar;
                        }
                        //REVISAR EL PARAMETRO Y REVISAR QUE SEA MENOR QUE LA CONFIGURACION
                        if (bitfirmaContratosAcudienteMenor && !(Years(DateTime.Parse(gClient1.cli_fecha_nacimien.ToString()), DateTime.Now) > intAnosMayoriaEdad))
                        {
                            _planes.solicitarAcudiente = true;
                            _planes.idAcudiente = gClient1.cli_acudiente == null ? "" : gClient1.cli_acudiente.ToString();
                            if (_planes.idAcudiente.ToString() != "")
                            {
                                gim_clientes id_acudiente = new gim_clientes();
                                id_acudiente = GymClientBLL.GetClienteByIdentificacion(_planes.idAcudiente, Sesion.cdgimnasio);
                                if (id_acudiente == null)
                                {
                                    _planes.idAcudiente = "";
                                    _planes.nombreAcudiente = "";
                                }
                                else
                                {
                                    // ToString on each guardian name part throws when any part is
                                    // null.
                                    _planes.nombreAcudiente = id_acudiente.cli_nombres.ToString() + ' ' + id_acudiente.cli_primer_apellido.ToString() + ' ' + id_acudiente.cli_segundo_apellido.ToString();
                                }
                            }
                        }
                        lists.Add(_planes);
                    }
                    else if (item.ToString() == "4")
                    {
                        ClientesBll GymClientBLL1 = new ClientesBll(Sesion.cdgimnasio);
                        ClientesPlanV _planes_cliente = new ClientesPlanV();
                        gim_clientes gClient1_p = new gim_clientes();
                        gClient1_p = GymClientBLL1.GetClienteByIdentificacion(identificacion, Sesion.cdgimnasio);
                        if (gClient1_p != null)
                        {
                            _planes_cliente.CLIENTE = gClient1_p.cli_nombres.ToString() + ' ' + gClient1_p.cli_primer_apellido.ToString() + ' ' + gClient1_p.cli_segundo_apellido.ToString();
                            _planes_cliente.cli_identifi = gClient1_p.cli_identifi.ToString();
                            _planes_cliente.plusu_numero_fact = dtResultado.Rows[0]["plusu_numero_fact"].ToString();
                            _planes_cliente.tipo = "4";
                            if (bitfirmaContratosAcudienteMenor && !(Years(DateTime.Parse(gClient1_p.cli_fecha_nacimien.ToString()), DateTime.Now) > intAnosMayoriaEdad))
                            {
                                _planes_cliente.solicitarAcudiente = true;
                                _planes_cliente.idAcudiente = gClient1_p.cli_acudiente == null ? "" : gClient1_p.cli_acudiente.ToString();
                                if (_planes_cliente.idAcudiente.ToString() != "")
                                {
                                    gim_clientes id_acudiente_pl = new gim_clientes();
                                    id_acudiente_pl = GymClientBLL.GetClienteByIdentificacion(_planes_cliente.idAcudiente, Sesion.cdgimnasio);
                                    if (id_acudiente_pl == null)
                                    {
                                        _planes_cliente.idAcudiente = "";
                                        _planes_cliente.nombreAcudiente = "";
                                    }
                                    else
                                    {
                                        _planes_cliente.nombreAcudiente = id_acudiente_pl.cli_nombres.ToString() + ' ' + id_acudiente_pl.cli_primer_apellido.ToString() + ' ' + id_acudiente_pl.cli_segundo_apellido.ToString();
                                    }
                                }
                            }
                            lists.Add(_planes_cliente);
                        }
                    }

                }
            }
            return lists;
        }


        /// <summary>
        /// Counts whole years from start to end and credits the last year only once end's month and
        /// day reach start's. With start on the 20th of a month and end fourteen years later, the
        /// 19th of that month gives 14 - 1 + 0 = 13 and the 20th gives 14. A 29 February start is
        /// credited from 1 March in common years, and an end before start gives zero or less.
        /// </summary>
        public static int Years(DateTime start, DateTime end)
        {
            return (end.Year - start.Year - 1) +
                (((end.Month > start.Month) ||
                ((end.Month == start.Month) && (end.Day >= start.Day))) ? 1 : 0);
        }


        /// <summary>
        /// Strict counterpart of ConsultaClienteLosContratos for a comma list the user chose.
        /// Checks that would only disable an entry there throw here, so one unsignable type rejects
        /// the whole selection. The items it returns leave intcontrato, contrato and activar at
        /// their defaults.
        /// </summary>
        private static List<ClientesPlanV> ConsultaClienteSelecioncontrato(string identificacion, string tipo, bool bitfirmaContratosAcudienteMenor, short intAnosMayoriaEdad)
        {
            global::NorriVo.Core.Session.ObjSession Sesion = new global::NorriVo.Core.Session.ObjSession();
            Sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Sesion == null)
            {
                throw new Exception("SesionMuerta");
            }

            ContratoFirmaBll GymContratoBLL = new ContratoFirmaBll();

            List<ClientesPlanV> lists = new List<ClientesPlanV>();
            DataTable dtResultado = new DataTable("tblResultado");
            DataTable dtResultadoC = new DataTable("tblResultadoC");
            DataTable dtResultadoF = new DataTable("tblResultadoR");
            DataTable dtResultadoR = new DataTable("tblResultadoR");

            PlanesUsuarioBll GymPlanBLL = new PlanesUsuarioBll(Sesion.cdgimnasio);
            List<gim_planes_usuario> l_Plan = new List<gim_planes_usuario>();

            PlanesUsuarioEspecialBll GymPlanEspecialBLL = new PlanesUsuarioEspecialBll(Sesion.cdgimnasio);
            List<gim_planes_usuario_especiales> l_PlanEspecial = new List<gim_planes_usuario_especiales>();

            ClientesBll GymClientBLL = new ClientesBll(Sesion.cdgimnasio);
            gim_clientes gClient = new gim_clientes();
            gClient = GymClientBLL.GetClienteByIdentificacion(identificacion, Sesion.cdgimnasio);

            bool bithuella = false;

            if (gClient == null)
            {
                throw new Exception("El cliente no existe");
            }

            l_Plan = GymPlanBLL.GetListaPlanesUsuariosVigentes(identificacion, Sesion.cdgimnasio);
            l_PlanEspecial = GymPlanEspecialBLL.GetListaPlanesUsuariosEspecialesVigentes(identificacion, Sesion.cdgimnasio);

            string[] substrings = tipo.Split(',');
            foreach (var item in substrings)
            {
                if (item.Trim() != string.Empty)
                {
                    //SI ES EL CONTRATO DEL PLAN DEBE VALIDAR QUE TENGAS PLANES PARA PODER CONTINUAR, SI NO TIENE NO PUEDE FIRMAR ACTUALIZAR FICHA
                    if (item.ToString() == "1" || item.ToString() == "4")
                    {
                        if ((l_Plan == null || l_Plan.Count == 0) && (l_PlanEspecial == null || l_PlanEspecial.Count == 0))
                        {
                            throw new Exception("El cliente no tiene plan adquirido para firmar");
                        }
                    }

                    // Same code-to-name mapping as the lenient path, except that every code
                    // outside 1 to 4 is named as biometric data consent.
                    string tipoContract = item.ToString() == "1" ? "Contrato General" : item.ToString() == "2" ? "Contrato de Entrenamiento Personalizado" : item.ToString() == "3" ? "Contrato Consentimiento Informado" : item.ToString() == "4" ? "Contrato de planes" : "Consentimiento de datos biométricos";

                    // For types 1 and 4, no rows from VALIDARCONTRATOVIGENCIA is reported as
                    // already signed and throws; other types carry on.
                    dtResultadoC = GymContratoBLL.ConsultaSp("VALIDARCONTRATOVIGENCIA", identificacion, Convert.ToInt32(item.ToString()), Sesion.cdgimnasio);
                    if (dtResultadoC.Rows.Count == 0)
                    {
                        if (item.ToString() == "1" || item.ToString() == "4")
                        {
                            throw new Exception("El contrato " + tipoContract + " ya fue firmado, por lo tanto será quitada su selección");
                        }
                    }

                    //PARA QUE INICIE EL CLIENTE EL PLAN AQUI VALIDO CUALES CONTRATOS TENGO POSIBILIDAD DE FIRMAR POR PLAN
                    dtResultadoF = GymContratoBLL.ConsultaSp("VALIDARREQUIEREFIRMAVIGENCIA", identificacion, Convert.ToInt32(item.ToString()), Sesion.cdgimnasio);
                    if (dtResultadoF.Rows.Count == 0)
                    {
                        if (item.ToString() == "1" || item.ToString() == "4")
                        {
                            throw new Exception("El cliente no tiene plan vigente, por lo tanto no tiene contratos por firmar");
                        }
                    }



                    ContratoBll GymContratoBL = new ContratoBll(Sesion.cdgimnasio);
                    gim_contrato l_DatosContratoTipos = new gim_contrato();
                    // For types other than 4, a missing template or an existing signature throws;
                    // type 4 skips both checks in this path.
                    if (item.ToString() != "4")
                    {
                        l_DatosContratoTipos = GymContratoBL.ContratoTipo(Sesion.cdgimnasio, Convert.ToInt32(item.ToString()));
                        if (l_DatosContratoTipos != null)
                        {
                            dtResultadoR = GymContratoBLL.ConsultaSp("VALIDARCONTRATOFIRMADO", identificacion, Convert.ToInt32(l_DatosContratoTipos.int_fkTipoContrato), Sesion.cdgimnasio);
                            if (dtResultadoR.Rows.Count > 0)
                            {
                                throw new Exception("El contrato " + tipoContract + " ya fue firmado, por lo tanto será quitada su selección");
                            }
                        }
                        else
                        {
                            throw new Exception("No se encontro el tipo de contrato configurado");
                        }
                    }

                    if (item.ToString() != "")
                    {
                        dtResultado = GymContratoBLL.ConsultaSp("VALIDARREQUIEREFIRMA", identificacion, Convert.ToInt32(item.ToString()), Sesion.cdgimnasio);
                        ClientesPlanV _planes = new ClientesPlanV();
                        ClientesBll GymClient1BLL = new ClientesBll(Sesion.cdgimnasio);
                        gim_clientes gClient1 = new gim_clientes();
                        gClient1 = GymClient1BLL.GetClienteByIdentificacion(identificacion, Sesion.cdgimnasio);

                        // Types 1 and 4 take client, invoice and type from the first
                        // stored-procedure row; all others are described from the client record.
                        if (dtResultado.Rows.Count > 0 && (item.ToString() == "1" || item.ToString() == "4"))
                        {
                            _planes.CLIENTE = dtResultado.Rows[0]["CLIENTE"].ToString();
                            _planes.cli_identifi = dtResultado.Rows[0]["cli_identifi"].ToString();
                            _planes.plusu_numero_fact = dtResultado.Rows[0]["plusu_numero_fact"].ToString();
                            _planes.tipo = dtResultado.Rows[0]["tipo"].ToString();
                            _planes.bithuella = bithuella;
                        }
                        else
                        {
                            _planes.CLIENTE = (gClient1.cli_nombres == null ? "" : gClient1.cli_nombres) + " " + (gClient1.cli_primer_apellido == null ? "" : gClient1.cli_primer_apellido) + " " + (gClient1.cli_segundo_apellido == null ? "" : gClient1.cli_segundo_apellido);
                            _planes.cli_identifi = gClient1.cli_identifi;
                            _planes.plusu_numero_fact = "";
                            _planes.tipo = tipoContract;
                            _planes.bithuella = bithuella;
                        }

                        // Same guardian rule as the lenient path: requested when the setting is on
                        // and the age is at most intAnosMayoriaEdad.
                        if (bitfirmaContratosAcudienteMenor && !(Years(DateTime.Parse(gClient1.cli_fecha_nacimien.ToString()), DateTime.Now) > intAnosMayoriaEdad))
                        {
                            _planes.solicitarAcudiente = true;
                            _planes.idAcudiente = gClient1.cli_acudiente == null ? "" : gClient1.cli_acudiente.ToString();
                            if (_planes.idAcudiente.ToString() != "")
                            {
                                gim_clientes id_acudiente = new gim_clientes();
                                id_acudiente = GymClientBLL.GetClienteByIdentificacion(_planes.idAcudiente, Sesion.cdgimnasio);
                                if (id_acudiente == null)
                                {
                                    _planes.idAcudiente = "";
                                    _planes.nombreAcudiente = "";
                                }
                                else
                                {
                                    _planes.nombreAcudiente = id_acudiente.cli_nombres.ToString() + ' ' + id_acudiente.cli_primer_apellido.ToString() + ' ' + id_acudiente.cli_segundo_apellido.ToString();
                                }
                            }
                        }

                        lists.Add(_planes);
                    }
                    else if (item.ToString() == "4")
                    {
                        ClientesBll GymClientBLL1 = new ClientesBll(Sesion.cdgimnasio);
                        ClientesPlanV _planes_cliente = new ClientesPlanV();
                        gim_clientes gClient1_p = new gim_clientes();
                        gClient1_p = GymClientBLL1.GetClienteByIdentificacion(identificacion, Sesion.cdgimnasio);
                        if (gClient1_p != null)
                        {
                            _planes_cliente.CLIENTE = gClient1_p.cli_nombres.ToString() + ' ' + gClient1_p.cli_primer_apellido.ToString() + ' ' + gClient1_p.cli_segundo_apellido.ToString();
                            _planes_cliente.cli_identifi = gClient1_p.cli_identifi.ToString();
                            _planes_cliente.plusu_numero_fact = dtResultado.Rows[0]["plusu_numero_fact"].ToString();
                            _planes_cliente.tipo = "4";
                            if (bitfirmaContratosAcudienteMenor && !(Years(DateTime.Parse(gClient1_p.cli_fecha_nacimien.ToString()), DateTime.Now) > intAnosMayoriaEdad))
                            {
                                _planes_cliente.solicitarAcudiente = true;
                                _planes_cliente.idAcudiente = gClient1_p.cli_acudiente == null ? "" : gClient1_p.cli_acudiente.ToString();
                                if (_planes_cliente.idAcudiente.ToString() != "")
                                {
                                    gim_clientes id_acudiente_pl = new gim_clientes();
                                    id_acudiente_pl = GymClientBLL.GetClienteByIdentificacion(_planes_cliente.idAcudiente, Sesion.cdgimnasio);
                                    if (id_acudiente_pl == null)
                                    {
                                        _planes_cliente.idAcudiente = "";
                                        _planes_cliente.nombreAcudiente = "";
                                    }
                                    else
                                    {
                                        _planes_cliente.nombreAcudiente = id_acudiente_pl.cli_nombres.ToString() + ' ' + id_acudiente_pl.cli_primer_apellido.ToString() + ' ' + id_acudiente_pl.cli_segundo_apellido.ToString();
                                    }
                                }
                            }
                            lists.Add(_planes_cliente);
                        }
                    }
                }
            }
            return lists;
        }

        /// <summary>
        /// Returns the gym configuration with the tablet settings narrowed to the session branch. A
        /// missing session throws with the message SessionFailed instead of the SesionMuerta used
        /// by the other page methods, which matters to any caller that checks the text.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eConfiguration getConfigurationServer()
        {
            var Sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (Sesion == null)
            {
                throw new Exception("SessionFailed");
            }

            return getConfiguration(Sesion.cdgimnasio, Sesion.IdSucursal);
        }

        /// <summary>
        /// Replaces tabletConfigurations on the loaded object with the entries whose branchId
        /// equals branchId and whose formId is 1. A null tabletConfigurations throws in Where.
        /// </summary>
        static eConfiguration getConfiguration(int cdgimnasio, int branchId)
        {
            ConfiguracionBll gConfiguracionBLL = new ConfiguracionBll(cdgimnasio);
            eConfiguration gBossMasterConfigurationGym = gConfiguracionBLL.getConfiguration(cdgimnasio);

            //Filter query
            var query = gBossMasterConfigurationGym.tabletConfigurations.Where(x => x.branchId == branchId && x.formId == 1).ToList();
            gBossMasterConfigurationGym.tabletConfigurations = query;
            return gBossMasterConfigurationGym;
        }


        /// <summary>
        /// Saves signatures for every contract type in jsonClase.tipo. For each type,
        /// VALIDARREQUIEREFIRMA returns the plan rows that need signing, and each row becomes one
        /// inserted gim_detalle_contrato with its questionnaire answers; a type with no rows
        /// throws. Each detail is inserted as soon as it is built, so details saved before a later
        /// exception stay stored. Returns true once every type has been processed.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool GuardarActualizar(gimdetalle_contrato jsonClase)
        {
            //VALIDANDO QUE ACTIVO PUEDE HACER EL AJAX Y CUALES NO
            global::NorriVo.Core.Session.ObjSession Sesion = new global::NorriVo.Core.Session.ObjSession();
            Sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Sesion == null)
            {
                throw new Exception("DeadSession");
            }

            //Company data to set in contract template
            List<eDataToFillContractReports> l_ClassList = new List<eDataToFillContractReports>();
            GimnasioBll gGym = new GimnasioBll();
            gim_gimnasio gGym_ = new gim_gimnasio();
            // The gym record, loaded once per call, supplies the company header values below.
            gGym_ = gGym.GetGymById(Sesion.cdgimnasio);
            ConvertText ct = new ConvertText();

            string signature = string.Empty;
            string fingerprint = string.Empty;

            eCompanyDataToReport gGym_Info = new eCompanyDataToReport()
            {
                EMPRESA = gGym_.gim_nombre_gimnasio,
                FECHA = DateTime.Now.ToShortDateString(),
                HORA = DateTime.Now.ToShortTimeString(),
                NIT = gGym_.gim_nit,
                TELEFONO = gGym_.gim_telefono,
                DIRECCION = gGym_.gim_direccion,
                LOGO = (gGym_.url_imagen != null ? gGym_.url_imagen : "")
            };

            //END - Company data to set in contract template

            string[] substrings = jsonClase.tipo.Split(',');
            string correo = "";
            if (substrings.Length > 0)
            {
                foreach (var item in substrings)
                {
                    //VALIDO QUE VIENEN DATOS
                    if (item.Trim() != string.Empty)
                    {
                        ContratoFirmaBll GymContratoBll = new ContratoFirmaBll();
                        DataTable dtResultado = new DataTable();
                        //VALIDO QUE PROCEDE A FIRMAR SEA VALIDO, CONTRATO, DATOS BIOMETRICO, PLANESES, PLANES ESPECIALES
                        dtResultado = GymContratoBll.ConsultaSp("VALIDARREQUIEREFIRMA", jsonClase.dtcont_doc_cliente.ToString(), Convert.ToInt32(item.ToString()), Sesion.cdgimnasio);
                        // The client document is passed as the text of a double, and each type
                        // segment must parse as an integer or Convert.ToInt32 throws.
                        if (dtResultado.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtResultado.Rows.Count; i++)
                            {
                                gim_detalle_contrato gDetalleContrato = new gim_detalle_contrato();
                                // Column values are kept as text and converted to int later; empty
                                // values make those conversions throw.
                                string dtcont_numero_plan = dtResultado.Rows[i]["plusu_numero_fact"].ToString();
                                string dtcont_tipo_plan = dtResultado.Rows[i]["Tipo_plan"].ToString();
                                string dtcont_sucursal_plan = dtResultado.Rows[i]["plusu_sucursal"].ToString();
                                string dtcont_fkdia_codigo = dtResultado.Rows[i]["plusu_fkdia_codigo"].ToString();
                                string pl_codido = dtResultado.Rows[i]["IDPlan"].ToString();

                                gDetalleContrato.cdgimnasio = Sesion.cdgimnasio;

                                // The capture mode is chosen in priority order: handwritten plus
                                // fingerprint, virtual plus fingerprint, handwritten only,
                                // fingerprint only, virtual only. The first matching flag set
                                // decides which images are required, and a request with none of
                                // these flags saves no images. A required image that is null or
                                // empty throws the reminder to sign, and guardian images and
                                // identity are added only when Id_Acudiente is non-empty.
                                if (jsonClase.chkSignvalue == true && jsonClase.chkFingerprintValue == true)
                                {
                                    if (string.IsNullOrEmpty(jsonClase.dtcont_firma_cliente) || string.IsNullOrEmpty(jsonClase.dtcont_huella_cliente))
                                    {
                                        throw new Exception("Recuerda firmar el contrato");
                                    }

                                    gDetalleContrato.dtcont_firma_cliente = (System.Data.Linq.Binary)Base64ToImage(jsonClase.dtcont_firma_cliente);
                                    gDetalleContrato.dtcont_huella_cliente = (System.Data.Linq.Binary)Base64ToImage(jsonClase.dtcont_huella_cliente);
                                    if (jsonClase.Id_Acudiente != null && jsonClase.Id_Acudiente.ToString().Length > 0)
                                    {
                                        gDetalleContrato.dtcont_firma_acudiente = (System.Data.Linq.Binary)Base64ToImage(jsonClase.dtcont_firma_acudiente);
                                        gDetalleContrato.dtcont_huella_acudiente = (System.Data.Linq.Binary)Base64ToImage(jsonClase.dtcont_huella_acudiente);
                                        gDetalleContrato.dtcont_Id_Acudiente = jsonClase.Id_Acudiente.ToString();
                                        gDetalleContrato.dtcont_Nombre_Acudiente = jsonClase.nombre_Acudiente.ToString();
                                    }
                                }
                                else if (jsonClase.chkFirmaVirtual == true && jsonClase.chkFingerprintValue == true)
                                {
                                    if (string.IsNullOrEmpty(jsonClase.dtcont_firma_cliente) || string.IsNullOrEmpty(jsonClase.dtcont_huella_cliente))
                                    {
                                        throw new Exception("Recuerda firmar el contrato");
                                    }

                                    gDetalleContrato.dtcont_firma_cliente = (System.Data.Linq.Binary)Base64ToImage(jsonClase.dtcont_firma_cliente);
                                    gDetalleContrato.dtcont_huella_cliente = (System.Data.Linq.Binary)Base64ToImage(jsonClase.dtcont_huella_cliente);
                                    if (jsonClase.Id_Acudiente != null && jsonClase.Id_Acudiente.ToString().Length > 0)
                                    {
                                        gDetalleContrato.dtcont_firma_acudiente = (System.Data.Linq.Binary)Base64ToImage(jsonClase.dtcont_firma_acudiente);
                                        gDetalleContrato.dtcont_huella_acudiente = (System.Data.Linq.Binary)Base64ToImage(jsonClase.dtcont_huella_acudiente);
                                        gDetalleContrato.dtcont_Id_Acudiente = jsonClase.Id_Acudiente.ToString();
                                        gDetalleContrato.dtcont_Nombre_Acudiente = jsonClase.nombre_Acudiente.ToString();
                                    }
                                }
                                else if (jsonClase.chkSignvalue == true)
                                {
                                    if (string.IsNullOrEmpty(jsonClase.dtcont_firma_cliente))
                                    {
                                        throw new Exception("Recuerda firmar el contrato");
                                    }

                                    gDetalleContrato.dtcont_firma_cliente = (System.Data.Linq.Binary)Base64ToImage(jsonClase.dtcont_firma_cliente);
                                    if (jsonClase.Id_Acudiente != null && jsonClase.Id_Acudiente.ToString().Length > 0)
                                    {
                                        gDetalleContrato.dtcont_firma_acudiente = (System.Data.Linq.Binary)Base64ToImage(jsonClase.dtcont_firma_acudiente);
                                        gDetalleContrato.dtcont_Id_Acudiente = jsonClase.Id_Acudiente.ToString();
                                        gDetalleContrato.dtcont_Nombre_Acudiente = jsonClase.nombre_Acudiente.ToString();
                                    }
                                }
                                else if (jsonClase.chkFingerprintValue == true)
                                {
                                    if (string.IsNullOrEmpty(jsonClase.dtcont_huella_cliente))
                                    {
                                        throw new Exception("Recuerda firmar el contrato");
                                    }

                                    gDetalleContrato.dtcont_huella_cliente = (System.Data.Linq.Binary)Base64ToImage(jsonClase.dtcont_huella_cliente);
                                    if (jsonClase.Id_Acudiente != null && jsonClase.Id_Acudiente.ToString().Length > 0)
                                    {
                                        gDetalleContrato.dtcont_huella_acudiente = (System.Data.Linq.Binary)Base64ToImage(jsonClase.dtcont_huella_acudiente);
                                        gDetalleContrato.dtcont_Id_Acudiente = jsonClase.Id_Acudiente.ToString();
                                        gDetalleContrato.dtcont_Nombre_Acudiente = jsonClase.nombre_Acudiente.ToString();
                                    }
                                }
                                else if (jsonClase.chkFirmaVirtual == true)
                                {
                                    if (string.IsNullOrEmpty(jsonClase.dtcont_firma_cliente))
                                    {
                                        throw new Exception("Recuerda firmar el contrato");
                                    }

                                    gDetalleContrato.dtcont_firma_cliente = (System.Data.Linq.Binary)Base64ToImage(jsonClase.dtcont_firma_cliente);
                                    if (jsonClase.Id_Acudiente != null && jsonClase.Id_Acudiente.ToString().Length > 0)
                                    {
                                        gDetalleContrato.dtcont_firma_acudiente = (System.Data.Linq.Binary)Base64ToImage(jsonClase.dtcont_firma_acudiente);
                                        gDetalleContrato.dtcont_Id_Acudiente = jsonClase.Id_Acudiente.ToString();
                                        gDetalleContrato.dtcont_Nombre_Acudiente = jsonClase.nombre_Acudiente.ToString();
                                    }
                                }

                                // The request text set here is replaced below by the stored
                                // template for non-plan types, and for plan types whenever
                                // l_Plan_m is not null.
                                gDetalleContrato.dtcont_txtContrato = jsonClase.dtcont_txtContrato;
                                gDetalleContrato.bits_replica = jsonClase.bits_replica;
                                gDetalleContrato.bool_modificado_replica = jsonClase.bool_modificado_replica;
                                gDetalleContrato.dtcont_doc_cliente = jsonClase.dtcont_doc_cliente;
                                // The signing time is the server clock, not a value from the
                                // request.
                                gDetalleContrato.dtcont_fecha_firma = DateTime.Now;

                                ClientesBll GClient = new ClientesBll(Sesion.cdgimnasio);
                                gim_clientes gClient = new gim_clientes();
                                gClient = GClient.GetClienteByIdentificacion(jsonClase.dtcont_doc_cliente.ToString(), Sesion.cdgimnasio);

                                if (gClient != null)
                                {
                                    // A guardian field on the client record decides: non-blank
                                    // means signed by a guardian, blank means not. The request's
                                    // flag applies only when that field is null or no client
                                    // record is found.
                                    if (gClient.cli_acudiente != null)
                                    {
                                        gDetalleContrato.dtcont_firmado_acudiente = (gClient.cli_acudiente.ToString().Trim() != "" ? true : false);
                                    }
                                    else
                                    {
                                        gDetalleContrato.dtcont_firmado_acudiente = jsonClase.dtcont_firmado_acudiente;
                                    }

                                    if (jsonClase.Id_Acudiente != null && jsonClase.Id_Acudiente.Length > 0)
                                    {
                                        gim_clientes acudiente = new gim_clientes();
                                        acudiente = GClient.GetClienteByIdentificacion(jsonClase.Id_Acudiente, Sesion.cdgimnasio);

                                        if (acudiente != null)
                                        {
                                            correo = ";" + acudiente.cli_mail;
                                        }
                                    }

                                }
                                else
                                {
                                    gDetalleContrato.dtcont_firmado_acudiente = jsonClase.dtcont_firmado_acudiente;
                                }

                                int tipocontrato = Convert.ToInt32(item.ToString());

                                ContratoBll gccDal = new ContratoBll();
                                gim_contrato dtContrato = new gim_contrato();

                                PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll();
                                gim_planes_usuario gPlanUser = new gim_planes_usuario();
                                // Looks up the user plan by invoice number and client. The row's
                                // invoice text must parse as an integer here for every type, not
                                // only type 4.
                                gPlanUser = planesUsuarioBll.PlanUsuarioNumIdent(Convert.ToInt32(dtcont_numero_plan), Sesion.cdgimnasio, jsonClase.dtcont_doc_cliente.ToString());

                                // Non-plan types take the code and text from the configured
                                // template and throw when none exists; their plan fields come from
                                // the stored-procedure row.
                                if (tipocontrato != 4)
                                {
                                    //Searched contract in database server - contract template that can be signed
                                    dtContrato = gccDal.ContratoTipo(Sesion.cdgimnasio, tipocontrato);

                                    if (dtContrato != null)
                                    {
                                        gDetalleContrato.dtcont_FKcontrato = dtContrato.int_fkTipoContrato.Value;
                                        gDetalleContrato.dtcont_txtContrato =
                                            dtContrato.cont_texto;
                                    }
                                    else
                                    {
                                        throw new Exception("No se encontro el tipo de contrato configurado");
                                    }


                                    gDetalleContrato.dtcont_fkdia_codigo = Convert.ToInt32(dtcont_fkdia_codigo);
                                    gDetalleContrato.dtcont_modificado = 1;
                                    gDetalleContrato.dtcont_numero_plan = Convert.ToInt32(dtcont_numero_plan);
                                    gDetalleContrato.dtcont_sucursal_plan = Convert.ToInt32(dtcont_sucursal_plan);
                                    gDetalleContrato.dtcont_tipo_plan = Convert.ToInt32(dtcont_tipo_plan);
                                }
                                else
                                {
                                    // Plan contracts store code 4 and, when IDPlan is set, the
                                    // text of that plan's own contract template; a lookup that
                                    // returns null falls back to the request text. Plan fields
                                    // come from the matched user plan with plan type fixed at 2,
                                    // or from the row when no user plan matched.
                                    PlanesBll l_PlanBoll = new PlanesBll();
                                    gim_planes l_Plan_m = new gim_planes();
                                    if (pl_codido != "" && pl_codido != "0")
                                    {
                                        l_Plan_m = l_PlanBoll.GetPlanByIdPlan(Convert.ToInt32(pl_codido), Sesion.cdgimnasio);
                                    }

                                    gDetalleContrato.dtcont_FKcontrato = 4;
                                    if (l_Plan_m != null)
                                    {
                                        gDetalleContrato.dtcont_txtContrato = l_Plan_m.pla_PlantContrato;
                                    }
                                    else
                                    {
                                        gDetalleContrato.dtcont_txtContrato = jsonClase.dtcont_txtContrato;
                                    }

                                    if (gPlanUser != null)
                                    {
                                        gDetalleContrato.dtcont_fkdia_codigo =
                                            Convert.ToInt32(gPlanUser.plusu_fkdia_codigo);
                                        gDetalleContrato.dtcont_modificado = 1;
                                        gDetalleContrato.dtcont_numero_plan =
                                            Convert.ToInt32(gPlanUser.plusu_numero_fact);
                                        gDetalleContrato.dtcont_sucursal_plan =
                                            Convert.ToInt32(gPlanUser.plusu_sucursal);
                                        gDetalleContrato.dtcont_tipo_plan = Convert.ToInt32(2);
                                    }
                                    else
                                    {
                                        gDetalleContrato.dtcont_fkdia_codigo = Convert.ToInt32(dtcont_fkdia_codigo);
                                        gDetalleContrato.dtcont_modificado = 1;
                                        gDetalleContrato.dtcont_numero_plan = Convert.ToInt32(dtcont_numero_plan);
                                        gDetalleContrato.dtcont_sucursal_plan = Convert.ToInt32(dtcont_sucursal_plan);
                                        gDetalleContrato.dtcont_tipo_plan = Convert.ToInt32(dtcont_tipo_plan);
                                    }

                                }

                                if (gDetalleContrato != null)
                                {
                                    // InsertarContratoDetalle returns the new detail id, which
                                    // links the questionnaire answers and is used later to read
                                    // back the stored record for the report data.
                                    int cdcontrato = GymContratoBll.InsertarContratoDetalle(gDetalleContrato);
                                    DetallePreguntas(Sesion.cdgimnasio,
                                                    cdcontrato,
                                                    jsonClase.cuestionario, jsonClase.cuestionarioRespuesta, Sesion.IdSucursal);

                                    // Report data is assembled only for clients that have an email
                                    // value on record.
                                    if (gClient != null && gClient.cli_mail != null)
                                    {
                                        string userEmail = gClient.cli_mail;
                                        string clientNumberId = gClient.cli_identifi;
                                        string clientName = gClient.cli_nombres + " " + gClient.cli_primer_apellido + " " + gClient.cli_segundo_apellido;

                                        gim_tipo_contrato gGMContractType = new gim_tipo_contrato();
                                        // When no contract type record comes back, type 4 gets the
                                        // plan contract label and any other type gets an empty
                                        // label.
                                        gGMContractType = gccDal.getTipoContratosCod(Sesion.cdgimnasio, Convert.ToInt32(dtContrato.int_fkTipoContrato));

                                        string ContractType = "";
                                        if (gGMContractType != null)
                                        {
                                            ContractType = gGMContractType.gim_descripcion.ToString();
                                        }
                                        else
                                        {
                                            ContractType = tipocontrato.ToString() == "4" ? "Contrato por Plan" : "";
                                        }

                                        LogEmailSendingHelper ObjEmail = new LogEmailSendingHelper();
                                        ContratoBll GContratB = new ContratoBll(Sesion.cdgimnasio);
                                        // Fetches the individual contract report rows for the
                                        // newly inserted detail id.
                                        DataTable dt = GContratB.TablaDeInformesContratoIndividual(Sesion.cdgimnasio,
                                                jsonClase.dtcont_doc_cliente.ToString(), 0, 0, cdcontrato);

                                        gim_planes gPlan = new gim_planes();
                                        PlanesBll PlansBll = new PlanesBll(Sesion.cdgimnasio);

                                        if (tipocontrato == 4)
                                        {
                                            if (gPlanUser != null)
                                            {
                                                gPlan = PlansBll.GetPlanByIdPlan(Convert.ToInt32(gPlanUser.plusu_codigo_plan), Sesion.cdgimnasio);
                                            }
                                        }


                                        // Only the first report row is used, because the loop
                                        // breaks after adding it.
                                        foreach (DataRow r in dt.Rows)
                                        {
                                            eDataToFillContractReports ClassList = new eDataToFillContractReports();
                                            ClassList.CONTRATO = r["CONTRATO"].ToString();
                                            ClassList.FECHA = Convert.ToDateTime(r["FECHA_FIRMA"].ToString()).ToShortDateString();
                                            ClassList.ID = r["ID"].ToString();
                                            ClassList.NOMBRE = r["NOMBRE"].ToString();
                                            ClassList.NUMEROPLAN = r["NUMERO"].ToString();
                                            ClassList.TIPOCONTRATO = r["tipo_contrato"].ToString();
                                            ClassList.TIPOFIRMA = r["TIPO"].ToString();
                                            ClassList.TIPOPLAN = r["TIPO_PLAN"].ToString();
                                            ClassList.SUCURSAL = r["SUCURSAL"].ToString();

                                            if (tipocontrato != 4)
                                            {
                                                // Non-plan contracts fill names, ids and date into
                                                // their placeholders and are converted to HTML. Plan
                                                // contracts copy gPlan.pla_PlantContrato with no
                                                // placeholder filling, and TEXTO_CONTRATO stays
                                                // unset when gPlan is null.
                                                ClassList.TEXTO_CONTRATO = ct.ConvertTextToHTML(r["TEXTO_CONTRATO"].ToString().
                                                               Replace("<<NombreCliente>>", r["NOMBRE"].ToString()).
                                                               Replace("<<IdentificacionCliente>>", jsonClase.dtcont_doc_cliente.ToString()).
                                                               Replace("<<NombreEmpleado>>", Sesion.NombreUsuario + ' ' + Sesion.ApellidoUsuario).
                                                               Replace("<<IdentificacionEmpleado>>", Sesion.IdentificacionUsuario).
                                                               Replace("<<FechaFirma>>", System.DateTime.Now.ToShortDateString()), false);
                                            }
                                            else
                                            {
                                                if (gPlan != null)
                                                {
                                                    ClassList.TEXTO_CONTRATO = gPlan.pla_PlantContrato;
                                                }
                                            }

                                            ClassList.contra = r["contra"].ToString();
                                            ClassList.contractType = Convert.ToInt32(r["gim_codigo_contrato"].ToString());

                                            string cllivi_huella_visita_guiada = "";
                                            string liviFirmaCliente = "";
                                            string cont_firma_responsable = "";
                                            string firmaAcudiente = "";
                                            string huellaAcudiente = "";


                                            //Contract information to attach PDF
                                            gim_contrato ContractGym = new gim_contrato();
                                            gim_detalle_contrato Contrato = new gim_detalle_contrato();
                                            // Images are read back from the stored record rather
                                            // than the request, so the report shows what was
                                            // saved. Each image present becomes Base64 text;
                                            // absent ones stay empty.
                                            ContractGym = GContratB.ContratoGymToSend(Sesion.cdgimnasio, tipocontrato);
                                            Contrato = GContratB.ContratoDetalleGym(Sesion.cdgimnasio, cdcontrato);

                                            if (Contrato.dtcont_firma_cliente != null)
                                            {
                                                var bytes = Contrato.dtcont_firma_cliente.ToArray();
                                                liviFirmaCliente = System.Convert.ToBase64String(bytes);
                                            }

                                            if (Contrato.dtcont_huella_cliente != null)
                                            {
                                                var bytes = Contrato.dtcont_huella_cliente.ToArray();
                                                cllivi_huella_visita_guiada = System.Convert.ToBase64String(bytes);
                                            }

                                            if (ContractGym != null)
                                            {
                                                if (ContractGym.cont_firma_responsable != null)
                                                {
                                                    var bytes = ContractGym.cont_firma_responsable.ToArray();
                                                    cont_firma_responsable = System.Convert.ToBase64String(bytes);
                                                }
                                            }

                                            if (Contrato.dtcont_firma_acudiente != null)
                                            {
                                                var bytes = Contrato.dtcont_firma_acudiente.ToArray();
                                                firmaAcudiente = System.Convert.ToBase64String(bytes);
                                            }

                                            if (Contrato.dtcont_huella_acudiente != null)
                                            {
                                                var bytes = Contrato.dtcont_huella_acudiente.ToArray();
                                                huellaAcudiente = System.Convert.ToBase64String(bytes);
                                            }

                                            ClassList.FIRMA_CLIENTE = liviFirmaCliente;
                                            ClassList.Huella_Cliente = cllivi_huella_visita_guiada;
                                            ClassList.FIRMA_ACUDIENTE = firmaAcudiente;
                                            ClassList.Huella_Acudiente = huellaAcudiente;
                                            ClassList.Title = r["Title"].ToString();
                                            ClassList.cont_firma_responsable = cont_firma_responsable;
                                            l_ClassList.Add(ClassList);
                                            break;
                                        }

                                    }
                                }
                                else
                                {
                                    throw new Exception("No se pudo cargar los datos para guardar la firma.");
                                }

                            }
                        }
                        else
                        {
                            throw new Exception("El cliente no tiene plan vigente, por lo tanto no tiene contratos por firmar");
                        }
                    }
                }
            }
            else
            {
                throw new Exception("No se encontraron contratos para firmar.");
            }

            return true;
        }
        /// <summary>
        /// Drops the first 22 characters of the input and decodes the rest from Base64. Any
        /// exception, whether from null input, input shorter than 22 characters or invalid Base64,
        /// makes it return null instead of throwing.
        /// </summary>
        public static byte[] Base64ToImage(string base64String)
        {
            // Convert Base64 String to byte[]

            try
            {
                base64String = base64String.Remove(0, 22);
                byte[] imageBytes = Convert.FromBase64String(base64String);
                return imageBytes;
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Stores questionnaire answers for detail cdcontrato from two pipe-separated lists matched
        /// by position: Pregunta holds question ids and PreguntaResp the answers as boolean text.
        /// For "12|15|" with "true|false|" it inserts question 12 answered true and question 15
        /// answered false, and skips the empty last segment. Nothing is stored when Pregunta is
        /// null or empty.
        /// </summary>
        static void DetallePreguntas(int gymId,
                                     int cdcontrato,
                                     string Pregunta,
                                     string PreguntaResp,
                                     int intsucursal)
        {
            ContratoFirmaBll GymContratoBLL = new ContratoFirmaBll();


            if (!string.IsNullOrEmpty(Pregunta))
            {

                string[] substrings = Pregunta.Split('|');

                string[] substringsR = PreguntaResp.Split('|');

                if (substrings.Length > 0)
                {
                    int j = 0;

                    foreach (var item in substrings)
                    {
                        //VALIDO QUE VIENEN DATOS
                        if (item.ToString().Trim() != string.Empty)
                        {
                            gim_detalle_preguntas gDetallePreguntas = new gim_detalle_preguntas();
                            gDetallePreguntas.cdgimnasio = gymId;
                            // Every answer row gets the same fixed replication string and the same
                            // replication flag values.
                            gDetallePreguntas.bits_replica = "111111111111111111111111111111";
                            gDetallePreguntas.bool_modificado_replica = true;
                            gDetallePreguntas.detpreg_Fkdetallecontrato = cdcontrato;
                            // A non-numeric id, an answer that is not true or false text, or fewer
                            // answers than ids makes these conversions throw, after earlier
                            // answers were already inserted.
                            gDetallePreguntas.detpreg_Fkpregunta = Convert.ToInt32(item.ToString());
                            gDetallePreguntas.detpreg_modificado = 1;
                            gDetallePreguntas.detpreg_sino = Convert.ToBoolean(substringsR[j].ToString());
                            gDetallePreguntas.dtpreg_sucursalId = intsucursal;
                            GymContratoBLL.InsertarPreguntaDetalle(gDetallePreguntas);
                        }

                        // j advances for blank segments too, which keeps ids and answers aligned
                        // by position.
                        j++;
                    }

                }
            }

        }

        /// <summary>
        /// Emails a contract download link to correo. Returns false when IdentificacionUsuario is
        /// empty or when any exception occurs, and true once the send call has been made, whatever
        /// that call reports.
        /// </summary>
        protected static bool EnvioCorreo(string IdentificacionUsuario, string nombre, string correo, int cdgimnasio,
                                            string cdContrato, string TipoContrato)
        {
            bool salida = false;

            try
            {
                GimnasioBll GymDataBLL = new GimnasioBll(cdgimnasio);
                gim_gimnasio Gym = GymDataBLL.GetGymById(cdgimnasio);

                string NombreGimnasio = "";
                if (Gym != null)
                {
                    if (Gym.gim_nombre_gimnasio != null)
                        NombreGimnasio = Gym.gim_nombre_gimnasio.Trim();
                }

                if (IdentificacionUsuario != "")
                {
                    EnvioMail GymEmail = new EnvioMail();
                    string texto = "";
                    string HtmLink = "";
                    // The link base is the current request's scheme, host and port plus the
                    // application path.
                    string sHostName = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath;
                    string app = sHostName + "/Cliente/DescargaContratos/Contrato.aspx";

                    // Only the exact label "Contrato por Plan", which GuardarActualizar gives to
                    // type 4 when no type record is found, selects the plan download page.
                    if (TipoContrato == "Contrato por Plan")
                    {
                        app = sHostName + "/Cliente/DescargaContratos/ContratoPlan.aspx";
                    }

                    // The query carries the gym id, client identification, contract id and the
                    // type label with spaces turned into underscores, so "Contrato por Plan"
                    // becomes Contrato_por_Plan.
                    HtmLink = "<a href='" + app + "?id=" + cdgimnasio + "&cli=" + IdentificacionUsuario + "&idC=" + cdContrato + "&T=" + TipoContrato.Replace(" ", "_") + "'>Descargar</a>";
                    string Url_Memebresia = app + "?id=" + cdgimnasio + "&cli=" + IdentificacionUsuario + "&idC=" + cdContrato + "&T=" + TipoContrato.Replace(" ", "_");
                    texto = "<h4>Hola!</h4> ##NombreCliente## !\r\n                                <br/> Puedes ##LinkCont## tu ##TipoContrato##,\r\n                               <br/>El el siguiente link: \r\n                                 ##Link##   \r\n                                <br/>Es recomendable comenzar la descarga con Google Chrome  \r\n                               <br/>Puedes imprimirlo o guardarlo como .PDF\r\n                               <br/>Por favor no responder este email, es informativo.";

                    // Each placeholder is replaced in its written, lowercase and uppercase forms;
                    // the written form of the name uses the untrimmed value, while the other two
                    // use trimmed values.
                    texto = texto.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                    texto = texto.Replace("##TipoContrato##", TipoContrato.Trim()).Replace("##TipoContrato##".ToLower(), TipoContrato.Trim()).Replace("##TipoContrato##".ToUpper(), TipoContrato.Trim());
                    texto = texto.Replace("##LinkCont##", HtmLink.Trim()).Replace("##LinkCont##".ToLower(), HtmLink.Trim()).Replace("##LinkCont##".ToUpper(), HtmLink.Trim());
                    texto = texto.Replace("##Link##", Url_Memebresia.Trim()).Replace("##Link##".ToLower(), Url_Memebresia.Trim()).Replace("##Link##".ToUpper(), Url_Memebresia.Trim());
                    GymEmail.Enviar_Correo_Desde_Gimnasio(cdgimnasio, correo, NombreGimnasio + " - ¡Descarga tu contrato!", texto);
                    salida = true;
                }

                return salida;
            }
            catch (Exception)
            {
                return false;
            }

        }


        /// <summary>
        /// Lists additional charges for invoice nfactura through SELECCIONACOBROADIFACT. Returns
        /// null rather than an empty list when no rows come back, and codcobro must parse as an
        /// integer.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<CobroAdicional> CobroAdicionalListCliente(string nfactura)
        {
            global::NorriVo.Core.Session.ObjSession Sesion = new global::NorriVo.Core.Session.ObjSession();
            Sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Sesion == null)
            {
                throw new Exception("SesionMuerta");
            }

            ContratoFirmaBll GymContratoBLL = new ContratoFirmaBll();

            List<CobroAdicional> l_ListaCobro = new List<CobroAdicional>();
            DataTable dtResultado = new DataTable("tblResultado");
            dtResultado = GymContratoBLL.ConsultaSp("SELECCIONACOBROADIFACT", nfactura, 0, Sesion.cdgimnasio);

            if (dtResultado.Rows.Count > 0)
            {
                for (int i = 0; i < dtResultado.Rows.Count; i++)
                {
                    CobroAdicional _list = new CobroAdicional();
                    _list.idCobroAdicional = Convert.ToInt32(dtResultado.Rows[i]["codcobro"].ToString());
                    _list.cobroAdicional = dtResultado.Rows[i]["Cobro"].ToString();
                    l_ListaCobro.Add(_list);
                }
            }
            else
            {
                return null;
            }
            return l_ListaCobro;
        }

        /// <summary>
        /// Emails a client the link to the virtual signing page, using the gym's email format
        /// stored under that name. The link carries the gym id and the identification as given, and
        /// the method returns what the send call returns.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool EnvioCorreoContratoFirmaVirtual(string identificacion)
        {
            global::NorriVo.Core.Session.ObjSession Sesion = new global::NorriVo.Core.Session.ObjSession();
            Sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (Sesion == null)
            {
                throw new Exception("SesionMuerta");
            }

            int cdgimnasio = Sesion.cdgimnasio;
            EnvioMail GymEmail = new EnvioMail();

            GimnasioBll GimnasioBLL = new GimnasioBll(cdgimnasio);
            ClientesBll GClient = new ClientesBll(Sesion.cdgimnasio);
            FormatoCorreoBll GFormatBLL = new FormatoCorreoBll(cdgimnasio);

            gim_gimnasio gGim = GimnasioBLL.GetGymById(cdgimnasio);
            gim_clientes gClient = new gim_clientes();
            // A client not found in this gym makes the next line throw, because cli_mail is read
            // without a check.
            gClient = GClient.GetClienteByIdentificacionYGym(identificacion, cdgimnasio);
            string Correo = gClient.cli_mail;
            string url_firma_virtual = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/FirmaVirtual/FirmadeContratoVirtual.aspx?id=" + cdgimnasio.ToString() + "&cc=" + identificacion;

            string asusnto = "Firma de contratos y formatos de Gymsoft";
            string texto = GFormatBLL.GetCuerpoFormato("Enlace para firma virtual de contratos y formatos", cdgimnasio);

            // With no stored format the body stays null or empty and is still passed to the send
            // call.
            if (!string.IsNullOrEmpty(texto))
            {
                // Only the trimmed first name fills the name placeholder here.
                texto = texto.Replace("##NombreCliente##", gClient.cli_nombres.Trim()).Replace("##NombreCliente##".ToLower(), gClient.cli_nombres.Trim()).Replace("##NombreCliente##".ToUpper(), gClient.cli_nombres.Trim());
                texto = texto.Replace("##LinkFirmaVirtual##", url_firma_virtual);
            }

            if (GymEmail.Enviar_Correo_Desde_Gimnasio(cdgimnasio, Correo, asusnto, texto))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Invoice row for the signing screen; every value is text, including the date already
        /// formatted as a short date.
        /// </summary>
        public class FacturaList
        {
            public string Factura
            {
                get;
                set;
            }
            public string Producto
            {
                get;
                set;
            }
            public string Fecha_Compra
            {
                get;
                set;
            }
            public string Dian
            {
                get;
                set;
            }
            public string Cobro
            {
                get;
                set;
            }
            public string codcobro
            {
                get;
                set;
            }
        }
        /// <summary>
        /// Filled contract returned to the page: code, final text, responsible signature as Base64
        /// and contract type code. The methods here never set updateSave or cuestionario.
        /// </summary>
        public class DatoContrato
        {
            public int cont_codigo
            {
                get;
                set;
            }

            public string cont_texto
            {
                get;
                set;
            }

            public string cont_firma_responsable
            {
                get;
                set;
            }

            public bool updateSave
            {
                get;
                set;
            }

            public int int_fkTipoContrato
            {
                get;
                set;
            }

            public string cuestionario
            {
                get;
                set;
            }

        }



        /// <summary>
        /// One contract entry in the client's to-sign list. tipo holds either the stored-procedure
        /// type value or the display name, depending on which branch built the entry, and activar
        /// false marks entries that cannot be signed now.
        /// </summary>
        public class ClientesPlanV
        {
            public string tipo { get; set; }
            public string plusu_numero_fact { get; set; }
            public string cli_identifi { get; set; }
            public bool bithuella { get; set; }
            public string CLIENTE { get; set; }
            public string intcontrato { get; set; }
            public string contrato { get; set; }
            public bool activar { get; set; }
            //AGREGO CAMBIOS PARA IDENTIFICAR SI DEBO CONTRATOS PRESENTAR ACUDIENTES
            public bool? solicitarAcudiente { get; set; }
            /// <summary>
            /// Guardian id and name are filled only when a guardian is requested;
            /// solicitarAcudiente stays null otherwise.
            /// </summary>
            public string idAcudiente { get; set; }
            public string nombreAcudiente { get; set; }
        }
        /// <summary>
        /// Request payload for GuardarActualizar. tipo is a comma list of contract type codes, and
        /// the image fields are strings that Base64ToImage decodes. cuestionario and
        /// cuestionarioRespuesta are the pipe lists read by DetallePreguntas, and the chk flags
        /// choose the capture mode.
        /// </summary>
        public class gimdetalle_contrato
        {

            public int dtcont_FKcontrato
            {
                get;
                set;
            }

            /// <summary>
            /// The client identification arrives as a number and is turned into text with ToString
            /// for every lookup.
            /// </summary>
            public double dtcont_doc_cliente
            {
                get;
                set;
            }

            public string dtcont_huella_cliente
            {
                get;
                set;
            }

            public int dtcont_numero_plan
            {
                get;
                set;
            }

            public int dtcont_tipo_plan
            {
                get;
                set;
            }

            public int dtcont_sucursal_plan
            {
                get;
                set;
            }

            public int cdgimnasio
            {
                get;
                set;
            }

            public int dtcont_fkdia_codigo
            {
                get;
                set;
            }

            public bool bool_modificado_replica
            {
                get;
                set;
            }

            public string bits_replica
            {
                get;
                set;
            }

            public string dtcont_txtContrato
            {
                get;
                set;
            }

            public string dtcont_firma_cliente
            {
                get;
                set;
            }

            /// <summary>
            /// Used only when the client record has no guardian field set or no client is found.
            /// </summary>
            public bool dtcont_firmado_acudiente
            {
                get;
                set;
            }

            public int dtcont_modificado
            {
                get;
                set;
            }

            public int dtcont_numcontrato
            {
                get;
                set;
            }
            public string cuestionario
            {
                get;
                set;
            }

            public string cuestionarioRespuesta
            {
                get;
                set;
            }

            public string tipo
            {
                get;
                set;
            }

            public bool chkFingerprintValue
            {
                get;
                set;
            }

            public bool chkSignvalue
            {
                get;
                set;
            }

            public bool chkFirmaVirtual
            {
                get;
                set;
            }

            public string dtcont_huella_acudiente { get; set; }

            public string dtcont_firma_acudiente { get; set; }

            public string Id_Acudiente { get; set; }

            public string nombre_Acudiente { get; set; }

        }
    }
}
