/*
 * Maps one row of dbo.tblMovimientoAntecedentesDeportivos for LINQ to SQL, linking a tblConsulta
 * row to a tblAntecedentesDeportivos row with a note and audit columns. Each column setter raises
 * PropertyChanging before and PropertyChanged after a real change, which lets a DataContext track
 * edits. The two association properties keep the foreign-key integers and the parents' child
 * collections in step. Once a parent is loaded or assigned, its foreign-key integer can no longer
 * be written directly.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMovimientoAntecedentesDeportivos")]
	public class tblMovimientoAntecedentesDeportivos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by all instances and properties, so the changing event always carries an empty
		/// property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkMovimientoAntecedentesDeportivos;

		private int _intFkConsulta;

		private int _intFkAntecedenteDeportivo;

		private string _strNota;

		private int _intEmpresa;

		private string _strUsuarioCreacion;

		private System.DateTime _datFechaCreacion;

		private string _strUsuarioModificacion;

		private System.Nullable<System.DateTime> _datFechaModificacion;

		private EntityRef<tblAntecedentesDeportivos> _tblAntecedentesDeportivos;

		private EntityRef<tblConsulta> _tblConsulta;
		
	
		/// <summary>
		/// Default EntityRef values hold no entity and count as neither loaded nor assigned, so the
		/// foreign-key setters stay open until a parent is attached.
		/// </summary>
		public tblMovimientoAntecedentesDeportivos()
		{
			this._tblAntecedentesDeportivos = default(EntityRef<tblAntecedentesDeportivos>);
			this._tblConsulta = default(EntityRef<tblConsulta>);
		}
		
		/// <summary>
		/// The database assigns this identity on insert, and AutoSync.OnInsert has LINQ to SQL read
		/// it back after SubmitChanges; before that a new instance holds 0 unless set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkMovimientoAntecedentesDeportivos", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkMovimientoAntecedentesDeportivos
		{
			get
			{
				return this._intPkMovimientoAntecedentesDeportivos;
			}
			set
			{
				// Equal values skip the write, so re-assigning the same key raises no events.
				if ((this._intPkMovimientoAntecedentesDeportivos != value))
				{
					this.SendPropertyChanging();
					this._intPkMovimientoAntecedentesDeportivos = value;
					this.SendPropertyChanged("intPkMovimientoAntecedentesDeportivos");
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
					// With a tblConsulta already loaded or assigned, the key must change through
					// the tblConsulta property; writing it here would leave integer and reference
					// disagreeing, so it throws.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkAntecedenteDeportivo", DbType="Int NOT NULL")]
		public int intFkAntecedenteDeportivo
		{
			get
			{
				return this._intFkAntecedenteDeportivo;
			}
			set
			{
				if ((this._intFkAntecedenteDeportivo != value))
				{
					// Same guard, tied to the tblAntecedentesDeportivos reference.
					if (this._tblAntecedentesDeportivos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkAntecedenteDeportivo = value;
					this.SendPropertyChanged("intFkAntecedenteDeportivo");
				}
			}
		}
		
		/// <summary>
		/// The setter checks neither null nor length; NOT NULL and the 200-character limit live
		/// only in the mapping and are enforced by the database on submit.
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
				// Nullable comparison: null against null is equal and raises nothing, while null
				// against a date counts as a change.
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAntecedentesDeportivos_tblMovimientoAntecedentesDeportivos", Storage="_tblAntecedentesDeportivos", ThisKey="intFkAntecedenteDeportivo", OtherKey="intPkAntecedenteDeportivo", IsForeignKey=true)]
		public tblAntecedentesDeportivos tblAntecedentesDeportivos
		{
			get
			{
				return this._tblAntecedentesDeportivos.Entity;
			}
			set
			{
				// Runs when the parent really changes or the reference was never loaded or
				// assigned, so even assigning null to an untouched reference marks it assigned and
				// resets the key.
				tblAntecedentesDeportivos previousValue = this._tblAntecedentesDeportivos.Entity;
				if (((previousValue != value) 
							|| (this._tblAntecedentesDeportivos.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection removes this
						// row, so the old link is gone while that collection changes.
						this._tblAntecedentesDeportivos.Entity = null;
						previousValue.tblMovimientoAntecedentesDeportivos.Remove(this);
					}
					this._tblAntecedentesDeportivos.Entity = value;
					if ((value != null))
					{
						// Adds this row to the new parent's collection and copies the key straight
						// into the field, bypassing the intFkAntecedenteDeportivo guard; a parent
						// with intPkAntecedenteDeportivo 7 leaves the key at 7, and only the
						// association's change event fires.
						value.tblMovimientoAntecedentesDeportivos.Add(this);
						this._intFkAntecedenteDeportivo = value.intPkAntecedenteDeportivo;
					}
					else
					{
						// Detaching stores 0, the int default, because the NOT NULL column has no
						// null.
						this._intFkAntecedenteDeportivo = default(int);
					}
					this.SendPropertyChanged("tblAntecedentesDeportivos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoAntecedentesDeportivos", Storage="_tblConsulta", ThisKey="intFkConsulta", OtherKey="intPkConsulta", IsForeignKey=true)]
		public tblConsulta tblConsulta
		{
			get
			{
				return this._tblConsulta.Entity;
			}
			set
			{
				// Same steps as tblAntecedentesDeportivos, applied to the consultation and
				// intFkConsulta.
				tblConsulta previousValue = this._tblConsulta.Entity;
				if (((previousValue != value) 
							|| (this._tblConsulta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblConsulta.Entity = null;
						previousValue.tblMovimientoAntecedentesDeportivos.Remove(this);
					}
					this._tblConsulta.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoAntecedentesDeportivos.Add(this);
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
		/// Builds fresh args carrying the property name on each call, unlike the shared empty-name
		/// args sent before the change.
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
