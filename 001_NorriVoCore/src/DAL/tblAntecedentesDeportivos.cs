/*
 * Maps one row of dbo.tblAntecedentesDeportivos to a LINQ to SQL entity with two child
 * collections: ConsultationSportsBackground rows joined through SportsBackgroundID, and
 * tblMovimientoAntecedentesDeportivos rows joined through intFkAntecedenteDeportivo. Each column
 * setter skips equal values, raises PropertyChanging before storing the field and PropertyChanged
 * with the property name afterwards, which gives a tracking DataContext the chance to record
 * original values. The constructor connects each EntitySet to its own attach and detach pair, and
 * both pairs write the same tblAntecedentesDeportivos reference on the child. The primary key is
 * produced by the database on insert and synchronized back into the object.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace NorriVo.Core.DAL {
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblAntecedentesDeportivos")]
	public class tblAntecedentesDeportivos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every PropertyChanging notification of every instance; its empty property name
		/// means handlers learn only that something on the object is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkAntecedenteDeportivo;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private EntitySet<ConsultationSportsBackground> _ConsultationSportsBackground;
		
		private EntitySet<tblMovimientoAntecedentesDeportivos> _tblMovimientoAntecedentesDeportivos;

		public tblAntecedentesDeportivos()
		{
			// Adding a ConsultationSportsBackground to this set calls
			// attach_ConsultationSportsBackground, and removing one calls
			// detach_ConsultationSportsBackground.
			this._ConsultationSportsBackground = new EntitySet<ConsultationSportsBackground>(new Action<ConsultationSportsBackground>(this.attach_ConsultationSportsBackground), new Action<ConsultationSportsBackground>(this.detach_ConsultationSportsBackground));
			// The second set gets its own callback pair, so its children are linked and unlinked
			// independently of the first set.
			this._tblMovimientoAntecedentesDeportivos = new EntitySet<tblMovimientoAntecedentesDeportivos>(new Action<tblMovimientoAntecedentesDeportivos>(this.attach_tblMovimientoAntecedentesDeportivos), new Action<tblMovimientoAntecedentesDeportivos>(this.detach_tblMovimientoAntecedentesDeportivos));
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the IDENTITY value is read back after the
		/// insert; before submission a new object holds 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkAntecedenteDeportivo", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkAntecedenteDeportivo
		{
			get
			{
				return this._intPkAntecedenteDeportivo;
			}
			set
			{
				// Comparing before assigning keeps an unchanged value from raising events or
				// marking the object as modified.
				if ((this._intPkAntecedenteDeportivo != value))
				{
					this.SendPropertyChanging();
					this._intPkAntecedenteDeportivo = value;
					this.SendPropertyChanged("intPkAntecedenteDeportivo");
				}
			}
		}
		
		/// <summary>
		/// The 200-character and NOT NULL limits exist only in this mapping; the setter accepts any
		/// string, including null.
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
				// Strings compare by contents here, so an equal string from another instance is
				// not stored and raises nothing.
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
				// Bool setters raise events only on a real flip, for example false to true.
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
				// DateTime equality ignores Kind, so a value with the same ticks but a different
				// Kind counts as unchanged and is not stored.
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
				// Null against null counts as equal; null against a date, either way round, counts
				// as a change and raises both events.
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		/// <summary>
		/// ThisKey and OtherKey join intPkAntecedenteDeportivo on this row to SportsBackgroundID on
		/// each ConsultationSportsBackground row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAntecedentesDeportivos_ConsultationSportsBackground", Storage="_ConsultationSportsBackground", ThisKey="intPkAntecedenteDeportivo", OtherKey="SportsBackgroundID")]
		public EntitySet<ConsultationSportsBackground> ConsultationSportsBackground
		{
			get
			{
				return this._ConsultationSportsBackground;
			}
			set
			{
				// The field instance is kept and filled from value through Assign, so the getter
				// keeps returning the same object.
				this._ConsultationSportsBackground.Assign(value);
			}
		}
		
		/// <summary>
		/// The second association joins the same key to intFkAntecedenteDeportivo on
		/// tblMovimientoAntecedentesDeportivos.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAntecedentesDeportivos_tblMovimientoAntecedentesDeportivos", Storage="_tblMovimientoAntecedentesDeportivos", ThisKey="intPkAntecedenteDeportivo", OtherKey="intFkAntecedenteDeportivo")]
		public EntitySet<tblMovimientoAntecedentesDeportivos> tblMovimientoAntecedentesDeportivos
		{
			get
			{
				return this._tblMovimientoAntecedentesDeportivos;
			}
			set
			{
				// Like the other set, this keeps its instance and only takes the items of value.
				this._tblMovimientoAntecedentesDeportivos.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Always sends the shared empty-name arguments, whatever property is about to
				// change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Allocates new arguments on each call so the property name reaches handlers.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_ConsultationSportsBackground(ConsultationSportsBackground entity)
		{
			// The parent announces a change before the child is linked, so a tracking DataContext
			// treats this object as about to change.
			this.SendPropertyChanging();
			// Links the added child back to this parent, keeping both sides of the association
			// consistent.
			entity.tblAntecedentesDeportivos = this;
		}
		
		private void detach_ConsultationSportsBackground(ConsultationSportsBackground entity)
		{
			this.SendPropertyChanging();
			// Clears the child's parent reference after it is removed from
			// ConsultationSportsBackground.
			entity.tblAntecedentesDeportivos = null;
		}
		
		private void attach_tblMovimientoAntecedentesDeportivos(tblMovimientoAntecedentesDeportivos entity)
		{
			this.SendPropertyChanging();
			// Children of the second set use the same tblAntecedentesDeportivos reference as the
			// first set's children.
			entity.tblAntecedentesDeportivos = this;
		}
		
		private void detach_tblMovimientoAntecedentesDeportivos(tblMovimientoAntecedentesDeportivos entity)
		{
			this.SendPropertyChanging();
			// Unlinks a child removed from tblMovimientoAntecedentesDeportivos by clearing that
			// same reference.
			entity.tblAntecedentesDeportivos = null;
		}
	}
}
#pragma warning restore 1591
