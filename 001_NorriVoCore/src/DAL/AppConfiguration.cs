/*
 * Maps each row of dbo.AppConfiguration to an object for LINQ to SQL, one row per cdgimnasio. A
 * row holds per-module show flags and texts, a hideObjectives flag, a required redirect flag and
 * two binary images. Every setter follows the same guarded sequence: an equal value returns at
 * once; otherwise the Changing hook runs, PropertyChanging fires with the shared empty args, the
 * field is stored, PropertyChanged fires with the property name and the Changed hook runs. A
 * tracking DataContext relies on PropertyChanging arriving before the store to mark the object as
 * modified. Each of the five module groups pairs a nullable flag with a text column.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AppConfiguration")]
	public partial class AppConfiguration : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// This args object is allocated once and shared by every instance. Its empty name tells
		/// listeners only that some property of the sender is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private bool _bitRedirectAutoregisterWithoutAcademiaVirtual;
		
		private int _cdgimnasio;
		
		private System.Nullable<bool> _hideObjectives;
		
		private System.Data.Linq.Binary _imgAliancesCard;
		
		private System.Data.Linq.Binary _imgToReplaceObjectives;
		
		private System.Nullable<bool> _showModuleAcademy;
		
		private System.Nullable<bool> _showModuleAliances;
		
		private System.Nullable<bool> _showModuleClasses;
		
		private System.Nullable<bool> _showModuleHealth;
		
		private System.Nullable<bool> _showModuleTrainer;
		
		private string _textModuleAcademy;
		
		private string _textModuleAliances;
		
		private string _textModuleClasses;
		
		private string _textModuleHealth;
		
		private string _textModuleTrainer;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// These are optional hooks called from the constructor and the setters. When no other part of
    /// the class gives one a body, the language removes it and every call to it, so they cost
    /// nothing by default.
    /// </summary>
    partial void OnCreated();
    partial void OnbitRedirectAutoregisterWithoutAcademiaVirtualChanging(bool value);
    partial void OnbitRedirectAutoregisterWithoutAcademiaVirtualChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnhideObjectivesChanging(System.Nullable<bool> value);
    partial void OnhideObjectivesChanged();
    partial void OnimgAliancesCardChanging(System.Data.Linq.Binary value);
    partial void OnimgAliancesCardChanged();
    partial void OnimgToReplaceObjectivesChanging(System.Data.Linq.Binary value);
    partial void OnimgToReplaceObjectivesChanged();
    partial void OnshowModuleAcademyChanging(System.Nullable<bool> value);
    partial void OnshowModuleAcademyChanged();
    partial void OnshowModuleAliancesChanging(System.Nullable<bool> value);
    partial void OnshowModuleAliancesChanged();
    partial void OnshowModuleClassesChanging(System.Nullable<bool> value);
    partial void OnshowModuleClassesChanged();
    partial void OnshowModuleHealthChanging(System.Nullable<bool> value);
    partial void OnshowModuleHealthChanged();
    partial void OnshowModuleTrainerChanging(System.Nullable<bool> value);
    partial void OnshowModuleTrainerChanged();
    partial void OntextModuleAcademyChanging(string value);
    partial void OntextModuleAcademyChanged();
    partial void OntextModuleAliancesChanging(string value);
    partial void OntextModuleAliancesChanged();
    partial void OntextModuleClassesChanging(string value);
    partial void OntextModuleClassesChanged();
    partial void OntextModuleHealthChanging(string value);
    partial void OntextModuleHealthChanged();
    partial void OntextModuleTrainerChanging(string value);
    partial void OntextModuleTrainerChanged();
    #endregion
		
		public AppConfiguration()
		{
			// LINQ to SQL also uses this constructor when loading a row, and fills the fields
			// through their Storage names only afterwards. OnCreated therefore sees defaults:
			// false for the non-null flag, 0 for cdgimnasio and null for the rest.
			OnCreated();
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a plain bool, so this flag has only two states. A new object starts
		/// at false, and an insert writes false unless the flag is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitRedirectAutoregisterWithoutAcademiaVirtual", DbType="Bit NOT NULL")]
		public bool bitRedirectAutoregisterWithoutAcademiaVirtual
		{
			get
			{
				return this._bitRedirectAutoregisterWithoutAcademiaVirtual;
			}
			set
			{
				if ((this._bitRedirectAutoregisterWithoutAcademiaVirtual != value))
				{
					// The Changing hook receives the new value while the field still holds the old
					// one. An implementation can compare the two, or throw to stop the set before
					// any event fires or the field changes.
					this.OnbitRedirectAutoregisterWithoutAcademiaVirtualChanging(value);
					this.SendPropertyChanging();
					this._bitRedirectAutoregisterWithoutAcademiaVirtual = value;
					this.SendPropertyChanged("bitRedirectAutoregisterWithoutAcademiaVirtual");
					// The Changed hook runs last, after listeners have been told, so it sees the
					// stored value.
					this.OnbitRedirectAutoregisterWithoutAcademiaVirtualChanged();
				}
			}
		}
		
		/// <summary>
		/// cdgimnasio alone is the primary key, so there is one configuration row per cdgimnasio,
		/// and loading the same cdgimnasio twice in one context returns the same object. It is not
		/// generated, so a new object is inserted with whatever value was set, 0 if none.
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
		/// Nullable Bit gives three states, and NULL from the database loads as null. Code reading
		/// the flag has to pick a meaning for null, e.g. through GetValueOrDefault(), which yields
		/// false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hideObjectives", DbType="Bit")]
		public System.Nullable<bool> hideObjectives
		{
			get
			{
				return this._hideObjectives;
			}
			set
			{
				// This is a lifted comparison: null to false is a change and raises both events,
				// while false to false is not.
				if ((this._hideObjectives != value))
				{
					this.OnhideObjectivesChanging(value);
					this.SendPropertyChanging();
					this._hideObjectives = value;
					this.SendPropertyChanged("hideObjectives");
					this.OnhideObjectivesChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this image out of the optimistic-concurrency comparison.
		/// SubmitChanges neither sends its old bytes back for checking nor reports a conflict when
		/// only this column was changed elsewhere.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_imgAliancesCard", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary imgAliancesCard
		{
			get
			{
				return this._imgAliancesCard;
			}
			set
			{
				// Binary's != compares contents, so a new Binary with the same bytes counts as
				// unchanged and is not written.
				if ((this._imgAliancesCard != value))
				{
					this.OnimgAliancesCardChanging(value);
					this.SendPropertyChanging();
					this._imgAliancesCard = value;
					this.SendPropertyChanged("imgAliancesCard");
					this.OnimgAliancesCardChanged();
				}
			}
		}
		
		/// <summary>
		/// This column is handled like imgAliancesCard: binary, nullable and excluded from
		/// concurrency checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_imgToReplaceObjectives", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary imgToReplaceObjectives
		{
			get
			{
				return this._imgToReplaceObjectives;
			}
			set
			{
				if ((this._imgToReplaceObjectives != value))
				{
					this.OnimgToReplaceObjectivesChanging(value);
					this.SendPropertyChanging();
					this._imgToReplaceObjectives = value;
					this.SendPropertyChanged("imgToReplaceObjectives");
					this.OnimgToReplaceObjectivesChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the first of five nullable module flags, each paired with a text column below,
		/// and all behave alike. Values loaded from the database reach the field through Storage
		/// without running this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_showModuleAcademy", DbType="Bit")]
		public System.Nullable<bool> showModuleAcademy
		{
			get
			{
				return this._showModuleAcademy;
			}
			set
			{
				if ((this._showModuleAcademy != value))
				{
					this.OnshowModuleAcademyChanging(value);
					this.SendPropertyChanging();
					this._showModuleAcademy = value;
					this.SendPropertyChanged("showModuleAcademy");
					this.OnshowModuleAcademyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_showModuleAliances", DbType="Bit")]
		public System.Nullable<bool> showModuleAliances
		{
			get
			{
				return this._showModuleAliances;
			}
			set
			{
				if ((this._showModuleAliances != value))
				{
					this.OnshowModuleAliancesChanging(value);
					this.SendPropertyChanging();
					this._showModuleAliances = value;
					this.SendPropertyChanged("showModuleAliances");
					this.OnshowModuleAliancesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_showModuleClasses", DbType="Bit")]
		public System.Nullable<bool> showModuleClasses
		{
			get
			{
				return this._showModuleClasses;
			}
			set
			{
				if ((this._showModuleClasses != value))
				{
					this.OnshowModuleClassesChanging(value);
					this.SendPropertyChanging();
					this._showModuleClasses = value;
					this.SendPropertyChanged("showModuleClasses");
					this.OnshowModuleClassesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_showModuleHealth", DbType="Bit")]
		public System.Nullable<bool> showModuleHealth
		{
			get
			{
				return this._showModuleHealth;
			}
			set
			{
				if ((this._showModuleHealth != value))
				{
					this.OnshowModuleHealthChanging(value);
					this.SendPropertyChanging();
					this._showModuleHealth = value;
					this.SendPropertyChanged("showModuleHealth");
					this.OnshowModuleHealthChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_showModuleTrainer", DbType="Bit")]
		public System.Nullable<bool> showModuleTrainer
		{
			get
			{
				return this._showModuleTrainer;
			}
			set
			{
				if ((this._showModuleTrainer != value))
				{
					this.OnshowModuleTrainerChanging(value);
					this.SendPropertyChanging();
					this._showModuleTrainer = value;
					this.SendPropertyChanged("showModuleTrainer");
					this.OnshowModuleTrainerChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) maps to a string with no length checked here. Null and the empty string
		/// are different values, so changing one to the other raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_textModuleAcademy", DbType="NVarChar(MAX)")]
		public string textModuleAcademy
		{
			get
			{
				return this._textModuleAcademy;
			}
			set
			{
				// String != compares text ordinally, so case differences count as changes: "Abc"
				// to "abc" fires the events, but reassigning equal text does not.
				if ((this._textModuleAcademy != value))
				{
					this.OntextModuleAcademyChanging(value);
					this.SendPropertyChanging();
					this._textModuleAcademy = value;
					this.SendPropertyChanged("textModuleAcademy");
					this.OntextModuleAcademyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_textModuleAliances", DbType="NVarChar(MAX)")]
		public string textModuleAliances
		{
			get
			{
				return this._textModuleAliances;
			}
			set
			{
				if ((this._textModuleAliances != value))
				{
					this.OntextModuleAliancesChanging(value);
					this.SendPropertyChanging();
					this._textModuleAliances = value;
					this.SendPropertyChanged("textModuleAliances");
					this.OntextModuleAliancesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_textModuleClasses", DbType="NVarChar(MAX)")]
		public string textModuleClasses
		{
			get
			{
				return this._textModuleClasses;
			}
			set
			{
				if ((this._textModuleClasses != value))
				{
					this.OntextModuleClassesChanging(value);
					this.SendPropertyChanging();
					this._textModuleClasses = value;
					this.SendPropertyChanged("textModuleClasses");
					this.OntextModuleClassesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_textModuleHealth", DbType="NVarChar(MAX)")]
		public string textModuleHealth
		{
			get
			{
				return this._textModuleHealth;
			}
			set
			{
				if ((this._textModuleHealth != value))
				{
					this.OntextModuleHealthChanging(value);
					this.SendPropertyChanging();
					this._textModuleHealth = value;
					this.SendPropertyChanged("textModuleHealth");
					this.OntextModuleHealthChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_textModuleTrainer", DbType="NVarChar(MAX)")]
		public string textModuleTrainer
		{
			get
			{
				return this._textModuleTrainer;
			}
			set
			{
				if ((this._textModuleTrainer != value))
				{
					this.OntextModuleTrainerChanging(value);
					this.SendPropertyChanging();
					this._textModuleTrainer = value;
					this.SendPropertyChanged("textModuleTrainer");
					this.OntextModuleTrainerChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This method is virtual, so a derived class can extend notification. Every setter calls
		/// it before storing, which is when the tracking context needs to learn of the change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Fresh args are created per call and carry the exact property name, e.g.
		/// "showModuleTrainer", which bindings use to refresh just that property.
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
