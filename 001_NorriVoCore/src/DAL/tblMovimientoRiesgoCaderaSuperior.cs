/*
 * Maps one row of dbo.tblMovimientoRiesgoCaderaSuperior for LINQ to SQL, with warning 1591
 * switched off for the file. Column properties write their backing field only when the value
 * changes, bracketing the write with PropertyChanging and PropertyChanged. Two parents,
 * tblConsulta and tblRiesgoCaderaSuperior, are each kept as an int key plus an entity reference.
 * Assigning an entity updates its key and the parents' collections, and a direct key write throws
 * once the matching reference is loaded or assigned.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMovimientoRiesgoCaderaSuperior")]
	public class tblMovimientoRiesgoCaderaSuperior : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A shared args object with an empty name is reused for every PropertyChanging, which
		/// avoids an allocation per change but names no property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkMovimientoRiesgoCaderaSuperior;
		
		private int _intFkConsulta;
		
		private int _intFkRiesgoCaderaSuperior;
		
		private int _intValor;
		
		private int _intEmpresa;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;

		private EntityRef<tblConsulta> _tblConsulta;

		private EntityRef<tblRiesgoCaderaSuperior> _tblRiesgoCaderaSuperior;

		#region Constructors

		public tblMovimientoRiesgoCaderaSuperior()
		{
			// The references start unloaded, which is what lets the key setters below accept a
			// value before any entity is attached.
			this._tblConsulta = default(EntityRef<tblConsulta>);
			this._tblRiesgoCaderaSuperior = default(EntityRef<tblRiesgoCaderaSuperior>);
		}

		#endregion

		#region Properties

		/// <summary>
		/// IsDbGenerated leaves the key to the IDENTITY column, and AutoSync.OnInsert refreshes
		/// this field after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkMovimientoRiesgoCaderaSuperior", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkMovimientoRiesgoCaderaSuperior
		{
			get
			{
				return this._intPkMovimientoRiesgoCaderaSuperior;
			}
			set
			{
				if ((this._intPkMovimientoRiesgoCaderaSuperior != value))
				{
					this.SendPropertyChanging();
					this._intPkMovimientoRiesgoCaderaSuperior = value;
					this.SendPropertyChanged("intPkMovimientoRiesgoCaderaSuperior");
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
					// After tblConsulta has been loaded or assigned, a differing key throws
					// ForeignKeyReferenceAlreadyHasValueException, so key and entity stay
					// consistent. Relinking goes through the tblConsulta property.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkRiesgoCaderaSuperior", DbType="Int NOT NULL")]
		public int intFkRiesgoCaderaSuperior
		{
			get
			{
				return this._intFkRiesgoCaderaSuperior;
			}
			set
			{
				if ((this._intFkRiesgoCaderaSuperior != value))
				{
					// The key for tblRiesgoCaderaSuperior follows the same rule and is locked once
					// that reference is loaded or assigned.
					if (this._tblRiesgoCaderaSuperior.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkRiesgoCaderaSuperior = value;
					this.SendPropertyChanged("intFkRiesgoCaderaSuperior");
				}
			}
		}

		/// <summary>
		/// The value is held as an int, matching the Int NOT NULL column.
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

		/// <summary>
		/// CanBeNull=false marks this column as not accepting null, unlike strUsuarioModificacion.
		/// </summary>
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
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoRiesgoCaderaSuperior", Storage="_tblConsulta", ThisKey="intFkConsulta", OtherKey="intPkConsulta", IsForeignKey=true)]
		public tblConsulta tblConsulta
		{
			get
			{
				return this._tblConsulta.Entity;
			}
			set
			{
				tblConsulta previousValue = this._tblConsulta.Entity;
				// The block runs on a different entity, or when the reference has never been
				// loaded or assigned, so the first assignment always registers.
				if (((previousValue != value) 
							|| (this._tblConsulta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is nulled before the Remove, so the old parent's
						// collection sees a consistent state and a write-back here changes
						// nothing.
						this._tblConsulta.Entity = null;
						previousValue.tblMovimientoRiesgoCaderaSuperior.Remove(this);
					}
					this._tblConsulta.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoRiesgoCaderaSuperior.Add(this);
						// The key is written to the field directly, because the intFkConsulta
						// setter would throw now. Parent key 12 gives 12, and null gives 0.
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRiesgoCaderaSuperior_tblMovimientoRiesgoCaderaSuperior", Storage="_tblRiesgoCaderaSuperior", ThisKey="intFkRiesgoCaderaSuperior", OtherKey="intPkRiesgoCaderaSuperior", IsForeignKey=true)]
		public tblRiesgoCaderaSuperior tblRiesgoCaderaSuperior
		{
			get
			{
				return this._tblRiesgoCaderaSuperior.Entity;
			}
			set
			{
				tblRiesgoCaderaSuperior previousValue = this._tblRiesgoCaderaSuperior.Entity;
				// This guard is the same as for tblConsulta, for the second parent.
				if (((previousValue != value) 
							|| (this._tblRiesgoCaderaSuperior.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Emptying the reference first keeps a write-back triggered by the old
						// parent's Remove from re-entering this block.
						this._tblRiesgoCaderaSuperior.Entity = null;
						previousValue.tblMovimientoRiesgoCaderaSuperior.Remove(this);
					}
					// The new entity is stored before the Add, so any write-back of the same value
					// during Add does nothing.
					this._tblRiesgoCaderaSuperior.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoRiesgoCaderaSuperior.Add(this);
						// The setter is bypassed here because it throws while the reference is
						// assigned. A parent with intPkRiesgoCaderaSuperior 5 sets the key to 5,
						// and null sets 0.
						this._intFkRiesgoCaderaSuperior = value.intPkRiesgoCaderaSuperior;
					}
					else
					{
						this._intFkRiesgoCaderaSuperior = default(int);
					}
					this.SendPropertyChanged("tblRiesgoCaderaSuperior");
				}
			}
		}

		#endregion

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// The event is raised only when at least one handler is attached.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Each call builds new args carrying the changed property's name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
