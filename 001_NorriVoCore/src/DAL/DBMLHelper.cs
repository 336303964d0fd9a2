/*
 * Maps four database tables to LINQ to SQL entity classes: tblObjetivosPreferencia, tblPerimetros,
 * tblPliegues and tblPreferencias. Each class keeps column values in private fields. Each property
 * setter does nothing when the new value equals the old one. Otherwise it raises PropertyChanging,
 * writes the field, then raises PropertyChanged, so a DataContext change tracker can see the edit.
 * tblObjetivosPreferencia holds single references to a tblObjetivos and a tblPreferencias, while
 * tblPreferencias holds the set of its tblObjetivosPreferencia rows. The reference setters and the
 * set's attach/detach callbacks update each other, so either side can be edited and both stay in
 * step along with the foreign key.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace NorriVo.Core.DAL
{
	#region [ Namespace tblObjetivosPreferencia ]

	/// <summary>
	/// Row that joins one tblPreferencias row to one tblObjetivos row by foreign key, plus status
	/// and audit columns; it is the only class here on the many side of an association.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblObjetivosPreferencia")]
	public class tblObjetivosPreferencia : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// raise, so listeners learn that some property is about to change but not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity primary key; the mapping marks it database-generated and AutoSync.OnInsert, so
		/// its value is read back after an insert rather than supplied by the caller.
		/// </summary>
		private int _intPkObjetivosPreferencia;
		
		/// <summary>
		/// Raw foreign key to tblPreferencias; it must agree with _tblPreferencias.Entity once that
		/// reference is loaded or assigned, and the tblPreferencias setter keeps it in step.
		/// </summary>
		private int _intFkPreferencia;
		
		private int _intFkObjetivo;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		/// <summary>
		/// Deferred single reference; its HasLoadedOrAssignedValue flag is what the foreign-key
		/// setters test before allowing a raw key change.
		/// </summary>
		private EntityRef<tblObjetivos> _tblObjetivos;
		
		/// <summary>
		/// Reference to the parent preference row, paired with _intFkPreferencia through the
		/// association mapping on the tblPreferencias property.
		/// </summary>
		private EntityRef<tblPreferencias> _tblPreferencias;
		
		public tblObjetivosPreferencia()
		{
			// An empty EntityRef reports HasLoadedOrAssignedValue as false, so a new instance
			// still accepts raw writes to intFkObjetivo and intFkPreferencia until the references
			// are touched.
			this._tblObjetivos = default(EntityRef<tblObjetivos>);
			this._tblPreferencias = default(EntityRef<tblPreferencias>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkObjetivosPreferencia", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkObjetivosPreferencia
		{
			get
			{
				return this._intPkObjetivosPreferencia;
			}
			set
			{
				// The inequality check makes repeated writes of the same value silent: no events
				// fire and the tracker records no change.
				if ((this._intPkObjetivosPreferencia != value))
				{
					// Changing is raised before the write so an observer can capture the old
					// value; reversing the order would let it see the new value as the original.
					this.SendPropertyChanging();
					this._intPkObjetivosPreferencia = value;
					this.SendPropertyChanged("intPkObjetivosPreferencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkPreferencia", DbType="Int NOT NULL")]
		public int intFkPreferencia
		{
			get
			{
				return this._intFkPreferencia;
			}
			set
			{
				if ((this._intFkPreferencia != value))
				{
					// Once the reference is loaded or assigned, a different raw key would
					// contradict the referenced entity, so this throws
					// ForeignKeyReferenceAlreadyHasValueException; change the parent through the
					// tblPreferencias property instead.
					if (this._tblPreferencias.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkPreferencia = value;
					this.SendPropertyChanged("intFkPreferencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkObjetivo", DbType="Int NOT NULL")]
		public int intFkObjetivo
		{
			get
			{
				return this._intFkObjetivo;
			}
			set
			{
				if ((this._intFkObjetivo != value))
				{
					// Same rule as intFkPreferencia: after _tblObjetivos is loaded or assigned,
					// the key can only change by assigning the tblObjetivos property.
					if (this._tblObjetivos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkObjetivo = value;
					this.SendPropertyChanged("intFkObjetivo");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActivo", DbType="Bit NOT NULL")]
		public bool bitActivo
		{
			get
			{
				return this._bitActivo;
			}
			set
			{
				if ((this._bitActivo != value))
				{
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false and NOT NULL describe the column only; the setter itself accepts null
		/// without complaint.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strUsuarioCreacion
		{
			get
			{
				return this._strUsuarioCreacion;
			}
			set
			{
				// String != compares contents, so assigning an equal string held in a different
				// instance raises no events.
				if ((this._strUsuarioCreacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaCreacion
		{
			get
			{
				return this._datFechaCreacion;
			}
			set
			{
				if ((this._datFechaCreacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioModificacion", DbType="NVarChar(50)")]
		public string strUsuarioModificacion
		{
			get
			{
				return this._strUsuarioModificacion;
			}
			set
			{
				if ((this._strUsuarioModificacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaModificacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> datFechaModificacion
		{
			get
			{
				return this._datFechaModificacion;
			}
			set
			{
				// Nullable comparison treats null to null as equal (no events) and null versus any
				// date as different, so clearing a set date does raise both events.
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		/// <summary>
		/// ThisKey/OtherKey pair intFkObjetivo here with intPkObjetivo on tblObjetivos;
		/// IsForeignKey marks this side as the one holding the key column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblObjetivos_tblObjetivosPreferencia", Storage="_tblObjetivos", ThisKey="intFkObjetivo", OtherKey="intPkObjetivo", IsForeignKey=true)]
		public tblObjetivos tblObjetivos
		{
			get
			{
				// Reads through the EntityRef, which can load the parent on first access when
				// deferred loading is active.
				return this._tblObjetivos.Entity;
			}
			set
			{
				tblObjetivos previousValue = this._tblObjetivos.Entity;
				// The setter runs when the value differs, or when the reference was never loaded
				// or assigned. For that reason, assigning null to an untouched reference still
				// marks it assigned and resets the key.
				if (((previousValue != value) 
							|| (this._tblObjetivos.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before removing this row from the old parent's
						// collection. If that collection calls back into this setter during
						// Remove, it then finds the reference already null and assigned, so the
						// nested call does nothing.
						this._tblObjetivos.Entity = null;
						previousValue.tblObjetivosPreferencia.Remove(this);
					}
					// Entity is set before Add for the same reason: any callback that reassigns
					// this reference during Add sees the value already in place and stops at the
					// guard above.
					this._tblObjetivos.Entity = value;
					if ((value != null))
					{
						value.tblObjetivosPreferencia.Add(this);
						// The key is written to the backing field, not through intFkObjetivo,
						// because that setter would throw now that the reference is assigned. For
						// example, a parent whose intPkObjetivo is 7 leaves _intFkObjetivo at 7.
						this._intFkObjetivo = value.intPkObjetivo;
					}
					else
					{
						// Clearing the reference resets the key to 0.
						this._intFkObjetivo = default(int);
					}
					// Only the association name is announced; the key change made above raises no
					// separate PropertyChanged.
					this.SendPropertyChanged("tblObjetivos");
				}
			}
		}
		
		/// <summary>
		/// Mirrors the tblObjetivos association: intFkPreferencia here matches intPkPreferencia on
		/// tblPreferencias, whose tblObjetivosPreferencia set is the other end.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblPreferencias_tblObjetivosPreferencia", Storage="_tblPreferencias", ThisKey="intFkPreferencia", OtherKey="intPkPreferencia", IsForeignKey=true)]
		public tblPreferencias tblPreferencias
		{
			get
			{
				return this._tblPreferencias.Entity;
			}
			set
			{
				tblPreferencias previousValue = this._tblPreferencias.Entity;
				// Same guard as the tblObjetivos setter: it proceeds on a different value or on a
				// reference that was never loaded or assigned.
				if (((previousValue != value) 
							|| (this._tblPreferencias.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Remove on the old parent's EntitySet invokes that parent's
						// detach_tblObjetivosPreferencia, which assigns null back to this
						// property. Because Entity is already null here, that nested call finds
						// previousValue equal to value with the reference assigned, and returns.
						this._tblPreferencias.Entity = null;
						previousValue.tblObjetivosPreferencia.Remove(this);
					}
					this._tblPreferencias.Entity = value;
					if ((value != null))
					{
						// Add on the new parent's set invokes its attach_tblObjetivosPreferencia,
						// which assigns this same parent back; Entity already holds it, so the
						// nested call does nothing.
						value.tblObjetivosPreferencia.Add(this);
						// Copies the parent's current key. For a tblPreferencias not yet inserted,
						// its identity key is still 0, so 0 is what gets copied.
						this._intFkPreferencia = value.intPkPreferencia;
					}
					else
					{
						this._intFkPreferencia = default(int);
					}
					this.SendPropertyChanged("tblPreferencias");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter before a write, and by tblPreferencias attach/detach callbacks on
		/// their own class; always passes the shared empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, this builds new args per call so listeners receive the
		/// exact property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	#endregion
	
	#region [ Namespace tblPerimetros ]

	/// <summary>
	/// Standalone table with a description, status and audit columns and no associations, so its
	/// constructor has nothing to set up.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblPerimetros")]
	public class tblPerimetros : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args reused for every PropertyChanging raised by this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity key filled in by the database on insert and read back through
		/// AutoSync.OnInsert.
		/// </summary>
		private int _intPkPerimetro;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		public tblPerimetros()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkPerimetro", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkPerimetro
		{
			get
			{
				return this._intPkPerimetro;
			}
			set
			{
				if ((this._intPkPerimetro != value))
				{
					this.SendPropertyChanging();
					this._intPkPerimetro = value;
					this.SendPropertyChanged("intPkPerimetro");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(200) is the column limit; the setter does not check length, so longer text
		/// reaches the database unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActivo", DbType="Bit NOT NULL")]
		public bool bitActivo
		{
			get
			{
				return this._bitActivo;
			}
			set
			{
				if ((this._bitActivo != value))
				{
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strUsuarioCreacion
		{
			get
			{
				return this._strUsuarioCreacion;
			}
			set
			{
				if ((this._strUsuarioCreacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaCreacion
		{
			get
			{
				return this._datFechaCreacion;
			}
			set
			{
				if ((this._datFechaCreacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioModificacion", DbType="NVarChar(50)")]
		public string strUsuarioModificacion
		{
			get
			{
				return this._strUsuarioModificacion;
			}
			set
			{
				if ((this._strUsuarioModificacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaModificacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> datFechaModificacion
		{
			get
			{
				return this._datFechaModificacion;
			}
			set
			{
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	#endregion
	
	#region [ Namespace tblPliegues ]

	/// <summary>
	/// Same column shape and change-notification pattern as tblPerimetros: identity key,
	/// description, status and audit columns, with no associations.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblPliegues")]
	public class tblPliegues : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args reused for every PropertyChanging raised by this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkPliegue;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		public tblPliegues()
		{
		}
		
		/// <summary>
		/// Identity key filled in by the database on insert and read back through
		/// AutoSync.OnInsert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkPliegue", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkPliegue
		{
			get
			{
				return this._intPkPliegue;
			}
			set
			{
				if ((this._intPkPliegue != value))
				{
					this.SendPropertyChanging();
					this._intPkPliegue = value;
					this.SendPropertyChanged("intPkPliegue");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(200) is the column limit; nothing here enforces it before the value is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActivo", DbType="Bit NOT NULL")]
		public bool bitActivo
		{
			get
			{
				return this._bitActivo;
			}
			set
			{
				if ((this._bitActivo != value))
				{
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strUsuarioCreacion
		{
			get
			{
				return this._strUsuarioCreacion;
			}
			set
			{
				if ((this._strUsuarioCreacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaCreacion
		{
			get
			{
				return this._datFechaCreacion;
			}
			set
			{
				if ((this._datFechaCreacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioModificacion", DbType="NVarChar(50)")]
		public string strUsuarioModificacion
		{
			get
			{
				return this._strUsuarioModificacion;
			}
			set
			{
				if ((this._strUsuarioModificacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaModificacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> datFechaModificacion
		{
			get
			{
				return this._datFechaModificacion;
			}
			set
			{
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	#endregion
	
	#region [ Namespace tblPreferencias ]

	/// <summary>
	/// Parent side of the association with tblObjetivosPreferencia. Besides its own columns, it
	/// owns an EntitySet whose callbacks keep each child's back-reference and foreign key in step
	/// with membership in the set.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblPreferencias")]
	public class tblPreferencias : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args reused for every PropertyChanging raised by this class, including
		/// those from the attach/detach callbacks.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkPreferencia;
		
		/// <summary>
		/// NVarChar(15) NOT NULL in the mapping; the setter neither trims, checks length nor
		/// rejects null.
		/// </summary>
		private string _strIdentificacionPaciente;
		
		private int _intDiasEntrenoSemana;
		
		private int _intTiempoEntrenoHoras;
		
		private bool _bitClasesGrupal;
		
		private bool _bitEjerciciosMusculacion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		/// <summary>
		/// Children whose intFkPreferencia points at this row; created once in the constructor, and
		/// the property setter only replaces its contents.
		/// </summary>
		private EntitySet<tblObjetivosPreferencia> _tblObjetivosPreferencia;
		
		public tblPreferencias()
		{
			// Adding a row to the set calls attach_tblObjetivosPreferencia, and removing one calls
			// detach_tblObjetivosPreferencia. Both callbacks must exist before any loading or
			// assignment touches the set.
			this._tblObjetivosPreferencia = new EntitySet<tblObjetivosPreferencia>(new Action<tblObjetivosPreferencia>(this.attach_tblObjetivosPreferencia), new Action<tblObjetivosPreferencia>(this.detach_tblObjetivosPreferencia));
		}
		
		/// <summary>
		/// Identity key read back after insert; children copy it into intFkPreferencia when they
		/// are attached, so an unsaved parent hands them 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkPreferencia", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkPreferencia
		{
			get
			{
				return this._intPkPreferencia;
			}
			set
			{
				if ((this._intPkPreferencia != value))
				{
					this.SendPropertyChanging();
					this._intPkPreferencia = value;
					this.SendPropertyChanged("intPkPreferencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdentificacionPaciente", DbType="NVarChar(15) NOT NULL", CanBeNull=false)]
		public string strIdentificacionPaciente
		{
			get
			{
				return this._strIdentificacionPaciente;
			}
			set
			{
				if ((this._strIdentificacionPaciente != value))
				{
					this.SendPropertyChanging();
					this._strIdentificacionPaciente = value;
					this.SendPropertyChanged("strIdentificacionPaciente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDiasEntrenoSemana", DbType="Int NOT NULL")]
		public int intDiasEntrenoSemana
		{
			get
			{
				return this._intDiasEntrenoSemana;
			}
			set
			{
				if ((this._intDiasEntrenoSemana != value))
				{
					this.SendPropertyChanging();
					this._intDiasEntrenoSemana = value;
					this.SendPropertyChanged("intDiasEntrenoSemana");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempoEntrenoHoras", DbType="Int NOT NULL")]
		public int intTiempoEntrenoHoras
		{
			get
			{
				return this._intTiempoEntrenoHoras;
			}
			set
			{
				if ((this._intTiempoEntrenoHoras != value))
				{
					this.SendPropertyChanging();
					this._intTiempoEntrenoHoras = value;
					this.SendPropertyChanged("intTiempoEntrenoHoras");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitClasesGrupal", DbType="Bit NOT NULL")]
		public bool bitClasesGrupal
		{
			get
			{
				return this._bitClasesGrupal;
			}
			set
			{
				if ((this._bitClasesGrupal != value))
				{
					this.SendPropertyChanging();
					this._bitClasesGrupal = value;
					this.SendPropertyChanged("bitClasesGrupal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEjerciciosMusculacion", DbType="Bit NOT NULL")]
		public bool bitEjerciciosMusculacion
		{
			get
			{
				return this._bitEjerciciosMusculacion;
			}
			set
			{
				if ((this._bitEjerciciosMusculacion != value))
				{
					this.SendPropertyChanging();
					this._bitEjerciciosMusculacion = value;
					this.SendPropertyChanged("bitEjerciciosMusculacion");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActivo", DbType="Bit NOT NULL")]
		public bool bitActivo
		{
			get
			{
				return this._bitActivo;
			}
			set
			{
				if ((this._bitActivo != value))
				{
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strUsuarioCreacion
		{
			get
			{
				return this._strUsuarioCreacion;
			}
			set
			{
				if ((this._strUsuarioCreacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaCreacion
		{
			get
			{
				return this._datFechaCreacion;
			}
			set
			{
				if ((this._datFechaCreacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioModificacion", DbType="NVarChar(50)")]
		public string strUsuarioModificacion
		{
			get
			{
				return this._strUsuarioModificacion;
			}
			set
			{
				if ((this._strUsuarioModificacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaModificacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> datFechaModificacion
		{
			get
			{
				return this._datFechaModificacion;
			}
			set
			{
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		/// <summary>
		/// No IsForeignKey here: this side holds the key that children reference through
		/// intFkPreferencia, and the child side owns the key column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblPreferencias_tblObjetivosPreferencia", Storage="_tblObjetivosPreferencia", ThisKey="intPkPreferencia", OtherKey="intFkPreferencia")]
		public EntitySet<tblObjetivosPreferencia> tblObjetivosPreferencia
		{
			get
			{
				return this._tblObjetivosPreferencia;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set itself, so
				// the attach/detach callbacks stay wired and fire for each row moved in or out.
				this._tblObjetivosPreferencia.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raises PropertyChanging on this parent, then sets the child's reference. The child's
		/// setter records this as the parent and copies intPkPreferencia into its intFkPreferencia.
		/// </summary>
		private void attach_tblObjetivosPreferencia(tblObjetivosPreferencia entity)
		{
			this.SendPropertyChanging();
			entity.tblPreferencias = this;
		}
		
		/// <summary>
		/// Setting the child's reference to null makes its setter reset intFkPreferencia to 0; a
		/// detached child therefore no longer points at this row.
		/// </summary>
		private void detach_tblObjetivosPreferencia(tblObjetivosPreferencia entity)
		{
			this.SendPropertyChanging();
			entity.tblPreferencias = null;
		}
	}
	
	#endregion
}
