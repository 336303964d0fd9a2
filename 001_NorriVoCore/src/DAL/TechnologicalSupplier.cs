/*
 * Maps one row of dbo.TechnologicalSupplier to a LINQ to SQL entity whose key the database
 * assigns. When LINQ to SQL loads a row, it fills the private fields through each Storage setting
 * and bypasses the setters. After that, each assignment through a setter is compared with the
 * stored value. If it differs, PropertyChanging is raised before the store and PropertyChanged
 * after it, with partial hooks around both. TechnologicalSupplierID is left out of inserts and
 * read back from the database once the insert completes.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TechnologicalSupplier")]
	public partial class TechnologicalSupplier : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Reused for every PropertyChanging raised by any instance; its empty name tells listeners
		/// the object is changing without naming the member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Bit column that allows NULL, so it maps to bool? with three states: null, false and
		/// true; null is written as NULL.
		/// </summary>
		private System.Nullable<bool> _bitGraphic_generation;
		
		private System.Nullable<bool> _bitGraphic_query;
		
		private string _Code;
		
		private System.DateTime _CreationDate;
		
		private string _CreationUser;
		
		private bool _Del;
		
		private string _IDPdfRepresentacionGrafica;
		
		private System.Nullable<System.DateTime> _ModificationDate;
		
		private string _ModificationUser;
		
		private string _Name;
		
		private int _TechnologicalSupplierID;
		
		private bool _Test;
		
		private string _Unique_code_name_FE;
		
		private string _UrlApi;
		
		private string _UrlConsultaPdfRepresentacionGrafica;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Each column has a Changing hook that receives the incoming value before the store and a
    /// Changed hook that runs after both events; a call to a hook with no implementing body is
    /// dropped.
    /// </summary>
    partial void OnCreated();
    partial void OnbitGraphic_generationChanging(System.Nullable<bool> value);
    partial void OnbitGraphic_generationChanged();
    partial void OnbitGraphic_queryChanging(System.Nullable<bool> value);
    partial void OnbitGraphic_queryChanged();
    partial void OnCodeChanging(string value);
    partial void OnCodeChanged();
    partial void OnCreationDateChanging(System.DateTime value);
    partial void OnCreationDateChanged();
    partial void OnCreationUserChanging(string value);
    partial void OnCreationUserChanged();
    partial void OnDelChanging(bool value);
    partial void OnDelChanged();
    partial void OnIDPdfRepresentacionGraficaChanging(string value);
    partial void OnIDPdfRepresentacionGraficaChanged();
    partial void OnModificationDateChanging(System.Nullable<System.DateTime> value);
    partial void OnModificationDateChanged();
    partial void OnModificationUserChanging(string value);
    partial void OnModificationUserChanged();
    partial void OnNameChanging(string value);
    partial void OnNameChanged();
    partial void OnTechnologicalSupplierIDChanging(int value);
    partial void OnTechnologicalSupplierIDChanged();
    partial void OnTestChanging(bool value);
    partial void OnTestChanged();
    partial void OnUnique_code_name_FEChanging(string value);
    partial void OnUnique_code_name_FEChanged();
    partial void OnUrlApiChanging(string value);
    partial void OnUrlApiChanged();
    partial void OnUrlConsultaPdfRepresentacionGraficaChanging(string value);
    partial void OnUrlConsultaPdfRepresentacionGraficaChanged();
    #endregion
		
		/// <summary>
		/// Only runs OnCreated, so every field starts at its default: null for strings and bool?,
		/// false for bools, 0 for the key and DateTime.MinValue for CreationDate.
		/// </summary>
		public TechnologicalSupplier()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitGraphic_generation", DbType="Bit")]
		public System.Nullable<bool> bitGraphic_generation
		{
			get
			{
				return this._bitGraphic_generation;
			}
			set
			{
				// Lifted comparison: setting null over null, or true over true, fires nothing,
				// while null to false counts as a change and runs the whole sequence.
				if ((this._bitGraphic_generation != value))
				{
					this.OnbitGraphic_generationChanging(value);
					this.SendPropertyChanging();
					this._bitGraphic_generation = value;
					this.SendPropertyChanged("bitGraphic_generation");
					this.OnbitGraphic_generationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitGraphic_query", DbType="Bit")]
		public System.Nullable<bool> bitGraphic_query
		{
			get
			{
				return this._bitGraphic_query;
			}
			set
			{
				if ((this._bitGraphic_query != value))
				{
					this.OnbitGraphic_queryChanging(value);
					this.SendPropertyChanging();
					this._bitGraphic_query = value;
					this.SendPropertyChanged("bitGraphic_query");
					this.OnbitGraphic_queryChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(MAX)")]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// String != compares by value, so assigning an equal string held in a different
				// object still fires nothing.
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
		/// NOT NULL DateTime: an unassigned value is DateTime.MinValue, outside the range SQL
		/// Server's datetime accepts, so it needs a value before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreationDate
		{
			get
			{
				return this._CreationDate;
			}
			set
			{
				if ((this._CreationDate != value))
				{
					this.OnCreationDateChanging(value);
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
					this.OnCreationDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationUser", DbType="NVarChar(MAX)")]
		public string CreationUser
		{
			get
			{
				return this._CreationUser;
			}
			set
			{
				if ((this._CreationUser != value))
				{
					this.OnCreationUserChanging(value);
					this.SendPropertyChanging();
					this._CreationUser = value;
					this.SendPropertyChanged("CreationUser");
					this.OnCreationUserChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to plain bool, so a new object inserts false for Del unless it is
		/// assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Del", DbType="Bit NOT NULL")]
		public bool Del
		{
			get
			{
				return this._Del;
			}
			set
			{
				if ((this._Del != value))
				{
					this.OnDelChanging(value);
					this.SendPropertyChanging();
					this._Del = value;
					this.SendPropertyChanged("Del");
					this.OnDelChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IDPdfRepresentacionGrafica", DbType="NVarChar(MAX)")]
		public string IDPdfRepresentacionGrafica
		{
			get
			{
				return this._IDPdfRepresentacionGrafica;
			}
			set
			{
				if ((this._IDPdfRepresentacionGrafica != value))
				{
					this.OnIDPdfRepresentacionGraficaChanging(value);
					this.SendPropertyChanging();
					this._IDPdfRepresentacionGrafica = value;
					this.SendPropertyChanged("IDPdfRepresentacionGrafica");
					this.OnIDPdfRepresentacionGraficaChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable DateTime, matching a column without NOT NULL; a new object inserts NULL here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModificationDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ModificationDate
		{
			get
			{
				return this._ModificationDate;
			}
			set
			{
				if ((this._ModificationDate != value))
				{
					this.OnModificationDateChanging(value);
					this.SendPropertyChanging();
					this._ModificationDate = value;
					this.SendPropertyChanged("ModificationDate");
					this.OnModificationDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModificationUser", DbType="NVarChar(MAX)")]
		public string ModificationUser
		{
			get
			{
				return this._ModificationUser;
			}
			set
			{
				if ((this._ModificationUser != value))
				{
					this.OnModificationUserChanging(value);
					this.SendPropertyChanging();
					this._ModificationUser = value;
					this.SendPropertyChanged("ModificationUser");
					this.OnModificationUserChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(MAX)")]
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
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		/// <summary>
		/// IsDbGenerated keeps this column out of the INSERT, and AutoSync.OnInsert makes LINQ to
		/// SQL read the generated value back after the insert and write it into
		/// _TechnologicalSupplierID. Until then a new object reads 0, and any value set here is not
		/// what the row receives.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TechnologicalSupplierID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int TechnologicalSupplierID
		{
			get
			{
				return this._TechnologicalSupplierID;
			}
			set
			{
				// Setting the key on an object LINQ to SQL already tracks is rejected when changes
				// are submitted, since the key identifies the row.
				if ((this._TechnologicalSupplierID != value))
				{
					this.OnTechnologicalSupplierIDChanging(value);
					this.SendPropertyChanging();
					this._TechnologicalSupplierID = value;
					this.SendPropertyChanged("TechnologicalSupplierID");
					this.OnTechnologicalSupplierIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL: a new object inserts the CLR default, false, when Test is never set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Test", DbType="Bit NOT NULL")]
		public bool Test
		{
			get
			{
				return this._Test;
			}
			set
			{
				if ((this._Test != value))
				{
					this.OnTestChanging(value);
					this.SendPropertyChanging();
					this._Test = value;
					this.SendPropertyChanged("Test");
					this.OnTestChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unique_code_name_FE", DbType="NVarChar(MAX)")]
		public string Unique_code_name_FE
		{
			get
			{
				return this._Unique_code_name_FE;
			}
			set
			{
				if ((this._Unique_code_name_FE != value))
				{
					this.OnUnique_code_name_FEChanging(value);
					this.SendPropertyChanging();
					this._Unique_code_name_FE = value;
					this.SendPropertyChanged("Unique_code_name_FE");
					this.OnUnique_code_name_FEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UrlApi", DbType="NVarChar(MAX)")]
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
					this.OnUrlApiChanging(value);
					this.SendPropertyChanging();
					this._UrlApi = value;
					this.SendPropertyChanged("UrlApi");
					this.OnUrlApiChanged();
				}
			}
		}
		
		/// <summary>
		/// Like every NVarChar(MAX) column without NOT NULL, it accepts null, and null and an empty
		/// string are different values: moving from one to the other fires both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UrlConsultaPdfRepresentacionGrafica", DbType="NVarChar(MAX)")]
		public string UrlConsultaPdfRepresentacionGrafica
		{
			get
			{
				return this._UrlConsultaPdfRepresentacionGrafica;
			}
			set
			{
				if ((this._UrlConsultaPdfRepresentacionGrafica != value))
				{
					this.OnUrlConsultaPdfRepresentacionGraficaChanging(value);
					this.SendPropertyChanging();
					this._UrlConsultaPdfRepresentacionGrafica = value;
					this.SendPropertyChanged("UrlConsultaPdfRepresentacionGrafica");
					this.OnUrlConsultaPdfRepresentacionGraficaChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Passes the shared empty-named args; every setter calls it before the field changes, so a
		/// listener can still read the old values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each setter passes its own name as a literal string, which must be kept equal to the
		/// property name when renaming, since listeners match on it.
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
