/*
 * Maps one row of the dbo.Aliados table for LINQ to SQL as a flat record with no associations to
 * other entities. Every property uses the same setter sequence: compare with the stored value,
 * call the partial Changing hook, raise PropertyChanging, store, raise PropertyChanged with the
 * property name, then call the Changed hook. A tracking DataContext relies on PropertyChanging to
 * copy original values before the first edit, so a write to a private field alone goes untracked.
 * Only Id is generated by the database, and every other column is nullable and may be left unset.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Aliados")]
	public partial class Aliados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One cached instance with an empty name serves every PropertyChanging raise, so nothing
		/// is allocated per edit. Listeners cannot tell from it which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// No foreign key is mapped on this column, so unlike an association key it can be changed
		/// at any time.
		/// </summary>
		private System.Nullable<int> _cdgimnasio;
		
		private string _CondicionesyRestricciones;
		
		private string _Descripcion;
		
		private string _Descuento;
		
		private string _Direccion;
		
		/// <summary>
		/// Holds three states: true, false, and null for an unset Bit column.
		/// </summary>
		private System.Nullable<bool> _Estado;
		
		private string _FacebookURL;
		
		private System.Nullable<System.DateTime> _FechaCreacion;
		
		private string _Horarios;
		
		private int _Id;
		
		private System.Nullable<int> _IdCiudad;
		
		private System.Nullable<int> _IdDepartamento;
		
		private System.Nullable<int> _IdPais;
		
		private string _InstagramURL;
		
		/// <summary>
		/// The image bytes are held as a Binary wrapper mapped to VarBinary(MAX).
		/// </summary>
		private System.Data.Linq.Binary _Logo;
		
		private string _Nombre;
		
		private string _Telefono;
		
		private string _WhatsApp;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// The partial hooks have no body in this class. When none is written, the compiler drops the
    /// calls, so they cost nothing.
    /// </summary>
    partial void OnCreated();
    partial void OncdgimnasioChanging(System.Nullable<int> value);
    partial void OncdgimnasioChanged();
    partial void OnCondicionesyRestriccionesChanging(string value);
    partial void OnCondicionesyRestriccionesChanged();
    partial void OnDescripcionChanging(string value);
    partial void OnDescripcionChanged();
    partial void OnDescuentoChanging(string value);
    partial void OnDescuentoChanged();
    partial void OnDireccionChanging(string value);
    partial void OnDireccionChanged();
    partial void OnEstadoChanging(System.Nullable<bool> value);
    partial void OnEstadoChanged();
    partial void OnFacebookURLChanging(string value);
    partial void OnFacebookURLChanged();
    partial void OnFechaCreacionChanging(System.Nullable<System.DateTime> value);
    partial void OnFechaCreacionChanged();
    partial void OnHorariosChanging(string value);
    partial void OnHorariosChanged();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdCiudadChanging(System.Nullable<int> value);
    partial void OnIdCiudadChanged();
    partial void OnIdDepartamentoChanging(System.Nullable<int> value);
    partial void OnIdDepartamentoChanged();
    partial void OnIdPaisChanging(System.Nullable<int> value);
    partial void OnIdPaisChanged();
    partial void OnInstagramURLChanging(string value);
    partial void OnInstagramURLChanged();
    partial void OnLogoChanging(System.Data.Linq.Binary value);
    partial void OnLogoChanged();
    partial void OnNombreChanging(string value);
    partial void OnNombreChanged();
    partial void OnTelefonoChanging(string value);
    partial void OnTelefonoChanged();
    partial void OnWhatsAppChanging(string value);
    partial void OnWhatsAppChanged();
    #endregion
		
		/// <summary>
		/// Only OnCreated runs. Every field keeps its default, so the nullable columns start as
		/// null and Id starts at 0 until an insert fills it.
		/// </summary>
		public Aliados()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int")]
		public System.Nullable<int> cdgimnasio
		{
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				// Lifted comparison on Nullable<int>: null against 5 counts as a change, while
				// null against null does not, so assigning null again raises nothing.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CondicionesyRestricciones", DbType="NVarChar(MAX)")]
		public string CondicionesyRestricciones
		{
			get
			{
				return this._CondicionesyRestricciones;
			}
			set
			{
				// String inequality compares contents ordinally, so an equal string from another
				// source raises no events. Null against an empty string counts as a change, as do
				// values that differ only in case.
				if ((this._CondicionesyRestricciones != value))
				{
					this.OnCondicionesyRestriccionesChanging(value);
					this.SendPropertyChanging();
					this._CondicionesyRestricciones = value;
					this.SendPropertyChanged("CondicionesyRestricciones");
					this.OnCondicionesyRestriccionesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descripcion", DbType="NVarChar(MAX)")]
		public string Descripcion
		{
			get
			{
				return this._Descripcion;
			}
			set
			{
				if ((this._Descripcion != value))
				{
					this.OnDescripcionChanging(value);
					this.SendPropertyChanging();
					this._Descripcion = value;
					this.SendPropertyChanged("Descripcion");
					this.OnDescripcionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descuento", DbType="NVarChar(MAX)")]
		public string Descuento
		{
			get
			{
				return this._Descuento;
			}
			set
			{
				if ((this._Descuento != value))
				{
					this.OnDescuentoChanging(value);
					this.SendPropertyChanging();
					this._Descuento = value;
					this.SendPropertyChanged("Descuento");
					this.OnDescuentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Direccion", DbType="NVarChar(MAX)")]
		public string Direccion
		{
			get
			{
				return this._Direccion;
			}
			set
			{
				if ((this._Direccion != value))
				{
					this.OnDireccionChanging(value);
					this.SendPropertyChanging();
					this._Direccion = value;
					this.SendPropertyChanged("Direccion");
					this.OnDireccionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Estado", DbType="Bit")]
		public System.Nullable<bool> Estado
		{
			get
			{
				return this._Estado;
			}
			set
			{
				// Changing Estado from null to false counts as a change, because lifted inequality
				// treats null as unequal to any value.
				if ((this._Estado != value))
				{
					this.OnEstadoChanging(value);
					this.SendPropertyChanging();
					this._Estado = value;
					this.SendPropertyChanged("Estado");
					this.OnEstadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FacebookURL", DbType="NVarChar(MAX)")]
		public string FacebookURL
		{
			get
			{
				return this._FacebookURL;
			}
			set
			{
				if ((this._FacebookURL != value))
				{
					this.OnFacebookURLChanging(value);
					this.SendPropertyChanging();
					this._FacebookURL = value;
					this.SendPropertyChanged("FacebookURL");
					this.OnFacebookURLChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaCreacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> FechaCreacion
		{
			get
			{
				return this._FechaCreacion;
			}
			set
			{
				// Nullable<DateTime> compares exact ticks, so two times a fraction of a second
				// apart still count as a change.
				if ((this._FechaCreacion != value))
				{
					this.OnFechaCreacionChanging(value);
					this.SendPropertyChanging();
					this._FechaCreacion = value;
					this.SendPropertyChanged("FechaCreacion");
					this.OnFechaCreacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Horarios", DbType="NVarChar(MAX)")]
		public string Horarios
		{
			get
			{
				return this._Horarios;
			}
			set
			{
				if ((this._Horarios != value))
				{
					this.OnHorariosChanging(value);
					this.SendPropertyChanging();
					this._Horarios = value;
					this.SendPropertyChanged("Horarios");
					this.OnHorariosChanged();
				}
			}
		}
		
		/// <summary>
		/// AutoSync.OnInsert copies the identity the database assigns back into _Id after an
		/// insert, through the Storage field rather than this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// A hand-set Id raises events like any other column, but IsDbGenerated keeps it
				// out of the insert.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCiudad", DbType="Int")]
		public System.Nullable<int> IdCiudad
		{
			get
			{
				return this._IdCiudad;
			}
			set
			{
				if ((this._IdCiudad != value))
				{
					this.OnIdCiudadChanging(value);
					this.SendPropertyChanging();
					this._IdCiudad = value;
					this.SendPropertyChanged("IdCiudad");
					this.OnIdCiudadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDepartamento", DbType="Int")]
		public System.Nullable<int> IdDepartamento
		{
			get
			{
				return this._IdDepartamento;
			}
			set
			{
				if ((this._IdDepartamento != value))
				{
					this.OnIdDepartamentoChanging(value);
					this.SendPropertyChanging();
					this._IdDepartamento = value;
					this.SendPropertyChanged("IdDepartamento");
					this.OnIdDepartamentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPais", DbType="Int")]
		public System.Nullable<int> IdPais
		{
			get
			{
				return this._IdPais;
			}
			set
			{
				if ((this._IdPais != value))
				{
					this.OnIdPaisChanging(value);
					this.SendPropertyChanging();
					this._IdPais = value;
					this.SendPropertyChanged("IdPais");
					this.OnIdPaisChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InstagramURL", DbType="NVarChar(MAX)")]
		public string InstagramURL
		{
			get
			{
				return this._InstagramURL;
			}
			set
			{
				if ((this._InstagramURL != value))
				{
					this.OnInstagramURLChanging(value);
					this.SendPropertyChanging();
					this._InstagramURL = value;
					this.SendPropertyChanged("InstagramURL");
					this.OnInstagramURLChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves Logo out of the optimistic-concurrency check LINQ to SQL adds
		/// to updates, so the image is never sent back just to detect conflicts. A concurrent
		/// change to Logo alone goes unnoticed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Logo", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Logo
		{
			get
			{
				return this._Logo;
			}
			set
			{
				// Binary compares its bytes, so assigning a new Binary with identical content
				// raises no events.
				if ((this._Logo != value))
				{
					this.OnLogoChanging(value);
					this.SendPropertyChanging();
					this._Logo = value;
					this.SendPropertyChanged("Logo");
					this.OnLogoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nombre", DbType="NVarChar(MAX)")]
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
					this.OnNombreChanging(value);
					this.SendPropertyChanging();
					this._Nombre = value;
					this.SendPropertyChanged("Nombre");
					this.OnNombreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Telefono", DbType="NVarChar(MAX)")]
		public string Telefono
		{
			get
			{
				return this._Telefono;
			}
			set
			{
				if ((this._Telefono != value))
				{
					this.OnTelefonoChanging(value);
					this.SendPropertyChanging();
					this._Telefono = value;
					this.SendPropertyChanged("Telefono");
					this.OnTelefonoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WhatsApp", DbType="NVarChar(MAX)")]
		public string WhatsApp
		{
			get
			{
				return this._WhatsApp;
			}
			set
			{
				if ((this._WhatsApp != value))
				{
					this.OnWhatsAppChanging(value);
					this.SendPropertyChanging();
					this._WhatsApp = value;
					this.SendPropertyChanged("WhatsApp");
					this.OnWhatsAppChanged();
				}
			}
		}
		
		/// <summary>
		/// A tracking DataContext subscribes to these events, and either may be null when nothing
		/// listens.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before a field changes, always with the shared empty-name arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// New arguments are built on each call so that each notification carries the changed
		/// property's name, for example Nombre.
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
