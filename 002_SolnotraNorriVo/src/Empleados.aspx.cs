/*
 * Backs the administrator's employee page. On first load it builds the gym dropdown options, and
 * its page methods list a gym's employees, list its branches, fetch one employee, and insert or
 * update an employee. Every method is scoped by a gym code that the client sends and creates a
 * business object for that code before querying. GuardarActualizar is the only writer: it first
 * looks the employee up by identification and gym, so the insert/update flag can be checked
 * against whether the record already exists.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Data;

public partial class Admin_Empleados : System.Web.UI.Page
{
    private ObjSession session_Adm = new ObjSession();
    Funciones fun = new Funciones();
    /// <summary>
    /// Option list HTML built on the first authenticated load; it stays empty on postbacks and when
    /// the admin session is missing.
    /// </summary>
    public string ListEmpresa = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        { 
            session_Adm = (ObjSession)Session["Admin"];

            if (!IsPostBack)
            {
                if (Session["Admin"] == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
                }
                else
                {
                    
                    GimnasioBll gimBLL = new GimnasioBll(99);
                    List<eGym> lstGimnasios = new List<eGym>();
                    lstGimnasios = gimBLL.ListaDegimnasiosCompany();
                    ListEmpresa = "<option selected='selected' value='0'>Seleccione</option>";
                    // Gyms are sorted by name. Each name is HTML-encoded so characters such as <
                    // or & appear as text inside the option, while the numeric gym code goes in
                    // the value attribute after the preselected placeholder with value 0.
                    foreach (eGym item in lstGimnasios.OrderBy(o=>o.name).ToList())
                    {
                        ListEmpresa = ListEmpresa + "<option  value='" + item.cdgimnasio + "'>" + HttpUtility.HtmlEncode(item.name) + "</option>";
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure while loading is shown in the message label rather than rethrown.
            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }
    }

    [WebMethod]
    public static List<Empleados> WM_ConsultaPrincipal(int cdgimnasio)
    {
        try
        {
            EmpleadosBll empBLL = new EmpleadosBll(cdgimnasio);
            List<Empleados> lstEmpleados = new List<Empleados>();
            DataTable Dt = new DataTable();
            // Each row becomes one Empleados item; with no rows the method returns an empty list,
            // never null.
            Dt = empBLL.TablaAdminEmpleadosGym(cdgimnasio);
            if (Dt.Rows.Count > 0)
            {
                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    Empleados aux = new Empleados();
                    aux.celular = Dt.Rows[i]["CELULAR"].ToString();
                    aux.correo = Dt.Rows[i]["EMAIL"].ToString();
                    aux.direccion = Dt.Rows[i]["DIRECCION"].ToString();
                    aux.celular = Dt.Rows[i]["CELULAR"].ToString();
                    // FECHA is parsed from its string form and reformatted, so the client always
                    // receives a two-digit day, a two-digit month and a four-digit year separated
                    // by slashes. A value that cannot be parsed throws and fails the whole call.
                    aux.fecha = Convert.ToDateTime(Dt.Rows[i]["FECHA"].ToString()).ToString("dd/MM/yyyy");
                    aux.gimnasio = Dt.Rows[i]["GIMNASIO"].ToString();
                    aux.identificacion = Dt.Rows[i]["IDENTIFICADION"].ToString();
                    aux.nombre = Dt.Rows[i]["NOMBRES"].ToString();
                    aux.sucursal = Dt.Rows[i]["SUCURSAL"].ToString();
                    aux.telefono = Dt.Rows[i]["TELEFONO"].ToString();
                    aux.IDGIMNASIO = Dt.Rows[i]["IDGIMNASIO"].ToString();
                    lstEmpleados.Add(aux);
                }
            }
            return lstEmpleados;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    [WebMethod]
    public static List<gim_sucursales> ConsultaSucursal(int cdgimnasio)
    {
        try
        {
            SucursalesBll scBLL = new SucursalesBll(cdgimnasio);
            List<gim_sucursales> lstSucursales = new List<gim_sucursales>();
            lstSucursales = scBLL.listaSucursalesByGym(cdgimnasio);
            return lstSucursales;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    [WebMethod]
    public static gim_empleados DetalleEmpleado(string cc,int cdgimnasio)
    {
        try
        {
            EmpleadosBll empBLL = new EmpleadosBll(cdgimnasio);
            gim_empleados emple = new gim_empleados();
            // Returns whatever the lookup gives, so when no employee matches, the client receives
            // null.
            emple = empBLL.GetEmpleadoByIdentificacion(cc, cdgimnasio);
            if (emple == null)
            {
                emple = null;
            }
            return emple;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    [WebMethod]
    public static string GuardarActualizar(JsonEmpleados jsonClase)
    {
        try
        {

            EmpleadosBll empBll = new EmpleadosBll(jsonClase.dllEmpresa);
            gim_empleados empleado = new gim_empleados();
            // The existing record is fetched only to validate the flag. varupdateSave false means
            // insert and must find nothing; true means update and must find a match. A mismatch
            // throws with a message meant for the user.
            empleado = empBll.GetEmpleadoByIdentificacion(jsonClase.txt_Nit, jsonClase.dllEmpresa);
            if (empleado != null && jsonClase.varupdateSave == false)
                throw new Exception("El empleado no se puede registrar porque ya existe");
            else
            if (empleado == null && jsonClase.varupdateSave == true)
                throw new Exception("El empleado no se puede actualizar porque no existe");


            // The entity is built fresh from the JSON plus fixed defaults, for updates as well.
            // UpdateEmpleado therefore receives today's date as the birth and entry dates, zeros
            // for the numeric codes and salary, empty strings and no photo, not the values on the
            // fetched record.
            gim_empleados emple = new gim_empleados();



            emple.emp_identifi = jsonClase.txt_Nit;
            emple.emp_estado = true;
            emple.emp_nombre = jsonClase.nombre;
            emple.emp_primer_apellido = jsonClase.pApellido;
            emple.emp_segundo_apellido = jsonClase.sApellido;
            emple.emp_fecha_nacimien = DateTime.Now.Date;
            emple.emp_nrohijos = 0;
            emple.emp_mail = jsonClase.email;
            emple.emp_gruposanguineo = "";
            emple.emp_sexo = 0;
            emple.emp_direccio = jsonClase.direccion;
            emple.emp_telefono = jsonClase.telefono;
            emple.emp_celular = jsonClase.celular;
            emple.emp_tipoEmpleado = 0;
            emple.emp_strcodtarjeta = "";
            emple.emp_fecha_ingreso = DateTime.Now.Date;
            emple.emp_codigo_profesio = 0;
            emple.emp_codigo_cargo = 0;
            emple.emp_strEmpresa = "";
            emple.emp_sucursal = jsonClase.dllSucursal;
            emple.emp_sueldo = 0;
            emple.cdgimnasio = jsonClase.dllEmpresa;
            emple.bits_replica = "111111111111111111111111111111";
            emple.emp_foto = null;
            emple.emp_sin_huella = false;
            emple.bool_modificado_replica = true;
            emple.emp_modificado = 1;
            emple.bitEsGerente = false;
            // Returns a status word and a message joined by a comma: Exitoso on success, and Error
            // when the business call reports false. Both success branches use the same text.
            if (jsonClase.varupdateSave == false)
            {
                if (empBll.Insert(emple))
                {
                    return "Exitoso,El empleado se registró correctamente";
                }
                else
                    return "Error,No se pudo insertar el registro";
            }
            else
            {
                if (empBll.UpdateEmpleado(emple))
                {
                    return "Exitoso,El empleado se registró correctamente";
                }
                else
                    return "Error,No se pudo actualizar el registro";
            }
          
        }
        catch (Exception ex)
        {
            throw ex;
         
        }
    }
    /// <summary>
    /// Row shape returned by WM_ConsultaPrincipal; every value is a string, including the gym ID
    /// and the preformatted date.
    /// </summary>
    public class Empleados
    {
        public string identificacion { get; set; }
        public string nombre { get; set; }
        public string apellido { get; set; }
        public string apellido2 { get; set; }
        public string telefono { get; set; }
        public string celular { get; set; }
        public string correo { get; set; }
        public string direccion { get; set; }
        public string fecha { get; set; }
        public string gimnasio { get; set; }
        public string sucursal { get; set; }
        public string IDGIMNASIO { get; set; }
    }
    /// <summary>
    /// Shape of the object the client posts to GuardarActualizar; property names must match the
    /// client's keys for the deserializer to bind them, and varupdateSave picks update (true) or
    /// insert (false).
    /// </summary>
    public class JsonEmpleados
    {
        public string txt_Nit { get; set; }
        public string nombre { get; set; }
        public string pApellido { get; set; }
        public string sApellido { get; set; }
        public string email { get; set; }
        public string direccion { get; set; }
        public double telefono { get; set; }
        public double celular { get; set; }
        public int dllEmpresa { get; set; }
        public int dllSucursal { get; set; }
        public bool varupdateSave { get; set; }
    }
}
