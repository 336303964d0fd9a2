/*
 * Maps one row of dbo.tblMovimientoPerimetros to an object that LINQ to SQL can track, with
 * warning 1591 (missing XML doc comment) switched off for the file. Each column has a private
 * field behind a property whose setter acts only on a real change: it raises PropertyChanging
 * before the write and PropertyChanged after it. The link to a consulta is held twice, as the
 * intFkConsulta key and as the tblConsulta entity, and the entity setter keeps both in step.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMovimientoPerimetros")]
	public class tblMovimientoPerimetros : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging.
		/// Listeners learn that something on this object is about to change, but not which
		/// property, and no allocation happens per call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkMovimientoPerimetros;
		
		private int _intFkConsulta;
		
		private int _intFkPerimetro;
		
		private double _intValor;
		
		private int _intEmpresa;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;

		private EntityRef<tblConsulta> _tblConsulta;

		#region Constructors

		public tblMovimientoPerimetros()
		{
			this._tblConsulta = default(EntityRef<tblConsulta>);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The database IDENTITY column produces the key, and AutoSync.OnInsert reads it back into
		/// this field after an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkMovimientoPerimetros", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkMovimientoPerimetros
		{
			get
			{
				return this._intPkMovimientoPerimetros;
			}
			set
			{
				if ((this._intPkMovimientoPerimetros != value))
				{
					this.SendPropertyChanging();
					this._intPkMovimientoPerimetros = value;
					this.SendPropertyChanged("intPkMovimientoPerimetros");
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
					// Once the tblConsulta reference is loaded or assigned, a new key is refused
					// so that key and entity cannot disagree, and the link must be changed through
					// tblConsulta. Writing the same value skips this check.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkPerimetro", DbType="Int NOT NULL")]
		public int intFkPerimetro
		{
			get
			{
				return this._intFkPerimetro;
			}
			set
			{
				if ((this._intFkPerimetro != value))
				{
					this.SendPropertyChanging();
					this._intFkPerimetro = value;
					this.SendPropertyChanged("intFkPerimetro");
				}
			}
		}

		/// <summary>
		/// Mapped to a SQL Float column and held as a double.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intValor", DbType="Float NOT NULL")]
		public double intValor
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
				// Nullable comparison treats two nulls as equal, so clearing an empty date raises
				// no events.
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoPerimetros", Storage="_tblConsulta", ThisKey="intFkConsulta", OtherKey="intPkConsulta", IsForeignKey=true)]
		public tblConsulta tblConsulta
		{
			get
			{
				return this._tblConsulta.Entity;
			}
			set
			{
				tblConsulta previousValue = this._tblConsulta.Entity;
				// The block also runs while the reference was never loaded or assigned, so a first
				// assignment is recorded even if it equals the current null entity.
				if (((previousValue != value) 
							|| (this._tblConsulta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row leaves the old parent's
						// collection. If that removal writes back to this property, the guard
						// above sees no change and the block does not re-enter.
						this._tblConsulta.Entity = null;
						previousValue.tblMovimientoPerimetros.Remove(this);
					}
					this._tblConsulta.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoPerimetros.Add(this);
						// The key field is written directly, bypassing the intFkConsulta setter
						// that would now throw. For example, assigning a tblConsulta whose
						// intPkConsulta is 42 sets the key to 42, while assigning null sets it to
						// 0.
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

		#endregion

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
				// A fresh args object carries the property name, unlike the shared empty one used
				// for PropertyChanging.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
