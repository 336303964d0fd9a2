/*
 * Maps one row of dbo.ConfigurationMedicalModule for LINQ to SQL. The row ties a
 * ModuleMedicalModule to a SectionMedicalModule and carries an order, a type, an optional RootID,
 * creation and modification audit columns and two flags. The database assigns the key on insert.
 * Each column setter returns early on an unchanged value; otherwise it runs the Changing hook,
 * PropertyChanging, the store, PropertyChanged and the Changed hook in that order. ModuleID and
 * SectionID are each governed by an association property that copies the parent's key into the
 * field and updates the parent's ConfigurationMedicalModule collection. Once either association is
 * loaded or assigned, its ID setter throws on any new value.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConfigurationMedicalModule")]
	public partial class ConfigurationMedicalModule : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single args instance with an empty property name, shared by every PropertyChanging
		/// event of this class; only PropertyChanged names the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ConfigurationMedicalModuleID;
		
		private int _ModuleID;
		
		private int _SectionID;
		
		/// <summary>
		/// A plain column here: it is not part of the key and not tied to any association, so no
		/// guard applies to it.
		/// </summary>
		private int _cdgimnasio;
		
		private int _Order;
		
		private int _Type;
		
		/// <summary>
		/// Optional value with no association mapped in this class. A null in the database arrives
		/// as null rather than 0.
		/// </summary>
		private System.Nullable<int> _RootID;
		
		private System.DateTime _DateCreation;
		
		private string _UserCreation;
		
		private System.Nullable<System.DateTime> _DateModify;
		
		private string _UserModify;
		
		private bool _State;
		
		private bool _Mandatory;
		
		/// <summary>
		/// Parent references start empty. ModuleID and SectionID can be set freely only while their
		/// reference has nothing loaded or assigned.
		/// </summary>
		private EntityRef<ModuleMedicalModule> _ModuleMedicalModule;
		
		private EntityRef<SectionMedicalModule> _SectionMedicalModule;
		
		#region Definiciones de métodos de extensibilidad
    /// <summary>
    /// Optional hooks that another part of this partial class may fill in; calls to hooks left
    /// without a body are dropped by the language.
    /// </summary>
    partial void OnCreated();
    partial void OnConfigurationMedicalModuleIDChanging(int value);
    partial void OnConfigurationMedicalModuleIDChanged();
    partial void OnModuleIDChanging(int value);
    partial void OnModuleIDChanged();
    partial void OnSectionIDChanging(int value);
    partial void OnSectionIDChanged();
    partial void Oncdgimnasio2Changing(int value);
    partial void Oncdgimnasio2Changed();
    partial void OnOrderChanging(int value);
    partial void OnOrderChanged();
    partial void OnTypeChanging(int value);
    partial void OnTypeChanged();
    partial void OnRootIDChanging(System.Nullable<int> value);
    partial void OnRootIDChanged();
    partial void OnDateCreationChanging(System.DateTime value);
    partial void OnDateCreationChanged();
    partial void OnUserCreationChanging(string value);
    partial void OnUserCreationChanged();
    partial void OnDateModifyChanging(System.Nullable<System.DateTime> value);
    partial void OnDateModifyChanged();
    partial void OnUserModifyChanging(string value);
    partial void OnUserModifyChanged();
    partial void OnStateChanging(bool value);
    partial void OnStateChanged();
    partial void OnMandatoryChanging(bool value);
    partial void OnMandatoryChanged();
    #endregion
		
		/// <summary>
		/// Both references start with nothing loaded or assigned. OnCreated runs last, so a hook
		/// implementation sees them initialised.
		/// </summary>
		public ConfigurationMedicalModule()
		{
			this._ModuleMedicalModule = default(EntityRef<ModuleMedicalModule>);
			this._SectionMedicalModule = default(EntityRef<SectionMedicalModule>);
			OnCreated();
		}
		
		/// <summary>
		/// IDENTITY with IsDbGenerated means the database supplies the value when the row is
		/// inserted, and AutoSync.OnInsert makes LINQ to SQL read it back into this property
		/// afterwards. On a new object it is 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConfigurationMedicalModuleID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.OnConfigurationMedicalModuleIDChanging(value);
					// Raised before the store so that a tracking DataContext can capture the
					// original value for its UPDATE.
					this.SendPropertyChanging();
					this._ConfigurationMedicalModuleID = value;
					this.SendPropertyChanged("ConfigurationMedicalModuleID");
					this.OnConfigurationMedicalModuleIDChanged();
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
					// ModuleID can change only through ModuleMedicalModule once that reference is
					// loaded or assigned. Example: with a parent whose ModuleID is 4 assigned,
					// setting ModuleID to 5 throws, while setting it to 4 stops at the equality
					// check first.
					if (this._ModuleMedicalModule.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnModuleIDChanging(value);
					this.SendPropertyChanging();
					this._ModuleID = value;
					this.SendPropertyChanged("ModuleID");
					this.OnModuleIDChanged();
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
					// Same rule for the section side: after SectionMedicalModule is loaded or
					// assigned, any new SectionID throws and only the association property can
					// move it.
					if (this._SectionMedicalModule.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSectionIDChanging(value);
					this.SendPropertyChanging();
					this._SectionID = value;
					this.SendPropertyChanged("SectionID");
					this.OnSectionIDChanged();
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
					this.Oncdgimnasio2Changing(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.Oncdgimnasio2Changed();
				}
			}
		}
		
		/// <summary>
		/// The column name is bracketed because ORDER is a reserved word in SQL; the property keeps
		/// the name Order.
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
					this.OnOrderChanging(value);
					this.SendPropertyChanging();
					this._Order = value;
					this.SendPropertyChanged("Order");
					this.OnOrderChanged();
				}
			}
		}
		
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
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RootID", DbType="Int")]
		public System.Nullable<int> RootID
		{
			get
			{
				return this._RootID;
			}
			set
			{
				// Nullable comparison: null and 0 count as different, so moving between them
				// raises both events.
				if ((this._RootID != value))
				{
					this.OnRootIDChanging(value);
					this.SendPropertyChanging();
					this._RootID = value;
					this.SendPropertyChanged("RootID");
					this.OnRootIDChanged();
				}
			}
		}
		
		/// <summary>
		/// A new object holds DateTime.MinValue, which is below the lowest value the SQL DateTime
		/// type accepts, so this must be set before the row is submitted.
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
		/// Declared as non-null VarChar(MAX); the setter accepts any string, null included, without
		/// checking.
		/// </summary>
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
		/// DateModify and UserModify are nullable, unlike their creation counterparts, so a row
		/// that has never been modified can leave both null.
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
		/// State and Mandatory are non-null bits; on a new object both start as false.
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
					this.OnStateChanging(value);
					this.SendPropertyChanging();
					this._State = value;
					this.SendPropertyChanged("State");
					this.OnStateChanged();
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
					this.OnMandatoryChanging(value);
					this.SendPropertyChanging();
					this._Mandatory = value;
					this.SendPropertyChanged("Mandatory");
					this.OnMandatoryChanged();
				}
			}
		}
		
		/// <summary>
		/// Links ModuleID to ModuleMedicalModule.ModuleID. The parent's ConfigurationMedicalModule
		/// collection is kept in step by the setter below.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ModuleMedicalModule_ConfigurationMedicalModule", Storage="_ModuleMedicalModule", ThisKey="ModuleID", OtherKey="ModuleID", IsForeignKey=true)]
		public ModuleMedicalModule ModuleMedicalModule
		{
			get
			{
				return this._ModuleMedicalModule.Entity;
			}
			set
			{
				// Reading Entity can load the parent from the database when this object is
				// attached to a DataContext with deferred loading.
				ModuleMedicalModule previousValue = this._ModuleMedicalModule.Entity;
				// The second test lets the first assignment through even when it is null on a new
				// object. That marks the reference as assigned, sets ModuleID to 0 and locks the
				// ModuleID setter from then on.
				if (((previousValue != value) 
							|| (this._ModuleMedicalModule.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove means that, if the parent's
						// collection calls back into this setter during Remove, the setter sees no
						// change and stops.
						this._ModuleMedicalModule.Entity = null;
						previousValue.ConfigurationMedicalModule.Remove(this);
					}
					this._ModuleMedicalModule.Entity = value;
					if ((value != null))
					{
						value.ConfigurationMedicalModule.Add(this);
						// The key field is written directly, so the ModuleID guard, its hooks and
						// a "ModuleID" PropertyChanged are all skipped. Only "ModuleMedicalModule"
						// is announced.
						this._ModuleID = value.ModuleID;
					}
					else
					{
						// Detaching resets ModuleID to 0.
						this._ModuleID = default(int);
					}
					this.SendPropertyChanged("ModuleMedicalModule");
				}
			}
		}
		
		/// <summary>
		/// Links SectionID to SectionMedicalModule.SectionID. Its setter follows the same steps as
		/// ModuleMedicalModule, with the parent's ConfigurationMedicalModule collection on the
		/// other side.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SectionMedicalModule_ConfigurationMedicalModule", Storage="_SectionMedicalModule", ThisKey="SectionID", OtherKey="SectionID", IsForeignKey=true)]
		public SectionMedicalModule SectionMedicalModule
		{
			get
			{
				return this._SectionMedicalModule.Entity;
			}
			set
			{
				SectionMedicalModule previousValue = this._SectionMedicalModule.Entity;
				// As with the module link, an initial null assignment still counts: it marks the
				// reference assigned and zeroes SectionID.
				if (((previousValue != value) 
							|| (this._SectionMedicalModule.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SectionMedicalModule.Entity = null;
						previousValue.ConfigurationMedicalModule.Remove(this);
					}
					this._SectionMedicalModule.Entity = value;
					if ((value != null))
					{
						value.ConfigurationMedicalModule.Add(this);
						// Example: assigning a section whose SectionID is 12 adds this object to
						// that section's collection and leaves SectionID at 12 without raising an
						// event for SectionID.
						this._SectionID = value.SectionID;
					}
					else
					{
						this._SectionID = default(int);
					}
					this.SendPropertyChanged("SectionMedicalModule");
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
		/// A new args object is built per call so that the changed property's name reaches
		/// listeners; no subscriber means no work.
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
