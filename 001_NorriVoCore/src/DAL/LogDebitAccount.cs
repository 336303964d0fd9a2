/*
 * Maps rows of dbo.LogDebitAccount to objects that LINQ to SQL can track. The database generates
 * id, and every other column is nullable. Each setter raises PropertyChanging, writes the field,
 * then raises PropertyChanged, and only when the value differs.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LogDebitAccount")]
	public class LogDebitAccount : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared empty-named argument serves every PropertyChanging event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private string _clientId;
		
		private System.Nullable<int> _cdgimnasio;
		
		private System.Nullable<int> _debitAccountID;
		
		private string _referenceCollect;
		
		private string _error;
		
		public LogDebitAccount()
		{
		}
		
		/// <summary>
		/// The database assigns id on insert, and AutoSync.OnInsert reads it back after
		/// SubmitChanges. Before insert, the property still holds 0 unless set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clientId", DbType="VarChar(50)")]
		public string clientId
		{
			get
			{
				return this._clientId;
			}
			set
			{
				// An equal value raises no events. String comparison here is by content, not by
				// reference.
				if ((this._clientId != value))
				{
					this.SendPropertyChanging();
					this._clientId = value;
					this.SendPropertyChanged("clientId");
				}
			}
		}
		
		/// <summary>
		/// This column is nullable and has no mapped association, so null is a valid value and no
		/// related row is checked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int")]
		public System.Nullable<int> cdgimnasio
		{
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				// Null to null counts as equal, while null to 0 counts as a change.
				if ((this._cdgimnasio != value))
				{
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_debitAccountID", DbType="Int")]
		public System.Nullable<int> debitAccountID
		{
			get
			{
				return this._debitAccountID;
			}
			set
			{
				if ((this._debitAccountID != value))
				{
					this.SendPropertyChanging();
					this._debitAccountID = value;
					this.SendPropertyChanged("debitAccountID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_referenceCollect", DbType="VarChar(50)")]
		public string referenceCollect
		{
			get
			{
				return this._referenceCollect;
			}
			set
			{
				if ((this._referenceCollect != value))
				{
					this.SendPropertyChanging();
					this._referenceCollect = value;
					this.SendPropertyChanged("referenceCollect");
				}
			}
		}
		
		/// <summary>
		/// The column is VarChar(MAX), so the mapping sets no length limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_error", DbType="VarChar(MAX)")]
		public string error
		{
			get
			{
				return this._error;
			}
			set
			{
				if ((this._error != value))
				{
					this.SendPropertyChanging();
					this._error = value;
					this.SendPropertyChanged("error");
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
		/// A new argument naming the property is built on each change.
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
