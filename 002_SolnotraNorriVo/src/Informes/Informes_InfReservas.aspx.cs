/*
 * Serves a reservations report page. On the first GET, Page_Load builds HTML option lists of the
 * gym's branches and companies into public string fields. Static web methods fill further combos
 * for branches, group classes and coaches, each scoped to the session's gym. getDataToReport is
 * the main path: it parses the date filters, calls GetinfReservas to run the spRptReservas stored
 * procedure, and maps each returned row into an eDataReport. Every web method reads the "Empleado"
 * session object and throws when that object is missing.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Solnotra.NorriVo.Informes
{
    public partial class Informes_InfReservas : System.Web.UI.Page
    {
        #region Load data branch offices

        /// <summary>
        /// Public string fields hold prebuilt option markup, rebuilt only when the request is not a
        /// postback.
        /// </summary>
        public string ListSucursal = "";
        public string ListBarrio = "";
        public string ListGenero = "";
        public string List_Dian = "";
        public string ListFormadepago = "";
        public string ListEmpresa = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            #region sesion
            ObjSession us = new ObjSession();
            // The cast yields null when there is no employee session; Page_Load reads us only
            // after ValidarSiHaySesion has returned true.
            us = (ObjSession)Session["Empleado"];
            #endregion

            if (!IsPostBack)
            {
                // Returning here leaves every option field as an empty string.
                if (!AppCode.RegistrarSesion.ValidarSiHaySesion()) return;
                int gym = us.cdgimnasio;

                SucursalesBll blSucursales = new SucursalesBll();
                List<gim_sucursales> lstSucu = new List<gim_sucursales>();

                lstSucu = blSucursales.listaSucursalesByGym(gym);

                // Value 0 matches the branchId sentinel that GetinfReservas leaves out of the
                // procedure call, so it stands for every branch.
                ListSucursal = "<option value='0' selected='selected'>Todas</option>";
                foreach (gim_sucursales dr in lstSucu)
                {
                    // Names are HTML-encoded before being concatenated into the markup.
                    ListSucursal = ListSucursal + "<option value='" + dr.suc_intpkIdentificacion + "'>" + HttpUtility.HtmlEncode(dr.suc_strNombre) + "</option>";
                }

                EmpresasBll bl = new EmpresasBll();
                List<gim_empresas> lstemp = bl.ListsRazonSocialGym(us.cdgimnasio);


                // Here the option value is the company NIT, and "0" is the strNit sentinel that
                // GetinfReservas skips. Both the NIT and the name are HTML-encoded because they
                // land in an attribute and in text.
                this.ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                foreach (gim_empresas gi in lstemp)
                {
                    ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(gi.gim_nit) + "'>" + HttpUtility.HtmlEncode(gi.gim_razon_social) + "</option>";
                }


            }

        }

        /// <summary>
        /// Fetches the gym's branch entries and sorts them by Description with OrderBy, which keeps
        /// the original order among equal descriptions.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistBranchOffices(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> lstRetorno = new List<DropDownInfoEntityString>();
            SucursalesBll sede = new SucursalesBll();
            lstRetorno = sede.GetDropDownListInfo(cdgimnasio);
            var orderBy = lstRetorno.OrderBy(o => o.Description).ToList();
            return orderBy;
        }

        #endregion

        #region [WebMethods]
        /// <summary>
        /// Dispatches by combo name. Only "BranchOffices" is recognised, and any other name returns
        /// null rather than an empty list. Page web methods are static, so the session is read
        /// through HttpContext.Current instead of the page's Session property.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {

            ObjSession us = new ObjSession();
            us = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (us == null)
                throw new Exception("DeadSession");

            switch (ddlName)
            {
                case "BranchOffices": return (GetlistBranchOffices(us.cdgimnasio));
                default: return (null);
            }
        }

        #region [Load combos]

        /// <summary>
        /// Narrows branches to the company NIT passed in, within the session's gym, and sorts them
        /// by Description like GetlistBranchOffices.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetBranches(string strNit)
        {
            #region sesion
            ObjSession us = new ObjSession();
            us = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (us == null)
                throw new Exception("DeadSession");
            #endregion
            List<DropDownInfoEntityString> lstRetorno = new List<DropDownInfoEntityString>();
            SucursalesBll parienteBL = new SucursalesBll();
            lstRetorno = parienteBL.GetDropDownListInfoNit(us.cdgimnasio, strNit);
            var orderBy = lstRetorno.OrderBy(o => o.Description).ToList();
            return orderBy;
        }

        /// <summary>
        /// Maps each class of the session's gym to a key/value pair, with key cdclase and value
        /// nombre. When the gym has no classes it returns null, not an empty list, so callers must
        /// test for null. The missing-session message here differs from the "DeadSession" text used
        /// by other web methods.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> GetDataGroupClass()
        {
            #region sesion
            ObjSession us = new ObjSession();
           
            #endregion
            ClasesBll blClases = new ClasesBll();
            List<gim_clases> lstClases = new List<gim_clases>();
            List<EKeyValue> lstSalida = new List<EKeyValue>();
            us = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (us == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }
            lstClases = blClases.GetListadoClases(us.cdgimnasio);
            if (lstClases.Count > 0)
            {
                foreach (gim_clases value in lstClases)
                {
                    EKeyValue item = new EKeyValue();
                    item.key = value.cdclase.ToString();
                    item.value = value.nombre.ToString();
                    lstSalida.Add(item);

                }
            }
            else
            {
                return null;
            }

            if (lstSalida.Count > 0)
                return lstSalida;
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Follows the same shape as GetDataGroupClass for coaches: each employee dropdown entry
        /// becomes key Value and value Description, and an empty result comes back as null.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> GetDataCoach()
        {
            #region sesion
            ObjSession us = new ObjSession();
           
            #endregion
            EmpleadosBll blEmpleados = new EmpleadosBll();
            List<DropDownInfoEntityString> LstEmpleados = new List<DropDownInfoEntityString>();
            List<EKeyValue> lstSalida = new List<EKeyValue>();
            us = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (us == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }
            LstEmpleados = blEmpleados.GetDropDownListInfo(us.cdgimnasio);
            if (LstEmpleados.Count > 0)
            {
                foreach (DropDownInfoEntityString value in LstEmpleados)
                {
                    EKeyValue item = new EKeyValue();
                    item.key = value.Value.ToString();
                    item.value = value.Description.ToString();
                    lstSalida.Add(item);

                }
            }
            else
            {
                return null;
            }
            if (lstSalida.Count > 0)
                return lstSalida;
            else
            {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Entry point for the report: it checks the session, parses the date strings, loads data
        /// through GetinfReservas and copies each row into an eDataReport. Unlike the combo
        /// methods, it returns an empty list rather than null when the procedure yields nothing.
        /// </summary>
        [WebMethod]
        public static List<eDataReport> getDataToReport
            (string strNit, int branchId, string clientId, string initialDate, string finalDate, string initialHour, string finalHour, string GClass, string coach, string state)
        {

            #region sesion

            ObjSession us = new ObjSession();
            us = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (us == null)
                throw new Exception("DeadSession");

            if (us == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            #endregion

            #region Declaración de variables

            DataTable dt = new DataTable();
            DateTime fIni; DateTime fFin;
            List<eDataReport> lstF = new List<eDataReport>();
            InformeBll inf = new InformeBll(us.cdgimnasio);

            #endregion


            #region Validaciones

            // Convert.ToDateTime parses with the current thread culture, so the client's date text
            // must match that culture; an unparseable string throws FormatException before any
            // query runs.
            fIni = Convert.ToDateTime(initialDate);
            fFin = Convert.ToDateTime(finalDate);
            dt = Informes_InfReservas.GetinfReservas(us.cdgimnasio, strNit, branchId, clientId, fIni, fFin, initialHour, finalHour, GClass, coach, state);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    #region listarF
                    // Integer columns go through ToString and Int32.Parse, so a DBNull value,
                    // which becomes "", throws FormatException and fails the whole call; string
                    // columns simply turn DBNull into "".
                    foreach (DataRow item in dt.Rows)
                    {
                        // Column names must match those returned by spRptReservas exactly, because
                        // indexing a DataRow by an unknown name throws ArgumentException.
                        eDataReport eF = new eDataReport();
                        eF.IdSucursal = Int32.Parse(item["IdSucursal"].ToString());
                        eF.IdClase = Int32.Parse(item["IdClase"].ToString());
                        eF.IdReserva = Int32.Parse(item["IdReserva"].ToString());
                        eF.cdgimnasio = item["cdgimnasio"].ToString();
                        eF.NombreClase = item["NombreClase"].ToString();
                        eF.IdFechaReserva = item["IdFechaReserva"].ToString();
                        eF.FechaReserva = item["FechaReserva"].ToString();
                        eF.HoraInico = item["HoraInico"].ToString();
                        eF.HoraFin = item["HoraFin"].ToString();
                        eF.NombreSucursal = item["NombreSucursal"].ToString();
                        eF.NombreEmpleado = item["NombreEmpleado"].ToString();                      
                        eF.IdentificacionCliente = item["IdentificacionCliente"].ToString();
                        eF.NombreCliente = item["NombreCliente"].ToString();
                        eF.ApellidosCliente = item["ApellidosCliente"].ToString();
                        eF.EmailCliente = item["EmailCliente"].ToString();
                        eF.EstadoReserva = item["EstadoReserva"].ToString();
                        eF.CantAsistida = Int32.Parse(item["CantAsistida"].ToString());
                        eF.CantNoAsistida = Int32.Parse(item["CantNoAsistida"].ToString());
                        eF.CantAsistidaProm = Int32.Parse(item["CantAsistidaProm"].ToString());
                        lstF.Add(eF);
                    }



                    #endregion
                }
            }
            #endregion
            return lstF;
        }

        #endregion

        #region [data methods]

        public static DataTable GetinfReservas(int cdgimnasio, string strNit, int branchId, string clientId, DateTime initialDate, DateTime finalDate, string initialHour, string finalHour, string GClass, string coach, string state)
        {
            using (var db = new AbstractEntityDataContext())
            {
                DataTable dtResult = new DataTable();
                string connectionstring = db.Connection.ConnectionString.ToString();

                using (SqlConnection connection = new SqlConnection(connectionstring))
                {
                    using (SqlCommand command = new SqlCommand(connectionstring))
                    {
                        command.CommandText = "spRptReservas";
                        // A timeout of 0 lets the procedure run with no time limit.
                        command.CommandTimeout = 0;
                        command.CommandType = CommandType.StoredProcedure;
                        command.Connection = connection;
                        command.Parameters.AddWithValue("@gymId", cdgimnasio);

                        if (strNit != "0")
                        {
                            command.Parameters.AddWithValue("@strNit", strNit);
                        }
                        if (branchId != 0)
                        {
                            command.Parameters.AddWithValue("@branchId", branchId);
                        }
                        if (clientId != "")
                        {
                            command.Parameters.AddWithValue("@clientId", clientId);
                        }
                        if (GClass != "0")
                        {
                            command.Parameters.AddWithValue("@GClass", GClass);
                        }
                        if (coach != "0")
                        {
                            command.Parameters.AddWithValue("@coach", coach);
                        }

                        // Dates, hours and state are always sent, whatever their values.
                        command.Parameters.AddWithValue("@initialDate", initialDate);
                        command.Parameters.AddWithValue("@finalDate", finalDate);
                        command.Parameters.AddWithValue("@initialHour", initialHour);
                        command.Parameters.AddWithValue("@finalHour", finalHour);
                        command.Parameters.AddWithValue("@state", state);

                        // Fill opens the closed connection itself and closes it again afterwards,
                        // so no explicit Open is needed.
                        using (SqlDataAdapter da = new SqlDataAdapter(command))
                        {
                            da.Fill(dtResult);
                            return dtResult;
                        }
                    }
                }
            }
        }

        #endregion

        #region [class]
        /// <summary>
        /// Holds one report row as returned by getDataToReport; its property names become the keys
        /// of the serialized result, so renaming one changes what the page script receives.
        /// </summary>
        public class eDataReport
        {
            #region [reserva]
            public int IdSucursal { get; set; }
            public int IdClase { get; set; }
            public int IdReserva { get; set; }
            public string IdFechaReserva { get; set; }
            public string cdgimnasio { get; set; }
            public string NombreClase { get; set; }
            public string FechaReserva { get; set; }
            public string HoraInico { get; set; }
            public string HoraFin { get; set; }
            public string NombreSucursal { get; set; }
            public string NombreEmpleado { get; set; }
   
            #endregion
            #region [datos cliente]
            public string IdentificacionCliente { get; set; }
            public string NombreCliente { get; set; }
            public string ApellidosCliente { get; set; }
            public string EmailCliente { get; set; }
            #endregion
            #region [datos reserva]
            public string EstadoReserva { get; set; }
            public int CantAsistida { get; set; }
            public int CantNoAsistida { get; set; }
            public int CantAsistidaProm { get; set; }
            #endregion

        }
        #endregion
    }
}
