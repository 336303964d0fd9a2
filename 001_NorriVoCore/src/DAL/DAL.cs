#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Rows of dbo.gim_portionTypes, identified by the pair PK_Numero and cdgimnasio because both
	/// columns carry IsPrimaryKey; the mapping treats two objects with the same pair as the same
	/// row.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_portionTypes")]
	public class gim_portionTypes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _PK_Numero;
		
		private string _Descripcion;
		
		private System.Nullable<int> _modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;

		private System.Nullable<bool> _bit_state;
		
		/// <summary>
		/// Child gim_foodDetail rows matched on this row's key pair; the instance is created once
		/// in the constructor and only its contents change afterwards.
		/// </summary>
		private EntitySet<gim_foodDetail> _gim_foodDetail;

		public gim_portionTypes()
		{
			// The set must exist before any load or Add, and its two delegates run on each add and
			// remove so every child's gim_portionTypes reference follows its membership in this
			// set.
			this._gim_foodDetail = new EntitySet<gim_foodDetail>(new Action<gim_foodDetail>(this.attach_gim_foodDetail), new Action<gim_foodDetail>(this.detach_gim_foodDetail));
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means SQL Server assigns the identity on insert and
		/// LINQ to SQL reads it back into _PK_Numero, so a value set here before inserting is not
		/// the one the row receives.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_Numero", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_Numero
		{
			get
			{
				return this._PK_Numero;
			}
			set
			{
				// An equal value returns without events, so reassigning the same number is not
				// tracked as an edit; Changing fires before the write so a listener can capture
				// the old state first.
				if ((this._PK_Numero != value))
				{
					this.SendPropertyChanging();
					this._PK_Numero = value;
					this.SendPropertyChanged("PK_Numero");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descripcion", DbType="VarChar(300)")]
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
					this.SendPropertyChanging();
					this._Descripcion = value;
					this.SendPropertyChanged("Descripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modificado", DbType="Int")]
		public System.Nullable<int> modificado
		{
			get
			{
				return this._modificado;
			}
			set
			{
				if ((this._modificado != value))
				{
					this.SendPropertyChanging();
					this._modificado = value;
					this.SendPropertyChanged("modificado");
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
		
		/// <summary>
		/// Second half of the composite key and second column of the foodDetail association, so
		/// changing it alters both this row's identity and which child rows match it.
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
		/// CanBeNull=false matches the NOT NULL column, but the setter itself accepts null and
		/// leaves the column constraint to refuse it when changes are submitted.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_state", DbType="Bit")]
		public System.Nullable<bool> bit_state
		{
			get
			{
				return this._bit_state;
			}
			set
			{
				if ((this._bit_state != value))
				{
					this.SendPropertyChanging();
					this._bit_state = value;
					this.SendPropertyChanged("bit_state");
				}
			}
		}
		
		/// <summary>
		/// ThisKey and OtherKey pair columns by position: PK_Numero with FK_portionTypeId and
		/// cdgimnasio with cdgimnasio.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_portionTypes_gim_foodDetail", Storage="_gim_foodDetail", ThisKey="PK_Numero,cdgimnasio", OtherKey="FK_portionTypeId,cdgimnasio")]
		public EntitySet<gim_foodDetail> gim_foodDetail
		{
			get
			{
				return this._gim_foodDetail;
			}
			set
			{
				// Assign replaces the set's contents with the given sequence instead of swapping
				// the set instance, so the attach and detach callbacks still run for the items
				// that enter and leave.
				this._gim_foodDetail.Assign(value);
			}
		}

		/// <summary>
		/// One shared instance for every object and property: the Changing event carries an empty
		/// property name, so listeners learn only that some column of this row is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before any field is overwritten; the null check skips the call when nothing is
		/// subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the Changing event, this one builds new args per call carrying the exact property
		/// name, which must match the property's declared name for binding listeners to react.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs when a child joins the set: Changing is raised on this parent first, then the
		/// child's reference is pointed at this row.
		/// </summary>
		private void attach_gim_foodDetail(gim_foodDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_portionTypes = this;
		}
		
		/// <summary>
		/// Runs when a child leaves the set and clears its reference to this row.
		/// </summary>
		private void detach_gim_foodDetail(gim_foodDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_portionTypes = null;
		}
	}

	/// <summary>
	/// Rows of dbo.gim_performFields keyed by PK_performFieldId and cdgimnasio, each owning the
	/// gim_performFieldDetail rows whose FK_performFieldId and cdgimnasio equal that pair.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_performFields")]
	public class gim_performFields : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _PK_performFieldId;
		
		private string _Name;
		
		private int _cdgimnasio;
		
		private System.Nullable<int> _sectionId;
		
		private System.Nullable<int> _subSectionId;
		
		private System.Nullable<bool> _state;
		
		private System.Nullable<int> _SpeciallityId;
		
		private System.Nullable<bool> _mandatory;
		
		private System.Nullable<bool> _textArea;
		
		private string _tooltip;
		
		private string _sectionName;
		
		private string _subSectionName;

		private EntitySet<gim_performFieldDetail> _gim_performFieldDetail;

		public gim_performFields()
		{
			// Wires the detail set's add and remove callbacks, which reach into each detail's
			// reference setter so both ends of the pair stay consistent.
			this._gim_performFieldDetail = new EntitySet<gim_performFieldDetail>(new Action<gim_performFieldDetail>(this.attach_gim_performFieldDetail), new Action<gim_performFieldDetail>(this.detach_gim_performFieldDetail));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_performFieldId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_performFieldId
		{
			get
			{
				return this._PK_performFieldId;
			}
			set
			{
				if ((this._PK_performFieldId != value))
				{
					this.SendPropertyChanging();
					this._PK_performFieldId = value;
					this.SendPropertyChanged("PK_performFieldId");
				}
			}
		}
		
		/// <summary>
		/// Mapped as VarChar(150) NOT NULL; the setter checks neither length nor null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(150) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		/// <summary>
		/// Also the second column of the detail association, so a change here alters which detail
		/// rows belong to this field.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sectionId", DbType="Int")]
		public System.Nullable<int> sectionId
		{
			get
			{
				return this._sectionId;
			}
			set
			{
				if ((this._sectionId != value))
				{
					this.SendPropertyChanging();
					this._sectionId = value;
					this.SendPropertyChanged("sectionId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_subSectionId", DbType="Int")]
		public System.Nullable<int> subSectionId
		{
			get
			{
				return this._subSectionId;
			}
			set
			{
				if ((this._subSectionId != value))
				{
					this.SendPropertyChanging();
					this._subSectionId = value;
					this.SendPropertyChanged("subSectionId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_state", DbType="Bit")]
		public System.Nullable<bool> state
		{
			get
			{
				return this._state;
			}
			set
			{
				if ((this._state != value))
				{
					this.SendPropertyChanging();
					this._state = value;
					this.SendPropertyChanged("state");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SpeciallityId", DbType="Int")]
		public System.Nullable<int> SpeciallityId
		{
			get
			{
				return this._SpeciallityId;
			}
			set
			{
				if ((this._SpeciallityId != value))
				{
					this.SendPropertyChanging();
					this._SpeciallityId = value;
					this.SendPropertyChanged("SpeciallityId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mandatory", DbType="Bit")]
		public System.Nullable<bool> mandatory
		{
			get
			{
				return this._mandatory;
			}
			set
			{
				if ((this._mandatory != value))
				{
					this.SendPropertyChanging();
					this._mandatory = value;
					this.SendPropertyChanged("mandatory");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_textArea", DbType="Bit")]
		public System.Nullable<bool> textArea
		{
			get
			{
				return this._textArea;
			}
			set
			{
				if ((this._textArea != value))
				{
					this.SendPropertyChanging();
					this._textArea = value;
					this.SendPropertyChanged("textArea");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tooltip", DbType="VarChar(300)")]
		public string tooltip
		{
			get
			{
				return this._tooltip;
			}
			set
			{
				if ((this._tooltip != value))
				{
					this.SendPropertyChanging();
					this._tooltip = value;
					this.SendPropertyChanged("tooltip");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sectionName", DbType="VarChar(300)")]
		public string sectionName
		{
			get
			{
				return this._sectionName;
			}
			set
			{
				if ((this._sectionName != value))
				{
					this.SendPropertyChanging();
					this._sectionName = value;
					this.SendPropertyChanged("sectionName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_subSectionName", DbType="VarChar(300)")]
		public string subSectionName
		{
			get
			{
				return this._subSectionName;
			}
			set
			{
				if ((this._subSectionName != value))
				{
					this.SendPropertyChanging();
					this._subSectionName = value;
					this.SendPropertyChanged("subSectionName");
				}
			}
		}
		
		/// <summary>
		/// The same key pair appears on gim_performFieldDetail's reference, where IsForeignKey
		/// marks the detail side as the holder of the foreign key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_performFields_gim_performFieldDetail", Storage="_gim_performFieldDetail", ThisKey="PK_performFieldId,cdgimnasio", OtherKey="FK_performFieldId,cdgimnasio")]
		public EntitySet<gim_performFieldDetail> gim_performFieldDetail
		{
			get
			{
				return this._gim_performFieldDetail;
			}
			set
			{
				this._gim_performFieldDetail.Assign(value);
			}
		}

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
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
		/// Assigning the reference runs the detail's setter, which adds the detail to this set and
		/// copies PK_performFieldId and cdgimnasio into the detail's FK_performFieldId and
		/// cdgimnasio.
		/// </summary>
		private void attach_gim_performFieldDetail(gim_performFieldDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_performFields = this;
		}
		
		/// <summary>
		/// Clearing the reference makes the detail's setter reset its FK_performFieldId and
		/// cdgimnasio to 0, so a removed detail no longer carries this field's key.
		/// </summary>
		private void detach_gim_performFieldDetail(gim_performFieldDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_performFields = null;
		}
	}

	/// <summary>
	/// Rows of dbo.gim_performFieldDetail keyed by PK_performFieldDetailId and cdgimnasio, each
	/// pointing at one gim_performFields parent through FK_performFieldId and that same cdgimnasio.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_performFieldDetail")]
	public class gim_performFieldDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _PK_performFieldDetailId;
		
		private int _cdgimnasio;
		
		private System.Nullable<int> _appointmentId;
		
		private int _FK_performFieldId;
		
		private string _value;
		
		private string _sectionName;
		
		private string _subsectionName;
		
		private string _client_idenitfi;
		
		private System.Nullable<bool> _isEdit;

		/// <summary>
		/// Holds the parent once it has been loaded or assigned; from then on
		/// HasLoadedOrAssignedValue is true and the foreign-key column setters refuse direct
		/// writes.
		/// </summary>
		private EntityRef<gim_performFields> _gim_performFields;

		public gim_performFieldDetail()
		{
			// A default EntityRef holds no value, so FK_performFieldId and cdgimnasio can be set
			// freely until the parent is loaded or assigned.
			this._gim_performFields = default(EntityRef<gim_performFields>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_performFieldDetailId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_performFieldDetailId
		{
			get
			{
				return this._PK_performFieldDetailId;
			}
			set
			{
				if ((this._PK_performFieldDetailId != value))
				{
					this.SendPropertyChanging();
					this._PK_performFieldDetailId = value;
					this.SendPropertyChanged("PK_performFieldDetailId");
				}
			}
		}
		
		/// <summary>
		/// This column serves both the primary key and the foreign key to gim_performFields.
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
					// Once the parent reference has a value, a direct write here would leave the
					// reference pointing at a parent whose key no longer matches, so the setter
					// throws; change the parent through gim_performFields instead.
					if (this._gim_performFields.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_appointmentId", DbType="Int")]
		public System.Nullable<int> appointmentId
		{
			get
			{
				return this._appointmentId;
			}
			set
			{
				if ((this._appointmentId != value))
				{
					this.SendPropertyChanging();
					this._appointmentId = value;
					this.SendPropertyChanged("appointmentId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_performFieldId", DbType="Int NOT NULL")]
		public int FK_performFieldId
		{
			get
			{
				return this._FK_performFieldId;
			}
			set
			{
				if ((this._FK_performFieldId != value))
				{
					// Same rule as for cdgimnasio: once the parent is loaded or assigned, this
					// column changes only by assigning a different parent.
					if (this._gim_performFields.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FK_performFieldId = value;
					this.SendPropertyChanged("FK_performFieldId");
				}
			}
		}
		
		/// <summary>
		/// Inside this setter, value is the incoming argument, not this property of the same name;
		/// the stored string is reached through this._value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_value", DbType="VarChar(MAX)")]
		public string value
		{
			get
			{
				return this._value;
			}
			set
			{
				if ((this._value != value))
				{
					this.SendPropertyChanging();
					this._value = value;
					this.SendPropertyChanged("value");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sectionName", DbType="VarChar(MAX)")]
		public string sectionName
		{
			get
			{
				return this._sectionName;
			}
			set
			{
				if ((this._sectionName != value))
				{
					this.SendPropertyChanging();
					this._sectionName = value;
					this.SendPropertyChanged("sectionName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_subsectionName", DbType="VarChar(MAX)")]
		public string subsectionName
		{
			get
			{
				return this._subsectionName;
			}
			set
			{
				if ((this._subsectionName != value))
				{
					this.SendPropertyChanging();
					this._subsectionName = value;
					this.SendPropertyChanged("subsectionName");
				}
			}
		}
		
		/// <summary>
		/// The mapped length is 15 characters; the setter does not check it, so longer text is
		/// refused only by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_client_idenitfi", DbType="VarChar(15)")]
		public string client_idenitfi
		{
			get
			{
				return this._client_idenitfi;
			}
			set
			{
				if ((this._client_idenitfi != value))
				{
					this.SendPropertyChanging();
					this._client_idenitfi = value;
					this.SendPropertyChanged("client_idenitfi");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isEdit", DbType="Bit")]
		public System.Nullable<bool> isEdit
		{
			get
			{
				return this._isEdit;
			}
			set
			{
				if ((this._isEdit != value))
				{
					this.SendPropertyChanging();
					this._isEdit = value;
					this.SendPropertyChanged("isEdit");
				}
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this side as the one holding the key columns; the getter returns the
		/// parent, which may be loaded on first access.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_performFields_gim_performFieldDetail", Storage="_gim_performFields", ThisKey="FK_performFieldId,cdgimnasio", OtherKey="PK_performFieldId,cdgimnasio", IsForeignKey=true)]
		public gim_performFields gim_performFields
		{
			get
			{
				return this._gim_performFields.Entity;
			}
			set
			{
				// Example: moving a detail from parent A (PK_performFieldId 5, cdgimnasio 1) to
				// parent B (9, 1) removes it from A's set, adds it to B's, and leaves
				// FK_performFieldId 9 and cdgimnasio 1.
				gim_performFields previousValue = this._gim_performFields.Entity;
				// The second test lets a first assignment run even when it matches the current
				// entity, such as null on a new object, so the reference becomes marked as
				// assigned.
				if (((previousValue != value) 
							|| (this._gim_performFields.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so when the parent's detach
						// callback assigns null back to this property, previousValue is already
						// null and the setter returns without recursing.
						this._gim_performFields.Entity = null;
						previousValue.gim_performFieldDetail.Remove(this);
					}
					// Set before Add for the same reason: the parent's attach callback assigns
					// this same parent back, sees no change and returns.
					this._gim_performFields.Entity = value;
					if ((value != null))
					{
						value.gim_performFieldDetail.Add(this);
						// Writes the backing fields directly, bypassing the column setters that
						// would now throw, and raising no per-column events for these two keys.
						this._FK_performFieldId = value.PK_performFieldId;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						// With no parent both key columns become 0, and since cdgimnasio is also
						// part of this row's primary key, clearing the parent zeroes that key
						// column too.
						this._FK_performFieldId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_performFields");
				}
			}
		}

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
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
	/// Rows of dbo.TokenApp keyed by id alone; unlike the other classes, cdgimnasio is an ordinary
	/// NOT NULL column here, and there are no associations.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TokenApp")]
	public class TokenApp : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _id;
		
		private int _cdgimnasio;
		
		private string _IDClient;
		
		private string _TOKEN;
		
		private System.Nullable<bool> _estado;
		
		private System.Nullable<System.DateTime> _fecha;

		public TokenApp()
		{
		}
		
		/// <summary>
		/// Identity column read back after insert, like the other classes' generated keys.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IDClient", DbType="VarChar(50)")]
		public string IDClient
		{
			get
			{
				return this._IDClient;
			}
			set
			{
				if ((this._IDClient != value))
				{
					this.SendPropertyChanging();
					this._IDClient = value;
					this.SendPropertyChanged("IDClient");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) and nullable, so any length of text, or none, is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TOKEN", DbType="VarChar(MAX)")]
		public string TOKEN
		{
			get
			{
				return this._TOKEN;
			}
			set
			{
				if ((this._TOKEN != value))
				{
					this.SendPropertyChanging();
					this._TOKEN = value;
					this.SendPropertyChanged("TOKEN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="Bit")]
		public System.Nullable<bool> estado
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
		
		/// <summary>
		/// Nullable DateTime: comparing null with a date counts as a change, while two nulls do
		/// not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha", DbType="DateTime")]
		public System.Nullable<System.DateTime> fecha
		{
			get
			{
				return this._fecha;
			}
			set
			{
				if ((this._fecha != value))
				{
					this.SendPropertyChanging();
					this._fecha = value;
					this.SendPropertyChanged("fecha");
				}
			}
		}

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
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
	/// Rows of dbo.gim_canceledForTemperature keyed by PK_cancelationId and cdgimnasio, with no
	/// associations; every other column is NOT NULL.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_canceledForTemperature")]
	public class gim_canceledForTemperature : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _PK_cancelationId;
		
		private string _qr;
		
		private int _cdgimnasio;
		
		private int _branchId;
		
		private int _temperature;
		
		private System.DateTime _entryHour;
		
		private string _identifi;
		
		private string _reason;

		public gim_canceledForTemperature()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_cancelationId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_cancelationId
		{
			get
			{
				return this._PK_cancelationId;
			}
			set
			{
				if ((this._PK_cancelationId != value))
				{
					this.SendPropertyChanging();
					this._PK_cancelationId = value;
					this.SendPropertyChanged("PK_cancelationId");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false mirrors NOT NULL; a null string reaches the database and is refused
		/// there, not in this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qr", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string qr
		{
			get
			{
				return this._qr;
			}
			set
			{
				if ((this._qr != value))
				{
					this.SendPropertyChanging();
					this._qr = value;
					this.SendPropertyChanged("qr");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_branchId", DbType="Int NOT NULL")]
		public int branchId
		{
			get
			{
				return this._branchId;
			}
			set
			{
				if ((this._branchId != value))
				{
					this.SendPropertyChanging();
					this._branchId = value;
					this.SendPropertyChanged("branchId");
				}
			}
		}
		
		/// <summary>
		/// Stored as int, so only whole values are kept; any fraction must be handled before
		/// assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_temperature", DbType="Int NOT NULL")]
		public int temperature
		{
			get
			{
				return this._temperature;
			}
			set
			{
				if ((this._temperature != value))
				{
					this.SendPropertyChanging();
					this._temperature = value;
					this.SendPropertyChanged("temperature");
				}
			}
		}
		
		/// <summary>
		/// Non-nullable DateTime, so an unset value is DateTime.MinValue, which is earlier than the
		/// range of SQL Server's datetime type and cannot be saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_entryHour", DbType="DateTime NOT NULL")]
		public System.DateTime entryHour
		{
			get
			{
				return this._entryHour;
			}
			set
			{
				if ((this._entryHour != value))
				{
					this.SendPropertyChanging();
					this._entryHour = value;
					this.SendPropertyChanged("entryHour");
				}
			}
		}
		
		/// <summary>
		/// Like qr and reason, required by the column but not checked by the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_identifi", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string identifi
		{
			get
			{
				return this._identifi;
			}
			set
			{
				if ((this._identifi != value))
				{
					this.SendPropertyChanging();
					this._identifi = value;
					this.SendPropertyChanged("identifi");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_reason", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string reason
		{
			get
			{
				return this._reason;
			}
			set
			{
				if ((this._reason != value))
				{
					this.SendPropertyChanging();
					this._reason = value;
					this.SendPropertyChanged("reason");
				}
			}
		}
		
		/// <summary>
		/// Same shared empty-name args as in the other classes, so Changing listeners are not told
		/// which column changes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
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
}
#pragma warning restore 1591
