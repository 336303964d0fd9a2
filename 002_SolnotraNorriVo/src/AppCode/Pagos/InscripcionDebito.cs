/*
 * Declares an empty class whose constructor does nothing, holding no data or behaviour.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
namespace Solnotra.NorriVo.AppCode.Pagos
{
    public class InscripcionDebito
    {
        public InscripcionDebito()
        {
        }
    }
}
