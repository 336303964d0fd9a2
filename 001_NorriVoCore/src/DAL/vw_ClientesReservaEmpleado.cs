/*
 * Maps rows of the view dbo.vw_ClientesReservaEmpleado to objects that LINQ to SQL fills when a
 * query runs. Values are written directly into the private fields named as Storage, and the
 * properties expose them. The setters assign only when the value differs and raise no events.
 * Because there is no primary key, the class can be read but not submitted back through a
 * DataContext.
 */
using System; 
using System.Data.Linq.Mapping; 
using System.Data.Linq;

namespace NorriVo.Core.DAL
{
	[Table(Name="dbo.vw_ClientesReservaEmpleado")]
	public class vw_ClientesReservaEmpleado
	{
		private int _cdgimnasio;
		
		private string _cli_identifi;
		
		private string _nombre;
		
		private System.Nullable<int> _plusu_puntosdisponibles;
		
		private System.Nullable<int> _plusu_intcantidadtotaltiquetes;
		
		private double _plusu_numero_fact;
		
		public vw_ClientesReservaEmpleado()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
		public int cdgimnasio
		{
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				if ((this._cdgimnasio != value))
				{
					this._cdgimnasio = value;
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nombre", DbType="VarChar(152)")]
		public string nombre
		{
			get
			{
				return this._nombre;
			}
			set
			{
				if ((this._nombre != value))
				{
					this._nombre = value;
				}
			}
		}
		
		/// <summary>
		/// These are nullable ints, so a null in the view stays null here instead of becoming 0,
		/// and callers must check HasValue before doing arithmetic.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_puntosdisponibles", DbType="Int")]
		public System.Nullable<int> plusu_puntosdisponibles
		{
			get
			{
				return this._plusu_puntosdisponibles;
			}
			set
			{
				if ((this._plusu_puntosdisponibles != value))
				{
					this._plusu_puntosdisponibles = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_intcantidadtotaltiquetes", DbType="Int")]
		public System.Nullable<int> plusu_intcantidadtotaltiquetes
		{
			get
			{
				return this._plusu_intcantidadtotaltiquetes;
			}
			set
			{
				if ((this._plusu_intcantidadtotaltiquetes != value))
				{
					this._plusu_intcantidadtotaltiquetes = value;
				}
			}
		}
		
		/// <summary>
		/// SQL Float NOT NULL maps to an 8-byte double, so the value is held as binary floating
		/// point and the setter's comparison is exact: 0.1 + 0.2 is not equal to 0.3.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_numero_fact", DbType="Float NOT NULL")]
		public double plusu_numero_fact
		{
			get
			{
				return this._plusu_numero_fact;
			}
			set
			{
				if ((this._plusu_numero_fact != value))
				{
					this._plusu_numero_fact = value;
				}
			}
		}
	}
}
