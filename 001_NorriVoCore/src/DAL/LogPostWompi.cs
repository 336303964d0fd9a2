/*
 * Maps one row of the dbo.LogPostWompi table to a LINQ to SQL entity, with one property per
 * column. Every setter first compares the new value with the stored one. Only when they differ
 * does it raise PropertyChanging, write the field, and then raise PropertyChanged with the
 * property's name. That order lets a change tracker listening on the events record the old state
 * before it is overwritten. The key logID comes from the database, while the other int and
 * DateTime columns are NOT NULL and hold their CLR defaults until assigned.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LogPostWompi")]
	public class LogPostWompi : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single static instance with an empty property name is shared by every PropertyChanging
		/// raise, so the event allocates nothing and never says which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _logID;
		
		private string _statusW;
		
		private string _IdTranWompi;
		
		private string _Reference;
		
		private int _cdgimnasio;
		
		private int _SucursalID;
		
		private string _payment_method_type;
		
		private System.DateTime _FechaCreation;
		
		private string _sent_at;
		
		private string _identificacion;
		
		private string _NombreCliente;
		
        private string _JsonWompi;

		public LogPostWompi()
		{
		}

		/// <summary>
		/// With IsDbGenerated the identity value is not sent on insert, and AutoSync.OnInsert reads
		/// the generated number back into this property after the insert is submitted; any value
		/// set beforehand is replaced.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_logID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int logID
		{
			get
			{
				return this._logID;
			}
			set
			{
				// Same-value writes are ignored, so reassigning the current logID raises neither
				// event; the same guard appears in every setter below.
				if ((this._logID != value))
				{
					// Raised before the field changes so listeners can still read the old value.
					this.SendPropertyChanging();
					this._logID = value;
					this.SendPropertyChanged("logID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_statusW", DbType="VarChar(MAX)")]
		public string statusW
		{
			get
			{
				return this._statusW;
			}
			set
			{
				if ((this._statusW != value))
				{
					this.SendPropertyChanging();
					this._statusW = value;
					this.SendPropertyChanged("statusW");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTranWompi", DbType="VarChar(MAX)")]
		public string IdTranWompi
		{
			get
			{
				return this._IdTranWompi;
			}
			set
			{
				if ((this._IdTranWompi != value))
				{
					this.SendPropertyChanging();
					this._IdTranWompi = value;
					this.SendPropertyChanged("IdTranWompi");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reference", DbType="VarChar(MAX)")]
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
					this.SendPropertyChanging();
					this._Reference = value;
					this.SendPropertyChanged("Reference");
				}
			}
		}
		
		/// <summary>
		/// Declared NOT NULL as an int, so an entity that never had cdgimnasio set carries 0 into
		/// the insert.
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._SucursalID = value;
					this.SendPropertyChanged("SucursalID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_payment_method_type", DbType="VarChar(MAX)")]
		public string payment_method_type
		{
			get
			{
				return this._payment_method_type;
			}
			set
			{
				if ((this._payment_method_type != value))
				{
					this.SendPropertyChanging();
					this._payment_method_type = value;
					this.SendPropertyChanged("payment_method_type");
				}
			}
		}
		
		/// <summary>
		/// FechaCreation has no default here: unset, it is DateTime.MinValue (year 1), which lies
		/// below the SQL Server datetime range starting in 1753, so it must be assigned before the
		/// row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaCreation", DbType="DateTime NOT NULL")]
		public System.DateTime FechaCreation
		{
			get
			{
				return this._FechaCreation;
			}
			set
			{
				if ((this._FechaCreation != value))
				{
					this.SendPropertyChanging();
					this._FechaCreation = value;
					this.SendPropertyChanged("FechaCreation");
				}
			}
		}
		
		/// <summary>
		/// sent_at is mapped as free text, not a date; whatever string is assigned is stored as is,
		/// with no parsing or format check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sent_at", DbType="VarChar(MAX)")]
		public string sent_at
		{
			get
			{
				return this._sent_at;
			}
			set
			{
				if ((this._sent_at != value))
				{
					this.SendPropertyChanging();
					this._sent_at = value;
					this.SendPropertyChanged("sent_at");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_identificacion", DbType="VarChar(MAX)")]
		public string identificacion
		{
			get
			{
				return this._identificacion;
			}
			set
			{
				if ((this._identificacion != value))
				{
					this.SendPropertyChanging();
					this._identificacion = value;
					this.SendPropertyChanged("identificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NombreCliente", DbType="VarChar(MAX)")]
		public string NombreCliente
		{
			get
			{
				return this._NombreCliente;
			}
			set
			{
				if ((this._NombreCliente != value))
				{
					this.SendPropertyChanging();
					this._NombreCliente = value;
					this.SendPropertyChanged("NombreCliente");
				}
			}
		}
		
        /// <summary>
        /// JsonWompi is an unbounded VarChar(MAX) column that keeps whatever string the caller
        /// assigns; nothing in this class parses or validates it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JsonWompi", DbType="VarChar(MAX)")]
		public string JsonWompi
		{
			get
			{
				return this._JsonWompi;
			}
			set
			{
				if ((this._JsonWompi != value))
				{
					this.SendPropertyChanging();
					this._JsonWompi = value;
					this.SendPropertyChanged("JsonWompi");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires only when someone has subscribed, always with the shared empty-name args; callers
		/// invoke it before writing the field.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds fresh event args on each call so subscribers receive the exact property name
		/// passed in, such as "JsonWompi".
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
