/*
 * Maps rows of dbo.tmpCorrigeEjercicios for LINQ to SQL with the same five nullable columns as
 * tmpConsolidadoCorrigeEjercicios, minus GYM. With no primary key, LINQ to SQL treats the type as
 * read-only, so rows can be queried but not submitted.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tmpCorrigeEjercicios")]
	public class tmpCorrigeEjercicios
	{
		
		private System.Nullable<int> _agrupador;
		
		private string _Ejercicio;
		
		private string _Correcto;
		
		private System.Nullable<int> _IDActual;
		
		private System.Nullable<int> _IDCorrecto;

		/// <summary>
		/// Parameterless constructor for materialization; all five fields start null, since every
		/// column is nullable.
		/// </summary>
		public tmpCorrigeEjercicios()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_agrupador", DbType="Int")]
		public System.Nullable<int> agrupador
		{
			get
			{
				return this._agrupador;
			}

			set
			{
				if ((this._agrupador != value))
				{
					this._agrupador = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ejercicio", DbType="VarChar(100)")]
		public string Ejercicio
		{
			get
			{
				return this._Ejercicio;
			}

			set
			{
				// String != compares contents, so assigning an equal string leaves the field
				// untouched.
				if ((this._Ejercicio != value))
				{
					this._Ejercicio = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Correcto", DbType="VarChar(50)")]
		public string Correcto
		{
			get
			{
				return this._Correcto;
			}

			set
			{
				if ((this._Correcto != value))
				{
					this._Correcto = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IDActual", DbType="Int")]
		public System.Nullable<int> IDActual
		{
			get
			{
				return this._IDActual;
			}

			set
			{
				// The lifted != treats two nulls as equal and a null against a number as
				// different, so only a real change is stored.
				if ((this._IDActual != value))
				{
					this._IDActual = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IDCorrecto", DbType="Int")]
		public System.Nullable<int> IDCorrecto
		{
			get
			{
				return this._IDCorrecto;
			}

			set
			{
				if ((this._IDCorrecto != value))
				{
					this._IDCorrecto = value;
				}
			}
		}
	}
}
