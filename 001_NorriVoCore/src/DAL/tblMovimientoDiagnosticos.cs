/*
 * Maps one row of dbo.tblMovimientoDiagnosticos as a LINQ to SQL entity. The row joins a
 * tblConsulta row with a tblDiagnosticos row, adds a note, an intEmpresa value and creation and
 * modification audit fields. Any setter that receives a different value raises PropertyChanging,
 * assigns it and then raises PropertyChanged; equal values are ignored. intFkConsulta and
 * intFkDiagnostico are normally filled by the tblConsulta and tblDiagnosticos association setters,
 * which also keep the parents' tblMovimientoDiagnosticos collections in step. Once a parent is
 * loaded or assigned, setting the integer directly throws.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMovimientoDiagnosticos")]
	public class tblMovimientoDiagnosticos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused for every PropertyChanging raise; its empty property name does not identify the
		/// changing member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkMovimientoDiagnosticos;
		
		private int _intFkConsulta;
		
		private int _intFkDiagnostico;
		
		private string _strNota;
		
		private int _intEmpresa;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private EntityRef<tblConsulta> _tblConsulta;
		
		/// <summary>
		/// Its loaded-or-assigned state controls whether intFkDiagnostico can be written directly.
		/// </summary>
		private EntityRef<tblDiagnosticos> _tblDiagnosticos;
		
		/// <summary>
		/// The references begin empty and unassigned, which is what allows the integer keys to be
		/// set before any parent is attached.
		/// </summary>
		public tblMovimientoDiagnosticos()
		{
			this._tblConsulta = default(EntityRef<tblConsulta>);
			this._tblDiagnosticos = default(EntityRef<tblDiagnosticos>);
		}
		
		/// <summary>
		/// Key generated by the database; after an insert, AutoSync.OnInsert brings the new value
		/// back into this field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkMovimientoDiagnosticos", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkMovimientoDiagnosticos
		{
			get
			{
				return this._intPkMovimientoDiagnosticos;
			}
			set
			{
				if ((this._intPkMovimientoDiagnosticos != value))
				{
					this.SendPropertyChanging();
					this._intPkMovimientoDiagnosticos = value;
					this.SendPropertyChanged("intPkMovimientoDiagnosticos");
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
					// Blocks the write when a consultation is attached, since the integer and the
					// reference would then disagree. With an attached consultation keyed 3,
					// assigning 3 passes silently through the equality test, but assigning 4
					// throws.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkDiagnostico", DbType="Int NOT NULL")]
		public int intFkDiagnostico
		{
			get
			{
				return this._intFkDiagnostico;
			}
			set
			{
				if ((this._intFkDiagnostico != value))
				{
					// Identical guard for the tblDiagnosticos reference.
					if (this._tblDiagnosticos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkDiagnostico = value;
					this.SendPropertyChanged("intFkDiagnostico");
				}
			}
		}
		
		/// <summary>
		/// Required column of up to 200 Unicode characters; neither rule is checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNota", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string strNota
		{
			get
			{
				return this._strNota;
			}
			set
			{
				// Content comparison for strings, so an equal note raises nothing.
				if ((this._strNota != value))
				{
					this.SendPropertyChanging();
					this._strNota = value;
					this.SendPropertyChanged("strNota");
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
				// Null compared with null is equal under lifted !=, so only real transitions raise
				// events.
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoDiagnosticos", Storage="_tblConsulta", ThisKey="intFkConsulta", OtherKey="intPkConsulta", IsForeignKey=true)]
		public tblConsulta tblConsulta
		{
			get
			{
				return this._tblConsulta.Entity;
			}
			set
			{
				tblConsulta previousValue = this._tblConsulta.Entity;
				// Passes when the parent differs, or on the very first assignment, which lets
				// assigning null to an unloaded reference still mark it as assigned.
				if (((previousValue != value) 
							|| (this._tblConsulta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before leaving the old parent's collection, so
						// a re-entrant call with null stops at the check above.
						this._tblConsulta.Entity = null;
						previousValue.tblMovimientoDiagnosticos.Remove(this);
					}
					this._tblConsulta.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoDiagnosticos.Add(this);
						// Copied into the field directly, skipping the intFkConsulta setter's
						// guard; a consultation with key 3 leaves intFkConsulta at 3.
						this._intFkConsulta = value.intPkConsulta;
					}
					else
					{
						// No consultation means key 0.
						this._intFkConsulta = default(int);
					}
					this.SendPropertyChanged("tblConsulta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblDiagnosticos_tblMovimientoDiagnosticos", Storage="_tblDiagnosticos", ThisKey="intFkDiagnostico", OtherKey="intPkDiagnostico", IsForeignKey=true)]
		public tblDiagnosticos tblDiagnosticos
		{
			get
			{
				return this._tblDiagnosticos.Entity;
			}
			set
			{
				tblDiagnosticos previousValue = this._tblDiagnosticos.Entity;
				if (((previousValue != value) 
							|| (this._tblDiagnosticos.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Same ordering as the consultation side: clear first, then remove from
						// the old tblDiagnosticos collection.
						this._tblDiagnosticos.Entity = null;
						previousValue.tblMovimientoDiagnosticos.Remove(this);
					}
					this._tblDiagnosticos.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoDiagnosticos.Add(this);
						// The key is taken from the parent at the moment of assignment. If the
						// parent is new and its intPkDiagnostico is still 0, this field is 0 until
						// something writes it again.
						this._intFkDiagnostico = value.intPkDiagnostico;
					}
					else
					{
						this._intFkDiagnostico = default(int);
					}
					this.SendPropertyChanged("tblDiagnosticos");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual hook called by every setter before a field is overwritten.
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
				// A new args object per call carries the specific property name, unlike the shared
				// empty one used before the change.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
