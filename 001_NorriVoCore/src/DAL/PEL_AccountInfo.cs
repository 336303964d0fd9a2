/*
 * Maps a row of dbo.PEL_AccountInfo for LINQ to SQL with fourteen columns. It also holds a
 * one-to-many set of PEL_Lote rows that point back through IdCuenta, and a foreign-key reference
 * to one TblEstado row through aci_intEstado. Setters raise PropertyChanging and then
 * PropertyChanged only on a real change, which lets a tracking context record edits. aci_intEstado
 * and the TblEstado reference must agree: once the reference is loaded or assigned, the key
 * changes only by assigning a TblEstado, which rewrites the key itself. The PEL_Lote set's
 * callbacks keep each PEL_Lote item's PEL_AccountInfo back-reference in step with membership.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PEL_AccountInfo")]
	public class PEL_AccountInfo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args reused by every PropertyChanging call, so listeners are not told
		/// which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _aci_IdCuenta;
		
		private string _aci_strIdentificacion;
		
		private int _aci_intEstado;
		
		private bool _aci_bitActivo;
		
		private string _aci_strNumero;
		
		private string _aci_strTipo;
		
		private string _aci_intBanco;
		
		private System.DateTime _aci_Fecha;
		
		private int _aci_cdgimnasio;
		
		private System.Nullable<bool> _aci_seleccionada;
		
		private string _aci_FKidentifiCliente;
		
		private string _aci_Descripcion;
		
		private System.Nullable<System.DateTime> _aci_FechaNotificacion;
		
		private string _aci_canal;
		
		private EntitySet<PEL_Lote> _PEL_Lote;
		
		private EntityRef<TblEstado> _TblEstado;
		
		public PEL_AccountInfo()
		{
			this._PEL_Lote = new EntitySet<PEL_Lote>(new Action<PEL_Lote>(this.attach_PEL_Lote), new Action<PEL_Lote>(this.detach_PEL_Lote));
			// An empty EntityRef reports no loaded or assigned value, so until TblEstado is read
			// or set, aci_intEstado can be changed freely.
			this._TblEstado = default(EntityRef<TblEstado>);
		}
		
		/// <summary>
		/// The database assigns this identity key and AutoSync.OnInsert reads it back after an
		/// insert; PEL_Lote rows match it through their IdCuenta.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aci_IdCuenta", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int aci_IdCuenta
		{
			get
			{
				return this._aci_IdCuenta;
			}
			set
			{
				if ((this._aci_IdCuenta != value))
				{
					this.SendPropertyChanging();
					this._aci_IdCuenta = value;
					this.SendPropertyChanged("aci_IdCuenta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aci_strIdentificacion", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string aci_strIdentificacion
		{
			get
			{
				return this._aci_strIdentificacion;
			}
			set
			{
				if ((this._aci_strIdentificacion != value))
				{
					this.SendPropertyChanging();
					this._aci_strIdentificacion = value;
					this.SendPropertyChanged("aci_strIdentificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aci_intEstado", DbType="Int NOT NULL")]
		public int aci_intEstado
		{
			get
			{
				return this._aci_intEstado;
			}
			set
			{
				if ((this._aci_intEstado != value))
				{
					// Changing the key while the reference holds an entity would leave the two
					// pointing at different rows, so this throws. For example, after TblEstado is
					// set to an entity with IdEstado 3, setting aci_intEstado to 5 throws, while
					// setting it to 3 is skipped by the equality check above.
					if (this._TblEstado.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._aci_intEstado = value;
					this.SendPropertyChanged("aci_intEstado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aci_bitActivo", DbType="Bit NOT NULL")]
		public bool aci_bitActivo
		{
			get
			{
				return this._aci_bitActivo;
			}
			set
			{
				if ((this._aci_bitActivo != value))
				{
					this.SendPropertyChanging();
					this._aci_bitActivo = value;
					this.SendPropertyChanged("aci_bitActivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aci_strNumero", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string aci_strNumero
		{
			get
			{
				return this._aci_strNumero;
			}
			set
			{
				if ((this._aci_strNumero != value))
				{
					this.SendPropertyChanging();
					this._aci_strNumero = value;
					this.SendPropertyChanged("aci_strNumero");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aci_strTipo", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string aci_strTipo
		{
			get
			{
				return this._aci_strTipo;
			}
			set
			{
				if ((this._aci_strTipo != value))
				{
					this.SendPropertyChanging();
					this._aci_strTipo = value;
					this.SendPropertyChanged("aci_strTipo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aci_intBanco", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string aci_intBanco
		{
			get
			{
				return this._aci_intBanco;
			}
			set
			{
				if ((this._aci_intBanco != value))
				{
					this.SendPropertyChanging();
					this._aci_intBanco = value;
					this.SendPropertyChanged("aci_intBanco");
				}
			}
		}
		
		/// <summary>
		/// A non-nullable DateTime left at its default of year 1 lies outside the SQL Server
		/// datetime range, so it needs a real value before an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aci_Fecha", DbType="DateTime NOT NULL")]
		public System.DateTime aci_Fecha
		{
			get
			{
				return this._aci_Fecha;
			}
			set
			{
				if ((this._aci_Fecha != value))
				{
					this.SendPropertyChanging();
					this._aci_Fecha = value;
					this.SendPropertyChanged("aci_Fecha");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aci_cdgimnasio", DbType="Int NOT NULL")]
		public int aci_cdgimnasio
		{
			get
			{
				return this._aci_cdgimnasio;
			}
			set
			{
				if ((this._aci_cdgimnasio != value))
				{
					this.SendPropertyChanging();
					this._aci_cdgimnasio = value;
					this.SendPropertyChanged("aci_cdgimnasio");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, so there are three states; the lifted != treats null and false as
		/// different, so moving from null to false raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aci_seleccionada", DbType="Bit")]
		public System.Nullable<bool> aci_seleccionada
		{
			get
			{
				return this._aci_seleccionada;
			}
			set
			{
				if ((this._aci_seleccionada != value))
				{
					this.SendPropertyChanging();
					this._aci_seleccionada = value;
					this.SendPropertyChanged("aci_seleccionada");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aci_FKidentifiCliente", DbType="VarChar(15)")]
		public string aci_FKidentifiCliente
		{
			get
			{
				return this._aci_FKidentifiCliente;
			}
			set
			{
				if ((this._aci_FKidentifiCliente != value))
				{
					this.SendPropertyChanging();
					this._aci_FKidentifiCliente = value;
					this.SendPropertyChanged("aci_FKidentifiCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aci_Descripcion", DbType="VarChar(200)")]
		public string aci_Descripcion
		{
			get
			{
				return this._aci_Descripcion;
			}
			set
			{
				if ((this._aci_Descripcion != value))
				{
					this.SendPropertyChanging();
					this._aci_Descripcion = value;
					this.SendPropertyChanged("aci_Descripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aci_FechaNotificacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> aci_FechaNotificacion
		{
			get
			{
				return this._aci_FechaNotificacion;
			}
			set
			{
				if ((this._aci_FechaNotificacion != value))
				{
					this.SendPropertyChanging();
					this._aci_FechaNotificacion = value;
					this.SendPropertyChanged("aci_FechaNotificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aci_canal", DbType="VarChar(50)")]
		public string aci_canal
		{
			get
			{
				return this._aci_canal;
			}
			set
			{
				if ((this._aci_canal != value))
				{
					this.SendPropertyChanging();
					this._aci_canal = value;
					this.SendPropertyChanged("aci_canal");
				}
			}
		}
		
		/// <summary>
		/// Links this row's aci_IdCuenta to each PEL_Lote's IdCuenta; Assign keeps the same set
		/// instance, so the constructor's callbacks stay attached.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PEL_AccountInfo_PEL_Lote", Storage="_PEL_Lote", ThisKey="aci_IdCuenta", OtherKey="IdCuenta")]
		public EntitySet<PEL_Lote> PEL_Lote
		{
			get
			{
				return this._PEL_Lote;
			}
			set
			{
				this._PEL_Lote.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TblEstado_PEL_AccountInfo", Storage="_TblEstado", ThisKey="aci_intEstado", OtherKey="IdEstado", IsForeignKey=true)]
		public TblEstado TblEstado
		{
			get
			{
				return this._TblEstado.Entity;
			}
			set
			{
				TblEstado previousValue = this._TblEstado.Entity;
				// Runs when a different entity is given, or when nothing has been loaded or
				// assigned yet even if both sides are null. So assigning null to an untouched
				// reference still marks it assigned and zeroes aci_intEstado.
				if ((((object)previousValue != (object)value) 
							|| (this._TblEstado.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before the old entity's collection is told to
					// remove this row, so a call back into this setter during Remove finds no
					// previous value to remove again.
					if ((previousValue != null))
					{
						this._TblEstado.Entity = null;
						previousValue.PEL_AccountInfo.Remove(this);
					}
					this._TblEstado.Entity = value;
					if ((value != null))
					{
						value.PEL_AccountInfo.Add(this);
						// Writes the field directly, because the aci_intEstado setter would throw
						// now that the reference holds a value. Assigning a TblEstado with
						// IdEstado 7 sets the key to 7, and assigning null sets it to 0.
						this._aci_intEstado = value.IdEstado;
					}
					else
					{
						this._aci_intEstado = default(int);
					}
					// Only TblEstado is announced; no PropertyChanged is raised for aci_intEstado
					// even when its value moved.
					this.SendPropertyChanged("TblEstado");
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
		/// A new args object per call carries the property name; nothing is raised when no handler
		/// is attached.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the PEL_Lote set on Add; setting the item's PEL_AccountInfo to this links the
		/// other end of the association.
		/// </summary>
		private void attach_PEL_Lote(PEL_Lote entity)
		{
			this.SendPropertyChanging();
			entity.PEL_AccountInfo = this;
		}
		
		/// <summary>
		/// Called by the set on Remove; clearing the item's back-reference unlinks it from this
		/// row.
		/// </summary>
		private void detach_PEL_Lote(PEL_Lote entity)
		{
			this.SendPropertyChanging();
			entity.PEL_AccountInfo = null;
		}
	}
}
