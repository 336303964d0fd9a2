/*
 * Backs a referrals report page whose data is loaded by client script through static page methods.
 * On the first load, after a session check, Page_Load fills public strings: the report's day limit
 * from the gimnasio configuration and an HTML option list of branches or companies. Branches are
 * chosen when the user is restricted to specific ones. The page methods each read the employee
 * from the current HTTP session and throw when it is missing. They then delegate to business-layer
 * or SOAP services and return lists that are serialized back to the caller.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.wsMelleTia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Solnotra.NorriVo.Informes
{
    public class Referidos : System.Web.UI.Page
    {
        /// <summary>
        /// ListEmpresa holds raw option markup, ConfiguradoSuc becomes "SI" only in branch mode,
        /// and diasReporte is the report day limit, kept as "31" unless the configuration sets one.
        /// </summary>
        public string ListEmpresa = "";
        public string ConfiguradoSuc = "";
        public string diasReporte = "31";
        
        #region Carga y creacion de Objetos

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!RegistrarSesion.ValidarSiHaySesion())
                return;

            ObjSession Objempleado = new ObjSession();
            Objempleado = (ObjSession)(Session["Empleado"]);

            // The strings are filled only on the first request; on postbacks they keep their
            // initial values ("", "" and "31").
            if (!IsPostBack)
            {
                
                if (Objempleado != null)
                {
                    DataTable dtrSuc = new DataTable("dtSuc");
                    int intSucursal_Permitida = Objempleado.intSucursal_Permitida;
                    int ConGimnasio = Objempleado.cdgimnasio;
                    string strIdentificacionUsuario = Objempleado.IdentificacionUsuario;
                    bool confSuc = false;

                    /*Se comprueba el # de dias permitido para consultar los reportes*/
                    tblConfiguracion confg = new tblConfiguracion();
                    ConfiguracionBll confBll = new ConfiguracionBll(ConGimnasio);
                    confg = confBll.GetConfiguration(ConGimnasio);
                    // diasReporte changes only when a configuration row exists and its limit is
                    // set; otherwise it stays at "31".
                    if (confg != null)
                    {
                        if(confg.intLimitNumberDaysReports != null)
                        {
                            this.diasReporte = (confg.intLimitNumberDaysReports == null) ? "31" : confg.intLimitNumberDaysReports.ToString();
                        }
                    }

                    SucursalesIngresoUsrBll sucursalUsr = new SucursalesIngresoUsrBll(ConGimnasio);
                    List<User_Branches_Entry> lstSucGym = new List<User_Branches_Entry>();

                    // Branch mode needs both a positive intSucursal_Permitida and at least one
                    // branch entry for this user; a positive flag with no entries falls back to
                    // the company list.
                    if(intSucursal_Permitida > 0)
                    {
                        lstSucGym = sucursalUsr.List_User_Branches_Entry(ConGimnasio, strIdentificacionUsuario);
                        if(lstSucGym.Count > 0)
                        {
                            confSuc = true;
                        }
                    }

                    if(confSuc)
                    {
                        this.ConfiguradoSuc = "SI";
                        dtrSuc = sucursalUsr.TablaSucursalIngresoUsuario(ConGimnasio, strIdentificacionUsuario, "EmpresaSucursal", "", 0, false, 0, 0);                      
                        // Branch mode starts with a selected option whose value is empty
                        // ("Seleccione"), then adds one option per row from the ID and DESCRIPCION
                        // columns, both HTML-encoded.
                        this.ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dtrSuc != null)
                        {
                            if (dtrSuc.Rows.Count > 0)
                            {
                                for (int idtr = 0; idtr < dtrSuc.Rows.Count; idtr++)
                                {
                                    string strText = dtrSuc.Rows[idtr]["DESCRIPCION"].ToString();
                                    string strValue = dtrSuc.Rows[idtr]["ID"].ToString();
                                    this.ListEmpresa = this.ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(strValue) + "'>" + HttpUtility.HtmlEncode(strText) + "</option>";
                                }
                            }
                        }

                    }
                    else
                    {
                        EmpresasBll bllEmpresa = new EmpresasBll();
                        List<gim_empresas> ListaEmpresaAddGimnasio = bllEmpresa.ListsRazonSocialGym(Objempleado.cdgimnasio);
                        // Company mode starts with a selected "Todas" option of value 0, followed
                        // by each company with its NIT as the value and its razón social as the
                        // text.
                        this.ListEmpresa = this.ListEmpresa + "<option value='0' selected='selected'>Todas</option>";
                        foreach (gim_empresas gemp in ListaEmpresaAddGimnasio)
                        {
                            this.ListEmpresa = this.ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(gemp.gim_nit) + "'>" + HttpUtility.HtmlEncode(gemp.gim_razon_social) + "</option>";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The argument order changes here: GetDatosInformeReferidos receives Confechas before the
        /// two dates, while this wrapper takes it after them.
        /// </summary>
        private static List<infReferido> listaReferidos(int cdgimnasio, DateTime fechainicial, DateTime fechafinal, bool Confechas, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
                List<infReferido> listResult = new List<infReferido>();
                InformeBll objInforme = new InformeBll();
                listResult = objInforme.GetDatosInformeReferidos(cdgimnasio,Confechas,fechainicial, fechafinal, ddlcomercialEmpleado, IdentificacionUsuario);
                return listResult;
        }

        #endregion


        /// <summary>
        /// Page method called from client script. The gimnasio and user identification always come
        /// from the session, never from the caller, and conFecha is passed through as Confechas.
        /// Throws "SesionMuerta" when the session has no employee.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<infReferido> cargarInforme(bool conFecha, DateTime fechaDesde, DateTime fechaHasta, string ddlcomercialEmpleado)
        {
            ObjSession objSesionGym = new ObjSession();
            objSesionGym = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSesionGym == null)
                throw new Exception("SesionMuerta");
            return listaReferidos(objSesionGym.cdgimnasio, fechaDesde, fechaHasta, conFecha, ddlcomercialEmpleado, objSesionGym.IdentificacionUsuario);
        }

        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession objSesionGym = new ObjSession();
            objSesionGym = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSesionGym == null)
            {
                throw new Exception("DeadSession");
            }

            // Only "Seller" is recognized; any other name, including null, returns null rather
            // than an empty list.
            switch (ddlName)
            {
                case "Seller":
                    return GetlistSeller(objSesionGym.cdgimnasio);
                default:
                    return null;
            }

        }


        /// <summary>
        /// Sorts the employee list by Description in ascending order; OrderBy is stable, so entries
        /// with equal descriptions keep the order GetDropDownListInfo returned.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> listInfoComerciales = new List<DropDownInfoEntityString>();
            EmpleadosBll objEmpleado = new EmpleadosBll(cdgimnasio);
            listInfoComerciales = objEmpleado.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> listOrdenada = listInfoComerciales.OrderBy(o => o.Description).ToList();
            return listOrdenada;
        }


        /// <summary>
        /// Converts idRoll with Convert.ToInt32, which throws FormatException for non-numeric text,
        /// then asks the wsMelleTia SOAP client for the role's forms. Each row becomes a Formulario
        /// whose two bit flags are turned into "SI" or "NO". Returns null, not an empty list, when
        /// no table or no rows come back.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            ObjSession objSesionGym = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSesionGym == null) throw new Exception("SesionMuerta");
            List<Formulario> listResult = new List<Formulario>();
            DataTable dtConsulta = new DataTable("tbl_Roles");
            wsMelleTiaSoapClient ws = new wsMelleTiaSoapClient();
            // Call web method
            dtConsulta = ws.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");
            if (dtConsulta != null && dtConsulta.Rows.Count > 0)
            {
                foreach (DataRow dr in dtConsulta.Rows)
                {
                    Formulario form = new Formulario();
                    // The intpkIdFormulario column is stored in the property named
                    // intfkIdFormulario.
                    form.intfkIdFormulario = dr["intpkIdFormulario"].ToString();
                    form.strDescripcion = dr["strDescripcion"].ToString();
                    // Convert.ToBoolean on a string accepts only "True" or "False" in any case; a
                    // DBNull value becomes an empty string and throws FormatException.
                    if (Convert.ToBoolean(dr["bitIngresar"].ToString()))
                    {
                        form.bitIngresar = "SI";
                    }
                    else
                    {
                        form.bitIngresar = "NO";
                    }

                    if (Convert.ToBoolean(dr["bitExportar"].ToString()))
                    {
                        form.bitExportar = "SI";
                    }
                    else
                    {
                        form.bitExportar = "NO";
                    }
                    listResult.Add(form);
                }
                return listResult;
            }
            else
            {
                return null;
            }


        }

        /// <summary>
        /// Plain transfer object returned to client script; all four properties are strings,
        /// including the id and the "SI"/"NO" flags.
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
