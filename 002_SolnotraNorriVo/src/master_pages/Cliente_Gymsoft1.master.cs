/*
 * Runs the signed-in client frame. Each load handles a CerrarSession postback event and shows the
 * Cliente session's logo, photo, user and branch. A first request without a session is redirected
 * to the sign-in page, keeping any id query value. CerrarSession empties the session and sends the
 * client to sign-in for the same gym.
 */
using System;

using System.Web.UI;

using System.Web.UI.HtmlControls;
using NorriVo.Core.Session;



namespace Solnotra.NorriVo.master_pages
{
    public partial class Cliente_Gymsoft1 : System.Web.UI.MasterPage
    {
      
       
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                // The CerrarSession event target routes to the sign-out below. That method
                // redirects without ending the response, so the rest of this load still runs.
                if (Request.Params["__EVENTTARGET"] == "CerrarSession")
                {
                    CerrarSession();


                }
               

                ObjSession sesion = new ObjSession();
                sesion = (ObjSession)Session["Cliente"];

                if (sesion != null)
                {
                    string urlImagen = sesion.URLImagen;
                  
                    imgLogoEmpresa.ImageUrl = "../images/Gimnasios/" + urlImagen;
                    imgCliente.ImageUrl = sesion.FotoUsuario == "" ? "../images/Maquinas/noPhoto.jpg" : "../images/FotosUsuarios/" + sesion.FotoUsuario;
                    txtCliente.Text = "USUARIO: " + sesion.NombreUsuario;
                    lblUsuario.Text = "USUARIO: "+ sesion.NombreUsuario;
                    lblSede.Text = "SEDE: " + sesion.NombreSucursal;

                    lblVersion.Text = "GYMSOFT Ver. 1.0.0.0 ";

                    // Stored as a ready query-string fragment, e.g. gym 12 gives ?id=12.
                    hdEmpresa.Value = "?id=" + sesion.cdgimnasio.ToString();
                    
                    
                }

                if (!this.IsPostBack)
                {
                    string id = "";

                    if (Request.QueryString["id"] != null)
                        id = "?id=" + Request.QueryString["id"].ToString();

                    // The redirect passes false, so the response is not aborted. The id from the
                    // current URL is carried over so sign-in opens for the same gym.
                    if (sesion == null)
                       Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + id), false);
                }

            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        public void CerrarSession()
        {


            try
            {

                ObjSession sesion = new ObjSession();
                sesion = (ObjSession)Session["Cliente"];

                // Without a session the sign-in page is opened without an id.
                int codigoGym = sesion != null ? sesion.cdgimnasio : 0;

                
                // The gym code is read before these keys are cleared. After this, the Page_Load
                // that called this method reads Session["Cliente"] as null.
                Session["Cliente"] = null;
                Session["Empleado"] = null;
                Session["Empresa"] = null;
                Session["Codigos"] = null;
                Session["Plan_Seleccionado"] = null;




                Session.Abandon();
                Session.Clear();

                string url = "~/Cliente/Principal/IniciaSession.aspx";

                if (sesion != null)
                    url = url + "?id=" + codigoGym;

                Response.Redirect(ResolveUrl(url), false);





            }
            catch (Exception ex)
            {

                hdMensajeError.Value = "Error," + ex.Message;
            }
           
           

        }
        
       
    }
}
