/*
 * Maps one row of dbo.gim_servidor_correo, keyed by cdgimnasio, to an object for LINQ to SQL. The
 * row is a flat record of string, int and bool columns. Every column property uses the same setter
 * sequence: compare with the stored value, call the OnXChanging hook, raise PropertyChanging,
 * write the field, raise PropertyChanged with the property name, then call the OnXChanged hook. A
 * DataContext and data binding listen to those two events, so the order matters: the tracker has
 * to hear of a change before the field is overwritten. When rows are loaded, LINQ to SQL fills the
 * backing fields named in each Storage setting directly, so no hook or event runs then.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_servidor_correo")]
	public partial class gim_servidor_correo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Every property and every entity of this type shares one args instance with an empty
		/// property name. PropertyChanging listeners therefore learn only that this object is about
		/// to change, not which member. That is enough for a change tracker, which only needs to
		/// copy the original values before the first write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _bits_replica;
		
		private int _cdgimnasio;
		
		private System.Nullable<int> _int_codigoPFM;
		
		private bool _sc_bitInactivo;
		
		private bool _sc_bool_modificado;
		
		/// <summary>
		/// _sc_intContEnvios and _sc_intLimiteEnvioMasivo are plain NOT NULL ints. Nothing in this
		/// class relates one to the other or stops either from going negative, so any limit check
		/// lives in the code that reads them.
		/// </summary>
		private int _sc_intContEnvios;
		
		private int _sc_intLimiteEnvioMasivo;
		
		private int _sc_intPriority;
		
		/// <summary>
		/// The string settings below map NVarChar(MAX) columns and are stored exactly as given;
		/// this class does no trimming, length check or encoding.
		/// </summary>
		private string _sc_ModCom_confenv_MAIL_apiKey;
		
		private string _sc_ModCom_confenv_MAIL_login;
		
		private System.Nullable<int> _sc_ModCom_confenv_MAIL_mailboxFromId;
		
		private System.Nullable<int> _sc_ModCom_confenv_MAIL_mailboxReplyId;
		
		private System.Nullable<int> _sc_ModCom_confenv_MAIL_mailboxReportId;
		
		private System.Nullable<int> _sc_ModCom_confenv_MAIL_packageId;
		
		private string _sc_ModCom_confenv_MAIL_pwd;
		
		private string _sc_ModCom_confenv_MAIL_URL;
		
		/// <summary>
		/// Nullable ints such as this one read back as null when the column is NULL, which is
		/// distinct from a stored 0.
		/// </summary>
		private System.Nullable<int> _sc_ModCom_confenv_SMS_codigopais;
		
		private string _sc_ModCom_confenv_SMS_login;
		
		private string _sc_ModCom_confenv_SMS_pwd;
		
		private string _sc_Password;
		
		private int _sc_Puerto;
		
		private string _sc_ServidorSMTP;
		
		private string _sc_txtRemitente;
		
		private string _sc_Usuario;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hooks for other parts of this partial class. A partial method that has no body
    /// anywhere is removed together with its calls and their arguments, so an unimplemented hook
    /// costs nothing.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Each Changing hook receives the incoming value while the property still returns the old one.
    /// If a hook throws, the field stays unchanged and no event is raised.
    /// </summary>
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Onint_codigoPFMChanging(System.Nullable<int> value);
    partial void Onint_codigoPFMChanged();
    partial void Onsc_bitInactivoChanging(bool value);
    partial void Onsc_bitInactivoChanged();
    partial void Onsc_bool_modificadoChanging(bool value);
    partial void Onsc_bool_modificadoChanged();
    partial void Onsc_intContEnviosChanging(int value);
    partial void Onsc_intContEnviosChanged();
    partial void Onsc_intLimiteEnvioMasivoChanging(int value);
    partial void Onsc_intLimiteEnvioMasivoChanged();
    partial void Onsc_intPriorityChanging(int value);
    partial void Onsc_intPriorityChanged();
    partial void Onsc_ModCom_confenv_MAIL_apiKeyChanging(string value);
    partial void Onsc_ModCom_confenv_MAIL_apiKeyChanged();
    partial void Onsc_ModCom_confenv_MAIL_loginChanging(string value);
    partial void Onsc_ModCom_confenv_MAIL_loginChanged();
    partial void Onsc_ModCom_confenv_MAIL_mailboxFromIdChanging(System.Nullable<int> value);
    partial void Onsc_ModCom_confenv_MAIL_mailboxFromIdChanged();
    partial void Onsc_ModCom_confenv_MAIL_mailboxReplyIdChanging(System.Nullable<int> value);
    partial void Onsc_ModCom_confenv_MAIL_mailboxReplyIdChanged();
    partial void Onsc_ModCom_confenv_MAIL_mailboxReportIdChanging(System.Nullable<int> value);
    partial void Onsc_ModCom_confenv_MAIL_mailboxReportIdChanged();
    partial void Onsc_ModCom_confenv_MAIL_packageIdChanging(System.Nullable<int> value);
    partial void Onsc_ModCom_confenv_MAIL_packageIdChanged();
    partial void Onsc_ModCom_confenv_MAIL_pwdChanging(string value);
    partial void Onsc_ModCom_confenv_MAIL_pwdChanged();
    partial void Onsc_ModCom_confenv_MAIL_URLChanging(string value);
    partial void Onsc_ModCom_confenv_MAIL_URLChanged();
    partial void Onsc_ModCom_confenv_SMS_codigopaisChanging(System.Nullable<int> value);
    partial void Onsc_ModCom_confenv_SMS_codigopaisChanged();
    partial void Onsc_ModCom_confenv_SMS_loginChanging(string value);
    partial void Onsc_ModCom_confenv_SMS_loginChanged();
    partial void Onsc_ModCom_confenv_SMS_pwdChanging(string value);
    partial void Onsc_ModCom_confenv_SMS_pwdChanged();
    partial void Onsc_PasswordChanging(string value);
    partial void Onsc_PasswordChanged();
    partial void Onsc_PuertoChanging(int value);
    partial void Onsc_PuertoChanged();
    partial void Onsc_ServidorSMTPChanging(string value);
    partial void Onsc_ServidorSMTPChanged();
    partial void Onsc_txtRemitenteChanging(string value);
    partial void Onsc_txtRemitenteChanged();
    partial void Onsc_UsuarioChanging(string value);
    partial void Onsc_UsuarioChanged();
    #endregion
		
		/// <summary>
		/// The fields start with CLR defaults: null for strings and nullable ints, 0 for ints,
		/// false for bools. OnCreated is where another partial part can set different defaults. It
		/// also runs when LINQ to SQL builds an entity for a loaded row, before the fields are
		/// filled.
		/// </summary>
		public gim_servidor_correo()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Storage names the backing field, so LINQ to SQL reads and writes _bits_replica directly
		/// when it materializes or reads back a row, bypassing this setter and its events. Because
		/// the NVarChar(MAX) column is not NOT NULL, a database NULL arrives as a null string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="NVarChar(MAX)")]
		public string bits_replica
		{
			get
			{
				return this._bits_replica;
			}
			set
			{
				// String != compares contents, so assigning an equal string does nothing: no
				// events fire and no change is recorded. Null and an empty string count as
				// different values. Every setter below repeats this check.
				if ((this._bits_replica != value))
				{
					this.Onbits_replicaChanging(value);
					// The tracker is told before the field is overwritten so it can still copy the
					// old value. If this line were moved after the assignment, the original value
					// would be lost to the tracker.
					this.SendPropertyChanging();
					this._bits_replica = value;
					// The literal must match the property name exactly, because bindings look
					// properties up by it. Renaming the property means updating both.
					this.SendPropertyChanged("bits_replica");
					// The Changed hook runs last, after listeners have seen the new value, so any
					// work done there sees the field already updated.
					this.Onbits_replicaChanged();
				}
			}
		}
		
		/// <summary>
		/// This primary key is not database generated. The caller supplies cdgimnasio, and a new
		/// entity holds 0 until then. LINQ to SQL uses the key as the row identity, so set it
		/// before the entity is inserted or attached rather than changing it afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		
		/// <summary>
		/// Nullable&lt;int&gt; maps the nullable Int column. The setter's != is lifted, so null to
		/// 5 or 5 to null raises events, while null to null does not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_codigoPFM", DbType="Int")]
		public System.Nullable<int> int_codigoPFM
		{
			get
			{
				return this._int_codigoPFM;
			}
			set
			{
				if ((this._int_codigoPFM != value))
				{
					this.Onint_codigoPFMChanging(value);
					this.SendPropertyChanging();
					this._int_codigoPFM = value;
					this.SendPropertyChanged("int_codigoPFM");
					this.Onint_codigoPFMChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a plain bool, so a new entity starts as false and a loaded row is
		/// always true or false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_bitInactivo", DbType="Bit NOT NULL")]
		public bool sc_bitInactivo
		{
			get
			{
				return this._sc_bitInactivo;
			}
			set
			{
				if ((this._sc_bitInactivo != value))
				{
					this.Onsc_bitInactivoChanging(value);
					this.SendPropertyChanging();
					this._sc_bitInactivo = value;
					this.SendPropertyChanged("sc_bitInactivo");
					this.Onsc_bitInactivoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_bool_modificado", DbType="Bit NOT NULL")]
		public bool sc_bool_modificado
		{
			get
			{
				return this._sc_bool_modificado;
			}
			set
			{
				// sc_bool_modificado is an ordinary mapped column. Setting it raises the same
				// events as any other column and has no special role in LINQ to SQL change
				// tracking, which follows the events alone.
				if ((this._sc_bool_modificado != value))
				{
					this.Onsc_bool_modificadoChanging(value);
					this.SendPropertyChanging();
					this._sc_bool_modificado = value;
					this.SendPropertyChanged("sc_bool_modificado");
					this.Onsc_bool_modificadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_intContEnvios", DbType="Int NOT NULL")]
		public int sc_intContEnvios
		{
			get
			{
				return this._sc_intContEnvios;
			}
			// Example: if the stored value is 3, setting 3 stops at this check. Setting 4 calls
			// Onsc_intContEnviosChanging(4), raises both events and leaves 4 stored.
			set
			{
				if ((this._sc_intContEnvios != value))
				{
					this.Onsc_intContEnviosChanging(value);
					this.SendPropertyChanging();
					this._sc_intContEnvios = value;
					this.SendPropertyChanged("sc_intContEnvios");
					this.Onsc_intContEnviosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_intLimiteEnvioMasivo", DbType="Int NOT NULL")]
		public int sc_intLimiteEnvioMasivo
		{
			get
			{
				return this._sc_intLimiteEnvioMasivo;
			}
			set
			{
				if ((this._sc_intLimiteEnvioMasivo != value))
				{
					this.Onsc_intLimiteEnvioMasivoChanging(value);
					this.SendPropertyChanging();
					this._sc_intLimiteEnvioMasivo = value;
					this.SendPropertyChanged("sc_intLimiteEnvioMasivo");
					this.Onsc_intLimiteEnvioMasivoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_intPriority", DbType="Int NOT NULL")]
		public int sc_intPriority
		{
			get
			{
				return this._sc_intPriority;
			}
			set
			{
				if ((this._sc_intPriority != value))
				{
					this.Onsc_intPriorityChanging(value);
					this.SendPropertyChanging();
					this._sc_intPriority = value;
					this.SendPropertyChanged("sc_intPriority");
					this.Onsc_intPriorityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_MAIL_apiKey", DbType="NVarChar(MAX)")]
		public string sc_ModCom_confenv_MAIL_apiKey
		{
			get
			{
				return this._sc_ModCom_confenv_MAIL_apiKey;
			}
			set
			{
				if ((this._sc_ModCom_confenv_MAIL_apiKey != value))
				{
					this.Onsc_ModCom_confenv_MAIL_apiKeyChanging(value);
					this.SendPropertyChanging();
					this._sc_ModCom_confenv_MAIL_apiKey = value;
					this.SendPropertyChanged("sc_ModCom_confenv_MAIL_apiKey");
					this.Onsc_ModCom_confenv_MAIL_apiKeyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_MAIL_login", DbType="NVarChar(MAX)")]
		public string sc_ModCom_confenv_MAIL_login
		{
			get
			{
				return this._sc_ModCom_confenv_MAIL_login;
			}
			set
			{
				if ((this._sc_ModCom_confenv_MAIL_login != value))
				{
					this.Onsc_ModCom_confenv_MAIL_loginChanging(value);
					this.SendPropertyChanging();
					this._sc_ModCom_confenv_MAIL_login = value;
					this.SendPropertyChanged("sc_ModCom_confenv_MAIL_login");
					this.Onsc_ModCom_confenv_MAIL_loginChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_MAIL_mailboxFromId", DbType="Int")]
		public System.Nullable<int> sc_ModCom_confenv_MAIL_mailboxFromId
		{
			get
			{
				return this._sc_ModCom_confenv_MAIL_mailboxFromId;
			}
			set
			{
				if ((this._sc_ModCom_confenv_MAIL_mailboxFromId != value))
				{
					this.Onsc_ModCom_confenv_MAIL_mailboxFromIdChanging(value);
					this.SendPropertyChanging();
					this._sc_ModCom_confenv_MAIL_mailboxFromId = value;
					this.SendPropertyChanged("sc_ModCom_confenv_MAIL_mailboxFromId");
					this.Onsc_ModCom_confenv_MAIL_mailboxFromIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_MAIL_mailboxReplyId", DbType="Int")]
		public System.Nullable<int> sc_ModCom_confenv_MAIL_mailboxReplyId
		{
			get
			{
				return this._sc_ModCom_confenv_MAIL_mailboxReplyId;
			}
			set
			{
				if ((this._sc_ModCom_confenv_MAIL_mailboxReplyId != value))
				{
					this.Onsc_ModCom_confenv_MAIL_mailboxReplyIdChanging(value);
					this.SendPropertyChanging();
					this._sc_ModCom_confenv_MAIL_mailboxReplyId = value;
					this.SendPropertyChanged("sc_ModCom_confenv_MAIL_mailboxReplyId");
					this.Onsc_ModCom_confenv_MAIL_mailboxReplyIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_MAIL_mailboxReportId", DbType="Int")]
		public System.Nullable<int> sc_ModCom_confenv_MAIL_mailboxReportId
		{
			get
			{
				return this._sc_ModCom_confenv_MAIL_mailboxReportId;
			}
			set
			{
				if ((this._sc_ModCom_confenv_MAIL_mailboxReportId != value))
				{
					this.Onsc_ModCom_confenv_MAIL_mailboxReportIdChanging(value);
					this.SendPropertyChanging();
					this._sc_ModCom_confenv_MAIL_mailboxReportId = value;
					this.SendPropertyChanged("sc_ModCom_confenv_MAIL_mailboxReportId");
					this.Onsc_ModCom_confenv_MAIL_mailboxReportIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_MAIL_packageId", DbType="Int")]
		public System.Nullable<int> sc_ModCom_confenv_MAIL_packageId
		{
			get
			{
				return this._sc_ModCom_confenv_MAIL_packageId;
			}
			set
			{
				if ((this._sc_ModCom_confenv_MAIL_packageId != value))
				{
					this.Onsc_ModCom_confenv_MAIL_packageIdChanging(value);
					this.SendPropertyChanging();
					this._sc_ModCom_confenv_MAIL_packageId = value;
					this.SendPropertyChanged("sc_ModCom_confenv_MAIL_packageId");
					this.Onsc_ModCom_confenv_MAIL_packageIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_MAIL_pwd", DbType="NVarChar(MAX)")]
		public string sc_ModCom_confenv_MAIL_pwd
		{
			get
			{
				return this._sc_ModCom_confenv_MAIL_pwd;
			}
			set
			{
				if ((this._sc_ModCom_confenv_MAIL_pwd != value))
				{
					this.Onsc_ModCom_confenv_MAIL_pwdChanging(value);
					this.SendPropertyChanging();
					this._sc_ModCom_confenv_MAIL_pwd = value;
					this.SendPropertyChanged("sc_ModCom_confenv_MAIL_pwd");
					this.Onsc_ModCom_confenv_MAIL_pwdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_MAIL_URL", DbType="NVarChar(MAX)")]
		public string sc_ModCom_confenv_MAIL_URL
		{
			get
			{
				return this._sc_ModCom_confenv_MAIL_URL;
			}
			set
			{
				if ((this._sc_ModCom_confenv_MAIL_URL != value))
				{
					this.Onsc_ModCom_confenv_MAIL_URLChanging(value);
					this.SendPropertyChanging();
					this._sc_ModCom_confenv_MAIL_URL = value;
					this.SendPropertyChanged("sc_ModCom_confenv_MAIL_URL");
					this.Onsc_ModCom_confenv_MAIL_URLChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_SMS_codigopais", DbType="Int")]
		public System.Nullable<int> sc_ModCom_confenv_SMS_codigopais
		{
			get
			{
				return this._sc_ModCom_confenv_SMS_codigopais;
			}
			set
			{
				if ((this._sc_ModCom_confenv_SMS_codigopais != value))
				{
					this.Onsc_ModCom_confenv_SMS_codigopaisChanging(value);
					this.SendPropertyChanging();
					this._sc_ModCom_confenv_SMS_codigopais = value;
					this.SendPropertyChanged("sc_ModCom_confenv_SMS_codigopais");
					this.Onsc_ModCom_confenv_SMS_codigopaisChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_SMS_login", DbType="NVarChar(MAX)")]
		public string sc_ModCom_confenv_SMS_login
		{
			get
			{
				return this._sc_ModCom_confenv_SMS_login;
			}
			set
			{
				if ((this._sc_ModCom_confenv_SMS_login != value))
				{
					this.Onsc_ModCom_confenv_SMS_loginChanging(value);
					this.SendPropertyChanging();
					this._sc_ModCom_confenv_SMS_login = value;
					this.SendPropertyChanged("sc_ModCom_confenv_SMS_login");
					this.Onsc_ModCom_confenv_SMS_loginChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_SMS_pwd", DbType="NVarChar(MAX)")]
		public string sc_ModCom_confenv_SMS_pwd
		{
			get
			{
				return this._sc_ModCom_confenv_SMS_pwd;
			}
			set
			{
				if ((this._sc_ModCom_confenv_SMS_pwd != value))
				{
					this.Onsc_ModCom_confenv_SMS_pwdChanging(value);
					this.SendPropertyChanging();
					this._sc_ModCom_confenv_SMS_pwd = value;
					this.SendPropertyChanged("sc_ModCom_confenv_SMS_pwd");
					this.Onsc_ModCom_confenv_SMS_pwdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_Password", DbType="NVarChar(MAX)")]
		public string sc_Password
		{
			get
			{
				return this._sc_Password;
			}
			set
			{
				if ((this._sc_Password != value))
				{
					this.Onsc_PasswordChanging(value);
					this.SendPropertyChanging();
					this._sc_Password = value;
					this.SendPropertyChanged("sc_Password");
					this.Onsc_PasswordChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL with no range check here. A new entity holds 0, and any int, including a
		/// negative one, is accepted and sent to the database unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_Puerto", DbType="Int NOT NULL")]
		public int sc_Puerto
		{
			get
			{
				return this._sc_Puerto;
			}
			set
			{
				if ((this._sc_Puerto != value))
				{
					this.Onsc_PuertoChanging(value);
					this.SendPropertyChanging();
					this._sc_Puerto = value;
					this.SendPropertyChanged("sc_Puerto");
					this.Onsc_PuertoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ServidorSMTP", DbType="NVarChar(MAX)")]
		public string sc_ServidorSMTP
		{
			get
			{
				return this._sc_ServidorSMTP;
			}
			set
			{
				if ((this._sc_ServidorSMTP != value))
				{
					this.Onsc_ServidorSMTPChanging(value);
					this.SendPropertyChanging();
					this._sc_ServidorSMTP = value;
					this.SendPropertyChanged("sc_ServidorSMTP");
					this.Onsc_ServidorSMTPChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_txtRemitente", DbType="NVarChar(MAX)")]
		public string sc_txtRemitente
		{
			get
			{
				return this._sc_txtRemitente;
			}
			set
			{
				if ((this._sc_txtRemitente != value))
				{
					this.Onsc_txtRemitenteChanging(value);
					this.SendPropertyChanging();
					this._sc_txtRemitente = value;
					this.SendPropertyChanged("sc_txtRemitente");
					this.Onsc_txtRemitenteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_Usuario", DbType="NVarChar(MAX)")]
		public string sc_Usuario
		{
			get
			{
				return this._sc_Usuario;
			}
			set
			{
				if ((this._sc_Usuario != value))
				{
					this.Onsc_UsuarioChanging(value);
					this.SendPropertyChanging();
					this._sc_Usuario = value;
					this.SendPropertyChanged("sc_Usuario");
					this.Onsc_UsuarioChanged();
				}
			}
		}
		
		/// <summary>
		/// Every setter raises this event through SendPropertyChanging. A DataContext that tracks
		/// this entity subscribes here.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging with the shared args. With no subscriber, for example when the
		/// entity is not attached to any context, it does nothing. It is virtual so a subclass can
		/// intercept every column change in one place.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates fresh args on each call because, unlike the changing side, these listeners
		/// need the specific property name.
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
