/*
 * Maps rows of dbo.gim_OtrosMaestros to a LINQ to SQL entity with a database-generated identity
 * key, three NOT NULL NVarChar columns and two NOT NULL ints. Each setter uses the same sequence
 * as the other entities in this namespace: skip equal values, call the Changing hook, raise
 * PropertyChanging, store the field, raise PropertyChanged, call the Changed hook.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_OtrosMaestros")]
	public partial class gim_OtrosMaestros : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name arguments, so every PropertyChanging notification from this entity
		/// allocates nothing and names no property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _otro_intIdOtros;
		
		private string _otro_strTablaMaestro;
		
		private int _otro_FKintCodigoMestro;
		
		private string _otro_FKstrIdentificacion;
		
		private string _otro_strDescipcion;
		
		private int _cdgimnasio;
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Onotro_intIdOtrosChanging(int value);
    partial void Onotro_intIdOtrosChanged();
    partial void Onotro_strTablaMaestroChanging(string value);
    partial void Onotro_strTablaMaestroChanged();
    partial void Onotro_FKintCodigoMestroChanging(int value);
    partial void Onotro_FKintCodigoMestroChanged();
    partial void Onotro_FKstrIdentificacionChanging(string value);
    partial void Onotro_FKstrIdentificacionChanged();
    partial void Onotro_strDescipcionChanging(string value);
    partial void Onotro_strDescipcionChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    #endregion
		

		/// <summary>
		/// Only runs OnCreated; with no body supplied elsewhere, the call does nothing and all
		/// fields keep their defaults.
		/// </summary>
		public gim_OtrosMaestros()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this key on insert and LINQ to SQL copies it back into the field
		/// afterwards, so an unsaved instance reports 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_otro_intIdOtros", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int otro_intIdOtros
		{
			get
			{
				return this._otro_intIdOtros;
			}
			set
			{
				if ((this._otro_intIdOtros != value))
				{
					this.Onotro_intIdOtrosChanging(value);
					this.SendPropertyChanging();
					this._otro_intIdOtros = value;
					this.SendPropertyChanged("otro_intIdOtros");
					this.Onotro_intIdOtrosChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL the column rejects NULL. The field still starts as
		/// null and the setter accepts null, so each of the three string columns needs a value
		/// before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_otro_strTablaMaestro", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string otro_strTablaMaestro
		{
			get
			{
				return this._otro_strTablaMaestro;
			}
			set
			{
				// String != compares contents, so an equal string held in a different instance
				// raises no events, while going from null to an empty string does count as a
				// change.
				if ((this._otro_strTablaMaestro != value))
				{
					this.Onotro_strTablaMaestroChanging(value);
					this.SendPropertyChanging();
					this._otro_strTablaMaestro = value;
					this.SendPropertyChanged("otro_strTablaMaestro");
					this.Onotro_strTablaMaestroChanged();
				}
			}
		}
		
		/// <summary>
		/// Plain int mapped to Int NOT NULL, so an unassigned instance sends 0 for this column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_otro_FKintCodigoMestro", DbType="Int NOT NULL")]
		public int otro_FKintCodigoMestro
		{
			get
			{
				return this._otro_FKintCodigoMestro;
			}
			set
			{
				if ((this._otro_FKintCodigoMestro != value))
				{
					this.Onotro_FKintCodigoMestroChanging(value);
					this.SendPropertyChanging();
					this._otro_FKintCodigoMestro = value;
					this.SendPropertyChanged("otro_FKintCodigoMestro");
					this.Onotro_FKintCodigoMestroChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(15) caps this column at 15 characters in the database; the setter neither trims
		/// nor checks length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_otro_FKstrIdentificacion", DbType="NVarChar(15) NOT NULL", CanBeNull=false)]
		public string otro_FKstrIdentificacion
		{
			get
			{
				return this._otro_FKstrIdentificacion;
			}
			set
			{
				if ((this._otro_FKstrIdentificacion != value))
				{
					this.Onotro_FKstrIdentificacionChanging(value);
					this.SendPropertyChanging();
					this._otro_FKstrIdentificacion = value;
					this.SendPropertyChanged("otro_FKstrIdentificacion");
					this.Onotro_FKstrIdentificacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_otro_strDescipcion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string otro_strDescipcion
		{
			get
			{
				return this._otro_strDescipcion;
			}
			set
			{
				if ((this._otro_strDescipcion != value))
				{
					this.Onotro_strDescipcionChanging(value);
					this.SendPropertyChanging();
					this._otro_strDescipcion = value;
					this.SendPropertyChanged("otro_strDescipcion");
					this.Onotro_strDescipcionChanged();
				}
			}
		}
		
		/// <summary>
		/// An ordinary NOT NULL column here, not part of the primary key.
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// PropertyChanging always carries the shared empty name, whereas PropertyChanged below
		/// carries the specific property name. Neither event is raised when nothing is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
