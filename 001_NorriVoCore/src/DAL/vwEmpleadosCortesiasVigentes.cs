#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// The Name string is what LINQ to SQL puts in the FROM clause of generated SQL, so it must
	/// match the schema-qualified object exactly; renaming the class does not change it. None of
	/// the ColumnAttribute entries sets IsPrimaryKey, so the context keeps no identity for these
	/// objects and rejects attempts to submit inserts, updates or deletes of this type. Two queries
	/// that read the same row give two distinct objects.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwEmpleadosCortesiasVigentes")]
	public class vwEmpleadosCortesiasVigentes
	{
		
		/// <summary>
		/// Backing field for a column mapped as Float NOT NULL, hence a plain double. Like every
		/// field here, the query materializer writes it directly through its Storage name, so a
		/// loaded value never passes through the public setter.
		/// </summary>
		private double _emp_identifi;
		
		private System.Nullable<int> _emp_tipo_identifi;
		
		private string _emp_nombre;
		
		private string _emp_primer_apellido;
		
		private string _emp_segundo_apellido;
		
		/// <summary>
		/// Nullable fields hold null until a query supplies a value or code assigns one. A database
		/// NULL arrives as null, not as a default such as DateTime.MinValue.
		/// </summary>
		private System.Nullable<System.DateTime> _emp_fecha_nacimien;
		
		private System.Nullable<double> _emp_telefono;
		
		private System.Nullable<double> _emp_celular;
		
		private string _emp_nrooficina;
		
		private string _emp_nroemergencia;
		
		private string _emp_direccio;
		
		private System.Nullable<int> _emp_barriovive;
		
		private string _emp_mail;
		
		private System.Nullable<short> _emp_sexo;
		
		private string _emp_gruposanguineo;
		
		private System.Nullable<int> _emp_codigo_profesio;
		
		private System.Nullable<int> _emp_nrohijos;
		
		private System.Nullable<int> _emp_codigo_cargo;
		
		private System.Nullable<bool> _emp_estado;
		
		/// <summary>
		/// Reference-typed field, so it starts as null. When the column value is NULL it stays null
		/// rather than becoming an empty Binary.
		/// </summary>
		private System.Data.Linq.Binary _emp_foto;
		
		private string _emp_observaciones;
		
		private System.Nullable<System.DateTime> _emp_fecha_ingreso;
		
		private System.Nullable<double> _emp_sueldo;
		
		private string _emp_codigo_contrata;
		
		/// <summary>
		/// Non-nullable int: a newly constructed instance holds 0 here, which cannot be told apart
		/// from a zero loaded from the database.
		/// </summary>
		private int _emp_modificado;
		
		private System.Nullable<int> _emp_sucursal;
		
		private string _emp_strEmpresa;
		
		private double _plusu_numero_fact;
		
		private System.Nullable<System.DateTime> _plusu_fecha_compra;
		
		private System.Nullable<double> _plusu_identifi_cliente;
		
		private System.Nullable<int> _plusu_codigo_plan;
		
		private System.Nullable<int> _plusu_tiq_disponible;
		
		private System.Nullable<System.DateTime> _plusu_fecha_vcto;
		
		private System.Nullable<int> _plusu_descuento;
		
		private System.Nullable<double> _plusu_identifi_desc;
		
		private System.Nullable<double> _plusu_usuario;
		
		private System.Nullable<bool> _plusu_est_impreso;
		
		private System.Nullable<bool> _plusu_est_copia;
		
		private System.Nullable<bool> _plusu_est_anulada;
		
		private string _plusu_descripc_anulada;
		
		private System.Nullable<System.DateTime> _plusu_fecha_anulada;
		
		private System.Nullable<double> _plusu_usuario_anula;
		
		private System.Nullable<bool> _plusu_avisado;
		
		private System.Nullable<double> _plusu_valor;
		
		/// <summary>
		/// Single UTF-16 character taken from an NChar(1) column. A NULL arrives as null, not as a
		/// blank or the '\0' character.
		/// </summary>
		private System.Nullable<char> _plusu_forma_pago;
		
		private System.Nullable<double> _plusu_identifi_beca;
		
		private int _plusu_sucursal;
		
		private System.Nullable<double> _plusu_nueva_factura;
		
		private System.Nullable<double> _plusu_valor_iva;
		
		private System.Nullable<System.DateTime> _plusu_fecha_inicio;
		
		private System.Nullable<int> _plusu_cantidad;
		
		private System.Nullable<int> _plusu_dias_congelados;
		
		private System.Nullable<int> _plusu_motivo_descuento;
		
		private System.Nullable<int> _plusu_modificado;
		
		private System.Nullable<int> _plusu_sede;
		
		private System.Nullable<double> _plusu_numero_fact_titular;
		
		private System.Nullable<int> _plusu_intcantidadtotaltiquetes;
		
		private System.Nullable<bool> _plusu_bitEsConvenio;
		
		private System.Nullable<bool> _plusu_bitCambioPlan;
		
		private System.Nullable<short> _plusu_intturno;
		
		private int _plusu_intfkSucursalPlan;
		
		private int _pla_codigo;
		
		private string _pla_descripc;
		
		private string _pla_tipo;
		
		private System.Nullable<int> _pla_cantidad;
		
		private System.Nullable<int> _pla_vigencia;
		
		private System.Nullable<double> _pla_valor;
		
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
		
		private System.Nullable<int> _pla_sucursal;
		
		private bool _pla_adicionales;
		
		private bool _pla_solo_cobro;
		
		private bool _pla_reconocer_fecha;
		
		private System.Nullable<System.DateTime> _pla_fecha_vcto;
		
		private bool _pla_desactivado;
		
		private System.Nullable<int> _pla_min_desde;
		
		private System.Nullable<int> _pla_min_hasta;
		
		private System.Nullable<int> _pla_cantidad_personas;
		
		private System.Nullable<int> _pla_por_iva;
		
		private System.Nullable<int> _pla_can_tiq_spi;
		
		private System.Nullable<int> _pla_dias_max_congelar;
		
		private System.Nullable<double> _pla_valor_conge;
		
		private string _pla_cod_cuenta;
		
		private System.Nullable<bool> _pla_cortesia;
		
		private System.Nullable<bool> _pla_modificado;
		
		private System.Nullable<bool> _pla_afiliacion;
		
		private System.Nullable<bool> _pla_mensual;
		
		private System.Nullable<bool> _pla_bitActivaValidarEdad;
		
		private System.Nullable<int> _pla_intEdadInicial;
		
		private System.Nullable<int> _pla_intEdadFinal;
		
		private System.Nullable<int> _pla_intfkClasificacion;
		
		private System.Nullable<bool> _pla_bitVenderEnOtrasSucursales;
		
		/// <summary>
		/// The mapping declares this column as never null, yet the field still starts as null on an
		/// instance built with new rather than loaded by a query.
		/// </summary>
		private string _TipoVenta;

        /// <summary>
        /// LINQ to SQL needs a public parameterless constructor to create instances while reading
        /// results. It leaves every field at its default (0, false or null) until the materializer
        /// or the caller fills it. Adding required parameters here would break materialization.
        /// </summary>
        public vwEmpleadosCortesiasVigentes()
		{
		}
		
		/// <summary>
		/// Storage names the private field that LINQ to SQL reads and writes, bypassing this
		/// property. If the field is renamed without updating this string, the mapping fails at
		/// runtime rather than at compile time. DbType Float NOT NULL matches the non-nullable
		/// double.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_identifi", DbType="Float NOT NULL")]
		public double emp_identifi
		{
			get
			{
				return this._emp_identifi;
			}
			set
			{
				// The setter assigns only when the value differs. The class raises no change
				// events and has no tracking hooks, so skipping an equal value has no visible
				// effect. Any notification code added later belongs inside the if block so it
				// fires only on real changes.
				if ((this._emp_identifi != value))
				{
					this._emp_identifi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_tipo_identifi", DbType="Int")]
		public System.Nullable<int> emp_tipo_identifi
		{
			get
			{
				return this._emp_tipo_identifi;
			}
			set
			{
				// For Nullable<int> the != operator is lifted: null against null counts as equal,
				// and null against any number counts as different. Example: stored null and value
				// 3 give true, so 3 is assigned; stored null and value null give false, so nothing
				// is assigned.
				if ((this._emp_tipo_identifi != value))
				{
					this._emp_tipo_identifi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_nombre", DbType="VarChar(50)")]
		public string emp_nombre
		{
			get
			{
				return this._emp_nombre;
			}
			set
			{
				// String != compares contents ordinally and case-sensitively, not by reference, so
				// assigning "ABC" over "abc" counts as a change while an equal copy does not.
				// Nothing here trims the text or checks the VarChar(50) length; a longer string
				// stays in memory unchanged.
				if ((this._emp_nombre != value))
				{
					this._emp_nombre = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_primer_apellido", DbType="VarChar(50)")]
		public string emp_primer_apellido
		{
			get
			{
				return this._emp_primer_apellido;
			}
			set
			{
				if ((this._emp_primer_apellido != value))
				{
					this._emp_primer_apellido = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_segundo_apellido", DbType="VarChar(50)")]
		public string emp_segundo_apellido
		{
			get
			{
				return this._emp_segundo_apellido;
			}
			set
			{
				if ((this._emp_segundo_apellido != value))
				{
					this._emp_segundo_apellido = value;
				}
			}
		}
		
		/// <summary>
		/// This is a datetime column, unlike the SmallDateTime columns further down. It carries
		/// fractions of a second, while SmallDateTime keeps only whole minutes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_fecha_nacimien", DbType="DateTime")]
		public System.Nullable<System.DateTime> emp_fecha_nacimien
		{
			get
			{
				return this._emp_fecha_nacimien;
			}
			set
			{
				if ((this._emp_fecha_nacimien != value))
				{
					this._emp_fecha_nacimien = value;
				}
			}
		}
		
		/// <summary>
		/// SQL Float is an 8-byte floating value and maps to double. Whole numbers up to 2^53
		/// round-trip exactly; larger ones may lose their lowest digits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_telefono", DbType="Float")]
		public System.Nullable<double> emp_telefono
		{
			get
			{
				return this._emp_telefono;
			}
			set
			{
				if ((this._emp_telefono != value))
				{
					this._emp_telefono = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_celular", DbType="Float")]
		public System.Nullable<double> emp_celular
		{
			get
			{
				return this._emp_celular;
			}
			set
			{
				if ((this._emp_celular != value))
				{
					this._emp_celular = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_nrooficina", DbType="VarChar(50)")]
		public string emp_nrooficina
		{
			get
			{
				return this._emp_nrooficina;
			}
			set
			{
				if ((this._emp_nrooficina != value))
				{
					this._emp_nrooficina = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_nroemergencia", DbType="VarChar(50)")]
		public string emp_nroemergencia
		{
			get
			{
				return this._emp_nroemergencia;
			}
			set
			{
				if ((this._emp_nroemergencia != value))
				{
					this._emp_nroemergencia = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_direccio", DbType="VarChar(50)")]
		public string emp_direccio
		{
			get
			{
				return this._emp_direccio;
			}
			set
			{
				if ((this._emp_direccio != value))
				{
					this._emp_direccio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_barriovive", DbType="Int")]
		public System.Nullable<int> emp_barriovive
		{
			get
			{
				return this._emp_barriovive;
			}
			set
			{
				if ((this._emp_barriovive != value))
				{
					this._emp_barriovive = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_mail", DbType="VarChar(50)")]
		public string emp_mail
		{
			get
			{
				return this._emp_mail;
			}
			set
			{
				if ((this._emp_mail != value))
				{
					this._emp_mail = value;
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short, so the property accepts only -32768 to 32767. Callers holding an
		/// int must cast, and an unchecked cast of 40000 wraps to -25536.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_sexo", DbType="SmallInt")]
		public System.Nullable<short> emp_sexo
		{
			get
			{
				return this._emp_sexo;
			}
			set
			{
				if ((this._emp_sexo != value))
				{
					this._emp_sexo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_gruposanguineo", DbType="VarChar(50)")]
		public string emp_gruposanguineo
		{
			get
			{
				return this._emp_gruposanguineo;
			}
			set
			{
				if ((this._emp_gruposanguineo != value))
				{
					this._emp_gruposanguineo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_codigo_profesio", DbType="Int")]
		public System.Nullable<int> emp_codigo_profesio
		{
			get
			{
				return this._emp_codigo_profesio;
			}
			set
			{
				if ((this._emp_codigo_profesio != value))
				{
					this._emp_codigo_profesio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_nrohijos", DbType="Int")]
		public System.Nullable<int> emp_nrohijos
		{
			get
			{
				return this._emp_nrohijos;
			}
			set
			{
				if ((this._emp_nrohijos != value))
				{
					this._emp_nrohijos = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_codigo_cargo", DbType="Int")]
		public System.Nullable<int> emp_codigo_cargo
		{
			get
			{
				return this._emp_codigo_cargo;
			}
			set
			{
				if ((this._emp_codigo_cargo != value))
				{
					this._emp_codigo_cargo = value;
				}
			}
		}
		
		/// <summary>
		/// A nullable Bit column gives three states: true, false and null. Code testing it must
		/// choose how null behaves; for example, emp_estado == true treats null as false, while
		/// emp_estado != false treats null as true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_estado", DbType="Bit")]
		public System.Nullable<bool> emp_estado
		{
			get
			{
				return this._emp_estado;
			}
			set
			{
				if ((this._emp_estado != value))
				{
					this._emp_estado = value;
				}
			}
		}
		
		/// <summary>
		/// Image is a variable-length binary column mapped to System.Data.Linq.Binary.
		/// CanBeNull=true lets it come back as null. UpdateCheck.Never keeps the column out of the
		/// optimistic-concurrency comparison LINQ to SQL would otherwise add to UPDATE and DELETE
		/// statements.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_foto", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary emp_foto
		{
			get
			{
				return this._emp_foto;
			}
			set
			{
				// Binary defines equality operators that compare the byte contents, so assigning a
				// new Binary with the same bytes does not count as a change. Assigning null over a
				// stored value does.
				if ((this._emp_foto != value))
				{
					this._emp_foto = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(500) describes the column for SQL generation only; this property accepts a
		/// string of any length in memory.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_observaciones", DbType="VarChar(500)")]
		public string emp_observaciones
		{
			get
			{
				return this._emp_observaciones;
			}
			set
			{
				if ((this._emp_observaciones != value))
				{
					this._emp_observaciones = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_fecha_ingreso", DbType="DateTime")]
		public System.Nullable<System.DateTime> emp_fecha_ingreso
		{
			get
			{
				return this._emp_fecha_ingreso;
			}
			set
			{
				if ((this._emp_fecha_ingreso != value))
				{
					this._emp_fecha_ingreso = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_sueldo", DbType="Float")]
		public System.Nullable<double> emp_sueldo
		{
			get
			{
				return this._emp_sueldo;
			}
			set
			{
				if ((this._emp_sueldo != value))
				{
					this._emp_sueldo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_codigo_contrata", DbType="VarChar(50)")]
		public string emp_codigo_contrata
		{
			get
			{
				return this._emp_codigo_contrata;
			}
			set
			{
				if ((this._emp_codigo_contrata != value))
				{
					this._emp_codigo_contrata = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL makes this a plain int. If the source ever returned NULL here, reading the
		/// row would throw, because an int cannot hold null; the value would not become 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_modificado", DbType="Int NOT NULL")]
		public int emp_modificado
		{
			get
			{
				return this._emp_modificado;
			}
			set
			{
				if ((this._emp_modificado != value))
				{
					this._emp_modificado = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_sucursal", DbType="Int")]
		public System.Nullable<int> emp_sucursal
		{
			get
			{
				return this._emp_sucursal;
			}
			set
			{
				if ((this._emp_sucursal != value))
				{
					this._emp_sucursal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_strEmpresa", DbType="VarChar(50)")]
		public string emp_strEmpresa
		{
			get
			{
				return this._emp_strEmpresa;
			}
			set
			{
				if ((this._emp_strEmpresa != value))
				{
					this._emp_strEmpresa = value;
				}
			}
		}
		
		/// <summary>
		/// Non-nullable double from the plusu_ group. With no primary key declared, neither this
		/// nor emp_identifi gives the objects an identity, even when the values are unique in the
		/// data.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_identifi_cliente", DbType="Float")]
		public System.Nullable<double> plusu_identifi_cliente
		{
			get
			{
				return this._plusu_identifi_cliente;
			}
			set
			{
				if ((this._plusu_identifi_cliente != value))
				{
					this._plusu_identifi_cliente = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable int; see pla_codigo for how comparisons between this column and that
		/// non-nullable one behave when this side is null.
		/// </summary>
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
		/// SmallDateTime stores whole minutes over a narrower year range than datetime, so a loaded
		/// value always has zero seconds. A DateTime assigned here in code may carry seconds the
		/// column could not represent.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_descuento", DbType="Int")]
		public System.Nullable<int> plusu_descuento
		{
			get
			{
				return this._plusu_descuento;
			}
			set
			{
				if ((this._plusu_descuento != value))
				{
					this._plusu_descuento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_identifi_desc", DbType="Float")]
		public System.Nullable<double> plusu_identifi_desc
		{
			get
			{
				return this._plusu_identifi_desc;
			}
			set
			{
				if ((this._plusu_identifi_desc != value))
				{
					this._plusu_identifi_desc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_usuario", DbType="Float")]
		public System.Nullable<double> plusu_usuario
		{
			get
			{
				return this._plusu_usuario;
			}
			set
			{
				if ((this._plusu_usuario != value))
				{
					this._plusu_usuario = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_est_impreso", DbType="Bit")]
		public System.Nullable<bool> plusu_est_impreso
		{
			get
			{
				return this._plusu_est_impreso;
			}
			set
			{
				if ((this._plusu_est_impreso != value))
				{
					this._plusu_est_impreso = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_est_copia", DbType="Bit")]
		public System.Nullable<bool> plusu_est_copia
		{
			get
			{
				return this._plusu_est_copia;
			}
			set
			{
				if ((this._plusu_est_copia != value))
				{
					this._plusu_est_copia = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_est_anulada", DbType="Bit")]
		public System.Nullable<bool> plusu_est_anulada
		{
			get
			{
				return this._plusu_est_anulada;
			}
			set
			{
				if ((this._plusu_est_anulada != value))
				{
					this._plusu_est_anulada = value;
				}
			}
		}
		
		/// <summary>
		/// Longer VarChar(400) text column. As with the other strings, the property does not check
		/// the length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_descripc_anulada", DbType="VarChar(400)")]
		public string plusu_descripc_anulada
		{
			get
			{
				return this._plusu_descripc_anulada;
			}
			set
			{
				if ((this._plusu_descripc_anulada != value))
				{
					this._plusu_descripc_anulada = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_anulada", DbType="DateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_anulada
		{
			get
			{
				return this._plusu_fecha_anulada;
			}
			set
			{
				if ((this._plusu_fecha_anulada != value))
				{
					this._plusu_fecha_anulada = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_usuario_anula", DbType="Float")]
		public System.Nullable<double> plusu_usuario_anula
		{
			get
			{
				return this._plusu_usuario_anula;
			}
			set
			{
				if ((this._plusu_usuario_anula != value))
				{
					this._plusu_usuario_anula = value;
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_valor", DbType="Float")]
		public System.Nullable<double> plusu_valor
		{
			get
			{
				return this._plusu_valor;
			}
			set
			{
				if ((this._plusu_valor != value))
				{
					this._plusu_valor = value;
				}
			}
		}
		
		/// <summary>
		/// NChar(1) maps to a single char rather than a string. A loaded value is exactly one
		/// character or null; there is no empty-string state to test for.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_forma_pago", DbType="NChar(1)")]
		public System.Nullable<char> plusu_forma_pago
		{
			get
			{
				return this._plusu_forma_pago;
			}
			set
			{
				if ((this._plusu_forma_pago != value))
				{
					this._plusu_forma_pago = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_identifi_beca", DbType="Float")]
		public System.Nullable<double> plusu_identifi_beca
		{
			get
			{
				return this._plusu_identifi_beca;
			}
			set
			{
				if ((this._plusu_identifi_beca != value))
				{
					this._plusu_identifi_beca = value;
				}
			}
		}
		
		/// <summary>
		/// plusu_sucursal is Int NOT NULL, while emp_sucursal and pla_sucursal are nullable. Only
		/// this one can be read without a HasValue check.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_nueva_factura", DbType="Float")]
		public System.Nullable<double> plusu_nueva_factura
		{
			get
			{
				return this._plusu_nueva_factura;
			}
			set
			{
				if ((this._plusu_nueva_factura != value))
				{
					this._plusu_nueva_factura = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_valor_iva", DbType="Float")]
		public System.Nullable<double> plusu_valor_iva
		{
			get
			{
				return this._plusu_valor_iva;
			}
			set
			{
				if ((this._plusu_valor_iva != value))
				{
					this._plusu_valor_iva = value;
				}
			}
		}
		
		/// <summary>
		/// Another SmallDateTime column with whole-minute precision. Comparisons with the datetime
		/// columns above should allow for the difference.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_dias_congelados", DbType="Int")]
		public System.Nullable<int> plusu_dias_congelados
		{
			get
			{
				return this._plusu_dias_congelados;
			}
			set
			{
				if ((this._plusu_dias_congelados != value))
				{
					this._plusu_dias_congelados = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_motivo_descuento", DbType="Int")]
		public System.Nullable<int> plusu_motivo_descuento
		{
			get
			{
				return this._plusu_motivo_descuento;
			}
			set
			{
				if ((this._plusu_motivo_descuento != value))
				{
					this._plusu_motivo_descuento = value;
				}
			}
		}
		
		/// <summary>
		/// plusu_modificado is a nullable int, emp_modificado is a non-null int and pla_modificado
		/// is a nullable bool. The similar names do not share a type, so code moving values between
		/// them needs explicit handling.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_modificado", DbType="Int")]
		public System.Nullable<int> plusu_modificado
		{
			get
			{
				return this._plusu_modificado;
			}
			set
			{
				if ((this._plusu_modificado != value))
				{
					this._plusu_modificado = value;
				}
			}
		}
		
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
		/// Nullable double: a NULL is kept as null, not turned into 0. Equality with
		/// plusu_numero_fact in C# is false whenever this side is null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_numero_fact_titular", DbType="Float")]
		public System.Nullable<double> plusu_numero_fact_titular
		{
			get
			{
				return this._plusu_numero_fact_titular;
			}
			set
			{
				if ((this._plusu_numero_fact_titular != value))
				{
					this._plusu_numero_fact_titular = value;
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
		/// ColumnAttribute sets no Name, so LINQ to SQL uses the property name itself as the column
		/// name in generated SQL. Renaming plusu_bitEsConvenio, or any other property here, changes
		/// the query and breaks it unless the database column changes too.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_bitEsConvenio", DbType="Bit")]
		public System.Nullable<bool> plusu_bitEsConvenio
		{
			get
			{
				return this._plusu_bitEsConvenio;
			}
			set
			{
				if ((this._plusu_bitEsConvenio != value))
				{
					this._plusu_bitEsConvenio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_bitCambioPlan", DbType="Bit")]
		public System.Nullable<bool> plusu_bitCambioPlan
		{
			get
			{
				return this._plusu_bitCambioPlan;
			}
			set
			{
				if ((this._plusu_bitCambioPlan != value))
				{
					this._plusu_bitCambioPlan = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable SmallInt. Read it through HasValue or GetValueOrDefault, since .Value throws
		/// InvalidOperationException when the column was NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_intturno", DbType="SmallInt")]
		public System.Nullable<short> plusu_intturno
		{
			get
			{
				return this._plusu_intturno;
			}
			set
			{
				if ((this._plusu_intturno != value))
				{
					this._plusu_intturno = value;
				}
			}
		}
		
		/// <summary>
		/// Non-nullable int. Together with plusu_sucursal, these are the two int columns of the
		/// plusu_ group that can never be null.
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
		
		/// <summary>
		/// pla_codigo is Int NOT NULL while plusu_codigo_plan is nullable. A C# comparison between
		/// them must handle the null side; for example, plusu_codigo_plan == pla_codigo is false
		/// when plusu_codigo_plan is null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_codigo", DbType="Int NOT NULL")]
		public int pla_codigo
		{
			get
			{
				return this._pla_codigo;
			}
			set
			{
				if ((this._pla_codigo != value))
				{
					this._pla_codigo = value;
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
		/// VarChar(1) maps to string, not to char as the NChar(1) column above does. A loaded value
		/// may be a one-character string, null, or an empty string if the column holds '', so
		/// comparisons should use string literals.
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
		
		/// <summary>
		/// pla_vigencia, pla_cantidad and the other pla_ counts are nullable ints. Arithmetic such
		/// as pla_cantidad * 2 gives null rather than 0 when the column was NULL.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_valor", DbType="Float")]
		public System.Nullable<double> pla_valor
		{
			get
			{
				return this._pla_valor;
			}
			set
			{
				if ((this._pla_valor != value))
				{
					this._pla_valor = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable int with no range rule in this class. pla_desde_hora and pla_hasta_hora are
		/// independent; nothing here requires the first to be smaller or either to be set.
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
		/// Each weekday flag, and pla_festivo below, is a separate nullable bit. Testing one in C#
		/// needs an explicit choice for null, for instance pla_domingo == true, because if
		/// (pla_domingo) does not compile on bool?.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_sucursal", DbType="Int")]
		public System.Nullable<int> pla_sucursal
		{
			get
			{
				return this._pla_sucursal;
			}
			set
			{
				if ((this._pla_sucursal != value))
				{
					this._pla_sucursal = value;
				}
			}
		}
		
		/// <summary>
		/// The Bit NOT NULL columns in the pla_ group (pla_adicionales, pla_solo_cobro,
		/// pla_reconocer_fecha, pla_desactivado) map to plain bool and default to false on a new
		/// instance. The other pla_ flags are bool?.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_adicionales", DbType="Bit NOT NULL")]
		public bool pla_adicionales
		{
			get
			{
				return this._pla_adicionales;
			}
			set
			{
				if ((this._pla_adicionales != value))
				{
					this._pla_adicionales = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_solo_cobro", DbType="Bit NOT NULL")]
		public bool pla_solo_cobro
		{
			get
			{
				return this._pla_solo_cobro;
			}
			set
			{
				if ((this._pla_solo_cobro != value))
				{
					this._pla_solo_cobro = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_reconocer_fecha", DbType="Bit NOT NULL")]
		public bool pla_reconocer_fecha
		{
			get
			{
				return this._pla_reconocer_fecha;
			}
			set
			{
				if ((this._pla_reconocer_fecha != value))
				{
					this._pla_reconocer_fecha = value;
				}
			}
		}
		
		/// <summary>
		/// pla_fecha_vcto is SmallDateTime like plusu_fecha_vcto, and both are nullable. When
		/// comparing them with each other or with a DateTime, a null on either side makes &lt;,
		/// &gt;, &lt;= and &gt;= return false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_fecha_vcto", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> pla_fecha_vcto
		{
			get
			{
				return this._pla_fecha_vcto;
			}
			set
			{
				if ((this._pla_fecha_vcto != value))
				{
					this._pla_fecha_vcto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_desactivado", DbType="Bit NOT NULL")]
		public bool pla_desactivado
		{
			get
			{
				return this._pla_desactivado;
			}
			set
			{
				if ((this._pla_desactivado != value))
				{
					this._pla_desactivado = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable ints with no range rule here. Like the hour pair above, nothing in the class
		/// links pla_min_desde to pla_min_hasta.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_min_desde", DbType="Int")]
		public System.Nullable<int> pla_min_desde
		{
			get
			{
				return this._pla_min_desde;
			}
			set
			{
				if ((this._pla_min_desde != value))
				{
					this._pla_min_desde = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_min_hasta", DbType="Int")]
		public System.Nullable<int> pla_min_hasta
		{
			get
			{
				return this._pla_min_hasta;
			}
			set
			{
				if ((this._pla_min_hasta != value))
				{
					this._pla_min_hasta = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_cantidad_personas", DbType="Int")]
		public System.Nullable<int> pla_cantidad_personas
		{
			get
			{
				return this._pla_cantidad_personas;
			}
			set
			{
				if ((this._pla_cantidad_personas != value))
				{
					this._pla_cantidad_personas = value;
				}
			}
		}
		
		/// <summary>
		/// pla_por_iva is an int while plusu_valor_iva is a double. Arithmetic combining them in C#
		/// promotes to double, and a null in either gives null from the lifted operators.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_por_iva", DbType="Int")]
		public System.Nullable<int> pla_por_iva
		{
			get
			{
				return this._pla_por_iva;
			}
			set
			{
				if ((this._pla_por_iva != value))
				{
					this._pla_por_iva = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_can_tiq_spi", DbType="Int")]
		public System.Nullable<int> pla_can_tiq_spi
		{
			get
			{
				return this._pla_can_tiq_spi;
			}
			set
			{
				if ((this._pla_can_tiq_spi != value))
				{
					this._pla_can_tiq_spi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_dias_max_congelar", DbType="Int")]
		public System.Nullable<int> pla_dias_max_congelar
		{
			get
			{
				return this._pla_dias_max_congelar;
			}
			set
			{
				if ((this._pla_dias_max_congelar != value))
				{
					this._pla_dias_max_congelar = value;
				}
			}
		}
		
		/// <summary>
		/// Float maps to double, so values such as this one and pla_valor carry binary
		/// floating-point rounding. For example, 0.1 + 0.2 as doubles gives 0.30000000000000004, so
		/// equality tests on computed values, including the setter's own != check, can see a
		/// difference where none was meant.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_valor_conge", DbType="Float")]
		public System.Nullable<double> pla_valor_conge
		{
			get
			{
				return this._pla_valor_conge;
			}
			set
			{
				if ((this._pla_valor_conge != value))
				{
					this._pla_valor_conge = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_cod_cuenta", DbType="VarChar(50)")]
		public string pla_cod_cuenta
		{
			get
			{
				return this._pla_cod_cuenta;
			}
			set
			{
				if ((this._pla_cod_cuenta != value))
				{
					this._pla_cod_cuenta = value;
				}
			}
		}
		
		/// <summary>
		/// A nullable Bit, where NULL and false are different states to a LINQ query. Where(x =&gt;
		/// x.pla_cortesia == false) becomes a SQL equality test that does not return the NULL rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_cortesia", DbType="Bit")]
		public System.Nullable<bool> pla_cortesia
		{
			get
			{
				return this._pla_cortesia;
			}
			set
			{
				if ((this._pla_cortesia != value))
				{
					this._pla_cortesia = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_modificado", DbType="Bit")]
		public System.Nullable<bool> pla_modificado
		{
			get
			{
				return this._pla_modificado;
			}
			set
			{
				if ((this._pla_modificado != value))
				{
					this._pla_modificado = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_afiliacion", DbType="Bit")]
		public System.Nullable<bool> pla_afiliacion
		{
			get
			{
				return this._pla_afiliacion;
			}
			set
			{
				if ((this._pla_afiliacion != value))
				{
					this._pla_afiliacion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_mensual", DbType="Bit")]
		public System.Nullable<bool> pla_mensual
		{
			get
			{
				return this._pla_mensual;
			}
			set
			{
				if ((this._pla_mensual != value))
				{
					this._pla_mensual = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_bitActivaValidarEdad", DbType="Bit")]
		public System.Nullable<bool> pla_bitActivaValidarEdad
		{
			get
			{
				return this._pla_bitActivaValidarEdad;
			}
			set
			{
				if ((this._pla_bitActivaValidarEdad != value))
				{
					this._pla_bitActivaValidarEdad = value;
				}
			}
		}
		
		/// <summary>
		/// pla_intEdadInicial and pla_intEdadFinal are nullable ints independent of
		/// pla_bitActivaValidarEdad. The class does not tie them together, so a row may have the
		/// flag set with either bound null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_intEdadInicial", DbType="Int")]
		public System.Nullable<int> pla_intEdadInicial
		{
			get
			{
				return this._pla_intEdadInicial;
			}
			set
			{
				if ((this._pla_intEdadInicial != value))
				{
					this._pla_intEdadInicial = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_intEdadFinal", DbType="Int")]
		public System.Nullable<int> pla_intEdadFinal
		{
			get
			{
				return this._pla_intEdadFinal;
			}
			set
			{
				if ((this._pla_intEdadFinal != value))
				{
					this._pla_intEdadFinal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_intfkClasificacion", DbType="Int")]
		public System.Nullable<int> pla_intfkClasificacion
		{
			get
			{
				return this._pla_intfkClasificacion;
			}
			set
			{
				if ((this._pla_intfkClasificacion != value))
				{
					this._pla_intfkClasificacion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_bitVenderEnOtrasSucursales", DbType="Bit")]
		public System.Nullable<bool> pla_bitVenderEnOtrasSucursales
		{
			get
			{
				return this._pla_bitVenderEnOtrasSucursales;
			}
			set
			{
				if ((this._pla_bitVenderEnOtrasSucursales != value))
				{
					this._pla_bitVenderEnOtrasSucursales = value;
				}
			}
		}
		
		/// <summary>
		/// TipoVenta is the only string column marked CanBeNull=false, matching its VarChar(8) NOT
		/// NULL type; the other string properties keep the reference-type default of allowing null.
		/// The attribute does not stop code from assigning null to the property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TipoVenta", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string TipoVenta
		{
			get
			{
				return this._TipoVenta;
			}
			set
			{
				// Same compare-then-assign step as every other setter. With the ordinal string
				// comparison, "abc" over "abc" is skipped and null over "abc" is assigned.
				if ((this._TipoVenta != value))
				{
					this._TipoVenta = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
