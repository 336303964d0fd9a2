/*
 * Serves as the client's home page. PreInit takes the theme from the session object, and for any
 * theme other than Tema_DralaTix it forces Tema_General with the Cliente master page. On the first
 * load, clients who have not finished registration are sent to their pending step. Otherwise the
 * master's account, appointments and referral menus are switched on, plus the reservations menu
 * for every gym except 20. Gym 20 clients whose referrer path ends in Default.aspx two segments
 * deep are redirected to MiCuenta.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Cliente
{
    public partial class Cliente_Default : System.Web.UI.Page
    {
         /// <summary>
         /// Gives typed access to the Cliente master page so the menu flags below can be set
         /// directly.
         /// </summary>
         public Solnotra.NorriVo.master_pages.Cliente Master
        {
            get { return (Solnotra.NorriVo.master_pages.Cliente)base.Master; }
        }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            //Se declara la variable para tomar los datos del AUTOLOGIN
            try
            {
                global::NorriVo.Core.Session.ObjSession objSessionAntigua = new global::NorriVo.Core.Session.ObjSession();
                global::NorriVo.Core.Session.ObjSession objSessionAntiguaTema = new global::NorriVo.Core.Session.ObjSession();

                objSessionAntiguaTema = (global::NorriVo.Core.Session.ObjSession)new Page().Session["Tema"];

                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                this.Theme = objSession.Seleccionar_Tema();

                // MasterPageFile can only be changed during PreInit, which is why the master
                // switch sits here next to the theme.
                if (this.Theme != "Tema_DralaTix")
                {
                    this.Theme = "Tema_General";
                    this.MasterPageFile = "~/master pages/Cliente.master";
                }

            }
            catch (Exception) { 
                // Any failure while choosing the theme falls back to an empty theme instead of
                // failing the request.
                this.Theme = "";
            }

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                //Validar Seguridad por el Rol que tenga
                if (Session["Cliente"] == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Default.aspx"), false);
                    return;
                }
                if (!IsPostBack)
                {
                    global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                    objSession = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];

                    // redireccionarAlPasoRegistro receives the current path and returns true when
                    // it has redirected, and then the load stops. If it returns false, the menus
                    // keep their master-page defaults and the referrer check below still runs.
                    if(!objSession.terminoRegistro(objSession.Usuario, objSession.cdgimnasio)){
                        if(objSession.redireccionarAlPasoRegistro(objSession.Usuario, objSession.cdgimnasio, HttpContext.Current.Request.Url.AbsolutePath)) return;                    
                    }else{
                        Master.Mostrar_Menu_Mi_Cuenta = true;
                        Master.Mostrar_Menu_Citas = true;
                        Master.Mostrar_Menu_Referir = true;
                        //validar si aplica o no dependiendo del cliente 20
                        if (objSession.cdgimnasio == 20)
                            Master.Mostrar_Menu_Reservas = false;
                        else
                            Master.Mostrar_Menu_Reservas = true;
                    }

                    if (HttpContext.Current.Request.UrlReferrer != null)
            {
                string[] result = HttpContext.Current.Request.UrlReferrer.Segments;
                if (result.Length == 3)
                {
                    var target = result[2];
                    if (target == "Default.aspx")
                    {
                        if (objSession.cdgimnasio == 20)
                        {
                            // Passing false keeps the response alive, so the return is what ends
                            // the handler.
                            Response.Redirect(this.ResolveUrl("~/Cliente/MiCuenta.aspx"), false);
                            return;
                        }
                    }
                }
            }
                }
            }
            catch (Exception ex)
            {
                Funciones objFunciones = new Funciones();
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }
    }
}
