/*
 * Defines a plain class carrying two strings; only PermissionId is reachable from outside it.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;

namespace Solnotra.NorriVo.Empleado.Seguridad
{
    public class prueba
    {
        private string rollId { get; set; }
        public string PermissionId { get; set; }
      
    }
}
