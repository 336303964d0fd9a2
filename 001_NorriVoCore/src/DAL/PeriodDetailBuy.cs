/*
 * Maps each row of dbo.PeriodDetailBuy to a change-tracked object, identified by pdb_intId
 * together with cdgimnasio. The row points to one AdminFeeConfiguration through the pair afc_intId
 * and cdgimnasio, so cdgimnasio belongs to both the primary key and the foreign key. Column
 * setters skip equal values; otherwise they raise PropertyChanging, store the value and raise
 * PropertyChanged, with optional partial hooks before and after. The AdminFeeConfiguration setter
 * keeps the held object, that row's PeriodDetailBuy collection and both key fields in step.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL {
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PeriodDetailBuy")]
	public partial class PeriodDetailBuy : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event from
		/// this type.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _pdb_intId;
		
		private int _afc_intId;
		
		private int _pdb_intInitialMonthPeriod;
		
		private int _pdb_intFinalMonthPeriod;
		
		private int _pdb_intCashingMonth;
		
		private string _pdb_strModifiedUser;
		
		private System.DateTime _pdb_dtmModifiedDate;
		
		private System.Nullable<bool> _pdb_bitModified;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		/// <summary>
		/// This reference is reached through two key columns at once, afc_intId and cdgimnasio.
		/// </summary>
		private EntityRef<AdminFeeConfiguration> _AdminFeeConfiguration;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Onpdb_intIdChanging(int value);
    partial void Onpdb_intIdChanged();
    partial void Onafc_intIdChanging(int value);
    partial void Onafc_intIdChanged();
    partial void Onpdb_intInitialMonthPeriodChanging(int value);
    partial void Onpdb_intInitialMonthPeriodChanged();
    partial void Onpdb_intFinalMonthPeriodChanging(int value);
    partial void Onpdb_intFinalMonthPeriodChanged();
    partial void Onpdb_intCashingMonthChanging(int value);
    partial void Onpdb_intCashingMonthChanged();
    partial void Onpdb_strModifiedUserChanging(string value);
    partial void Onpdb_strModifiedUserChanged();
    partial void Onpdb_dtmModifiedDateChanging(System.DateTime value);
    partial void Onpdb_dtmModifiedDateChanged();
    partial void Onpdb_bitModifiedChanging(System.Nullable<bool> value);
    partial void Onpdb_bitModifiedChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    #endregion
		
    public PeriodDetailBuy()
    {
      this._AdminFeeConfiguration = default(EntityRef<AdminFeeConfiguration>);
      this.OnCreated();
    }
		
		/// <summary>
		/// pdb_intId is not generated by the database, so it must be set before insert, and
		/// together with cdgimnasio it must be unique.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pdb_intId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int pdb_intId
		{
			get
			{
				return this._pdb_intId;
			}
			set
			{
				if ((this._pdb_intId != value))
				{
					this.Onpdb_intIdChanging(value);
					this.SendPropertyChanging();
					this._pdb_intId = value;
					this.SendPropertyChanged("pdb_intId");
					this.Onpdb_intIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afc_intId", DbType="Int NOT NULL")]
		public int afc_intId
		{
			get
			{
				return this._afc_intId;
			}
			set
			{
				if ((this._afc_intId != value))
				{
					// Once AdminFeeConfiguration has been loaded or assigned, afc_intId can only
					// change through that reference; a direct change throws.
					if (this._AdminFeeConfiguration.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Onafc_intIdChanging(value);
					this.SendPropertyChanging();
					this._afc_intId = value;
					this.SendPropertyChanged("afc_intId");
					this.Onafc_intIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pdb_intInitialMonthPeriod", DbType="Int NOT NULL")]
		public int pdb_intInitialMonthPeriod
		{
			get
			{
				return this._pdb_intInitialMonthPeriod;
			}
			set
			{
				// The setter stores any int. No range, and no ordering against the final month, is
				// checked here.
				if ((this._pdb_intInitialMonthPeriod != value))
				{
					this.Onpdb_intInitialMonthPeriodChanging(value);
					this.SendPropertyChanging();
					this._pdb_intInitialMonthPeriod = value;
					this.SendPropertyChanged("pdb_intInitialMonthPeriod");
					this.Onpdb_intInitialMonthPeriodChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pdb_intFinalMonthPeriod", DbType="Int NOT NULL")]
		public int pdb_intFinalMonthPeriod
		{
			get
			{
				return this._pdb_intFinalMonthPeriod;
			}
			set
			{
				if ((this._pdb_intFinalMonthPeriod != value))
				{
					this.Onpdb_intFinalMonthPeriodChanging(value);
					this.SendPropertyChanging();
					this._pdb_intFinalMonthPeriod = value;
					this.SendPropertyChanged("pdb_intFinalMonthPeriod");
					this.Onpdb_intFinalMonthPeriodChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pdb_intCashingMonth", DbType="Int NOT NULL")]
		public int pdb_intCashingMonth
		{
			get
			{
				return this._pdb_intCashingMonth;
			}
			set
			{
				if ((this._pdb_intCashingMonth != value))
				{
					this.Onpdb_intCashingMonthChanging(value);
					this.SendPropertyChanging();
					this._pdb_intCashingMonth = value;
					this.SendPropertyChanged("pdb_intCashingMonth");
					this.Onpdb_intCashingMonthChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pdb_strModifiedUser", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string pdb_strModifiedUser
		{
			get
			{
				return this._pdb_strModifiedUser;
			}
			set
			{
				if ((this._pdb_strModifiedUser != value))
				{
					this.Onpdb_strModifiedUserChanging(value);
					this.SendPropertyChanging();
					this._pdb_strModifiedUser = value;
					this.SendPropertyChanged("pdb_strModifiedUser");
					this.Onpdb_strModifiedUserChanged();
				}
			}
		}
		
		/// <summary>
		/// This field starts at DateTime.MinValue, which is earlier than SQL Server's DateTime type
		/// accepts, so it has to be set before the row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pdb_dtmModifiedDate", DbType="DateTime NOT NULL")]
		public System.DateTime pdb_dtmModifiedDate
		{
			get
			{
				return this._pdb_dtmModifiedDate;
			}
			set
			{
				if ((this._pdb_dtmModifiedDate != value))
				{
					this.Onpdb_dtmModifiedDateChanging(value);
					this.SendPropertyChanging();
					this._pdb_dtmModifiedDate = value;
					this.SendPropertyChanged("pdb_dtmModifiedDate");
					this.Onpdb_dtmModifiedDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Null and false are different values here, so a change between them raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pdb_bitModified", DbType="Bit")]
		public System.Nullable<bool> pdb_bitModified
		{
			get
			{
				return this._pdb_bitModified;
			}
			set
			{
				if ((this._pdb_bitModified != value))
				{
					this.Onpdb_bitModifiedChanging(value);
					this.SendPropertyChanging();
					this._pdb_bitModified = value;
					this.SendPropertyChanged("pdb_bitModified");
					this.Onpdb_bitModifiedChanged();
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
					// cdgimnasio is in the primary key and is also the second half of the foreign
					// key, so the same guard applies to it as to afc_intId.
					if (this._AdminFeeConfiguration.HasLoadedOrAssignedValue)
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
		
		/// <summary>
		/// This column is NOT NULL, but the setter itself stores null without complaint.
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
					this.Onbits_replicaChanging(value);
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
					this.Onbits_replicaChanged();
				}
			}
		}
		
		/// <summary>
		/// The two-column join pairs afc_intId and cdgimnasio on both sides; IsForeignKey marks
		/// this side as the holder of the keys.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AdminFeeConfiguration_PeriodDetailBuy", Storage="_AdminFeeConfiguration", ThisKey="afc_intId,cdgimnasio", OtherKey="afc_intId,cdgimnasio", IsForeignKey=true)]
		public AdminFeeConfiguration AdminFeeConfiguration
		{
			get
			{
				return this._AdminFeeConfiguration.Entity;
			}
			set
			{
				AdminFeeConfiguration previousValue = this._AdminFeeConfiguration.Entity;
				// The second test lets an assignment of null run on a fresh object. That marks the
				// reference as assigned and zeroes both keys.
				if (((previousValue != value) 
							|| (this._AdminFeeConfiguration.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared first, so a call back into this setter from the
						// old parent's removal sees null already and does nothing.
						this._AdminFeeConfiguration.Entity = null;
						previousValue.PeriodDetailBuy.Remove(this);
					}
					this._AdminFeeConfiguration.Entity = value;
					if ((value != null))
					{
						value.PeriodDetailBuy.Add(this);
						// Both key fields are copied directly, which skips the throwing guards and
						// fires no key change events. For example, a parent with afc_intId 7 and
						// cdgimnasio 3 sets both fields to 7 and 3.
						this._afc_intId = value.afc_intId;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						// Clearing the reference zeroes both keys, and that includes cdgimnasio,
						// part of this row's own primary key.
						this._afc_intId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("AdminFeeConfiguration");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Each event is raised only when a handler is attached.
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
