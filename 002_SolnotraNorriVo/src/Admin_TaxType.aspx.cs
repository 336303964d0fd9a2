/*
 * Serves tax-type data for one gym to client script through static page methods. Each public
 * method first requires an admin object in Session["Admin"], then calls a private helper that
 * builds a TaxTypeBll for the gym and passes the call on. Creating a record stamps the session's
 * user name on it; editing passes the received object as it is. Errors go back to the caller; a
 * missing session shows up as the message "SessionFailed".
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
using System.Web.UI.WebControls;
using System.Collections.Generic;
using NorriVo.Core.Session;
// using NorriVo.Core.Comun;  (namespace not in the project; nothing here uses it)
using NorriVo.Core.DAL;

public partial class Admin_TaxType : System.Web.UI.Page
{
    ObjSession session_Adm = new ObjSession();

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                // Runs only on the first request. Postbacks are not checked here.
                session_Adm = (ObjSession)Session["Admin"];
                if (Session["Admin"] == null)
                {
                    // Passing false lets the page lifecycle go on after the redirect, so this
                    // return only leaves Page_Load.
                    Response.Redirect(ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
                    return;
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    #region getTaxType [TipoImpuestos]
    /// <summary>
    /// Static WebMethods on a page are called from script and cannot see instance fields, so each
    /// one reads the session through HttpContext.Current.
    /// </summary>
    [WebMethod]
    public static List<NorriVo.Core.Entidades.eTaxType> getTaxType(int gymID)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
            {
                // A fixed marker text, unlike the Spanish messages used elsewhere, so a missing
                // session can be told apart.
                throw new Exception("SessionFailed");
            }
            return getListTaxType(gymID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    private static List<NorriVo.Core.Entidades.eTaxType> getListTaxType(int cdgimnasio)
    {
        try
        {
            // The gym id both selects the TaxTypeBll instance and filters the list.
            TaxTypeBll taxTypeBLL = new TaxTypeBll(cdgimnasio);
            return taxTypeBLL.getListTaxType(cdgimnasio);
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    #endregion

    #region getDataTaxType [Datos del Item seleccionado en la Lista]
    [WebMethod]
    public static NorriVo.Core.Entidades.eTaxType getDataTaxTypeAdmin(int gymID, int taxTypeID)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
            {
                throw new Exception("SessionFailed");
            }
            // The gym id and the tax-type id are passed on in that order.
            return getDataTaxType(gymID, taxTypeID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    private static NorriVo.Core.Entidades.eTaxType getDataTaxType(int cdgimnasio, int taxTypeID)
    {
        try
        {
            TaxTypeBll taxTypeBLL = new TaxTypeBll(cdgimnasio);
            return taxTypeBLL.getDataTaxType(cdgimnasio, taxTypeID);
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    #endregion

    #region saveTaxType [Guardar Nuevo Elemento de tipo de Impuesto]
    [WebMethod]
    public static void saveTaxTypeAdmin(NorriVo.Core.Entidades.eTaxType taxType)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
            {
                throw new Exception("SessionFailed");
            }
            // The creating user comes from the session, not from the client, and replaces any user
            // value that was sent.
            taxType.user = session_Adm.NombreUsuario;
            saveTaxType(taxType);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    private static void saveTaxType(NorriVo.Core.Entidades.eTaxType taxType)
    {
        try
        {
            // The gym for this save is read from the posted object itself.
            TaxTypeBll taxTypeBLL = new TaxTypeBll(taxType.cdgimnasio);
            taxTypeBLL.save(taxType);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    #endregion

    #region saveEditTaxType [Guardar la edición del elemento de tipo de Impuesto]
    [WebMethod]
    public static void saveEditTaxTypeAdmin(NorriVo.Core.Entidades.eTaxType taxType)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
            {
                throw new Exception("SessionFailed");
            }
            // Unlike saveTaxTypeAdmin, this passes taxType on without setting its user field.
            saveEditTaxType(taxType);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    private static void saveEditTaxType(NorriVo.Core.Entidades.eTaxType taxType)
    {
        try
        {
            TaxTypeBll taxTypeBLL = new TaxTypeBll(taxType.cdgimnasio);
            taxTypeBLL.edit(taxType);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    #endregion
}
