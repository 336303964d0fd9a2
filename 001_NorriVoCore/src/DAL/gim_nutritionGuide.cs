/*
 * Maps one row of dbo.gim_nutritionGuide for LINQ to SQL, keyed by PK_nutritionGuideId and
 * cdgimnasio. It sits in the middle of a chain: it points to one gim_nutritionPatientTypes row
 * through FK_nutritionPatienTypeId and cdgimnasio, and gim_feedingPlan and gim_foodTypeDetail rows
 * point to it. The parent setter copies the parent's key into the foreign-key fields and adds this
 * guide to the parent's set. The child sets' callbacks point each added child back here. Column
 * setters notify before and after each change and skip both when the value is unchanged.
 */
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_nutritionGuide")]
	public partial class gim_nutritionGuide : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single instance with an empty property name serves every PropertyChanging call, so
		/// handlers are not told which property changed.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PK_nutritionGuideId;
		
		private int _cdgimnasio;
		
		private int _FK_nutritionPatienTypeId;
		
		private string _Name;
		
		private string _Description;
		
		/// <summary>
		/// This backs a non-null Bit column, so a new entity holds false until it is set.
		/// </summary>
		private bool _state;

		/// <summary>
		/// Holds the feeding plans matched on PK_nutritionGuideId and cdgimnasio; it is created
		/// only in the constructor.
		/// </summary>
		private EntitySet<gim_feedingPlan> _gim_feedingPlan;
		
		private EntitySet<gim_foodTypeDetail> _gim_foodTypeDetail;
		
		/// <summary>
		/// While this reference has a loaded or assigned value, the FK_nutritionPatienTypeId and
		/// cdgimnasio setters throw.
		/// </summary>
		private EntityRef<gim_nutritionPatientTypes> _gim_nutritionPatientTypes;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnPK_nutritionGuideIdChanging(int value);
		partial void OnPK_nutritionGuideIdChanged();
		partial void OncdgimnasioChanging(int value);
		partial void OncdgimnasioChanged();
		partial void OnFK_nutritionPatienTypeIdChanging(int value);
		partial void OnFK_nutritionPatienTypeIdChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnDescriptionChanging(string value);
		partial void OnDescriptionChanged();
		partial void OnstateChanging(bool value);
		partial void OnstateChanged();
		#endregion

		public gim_nutritionGuide()
		{
			// Each set gets its own attach and detach callbacks, which run when an item is added
			// to or removed from that set.
			this._gim_feedingPlan = new EntitySet<gim_feedingPlan>(new Action<gim_feedingPlan>(this.attach_gim_feedingPlan), new Action<gim_feedingPlan>(this.detach_gim_feedingPlan));
			this._gim_foodTypeDetail = new EntitySet<gim_foodTypeDetail>(new Action<gim_foodTypeDetail>(this.attach_gim_foodTypeDetail), new Action<gim_foodTypeDetail>(this.detach_gim_foodTypeDetail));
			this._gim_nutritionPatientTypes = default(EntityRef<gim_nutritionPatientTypes>);
			OnCreated();
		}
		
		/// <summary>
		/// This forms the primary key with cdgimnasio; the database generates it on insert, and
		/// AutoSync.OnInsert reads it back into this field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_nutritionGuideId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_nutritionGuideId
		{
			get
			{
				return this._PK_nutritionGuideId;
			}
			set
			{
				if ((this._PK_nutritionGuideId != value))
				{
					this.OnPK_nutritionGuideIdChanging(value);
					this.SendPropertyChanging();
					this._PK_nutritionGuideId = value;
					this.SendPropertyChanged("PK_nutritionGuideId");
					this.OnPK_nutritionGuideIdChanged();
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
					// Only the patient-type reference locks cdgimnasio; the child sets do not, and
					// gim_foodTypeDetail rows that already copied this value keep their copy.
					if (this._gim_nutritionPatientTypes.HasLoadedOrAssignedValue)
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_nutritionPatienTypeId", DbType="Int NOT NULL")]
		public int FK_nutritionPatienTypeId
		{
			get
			{
				return this._FK_nutritionPatienTypeId;
			}
			set
			{
				if ((this._FK_nutritionPatienTypeId != value))
				{
					// Once a patient type is loaded or assigned, this key can only change through
					// the gim_nutritionPatientTypes property.
					if (this._gim_nutritionPatientTypes.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFK_nutritionPatienTypeIdChanging(value);
					this.SendPropertyChanging();
					this._FK_nutritionPatienTypeId = value;
					this.SendPropertyChanged("FK_nutritionPatienTypeId");
					this.OnFK_nutritionPatienTypeIdChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL and CanBeNull=false mark the name as required in the mapping; the setter itself
		/// accepts null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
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
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(300)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_state", DbType="Bit NOT NULL")]
		public bool state
		{
			get
			{
				return this._state;
			}
			set
			{
				if ((this._state != value))
				{
					this.OnstateChanging(value);
					this.SendPropertyChanging();
					this._state = value;
					this.SendPropertyChanged("state");
					this.OnstateChanged();
				}
			}
		}

		#region Children
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_nutritionGuide_gim_feedingPlan", Storage="_gim_feedingPlan", ThisKey="PK_nutritionGuideId,cdgimnasio", OtherKey="FK_nutritionGuideId,cdgimnasio")]
		public EntitySet<gim_feedingPlan> gim_feedingPlan
		{
			get
			{
				return this._gim_feedingPlan;
			}
			set
			{
				// Assign replaces the set's contents with the given items.
				this._gim_feedingPlan.Assign(value);
			}
		}
		#endregion

		#region Children
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_nutritionGuide_gim_foodTypeDetail", Storage="_gim_foodTypeDetail", ThisKey="PK_nutritionGuideId,cdgimnasio", OtherKey="FK_nutritionGuideId,cdgimnasio")]
		public EntitySet<gim_foodTypeDetail> gim_foodTypeDetail
		{
			get
			{
				return this._gim_foodTypeDetail;
			}
			set
			{
				this._gim_foodTypeDetail.Assign(value);
			}
		}
		#endregion
		
		#region Parents
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_nutritionPatientTypes_gim_nutritionGuide", Storage="_gim_nutritionPatientTypes", ThisKey="FK_nutritionPatienTypeId,cdgimnasio", OtherKey="PK_Numero,cdgimnasio", IsForeignKey=true)]
		public gim_nutritionPatientTypes gim_nutritionPatientTypes
		{
			get
			{
				return this._gim_nutritionPatientTypes.Entity;
			}
			set
			{
				gim_nutritionPatientTypes previousValue = this._gim_nutritionPatientTypes.Entity;
				// The body also runs when the reference was never loaded or assigned, so assigning
				// null to a fresh guide zeroes both key fields and marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._gim_nutritionPatientTypes.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before Remove, so if Remove leads back into this
						// setter with null, the test above sees no change and returns.
						this._gim_nutritionPatientTypes.Entity = null;
						previousValue.gim_nutritionGuide.Remove(this);
					}
					// Entity is stored before Add, so if Add leads back into this setter with the
					// same parent, the nested call does nothing.
					this._gim_nutritionPatientTypes.Entity = value;
					if ((value != null))
					{
						value.gim_nutritionGuide.Add(this);
						// For example, a patient type with PK_Numero 4 and cdgimnasio 1 gives
						// FK_nutritionPatienTypeId 4 and cdgimnasio 1. The fields are written
						// directly, so the key setters' guards, events and hooks are skipped.
						this._FK_nutritionPatienTypeId = value.PK_Numero;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						// Clearing the parent sets both key fields to 0.
						this._FK_nutritionPatienTypeId = default(int);
						this._cdgimnasio = default(int);
					}
					// Only the reference's name is reported, not the key fields it rewrote.
					this.SendPropertyChanged("gim_nutritionPatientTypes");
				}
			}
		}
		#endregion
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This is virtual, so a subclass can change how notifications are raised; it does nothing
		/// when no handler is attached.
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
		
		/// <summary>
		/// Runs when a plan is added to gim_feedingPlan. It records this guide as changing and then
		/// sets that plan's gim_nutritionGuide reference to this guide.
		/// </summary>
		private void attach_gim_feedingPlan(gim_feedingPlan entity)
		{
			this.SendPropertyChanging();
			entity.gim_nutritionGuide = this;
		}
		
		/// <summary>
		/// Runs when a plan is removed from gim_feedingPlan and clears that plan's reference to
		/// this guide.
		/// </summary>
		private void detach_gim_feedingPlan(gim_feedingPlan entity)
		{
			this.SendPropertyChanging();
			entity.gim_nutritionGuide = null;
		}
		
		/// <summary>
		/// Through the gim_foodTypeDetail.gim_nutritionGuide setter, this copies
		/// PK_nutritionGuideId and cdgimnasio into the detail row. The detail's cdgimnasio is
		/// overwritten even if it came from its food type.
		/// </summary>
		private void attach_gim_foodTypeDetail(gim_foodTypeDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_nutritionGuide = this;
		}
		
		/// <summary>
		/// Clearing the reference through the detail's setter zeroes its FK_nutritionGuideId and
		/// cdgimnasio.
		/// </summary>
		private void detach_gim_foodTypeDetail(gim_foodTypeDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_nutritionGuide = null;
		}
	}
}
#pragma warning restore 1591
