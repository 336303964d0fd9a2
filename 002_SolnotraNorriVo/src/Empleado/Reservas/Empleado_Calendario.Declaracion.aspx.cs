using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Calendario : System.Web.UI.Page
    {
    }
}
