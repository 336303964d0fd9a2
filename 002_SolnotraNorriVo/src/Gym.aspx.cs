/*
 * Code-behind for an admin page that creates and edits gyms. Page_Load guards the first page
 * request, and each static WebMethod does its own check of Session["Admin"]. A WebMethod throws
 * "SessionFailed" when that session is absent. Otherwise it stamps the admin's
 * IdentificacionUsuario onto the incoming entity and hands off to a private helper. Creation
 * builds a per-gym folder under the configured RutaDB root and passes that path to CompanyBll.
 * Saving and editing reject gym id 0 and then call a GimnasioBll built for that gym's id.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Configuration;
using System.IO;
using System.Web.Services;

public partial class Admin_Gym : System.Web.UI.Page
{
    /// <summary>
    /// Only the first GET is checked; postbacks skip this check. Redirecting with endResponse false
    /// lets the page keep running instead of aborting the request thread.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        ObjSession var = new ObjSession();

        try
        {
            if (!IsPostBack)
            {
                var = (ObjSession)Session["Admin"];
                if (Session["Admin"] == null)
                    Response.Redirect(this.ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
            }
        }
        catch (Exception exception) { throw exception; }
    }

    #region Create DataBase

    /// <summary>
    /// Static page methods have no page instance, so the session is read through
    /// HttpContext.Current. The creating admin's id travels to CompanyBll in valueAux.
    /// </summary>
    [WebMethod]
    public static void createGym(eGenericEntity gym)
    {
        try
        {
            ObjSession var = new ObjSession();
            var = (ObjSession)System.Web.HttpContext.Current.Session["Admin"];
            if (var == null)
                throw new Exception("SessionFailed");
            else
            {
                gym.valueAux = var.IdentificacionUsuario;
                createGymCompany(gym);
            }
        }
        catch (Exception exception) { throw exception; }
    }

    private static void createGymCompany(eGenericEntity gym)
    {
        try
        {
            // Each gym gets its own folder named from its id: gym 12 maps to "SYLATO_12" under the
            // configured root, e.g. "<RutaDB>SYLATO_12/". RutaDB must end with a path separator,
            // because the name is appended to it directly.
            string databaseName = "SYLATO_" + gym.cdgimnasio.ToString();
           // A null or empty RutaDB goes straight to the configuration error below before any
           // directory work. In that case strPath is still built (for example "SYLATO_12/") but is
           // never used.
           var rutaDB = ConfigurationManager.AppSettings["RutaDB"];
	   string strPath = rutaDB + databaseName + "/";
            string stringo = strPath ??"";
            if (rutaDB != null && rutaDB != "")
            {
                // An existing folder is reused, so calling this again for the same gym still
                // reaches saveCompany. A missing folder is created first.
                if (Directory.Exists(stringo))
                {
                    CompanyBll companyBll = new CompanyBll();
                    companyBll.saveCompany(gym, strPath);
                }
                else
                {
                    DirectoryInfo di = Directory.CreateDirectory(stringo);
                    Console.WriteLine("The directory was created successfully at {0}.", Directory.GetCreationTime(stringo));

                    // The folder is checked again after creation, so saveCompany only ever runs
                    // against a directory that exists.
                    if (Directory.Exists(stringo))
                    {
                        CompanyBll companyBll = new CompanyBll();
                        companyBll.saveCompany(gym, strPath);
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
        catch (Exception exception)
        {
            throw exception;
        }
    }

    #region Metodos para el registro y edición de los gimnasios

    [WebMethod]
    public static void saveGym(eGym gym)
    {
        try
        {
            ObjSession var = new ObjSession();
            var = (ObjSession)System.Web.HttpContext.Current.Session["Admin"];
            if (var == null)
                throw new Exception("SessionFailed");
            else
            {
                // Only creation stamps userCreation; the edit path stamps userModify instead.
                gym.userCreation = var.IdentificacionUsuario;
                saveNewGym(gym);
            }
        }
        catch (Exception exception) { throw exception; }
    }

    private static void saveNewGym(eGym gym)
    {
        try
        {
            // Id 0 is refused before a GimnasioBll is built, because the helper constructs
            // GimnasioBll with the gym's own id.
            if (gym.cdgimnasio == 0)
            {
                throw new Exception("No se permite gimnasio 0");
            }
            GimnasioBll gymBll = new GimnasioBll(gym.cdgimnasio);
            gymBll.saveNewGym(gym);
        }
        catch (Exception exception) { throw exception; }
    }

    /// <summary>
    /// Reading only requires a logged-in admin. Unlike the save paths, gymID is passed through
    /// without the zero check.
    /// </summary>
    [WebMethod]
    public static eGym getDataGymAdmin(int gymID)
    {
        try
        {
            ObjSession var = new ObjSession();
            var = (ObjSession)System.Web.HttpContext.Current.Session["Admin"];
            if (var == null)
                throw new Exception("SessionFailed");
            else
            {
                return getDataGym(gymID);
            }
        }
        catch (Exception exception) { throw exception; }
    }

    private static eGym getDataGym(int gymID)
    {
        try
        {
            // The same id is used both to construct the BLL and to select the record.
            GimnasioBll gymBll = new GimnasioBll(gymID);
            return gymBll.getDataeGymByID(gymID);
        }
        catch (Exception exception) { throw exception; }
    }

    [WebMethod]
    public static void saveEditGymAdmin(eGym gym)
    {
        try
        {
            ObjSession var = new ObjSession();
            var = (ObjSession)System.Web.HttpContext.Current.Session["Admin"];
            if (var == null)
                throw new Exception("SessionFailed");
            else
            {
                // Edits record the modifying admin, not the creator.
                gym.userModify = var.IdentificacionUsuario;
                saveEditGym(gym);
            }
        }
        catch (Exception exception) { throw exception; }
    }

    private static void saveEditGym(eGym gym)
    {
        try
        {
            // This is the same zero-id guard as on creation, so the edit and create paths accept
            // the same ids.
            if (gym.cdgimnasio == 0)
            {
                throw new Exception("No se permite gimnasio 0");
            }
            GimnasioBll gymBll = new GimnasioBll(gym.cdgimnasio);
            gymBll.saveEditGym(gym);
        }
        catch (Exception exception) { throw exception; }
    }

    #endregion Metodos para el registro y edición de los gimnasios

    #endregion Create DataBase

}
