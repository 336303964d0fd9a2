/*
 * Maps each row of dbo.gim_feedingSessionDetail to a tracked LINQ to SQL object keyed by
 * PK_feedingSessionDetailId and cdgimnasio. Each row points up to one gim_dietDay and one
 * gim_feedingSessions through EntityRefs. It owns gim_foodDetailDiet and gim_menuDetailDiet rows
 * through EntitySets. Both parent references write the same _cdgimnasio field, so whichever of
 * them is assigned last decides its value. The collections' attach and detach callbacks set or
 * clear each child's back reference. Together these keep the composite foreign keys equal to the
 * parents' keys.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_feedingSessionDetail")]
	public class gim_feedingSessionDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PK_feedingSessionDetailId;
		
		private int _cdgimnasio;
		
		private int _FK_dietDayId;
		
		private int _FK_feedingSessionsId;
		
		private string _Description;
		
		private EntitySet<gim_foodDetailDiet> _gim_foodDetailDiet;
		
		private EntitySet<gim_menuDetailDiet> _gim_menuDetailDiet;
		
		private EntityRef<gim_dietDay> _gim_dietDay;
		
		private EntityRef<gim_feedingSessions> _gim_feedingSessions;

		public gim_feedingSessionDetail()
		{
			// Both sets get attach and detach callbacks at construction, so every later Add or
			// Remove on them also updates the child's gim_feedingSessionDetail reference.
			this._gim_foodDetailDiet = new EntitySet<gim_foodDetailDiet>(new Action<gim_foodDetailDiet>(this.attach_gim_foodDetailDiet), new Action<gim_foodDetailDiet>(this.detach_gim_foodDetailDiet));
			this._gim_menuDetailDiet = new EntitySet<gim_menuDetailDiet>(new Action<gim_menuDetailDiet>(this.attach_gim_menuDetailDiet), new Action<gim_menuDetailDiet>(this.detach_gim_menuDetailDiet));
			this._gim_dietDay = default(EntityRef<gim_dietDay>);
			this._gim_feedingSessions = default(EntityRef<gim_feedingSessions>);
		}
		
		/// <summary>
		/// The database generates this value, and it is read back after insert, so it is 0 on an
		/// unsaved object unless it is set by hand.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_feedingSessionDetailId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_feedingSessionDetailId
		{
			get
			{
				return this._PK_feedingSessionDetailId;
			}
			set
			{
				if ((this._PK_feedingSessionDetailId != value))
				{
					this.SendPropertyChanging();
					this._PK_feedingSessionDetailId = value;
					this.SendPropertyChanged("PK_feedingSessionDetailId");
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
					// cdgimnasio belongs to both foreign keys. Either parent reference being
					// loaded or assigned blocks a direct change, and the diet day check runs
					// first.
					if (this._gim_dietDay.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					if (this._gim_feedingSessions.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_dietDayId", DbType="Int NOT NULL")]
		public int FK_dietDayId
		{
			get
			{
				return this._FK_dietDayId;
			}
			set
			{
				if ((this._FK_dietDayId != value))
				{
					// Only the diet day reference guards this column; the feeding sessions
					// reference does not affect it.
					if (this._gim_dietDay.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FK_dietDayId = value;
					this.SendPropertyChanged("FK_dietDayId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_feedingSessionsId", DbType="Int NOT NULL")]
		public int FK_feedingSessionsId
		{
			get
			{
				return this._FK_feedingSessionsId;
			}
			set
			{
				if ((this._FK_feedingSessionsId != value))
				{
					// Guarded only by the feeding sessions reference, mirroring FK_dietDayId.
					if (this._gim_feedingSessions.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FK_feedingSessionsId = value;
					this.SendPropertyChanged("FK_feedingSessionsId");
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
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_feedingSessionDetail_gim_foodDetailDiet", Storage="_gim_foodDetailDiet", ThisKey="PK_feedingSessionDetailId,cdgimnasio", OtherKey="FK_feedingSessionDetailId,cdgimnasio")]
		public EntitySet<gim_foodDetailDiet> gim_foodDetailDiet
		{
			get
			{
				return this._gim_foodDetailDiet;
			}
			// Assign refills the set built in the constructor, so its callbacks survive the
			// replacement.
			set
			{
				this._gim_foodDetailDiet.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_feedingSessionDetail_gim_menuDetailDiet", Storage="_gim_menuDetailDiet", ThisKey="PK_feedingSessionDetailId,cdgimnasio", OtherKey="FK_feedingSessionDetailId,cdgimnasio")]
		public EntitySet<gim_menuDetailDiet> gim_menuDetailDiet
		{
			get
			{
				return this._gim_menuDetailDiet;
			}
			set
			{
				this._gim_menuDetailDiet.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_dietDay_gim_feedingSessionDetail", Storage="_gim_dietDay", ThisKey="FK_dietDayId,cdgimnasio", OtherKey="PK_dietDayId,cdgimnasio", IsForeignKey=true)]
		public gim_dietDay gim_dietDay
		{
			get
			{
				return this._gim_dietDay.Entity;
			}
			set
			{
				gim_dietDay previousValue = this._gim_dietDay.Entity;
				// Enters when the entity differs or the reference was never loaded or assigned. A
				// first assignment of null therefore still marks the reference as assigned and
				// zeroes the key fields.
				if (((previousValue != value) 
							|| (this._gim_dietDay.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing first stops a loop. Remove runs gim_dietDay's detach callback,
						// which assigns null back here. At that point the previous value and the
						// new value are both null and the reference counts as assigned, so the
						// inner call returns without doing anything.
						this._gim_dietDay.Entity = null;
						previousValue.gim_feedingSessionDetail.Remove(this);
					}
					// Stored before Add for the matching reason. Add runs
					// attach_gim_feedingSessionDetail, which assigns this same day back here, and
					// that call sees an equal entity and skips.
					this._gim_dietDay.Entity = value;
					if ((value != null))
					{
						value.gim_feedingSessionDetail.Add(this);
						// The key is copied into the backing fields, bypassing the setters that
						// would now throw. Example: a day keyed (12, 3) gives FK_dietDayId 12 and
						// cdgimnasio 3.
						this._FK_dietDayId = value.PK_dietDayId;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						// With no day, both parts become 0, and this includes the cdgimnasio field
						// shared with the feeding sessions key.
						this._FK_dietDayId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_dietDay");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_feedingSessions_gim_feedingSessionDetail", Storage="_gim_feedingSessions", ThisKey="FK_feedingSessionsId,cdgimnasio", OtherKey="PK_Numero,cdgimnasio", IsForeignKey=true)]
		public gim_feedingSessions gim_feedingSessions
		{
			get
			{
				return this._gim_feedingSessions.Entity;
			}
			set
			{
				gim_feedingSessions previousValue = this._gim_feedingSessions.Entity;
				if (((previousValue != value) 
							|| (this._gim_feedingSessions.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Same clear-before-Remove order as the diet day setter, which keeps a
						// back-assignment from the parent's collection from re-entering.
						this._gim_feedingSessions.Entity = null;
						previousValue.gim_feedingSessionDetail.Remove(this);
					}
					this._gim_feedingSessions.Entity = value;
					if ((value != null))
					{
						value.gim_feedingSessionDetail.Add(this);
						// The parent's key column is PK_Numero, matching OtherKey in the
						// association attribute, and it is copied into FK_feedingSessionsId.
						// Assigning this after a diet day overwrites _cdgimnasio with this
						// parent's value.
						this._FK_feedingSessionsId = value.PK_Numero;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						// Clearing this reference also zeroes the shared cdgimnasio.
						this._FK_feedingSessionsId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_feedingSessions");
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
		
		/// <summary>
		/// Runs when a food detail is added to the set. Assigning this row to the child lets the
		/// child's setter take over copying the key.
		/// </summary>
		private void attach_gim_foodDetailDiet(gim_foodDetailDiet entity)
		{
			this.SendPropertyChanging();
			entity.gim_feedingSessionDetail = this;
		}
		
		/// <summary>
		/// Runs on removal and nulls the child's reference.
		/// </summary>
		private void detach_gim_foodDetailDiet(gim_foodDetailDiet entity)
		{
			this.SendPropertyChanging();
			entity.gim_feedingSessionDetail = null;
		}
		
		/// <summary>
		/// Same pattern as the food details, for menu detail rows.
		/// </summary>
		private void attach_gim_menuDetailDiet(gim_menuDetailDiet entity)
		{
			this.SendPropertyChanging();
			entity.gim_feedingSessionDetail = this;
		}
		
		/// <summary>
		/// Removal from the menu set nulls the child's back reference.
		/// </summary>
		private void detach_gim_menuDetailDiet(gim_menuDetailDiet entity)
		{
			this.SendPropertyChanging();
			entity.gim_feedingSessionDetail = null;
		}
	}
}
#pragma warning restore 1591
