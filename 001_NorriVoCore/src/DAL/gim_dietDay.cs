/*
 * Maps each row of dbo.gim_dietDay to an object that LINQ to SQL can query, track and save. The
 * row is keyed by the pair PK_dietDayId and cdgimnasio. Every setter raises PropertyChanging
 * before it writes and PropertyChanged after, and does so only when the value differs. The row
 * hangs under one gim_feedingPlan through an EntityRef and owns gim_feedingSessionDetail rows
 * through an EntitySet. The reference setter and the set's attach and detach callbacks keep both
 * sides, and the copied key columns, in step.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_dietDay")]
	public class gim_dietDay : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name, reused by every SendPropertyChanging
		/// call so that no change allocates new args.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PK_dietDayId;
		
		private int _cdgimnasio;
		
		private int _FK_feedingPlanId;
		
		private string _Description;
		
		private EntitySet<gim_feedingSessionDetail> _gim_feedingSessionDetail;
		
		private EntityRef<gim_feedingPlan> _gim_feedingPlan;

		public gim_dietDay()
		{
			// The callbacks make Add and Remove on the set also rewrite each child's back
			// reference, so the child's foreign key follows the collection.
			this._gim_feedingSessionDetail = new EntitySet<gim_feedingSessionDetail>(new Action<gim_feedingSessionDetail>(this.attach_gim_feedingSessionDetail), new Action<gim_feedingSessionDetail>(this.detach_gim_feedingSessionDetail));
			this._gim_feedingPlan = default(EntityRef<gim_feedingPlan>);
		}
		
		/// <summary>
		/// The database assigns this identity on insert, and AutoSync.OnInsert reads it back
		/// afterwards, so a new object holds 0 until it is saved unless it is set by hand.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_dietDayId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_dietDayId
		{
			get
			{
				return this._PK_dietDayId;
			}
			set
			{
				if ((this._PK_dietDayId != value))
				{
					this.SendPropertyChanging();
					this._PK_dietDayId = value;
					this.SendPropertyChanged("PK_dietDayId");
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
					// Once a plan is loaded or assigned, the key columns come from that plan, so a
					// direct change throws rather than disagree with the reference. Example: after
					// assigning a plan keyed (7, 3), setting cdgimnasio to 4 throws.
					if (this._gim_feedingPlan.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_feedingPlanId", DbType="Int NOT NULL")]
		public int FK_feedingPlanId
		{
			get
			{
				return this._FK_feedingPlanId;
			}
			set
			{
				if ((this._FK_feedingPlanId != value))
				{
					// Same guard as cdgimnasio: once the plan reference holds a value, it owns
					// this column.
					if (this._gim_feedingPlan.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FK_feedingPlanId = value;
					this.SendPropertyChanged("FK_feedingPlanId");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_dietDay_gim_feedingSessionDetail", Storage="_gim_feedingSessionDetail", ThisKey="PK_dietDayId,cdgimnasio", OtherKey="FK_dietDayId,cdgimnasio")]
		public EntitySet<gim_feedingSessionDetail> gim_feedingSessionDetail
		{
			get
			{
				return this._gim_feedingSessionDetail;
			}
			// Assign replaces the contents of the existing set instead of swapping the field, so
			// the callbacks wired in the constructor stay attached.
			set
			{
				this._gim_feedingSessionDetail.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_feedingPlan_gim_dietDay", Storage="_gim_feedingPlan", ThisKey="FK_feedingPlanId,cdgimnasio", OtherKey="PK_feedingPlanId,cdgimnasio", IsForeignKey=true)]
		public gim_feedingPlan gim_feedingPlan
		{
			get
			{
				return this._gim_feedingPlan.Entity;
			}
			set
			{
				gim_feedingPlan previousValue = this._gim_feedingPlan.Entity;
				// The second test lets a first assignment through even when it is null, which
				// marks the reference as assigned and zeroes both key fields.
				if (((previousValue != value) 
							|| (this._gim_feedingPlan.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so any callback that sets it
						// back to null finds it already null and does nothing. Storing the new
						// entity before Add works the same way for a callback that assigns it
						// back.
						this._gim_feedingPlan.Entity = null;
						previousValue.gim_dietDay.Remove(this);
					}
					this._gim_feedingPlan.Entity = value;
					if ((value != null))
					{
						value.gim_dietDay.Add(this);
						// The setter writes the backing fields directly, because the guarded
						// setters would throw now that the reference holds a value. Example: a
						// plan with PK_feedingPlanId 7 and cdgimnasio 3 yields FK_feedingPlanId 7
						// and cdgimnasio 3.
						this._FK_feedingPlanId = value.PK_feedingPlanId;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						this._FK_feedingPlanId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_feedingPlan");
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
		/// The set calls this when a detail row is added. Pointing the child at this row lets the
		/// child's own setter copy this row's key into its foreign key.
		/// </summary>
		private void attach_gim_feedingSessionDetail(gim_feedingSessionDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_dietDay = this;
		}
		
		/// <summary>
		/// The set calls this on removal. Nulling the child's reference makes the child's setter
		/// zero its FK_dietDayId and cdgimnasio.
		/// </summary>
		private void detach_gim_feedingSessionDetail(gim_feedingSessionDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_dietDay = null;
		}
	}
}
#pragma warning restore 1591
