/*
 * Page_Load checks for a staff session through RegistrarSesion and returns early if there is none.
 * Otherwise it reads the ObjSession held under Session["Empleado"], and any exception is rethrown
 * to ASP.NET.
 */
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class DatosComercio : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (RegistrarSesion.ValidarSiHaySesion() == false)
                    return;

                ObjSession objSession = new ObjSession();
                objSession = ((ObjSession)(Session["Empleado"]));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
