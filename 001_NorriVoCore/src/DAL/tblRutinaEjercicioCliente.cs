/*
 * Maps one row of dbo.tblRutinaEjercicioCliente to an object with the same columns as
 * tblRutinaEjercicio, except that intEmpresa is nullable. It has only two parent references,
 * tblEjercicios and tblRutinaTipoEjercicio; intFKRutina is a plain column with no reference behind
 * it. Column setters return on equal values and otherwise run the Changing hook, PropertyChanging,
 * the store, PropertyChanged and the Changed hook, in that order. The two referenced foreign-key
 * columns refuse direct changes once their reference is loaded or assigned. The reference setters
 * copy the parent's key and keep the parent's tblRutinaEjercicioCliente set in step.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblRutinaEjercicioCliente")]
	public partial class tblRutinaEjercicioCliente : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name args for every PropertyChanging event, so raising the event allocates
		/// nothing and does not name the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKRutinaEjercicio;
		
		private int _intFKRutina;
		
		private int _intFKEjercicio;
		
		private int _intFKTipoEjercicio;
		
		/// <summary>
		/// This is nullable here, unlike the same column in tblRutinaEjercicio, so an absent value
		/// is stored as a database NULL.
		/// </summary>
		private System.Nullable<int> _intEmpresa;
		
		private int _intDia;
		
		private int _intSecuencia;
		
		private int _intCircuito;
		
		private System.Nullable<int> _intTiempo;
		
		private string _strIntensidad;
		
		private string _intPulso;
		
		private System.Nullable<int> _intSeries;
		
		private System.Nullable<int> _intRepeticiones;
		
		private string _intCarga;
		
		private System.Nullable<double> _floPeso;
		
		private System.Nullable<int> _intVelocidad;
		
		private System.Nullable<int> _intDescanso;
		
		/// <summary>
		/// Only two references exist; there is no EntityRef for the routine, so nothing ties
		/// intFKRutina to a loaded object.
		/// </summary>
		private EntityRef<tblEjercicios> _tblEjercicios;

		private EntityRef<tblRutinaTipoEjercicio> _tblRutinaTipoEjercicio;
		
		#region Constructors
		/// <summary>
		/// Both references start empty and unassigned, so both foreign-key columns can be written
		/// directly until a reference is loaded or assigned.
		/// </summary>
		public tblRutinaEjercicioCliente()
		{
			this._tblEjercicios = default(EntityRef<tblEjercicios>);
			this._tblRutinaTipoEjercicio = default(EntityRef<tblRutinaTipoEjercicio>);
			// Partial hook, called after the references are initialised; it is dropped if no other
			// part of the class implements it.
			OnCreated();
		}
		#endregion
		
		#region Column Mappings
		/// <summary>
		/// Identity key filled by the database on insert and copied back through AutoSync.OnInsert;
		/// a new object reads 0 until it is submitted.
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
				// Equal values return early with no hooks or events. The order that follows holds
				// for every column setter in this class.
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
				// Unlike the other two keys, this setter has no reference guard, so intFKRutina
				// can be changed at any time and nothing else is updated with it.
				if ((this._intFKRutina != value))
				{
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
					// After tblEjercicios has been loaded or assigned, the raw key cannot change
					// independently; assign the tblEjercicios property instead.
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
					// The same guard applies for the exercise type. Adding this row to a type's
					// tblRutinaEjercicioCliente set assigns the reference through attach, which
					// locks this key too.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int")]
		public System.Nullable<int> intEmpresa
		{
			get
			{
				return this._intEmpresa;
			}
			set
			{
				// Lifted int? comparison: null against 3 is a change, null against null is not,
				// and only a change raises events.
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
				// String != compares contents, so re-assigning equal text raises no events.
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
		/// Foreign-key association from intFKEjercicio to intPkEjercicio on tblEjercicios; the
		/// getter returns the loaded or assigned row, or null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEjercicios_tblRutinaEjercicioCliente", Storage="_tblEjercicios", ThisKey="intFKEjercicio", OtherKey="intPkEjercicio", IsForeignKey=true)]
		public tblEjercicios tblEjercicios
		{
			get
			{
				return this._tblEjercicios.Entity;
			}
			set
			{
				tblEjercicios previousValue = this._tblEjercicios.Entity;
				// The body runs on a different target or an unassigned reference. Setting null on
				// a fresh object still records an assignment and sets the key to 0, and after that
				// intFKEjercicio refuses direct writes.
				if (((previousValue != value) 
							|| (this._tblEjercicios.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's child set is updated,
						// so the row already points nowhere while it is removed.
						this._tblEjercicios.Entity = null;
						previousValue.tblRutinaEjercicioCliente.Remove(this);
					}
					this._tblEjercicios.Entity = value;
					if ((value != null))
					{
						// The row joins the new parent's child set, and the key is copied from
						// that parent; an uninserted parent gives its current key, which is 0 by
						// default.
						value.tblRutinaEjercicioCliente.Add(this);
						this._intFKEjercicio = value.intPkEjercicio;
					}
					else
					{
						// No parent means the key is reset to 0.
						this._intFKEjercicio = default(int);
					}
					this.SendPropertyChanged("tblEjercicios");
				}
			}
		}
		
		/// <summary>
		/// Association from intFKTipoEjercicio to intPKRutinaTipoEjercicio. Its other side is the
		/// tblRutinaEjercicioCliente set with attach and detach callbacks in
		/// tblRutinaTipoEjercicio.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRutinaTipoEjercicio_tblRutinaEjercicioCliente", Storage="_tblRutinaTipoEjercicio", ThisKey="intFKTipoEjercicio", OtherKey="intPKRutinaTipoEjercicio", IsForeignKey=true)]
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
						// Entity is nulled before Remove, whose detach callback sets this property
						// to null. The nested call then sees null equal to null on an assigned
						// reference and returns without recursing.
						this._tblRutinaTipoEjercicio.Entity = null;
						previousValue.tblRutinaEjercicioCliente.Remove(this);
					}
					this._tblRutinaTipoEjercicio.Entity = value;
					if ((value != null))
					{
						// Add triggers attach_tblRutinaEjercicioCliente, which assigns this same
						// parent back. Because Entity already holds it and is marked assigned, the
						// nested call is a no-op.
						value.tblRutinaEjercicioCliente.Add(this);
						this._intFKTipoEjercicio = value.intPKRutinaTipoEjercicio;
					}
					else
					{
						// Clearing the type resets the key to 0.
						this._intFKTipoEjercicio = default(int);
					}
					this.SendPropertyChanged("tblRutinaTipoEjercicio");
				}
			}
		}
		#endregion
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each change with the shared empty-name args. The method is virtual so a
		/// subclass can change or extend it.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after each change with a new args object carrying the property name; it does
		/// nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// Partial hooks around each column change; Changing hooks get the incoming value before it
        /// is stored. Unimplemented hooks and their calls are removed.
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
        partial void OnintEmpresaChanging(System.Nullable<int> value);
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
