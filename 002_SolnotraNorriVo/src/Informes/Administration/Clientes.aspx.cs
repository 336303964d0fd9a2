/*
 * Serves a client report page whose state comes from the logged-in employee stored in
 * Session["Empleado"]. The first request sets the report day limit and builds the company dropdown
 * as HTML options in public fields. Static web methods then answer later requests, each rereading
 * that session entry and throwing without it. CargarSucursales lists branches for a chosen
 * company, GetDropDownInformation lists sellers, and consultarPermisosExportar reports a role's
 * form rights. GetClients runs the report and maps each result row through ConvertToListEntity
 * into a Clients object.
 */
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using NorriVo.Core.Session;
namespace Solnotra.NorriVo.Informes.Administration
{
    public partial class Clientes_ : System.Web.UI.Page
    {
        /// <summary>
        /// These fields are filled only on the first authenticated request. ListEmpresa holds
        /// ready-made option elements, and ConfiguradoSuc becomes "SI" only when the user has
        /// configured entry branches. diasReporte keeps "31" unless the gym configuration sets a
        /// day limit.
        /// </summary>
        public string ListEmpresa = "", ConfiguradoSuc = "", diasReporte = "31";

        /// <summary>
        /// Método carga inicial de la página
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no valid session the method returns at once, so all three public fields keep
            // their defaults.
            if (AppCode.RegistrarSesion.ValidarSiHaySesion() == false)
                return;
            else
            {
                ObjSession ObjSesion = new ObjSession();
                ObjSesion = (ObjSession)Session["Empleado"];
                // A new page instance is made per request and this block runs only on the first
                // one. On postbacks the public fields therefore stay at their initial values.
                if (!IsPostBack)
                {
                    if (ObjSesion != null)
                    {
                        DataTable dtsuc = new DataTable("dtSuc");
                        int sucpermitida = ObjSesion.intSucursal_Permitida, cdgimnasio = ObjSesion.cdgimnasio;
                        string usuario = ObjSesion.IdentificacionUsuario;
                        bool Existe = false;
                        tblConfiguracion ObjCfg = new tblConfiguracion();
                        ConfiguracionBll objBllCfg = new ConfiguracionBll(cdgimnasio);
                        // The configuration is read by gym code. A missing configuration or a null
                        // day limit leaves diasReporte at "31"; a limit of 60, for example, turns
                        // it into "60".
                        ObjCfg = objBllCfg.GetConfiguration(cdgimnasio);
                        if (ObjCfg != null)
                        {
                            if (ObjCfg.intLimitNumberDaysReports != null)
                            {
                                diasReporte = ObjCfg.intLimitNumberDaysReports == null ? "31" : ObjCfg.intLimitNumberDaysReports.ToString();
                            }
                        }

                        SucursalesIngresoUsrBll objbllsu = new SucursalesIngresoUsrBll(cdgimnasio);
                        List<User_Branches_Entry> ListSucIngreso = new List<User_Branches_Entry>();
                        // Restricted mode needs both a positive intSucursal_Permitida and at least
                        // one configured entry branch for this user. A positive flag with an empty
                        // list falls back to the full company list below.
                        if (sucpermitida > 0)
                        {
                            //buscar si esta configurado
                            ListSucIngreso = objbllsu.List_User_Branches_Entry(cdgimnasio, usuario);
                            if (ListSucIngreso.Count > 0)
                            {
                                Existe = true;
                            }
                        }
                        if (Existe)
                        {
                            ConfiguradoSuc = "SI";
                            // The "EmpresaSucursal" query returns DESCRIPCION/ID rows for the
                            // user's entry branches. The leading option has an empty value, so the
                            // user must pick a company; an empty result leaves only that option.
                            dtsuc = objbllsu.TablaSucursalIngresoUsuario(cdgimnasio, usuario, "EmpresaSucursal", "", 0, false, 0, 0);
                            ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                            if (dtsuc != null && dtsuc.Rows.Count > 0)
                            {
                                for (int i = 0; i < dtsuc.Rows.Count; i++)
                                {
                                    string text = dtsuc.Rows[i]["DESCRIPCION"].ToString();
                                    string value = dtsuc.Rows[i]["ID"].ToString();

                                    // Value and text are both HTML-encoded before being pasted
                                    // into markup, so a name such as A&B becomes A&amp;B.
                                    ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(value) + "'>" + HttpUtility.HtmlEncode(text) + "</option>";
                                }
                            }
                        }
                        else
                        {
                            EmpresasBll objBllEmp = new EmpresasBll();
                            List<gim_empresas> list = objBllEmp.ListsRazonSocialGym(ObjSesion.cdgimnasio);
                            // Unrestricted users get a preselected "Todas" option with value 0,
                            // followed by one option per company with the NIT as value and the
                            // business name as text.
                            ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                            foreach (gim_empresas enty in list)
                            {
                                ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(enty.gim_nit) + "'>" + HttpUtility.HtmlEncode(enty.gim_razon_social) + "</option>";
                            }
                        }
                    }
                }


            }
        }

        /// <summary>
        /// Metodo para obtener los datos de la grilla
        /// </summary>
        /// <param name="bitvalidadAsigPlan">Valida o no</param>
        [WebMethod]
        public static List<Clients> GetClients(int branchId, string clientId, DateTime startDate, DateTime endDate, bool bitvalidadAsigPlan, bool bitsi, bool bitno,bool bitPlanvigEnt, int estadoCliente,string ddlcomercialEmpleado)
        {
            // The session is checked before any query, so an expired login fails with "Debe
            // Iniciar Sesión." without reaching the business layer. The gym code and user
            // identification used below come from the session, not from the caller.
            ObjSession ObjSesion = new ObjSession();
            ClientesBll ObjClientesBll = new ClientesBll();
            List<Clients> lstDatosClientes = new List<Clients>();
            DataTable dtDatosClientes = new DataTable();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSesion == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }
            // Equal start and end dates pass; only a start after the end is rejected.
            if (startDate > endDate)
            {
                throw new Exception("La Fecha de Inicio debe ser menor o igual que la Fecha Final, por favor verifique e intente nuevo.");
            }
            // Every filter parameter is passed through unchanged, together with the gym code and
            // the employee's identification from the session.
            dtDatosClientes = ObjClientesBll.GetClientsToreport(ObjSesion.cdgimnasio, branchId, clientId, startDate, endDate, bitvalidadAsigPlan, bitsi, bitno, bitPlanvigEnt, estadoCliente, ddlcomercialEmpleado, ObjSesion.IdentificacionUsuario);
            // A null or empty table yields the empty list created above rather than null.
            if (dtDatosClientes != null && dtDatosClientes.Rows.Count > 0)
            {
                lstDatosClientes = ConvertToListEntity(dtDatosClientes);
            }
            return lstDatosClientes;
        }

        /// <summary>
        /// Metodo para convertir a entidad la grilla de la consulta de Clientes
        /// </summary>
        private static List<Clients> ConvertToListEntity(DataTable dt)
        {
            // Each row becomes one Clients object whose properties are all strings, and DBNull
            // values become empty strings through ToString. A column missing from the table makes
            // the indexer throw, so these names must match what GetClientsToreport returns.
            List<Clients> lstDatosClientes = new List<Clients>();
            foreach (DataRow row in dt.Rows)
            {
                Clients Entity = new Clients();
                Entity.Autoriza_el_uso_de_huella = row["autorizaHuella"].ToString();
                Entity.Autoriza_email = row["envioMail"].ToString();
                Entity.Autoriza_SMS = row["envioSMS"].ToString();
                Entity.Autoriza_envio_de_informacion = row["autorizaInfo"].ToString();
                Entity.Barrio = row["barrio"].ToString();
                Entity.Codigo_plan = row["planId"].ToString();
                Entity.Codigo_tarjeta = row["codCard"].ToString();
                Entity.Comercial = row["comercial"].ToString();
                Entity.Como_supo = row["howKnew"].ToString();
                Entity.Correo = row["mail"].ToString();
                Entity.Dia_Mes = row["dayMonth"].ToString();
                Entity.Direccion = row["clientAddress"].ToString();
                Entity.Documento = row["cli_identifiString"].ToString();
                Entity.Eps = row["eps"].ToString();
                Entity.Fecha_de_ingreso = row["dateEntry"].ToString();
                Entity.Fecha_de_nacimiento = row["dateBorn"].ToString();               
                Entity.Grupo = row["clientGroup"].ToString();
                Entity.Grupo_familiar = row["grupoFamiliar"].ToString();
                Entity.Hobbie = row["hobbie"].ToString();
                Entity.Identificacion_del_cliente = row["cli_identifi"].ToString();
                Entity.Locker = row["locker"].ToString();
                Entity.Nit_empresa = row["company"].ToString();
                Entity.Nivel_de_ingreso = row["nivelIngresos"].ToString();
                Entity.Nombre_del_cliente = row["clientName"].ToString();
                Entity.Numero_de_celular = row["cellPhone"].ToString();
                Entity.Numero_de_telefono = row["phone"].ToString();
                Entity.Profesion = row["profesion"].ToString();
                Entity.Referido = row["referido"].ToString();
                Entity.Sexo = row["genre"].ToString();
                Entity.Subgrupo = row["subGroup"].ToString();               
                Entity.Sucursal = row["branchName"].ToString();
                Entity.Universidad = row["university"].ToString();
                Entity.fechaTerCondiciones = row["fechaTermCondiciones"].ToString();
                Entity.fechaConsentimientoInformado = row["fechaConsentimiento"].ToString();
                Entity.estrato = row["estrato"].ToString();
                Entity.edad = row["edad"].ToString();
                Entity.Ult_plan_entrenamiento = row["Ult_plan_entrenamiento"].ToString();
                Entity.Empleado_asigno_plan_entrenamiento = row["Empleado_asigno_plan_entrenamiento"].ToString();
                // This column name contains an accented ó, unlike the property it fills, and must
                // be matched exactly.
                Entity.Fecha_asignacion_plan_entrenamiento = row["Fecha_asignación_plan_entrenamiento"].ToString();
                Entity.Fecha_vigencia_plan_entrenamiento = row["Fecha_vigencia_plan_entrenamiento"].ToString();
                Entity.Plan_entrenamiento_vigente = row["Plan_entrenamiento_vigente"].ToString();
                Entity.ExentoCuotaAdministracion = row["ExentoCuotaAdministracion"].ToString();
                Entity.MotivoExentoCuotaAdministracion = row["MotivoExentoCuotaAdministracion"].ToString();
                Entity.HuellaRegistrada = row["HuellaRegistrada"].ToString();
                Entity.EstadoCliente = row["EstadoCliente"].ToString();
                Entity.IngresoSinHuella = row["IngresoSinHuella"].ToString();

                lstDatosClientes.Add(Entity);
            }
            return lstDatosClientes;
        }


        /// <summary>
        /// Metodo para consultar las sucursales Permitidas
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            // Returns the branches offered for the company NIT in nit, sorted by description. An
            // expired session throws "DeadSession".
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }
            List<DropDownInfoEntityString> lstdrop = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> lisSucursales = new List<DropDownInfoEntityString>();
            DataTable dtsuc = new DataTable("dtSuc");
            int sucpermitida = ObjSesion.intSucursal_Permitida, cdgimnasio = ObjSesion.cdgimnasio;
            string usuario = ObjSesion.IdentificacionUsuario;
            bool Existe = false;
            SucursalesIngresoUsrBll objbllsu = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> ListSucIngreso = new List<User_Branches_Entry>();
            // This applies the same restriction rule as Page_Load. Configured entry branches are
            // used only when intSucursal_Permitida is above zero and the user has at least one.
            if (sucpermitida > 0)
            {
                //buscar si esta configurado
                ListSucIngreso = objbllsu.List_User_Branches_Entry(cdgimnasio, usuario);
                if (ListSucIngreso.Count > 0)
                {
                    Existe = true;
                }
            }
            if (Existe)
            {
                // In this branch the NIT is trimmed before the "SucursalesIngreso" query, and a
                // null nit makes Trim throw a NullReferenceException.
                dtsuc = objbllsu.TablaSucursalIngresoUsuario(cdgimnasio, usuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                if (dtsuc != null && dtsuc.Rows.Count > 0)
                {
                    for (int i = 0; i < dtsuc.Rows.Count; i++)
                    {
                        DropDownInfoEntityString objDrop = new DropDownInfoEntityString();

                        objDrop.Description = dtsuc.Rows[i]["DESCRIPCION"].ToString();
                        objDrop.Value = dtsuc.Rows[i]["ID"].ToString();
                        lstdrop.Add(objDrop);
                    }
                }
                // Results are sorted by Description with the default comparer, so "Centro" comes
                // before "Norte" whatever order the query returned.
                lisSucursales = lstdrop.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll objbllsucursales = new SucursalesBll();
                // Unrestricted users get every branch of the gym for that NIT.
                lstdrop = objbllsucursales.GetDropDownListInfoNit(ObjSesion.cdgimnasio, nit);
                lisSucursales = lstdrop.OrderBy(o => o.Description).ToList();
            }
            return lisSucursales;
        }


        /// <summary>
        /// Método que consulta si el rol tiene permiso para exportar la pagina
        /// </summary>
        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            // The role id arrives as text. Convert.ToInt32 turns null into 0 and throws
            // FormatException for non-numeric text.
            ObjSession ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSesion == null) throw new Exception("DeadSession");
            List<Formulario> formulario = new List<Formulario>();
            DataTable dtRoll = new DataTable("tbl_Roles");
            wsMelleTia.wsMelleTiaSoapClient objwssibo = new wsMelleTia.wsMelleTiaSoapClient();
            // The web-service client's consultaFormularioPerfiles is asked for the
            // "ListarFormularioPermiso" rows of that role, one per form.
            dtRoll = objwssibo.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");
            if (dtRoll.Rows.Count > 0 && dtRoll != null)
            {
                foreach (DataRow row in dtRoll.Rows)
                {
                    Formulario rol = new Formulario();
                    rol.intfkIdFormulario = row["intpkIdFormulario"].ToString();
                    rol.strDescripcion = row["strDescripcion"].ToString();
                    // Convert.ToBoolean on the text accepts only "True" or "False" in any case,
                    // and text such as "1" throws FormatException. Each flag is returned as "SI"
                    // or "NO".
                    if (Convert.ToBoolean(row["bitIngresar"].ToString()))
                    {
                        rol.bitIngresar = "SI";
                    }
                    else
                    {
                        rol.bitIngresar = "NO";
                    }
                    if (Convert.ToBoolean(row["bitExportar"].ToString()))
                    {
                        rol.bitExportar = "SI";
                    }
                    else
                    {
                        rol.bitExportar = "NO";
                    }
                    formulario.Add(rol);
                }
                return formulario;
            }
            else
            {
                // With no rows the caller receives null, not an empty list.
                return null;
            }
        }

        /// <summary>
        /// Información de las listas desplegables
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }
            // Only "Seller" is recognised; any other dropdown name returns null.
            switch (ddlName)
            {
                case "Seller":
                    return GetlistSeller(ObjSesion.cdgimnasio);
                default:
                    return null;
            }
        }

        /// <summary>
        /// List of the seller for consultation
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            // Lists the gym's employees as dropdown entries sorted by Description. It reads no
            // session itself, so the gym code must come from the caller, as GetDropDownInformation
            // does.
            Funciones objFunciones = new Funciones();
            List<DropDownInfoEntityString> lstdrops = new List<DropDownInfoEntityString>();
            EmpleadosBll ObjEmpleadosBll = new EmpleadosBll(cdgimnasio);
            lstdrops = ObjEmpleadosBll.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> listdrops = lstdrops.OrderBy(o => o.Description).ToList();
            return listdrops;
        }

        /// <summary>
        /// This is a flat report row where every property is a string copied from its matching
        /// result column by ConvertToListEntity. Dates and flags keep the text form that ToString
        /// produced, so dates follow the server's current culture.
        /// </summary>
        public class Clients
        {
            public string Documento { get; set; }
            public string Identificacion_del_cliente { get; set; }
            public string Nombre_del_cliente { get; set; }
            public string Numero_de_telefono { get; set; }
            public string Numero_de_celular { get; set; }
            public string Barrio { get; set; }
            public string Sexo { get; set; }
            public string Dia_Mes { get; set; }
            public string Fecha_de_nacimiento { get; set; }
            public string Direccion { get; set; }
            public string Fecha_de_ingreso { get; set; }
            public string Como_supo { get; set; }
            public string Correo { get; set; }
            public string Universidad { get; set; }
            public string Eps { get; set; }
            public string Profesion { get; set; }
            public string Grupo { get; set; }
            public string Subgrupo { get; set; }
            public string Hobbie { get; set; }
            public string Nivel_de_ingreso { get; set; }
            public string Sucursal { get; set; }
            public string Nit_empresa { get; set; }
            public string Referido { get; set; }
            public string Comercial { get; set; }
            public string Codigo_plan { get; set; }
            public string Locker { get; set; }
            public string Grupo_familiar { get; set; }
            public string Autoriza_email { get; set; }
            public string Autoriza_SMS { get; set; }
            public string Autoriza_envio_de_informacion { get; set; }
            public string Autoriza_el_uso_de_huella { get; set; }
            public string Codigo_tarjeta { get; set; }
            public string fechaTerCondiciones { get; set; }
            public string fechaConsentimientoInformado { get; set; }
            public string estrato { get; set; }
            public string edad { get; set; }
            public string Ult_plan_entrenamiento { get; set; }
            public string Plan_entrenamiento_vigente { get; set; }
            public string Fecha_vigencia_plan_entrenamiento { get; set; }
            public string Fecha_asignacion_plan_entrenamiento { get; set; }
            public string Empleado_asigno_plan_entrenamiento { get; set; }
            public string ExentoCuotaAdministracion { get; set; }
            public string MotivoExentoCuotaAdministracion { get; set; }
            public string HuellaRegistrada { get; set; }
            public string EstadoCliente { get; set; }
            public string IngresoSinHuella { get; set; }
            
        }

        /// <summary>
        /// Holds one form's rights for a role as built by consultarPermisosExportar. The ingress
        /// and export flags are stored as "SI" or "NO" rather than booleans.
        /// </summary>
        public class Formulario
        {
            public string intfkIdFormulario { get; set; }
            public string strDescripcion { get; set; }
            public string bitIngresar { get; set; }
            public string bitExportar { get; set; }
        }
    }
}
