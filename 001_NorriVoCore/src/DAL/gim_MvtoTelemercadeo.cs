/*
 * Maps each row of dbo.gim_MvtoTelemercadeo onto a LINQ to SQL entity. The Table and Column
 * attributes name the columns, and each DbType gives the column's database type and nullability.
 * Every property setter runs the same sequence: it skips the assignment when the value is
 * unchanged, calls the matching partial Changing hook, raises PropertyChanging, stores the field,
 * raises PropertyChanged with the property name, then calls the partial Changed hook. A
 * DataContext or a bound UI learns of edits only through these two events, so the order inside the
 * setters matters. The partial hooks let another part of this class add checks or side effects
 * without touching the mapped properties.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_MvtoTelemercadeo")]
	public partial class gim_MvtoTelemercadeo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// notification. Raising it therefore allocates nothing, and listeners learn only that the
		/// entity is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the identity key. The Column attribute names it as Storage, so LINQ to
		/// SQL reads and writes this field directly when it loads rows or syncs the generated key,
		/// bypassing the setter, its hooks and its events.
		/// </summary>
		private int _IntID;
		
		private int _fkintfuetel_codigo;
		
		/// <summary>
		/// Plain double mapped to a NOT NULL Float column. A new entity holds 0 here until
		/// something assigns it, and 0 is the value sent on insert if nothing does.
		/// </summary>
		private double _fkfloatIDCliente;
		
		/// <summary>
		/// A new entity starts with DateTime.MinValue here. That value lies outside SQL Server's
		/// datetime range, so this NOT NULL column needs a real value before the entity is
		/// submitted.
		/// </summary>
		private System.DateTime _dtmFecha;
		
		/// <summary>
		/// Nullable&lt;int&gt; fields back columns declared without NOT NULL. A null here is stored
		/// as SQL NULL.
		/// </summary>
		private System.Nullable<int> _fkintstattel_codigo;
		
		private System.Nullable<int> _fkintstatftel_codigo;
		
		private System.Nullable<int> _fkintlineatel_codigo;
		
		private System.Nullable<int> _fkintpla_interes;
		
		private System.Nullable<double> _floatpla_interesvalor;
		
		private System.Nullable<System.DateTime> _dtmFCitaComprom;
		
		private System.Nullable<System.DateTime> _dtmFCitaEfectiva;
		
		private System.Nullable<int> _fkintFactVendida;
		
		private System.Nullable<int> _fkintpla_vendido;
		
		private System.Nullable<double> _floatpla_vendidovalor;
		
		private System.Nullable<int> _fkintdetatel_codigo;
		
		private System.Nullable<int> _fkintconclutel_codigo;
		
		private double _fkfloatcomercial;
		
		private double _fkfloatusuario;
		
		/// <summary>
		/// Reference-typed column with no NOT NULL, so null is allowed and is also the initial
		/// value.
		/// </summary>
		private string _strObservaciones;
		
		private System.Nullable<bool> _bitEfectiva;
		
		/// <summary>
		/// Unlike the nullable columns around it, this int and the bool below are NOT NULL, so an
		/// unset new entity carries 0 and false for them.
		/// </summary>
		private int _mvtotelem_modificado;
		
		private bool _bool_modificado_replica;
		
		private System.Nullable<int> _intconsecutivoxgestion;
		
		/// <summary>
		/// An ordinary NOT NULL column in this entity; unlike in gim_nivel_ingresos and
		/// gim_pago_creditos, it is not part of the primary key.
		/// </summary>
		private int _cdgimnasio;
    #region Extensibility Method Definitions
    /// <summary>
    /// OnCreated is the last step of the constructor. Because it is a partial method, the call has
    /// no effect when no other part of the class supplies a body.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Each Changing hook receives the incoming value before the field is overwritten, so an
    /// implementation can still read the old value through the property. Each Changed hook runs
    /// only after PropertyChanged has fired.
    /// </summary>
    partial void OnIntIDChanging(int value);
    partial void OnIntIDChanged();
    partial void Onfkintfuetel_codigoChanging(int value);
    partial void Onfkintfuetel_codigoChanged();
    partial void OnfkfloatIDClienteChanging(double value);
    partial void OnfkfloatIDClienteChanged();
    partial void OndtmFechaChanging(System.DateTime value);
    partial void OndtmFechaChanged();
    partial void Onfkintstattel_codigoChanging(System.Nullable<int> value);
    partial void Onfkintstattel_codigoChanged();
    partial void Onfkintstatftel_codigoChanging(System.Nullable<int> value);
    partial void Onfkintstatftel_codigoChanged();
    partial void Onfkintlineatel_codigoChanging(System.Nullable<int> value);
    partial void Onfkintlineatel_codigoChanged();
    partial void Onfkintpla_interesChanging(System.Nullable<int> value);
    partial void Onfkintpla_interesChanged();
    partial void Onfloatpla_interesvalorChanging(System.Nullable<double> value);
    partial void Onfloatpla_interesvalorChanged();
    partial void OndtmFCitaEfectivaChanging(System.Nullable<System.DateTime> value);
    partial void OndtmFCitaEfectivaChanged();
    partial void OnfkintFactVendidaChanging(System.Nullable<int> value);
    partial void OnfkintFactVendidaChanged();
    partial void Onfkintpla_vendidoChanging(System.Nullable<int> value);
    partial void Onfkintpla_vendidoChanged();
    partial void Onfloatpla_vendidovalorChanging(System.Nullable<double> value);
    partial void Onfloatpla_vendidovalorChanged();
    partial void Onfkintdetatel_codigoChanging(System.Nullable<int> value);
    partial void Onfkintdetatel_codigoChanged();
    partial void Onfkintconclutel_codigoChanging(System.Nullable<int> value);
    partial void Onfkintconclutel_codigoChanged();
    partial void OnfkfloatcomercialChanging(double value);
    partial void OnfkfloatcomercialChanged();
    partial void OnfkfloatusuarioChanging(double value);
    partial void OnfkfloatusuarioChanged();
    partial void OnstrObservacionesChanging(string value);
    partial void OnstrObservacionesChanged();
    partial void OnbitEfectivaChanging(System.Nullable<bool> value);
    partial void OnbitEfectivaChanged();
    partial void Onmvtotelem_modificadoChanging(int value);
    partial void Onmvtotelem_modificadoChanged();
    partial void Onbool_modificado_replicaChanging(bool value);
    partial void Onbool_modificado_replicaChanged();
    partial void OnintconsecutivoxgestionChanging(System.Nullable<int> value);
    partial void OnintconsecutivoxgestionChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    /// <summary>
    /// These hooks are spelled ComProm while the property and field use Comprom. An implementing
    /// declaration must repeat this exact spelling to attach to the calls made in the
    /// dtmFCitaComprom setter.
    /// </summary>
    partial void OndtmFCitaComPromChanging(System.Nullable<System.DateTime> value);
    partial void OndtmFCitaComPromChanged();
    #endregion
		

		/// <summary>
		/// Only invokes OnCreated; every field starts at its type default (0, false, null or
		/// DateTime.MinValue). LINQ to SQL also uses this parameterless constructor when it
		/// materializes rows, so OnCreated runs before loaded column values are written into the
		/// fields.
		/// </summary>
		public gim_MvtoTelemercadeo()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Identity primary key generated by the database. IsDbGenerated keeps it out of the INSERT
		/// values, and AutoSync.OnInsert makes LINQ to SQL read the generated number back into
		/// _IntID afterwards, so a new entity reports 0 until it has been inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IntID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int IntID
		{
			get
			{
				return this._IntID;
			}
			set
			{
				// Equality guard: assigning the value already held runs no hooks and raises no
				// events.
				if ((this._IntID != value))
				{
					// The Changing hook runs before any notification or store. An exception thrown
					// from its implementation therefore aborts the assignment, leaving the field
					// and all listeners untouched.
					this.OnIntIDChanging(value);
					// PropertyChanging has to fire before the field is written, because a
					// DataContext tracking this entity records the original values when it
					// receives this event. Raised after the assignment, it would capture the new
					// value as the original.
					this.SendPropertyChanging();
					this._IntID = value;
					// Passes the property name rather than the field name; bindings and listeners
					// match on this string, so it must equal the property name exactly.
					this.SendPropertyChanged("IntID");
					this.OnIntIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fkintfuetel_codigo", DbType="Int NOT NULL")]
		public int fkintfuetel_codigo
		{
			get
			{
				return this._fkintfuetel_codigo;
			}
			set
			{
				if ((this._fkintfuetel_codigo != value))
				{
					this.Onfkintfuetel_codigoChanging(value);
					this.SendPropertyChanging();
					this._fkintfuetel_codigo = value;
					this.SendPropertyChanged("fkintfuetel_codigo");
					this.Onfkintfuetel_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fkfloatIDCliente", DbType="Float NOT NULL")]
		public double fkfloatIDCliente
		{
			get
			{
				return this._fkfloatIDCliente;
			}
			set
			{
				if ((this._fkfloatIDCliente != value))
				{
					this.OnfkfloatIDClienteChanging(value);
					this.SendPropertyChanging();
					this._fkfloatIDCliente = value;
					this.SendPropertyChanged("fkfloatIDCliente");
					this.OnfkfloatIDClienteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFecha", DbType="DateTime NOT NULL")]
		public System.DateTime dtmFecha
		{
			get
			{
				return this._dtmFecha;
			}
			set
			{
				if ((this._dtmFecha != value))
				{
					this.OndtmFechaChanging(value);
					this.SendPropertyChanging();
					this._dtmFecha = value;
					this.SendPropertyChanged("dtmFecha");
					this.OndtmFechaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fkintstattel_codigo", DbType="Int")]
		public System.Nullable<int> fkintstattel_codigo
		{
			get
			{
				return this._fkintstattel_codigo;
			}
			set
			{
				// Nullable comparison is lifted: it is false when both sides are null and true
				// when exactly one is. For example, null to 5 raises both events, while null to
				// null raises neither.
				if ((this._fkintstattel_codigo != value))
				{
					this.Onfkintstattel_codigoChanging(value);
					this.SendPropertyChanging();
					this._fkintstattel_codigo = value;
					this.SendPropertyChanged("fkintstattel_codigo");
					this.Onfkintstattel_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fkintstatftel_codigo", DbType="Int")]
		public System.Nullable<int> fkintstatftel_codigo
		{
			get
			{
				return this._fkintstatftel_codigo;
			}
			set
			{
				if ((this._fkintstatftel_codigo != value))
				{
					this.Onfkintstatftel_codigoChanging(value);
					this.SendPropertyChanging();
					this._fkintstatftel_codigo = value;
					this.SendPropertyChanged("fkintstatftel_codigo");
					this.Onfkintstatftel_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fkintlineatel_codigo", DbType="Int")]
		public System.Nullable<int> fkintlineatel_codigo
		{
			get
			{
				return this._fkintlineatel_codigo;
			}
			set
			{
				if ((this._fkintlineatel_codigo != value))
				{
					this.Onfkintlineatel_codigoChanging(value);
					this.SendPropertyChanging();
					this._fkintlineatel_codigo = value;
					this.SendPropertyChanged("fkintlineatel_codigo");
					this.Onfkintlineatel_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fkintpla_interes", DbType="Int")]
		public System.Nullable<int> fkintpla_interes
		{
			get
			{
				return this._fkintpla_interes;
			}
			set
			{
				if ((this._fkintpla_interes != value))
				{
					this.Onfkintpla_interesChanging(value);
					this.SendPropertyChanging();
					this._fkintpla_interes = value;
					this.SendPropertyChanged("fkintpla_interes");
					this.Onfkintpla_interesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_floatpla_interesvalor", DbType="Float")]
		public System.Nullable<double> floatpla_interesvalor
		{
			get
			{
				return this._floatpla_interesvalor;
			}
			set
			{
				// For doubles, NaN != NaN is true, so assigning NaN over NaN raises the events on
				// every call, whereas assigning 1.0 over 1.0 raises nothing.
				if ((this._floatpla_interesvalor != value))
				{
					this.Onfloatpla_interesvalorChanging(value);
					this.SendPropertyChanging();
					this._floatpla_interesvalor = value;
					this.SendPropertyChanged("floatpla_interesvalor");
					this.Onfloatpla_interesvalorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFCitaComprom", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmFCitaComprom
		{
			get
			{
				return this._dtmFCitaComprom;
			}
			set
			{
				// DateTime equality compares ticks only, so replacing a value with one that
				// differs only in Kind counts as no change and is not stored.
				if ((this._dtmFCitaComprom != value))
				{
					this.OndtmFCitaComPromChanging(value);
					this.SendPropertyChanging();
					this._dtmFCitaComprom = value;
					this.SendPropertyChanged("dtmFCitaComprom");
					this.OndtmFCitaComPromChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFCitaEfectiva", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmFCitaEfectiva
		{
			get
			{
				return this._dtmFCitaEfectiva;
			}
			set
			{
				if ((this._dtmFCitaEfectiva != value))
				{
					this.OndtmFCitaEfectivaChanging(value);
					this.SendPropertyChanging();
					this._dtmFCitaEfectiva = value;
					this.SendPropertyChanged("dtmFCitaEfectiva");
					this.OndtmFCitaEfectivaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fkintFactVendida", DbType="Int")]
		public System.Nullable<int> fkintFactVendida
		{
			get
			{
				return this._fkintFactVendida;
			}
			set
			{
				if ((this._fkintFactVendida != value))
				{
					this.OnfkintFactVendidaChanging(value);
					this.SendPropertyChanging();
					this._fkintFactVendida = value;
					this.SendPropertyChanged("fkintFactVendida");
					this.OnfkintFactVendidaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fkintpla_vendido", DbType="Int")]
		public System.Nullable<int> fkintpla_vendido
		{
			get
			{
				return this._fkintpla_vendido;
			}
			set
			{
				if ((this._fkintpla_vendido != value))
				{
					this.Onfkintpla_vendidoChanging(value);
					this.SendPropertyChanging();
					this._fkintpla_vendido = value;
					this.SendPropertyChanged("fkintpla_vendido");
					this.Onfkintpla_vendidoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_floatpla_vendidovalor", DbType="Float")]
		public System.Nullable<double> floatpla_vendidovalor
		{
			get
			{
				return this._floatpla_vendidovalor;
			}
			set
			{
				if ((this._floatpla_vendidovalor != value))
				{
					this.Onfloatpla_vendidovalorChanging(value);
					this.SendPropertyChanging();
					this._floatpla_vendidovalor = value;
					this.SendPropertyChanged("floatpla_vendidovalor");
					this.Onfloatpla_vendidovalorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fkintdetatel_codigo", DbType="Int")]
		public System.Nullable<int> fkintdetatel_codigo
		{
			get
			{
				return this._fkintdetatel_codigo;
			}
			set
			{
				if ((this._fkintdetatel_codigo != value))
				{
					this.Onfkintdetatel_codigoChanging(value);
					this.SendPropertyChanging();
					this._fkintdetatel_codigo = value;
					this.SendPropertyChanged("fkintdetatel_codigo");
					this.Onfkintdetatel_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fkintconclutel_codigo", DbType="Int")]
		public System.Nullable<int> fkintconclutel_codigo
		{
			get
			{
				return this._fkintconclutel_codigo;
			}
			set
			{
				if ((this._fkintconclutel_codigo != value))
				{
					this.Onfkintconclutel_codigoChanging(value);
					this.SendPropertyChanging();
					this._fkintconclutel_codigo = value;
					this.SendPropertyChanged("fkintconclutel_codigo");
					this.Onfkintconclutel_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fkfloatcomercial", DbType="Float NOT NULL")]
		public double fkfloatcomercial
		{
			get
			{
				return this._fkfloatcomercial;
			}
			set
			{
				if ((this._fkfloatcomercial != value))
				{
					this.OnfkfloatcomercialChanging(value);
					this.SendPropertyChanging();
					this._fkfloatcomercial = value;
					this.SendPropertyChanged("fkfloatcomercial");
					this.OnfkfloatcomercialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fkfloatusuario", DbType="Float NOT NULL")]
		public double fkfloatusuario
		{
			get
			{
				return this._fkfloatusuario;
			}
			set
			{
				if ((this._fkfloatusuario != value))
				{
					this.OnfkfloatusuarioChanging(value);
					this.SendPropertyChanging();
					this._fkfloatusuario = value;
					this.SendPropertyChanged("fkfloatusuario");
					this.OnfkfloatusuarioChanged();
				}
			}
		}
		
		/// <summary>
		/// The database limits this non-Unicode column to 200 characters; the setter checks neither
		/// length nor content.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strObservaciones", DbType="VarChar(200)")]
		public string strObservaciones
		{
			get
			{
				return this._strObservaciones;
			}
			set
			{
				if ((this._strObservaciones != value))
				{
					this.OnstrObservacionesChanging(value);
					this.SendPropertyChanging();
					this._strObservaciones = value;
					this.SendPropertyChanged("strObservaciones");
					this.OnstrObservacionesChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable bit with three states: true, false, or null for SQL NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEfectiva", DbType="Bit")]
		public System.Nullable<bool> bitEfectiva
		{
			get
			{
				return this._bitEfectiva;
			}
			set
			{
				if ((this._bitEfectiva != value))
				{
					this.OnbitEfectivaChanging(value);
					this.SendPropertyChanging();
					this._bitEfectiva = value;
					this.SendPropertyChanged("bitEfectiva");
					this.OnbitEfectivaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mvtotelem_modificado", DbType="Int NOT NULL")]
		public int mvtotelem_modificado
		{
			get
			{
				return this._mvtotelem_modificado;
			}
			set
			{
				if ((this._mvtotelem_modificado != value))
				{
					this.Onmvtotelem_modificadoChanging(value);
					this.SendPropertyChanging();
					this._mvtotelem_modificado = value;
					this.SendPropertyChanged("mvtotelem_modificado");
					this.Onmvtotelem_modificadoChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL here, while the column of the same name is a nullable Bit in
		/// gim_nivel_ingresos and gim_pago_creditos. Code that handles this flag across entities
		/// must deal with both bool and bool?.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica", DbType="Bit NOT NULL")]
		public bool bool_modificado_replica
		{
			get
			{
				return this._bool_modificado_replica;
			}
			set
			{
				if ((this._bool_modificado_replica != value))
				{
					this.Onbool_modificado_replicaChanging(value);
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
					this.Onbool_modificado_replicaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intconsecutivoxgestion", DbType="Int")]
		public System.Nullable<int> intconsecutivoxgestion
		{
			get
			{
				return this._intconsecutivoxgestion;
			}
			set
			{
				if ((this._intconsecutivoxgestion != value))
				{
					this.OnintconsecutivoxgestionChanging(value);
					this.SendPropertyChanging();
					this._intconsecutivoxgestion = value;
					this.SendPropertyChanged("intconsecutivoxgestion");
					this.OnintconsecutivoxgestionChanged();
				}
			}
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		/// <summary>
		/// Raised by every setter just before its field changes, always with the shared empty-name
		/// arguments.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised by every setter just after its field changes, carrying that property's name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a subclass can intercept or suppress change notifications for all properties
		/// in one place. When no handler is subscribed, nothing is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds a new PropertyChangedEventArgs on each call, unlike the changing notification,
		/// which reuses one shared instance.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
