/*
 * Manages application version numbers through static page methods called from script. Each method
 * needs an admin object in Session["Admin"] and fails with "DeadSession" without one. Saving
 * checks, for the chosen application and platform, that the number is neither already stored nor
 * lower than any stored one. It compares dot-separated segments as integers, then builds a fresh
 * eVersion with creation or modification stamps. Deleting is logical: the record is flagged and
 * updated, and only if no novelty rows point to it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Web.Services;
using NorriVo.Core;
using NorriVo.Core.BLL;
// using NorriVo.Core.SPResults;  (namespace not in the project; nothing here uses it)
using NorriVo.Core.Entidades;
using System.Data;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using NorriVo.Core.Session;
// using NorriVo.Core.Comun;  (namespace not in the project; nothing here uses it)

public partial class Admin_Version : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    #region Versions
    #region GetVersions
    [WebMethod]
    public static List<NorriVo.Core.Entidades.eVersion> GetVersions()
    {
        try
        {
            // The session is read only after the BLL objects are created.
            ObjSession session_Adm = new ObjSession();
            List<NorriVo.Core.Entidades.eVersion> versions = new List<NorriVo.Core.Entidades.eVersion>();
            VersionBll versionBLL = new VersionBll();

            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
                throw new Exception("DeadSession");

            // Returns every version the BLL gives back; this method applies no filter.
            versions = versionBLL.GetAllToTable();

            return versions;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion
    #region ValidateRepeatedVersion   
    /// <summary>
    /// An exact, case-sensitive string match against the versions stored for the same application
    /// and platform, so "1.0" and "1.00" do not count as repeats here.
    /// </summary>
    private static bool ValidateRepeatedVersion(string text, int? applicationId, int? platformId)
    {
        List<NorriVo.Core.Entidades.eVersion> versions = new List<NorriVo.Core.Entidades.eVersion>();
        VersionBll versionBLL = new VersionBll();

        // A null platformId is passed on as it is; SaveVersionServer sets it to null for every
        // application except 2.
        versions = versionBLL.GetVersionsToTable(applicationId, platformId);

        if (versions != null && versions.Count > 0)
        {
            foreach (NorriVo.Core.Entidades.eVersion item in versions)
            {
                if (text == item.strVersion)
                    return true;
            }
            return false;
        }
        else
            return false;
    }
    #endregion
    #region ValidatePreviousVersion   
    /// <summary>
    /// True when any stored version compares higher segment by segment; for example "1.10"
    /// is higher than "1.9" because segment 10 is higher than 9.
    /// </summary>
    private static bool ValidatePreviousVersion(string text, int? applicationId, int? platformId)
    {
        string aux = string.Empty;

        List<NorriVo.Core.Entidades.eVersion> versions = new List<NorriVo.Core.Entidades.eVersion>();
        VersionBll  versionBLL = new VersionBll();
        versions = versionBLL.GetVersionsToTable(applicationId, platformId);

        if (versions != null && versions.Count > 0)
        {
            foreach (NorriVo.Core.Entidades.eVersion item in versions)
            {
                aux = item.strVersion;
                // Segments are compared as numbers in order, so "2.0" counts as higher than "1.10".
                if (CompareVersionSegments(text, aux) < 0)
                    return true;
            }
            return false;
        }
        else
            return false;
    }

    /// <summary>
    /// Returns -1, 0 or 1 by comparing numeric segments from left to right. A missing or empty
    /// segment counts as 0, so "1.0" equals "1" and "1..2" equals "1.0.2". For "1.10" against
    /// "1.9", segment 0 is 1 and 1, then segment 1 is 10 against 9, giving 1.
    /// </summary>
    private static int CompareVersionSegments(string a, string b)
    {
        string[] x = a.Split('.');
        string[] y = b.Split('.');
        int count = Math.Max(x.Length, y.Length);
        for (int i = 0; i < count; i++)
        {
            // Convert.ToInt64 throws FormatException on a non-numeric segment such as "1.a". That
            // error goes up to SaveVersionServer, which rethrows it to the caller.
            long p = (i < x.Length && x[i] != "") ? Convert.ToInt64(x[i]) : 0;
            long q = (i < y.Length && y[i] != "") ? Convert.ToInt64(y[i]) : 0;
            if (p != q)
                return p < q ? -1 : 1;
        }
        return 0;
    }
    #endregion
    #region GetSpecificVersion
    [WebMethod]
    public static NorriVo.Core.Entidades.eVersion GetSpecificVersion(int id)
    {
        try
        {
            NorriVo.Core.Entidades.eVersion version = new NorriVo.Core.Entidades.eVersion();
            VersionBll versionBLL = new VersionBll();
            ObjSession session_Adm = new ObjSession();

            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
                throw new Exception("DeadSession");

            // An id of 0 is rejected before any lookup.
            if (id != 0)
                return versionBLL.GetSpecificVersion(id);
            else
                throw new Exception("Debe indicar el id de la versión a consultar.");
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion
    #region DeleteVersion
    [WebMethod]
    public static bool DeleteVersion(int id)
    {
        try
        {
            DataTable novelties = new DataTable();
            NorriVo.Core.Entidades.eVersion version = new NorriVo.Core.Entidades.eVersion();
            VersionBll versionBLL = new VersionBll();
            ObjSession session_Adm = new ObjSession();

            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
                throw new Exception("DeadSession");

            // An id of 0 is rejected before anything is queried.
            if (id == 0)
                throw new Exception("Debe indicar el id de la versión que desea eliminar.");

            // The novelty check runs before the record is loaded, so a version with associated
            // novelties is refused even though it exists.
            novelties = versionBLL.GetSpecificVersionsWithNovelty(id);
            if (novelties != null && novelties.Rows.Count > 0)
                throw new Exception("No es posible eliminar la versión debido a que tiene novedades asociadas.");

            version = versionBLL.GetSpecificVersion(id);
            if (version == null)
                throw new Exception("No se encontró la versión a eliminar, por favor valide y vuelva a intentarlo.");

            // Logical delete: the row stays and is marked inactive and deleted, with the session
            // user's identification as the modifier.
            version.bitState = false;
            version.bitDelete = true;
            version.modifiedDate = DateTime.Now;
            version.modifiedUser = session_Adm.IdentificacionUsuario;

            // Returns the BLL's update result to the caller.
            return versionBLL.Update(version);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion
    #region GetApplicationsServer
    [WebMethod]
    public static List<NorriVo.Core.Entidades.EKeyValue> GetApplicationsServer()
    {
        try
        {
            NorriVo.Core.Entidades.EKeyValue keyValue = new NorriVo.Core.Entidades.EKeyValue();
            VersionBll versionBLL = new VersionBll();
            ObjSession session_Adm = new ObjSession();

            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
                throw new Exception("DeadSession");

            // The application list feeds the applicationId that SaveVersionServer requires.
            return versionBLL.GetApplications();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion
    #region GetPlatformsServer
    [WebMethod]
    public static List<NorriVo.Core.Entidades.EKeyValue> GetPlatformsServer()
    {
        try
        {
            NorriVo.Core.Entidades.EKeyValue keyValue = new NorriVo.Core.Entidades.EKeyValue();
            VersionBll versionBLL = new VersionBll();
            ObjSession session_Adm = new ObjSession();

            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
                throw new Exception("DeadSession");

            // The platform list feeds platformId, which SaveVersionServer uses only when
            // applicationId is 2.
            return versionBLL.GetPlatforms();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion
    #region SaveVersionServer
    /// <summary>
    /// insert chooses between create and update. versionToUpdate is the version text before the
    /// edit, used to skip the duplicate and order checks when an edit keeps the same number.
    /// </summary>
    [WebMethod]
    public static bool SaveVersionServer(bool insert, NorriVo.Core.Entidades.eVersion obj, string versionToUpdate)
    {
        try
        {
            bool exist = false;
            bool exists = false;
            ObjSession session_Adm = new ObjSession();
            VersionBll versionBLL = new VersionBll();
            NorriVo.Core.Entidades.eVersion version = new NorriVo.Core.Entidades.eVersion();

            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
                throw new Exception("DeadSession");


            if (obj.applicationId == 0)
                throw new Exception("Debe seleccionar la aplicación.");

            // Only application 2 carries a platform; any other application has platformId forced
            // to null, and the checks and saved record then use null.
            if (obj.applicationId == 2)
            {
                if (obj.platformId == 0)
                    throw new Exception("Debe seleccionar la plataforma.");
            }
            else
                obj.platformId = null;

            if (string.IsNullOrEmpty(obj.strVersion))
                throw new Exception("Debe ingresar la versión.");

            // Checks run for each insert and for edits that change the text. An edit that keeps
            // "2.1" as "2.1" skips them, so it does not collide with itself.
            if (insert == true || (insert == false && obj.strVersion != versionToUpdate))
            {
                exists = ValidateRepeatedVersion(obj.strVersion, obj.applicationId, obj.platformId);
                if (exists == true)
                    throw new Exception("Ya existe una versión guardada con el mismo número, por favor valide y vuelva a intentarlo.");
                else
                {
                    // Example: with "2.0" stored, saving "1.10" fails because segment 1 is lower
                    // than 2; saving "2.0.1" passes because it compares higher.
                    exist = ValidatePreviousVersion(obj.strVersion, obj.applicationId, obj.platformId);
                    if (exist == true)
                        throw new Exception("La versión que desea guardar es inferior a una anteriormente guardada en el sistema, por favor valide y vuelva a intentarlo.");
                }
            }

            if (insert == true)
            {
                // A new object is filled field by field, so obj.id and any client-sent stamps or
                // bitDelete are ignored on insert.
                version.strVersion = obj.strVersion;
                version.bitState = obj.bitState;
                version.bitDelete = false;
                version.creationDate = DateTime.Now;
                version.creationUser = session_Adm.IdentificacionUsuario;
                version.applicationId = obj.applicationId;
                version.platformId = obj.platformId;
                return versionBLL.Insert(version);
            }
            else
            {
                // On update the id comes from obj, the modification stamps come from the server
                // and the session, and bitDelete is reset to false.
                version.id = obj.id;
                version.strVersion = obj.strVersion;
                version.bitState = obj.bitState;
                version.bitDelete = false;
                version.modifiedDate = DateTime.Now;
                version.modifiedUser = session_Adm.IdentificacionUsuario;
                version.applicationId = obj.applicationId;
                version.platformId = obj.platformId;
                return versionBLL.Update(version);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion
    #endregion
}
