/*
 * User control code-behind with an empty Page_Load, so only its markup renders.
 */
using System;
using System.Web.UI;

namespace Solnotra.NorriVo.Cliente.ControlesUsuario.Dralatix
{
    public partial class Cliente_ControlesUsuario_Dralatix_RegalarPlanUC : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
