/*
 * Maps one row of dbo.gim_foodDetail to an object that a System.Data.Linq DataContext can track.
 * The row has int key columns, two free-text columns, a collection of gim_foodDetailDiet rows and
 * four parent references. Each scalar setter does nothing for an equal value; otherwise it runs
 * its partial Changing hook, raises PropertyChanging, writes the field, raises PropertyChanged and
 * runs its Changed hook. The reference setters and the collection's attach and detach callbacks
 * keep both sides of each relation in step. cdgimnasio is part of all four composite foreign keys,
 * so every reference assignment overwrites it.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_foodDetail")]
	public partial class gim_foodDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance serves every PropertyChanging raise, so a change allocates nothing and
		/// listeners are told only that the object is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PK_foodDetailId;
		
		/// <summary>
		/// Shared column: it is part of the key that gim_foodDetailDiet rows point back to and part
		/// of all four foreign keys below.
		/// </summary>
		private int _cdgimnasio;
		
		private int _FK_foodMeasurementId;
		
		private int _FK_portionTypeId;
		
		private int _FK_foodTypeDetailId;
		
		private int _FK_foodId;
		
		private int _foodOrder;
		
		private string _portionNumber;
		
		private string _unitNumber;
		
		/// <summary>
		/// Holds the child rows whose FK_foodDetailId and cdgimnasio equal this row's
		/// PK_foodDetailId and cdgimnasio.
		/// </summary>
		private EntitySet<gim_foodDetailDiet> _gim_foodDetailDiet;
		
		/// <summary>
		/// Default EntityRef holders report no value until they are loaded or assigned; that flag
		/// decides whether the matching key setter may run.
		/// </summary>
		private EntityRef<gim_foodMeasurements> _gim_foodMeasurements;
		
		private EntityRef<gim_portionTypes> _gim_portionTypes;
		
		private EntityRef<gim_foodTypeDetail> _gim_foodTypeDetail;
		
		private EntityRef<gim_foods> _gim_foods;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Each Changing hook receives the incoming value before anything changes, and each Changed
    /// hook runs after both events; unimplemented partial methods are dropped by the language, so
    /// these calls then cost nothing.
    /// </summary>
    partial void OnCreated();
    partial void OnPK_foodDetailIdChanging(int value);
    partial void OnPK_foodDetailIdChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnFK_foodMeasurementIdChanging(int value);
    partial void OnFK_foodMeasurementIdChanged();
    partial void OnFK_portionTypeIdChanging(int value);
    partial void OnFK_portionTypeIdChanged();
    partial void OnFK_foodTypeDetailIdChanging(int value);
    partial void OnFK_foodTypeDetailIdChanged();
    partial void OnFK_foodIdChanging(int value);
    partial void OnFK_foodIdChanged();
    partial void OnfoodOrderChanging(int value);
    partial void OnfoodOrderChanged();
    partial void OnportionNumberChanging(string value);
    partial void OnportionNumberChanged();
    partial void OnunitNumberChanging(string value);
    partial void OnunitNumberChanged();
    #endregion
		
		public gim_foodDetail()
		{
			// The two callbacks run when items are added to or removed from the set, so adding a
			// child here also points its gim_foodDetail reference at this row.
			this._gim_foodDetailDiet = new EntitySet<gim_foodDetailDiet>(new Action<gim_foodDetailDiet>(this.attach_gim_foodDetailDiet), new Action<gim_foodDetailDiet>(this.detach_gim_foodDetailDiet));
			this._gim_foodMeasurements = default(EntityRef<gim_foodMeasurements>);
			this._gim_portionTypes = default(EntityRef<gim_portionTypes>);
			this._gim_foodTypeDetail = default(EntityRef<gim_foodTypeDetail>);
			this._gim_foods = default(EntityRef<gim_foods>);
			// Called last, so a hook body finds the collection and all reference holders already
			// set up.
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this identity value and AutoSync.OnInsert copies it back after an
		/// insert is submitted; a new object reads 0 until then unless set by hand.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_foodDetailId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_foodDetailId
		{
			get
			{
				return this._PK_foodDetailId;
			}
			set
			{
				// An equal value returns early, so re-assigning the current value raises no events
				// and the row is not marked changed.
				if ((this._PK_foodDetailId != value))
				{
					this.OnPK_foodDetailIdChanging(value);
					// Raised before the write, so a tracking DataContext can still read the
					// original value.
					this.SendPropertyChanging();
					this._PK_foodDetailId = value;
					this.SendPropertyChanged("PK_foodDetailId");
					this.OnPK_foodDetailIdChanged();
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
					// Only gim_foods is checked: once that reference is loaded or assigned, this
					// throws ForeignKeyReferenceAlreadyHasValueException, and cdgimnasio then
					// changes only through a reference setter.
					if (this._gim_foods.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_foodMeasurementId", DbType="Int NOT NULL")]
		public int FK_foodMeasurementId
		{
			get
			{
				return this._FK_foodMeasurementId;
			}
			set
			{
				if ((this._FK_foodMeasurementId != value))
				{
					// With gim_foodMeasurements loaded or assigned, the key changes only by
					// assigning that reference, which writes this field itself.
					if (this._gim_foodMeasurements.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFK_foodMeasurementIdChanging(value);
					this.SendPropertyChanging();
					this._FK_foodMeasurementId = value;
					this.SendPropertyChanged("FK_foodMeasurementId");
					this.OnFK_foodMeasurementIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_portionTypeId", DbType="Int NOT NULL")]
		public int FK_portionTypeId
		{
			get
			{
				return this._FK_portionTypeId;
			}
			set
			{
				if ((this._FK_portionTypeId != value))
				{
					// Same guard for gim_portionTypes: a loaded or assigned reference makes a
					// direct key change throw.
					if (this._gim_portionTypes.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFK_portionTypeIdChanging(value);
					this.SendPropertyChanging();
					this._FK_portionTypeId = value;
					this.SendPropertyChanged("FK_portionTypeId");
					this.OnFK_portionTypeIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_foodTypeDetailId", DbType="Int NOT NULL")]
		public int FK_foodTypeDetailId
		{
			get
			{
				return this._FK_foodTypeDetailId;
			}
			set
			{
				if ((this._FK_foodTypeDetailId != value))
				{
					// Same guard for gim_foodTypeDetail.
					if (this._gim_foodTypeDetail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFK_foodTypeDetailIdChanging(value);
					this.SendPropertyChanging();
					this._FK_foodTypeDetailId = value;
					this.SendPropertyChanged("FK_foodTypeDetailId");
					this.OnFK_foodTypeDetailIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_foodId", DbType="Int NOT NULL")]
		public int FK_foodId
		{
			get
			{
				return this._FK_foodId;
			}
			set
			{
				if ((this._FK_foodId != value))
				{
					// Shares the gim_foods guard with cdgimnasio, since both columns form that
					// reference's key.
					if (this._gim_foods.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFK_foodIdChanging(value);
					this.SendPropertyChanging();
					this._FK_foodId = value;
					this.SendPropertyChanged("FK_foodId");
					this.OnFK_foodIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Plain int column with no reference guard or range check; any value is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_foodOrder", DbType="Int NOT NULL")]
		public int foodOrder
		{
			get
			{
				return this._foodOrder;
			}
			set
			{
				if ((this._foodOrder != value))
				{
					this.OnfoodOrderChanging(value);
					this.SendPropertyChanging();
					this._foodOrder = value;
					this.SendPropertyChanged("foodOrder");
					this.OnfoodOrderChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_portionNumber", DbType="NVarChar(MAX)")]
		public string portionNumber
		{
			get
			{
				return this._portionNumber;
			}
			set
			{
				// String != compares contents, so an equal string held in a different instance
				// raises nothing; null is accepted because the column is nullable.
				if ((this._portionNumber != value))
				{
					this.OnportionNumberChanging(value);
					this.SendPropertyChanging();
					this._portionNumber = value;
					this.SendPropertyChanged("portionNumber");
					this.OnportionNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_unitNumber", DbType="NVarChar(MAX)")]
		public string unitNumber
		{
			get
			{
				return this._unitNumber;
			}
			set
			{
				if ((this._unitNumber != value))
				{
					this.OnunitNumberChanging(value);
					this.SendPropertyChanging();
					this._unitNumber = value;
					this.SendPropertyChanged("unitNumber");
					this.OnunitNumberChanged();
				}
			}
		}
		
		/// <summary>
		/// Keys pair in order: PK_foodDetailId with FK_foodDetailId and cdgimnasio with cdgimnasio,
		/// so a child matches only with the same cdgimnasio.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_foodDetail_gim_foodDetailDiet", Storage="_gim_foodDetailDiet", ThisKey="PK_foodDetailId,cdgimnasio", OtherKey="FK_foodDetailId,cdgimnasio")]
		public EntitySet<gim_foodDetailDiet> gim_foodDetailDiet
		{
			get
			{
				return this._gim_foodDetailDiet;
			}
			set
			{
				// Assign keeps the same EntitySet instance, with its attach and detach callbacks,
				// and only replaces its contents.
				this._gim_foodDetailDiet.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_foodMeasurements_gim_foodDetail", Storage="_gim_foodMeasurements", ThisKey="FK_foodMeasurementId,cdgimnasio", OtherKey="PK_Numero,cdgimnasio", IsForeignKey=true)]
		public gim_foodMeasurements gim_foodMeasurements
		{
			get
			{
				return this._gim_foodMeasurements.Entity;
			}
			set
			{
				gim_foodMeasurements previousValue = this._gim_foodMeasurements.Entity;
				// The block also runs when the reference was never loaded or assigned, so even a
				// first assignment of null marks it as assigned.
				if (((previousValue != value) 
							|| (this._gim_foodMeasurements.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so a callback from the old
						// parent's removal that sets this property to null finds nothing left to
						// change and does not loop.
						this._gim_foodMeasurements.Entity = null;
						previousValue.gim_foodDetail.Remove(this);
					}
					this._gim_foodMeasurements.Entity = value;
					if ((value != null))
					{
						// Adding this row to the new parent's gim_foodDetail collection keeps both
						// sides in step.
						value.gim_foodDetail.Add(this);
						// The key fields are written directly, bypassing the guarded setters that
						// would now throw, so no PropertyChanged is raised for them. Example: a
						// parent with PK_Numero 7 and cdgimnasio 2 leaves FK_foodMeasurementId 7
						// and cdgimnasio 2.
						this._FK_foodMeasurementId = value.PK_Numero;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						// Assigning null sets both fields to 0. Because cdgimnasio is shared, this
						// also changes the value the other three foreign keys use.
						this._FK_foodMeasurementId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_foodMeasurements");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_portionTypes_gim_foodDetail", Storage="_gim_portionTypes", ThisKey="FK_portionTypeId,cdgimnasio", OtherKey="PK_Numero,cdgimnasio", IsForeignKey=true)]
		public gim_portionTypes gim_portionTypes
		{
			get
			{
				return this._gim_portionTypes.Entity;
			}
			set
			{
				gim_portionTypes previousValue = this._gim_portionTypes.Entity;
				if (((previousValue != value) 
							|| (this._gim_portionTypes.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._gim_portionTypes.Entity = null;
						previousValue.gim_foodDetail.Remove(this);
					}
					this._gim_portionTypes.Entity = value;
					if ((value != null))
					{
						value.gim_foodDetail.Add(this);
						this._FK_portionTypeId = value.PK_Numero;
						// cdgimnasio is overwritten here too, so among several references whose
						// parents differ in cdgimnasio, the last one assigned sets it.
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						this._FK_portionTypeId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_portionTypes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_foodTypeDetail_gim_foodDetail", Storage="_gim_foodTypeDetail", ThisKey="FK_foodTypeDetailId,cdgimnasio", OtherKey="PK_foodTypeDetailId,cdgimnasio", IsForeignKey=true)]
		public gim_foodTypeDetail gim_foodTypeDetail
		{
			get
			{
				return this._gim_foodTypeDetail.Entity;
			}
			set
			{
				gim_foodTypeDetail previousValue = this._gim_foodTypeDetail.Entity;
				if (((previousValue != value) 
							|| (this._gim_foodTypeDetail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._gim_foodTypeDetail.Entity = null;
						previousValue.gim_foodDetail.Remove(this);
					}
					this._gim_foodTypeDetail.Entity = value;
					if ((value != null))
					{
						value.gim_foodDetail.Add(this);
						// The key comes from the parent's PK_foodTypeDetailId, not a PK_Numero
						// column.
						this._FK_foodTypeDetailId = value.PK_foodTypeDetailId;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						this._FK_foodTypeDetailId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_foodTypeDetail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_foods_gim_foodDetail", Storage="_gim_foods", ThisKey="FK_foodId,cdgimnasio", OtherKey="PK_foodId,cdgimnasio", IsForeignKey=true)]
		public gim_foods gim_foods
		{
			get
			{
				return this._gim_foods.Entity;
			}
			set
			{
				gim_foods previousValue = this._gim_foods.Entity;
				if (((previousValue != value) 
							|| (this._gim_foods.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._gim_foods.Entity = null;
						previousValue.gim_foodDetail.Remove(this);
					}
					this._gim_foods.Entity = value;
					if ((value != null))
					{
						value.gim_foodDetail.Add(this);
						// Example: after assigning a gim_foods with PK_foodId 15 and cdgimnasio 3,
						// FK_foodId reads 15, cdgimnasio reads 3, and both direct setters now
						// throw for any other value.
						this._FK_foodId = value.PK_foodId;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						this._FK_foodId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_foods");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// With no handler attached, nothing is raised.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new args object names the changed property each time, unlike the shared one
				// used for PropertyChanging.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_gim_foodDetailDiet(gim_foodDetailDiet entity)
		{
			// This row's collection is changing, so PropertyChanging is raised here before the
			// child's reference is moved to this row.
			this.SendPropertyChanging();
			entity.gim_foodDetail = this;
		}
		
		private void detach_gim_foodDetailDiet(gim_foodDetailDiet entity)
		{
			this.SendPropertyChanging();
			// Clears the child's back-reference when it leaves the collection.
			entity.gim_foodDetail = null;
		}
	}
}
