/*
 * Entry page of the admin area: it applies the theme given by ObjSession and sends anyone without
 * Session["Admin"] to the login page.
 */
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Admin_Principal : System.Web.UI.Page
{

    private ObjSession session_Adm = new ObjSession();

    protected void Page_PreInit(object sender, EventArgs e)
    {
        // Themes can only be set in PreInit; session_Adm here is a new ObjSession, not the one
        // stored in the session.
        Theme = session_Adm.Seleccionar_Tema();


    }
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (Session["Admin"] == null)
            {
                Response.Redirect(ResolveUrl("~/Admin/IniciaSesion.aspx"), true);

                return;
            }

            if (!IsPostBack)
            {

            }//No es posback
        }
        catch (System.Exception ex)
        {
            hdMensajeError.Value = "Error," + ex.Message;
        }
    }


}
