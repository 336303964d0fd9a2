/*
 * Maps rows of the view dbo.vw_ListaMisReservas through LINQ to SQL onto objects holding integer
 * codes and values, a required class date and many optional strings. The fields are filled
 * straight from query results through the Storage names in the column attributes. Afterwards each
 * property setter compares the new value with the field. On a difference it runs the Changing
 * hook, PropertyChanging, the assignment, PropertyChanged with the property name, and the Changed
 * hook, in that order.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vw_ListaMisReservas")]
	public partial class vw_ListaMisReservas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Allocated once for the type. Reusing it avoids a new args object per change, but it
		/// leaves the changing event without a column name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdgimnasio;
		
		private int _cdreserva;
		
		private int _cdsucursal;
		
		private string _cli_nombres;
		
		private string _cli_primer_apellido;
		
		private string _cli_segundo_apellido;
		
		private string _emp_nombre;
		
		private string _emp_primer_apellido;
		
		private string _emp_segundo_apellido;
		
		private string _estado;
		
		private int _estadoImpreso;
		
		/// <summary>
		/// A plain DateTime rather than a Nullable, because the column is DateTime NOT NULL. A new
		/// instance holds DateTime.MinValue until it is loaded or assigned.
		/// </summary>
		private System.DateTime _fecha_clase;
		
		private string _IdentificacionCliente;
		
		private string _intensidad;
		
		/// <summary>
		/// Int NOT NULL in the view, so this is never null, and an unloaded instance reads 0.
		/// </summary>
		private int _megas_utilizadas;
		
		private string _nombre;
		
		private string _suc_strNombre;
		
		private int _tiq_utilizados;
		
		private string _ubi_reserva;
		
		private string _url_imagen;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Each pair brackets one column's assignment: the Changing hook gets the proposed value before
    /// anything happens, and the Changed hook runs after PropertyChanged. Without implementations,
    /// the hooks and their calls disappear.
    /// </summary>
    partial void OnCreated();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OncdreservaChanging(int value);
    partial void OncdreservaChanged();
    partial void OncdsucursalChanging(int value);
    partial void OncdsucursalChanged();
    partial void Oncli_nombresChanging(string value);
    partial void Oncli_nombresChanged();
    partial void Oncli_primer_apellidoChanging(string value);
    partial void Oncli_primer_apellidoChanged();
    partial void Oncli_segundo_apellidoChanging(string value);
    partial void Oncli_segundo_apellidoChanged();
    partial void Onemp_nombreChanging(string value);
    partial void Onemp_nombreChanged();
    partial void Onemp_primer_apellidoChanging(string value);
    partial void Onemp_primer_apellidoChanged();
    partial void Onemp_segundo_apellidoChanging(string value);
    partial void Onemp_segundo_apellidoChanged();
    partial void OnestadoChanging(string value);
    partial void OnestadoChanged();
    partial void OnestadoImpresoChanging(int value);
    partial void OnestadoImpresoChanged();
    partial void Onfecha_claseChanging(System.DateTime value);
    partial void Onfecha_claseChanged();
    partial void OnIdentificacionClienteChanging(string value);
    partial void OnIdentificacionClienteChanged();
    partial void OnintensidadChanging(string value);
    partial void OnintensidadChanged();
    partial void Onmegas_utilizadasChanging(int value);
    partial void Onmegas_utilizadasChanged();
    partial void OnnombreChanging(string value);
    partial void OnnombreChanged();
    partial void Onsuc_strNombreChanging(string value);
    partial void Onsuc_strNombreChanged();
    partial void Ontiq_utilizadosChanging(int value);
    partial void Ontiq_utilizadosChanged();
    partial void Onubi_reservaChanging(string value);
    partial void Onubi_reservaChanged();
    partial void Onurl_imagenChanging(string value);
    partial void Onurl_imagenChanged();
    #endregion
		
		/// <summary>
		/// OnCreated is the only work done here, which gives another part of the partial class a
		/// place to set defaults.
		/// </summary>
		public vw_ListaMisReservas()
		{
			OnCreated();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdreserva", DbType="Int NOT NULL")]
		public int cdreserva
		{
			get
			{
				return this._cdreserva;
			}
			set
			{
				// Assigning the current number, for example 250 over 250, raises nothing. Changing
				// 250 to 251 raises PropertyChanging with an empty name and PropertyChanged with
				// "cdreserva".
				if ((this._cdreserva != value))
				{
					this.OncdreservaChanging(value);
					this.SendPropertyChanging();
					this._cdreserva = value;
					this.SendPropertyChanged("cdreserva");
					this.OncdreservaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdsucursal", DbType="Int NOT NULL")]
		public int cdsucursal
		{
			get
			{
				return this._cdsucursal;
			}
			set
			{
				if ((this._cdsucursal != value))
				{
					this.OncdsucursalChanging(value);
					this.SendPropertyChanging();
					this._cdsucursal = value;
					this.SendPropertyChanged("cdsucursal");
					this.OncdsucursalChanged();
				}
			}
		}
		
		/// <summary>
		/// cli_nombres, cli_primer_apellido and cli_segundo_apellido are separate nullable strings.
		/// Nothing here joins them, so a caller that combines them must handle null parts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_nombres", DbType="NVarChar(MAX)")]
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
					this.Oncli_nombresChanging(value);
					this.SendPropertyChanging();
					this._cli_nombres = value;
					this.SendPropertyChanged("cli_nombres");
					this.Oncli_nombresChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_primer_apellido", DbType="NVarChar(MAX)")]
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
					this.Oncli_primer_apellidoChanging(value);
					this.SendPropertyChanging();
					this._cli_primer_apellido = value;
					this.SendPropertyChanged("cli_primer_apellido");
					this.Oncli_primer_apellidoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_segundo_apellido", DbType="NVarChar(MAX)")]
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
					this.Oncli_segundo_apellidoChanging(value);
					this.SendPropertyChanging();
					this._cli_segundo_apellido = value;
					this.SendPropertyChanged("cli_segundo_apellido");
					this.Oncli_segundo_apellidoChanged();
				}
			}
		}
		
		/// <summary>
		/// The emp_ columns follow the same shape: three independent nullable strings, each with
		/// its own hooks and events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_nombre", DbType="NVarChar(MAX)")]
		public string emp_nombre
		{
			get
			{
				return this._emp_nombre;
			}
			set
			{
				if ((this._emp_nombre != value))
				{
					this.Onemp_nombreChanging(value);
					this.SendPropertyChanging();
					this._emp_nombre = value;
					this.SendPropertyChanged("emp_nombre");
					this.Onemp_nombreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_primer_apellido", DbType="NVarChar(MAX)")]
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
					this.Onemp_primer_apellidoChanging(value);
					this.SendPropertyChanging();
					this._emp_primer_apellido = value;
					this.SendPropertyChanged("emp_primer_apellido");
					this.Onemp_primer_apellidoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_segundo_apellido", DbType="NVarChar(MAX)")]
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
					this.Onemp_segundo_apellidoChanging(value);
					this.SendPropertyChanging();
					this._emp_segundo_apellido = value;
					this.SendPropertyChanged("emp_segundo_apellido");
					this.Onemp_segundo_apellidoChanged();
				}
			}
		}
		
		/// <summary>
		/// estado is free text, NVarChar(MAX), and the setter compares it with ordinal string
		/// equality, so "A" and "a" count as different values and fire events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="NVarChar(MAX)")]
		public string estado
		{
			get
			{
				return this._estado;
			}
			set
			{
				if ((this._estado != value))
				{
					this.OnestadoChanging(value);
					this.SendPropertyChanging();
					this._estado = value;
					this.SendPropertyChanged("estado");
					this.OnestadoChanged();
				}
			}
		}
		
		/// <summary>
		/// estadoImpreso is a separate Int NOT NULL column. Setting it raises nothing for estado,
		/// because each property reports only its own name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estadoImpreso", DbType="Int NOT NULL")]
		public int estadoImpreso
		{
			get
			{
				return this._estadoImpreso;
			}
			set
			{
				if ((this._estadoImpreso != value))
				{
					this.OnestadoImpresoChanging(value);
					this.SendPropertyChanging();
					this._estadoImpreso = value;
					this.SendPropertyChanged("estadoImpreso");
					this.OnestadoImpresoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_clase", DbType="DateTime NOT NULL")]
		public System.DateTime fecha_clase
		{
			get
			{
				return this._fecha_clase;
			}
			set
			{
				// DateTime inequality compares ticks, so two values that differ by a single tick
				// fire events. Values equal in ticks but different in Kind do not.
				if ((this._fecha_clase != value))
				{
					this.Onfecha_claseChanging(value);
					this.SendPropertyChanging();
					this._fecha_clase = value;
					this.SendPropertyChanged("fecha_clase");
					this.Onfecha_claseChanged();
				}
			}
		}
		
		/// <summary>
		/// A nullable NVarChar(MAX) column, so setting it from null to an empty string is a change
		/// and fires both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdentificacionCliente", DbType="NVarChar(MAX)")]
		public string IdentificacionCliente
		{
			get
			{
				return this._IdentificacionCliente;
			}
			set
			{
				if ((this._IdentificacionCliente != value))
				{
					this.OnIdentificacionClienteChanging(value);
					this.SendPropertyChanging();
					this._IdentificacionCliente = value;
					this.SendPropertyChanged("IdentificacionCliente");
					this.OnIdentificacionClienteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intensidad", DbType="NVarChar(MAX)")]
		public string intensidad
		{
			get
			{
				return this._intensidad;
			}
			set
			{
				if ((this._intensidad != value))
				{
					this.OnintensidadChanging(value);
					this.SendPropertyChanging();
					this._intensidad = value;
					this.SendPropertyChanged("intensidad");
					this.OnintensidadChanged();
				}
			}
		}
		
		/// <summary>
		/// megas_utilizadas and tiq_utilizados are Int NOT NULL values taken as read from the view.
		/// Their setters accept any int, including negatives.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_megas_utilizadas", DbType="Int NOT NULL")]
		public int megas_utilizadas
		{
			get
			{
				return this._megas_utilizadas;
			}
			set
			{
				if ((this._megas_utilizadas != value))
				{
					this.Onmegas_utilizadasChanging(value);
					this.SendPropertyChanging();
					this._megas_utilizadas = value;
					this.SendPropertyChanged("megas_utilizadas");
					this.Onmegas_utilizadasChanged();
				}
			}
		}
		
		/// <summary>
		/// This nombre belongs to this view alone and shares only its name with the nombre column
		/// of vw_ListaClase.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nombre", DbType="NVarChar(MAX)")]
		public string nombre
		{
			get
			{
				return this._nombre;
			}
			set
			{
				if ((this._nombre != value))
				{
					this.OnnombreChanging(value);
					this.SendPropertyChanging();
					this._nombre = value;
					this.SendPropertyChanged("nombre");
					this.OnnombreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strNombre", DbType="NVarChar(MAX)")]
		public string suc_strNombre
		{
			get
			{
				return this._suc_strNombre;
			}
			set
			{
				if ((this._suc_strNombre != value))
				{
					this.Onsuc_strNombreChanging(value);
					this.SendPropertyChanging();
					this._suc_strNombre = value;
					this.SendPropertyChanged("suc_strNombre");
					this.Onsuc_strNombreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tiq_utilizados", DbType="Int NOT NULL")]
		public int tiq_utilizados
		{
			get
			{
				return this._tiq_utilizados;
			}
			set
			{
				if ((this._tiq_utilizados != value))
				{
					this.Ontiq_utilizadosChanging(value);
					this.SendPropertyChanging();
					this._tiq_utilizados = value;
					this.SendPropertyChanged("tiq_utilizados");
					this.Ontiq_utilizadosChanged();
				}
			}
		}
		
		/// <summary>
		/// String columns such as ubi_reserva and url_imagen pass through untouched, with no
		/// trimming, validation or format check on assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ubi_reserva", DbType="NVarChar(MAX)")]
		public string ubi_reserva
		{
			get
			{
				return this._ubi_reserva;
			}
			set
			{
				if ((this._ubi_reserva != value))
				{
					this.Onubi_reservaChanging(value);
					this.SendPropertyChanging();
					this._ubi_reserva = value;
					this.SendPropertyChanged("ubi_reserva");
					this.Onubi_reservaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_url_imagen", DbType="NVarChar(MAX)")]
		public string url_imagen
		{
			get
			{
				return this._url_imagen;
			}
			set
			{
				// This is the last column, and its setter follows the same order as every other
				// one. Adding a column means repeating the attribute, the field, the hook pair and
				// the guarded setter in full.
				if ((this._url_imagen != value))
				{
					this.Onurl_imagenChanging(value);
					this.SendPropertyChanging();
					this._url_imagen = value;
					this.SendPropertyChanged("url_imagen");
					this.Onurl_imagenChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Invoked once per real change, before the field is written. When nothing subscribes, it
		/// returns at once.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// The string passed in is the property-name literal from each setter. Renaming a property
		/// therefore requires changing that literal too, or listeners will receive the old name.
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
