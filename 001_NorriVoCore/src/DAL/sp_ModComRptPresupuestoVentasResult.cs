/*
 * Carries one row of a stored procedure result that gives, for each emp_identifi, three pairs of a
 * nullable int count and a nullable double value (ClientesAVencer with ValorAVencer,
 * CantidadRenovados with ValorRenovados, CantidadNORenovados with ValorNORenovados) plus a
 * nullable int PorcentCumplimiento. LINQ to SQL writes each field through its Storage member, and
 * the setters store only changed values. The class derives nothing itself; every number is taken
 * as the procedure returns it.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public class sp_ModComRptPresupuestoVentasResult
	{
		
		private string _emp_identifi;
		
		private string _Empleado;
		
		private System.Nullable<int> _ClientesAVencer;
		
		private System.Nullable<double> _ValorAVencer;
		
		private System.Nullable<int> _CantidadRenovados;
		
		private System.Nullable<double> _ValorRenovados;
		
		private System.Nullable<int> _CantidadNORenovados;
		
		private System.Nullable<double> _ValorNORenovados;
		
		private System.Nullable<int> _PorcentCumplimiento;
		
		public sp_ModComRptPresupuestoVentasResult()
		{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClientesAVencer", DbType="Int")]
		public System.Nullable<int> ClientesAVencer
		{
			get
			{
				return this._ClientesAVencer;
			}
			set
			{
				if ((this._ClientesAVencer != value))
				{
					this._ClientesAVencer = value;
				}
			}
		}
		
		/// <summary>
		/// SQL Float maps to double, a binary floating type, so a decimal like 0.1 is not exact:
		/// adding 0.1 three times gives 0.30000000000000004. Compare with a tolerance or round
		/// before display.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValorAVencer", DbType="Float")]
		public System.Nullable<double> ValorAVencer
		{
			get
			{
				return this._ValorAVencer;
			}
			set
			{
				// With Nullable<double>, NaN != NaN is true, so assigning NaN always writes the
				// field, while null against null is equal and skips the write.
				if ((this._ValorAVencer != value))
				{
					this._ValorAVencer = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CantidadRenovados", DbType="Int")]
		public System.Nullable<int> CantidadRenovados
		{
			get
			{
				return this._CantidadRenovados;
			}
			set
			{
				if ((this._CantidadRenovados != value))
				{
					this._CantidadRenovados = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValorRenovados", DbType="Float")]
		public System.Nullable<double> ValorRenovados
		{
			get
			{
				return this._ValorRenovados;
			}
			set
			{
				if ((this._ValorRenovados != value))
				{
					this._ValorRenovados = value;
				}
			}
		}
		
		/// <summary>
		/// Each count and each value is nullable on its own, so a row can have CantidadNORenovados
		/// set while ValorNORenovados is null, or the other way round.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CantidadNORenovados", DbType="Int")]
		public System.Nullable<int> CantidadNORenovados
		{
			get
			{
				return this._CantidadNORenovados;
			}
			set
			{
				if ((this._CantidadNORenovados != value))
				{
					this._CantidadNORenovados = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValorNORenovados", DbType="Float")]
		public System.Nullable<double> ValorNORenovados
		{
			get
			{
				return this._ValorNORenovados;
			}
			set
			{
				if ((this._ValorNORenovados != value))
				{
					this._ValorNORenovados = value;
				}
			}
		}
		
		/// <summary>
		/// PorcentCumplimiento is an Int column, so it carries whole numbers only, and a value like
		/// 87.5 cannot appear here. The class does not compute it from the counts above, and a null
		/// stays null rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PorcentCumplimiento", DbType="Int")]
		public System.Nullable<int> PorcentCumplimiento
		{
			get
			{
				return this._PorcentCumplimiento;
			}
			set
			{
				if ((this._PorcentCumplimiento != value))
				{
					this._PorcentCumplimiento = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
