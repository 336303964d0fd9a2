/*
 * Maps each row of the dbo.tblConsultaXGrupoMuscularXRetracciones table to one object for LINQ to
 * SQL, joining a tblConsulta, a tblGruposMusculares and a tblRetracciones through three integer
 * key columns. Each key exists twice: as a plain int column and as an EntityRef holding the
 * related object. The association setters keep the two in step and also add or remove this row in
 * the related object's collection. Every property setter raises PropertyChanging before it stores
 * and PropertyChanged after, and the DataContext's change tracking relies on that order.
 */
namespace NorriVo.Core.DAL {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConsultaXGrupoMuscularXRetracciones")]
	public partial class tblConsultaXGrupoMuscularXRetracciones : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// raising one never allocates and never says which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKConsultaXGrupoMuscularXRetracciones;
		
		private int _intFKConsulta;
		
		private int _intFKGrupoMuscular;
		
		private int _intFKRetraccion;
		
		/// <summary>
		/// These EntityRef fields hold the related objects and remember whether one has been loaded
		/// or assigned, which decides whether the matching key setter may still be used.
		/// </summary>
		private EntityRef<tblConsulta> _tblConsulta;
		
		private EntityRef<tblGruposMusculares> _tblGruposMusculares;
		
		private EntityRef<tblRetracciones> _tblRetracciones;
		
    
		public tblConsultaXGrupoMuscularXRetracciones()
		{
			// A default EntityRef starts with no value and no loaded-or-assigned flag, so the key
			// columns can be set directly until an association is touched.
			this._tblConsulta = default(EntityRef<tblConsulta>);
			this._tblGruposMusculares = default(EntityRef<tblGruposMusculares>);
			this._tblRetracciones = default(EntityRef<tblRetracciones>);
			OnCreated();
		}
		
		/// <summary>
		/// The database fills this identity key on insert, and AutoSync.OnInsert reads it back into
		/// the field after SubmitChanges, so a new object holds 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKConsultaXGrupoMuscularXRetracciones", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKConsultaXGrupoMuscularXRetracciones
		{
			get
			{
				return this._intPKConsultaXGrupoMuscularXRetracciones;
			}
			set
			{
				// An unchanged value returns early, so no events fire and the entity is not marked
				// as modified.
				if ((this._intPKConsultaXGrupoMuscularXRetracciones != value))
				{
					this.OnintPKConsultaXGrupoMuscularXRetraccionesChanging(value);
					this.SendPropertyChanging();
					this._intPKConsultaXGrupoMuscularXRetracciones = value;
					this.SendPropertyChanged("intPKConsultaXGrupoMuscularXRetracciones");
					this.OnintPKConsultaXGrupoMuscularXRetraccionesChanged();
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
					// Once the tblConsulta reference is loaded or assigned, the int key may only
					// change through that property. Any other new value throws, since the key and
					// the object would disagree. Setting the same value is still allowed because
					// of the check above.
					if (this._tblConsulta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFKConsultaChanging(value);
					this.SendPropertyChanging();
					this._intFKConsulta = value;
					this.SendPropertyChanged("intFKConsulta");
					this.OnintFKConsultaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKGrupoMuscular", DbType="Int NOT NULL")]
		public int intFKGrupoMuscular
		{
			get
			{
				return this._intFKGrupoMuscular;
			}
			set
			{
				if ((this._intFKGrupoMuscular != value))
				{
					if (this._tblGruposMusculares.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFKGrupoMuscularChanging(value);
					this.SendPropertyChanging();
					this._intFKGrupoMuscular = value;
					this.SendPropertyChanged("intFKGrupoMuscular");
					this.OnintFKGrupoMuscularChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKRetraccion", DbType="Int NOT NULL")]
		public int intFKRetraccion
		{
			get
			{
				return this._intFKRetraccion;
			}
			set
			{
				if ((this._intFKRetraccion != value))
				{
					if (this._tblRetracciones.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFKRetraccionChanging(value);
					this.SendPropertyChanging();
					this._intFKRetraccion = value;
					this.SendPropertyChanged("intFKRetraccion");
					this.OnintFKRetraccionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblConsultaXGrupoMuscularXRetracciones", Storage="_tblConsulta", ThisKey="intFKConsulta", OtherKey="intPkConsulta", IsForeignKey=true)]
		public tblConsulta tblConsulta
		{
			get
			{
				return this._tblConsulta.Entity;
			}
			set
			{
				tblConsulta previousValue = this._tblConsulta.Entity;
				// The second test lets a first assignment go through even when both old and new
				// are null, so the reference is still marked as assigned.
				if (((previousValue != value) 
							|| (this._tblConsulta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removing this row from the old parent's
						// collection means that if the removal calls back into this setter with
						// null, it finds null already stored and does nothing.
						this._tblConsulta.Entity = null;
						previousValue.tblConsultaXGrupoMuscularXRetracciones.Remove(this);
					}
					this._tblConsulta.Entity = value;
					if ((value != null))
					{
						value.tblConsultaXGrupoMuscularXRetracciones.Add(this);
						// The key is written to the field directly, not through intFKConsulta,
						// whose setter would throw now that the reference is assigned. For
						// example, assigning a consulta whose intPkConsulta is 42 makes
						// intFKConsulta 42 without its own change events.
						this._intFKConsulta = value.intPkConsulta;
					}
					else
					{
						// Detaching sets the key to 0, and that 0 is what the NOT NULL column
						// receives unless another parent is assigned first.
						this._intFKConsulta = default(int);
					}
					this.SendPropertyChanged("tblConsulta");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull makes LINQ to SQL delete this row on SubmitChanges once the muscle group
		/// reference is set to null, instead of saving a key of 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblGruposMusculares_tblConsultaXGrupoMuscularXRetracciones", Storage="_tblGruposMusculares", ThisKey="intFKGrupoMuscular", OtherKey="intPkGrupoMuscular", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tblGruposMusculares tblGruposMusculares
		{
			get
			{
				return this._tblGruposMusculares.Entity;
			}
			set
			{
				tblGruposMusculares previousValue = this._tblGruposMusculares.Entity;
				if (((previousValue != value) 
							|| (this._tblGruposMusculares.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblGruposMusculares.Entity = null;
						previousValue.tblConsultaXGrupoMuscularXRetracciones.Remove(this);
					}
					this._tblGruposMusculares.Entity = value;
					if ((value != null))
					{
						value.tblConsultaXGrupoMuscularXRetracciones.Add(this);
						this._intFKGrupoMuscular = value.intPkGrupoMuscular;
					}
					else
					{
						this._intFKGrupoMuscular = default(int);
					}
					this.SendPropertyChanged("tblGruposMusculares");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRetracciones_tblConsultaXGrupoMuscularXRetracciones", Storage="_tblRetracciones", ThisKey="intFKRetraccion", OtherKey="intPKRetraccion", IsForeignKey=true)]
		public tblRetracciones tblRetracciones
		{
			get
			{
				return this._tblRetracciones.Entity;
			}
			set
			{
				tblRetracciones previousValue = this._tblRetracciones.Entity;
				if (((previousValue != value) 
							|| (this._tblRetracciones.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblRetracciones.Entity = null;
						previousValue.tblConsultaXGrupoMuscularXRetracciones.Remove(this);
					}
					this._tblRetracciones.Entity = value;
					if ((value != null))
					{
						value.tblConsultaXGrupoMuscularXRetracciones.Add(this);
						this._intFKRetraccion = value.intPKRetraccion;
					}
					else
					{
						this._intFKRetraccion = default(int);
					}
					this.SendPropertyChanged("tblRetracciones");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

        
		public event PropertyChangedEventHandler PropertyChanged;

        
		/// <summary>
		/// The DataContext subscribes to this event to record original values before the first
		/// change, so it has to fire before the field is written.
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
				// Unlike the changing event, each changed event gets fresh arguments that carry
				// the property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The partial hooks below cost nothing unless another part of this class implements them.
		/// The Changing hooks get the new value before it is stored, and the Changed hooks run
		/// after the events.
		/// </summary>
		partial void OnCreated();

		partial void OnintPKConsultaXGrupoMuscularXRetraccionesChanging(int value);
		partial void OnintPKConsultaXGrupoMuscularXRetraccionesChanged();
		partial void OnintFKConsultaChanging(int value);
		partial void OnintFKConsultaChanged();
		partial void OnintFKGrupoMuscularChanging(int value);
		partial void OnintFKGrupoMuscularChanged();
		partial void OnintFKRetraccionChanging(int value);
		partial void OnintFKRetraccionChanged();
	}
}
#pragma warning restore 1591
