/*
 * Holds one row of the view dbo.vw_ListaClientesModCom as loaded through LINQ to SQL: integer
 * codes, strings, a bit flag, two optional dates and several integer values. Every column follows
 * one pattern: a private field named in the column attribute as storage, plus a property whose
 * setter ignores unchanged values. Otherwise the setter wraps the assignment in partial hooks and
 * the two change events. Rows read from the view fill the fields directly, so listeners only hear
 * about values assigned later through the properties.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vw_ListaClientesModCom")]
	public partial class vw_ListaClientesModCom : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// This instance is shared across all instances and all columns, so a changing notification
		/// never names the column. PropertyChanged, by contrast, receives a new args object
		/// carrying the name each time.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdgimnasio;
		
		private int _cli_barrio;
		
		private int _cli_codigo_grupo;
		
		private string _cli_empresasclientes;
		
		private bool _cli_estado;
		
		/// <summary>
		/// Nullable because the DateTime column lacks NOT NULL. HasValue is false for rows where
		/// the view holds no date.
		/// </summary>
		private System.Nullable<System.DateTime> _cli_fecha_ingreso;
		
		private System.Nullable<System.DateTime> _cli_fecha_nacimien;
		
		private int _cli_hob_codigo;
		
		private string _cli_identifi;
		
		private int _cli_intcodigo_subgrupo;
		
		private int _cli_intepsc;
		
		private int _cli_niving_codigo;
		
		private int _cli_numero_hijos;
		
		private int _cli_profesion;
		
		private int _cli_sexo;
		
		private string _cli_universidad;
		
		/// <summary>
		/// Int NOT NULL, so the view must supply a number for every row. The class stores whatever
		/// the view returns, with no check and no recalculation.
		/// </summary>
		private int _DiasFechaUltActividad;
		
		private int _DiasFechaVcto;
		
		private int _PlanVigente;
		
		private string _strNombres;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial methods with no implementing declaration in another part of the class are removed
    /// together with every call to them, so these hooks cost nothing unless implemented. Each
    /// Changing hook receives the new value before the field is written.
    /// </summary>
    partial void OnCreated();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Oncli_barrioChanging(int value);
    partial void Oncli_barrioChanged();
    partial void Oncli_codigo_grupoChanging(int value);
    partial void Oncli_codigo_grupoChanged();
    partial void Oncli_empresasclientesChanging(string value);
    partial void Oncli_empresasclientesChanged();
    partial void Oncli_estadoChanging(bool value);
    partial void Oncli_estadoChanged();
    partial void Oncli_fecha_ingresoChanging(System.Nullable<System.DateTime> value);
    partial void Oncli_fecha_ingresoChanged();
    partial void Oncli_fecha_nacimienChanging(System.Nullable<System.DateTime> value);
    partial void Oncli_fecha_nacimienChanged();
    partial void Oncli_hob_codigoChanging(int value);
    partial void Oncli_hob_codigoChanged();
    partial void Oncli_identifiChanging(string value);
    partial void Oncli_identifiChanged();
    partial void Oncli_intcodigo_subgrupoChanging(int value);
    partial void Oncli_intcodigo_subgrupoChanged();
    partial void Oncli_intepscChanging(int value);
    partial void Oncli_intepscChanged();
    partial void Oncli_niving_codigoChanging(int value);
    partial void Oncli_niving_codigoChanged();
    partial void Oncli_numero_hijosChanging(int value);
    partial void Oncli_numero_hijosChanged();
    partial void Oncli_profesionChanging(int value);
    partial void Oncli_profesionChanged();
    partial void Oncli_sexoChanging(int value);
    partial void Oncli_sexoChanged();
    partial void Oncli_universidadChanging(string value);
    partial void Oncli_universidadChanged();
    partial void OnDiasFechaUltActividadChanging(int value);
    partial void OnDiasFechaUltActividadChanged();
    partial void OnDiasFechaVctoChanging(int value);
    partial void OnDiasFechaVctoChanged();
    partial void OnPlanVigenteChanging(int value);
    partial void OnPlanVigenteChanged();
    partial void OnstrNombresChanging(string value);
    partial void OnstrNombresChanged();
    #endregion
		
		/// <summary>
		/// The constructor only runs OnCreated. Until a row or a caller fills them, the fields keep
		/// their defaults: 0, false or null.
		/// </summary>
		public vw_ListaClientesModCom()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Storage points LINQ to SQL at _cdgimnasio, which lets it set the field without going
		/// through the setter below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
		public int cdgimnasio
		{
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				if ((this._cdgimnasio != value))
				{
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_barrio", DbType="Int NOT NULL")]
		public int cli_barrio
		{
			get
			{
				return this._cli_barrio;
			}
			set
			{
				// Example: with _cli_barrio at 12, assigning 15 calls Oncli_barrioChanging(15),
				// raises PropertyChanging, stores 15, raises PropertyChanged with "cli_barrio",
				// then calls Oncli_barrioChanged. Assigning 15 again does nothing.
				if ((this._cli_barrio != value))
				{
					this.Oncli_barrioChanging(value);
					this.SendPropertyChanging();
					this._cli_barrio = value;
					this.SendPropertyChanged("cli_barrio");
					this.Oncli_barrioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_codigo_grupo", DbType="Int NOT NULL")]
		public int cli_codigo_grupo
		{
			get
			{
				return this._cli_codigo_grupo;
			}
			set
			{
				if ((this._cli_codigo_grupo != value))
				{
					this.Oncli_codigo_grupoChanging(value);
					this.SendPropertyChanging();
					this._cli_codigo_grupo = value;
					this.SendPropertyChanged("cli_codigo_grupo");
					this.Oncli_codigo_grupoChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) with no NOT NULL, so this string can be null as well as empty.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_empresasclientes", DbType="NVarChar(MAX)")]
		public string cli_empresasclientes
		{
			get
			{
				return this._cli_empresasclientes;
			}
			set
			{
				if ((this._cli_empresasclientes != value))
				{
					this.Oncli_empresasclientesChanging(value);
					this.SendPropertyChanging();
					this._cli_empresasclientes = value;
					this.SendPropertyChanged("cli_empresasclientes");
					this.Oncli_empresasclientesChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to bool, so only true and false are possible. A NULL from the view
		/// would make loading the row fail.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_estado", DbType="Bit NOT NULL")]
		public bool cli_estado
		{
			get
			{
				return this._cli_estado;
			}
			set
			{
				// Flipping false to true and back again raises two full rounds of hooks and
				// events, because nothing batches them.
				if ((this._cli_estado != value))
				{
					this.Oncli_estadoChanging(value);
					this.SendPropertyChanging();
					this._cli_estado = value;
					this.SendPropertyChanged("cli_estado");
					this.Oncli_estadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fecha_ingreso", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_fecha_ingreso
		{
			get
			{
				return this._cli_fecha_ingreso;
			}
			set
			{
				// Comparison on Nullable<DateTime> is lifted. Null against null counts as equal
				// and raises nothing; null against a date, or a date against null, counts as a
				// change; two dates compare by value, including the time part.
				if ((this._cli_fecha_ingreso != value))
				{
					this.Oncli_fecha_ingresoChanging(value);
					this.SendPropertyChanging();
					this._cli_fecha_ingreso = value;
					this.SendPropertyChanged("cli_fecha_ingreso");
					this.Oncli_fecha_ingresoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fecha_nacimien", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_fecha_nacimien
		{
			get
			{
				return this._cli_fecha_nacimien;
			}
			set
			{
				// Uses the same lifted comparison as cli_fecha_ingreso. Clearing the value with
				// null fires events only if a date was stored.
				if ((this._cli_fecha_nacimien != value))
				{
					this.Oncli_fecha_nacimienChanging(value);
					this.SendPropertyChanging();
					this._cli_fecha_nacimien = value;
					this.SendPropertyChanged("cli_fecha_nacimien");
					this.Oncli_fecha_nacimienChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_hob_codigo", DbType="Int NOT NULL")]
		public int cli_hob_codigo
		{
			get
			{
				return this._cli_hob_codigo;
			}
			set
			{
				if ((this._cli_hob_codigo != value))
				{
					this.Oncli_hob_codigoChanging(value);
					this.SendPropertyChanging();
					this._cli_hob_codigo = value;
					this.SendPropertyChanged("cli_hob_codigo");
					this.Oncli_hob_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifi", DbType="NVarChar(MAX)")]
		public string cli_identifi
		{
			get
			{
				return this._cli_identifi;
			}
			set
			{
				// The Changing hook receives the new string while _cli_identifi still holds the
				// previous one, so an implementation can compare both before the assignment.
				if ((this._cli_identifi != value))
				{
					this.Oncli_identifiChanging(value);
					this.SendPropertyChanging();
					this._cli_identifi = value;
					this.SendPropertyChanged("cli_identifi");
					this.Oncli_identifiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intcodigo_subgrupo", DbType="Int NOT NULL")]
		public int cli_intcodigo_subgrupo
		{
			get
			{
				return this._cli_intcodigo_subgrupo;
			}
			set
			{
				if ((this._cli_intcodigo_subgrupo != value))
				{
					this.Oncli_intcodigo_subgrupoChanging(value);
					this.SendPropertyChanging();
					this._cli_intcodigo_subgrupo = value;
					this.SendPropertyChanged("cli_intcodigo_subgrupo");
					this.Oncli_intcodigo_subgrupoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intepsc", DbType="Int NOT NULL")]
		public int cli_intepsc
		{
			get
			{
				return this._cli_intepsc;
			}
			set
			{
				if ((this._cli_intepsc != value))
				{
					this.Oncli_intepscChanging(value);
					this.SendPropertyChanging();
					this._cli_intepsc = value;
					this.SendPropertyChanged("cli_intepsc");
					this.Oncli_intepscChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_niving_codigo", DbType="Int NOT NULL")]
		public int cli_niving_codigo
		{
			get
			{
				return this._cli_niving_codigo;
			}
			set
			{
				if ((this._cli_niving_codigo != value))
				{
					this.Oncli_niving_codigoChanging(value);
					this.SendPropertyChanging();
					this._cli_niving_codigo = value;
					this.SendPropertyChanged("cli_niving_codigo");
					this.Oncli_niving_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_numero_hijos", DbType="Int NOT NULL")]
		public int cli_numero_hijos
		{
			get
			{
				return this._cli_numero_hijos;
			}
			set
			{
				// Any int, negatives included, is stored as given. The setter checks only for
				// equality with the current value.
				if ((this._cli_numero_hijos != value))
				{
					this.Oncli_numero_hijosChanging(value);
					this.SendPropertyChanging();
					this._cli_numero_hijos = value;
					this.SendPropertyChanged("cli_numero_hijos");
					this.Oncli_numero_hijosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_profesion", DbType="Int NOT NULL")]
		public int cli_profesion
		{
			get
			{
				return this._cli_profesion;
			}
			set
			{
				if ((this._cli_profesion != value))
				{
					this.Oncli_profesionChanging(value);
					this.SendPropertyChanging();
					this._cli_profesion = value;
					this.SendPropertyChanged("cli_profesion");
					this.Oncli_profesionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_sexo", DbType="Int NOT NULL")]
		public int cli_sexo
		{
			get
			{
				return this._cli_sexo;
			}
			set
			{
				// cli_sexo is an int, not an enum or a bool, so whatever codes the view returns
				// pass through unchanged.
				if ((this._cli_sexo != value))
				{
					this.Oncli_sexoChanging(value);
					this.SendPropertyChanging();
					this._cli_sexo = value;
					this.SendPropertyChanged("cli_sexo");
					this.Oncli_sexoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_universidad", DbType="NVarChar(MAX)")]
		public string cli_universidad
		{
			get
			{
				return this._cli_universidad;
			}
			set
			{
				if ((this._cli_universidad != value))
				{
					this.Oncli_universidadChanging(value);
					this.SendPropertyChanging();
					this._cli_universidad = value;
					this.SendPropertyChanged("cli_universidad");
					this.Oncli_universidadChanged();
				}
			}
		}
		
		/// <summary>
		/// DiasFechaUltActividad and DiasFechaVcto hold the numbers the view returned. Nothing here
		/// recomputes them from dates, so they stay as loaded until assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiasFechaUltActividad", DbType="Int NOT NULL")]
		public int DiasFechaUltActividad
		{
			get
			{
				return this._DiasFechaUltActividad;
			}
			set
			{
				if ((this._DiasFechaUltActividad != value))
				{
					this.OnDiasFechaUltActividadChanging(value);
					this.SendPropertyChanging();
					this._DiasFechaUltActividad = value;
					this.SendPropertyChanged("DiasFechaUltActividad");
					this.OnDiasFechaUltActividadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiasFechaVcto", DbType="Int NOT NULL")]
		public int DiasFechaVcto
		{
			get
			{
				return this._DiasFechaVcto;
			}
			set
			{
				if ((this._DiasFechaVcto != value))
				{
					this.OnDiasFechaVctoChanging(value);
					this.SendPropertyChanging();
					this._DiasFechaVcto = value;
					this.SendPropertyChanged("DiasFechaVcto");
					this.OnDiasFechaVctoChanged();
				}
			}
		}
		
		/// <summary>
		/// PlanVigente is an int column, so any integer the view produces is kept as it is, with no
		/// mapping to bool.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PlanVigente", DbType="Int NOT NULL")]
		public int PlanVigente
		{
			get
			{
				return this._PlanVigente;
			}
			set
			{
				if ((this._PlanVigente != value))
				{
					this.OnPlanVigenteChanging(value);
					this.SendPropertyChanging();
					this._PlanVigente = value;
					this.SendPropertyChanged("PlanVigente");
					this.OnPlanVigenteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNombres", DbType="NVarChar(MAX)")]
		public string strNombres
		{
			get
			{
				return this._strNombres;
			}
			set
			{
				// PropertyChanged receives "strNombres" exactly as spelled, so bindings keyed on
				// the property name must match that casing.
				if ((this._strNombres != value))
				{
					this.OnstrNombresChanging(value);
					this.SendPropertyChanging();
					this._strNombres = value;
					this.SendPropertyChanged("strNombres");
					this.OnstrNombresChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Notifies before any column's field is written. The event argument carries an empty name,
		/// so subscribers must treat it as a coming change to the whole object.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds a fresh PropertyChangedEventArgs on each call, using the column name passed in by
		/// the setter. Nothing is raised when there are no subscribers.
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
