/*
 * Maps each row of the dbo.tblConsultaXArticulaciones table to an object that LINQ to SQL can
 * query, track and save. Every column setter takes the same path: it compares with the stored
 * field, calls the partial Changing hook, raises PropertyChanging, stores the value, raises
 * PropertyChanged, then calls the partial Changed hook. The intFKArticulacion column and the
 * tblArticulaciones reference hold the same key. The reference setter keeps the two in step and
 * updates the referenced row's collection.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConsultaXArticulaciones")]
	public partial class tblConsultaXArticulaciones : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance goes out with every PropertyChanging event, so nothing is allocated
		/// per change; listeners learn only that this object is about to change, not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intFKArticulacion;
		
		private bool _bitLimitacion;
		
		private int _intFKConsulta;
		
		private int _intPKConsultaXArticulaciones;
		
		private string _strObservaciones;
		
		private EntityRef<tblArticulaciones> _tblArticulaciones;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintFKArticulacionChanging(int value);
    partial void OnintFKArticulacionChanged();
    partial void OnbitLimitacionChanging(bool value);
    partial void OnbitLimitacionChanged();
    partial void OnintFKConsultaChanging(int value);
    partial void OnintFKConsultaChanged();
    partial void OnintPKConsultaXArticulacionesChanging(int value);
    partial void OnintPKConsultaXArticulacionesChanged();
    partial void OnstrObservacionesChanging(string value);
    partial void OnstrObservacionesChanged();
    #endregion
		
		public tblConsultaXArticulaciones()
		{
			// The reference starts unloaded, so HasLoadedOrAssignedValue stays false until the row
			// is read or assigned; OnCreated runs last so a hook sees a finished object.
			this._tblArticulaciones = default(EntityRef<tblArticulaciones>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKArticulacion", DbType="Int NOT NULL")]
		public int intFKArticulacion
		{
			get
			{
				return this._intFKArticulacion;
			}
			set
			{
				// Equal values return early, so no events fire and the row is not marked as
				// modified.
				if ((this._intFKArticulacion != value))
				{
					// Writing the raw key while the reference holds an entity would let the two
					// disagree, so this throws instead; change the key through tblArticulaciones
					// once it is loaded.
					if (this._tblArticulaciones.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFKArticulacionChanging(value);
					// PropertyChanging must come before the field is written so a change tracker
					// can still read the original value.
					this.SendPropertyChanging();
					this._intFKArticulacion = value;
					this.SendPropertyChanged("intFKArticulacion");
					this.OnintFKArticulacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitLimitacion", DbType="Bit NOT NULL")]
		public bool bitLimitacion
		{
			get
			{
				return this._bitLimitacion;
			}
			set
			{
				if ((this._bitLimitacion != value))
				{
					this.OnbitLimitacionChanging(value);
					this.SendPropertyChanging();
					this._bitLimitacion = value;
					this.SendPropertyChanged("bitLimitacion");
					this.OnbitLimitacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKConsulta", DbType="Int NOT NULL")]
		public int intFKConsulta
		{
			get
			{
				return this._intFKConsulta;
			}
			set
			{
				if ((this._intFKConsulta != value))
				{
					this.OnintFKConsultaChanging(value);
					this.SendPropertyChanging();
					this._intFKConsulta = value;
					this.SendPropertyChanged("intFKConsulta");
					this.OnintFKConsultaChanged();
				}
			}
		}
		
		/// <summary>
		/// The database assigns this identity on insert, and AutoSync.OnInsert copies the new value
		/// back into the field after the insert completes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKConsultaXArticulaciones", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKConsultaXArticulaciones
		{
			get
			{
				return this._intPKConsultaXArticulaciones;
			}
			set
			{
				if ((this._intPKConsultaXArticulaciones != value))
				{
					this.OnintPKConsultaXArticulacionesChanging(value);
					this.SendPropertyChanging();
					this._intPKConsultaXArticulaciones = value;
					this.SendPropertyChanged("intPKConsultaXArticulaciones");
					this.OnintPKConsultaXArticulacionesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strObservaciones", DbType="NVarChar(MAX)")]
		public string strObservaciones
		{
			get
			{
				return this._strObservaciones;
			}
			set
			{
				if ((this._strObservaciones != value))
				{
					this.OnstrObservacionesChanging(value);
					this.SendPropertyChanging();
					this._strObservaciones = value;
					this.SendPropertyChanged("strObservaciones");
					this.OnstrObservacionesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblArticulaciones_tblConsultaXArticulaciones", Storage="_tblArticulaciones", ThisKey="intFKArticulacion", OtherKey="intPKArticulacion", IsForeignKey=true)]
		public tblArticulaciones tblArticulaciones
		{
			get
			{
				return this._tblArticulaciones.Entity;
			}
			set
			{
				tblArticulaciones previousValue = this._tblArticulaciones.Entity;
				// The body also runs when both sides are null but nothing was loaded or assigned
				// yet, so assigning null to a new object marks the reference as assigned and
				// zeroes the key.
				if (((previousValue != value) 
							|| (this._tblArticulaciones.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before Remove so that if the removal calls back into
						// this setter with null, the check above finds no change and the calls
						// stop.
						this._tblArticulaciones.Entity = null;
						previousValue.tblConsultaXArticulaciones.Remove(this);
					}
					this._tblArticulaciones.Entity = value;
					if ((value != null))
					{
						value.tblConsultaXArticulaciones.Add(this);
						// The field is written directly because the intFKArticulacion setter would
						// now throw, since the reference has a value. Example: assigning a row
						// whose intPKArticulacion is 7 sets the key to 7, and assigning null
						// resets it to 0.
						this._intFKArticulacion = value.intPKArticulacion;
					}
					else
					{
						this._intFKArticulacion = default(int);
					}
					this.SendPropertyChanged("tblArticulaciones");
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
