/*
 * Maps dbo.LogPostPlaceToPay rows to change-tracked objects keyed by Fecha and RequestID together,
 * so the same RequestID may appear on several rows with different Fecha values. The remaining
 * columns are unkeyed: two required ints, cdgimnasio and SucursalID, and nullable NVarChar(MAX)
 * text for Date, Message, Reason, Reference, Signature and Status. There is no association, and
 * every setter runs the shared sequence of compare, Changing hook, PropertyChanging, store,
 * PropertyChanged and Changed hook, so a tracking context updates only the changed columns.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LogPostPlaceToPay")]
	public partial class LogPostPlaceToPay : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One nameless args object shared by every PropertyChanging call in this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Required int and not part of the key, so rows for several gyms may share a Fecha and
		/// RequestID only if those two differ.
		/// </summary>
		private int _cdgimnasio;
		
		/// <summary>
		/// Stored as free text, separate from the Fecha DateTime; nothing here converts between
		/// them or keeps them consistent.
		/// </summary>
		private string _Date;
		
		private System.DateTime _Fecha;
		
		private string _Message;
		
		private string _Reason;
		
		private string _Reference;
		
		private string _RequestID;
		
		private string _Signature;
		
		private string _Status;
		
		private int _SucursalID;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnDateChanging(string value);
    partial void OnDateChanged();
    partial void OnFechaChanging(System.DateTime value);
    partial void OnFechaChanged();
    partial void OnMessageChanging(string value);
    partial void OnMessageChanged();
    partial void OnReasonChanging(string value);
    partial void OnReasonChanged();
    partial void OnReferenceChanging(string value);
    partial void OnReferenceChanged();
    partial void OnRequestIDChanging(string value);
    partial void OnRequestIDChanged();
    partial void OnSignatureChanging(string value);
    partial void OnSignatureChanged();
    partial void OnStatusChanging(string value);
    partial void OnStatusChanged();
    partial void OnSucursalIDChanging(int value);
    partial void OnSucursalIDChanged();
    #endregion
		
		public LogPostPlaceToPay()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Int NOT NULL, so a new object holds 0 until set.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date", DbType="NVarChar(MAX)")]
		public string Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				if ((this._Date != value))
				{
					this.OnDateChanging(value);
					this.SendPropertyChanging();
					this._Date = value;
					this.SendPropertyChanged("Date");
					this.OnDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Key column that must be set before insert, because DateTime's default, MinValue, falls
		/// below the range of the SQL datetime type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fecha", DbType="DateTime NOT NULL", IsPrimaryKey=true)]
		public System.DateTime Fecha
		{
			get
			{
				return this._Fecha;
			}
			set
			{
				// Ticks comparison ignoring Kind, so re-assigning the same instant raises no
				// events.
				if ((this._Fecha != value))
				{
					this.OnFechaChanging(value);
					this.SendPropertyChanging();
					this._Fecha = value;
					this.SendPropertyChanged("Fecha");
					this.OnFechaChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable text with no length limit; not part of the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Message", DbType="NVarChar(MAX)")]
		public string Message
		{
			get
			{
				return this._Message;
			}
			set
			{
				if ((this._Message != value))
				{
					this.OnMessageChanging(value);
					this.SendPropertyChanging();
					this._Message = value;
					this.SendPropertyChanged("Message");
					this.OnMessageChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable text stored as given, with no validation in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reason", DbType="NVarChar(MAX)")]
		public string Reason
		{
			get
			{
				return this._Reason;
			}
			set
			{
				if ((this._Reason != value))
				{
					this.OnReasonChanging(value);
					this.SendPropertyChanging();
					this._Reason = value;
					this.SendPropertyChanged("Reason");
					this.OnReasonChanged();
				}
			}
		}
		
		/// <summary>
		/// Free text outside the key; several rows may carry the same value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reference", DbType="NVarChar(MAX)")]
		public string Reference
		{
			get
			{
				return this._Reference;
			}
			set
			{
				if ((this._Reference != value))
				{
					this.OnReferenceChanging(value);
					this.SendPropertyChanging();
					this._Reference = value;
					this.SendPropertyChanged("Reference");
					this.OnReferenceChanged();
				}
			}
		}
		
		/// <summary>
		/// Key column, non-null and at most 100 characters, combined with Fecha to form the row's
		/// identity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestID", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
		public string RequestID
		{
			get
			{
				return this._RequestID;
			}
			set
			{
				// Ordinal value comparison: text differing only in case counts as a change.
				if ((this._RequestID != value))
				{
					this.OnRequestIDChanging(value);
					this.SendPropertyChanging();
					this._RequestID = value;
					this.SendPropertyChanged("RequestID");
					this.OnRequestIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as received, with no check or computation here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Signature", DbType="NVarChar(MAX)")]
		public string Signature
		{
			get
			{
				return this._Signature;
			}
			set
			{
				if ((this._Signature != value))
				{
					this.OnSignatureChanging(value);
					this.SendPropertyChanging();
					this._Signature = value;
					this.SendPropertyChanged("Signature");
					this.OnSignatureChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable text; no set of allowed values is enforced by this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="NVarChar(MAX)")]
		public string Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.OnStatusChanging(value);
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
					this.OnStatusChanged();
				}
			}
		}
		
		/// <summary>
		/// Required int that, like cdgimnasio, is not part of the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SucursalID", DbType="Int NOT NULL")]
		public int SucursalID
		{
			get
			{
				return this._SucursalID;
			}
			set
			{
				if ((this._SucursalID != value))
				{
					this.OnSucursalIDChanging(value);
					this.SendPropertyChanging();
					this._SucursalID = value;
					this.SendPropertyChanged("SucursalID");
					this.OnSucursalIDChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the store so listeners still see the old values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call creates new args naming the changed property, using the same strings the
		/// setters pass.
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
