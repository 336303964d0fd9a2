/*
 * Maps one row of dbo.tblMovimientoAntecedentesFamiliares for LINQ to SQL, tying a tblConsulta row
 * to a tblAntecedentesFamiliares row with a note and creation and modification audit columns.
 * Column setters raise PropertyChanging before and PropertyChanged after a real change, so a
 * DataContext can track edits. The two association properties keep the foreign-key integers and
 * the parents' child collections consistent. After a parent is loaded or assigned, the matching
 * foreign-key integer is locked against direct writes.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMovimientoAntecedentesFamiliares")]
	public class tblMovimientoAntecedentesFamiliares : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One static instance for every change, so PropertyChanging listeners never learn which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkMovimientoAntecedentesFamiliares;

		private int _intFkConsulta;

		private int _intFkAntecedenteFamiliar;

		private string _strNota;

		private int _intEmpresa;

		private string _strUsuarioCreacion;

		private System.DateTime _datFechaCreacion;

		private string _strUsuarioModificacion;

		private System.Nullable<System.DateTime> _datFechaModificacion;

		private EntityRef<tblAntecedentesFamiliares> _tblAntecedentesFamiliares;

		private EntityRef<tblConsulta> _tblConsulta;
		
	
		/// <summary>
		/// Both references begin unloaded and unassigned, leaving intFkConsulta and
		/// intFkAntecedenteFamiliar writable until a parent is attached.
		/// </summary>
		public tblMovimientoAntecedentesFamiliares()
		{
			this._tblAntecedentesFamiliares = default(EntityRef<tblAntecedentesFamiliares>);
			this._tblConsulta = default(EntityRef<tblConsulta>);
		}
		
		/// <summary>
		/// Identity key: the database fills it on insert and AutoSync.OnInsert copies it back after
		/// SubmitChanges; until then a new row holds 0 unless set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkMovimientoAntecedentesFamiliares", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkMovimientoAntecedentesFamiliares
		{
			get
			{
				return this._intPkMovimientoAntecedentesFamiliares;
			}
			set
			{
				// No events fire when the new value equals the current one.
				if ((this._intPkMovimientoAntecedentesFamiliares != value))
				{
					this.SendPropertyChanging();
					this._intPkMovimientoAntecedentesFamiliares = value;
					this.SendPropertyChanged("intPkMovimientoAntecedentesFamiliares");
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
					// Once tblConsulta is loaded or assigned, changing the integer alone would
					// contradict the reference, so ForeignKeyReferenceAlreadyHasValueException is
					// thrown and the change must go through tblConsulta.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkAntecedenteFamiliar", DbType="Int NOT NULL")]
		public int intFkAntecedenteFamiliar
		{
			get
			{
				return this._intFkAntecedenteFamiliar;
			}
			set
			{
				if ((this._intFkAntecedenteFamiliar != value))
				{
					// Same lock, keyed on the tblAntecedentesFamiliares reference.
					if (this._tblAntecedentesFamiliares.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkAntecedenteFamiliar = value;
					this.SendPropertyChanged("intFkAntecedenteFamiliar");
				}
			}
		}
		
		/// <summary>
		/// Null and over-length notes pass this setter; the NOT NULL and 200-character rules come
		/// only from the column mapping and surface at submit.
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
				// Comparing nullables: null to null is no change, null to a date or back is a
				// change.
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAntecedentesFamiliares_tblMovimientoAntecedentesFamiliares", Storage="_tblAntecedentesFamiliares", ThisKey="intFkAntecedenteFamiliar", OtherKey="intPkAntecedenteFamiliar", IsForeignKey=true)]
		public tblAntecedentesFamiliares tblAntecedentesFamiliares
		{
			get
			{
				return this._tblAntecedentesFamiliares.Entity;
			}
			set
			{
				tblAntecedentesFamiliares previousValue = this._tblAntecedentesFamiliares.Entity;
				// Also runs when the reference is still untouched, so assigning null then marks it
				// assigned and zeroes the key.
				if (((previousValue != value) 
							|| (this._tblAntecedentesFamiliares.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference first means the old parent's collection changes
						// after this row no longer points at it.
						this._tblAntecedentesFamiliares.Entity = null;
						previousValue.tblMovimientoAntecedentesFamiliares.Remove(this);
					}
					this._tblAntecedentesFamiliares.Entity = value;
					if ((value != null))
					{
						// Registers this row with the new parent and writes its key directly to
						// the field, so the intFkAntecedenteFamiliar guard is bypassed; a parent
						// whose intPkAntecedenteFamiliar is 12 sets the key to 12 with only the
						// association event raised.
						value.tblMovimientoAntecedentesFamiliares.Add(this);
						this._intFkAntecedenteFamiliar = value.intPkAntecedenteFamiliar;
					}
					else
					{
						// A null parent leaves 0, the int default, since the column is NOT NULL.
						this._intFkAntecedenteFamiliar = default(int);
					}
					this.SendPropertyChanged("tblAntecedentesFamiliares");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoAntecedentesFamiliares", Storage="_tblConsulta", ThisKey="intFkConsulta", OtherKey="intPkConsulta", IsForeignKey=true)]
		public tblConsulta tblConsulta
		{
			get
			{
				return this._tblConsulta.Entity;
			}
			set
			{
				// Mirrors tblAntecedentesFamiliares for the consultation and intFkConsulta.
				tblConsulta previousValue = this._tblConsulta.Entity;
				if (((previousValue != value) 
							|| (this._tblConsulta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblConsulta.Entity = null;
						previousValue.tblMovimientoAntecedentesFamiliares.Remove(this);
					}
					this._tblConsulta.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoAntecedentesFamiliares.Add(this);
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
		/// Allocates new args naming the changed property, whereas the changing event reuses the
		/// empty-name instance.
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
