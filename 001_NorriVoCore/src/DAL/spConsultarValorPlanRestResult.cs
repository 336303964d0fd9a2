/*
 * Carries one result row with the same four nullable columns and the same mappings as
 * spConsultarValorEmpresaRestResult, so code reading either class can use the same property names.
 * LINQ to SQL builds rows through the empty constructor. A column returned as NULL stays a null
 * Nullable value rather than becoming zero.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;


	public class spConsultarValorPlanRestResult
	{
		
		private System.Nullable<int> _pla_cantidad;
		
		private System.Nullable<int> _iva;
		
		private System.Nullable<double> _valorplan;
		
		private System.Nullable<double> _valorinscripcion;

		/// <summary>
		/// Constructor
		/// </summary>
		public spConsultarValorPlanRestResult()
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
				// Comparing doubles with != is exact. Assigning 100.0 over 100.0 skips the store,
				// while assigning 100.0 over null stores it.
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
