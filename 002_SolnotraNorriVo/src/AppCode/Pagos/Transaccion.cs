using NorriVo.Core;
using NorriVo.Core.BLL;
// using NorriVo.Core.EL;  (namespace not in the project; nothing here uses it)
using System.Web.UI;
using System.Web.Services;
using System.Web.Script.Services;

namespace Solnotra.NorriVo.AppCode.Pagos
{
	/// <summary>
	/// Has no fields or methods, and the constructor does no work.
	/// </summary>
	public class Transaccion
	{
		public Transaccion()
		{
		}
	}
}
