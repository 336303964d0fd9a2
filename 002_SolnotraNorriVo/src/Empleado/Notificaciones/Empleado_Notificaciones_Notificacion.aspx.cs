/*
 * Guards an employee page with its session and serves message templates to client script. On load,
 * a missing "Empleado" session sends the browser to the principal default page and keeps any id
 * query value. Otherwise, any error text goes into a hidden field for the page. The static web
 * method CargarTemplates reads the same session entry itself, because page methods run without a
 * page instance, and returns the gym's templates of the requested type.
 */
using System;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using System.Web.UI;
using NorriVo.Core.Session;
using System.Collections.Generic;
using NorriVo.Core.Entidades;
using System.Web.UI.HtmlControls;

namespace Solnotra.NorriVo.Empleado.Notificaciones
{
    public class Empleado_Notificaciones_Notificacion : System.Web.UI.Page
    {
        protected HiddenField hdMensajeError;

        private ObjSession session_Emp = new ObjSession();

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Cleared first so that a message posted back from an earlier request is not shown
                // again.
                hdMensajeError.Value = "";
               
                session_Emp = (ObjSession)Session["Empleado"];
                

                if (session_Emp == null)
                {
                    // An id of 15 gives "?id=15", so the target becomes
                    // ~/Empleado/Principal/Default.aspx?id=15; when there is no id, the suffix is
                    // empty.
                    string param_id = Request.QueryString["id"] == null ? "" : "?id=" + Request.QueryString["id"].ToString();
                    // Passing false does not end the response, so the return is what stops the
                    // rest of this handler.
                    Response.Redirect(ResolveUrl("~/Empleado/Principal/Default.aspx" + param_id), false);
                    return;
                }

            }
            catch (Exception ex)
            {
                hdMensajeError.Value = ex.Message;
            }
        }

        private static List<gim_ModCom_plantillasMsg> ListaTemplates(int cdgimnasio, int typeTemplate)
        {
            List<gim_ModCom_plantillasMsg> lista = new List<gim_ModCom_plantillasMsg>();
            ModComPlantillasMsgBll gp = new ModComPlantillasMsgBll();

            lista = gp.GetPlantillasMsgByGym(typeTemplate, cdgimnasio);

            return lista;
        }


        #region Methods

        [System.Web.Services.WebMethod]
        public static List<gim_ModCom_plantillasMsg> CargarTemplates(int typeTemplate)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            // A missing session throws with the message SesionMuerta instead of returning an empty
            // list.
            if (session == null)
                throw new Exception("SesionMuerta");

            return ListaTemplates(session.cdgimnasio, typeTemplate);
        }
        #endregion


    }
}
