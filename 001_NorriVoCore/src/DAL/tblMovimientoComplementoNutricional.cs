/*
 * Maps one row of dbo.tblMovimientoComplementoNutricional for LINQ to SQL. The row links a
 * tblConsulta row to a tblComplementoNutricional row and stores the strTiempoConsumo and strDosis
 * text, an intEmpresa value and audit fields. Setters skip equal values; for changed values they
 * raise PropertyChanging, store the value and then raise PropertyChanged. The association
 * properties keep both sides in step: they move this object between the parents' child collections
 * and copy the parent's primary key into intFkConsulta or intFkComplementoNutricional. Direct
 * writes to those integers are rejected once the matching parent has been loaded or assigned.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMovimientoComplementoNutricional")]
	public class tblMovimientoComplementoNutricional : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every PropertyChanging raise. The empty name means "some property", so no
		/// allocation is needed per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkMovimientoComplementoNutri;
		
		private int _intFkConsulta;
		
		private int _intFkComplementoNutricional;
		
		private string _strTiempoConsumo;
		
		private string _strDosis;
		
		private int _intEmpresa;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		/// <summary>
		/// Tracks whether the tblComplementoNutricional parent has been loaded or assigned; the
		/// intFkComplementoNutricional setter reads that flag.
		/// </summary>
		private EntityRef<tblComplementoNutricional> _tblComplementoNutricional;
		
		private EntityRef<tblConsulta> _tblConsulta;
		
		/// <summary>
		/// Default EntityRef values hold no entity and report nothing loaded or assigned, leaving
		/// the integer foreign keys writable until a parent arrives.
		/// </summary>
		public tblMovimientoComplementoNutricional()
		{
			this._tblComplementoNutricional = default(EntityRef<tblComplementoNutricional>);
			this._tblConsulta = default(EntityRef<tblConsulta>);
		}
		
		/// <summary>
		/// An identity column: the database supplies the key on insert and AutoSync.OnInsert copies
		/// it back into the field afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkMovimientoComplementoNutri", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkMovimientoComplementoNutri
		{
			get
			{
				return this._intPkMovimientoComplementoNutri;
			}
			set
			{
				if ((this._intPkMovimientoComplementoNutri != value))
				{
					// The changing event must precede the write so that any listener still sees
					// the old value.
					this.SendPropertyChanging();
					this._intPkMovimientoComplementoNutri = value;
					this.SendPropertyChanged("intPkMovimientoComplementoNutri");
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
					// Refuses a lone key change while a tblConsulta is attached. For example, with
					// an attached consultation whose key is 8, setting 9 throws
					// ForeignKeyReferenceAlreadyHasValueException; to switch consultations, assign
					// the tblConsulta property instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkComplementoNutricional", DbType="Int NOT NULL")]
		public int intFkComplementoNutricional
		{
			get
			{
				return this._intFkComplementoNutricional;
			}
			set
			{
				if ((this._intFkComplementoNutricional != value))
				{
					// Same rule for the tblComplementoNutricional reference: change the parent
					// through the association property, not the integer.
					if (this._tblComplementoNutricional.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkComplementoNutricional = value;
					this.SendPropertyChanged("intFkComplementoNutricional");
				}
			}
		}
		
		/// <summary>
		/// VarChar, not NVarChar, and at most 200 characters, required to be non-null; this setter
		/// enforces none of these, so the database decides.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTiempoConsumo", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string strTiempoConsumo
		{
			get
			{
				return this._strTiempoConsumo;
			}
			set
			{
				if ((this._strTiempoConsumo != value))
				{
					this.SendPropertyChanging();
					this._strTiempoConsumo = value;
					this.SendPropertyChanged("strTiempoConsumo");
				}
			}
		}
		
		/// <summary>
		/// Same column shape as strTiempoConsumo.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDosis", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string strDosis
		{
			get
			{
				return this._strDosis;
			}
			set
			{
				// String != is a content comparison; re-assigning identical text produces no
				// notifications.
				if ((this._strDosis != value))
				{
					this.SendPropertyChanging();
					this._strDosis = value;
					this.SendPropertyChanged("strDosis");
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
		
		/// <summary>
		/// The only audit text column here that the database allows to be null.
		/// </summary>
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
				// Nullable comparison treats two nulls as equal, so clearing an already empty date
				// raises nothing.
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this side as the one holding intFkComplementoNutricional, which
		/// points at intPkComplementoNutricional on the parent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblComplementoNutricional_tblMovimientoComplementoNutricional", Storage="_tblComplementoNutricional", ThisKey="intFkComplementoNutricional", OtherKey="intPkComplementoNutricional", IsForeignKey=true)]
		public tblComplementoNutricional tblComplementoNutricional
		{
			get
			{
				return this._tblComplementoNutricional.Entity;
			}
			set
			{
				tblComplementoNutricional previousValue = this._tblComplementoNutricional.Entity;
				// Runs when the parent changes, or on the first assignment even if the value
				// matches. Assigning null to a never-loaded reference still marks it as assigned,
				// and from then on the integer key is locked.
				if (((previousValue != value) 
							|| (this._tblComplementoNutricional.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Emptying the reference first means any re-entry from the old parent's
						// Remove finds nothing to change.
						this._tblComplementoNutricional.Entity = null;
						previousValue.tblMovimientoComplementoNutricional.Remove(this);
					}
					this._tblComplementoNutricional.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoComplementoNutricional.Add(this);
						// Written to the backing field rather than the property, so the
						// foreign-key guard is not triggered and no intFkComplementoNutricional
						// event fires; a parent with key 12 leaves the field at 12.
						this._intFkComplementoNutricional = value.intPkComplementoNutricional;
					}
					else
					{
						// With no parent the key becomes 0.
						this._intFkComplementoNutricional = default(int);
					}
					this.SendPropertyChanged("tblComplementoNutricional");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoComplementoNutricional", Storage="_tblConsulta", ThisKey="intFkConsulta", OtherKey="intPkConsulta", IsForeignKey=true)]
		public tblConsulta tblConsulta
		{
			get
			{
				return this._tblConsulta.Entity;
			}
			set
			{
				tblConsulta previousValue = this._tblConsulta.Entity;
				// Same pattern as the tblComplementoNutricional setter, applied to the
				// consultation side.
				if (((previousValue != value) 
							|| (this._tblConsulta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblConsulta.Entity = null;
						previousValue.tblMovimientoComplementoNutricional.Remove(this);
					}
					this._tblConsulta.Entity = value;
					if ((value != null))
					{
						// Linking into the new parent's collection comes after the reference is
						// set, so a callback from Add sees the assignment as already done.
						value.tblMovimientoComplementoNutricional.Add(this);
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
		
		/// <summary>
		/// Overridable hook that all setters in this class call before they change a field.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds a new PropertyChangedEventArgs each call so that the changed property's name is
		/// passed on.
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
