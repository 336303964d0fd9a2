/*
 * Maps one row of dbo.tblAntecedentesFamiliares to a LINQ to SQL entity with two child
 * collections: ConsultationFamilyBackground rows joined through FamilyBackgroundID, and
 * tblMovimientoAntecedentesFamiliares rows joined through intFkAntecedenteFamiliar. Every column
 * setter returns early on an equal value; otherwise it raises PropertyChanging, stores the field
 * and raises PropertyChanged with the property's name, in that order, so a tracking DataContext
 * can capture the value before it changes. The constructor gives each EntitySet an attach and
 * detach pair that sets or clears the child's tblAntecedentesFamiliares reference. The database
 * generates the primary key on insert.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace NorriVo.Core.DAL {
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblAntecedentesFamiliares")]
	public class tblAntecedentesFamiliares : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single static instance with an empty property name serves every PropertyChanging call
		/// of every instance, so handlers cannot tell which property triggered it.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkAntecedenteFamiliar;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private EntitySet<ConsultationFamilyBackground> _ConsultationFamilyBackground;
		
		private EntitySet<tblMovimientoAntecedentesFamiliares> _tblMovimientoAntecedentesFamiliares;

		public tblAntecedentesFamiliares()
		{
			// Adding to or removing from ConsultationFamilyBackground runs
			// attach_ConsultationFamilyBackground or detach_ConsultationFamilyBackground on the
			// item.
			this._ConsultationFamilyBackground = new EntitySet<ConsultationFamilyBackground>(new Action<ConsultationFamilyBackground>(this.attach_ConsultationFamilyBackground), new Action<ConsultationFamilyBackground>(this.detach_ConsultationFamilyBackground));
			// The movement set has its own pair of callbacks, wired the same way as the first set.
			this._tblMovimientoAntecedentesFamiliares = new EntitySet<tblMovimientoAntecedentesFamiliares>(new Action<tblMovimientoAntecedentesFamiliares>(this.attach_tblMovimientoAntecedentesFamiliares), new Action<tblMovimientoAntecedentesFamiliares>(this.detach_tblMovimientoAntecedentesFamiliares));
		}
		
		/// <summary>
		/// The key is an IDENTITY column: the value stays 0 on a new object until the insert is
		/// submitted, and AutoSync.OnInsert then copies the generated value into
		/// _intPkAntecedenteFamiliar.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkAntecedenteFamiliar", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkAntecedenteFamiliar
		{
			get
			{
				return this._intPkAntecedenteFamiliar;
			}
			set
			{
				// Skipping equal values means assigning the current key again raises no events and
				// does not mark the object as modified.
				if ((this._intPkAntecedenteFamiliar != value))
				{
					this.SendPropertyChanging();
					this._intPkAntecedenteFamiliar = value;
					this.SendPropertyChanged("intPkAntecedenteFamiliar");
				}
			}
		}
		
		/// <summary>
		/// Nothing in the setter enforces the 200-character or NOT NULL limits; they live only in
		/// this mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string strDescripcion
		{
			get
			{
				return this._strDescripcion;
			}
			set
			{
				// String inequality compares contents, so a different instance with the same text
				// is neither stored nor reported.
				if ((this._strDescripcion != value))
				{
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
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
				// Only a different number raises events, for example 3 to 4; assigning 3 over 3
				// does nothing.
				if ((this._intEmpresa != value))
				{
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActivo", DbType="Bit NOT NULL")]
		public bool bitActivo
		{
			get
			{
				return this._bitActivo;
			}
			set
			{
				if ((this._bitActivo != value))
				{
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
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
				// DateTime comparison looks only at ticks, so a value that differs only in Kind is
				// not stored.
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
				// Lifted comparison treats two nulls as equal; moving between null and a date
				// raises both events.
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		/// <summary>
		/// Joins intPkAntecedenteFamiliar on this row to FamilyBackgroundID on each
		/// ConsultationFamilyBackground row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAntecedentesFamiliares_ConsultationFamilyBackground", Storage="_ConsultationFamilyBackground", ThisKey="intPkAntecedenteFamiliar", OtherKey="FamilyBackgroundID")]
		public EntitySet<ConsultationFamilyBackground> ConsultationFamilyBackground
		{
			get
			{
				return this._ConsultationFamilyBackground;
			}
			set
			{
				// Assign refills the existing set from value, so the field keeps its instance and
				// the callbacks stay attached.
				this._ConsultationFamilyBackground.Assign(value);
			}
		}
		
		/// <summary>
		/// The second association uses the same key against intFkAntecedenteFamiliar on
		/// tblMovimientoAntecedentesFamiliares.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAntecedentesFamiliares_tblMovimientoAntecedentesFamiliares", Storage="_tblMovimientoAntecedentesFamiliares", ThisKey="intPkAntecedenteFamiliar", OtherKey="intFkAntecedenteFamiliar")]
		public EntitySet<tblMovimientoAntecedentesFamiliares> tblMovimientoAntecedentesFamiliares
		{
			get
			{
				return this._tblMovimientoAntecedentesFamiliares;
			}
			set
			{
				// Fills the existing movement set from value instead of replacing the field.
				this._tblMovimientoAntecedentesFamiliares.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Sends the shared empty-name arguments regardless of which setter called.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// New arguments per call carry the property name to handlers.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_ConsultationFamilyBackground(ConsultationFamilyBackground entity)
		{
			// Signals that the parent is about to change before the child is linked, so a tracking
			// DataContext sees it.
			this.SendPropertyChanging();
			// Sets the added child's back-reference to this parent so both sides agree.
			entity.tblAntecedentesFamiliares = this;
		}
		
		private void detach_ConsultationFamilyBackground(ConsultationFamilyBackground entity)
		{
			this.SendPropertyChanging();
			// Clears that reference once the child leaves ConsultationFamilyBackground.
			entity.tblAntecedentesFamiliares = null;
		}
		
		private void attach_tblMovimientoAntecedentesFamiliares(tblMovimientoAntecedentesFamiliares entity)
		{
			this.SendPropertyChanging();
			// Movement children are linked through the same tblAntecedentesFamiliares reference as
			// the first set's children.
			entity.tblAntecedentesFamiliares = this;
		}
		
		private void detach_tblMovimientoAntecedentesFamiliares(tblMovimientoAntecedentesFamiliares entity)
		{
			this.SendPropertyChanging();
			// A movement child removed from the set loses its reference to this parent.
			entity.tblAntecedentesFamiliares = null;
		}
	}
}
#pragma warning restore 1591
