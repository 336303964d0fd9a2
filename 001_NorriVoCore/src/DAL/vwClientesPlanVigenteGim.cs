#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Name binds the class to the view in the dbo schema, and LINQ to SQL puts this exact string
	/// in the FROM clause of every query built over GetTable&lt;vwClientesPlanVigenteGim&gt;(), so
	/// a renamed view needs this string changed too. No ColumnAttribute below sets IsPrimaryKey,
	/// and LINQ to SQL refuses to insert, update or delete a type without a primary key, so
	/// SubmitChanges cannot write instances of this class back.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwClientesPlanVigenteGim")]
	public class vwClientesPlanVigenteGim
	{
		
		/// <summary>
		/// Like every field below, _Expr1 is filled by LINQ to SQL through the Storage string on
		/// its property and not through the setter. Renaming a field without also changing that
		/// string breaks materialization at run time, not at compile time.
		/// </summary>
		private string _Expr1;
		
		/// <summary>
		/// Nullable&lt;int&gt; is used for each Int column that allows NULL, because LINQ to SQL
		/// cannot place a NULL column value into a plain int and fails on that row.
		/// </summary>
		private System.Nullable<int> _Expr2;
		
		private string _Expr3;
		
		private string _Expr4;
		
		private string _Expr5;
		
		/// <summary>
		/// Nullable&lt;DateTime&gt; lets a NULL DateTime column come back as null and not as
		/// DateTime.MinValue.
		/// </summary>
		private System.Nullable<System.DateTime> _Expr6;
		
		private System.Nullable<System.DateTime> _Expr7;
		
		private string _Expr8;
		
		private string _Expr9;
		
		private string _Expr10;
		
		private string _Expr11;
		
		/// <summary>
		/// Float columns map to double, because a SQL Server float with no explicit size is the
		/// 8-byte double-precision type.
		/// </summary>
		private System.Nullable<double> _Expr12;
		
		private System.Nullable<double> _Expr13;
		
		private string _Expr14;
		
		private string _Expr15;
		
		private string _Expr16;
		
		/// <summary>
		/// A nullable Bit has three states, null, true and false, so code reading this value must
		/// decide what null means before treating it as a flag.
		/// </summary>
		private System.Nullable<bool> _Expr17;
		
		private System.Nullable<int> _Expr18;
		
		private System.Nullable<int> _Expr19;
		
		/// <summary>
		/// System.Data.Linq.Binary is a reference type, so a NULL column value is simply a null
		/// reference here and needs no Nullable wrapper.
		/// </summary>
		private System.Data.Linq.Binary _Expr20;
		
		private System.Nullable<double> _Expr21;
		
		/// <summary>
		/// A plain bool fits because the column is declared Bit NOT NULL, so LINQ to SQL never has
		/// to store NULL in it.
		/// </summary>
		private bool _Expr22;
		
		private System.Nullable<int> _Expr23;
		
		private System.Nullable<int> _Expr24;
		
		private bool _Expr25;
		
		private System.Nullable<int> _Expr26;
		
		private System.Nullable<int> _Expr27;
		
		private string _Expr28;
		
		private System.Nullable<int> _Expr29;
		
		/// <summary>
		/// _Expr30 is a plain int because its column is declared Int NOT NULL, the same way as
		/// _plusu_numero_fact, _plusu_sucursal, _plusu_modificado, _pla_codigo and _cdgimnasio.
		/// </summary>
		private int _Expr30;
		
		private System.Nullable<System.DateTime> _Expr31;
		
		private string _Expr32;
		
		private string _Expr33;
		
		private string _Expr34;
		
		private string _Expr35;
		
		private string _Expr36;
		
		private string _Expr37;
		
		/// <summary>
		/// The plusu_ and pla_ field and property names keep the view's own column spelling,
		/// because every ColumnAttribute here omits Name and LINQ to SQL then uses the property
		/// name as the column name.
		/// </summary>
		private int _plusu_numero_fact;
		
		private System.Nullable<System.DateTime> _plusu_fecha_compra;
		
		private string _plusu_identifi_cliente;
		
		private System.Nullable<int> _plusu_codigo_plan;
		
		private System.Nullable<int> _plusu_tiq_disponible;
		
		private System.Nullable<System.DateTime> _plusu_fecha_vcto;
		
		private System.Nullable<int> _plusu_descuento;
		
		/// <summary>
		/// Stored as double because the column is Float, even though the name reads like an
		/// identifier. Whole numbers up to 2^53 survive the round trip exactly.
		/// </summary>
		private System.Nullable<double> _plusu_identifi_desc;
		
		private string _plusu_usuario;
		
		private System.Nullable<bool> _plusu_est_impreso;
		
		private System.Nullable<bool> _plusu_est_copia;
		
		private System.Nullable<bool> _plusu_est_anulada;
		
		private string _plusu_descripc_anulada;
		
		/// <summary>
		/// SmallDateTime keeps only whole minutes and covers 1900-01-01 through 2079-06-06, so a
		/// value read into this field always has zero seconds, for example 14:37:00.
		/// </summary>
		private System.Nullable<System.DateTime> _plusu_fecha_anulada;
		
		private System.Nullable<double> _plusu_usuario_anula;
		
		private System.Nullable<bool> _plusu_avisado;
		
		private System.Nullable<double> _plusu_valor;
		
		/// <summary>
		/// This is the only NVarChar column here. It holds up to five Unicode characters, while the
		/// VarChar columns use a single-byte code page.
		/// </summary>
		private string _plusu_forma_pago;
		
		private System.Nullable<double> _plusu_identifi_beca;
		
		private int _plusu_sucursal;
		
		private System.Nullable<int> _plusu_nueva_factura;
		
		private System.Nullable<double> _plusu_valor_iva;
		
		private System.Nullable<System.DateTime> _plusu_fecha_inicio;

		private System.Nullable<int> _plusu_Cantidad;

		private System.Nullable<int> _plusu_dias_congelados;
		
		private System.Nullable<int> _plusu_motivo_descuento;
		
		private int _plusu_modificado;
		
		private System.Nullable<int> _plusu_sede;
		
		private System.Nullable<double> _plusu_numero_fact_titular;
		
		private System.Nullable<int> _plusu_intcantidadtotaltiquetes;
		
		private System.Nullable<bool> _plusu_bitEsConvenio;
		
		private System.Nullable<bool> _plusu_bitCambioPlan;
		
		/// <summary>
		/// Nullable&lt;short&gt; matches the SmallInt column, whose range is -32768 to 32767.
		/// </summary>
		private System.Nullable<short> _plusu_intturno;
		
		private System.Nullable<int> _plusu_intfkSucursalPlan;
		
		/// <summary>
		/// _pla_codigo is declared Int NOT NULL, so it is a plain int; before materialization it
		/// holds 0.
		/// </summary>
		private int _pla_codigo;
		
		private string _pla_descripc;
		
		/// <summary>
		/// A VarChar(1) column is still held as a string, so a single character comes back as a
		/// one-character string, and a NULL column comes back as null rather than an empty string.
		/// </summary>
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
		
		/// <summary>
		/// The pla_ flags declared Bit NOT NULL (_pla_adicionales, _pla_solo_cobro,
		/// _pla_reconocer_fecha, _pla_desactivado) use plain bool, while the other pla_ flags keep
		/// Nullable&lt;bool&gt;.
		/// </summary>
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
		/// _TipoVenta backs a VarChar(7) NOT NULL column, so after materialization it holds a
		/// string of at most seven characters and never null.
		/// </summary>
		private string _TipoVenta;
		
		/// <summary>
		/// _cdgimnasio is the last mapped column; as a plain int it reads 0 on an instance created
		/// outside a query.
		/// </summary>
		private int _cdgimnasio;

		/// <summary>
		/// LINQ to SQL needs a public parameterless constructor to create each row object before
		/// filling its fields. The body is empty, so until then strings, Binary and Nullable fields
		/// are null, bool fields are false and int fields are 0.
		/// </summary>
		public vwClientesPlanVigenteGim()
		{
		}
		
		/// <summary>
		/// CanBeNull=false marks the string column as never NULL, matching NOT NULL in DbType. For
		/// string properties this has to be stated explicitly, because a string type alone does not
		/// show whether the column is nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr1", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string Expr1
		{
			// Each getter returns its field unchanged, so a value reads back exactly as it was
			// materialized or last set.
			get
			{
				return this._Expr1;
			}
			// Once the row has been materialized, the setter is the only way other code changes a
			// value. It raises no change notification, because the class implements neither
			// INotifyPropertyChanging nor INotifyPropertyChanged.
			set
			{
				// String inequality compares characters ordinally. Assigning a different string
				// instance with the same text skips the write, while "abc" against "ABC" counts as
				// different and is stored.
				if ((this._Expr1 != value))
				{
					this._Expr1 = value;
				}
			}
		}
		
		/// <summary>
		/// Since Name is omitted, LINQ to SQL looks for a view column called exactly Expr2.
		/// Renaming this property without adding Name="Expr2" makes queries fail on an unknown
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr2", DbType="Int")]
		public System.Nullable<int> Expr2
		{
			get
			{
				return this._Expr2;
			}
			set
			{
				// For Nullable<int> the != operator is lifted. Null against null counts as equal
				// and skips the write, null against 5 differs and assigns, and 5 against 5 skips.
				if ((this._Expr2 != value))
				{
					this._Expr2 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr3", DbType="VarChar(50)")]
		public string Expr3
		{
			get
			{
				return this._Expr3;
			}
			set
			{
				if ((this._Expr3 != value))
				{
					this._Expr3 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr4", DbType="VarChar(50)")]
		public string Expr4
		{
			get
			{
				return this._Expr4;
			}
			set
			{
				if ((this._Expr4 != value))
				{
					this._Expr4 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr5", DbType="VarChar(50)")]
		public string Expr5
		{
			get
			{
				return this._Expr5;
			}
			set
			{
				if ((this._Expr5 != value))
				{
					this._Expr5 = value;
				}
			}
		}
		
		/// <summary>
		/// SQL Server DateTime stores time in steps of about 3.33 milliseconds, so a value carrying
		/// finer ticks is rounded on the database side and may not match what a later query
		/// returns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr6", DbType="DateTime")]
		public System.Nullable<System.DateTime> Expr6
		{
			get
			{
				return this._Expr6;
			}
			set
			{
				if ((this._Expr6 != value))
				{
					this._Expr6 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr7", DbType="DateTime")]
		public System.Nullable<System.DateTime> Expr7
		{
			get
			{
				return this._Expr7;
			}
			set
			{
				if ((this._Expr7 != value))
				{
					this._Expr7 = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(500) only caps length on the database side; the property itself accepts a string
		/// of any length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr8", DbType="VarChar(500)")]
		public string Expr8
		{
			get
			{
				return this._Expr8;
			}
			set
			{
				if ((this._Expr8 != value))
				{
					this._Expr8 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr9", DbType="VarChar(500)")]
		public string Expr9
		{
			get
			{
				return this._Expr9;
			}
			set
			{
				if ((this._Expr9 != value))
				{
					this._Expr9 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr10", DbType="VarChar(15)")]
		public string Expr10
		{
			get
			{
				return this._Expr10;
			}
			set
			{
				if ((this._Expr10 != value))
				{
					this._Expr10 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr11", DbType="VarChar(15)")]
		public string Expr11
		{
			get
			{
				return this._Expr11;
			}
			set
			{
				if ((this._Expr11 != value))
				{
					this._Expr11 = value;
				}
			}
		}
		
		/// <summary>
		/// Double inequality treats NaN as unequal to itself, so assigning NaN over a stored NaN
		/// still performs the write, with no visible difference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr12", DbType="Float")]
		public System.Nullable<double> Expr12
		{
			get
			{
				return this._Expr12;
			}
			set
			{
				if ((this._Expr12 != value))
				{
					this._Expr12 = value;
				}
			}
		}
		
		/// <summary>
		/// Expr13 is declared with the same nullable Float type as Expr12 and Expr21. All three
		/// compare and store their values in the same way.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr13", DbType="Float")]
		public System.Nullable<double> Expr13
		{
			get
			{
				return this._Expr13;
			}
			set
			{
				if ((this._Expr13 != value))
				{
					this._Expr13 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr14", DbType="VarChar(500)")]
		public string Expr14
		{
			get
			{
				return this._Expr14;
			}
			set
			{
				if ((this._Expr14 != value))
				{
					this._Expr14 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr15", DbType="VarChar(50)")]
		public string Expr15
		{
			get
			{
				return this._Expr15;
			}
			set
			{
				if ((this._Expr15 != value))
				{
					this._Expr15 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr16", DbType="VarChar(50)")]
		public string Expr16
		{
			get
			{
				return this._Expr16;
			}
			set
			{
				if ((this._Expr16 != value))
				{
					this._Expr16 = value;
				}
			}
		}
		
		/// <summary>
		/// A nullable Bit translates into SQL three-valued logic. A filter such as r.Expr17 == true
		/// excludes rows where the column is NULL, and so does r.Expr17 == false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr17", DbType="Bit")]
		public System.Nullable<bool> Expr17
		{
			get
			{
				return this._Expr17;
			}
			set
			{
				if ((this._Expr17 != value))
				{
					this._Expr17 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr18", DbType="Int")]
		public System.Nullable<int> Expr18
		{
			get
			{
				return this._Expr18;
			}
			set
			{
				if ((this._Expr18 != value))
				{
					this._Expr18 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr19", DbType="Int")]
		public System.Nullable<int> Expr19
		{
			get
			{
				return this._Expr19;
			}
			set
			{
				if ((this._Expr19 != value))
				{
					this._Expr19 = value;
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this Image column out of the optimistic concurrency check that
		/// LINQ to SQL would place in an update's WHERE clause, because SQL Server cannot compare
		/// Image values with =. CanBeNull=true lets a NULL read back as a null Binary.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr20", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Expr20
		{
			get
			{
				return this._Expr20;
			}
			set
			{
				// Binary overloads != to compare contents. A new Binary holding the same bytes as
				// the stored one skips the write, and a null against a non-null value always
				// assigns.
				if ((this._Expr20 != value))
				{
					this._Expr20 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr21", DbType="Float")]
		public System.Nullable<double> Expr21
		{
			get
			{
				return this._Expr21;
			}
			set
			{
				if ((this._Expr21 != value))
				{
					this._Expr21 = value;
				}
			}
		}
		
		/// <summary>
		/// For a value type such as bool, CanBeNull is not needed; the non-nullable CLR type
		/// already rules out NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr22", DbType="Bit NOT NULL")]
		public bool Expr22
		{
			get
			{
				return this._Expr22;
			}
			set
			{
				if ((this._Expr22 != value))
				{
					this._Expr22 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr23", DbType="Int")]
		public System.Nullable<int> Expr23
		{
			get
			{
				return this._Expr23;
			}
			set
			{
				if ((this._Expr23 != value))
				{
					this._Expr23 = value;
				}
			}
		}
		
		/// <summary>
		/// Expr24 follows the same nullable Int pattern as Expr23, so a NULL in either column reads
		/// as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr24", DbType="Int")]
		public System.Nullable<int> Expr24
		{
			get
			{
				return this._Expr24;
			}
			set
			{
				if ((this._Expr24 != value))
				{
					this._Expr24 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr25", DbType="Bit NOT NULL")]
		public bool Expr25
		{
			get
			{
				return this._Expr25;
			}
			set
			{
				if ((this._Expr25 != value))
				{
					this._Expr25 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr26", DbType="Int")]
		public System.Nullable<int> Expr26
		{
			get
			{
				return this._Expr26;
			}
			set
			{
				if ((this._Expr26 != value))
				{
					this._Expr26 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr27", DbType="Int")]
		public System.Nullable<int> Expr27
		{
			get
			{
				return this._Expr27;
			}
			set
			{
				if ((this._Expr27 != value))
				{
					this._Expr27 = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(5000) is the widest string column here. It is still within the 8000-byte limit
		/// of non-max VarChar.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr28", DbType="VarChar(5000)")]
		public string Expr28
		{
			get
			{
				return this._Expr28;
			}
			set
			{
				if ((this._Expr28 != value))
				{
					this._Expr28 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr29", DbType="Int")]
		public System.Nullable<int> Expr29
		{
			get
			{
				return this._Expr29;
			}
			set
			{
				if ((this._Expr29 != value))
				{
					this._Expr29 = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL maps to a plain int. If the view ever returned NULL for this column,
		/// materializing that row would fail.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr30", DbType="Int NOT NULL")]
		public int Expr30
		{
			get
			{
				return this._Expr30;
			}
			set
			{
				if ((this._Expr30 != value))
				{
					this._Expr30 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr31", DbType="DateTime")]
		public System.Nullable<System.DateTime> Expr31
		{
			get
			{
				return this._Expr31;
			}
			set
			{
				if ((this._Expr31 != value))
				{
					this._Expr31 = value;
				}
			}
		}
		
		/// <summary>
		/// Expr32 through Expr36 share the VarChar(100) type. Each holds null when its column is
		/// NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr32", DbType="VarChar(100)")]
		public string Expr32
		{
			get
			{
				return this._Expr32;
			}
			set
			{
				if ((this._Expr32 != value))
				{
					this._Expr32 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr33", DbType="VarChar(100)")]
		public string Expr33
		{
			get
			{
				return this._Expr33;
			}
			set
			{
				if ((this._Expr33 != value))
				{
					this._Expr33 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr34", DbType="VarChar(100)")]
		public string Expr34
		{
			get
			{
				return this._Expr34;
			}
			set
			{
				if ((this._Expr34 != value))
				{
					this._Expr34 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr35", DbType="VarChar(100)")]
		public string Expr35
		{
			get
			{
				return this._Expr35;
			}
			set
			{
				if ((this._Expr35 != value))
				{
					this._Expr35 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr36", DbType="VarChar(100)")]
		public string Expr36
		{
			get
			{
				return this._Expr36;
			}
			set
			{
				if ((this._Expr36 != value))
				{
					this._Expr36 = value;
				}
			}
		}
		
		/// <summary>
		/// Expr37 has the same VarChar(15) length as Expr1 and Expr10 but allows NULL, so it has no
		/// CanBeNull=false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expr37", DbType="VarChar(15)")]
		public string Expr37
		{
			get
			{
				return this._Expr37;
			}
			set
			{
				if ((this._Expr37 != value))
				{
					this._Expr37 = value;
				}
			}
		}
		
		/// <summary>
		/// plusu_numero_fact is declared Int NOT NULL, so unlike most plusu_ properties it cannot
		/// read back as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_numero_fact", DbType="Int NOT NULL")]
		public int plusu_numero_fact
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
		
		/// <summary>
		/// plusu_identifi_cliente has the same VarChar(15) NOT NULL declaration and CanBeNull=false
		/// as Expr1, so it always holds a string of at most fifteen characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_identifi_cliente", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string plusu_identifi_cliente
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
		/// This column is DateTime, while pla_fecha_vcto further down is SmallDateTime. The two
		/// therefore differ in precision and range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_vcto", DbType="DateTime")]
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
		
		/// <summary>
		/// plusu_usuario is one of the four string columns declared NOT NULL, and so it carries
		/// CanBeNull=false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_usuario", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string plusu_usuario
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_descripc_anulada", DbType="VarChar(300)")]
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
		
		/// <summary>
		/// SmallDateTime drops seconds. A cancellation time read here at 10:05:00 cannot be told
		/// apart from any moment inside that minute.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_anulada", DbType="SmallDateTime")]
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
		
		/// <summary>
		/// This column is declared Float, so the value comes back as a double even though the name
		/// suggests a user.
		/// </summary>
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
		/// A forma_pago value longer than five characters cannot exist in the column, because
		/// NVarChar(5) caps stored length at five.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_forma_pago", DbType="NVarChar(5)")]
		public string plusu_forma_pago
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
		/// plusu_sucursal is declared Int NOT NULL, so it is a plain int, unlike the nullable
		/// pla_sucursal further down.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_nueva_factura", DbType="Int")]
		public System.Nullable<int> plusu_nueva_factura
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
		/// This SmallDateTime column can only hold dates from 1900-01-01 through 2079-06-06, so any
		/// start date read from it lies in that range.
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
		
		/// <summary>
		/// plusu_Cantidad keeps its capital C because the property name must match the view column
		/// spelling. SQL Server usually compares identifiers without regard to case, but that
		/// depends on the database collation.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_Cantidad", DbType="Int")]
		public System.Nullable<int> plusu_Cantidad
		{
			get
			{
				return this._plusu_Cantidad;
			}
			set
			{
				if ((this._plusu_Cantidad != value))
				{
					this._plusu_Cantidad = value;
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
		/// plusu_modificado is an Int NOT NULL column, while pla_modificado is a nullable Bit. Code
		/// reading both must treat them as different types.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_modificado", DbType="Int NOT NULL")]
		public int plusu_modificado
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
		/// plusu_numero_fact_titular is stored as a nullable double from a Float column, not as an
		/// int like plusu_numero_fact.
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
		/// Nullable&lt;short&gt; comparisons lift in the same way as the int ones: null against 3
		/// assigns, and 3 against 3 skips.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_intfkSucursalPlan", DbType="Int")]
		public System.Nullable<int> plusu_intfkSucursalPlan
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
		/// pla_codigo is declared Int NOT NULL, so it is a plain int even though plusu_codigo_plan,
		/// declared plain Int, is nullable.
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
		/// With VarChar(1), any non-null value here has exactly one character when read from the
		/// view.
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
		/// pla_valor maps a nullable Float to a nullable double, the same as plusu_valor and
		/// plusu_valor_iva.
		/// </summary>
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
		/// pla_desde_hora and pla_hasta_hora are plain nullable ints. Nothing here ties their
		/// values to any range.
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
		/// Each weekday flag from pla_domingo through pla_sabado, and pla_festivo, is a nullable
		/// Bit, so a day can be true, false or null.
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
		/// pla_adicionales is declared Bit NOT NULL, so it is a plain bool and reads false on an
		/// instance that no query has filled.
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
		/// pla_fecha_vcto is SmallDateTime, so its value has minute precision, unlike the DateTime
		/// column behind plusu_fecha_vcto.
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
		
		/// <summary>
		/// pla_desactivado is a non-nullable bool, so filters on it never need to handle NULL.
		/// </summary>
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
		/// pla_por_iva is a nullable Int, so code that computes with it must deal with null before
		/// doing arithmetic; null plus any int gives null under lifted operators.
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
		/// pla_valor_conge is a nullable double from a Float column. Lifted arithmetic on it yields
		/// null whenever it is null.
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
		
		/// <summary>
		/// pla_bitActivaValidarEdad is a nullable Bit next to the nullable Int columns
		/// pla_intEdadInicial and pla_intEdadFinal. Any of the three may be null independently.
		/// </summary>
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
		
		/// <summary>
		/// pla_bitVenderEnOtrasSucursales is a nullable Bit, so a filter testing it for true also
		/// leaves out rows where it is NULL.
		/// </summary>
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
		/// TipoVenta sets CanBeNull=false because its column is declared VarChar(7) NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TipoVenta", DbType="VarChar(7) NOT NULL", CanBeNull=false)]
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
		/// cdgimnasio is declared Int NOT NULL, so it is a plain int that cannot read back as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
		public int cdgimnasio
		{
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				// As in every setter here, an equal value leaves the field untouched; 4 against 4
				// skips the write, and 4 against 5 stores 5.
				if ((this._cdgimnasio != value))
				{
					this._cdgimnasio = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
