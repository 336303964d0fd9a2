/*
 * Maps one row of dbo.tblMovimientoAntecedentesOcupacionales for LINQ to SQL, connecting a
 * tblConsulta row with a tblAntecedentesOcupacionales row plus a note and audit columns. Every
 * column setter raises PropertyChanging before and PropertyChanged after an actual change, which
 * is how a DataContext notices edits. The two association setters update the foreign-key integers
 * and both parents' child collections together. Once a parent has been loaded or assigned, setting
 * its foreign-key integer directly throws.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMovimientoAntecedentesOcupacionales")]
	public class tblMovimientoAntecedentesOcupacionales : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused for every change notice, so the changing event always names an empty property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkMovimientoAntecedentesOcupacionales;

		private int _intFkConsulta;

		private int _intFkAntecedenteOcupacional;

		private string _strNota;

		private int _intEmpresa;

		private string _strUsuarioCreacion;

		private System.DateTime _datFechaCreacion;

		private string _strUsuarioModificacion;

		private System.Nullable<System.DateTime> _datFechaModificacion;

		private EntityRef<tblAntecedentesOcupacionales> _tblAntecedentesOcupacionales;

		private EntityRef<tblConsulta> _tblConsulta;
		
	
		/// <summary>
		/// Both references start empty and unassigned, so the two foreign-key setters accept writes
		/// until a parent is attached.
		/// </summary>
		public tblMovimientoAntecedentesOcupacionales()
		{
			this._tblAntecedentesOcupacionales = default(EntityRef<tblAntecedentesOcupacionales>);
			this._tblConsulta = default(EntityRef<tblConsulta>);
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert: the database creates this key on insert and LINQ
		/// to SQL writes it back after SubmitChanges; a new object holds 0 before that unless set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkMovimientoAntecedentesOcupacionales", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkMovimientoAntecedentesOcupacionales
		{
			get
			{
				return this._intPkMovimientoAntecedentesOcupacionales;
			}
			set
			{
				// Re-assigning the current value does nothing and raises no events.
				if ((this._intPkMovimientoAntecedentesOcupacionales != value))
				{
					this.SendPropertyChanging();
					this._intPkMovimientoAntecedentesOcupacionales = value;
					this.SendPropertyChanged("intPkMovimientoAntecedentesOcupacionales");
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
					// A loaded or assigned tblConsulta owns this key; changing the integer alone
					// would split the two apart, so the setter throws
					// ForeignKeyReferenceAlreadyHasValueException and the change must go through
					// tblConsulta.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkAntecedenteOcupacional", DbType="Int NOT NULL")]
		public int intFkAntecedenteOcupacional
		{
			get
			{
				return this._intFkAntecedenteOcupacional;
			}
			set
			{
				if ((this._intFkAntecedenteOcupacional != value))
				{
					// Same rule, guarded by the tblAntecedentesOcupacionales reference.
					if (this._tblAntecedentesOcupacionales.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkAntecedenteOcupacional = value;
					this.SendPropertyChanged("intFkAntecedenteOcupacional");
				}
			}
		}
		
		/// <summary>
		/// Neither null nor length is checked here; NOT NULL and the 200-character cap exist only
		/// in the mapping and are enforced by the database when changes are submitted.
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
				// Nullable inequality treats null against null as unchanged and null against a
				// date as changed.
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAntecedentesOcupacionales_tblMovimientoAntecedentesOcupacionales", Storage="_tblAntecedentesOcupacionales", ThisKey="intFkAntecedenteOcupacional", OtherKey="intPkAntecedenteOcupacional", IsForeignKey=true)]
		public tblAntecedentesOcupacionales tblAntecedentesOcupacionales
		{
			get
			{
				return this._tblAntecedentesOcupacionales.Entity;
			}
			set
			{
				tblAntecedentesOcupacionales previousValue = this._tblAntecedentesOcupacionales.Entity;
				// Runs for a different parent or an untouched reference, so assigning null to an
				// untouched reference marks it assigned and resets the key to 0.
				if (((previousValue != value) 
							|| (this._tblAntecedentesOcupacionales.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Dropping the reference before the old parent's collection removes this
						// row means the old link is already cleared during that removal.
						this._tblAntecedentesOcupacionales.Entity = null;
						previousValue.tblMovimientoAntecedentesOcupacionales.Remove(this);
					}
					this._tblAntecedentesOcupacionales.Entity = value;
					if ((value != null))
					{
						// Joins the new parent's collection and copies its key into the field
						// directly, skipping the intFkAntecedenteOcupacional guard; for
						// intPkAntecedenteOcupacional 3 the key becomes 3 and only the
						// association's change event is raised.
						value.tblMovimientoAntecedentesOcupacionales.Add(this);
						this._intFkAntecedenteOcupacional = value.intPkAntecedenteOcupacional;
					}
					else
					{
						// Detaching stores 0, the int default, as the NOT NULL column cannot hold
						// null.
						this._intFkAntecedenteOcupacional = default(int);
					}
					this.SendPropertyChanged("tblAntecedentesOcupacionales");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoAntecedentesOcupacionales", Storage="_tblConsulta", ThisKey="intFkConsulta", OtherKey="intPkConsulta", IsForeignKey=true)]
		public tblConsulta tblConsulta
		{
			get
			{
				return this._tblConsulta.Entity;
			}
			set
			{
				// Same sequence as tblAntecedentesOcupacionales, applied to the consultation and
				// intFkConsulta.
				tblConsulta previousValue = this._tblConsulta.Entity;
				if (((previousValue != value) 
							|| (this._tblConsulta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblConsulta.Entity = null;
						previousValue.tblMovimientoAntecedentesOcupacionales.Remove(this);
					}
					this._tblConsulta.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoAntecedentesOcupacionales.Add(this);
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
		/// Creates new args naming the property each time, while the changing event reuses one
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
