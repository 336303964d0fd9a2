/*
 * Maps dbo.BankDebitAccount rows to objects with one database-generated key and five plain
 * columns, and no associations. Each setter compares against the stored value and returns silently
 * when the two are equal, so re-assigning the same value raises no events. Otherwise the order is
 * fixed: the changing hook sees the new value while the old one is still stored, PropertyChanging
 * lets the tracker snapshot the original, the field is written, PropertyChanged names the
 * property, and the changed hook runs.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.BankDebitAccount")]
	public partial class BankDebitAccount : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _BankCode;
		
		private int _BankDebitAccountID;
		
		private int _BankID;
		
		private int _cdgimnasio;
		
		private System.DateTime _DateCreation;
		
		private string _UserCreation;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial methods with no body anywhere are removed together with their calls. Every hook
    /// below therefore costs nothing unless another part of this class implements it.
    /// </summary>
    partial void OnCreated();
    partial void OnBankCodeChanging(string value);
    partial void OnBankCodeChanged();
    partial void OnBankDebitAccountIDChanging(int value);
    partial void OnBankDebitAccountIDChanged();
    partial void OnBankIDChanging(int value);
    partial void OnBankIDChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnDateCreationChanging(System.DateTime value);
    partial void OnDateCreationChanged();
    partial void OnUserCreationChanging(string value);
    partial void OnUserCreationChanged();
    #endregion
		
		public BankDebitAccount()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BankCode", DbType="NVarChar(MAX)")]
		public string BankCode
		{
			get
			{
				return this._BankCode;
			}
			set
			{
				// String != compares content, so assigning an equal but separate string instance
				// raises nothing.
				if ((this._BankCode != value))
				{
					this.OnBankCodeChanging(value);
					this.SendPropertyChanging();
					this._BankCode = value;
					this.SendPropertyChanged("BankCode");
					this.OnBankCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// The database IDENTITY sets this key on insert, and the value is copied back into the
		/// object afterwards. A value assigned before insert is not written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BankDebitAccountID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int BankDebitAccountID
		{
			get
			{
				return this._BankDebitAccountID;
			}
			set
			{
				if ((this._BankDebitAccountID != value))
				{
					this.OnBankDebitAccountIDChanging(value);
					this.SendPropertyChanging();
					this._BankDebitAccountID = value;
					this.SendPropertyChanged("BankDebitAccountID");
					this.OnBankDebitAccountIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BankID", DbType="Int NOT NULL")]
		public int BankID
		{
			get
			{
				return this._BankID;
			}
			set
			{
				if ((this._BankID != value))
				{
					this.OnBankIDChanging(value);
					this.SendPropertyChanging();
					this._BankID = value;
					this.SendPropertyChanged("BankID");
					this.OnBankIDChanged();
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		/// <summary>
		/// DateCreation must be set before insert. The unset default is DateTime.MinValue, which is
		/// earlier than any date a SQL Server datetime column accepts, so the insert would be
		/// rejected.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserCreation", DbType="NVarChar(MAX)")]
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each field write, always with the shared empty-name arguments. Listeners
		/// learn only that this object is about to change, not which property.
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
