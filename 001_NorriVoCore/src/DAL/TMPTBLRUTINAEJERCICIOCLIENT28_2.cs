/*
 * Maps rows of dbo.TMPTBLRUTINAEJERCICIOCLIENT28_2 for LINQ to SQL with the same columns, types
 * and lengths as TMPTBLRUTINAEJERCICIO28_2, except that intEmpresa allows NULL and is exposed as
 * int?. Each property wraps the private field named in its Storage setting, and its setter stores
 * a differing value without raising events. No column sets IsPrimaryKey, so LINQ to SQL treats the
 * type as read-only and rows of it can be queried but not submitted as inserts, updates or
 * deletes.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TMPTBLRUTINAEJERCICIOCLIENT28_2")]
	public class TMPTBLRUTINAEJERCICIOCLIENT28_2
	{
		
		private int _intPKRutinaEjercicio;
		
		private int _intFKRutina;
		
		private int _intFKEjercicio;
		
		private int _intFKTipoEjercicio;
		
		private System.Nullable<int> _intEmpresa;
		
		private int _intDia;
		
		private int _intSecuencia;
		
		private int _intCircuito;
		
		private System.Nullable<int> _intTiempo;
		
		private string _strIntensidad;
		
		private string _intPulso;
		
		private System.Nullable<int> _intSeries;
		
		private System.Nullable<int> _intRepeticiones;
		
		private string _intCarga;
		
		private System.Nullable<double> _floPeso;
		
		private System.Nullable<int> _intVelocidad;
		
		private System.Nullable<int> _intDescanso;

		/// <summary>
		/// Parameterless constructor that LINQ to SQL calls for each materialized row; fields start
		/// at their defaults, 0 for the NOT NULL ints and null for the rest.
		/// </summary>
		public TMPTBLRUTINAEJERCICIOCLIENT28_2()
		{
		}

		/// <summary>
		/// The IDENTITY column supplies this value; IsDbGenerated keeps it out of generated
		/// inserts, and AutoSync.Always refreshes it from the database after each write.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKRutinaEjercicio", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int intPKRutinaEjercicio
		{
			get
			{
				return this._intPKRutinaEjercicio;
			}

			set
			{
				// Assignment happens only when the value differs, with no notification raised
				// either way.
				if ((this._intPKRutinaEjercicio != value))
				{
					this._intPKRutinaEjercicio = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKRutina", DbType="Int NOT NULL")]
		public int intFKRutina
		{
			get
			{
				return this._intFKRutina;
			}

			set
			{
				if ((this._intFKRutina != value))
				{
					this._intFKRutina = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKEjercicio", DbType="Int NOT NULL")]
		public int intFKEjercicio
		{
			get
			{
				return this._intFKEjercicio;
			}

			set
			{
				if ((this._intFKEjercicio != value))
				{
					this._intFKEjercicio = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKTipoEjercicio", DbType="Int NOT NULL")]
		public int intFKTipoEjercicio
		{
			get
			{
				return this._intFKTipoEjercicio;
			}

			set
			{
				if ((this._intFKTipoEjercicio != value))
				{
					this._intFKTipoEjercicio = value;
				}
			}
		}
		/// <summary>
		/// This column is nullable here while its counterpart in TMPTBLRUTINAEJERCICIO28_2 is NOT
		/// NULL, so code copying between the two must handle HasValue being false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int")]
		public System.Nullable<int> intEmpresa
		{
			get
			{
				return this._intEmpresa;
			}

			set
			{
				if ((this._intEmpresa != value))
				{
					this._intEmpresa = value;
				}
			}
		}
		/// <summary>
		/// intDia, intSecuencia and intCircuito are NOT NULL, so unlike intEmpresa they always
		/// carry a number, 0 on a new instance.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDia", DbType="Int NOT NULL")]
		public int intDia
		{
			get
			{
				return this._intDia;
			}

			set
			{
				if ((this._intDia != value))
				{
					this._intDia = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intSecuencia", DbType="Int NOT NULL")]
		public int intSecuencia
		{
			get
			{
				return this._intSecuencia;
			}

			set
			{
				if ((this._intSecuencia != value))
				{
					this._intSecuencia = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCircuito", DbType="Int NOT NULL")]
		public int intCircuito
		{
			get
			{
				return this._intCircuito;
			}

			set
			{
				if ((this._intCircuito != value))
				{
					this._intCircuito = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempo", DbType="Int")]
		public System.Nullable<int> intTiempo
		{
			get
			{
				return this._intTiempo;
			}

			set
			{
				if ((this._intTiempo != value))
				{
					this._intTiempo = value;
				}
			}
		}
		/// <summary>
		/// Non-Unicode text of up to 255 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIntensidad", DbType="VarChar(255)")]
		public string strIntensidad
		{
			get
			{
				return this._strIntensidad;
			}

			set
			{
				if ((this._strIntensidad != value))
				{
					this._strIntensidad = value;
				}
			}
		}
		/// <summary>
		/// A VarChar(50) string, so values order as text, with "9" after "10"; intCarga below is
		/// typed the same way.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPulso", DbType="VarChar(50)")]
		public string intPulso
		{
			get
			{
				return this._intPulso;
			}

			set
			{
				if ((this._intPulso != value))
				{
					this._intPulso = value;
				}
			}
		}
		/// <summary>
		/// intTiempo, intSeries, intRepeticiones, intVelocidad and intDescanso are nullable ints
		/// whose lifted comparisons return false when HasValue is false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intSeries", DbType="Int")]
		public System.Nullable<int> intSeries
		{
			get
			{
				return this._intSeries;
			}

			set
			{
				if ((this._intSeries != value))
				{
					this._intSeries = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intRepeticiones", DbType="Int")]
		public System.Nullable<int> intRepeticiones
		{
			get
			{
				return this._intRepeticiones;
			}

			set
			{
				if ((this._intRepeticiones != value))
				{
					this._intRepeticiones = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCarga", DbType="VarChar(50)")]
		public string intCarga
		{
			get
			{
				return this._intCarga;
			}

			set
			{
				if ((this._intCarga != value))
				{
					this._intCarga = value;
				}
			}
		}
		/// <summary>
		/// Float is double precision in SQL Server, so it maps to double?, with null for a NULL
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_floPeso", DbType="Float")]
		public System.Nullable<double> floPeso
		{
			get
			{
				return this._floPeso;
			}

			set
			{
				if ((this._floPeso != value))
				{
					this._floPeso = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intVelocidad", DbType="Int")]
		public System.Nullable<int> intVelocidad
		{
			get
			{
				return this._intVelocidad;
			}

			set
			{
				if ((this._intVelocidad != value))
				{
					this._intVelocidad = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDescanso", DbType="Int")]
		public System.Nullable<int> intDescanso
		{
			get
			{
				return this._intDescanso;
			}

			set
			{
				if ((this._intDescanso != value))
				{
					this._intDescanso = value;
				}
			}
		}
	}
}
