/*
 * Carries one row of a stored procedure result that pairs a client, given by cli_identifi and
 * Cliente, with an employee, given by emp_identifi and Empleado, along with two dates. LINQ to SQL
 * fills the private fields through each Column attribute's Storage, and the setters store a value
 * only when it changes, without raising any event.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public class sp_ModComRptClientesRetiradosResult
	{
		
		private string _cli_identifi;
		
		private string _Cliente;
		
		private System.DateTime _dtmfechaCreacion;
		
		private System.DateTime _dtmfechaComprom;
		
		private string _emp_identifi;
		
		private string _Empleado;
		
		public sp_ModComRptClientesRetiradosResult()
		{
		}
		
		/// <summary>
		/// Both identifiers are VarChar(15) NOT NULL, while the names Cliente and Empleado are
		/// VarChar(152) and may be null, so a row can carry an identifier with no name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifi", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string cli_identifi
		{
			get
			{
				return this._cli_identifi;
			}
			set
			{
				if ((this._cli_identifi != value))
				{
					this._cli_identifi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cliente", DbType="VarChar(152)")]
		public string Cliente
		{
			get
			{
				return this._Cliente;
			}
			set
			{
				if ((this._Cliente != value))
				{
					this._Cliente = value;
				}
			}
		}
		
		/// <summary>
		/// Both dates are NOT NULL DateTime values; the class keeps them as read and does not check
		/// their order.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmfechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime dtmfechaCreacion
		{
			get
			{
				return this._dtmfechaCreacion;
			}
			set
			{
				if ((this._dtmfechaCreacion != value))
				{
					this._dtmfechaCreacion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmfechaComprom", DbType="DateTime NOT NULL")]
		public System.DateTime dtmfechaComprom
		{
			get
			{
				return this._dtmfechaComprom;
			}
			set
			{
				if ((this._dtmfechaComprom != value))
				{
					this._dtmfechaComprom = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_identifi", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string emp_identifi
		{
			get
			{
				return this._emp_identifi;
			}
			set
			{
				if ((this._emp_identifi != value))
				{
					this._emp_identifi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Empleado", DbType="VarChar(152)")]
		public string Empleado
		{
			get
			{
				return this._Empleado;
			}
			set
			{
				if ((this._Empleado != value))
				{
					this._Empleado = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
