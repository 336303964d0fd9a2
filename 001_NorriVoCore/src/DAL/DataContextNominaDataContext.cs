/*
 * Maps four database tables to LINQ to SQL entity classes: a supplier record, product
 * identification types, payment methods, and products or services with price, tax and withholding
 * figures. Each class keeps one private backing field per column, and the mapping attributes point
 * LINQ to SQL at those fields. Every property setter runs the same sequence: skip if the value is
 * unchanged, call a partial Changing hook, raise PropertyChanging, store the value, raise
 * PropertyChanged with the property name, then call a partial Changed hook. A DataContext that
 * tracks these objects relies on PropertyChanging arriving before the field changes, so it can
 * keep the original value.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Maestro_Proveedor")]
	public partial class tbl_Maestro_Proveedor : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single static instance is shared by every supplier object and every setter.
		/// PropertyChanging therefore always carries an empty property name, so subscribers learn
		/// that something will change but not what.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The identity key stays 0 on a new instance until the row is inserted and the
		/// database-generated value is read back.
		/// </summary>
		private int _intPkIdProveedor;
		
		/// <summary>
		/// Foreign key ids are plain non-nullable ints with no association objects in this class.
		/// An id that is never set is written as 0.
		/// </summary>
		private int _intFkIdProcedencia;
		
		private int _intFkIdTipoId;
		
		/// <summary>
		/// String fields start as null even though their columns are NOT NULL. Callers must assign
		/// every string before submitting an insert.
		/// </summary>
		private string _strDocumento;
		
		private string _strDigitoVerificacion;
		
		private string _strRazonSocial;
		
		private string _strNombreComercial;
		
		private string _strRegistroMercantil;
		
		private int _intFkIdRegimenFiscal;
		
		private int _intFkIdResponsabilidadTributaria;
		
		private int _intFkIdTipoContribuyente;
		
		private int _intFkIdRegimenTributario;
		
		private int _intFkIdPais;
		
		private int _intFkIdCiudad;
		
		private string _strDireccion;
		
		private string _strEmail;
		
		private string _strTelefono;

		#region Extensibility Method Definitions
		/// <summary>
		/// Partial methods with no implementation are removed by the compiler, along with their
		/// call sites. Until some other part of the class implements them, these hooks cost
		/// nothing.
		/// </summary>
		partial void OnCreated();
		/// <summary>
		/// Each Changing hook receives the incoming value while the field still holds the old one.
		/// If an implementation throws, the field is not assigned and neither event is raised.
		/// </summary>
		partial void OnintPkIdProveedorChanging(int value);
		partial void OnintPkIdProveedorChanged();
		partial void OnintFkIdProcedenciaChanging(int value);
		partial void OnintFkIdProcedenciaChanged();
		partial void OnintFkIdTipoIdChanging(int value);
		partial void OnintFkIdTipoIdChanged();
		partial void OnstrDocumentoChanging(string value);
		partial void OnstrDocumentoChanged();
		partial void OnstrDigitoVerificacionChanging(string value);
		partial void OnstrDigitoVerificacionChanged();
		partial void OnstrRazonSocialChanging(string value);
		partial void OnstrRazonSocialChanged();
		partial void OnstrNombreComercialChanging(string value);
		partial void OnstrNombreComercialChanged();
		partial void OnstrRegistroMercantilChanging(string value);
		partial void OnstrRegistroMercantilChanged();
		partial void OnintFkIdRegimenFiscalChanging(int value);
		partial void OnintFkIdRegimenFiscalChanged();
		partial void OnintFkIdResponsabilidadTributariaChanging(int value);
		partial void OnintFkIdResponsabilidadTributariaChanged();
		partial void OnintFkIdTipoContribuyenteChanging(int value);
		partial void OnintFkIdTipoContribuyenteChanged();
		partial void OnintFkIdRegimenTributarioChanging(int value);
		partial void OnintFkIdRegimenTributarioChanged();
		partial void OnintFkIdPaisChanging(int value);
		partial void OnintFkIdPaisChanged();
		partial void OnintFkIdCiudadChanging(int value);
		partial void OnintFkIdCiudadChanged();
		partial void OnstrDireccionChanging(string value);
		partial void OnstrDireccionChanged();
		partial void OnstrEmailChanging(string value);
		partial void OnstrEmailChanged();
		partial void OnstrTelefonoChanging(string value);
		partial void OnstrTelefonoChanged();
		#endregion

		/// <summary>
		/// The constructor only runs OnCreated. Every field keeps its default (0, 0.0 or null)
		/// until the caller or the DataContext fills it.
		/// </summary>
		public tbl_Maestro_Proveedor()
		{
			OnCreated();
		}

		/// <summary>
		/// The key is generated by the database. AutoSync.OnInsert tells LINQ to SQL to copy the
		/// new identity value back into _intPkIdProveedor after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdProveedor", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdProveedor
		{
			get
			{
				return this._intPkIdProveedor;
			}
			set
			{
				// Assigning a value equal to the current one returns early. No events fire and no
				// hooks run, so a tracking DataContext sees no modification.
				if ((this._intPkIdProveedor != value))
				{
					// The order matters: the Changing hook and PropertyChanging run while the old
					// value is still in place. The assignment comes next, followed by the
					// notifications that the value has changed.
					this.OnintPkIdProveedorChanging(value);
					this.SendPropertyChanging();
					this._intPkIdProveedor = value;
					this.SendPropertyChanged("intPkIdProveedor");
					this.OnintPkIdProveedorChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL with no range check in the setter. Any int, including 0 or a negative
		/// number, is accepted here and is checked only by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdProcedencia", DbType="Int NOT NULL")]
		public int intFkIdProcedencia
		{
			get
			{
				return this._intFkIdProcedencia;
			}
			set
			{
				if ((this._intFkIdProcedencia != value))
				{
					this.OnintFkIdProcedenciaChanging(value);
					this.SendPropertyChanging();
					this._intFkIdProcedencia = value;
					this.SendPropertyChanged("intFkIdProcedencia");
					this.OnintFkIdProcedenciaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdTipoId", DbType="Int NOT NULL")]
		public int intFkIdTipoId
		{
			get
			{
				return this._intFkIdTipoId;
			}
			set
			{
				if ((this._intFkIdTipoId != value))
				{
					this.OnintFkIdTipoIdChanging(value);
					this.SendPropertyChanging();
					this._intFkIdTipoId = value;
					this.SendPropertyChanged("intFkIdTipoId");
					this.OnintFkIdTipoIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Neither the setter nor the class enforces the VarChar(100) length or the non-null rule.
		/// Those constraints live only in the mapping and the database column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDocumento", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string strDocumento
		{
			get
			{
				return this._strDocumento;
			}
			set
			{
				// String != compares contents, so assigning an equal but separate string raises no
				// events. Going from null to "" counts as a change, while null to null does not.
				if ((this._strDocumento != value))
				{
					this.OnstrDocumentoChanging(value);
					this.SendPropertyChanging();
					this._strDocumento = value;
					this.SendPropertyChanged("strDocumento");
					this.OnstrDocumentoChanged();
				}
			}
		}
		
		/// <summary>
		/// This column is shorter than the other text columns on the supplier table, at 50
		/// characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDigitoVerificacion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string strDigitoVerificacion
		{
			get
			{
				return this._strDigitoVerificacion;
			}
			set
			{
				if ((this._strDigitoVerificacion != value))
				{
					this.OnstrDigitoVerificacionChanging(value);
					this.SendPropertyChanging();
					this._strDigitoVerificacion = value;
					this.SendPropertyChanged("strDigitoVerificacion");
					this.OnstrDigitoVerificacionChanged();
				}
			}
		}
		
		/// <summary>
		/// Follows the same setter pattern; only the column name and the 100-character limit
		/// differ.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strRazonSocial", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string strRazonSocial
		{
			get
			{
				return this._strRazonSocial;
			}
			set
			{
				if ((this._strRazonSocial != value))
				{
					this.OnstrRazonSocialChanging(value);
					this.SendPropertyChanging();
					this._strRazonSocial = value;
					this.SendPropertyChanged("strRazonSocial");
					this.OnstrRazonSocialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNombreComercial", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string strNombreComercial
		{
			get
			{
				return this._strNombreComercial;
			}
			set
			{
				if ((this._strNombreComercial != value))
				{
					this.OnstrNombreComercialChanging(value);
					this.SendPropertyChanging();
					this._strNombreComercial = value;
					this.SendPropertyChanged("strNombreComercial");
					this.OnstrNombreComercialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strRegistroMercantil", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string strRegistroMercantil
		{
			get
			{
				return this._strRegistroMercantil;
			}
			set
			{
				if ((this._strRegistroMercantil != value))
				{
					this.OnstrRegistroMercantilChanging(value);
					this.SendPropertyChanging();
					this._strRegistroMercantil = value;
					this.SendPropertyChanged("strRegistroMercantil");
					this.OnstrRegistroMercantilChanged();
				}
			}
		}
		
		/// <summary>
		/// Like the other Fk ids, this is a bare int. Whether it matches an existing row is not
		/// checked in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdRegimenFiscal", DbType="Int NOT NULL")]
		public int intFkIdRegimenFiscal
		{
			get
			{
				return this._intFkIdRegimenFiscal;
			}
			set
			{
				if ((this._intFkIdRegimenFiscal != value))
				{
					this.OnintFkIdRegimenFiscalChanging(value);
					this.SendPropertyChanging();
					this._intFkIdRegimenFiscal = value;
					this.SendPropertyChanged("intFkIdRegimenFiscal");
					this.OnintFkIdRegimenFiscalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdResponsabilidadTributaria", DbType="Int NOT NULL")]
		public int intFkIdResponsabilidadTributaria
		{
			get
			{
				return this._intFkIdResponsabilidadTributaria;
			}
			set
			{
				if ((this._intFkIdResponsabilidadTributaria != value))
				{
					this.OnintFkIdResponsabilidadTributariaChanging(value);
					this.SendPropertyChanging();
					this._intFkIdResponsabilidadTributaria = value;
					this.SendPropertyChanged("intFkIdResponsabilidadTributaria");
					this.OnintFkIdResponsabilidadTributariaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdTipoContribuyente", DbType="Int NOT NULL")]
		public int intFkIdTipoContribuyente
		{
			get
			{
				return this._intFkIdTipoContribuyente;
			}
			set
			{
				if ((this._intFkIdTipoContribuyente != value))
				{
					this.OnintFkIdTipoContribuyenteChanging(value);
					this.SendPropertyChanging();
					this._intFkIdTipoContribuyente = value;
					this.SendPropertyChanged("intFkIdTipoContribuyente");
					this.OnintFkIdTipoContribuyenteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdRegimenTributario", DbType="Int NOT NULL")]
		public int intFkIdRegimenTributario
		{
			get
			{
				return this._intFkIdRegimenTributario;
			}
			set
			{
				if ((this._intFkIdRegimenTributario != value))
				{
					this.OnintFkIdRegimenTributarioChanging(value);
					this.SendPropertyChanging();
					this._intFkIdRegimenTributario = value;
					this.SendPropertyChanged("intFkIdRegimenTributario");
					this.OnintFkIdRegimenTributarioChanged();
				}
			}
		}
		
		/// <summary>
		/// The country and city ids are stored independently. Nothing here checks that the city
		/// belongs to the country.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdPais", DbType="Int NOT NULL")]
		public int intFkIdPais
		{
			get
			{
				return this._intFkIdPais;
			}
			set
			{
				if ((this._intFkIdPais != value))
				{
					this.OnintFkIdPaisChanging(value);
					this.SendPropertyChanging();
					this._intFkIdPais = value;
					this.SendPropertyChanged("intFkIdPais");
					this.OnintFkIdPaisChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdCiudad", DbType="Int NOT NULL")]
		public int intFkIdCiudad
		{
			get
			{
				return this._intFkIdCiudad;
			}
			set
			{
				if ((this._intFkIdCiudad != value))
				{
					this.OnintFkIdCiudadChanging(value);
					this.SendPropertyChanging();
					this._intFkIdCiudad = value;
					this.SendPropertyChanged("intFkIdCiudad");
					this.OnintFkIdCiudadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDireccion", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string strDireccion
		{
			get
			{
				return this._strDireccion;
			}
			set
			{
				if ((this._strDireccion != value))
				{
					this.OnstrDireccionChanging(value);
					this.SendPropertyChanging();
					this._strDireccion = value;
					this.SendPropertyChanged("strDireccion");
					this.OnstrDireccionChanged();
				}
			}
		}
		
		/// <summary>
		/// The email is stored as free text up to 100 characters, with no format check in the
		/// setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strEmail", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string strEmail
		{
			get
			{
				return this._strEmail;
			}
			set
			{
				if ((this._strEmail != value))
				{
					this.OnstrEmailChanging(value);
					this.SendPropertyChanging();
					this._strEmail = value;
					this.SendPropertyChanged("strEmail");
					this.OnstrEmailChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the shortest text column on the supplier, at 30 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTelefono", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string strTelefono
		{
			get
			{
				return this._strTelefono;
			}
			set
			{
				if ((this._strTelefono != value))
				{
					this.OnstrTelefonoChanging(value);
					this.SendPropertyChanging();
					this._strTelefono = value;
					this.SendPropertyChanged("strTelefono");
					this.OnstrTelefonoChanged();
				}
			}
		}

		/// <summary>
		/// LINQ to SQL change tracking subscribes here on attached entities. Objects that have no
		/// subscribers skip the notification through the null checks below.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This method raises PropertyChanging with the shared empty-name arguments. It is virtual,
		/// so a subclass can intercept every pre-change notification in one place.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new PropertyChangedEventArgs is created on each call. The names passed in are string
		/// literals that must match the property names exactly, or bindings listening for that name
		/// will not update.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Maestro_Tipo_Identificaciones_Productos")]
	public partial class tbl_Maestro_Tipo_Identificaciones_Productos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A separate static empty-args instance for this class, shared by all its objects and used
		/// the same way as in the supplier class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// A new instance keeps the value 0 until the database assigns the key on insert.
		/// </summary>
		private int _intPkIdTipoIdProducto;
		
		private string _strCodigo;
		
		private string _strDescripcion;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnintPkIdTipoIdProductoChanging(int value);
		partial void OnintPkIdTipoIdProductoChanged();
		partial void OnstrCodigoChanging(string value);
		partial void OnstrCodigoChanged();
		partial void OnstrDescripcionChanging(string value);
		partial void OnstrDescripcionChanged();
		#endregion

		/// <summary>
		/// As with the other entities, construction only triggers OnCreated and leaves the code and
		/// description null.
		/// </summary>
		public tbl_Maestro_Tipo_Identificaciones_Productos()
		{
			OnCreated();
		}

		/// <summary>
		/// This is the key that tbl_Maestro_Productos_Servicios.intFkIdTipoIdProducto holds as a
		/// plain int. No association between the two is mapped in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdTipoIdProducto", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdTipoIdProducto
		{
			get
			{
				return this._intPkIdTipoIdProducto;
			}
			set
			{
				if ((this._intPkIdTipoIdProducto != value))
				{
					this.OnintPkIdTipoIdProductoChanging(value);
					this.SendPropertyChanging();
					this._intPkIdTipoIdProducto = value;
					this.SendPropertyChanged("intPkIdTipoIdProducto");
					this.OnintPkIdTipoIdProductoChanged();
				}
			}
		}
		
		/// <summary>
		/// The code is limited to 50 characters here. The same property name on
		/// tbl_Maestro_Productos_Servicios is limited to 10.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strCodigo", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string strCodigo
		{
			get
			{
				return this._strCodigo;
			}
			set
			{
				if ((this._strCodigo != value))
				{
					this.OnstrCodigoChanging(value);
					this.SendPropertyChanging();
					this._strCodigo = value;
					this.SendPropertyChanged("strCodigo");
					this.OnstrCodigoChanged();
				}
			}
		}
		
		/// <summary>
		/// Both the code and the description are limited to 50 characters and must be non-null
		/// before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string strDescripcion
		{
			get
			{
				return this._strDescripcion;
			}
			set
			{
				if ((this._strDescripcion != value))
				{
					this.OnstrDescripcionChanging(value);
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
					this.OnstrDescripcionChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This behaves the same as the supplier's method: the notification does not identify the
		/// property that is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Maestro_Metodos_Pago")]
	public partial class tbl_Maestro_Metodos_Pago : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared static instance per class, so all payment method objects send identical
		/// PropertyChanging arguments.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdMetodoPago;
		
		private string _strCodigo;
		
		private string _strDescripcion;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnintPkIdMetodoPagoChanging(int value);
		partial void OnintPkIdMetodoPagoChanged();
		partial void OnstrCodigoChanging(string value);
		partial void OnstrCodigoChanged();
		partial void OnstrDescripcionChanging(string value);
		partial void OnstrDescripcionChanged();
		#endregion

		/// <summary>
		/// The constructor leaves every field at its default, including null for both NOT NULL
		/// strings.
		/// </summary>
		public tbl_Maestro_Metodos_Pago()
		{
			OnCreated();
		}

		/// <summary>
		/// This identity key is filled by AutoSync after insert, so it reads 0 on unsaved objects.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdMetodoPago", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdMetodoPago
		{
			get
			{
				return this._intPkIdMetodoPago;
			}
			set
			{
				if ((this._intPkIdMetodoPago != value))
				{
					this.OnintPkIdMetodoPagoChanging(value);
					this.SendPropertyChanging();
					this._intPkIdMetodoPago = value;
					this.SendPropertyChanged("intPkIdMetodoPago");
					this.OnintPkIdMetodoPagoChanged();
				}
			}
		}
		
		/// <summary>
		/// The code and description on payment methods use the same 50-character limits as on
		/// identification types.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strCodigo", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string strCodigo
		{
			get
			{
				return this._strCodigo;
			}
			set
			{
				if ((this._strCodigo != value))
				{
					this.OnstrCodigoChanging(value);
					this.SendPropertyChanging();
					this._strCodigo = value;
					this.SendPropertyChanged("strCodigo");
					this.OnstrCodigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string strDescripcion
		{
			get
			{
				return this._strDescripcion;
			}
			set
			{
				if ((this._strDescripcion != value))
				{
					this.OnstrDescripcionChanging(value);
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
					this.OnstrDescripcionChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raises PropertyChanged only when someone has subscribed. With no listeners, the new
		/// value is stored silently.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Maestro_Productos_Servicios")]
	public partial class tbl_Maestro_Productos_Servicios : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A static instance shared by every product or service object for its PropertyChanging
		/// notifications.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdProductoServicio;
		
		private string _strCodigo;
		
		private string _strDescripcion;
		
		private int _intFkIdTipoIdProducto;
		
		/// <summary>
		/// Money and rate fields are doubles mapped to SQL Float, so values are binary floating
		/// point. For example, 0.1 + 0.2 is not exactly 0.3.
		/// </summary>
		private double _fltPrecioUnitario;
		
		private int _intFkIdUnidadMedida;
		
		private int _intFkIdTipoImpuesto;
		
		private double _fltTasaImpuesto;
		
		private int _intFkIdTipoRetencion;
		
		private double _fltTasaRetencion;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnintPkIdProductoServicioChanging(int value);
		partial void OnintPkIdProductoServicioChanged();
		partial void OnstrCodigoChanging(string value);
		partial void OnstrCodigoChanged();
		partial void OnstrDescripcionChanging(string value);
		partial void OnstrDescripcionChanged();
		partial void OnintFkIdTipoIdProductoChanging(int value);
		partial void OnintFkIdTipoIdProductoChanged();
		partial void OnfltPrecioUnitarioChanging(double value);
		partial void OnfltPrecioUnitarioChanged();
		partial void OnintFkIdUnidadMedidaChanging(int value);
		partial void OnintFkIdUnidadMedidaChanged();
		partial void OnintFkIdTipoImpuestoChanging(int value);
		partial void OnintFkIdTipoImpuestoChanged();
		partial void OnfltTasaImpuestoChanging(double value);
		partial void OnfltTasaImpuestoChanged();
		partial void OnintFkIdTipoRetencionChanging(int value);
		partial void OnintFkIdTipoRetencionChanged();
		partial void OnfltTasaRetencionChanging(double value);
		partial void OnfltTasaRetencionChanged();
		#endregion

		/// <summary>
		/// A new product starts with a price and rates of 0.0 and a code of null. A caller must
		/// fill the NOT NULL strings before insert.
		/// </summary>
		public tbl_Maestro_Productos_Servicios()
		{
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdProductoServicio", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdProductoServicio
		{
			get
			{
				return this._intPkIdProductoServicio;
			}
			set
			{
				if ((this._intPkIdProductoServicio != value))
				{
					this.OnintPkIdProductoServicioChanging(value);
					this.SendPropertyChanging();
					this._intPkIdProductoServicio = value;
					this.SendPropertyChanged("intPkIdProductoServicio");
					this.OnintPkIdProductoServicioChanged();
				}
			}
		}
		
		/// <summary>
		/// At 10 characters, this code column is far shorter than the 50-character codes on the
		/// other lookup tables.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strCodigo", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string strCodigo
		{
			get
			{
				return this._strCodigo;
			}
			set
			{
				if ((this._strCodigo != value))
				{
					this.OnstrCodigoChanging(value);
					this.SendPropertyChanging();
					this._strCodigo = value;
					this.SendPropertyChanged("strCodigo");
					this.OnstrCodigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string strDescripcion
		{
			get
			{
				return this._strDescripcion;
			}
			set
			{
				if ((this._strDescripcion != value))
				{
					this.OnstrDescripcionChanging(value);
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
					this.OnstrDescripcionChanged();
				}
			}
		}
		
		/// <summary>
		/// Holds the key of a tbl_Maestro_Tipo_Identificaciones_Productos row as a bare int,
		/// without a mapped association.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdTipoIdProducto", DbType="Int NOT NULL")]
		public int intFkIdTipoIdProducto
		{
			get
			{
				return this._intFkIdTipoIdProducto;
			}
			set
			{
				if ((this._intFkIdTipoIdProducto != value))
				{
					this.OnintFkIdTipoIdProductoChanging(value);
					this.SendPropertyChanging();
					this._intFkIdTipoIdProducto = value;
					this.SendPropertyChanged("intFkIdTipoIdProducto");
					this.OnintFkIdTipoIdProductoChanged();
				}
			}
		}
		
		/// <summary>
		/// With doubles, the != guard has edge cases. NaN != NaN is true, so assigning NaN raises
		/// events every time, while going from 0.0 to -0.0 compares equal and raises none.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltPrecioUnitario", DbType="Float NOT NULL")]
		public double fltPrecioUnitario
		{
			get
			{
				return this._fltPrecioUnitario;
			}
			set
			{
				// An assigned price is stored as given, with no check for negative values or NaN.
				if ((this._fltPrecioUnitario != value))
				{
					this.OnfltPrecioUnitarioChanging(value);
					this.SendPropertyChanging();
					this._fltPrecioUnitario = value;
					this.SendPropertyChanged("fltPrecioUnitario");
					this.OnfltPrecioUnitarioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdUnidadMedida", DbType="Int NOT NULL")]
		public int intFkIdUnidadMedida
		{
			get
			{
				return this._intFkIdUnidadMedida;
			}
			set
			{
				if ((this._intFkIdUnidadMedida != value))
				{
					this.OnintFkIdUnidadMedidaChanging(value);
					this.SendPropertyChanging();
					this._intFkIdUnidadMedida = value;
					this.SendPropertyChanged("intFkIdUnidadMedida");
					this.OnintFkIdUnidadMedidaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdTipoImpuesto", DbType="Int NOT NULL")]
		public int intFkIdTipoImpuesto
		{
			get
			{
				return this._intFkIdTipoImpuesto;
			}
			set
			{
				if ((this._intFkIdTipoImpuesto != value))
				{
					this.OnintFkIdTipoImpuestoChanging(value);
					this.SendPropertyChanging();
					this._intFkIdTipoImpuesto = value;
					this.SendPropertyChanged("intFkIdTipoImpuesto");
					this.OnintFkIdTipoImpuestoChanged();
				}
			}
		}
		
		/// <summary>
		/// The tax rate is not checked against any range in the setter. The scale it uses (fraction
		/// or percentage) is not fixed by this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltTasaImpuesto", DbType="Float NOT NULL")]
		public double fltTasaImpuesto
		{
			get
			{
				return this._fltTasaImpuesto;
			}
			set
			{
				if ((this._fltTasaImpuesto != value))
				{
					this.OnfltTasaImpuestoChanging(value);
					this.SendPropertyChanging();
					this._fltTasaImpuesto = value;
					this.SendPropertyChanged("fltTasaImpuesto");
					this.OnfltTasaImpuestoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdTipoRetencion", DbType="Int NOT NULL")]
		public int intFkIdTipoRetencion
		{
			get
			{
				return this._intFkIdTipoRetencion;
			}
			set
			{
				if ((this._intFkIdTipoRetencion != value))
				{
					this.OnintFkIdTipoRetencionChanging(value);
					this.SendPropertyChanging();
					this._intFkIdTipoRetencion = value;
					this.SendPropertyChanged("intFkIdTipoRetencion");
					this.OnintFkIdTipoRetencionChanged();
				}
			}
		}
		
		/// <summary>
		/// The withholding rate is a second independent double. Nothing here relates it to
		/// fltTasaImpuesto or to the price.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltTasaRetencion", DbType="Float NOT NULL")]
		public double fltTasaRetencion
		{
			get
			{
				return this._fltTasaRetencion;
			}
			set
			{
				if ((this._fltTasaRetencion != value))
				{
					this.OnfltTasaRetencionChanging(value);
					this.SendPropertyChanging();
					this._fltTasaRetencion = value;
					this.SendPropertyChanged("fltTasaRetencion");
					this.OnfltTasaRetencionChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter calls this before writing its field. That ordering lets a tracking
		/// DataContext record the original value before the entity is modified.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// This is called after the field is assigned, so handlers reading the property see the new
		/// value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
