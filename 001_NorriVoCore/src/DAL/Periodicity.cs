/*
 * Maps each row of dbo.Periodicity to a change-tracked object, keyed by per_intId together with
 * cdgimnasio. The row is the parent side of a one-to-many link: AdminFeeConfiguration collects the
 * rows whose per_intId and cdgimnasio match this row's. The constructor creates that collection
 * with two callbacks, so adding an item points the item's Periodicity at this row and removing one
 * clears it. Column setters skip equal values; otherwise they raise PropertyChanging, store the
 * value, then raise PropertyChanged.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL {
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Periodicity")]
	public partial class Periodicity : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared argument object with an empty name serves every PropertyChanging event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _per_intId;
		
		private string _per_strDescription;
		
		private bool _per_bitState;
		
		private string _per_strModifiedUser;
		
		private System.DateTime _per_dtmModifiedDate;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		private System.Nullable<bool> _per_bitModified;
		
		/// <summary>
		/// This collection is filled from AdminFeeConfiguration rows whose two key columns match
		/// this row's.
		/// </summary>
		private EntitySet<AdminFeeConfiguration> _AdminFeeConfiguration;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Onper_intIdChanging(int value);
    partial void Onper_intIdChanged();
    partial void Onper_strDescriptionChanging(string value);
    partial void Onper_strDescriptionChanged();
    partial void Onper_bitStateChanging(bool value);
    partial void Onper_bitStateChanged();
    partial void Onper_strModifiedUserChanging(string value);
    partial void Onper_strModifiedUserChanged();
    partial void Onper_dtmModifiedDateChanging(System.DateTime value);
    partial void Onper_dtmModifiedDateChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void Onper_bitModifiedChanging(System.Nullable<bool> value);
    partial void Onper_bitModifiedChanged();
    #endregion
		
    public Periodicity()
    {
      // The collection and its callbacks exist before OnCreated runs, so a hook can already use
      // AdminFeeConfiguration.
      this._AdminFeeConfiguration = new EntitySet<AdminFeeConfiguration>(new Action<AdminFeeConfiguration>(this.attach_AdminFeeConfiguration), new Action<AdminFeeConfiguration>(this.detach_AdminFeeConfiguration));
      this.OnCreated();
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_per_intId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int per_intId
		{
			get
			{
				return this._per_intId;
			}
			set
			{
				// Assigning the current value returns without events.
				if ((this._per_intId != value))
				{
					this.Onper_intIdChanging(value);
					this.SendPropertyChanging();
					this._per_intId = value;
					this.SendPropertyChanged("per_intId");
					this.Onper_intIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_per_strDescription", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string per_strDescription
		{
			get
			{
				return this._per_strDescription;
			}
			set
			{
				if ((this._per_strDescription != value))
				{
					this.Onper_strDescriptionChanging(value);
					this.SendPropertyChanging();
					this._per_strDescription = value;
					this.SendPropertyChanged("per_strDescription");
					this.Onper_strDescriptionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_per_bitState", DbType="Bit NOT NULL")]
		public bool per_bitState
		{
			get
			{
				return this._per_bitState;
			}
			set
			{
				if ((this._per_bitState != value))
				{
					this.Onper_bitStateChanging(value);
					this.SendPropertyChanging();
					this._per_bitState = value;
					this.SendPropertyChanged("per_bitState");
					this.Onper_bitStateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_per_strModifiedUser", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string per_strModifiedUser
		{
			get
			{
				return this._per_strModifiedUser;
			}
			set
			{
				if ((this._per_strModifiedUser != value))
				{
					this.Onper_strModifiedUserChanging(value);
					this.SendPropertyChanging();
					this._per_strModifiedUser = value;
					this.SendPropertyChanged("per_strModifiedUser");
					this.Onper_strModifiedUserChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_per_dtmModifiedDate", DbType="DateTime NOT NULL")]
		public System.DateTime per_dtmModifiedDate
		{
			get
			{
				return this._per_dtmModifiedDate;
			}
			set
			{
				if ((this._per_dtmModifiedDate != value))
				{
					this.Onper_dtmModifiedDateChanging(value);
					this.SendPropertyChanging();
					this._per_dtmModifiedDate = value;
					this.SendPropertyChanged("per_dtmModifiedDate");
					this.Onper_dtmModifiedDateChanged();
				}
			}
		}
		
		/// <summary>
		/// This setter writes only this row's field. Nothing here updates the AdminFeeConfiguration
		/// items that matched the old value.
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_per_bitModified", DbType="Bit")]
		public System.Nullable<bool> per_bitModified
		{
			get
			{
				return this._per_bitModified;
			}
			set
			{
				if ((this._per_bitModified != value))
				{
					this.Onper_bitModifiedChanging(value);
					this.SendPropertyChanging();
					this._per_bitModified = value;
					this.SendPropertyChanged("per_bitModified");
					this.Onper_bitModifiedChanged();
				}
			}
		}
		
		/// <summary>
		/// Without IsForeignKey, this side is the one being referred to; the key pair lives on the
		/// child rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Periodicity_AdminFeeConfiguration", Storage="_AdminFeeConfiguration", ThisKey="per_intId,cdgimnasio", OtherKey="per_intId,cdgimnasio")]
		public EntitySet<AdminFeeConfiguration> AdminFeeConfiguration
		{
			get
			{
				return this._AdminFeeConfiguration;
			}
			set
			{
				// Assign replaces the collection's contents with the given items rather than
				// storing the passed object. Removed items go through detach and added items go
				// through attach.
				this._AdminFeeConfiguration.Assign(value);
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

    private void attach_AdminFeeConfiguration(AdminFeeConfiguration entity)
    {
      // The row reports itself as changing, with an empty property name, before the child is
      // linked.
      this.SendPropertyChanging();
      // The link goes through the child's Periodicity property, so that setter's own bookkeeping
      // runs as well.
      entity.Periodicity = this;
    }
    
		private void detach_AdminFeeConfiguration(AdminFeeConfiguration entity)
		{
			this.SendPropertyChanging();
			// The child is left with no Periodicity once it leaves this collection.
			entity.Periodicity = null;
		}
	}
}
