/*
 * Maps one row of dbo.gim_foodDetailDiet to an object, keyed on an identity number plus
 * cdgimnasio. The row links one gim_feedingSessionDetail and one gim_foodDetail through two
 * composite foreign keys that share cdgimnasio. Scalar setters ignore equal values; otherwise they
 * run their Changing hook, raise PropertyChanging, store the value, raise PropertyChanged and run
 * their Changed hook, so change tracking sees the old state first. The association setters keep
 * the key fields and the parents' child collections in step, and the key setters refuse changes
 * once a parent is present.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_foodDetailDiet")]
	public partial class gim_foodDetailDiet : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument with an empty property name is reused for every PropertyChanging
		/// notification. Listeners learn only that a change is about to happen, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PK_foodDetailDietId;
		
		private int _cdgimnasio;
		
		private int _FK_foodDetailId;
		
		private int _FK_feedingSessionDetailId;
		
		private string _Description;
		
		private EntityRef<gim_feedingSessionDetail> _gim_feedingSessionDetail;
		
		private EntityRef<gim_foodDetail> _gim_foodDetail;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// These hooks do nothing unless another part of the partial class implements them. The
    /// Changing ones receive the new value before it is stored.
    /// </summary>
    partial void OnCreated();
    partial void OnPK_foodDetailDietIdChanging(int value);
    partial void OnPK_foodDetailDietIdChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnFK_foodDetailIdChanging(int value);
    partial void OnFK_foodDetailIdChanged();
    partial void OnFK_feedingSessionDetailIdChanging(int value);
    partial void OnFK_feedingSessionDetailIdChanged();
    partial void OnDescriptionChanging(string value);
    partial void OnDescriptionChanged();
    #endregion
		
		/// <summary>
		/// Both references start unassigned, which is what lets the foreign key setters accept
		/// values on a new object. OnCreated runs last so any hook sees the initialized fields.
		/// </summary>
		public gim_foodDetailDiet()
		{
			this._gim_feedingSessionDetail = default(EntityRef<gim_feedingSessionDetail>);
			this._gim_foodDetail = default(EntityRef<gim_foodDetail>);
			OnCreated();
		}
		
		/// <summary>
		/// The database fills this identity value on insert and AutoSync copies it back, so a value
		/// set here before the first save is replaced.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_foodDetailDietId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_foodDetailDietId
		{
			get
			{
				return this._PK_foodDetailDietId;
			}
			set
			{
				if ((this._PK_foodDetailDietId != value))
				{
					this.OnPK_foodDetailDietIdChanging(value);
					this.SendPropertyChanging();
					this._PK_foodDetailDietId = value;
					this.SendPropertyChanged("PK_foodDetailDietId");
					this.OnPK_foodDetailDietIdChanged();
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
					// cdgimnasio is part of both foreign keys, so once either parent object is
					// present the number must come from that parent. Changing it directly would
					// leave the key out of step with the reference.
					if (this._gim_feedingSessionDetail.HasLoadedOrAssignedValue || this._gim_foodDetail.HasLoadedOrAssignedValue)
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_foodDetailId", DbType="Int NOT NULL")]
		public int FK_foodDetailId
		{
			get
			{
				return this._FK_foodDetailId;
			}
			set
			{
				if ((this._FK_foodDetailId != value))
				{
					// Same rule for this key alone: after gim_foodDetail has been loaded or
					// assigned, change the reference instead of the number.
					if (this._gim_foodDetail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFK_foodDetailIdChanging(value);
					this.SendPropertyChanging();
					this._FK_foodDetailId = value;
					this.SendPropertyChanged("FK_foodDetailId");
					this.OnFK_foodDetailIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_feedingSessionDetailId", DbType="Int NOT NULL")]
		public int FK_feedingSessionDetailId
		{
			get
			{
				return this._FK_feedingSessionDetailId;
			}
			set
			{
				if ((this._FK_feedingSessionDetailId != value))
				{
					if (this._gim_feedingSessionDetail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFK_feedingSessionDetailIdChanging(value);
					this.SendPropertyChanging();
					this._FK_feedingSessionDetailId = value;
					this.SendPropertyChanged("FK_feedingSessionDetailId");
					this.OnFK_feedingSessionDetailIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_feedingSessionDetail_gim_foodDetailDiet", Storage="_gim_feedingSessionDetail", ThisKey="FK_feedingSessionDetailId,cdgimnasio", OtherKey="PK_feedingSessionDetailId,cdgimnasio", IsForeignKey=true)]
		public gim_feedingSessionDetail gim_feedingSessionDetail
		{
			get
			{
				return this._gim_feedingSessionDetail.Entity;
			}
			set
			{
				gim_feedingSessionDetail previousValue = this._gim_feedingSessionDetail.Entity;
				// Also runs when the reference has never been assigned, so setting null on a fresh
				// object still marks it as assigned.
				if (((previousValue != value) 
							|| (this._gim_feedingSessionDetail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old reference is cleared before this row is removed from the old
						// parent's collection. If that removal calls back into this setter with
						// null, the check above finds nothing to change and the calls stop.
						this._gim_feedingSessionDetail.Entity = null;
						previousValue.gim_foodDetailDiet.Remove(this);
					}
					this._gim_feedingSessionDetail.Entity = value;
					if ((value != null))
					{
						value.gim_foodDetailDiet.Add(this);
						// Both key fields are copied from the parent into the backing fields
						// directly, bypassing the key setters and their exception. Example: a
						// parent with PK_feedingSessionDetailId 12 and cdgimnasio 3 leaves
						// FK_feedingSessionDetailId 12 and cdgimnasio 3.
						this._FK_feedingSessionDetailId = value.PK_feedingSessionDetailId;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						// With no parent, both key fields reset to 0.
						this._FK_feedingSessionDetailId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_feedingSessionDetail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_foodDetail_gim_foodDetailDiet", Storage="_gim_foodDetail", ThisKey="FK_foodDetailId,cdgimnasio", OtherKey="PK_foodDetailId,cdgimnasio", IsForeignKey=true)]
		public gim_foodDetail gim_foodDetail
		{
			get
			{
				return this._gim_foodDetail.Entity;
			}
			set
			{
				gim_foodDetail previousValue = this._gim_foodDetail.Entity;
				if (((previousValue != value) 
							|| (this._gim_foodDetail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._gim_foodDetail.Entity = null;
						previousValue.gim_foodDetailDiet.Remove(this);
					}
					this._gim_foodDetail.Entity = value;
					if ((value != null))
					{
						value.gim_foodDetailDiet.Add(this);
						this._FK_foodDetailId = value.PK_foodDetailId;
						// Both association setters write _cdgimnasio, so the last assignment
						// decides it. Assigning a feeding session detail with cdgimnasio 3 and
						// then a food detail with cdgimnasio 5 leaves the row holding 5.
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						this._FK_foodDetailId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_foodDetail");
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
}
#pragma warning restore 1591
