/*
 * Maps one row of the dbo.AdminFeeConfiguration table for LINQ to SQL and reports edits through
 * the change-notification events. Each scalar setter does nothing when the value is equal;
 * otherwise it calls its partial Changing hook, raises PropertyChanging, stores the value, raises
 * PropertyChanged and then calls its Changed hook. The Periodicity reference owns the per_intId
 * and cdgimnasio fields: assigning it copies both keys, and once it is loaded or assigned the raw
 * key setters throw. The two EntitySet collections keep each child's back-reference in step
 * through attach and detach callbacks.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AdminFeeConfiguration")]
	public partial class AdminFeeConfiguration : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One cached instance with an empty name serves every PropertyChanging raise, so listeners
		/// never learn which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _afc_intId;
		
		private int _cdgimnasio;
		
		private int _per_intId;
		
		private EntitySet<PeriodDetailBuy> _PeriodDetailBuy;
		
		private EntitySet<ConfigDetailAdditionalCashingToAdmin> _ConfigDetailAdditionalCashingToAdmin;
		
		/// <summary>
		/// The HasLoadedOrAssignedValue flag of this reference is what locks the cdgimnasio and
		/// per_intId setters.
		/// </summary>
		private EntityRef<Periodicity> _Periodicity;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Onafc_intIdChanging(int value);
    partial void Onafc_intIdChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Onper_intIdChanging(int value);
    partial void Onper_intIdChanged();
    #endregion
		
		public AdminFeeConfiguration()
		{
			// The attach and detach callbacks run when a child is added to or removed from a set,
			// so each child's AdminFeeConfiguration property follows the collection it sits in.
			this._PeriodDetailBuy = new EntitySet<PeriodDetailBuy>(new Action<PeriodDetailBuy>(this.attach_PeriodDetailBuy), new Action<PeriodDetailBuy>(this.detach_PeriodDetailBuy));
			this._ConfigDetailAdditionalCashingToAdmin = new EntitySet<ConfigDetailAdditionalCashingToAdmin>(new Action<ConfigDetailAdditionalCashingToAdmin>(this.attach_ConfigDetailAdditionalCashingToAdmin), new Action<ConfigDetailAdditionalCashingToAdmin>(this.detach_ConfigDetailAdditionalCashingToAdmin));
			// An empty reference: HasLoadedOrAssignedValue stays false until the parent is loaded
			// or assigned, so until then the key setters accept edits.
			this._Periodicity = default(EntityRef<Periodicity>);
			// OnCreated runs last, after the collections exist, so a partial implementation can
			// use them.
			OnCreated();
		}
		
		/// <summary>
		/// AutoSync.OnInsert writes the identity the database assigns back into _afc_intId after an
		/// insert, through the Storage field rather than this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afc_intId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int afc_intId
		{
			get
			{
				return this._afc_intId;
			}
			set
			{
				// Assigning the value already stored raises no events, so the entity is not marked
				// as changed.
				if ((this._afc_intId != value))
				{
					this.Onafc_intIdChanging(value);
					this.SendPropertyChanging();
					this._afc_intId = value;
					this.SendPropertyChanged("afc_intId");
					this.Onafc_intIdChanged();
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
					// cdgimnasio is part of the Periodicity foreign key, so once that reference
					// holds a value the key must change through it; a direct edit throws
					// ForeignKeyReferenceAlreadyHasValueException.
					if (this._Periodicity.HasLoadedOrAssignedValue)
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_per_intId", DbType="Int NOT NULL")]
		public int per_intId
		{
			get
			{
				return this._per_intId;
			}
			set
			{
				if ((this._per_intId != value))
				{
					// Same lock as cdgimnasio: with Periodicity loaded or assigned, per_intId
					// changes only by assigning a different Periodicity.
					if (this._Periodicity.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Onper_intIdChanging(value);
					this.SendPropertyChanging();
					this._per_intId = value;
					this.SendPropertyChanged("per_intId");
					this.Onper_intIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Children match on the pair afc_intId and cdgimnasio, not on afc_intId alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AdminFeeConfiguration_PeriodDetailBuy", Storage="_PeriodDetailBuy", ThisKey="afc_intId,cdgimnasio", OtherKey="afc_intId,cdgimnasio")]
		public EntitySet<PeriodDetailBuy> PeriodDetailBuy
		{
			get
			{
				return this._PeriodDetailBuy;
			}
			set
			{
				// Assign fills the existing EntitySet instead of replacing it, so the instance
				// built in the constructor, with its attach and detach callbacks, stays in place.
				this._PeriodDetailBuy.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AdminFeeConfiguration_ConfigDetailAdditionalCashingToAdmin", Storage="_ConfigDetailAdditionalCashingToAdmin", ThisKey="afc_intId,cdgimnasio", OtherKey="afc_intId,cdgimnasio")]
		public EntitySet<ConfigDetailAdditionalCashingToAdmin> ConfigDetailAdditionalCashingToAdmin
		{
			get
			{
				return this._ConfigDetailAdditionalCashingToAdmin;
			}
			set
			{
				this._ConfigDetailAdditionalCashingToAdmin.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Periodicity_AdminFeeConfiguration", Storage="_Periodicity", ThisKey="per_intId,cdgimnasio", OtherKey="per_intId,cdgimnasio", IsForeignKey=true)]
		public Periodicity Periodicity
		{
			get
			{
				return this._Periodicity.Entity;
			}
			set
			{
				Periodicity previousValue = this._Periodicity.Entity;
				// The second test lets an equal value through while the reference is still unset.
				// Example: on a new object, assigning null passes and sets both keys to 0.
				if (((previousValue != value) 
							|| (this._Periodicity.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection is updated,
						// so anything that reads Periodicity during Remove already sees null.
						this._Periodicity.Entity = null;
						previousValue.AdminFeeConfiguration.Remove(this);
					}
					this._Periodicity.Entity = value;
					if ((value != null))
					{
						value.AdminFeeConfiguration.Add(this);
						// Keys are written to the fields directly, bypassing the setters that
						// would throw now that the reference is assigned, so no per-key change
						// events are raised.
						this._per_intId = value.per_intId;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						// Example: assigning null resets per_intId and cdgimnasio to 0.
						this._per_intId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("Periodicity");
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
		/// Called by the PeriodDetailBuy set when a child is added; the child's
		/// AdminFeeConfiguration is pointed at this row.
		/// </summary>
		private void attach_PeriodDetailBuy(PeriodDetailBuy entity)
		{
			this.SendPropertyChanging();
			entity.AdminFeeConfiguration = this;
		}
		
		/// <summary>
		/// Called when a child leaves the set; its back-reference is cleared.
		/// </summary>
		private void detach_PeriodDetailBuy(PeriodDetailBuy entity)
		{
			this.SendPropertyChanging();
			entity.AdminFeeConfiguration = null;
		}
		
		/// <summary>
		/// Same pairing as attach_PeriodDetailBuy, for the ConfigDetailAdditionalCashingToAdmin
		/// set.
		/// </summary>
		private void attach_ConfigDetailAdditionalCashingToAdmin(ConfigDetailAdditionalCashingToAdmin entity)
		{
			this.SendPropertyChanging();
			entity.AdminFeeConfiguration = this;
		}
		
		private void detach_ConfigDetailAdditionalCashingToAdmin(ConfigDetailAdditionalCashingToAdmin entity)
		{
			this.SendPropertyChanging();
			entity.AdminFeeConfiguration = null;
		}
	}
}
