/*
 * Maps one row of dbo.tblMovimientoRiesgoCaderaInferior for LINQ to SQL, with warning 1591
 * switched off for the file. Each column property changes its backing field only when the value
 * differs, raising PropertyChanging before and PropertyChanged after. The row points to two
 * parents, tblConsulta and tblRiesgoCaderaInferior, and each is held as both an int key and an
 * entity reference. Assigning an entity rewrites its key and moves this row between the parents'
 * collections. Once the matching reference is loaded or assigned, writing a key directly throws.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMovimientoRiesgoCaderaInferior")]
	public class tblMovimientoRiesgoCaderaInferior : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance with an empty name serves every PropertyChanging call, so
		/// handlers cannot tell which property is changing from it.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkMovimientoRiesgoCaderaInferior;
		
		private int _intFkConsulta;
		
		private int _intFkRiesgoCaderaInferior;
		
		private int _intValor;
		
		private int _intEmpresa;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;

		private EntityRef<tblConsulta> _tblConsulta;

		private EntityRef<tblRiesgoCaderaInferior> _tblRiesgoCaderaInferior;

		#region Constructors

		public tblMovimientoRiesgoCaderaInferior()
		{
			// Both references start empty and unloaded, so the key setters accept values until an
			// entity is loaded or assigned.
			this._tblConsulta = default(EntityRef<tblConsulta>);
			this._tblRiesgoCaderaInferior = default(EntityRef<tblRiesgoCaderaInferior>);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The key comes from the IDENTITY column and is copied back into this field after insert
		/// because of AutoSync.OnInsert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkMovimientoRiesgoCaderaInferior", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkMovimientoRiesgoCaderaInferior
		{
			get
			{
				return this._intPkMovimientoRiesgoCaderaInferior;
			}
			set
			{
				if ((this._intPkMovimientoRiesgoCaderaInferior != value))
				{
					this.SendPropertyChanging();
					this._intPkMovimientoRiesgoCaderaInferior = value;
					this.SendPropertyChanged("intPkMovimientoRiesgoCaderaInferior");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkConsulta", DbType="Int NOT NULL")]
		public int intFkConsulta
		{
			get
			{
				return this._intFkConsulta;
			}
			set
			{
				if ((this._intFkConsulta != value))
				{
					// A loaded or assigned tblConsulta makes a direct key change throw
					// ForeignKeyReferenceAlreadyHasValueException. Change the tblConsulta property
					// instead, which updates this key itself.
					if (this._tblConsulta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkConsulta = value;
					this.SendPropertyChanged("intFkConsulta");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkRiesgoCaderaInferior", DbType="Int NOT NULL")]
		public int intFkRiesgoCaderaInferior
		{
			get
			{
				return this._intFkRiesgoCaderaInferior;
			}
			set
			{
				if ((this._intFkRiesgoCaderaInferior != value))
				{
					// The same rule applies to the second parent: a direct key change is refused
					// once tblRiesgoCaderaInferior is loaded or assigned.
					if (this._tblRiesgoCaderaInferior.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkRiesgoCaderaInferior = value;
					this.SendPropertyChanged("intFkRiesgoCaderaInferior");
				}
			}
		}

		/// <summary>
		/// Here the value is an int mapped to Int NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intValor", DbType="Int NOT NULL")]
		public int intValor
		{
			get
			{
				return this._intValor;
			}
			set
			{
				if ((this._intValor != value))
				{
					this.SendPropertyChanging();
					this._intValor = value;
					this.SendPropertyChanged("intValor");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int NOT NULL")]
		public int intEmpresa
		{
			get
			{
				return this._intEmpresa;
			}
			set
			{
				if ((this._intEmpresa != value))
				{
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strUsuarioCreacion
		{
			get
			{
				return this._strUsuarioCreacion;
			}
			set
			{
				if ((this._strUsuarioCreacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaCreacion
		{
			get
			{
				return this._datFechaCreacion;
			}
			set
			{
				if ((this._datFechaCreacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioModificacion", DbType="NVarChar(50)")]
		public string strUsuarioModificacion
		{
			get
			{
				return this._strUsuarioModificacion;
			}
			set
			{
				if ((this._strUsuarioModificacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaModificacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> datFechaModificacion
		{
			get
			{
				return this._datFechaModificacion;
			}
			set
			{
				// Two null dates compare equal, so no events fire when null is written over null.
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoRiesgoCaderaInferior", Storage="_tblConsulta", ThisKey="intFkConsulta", OtherKey="intPkConsulta", IsForeignKey=true)]
		public tblConsulta tblConsulta
		{
			get
			{
				return this._tblConsulta.Entity;
			}
			set
			{
				tblConsulta previousValue = this._tblConsulta.Entity;
				// The block also runs when the reference has never been loaded or assigned, so
				// even a first null assignment marks it assigned and fires the events.
				if (((previousValue != value) 
							|| (this._tblConsulta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before the Remove means a write-back from the old
						// parent's collection finds nothing to change.
						this._tblConsulta.Entity = null;
						previousValue.tblMovimientoRiesgoCaderaInferior.Remove(this);
					}
					this._tblConsulta.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoRiesgoCaderaInferior.Add(this);
						// The field is set directly because the intFkConsulta setter would throw
						// with the reference assigned. A parent with intPkConsulta 7 gives a key
						// of 7, and null gives 0.
						this._intFkConsulta = value.intPkConsulta;
					}
					else
					{
						this._intFkConsulta = default(int);
					}
					this.SendPropertyChanged("tblConsulta");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRiesgoCaderaInferior_tblMovimientoRiesgoCaderaInferior", Storage="_tblRiesgoCaderaInferior", ThisKey="intFkRiesgoCaderaInferior", OtherKey="intPkRiesgoCaderaInferior", IsForeignKey=true)]
		public tblRiesgoCaderaInferior tblRiesgoCaderaInferior
		{
			get
			{
				return this._tblRiesgoCaderaInferior.Entity;
			}
			set
			{
				tblRiesgoCaderaInferior previousValue = this._tblRiesgoCaderaInferior.Entity;
				// This uses the same guard as tblConsulta above, applied to the second parent.
				if (((previousValue != value) 
							|| (this._tblRiesgoCaderaInferior.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before the old parent's collection drops this
						// row, so any write-back to this property during Remove becomes a no-op.
						this._tblRiesgoCaderaInferior.Entity = null;
						previousValue.tblMovimientoRiesgoCaderaInferior.Remove(this);
					}
					// The new parent is stored before the Add, so a write-back of the same entity
					// during Add passes the guard without effect.
					this._tblRiesgoCaderaInferior.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoRiesgoCaderaInferior.Add(this);
						// The key is copied straight into the field, skipping its throwing setter.
						// A parent with intPkRiesgoCaderaInferior 3 gives 3, and null resets it to
						// 0.
						this._intFkRiesgoCaderaInferior = value.intPkRiesgoCaderaInferior;
					}
					else
					{
						this._intFkRiesgoCaderaInferior = default(int);
					}
					this.SendPropertyChanged("tblRiesgoCaderaInferior");
				}
			}
		}

		#endregion

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// With no subscriber, nothing is raised and no null delegate is invoked.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// The property name travels in a new args object for each call.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
