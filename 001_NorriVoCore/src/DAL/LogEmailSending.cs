/*
 * Maps dbo.LogEmailSending rows to change-tracked objects whose identity is the four key columns
 * cdgimnasio, clientId, dateSending and emailType taken together. The other six columns are plain
 * data: clientEmail, strContract and template are nullable text, while contractType, invoiceId and
 * planId are required ints. There is no association, so every column can be set freely and in any
 * order, and each setter runs the usual sequence of compare, Changing hook, PropertyChanging,
 * store, PropertyChanged and Changed hook. Two entries for the same gym, client, email type and
 * exact time share one identity.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LogEmailSending")]
	public partial class LogEmailSending : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Reused for every PropertyChanging raised by this class; it names no property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Required int; a new object holds 0 until set.
		/// </summary>
		private int _cdgimnasio;
		
		private string _clientEmail;
		
		private string _clientId;
		
		private int _contractType;
		
		private System.DateTime _dateSending;
		
		private string _emailType;
		
		private int _invoiceId;
		
		private int _planId;
		
		private string _strContract;
		
		private string _template;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnclientEmailChanging(string value);
    partial void OnclientEmailChanged();
    partial void OnclientIdChanging(string value);
    partial void OnclientIdChanged();
    partial void OncontractTypeChanging(int value);
    partial void OncontractTypeChanged();
    partial void OndateSendingChanging(System.DateTime value);
    partial void OndateSendingChanged();
    partial void OnemailTypeChanging(string value);
    partial void OnemailTypeChanged();
    partial void OninvoiceIdChanging(int value);
    partial void OninvoiceIdChanged();
    partial void OnplanIdChanging(int value);
    partial void OnplanIdChanged();
    partial void OnstrContractChanging(string value);
    partial void OnstrContractChanged();
    partial void OntemplateChanging(string value);
    partial void OntemplateChanged();
    #endregion
		
		public LogEmailSending()
		{
			OnCreated();
		}
		
		/// <summary>
		/// First of four key columns; none of them alone identifies a row.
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
				// Int comparison: repeating the current gym value raises nothing.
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
		/// Nullable text, not part of the key, so several entries may share one address.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clientEmail", DbType="NVarChar(MAX)")]
		public string clientEmail
		{
			get
			{
				return this._clientEmail;
			}
			set
			{
				if ((this._clientEmail != value))
				{
					this.OnclientEmailChanging(value);
					this.SendPropertyChanging();
					this._clientEmail = value;
					this.SendPropertyChanged("clientEmail");
					this.OnclientEmailChanged();
				}
			}
		}
		
		/// <summary>
		/// Key column: CanBeNull=false and NVarChar(100), so it must be set to non-null text of at
		/// most 100 characters before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clientId", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
		public string clientId
		{
			get
			{
				return this._clientId;
			}
			set
			{
				if ((this._clientId != value))
				{
					this.OnclientIdChanging(value);
					this.SendPropertyChanging();
					this._clientId = value;
					this.SendPropertyChanged("clientId");
					this.OnclientIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Required int outside the key; its meaning is not defined here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contractType", DbType="Int NOT NULL")]
		public int contractType
		{
			get
			{
				return this._contractType;
			}
			set
			{
				if ((this._contractType != value))
				{
					this.OncontractTypeChanging(value);
					this.SendPropertyChanging();
					this._contractType = value;
					this.SendPropertyChanged("contractType");
					this.OncontractTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Key column that must be set before insert: DateTime's default, MinValue, is earlier than
		/// the SQL datetime type can store.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dateSending", DbType="DateTime NOT NULL", IsPrimaryKey=true)]
		public System.DateTime dateSending
		{
			get
			{
				return this._dateSending;
			}
			set
			{
				// DateTime equality compares ticks and ignores Kind, so the same instant tagged
				// Local or Utc counts as no change.
				if ((this._dateSending != value))
				{
					this.OndateSendingChanging(value);
					this.SendPropertyChanging();
					this._dateSending = value;
					this.SendPropertyChanged("dateSending");
					this.OndateSendingChanged();
				}
			}
		}
		
		/// <summary>
		/// Key column with the same rules as clientId: non-null and at most 100 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emailType", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
		public string emailType
		{
			get
			{
				return this._emailType;
			}
			set
			{
				if ((this._emailType != value))
				{
					this.OnemailTypeChanging(value);
					this.SendPropertyChanging();
					this._emailType = value;
					this.SendPropertyChanged("emailType");
					this.OnemailTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Required int, not part of the key and linked to no invoice entity here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_invoiceId", DbType="Int NOT NULL")]
		public int invoiceId
		{
			get
			{
				return this._invoiceId;
			}
			set
			{
				if ((this._invoiceId != value))
				{
					this.OninvoiceIdChanging(value);
					this.SendPropertyChanging();
					this._invoiceId = value;
					this.SendPropertyChanged("invoiceId");
					this.OninvoiceIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Required int outside the key; a new object holds 0 until set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_planId", DbType="Int NOT NULL")]
		public int planId
		{
			get
			{
				return this._planId;
			}
			set
			{
				if ((this._planId != value))
				{
					this.OnplanIdChanging(value);
					this.SendPropertyChanging();
					this._planId = value;
					this.SendPropertyChanged("planId");
					this.OnplanIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable text with no length limit, stored exactly as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strContract", DbType="NVarChar(MAX)")]
		public string strContract
		{
			get
			{
				return this._strContract;
			}
			set
			{
				if ((this._strContract != value))
				{
					this.OnstrContractChanging(value);
					this.SendPropertyChanging();
					this._strContract = value;
					this.SendPropertyChanged("strContract");
					this.OnstrContractChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(MAX); not part of the key, so changing it on a tracked entity only
		/// updates that column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_template", DbType="NVarChar(MAX)")]
		public string template
		{
			get
			{
				return this._template;
			}
			set
			{
				if ((this._template != value))
				{
					this.OntemplateChanging(value);
					this.SendPropertyChanging();
					this._template = value;
					this.SendPropertyChanged("template");
					this.OntemplateChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the store so a tracking context can still copy the row's old values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Passes the same literal names the setters use, so they must stay in step with the
		/// property names.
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
