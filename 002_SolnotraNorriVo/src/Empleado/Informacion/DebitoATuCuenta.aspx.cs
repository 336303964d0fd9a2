/*
 * Serves two page web methods that return the account headers and the charge list for the gym in
 * the "Empleado" session. Unlike the other pages, a missing session does not throw. Each method
 * then returns an empty list, so the client cannot tell an expired session from a gym with no
 * data.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Net.Http;
using System.Net.Http.Headers;
using NorriVo.Core.Entidades;
using Microsoft.Reporting.WebForms;
using System.Data.Linq;
using System.Data.SqlClient;

namespace Solnotra.NorriVo.Empleado.Informacion
{
	public partial class Empleado_Informacion_DebitoATuCuenta : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// The AccountInfoBll is built and queried only when a session exists. Without one, the
		/// empty list created above is returned.
		/// </summary>
		[WebMethod]
        public static List<AccountInfoBll.ListCuentas> CargarCabeceraCuentas()
        {
			ObjSession session = new ObjSession();
			session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
			List<AccountInfoBll.ListCuentas> noms = new List<AccountInfoBll.ListCuentas>();
			if (session != null)
			{
				var accountsinfo = new AccountInfoBll(session.cdgimnasio);
				noms = accountsinfo.listaCuentasbygym(session.cdgimnasio);
			}
			return noms;
		}

		/// <summary>
		/// The CobroCuentaBll is created before the session check, but it is queried only when a
		/// session exists. Otherwise an empty list is returned.
		/// </summary>
		[WebMethod]
		public static List<ListCobros> CargarCobros()
		{
			ObjSession session = new ObjSession();
			session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
			List<ListCobros> noms = new List<ListCobros>();
			var cobro = new CobroCuentaBll();
			if (session != null)
			{
				noms = cobro.listaCobrosbygym(session.cdgimnasio);
			}
			return noms;
		}
        
    }
}
