/*
 * Maps each row of the SQL Server view dbo.vwClientesConPlanVigente to one object through LINQ to
 * SQL attribute mapping, so a DataContext query over this type returns the view's columns as typed
 * properties. Each private field backs one column-mapped property, and the Storage setting lets
 * LINQ to SQL fill the fields directly when it materializes a row, so the setters run only when
 * other code assigns values. Columns declared NOT NULL map to plain value types or, for TipoVenta,
 * to a string flagged CanBeNull=false, while the rest map to Nullable types or strings that may be
 * null. No member is marked as a primary key and no change notification is raised, so instances
 * carry query results and are not tracked for writing back.
 */
using System;
using System.Data.Linq.Mapping;
using System.Data.Linq;

namespace NorriVo.Core.DAL
{
	/// <summary>
	/// The Name must match the view's schema-qualified name as the database knows it; if the view
	/// or schema is renamed without changing this attribute, every query over the type fails when
	/// it runs.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwClientesConPlanVigente")]
	public class vwClientesConPlanVigente
	{
		private double _cli_identifi;
		
		private string _cli_nombres;
		
		private string _cli_primer_apellido;
		
		private string _cli_segundo_apellido;
		
		private System.Nullable<System.DateTime> _cli_fecha_nacimien;
		
		private System.Nullable<System.DateTime> _cli_fecha_ingreso;
		
		private string _cli_mail;
		
		private System.Nullable<double> _cli_telefono;
		
		private System.Nullable<double> _cli_celular;
		
		private System.Nullable<double> _cli_codigo_grupo;
		
		private int _cli_sin_huella;
		
		private System.Nullable<int> _cli_dias_gracia;
		
		private double _plusu_numero_fact;
		
		private System.Nullable<System.DateTime> _plusu_fecha_compra;
		
		private System.Nullable<int> _plusu_codigo_plan;
		
		private System.Nullable<int> _plusu_tiq_disponible;
		
		private System.Nullable<System.DateTime> _plusu_fecha_vcto;
		
		private System.Nullable<bool> _plusu_avisado;
		
		private System.Nullable<System.DateTime> _plusu_fecha_inicio;
		
		private System.Nullable<int> _plusu_cantidad;
		
		private int _plusu_sucursal;
		
		private int _plusu_intfkSucursalPlan;
		
		private string _pla_descripc;
		
		private string _pla_tipo;
		
		private System.Nullable<int> _pla_cantidad;
		
		private System.Nullable<int> _pla_vigencia;
		
		private System.Nullable<int> _pla_desde_hora;
		
		private System.Nullable<int> _pla_hasta_hora;
		
		private System.Nullable<bool> _pla_domingo;
		
		private System.Nullable<bool> _pla_lunes;
		
		private System.Nullable<bool> _pla_martes;
		
		private System.Nullable<bool> _pla_miercoles;
		
		private System.Nullable<bool> _pla_jueves;
		
		private System.Nullable<bool> _pla_viernes;
		
		private System.Nullable<bool> _pla_sabado;
		
		private System.Nullable<bool> _pla_festivo;
		
		private string _TipoVenta;
		
		private System.Nullable<int> _plusu_sede;
		
		private int _sucing_intfkSucursalEntrar;
		
		private string _Nombre;
		
		/// <summary>
		/// LINQ to SQL needs this public parameterless constructor to create one instance per row
		/// before writing the fields; replacing it with constructors that take arguments would stop
		/// rows from being materialized.
		/// </summary>
		public vwClientesConPlanVigente()
		{
		}
		
		/// <summary>
		/// A Float column maps to double, and the NOT NULL in DbType is why the type is not
		/// Nullable, so a NULL returned here would make the row fail to materialize. Whole numbers
		/// up to 2^53 are exact in a double, so a stored 1234567890 reads back as 1234567890.0 and
		/// compares equal to that integer.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifi", DbType="Float NOT NULL")]
		public double cli_identifi
		{
			get
			{
				return this._cli_identifi;
			}
			set
			{
				// The comparison only skips storing a value already held; no event is raised
				// either way, so the store is the setter's sole effect.
				if ((this._cli_identifi != value))
				{
					this._cli_identifi = value;
				}
			}
		}
		
		/// <summary>
		/// String != compares contents, not references, so assigning an equal string from another
		/// instance leaves the field alone; the VarChar(50) limit is not checked here, so a longer
		/// value assigned in code is kept in memory.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_nombres", DbType="VarChar(50)")]
		public string cli_nombres
		{
			get
			{
				return this._cli_nombres;
			}
			set
			{
				if ((this._cli_nombres != value))
				{
					this._cli_nombres = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_primer_apellido", DbType="VarChar(50)")]
		public string cli_primer_apellido
		{
			get
			{
				return this._cli_primer_apellido;
			}
			set
			{
				if ((this._cli_primer_apellido != value))
				{
					this._cli_primer_apellido = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_segundo_apellido", DbType="VarChar(50)")]
		public string cli_segundo_apellido
		{
			get
			{
				return this._cli_segundo_apellido;
			}
			set
			{
				if ((this._cli_segundo_apellido != value))
				{
					this._cli_segundo_apellido = value;
				}
			}
		}
		
		/// <summary>
		/// A missing date in the view arrives as null, so callers must check HasValue before
		/// reading Value, which throws InvalidOperationException on null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fecha_nacimien", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_fecha_nacimien
		{
			get
			{
				return this._cli_fecha_nacimien;
			}
			set
			{
				// The lifted != on Nullable treats two nulls as equal and null versus any date as
				// different, so setting null over null does nothing while setting null over a date
				// clears it.
				if ((this._cli_fecha_nacimien != value))
				{
					this._cli_fecha_nacimien = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fecha_ingreso", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_fecha_ingreso
		{
			get
			{
				return this._cli_fecha_ingreso;
			}
			set
			{
				if ((this._cli_fecha_ingreso != value))
				{
					this._cli_fecha_ingreso = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_mail", DbType="VarChar(500)")]
		public string cli_mail
		{
			get
			{
				return this._cli_mail;
			}
			set
			{
				if ((this._cli_mail != value))
				{
					this._cli_mail = value;
				}
			}
		}
		
		/// <summary>
		/// As a double, only the numeric value survives: 0123 and 123 are the same value here, so
		/// any formatting such as leading zeros is not part of what this property holds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_telefono", DbType="Float")]
		public System.Nullable<double> cli_telefono
		{
			get
			{
				return this._cli_telefono;
			}
			set
			{
				if ((this._cli_telefono != value))
				{
					this._cli_telefono = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_celular", DbType="Float")]
		public System.Nullable<double> cli_celular
		{
			get
			{
				return this._cli_celular;
			}
			set
			{
				if ((this._cli_celular != value))
				{
					this._cli_celular = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_codigo_grupo", DbType="Float")]
		public System.Nullable<double> cli_codigo_grupo
		{
			get
			{
				return this._cli_codigo_grupo;
			}
			set
			{
				if ((this._cli_codigo_grupo != value))
				{
					this._cli_codigo_grupo = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL maps to plain int, so every row read from the view carries a number here;
		/// an instance built in code starts at 0 until assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_sin_huella", DbType="Int NOT NULL")]
		public int cli_sin_huella
		{
			get
			{
				return this._cli_sin_huella;
			}
			set
			{
				if ((this._cli_sin_huella != value))
				{
					this._cli_sin_huella = value;
				}
			}
		}
		
		/// <summary>
		/// Arithmetic with a null int? yields null, for example null + 3 is null, so sums or date
		/// offsets built from this value need GetValueOrDefault or a null check first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_dias_gracia", DbType="Int")]
		public System.Nullable<int> cli_dias_gracia
		{
			get
			{
				return this._cli_dias_gracia;
			}
			set
			{
				if ((this._cli_dias_gracia != value))
				{
					this._cli_dias_gracia = value;
				}
			}
		}
		
		/// <summary>
		/// Together with cli_identifi, this is one of the two Float NOT NULL columns, so these are
		/// the only double values every row is guaranteed to have.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_compra", DbType="DateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_compra
		{
			get
			{
				return this._plusu_fecha_compra;
			}
			set
			{
				if ((this._plusu_fecha_compra != value))
				{
					this._plusu_fecha_compra = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_codigo_plan", DbType="Int")]
		public System.Nullable<int> plusu_codigo_plan
		{
			get
			{
				return this._plusu_codigo_plan;
			}
			set
			{
				if ((this._plusu_codigo_plan != value))
				{
					this._plusu_codigo_plan = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_tiq_disponible", DbType="Int")]
		public System.Nullable<int> plusu_tiq_disponible
		{
			get
			{
				return this._plusu_tiq_disponible;
			}
			set
			{
				if ((this._plusu_tiq_disponible != value))
				{
					this._plusu_tiq_disponible = value;
				}
			}
		}
		
		/// <summary>
		/// SmallDateTime keeps only minutes, so a value read from the view has no seconds: 10:15:29
		/// is stored as 10:15 and 10:15:30 as 10:16, and comparisons against DateTime.Now should
		/// allow for that.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_vcto", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_vcto
		{
			get
			{
				return this._plusu_fecha_vcto;
			}
			set
			{
				if ((this._plusu_fecha_vcto != value))
				{
					this._plusu_fecha_vcto = value;
				}
			}
		}
		
		/// <summary>
		/// A NULL Bit arrives as null, which is distinct from false; a test written as
		/// plusu_avisado == true is false for both null and false, while reading .Value throws on
		/// null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_avisado", DbType="Bit")]
		public System.Nullable<bool> plusu_avisado
		{
			get
			{
				return this._plusu_avisado;
			}
			set
			{
				if ((this._plusu_avisado != value))
				{
					this._plusu_avisado = value;
				}
			}
		}
		
		/// <summary>
		/// Same minute precision as plusu_fecha_vcto; both are independent nullable values, and
		/// nothing here checks their order against each other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_inicio", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_inicio
		{
			get
			{
				return this._plusu_fecha_inicio;
			}
			set
			{
				if ((this._plusu_fecha_inicio != value))
				{
					this._plusu_fecha_inicio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_cantidad", DbType="Int")]
		public System.Nullable<int> plusu_cantidad
		{
			get
			{
				return this._plusu_cantidad;
			}
			set
			{
				if ((this._plusu_cantidad != value))
				{
					this._plusu_cantidad = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_sucursal", DbType="Int NOT NULL")]
		public int plusu_sucursal
		{
			get
			{
				return this._plusu_sucursal;
			}
			set
			{
				if ((this._plusu_sucursal != value))
				{
					this._plusu_sucursal = value;
				}
			}
		}
		
		/// <summary>
		/// Like plusu_sucursal and sucing_intfkSucursalEntrar, this is Int NOT NULL, so all three
		/// hold an int on every row, whereas plusu_sede may be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_intfkSucursalPlan", DbType="Int NOT NULL")]
		public int plusu_intfkSucursalPlan
		{
			get
			{
				return this._plusu_intfkSucursalPlan;
			}
			set
			{
				if ((this._plusu_intfkSucursalPlan != value))
				{
					this._plusu_intfkSucursalPlan = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_descripc", DbType="VarChar(50)")]
		public string pla_descripc
		{
			get
			{
				return this._pla_descripc;
			}
			set
			{
				if ((this._pla_descripc != value))
				{
					this._pla_descripc = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(1) holds at most one character, so the value is a one-character string or null
		/// and must be compared as a string, not as a char.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_tipo", DbType="VarChar(1)")]
		public string pla_tipo
		{
			get
			{
				return this._pla_tipo;
			}
			set
			{
				if ((this._pla_tipo != value))
				{
					this._pla_tipo = value;
				}
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_vigencia", DbType="Int")]
		public System.Nullable<int> pla_vigencia
		{
			get
			{
				return this._pla_vigencia;
			}
			set
			{
				if ((this._pla_vigencia != value))
				{
					this._pla_vigencia = value;
				}
			}
		}
		
		/// <summary>
		/// pla_desde_hora and pla_hasta_hora are separate int? values; nothing in this class checks
		/// that one is below the other or that either lies in a range, so any int or null the view
		/// yields is kept.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_desde_hora", DbType="Int")]
		public System.Nullable<int> pla_desde_hora
		{
			get
			{
				return this._pla_desde_hora;
			}
			set
			{
				if ((this._pla_desde_hora != value))
				{
					this._pla_desde_hora = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_hasta_hora", DbType="Int")]
		public System.Nullable<int> pla_hasta_hora
		{
			get
			{
				return this._pla_hasta_hora;
			}
			set
			{
				if ((this._pla_hasta_hora != value))
				{
					this._pla_hasta_hora = value;
				}
			}
		}
		
		/// <summary>
		/// This column and the seven that follow, through pla_festivo, each map to bool? on their
		/// own; nothing here ties them together, so a row may hold any mix of true, false and null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_domingo", DbType="Bit")]
		public System.Nullable<bool> pla_domingo
		{
			get
			{
				return this._pla_domingo;
			}
			set
			{
				if ((this._pla_domingo != value))
				{
					this._pla_domingo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_lunes", DbType="Bit")]
		public System.Nullable<bool> pla_lunes
		{
			get
			{
				return this._pla_lunes;
			}
			set
			{
				if ((this._pla_lunes != value))
				{
					this._pla_lunes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_martes", DbType="Bit")]
		public System.Nullable<bool> pla_martes
		{
			get
			{
				return this._pla_martes;
			}
			set
			{
				if ((this._pla_martes != value))
				{
					this._pla_martes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_miercoles", DbType="Bit")]
		public System.Nullable<bool> pla_miercoles
		{
			get
			{
				return this._pla_miercoles;
			}
			set
			{
				if ((this._pla_miercoles != value))
				{
					this._pla_miercoles = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_jueves", DbType="Bit")]
		public System.Nullable<bool> pla_jueves
		{
			get
			{
				return this._pla_jueves;
			}
			set
			{
				if ((this._pla_jueves != value))
				{
					this._pla_jueves = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_viernes", DbType="Bit")]
		public System.Nullable<bool> pla_viernes
		{
			get
			{
				return this._pla_viernes;
			}
			set
			{
				if ((this._pla_viernes != value))
				{
					this._pla_viernes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_sabado", DbType="Bit")]
		public System.Nullable<bool> pla_sabado
		{
			get
			{
				return this._pla_sabado;
			}
			set
			{
				if ((this._pla_sabado != value))
				{
					this._pla_sabado = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_festivo", DbType="Bit")]
		public System.Nullable<bool> pla_festivo
		{
			get
			{
				return this._pla_festivo;
			}
			set
			{
				if ((this._pla_festivo != value))
				{
					this._pla_festivo = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL that this string column never holds NULL, matching the
		/// NOT NULL in DbType; without it, a string column is treated as nullable. VarChar(9)
		/// limits the stored value to nine characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TipoVenta", DbType="VarChar(9) NOT NULL", CanBeNull=false)]
		public string TipoVenta
		{
			get
			{
				return this._TipoVenta;
			}
			set
			{
				if ((this._TipoVenta != value))
				{
					this._TipoVenta = value;
				}
			}
		}
		
		/// <summary>
		/// Unlike the other three int columns on this side of the row, this one allows NULL, so it
		/// maps to int? and needs a HasValue check before use.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_sede", DbType="Int")]
		public System.Nullable<int> plusu_sede
		{
			get
			{
				return this._plusu_sede;
			}
			set
			{
				if ((this._plusu_sede != value))
				{
					this._plusu_sede = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL, so this value is present on every row; LINQ to SQL writes it straight into
		/// the backing field when reading.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sucing_intfkSucursalEntrar", DbType="Int NOT NULL")]
		public int sucing_intfkSucursalEntrar
		{
			get
			{
				return this._sucing_intfkSucursalEntrar;
			}
			set
			{
				if ((this._sucing_intfkSucursalEntrar != value))
				{
					this._sucing_intfkSucursalEntrar = value;
				}
			}
		}
		
		/// <summary>
		/// Up to 152 characters and nullable; it has no CanBeNull=false, unlike TipoVenta, so a
		/// NULL in the view is materialized as a null string and callers must guard before calling
		/// string methods on it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nombre", DbType="VarChar(152)")]
		public string Nombre
		{
			get
			{
				return this._Nombre;
			}
			set
			{
				if ((this._Nombre != value))
				{
					this._Nombre = value;
				}
			}
		}
	}
}
