/*
 * Maps one row of the dbo.gim_clases table to an object for LINQ to SQL, with one backing field
 * and one column-mapped property per column. Each setter compares the incoming value with the
 * stored one and, only when they differ, raises PropertyChanging, stores the value, then raises
 * PropertyChanged with the property's name. Both events go through the two protected helpers at
 * the end of the class. LINQ to SQL uses the changing notification to record that the object is
 * about to change before the old value is overwritten, so the order inside every setter matters.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.ComponentModel;


	/// <summary>
	/// Binds the class to the table; without this attribute a DataContext cannot use the type as an
	/// entity.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_clases")]
	public class gim_clases : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One args instance is shared by all objects and all properties, so a PropertyChanging
		/// handler cannot learn from the args which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		/// <summary>
		/// Backing fields are named in each ColumnAttribute's Storage, so LINQ to SQL reads and
		/// writes them directly when loading rows, without going through the setters or raising
		/// events.
		/// </summary>
		private int _cdclase;
		
		private int _cdgimnasio;
		
		private string _nombre;
		
		private int? _min_puntos;
		
		private string _intensidad_alta;
		
		private string _intensidad_media;
		
		private string _intensidad_baja;
		
		private int? _porcentaje_cancelacion;
		
		private int? _cupo_maximo;
		
		private int? _tiempo_maximo_reserva;
		
		private int? _horas_anticipa_reserva;
		
		private int _estado;
		
		private int? _num_reservas;
		
		private string _slug;
		
		private int? _tipo_clase;
		
		private string _url_imagen;
		
		private int? _cla_modificado;
		
		private bool? _prueba;
		
		private int? _num_FilasPosiciones;
		
		private int? _num_ColumnasPosiciones;
		
		private bool? _requierePosicion;
		
		private int? _cdsucursal;
		
		private bool? _bool_modificado_replica;
		
		private string _bits_replica;
		
		private int? _horas_anticipa_reserva_Finaliza;
		
		private int? _intZona;
		
		private int? _idMonitoresDeEntrenamiento;
		
		private int? _intValor_Reserva_Cliente_SinPlan_o_Tiquetes;
		
		private string _str_posiciones_bloqueadas;
		
		/// <summary>
		/// Raised before a field is overwritten; subscribers see the object still holding its old
		/// value.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the field is updated, carrying the exact property name, so bindings can
		/// refresh just that property.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		public gim_clases()
		{
		}
		
		/// <summary>
		/// Together with cdgimnasio this forms a two-column primary key. IsDbGenerated means the
		/// database supplies the identity value on insert, and AutoSync.OnInsert makes LINQ to SQL
		/// copy that value back into _cdclase after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cdclase", AutoSync = global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public int cdclase
		{
			get
			{
				return this._cdclase;
			}
			set
			{
				// Assigning the value already stored is a no-op, so no events fire and the object
				// is not marked as changed.
				if ((this._cdclase != value))
				{
					// Must run before the assignment; if it ran after, a change tracker would
					// capture the new value as the original.
					this.SendPropertyChanging();
					this._cdclase = value;
					this.SendPropertyChanged("cdclase");
				}
			}
		}
		
		/// <summary>
		/// The second half of the composite key; unlike cdclase it is not generated by the
		/// database, so it must be set before the row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false records the NOT NULL column in the mapping, but the setter itself
		/// accepts null and stores it without complaint.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nombre", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string nombre
		{
			get
			{
				return this._nombre;
			}
			set
			{
				// The string != operator compares contents, so assigning an equal but distinct
				// string instance raises no events.
				if ((this._nombre != value))
				{
					this.SendPropertyChanging();
					this._nombre = value;
					this.SendPropertyChanged("nombre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_min_puntos", DbType="Int")]
		public int? min_puntos
		{
			get
			{
				return this._min_puntos;
			}
			set
			{
				// The comparison is lifted over int?: null to null counts as equal and raises
				// nothing, while null to 3 counts as different. For example, setting 3 when 3 is
				// stored does nothing; setting 3 when null is stored raises PropertyChanging,
				// stores 3, then raises PropertyChanged with "min_puntos".
				if ((this._min_puntos != value))
				{
					this.SendPropertyChanging();
					this._min_puntos = value;
					this.SendPropertyChanged("min_puntos");
				}
			}
		}
		
		/// <summary>
		/// Like the other two intensidad columns, this is declared NOT NULL VarChar(100), so null
		/// must not reach the database for it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intensidad_alta", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string intensidad_alta
		{
			get
			{
				return this._intensidad_alta;
			}
			set
			{
				if ((this._intensidad_alta != value))
				{
					this.SendPropertyChanging();
					this._intensidad_alta = value;
					this.SendPropertyChanged("intensidad_alta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intensidad_media", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string intensidad_media
		{
			get
			{
				return this._intensidad_media;
			}
			set
			{
				if ((this._intensidad_media != value))
				{
					this.SendPropertyChanging();
					this._intensidad_media = value;
					this.SendPropertyChanged("intensidad_media");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intensidad_baja", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string intensidad_baja
		{
			get
			{
				return this._intensidad_baja;
			}
			set
			{
				if ((this._intensidad_baja != value))
				{
					this.SendPropertyChanging();
					this._intensidad_baja = value;
					this.SendPropertyChanged("intensidad_baja");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_porcentaje_cancelacion", DbType="Int")]
		public int? porcentaje_cancelacion
		{
			get
			{
				return this._porcentaje_cancelacion;
			}
			set
			{
				if ((this._porcentaje_cancelacion != value))
				{
					this.SendPropertyChanging();
					this._porcentaje_cancelacion = value;
					this.SendPropertyChanged("porcentaje_cancelacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cupo_maximo", DbType="Int")]
		public int? cupo_maximo
		{
			get
			{
				return this._cupo_maximo;
			}
			set
			{
				if ((this._cupo_maximo != value))
				{
					this.SendPropertyChanging();
					this._cupo_maximo = value;
					this.SendPropertyChanged("cupo_maximo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tiempo_maximo_reserva", DbType="Int")]
		public int? tiempo_maximo_reserva
		{
			get
			{
				return this._tiempo_maximo_reserva;
			}
			set
			{
				if ((this._tiempo_maximo_reserva != value))
				{
					this.SendPropertyChanging();
					this._tiempo_maximo_reserva = value;
					this.SendPropertyChanged("tiempo_maximo_reserva");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_horas_anticipa_reserva", DbType="Int")]
		public int? horas_anticipa_reserva
		{
			get
			{
				return this._horas_anticipa_reserva;
			}
			set
			{
				if ((this._horas_anticipa_reserva != value))
				{
					this.SendPropertyChanging();
					this._horas_anticipa_reserva = value;
					this.SendPropertyChanged("horas_anticipa_reserva");
				}
			}
		}
		
		/// <summary>
		/// A non-nullable int, so a new instance holds 0 here until a value is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="Int NOT NULL")]
		public int estado
		{
			get
			{
				return this._estado;
			}
			set
			{
				if ((this._estado != value))
				{
					this.SendPropertyChanging();
					this._estado = value;
					this.SendPropertyChanged("estado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_reservas", DbType="Int")]
		public int? num_reservas
		{
			get
			{
				return this._num_reservas;
			}
			set
			{
				if ((this._num_reservas != value))
				{
					this.SendPropertyChanging();
					this._num_reservas = value;
					this.SendPropertyChanged("num_reservas");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_slug", DbType="VarChar(100)")]
		public string slug
		{
			get
			{
				return this._slug;
			}
			set
			{
				if ((this._slug != value))
				{
					this.SendPropertyChanging();
					this._slug = value;
					this.SendPropertyChanged("slug");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipo_clase", DbType="Int")]
		public int? tipo_clase
		{
			get
			{
				return this._tipo_clase;
			}
			set
			{
				if ((this._tipo_clase != value))
				{
					this.SendPropertyChanging();
					this._tipo_clase = value;
					this.SendPropertyChanged("tipo_clase");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_url_imagen", DbType="VarChar(255)")]
		public string url_imagen
		{
			get
			{
				return this._url_imagen;
			}
			set
			{
				if ((this._url_imagen != value))
				{
					this.SendPropertyChanging();
					this._url_imagen = value;
					this.SendPropertyChanged("url_imagen");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cla_modificado", DbType="Int")]
		public int? cla_modificado
		{
			get
			{
				return this._cla_modificado;
			}
			set
			{
				if ((this._cla_modificado != value))
				{
					this.SendPropertyChanging();
					this._cla_modificado = value;
					this.SendPropertyChanged("cla_modificado");
				}
			}
		}
		
		/// <summary>
		/// A nullable bool mapped to a Bit column; the three states null, false and true are stored
		/// as distinct values, and moving between any two of them raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prueba", DbType="Bit")]
		public bool? prueba
		{
			get
			{
				return this._prueba;
			}
			set
			{
				if ((this._prueba != value))
				{
					this.SendPropertyChanging();
					this._prueba = value;
					this.SendPropertyChanged("prueba");
				}
			}
		}
		
		/// <summary>
		/// Together with num_ColumnasPosiciones this holds a pair of counts; both are nullable and
		/// independent, and no setter checks that they agree or are positive.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_FilasPosiciones", DbType="Int")]
		public int? num_FilasPosiciones
		{
			get
			{
				return this._num_FilasPosiciones;
			}
			set
			{
				if ((this._num_FilasPosiciones != value))
				{
					this.SendPropertyChanging();
					this._num_FilasPosiciones = value;
					this.SendPropertyChanged("num_FilasPosiciones");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_ColumnasPosiciones", DbType="Int")]
		public int? num_ColumnasPosiciones
		{
			get
			{
				return this._num_ColumnasPosiciones;
			}
			set
			{
				if ((this._num_ColumnasPosiciones != value))
				{
					this.SendPropertyChanging();
					this._num_ColumnasPosiciones = value;
					this.SendPropertyChanged("num_ColumnasPosiciones");
				}
			}
		}
		
		/// <summary>
		/// Stored as bool?, so a reader must decide how to treat null; this class does not default
		/// it to false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_requierePosicion", DbType="Bit")]
		public bool? requierePosicion
		{
			get
			{
				return this._requierePosicion;
			}
			set
			{
				if ((this._requierePosicion != value))
				{
					this.SendPropertyChanging();
					this._requierePosicion = value;
					this.SendPropertyChanged("requierePosicion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdsucursal", DbType="Int")]
		public int? cdsucursal
		{
			get
			{
				return this._cdsucursal;
			}
			set
			{
				if ((this._cdsucursal != value))
				{
					this.SendPropertyChanging();
					this._cdsucursal = value;
					this.SendPropertyChanged("cdsucursal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica", DbType="Bit")]
		public bool? bool_modificado_replica
		{
			get
			{
				return this._bool_modificado_replica;
			}
			set
			{
				if ((this._bool_modificado_replica != value))
				{
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
				}
			}
		}
		
		/// <summary>
		/// One of the few NOT NULL string columns in this table, limited to 50 characters by the
		/// mapping; the setter does not check length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string bits_replica
		{
			get
			{
				return this._bits_replica;
			}
			set
			{
				if ((this._bits_replica != value))
				{
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_horas_anticipa_reserva_Finaliza", DbType="Int")]
		public int? horas_anticipa_reserva_Finaliza
		{
			get
			{
				return this._horas_anticipa_reserva_Finaliza;
			}
			set
			{
				if ((this._horas_anticipa_reserva_Finaliza != value))
				{
					this.SendPropertyChanging();
					this._horas_anticipa_reserva_Finaliza = value;
					this.SendPropertyChanged("horas_anticipa_reserva_Finaliza");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intZona", DbType="Int")]
		public int? intZona
		{
			get
			{
				return this._intZona;
			}
			set
			{
				if ((this._intZona != value))
				{
					this.SendPropertyChanging();
					this._intZona = value;
					this.SendPropertyChanged("intZona");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idMonitoresDeEntrenamiento", DbType="Int")]
		public int? idMonitoresDeEntrenamiento
		{
			get
			{
				return this._idMonitoresDeEntrenamiento;
			}
			set
			{
				if ((this._idMonitoresDeEntrenamiento != value))
				{
					this.SendPropertyChanging();
					this._idMonitoresDeEntrenamiento = value;
					this.SendPropertyChanged("idMonitoresDeEntrenamiento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intValor_Reserva_Cliente_SinPlan_o_Tiquetes", DbType="Int")]
		public int? intValor_Reserva_Cliente_SinPlan_o_Tiquetes
		{
			get
			{
				return this._intValor_Reserva_Cliente_SinPlan_o_Tiquetes;
			}
			set
			{
				if ((this._intValor_Reserva_Cliente_SinPlan_o_Tiquetes != value))
				{
					this.SendPropertyChanging();
					this._intValor_Reserva_Cliente_SinPlan_o_Tiquetes = value;
					this.SendPropertyChanged("intValor_Reserva_Cliente_SinPlan_o_Tiquetes");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) has no declared length limit, unlike the other string columns here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_str_posiciones_bloqueadas", DbType="VarChar(MAX)")]
		public string str_posiciones_bloqueadas
		{
			get
			{
				return this._str_posiciones_bloqueadas;
			}
			set
			{
				if ((this._str_posiciones_bloqueadas != value))
				{
					this.SendPropertyChanging();
					this._str_posiciones_bloqueadas = value;
					this.SendPropertyChanged("str_posiciones_bloqueadas");
				}
			}
		}
		
		/// <summary>
		/// Virtual so a derived class can add work or suppress the notification. It is invoked from
		/// every setter before the field changes.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the method does nothing, so entities used outside a DataContext
			// still work.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called from each setter after the field is updated, with that property's name as a
		/// literal string, so renaming a property also requires updating the string passed here.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new args object is created on each call because it carries the property name,
				// unlike the shared instance used for the changing event.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
