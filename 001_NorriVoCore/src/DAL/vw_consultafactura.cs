/*
 * Maps each row of the database view dbo.vw_consultafactura to a plain object for LINQ to SQL
 * queries. LINQ to SQL reads the mapping from the Table and Column attributes and creates
 * instances with the parameterless constructor. Because every Column names a Storage field, it
 * writes the private fields directly when it loads a row. The public properties return those
 * fields unchanged, and their setters assign only when the new value differs and raise no change
 * events. No column is marked as a primary key, so the mapper keeps no identity for these rows,
 * and SubmitChanges rejects inserts, updates or deletes of them through a DataContext.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace NorriVo.Core.DAL
{
	/// <summary>
	/// The Name string, including the dbo schema, decides which database object is queried.
	/// Renaming the class leaves the query target unchanged, but renaming the view in the database
	/// means changing this string too.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vw_consultafactura")]
	public class vw_consultafactura
	{
		
		/// <summary>
		/// These backing fields are what the mapping really fills, because each Storage string
		/// below names one of them. Renaming a field without updating its Storage string breaks the
		/// mapping. Renaming only a property changes the column it reads wherever that property's
		/// attribute sets no Name.
		/// </summary>
		private int _NRO;
		
		private System.Nullable<int> _CodPlan;
		
		private string _PRODUCTO;
		
		private string _Documento;
		
		private string _CLIENTE;
		
		private int _cdgimnasio;
		
		/// <summary>
		/// plusu_fecha_compra is the only column typed as DateTime. The other date-like columns,
		/// such as F__COMPRA, F__VENCIMIENTO, F__INICIO and FechaAnulada, arrive as strings of at
		/// most 10 characters, so sorting or comparing them in memory works on text rather than on
		/// dates.
		/// </summary>
		private System.Nullable<System.DateTime> _plusu_fecha_compra;
		
		private string _F__COMPRA;
		
		private string _MES_COMPRA;
		
		/// <summary>
		/// Ñ is a legal letter in a C# identifier, so the field keeps the column's spelling, and
		/// only the space in "AÑO COMPRA" becomes an underscore. The value is int? and is null
		/// whenever the view returns no year.
		/// </summary>
		private System.Nullable<int> _AÑO_COMPRA;
		
		private string _F__VENCIMIENTO;
		
		private string _F__INICIO;
		
		/// <summary>
		/// The money columns VALOR, IVA and TOTAL are SQL Float and map to double?. They hold
		/// binary approximations, so 0.1 + 0.2 gives 0.30000000000000004 rather than 0.3. Null
		/// means the view gave no value, which is not the same as zero.
		/// </summary>
		private System.Nullable<double> _VALOR;
		
		private System.Nullable<double> _IVA;
		
		private System.Nullable<double> _TOTAL;
		
		private string _Plan_Tipo_Tarifa;
		
		private string _Plan_pertenece_a;
		
		private string _Vendido_en;
		
		private string _Empleado;
		
		private string _Comercial;
		
		private System.Nullable<bool> _Anulada;
		
		private string _FechaAnulada;
		
		private System.Nullable<bool> _Finalizado;
		
		private string _TipoVenta;
		
		private string _Factura_Como_Supo;
		
		private string _Cliente___F_Nac;
		
		private System.Nullable<int> _Cliente___Edad;
		
		private string _Cliente___F__Ingreso;
		
		private string _Cliente___Dirección;
		
		private string _Cliente___Email;
		
		private string _Cliente___Telefono;
		
		private string _Cliente___Celular;
		
		private System.Nullable<double> _Cliente___Fax;
		
		private System.Nullable<double> _Cliente___Tel__Oficina;
		
		private string _Cliente___Tipo_Sangre;
		
		private string _Cliente___Sexo;
		
		private string _Cliente___Sucursal;
		
		private string _Cliente___Como_Supo;
		
		private string _Cliente___Profesión;
		
		private string _Cliente___Barrio;
		
		private System.Nullable<int> _Cliente___Hijos;
		
		private string _Cliente___Universidad;
		
		private string _Cliente___EPS;
		
		private string _Cliente___Hobbie_Ppal;
		
		private string _Cliente___Nivel_Ingreso;
		
		private string _Cliente___Opcional_1;
		
		private string _Cliente___Opcional_2;
		
		private string _Cliente___Opcional_3;
		
		/// <summary>
		/// Both of these counters are int? and may be null. Code that sums or averages them across
		/// rows must decide how to treat null rather than assume it is 0.
		/// </summary>
		private System.Nullable<int> _Numero_entradas_durante_ultima_semana;
		
		private System.Nullable<int> _Promedio_tiempo_de_permanencia_durante_plan_vigente;
		
		private string _Factura_Nueva_o_Renovada;
		
		private string _Autorizacion;
		
		private System.Nullable<bool> _Bolsa_de_dinero;
		
		private int _Resolucion;
		
		private string _Observaciones;
		
		private string _DebitoAutomatico;
		
		private string _Formas_de_Pago;
		
		/// <summary>
		/// LINQ to SQL needs this public parameterless constructor to create one object per row
		/// before filling the Storage fields. An instance built by hand starts with every string
		/// and nullable field null and every int field at 0.
		/// </summary>
		public vw_consultafactura()
		{
		}
		
		/// <summary>
		/// With no Name given, the column name defaults to the member name, so this reads a column
		/// called NRO. Because the property is a non-nullable int, a null in this column would make
		/// materializing the row throw instead of yielding 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NRO", DbType="Int NOT NULL")]
		public int NRO
		{
			// The getter returns the field as stored, with no conversion, default substitution or
			// lazy loading.
			get
			{
				return this._NRO;
			}
			set
			{
				// The guard compares the two ints by value and skips the assignment when they are
				// equal. The class raises no change notification, so skipping or assigning has the
				// same visible effect.
				if ((this._NRO != value))
				{
					this._NRO = value;
				}
			}
		}
		
		/// <summary>
		/// A plain Int column without NOT NULL maps to int?, so a missing plan code stays null
		/// instead of turning into 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodPlan", DbType="Int")]
		public System.Nullable<int> CodPlan
		{
			get
			{
				return this._CodPlan;
			}
			set
			{
				// On Nullable<int> the != operator is lifted. null != null is false, so nothing is
				// assigned. null != 7 is true, so 7 is stored. 7 != 7 is false, so the field is
				// left as it is.
				if ((this._CodPlan != value))
				{
					this._CodPlan = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRODUCTO", DbType="VarChar(50)")]
		public string PRODUCTO
		{
			get
			{
				return this._PRODUCTO;
			}
			set
			{
				if ((this._PRODUCTO != value))
				{
                    this._PRODUCTO = value;
                }
			}
		}
		
		/// <summary>
		/// CanBeNull=false only informs the mapper. The setter still accepts and stores null, and
		/// nothing here checks the VarChar(15) limit, so a 20-character string is kept whole in
		/// memory.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Documento", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string Documento
		{
			get
			{
				return this._Documento;
			}
			set
			{
				// String != compares contents with ordinal rules. "abc" and "ABC" therefore count
				// as different and the new one is stored, while two separate string objects with
				// the same text count as equal.
				if ((this._Documento != value))
				{
					this._Documento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CLIENTE", DbType="VarChar(152)")]
		public string CLIENTE
		{
			get
			{
				return this._CLIENTE;
			}
			set
			{
				if ((this._CLIENTE != value))
				{
					this._CLIENTE = value;
				}
			}
		}
		
		/// <summary>
		/// No Name is given here either, so the column is looked up by the property's own spelling,
		/// cdgimnasio. Like NRO, it is a non-nullable int that starts at 0 until a row fills it.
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
				if ((this._cdgimnasio != value))
				{
					this._cdgimnasio = value;
				}
			}
		}
		
		/// <summary>
		/// The lifted != on DateTime? compares the whole value, including the time of day. Two
		/// values on the same date but at different times count as different, and the new one is
		/// stored.
		/// </summary>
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
		/// Name carries the SQL column in brackets because it contains a period and a space. The
		/// identifier turns each such character into an underscore, so "F. COMPRA" becomes
		/// F__COMPRA, with the period and the space giving two underscores.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[F. COMPRA]", Storage="_F__COMPRA", DbType="VarChar(10)")]
		public string F__COMPRA
		{
			get
			{
				return this._F__COMPRA;
			}
			set
			{
				if ((this._F__COMPRA != value))
				{
					this._F__COMPRA = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[MES COMPRA]", Storage="_MES_COMPRA", DbType="VarChar(3)")]
		public string MES_COMPRA
		{
			get
			{
				return this._MES_COMPRA;
			}
			set
			{
				if ((this._MES_COMPRA != value))
				{
					this._MES_COMPRA = value;
				}
			}
		}
		
		/// <summary>
		/// The same bracket rule applies here, and the Storage string must spell _AÑO_COMPRA
		/// exactly as the field does, Ñ included, or the mapping fails to find the field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[AÑO COMPRA]", Storage="_AÑO_COMPRA", DbType="Int")]
		public System.Nullable<int> AÑO_COMPRA
		{
			get
			{
				return this._AÑO_COMPRA;
			}
			set
			{
				if ((this._AÑO_COMPRA != value))
				{
					this._AÑO_COMPRA = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[F. VENCIMIENTO]", Storage="_F__VENCIMIENTO", DbType="VarChar(10)")]
		public string F__VENCIMIENTO
		{
			get
			{
				return this._F__VENCIMIENTO;
			}
			set
			{
				if ((this._F__VENCIMIENTO != value))
				{
					this._F__VENCIMIENTO = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[F. INICIO]", Storage="_F__INICIO", DbType="VarChar(10)")]
		public string F__INICIO
		{
			get
			{
				return this._F__INICIO;
			}
			set
			{
				if ((this._F__INICIO != value))
				{
					this._F__INICIO = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VALOR", DbType="Float")]
		public System.Nullable<double> VALOR
		{
			get
			{
				return this._VALOR;
			}
			set
			{
				// For double?, NaN != NaN evaluates to true, so setting NaN over NaN still runs
				// the assignment. The stored value is NaN either way.
				if ((this._VALOR != value))
				{
					this._VALOR = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IVA", DbType="Float")]
		public System.Nullable<double> IVA
		{
			get
			{
				return this._IVA;
			}
			set
			{
				if ((this._IVA != value))
				{
					this._IVA = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TOTAL", DbType="Float")]
		public System.Nullable<double> TOTAL
		{
			get
			{
				return this._TOTAL;
			}
			set
			{
				if ((this._TOTAL != value))
				{
					this._TOTAL = value;
				}
			}
		}
		
		/// <summary>
		/// This is one of the few NOT NULL text columns, marked CanBeNull=false like Documento,
		/// TipoVenta, Factura_Nueva_o_Renovada and DebitoAutomatico. Its nine-character limit is
		/// still enforced only by the database, not by this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Plan Tipo Tarifa]", Storage="_Plan_Tipo_Tarifa", DbType="VarChar(9) NOT NULL", CanBeNull=false)]
		public string Plan_Tipo_Tarifa
		{
			get
			{
				return this._Plan_Tipo_Tarifa;
			}
			set
			{
				if ((this._Plan_Tipo_Tarifa != value))
				{
					this._Plan_Tipo_Tarifa = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Plan pertenece a]", Storage="_Plan_pertenece_a", DbType="VarChar(100)")]
		public string Plan_pertenece_a
		{
			get
			{
				return this._Plan_pertenece_a;
			}
			set
			{
				if ((this._Plan_pertenece_a != value))
				{
					this._Plan_pertenece_a = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Vendido en]", Storage="_Vendido_en", DbType="VarChar(100)")]
		public string Vendido_en
		{
			get
			{
				return this._Vendido_en;
			}
			set
			{
				if ((this._Vendido_en != value))
				{
					this._Vendido_en = value;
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comercial", DbType="VarChar(152)")]
		public string Comercial
		{
			get
			{
				return this._Comercial;
			}
			set
			{
				if ((this._Comercial != value))
				{
					this._Comercial = value;
				}
			}
		}
		
		/// <summary>
		/// Bit maps to bool?, which has three states. A test written as Anulada == true treats null
		/// as false, while Anulada != false treats null as true, so each check must choose how a
		/// null row counts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Anulada", DbType="Bit")]
		public System.Nullable<bool> Anulada
		{
			get
			{
				return this._Anulada;
			}
			set
			{
				if ((this._Anulada != value))
				{
					this._Anulada = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaAnulada", DbType="VarChar(10)")]
		public string FechaAnulada
		{
			get
			{
				return this._FechaAnulada;
			}
			set
			{
				if ((this._FechaAnulada != value))
				{
					this._FechaAnulada = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Finalizado", DbType="Bit")]
		public System.Nullable<bool> Finalizado
		{
			get
			{
				return this._Finalizado;
			}
			set
			{
				if ((this._Finalizado != value))
				{
					this._Finalizado = value;
				}
			}
		}
		
		/// <summary>
		/// At most seven characters and declared NOT NULL. Callers that filter on this value should
		/// compare whole strings, because the mapping adds no trimming or case folding.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Factura Como Supo]", Storage="_Factura_Como_Supo", DbType="VarChar(60)")]
		public string Factura_Como_Supo
		{
			get
			{
				return this._Factura_Como_Supo;
			}
			set
			{
				if ((this._Factura_Como_Supo != value))
				{
					this._Factura_Como_Supo = value;
				}
			}
		}
		
		/// <summary>
		/// Each character that is not legal in an identifier becomes an underscore. In "Cliente - F
		/// Nac", the space, hyphen and space give three underscores and the space before Nac gives
		/// one, which produces Cliente___F_Nac.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - F Nac]", Storage="_Cliente___F_Nac", DbType="VarChar(10)")]
		public string Cliente___F_Nac
		{
			get
			{
				return this._Cliente___F_Nac;
			}
			set
			{
				if ((this._Cliente___F_Nac != value))
				{
					this._Cliente___F_Nac = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Edad]", Storage="_Cliente___Edad", DbType="Int")]
		public System.Nullable<int> Cliente___Edad
		{
			get
			{
				return this._Cliente___Edad;
			}
			set
			{
				if ((this._Cliente___Edad != value))
				{
					this._Cliente___Edad = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - F. Ingreso]", Storage="_Cliente___F__Ingreso", DbType="VarChar(10)")]
		public string Cliente___F__Ingreso
		{
			get
			{
				return this._Cliente___F__Ingreso;
			}
			set
			{
				if ((this._Cliente___F__Ingreso != value))
				{
					this._Cliente___F__Ingreso = value;
				}
			}
		}
		
		/// <summary>
		/// The accented ó stays in both the identifier and the Storage string. Any code or
		/// reflection lookup that refers to this member must use the same accented spelling.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Dirección]", Storage="_Cliente___Dirección", DbType="VarChar(500)")]
		public string Cliente___Dirección
		{
			get
			{
				return this._Cliente___Dirección;
			}
			set
			{
				if ((this._Cliente___Dirección != value))
				{
					this._Cliente___Dirección = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Email]", Storage="_Cliente___Email", DbType="VarChar(500)")]
		public string Cliente___Email
		{
			get
			{
				return this._Cliente___Email;
			}
			set
			{
				if ((this._Cliente___Email != value))
				{
					this._Cliente___Email = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Telefono]", Storage="_Cliente___Telefono", DbType="VarChar(15)")]
		public string Cliente___Telefono
		{
			get
			{
				return this._Cliente___Telefono;
			}
			set
			{
				if ((this._Cliente___Telefono != value))
				{
					this._Cliente___Telefono = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Celular]", Storage="_Cliente___Celular", DbType="VarChar(15)")]
		public string Cliente___Celular
		{
			get
			{
				return this._Cliente___Celular;
			}
			set
			{
				if ((this._Cliente___Celular != value))
				{
					this._Cliente___Celular = value;
				}
			}
		}
		
		/// <summary>
		/// Fax and Tel. Oficina are Float columns read as double?, so they hold no leading zeros,
		/// spaces or separators. That differs from Telefono and Celular, which are VarChar(15)
		/// strings.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Fax]", Storage="_Cliente___Fax", DbType="Float")]
		public System.Nullable<double> Cliente___Fax
		{
			get
			{
				return this._Cliente___Fax;
			}
			set
			{
				if ((this._Cliente___Fax != value))
				{
					this._Cliente___Fax = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Tel. Oficina]", Storage="_Cliente___Tel__Oficina", DbType="Float")]
		public System.Nullable<double> Cliente___Tel__Oficina
		{
			get
			{
				return this._Cliente___Tel__Oficina;
			}
			set
			{
				if ((this._Cliente___Tel__Oficina != value))
				{
					this._Cliente___Tel__Oficina = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Tipo Sangre]", Storage="_Cliente___Tipo_Sangre", DbType="VarChar(50)")]
		public string Cliente___Tipo_Sangre
		{
			get
			{
				return this._Cliente___Tipo_Sangre;
			}
			set
			{
				if ((this._Cliente___Tipo_Sangre != value))
				{
					this._Cliente___Tipo_Sangre = value;
				}
			}
		}
		
		/// <summary>
		/// Sexo and Formas_de_Pago are the only NVarChar columns, and all other text columns are
		/// VarChar. On the .NET side both kinds map to string, so the difference only affects how
		/// the database stores the characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Sexo]", Storage="_Cliente___Sexo", DbType="NVarChar(20)")]
		public string Cliente___Sexo
		{
			get
			{
				return this._Cliente___Sexo;
			}
			set
			{
				if ((this._Cliente___Sexo != value))
				{
					this._Cliente___Sexo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Sucursal]", Storage="_Cliente___Sucursal", DbType="VarChar(100)")]
		public string Cliente___Sucursal
		{
			get
			{
				return this._Cliente___Sucursal;
			}
			set
			{
				if ((this._Cliente___Sucursal != value))
				{
					this._Cliente___Sucursal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Como Supo]", Storage="_Cliente___Como_Supo", DbType="VarChar(60)")]
		public string Cliente___Como_Supo
		{
			get
			{
				return this._Cliente___Como_Supo;
			}
			set
			{
				if ((this._Cliente___Como_Supo != value))
				{
					this._Cliente___Como_Supo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Profesión]", Storage="_Cliente___Profesión", DbType="VarChar(50)")]
		public string Cliente___Profesión
		{
			get
			{
				return this._Cliente___Profesión;
			}
			set
			{
				if ((this._Cliente___Profesión != value))
				{
					this._Cliente___Profesión = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Barrio]", Storage="_Cliente___Barrio", DbType="VarChar(50)")]
		public string Cliente___Barrio
		{
			get
			{
				return this._Cliente___Barrio;
			}
			set
			{
				if ((this._Cliente___Barrio != value))
				{
					this._Cliente___Barrio = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Hijos]", Storage="_Cliente___Hijos", DbType="Int")]
		public System.Nullable<int> Cliente___Hijos
		{
			get
			{
				return this._Cliente___Hijos;
			}
			set
			{
				if ((this._Cliente___Hijos != value))
				{
					this._Cliente___Hijos = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Universidad]", Storage="_Cliente___Universidad", DbType="VarChar(100)")]
		public string Cliente___Universidad
		{
			get
			{
				return this._Cliente___Universidad;
			}
			set
			{
				if ((this._Cliente___Universidad != value))
				{
					this._Cliente___Universidad = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - EPS]", Storage="_Cliente___EPS", DbType="VarChar(100)")]
		public string Cliente___EPS
		{
			get
			{
				return this._Cliente___EPS;
			}
			set
			{
				if ((this._Cliente___EPS != value))
				{
					this._Cliente___EPS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Hobbie Ppal]", Storage="_Cliente___Hobbie_Ppal", DbType="VarChar(50)")]
		public string Cliente___Hobbie_Ppal
		{
			get
			{
				return this._Cliente___Hobbie_Ppal;
			}
			set
			{
				if ((this._Cliente___Hobbie_Ppal != value))
				{
					this._Cliente___Hobbie_Ppal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Nivel Ingreso]", Storage="_Cliente___Nivel_Ingreso", DbType="VarChar(50)")]
		public string Cliente___Nivel_Ingreso
		{
			get
			{
				return this._Cliente___Nivel_Ingreso;
			}
			set
			{
				if ((this._Cliente___Nivel_Ingreso != value))
				{
					this._Cliente___Nivel_Ingreso = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Opcional 1]", Storage="_Cliente___Opcional_1", DbType="VarChar(100)")]
		public string Cliente___Opcional_1
		{
			get
			{
				return this._Cliente___Opcional_1;
			}
			set
			{
				if ((this._Cliente___Opcional_1 != value))
				{
					this._Cliente___Opcional_1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Opcional 2]", Storage="_Cliente___Opcional_2", DbType="VarChar(100)")]
		public string Cliente___Opcional_2
		{
			get
			{
				return this._Cliente___Opcional_2;
			}
			set
			{
				if ((this._Cliente___Opcional_2 != value))
				{
					this._Cliente___Opcional_2 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Cliente - Opcional 3]", Storage="_Cliente___Opcional_3", DbType="VarChar(100)")]
		public string Cliente___Opcional_3
		{
			get
			{
				return this._Cliente___Opcional_3;
			}
			set
			{
				if ((this._Cliente___Opcional_3 != value))
				{
					this._Cliente___Opcional_3 = value;
				}
			}
		}
		
		/// <summary>
		/// The bracketed Name holds the full column name with its spaces, and the identifier
		/// replaces each space with one underscore.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Numero entradas durante ultima semana]", Storage="_Numero_entradas_durante_ultima_semana", DbType="Int")]
		public System.Nullable<int> Numero_entradas_durante_ultima_semana
		{
			get
			{
				return this._Numero_entradas_durante_ultima_semana;
			}
			set
			{
				if ((this._Numero_entradas_durante_ultima_semana != value))
				{
					this._Numero_entradas_durante_ultima_semana = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Promedio tiempo de permanencia durante plan vigente]", Storage="_Promedio_tiempo_de_permanencia_durante_plan_vigente", DbType="Int")]
		public System.Nullable<int> Promedio_tiempo_de_permanencia_durante_plan_vigente
		{
			get
			{
				return this._Promedio_tiempo_de_permanencia_durante_plan_vigente;
			}
			set
			{
				if ((this._Promedio_tiempo_de_permanencia_durante_plan_vigente != value))
				{
					this._Promedio_tiempo_de_permanencia_durante_plan_vigente = value;
				}
			}
		}
		
		/// <summary>
		/// Another NOT NULL text column, at most eight characters, so every loaded row carries a
		/// string here. As with all string columns, the setter neither checks nor trims the length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Factura Nueva o Renovada]", Storage="_Factura_Nueva_o_Renovada", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string Factura_Nueva_o_Renovada
		{
			get
			{
				return this._Factura_Nueva_o_Renovada;
			}
			set
			{
				if ((this._Factura_Nueva_o_Renovada != value))
				{
					this._Factura_Nueva_o_Renovada = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Autorizacion", DbType="VarChar(50)")]
		public string Autorizacion
		{
			get
			{
				return this._Autorizacion;
			}
			set
			{
				if ((this._Autorizacion != value))
				{
					this._Autorizacion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Bolsa de dinero]", Storage="_Bolsa_de_dinero", DbType="Bit")]
		public System.Nullable<bool> Bolsa_de_dinero
		{
			get
			{
				return this._Bolsa_de_dinero;
			}
			set
			{
				if ((this._Bolsa_de_dinero != value))
				{
					this._Bolsa_de_dinero = value;
				}
			}
		}
		
		/// <summary>
		/// Resolucion is one of the three non-nullable int columns, along with NRO and cdgimnasio.
		/// Like them, it throws on materialization if the view returns null rather than defaulting
		/// to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Resolucion", DbType="Int NOT NULL")]
		public int Resolucion
		{
			get
			{
				return this._Resolucion;
			}
			set
			{
				if ((this._Resolucion != value))
				{
					this._Resolucion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Observaciones", DbType="VarChar(2000)")]
		public string Observaciones
		{
			get
			{
				return this._Observaciones;
			}
			set
			{
				if ((this._Observaciones != value))
				{
					this._Observaciones = value;
				}
			}
		}
		
		/// <summary>
		/// Although the column holds at most one character, it maps to string, not char.
		/// Comparisons must therefore use string literals, because == between a string and a char
		/// literal does not compile.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DebitoAutomatico", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string DebitoAutomatico
		{
			get
			{
				return this._DebitoAutomatico;
			}
			set
			{
				if ((this._DebitoAutomatico != value))
				{
					this._DebitoAutomatico = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) sets no length on this column, so the string can be as large as the view
		/// returns. Code that displays or exports it should not assume a short value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Formas de Pago]", Storage="_Formas_de_Pago", DbType="NVarChar(MAX)")]
		public string Formas_de_Pago
		{
			get
			{
				return this._Formas_de_Pago;
			}
			set
			{
				if ((this._Formas_de_Pago != value))
				{
					this._Formas_de_Pago = value;
				}
			}
		}
	}
}
