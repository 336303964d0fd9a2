/*
 * Maps a row of dbo.tblAgenda for LINQ to SQL. The row has an identity key, seven bool flags,
 * three DateTime columns, two Time columns, and int and string columns. It also exposes the set of
 * tblAgendaProfesional rows linked to it. Column setters use the same sequence as the other
 * entities: compare, hook, PropertyChanging, write, PropertyChanged, hook. The constructor creates
 * the child set with attach and detach callbacks, so adding or removing a child re-points that
 * child's tblAgenda member and raises PropertyChanging on this agenda.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblAgenda")]
	public partial class tblAgenda : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args. The attach and detach callbacks raise it too, so a tracker
		/// snapshots this agenda before its child set changes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkAgenda;
		
		private bool _bitActivo;
		
		private bool _bitDomingo;
		
		private bool _bitJueves;
		
		private bool _bitLunes;
		
		private bool _bitMartes;
		
		private bool _bitMiercoles;
		
		private bool _bitSabado;
		
		private bool _bitViernes;
		
		private System.DateTime _datFechaCreacion;
		
		private System.DateTime _datFechaFinalVigencia;
		
		private System.DateTime _datFechaInicialVigencia;
		
		private int _intEmpresa;
		
		private int _intIntervalo;
		
		private string _strUsuarioCreacion;
		
		private System.TimeSpan _timHoraFinal;
		
		private System.TimeSpan _timHoraInicial;
		
		/// <summary>
		/// Holds the tblAgendaProfesional children. It is created once per instance and never
		/// replaced, because the property setter only reassigns its contents.
		/// </summary>
		private EntitySet<tblAgendaProfesional> _tblAgendaProfesional;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintPkAgendaChanging(int value);
    partial void OnintPkAgendaChanged();
    partial void OnbitActivoChanging(bool value);
    partial void OnbitActivoChanged();
    partial void OnbitDomingoChanging(bool value);
    partial void OnbitDomingoChanged();
    partial void OnbitJuevesChanging(bool value);
    partial void OnbitJuevesChanged();
    partial void OnbitLunesChanging(bool value);
    partial void OnbitLunesChanged();
    partial void OnbitMartesChanging(bool value);
    partial void OnbitMartesChanged();
    partial void OnbitMiercolesChanging(bool value);
    partial void OnbitMiercolesChanged();
    partial void OnbitSabadoChanging(bool value);
    partial void OnbitSabadoChanged();
    partial void OnbitViernesChanging(bool value);
    partial void OnbitViernesChanged();
    partial void OndatFechaCreacionChanging(System.DateTime value);
    partial void OndatFechaCreacionChanged();
    partial void OndatFechaFinalVigenciaChanging(System.DateTime value);
    partial void OndatFechaFinalVigenciaChanged();
    partial void OndatFechaInicialVigenciaChanging(System.DateTime value);
    partial void OndatFechaInicialVigenciaChanged();
    partial void OnintEmpresaChanging(int value);
    partial void OnintEmpresaChanged();
    partial void OnintIntervaloChanging(int value);
    partial void OnintIntervaloChanged();
    partial void OnstrUsuarioCreacionChanging(string value);
    partial void OnstrUsuarioCreacionChanged();
    partial void OntimHoraFinalChanging(System.TimeSpan value);
    partial void OntimHoraFinalChanged();
    partial void OntimHoraInicialChanging(System.TimeSpan value);
    partial void OntimHoraInicialChanged();
    #endregion
		
		public tblAgenda()
		{
			// The set must exist before OnCreated runs so that a hook can use it. The two
			// callbacks keep each child's back reference in step with membership of the set.
			this._tblAgendaProfesional = new EntitySet<tblAgendaProfesional>(new Action<tblAgendaProfesional>(this.attach_tblAgendaProfesional), new Action<tblAgendaProfesional>(this.detach_tblAgendaProfesional));
			OnCreated();
		}
		
		/// <summary>
		/// IDENTITY column: the database assigns intPkAgenda on insert, and AutoSync.OnInsert
		/// copies it back into this field after SubmitChanges. Until then a new agenda holds 0, so
		/// reading the value for linking only works after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkAgenda", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkAgenda
		{
			get
			{
				return this._intPkAgenda;
			}
			set
			{
				if ((this._intPkAgenda != value))
				{
					this.OnintPkAgendaChanging(value);
					this.SendPropertyChanging();
					this._intPkAgenda = value;
					this.SendPropertyChanged("intPkAgenda");
					this.OnintPkAgendaChanged();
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
					this.OnbitActivoChanging(value);
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
					this.OnbitActivoChanged();
				}
			}
		}
		
		/// <summary>
		/// Seven independent Bit NOT NULL flags named after weekdays. All start false on a new
		/// entity, and nothing here requires any of them to be true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitDomingo", DbType="Bit NOT NULL")]
		public bool bitDomingo
		{
			get
			{
				return this._bitDomingo;
			}
			set
			{
				if ((this._bitDomingo != value))
				{
					this.OnbitDomingoChanging(value);
					this.SendPropertyChanging();
					this._bitDomingo = value;
					this.SendPropertyChanged("bitDomingo");
					this.OnbitDomingoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitJueves", DbType="Bit NOT NULL")]
		public bool bitJueves
		{
			get
			{
				return this._bitJueves;
			}
			set
			{
				if ((this._bitJueves != value))
				{
					this.OnbitJuevesChanging(value);
					this.SendPropertyChanging();
					this._bitJueves = value;
					this.SendPropertyChanged("bitJueves");
					this.OnbitJuevesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitLunes", DbType="Bit NOT NULL")]
		public bool bitLunes
		{
			get
			{
				return this._bitLunes;
			}
			set
			{
				if ((this._bitLunes != value))
				{
					this.OnbitLunesChanging(value);
					this.SendPropertyChanging();
					this._bitLunes = value;
					this.SendPropertyChanged("bitLunes");
					this.OnbitLunesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitMartes", DbType="Bit NOT NULL")]
		public bool bitMartes
		{
			get
			{
				return this._bitMartes;
			}
			set
			{
				if ((this._bitMartes != value))
				{
					this.OnbitMartesChanging(value);
					this.SendPropertyChanging();
					this._bitMartes = value;
					this.SendPropertyChanged("bitMartes");
					this.OnbitMartesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitMiercoles", DbType="Bit NOT NULL")]
		public bool bitMiercoles
		{
			get
			{
				return this._bitMiercoles;
			}
			set
			{
				if ((this._bitMiercoles != value))
				{
					this.OnbitMiercolesChanging(value);
					this.SendPropertyChanging();
					this._bitMiercoles = value;
					this.SendPropertyChanged("bitMiercoles");
					this.OnbitMiercolesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitSabado", DbType="Bit NOT NULL")]
		public bool bitSabado
		{
			get
			{
				return this._bitSabado;
			}
			set
			{
				if ((this._bitSabado != value))
				{
					this.OnbitSabadoChanging(value);
					this.SendPropertyChanging();
					this._bitSabado = value;
					this.SendPropertyChanged("bitSabado");
					this.OnbitSabadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitViernes", DbType="Bit NOT NULL")]
		public bool bitViernes
		{
			get
			{
				return this._bitViernes;
			}
			set
			{
				if ((this._bitViernes != value))
				{
					this.OnbitViernesChanging(value);
					this.SendPropertyChanging();
					this._bitViernes = value;
					this.SendPropertyChanged("bitViernes");
					this.OnbitViernesChanged();
				}
			}
		}
		
		/// <summary>
		/// DateTime NOT NULL: a new entity holds DateTime.MinValue, which is earlier than the SQL
		/// Server datetime type can store. This column and the other two DateTime columns must
		/// therefore be set before insert, or SubmitChanges fails.
		/// </summary>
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
					this.OndatFechaCreacionChanging(value);
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
					this.OndatFechaCreacionChanged();
				}
			}
		}
		
		/// <summary>
		/// Nothing in this class compares datFechaFinalVigencia with datFechaInicialVigencia; any
		/// ordering between them is up to callers or the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaFinalVigencia", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaFinalVigencia
		{
			get
			{
				return this._datFechaFinalVigencia;
			}
			set
			{
				if ((this._datFechaFinalVigencia != value))
				{
					this.OndatFechaFinalVigenciaChanging(value);
					this.SendPropertyChanging();
					this._datFechaFinalVigencia = value;
					this.SendPropertyChanged("datFechaFinalVigencia");
					this.OndatFechaFinalVigenciaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaInicialVigencia", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaInicialVigencia
		{
			get
			{
				return this._datFechaInicialVigencia;
			}
			set
			{
				if ((this._datFechaInicialVigencia != value))
				{
					this.OndatFechaInicialVigenciaChanging(value);
					this.SendPropertyChanging();
					this._datFechaInicialVigencia = value;
					this.SendPropertyChanged("datFechaInicialVigencia");
					this.OndatFechaInicialVigenciaChanged();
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
					this.OnintEmpresaChanging(value);
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
					this.OnintEmpresaChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL with no range check. A new entity holds 0, and any value is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIntervalo", DbType="Int NOT NULL")]
		public int intIntervalo
		{
			get
			{
				return this._intIntervalo;
			}
			set
			{
				if ((this._intIntervalo != value))
				{
					this.OnintIntervaloChanging(value);
					this.SendPropertyChanging();
					this._intIntervalo = value;
					this.SendPropertyChanged("intIntervalo");
					this.OnintIntervaloChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(MAX)")]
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
					this.OnstrUsuarioCreacionChanging(value);
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
					this.OnstrUsuarioCreacionChanged();
				}
			}
		}
		
		/// <summary>
		/// Time NOT NULL maps to TimeSpan. SQL time holds only a time of day, so a negative
		/// TimeSpan or one of 24 hours or more cannot be stored, while the default TimeSpan.Zero
		/// can. No check here ties timHoraFinal to timHoraInicial.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_timHoraFinal", DbType="Time NOT NULL")]
		public System.TimeSpan timHoraFinal
		{
			get
			{
				return this._timHoraFinal;
			}
			set
			{
				if ((this._timHoraFinal != value))
				{
					this.OntimHoraFinalChanging(value);
					this.SendPropertyChanging();
					this._timHoraFinal = value;
					this.SendPropertyChanged("timHoraFinal");
					this.OntimHoraFinalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_timHoraInicial", DbType="Time NOT NULL")]
		public System.TimeSpan timHoraInicial
		{
			get
			{
				return this._timHoraInicial;
			}
			set
			{
				if ((this._timHoraInicial != value))
				{
					this.OntimHoraInicialChanging(value);
					this.SendPropertyChanging();
					this._timHoraInicial = value;
					this.SendPropertyChanged("timHoraInicial");
					this.OntimHoraInicialChanged();
				}
			}
		}
		
		/// <summary>
		/// One-to-many link to the children whose intFkAgenda equals this intPkAgenda. Because the
		/// key is database generated, this match only holds for a new agenda once its insert has
		/// produced the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAgenda_tblAgendaProfesional", Storage="_tblAgendaProfesional", ThisKey="intPkAgenda", OtherKey="intFkAgenda")]
		public EntitySet<tblAgendaProfesional> tblAgendaProfesional
		{
			get
			{
				return this._tblAgendaProfesional;
			}
			set
			{
				// Assign copies the given items into the existing set instead of swapping in a new
				// set object, so the attach and detach callbacks from the constructor stay in
				// force.
				this._tblAgendaProfesional.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no subscriber, for example an agenda not attached to a context, nothing is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// The name passed here identifies the single property that changed, for binding listeners.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a child joins the set. PropertyChanging is raised first so a tracker snapshots
		/// this agenda, and then the child's tblAgenda is pointed here so both sides agree.
		/// </summary>
		private void attach_tblAgendaProfesional(tblAgendaProfesional entity)
		{
			this.SendPropertyChanging();
			entity.tblAgenda = this;
		}
		
		/// <summary>
		/// Mirror of attach for a child leaving the set: the child's tblAgenda becomes null, which
		/// separates it from this agenda on the child's side.
		/// </summary>
		private void detach_tblAgendaProfesional(tblAgendaProfesional entity)
		{
			this.SendPropertyChanging();
			entity.tblAgenda = null;
		}
	}
}
