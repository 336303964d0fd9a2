/*
 * Serves page web methods that list, save and load inventory adjustment records for the gym stored
 * in the "Empleado" session, and supplies the employee and additional-charge dropdowns. Each web
 * method first calls validarSession, which throws "DeadSession" when no employee is logged in. The
 * session's cdgimnasio then builds the BLL and is stamped onto every entity sent to it. IdSucursal
 * is stored on saved adjustments and narrows the additional-charge list. Client strings are
 * converted here. In the search filter, empty values become 0 or DateTime.MinValue.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Administracion
{
	public partial class AjustarInventario : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{

		}

		#region WebMethods

		/// <summary>
		/// Builds a filter entity from the search box values and passes it to the BLL with the two
		/// dates. Empty strNumero, strCobroAdicional or strEmpleado become 0, and an empty date
		/// stays DateTime.MinValue. Non-empty text that does not parse makes Convert throw
		/// FormatException before the BLL is reached.
		/// </summary>
		[WebMethod]
		public static List<gim_ajustar> getDataInventoryAdjustment(string strNumero, string strDescripcion,
															string strFechaDesde, string strFechaHasta, string strCobroAdicional, string strEmpleado)
		{
			ObjSession session = validarSession();
			DateTime fechadesde = DateTime.MinValue;
			DateTime fechahasta = DateTime.MinValue;

			var filter = new gim_ajustar
			{
				cdgimnasio = session.cdgimnasio,
				aju_numero = string.IsNullOrEmpty(strNumero) ? 0 : Convert.ToInt32(strNumero),
				aju_descripcion = strDescripcion,
				aju_codigo_cobro = string.IsNullOrEmpty(strCobroAdicional) ? 0 : Convert.ToInt32(strCobroAdicional),
				aju_id_Usuario = string.IsNullOrEmpty(strEmpleado) ? 0 : Convert.ToDouble(strEmpleado)
			};

			if (!string.IsNullOrEmpty(strFechaDesde)) fechadesde = Convert.ToDateTime(strFechaDesde);
			if (!string.IsNullOrEmpty(strFechaHasta)) fechahasta = Convert.ToDateTime(strFechaHasta);

			var Bll = new inventoryAdjustmentBLL(session.cdgimnasio);

			return Bll.getDataInventoryAdjustment(filter, fechadesde, fechahasta);
		}

		/// <summary>
		/// Copies every field except the number onto a new entity, then blnActualiza picks update
		/// or insert. Unlike the search filter, the date, charge and employee strings are not
		/// checked for empty, so an empty value throws FormatException during conversion.
		/// </summary>
		[WebMethod]
		public static string saveInventoryAdjustment(bool blnActualiza, string strNumero, string strDescripcion,
			string strFechaAjuste, string strCobroAdicional, string strEmpleado, int intCantidad, bool blnPositivo)
		{
			ObjSession session = validarSession();

			var entity = new gim_ajustar();
			var Bll = new inventoryAdjustmentBLL(session.cdgimnasio);

			entity.cdgimnasio = session.cdgimnasio;
			entity.aju_descripcion = strDescripcion;
			entity.aju_fecha = Convert.ToDateTime(strFechaAjuste);
			entity.aju_codigo_cobro = Convert.ToInt32(strCobroAdicional);
			entity.aju_id_Usuario = Convert.ToDouble(strEmpleado);
			entity.aju_cantidad = intCantidad;
			entity.Aju_tipo = blnPositivo;
			entity.aju_id_sucursal = session.IdSucursal;
			entity.aju_modificado = true;
			entity.bits_replica = "111111111111111111111111111111";

			// On update, the number must come from the client, and a false result from the BLL
			// becomes an exception. On insert, the returned number is read from the entity after
			// saveInventoryAdjustment has run.
			if (blnActualiza)
			{
				entity.aju_numero = Convert.ToInt32(strNumero);
				if (Bll.updateInventoryAdjustment(entity)) return entity.aju_numero.ToString();
				else throw new Exception("No se encontró el registro a actualizar");
			}
			else
			{
				Bll.saveInventoryAdjustment(entity);
				return entity.aju_numero.ToString();
			}
		}

		/// <summary>
		/// The lookup key is the session gym plus the parsed number, so a number from another gym
		/// is never queried under that gym. The BLL result is returned as is.
		/// </summary>
		[WebMethod]
		public static gim_ajustar getInventoryAdjustmentById(string id)
		{
			ObjSession session = validarSession();
			gim_ajustar entity = new gim_ajustar();

			entity.cdgimnasio = session.cdgimnasio;
			entity.aju_numero = Convert.ToInt32(id);

			var Bll = new inventoryAdjustmentBLL(session.cdgimnasio);

			return entity = Bll.getInventoryAdjustmentById(entity);
		}
		#endregion


		[WebMethod]
		public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
		{
			ObjSession session = validarSession();

			// ddlName selects which list to load. Any name other than "Employee" or
			// "AdditionalCharge" returns null rather than an empty list.
			switch (ddlName)
			{
				case "Employee":
					return getListEmployee(session.cdgimnasio);
				case "AdditionalCharge":
					return getListAdditionalCharge(session.cdgimnasio, session.IdSucursal);
				default:
					return null;
			}
		}

		/// <summary>
		/// The freshly created ObjSession is replaced at once by the stored session value. A
		/// missing session throws "DeadSession", which becomes the web method's error.
		/// </summary>
		private static ObjSession validarSession()
		{
			var session = new ObjSession();
			session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

			if (session == null) throw new Exception("DeadSession");
			return session;
		}

		/// <summary>
		/// Returns the gym's employees sorted by Description in ascending order.
		/// </summary>
		public static List<DropDownInfoEntityString> getListEmployee(int cdgimnasio)
		{
			var funciones = new Funciones();
			List<DropDownInfoEntityString> items = new List<DropDownInfoEntityString>();

			EmpleadosBll EmpleadosBll = new EmpleadosBll(cdgimnasio);
			items = EmpleadosBll.GetDropDownListInfo(cdgimnasio);
			var resultado = items.OrderBy(o => o.Description).ToList();

			return resultado;
		}

		/// <summary>
		/// Same as getListEmployee, but the BLL query is also narrowed to the given branch before
		/// sorting by Description.
		/// </summary>
		public static List<DropDownInfoEntityString> getListAdditionalCharge(int cdgimnasio, int idSucursal)
		{
			var funciones = new Funciones();
			List<DropDownInfoEntityString> items = new List<DropDownInfoEntityString>();

			CobrosAdicionalesBll CobrosAdicionalesBll = new CobrosAdicionalesBll(cdgimnasio);
			items = CobrosAdicionalesBll.GetDropDownListInfo(cdgimnasio, idSucursal);
			var resultado = items.OrderBy(o => o.Description).ToList();

			return resultado;
		}
	}
}
