/*
 * Maps a row of dbo.gim_objetivesFeedingPlanDetail to a LINQ to SQL entity keyed by an identity id
 * plus cdgimnasio, and makes it the child side of a gim_feedingPlan. The foreign key is the pair
 * FK_feedingPlanId and cdgimnasio, which must agree with the plan held in the EntityRef. The key
 * setters refuse changes once a plan is loaded or assigned, and the gim_feedingPlan setter copies
 * both values from the plan itself. Assigning a plan also moves this object between the plans'
 * gim_objetivesFeedingPlanDetail collections.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_objetivesFeedingPlanDetail")]
	public class gim_objetivesFeedingPlanDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PK_objetivesFeedingPlanDetailId;
		
		private int _cdgimnasio;
		
		private int _FK_feedingPlanId;
		
		private string _Description;

		private EntityRef<gim_feedingPlan> _gim_feedingPlan;

		public gim_objetivesFeedingPlanDetail()
		{
			// A default EntityRef holds no plan and reports HasLoadedOrAssignedValue as false, so
			// the key setters accept values until a plan is assigned.
			this._gim_feedingPlan = default(EntityRef<gim_feedingPlan>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_objetivesFeedingPlanDetailId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_objetivesFeedingPlanDetailId
		{
			get
			{
				return this._PK_objetivesFeedingPlanDetailId;
			}
			set
			{
				if ((this._PK_objetivesFeedingPlanDetailId != value))
				{
					this.SendPropertyChanging();
					this._PK_objetivesFeedingPlanDetailId = value;
					this.SendPropertyChanged("PK_objetivesFeedingPlanDetailId");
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
					// Once the plan reference is loaded or set, changing cdgimnasio directly would
					// part it from the plan's key, so the setter throws
					// ForeignKeyReferenceAlreadyHasValueException; the plan should be reassigned
					// instead.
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
					// Same guard as cdgimnasio: after a plan is loaded or assigned, this value can
					// only change by assigning a different plan.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_feedingPlan_gim_objetivesFeedingPlanDetail", Storage="_gim_feedingPlan", ThisKey="FK_feedingPlanId,cdgimnasio", OtherKey="PK_feedingPlanId,cdgimnasio", IsForeignKey=true)]
		public gim_feedingPlan gim_feedingPlan
		{
			get
			{
				return this._gim_feedingPlan.Entity;
			}
			set
			{
				gim_feedingPlan previousValue = this._gim_feedingPlan.Entity;
				// The second test lets the first assignment run even when the value equals the
				// current one. For example, assigning null to a fresh object marks the reference
				// as assigned and zeroes both key fields.
				if (((previousValue != value) 
							|| (this._gim_feedingPlan.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If the old plan's detach step
						// then sets this property to null, it finds the reference already null and
						// returns at once.
						this._gim_feedingPlan.Entity = null;
						previousValue.gim_objetivesFeedingPlanDetail.Remove(this);
					}
					this._gim_feedingPlan.Entity = value;
					if ((value != null))
					{
						value.gim_objetivesFeedingPlanDetail.Add(this);
						// Keys are written to the backing fields, not through the properties,
						// because those setters would throw now that the reference is assigned.
						// Example: a plan with PK_feedingPlanId 12 and cdgimnasio 4 leaves this
						// object with FK_feedingPlanId 12 and cdgimnasio 4.
						this._FK_feedingPlanId = value.PK_feedingPlanId;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						// Setting the plan to null resets both key fields to 0. Because cdgimnasio
						// is also half of this row's primary key, the row's key changes too.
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
	}
}
