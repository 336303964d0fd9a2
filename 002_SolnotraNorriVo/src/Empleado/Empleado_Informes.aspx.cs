/*
 * On each load this employee reports page only checks that a session exists and returns early if
 * there is none; no data is loaded here.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Empleado
{
    public class Empleado_Informes : System.Web.UI.Page
    {
        protected HiddenField hdMensajeError;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                return;
        }
    }
}
