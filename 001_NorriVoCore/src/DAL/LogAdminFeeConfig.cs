/*
 * Holds rows of the dbo.LogAdminFeeConfig table for LINQ to SQL. Each row is keyed by the pair
 * lafc_intId and cdgimnasio and holds nullable afc_ fields, a per_intId, two VarChar(MAX) log
 * texts, a lafc_bitModified flag and a required bits_replica string. Neither key column is
 * generated by the database, so the code that creates a row must fill both before submitting it.
 * Each setter raises PropertyChanging, stores the value and raises PropertyChanged with its name,
 * but only when the new value differs from the stored one.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LogAdminFeeConfig")]
	public class LogAdminFeeConfig : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused for every PropertyChanging call; its empty name tells handlers only that some
		/// property of this row is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _lafc_intId;
		
		private int _cdgimnasio;
		
		private System.Nullable<int> _afc_intId;
		
		private System.Nullable<int> _per_intId;
		
		private System.Nullable<int> _afc_intPeriodsNumber;
		
		private string _afc_strDescription;
		
		private System.Nullable<bool> _afc_bitExpirationPeriod;
		
		private System.Nullable<bool> _afc_bitState;
		
		private string _afc_strModifiedUser;
		
		private System.Nullable<System.DateTime> _afc_dtmModifiedDate;
		
		private System.Nullable<System.DateTime> _afc_dtmDateApply;
		
		private string _PeriodDetailBuyLog;
		
		private string _AdditionalCashingLog;
		
		private System.Nullable<bool> _lafc_bitModified;
		
		private string _bits_replica;

		public LogAdminFeeConfig()
		{
		}
		
		/// <summary>
		/// First half of a composite primary key: unlike an identity column it is neither generated
		/// nor read back, so two rows with equal lafc_intId and cdgimnasio collide on insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_lafc_intId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int lafc_intId
		{
			get
			{
				return this._lafc_intId;
			}
			set
			{
				if ((this._lafc_intId != value))
				{
					this.SendPropertyChanging();
					this._lafc_intId = value;
					this.SendPropertyChanged("lafc_intId");
				}
			}
		}
		
		/// <summary>
		/// Second half of the key; LINQ to SQL does not allow a key member of an entity it already
		/// tracks to be changed and submitted, so set both before the row is attached.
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		/// <summary>
		/// All afc_ columns are nullable, so a log row may hold any subset of them; a change
		/// between null and a value counts as a change and raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afc_intId", DbType="Int")]
		public System.Nullable<int> afc_intId
		{
			get
			{
				return this._afc_intId;
			}
			set
			{
				if ((this._afc_intId != value))
				{
					this.SendPropertyChanging();
					this._afc_intId = value;
					this.SendPropertyChanged("afc_intId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_per_intId", DbType="Int")]
		public System.Nullable<int> per_intId
		{
			get
			{
				return this._per_intId;
			}
			set
			{
				if ((this._per_intId != value))
				{
					this.SendPropertyChanging();
					this._per_intId = value;
					this.SendPropertyChanged("per_intId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afc_intPeriodsNumber", DbType="Int")]
		public System.Nullable<int> afc_intPeriodsNumber
		{
			get
			{
				return this._afc_intPeriodsNumber;
			}
			set
			{
				if ((this._afc_intPeriodsNumber != value))
				{
					this.SendPropertyChanging();
					this._afc_intPeriodsNumber = value;
					this.SendPropertyChanged("afc_intPeriodsNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afc_strDescription", DbType="VarChar(MAX)")]
		public string afc_strDescription
		{
			get
			{
				return this._afc_strDescription;
			}
			set
			{
				if ((this._afc_strDescription != value))
				{
					this.SendPropertyChanging();
					this._afc_strDescription = value;
					this.SendPropertyChanged("afc_strDescription");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afc_bitExpirationPeriod", DbType="Bit")]
		public System.Nullable<bool> afc_bitExpirationPeriod
		{
			get
			{
				return this._afc_bitExpirationPeriod;
			}
			set
			{
				if ((this._afc_bitExpirationPeriod != value))
				{
					this.SendPropertyChanging();
					this._afc_bitExpirationPeriod = value;
					this.SendPropertyChanged("afc_bitExpirationPeriod");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afc_bitState", DbType="Bit")]
		public System.Nullable<bool> afc_bitState
		{
			get
			{
				return this._afc_bitState;
			}
			set
			{
				if ((this._afc_bitState != value))
				{
					this.SendPropertyChanging();
					this._afc_bitState = value;
					this.SendPropertyChanged("afc_bitState");
				}
			}
		}
		
		/// <summary>
		/// Mapped to VarChar(100), while the setter accepts a string of any length, so the limit is
		/// enforced only by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afc_strModifiedUser", DbType="VarChar(100)")]
		public string afc_strModifiedUser
		{
			get
			{
				return this._afc_strModifiedUser;
			}
			set
			{
				if ((this._afc_strModifiedUser != value))
				{
					this.SendPropertyChanging();
					this._afc_strModifiedUser = value;
					this.SendPropertyChanged("afc_strModifiedUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afc_dtmModifiedDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> afc_dtmModifiedDate
		{
			get
			{
				return this._afc_dtmModifiedDate;
			}
			set
			{
				if ((this._afc_dtmModifiedDate != value))
				{
					this.SendPropertyChanging();
					this._afc_dtmModifiedDate = value;
					this.SendPropertyChanged("afc_dtmModifiedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afc_dtmDateApply", DbType="DateTime")]
		public System.Nullable<System.DateTime> afc_dtmDateApply
		{
			get
			{
				return this._afc_dtmDateApply;
			}
			set
			{
				if ((this._afc_dtmDateApply != value))
				{
					this.SendPropertyChanging();
					this._afc_dtmDateApply = value;
					this.SendPropertyChanged("afc_dtmDateApply");
				}
			}
		}
		
		/// <summary>
		/// Free text stored whole in a VarChar(MAX) column; strings compare by value, so assigning
		/// equal text again raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PeriodDetailBuyLog", DbType="VarChar(MAX)")]
		public string PeriodDetailBuyLog
		{
			get
			{
				return this._PeriodDetailBuyLog;
			}
			set
			{
				if ((this._PeriodDetailBuyLog != value))
				{
					this.SendPropertyChanging();
					this._PeriodDetailBuyLog = value;
					this.SendPropertyChanged("PeriodDetailBuyLog");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdditionalCashingLog", DbType="VarChar(MAX)")]
		public string AdditionalCashingLog
		{
			get
			{
				return this._AdditionalCashingLog;
			}
			set
			{
				if ((this._AdditionalCashingLog != value))
				{
					this.SendPropertyChanging();
					this._AdditionalCashingLog = value;
					this.SendPropertyChanged("AdditionalCashingLog");
				}
			}
		}
		
		/// <summary>
		/// A nullable bit, so a row can hold true, false or no value; only a move among these three
		/// states raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_lafc_bitModified", DbType="Bit")]
		public System.Nullable<bool> lafc_bitModified
		{
			get
			{
				return this._lafc_bitModified;
			}
			set
			{
				if ((this._lafc_bitModified != value))
				{
					this.SendPropertyChanging();
					this._lafc_bitModified = value;
					this.SendPropertyChanged("lafc_bitModified");
				}
			}
		}
		
		/// <summary>
		/// The only required text column: NOT NULL with CanBeNull=false, so it must hold a string
		/// before the row is submitted, while every other text field here may stay null.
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
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a subclass can change how the pre-change notice is raised; setters call it
		/// before writing the field, which matters to listeners that need the old value.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new event args on each call carrying the property name, unlike the shared empty
		/// one used before the change.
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
