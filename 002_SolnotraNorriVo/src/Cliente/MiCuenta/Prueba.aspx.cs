/*
 * Empty page class with no behavior of its own.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Cliente.MiCuenta
{
    public class Cliente_Prueba : System.Web.UI.Page
    {
    }
}
