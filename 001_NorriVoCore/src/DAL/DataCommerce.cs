/*
 * Maps dbo.DataCommerce rows: thirteen scalar columns with no association to other entities, so no
 * setter here ever throws for a foreign-key reason and the constructor has no references to
 * prepare. PaymentMethodID, cdgimnasio and BranchID are stored as bare integers, and any value is
 * accepted without a lookup. UserCreation and DateCreation are required columns, while UserModify
 * and DateModify allow null. Each setter compares with the stored value, and only on a difference
 * runs the Changing hook, PropertyChanging, the write, a named PropertyChanged and the Changed
 * hook, in that order.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DataCommerce")]
	public partial class DataCommerce : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Static and shared across instances; PropertyChanging is always raised with this
		/// empty-name object, never with a real property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _DataCommerceID;
		
		private int _PaymentMethodID;
		
		private string _Identifier;
		
		private string _TransactionalKey;
		
		private int _cdgimnasio;
		
		private int _BranchID;
		
		private string _MerchantID;
		
		private string _AccountID;
		
		private double _MaximumValue;
		
		private string _UserCreation;
		
		private System.DateTime _DateCreation;
		
		private string _UserModify;
		
		private System.Nullable<System.DateTime> _DateModify;
		
		#region Definiciones de Extensibilidad
    
    
		partial void OnLoaded();
		
		/// <summary>
		/// Receives the ChangeAction of the pending submit, when another part of the class
		/// implements it.
		/// </summary>
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		
		partial void OnCreated();
		
		partial void OnDataCommerceIDChanging(int value);
		
		partial void OnDataCommerceIDChanged();
		
		partial void OnPaymentMethodIDChanging(int value);
		
		partial void OnPaymentMethodIDChanged();
		
		partial void OnIdentifierChanging(string value);
		
		partial void OnIdentifierChanged();
		
		partial void OnTransactionalKeyChanging(string value);
		
		partial void OnTransactionalKeyChanged();
		
		partial void OncdgimnasioChanging(int value);
		
		partial void OncdgimnasioChanged();
		
		partial void OnBranchIDChanging(int value);
		
		partial void OnBranchIDChanged();
		
		partial void OnMerchantIDChanging(string value);
		
		partial void OnMerchantIDChanged();
		
		partial void OnAccountIDChanging(string value);
		
		partial void OnAccountIDChanged();
		
		partial void OnMaximumValueChanging(double value);
		
		partial void OnMaximumValueChanged();
		
		partial void OnUserCreationChanging(string value);
		
		partial void OnUserCreationChanged();
		
		partial void OnDateCreationChanging(System.DateTime value);
		
		partial void OnDateCreationChanged();
		
		partial void OnUserModifyChanging(string value);
		
		partial void OnUserModifyChanged();
		
		partial void OnDateModifyChanging(System.Nullable<System.DateTime> value);
		
		partial void OnDateModifyChanged();
		
		#endregion
		
		/// <summary>
		/// Only calls OnCreated; every field keeps its type default, so strings start null and
		/// numbers start at 0.
		/// </summary>
		public DataCommerce()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Database identity key, read back after insert through AutoSync.OnInsert; a value set
		/// here before insert is not what the table stores.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataCommerceID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int DataCommerceID
		{
			get
			{
				return this._DataCommerceID;
			}
			set
			{
				// The equality check keeps repeated assignments of the same number from raising
				// events or marking the object as changed.
				if ((this._DataCommerceID != value))
				{
					this.OnDataCommerceIDChanging(value);
					this.SendPropertyChanging();
					this._DataCommerceID = value;
					this.SendPropertyChanged("DataCommerceID");
					this.OnDataCommerceIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Not tied to any association in this class, so any integer is stored without a check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentMethodID", DbType="Int NOT NULL")]
		public int PaymentMethodID
		{
			get
			{
				return this._PaymentMethodID;
			}
			set
			{
				if ((this._PaymentMethodID != value))
				{
					this.OnPaymentMethodIDChanging(value);
					this.SendPropertyChanging();
					this._PaymentMethodID = value;
					this.SendPropertyChanged("PaymentMethodID");
					this.OnPaymentMethodIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL, so a null left here at submit time is refused by the database;
		/// String inequality compares contents, so assigning an equal copy raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Identifier", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Identifier
		{
			get
			{
				return this._Identifier;
			}
			set
			{
				if ((this._Identifier != value))
				{
					this.OnIdentifierChanging(value);
					this.SendPropertyChanging();
					this._Identifier = value;
					this.SendPropertyChanged("Identifier");
					this.OnIdentifierChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionalKey", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string TransactionalKey
		{
			get
			{
				return this._TransactionalKey;
			}
			set
			{
				if ((this._TransactionalKey != value))
				{
					this.OnTransactionalKeyChanging(value);
					this.SendPropertyChanging();
					this._TransactionalKey = value;
					this.SendPropertyChanged("TransactionalKey");
					this.OnTransactionalKeyChanged();
				}
			}
		}
		
		/// <summary>
		/// A plain integer column like BranchID; no association or check constrains it.
		/// </summary>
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BranchID", DbType="Int NOT NULL")]
		public int BranchID
		{
			get
			{
				return this._BranchID;
			}
			set
			{
				if ((this._BranchID != value))
				{
					this.OnBranchIDChanging(value);
					this.SendPropertyChanging();
					this._BranchID = value;
					this.SendPropertyChanged("BranchID");
					this.OnBranchIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MerchantID", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string MerchantID
		{
			get
			{
				return this._MerchantID;
			}
			set
			{
				if ((this._MerchantID != value))
				{
					this.OnMerchantIDChanging(value);
					this.SendPropertyChanging();
					this._MerchantID = value;
					this.SendPropertyChanged("MerchantID");
					this.OnMerchantIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountID", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string AccountID
		{
			get
			{
				return this._AccountID;
			}
			set
			{
				if ((this._AccountID != value))
				{
					this.OnAccountIDChanging(value);
					this.SendPropertyChanging();
					this._AccountID = value;
					this.SendPropertyChanged("AccountID");
					this.OnAccountIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Compared with double inequality: assigning NaN when the field already holds NaN still
		/// counts as a change, because NaN != NaN is true, so both events fire each time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumValue", DbType="Float NOT NULL")]
		public double MaximumValue
		{
			get
			{
				return this._MaximumValue;
			}
			set
			{
				if ((this._MaximumValue != value))
				{
					this.OnMaximumValueChanging(value);
					this.SendPropertyChanging();
					this._MaximumValue = value;
					this.SendPropertyChanged("MaximumValue");
					this.OnMaximumValueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserCreation", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string UserCreation
		{
			get
			{
				return this._UserCreation;
			}
			set
			{
				if ((this._UserCreation != value))
				{
					this.OnUserCreationChanging(value);
					this.SendPropertyChanging();
					this._UserCreation = value;
					this.SendPropertyChanged("UserCreation");
					this.OnUserCreationChanged();
				}
			}
		}
		
		/// <summary>
		/// A non-nullable DateTime that starts as DateTime.MinValue, which is below the range of
		/// the SQL datetime type, so it must be set before the row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreation", DbType="DateTime NOT NULL")]
		public System.DateTime DateCreation
		{
			get
			{
				return this._DateCreation;
			}
			set
			{
				if ((this._DateCreation != value))
				{
					this.OnDateCreationChanging(value);
					this.SendPropertyChanging();
					this._DateCreation = value;
					this.SendPropertyChanged("DateCreation");
					this.OnDateCreationChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable audit column; unlike UserCreation it may stay null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserModify", DbType="VarChar(MAX)")]
		public string UserModify
		{
			get
			{
				return this._UserModify;
			}
			set
			{
				if ((this._UserModify != value))
				{
					this.OnUserModifyChanging(value);
					this.SendPropertyChanging();
					this._UserModify = value;
					this.SendPropertyChanged("UserModify");
					this.OnUserModifyChanged();
				}
			}
		}
		
		/// <summary>
		/// Lifted nullable comparison: null to null is no change, while null to any date, or one
		/// date to another, is a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateModify", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateModify
		{
			get
			{
				return this._DateModify;
			}
			set
			{
				if ((this._DateModify != value))
				{
					this.OnDateModifyChanging(value);
					this.SendPropertyChanging();
					this._DateModify = value;
					this.SendPropertyChanged("DateModify");
					this.OnDateModifyChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Listeners are invoked with the shared args from the static field above.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// The name passed is the property's name, for example "MaximumValue", which
				// listeners can match against.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
