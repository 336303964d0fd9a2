using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Http.Headers;
using System.Net.Http;
using Solnotra.NorriVo.Empleado.Modulo.EntidadesFacturaDescargarContifico;
using Solnotra.NorriVo.Empleado.Modulo.ContificoBLL;
using MSCaptcha;

using static System.Net.WebRequestMethods;

using ClosedXML.Excel;
using Suprema;


namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Clientes : Page
    {
    }
}
