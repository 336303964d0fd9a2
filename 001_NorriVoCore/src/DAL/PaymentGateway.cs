/*
 * Maps a row of dbo.PaymentGateway for LINQ to SQL as a flat record of thirteen columns, one of
 * them a database-assigned key, with no associations to other tables. Each setter compares the
 * incoming value with the stored one. Only on a difference does it raise PropertyChanging, write
 * the field and raise PropertyChanged with the property name, so a tracking context sees each real
 * edit and bound views can refresh. Besides the key, the required columns are Name, DateCreation
 * and UserCreation; the rest accept null.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PaymentGateway")]
	public class PaymentGateway : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty name serves every PropertyChanging call, avoiding an
		/// allocation per change at the cost of not naming the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PaymentGatewayID;
		
		private string _Name;
		
		private System.DateTime _DateCreation;
		
		private string _UserCreation;
		
		private System.Nullable<System.DateTime> _DateModification;
		
		private string _UserModification;
		
		private System.Nullable<bool> _Del;
		
		private string _UrlApi;
		
		private string _Code;
		
		private string _UrlInformation;
		
		private string _NameImage;
		
		private System.Nullable<bool> _Test;
		
		private string _urlCollect;
		
		/// <summary>
		/// Nothing to set up here, because with no associations there are no EntitySet or EntityRef
		/// fields to wire.
		/// </summary>
		public PaymentGateway()
		{
		}
		
		/// <summary>
		/// The database assigns this identity value, and AutoSync.OnInsert copies it back into the
		/// field after an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentGatewayID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PaymentGatewayID
		{
			get
			{
				return this._PaymentGatewayID;
			}
			set
			{
				if ((this._PaymentGatewayID != value))
				{
					this.SendPropertyChanging();
					this._PaymentGatewayID = value;
					this.SendPropertyChanged("PaymentGatewayID");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the column as required, though the setter itself accepts null;
		/// string != compares by value, so reassigning equal text raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		/// <summary>
		/// A DateTime left at its default of year 1 is outside the SQL Server datetime range, so
		/// set it before an insert.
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
					this.SendPropertyChanging();
					this._DateCreation = value;
					this.SendPropertyChanged("DateCreation");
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
					this.SendPropertyChanging();
					this._UserCreation = value;
					this.SendPropertyChanged("UserCreation");
				}
			}
		}
		
		/// <summary>
		/// Nullable, so a row that was never modified can hold null; going from null to a date
		/// raises the events because the lifted != treats them as unequal.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateModification", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateModification
		{
			get
			{
				return this._DateModification;
			}
			set
			{
				if ((this._DateModification != value))
				{
					this.SendPropertyChanging();
					this._DateModification = value;
					this.SendPropertyChanged("DateModification");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserModification", DbType="VarChar(MAX)")]
		public string UserModification
		{
			get
			{
				return this._UserModification;
			}
			set
			{
				if ((this._UserModification != value))
				{
					this.SendPropertyChanging();
					this._UserModification = value;
					this.SendPropertyChanged("UserModification");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit with three states; null and false compare unequal, so setting false on a
		/// null field raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Del", DbType="Bit")]
		public System.Nullable<bool> Del
		{
			get
			{
				return this._Del;
			}
			set
			{
				if ((this._Del != value))
				{
					this.SendPropertyChanging();
					this._Del = value;
					this.SendPropertyChanged("Del");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UrlApi", DbType="VarChar(MAX)")]
		public string UrlApi
		{
			get
			{
				return this._UrlApi;
			}
			set
			{
				if ((this._UrlApi != value))
				{
					this.SendPropertyChanging();
					this._UrlApi = value;
					this.SendPropertyChanged("UrlApi");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(MAX)")]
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
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UrlInformation", DbType="VarChar(MAX)")]
		public string UrlInformation
		{
			get
			{
				return this._UrlInformation;
			}
			set
			{
				if ((this._UrlInformation != value))
				{
					this.SendPropertyChanging();
					this._UrlInformation = value;
					this.SendPropertyChanged("UrlInformation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NameImage", DbType="VarChar(MAX)")]
		public string NameImage
		{
			get
			{
				return this._NameImage;
			}
			set
			{
				if ((this._NameImage != value))
				{
					this.SendPropertyChanging();
					this._NameImage = value;
					this.SendPropertyChanged("NameImage");
				}
			}
		}
		
		/// <summary>
		/// Follows the same nullable Bit rules as Del: null, false and true are all distinct values
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Test", DbType="Bit")]
		public System.Nullable<bool> Test
		{
			get
			{
				return this._Test;
			}
			set
			{
				if ((this._Test != value))
				{
					this.SendPropertyChanging();
					this._Test = value;
					this.SendPropertyChanged("Test");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_urlCollect", DbType="VarChar(MAX)")]
		public string urlCollect
		{
			get
			{
				return this._urlCollect;
			}
			set
			{
				if ((this._urlCollect != value))
				{
					this.SendPropertyChanging();
					this._urlCollect = value;
					this.SendPropertyChanged("urlCollect");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each write so a change tracker can capture the original values first; the
		/// shared args carry no property name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object per call carries the changed property's name; nothing is raised when
		/// no handler is attached.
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
