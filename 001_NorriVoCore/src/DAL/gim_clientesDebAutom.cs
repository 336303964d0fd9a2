/*
 * Maps each row of dbo.gim_clientesDebAutom to an object through LINQ to SQL, with cliDA_identifi,
 * a Float column, as the only key. intId is a database-generated identity that is not part of the
 * key, and cdgimnasio here is a plain NOT NULL column, unlike in the two composite-key classes
 * above. The row mixes required text columns, nullable dates and ints, and several VarChar(MAX)
 * text columns. cliDA_Valor, cliDA_Iva and cliDA_BaseIva are kept as strings, so any parsing is
 * left to callers. Every setter raises PropertyChanging before storing a changed value and
 * PropertyChanged after it.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_clientesDebAutom")]
	public class gim_clientesDebAutom : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused for all PropertyChanging notifications from every instance, so its empty property
		/// name is the only information a listener receives.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Because the key is a double, a row is matched by exact floating-point equality. An
		/// integer above 2^53 (9,007,199,254,740,992) cannot always be held exactly, so two such
		/// identification numbers may collapse to the same key.
		/// </summary>
		private double _cliDA_identifi;
		
		private string _cliDA_ban_codsuper;
		
		private string _cliDA_tipoTarjeta;
		
		private string _cliDA_NumTarjeta;
		
		private string _cliDA_DigitosSeg;
		
		private System.Nullable<System.DateTime> _cliDA_FVcto;
		
		private System.Nullable<int> _cliDA_NumCuotas;
		
		private string _cliDA_NombreTarjeta;
		
		private bool _cliDA_AutorizaDebAutom;
		
		private System.Nullable<int> _cliDA_PlanDA;
		
		private int _cliDA_sucursal;
		
		private int _intId;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cliDA_modificado;
		
		private string _cliDA_fkcodigo_franq;
		
		private string _cliDA_ApellidosTarjeta;
		
		private System.Nullable<int> _cliDA_fkTipoIdentificacion;
		
		private string _cliDA_IdentificacionTarjeta;
		
		private string _cliDA_DireccionTarjeta;
		
		private System.Nullable<int> _cliDA_fkPaisTarjeta;
		
		private System.Nullable<int> _cliDA_fkCiudadTarjeta;
		
		private string _cliDA_TelefonoTarjeta;
		
		private string _cliDA_EmailTarjeta;
		
		private System.Nullable<int> _cliDA_fkDivisa;
		
		private string _cliDA_Valor;
		
		private string _cliDA_Iva;
		
		private string _cliDA_BaseIva;
		
		private System.Nullable<System.DateTime> _cliDA_FechaInicio;
		
		private System.Nullable<int> _cliDA_CadaDias;
		
		private int _cdgimnasio;

		/// <summary>
		/// Sets nothing, so fields start at their defaults: 0 for ints and the double key, false
		/// for cliDA_AutorizaDebAutom, and null for strings and nullables.
		/// </summary>
		public gim_clientesDebAutom()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_identifi", DbType="Float NOT NULL", IsPrimaryKey=true)]
		public double cliDA_identifi
		{
			get
			{
				return this._cliDA_identifi;
			}
			set
			{
				// A NaN assigned here compares unequal to itself, so each such assignment raises
				// both events again.
				if ((this._cliDA_identifi != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_identifi = value;
                    this.SendPropertyChanged("cliDA_identifi");
				}
			}
		}
		
		/// <summary>
		/// The four required VarChar columns start here. Their declared lengths of 10 or 20 are not
		/// checked by the setters, and a new instance holds null in each until one is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_ban_codsuper", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string cliDA_ban_codsuper
		{
			get
			{
				return this._cliDA_ban_codsuper;
			}
			set
			{
				// String != compares contents, not references, so assigning an equal copy of the
				// current text raises no events. The comparison is ordinal and case-sensitive, so
				// "visa" and "VISA" differ.
				if ((this._cliDA_ban_codsuper != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_ban_codsuper = value;
                    this.SendPropertyChanged("cliDA_ban_codsuper");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_tipoTarjeta", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string cliDA_tipoTarjeta
		{
			get
			{
				return this._cliDA_tipoTarjeta;
			}
			set
			{
				if ((this._cliDA_tipoTarjeta != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_tipoTarjeta = value;
                    this.SendPropertyChanged("cliDA_tipoTarjeta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_NumTarjeta", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string cliDA_NumTarjeta
		{
			get
			{
				return this._cliDA_NumTarjeta;
			}
			set
			{
				if ((this._cliDA_NumTarjeta != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_NumTarjeta = value;
                    this.SendPropertyChanged("cliDA_NumTarjeta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_DigitosSeg", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string cliDA_DigitosSeg
		{
			get
			{
				return this._cliDA_DigitosSeg;
			}
			set
			{
				if ((this._cliDA_DigitosSeg != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_DigitosSeg = value;
                    this.SendPropertyChanged("cliDA_DigitosSeg");
				}
			}
		}
		
		/// <summary>
		/// Nullable&lt;DateTime&gt; equality compares null-ness and then ticks only, ignoring
		/// DateTimeKind. A value differing by a single millisecond counts as a change, while the
		/// same instant with a different Kind does not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_FVcto", DbType="DateTime")]
		public System.Nullable<System.DateTime> cliDA_FVcto
		{
			get
			{
				return this._cliDA_FVcto;
			}
			set
			{
				if ((this._cliDA_FVcto != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_FVcto = value;
                    this.SendPropertyChanged("cliDA_FVcto");
				}
			}
		}
		
		/// <summary>
		/// cliDA_NumCuotas, cliDA_PlanDA and the fk-prefixed ints are nullable, so null and 0 are
		/// distinct values and switching between them raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_NumCuotas", DbType="Int")]
		public System.Nullable<int> cliDA_NumCuotas
		{
			get
			{
				return this._cliDA_NumCuotas;
			}
			set
			{
				if ((this._cliDA_NumCuotas != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_NumCuotas = value;
                    this.SendPropertyChanged("cliDA_NumCuotas");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_NombreTarjeta", DbType="VarChar(MAX)")]
		public string cliDA_NombreTarjeta
		{
			get
			{
				return this._cliDA_NombreTarjeta;
			}
			set
			{
				if ((this._cliDA_NombreTarjeta != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_NombreTarjeta = value;
                    this.SendPropertyChanged("cliDA_NombreTarjeta");
				}
			}
		}
		
		/// <summary>
		/// Plain bool mapped to Bit NOT NULL: a new instance starts false, so setting false on it
		/// raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_AutorizaDebAutom", DbType="Bit NOT NULL")]
		public bool cliDA_AutorizaDebAutom
		{
			get
			{
				return this._cliDA_AutorizaDebAutom;
			}
			set
			{
				if ((this._cliDA_AutorizaDebAutom != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_AutorizaDebAutom = value;
                    this.SendPropertyChanged("cliDA_AutorizaDebAutom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_PlanDA", DbType="Int")]
		public System.Nullable<int> cliDA_PlanDA
		{
			get
			{
				return this._cliDA_PlanDA;
			}
			set
			{
				if ((this._cliDA_PlanDA != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_PlanDA = value;
                    this.SendPropertyChanged("cliDA_PlanDA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_sucursal", DbType="Int NOT NULL")]
		public int cliDA_sucursal
		{
			get
			{
				return this._cliDA_sucursal;
			}
			set
			{
				if ((this._cliDA_sucursal != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_sucursal = value;
                    this.SendPropertyChanged("cliDA_sucursal");
				}
			}
		}
		
		/// <summary>
		/// Identity column filled by the database. With AutoSync.Always its value is read back
		/// after each insert and update, even though the row is identified by cliDA_identifi, not
		/// by this column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intId", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int intId
		{
			get
			{
				return this._intId;
			}
			set
			{
				if ((this._intId != value))
				{
                    this.SendPropertyChanging();
					this._intId = value;
                    this.SendPropertyChanged("intId");
				}
			}
		}
		
		/// <summary>
		/// Three-state flag: null, false and true each compare as different, so moving from null to
		/// false raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica", DbType="Bit")]
		public System.Nullable<bool> bool_modificado_replica
		{
			get
			{
				return this._bool_modificado_replica;
			}
			set
			{
				if ((this._bool_modificado_replica != value))
				{
                    this.SendPropertyChanging();
					this._bool_modificado_replica = value;
                    this.SendPropertyChanged("bool_modificado_replica");
				}
			}
		}
		
		/// <summary>
		/// Unlike bool_modificado_replica this is an int, so it starts at 0 and cannot be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_modificado", DbType="Int NOT NULL")]
		public int cliDA_modificado
		{
			get
			{
				return this._cliDA_modificado;
			}
			set
			{
				if ((this._cliDA_modificado != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_modificado = value;
                    this.SendPropertyChanged("cliDA_modificado");
				}
			}
		}
		
		/// <summary>
		/// Optional VarChar(20); null and an empty string are different values to the setter, so
		/// switching between them raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_fkcodigo_franq", DbType="VarChar(20)")]
		public string cliDA_fkcodigo_franq
		{
			get
			{
				return this._cliDA_fkcodigo_franq;
			}
			set
			{
				if ((this._cliDA_fkcodigo_franq != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_fkcodigo_franq = value;
                    this.SendPropertyChanged("cliDA_fkcodigo_franq");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) columns such as this one declare no length, so nothing in the mapping
		/// limits their size.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_ApellidosTarjeta", DbType="VarChar(MAX)")]
		public string cliDA_ApellidosTarjeta
		{
			get
			{
				return this._cliDA_ApellidosTarjeta;
			}
			set
			{
				if ((this._cliDA_ApellidosTarjeta != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_ApellidosTarjeta = value;
                    this.SendPropertyChanged("cliDA_ApellidosTarjeta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_fkTipoIdentificacion", DbType="Int")]
		public System.Nullable<int> cliDA_fkTipoIdentificacion
		{
			get
			{
				return this._cliDA_fkTipoIdentificacion;
			}
			set
			{
				if ((this._cliDA_fkTipoIdentificacion != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_fkTipoIdentificacion = value;
                    this.SendPropertyChanged("cliDA_fkTipoIdentificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_IdentificacionTarjeta", DbType="VarChar(MAX)")]
		public string cliDA_IdentificacionTarjeta
		{
			get
			{
				return this._cliDA_IdentificacionTarjeta;
			}
			set
			{
				if ((this._cliDA_IdentificacionTarjeta != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_IdentificacionTarjeta = value;
                    this.SendPropertyChanged("cliDA_IdentificacionTarjeta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_DireccionTarjeta", DbType="VarChar(MAX)")]
		public string cliDA_DireccionTarjeta
		{
			get
			{
				return this._cliDA_DireccionTarjeta;
			}
			set
			{
				if ((this._cliDA_DireccionTarjeta != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_DireccionTarjeta = value;
                    this.SendPropertyChanged("cliDA_DireccionTarjeta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_fkPaisTarjeta", DbType="Int")]
		public System.Nullable<int> cliDA_fkPaisTarjeta
		{
			get
			{
				return this._cliDA_fkPaisTarjeta;
			}
			set
			{
				if ((this._cliDA_fkPaisTarjeta != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_fkPaisTarjeta = value;
                    this.SendPropertyChanged("cliDA_fkPaisTarjeta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_fkCiudadTarjeta", DbType="Int")]
		public System.Nullable<int> cliDA_fkCiudadTarjeta
		{
			get
			{
				return this._cliDA_fkCiudadTarjeta;
			}
			set
			{
				if ((this._cliDA_fkCiudadTarjeta != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_fkCiudadTarjeta = value;
                    this.SendPropertyChanged("cliDA_fkCiudadTarjeta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_TelefonoTarjeta", DbType="VarChar(MAX)")]
		public string cliDA_TelefonoTarjeta
		{
			get
			{
				return this._cliDA_TelefonoTarjeta;
			}
			set
			{
				if ((this._cliDA_TelefonoTarjeta != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_TelefonoTarjeta = value;
                    this.SendPropertyChanged("cliDA_TelefonoTarjeta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_EmailTarjeta", DbType="VarChar(MAX)")]
		public string cliDA_EmailTarjeta
		{
			get
			{
				return this._cliDA_EmailTarjeta;
			}
			set
			{
				if ((this._cliDA_EmailTarjeta != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_EmailTarjeta = value;
                    this.SendPropertyChanged("cliDA_EmailTarjeta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_fkDivisa", DbType="Int")]
		public System.Nullable<int> cliDA_fkDivisa
		{
			get
			{
				return this._cliDA_fkDivisa;
			}
			set
			{
				if ((this._cliDA_fkDivisa != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_fkDivisa = value;
                    this.SendPropertyChanged("cliDA_fkDivisa");
				}
			}
		}
		
		/// <summary>
		/// Stored as text, so the setter compares characters, not amounts: "10" and "10.0" count as
		/// a change, and no numeric format is checked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_Valor", DbType="VarChar(MAX)")]
		public string cliDA_Valor
		{
			get
			{
				return this._cliDA_Valor;
			}
			set
			{
				if ((this._cliDA_Valor != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_Valor = value;
                    this.SendPropertyChanged("cliDA_Valor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_Iva", DbType="VarChar(MAX)")]
		public string cliDA_Iva
		{
			get
			{
				return this._cliDA_Iva;
			}
			set
			{
				if ((this._cliDA_Iva != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_Iva = value;
                    this.SendPropertyChanged("cliDA_Iva");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_BaseIva", DbType="VarChar(MAX)")]
		public string cliDA_BaseIva
		{
			get
			{
				return this._cliDA_BaseIva;
			}
			set
			{
				if ((this._cliDA_BaseIva != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_BaseIva = value;
                    this.SendPropertyChanged("cliDA_BaseIva");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_FechaInicio", DbType="DateTime")]
		public System.Nullable<System.DateTime> cliDA_FechaInicio
		{
			get
			{
				return this._cliDA_FechaInicio;
			}
			set
			{
				if ((this._cliDA_FechaInicio != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_FechaInicio = value;
                    this.SendPropertyChanged("cliDA_FechaInicio");
				}
			}
		}
		
		/// <summary>
		/// Nullable int like cliDA_NumCuotas, with no range check, so 0 or negative values are
		/// stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliDA_CadaDias", DbType="Int")]
		public System.Nullable<int> cliDA_CadaDias
		{
			get
			{
				return this._cliDA_CadaDias;
			}
			set
			{
				if ((this._cliDA_CadaDias != value))
				{
                    this.SendPropertyChanging();
					this._cliDA_CadaDias = value;
                    this.SendPropertyChanged("cliDA_CadaDias");
				}
			}
		}
		
		/// <summary>
		/// Required int but not a key in this mapping, so LINQ to SQL treats rows with the same
		/// cliDA_identifi and different cdgimnasio as the same entity.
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
                    this.SendPropertyChanging();
					this._cdgimnasio = value;
                    this.SendPropertyChanged("cdgimnasio");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called by every setter before the assignment. With no handler attached it does nothing,
		/// and the arguments always carry an empty name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after the assignment with the setter's literal property name, so renaming a
		/// property without updating its string would leave listeners receiving the old name.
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
