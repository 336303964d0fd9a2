/*
 * LINQ to SQL entity classes, one for each of six tables, that a DataContext materializes from
 * rows and tracks for updates. Each class keeps one private backing field per column, and the
 * Column attributes point LINQ to SQL at those fields. Each column property's setter ignores an
 * unchanged value; otherwise it raises PropertyChanging, writes the field, then raises
 * PropertyChanged, which is how pending changes are detected. Every table's primary key includes
 * cdgimnasio. gim_profesiones also holds a child collection of tblFechasEspecialesProfesion, and
 * its attach and detach callbacks keep each child's back-reference in step with that collection.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Rows are keyed by pla_num_pla_adi, pla_codigo_plan and cdgimnasio together. Two rows may
	/// therefore share pla_num_pla_adi as long as the plan or the gimnasio differs; identity
	/// lookups need all three values.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_planes_adicionales")]
	public class gim_planes_adicionales : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance serves every PropertyChanging notification in this class. Its empty
		/// name means listeners learn only that the object is about to change, not which property,
		/// so nothing per property is allocated before a write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _pla_num_pla_adi;
		
		private int _pla_codigo_plan;
		
		/// <summary>
		/// Nullable Int columns map to int?, so null here is SQL NULL, not zero. No range is
		/// enforced on this or the paired hasta value; any int is accepted and stored.
		/// </summary>
		private System.Nullable<int> _pla_desde_hora_adicional;
		
		private System.Nullable<int> _pla_hasta_hora_adicional;
		
		/// <summary>
		/// The day flags are nullable Bit columns, so each has three states. Because null != false
		/// is true for lifted comparison, setting a flag from null to false counts as a change and
		/// raises both notifications.
		/// </summary>
		private System.Nullable<bool> _pla_domingo_adicional;
		
		private System.Nullable<bool> _pla_lunes_adicional;
		
		private System.Nullable<bool> _pla_martes_adicional;
		
		private System.Nullable<bool> _pla_miercoles_adicional;
		
		private System.Nullable<bool> _pla_jueves_adicional;
		
		private System.Nullable<bool> _pla_viernes_adicional;
		
		private System.Nullable<bool> _pla_sabado_adicional;
		
		private System.Nullable<bool> _pla_festivo_adicional;
		
		/// <summary>
		/// These minute columns are nullable like the hour columns above, and they are validated no
		/// more than those are.
		/// </summary>
		private System.Nullable<int> _pla_min_desde_adicional;
		
		private System.Nullable<int> _pla_min_hasta_adicional;
		
		/// <summary>
		/// Not nullable, so a new entity starts at 0 and inserts 0 unless it is assigned.
		/// </summary>
		private int _pla_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		/// <summary>
		/// Leaves every field at its default: ints 0, nullables null and bits_replica null. The
		/// bits_replica column is declared NOT NULL, so it has to be assigned before the row is
		/// submitted.
		/// </summary>
		public gim_planes_adicionales()
		{
		}
		
		/// <summary>
		/// Storage names the backing field, so LINQ to SQL reads and writes _pla_num_pla_adi
		/// directly when loading rows. That bypasses this setter, and loading raises no
		/// notifications.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_num_pla_adi", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int pla_num_pla_adi
		{
			get
			{
				return this._pla_num_pla_adi;
			}
			set
			{
				// This guard means assigning the current value is a no-op. For example, setting 4
				// when the field already holds 4 raises no events, so the entity is not treated as
				// modified.
				if ((this._pla_num_pla_adi != value))
				{
					// Changing is raised before the write so that a listener still sees the old
					// value. Moving this call below the assignment would hide the original value
					// from it.
					this.SendPropertyChanging();
					this._pla_num_pla_adi = value;
					// The string must match the property name exactly. Renaming the property
					// without updating this literal would leave listeners reacting to a name that
					// no longer exists.
					this.SendPropertyChanged("pla_num_pla_adi");
				}
			}
		}
		
		/// <summary>
		/// The second part of the composite key, mapped and compared like pla_num_pla_adi.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_codigo_plan", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int pla_codigo_plan
		{
			get
			{
				return this._pla_codigo_plan;
			}
			set
			{
				if ((this._pla_codigo_plan != value))
				{
					this.SendPropertyChanging();
					this._pla_codigo_plan = value;
					this.SendPropertyChanged("pla_codigo_plan");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_desde_hora_adicional", DbType="Int")]
		public System.Nullable<int> pla_desde_hora_adicional
		{
			get
			{
				return this._pla_desde_hora_adicional;
			}
			set
			{
				// Lifted comparison of int? values: null against 5 is unequal, so notifications
				// fire, while null against null is equal, so clearing an already null value does
				// nothing.
				if ((this._pla_desde_hora_adicional != value))
				{
					this.SendPropertyChanging();
					this._pla_desde_hora_adicional = value;
					this.SendPropertyChanged("pla_desde_hora_adicional");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_hasta_hora_adicional", DbType="Int")]
		public System.Nullable<int> pla_hasta_hora_adicional
		{
			get
			{
				return this._pla_hasta_hora_adicional;
			}
			set
			{
				if ((this._pla_hasta_hora_adicional != value))
				{
					this.SendPropertyChanging();
					this._pla_hasta_hora_adicional = value;
					this.SendPropertyChanged("pla_hasta_hora_adicional");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_domingo_adicional", DbType="Bit")]
		public System.Nullable<bool> pla_domingo_adicional
		{
			get
			{
				return this._pla_domingo_adicional;
			}
			set
			{
				if ((this._pla_domingo_adicional != value))
				{
					this.SendPropertyChanging();
					this._pla_domingo_adicional = value;
					this.SendPropertyChanged("pla_domingo_adicional");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_lunes_adicional", DbType="Bit")]
		public System.Nullable<bool> pla_lunes_adicional
		{
			get
			{
				return this._pla_lunes_adicional;
			}
			set
			{
				if ((this._pla_lunes_adicional != value))
				{
					this.SendPropertyChanging();
					this._pla_lunes_adicional = value;
					this.SendPropertyChanged("pla_lunes_adicional");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_martes_adicional", DbType="Bit")]
		public System.Nullable<bool> pla_martes_adicional
		{
			get
			{
				return this._pla_martes_adicional;
			}
			set
			{
				if ((this._pla_martes_adicional != value))
				{
					this.SendPropertyChanging();
					this._pla_martes_adicional = value;
					this.SendPropertyChanged("pla_martes_adicional");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_miercoles_adicional", DbType="Bit")]
		public System.Nullable<bool> pla_miercoles_adicional
		{
			get
			{
				return this._pla_miercoles_adicional;
			}
			set
			{
				if ((this._pla_miercoles_adicional != value))
				{
					this.SendPropertyChanging();
					this._pla_miercoles_adicional = value;
					this.SendPropertyChanged("pla_miercoles_adicional");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_jueves_adicional", DbType="Bit")]
		public System.Nullable<bool> pla_jueves_adicional
		{
			get
			{
				return this._pla_jueves_adicional;
			}
			set
			{
				if ((this._pla_jueves_adicional != value))
				{
					this.SendPropertyChanging();
					this._pla_jueves_adicional = value;
					this.SendPropertyChanged("pla_jueves_adicional");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_viernes_adicional", DbType="Bit")]
		public System.Nullable<bool> pla_viernes_adicional
		{
			get
			{
				return this._pla_viernes_adicional;
			}
			set
			{
				if ((this._pla_viernes_adicional != value))
				{
					this.SendPropertyChanging();
					this._pla_viernes_adicional = value;
					this.SendPropertyChanged("pla_viernes_adicional");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_sabado_adicional", DbType="Bit")]
		public System.Nullable<bool> pla_sabado_adicional
		{
			get
			{
				return this._pla_sabado_adicional;
			}
			set
			{
				if ((this._pla_sabado_adicional != value))
				{
					this.SendPropertyChanging();
					this._pla_sabado_adicional = value;
					this.SendPropertyChanged("pla_sabado_adicional");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_festivo_adicional", DbType="Bit")]
		public System.Nullable<bool> pla_festivo_adicional
		{
			get
			{
				return this._pla_festivo_adicional;
			}
			set
			{
				if ((this._pla_festivo_adicional != value))
				{
					this.SendPropertyChanging();
					this._pla_festivo_adicional = value;
					this.SendPropertyChanged("pla_festivo_adicional");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_min_desde_adicional", DbType="Int")]
		public System.Nullable<int> pla_min_desde_adicional
		{
			get
			{
				return this._pla_min_desde_adicional;
			}
			set
			{
				if ((this._pla_min_desde_adicional != value))
				{
					this.SendPropertyChanging();
					this._pla_min_desde_adicional = value;
					this.SendPropertyChanged("pla_min_desde_adicional");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_min_hasta_adicional", DbType="Int")]
		public System.Nullable<int> pla_min_hasta_adicional
		{
			get
			{
				return this._pla_min_hasta_adicional;
			}
			set
			{
				if ((this._pla_min_hasta_adicional != value))
				{
					this.SendPropertyChanging();
					this._pla_min_hasta_adicional = value;
					this.SendPropertyChanged("pla_min_hasta_adicional");
				}
			}
		}
		
		/// <summary>
		/// Declared int NOT NULL, unlike the nullable columns around it, so it can never hold null
		/// on this entity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_modificado", DbType="Int NOT NULL")]
		public int pla_modificado
		{
			get
			{
				return this._pla_modificado;
			}
			set
			{
				if ((this._pla_modificado != value))
				{
					this.SendPropertyChanging();
					this._pla_modificado = value;
					this.SendPropertyChanged("pla_modificado");
				}
			}
		}
		
		/// <summary>
		/// A nullable Bit column; null, false and true are each distinct values for the change
		/// check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica", DbType="Bit")]
		public System.Nullable<bool> bool_modificado_replica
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
		/// The third key column; values from different gimnasios are separate rows even when the
		/// other key parts match.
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
		/// String != compares contents, so assigning an equal string held by another instance
		/// raises nothing. Length is not checked here; the 50-character limit belongs to the
		/// column.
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
		
		/// <summary>
		/// Both events stay null until something subscribes; the Send methods below check for that
		/// before invoking.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Uses the shared empty-name args, so one notification covers any property. It is virtual
		/// so a subclass can add behaviour around change tracking.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing path, this allocates new args per call, because each one carries the
		/// specific property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// The key is cdplan_clase plus cdgimnasio. cdclase and cdplan are plain int columns with no
	/// mapped associations, so their links exist only as stored values.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_planes_clase")]
	public class gim_planes_clase : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdplan_clase;
		
		private int _cdclase;
		
		private int _cdplan;
		
		private int _cdgimnasio;
		
		public gim_planes_clase()
		{
		}
		
		/// <summary>
		/// The database generates this IDENTITY value, so LINQ to SQL leaves it out of the INSERT
		/// and copies the new value back into the entity after insert (AutoSync.OnInsert). Anything
		/// set before insert is not sent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdplan_clase", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int cdplan_clase
		{
			get
			{
				return this._cdplan_clase;
			}
			set
			{
				if ((this._cdplan_clase != value))
				{
					this.SendPropertyChanging();
					this._cdplan_clase = value;
					this.SendPropertyChanged("cdplan_clase");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdclase", DbType="Int NOT NULL")]
		public int cdclase
		{
			get
			{
				return this._cdclase;
			}
			set
			{
				if ((this._cdclase != value))
				{
					this.SendPropertyChanging();
					this._cdclase = value;
					this.SendPropertyChanged("cdclase");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdplan", DbType="Int NOT NULL")]
		public int cdplan
		{
			get
			{
				return this._cdplan;
			}
			set
			{
				if ((this._cdplan != value))
				{
					this.SendPropertyChanging();
					this._cdplan = value;
					this.SendPropertyChanged("cdplan");
				}
			}
		}
		
		/// <summary>
		/// Second key part; combined with the generated cdplan_clase to identify the row.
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
	
	/// <summary>
	/// Keyed by preg_codigo plus cdgimnasio, with an optional contract reference and replica
	/// columns.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_preguntas")]
	public class gim_preguntas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _preg_codigo;
		
		private string _preg_descripcion;
		
		private int _cdgimnasio;
		
		private System.Nullable<int> _int_fkcodigo_contrato;
		
		private string _bits_replica;
		
		private System.Nullable<int> _pre_modificado;
		
		public gim_preguntas()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_preg_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int preg_codigo
		{
			get
			{
				return this._preg_codigo;
			}
			set
			{
				if ((this._preg_codigo != value))
				{
					this.SendPropertyChanging();
					this._preg_codigo = value;
					this.SendPropertyChanged("preg_codigo");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this column out of the optimistic concurrency WHERE clause on
		/// update and delete. This is needed because SQL Server cannot compare NText values with
		/// equality.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_preg_descripcion", DbType="NText NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string preg_descripcion
		{
			get
			{
				return this._preg_descripcion;
			}
			set
			{
				if ((this._preg_descripcion != value))
				{
					this.SendPropertyChanging();
					this._preg_descripcion = value;
					this.SendPropertyChanged("preg_descripcion");
				}
			}
		}
		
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
		/// A nullable int with no association mapped, so there is no navigation property to a
		/// contract entity; callers query by this value themselves.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_fkcodigo_contrato", DbType="Int")]
		public System.Nullable<int> int_fkcodigo_contrato
		{
			get
			{
				return this._int_fkcodigo_contrato;
			}
			set
			{
				if ((this._int_fkcodigo_contrato != value))
				{
					this.SendPropertyChanging();
					this._int_fkcodigo_contrato = value;
					this.SendPropertyChanged("int_fkcodigo_contrato");
				}
			}
		}
		
		/// <summary>
		/// Unlike the other classes in this namespace, bits_replica here is nullable VarChar(50),
		/// so null is a valid stored value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50)")]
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
		
		/// <summary>
		/// Here the modification counter is a nullable int, whereas gim_planes_adicionales uses a
		/// non-null int.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pre_modificado", DbType="Int")]
		public System.Nullable<int> pre_modificado
		{
			get
			{
				return this._pre_modificado;
			}
			set
			{
				if ((this._pre_modificado != value))
				{
					this.SendPropertyChanging();
					this._pre_modificado = value;
					this.SendPropertyChanged("pre_modificado");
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
	
	/// <summary>
	/// Keyed by a SmallInt code plus cdgimnasio. It is the parent side of a one-to-many relation to
	/// tblFechasEspecialesProfesion.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_profesiones")]
	public class gim_profesiones : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _pro_codigo;
		
		private string _pro_descripc;
		
		private System.Nullable<int> _pro_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		/// <summary>
		/// Holds the child rows; the association getter returns it as is, so it has to exist before
		/// any use.
		/// </summary>
		private EntitySet<tblFechasEspecialesProfesion> _tblFechasEspecialesProfesion;
		
		public gim_profesiones()
		{
			// Creating the EntitySet here, with attach and detach callbacks, ensures the getter
			// never returns null. It also ensures that every add or remove on the collection runs
			// the matching callback below.
			this._tblFechasEspecialesProfesion = new EntitySet<tblFechasEspecialesProfesion>(new Action<tblFechasEspecialesProfesion>(this.attach_tblFechasEspecialesProfesion), new Action<tblFechasEspecialesProfesion>(this.detach_tblFechasEspecialesProfesion));
		}
		
		/// <summary>
		/// SmallInt maps to short, so codes are limited to -32768 to 32767; larger values cannot be
		/// stored in this key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_codigo", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short pro_codigo
		{
			get
			{
				return this._pro_codigo;
			}
			set
			{
				if ((this._pro_codigo != value))
				{
					this.SendPropertyChanging();
					this._pro_codigo = value;
					this.SendPropertyChanged("pro_codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descripc", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string pro_descripc
		{
			get
			{
				return this._pro_descripc;
			}
			set
			{
				if ((this._pro_descripc != value))
				{
					this.SendPropertyChanging();
					this._pro_descripc = value;
					this.SendPropertyChanged("pro_descripc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_modificado", DbType="Int")]
		public System.Nullable<int> pro_modificado
		{
			get
			{
				return this._pro_modificado;
			}
			set
			{
				if ((this._pro_modificado != value))
				{
					this.SendPropertyChanging();
					this._pro_modificado = value;
					this.SendPropertyChanged("pro_modificado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica", DbType="Bit")]
		public System.Nullable<bool> bool_modificado_replica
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
		
		/// <summary>
		/// The keys pair up by position: pro_codigo matches intfkIdProfesion and cdgimnasio matches
		/// cdGimnasio. For example, profession 7 in gimnasio 3 owns children whose intfkIdProfesion
		/// is 7 and cdGimnasio is 3.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_profesiones_tblFechasEspecialesProfesion", Storage="_tblFechasEspecialesProfesion", ThisKey="pro_codigo,cdgimnasio", OtherKey="intfkIdProfesion,cdGimnasio")]
		public EntitySet<tblFechasEspecialesProfesion> tblFechasEspecialesProfesion
		{
			get
			{
				return this._tblFechasEspecialesProfesion;
			}
			set
			{
				// Assign loads the given items into the existing EntitySet instead of replacing
				// the instance, so the attach and detach callbacks set up in the constructor stay
				// connected.
				this._tblFechasEspecialesProfesion.Assign(value);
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
		/// Runs when a child is added to the set. It signals a pending change on the parent, then
		/// points the child's back-reference here so both sides of the relation agree.
		/// </summary>
		private void attach_tblFechasEspecialesProfesion(tblFechasEspecialesProfesion entity)
		{
			this.SendPropertyChanging();
			entity.gim_profesiones = this;
		}
		
		/// <summary>
		/// Runs when a child is removed from the set; it signals a change and clears the child's
		/// back-reference to null.
		/// </summary>
		private void detach_tblFechasEspecialesProfesion(tblFechasEspecialesProfesion entity)
		{
			this.SendPropertyChanging();
			entity.gim_profesiones = null;
		}
	}
	
	/// <summary>
	/// Keyed by pro_codigo plus cdgimnasio. intId is database generated but is not part of the key.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_programa_comf")]
	public class gim_programa_comf : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _pro_codigo;
		
		private string _pro_descripcion;
		
		private int _pro_servicio;
		
		/// <summary>
		/// This modification flag is a non-null bool, not the int or int? used by the other tables.
		/// </summary>
		private bool _pro_modificado;
		
		private int _intId;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		private string _pro_strCodigoSirevac;
		
		public gim_programa_comf()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int pro_codigo
		{
			get
			{
				return this._pro_codigo;
			}
			set
			{
				if ((this._pro_codigo != value))
				{
					this.SendPropertyChanging();
					this._pro_codigo = value;
					this.SendPropertyChanged("pro_codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descripcion", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string pro_descripcion
		{
			get
			{
				return this._pro_descripcion;
			}
			set
			{
				if ((this._pro_descripcion != value))
				{
					this.SendPropertyChanging();
					this._pro_descripcion = value;
					this.SendPropertyChanged("pro_descripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_servicio", DbType="Int NOT NULL")]
		public int pro_servicio
		{
			get
			{
				return this._pro_servicio;
			}
			set
			{
				if ((this._pro_servicio != value))
				{
					this.SendPropertyChanging();
					this._pro_servicio = value;
					this.SendPropertyChanged("pro_servicio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_modificado", DbType="Bit NOT NULL")]
		public bool pro_modificado
		{
			get
			{
				return this._pro_modificado;
			}
			set
			{
				if ((this._pro_modificado != value))
				{
					this.SendPropertyChanging();
					this._pro_modificado = value;
					this.SendPropertyChanged("pro_modificado");
				}
			}
		}
		
		/// <summary>
		/// AutoSync.Always refreshes this generated value from the database after both insert and
		/// update, and IsDbGenerated keeps LINQ to SQL from writing it. Values assigned in code are
		/// therefore overwritten.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intId", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int intId
		{
			get
			{
				return this._intId;
			}
			set
			{
				if ((this._intId != value))
				{
					this.SendPropertyChanging();
					this._intId = value;
					this.SendPropertyChanged("intId");
				}
			}
		}
		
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
		/// Required like the other non-null replica columns, so it must be set before insert
		/// because the constructor leaves it null.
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
		
		/// <summary>
		/// An optional VarChar(50) column; null is accepted and stored as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_strCodigoSirevac", DbType="VarChar(50)")]
		public string pro_strCodigoSirevac
		{
			get
			{
				return this._pro_strCodigoSirevac;
			}
			set
			{
				if ((this._pro_strCodigoSirevac != value))
				{
					this.SendPropertyChanging();
					this._pro_strCodigoSirevac = value;
					this.SendPropertyChanged("pro_strCodigoSirevac");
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
	
	/// <summary>
	/// The smallest entity here: a code and a description per gimnasio, keyed by pro_codigo plus
	/// cdgimnasio.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_proveedores")]
	public class gim_proveedores : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _pro_codigo;
		
		private string _pro_descripcion;
		
		private int _cdgimnasio;
		
		public gim_proveedores()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int pro_codigo
		{
			get
			{
				return this._pro_codigo;
			}
			set
			{
				if ((this._pro_codigo != value))
				{
					this.SendPropertyChanging();
					this._pro_codigo = value;
					this.SendPropertyChanged("pro_codigo");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) with no NOT NULL, so the description may be null and has no length limit at
		/// this level.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descripcion", DbType="VarChar(MAX)")]
		public string pro_descripcion
		{
			get
			{
				return this._pro_descripcion;
			}
			set
			{
				if ((this._pro_descripcion != value))
				{
					this.SendPropertyChanging();
					this._pro_descripcion = value;
					this.SendPropertyChanged("pro_descripcion");
				}
			}
		}
		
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This class follows the same notification pattern as the other entities. The changing
		/// event carries no property name, and the changed event names the property that was
		/// written.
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
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
