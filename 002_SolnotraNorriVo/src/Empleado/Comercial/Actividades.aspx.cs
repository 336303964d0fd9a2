using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Empleado_Comercial_Actividades : System.Web.UI.Page
    {
    }
}
