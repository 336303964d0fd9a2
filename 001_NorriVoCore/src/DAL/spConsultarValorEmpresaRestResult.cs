/*
 * Holds one row from a stored procedure result with four nullable columns: two integers and two
 * floating-point amounts. LINQ to SQL creates it through the parameterless constructor and writes
 * each column into the private field named by Storage in its ColumnAttribute, so loading a row
 * does not go through the setters. Each setter assigns only when the new value differs, and it
 * raises no change event.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;


	public class spConsultarValorEmpresaRestResult
	{
		
		private System.Nullable<int> _pla_cantidad;
		
		private System.Nullable<int> _iva;
		
		private System.Nullable<double> _valorplan;
		
		private System.Nullable<double> _valorinscripcion;
		
		public spConsultarValorEmpresaRestResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_cantidad", DbType="Int")]
		public System.Nullable<int> pla_cantidad
		{
			get
			{
				return this._pla_cantidad;
			}
			set
			{
				// The comparison is the lifted Nullable<int> one. Null against 5 is unequal, so 5
				// is stored. Null against null is equal, so nothing is assigned.
				if ((this._pla_cantidad != value))
				{
					this._pla_cantidad = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_iva", DbType="Int")]
		public System.Nullable<int> iva
		{
			get
			{
				return this._iva;
			}
			set
			{
				if ((this._iva != value))
				{
					this._iva = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_valorplan", DbType="Float")]
		public System.Nullable<double> valorplan
		{
			get
			{
				return this._valorplan;
			}
			set
			{
				if ((this._valorplan != value))
				{
					this._valorplan = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_valorinscripcion", DbType="Float")]
		public System.Nullable<double> valorinscripcion
		{
			get
			{
				return this._valorinscripcion;
			}
			set
			{
				if ((this._valorinscripcion != value))
				{
					this._valorinscripcion = value;
				}
			}
		}
	}
}
