/*
 * Code-behind for a page whose load handler does nothing, so the page shows only its markup, with
 * no server-side session check, data or redirect.
 */
using System;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using System.Web.UI;
using NorriVo.Core.Session;
using NorriVo.Core.Entidades;
using System.Web.UI.HtmlControls;

namespace Solnotra.NorriVo.Empleado.Notificaciones
{
    public class Empleado_Notificaciones_InformeNotificaciones : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
         
        }

    }
}
