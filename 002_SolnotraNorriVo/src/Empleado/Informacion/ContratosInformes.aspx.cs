/*
 * Backs an employee-facing contract report page in ASP.NET Web Forms. On the first non-postback
 * load it builds HTML option strings for contract types and companies, and reads the report day
 * limit from configuration, exposing all of these through public fields. Later work goes through
 * static page methods called from client script: CargarReporte lists contracts for a filter, and
 * GetContractsToPrint returns full contract detail with signatures and fingerprints encoded as
 * base64. Other page methods supply header data, questions, clients, branches and sellers. Each
 * WebMethod reads the employee session stored under "Empleado", throws when it is missing, and
 * scopes its queries by that session's gym code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System.Text;
using System.IO;
using System.Data;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    /// <summary>
    /// Page class whose public string fields are filled during the first load and read by the
    /// markup, while its static WebMethods serve later requests without touching those fields.
    /// </summary>
    public class Empleado_Informacion_ContratosInformes : System.Web.UI.Page
    {

        public string ListSucursales = "";
        public string ListTipocontrato = "";
        /// <summary>
        /// Option markup for the company select. It starts with a "Seleccione" placeholder when the
        /// user has configured entry branches, and with "Todas" otherwise.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user has at least one configured entry branch, otherwise it
        /// keeps its empty default.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Largest number of days the report range may cover, kept as text for the markup. It is
        /// "31" unless configuration supplies intLimitNumberDaysReports.
        /// </summary>
        public string diasReporte = "31";

        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession sesionUser = new ObjSession();
            // The session object may be null; the cast then yields null rather than throwing.
            sesionUser = (ObjSession)Session["Empleado"];

            if (!IsPostBack)
            {
                // With no valid session the method returns here, so every public field keeps its
                // default value.
                if (!RegistrarSesion.ValidarSiHaySesion())
                {
                    return;
                }
                // Fills ListTipocontrato for the gym code taken from the session.
                cargarDatosCombos(sesionUser.cdgimnasio);
                if (sesionUser != null)
                {
                   
                    DataTable dtSuc = new DataTable("dtSuc");
                    int user_Sucursal_Permitida = sesionUser.intSucursal_Permitida;
                    int cdGim = sesionUser.cdgimnasio;
                    string usuarioLog = sesionUser.IdentificacionUsuario;
                    bool sucUserConfigurado = false;
                    global::NorriVo.Core.DAL.tblConfiguracion configuracion = new global::NorriVo.Core.DAL.tblConfiguracion();
                    global::NorriVo.Core.BLL.ConfiguracionBll configuracionBll = new global::NorriVo.Core.BLL.ConfiguracionBll(cdGim);
                    configuracion = configuracionBll.GetConfiguration(cdGim);
                    if (configuracion != null)
                    {
                        // Only a configured limit replaces the default. For example, a stored 60
                        // gives "60", while a missing value leaves "31".
                        if (configuracion.intLimitNumberDaysReports.HasValue)
                        {
                            this.diasReporte = configuracion.intLimitNumberDaysReports.HasValue == false ? "31" : configuracion.intLimitNumberDaysReports.ToString();
                        }
                    }

                    SucursalesIngresoUsrBll objSucursalIngreso = new SucursalesIngresoUsrBll(cdGim);
                    List<User_Branches_Entry> lUserEntryBranch = new List<User_Branches_Entry>();

                    // Only users whose intSucursal_Permitida is above 0 are checked for entry
                    // branches. Such a user with an empty branch list still falls through to the
                    // full company list below.
                    if (user_Sucursal_Permitida > 0)
                    {
                        lUserEntryBranch = objSucursalIngreso.List_User_Branches_Entry(cdGim, usuarioLog);
                        if (lUserEntryBranch.Count > 0)
                        {
                            sucUserConfigurado = true;
                        }
                    }

                    if (sucUserConfigurado)
                    {
                        ConfiguradoSuc = "SI";
                  
                        // The "EmpresaSucursal" mode returns rows with ID and DESCRIPCION columns,
                        // here used as the company value and label for this user.
                        dtSuc = objSucursalIngreso.TablaSucursalIngresoUsuario(cdGim, usuarioLog, "EmpresaSucursal", "", 0, false, 0, 0);
                        // The placeholder has an empty value and there is no "all companies"
                        // option, so a user with configured branches has to pick one company.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dtSuc != null && dtSuc.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtSuc.Rows.Count; i++)
                            {
                                String value = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                                String id = dtSuc.Rows[i]["ID"].ToString();
                                ListEmpresa = ListEmpresa + "<option value='" + id + "'>" + value + "</option>";
                               
                            }
                        }
                    }
                    else
                    {
                        EmpresasBll empresasBll = new EmpresasBll();
                        List<gim_empresas> empresas = empresasBll.ListsRazonSocialGym(sesionUser.cdgimnasio);
                        // Value 0 stands for all companies. The options that follow use the
                        // company NIT as value and the business name as label.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (gim_empresas empresa in empresas)
                        {
                            ListEmpresa = ListEmpresa + "<option value='" + empresa.gim_nit + "'>" + empresa.gim_razon_social + "</option>";
                        }
                    }
                }
            }
        }
        private void cargarDatosCombos(int cdGimnasioAct)
        {
            //Obteniendo tipos de contratos
            ContratoBll contratoBll = new ContratoBll(cdGimnasioAct);
            List<gim_tipo_contrato> tipocontrato = contratoBll.getTipoContratos(cdGimnasioAct);

            ListTipocontrato += "<option value='0' selected>Todos</option>";
            foreach (gim_tipo_contrato tip in tipocontrato)
            {
                ListTipocontrato += "<option value='" + tip.gim_codigo_contrato + "'>" + HttpUtility.HtmlEncode(tip.gim_descripcion) + "</option>";
            }
        }

        /// <summary>
        /// Turns plain text into an HTML fragment. Each space becomes " &amp;nbsp;" so runs of
        /// spaces survive rendering. When allow is false, &lt;, &gt; and double quotes are escaped.
        /// Every line, including the last, gets "&lt;br&gt;" appended. For example, "a  b\nc"
        /// becomes "a &amp;nbsp; &amp;nbsp;b&lt;br&gt;c&lt;br&gt;", and an empty string returns an
        /// empty string.
        /// </summary>
        public static string parsetext(string text, bool allow)
        {
            StringBuilder sb = new StringBuilder(text);
            sb.Replace(" ", " &nbsp;");
            if (!allow)
            {
                sb.Replace("<", "&lt;");
                sb.Replace(">", "&gt;");
                sb.Replace("\"", "&quot;");

            }
            StringReader sr = new StringReader(sb.ToString());
            StringWriter sw = new StringWriter();
            // Peek returns -1 once the reader is exhausted. ReadLine strips the line ending, which
            // is then replaced by "<br>".
            while (sr.Peek() > -1)
            {
                String temp = sr.ReadLine();
                sw.Write(temp + "<br>");
            }
            return sw.GetStringBuilder().ToString();
        }

        /// <summary>
        /// Row object serialized to JSON for the client. CargarReporte fills only the list columns,
        /// while GetContractsToPrint fills the print detail. Its signature and fingerprint fields
        /// hold base64 text of the stored bytes.
        /// </summary>
        public class LlenarReporte
        {
            public string ID { get; set; }
            public string NOMBRE { get; set; }
            public string CONTRATO { get; set; }
            public string FECHA { get; set; }
            public string TIPOPLAN { get; set; }
            public string NUMEROPLAN { get; set; }
            public string TIPOCONTRATO { get; set; }
            public string TIPOFIRMA { get; set; }
            public string SUCURSAL { get; set; }
            public string TEXTO_CONTRATO { get; set; }
            public string FIRMA_CLIENTE { get; set; }
            public string Huella_Cliente { get; set; }
            public string Title { get; set; }
            public string cont_firma_responsable { get; set; }
            public string contra { get; set; }
            public string planName { get; set; }
            public string dateSending { get; set; }
            public string clientEmail { get; set; }
            public string contractTypeName { get; set; }
            public string clientId { get; set; }
            public string attendant { get; set; }
            public string branchName { get; set; }
            public string urlClientImage { get; set; }
            public string FIRMA_ACUDIENTE { get; set; }
            public string Huella_ACUDIENTE { get; set; }
            //Nuevos campos detalle contrato
            public string sedeCompraPlan { get; set; }
            public string tipoDocumento { get; set; }
            public string nombrePlan { get; set; }
            public string costoPlan { get; set; }
            public string correo { get; set; }
            public string fechaInicioPlan { get; set; }
            public string valorCuotaDeAdministracion { get; set; }
            public string fechaCobroRecurrente { get; set; }
            public string identificacionEmpleado { get; set; }
            public string nombreEmpleado { get; set; }
            public string direccionCliente { get; set; }
            public string celularCliente { get; set; }
            public string ciudadCliente { get; set; }
            public string tipoPlan { get; set; }
            public string fechaCompraPlan { get; set; }
            public string fechaVencimientoPlan { get; set; }
            public string nombreSucursal { get; set; }


        }

        /// <summary>
        /// Filter posted by the client for CargarReporte. The two dates arrive as text and are
        /// parsed on the server, and tipocontrato uses the same codes as the contract type options.
        /// </summary>
        public class ConsultaReporte
        {
            public string Fechadesde { get; set; }
            public string Fechahasta { get; set; }
            public string identificacion { get; set; }
            public int sucursales { get; set; }
            public int tipocontrato { get; set; }
            public string ddlcomercialEmpleado { get; set; }
        }

        /// <summary>
        /// One question and its answer for a contract, as returned by Preguntas.
        /// </summary>
        public class Preg
        {
            public String Contrato { get; set; }
            public String Pregunta { get; set; }
            public String Respuesta { get; set; }
        }

        /// <summary>
        /// Header data for the printed report: company, NIT, current date and time, phone, address
        /// and logo path.
        /// </summary>
        public class Datos
        {
            public String EMPRESA { get; set; }
            public String NIT { get; set; }
            public String FECHA { get; set; }
            public String HORA { get; set; }
            public String TELEFONO { get; set; }
            public String DIRECCION { get; set; }
            public String LOGO { get; set; }
        }

        #region Métodos Ajax
        /// <summary>
        /// Loads detail rows for the chosen contract ids and maps each row to a LlenarReporte. It
        /// classifies how the client signed, converts signature and fingerprint bytes to base64 so
        /// they can travel in JSON, and builds the client photo URL. A null or empty table gives an
        /// empty list.
        /// </summary>
        [WebMethod]
        public static List<LlenarReporte> GetContractsToPrint(List<int> contractsToPrint ) {

            ObjSession sesionUser = new ObjSession();
            sesionUser = (ObjSession)HttpContext.Current.Session["Empleado"];

            List<LlenarReporte> ListContracts = new List<LlenarReporte>();
            if (sesionUser == null) throw new Exception("DeadSession");
            ContratoBll ContratosBll = new ContratoBll(sesionUser.cdgimnasio);
            DataTable DT = new DataTable();

            byte[] contstr = null;
            byte[] contFingerprint = null;
            byte[] conthuella = null;
            byte[] contFingerprintAcudiete = null;

            string base64ClientSign = string.Empty;
            string base64ClientFingerprint = string.Empty;
            string base64AcudienteSign = string.Empty;
            string base64AcudienteFingerprint = string.Empty;

            if (sesionUser == null) throw new Exception("DeadSession");

            // One row is expected per contract to print, carrying the text, plan, client, branch
            // and signature columns read below.
            DT = ContratosBll.GetContractTosToPrint(sesionUser.cdgimnasio, contractsToPrint);
            
            if(DT != null && DT.Rows.Count > 0)
            {
                foreach (DataRow dr in DT.Rows)
                {
                    LlenarReporte entidadReporte = new LlenarReporte();
                    gim_detalle_contrato detalleContrato = new gim_detalle_contrato();

                    // These holders are reset on each row so that bytes from the previous contract
                    // cannot leak into this one.
                    contstr = null;
                    conthuella = null;
                    base64ClientSign = string.Empty;
                    base64ClientFingerprint = string.Empty;

                    entidadReporte.clientId = dr["clientId"].ToString();
                    entidadReporte.NOMBRE = dr["name"].ToString();
                    entidadReporte.TIPOCONTRATO = dr["contractType"].ToString();
                    entidadReporte.ID = (dr["signId"]).ToString();
                    // The date and hour columns are joined with a space, for example "2024-01-05"
                    // and "10:30" give "2024-01-05 10:30".
                    entidadReporte.FECHA = dr["signDate"].ToString() + " " + dr["signHour"].ToString();
                    entidadReporte.NUMEROPLAN = dr["invoiceId"].ToString();
                    entidadReporte.TIPOPLAN = dr["planType"].ToString();

                    //nuevos datos
                    entidadReporte.sedeCompraPlan = dr["nombreSedeComproPlan"].ToString();
                    entidadReporte.tipoDocumento = dr["tipoIdentificacion"].ToString();
                    entidadReporte.nombrePlan = dr["nombrePlan"].ToString();
                    entidadReporte.costoPlan = dr["costoPlan"].ToString();
                    entidadReporte.correo = dr["correo"].ToString();
                    entidadReporte.fechaInicioPlan = dr["fechaInicioPlan"].ToString();
                    entidadReporte.valorCuotaDeAdministracion = dr["ValorCuotaDeAdministracion"].ToString();
                    entidadReporte.fechaCobroRecurrente = dr["FechaCobroRecurrente"].ToString();
                    // The employee fields come from the session, that is, from the user requesting
                    // the print, not from the contract row.
                    entidadReporte.identificacionEmpleado = sesionUser.IdentificacionUsuario;
                    entidadReporte.nombreEmpleado = sesionUser.NombreUsuario + " " + sesionUser.ApellidoUsuario;
                    entidadReporte.direccionCliente = dr["cli_direccio"].ToString();
                    entidadReporte.celularCliente = dr["cli_celular"].ToString();
                    entidadReporte.ciudadCliente = dr["ciu_nombre"].ToString();
                    entidadReporte.tipoPlan = dr["tipoPlan"].ToString();
                    entidadReporte.fechaCompraPlan = dr["fechaCompraPlan"].ToString();
                    entidadReporte.fechaVencimientoPlan = dr["fechaVencimientoPlan"].ToString();
                    entidadReporte.nombreSucursal = dr["suc_strNombre"].ToString();
                    //Validar Firmas/HuellasDactilares

                    //HUELLA CON FIRMA VALIDAS
                    if (!Convert.IsDBNull(dr["clientFingerprint"]) && !Convert.IsDBNull(dr["clientSign"]))
                    {
                        entidadReporte.TIPOFIRMA = "Ambos";
                    }
                    else if (!Convert.IsDBNull(dr["clientFingerprint"]))
                    {

                        entidadReporte.TIPOFIRMA = "Huella";
                    }
                    //FIRMA
                    else if (!Convert.IsDBNull(dr["clientSign"]))
                    {
                        entidadReporte.TIPOFIRMA = "Firma Digital";
                    }
                    //PINTAR FIRMA / HUELLA

                    switch (entidadReporte.TIPOFIRMA)
                    {
                        case "Huella":
                            conthuella = (byte[])dr["clientFingerprint"];
                            break;

                        case "Firma Digital":
                            contstr = (byte[])dr["clientSign"];
                            break;

                        case "Ambos":
                            conthuella = (byte[])dr["clientFingerprint"];
                            contstr = (byte[])dr["clientSign"];
                            break;
                    }


                    if (contstr != null)
                    {
                        base64ClientSign = Convert.ToBase64String(contstr);
                    }

                    if (conthuella != null)
                    { 
                        base64ClientFingerprint = Convert.ToBase64String(conthuella);
                    }

                    //valido que contenga info dentro de la variable firma
                    if (base64ClientSign != null)
                    {
                        // The base64 holders start as empty strings, so a contract without a
                        // client signature or fingerprint gets an empty string in these fields
                        // rather than null.
                        entidadReporte.FIRMA_CLIENTE = base64ClientSign;
                    }

                    if (base64ClientFingerprint != null)
                    {
                        entidadReporte.Huella_Cliente = base64ClientFingerprint;
                    }

                    entidadReporte.Title = dr["title"].ToString();
                    entidadReporte.attendant = dr["attendant"].ToString();
                    entidadReporte.branchName = dr["branchName"].ToString();
                    entidadReporte.TEXTO_CONTRATO = dr["contractText"].ToString(); 



                    // The responsible-party signature reuses contstr and base64ClientSign. This
                    // happens after the client values were copied into the entity, so
                    // FIRMA_CLIENTE is not affected.
                    if (!Convert.IsDBNull(dr["responsableSign"]))
                    {
                        contstr = (byte[])dr["responsableSign"];
                        if (contstr != null)
                        {
                            base64ClientSign = Convert.ToBase64String(contstr);
                            if (base64ClientSign != null)
                            {
                                entidadReporte.cont_firma_responsable = base64ClientSign;
                            }
                        }
                    }

                    //FIRMAS Y HUELLAS ACUDIENTE
                    //FIRMA ACUDIENTE
                    if (!Convert.IsDBNull(dr["AcudienteSign"]))
                    {

                        contFingerprint = (byte[])dr["AcudienteSign"];
                        base64AcudienteSign = Convert.ToBase64String(contFingerprint);
                        entidadReporte.FIRMA_ACUDIENTE = base64AcudienteSign;
                    }

                    //HUELLA ACUDIENTE
                    if (!Convert.IsDBNull(dr["AcudienteFingerprint"]))
                    {
                        contFingerprintAcudiete = (byte[])dr["AcudienteFingerprint"];
                        base64AcudienteFingerprint = Convert.ToBase64String(contFingerprintAcudiete);
                        entidadReporte.Huella_ACUDIENTE = base64AcudienteFingerprint;
                    }

                    entidadReporte.contractTypeName = dr["contractTypeName"].ToString();
                    entidadReporte.urlClientImage = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/images/FotosUsuarios/" + sesionUser.cdgimnasio + "/" + dr["clientId"].ToString() + ".jpg";
                    
                    ListContracts.Add(entidadReporte);
                }
            }
            return ListContracts;
        }

        /// <summary>
        /// Returns the list view of contracts matching the filter. It fills only name, type, plan,
        /// invoice, sign and send timestamps, email, contract number and type name.
        /// </summary>
        [WebMethod]
        public static List<LlenarReporte> CargarReporte(ConsultaReporte rpt)
        {
            ObjSession sesionUser = new ObjSession();
            sesionUser = (ObjSession)HttpContext.Current.Session["Empleado"];

            List<LlenarReporte> rprt = new List<LlenarReporte>();

            if (sesionUser == null) throw new Exception("DeadSession");

            // Convert.ToDateTime uses the server's current culture, so date text the culture
            // cannot parse throws a FormatException before any query runs.
            DateTime Fechadesde = Convert.ToDateTime(rpt.Fechadesde);
            DateTime Fechahasta = Convert.ToDateTime(rpt.Fechahasta);
            DataTable dt = new DataTable("XD");

            ContratoBll ContratosBll = new ContratoBll(sesionUser.cdgimnasio);
            // The logged-in user's identification is passed along with the filter values, so the
            // query can take into account who is asking.
            dt = ContratosBll.GetContracts(sesionUser.cdgimnasio,rpt.identificacion, 
                Fechadesde, Fechahasta, rpt.sucursales, rpt.tipocontrato, rpt.ddlcomercialEmpleado, sesionUser.IdentificacionUsuario);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    LlenarReporte llenarRep = new LlenarReporte();
                    llenarRep.NOMBRE = dr["clientName"].ToString();
                    llenarRep.TIPOCONTRATO = dr["contractType"].ToString();
                    llenarRep.planName = dr["planName"].ToString();
                    llenarRep.NUMEROPLAN = dr["invoiceId"].ToString();
                    llenarRep.FECHA = dr["signDate"].ToString() + " " + dr["signHour"].ToString();
                    llenarRep.dateSending = dr["dateSending"].ToString() + " " + dr["hourSending"].ToString();
                    llenarRep.clientEmail = dr["clientEmail"].ToString();
                    // In this list ID holds contractNumber, whereas GetContractsToPrint puts
                    // signId in the same field.
                    llenarRep.ID = dr["contractNumber"].ToString();
                    llenarRep.contractTypeName = dr["contractTypeName"].ToString();

                    rprt.Add(llenarRep);
                }
            }

            return rprt;
        }

        /// <summary>
        /// Returns a one-element list with the report header. The company name and NIT come from
        /// the session, and phone and address from the gym record. Date and time come from the
        /// server clock in the server culture's short formats.
        /// </summary>
        [WebMethod]
        public static List<Datos> CargarDatos()
        {
            ObjSession sesionUser = new ObjSession();
            sesionUser = (ObjSession)HttpContext.Current.Session["Empleado"];

            List<LlenarReporte> rprt = new List<LlenarReporte>();
            if (sesionUser == null) throw new Exception("DeadSession");

            List<Datos> dts = new List<Datos>();
            GimnasioBll gimnasioBll = new GimnasioBll(sesionUser.cdgimnasio);
            gim_gimnasio gimnasioTemp = new gim_gimnasio();
            gimnasioTemp = gimnasioBll.GetGymById(sesionUser.cdgimnasio);
            Datos data = new Datos();
            data.EMPRESA = sesionUser.NombreGimnasio;
            data.FECHA = DateTime.Now.ToShortDateString();
            data.HORA = DateTime.Now.ToShortTimeString();
            data.NIT = sesionUser.NitGimnasio;
            data.TELEFONO = gimnasioTemp.gim_telefono;
            data.DIRECCION = gimnasioTemp.gim_direccion;

            string logoPath = "";

            // With no image URL stored, LOGO is sent as an empty string instead of null.
            if (gimnasioTemp.url_imagen != null)
            {
                logoPath = gimnasioTemp.url_imagen;
            }
            data.LOGO = logoPath;

            dts.Add(data);

            return dts;
        }

        /// <summary>
        /// Passes the search text cc unchanged to the client lookup for the session's gym and
        /// returns the entities as they come back.
        /// </summary>
        [WebMethod]
        public static List<gim_clientes> cargarClientesGen(string cc)
        {
            ObjSession sesionUser = new ObjSession();
            sesionUser = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesionUser == null) throw new Exception("DeadSession");
            ClientesBll cliente = new ClientesBll(sesionUser.cdgimnasio);
            List<gim_clientes> x = cliente.getConsultaCliente(cc, sesionUser.cdgimnasio);
            return x;
        }
        
        /// <summary>
        /// Loads the question and answer rows for contract cdcontrato and maps each row to one
        /// Preg, keeping the order of the table.
        /// </summary>
        [WebMethod]
        public static List<Preg> Preguntas(int cdcontrato)
        {
            ObjSession sesionUser = new ObjSession();
            sesionUser = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (sesionUser == null) throw new Exception("SesionMuerta");

            ContratoBll ctrctBll = new ContratoBll(sesionUser.cdgimnasio);
            List<Preg> preg = new List<Preg>();
            DataTable das = new DataTable("tablaresultado");
            das = ctrctBll.getPreguntasDetalle(sesionUser.cdgimnasio, cdcontrato);

            foreach (DataRow dr in das.Rows)
            {
                Preg pregs = new Preg();
                pregs.Contrato = dr["Contrato"].ToString();
                pregs.Pregunta = dr["Pregunta"].ToString();
                pregs.Respuesta = dr["Respuesta"].ToString();
                preg.Add(pregs);
            }
            return preg;
        }

        /// <summary>
        /// Returns the branches of the company with the given NIT for a dropdown, using the same
        /// entry-branch check as Page_Load. Users with configured entry branches get only those
        /// branches, and everyone else gets all of the company's branches. Both lists are sorted by
        /// Description.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {

            ObjSession sesionUser = new ObjSession();
            sesionUser = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (sesionUser == null) throw new Exception("DeadSession");

            List<DropDownInfoEntityString> sucursales = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> listSucNit = new List<DropDownInfoEntityString>();
           
            DataTable dtSuc = new DataTable("dtSuc");
            int user_Sucursal_Permitida = sesionUser.intSucursal_Permitida;
            int cdGim = sesionUser.cdgimnasio;
            string usuarioLog = sesionUser.IdentificacionUsuario;

            bool sucUserConfigurado = false;

            SucursalesIngresoUsrBll objSucursalIngreso = new SucursalesIngresoUsrBll(cdGim);           
            List<User_Branches_Entry> lUserEntryBranch = new List<User_Branches_Entry>();
             

            // Users with intSucursal_Permitida of 0 or less skip the entry-branch lookup and
            // always get the full branch list.
            if (user_Sucursal_Permitida > 0)
            {
                lUserEntryBranch = objSucursalIngreso.List_User_Branches_Entry(cdGim, usuarioLog);
                if (lUserEntryBranch.Count > 0)
                {
                    sucUserConfigurado = true;
                }
            }

            if (sucUserConfigurado)
            {
                // "SucursalesIngreso" mode filtered by the trimmed NIT, so surrounding spaces sent
                // by the client do not change the match.
                dtSuc = objSucursalIngreso.TablaSucursalIngresoUsuario(cdGim, usuarioLog, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                if (dtSuc != null && dtSuc.Rows.Count > 0)
                {
                    for (int i = 0; i < dtSuc.Rows.Count; i++)
                    {
                        DropDownInfoEntityString sucNuevo = new DropDownInfoEntityString();
                        sucNuevo.Description = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                        sucNuevo.Value = dtSuc.Rows[i]["ID"].ToString();
                        sucursales.Add(sucNuevo);
                    }
                }
                // The sort uses the default culture-aware string comparison and keeps the original
                // order for equal descriptions.
                listSucNit = sucursales.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll sucBll = new SucursalesBll();
                sucursales = sucBll.GetDropDownListInfoNit(sesionUser.cdgimnasio,nit);
                listSucNit = sucursales.OrderBy(o => o.Description).ToList();
            }
           
            return listSucNit;
        }

        /// <summary>
        /// Dispatches a dropdown request by name. Only "Seller", matched case-sensitively, is
        /// recognized, and any other name returns null, which the client receives as a null JSON
        /// value.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession sesionUser = new ObjSession();
            sesionUser = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (sesionUser == null) throw new Exception("DeadSession");
            switch (ddlName)
            {
                case "Seller":

                    return GetlistSeller(sesionUser.cdgimnasio);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Not a WebMethod and does no session check itself, so it relies on the caller's gym code.
        /// It returns that gym's employees as dropdown items sorted by Description.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones utilidades = new Funciones();
            List<DropDownInfoEntityString> x = new List<DropDownInfoEntityString>();
            EmpleadosBll empleado = new EmpleadosBll(cdgimnasio);

            x = empleado.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> SortedList = x.OrderBy(o => o.Description).ToList();
            return SortedList;
        }
        #endregion
    }
}
