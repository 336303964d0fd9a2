/*
 * Declares a code-behind page that holds a logger, a Funciones helper, an Autenticacion instance
 * and an EnvioMail instance. It also holds data objects and business-layer objects for branches,
 * account charges, account info, clients, recurring debit charges, plans, user plans and
 * registration steps. Every field is created by an initializer, so each page instance starts with
 * fresh, unshared objects.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
// using OpenpayLib;  (namespace not in the project; nothing here uses it)
using NorriVo.Core.BLL;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.DAL;

public partial class PEL_RespuestaPagoDebito : System.Web.UI.Page
{
    Solnotra.NorriVo.AppCode.Pagos.Autenticacion auth = new Solnotra.NorriVo.AppCode.Pagos.Autenticacion();
    Solnotra.NorriVo.AppCode.EnvioMail mail = new Solnotra.NorriVo.AppCode.EnvioMail();
    /// <summary>
    /// The NorriVo.Core.DAL fields are entity objects, and the NorriVo.Core.BLL fields next to them
    /// are the service classes for those same tables.
    /// </summary>
    NorriVo.Core.DAL.gim_sucursales suc = new NorriVo.Core.DAL.gim_sucursales();
    NorriVo.Core.BLL.SucursalesBll sucBll = new NorriVo.Core.BLL.SucursalesBll();
    NorriVo.Core.BLL.CobroCuentaBll cobrocBll = new NorriVo.Core.BLL.CobroCuentaBll();
    NorriVo.Core.DAL.PEL_CobroCuenta cobroc = new NorriVo.Core.DAL.PEL_CobroCuenta();
    NorriVo.Core.DAL.PEL_AccountInfo Acount = new NorriVo.Core.DAL.PEL_AccountInfo();
    NorriVo.Core.BLL.AccountInfoBll AcountBll = new NorriVo.Core.BLL.AccountInfoBll();
    NorriVo.Core.DAL.gim_clientes Cliente = new NorriVo.Core.DAL.gim_clientes();
    NorriVo.Core.BLL.ClientesBll clienteBll = new NorriVo.Core.BLL.ClientesBll();
    NorriVo.Core.DAL.PEL_CobroRecuDebito cobrorec = new NorriVo.Core.DAL.PEL_CobroRecuDebito();
    NorriVo.Core.BLL.CobroRecuDebitoBll cobroDebitoBll = new NorriVo.Core.BLL.CobroRecuDebitoBll();
    NorriVo.Core.DAL.gim_planes planes = new NorriVo.Core.DAL.gim_planes();
    NorriVo.Core.BLL.PlanesBll planesBll = new NorriVo.Core.BLL.PlanesBll();
    NorriVo.Core.BLL.PlanesUsuarioBll plusuBll = new NorriVo.Core.BLL.PlanesUsuarioBll();
    Errores.dLogs error = new Errores.dLogs();
    Funciones fun = new Funciones();
    NorriVo.Core.BLL.PasosRegistroBll prBll = new NorriVo.Core.BLL.PasosRegistroBll();
}
