/*
 * Sets the page theme before controls are built, then on each load clears the message label and
 * redirects requests without an "Admin" session entry to the login page, showing any error through
 * fun.Mostrar_Mensaje.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;

public partial class Admin_Default : System.Web.UI.Page
{
    #region Variables
    ObjSession session_Adm = new ObjSession();
    Funciones fun = new Funciones();
    #endregion

    protected void Page_PreInit(object sender, EventArgs e)
    {
        //' Seleccionar el tema del sitio
        Theme = session_Adm.Seleccionar_Tema();
    }

    /// <summary>Inicializamos los valores</summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            lblMensaje.Text = "";
            if (Session["Admin"] == null)
            {
                // Passing false keeps the request from being aborted, so the return is what stops
                // any further work.
                Response.Redirect(this.ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
                return;
            }
        }
        catch (Exception ex)
        {
            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }
    }



}
