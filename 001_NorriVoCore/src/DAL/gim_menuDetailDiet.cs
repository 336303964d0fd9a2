/*
 * Maps one row of dbo.gim_menuDetailDiet for LINQ to SQL, tying a nutrition menu to a feeding
 * session detail with a free-text Description. It has no child sets. Each of its two parent
 * references carries a composite key of an id plus cdgimnasio, and the parent setters copy those
 * values into FK_feedingSessionDetailId, FK_menuId and the shared cdgimnasio. While a parent
 * reference is loaded or assigned, the matching key setters throw, so keys must change through the
 * references. Because cdgimnasio is part of both keys, the parent assigned last decides its stored
 * value.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_menuDetailDiet")]
	public partial class gim_menuDetailDiet : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single instance with an empty property name serves every PropertyChanging call, so
		/// handlers learn only that this entity is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PK_menuDetailDietId;
		
		private int _cdgimnasio;
		
		private int _FK_menuId;
		
		private int _FK_feedingSessionDetailId;
		
		private string _Description;
		
		/// <summary>
		/// Holds the parent feeding session detail; while it has a loaded or assigned value,
		/// FK_feedingSessionDetailId and cdgimnasio cannot be set directly.
		/// </summary>
		private EntityRef<gim_feedingSessionDetail> _gim_feedingSessionDetail;
		
		private EntityRef<gim_nutritionMenus> _gim_nutritionMenus;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnPK_menuDetailDietIdChanging(int value);
		partial void OnPK_menuDetailDietIdChanged();
		partial void OncdgimnasioChanging(int value);
		partial void OncdgimnasioChanged();
		partial void OnFK_menuIdChanging(int value);
		partial void OnFK_menuIdChanged();
		partial void OnFK_feedingSessionDetailIdChanging(int value);
		partial void OnFK_feedingSessionDetailIdChanged();
		partial void OnDescriptionChanging(string value);
		partial void OnDescriptionChanged();
		#endregion

		public gim_menuDetailDiet()
		{
			// Both references start as default EntityRef values, which report no loaded or
			// assigned value, so the key setters stay open until a parent is set or loaded.
			this._gim_feedingSessionDetail = default(EntityRef<gim_feedingSessionDetail>);
			this._gim_nutritionMenus = default(EntityRef<gim_nutritionMenus>);
			OnCreated();
		}
		
		/// <summary>
		/// This forms the primary key together with cdgimnasio; the database generates it on
		/// insert, and AutoSync.OnInsert reads it back into this field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_menuDetailDietId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_menuDetailDietId
		{
			get
			{
				return this._PK_menuDetailDietId;
			}
			set
			{
				if ((this._PK_menuDetailDietId != value))
				{
					this.OnPK_menuDetailDietIdChanging(value);
					this.SendPropertyChanging();
					this._PK_menuDetailDietId = value;
					this.SendPropertyChanged("PK_menuDetailDietId");
					this.OnPK_menuDetailDietIdChanged();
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
					// Either parent locks cdgimnasio, since it is part of both foreign keys.
					if (this._gim_feedingSessionDetail.HasLoadedOrAssignedValue || this._gim_nutritionMenus.HasLoadedOrAssignedValue)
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_menuId", DbType="Int NOT NULL")]
		public int FK_menuId
		{
			get
			{
				return this._FK_menuId;
			}
			set
			{
				if ((this._FK_menuId != value))
				{
					// Only the menu reference locks FK_menuId; the feeding session reference does
					// not.
					if (this._gim_nutritionMenus.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFK_menuIdChanging(value);
					this.SendPropertyChanging();
					this._FK_menuId = value;
					this.SendPropertyChanged("FK_menuId");
					this.OnFK_menuIdChanged();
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
					// Only the feeding session reference locks this key; once a parent is loaded
					// or assigned, change it through gim_feedingSessionDetail.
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
				// Strings compare by value, so assigning equal text raises no events and calls no
				// hooks.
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
		
		#region Parents
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_feedingSessionDetail_gim_menuDetailDiet", Storage="_gim_feedingSessionDetail", ThisKey="FK_feedingSessionDetailId,cdgimnasio", OtherKey="PK_feedingSessionDetailId,cdgimnasio", IsForeignKey=true)]
		public gim_feedingSessionDetail gim_feedingSessionDetail
		{
			get
			{
				return this._gim_feedingSessionDetail.Entity;
			}
			set
			{
				gim_feedingSessionDetail previousValue = this._gim_feedingSessionDetail.Entity;
				// The body also runs when the reference was never loaded or assigned, so assigning
				// null then still zeroes both key fields and marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._gim_feedingSessionDetail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before Remove, so if Remove leads back into this
						// setter with null, the test above sees no change and returns.
						this._gim_feedingSessionDetail.Entity = null;
						previousValue.gim_menuDetailDiet.Remove(this);
					}
					// Entity is stored before Add, so if Add leads back into this setter with the
					// same parent, the nested call does nothing.
					this._gim_feedingSessionDetail.Entity = value;
					if ((value != null))
					{
						value.gim_menuDetailDiet.Add(this);
						// For example, a parent with PK_feedingSessionDetailId 12 and cdgimnasio 2
						// gives FK_feedingSessionDetailId 12 and cdgimnasio 2. The fields are
						// written directly, so no per-column guards, events or hooks run.
						this._FK_feedingSessionDetailId = value.PK_feedingSessionDetailId;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						// Clearing the parent zeroes both fields, including the cdgimnasio that
						// the menu key also uses.
						this._FK_feedingSessionDetailId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_feedingSessionDetail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_nutritionMenus_gim_menuDetailDiet", Storage="_gim_nutritionMenus", ThisKey="FK_menuId,cdgimnasio", OtherKey="PK_menuId,cdgimnasio", IsForeignKey=true)]
		public gim_nutritionMenus gim_nutritionMenus
		{
			get
			{
				return this._gim_nutritionMenus.Entity;
			}
			set
			{
				// This follows the same sequence as the feeding session setter; afterwards
				// cdgimnasio holds the menu's value, replacing any value copied from the feeding
				// session detail.
				gim_nutritionMenus previousValue = this._gim_nutritionMenus.Entity;
				if (((previousValue != value) 
							|| (this._gim_nutritionMenus.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._gim_nutritionMenus.Entity = null;
						previousValue.gim_menuDetailDiet.Remove(this);
					}
					this._gim_nutritionMenus.Entity = value;
					if ((value != null))
					{
						value.gim_menuDetailDiet.Add(this);
						// For example, a menu with PK_menuId 5 and cdgimnasio 2 gives FK_menuId 5
						// and cdgimnasio 2, written directly without the key setters' guards.
						this._FK_menuId = value.PK_menuId;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						this._FK_menuId = default(int);
						this._cdgimnasio = default(int);
					}
					// Only the reference's name is reported, not FK_menuId or cdgimnasio.
					this.SendPropertyChanged("gim_nutritionMenus");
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
				// A new args object is made on each call, carrying the name the setter passed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
