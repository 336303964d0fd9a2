/*
 * Carries one row of a stored procedure result with two nullable counts, Incumplidas and
 * Cumplidas, for the employee given by emp_identifi and Empleado. LINQ to SQL fills the fields
 * through the Storage named in each Column attribute.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public class sp_ModComRptCompromIncumplidosResult
	{
		
		private System.Nullable<int> _Incumplidas;
		
		private System.Nullable<int> _Cumplidas;
		
		private string _emp_identifi;
		
		private string _Empleado;
		
		public sp_ModComRptCompromIncumplidosResult()
		{
		}
		
		/// <summary>
		/// An Int column without NOT NULL maps to System.Nullable&lt;int&gt;, so a null count stays
		/// null rather than becoming 0. Sums must handle HasValue being false, because in C# null
		/// plus 3 gives null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Incumplidas", DbType="Int")]
		public System.Nullable<int> Incumplidas
		{
			get
			{
				return this._Incumplidas;
			}
			set
			{
				// The lifted != treats two nulls as equal, so setting null over null stores
				// nothing, while null against 0 counts as a change.
				if ((this._Incumplidas != value))
				{
					this._Incumplidas = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cumplidas", DbType="Int")]
		public System.Nullable<int> Cumplidas
		{
			get
			{
				return this._Cumplidas;
			}
			set
			{
				if ((this._Cumplidas != value))
				{
					this._Cumplidas = value;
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
