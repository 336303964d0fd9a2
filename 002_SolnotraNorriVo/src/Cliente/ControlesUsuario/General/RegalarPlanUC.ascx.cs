/*
 * Code-behind for the user control used to give a plan to the customer; its only handler,
 * Page_Load, has an empty body, so the control runs no server-side logic of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using S = NorriVo.Core.BLL;
using H = NorriVo.Core.Helpers;
using FN = Solnotra.NorriVo.AppCode.Funciones;
using EV = Solnotra.NorriVo.AppCode.EnvioMail;
namespace Solnotra.NorriVo.Cliente.ControlesUsuario.General
{
    /// <summary>
    /// Clase para la operación del formulario que permite regalar un plan al cliente.
    /// </summary>
    public class Cliente_ControlesUsuario_General_RegalarPlanUC : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
