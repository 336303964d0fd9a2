/*
 * Maps one row of dbo.tblFechasEspecialesProfesion for LINQ to SQL. The row is a date linked to a
 * gim_profesiones row through the composite key intfkIdProfesion plus cdGimnasio. Each setter
 * skips unchanged values, then calls the partial Changing hook, raises PropertyChanging, writes
 * the field, raises PropertyChanged and calls the Changed hook. Once the gim_profesiones reference
 * is loaded or assigned, the key columns can change only through that reference's setter.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblFechasEspecialesProfesion")]
	public partial class tblFechasEspecialesProfesion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by all instances and reused for every PropertyChanging event, so raising it
		/// allocates nothing; it names no property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _intfkIdProfesion;
		
		private int _cdGimnasio;
		
		private System.DateTime _dtmFechaEspecial;
		
		private int _intpkIdFechaEspecial;
		
		/// <summary>
		/// Holds the referenced gim_profesiones row; its HasLoadedOrAssignedValue decides whether
		/// the two key setters below may run.
		/// </summary>
		private EntityRef<gim_profesiones> _gim_profesiones;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintfkIdProfesionChanging(short value);
    partial void OnintfkIdProfesionChanged();
    partial void OncdGimnasioChanging(int value);
    partial void OncdGimnasioChanged();
    partial void OndtmFechaEspecialChanging(System.DateTime value);
    partial void OndtmFechaEspecialChanged();
    partial void OnintpkIdFechaEspecialChanging(int value);
    partial void OnintpkIdFechaEspecialChanged();
    #endregion
		
		public tblFechasEspecialesProfesion()
		{
			this._gim_profesiones = default(EntityRef<gim_profesiones>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intfkIdProfesion", DbType="SmallInt NOT NULL")]
		public short intfkIdProfesion
		{
			get
			{
				return this._intfkIdProfesion;
			}
			set
			{
				if ((this._intfkIdProfesion != value))
				{
					// Once the reference is loaded or assigned, changing the key alone would make
					// it name a different row than the reference holds, so this throws
					// ForeignKeyReferenceAlreadyHasValueException; assign gim_profesiones instead.
					// Setting the same value returns earlier and never reaches this check.
					if (this._gim_profesiones.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintfkIdProfesionChanging(value);
					this.SendPropertyChanging();
					this._intfkIdProfesion = value;
					this.SendPropertyChanged("intfkIdProfesion");
					this.OnintfkIdProfesionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdGimnasio", DbType="Int NOT NULL")]
		public int cdGimnasio
		{
			get
			{
				return this._cdGimnasio;
			}
			set
			{
				if ((this._cdGimnasio != value))
				{
					if (this._gim_profesiones.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OncdGimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdGimnasio = value;
					this.SendPropertyChanged("cdGimnasio");
					this.OncdGimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaEspecial", DbType="DateTime NOT NULL")]
		public System.DateTime dtmFechaEspecial
		{
			get
			{
				return this._dtmFechaEspecial;
			}
			set
			{
				// DateTime equality compares ticks only, so a value that differs only in Kind
				// counts as unchanged and raises no events.
				if ((this._dtmFechaEspecial != value))
				{
					this.OndtmFechaEspecialChanging(value);
					this.SendPropertyChanging();
					this._dtmFechaEspecial = value;
					this.SendPropertyChanged("dtmFechaEspecial");
					this.OndtmFechaEspecialChanged();
				}
			}
		}
		
		/// <summary>
		/// Identity column: the database assigns it on insert and AutoSync.OnInsert reads it back
		/// into this property afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intpkIdFechaEspecial", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intpkIdFechaEspecial
		{
			get
			{
				return this._intpkIdFechaEspecial;
			}
			set
			{
				if ((this._intpkIdFechaEspecial != value))
				{
					this.OnintpkIdFechaEspecialChanging(value);
					this.SendPropertyChanging();
					this._intpkIdFechaEspecial = value;
					this.SendPropertyChanged("intpkIdFechaEspecial");
					this.OnintpkIdFechaEspecialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_profesiones_tblFechasEspecialesProfesion", Storage="_gim_profesiones", ThisKey="intfkIdProfesion,cdGimnasio", OtherKey="pro_codigo,cdgimnasio", IsForeignKey=true)]
		public gim_profesiones gim_profesiones
		{
			get
			{
				return this._gim_profesiones.Entity;
			}
			set
			{
				gim_profesiones previousValue = this._gim_profesiones.Entity;
				// Also runs when the value is unchanged but the reference was never loaded or
				// assigned; for example, setting null on a fresh object marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._gim_profesiones.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before Remove, so a re-entrant set of this property
						// during Remove finds previousValue null and does nothing; Entity is
						// likewise set before Add for the same reason.
						this._gim_profesiones.Entity = null;
						previousValue.tblFechasEspecialesProfesion.Remove(this);
					}
					this._gim_profesiones.Entity = value;
					if ((value != null))
					{
						value.tblFechasEspecialesProfesion.Add(this);
						// Writes the backing fields directly, because the key setters would now
						// throw. Example: a profession with pro_codigo 3 and cdgimnasio 7 sets
						// intfkIdProfesion to 3 and cdGimnasio to 7.
						this._intfkIdProfesion = value.pro_codigo;
						this._cdGimnasio = value.cdgimnasio;
					}
					else
					{
						// Clearing the reference resets both keys to 0; only the gim_profesiones
						// PropertyChanged is raised, not one for each key.
						this._intfkIdProfesion = default(short);
						this._cdGimnasio = default(int);
					}
					this.SendPropertyChanged("gim_profesiones");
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
