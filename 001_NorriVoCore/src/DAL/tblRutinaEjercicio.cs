/*
 * Maps one row of dbo.tblRutinaEjercicio to an object that LINQ to SQL reads and writes. The
 * object has column properties and three parent references: tblEjercicios, tblRutinaTipoEjercicio
 * and tblRutinas. Every column setter follows one order: return if the value is unchanged, run the
 * partial Changing hook, raise PropertyChanging, store the value, raise PropertyChanged, then run
 * the partial Changed hook. Each foreign-key column shares state with its reference. Once the
 * reference is loaded or assigned, writing the raw key throws, and setting the reference copies
 * the parent's key into the column. Reference setters also move this row out of the old parent's
 * child set and into the new parent's set, so both sides stay consistent.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System;
using System.ComponentModel;


namespace NorriVo.Core.DAL
{

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblRutinaEjercicio")]
	public partial class tblRutinaEjercicio : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name serves every PropertyChanging event.
		/// Raising the event therefore allocates nothing, and it never tells listeners which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKRutinaEjercicio;
		
		private int _intFKRutina;
		
		private int _intFKEjercicio;
		
		private int _intFKTipoEjercicio;
		
		private int _intEmpresa;
		
		private int _intDia;
		
		private int _intSecuencia;
		
		private int _intCircuito;
		
		/// <summary>
		/// Nullable fields back the columns declared without NOT NULL; null here stands for a
		/// database NULL.
		/// </summary>
		private System.Nullable<int> _intTiempo;
		
		private string _strIntensidad;
		
		/// <summary>
		/// _intPulso holds a string mapped to VarChar(50), and _intCarga below is mapped the same
		/// way.
		/// </summary>
		private string _intPulso;
		
		private System.Nullable<int> _intSeries;
		
		private System.Nullable<int> _intRepeticiones;
		
		private string _intCarga;
		
		private System.Nullable<double> _floPeso;
		
		private System.Nullable<int> _intVelocidad;
		
		private System.Nullable<int> _intDescanso;

        /// <summary>
        /// Each EntityRef holds one parent row. Its HasLoadedOrAssignedValue flag is what the
        /// matching foreign-key setter checks before it lets the raw key change.
        /// </summary>
        private EntityRef<tblEjercicios> _tblEjercicios;

        private EntityRef<tblRutinaTipoEjercicio> _tblRutinaTipoEjercicio;

        private EntityRef<tblRutinas> _tblRutinas;

        #region Constructors
        /// <summary>
        /// All three references start empty and unassigned, so the foreign-key columns can be set
        /// directly until a reference is loaded or assigned.
        /// </summary>
        public tblRutinaEjercicio()
		{
			this._tblEjercicios = default(EntityRef<tblEjercicios>);
			this._tblRutinaTipoEjercicio = default(EntityRef<tblRutinaTipoEjercicio>);
			this._tblRutinas = default(EntityRef<tblRutinas>);
			// This partial hook runs last, after the references exist. If no other part of the
			// class implements it, the call is dropped.
			OnCreated();
		}
		#endregion


		#region Column Mappings
		/// <summary>
		/// Identity primary key. IsDbGenerated means the database supplies the value on insert, and
		/// AutoSync.OnInsert copies it back into this property afterwards, so a new object reads 0
		/// until it is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKRutinaEjercicio", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKRutinaEjercicio
		{
			get
			{
				return this._intPKRutinaEjercicio;
			}
			set
			{
				// Equal values return early, so no hooks or events fire. This pattern and its
				// order repeat in every column setter below.
				if ((this._intPKRutinaEjercicio != value))
				{
					this.OnintPKRutinaEjercicioChanging(value);
					this.SendPropertyChanging();
					this._intPKRutinaEjercicio = value;
					this.SendPropertyChanged("intPKRutinaEjercicio");
					this.OnintPKRutinaEjercicioChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKRutina", DbType="Int NOT NULL")]
		public int intFKRutina
		{
			get
			{
				return this._intFKRutina;
			}
			set
			{
				if ((this._intFKRutina != value))
				{
					// Once tblRutinas has been loaded or assigned, the key belongs to that
					// reference. Changing the number directly would let the key and the reference
					// disagree, so the setter throws, and callers must assign tblRutinas instead.
					if (this._tblRutinas.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFKRutinaChanging(value);
					this.SendPropertyChanging();
					this._intFKRutina = value;
					this.SendPropertyChanged("intFKRutina");
					this.OnintFKRutinaChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKEjercicio", DbType="Int NOT NULL")]
		public int intFKEjercicio
		{
			get
			{
				return this._intFKEjercicio;
			}
			set
			{
				if ((this._intFKEjercicio != value))
				{
					// The same guard applies to the exercise key: after tblEjercicios is loaded or
					// assigned, change the exercise through that property, not this one.
					if (this._tblEjercicios.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFKEjercicioChanging(value);
					this.SendPropertyChanging();
					this._intFKEjercicio = value;
					this.SendPropertyChanged("intFKEjercicio");
					this.OnintFKEjercicioChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKTipoEjercicio", DbType="Int NOT NULL")]
		public int intFKTipoEjercicio
		{
			get
			{
				return this._intFKTipoEjercicio;
			}
			set
			{
				if ((this._intFKTipoEjercicio != value))
				{
					// The same guard applies against tblRutinaTipoEjercicio. That reference is
					// also set by the parent's attach and detach callbacks, so adding this row to
					// a type's child set locks this key as well.
					if (this._tblRutinaTipoEjercicio.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFKTipoEjercicioChanging(value);
					this.SendPropertyChanging();
					this._intFKTipoEjercicio = value;
					this.SendPropertyChanged("intFKTipoEjercicio");
					this.OnintFKTipoEjercicioChanged();
				}
			}
		}

		/// <summary>
		/// Here intEmpresa is a non-null int, while tblRutinaEjercicioCliente maps its intEmpresa
		/// column as nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int NOT NULL")]
		public int intEmpresa
		{
			get
			{
				return this._intEmpresa;
			}
			set
			{
				if ((this._intEmpresa != value))
				{
					this.OnintEmpresaChanging(value);
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
					this.OnintEmpresaChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDia", DbType="Int NOT NULL")]
		public int intDia
		{
			get
			{
				return this._intDia;
			}
			set
			{
				if ((this._intDia != value))
				{
					this.OnintDiaChanging(value);
					this.SendPropertyChanging();
					this._intDia = value;
					this.SendPropertyChanged("intDia");
					this.OnintDiaChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intSecuencia", DbType="Int NOT NULL")]
		public int intSecuencia
		{
			get
			{
				return this._intSecuencia;
			}
			set
			{
				if ((this._intSecuencia != value))
				{
					this.OnintSecuenciaChanging(value);
					this.SendPropertyChanging();
					this._intSecuencia = value;
					this.SendPropertyChanged("intSecuencia");
					this.OnintSecuenciaChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCircuito", DbType="Int NOT NULL")]
		public int intCircuito
		{
			get
			{
				return this._intCircuito;
			}
			set
			{
				if ((this._intCircuito != value))
				{
					this.OnintCircuitoChanging(value);
					this.SendPropertyChanging();
					this._intCircuito = value;
					this.SendPropertyChanged("intCircuito");
					this.OnintCircuitoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempo", DbType="Int")]
		public System.Nullable<int> intTiempo
		{
			get
			{
				return this._intTiempo;
			}
			set
			{
				// This is a lifted comparison on int?: null against 5 counts as a change, but null
				// against null does not, so clearing an already-null value raises nothing.
				if ((this._intTiempo != value))
				{
					this.OnintTiempoChanging(value);
					this.SendPropertyChanging();
					this._intTiempo = value;
					this.SendPropertyChanged("intTiempo");
					this.OnintTiempoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIntensidad", DbType="VarChar(255)")]
		public string strIntensidad
		{
			get
			{
				return this._strIntensidad;
			}
			set
			{
				// String != compares contents, so assigning an equal string held in a different
				// instance raises no events.
				if ((this._strIntensidad != value))
				{
					this.OnstrIntensidadChanging(value);
					this.SendPropertyChanging();
					this._strIntensidad = value;
					this.SendPropertyChanged("strIntensidad");
					this.OnstrIntensidadChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPulso", DbType="VarChar(50)")]
		public string intPulso
		{
			get
			{
				return this._intPulso;
			}
			set
			{
				if ((this._intPulso != value))
				{
					this.OnintPulsoChanging(value);
					this.SendPropertyChanging();
					this._intPulso = value;
					this.SendPropertyChanged("intPulso");
					this.OnintPulsoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intSeries", DbType="Int")]
		public System.Nullable<int> intSeries
		{
			get
			{
				return this._intSeries;
			}
			set
			{
				if ((this._intSeries != value))
				{
					this.OnintSeriesChanging(value);
					this.SendPropertyChanging();
					this._intSeries = value;
					this.SendPropertyChanged("intSeries");
					this.OnintSeriesChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intRepeticiones", DbType="Int")]
		public System.Nullable<int> intRepeticiones
		{
			get
			{
				return this._intRepeticiones;
			}
			set
			{
				if ((this._intRepeticiones != value))
				{
					this.OnintRepeticionesChanging(value);
					this.SendPropertyChanging();
					this._intRepeticiones = value;
					this.SendPropertyChanged("intRepeticiones");
					this.OnintRepeticionesChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCarga", DbType="VarChar(50)")]
		public string intCarga
		{
			get
			{
				return this._intCarga;
			}
			set
			{
				if ((this._intCarga != value))
				{
					this.OnintCargaChanging(value);
					this.SendPropertyChanging();
					this._intCarga = value;
					this.SendPropertyChanged("intCarga");
					this.OnintCargaChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_floPeso", DbType="Float")]
		public System.Nullable<double> floPeso
		{
			get
			{
				return this._floPeso;
			}
			set
			{
				if ((this._floPeso != value))
				{
					this.OnfloPesoChanging(value);
					this.SendPropertyChanging();
					this._floPeso = value;
					this.SendPropertyChanged("floPeso");
					this.OnfloPesoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intVelocidad", DbType="Int")]
		public System.Nullable<int> intVelocidad
		{
			get
			{
				return this._intVelocidad;
			}
			set
			{
				if ((this._intVelocidad != value))
				{
					this.OnintVelocidadChanging(value);
					this.SendPropertyChanging();
					this._intVelocidad = value;
					this.SendPropertyChanged("intVelocidad");
					this.OnintVelocidadChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDescanso", DbType="Int")]
		public System.Nullable<int> intDescanso
		{
			get
			{
				return this._intDescanso;
			}
			set
			{
				if ((this._intDescanso != value))
				{
					this.OnintDescansoChanging(value);
					this.SendPropertyChanging();
					this._intDescanso = value;
					this.SendPropertyChanged("intDescanso");
					this.OnintDescansoChanged();
				}
			}
		}
		#endregion


		#region Children
		/// <summary>
		/// Foreign-key association: ThisKey intFKEjercicio matches intPkEjercicio on tblEjercicios.
		/// The getter returns the referenced exercise row, or null when there is none.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEjercicios_tblRutinaEjercicio", Storage="_tblEjercicios", ThisKey="intFKEjercicio", OtherKey="intPkEjercicio", IsForeignKey=true)]
		public tblEjercicios tblEjercicios
		{
			get
			{
				return this._tblEjercicios.Entity;
			}
			set
			{
				tblEjercicios previousValue = this._tblEjercicios.Entity;
				// The body runs when the target differs or when the reference was never loaded or
				// assigned. For example, on a fresh object, tblEjercicios = null still enters; it
				// sets the key to 0 and marks the reference assigned, after which writing
				// intFKEjercicio throws.
				if (((previousValue != value) 
							|| (this._tblEjercicios.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's child set is updated,
						// so this row no longer points at that parent while it is being removed.
						this._tblEjercicios.Entity = null;
						previousValue.tblRutinaEjercicio.Remove(this);
					}
					this._tblEjercicios.Entity = value;
					if ((value != null))
					{
						// Adding this row to the new parent's child set keeps the parent side in
						// step. The key is then copied from the parent, so a parent not yet
						// inserted passes on whatever its key currently holds, which is 0 for a
						// new object.
						value.tblRutinaEjercicio.Add(this);
						this._intFKEjercicio = value.intPkEjercicio;
					}
					else
					{
						// With no parent, the key falls back to default(int), which is 0.
						this._intFKEjercicio = default(int);
					}
					this.SendPropertyChanged("tblEjercicios");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for the exercise type. Here the parent's callbacks are shown in
		/// tblRutinaTipoEjercicio, which makes the round trip traceable.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRutinaTipoEjercicio_tblRutinaEjercicio", Storage="_tblRutinaTipoEjercicio", ThisKey="intFKTipoEjercicio", OtherKey="intPKRutinaTipoEjercicio", IsForeignKey=true)]
		public tblRutinaTipoEjercicio tblRutinaTipoEjercicio
		{
			get
			{
				return this._tblRutinaTipoEjercicio.Entity;
			}
			set
			{
				tblRutinaTipoEjercicio previousValue = this._tblRutinaTipoEjercicio.Entity;
				if (((previousValue != value) 
							|| (this._tblRutinaTipoEjercicio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity must be null before Remove runs. Remove calls
						// detach_tblRutinaEjercicio, which sets this property to null; because
						// Entity is already null and the reference counts as assigned, that nested
						// call finds no change and returns instead of recursing.
						this._tblRutinaTipoEjercicio.Entity = null;
						previousValue.tblRutinaEjercicio.Remove(this);
					}
					this._tblRutinaTipoEjercicio.Entity = value;
					if ((value != null))
					{
						// Add calls the parent's attach_tblRutinaEjercicio, which assigns this
						// same parent to this property again. Entity was set on the line above, so
						// the nested call sees an equal, assigned value and does nothing.
						value.tblRutinaEjercicio.Add(this);
						this._intFKTipoEjercicio = value.intPKRutinaTipoEjercicio;
					}
					else
					{
						this._intFKTipoEjercicio = default(int);
					}
					this.SendPropertyChanged("tblRutinaTipoEjercicio");
				}
			}
		}
		
		/// <summary>
		/// Association to the routine row: intFKRutina matches intPKRutina on tblRutinas.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRutinas_tblRutinaEjercicio", Storage="_tblRutinas", ThisKey="intFKRutina", OtherKey="intPKRutina", IsForeignKey=true)]
		public tblRutinas tblRutinas
		{
			get
			{
				return this._tblRutinas.Entity;
			}
			set
			{
				tblRutinas previousValue = this._tblRutinas.Entity;
				if (((previousValue != value) 
							|| (this._tblRutinas.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblRutinas.Entity = null;
						previousValue.tblRutinaEjercicio.Remove(this);
					}
					this._tblRutinas.Entity = value;
					if ((value != null))
					{
						value.tblRutinaEjercicio.Add(this);
						// This copy keeps intFKRutina equal to the parent's key, so assigning the
						// parent is enough to set the column.
						this._intFKRutina = value.intPKRutina;
					}
					else
					{
						this._intFKRutina = default(int);
					}
					this.SendPropertyChanged("tblRutinas");
				}
			}
		}
		#endregion
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before every change, with the shared empty-name args. The method is virtual, so a
		/// subclass can change or extend the notification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after a change, with a new args object that names the property. When nobody has
		/// subscribed the handler is null and nothing happens.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// Partial hooks. Each Changing hook receives the incoming value before anything is stored,
        /// and each Changed hook runs after PropertyChanged. Hooks without an implementation are
        /// removed together with their calls.
        /// </summary>
        partial void OnCreated();

        partial void OnintPKRutinaEjercicioChanging(int value);

        partial void OnintPKRutinaEjercicioChanged();

        partial void OnintFKRutinaChanging(int value);

        partial void OnintFKRutinaChanged();

        partial void OnintFKEjercicioChanging(int value);

        partial void OnintFKEjercicioChanged();

        partial void OnintFKTipoEjercicioChanging(int value);

        partial void OnintFKTipoEjercicioChanged();

        partial void OnintEmpresaChanging(int value);

        partial void OnintEmpresaChanged();

        partial void OnintDiaChanging(int value);

        partial void OnintDiaChanged();

        partial void OnintSecuenciaChanging(int value);

        partial void OnintSecuenciaChanged();

        partial void OnintCircuitoChanging(int value);

        partial void OnintCircuitoChanged();

        partial void OnintTiempoChanging(System.Nullable<int> value);

        partial void OnintTiempoChanged();

        partial void OnstrIntensidadChanging(string value);

        partial void OnstrIntensidadChanged();

        partial void OnintPulsoChanging(string value);

        partial void OnintPulsoChanged();

        partial void OnintSeriesChanging(System.Nullable<int> value);

        partial void OnintSeriesChanged();

        partial void OnintRepeticionesChanging(System.Nullable<int> value);

        partial void OnintRepeticionesChanged();

        partial void OnintCargaChanging(string value);

        partial void OnintCargaChanged();

        partial void OnfloPesoChanging(System.Nullable<double> value);

        partial void OnfloPesoChanged();

        partial void OnintVelocidadChanging(System.Nullable<int> value);

        partial void OnintVelocidadChanged();

        partial void OnintDescansoChanging(System.Nullable<int> value);

        partial void OnintDescansoChanged();
    }
}
#pragma warning restore 1591
