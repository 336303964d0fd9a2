using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
    }
}
