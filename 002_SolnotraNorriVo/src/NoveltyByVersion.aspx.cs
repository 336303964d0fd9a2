/*
 * Manages novelty records tied to application versions through page methods called from client
 * script. It lists them all, fetches one, inserts or updates through a single Save entry,
 * soft-deletes, and lists versions. Each method first requires an ObjSession under
 * Session["Admin"] and throws "DeadSession" when it is missing. Save validates the fields in a
 * fixed order and throws the first failing message. On insert it also refuses an order number
 * already used by a novelty of the same version and type. Audit fields are stamped with the
 * session's IdentificacionUsuario.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
// using NorriVo.Core.ServicesWrapper;  (namespace not in the project; nothing here uses it)
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using NorriVo.Core.Helpers;
using System.Data.SqlClient;
using Solnotra.NorriVo.AppCode;
using System.Data.Common;

public partial class Admin_NoveltyByVersion : System.Web.UI.Page
{
    /// <summary>
    /// Does nothing; the page methods check the session themselves because they run without this
    /// page's lifecycle.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    [WebMethod]
    public static List<eNoveltyByVersion> GetNoveltiesByVersion()
    {
        try
        {
            ObjSession session = new ObjSession();
            List<eNoveltyByVersion> noveltyList = new List<eNoveltyByVersion>();
            NoveltyByVersionBll noveltyBll = new NoveltyByVersionBll();

            session = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session == null)
            {
                throw new Exception("DeadSession");
            }

            noveltyList = noveltyBll.GetNovelties();

            return noveltyList;
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    /// <summary>
    /// insert chooses between creating and updating, and noveltyId is only read on update. All
    /// validation happens before any BLL call, so a rejected request writes nothing.
    /// </summary>
    [WebMethod]
    public static bool Save(bool insert, int noveltyId, int versionId, string noveltyType, string title, string description, bool bitState, int order, int idApplication, int? idPlatform)
    {
        try
        {
            bool orderValidation = false;
            ObjSession session = new ObjSession();
            NoveltyByVersionBll noveltyBll = new NoveltyByVersionBll();
            eNoveltyByVersion novelty = new eNoveltyByVersion();
            session = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session == null)
            {
                throw new Exception("DeadSession");
            }

            #region Validaciones

            if (idApplication == 0)
            {
                throw new Exception("Debe seleccionar la aplicación.");
            }

            if (idApplication == 0)
            {
                throw new Exception("Debe seleccionar la aplicación.");
            }

            // Only application 2 uses a platform, and there an explicit 0 is rejected; for every
            // other application idPlatform is forced to null, whatever the client sent.
            if (idApplication == 2)
            {
                if (idPlatform == 0)
                {
                    throw new Exception("Debe seleccionar la plataforma.");

                }
            }
            else
            {
                idPlatform = null;
            }

            if (versionId == 0)
            {
                throw new Exception("Debe seleccionar la versión a la que pertenece la novedad.");
            }

            if (string.IsNullOrEmpty(noveltyType))
            {
                throw new Exception("Debe seleccionar el tipo de novedad.");
            }

            if (string.IsNullOrEmpty(title))
            {
                throw new Exception("Debe ingresar el título de la novedad.");
            }

            if (string.IsNullOrEmpty(description))
            {
                throw new Exception("Debe ingresar una descripción para la novedad.");
            }
            #endregion

            // The order uniqueness check applies only on insert; an update may set any order.
            if (insert)
            {
                // ValidateOrder returns true when the order is already taken, which is why true
                // leads to the error.
                orderValidation = ValidateOrder(versionId, order, noveltyType);

                if (orderValidation == true)
                {
                    throw new Exception("Ya existe una novedad con el número de orden enviado.");
                }

                novelty.bitState = bitState;
                novelty.versionId = versionId;
                novelty.noveltyType = noveltyType;
                novelty.title = title;
                novelty.noveltyDescription = description;
                novelty.bitDelete = false;
                novelty.intOrder = order;
                novelty.creationDate = DateTime.Now;
                // Records IdentificacionUsuario, not NombreUsuario as the payment gateway pages
                // do.
                novelty.creationUser = session.IdentificacionUsuario;
                novelty.applicationId = idApplication;
                novelty.platformId = idPlatform;

                return noveltyBll.Insert(novelty);
            }
            else
            {
                // The update entity is built fresh rather than loaded, so creation fields are left
                // unset and every other field comes from the request.
                novelty.bitState = bitState;
                novelty.versionId = versionId;
                novelty.id = noveltyId;
                novelty.noveltyType = noveltyType;
                novelty.title = title;
                novelty.noveltyDescription = description;
                novelty.bitDelete = false;
                novelty.intOrder = order;
                novelty.modifiedDate = DateTime.Now;
                novelty.modifiedUser = session.IdentificacionUsuario;
                novelty.applicationId = idApplication;
                novelty.platformId = idPlatform;

                return noveltyBll.Update(novelty);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Returns true when some novelty of this version and type already has the given order. With
    /// existing orders 1, 2 and 3, order 2 gives true and order 4 gives false; a null or empty list
    /// gives false.
    /// </summary>
    private static bool ValidateOrder(int versionId, int order, string noveltyType)
    {
        try
        {
            bool orderValidation = false;
            List<eNoveltyByVersion> noveltyListValidationOrder = new List<eNoveltyByVersion>();
            NoveltyByVersionBll noveltyBll = new NoveltyByVersionBll();


            noveltyListValidationOrder = noveltyBll.GetNoveltiesByVersion(versionId, noveltyType);

            if (noveltyListValidationOrder != null)
            {
                if (noveltyListValidationOrder.Count > 0)
                {
                    foreach (eNoveltyByVersion element in noveltyListValidationOrder)
                    {
                        if (element.intOrder == order)
                        {
                            orderValidation = true; break;
                        }
                    }
                }
                else
                {
                    orderValidation = false;
                }
            }
            return orderValidation;
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    [WebMethod]
    public static eNoveltyByVersion GetSpecificNovelty(int id)
    {
        try
        {
            ObjSession session = new ObjSession();
            NoveltyByVersionBll noveltyBll = new NoveltyByVersionBll();

            session = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session == null)
            {
                throw new Exception("DeadSession");
            }

            // An id of 0 is treated as no id supplied.
            if (id == 0)
            {
                throw new Exception("Debe indicar el id de la novedad a consultar.");
            }

            return noveltyBll.GetSpecificNovelty(id);

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    [WebMethod]
    public static bool DeleteNovelty(int id)
    {
        try
        {
            ObjSession session = new ObjSession();
            NoveltyByVersionBll noveltyBll = new NoveltyByVersionBll();
            eNoveltyByVersion novelty = new eNoveltyByVersion();

            session = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session == null)
            {
                throw new Exception("DeadSession");
            }

            if (id == 0)
            {
                throw new Exception("Debe indicar el id de la novedad a consultar.");
            }

            // Loads the stored record so that the soft delete keeps all its other fields when it
            // is passed back to Update.
            novelty = noveltyBll.GetSpecificNovelty(id);

            if (novelty == null)
            {
                throw new Exception("No se encontró la novedad a eliminar, por favor valide y vuelva a intentarlo.");
            }


            // Soft delete: the row is flagged as deleted and inactive through Update rather than
            // removed.
            novelty.bitDelete = true;
            novelty.bitState = false;
            novelty.modifiedDate = DateTime.Now;
            novelty.modifiedUser = session.IdentificacionUsuario;

            return noveltyBll.Update(novelty);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    [WebMethod]
    public static List<eVersion> GetVersions(int idApplication, int idPlatform)
    {
        try
        {
            ObjSession session = new ObjSession();
            List<eVersion> versionList = new List<eVersion>();
            VersionBll versionBll = new VersionBll();

            session = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session == null)
            {
                throw new Exception("DeadSession");
            }

            // A platform of 0 from the client is passed on to VersionBll as null.
            versionList = versionBll.GetVersionsToTable(idApplication, idPlatform == 0 ? (int?)null : idPlatform);

            return versionList;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }



}
