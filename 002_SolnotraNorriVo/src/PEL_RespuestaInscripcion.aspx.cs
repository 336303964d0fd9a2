/*
 * Declares a code-behind page that holds a logger, a Funciones helper, an Autenticacion instance
 * and an EnvioMail instance as field initializers, so each page instance gets its own copies.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
// using OpenpayLib;  (namespace not in the project; nothing here uses it)
using Solnotra.NorriVo.AppCode;

public partial class PEL_RespuestaInscripcion : System.Web.UI.Page
{
    Errores.dLogs error = new Errores.dLogs();
    Funciones fun = new Funciones();
    Solnotra.NorriVo.AppCode.Pagos.Autenticacion auth = new Solnotra.NorriVo.AppCode.Pagos.Autenticacion();
    Solnotra.NorriVo.AppCode.EnvioMail mail = new Solnotra.NorriVo.AppCode.EnvioMail();
}
