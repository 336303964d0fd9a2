/*
 * Maps the dbo.vw_DatosRecibo view for LINQ to SQL as twenty columns: an integer cdreserva, client
 * name parts, plan fields, six required DateTime values, and integer counters. No column is marked
 * as a primary key, so LINQ to SQL can query the view and build rows but refuses to insert, update
 * or delete them through SubmitChanges. Each property has a backing field, a pair of partial
 * Changing and Changed hooks, and a setter that returns on an equal value and otherwise calls the
 * Changing hook, raises PropertyChanging, stores, raises PropertyChanged and calls the Changed
 * hook.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vw_DatosRecibo")]
	public partial class vw_DatosRecibo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// A plain NOT NULL integer with no key or identity flag; nothing in this mapping treats it
		/// as unique.
		/// </summary>
		private int _cdreserva;
		
		/// <summary>
		/// The three name parts are separate nullable NVarChar(MAX) columns; the class never joins
		/// them, so building a full name, and handling any null part, falls to the caller.
		/// </summary>
		private string _cli_nombres;
		
		private string _cli_primer_apellido;
		
		private string _cli_segundo_apellido;
		
		private string _descripcion_plan;
		
		/// <summary>
		/// Held as one free-form string, not parsed into days or a count; its format comes from the
		/// view.
		/// </summary>
		private string _dias_disponibles_plan;
		
		/// <summary>
		/// Six required DateTime columns follow; each is NOT NULL in the mapping, so loaded rows
		/// always have values, and the fields on a new instance start at DateTime.MinValue.
		/// </summary>
		private System.DateTime _fecha_clase;
		
		private System.DateTime _fecha_maxima_cancelacion;
		
		private System.DateTime _fecha_ultima_reserva;
		
		private System.DateTime _fecha_vigencia_plan;
		
		/// <summary>
		/// hora and hora_fin are full DateTime values like the date columns, so comparisons and
		/// formatting see their date part as well as the time.
		/// </summary>
		private System.DateTime _hora;
		
		private System.DateTime _hora_fin;
		
		private string _intensidad;
		
		/// <summary>
		/// The integer counters are NOT NULL and held exactly as the view returns them; this class
		/// computes no difference between them and enforces no range.
		/// </summary>
		private int _megas_utilizadas;
		
		private int _megas_vigentes_al_reservar;
		
		private string _nombre;
		
		private string _profesor;
		
		private string _tipo_plan;
		
		private int _tiq_vigentes_al_reservar;
		
		private string _ubi_reserva;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncdreservaChanging(int value);
    partial void OncdreservaChanged();
    partial void Oncli_nombresChanging(string value);
    partial void Oncli_nombresChanged();
    partial void Oncli_primer_apellidoChanging(string value);
    partial void Oncli_primer_apellidoChanged();
    partial void Oncli_segundo_apellidoChanging(string value);
    partial void Oncli_segundo_apellidoChanged();
    partial void Ondescripcion_planChanging(string value);
    partial void Ondescripcion_planChanged();
    partial void Ondias_disponibles_planChanging(string value);
    partial void Ondias_disponibles_planChanged();
    partial void Onfecha_claseChanging(System.DateTime value);
    partial void Onfecha_claseChanged();
    partial void Onfecha_maxima_cancelacionChanging(System.DateTime value);
    partial void Onfecha_maxima_cancelacionChanged();
    partial void Onfecha_ultima_reservaChanging(System.DateTime value);
    partial void Onfecha_ultima_reservaChanged();
    partial void Onfecha_vigencia_planChanging(System.DateTime value);
    partial void Onfecha_vigencia_planChanged();
    partial void OnhoraChanging(System.DateTime value);
    partial void OnhoraChanged();
    partial void Onhora_finChanging(System.DateTime value);
    partial void Onhora_finChanged();
    partial void OnintensidadChanging(string value);
    partial void OnintensidadChanged();
    partial void Onmegas_utilizadasChanging(int value);
    partial void Onmegas_utilizadasChanged();
    partial void Onmegas_vigentes_al_reservarChanging(int value);
    partial void Onmegas_vigentes_al_reservarChanged();
    partial void OnnombreChanging(string value);
    partial void OnnombreChanged();
    partial void OnprofesorChanging(string value);
    partial void OnprofesorChanged();
    partial void Ontipo_planChanging(string value);
    partial void Ontipo_planChanged();
    partial void Ontiq_vigentes_al_reservarChanging(int value);
    partial void Ontiq_vigentes_al_reservarChanged();
    partial void Onubi_reservaChanging(string value);
    partial void Onubi_reservaChanged();
    #endregion
		
		/// <summary>
		/// With no EntitySets to build, the constructor only calls the optional OnCreated hook,
		/// where a partial part may set defaults.
		/// </summary>
		public vw_DatosRecibo()
		{
			OnCreated();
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
				// Equal values return early, so assigning the value already held never calls the
				// hooks or raises events.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_nombres", DbType="NVarChar(MAX)")]
		public string cli_nombres
		{
			get
			{
				return this._cli_nombres;
			}
			set
			{
				// Strings compare by content through string !=; null to null is equal, and null to
				// any text is a change that raises both events.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descripcion_plan", DbType="NVarChar(MAX)")]
		public string descripcion_plan
		{
			get
			{
				return this._descripcion_plan;
			}
			set
			{
				if ((this._descripcion_plan != value))
				{
					this.Ondescripcion_planChanging(value);
					this.SendPropertyChanging();
					this._descripcion_plan = value;
					this.SendPropertyChanged("descripcion_plan");
					this.Ondescripcion_planChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dias_disponibles_plan", DbType="NVarChar(MAX)")]
		public string dias_disponibles_plan
		{
			get
			{
				return this._dias_disponibles_plan;
			}
			set
			{
				if ((this._dias_disponibles_plan != value))
				{
					// The hook sees the incoming value before the field changes, so a partial
					// implementation can inspect it or reject it by throwing; a throw here leaves
					// the field unchanged and raises no events.
					this.Ondias_disponibles_planChanging(value);
					this.SendPropertyChanging();
					this._dias_disponibles_plan = value;
					this.SendPropertyChanged("dias_disponibles_plan");
					this.Ondias_disponibles_planChanged();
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
				if ((this._fecha_clase != value))
				{
					this.Onfecha_claseChanging(value);
					// PropertyChanging is raised before the store, so listeners can still read the
					// old fecha_clase; PropertyChanged follows once the new value is in place.
					this.SendPropertyChanging();
					this._fecha_clase = value;
					this.SendPropertyChanged("fecha_clase");
					this.Onfecha_claseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_maxima_cancelacion", DbType="DateTime NOT NULL")]
		public System.DateTime fecha_maxima_cancelacion
		{
			get
			{
				return this._fecha_maxima_cancelacion;
			}
			set
			{
				if ((this._fecha_maxima_cancelacion != value))
				{
					this.Onfecha_maxima_cancelacionChanging(value);
					this.SendPropertyChanging();
					// Assigned directly with no check against fecha_clase or any other date, so
					// this class does not enforce any order between the dates.
					this._fecha_maxima_cancelacion = value;
					this.SendPropertyChanged("fecha_maxima_cancelacion");
					this.Onfecha_maxima_cancelacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_ultima_reserva", DbType="DateTime NOT NULL")]
		public System.DateTime fecha_ultima_reserva
		{
			get
			{
				return this._fecha_ultima_reserva;
			}
			set
			{
				if ((this._fecha_ultima_reserva != value))
				{
					this.Onfecha_ultima_reservaChanging(value);
					this.SendPropertyChanging();
					this._fecha_ultima_reserva = value;
					this.SendPropertyChanged("fecha_ultima_reserva");
					this.Onfecha_ultima_reservaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_vigencia_plan", DbType="DateTime NOT NULL")]
		public System.DateTime fecha_vigencia_plan
		{
			get
			{
				return this._fecha_vigencia_plan;
			}
			set
			{
				if ((this._fecha_vigencia_plan != value))
				{
					this.Onfecha_vigencia_planChanging(value);
					this.SendPropertyChanging();
					this._fecha_vigencia_plan = value;
					this.SendPropertyChanged("fecha_vigencia_plan");
					this.Onfecha_vigencia_planChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hora", DbType="DateTime NOT NULL")]
		public System.DateTime hora
		{
			get
			{
				return this._hora;
			}
			set
			{
				// Equality is on ticks, so a value that differs only in DateTimeKind counts as
				// unchanged and raises nothing.
				if ((this._hora != value))
				{
					this.OnhoraChanging(value);
					this.SendPropertyChanging();
					this._hora = value;
					this.SendPropertyChanged("hora");
					this.OnhoraChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hora_fin", DbType="DateTime NOT NULL")]
		public System.DateTime hora_fin
		{
			get
			{
				return this._hora_fin;
			}
			set
			{
				if ((this._hora_fin != value))
				{
					this.Onhora_finChanging(value);
					this.SendPropertyChanging();
					this._hora_fin = value;
					// The name passed must match the property exactly, because PropertyChanged
					// listeners such as data bindings use it to find which value to reread.
					this.SendPropertyChanged("hora_fin");
					this.Onhora_finChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_megas_utilizadas", DbType="Int NOT NULL")]
		public int megas_utilizadas
		{
			get
			{
				return this._megas_utilizadas;
			}
			set
			{
				// Int comparison is exact: going from 5 to 5 stops here, while 5 to 6 runs the
				// full hook and event sequence.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_megas_vigentes_al_reservar", DbType="Int NOT NULL")]
		public int megas_vigentes_al_reservar
		{
			get
			{
				return this._megas_vigentes_al_reservar;
			}
			set
			{
				if ((this._megas_vigentes_al_reservar != value))
				{
					// megas_vigentes_al_reservar and megas_utilizadas are stored independently, so
					// setting one never updates the other.
					this.Onmegas_vigentes_al_reservarChanging(value);
					this.SendPropertyChanging();
					this._megas_vigentes_al_reservar = value;
					this.SendPropertyChanged("megas_vigentes_al_reservar");
					this.Onmegas_vigentes_al_reservarChanged();
				}
			}
		}
		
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
					// nombre is a separate column from cli_nombres; each setter touches only its
					// own field and raises events only under its own name.
					this.OnnombreChanging(value);
					this.SendPropertyChanging();
					this._nombre = value;
					this.SendPropertyChanged("nombre");
					this.OnnombreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_profesor", DbType="NVarChar(MAX)")]
		public string profesor
		{
			get
			{
				return this._profesor;
			}
			set
			{
				if ((this._profesor != value))
				{
					this.OnprofesorChanging(value);
					this.SendPropertyChanging();
					this._profesor = value;
					this.SendPropertyChanged("profesor");
					this.OnprofesorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipo_plan", DbType="NVarChar(MAX)")]
		public string tipo_plan
		{
			get
			{
				return this._tipo_plan;
			}
			set
			{
				if ((this._tipo_plan != value))
				{
					this.Ontipo_planChanging(value);
					this.SendPropertyChanging();
					this._tipo_plan = value;
					this.SendPropertyChanged("tipo_plan");
					this.Ontipo_planChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tiq_vigentes_al_reservar", DbType="Int NOT NULL")]
		public int tiq_vigentes_al_reservar
		{
			get
			{
				return this._tiq_vigentes_al_reservar;
			}
			set
			{
				if ((this._tiq_vigentes_al_reservar != value))
				{
					// tiq_vigentes_al_reservar follows the same sequence and, like the other
					// counters, accepts any int, including zero or negative values.
					this.Ontiq_vigentes_al_reservarChanging(value);
					this.SendPropertyChanging();
					this._tiq_vigentes_al_reservar = value;
					this.SendPropertyChanged("tiq_vigentes_al_reservar");
					this.Ontiq_vigentes_al_reservarChanged();
				}
			}
		}
		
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
					// Like every setter here, this raises PropertyChanged with a literal name, so
					// renaming the property means changing this string too.
					this.SendPropertyChanged("ubi_reserva");
					this.Onubi_reservaChanged();
				}
			}
		}
		
		/// <summary>
		/// Both events start with no subscribers; the Send methods below check for null before
		/// raising, so the setters work with no listeners.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every PropertyChanging raised by this class uses the same shared args, so a handler
		/// cannot tell which of the twenty properties is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// Raised with a new args object carrying the property name, after the field has been
			// updated.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
