/*
 * Maps one row of dbo.ConfigDetailAdditionalCashingToAdmin for LINQ to SQL. The row is keyed by
 * four int columns, and two of them (afc_intId and cdgimnasio) also point at a parent
 * AdminFeeConfiguration row. Every column setter takes the same path: return if the value is
 * unchanged, call the partial Changing hook, raise PropertyChanging, store the field, raise
 * PropertyChanged with the property name, then call the partial Changed hook. The
 * AdminFeeConfiguration property keeps both sides of the link and the two key fields in step. Once
 * that property is loaded or assigned, the two key setters refuse new values.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConfigDetailAdditionalCashingToAdmin")]
	public partial class ConfigDetailAdditionalCashingToAdmin : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance with an empty property name is reused for every PropertyChanging event, so
		/// listeners learn that something is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _nro_cobro;
		
		private int _cobro_adi_sucursal;
		
		private int _afc_intId;
		
		private string _cdaca_strModifiedUser;
		
		private System.DateTime _cdaca_dtmModifiedDate;
		
		private System.Nullable<bool> _cdaca_bitModified;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		/// <summary>
		/// Holds the parent AdminFeeConfiguration. Its HasLoadedOrAssignedValue flag is what the
		/// afc_intId and cdgimnasio setters check before they accept a new key.
		/// </summary>
		private EntityRef<AdminFeeConfiguration> _AdminFeeConfiguration;
		
		#region Definiciones de métodos de extensibilidad
    /// <summary>
    /// Hooks that another part of this partial class may implement. Calls to any hook left without
    /// a body are dropped by the language, so they cost nothing. Each Changing hook receives the
    /// incoming value before the field changes.
    /// </summary>
    partial void OnCreated();
    partial void Onnro_cobroChanging(int value);
    partial void Onnro_cobroChanged();
    partial void Oncobro_adi_sucursalChanging(int value);
    partial void Oncobro_adi_sucursalChanged();
    partial void Onafc_intIdChanging(int value);
    partial void Onafc_intIdChanged();
    partial void Oncdaca_strModifiedUserChanging(string value);
    partial void Oncdaca_strModifiedUserChanged();
    partial void Oncdaca_dtmModifiedDateChanging(System.DateTime value);
    partial void Oncdaca_dtmModifiedDateChanged();
    partial void Oncdaca_bitModifiedChanging(System.Nullable<bool> value);
    partial void Oncdaca_bitModifiedChanged();
    partial void Oncdgimnasio1Changing(int value);
    partial void Oncdgimnasio1Changed();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    #endregion
		
		/// <summary>
		/// A default EntityRef has nothing loaded or assigned, so the key setters accept values
		/// until the association is set or loaded. OnCreated runs after the reference is ready.
		/// </summary>
		public ConfigDetailAdditionalCashingToAdmin()
		{
			this._AdminFeeConfiguration = default(EntityRef<AdminFeeConfiguration>);
			OnCreated();
		}
		
		/// <summary>
		/// One of four primary key columns, with cobro_adi_sucursal, afc_intId and cdgimnasio; only
		/// all four together identify a row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nro_cobro", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int nro_cobro
		{
			get
			{
				return this._nro_cobro;
			}
			set
			{
				// Assigning the current value does nothing: no hook runs and no event fires.
				if ((this._nro_cobro != value))
				{
					this.Onnro_cobroChanging(value);
					// PropertyChanging must fire before the field is overwritten, because a
					// DataContext tracking this object uses that event to keep the original values
					// it needs for the UPDATE.
					this.SendPropertyChanging();
					this._nro_cobro = value;
					this.SendPropertyChanged("nro_cobro");
					this.Onnro_cobroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cobro_adi_sucursal", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cobro_adi_sucursal
		{
			get
			{
				return this._cobro_adi_sucursal;
			}
			set
			{
				if ((this._cobro_adi_sucursal != value))
				{
					this.Oncobro_adi_sucursalChanging(value);
					this.SendPropertyChanging();
					this._cobro_adi_sucursal = value;
					this.SendPropertyChanged("cobro_adi_sucursal");
					this.Oncobro_adi_sucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afc_intId", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					// Once the parent reference is loaded or assigned, this key can change only
					// through the AdminFeeConfiguration property. Example: after assigning a
					// parent whose afc_intId is 7, setting afc_intId to 8 throws, while setting it
					// to 7 returns quietly at the equality check above.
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
		
		/// <summary>
		/// Mapped to a non-null VarChar(100) column; the setter itself checks neither length nor
		/// null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdaca_strModifiedUser", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string cdaca_strModifiedUser
		{
			get
			{
				return this._cdaca_strModifiedUser;
			}
			set
			{
				if ((this._cdaca_strModifiedUser != value))
				{
					this.Oncdaca_strModifiedUserChanging(value);
					this.SendPropertyChanging();
					this._cdaca_strModifiedUser = value;
					this.SendPropertyChanged("cdaca_strModifiedUser");
					this.Oncdaca_strModifiedUserChanged();
				}
			}
		}
		
		/// <summary>
		/// A new object holds DateTime.MinValue here, which is below the lowest value the SQL
		/// DateTime type accepts, so this must be set before the row is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdaca_dtmModifiedDate", DbType="DateTime NOT NULL")]
		public System.DateTime cdaca_dtmModifiedDate
		{
			get
			{
				return this._cdaca_dtmModifiedDate;
			}
			set
			{
				if ((this._cdaca_dtmModifiedDate != value))
				{
					this.Oncdaca_dtmModifiedDateChanging(value);
					this.SendPropertyChanging();
					this._cdaca_dtmModifiedDate = value;
					this.SendPropertyChanged("cdaca_dtmModifiedDate");
					this.Oncdaca_dtmModifiedDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdaca_bitModified", DbType="Bit")]
		public System.Nullable<bool> cdaca_bitModified
		{
			get
			{
				return this._cdaca_bitModified;
			}
			set
			{
				// The lifted comparison treats null as different from false, so a change between
				// null and false raises both events.
				if ((this._cdaca_bitModified != value))
				{
					this.Oncdaca_bitModifiedChanging(value);
					this.SendPropertyChanging();
					this._cdaca_bitModified = value;
					this.SendPropertyChanged("cdaca_bitModified");
					this.Oncdaca_bitModifiedChanged();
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
					// Same guard as afc_intId: cdgimnasio is the second half of the parent key, so
					// it is locked once the parent reference is loaded or assigned.
					if (this._AdminFeeConfiguration.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Oncdgimnasio1Changing(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.Oncdgimnasio1Changed();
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
		
		/// <summary>
		/// ThisKey and OtherKey pair afc_intId and cdgimnasio with the same-named columns of
		/// AdminFeeConfiguration. That class's ConfigDetailAdditionalCashingToAdmin collection
		/// holds the other side of this link.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AdminFeeConfiguration_ConfigDetailAdditionalCashingToAdmin", Storage="_AdminFeeConfiguration", ThisKey="afc_intId,cdgimnasio", OtherKey="afc_intId,cdgimnasio", IsForeignKey=true)]
		public AdminFeeConfiguration AdminFeeConfiguration
		{
			get
			{
				return this._AdminFeeConfiguration.Entity;
			}
			set
			{
				// Reading Entity can load the parent from the database when this object is
				// attached to a DataContext with deferred loading.
				AdminFeeConfiguration previousValue = this._AdminFeeConfiguration.Entity;
				// The second test lets a first assignment through even when it equals the current
				// null. On a new object, setting null still marks the reference as assigned and
				// zeroes both key fields, and after that the key setters throw.
				if (((previousValue != value) 
							|| (this._AdminFeeConfiguration.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If removing from the parent's
						// collection calls back into this setter, the setter then finds nothing
						// left to change.
						this._AdminFeeConfiguration.Entity = null;
						previousValue.ConfigDetailAdditionalCashingToAdmin.Remove(this);
					}
					this._AdminFeeConfiguration.Entity = value;
					if ((value != null))
					{
						value.ConfigDetailAdditionalCashingToAdmin.Add(this);
						// Keys are written to the fields directly, which skips the key setters'
						// guard and hooks, and no PropertyChanged is raised for afc_intId or
						// cdgimnasio themselves. Example: a parent with afc_intId 7 and cdgimnasio
						// 3 leaves both fields at 7 and 3.
						this._afc_intId = value.afc_intId;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						// Detaching zeroes both key fields. Because they are primary key columns
						// too, the row's key changes with them.
						this._afc_intId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("AdminFeeConfiguration");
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
		
		/// <summary>
		/// Allocates new args on each call so that the property name is carried; nothing happens
		/// when no handler is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
