/*
 * Maps each row of dbo.ResponseCodeDebitAccount to a change-tracked object that pairs a Code and a
 * Description with a BankID. The key is an identity column filled in by the database. Setters skip
 * equal values; otherwise they raise PropertyChanging, store the value, then raise
 * PropertyChanged.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL {
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ResponseCodeDebitAccount")]
	public partial class ResponseCodeDebitAccount : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is used for every PropertyChanging
		/// event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ResponseCodeDebitAccountID;
		
		private string _Description;
		
		private string _Code;
		
		private int _BankID;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnResponseCodeDebitAccountIDChanging(int value);
    partial void OnResponseCodeDebitAccountIDChanged();
    partial void OnDescriptionChanging(string value);
    partial void OnDescriptionChanged();
    partial void OnCodeChanging(string value);
    partial void OnCodeChanged();
    partial void OnBankIDChanging(int value);
    partial void OnBankIDChanged();
    #endregion
		
    public ResponseCodeDebitAccount()
    {
      OnCreated();
    }
		
		/// <summary>
		/// The database assigns this number on insert, and AutoSync.OnInsert copies it back into
		/// the object afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResponseCodeDebitAccountID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ResponseCodeDebitAccountID
		{
			get
			{
				return this._ResponseCodeDebitAccountID;
			}
			set
			{
				// Assigning the current value returns without raising events.
				if ((this._ResponseCodeDebitAccountID != value))
				{
					this.OnResponseCodeDebitAccountIDChanging(value);
					this.SendPropertyChanging();
					this._ResponseCodeDebitAccountID = value;
					this.SendPropertyChanged("ResponseCodeDebitAccountID");
					this.OnResponseCodeDebitAccountIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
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
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) is non-Unicode, so characters outside the server's code page may not
		/// survive being stored and read back.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// No association is mapped from this class, so nothing here checks BankID against another
		/// table.
		/// </summary>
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
