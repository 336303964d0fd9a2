/*
 * Gathers the administrator's maintenance tools: creating a gym company with its own database
 * folder, saving and reading gym sites, and storing, searching, selecting and deleting maintenance
 * records. Every page method reads the "Admin" session object first and throws when it is absent.
 * The gym methods also stamp the admin's identification onto the entity before handing it to a
 * private helper. Maintenance-record queries come back as DataTables and are turned into JSON text
 * by dataTableJSON, so the client receives a string it must parse itself.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;

/// <summary>
/// Pagina express dedicada solo para mantenimiento de la aplicacion.<br/>
/// </summary>
public class Mantenimiento : System.Web.UI.Page
{
    /// <summary>
    /// Evento que se despliga en la carga de pagina.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        ObjSession session_Adm = new ObjSession();

        try
        {

            if (!IsPostBack)
            {
                session_Adm = (ObjSession)Session["Admin"];

                if (Session["Admin"] == null)
                {
                    // Only the first GET is checked; postbacks skip the redirect.
                    Response.Redirect(this.ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
                }

            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Crea la compañia del gimnasio con su carpeta de base de datos
    /// </summary>
    /// <param name="gym"></param>
    [WebMethod]
    public static void createGym(eGenericEntity gym)
    {
        try
        {
            ObjSession session_PE = new ObjSession();

            session_PE = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_PE == null)
                throw new Exception("SessionFailed");

            // valueAux carries the creating admin's identification into createGymCompany and on to
            // saveCompany.
            gym.valueAux = session_PE.IdentificacionUsuario;

            createGymCompany(gym);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    private static void createGymCompany(eGenericEntity gym)
    {
        try
        {
            // The folder name is the fixed prefix plus the gym code, appended straight to RutaDB
            // with a trailing slash, so RutaDB must itself end in a separator. With code 12, the
            // folder is RutaDB followed by the prefix, 12 and a slash.
            String cdgimnasio = "SYLATO_" + gym.cdgimnasio;
            String RutaDB = ConfigurationManager.AppSettings["RutaDB"];
            string lastPathCharacter_DB = RutaDB + cdgimnasio + "/";
            string SubDir = lastPathCharacter_DB ?? "";

            // A missing or empty RutaDB setting stops the call before any folder is touched, with
            // a message asking for the web.config entry.
            if (RutaDB != null && RutaDB != "")
            {
                // An existing folder is reused; otherwise it is created and checked again.
                // saveCompany runs only once the folder exists and receives the folder path along
                // with the gym.
                if (Directory.Exists(SubDir))
                {
                    CompanyBll company = new CompanyBll();
                    company.saveCompany(gym, lastPathCharacter_DB);
                }
                else
                {
                    DirectoryInfo di = Directory.CreateDirectory(SubDir);
                    Console.WriteLine("The directory was created successfully at {0}.", Directory.GetCreationTime(SubDir));

                    if (Directory.Exists(SubDir))
                    {
                        CompanyBll company = new CompanyBll();
                        company.saveCompany(gym, lastPathCharacter_DB);
                    }
                    else
                    {
                        throw new Exception("No se pudo crear la ruta, intentalo manualmente");
                    }
                }
            }
            else
            {
                throw new Exception("Recuerda configurar el parámetro [RutaDB] en el web.config para que tome la ruta donde se alojarán todas la bases de datos separadas.");
            }

        }
        catch (Exception ex)
        {

            throw ex;
        }
    }
    #region Sedes
    [WebMethod]
    public static void saveGym(eGym gym)
    {
        try
        {
            ObjSession session_PE = new ObjSession();

            session_PE = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_PE == null)
                throw new Exception("SessionFailed");

            gym.userCreation = session_PE.IdentificacionUsuario;

            saveNewGym(gym);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    private static void saveNewGym(eGym gym)
    {
        try
        {
            // Gym code 0 is rejected before any business object is created; the edit path applies
            // the same rule.
            if (gym.cdgimnasio == 0)
            {
                throw new Exception("No se permite gimnasio 0");
            }
            GimnasioBll gimBLL = new GimnasioBll(gym.cdgimnasio);
            gimBLL.saveNewGym(gym);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    [WebMethod]
    public static eGym getDataGymAdmin(int gymID)
    {
        try
        {
            ObjSession session_PE = new ObjSession();

            session_PE = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_PE == null)
                throw new Exception("SessionFailed");

            return getDataGym(gymID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    private static eGym getDataGym(int gymID)
    {
        try
        {
            // The requested ID both scopes the business object and selects the gym.
            GimnasioBll gimBLL = new GimnasioBll(gymID);
            return gimBLL.getDataeGymByID(gymID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    [WebMethod]
    public static void saveEditGymAdmin(eGym gym)
    {
        try
        {
            ObjSession session_PE = new ObjSession();

            session_PE = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_PE == null)
                throw new Exception("SessionFailed");

            // Edits record the admin as userModify, while new gyms record the admin as
            // userCreation.
            gym.userModify = session_PE.IdentificacionUsuario;
            saveEditGym(gym);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    private static void saveEditGym(eGym gym)
    {
        try
        {
            if (gym.cdgimnasio == 0)
            {
                throw new Exception("No se permite gimnasio 0");
            }
            GimnasioBll gimBll = new GimnasioBll(gym.cdgimnasio);
            gimBll.saveEditGym(gym);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion
    #region Mantenimiento
    [WebMethod]
    public static bool guardarMantenimiento(bool insert, string tituloMantenimiento, string fechaDesde, string fechaHasta, string descripcion, bool Estado, string idMantenimiento)
    {
        ObjSession objAdmin = new ObjSession();
        objAdmin = (ObjSession)HttpContext.Current.Session["Admin"];
        MantenimientoBLL man = new MantenimientoBLL();

        if (objAdmin == null)
        {
            throw new Exception("DeadSession");
        }
        // insert chooses between a new record and an update. idMantenimiento is converted only for
        // updates, where a non-numeric value throws a FormatException and null becomes 0.
        if (insert)
        {
            man.Insert(tituloMantenimiento, fechaDesde, fechaHasta, descripcion, Estado);
        }
        else
        {
            man.Update(tituloMantenimiento, fechaDesde, fechaHasta, descripcion, Estado, Convert.ToInt32(idMantenimiento));
        }
        // Returns true whenever the business call returns without throwing; a failure reaches the
        // client as an error rather than false.
        return true;
    }
    [WebMethod]
    public static string buscarMantenimiento(string titulo, string fechaDesde, string fechaHasta)
    {
        ObjSession objAdmin = new ObjSession();
        objAdmin = (ObjSession)HttpContext.Current.Session["Admin"];
        MantenimientoBLL man = new MantenimientoBLL();

        if (objAdmin == null)
        {
            throw new Exception("DeadSession");
        }

        DataTable dt = new DataTable();
        // The search criteria are passed on as the client sent them, and the matching rows are
        // returned as JSON text.
        dt = man.ConsultarMantenimiento(titulo, fechaDesde, fechaHasta);
        String r = "";
        r = dataTableJSON(dt);

        return r;

    }
    #endregion
    #region Utilidades

    [WebMethod]
    public static string seleccionarMantenimiento(int idMantenimiento)
    {
        ObjSession objAdmin = new ObjSession();
        objAdmin = (ObjSession)HttpContext.Current.Session["Admin"];
        MantenimientoBLL man = new MantenimientoBLL();

        if (objAdmin == null)
        {
            throw new Exception("DeadSession");
        }

        DataTable dt = new DataTable();
        // Even a single record comes back as a JSON array of row objects.
        dt = man.seleccionarMantenimiento(idMantenimiento);
        String r = "";
        r = dataTableJSON(dt);

        return r;


    }
    [WebMethod]
    public static string eliminarMantenimiento(int idMantenimiento)
    {
        ObjSession objAdmin = new ObjSession();
        objAdmin = (ObjSession)HttpContext.Current.Session["Admin"];
        MantenimientoBLL man = new MantenimientoBLL();

        if (objAdmin == null)
        {
            throw new Exception("DeadSession");
        }
        DataTable dt = new DataTable();
        // The delete also yields a DataTable, which is serialized the same way as a query result.
        dt = man.eliminarMantenimiento(idMantenimiento);
        String r = "";
        r = dataTableJSON(dt);

        return r;
    }
    /// <summary>
    /// Serializes a table as an array with one object per row, keyed by column name. A table with
    /// columns id and titulo and two rows gives two objects with those two keys, and an empty table
    /// gives []. The length limit is raised to Int32.MaxValue so large results do not exceed the
    /// serializer's default limit.
    /// </summary>
    public static String dataTableJSON(DataTable dt)
    {
        try
        {
            var serializer = new JavaScriptSerializer();
            serializer.MaxJsonLength = Int32.MaxValue;

            var rows = new List<Dictionary<string, object>>();

            foreach (DataRow row in dt.Rows)
            {

                var r = new Dictionary<string, object>();
                foreach (DataColumn col in dt.Columns)
                {
                    r.Add(col.ColumnName, row[col]);
                }
                rows.Add(r);
            }
            return serializer.Serialize(rows);
        }
        catch (Exception ex)
        {

            throw ex;
        }

    }
    #endregion
}
