/*
 * Maps rows of dbo.HistoricalRecurringCharges to objects that a LINQ to SQL DataContext can track.
 * Each setter compares the new value with the stored one. Only on a difference does it raise
 * PropertyChanging, write the field, and raise PropertyChanged, in that order. The change tracker
 * relies on that order to capture original values before the first edit. The class has no
 * associations, so every column is a plain value and setting one loads or checks no other row.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HistoricalRecurringCharges")]
	public class HistoricalRecurringCharges : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared argument with an empty name serves every PropertyChanging event, so
		/// handlers cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.Nullable<int> _RecordID;
		
		private string _TokenUsed;
		
		private string _Identification;
		
		private int _IdPlan;
		
		private int _BranchID;
		
		private int _Retry;
		
		private bool _Status;
		
		private System.DateTime _DateLastRetry;
		
		private System.DateTime _DateNextPay;
		
		private int _GYMID;
		
		private System.Nullable<int> _PaymentGatewayId;
		
		private string _Action;
		
		private System.DateTime _HistoricDate;
		
		public HistoricalRecurringCharges()
		{
		}
		
		/// <summary>
		/// The database assigns Id on insert, and AutoSync.OnInsert copies the new value back after
		/// SubmitChanges. A value set here before insert is therefore not the one the row receives.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// An unchanged value returns without raising either event.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecordID", DbType="Int")]
		public System.Nullable<int> RecordID
		{
			get
			{
				return this._RecordID;
			}
			set
			{
				// Nullable values use lifted comparison. Null to null counts as equal and raises
				// nothing, while null to 0 counts as a change.
				if ((this._RecordID != value))
				{
					this.SendPropertyChanging();
					this._RecordID = value;
					this.SendPropertyChanged("RecordID");
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL, so this field, which starts as null, must be set before insert.
		/// The column holds at most 64 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TokenUsed", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
		public string TokenUsed
		{
			get
			{
				return this._TokenUsed;
			}
			set
			{
				if ((this._TokenUsed != value))
				{
					this.SendPropertyChanging();
					this._TokenUsed = value;
					this.SendPropertyChanged("TokenUsed");
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL and limited to 15 characters, and the field starts as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Identification", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string Identification
		{
			get
			{
				return this._Identification;
			}
			set
			{
				if ((this._Identification != value))
				{
					this.SendPropertyChanging();
					this._Identification = value;
					this.SendPropertyChanged("Identification");
				}
			}
		}
		
		/// <summary>
		/// IdPlan, BranchID and GYMID are bare integers with no mapped association, so nothing ties
		/// them to rows in other tables at this level.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPlan", DbType="Int NOT NULL")]
		public int IdPlan
		{
			get
			{
				return this._IdPlan;
			}
			set
			{
				if ((this._IdPlan != value))
				{
					this.SendPropertyChanging();
					this._IdPlan = value;
					this.SendPropertyChanged("IdPlan");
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
					this.SendPropertyChanging();
					this._BranchID = value;
					this.SendPropertyChanged("BranchID");
				}
			}
		}
		
		/// <summary>
		/// The field starts at 0 on a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Retry", DbType="Int NOT NULL")]
		public int Retry
		{
			get
			{
				return this._Retry;
			}
			set
			{
				if ((this._Retry != value))
				{
					this.SendPropertyChanging();
					this._Retry = value;
					this.SendPropertyChanged("Retry");
				}
			}
		}
		
		/// <summary>
		/// The field starts as false on a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="Bit NOT NULL")]
		public bool Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		
		/// <summary>
		/// A non-nullable DateTime starts at DateTime.MinValue, which is below the SQL Server
		/// DateTime minimum of 1753. DateLastRetry, DateNextPay and HistoricDate must all be set
		/// before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateLastRetry", DbType="DateTime NOT NULL")]
		public System.DateTime DateLastRetry
		{
			get
			{
				return this._DateLastRetry;
			}
			set
			{
				if ((this._DateLastRetry != value))
				{
					this.SendPropertyChanging();
					this._DateLastRetry = value;
					this.SendPropertyChanged("DateLastRetry");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateNextPay", DbType="DateTime NOT NULL")]
		public System.DateTime DateNextPay
		{
			get
			{
				return this._DateNextPay;
			}
			set
			{
				if ((this._DateNextPay != value))
				{
					this.SendPropertyChanging();
					this._DateNextPay = value;
					this.SendPropertyChanged("DateNextPay");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GYMID", DbType="Int NOT NULL")]
		public int GYMID
		{
			get
			{
				return this._GYMID;
			}
			set
			{
				if ((this._GYMID != value))
				{
					this.SendPropertyChanging();
					this._GYMID = value;
					this.SendPropertyChanged("GYMID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentGatewayId", DbType="Int")]
		public System.Nullable<int> PaymentGatewayId
		{
			get
			{
				return this._PaymentGatewayId;
			}
			set
			{
				if ((this._PaymentGatewayId != value))
				{
					this.SendPropertyChanging();
					this._PaymentGatewayId = value;
					this.SendPropertyChanged("PaymentGatewayId");
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL and limited to 30 characters, and the field starts as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Action", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string Action
		{
			get
			{
				return this._Action;
			}
			set
			{
				if ((this._Action != value))
				{
					this.SendPropertyChanging();
					this._Action = value;
					this.SendPropertyChanged("Action");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HistoricDate", DbType="DateTime NOT NULL")]
		public System.DateTime HistoricDate
		{
			get
			{
				return this._HistoricDate;
			}
			set
			{
				if ((this._HistoricDate != value))
				{
					this.SendPropertyChanging();
					this._HistoricDate = value;
					this.SendPropertyChanged("HistoricDate");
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
		/// Unlike the changing event, this one builds fresh arguments that carry the property name,
		/// so handlers know which column changed.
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
