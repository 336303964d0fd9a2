/*
 * Serves a denied-entries report page. Page_Load sets the report day limit and a company option
 * list, choosing between the user's configured entry branches and all of the gym's companies;
 * CargarSucursales repeats that choice for the branch combo. cargarPersonas looks up people by
 * identification. ConsultarReporte decides which gym to query, and ListarReporte then loads the
 * rows and merges those that share an access code. The web methods take the gym and user from the
 * "Empleado" session object and throw "DeadSession" when it is absent.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Solnotra.NorriVo.Informes
{
    public partial class MarcacionesDenegadas : System.Web.UI.Page
    {
        #region Variables



        public string ListEmpresa = "";

        /// <summary>
        /// Set to "SI" only when the user has configured entry branches; otherwise it stays empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Holds the report day limit as text: "31" unless the gym's configuration sets
        /// intLimitNumberDaysReports.
        /// </summary>
        public string diasReporte = "31";
        #endregion

        #region Eventos
        protected void Page_Load(object sender, EventArgs e)
        {
            #region sesion
            ObjSession us = new ObjSession();
            us = (ObjSession)Session["Empleado"];
            #endregion


            if (!IsPostBack)
            {
                // Without a session nothing is built, and all three fields keep their initial
                // values.
                if (us != null)
                {
                    DataTable dt = new DataTable("dtSuc");
                    int intCountSucursal = us.intSucursal_Permitida;
                    int gym = us.cdgimnasio;
                    string id = us.IdentificacionUsuario;                 

                    bool pasa = false;

                    #region dias dinamicos
                    tblConfiguracion cfg = new tblConfiguracion();
                    ConfiguracionBll bl = new ConfiguracionBll(gym);

                    cfg = bl.GetConfiguration(gym); 
                    // A missing configuration or a null limit leaves diasReporte at its initial
                    // "31".
                    if (cfg != null)
                    {
                        if (cfg.intLimitNumberDaysReports != null)
                        {
                            diasReporte = cfg.intLimitNumberDaysReports == null ? "31" : cfg.intLimitNumberDaysReports.ToString();
                        }
                    }
                    #endregion                  

                    SucursalesIngresoUsrBll blSIU = new SucursalesIngresoUsrBll(gym);
                    List<User_Branches_Entry> lUBE = new List<User_Branches_Entry>();
                    // The branch restriction applies only when intSucursal_Permitida is positive
                    // and the user's identification has at least one User_Branches_Entry row; pasa
                    // becomes true only when both hold.
                    if (intCountSucursal > 0)
                    {

                        #region Valida si hay sucursales configuradas para la cedula
                        lUBE = blSIU.List_User_Branches_Entry(gym, id);
                        if (lUBE.Count > 0)
                        {
                            pasa = true;
                        }
                        #endregion

                    }

                    if (pasa)
                    {
                        ConfiguradoSuc = "SI";
                        #region Configurado
                        // In restricted mode, companies come from the user's entry-branch table,
                        // with the ID column as the option value and DESCRIPCION as the visible
                        // text. The first option has an empty value and reads "Seleccione", unlike
                        // the "0"/"Todas" default of the unrestricted list.
                        dt = blSIU.TablaSucursalIngresoUsuario(gym, id, "EmpresaSucursal", "", 0, false, 0, 0);
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dt != null)
                        {
                            if (dt.Rows.Count > 0)
                            {
                                for (int iCount = 0; iCount < dt.Rows.Count; iCount++)
                                {
                                    string valor = dt.Rows[iCount]["DESCRIPCION"].ToString();
                                    string text = dt.Rows[iCount]["ID"].ToString();
                                    ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(text) + "'>" + HttpUtility.HtmlEncode(valor) + "</option>";
                                }
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // In unrestricted mode, every company of the gym is listed by NIT, with
                        // "0" meaning all; ConsultarReporte maps that "0" back to the session's
                        // gym.
                        EmpresasBll bl2 = new EmpresasBll();
                        List<gim_empresas> lstemp = bl2.ListsRazonSocialGym(us.cdgimnasio);
                        this.ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (gim_empresas gi in lstemp)
                        {
                            ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(gi.gim_nit) + "'>" + HttpUtility.HtmlEncode(gi.gim_razon_social) + "</option>";
                        }
                    }
                }

            }
        }

        #endregion

        #region Metodos
        /// <summary>
        /// Checks the session and passes its gym to listaPersonas, so a null result means no person
        /// matched.
        /// </summary>
        [WebMethod]
        public static List<infMarcacionesDenegadas.Personas> cargarPersonas(string cc)
        {
            #region sesion
            ObjSession us = new ObjSession();
            us = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (us == null)
                throw new Exception("DeadSession");
            #endregion
            return listaPersonas(us.cdgimnasio, cc);
        }

        /// <summary>
        /// Looks people up by the trimmed identification text within the gym; returns null when
        /// nothing matches, otherwise one Personas per row.
        /// </summary>
        private static List<infMarcacionesDenegadas.Personas> listaPersonas(int cdgimnasio, string cc)
        {
            List<infMarcacionesDenegadas.Personas> lista = new List<infMarcacionesDenegadas.Personas>();
            ClientesBll blC = new ClientesBll(cdgimnasio);
            DataTable dt = new DataTable("XD");
            dt = blC.ConsultarPersonas(cc.Trim(), cdgimnasio);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow dr in dt.Rows)
                {
                    infMarcacionesDenegadas.Personas temp = new infMarcacionesDenegadas.Personas();
                    temp.tipo = dr["tipo"].ToString();
                    temp.identifi = dr["identifi"].ToString();
                    temp.nombre = dr["nombre"].ToString();
                    lista.Add(temp);
                }
                return lista;
            }
        }

        /// <summary>
        /// Applies the same pasa test as Page_Load, so the branch combo agrees with the company
        /// combo. Restricted users get only their entry branches for the trimmed NIT; others get
        /// every branch of that NIT in the gym. Both lists are sorted by Description, and an empty
        /// restricted table yields an empty list.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            #region sesion
            ObjSession us = new ObjSession();
            us = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (us == null)
                throw new Exception("DeadSession");
            #endregion
            List<DropDownInfoEntityString> lstRetorno = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> dL = new List<DropDownInfoEntityString>();
            DataTable dt = new DataTable("dtSuc");
            int intCountSucursal = us.intSucursal_Permitida; //variable que me guarda si el usuario tiene configurada sucursales de ingreso
            int gym = us.cdgimnasio;
            string id = us.IdentificacionUsuario;            


            bool pasa = false;
            SucursalesIngresoUsrBll blSIU = new SucursalesIngresoUsrBll(gym);
            List<User_Branches_Entry> lUBE = new List<User_Branches_Entry>();
            if (intCountSucursal > 0)
            {

                #region Valida si hay sucursales configuradas para la cedula
                lUBE = blSIU.List_User_Branches_Entry(gym, id);
                if (lUBE.Count > 0)
                {
                    pasa = true;
                }
                #endregion

            }

            if (pasa)
            {
                dt = blSIU.TablaSucursalIngresoUsuario(gym, id, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        for (int iCount = 0; iCount < dt.Rows.Count; iCount++)
                        {
                            DropDownInfoEntityString dr = new DropDownInfoEntityString();
                            dr.Description = dt.Rows[iCount]["DESCRIPCION"].ToString();
                            dr.Value = dt.Rows[iCount]["ID"].ToString();
                            lstRetorno.Add(dr);
                        }
                    }
                }

                dL = lstRetorno.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll parienteBL = new SucursalesBll();
                lstRetorno = parienteBL.GetDropDownListInfoNit(us.cdgimnasio, nit);
                dL = lstRetorno.OrderBy(o => o.Description).ToList();
            }                                  

            return dL;
        }

        /// <summary>
        /// Picks the gym whose data is queried. The session's gym is used when company is "0", when
        /// no gym matches the NIT, or when the NIT is not one of the session gym's companies. Only
        /// a NIT that is on that list and resolves to a gym switches the query to that gym's
        /// cdgimnasio; for example, company "0" always queries us.cdgimnasio.
        /// </summary>
        [WebMethod]
        public static List<infMarcacionesDenegadas.Reporte> ConsultarReporte(string startDate, string endDate, string company, string identification, int branchId)
        {

            #region sesion
            ObjSession us = new ObjSession();
            us = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (us == null)
                throw new Exception("DeadSession");
            #endregion
            GimnasioBll blG = new GimnasioBll();
            gim_gimnasio gim = new gim_gimnasio();
            gim = blG.GetGymByNit(company);
            EmpresasBll blE = new EmpresasBll();
            bool empresaDelGym = blE.ListsRazonSocialGym(us.cdgimnasio).Any(emp => Convert.ToString(emp.gim_nit) == company);
            int idGym = 0;
            if (company == "0" || gim == null || !empresaDelGym)
            {
                idGym = us.cdgimnasio;
            }
            else if (gim != null)
            {
                idGym = gim.cdgimnasio;
            }
            return ListarReporte(startDate, endDate, idGym, identification, branchId);
        }

        /// <summary>
        /// Returns null when the query yields no rows. Rows sharing a codigoAcceso collapse into
        /// one Reporte: the first row supplies every field, and each later row only appends its
        /// tipo after " y ", so tipo "A" then "B" for one code gives "A y B". Each row scans the
        /// list built so far, so the cost grows with the square of the number of distinct codes.
        /// </summary>
        private static List<infMarcacionesDenegadas.Reporte> ListarReporte(string startDate, string endDate, int company, string identification, int branchId)
        {
            List<infMarcacionesDenegadas.Reporte> TL = new List<infMarcacionesDenegadas.Reporte>();
            MarcacionesDenegadasBLL bl = new MarcacionesDenegadasBLL(company);
            DataTable dt = new DataTable();
            bool existe = false;
            dt = bl.ListarReporte(startDate, endDate, company, identification, branchId);

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Reset for every row, so a match found for an earlier row cannot stop a new
                    // code from being added.
                    existe = false;
                    infMarcacionesDenegadas.Reporte temp = new infMarcacionesDenegadas.Reporte();
                    foreach (infMarcacionesDenegadas.Reporte t in TL)
                    {
                        if (t.codigoAcceso == dt.Rows[i]["codigoAcceso"].ToString())
                        {
                            t.tipo += " y " + dt.Rows[i]["tipo"].ToString();
                            existe = true;
                            break;
                        }
                        else
                        {
                            existe = false;
                        }
                    }
                    if (!existe)
                    {
                        temp.identificacion = dt.Rows[i]["identificacion"].ToString();
                        temp.nombre = dt.Rows[i]["nombre"].ToString();
                        temp.codigoAcceso = dt.Rows[i]["codigoAcceso"].ToString();
                        // fecha and hora both come from the same entryHour value, split into date
                        // text and 24-hour time text.
                        temp.fecha = Convert.ToDateTime(dt.Rows[i]["entryHour"]).ToString("dd/MM/yyyy");
                        // "HH" is a 24-hour clock, so 15:20:00 shows as 15:20:00.
                        temp.hora = Convert.ToDateTime(dt.Rows[i]["entryHour"]).ToString("HH:mm:ss");
                        temp.sucursal = dt.Rows[i]["sucursal"].ToString();
                        // The temperature is expected as at least three digits with an implied
                        // decimal. For example, "365" becomes "36,5°". A shorter value is
                        // shown as it is.
                        string temperatura = dt.Rows[i]["temperature"].ToString();
                        temp.temperaturaCorporal = temperatura.Length >= 3 ? temperatura.Substring(0, 2) + "," + temperatura.Substring(2, 1) + "°" : temperatura;
                        temp.motivoDenegación = dt.Rows[i]["reason"].ToString();
                        // Convert.ToInt32 throws on a DBNull branchId, which fails the whole
                        // report.
                        temp.branchId = Convert.ToInt32(dt.Rows[i]["branchId"]);
                        temp.tipo = dt.Rows[i]["tipo"].ToString();
                        TL.Add(temp);
                    }
                }
                return TL;
            }
            else
            {
                return null;
            }

        }

        #endregion
    }
}
