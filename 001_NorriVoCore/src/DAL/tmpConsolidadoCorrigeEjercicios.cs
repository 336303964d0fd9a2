/*
 * Maps rows of dbo.tmpConsolidadoCorrigeEjercicios for LINQ to SQL: two text columns, Ejercicio
 * and Correcto, beside the integer columns agrupador, IDActual, IDCorrecto and GYM. Every column
 * allows NULL, none is a primary key or database-generated, and setters only store differing
 * values, so LINQ to SQL treats the type as read-only and offers it for queries alone.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tmpConsolidadoCorrigeEjercicios")]
	public class tmpConsolidadoCorrigeEjercicios
	{
		
		private System.Nullable<int> _agrupador;
		
		/// <summary>
		/// Ejercicio allows up to 100 characters while Correcto allows 50, so text copied from one
		/// column to the other can exceed the narrower width.
		/// </summary>
		private string _Ejercicio;
		
		private string _Correcto;
		
		private System.Nullable<int> _IDActual;
		
		private System.Nullable<int> _IDCorrecto;
		
		private System.Nullable<int> _GYM;

		/// <summary>
		/// LINQ to SQL builds each row's object with this constructor; every field starts null.
		/// </summary>
		public tmpConsolidadoCorrigeEjercicios()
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
		/// <summary>
		/// This is the only column absent from tmpCorrigeEjercicios, which otherwise has the same
		/// columns and types.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GYM", DbType="Int")]
		public System.Nullable<int> GYM
		{
			get
			{
				return this._GYM;
			}

			set
			{
				if ((this._GYM != value))
				{
					this._GYM = value;
				}
			}
		}
	}
}
