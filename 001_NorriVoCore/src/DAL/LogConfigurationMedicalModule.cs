/*
 * Records rows of the dbo.LogConfigurationMedicalModule table for LINQ to SQL. Each row stores an
 * Action text with the ConfigurationMedicalModuleID, ModuleID, SectionID, cdgimnasio, Order, Type
 * and RootID values, creation and modification audit fields, and State and Mandatory flags. LogID
 * is a database identity, so the code that writes a row leaves it unset and reads the generated
 * number after submission. Each setter raises PropertyChanging, stores the value and then raises
 * PropertyChanged with the property name, and does nothing when the new value equals the old one.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LogConfigurationMedicalModule")]
	public class LogConfigurationMedicalModule : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single empty-named args object serves every PropertyChanging call, so handlers cannot
		/// tell which property triggered it.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _LogID;
		
		private string _Action;
		
		private int _ConfigurationMedicalModuleID;
		
		private int _ModuleID;
		
		private int _SectionID;
		
		private int _cdgimnasio;
		
		private int _Order;
		
		private int _Type;
		
		private System.Nullable<int> _RootID;
		
		private System.DateTime _DateCreation;
		
		private string _UserCreation;
		
		private System.Nullable<System.DateTime> _DateModify;
		
		private string _UserModify;
		
		private bool _State;
		
		private bool _Mandatory;

		public LogConfigurationMedicalModule()
		{
		}
		
		/// <summary>
		/// The database generates this key, and AutoSync.OnInsert writes the new value back into
		/// the property once the insert completes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int LogID
		{
			get
			{
				return this._LogID;
			}
			set
			{
				if ((this._LogID != value))
				{
					this.SendPropertyChanging();
					this._LogID = value;
					this.SendPropertyChanged("LogID");
				}
			}
		}
		
		/// <summary>
		/// A nullable VarChar(MAX) whose setter performs no checks, so any text or null is accepted
		/// and stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Action", DbType="VarChar(MAX)")]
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
		
		/// <summary>
		/// A plain Int NOT NULL with no association attribute, so this class holds the number only
		/// and loads no related object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConfigurationMedicalModuleID", DbType="Int NOT NULL")]
		public int ConfigurationMedicalModuleID
		{
			get
			{
				return this._ConfigurationMedicalModuleID;
			}
			set
			{
				if ((this._ConfigurationMedicalModuleID != value))
				{
					this.SendPropertyChanging();
					this._ConfigurationMedicalModuleID = value;
					this.SendPropertyChanged("ConfigurationMedicalModuleID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModuleID", DbType="Int NOT NULL")]
		public int ModuleID
		{
			get
			{
				return this._ModuleID;
			}
			set
			{
				if ((this._ModuleID != value))
				{
					this.SendPropertyChanging();
					this._ModuleID = value;
					this.SendPropertyChanged("ModuleID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SectionID", DbType="Int NOT NULL")]
		public int SectionID
		{
			get
			{
				return this._SectionID;
			}
			set
			{
				if ((this._SectionID != value))
				{
					this.SendPropertyChanging();
					this._SectionID = value;
					this.SendPropertyChanged("SectionID");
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		/// <summary>
		/// The column name is bracketed because ORDER is a reserved word in SQL; without the
		/// brackets the generated SQL would not parse.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Order]", Storage="_Order", DbType="Int NOT NULL")]
		public int Order
		{
			get
			{
				return this._Order;
			}
			set
			{
				if ((this._Order != value))
				{
					this.SendPropertyChanging();
					this._Order = value;
					this.SendPropertyChanged("Order");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL, so an unset Type is stored as 0; the same default applies to the other
		/// non-nullable int columns here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="Int NOT NULL")]
		public int Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
				}
			}
		}
		
		/// <summary>
		/// The only nullable int here: null and a number are distinct states, and moving between
		/// them raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RootID", DbType="Int")]
		public System.Nullable<int> RootID
		{
			get
			{
				return this._RootID;
			}
			set
			{
				if ((this._RootID != value))
				{
					this.SendPropertyChanging();
					this._RootID = value;
					this.SendPropertyChanged("RootID");
				}
			}
		}
		
		/// <summary>
		/// DateTime equality compares ticks and ignores Kind, so assigning the same instant with
		/// another Kind is not seen as a change; an unset value is DateTime.MinValue, which lies
		/// below the SQL Server DateTime range, so this must be set before insert.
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
					this.SendPropertyChanging();
					this._DateModify = value;
					this.SendPropertyChanged("DateModify");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._UserModify = value;
					this.SendPropertyChanged("UserModify");
				}
			}
		}
		
		/// <summary>
		/// State and Mandatory are Bit NOT NULL, so each is false on a new row until set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_State", DbType="Bit NOT NULL")]
		public bool State
		{
			get
			{
				return this._State;
			}
			set
			{
				if ((this._State != value))
				{
					this.SendPropertyChanging();
					this._State = value;
					this.SendPropertyChanged("State");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mandatory", DbType="Bit NOT NULL")]
		public bool Mandatory
		{
			get
			{
				return this._Mandatory;
			}
			set
			{
				if ((this._Mandatory != value))
				{
					this.SendPropertyChanging();
					this._Mandatory = value;
					this.SendPropertyChanged("Mandatory");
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
		/// Runs after the field is stored, so handlers read the new value; each call creates a
		/// fresh args object carrying the property's name.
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
