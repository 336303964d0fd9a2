/*
 * Maps dbo.Beneficios rows to objects for LINQ to SQL, with required flags, creation and
 * modification audit values, an optional cdgimnasio, a description and an integer key that the
 * caller supplies. Every setter follows the same path: skip if equal, changing hook,
 * PropertyChanging, field write, PropertyChanged, changed hook. The two events are what let a
 * DataContext track edits. Nothing in this class fills the audit dates or user names, so whoever
 * creates or edits a row must set them.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Beneficios")]
	public partial class Beneficios : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Static and shared by every setter in the class. Because the name is empty,
		/// PropertyChanging never says which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// bool fields default to false, so a new object is written with both flags and estado
		/// false unless they are set. These Bit NOT NULL columns never receive NULL from this
		/// class.
		/// </summary>
		private bool _aplicaPlan;
		
		private bool _aplicaSede;
		
		/// <summary>
		/// Both audit dates are non-nullable DateTime columns. Left at DateTime.MinValue they fall
		/// below the SQL Server datetime range and the insert fails, so both must be set on insert.
		/// </summary>
		private System.DateTime _ben_dtmCreatedDate;
		
		private System.DateTime _ben_dtmModifiedDate;
		
		private string _ben_strCreatedUser;
		
		private string _ben_strModifiedUser;
		
		/// <summary>
		/// Nullable to match the nullable Int column; a null value is stored as NULL.
		/// </summary>
		private System.Nullable<int> _cdgimnasio;
		
		private string _Descripcion;
		
		private bool _estado;
		
		private int _Id;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnaplicaPlanChanging(bool value);
    partial void OnaplicaPlanChanged();
    partial void OnaplicaSedeChanging(bool value);
    partial void OnaplicaSedeChanged();
    partial void Onben_dtmCreatedDateChanging(System.DateTime value);
    partial void Onben_dtmCreatedDateChanged();
    partial void Onben_dtmModifiedDateChanging(System.DateTime value);
    partial void Onben_dtmModifiedDateChanged();
    partial void Onben_strCreatedUserChanging(string value);
    partial void Onben_strCreatedUserChanged();
    partial void Onben_strModifiedUserChanging(string value);
    partial void Onben_strModifiedUserChanged();
    partial void OncdgimnasioChanging(System.Nullable<int> value);
    partial void OncdgimnasioChanged();
    partial void OnDescripcionChanging(string value);
    partial void OnDescripcionChanged();
    partial void OnestadoChanging(bool value);
    partial void OnestadoChanged();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    #endregion
		
		public Beneficios()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aplicaPlan", DbType="Bit NOT NULL")]
		public bool aplicaPlan
		{
			get
			{
				return this._aplicaPlan;
			}
			set
			{
				if ((this._aplicaPlan != value))
				{
					// The changing hook runs while the old value is still stored. An
					// implementation elsewhere can compare old and new, or throw to stop the
					// assignment before any event is raised.
					this.OnaplicaPlanChanging(value);
					this.SendPropertyChanging();
					this._aplicaPlan = value;
					this.SendPropertyChanged("aplicaPlan");
					this.OnaplicaPlanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aplicaSede", DbType="Bit NOT NULL")]
		public bool aplicaSede
		{
			get
			{
				return this._aplicaSede;
			}
			set
			{
				if ((this._aplicaSede != value))
				{
					this.OnaplicaSedeChanging(value);
					this.SendPropertyChanging();
					this._aplicaSede = value;
					this.SendPropertyChanged("aplicaSede");
					this.OnaplicaSedeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ben_dtmCreatedDate", DbType="DateTime NOT NULL")]
		public System.DateTime ben_dtmCreatedDate
		{
			get
			{
				return this._ben_dtmCreatedDate;
			}
			set
			{
				if ((this._ben_dtmCreatedDate != value))
				{
					this.Onben_dtmCreatedDateChanging(value);
					this.SendPropertyChanging();
					this._ben_dtmCreatedDate = value;
					this.SendPropertyChanged("ben_dtmCreatedDate");
					this.Onben_dtmCreatedDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ben_dtmModifiedDate", DbType="DateTime NOT NULL")]
		public System.DateTime ben_dtmModifiedDate
		{
			get
			{
				return this._ben_dtmModifiedDate;
			}
			set
			{
				if ((this._ben_dtmModifiedDate != value))
				{
					this.Onben_dtmModifiedDateChanging(value);
					this.SendPropertyChanging();
					this._ben_dtmModifiedDate = value;
					this.SendPropertyChanged("ben_dtmModifiedDate");
					this.Onben_dtmModifiedDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ben_strCreatedUser", DbType="NVarChar(MAX)")]
		public string ben_strCreatedUser
		{
			get
			{
				return this._ben_strCreatedUser;
			}
			set
			{
				if ((this._ben_strCreatedUser != value))
				{
					this.Onben_strCreatedUserChanging(value);
					this.SendPropertyChanging();
					this._ben_strCreatedUser = value;
					this.SendPropertyChanged("ben_strCreatedUser");
					this.Onben_strCreatedUserChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ben_strModifiedUser", DbType="NVarChar(MAX)")]
		public string ben_strModifiedUser
		{
			get
			{
				return this._ben_strModifiedUser;
			}
			set
			{
				if ((this._ben_strModifiedUser != value))
				{
					this.Onben_strModifiedUserChanging(value);
					this.SendPropertyChanging();
					this._ben_strModifiedUser = value;
					this.SendPropertyChanged("ben_strModifiedUser");
					this.Onben_strModifiedUserChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int")]
		public System.Nullable<int> cdgimnasio
		{
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				// Nullable<int> uses lifted comparison. Null to null counts as equal and raises
				// nothing, while null to 5 or 5 to null goes through the full notification
				// sequence.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descripcion", DbType="NVarChar(MAX)")]
		public string Descripcion
		{
			get
			{
				return this._Descripcion;
			}
			set
			{
				if ((this._Descripcion != value))
				{
					this.OnDescripcionChanging(value);
					this.SendPropertyChanging();
					this._Descripcion = value;
					this.SendPropertyChanged("Descripcion");
					this.OnDescripcionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="Bit NOT NULL")]
		public bool estado
		{
			get
			{
				return this._estado;
			}
			set
			{
				if ((this._estado != value))
				{
					this.OnestadoChanging(value);
					this.SendPropertyChanging();
					this._estado = value;
					this.SendPropertyChanged("estado");
					this.OnestadoChanged();
				}
			}
		}
		
		/// <summary>
		/// Marked as the key but not database-generated. The caller must assign a distinct Id
		/// before insert, since a new object otherwise carries 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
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
		/// A new PropertyChangedEventArgs is created for each change because it carries the
		/// property name, unlike the shared changing arguments.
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
