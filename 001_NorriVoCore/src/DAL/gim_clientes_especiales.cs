/*
 * Maps one row of the dbo.gim_clientes_especiales table to a LINQ to SQL entity holding a client's
 * identity, contact details, courtesy-visit flags, branch, photo, replication markers and audit
 * fields. Each column is a private field exposed through a property whose setter skips equal
 * values. When the value does change, the setter raises PropertyChanging, stores the value, then
 * raises PropertyChanged with the property name, so a listening change tracker can see the old
 * state first. Nullable columns use Nullable<T> or reference types, while NOT NULL columns use
 * plain value types or strings marked CanBeNull=false. The primary key is the database-generated
 * Id, not the client identification number.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_clientes_especiales")]
	public class gim_clientes_especiales : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One empty-name args object is shared by all PropertyChanging raises for this type, so
		/// raising the event never allocates and never names the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The identification number is stored as a SQL Float mapped to double, which represents
		/// integers exactly only up to 2^53 (9,007,199,254,740,992); larger digit strings would be
		/// rounded. It is NOT NULL but not the key, so this mapping does not prevent two rows
		/// sharing a value.
		/// </summary>
		private double _cli_identifi;
		
		/// <summary>
		/// Nullable&lt;int&gt; lets the Int column be NULL; an unset value stays null rather than
		/// 0.
		/// </summary>
		private System.Nullable<int> _cli_tipo_identifi;
		
		private string _cli_nombres;
		
		private string _cli_primer_apellido;
		
		private string _cli_segundo_apellido;
		
		private System.Nullable<System.DateTime> _cli_fecha_ingreso;
		
		private string _cli_telefono;
		
		private string _cli_direccion;
		
		private string _cli_email;
		
		private bool _cli_cortesia;
		
		private bool _cli_entrar_conocer;
		
		private bool _cli_entro_cortesia;
		
		private System.Nullable<System.DateTime> _cli_fecha_entrada_cortesia;
		
		private string _cli_como_supo;
		
		private int _cli_modificado;
		
		private System.Nullable<int> _cli_sede;
		
		private System.Nullable<int> _cli_intfkSucursal;
		
		/// <summary>
		/// Binary wraps the bytes of an Image column; null means no photo stored.
		/// </summary>
		private System.Data.Linq.Binary _cli_foto;
		
		private System.Nullable<bool> _cli_bitEsInvitado;
		
		private System.Nullable<double> _cli_strIdInvita;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private string _bits_replica;
		
		private int _cdgimnasio;
		
		private string _cli_comercial;
		
		private System.Nullable<bool> _cli_envioemail;
		
		private System.Nullable<bool> _cli_envioSMS;
		
		private System.Nullable<System.DateTime> _cli_dtmDateBorn;
		
		private System.Nullable<int> _cli_Genre;
		
		private int _Id;
		
		private System.Nullable<int> _cli_intEPS;
		
		private string _cli_CreatedUser;
		
		private System.Nullable<System.DateTime> _cli_ModifiedDate;
		
		private string _cli_ModifiedUser;
		
		private System.Nullable<bool> _cli_EntryFingerprint;
		
		private System.Nullable<bool> _bitCarnetdevacunaciondeCOVID19;
		
        private System.Data.Linq.Binary _IMGCarnetdevacunaciondeCOVID19;

		public gim_clientes_especiales()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifi", DbType="Float NOT NULL")]
		public double cli_identifi
		{
			get
			{
				return this._cli_identifi;
			}
			set
			{
				// Comparing doubles with != means NaN always counts as a change, since NaN != NaN
				// is true; any other repeated value raises no events.
				if ((this._cli_identifi != value))
				{
					this.SendPropertyChanging();
					this._cli_identifi = value;
					this.SendPropertyChanged("cli_identifi");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_tipo_identifi", DbType="Int")]
		public System.Nullable<int> cli_tipo_identifi
		{
			get
			{
				return this._cli_tipo_identifi;
			}
			set
			{
				// Nullable comparison treats null and null as equal, while null and 5 differ, so
				// clearing an already-null field raises nothing but setting 5 over null raises
				// both events.
				if ((this._cli_tipo_identifi != value))
				{
					this.SendPropertyChanging();
					this._cli_tipo_identifi = value;
					this.SendPropertyChanged("cli_tipo_identifi");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false declares this string column as non-nullable, up to 50 characters; the
		/// property itself accepts null, so the check falls to the database when the row is
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_nombres", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string cli_nombres
		{
			get
			{
				return this._cli_nombres;
			}
			set
			{
				if ((this._cli_nombres != value))
				{
					this.SendPropertyChanging();
					this._cli_nombres = value;
					this.SendPropertyChanged("cli_nombres");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_primer_apellido", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string cli_primer_apellido
		{
			get
			{
				return this._cli_primer_apellido;
			}
			set
			{
				if ((this._cli_primer_apellido != value))
				{
					this.SendPropertyChanging();
					this._cli_primer_apellido = value;
					this.SendPropertyChanged("cli_primer_apellido");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_segundo_apellido", DbType="VarChar(50)")]
		public string cli_segundo_apellido
		{
			get
			{
				return this._cli_segundo_apellido;
			}
			set
			{
				if ((this._cli_segundo_apellido != value))
				{
					this.SendPropertyChanging();
					this._cli_segundo_apellido = value;
					this.SendPropertyChanged("cli_segundo_apellido");
				}
			}
		}
		
		/// <summary>
		/// SmallDateTime holds dates only between 1900-01-01 and 2079-06-06 and keeps minute
		/// precision, so a value such as 10:15:40 is stored rounded to the nearest minute.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fecha_ingreso", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> cli_fecha_ingreso
		{
			get
			{
				return this._cli_fecha_ingreso;
			}
			set
			{
				if ((this._cli_fecha_ingreso != value))
				{
					this.SendPropertyChanging();
					this._cli_fecha_ingreso = value;
					this.SendPropertyChanged("cli_fecha_ingreso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_telefono", DbType="VarChar(100)")]
		public string cli_telefono
		{
			get
			{
				return this._cli_telefono;
			}
			set
			{
				if ((this._cli_telefono != value))
				{
					this.SendPropertyChanging();
					this._cli_telefono = value;
					this.SendPropertyChanged("cli_telefono");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_direccion", DbType="VarChar(500)")]
		public string cli_direccion
		{
			get
			{
				return this._cli_direccion;
			}
			set
			{
				if ((this._cli_direccion != value))
				{
					this.SendPropertyChanging();
					this._cli_direccion = value;
					this.SendPropertyChanged("cli_direccion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_email", DbType="VarChar(500)")]
		public string cli_email
		{
			get
			{
				return this._cli_email;
			}
			set
			{
				if ((this._cli_email != value))
				{
					this.SendPropertyChanging();
					this._cli_email = value;
					this.SendPropertyChanged("cli_email");
				}
			}
		}
		
		/// <summary>
		/// This Bit NOT NULL column maps to a plain bool, so an unset entity writes false. The same
		/// applies to cli_entrar_conocer and cli_entro_cortesia.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_cortesia", DbType="Bit NOT NULL")]
		public bool cli_cortesia
		{
			get
			{
				return this._cli_cortesia;
			}
			set
			{
				if ((this._cli_cortesia != value))
				{
					this.SendPropertyChanging();
					this._cli_cortesia = value;
					this.SendPropertyChanged("cli_cortesia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_entrar_conocer", DbType="Bit NOT NULL")]
		public bool cli_entrar_conocer
		{
			get
			{
				return this._cli_entrar_conocer;
			}
			set
			{
				if ((this._cli_entrar_conocer != value))
				{
					this.SendPropertyChanging();
					this._cli_entrar_conocer = value;
					this.SendPropertyChanged("cli_entrar_conocer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_entro_cortesia", DbType="Bit NOT NULL")]
		public bool cli_entro_cortesia
		{
			get
			{
				return this._cli_entro_cortesia;
			}
			set
			{
				if ((this._cli_entro_cortesia != value))
				{
					this.SendPropertyChanging();
					this._cli_entro_cortesia = value;
					this.SendPropertyChanged("cli_entro_cortesia");
				}
			}
		}
		
		/// <summary>
		/// The date of the courtesy entry is nullable independently of the cli_entro_cortesia flag;
		/// nothing in this class keeps the two consistent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fecha_entrada_cortesia", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> cli_fecha_entrada_cortesia
		{
			get
			{
				return this._cli_fecha_entrada_cortesia;
			}
			set
			{
				if ((this._cli_fecha_entrada_cortesia != value))
				{
					this.SendPropertyChanging();
					this._cli_fecha_entrada_cortesia = value;
					this.SendPropertyChanged("cli_fecha_entrada_cortesia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_como_supo", DbType="VarChar(500)")]
		public string cli_como_supo
		{
			get
			{
				return this._cli_como_supo;
			}
			set
			{
				if ((this._cli_como_supo != value))
				{
					this.SendPropertyChanging();
					this._cli_como_supo = value;
					this.SendPropertyChanged("cli_como_supo");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL maps to a plain int, so 0 is written when it is never assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_modificado", DbType="Int NOT NULL")]
		public int cli_modificado
		{
			get
			{
				return this._cli_modificado;
			}
			set
			{
				if ((this._cli_modificado != value))
				{
					this.SendPropertyChanging();
					this._cli_modificado = value;
					this.SendPropertyChanged("cli_modificado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_sede", DbType="Int")]
		public System.Nullable<int> cli_sede
		{
			get
			{
				return this._cli_sede;
			}
			set
			{
				if ((this._cli_sede != value))
				{
					this.SendPropertyChanging();
					this._cli_sede = value;
					this.SendPropertyChanged("cli_sede");
				}
			}
		}
		
		/// <summary>
		/// The branch column is nullable here, unlike the NOT NULL cdgimnasio below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intfkSucursal", DbType="Int")]
		public System.Nullable<int> cli_intfkSucursal
		{
			get
			{
				return this._cli_intfkSucursal;
			}
			set
			{
				if ((this._cli_intfkSucursal != value))
				{
					this.SendPropertyChanging();
					this._cli_intfkSucursal = value;
					this.SendPropertyChanged("cli_intfkSucursal");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves the photo out of the optimistic-concurrency comparison on
		/// update and delete, so only the other columns decide whether a concurrent edit is
		/// detected. CanBeNull=true allows a row without a photo.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_foto", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary cli_foto
		{
			get
			{
				return this._cli_foto;
			}
			set
			{
				// Binary's != compares contents, so assigning a new Binary that holds the same
				// bytes raises no events.
				if ((this._cli_foto != value))
				{
					this.SendPropertyChanging();
					this._cli_foto = value;
					this.SendPropertyChanged("cli_foto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_bitEsInvitado", DbType="Bit")]
		public System.Nullable<bool> cli_bitEsInvitado
		{
			get
			{
				return this._cli_bitEsInvitado;
			}
			set
			{
				if ((this._cli_bitEsInvitado != value))
				{
					this.SendPropertyChanging();
					this._cli_bitEsInvitado = value;
					this.SendPropertyChanged("cli_bitEsInvitado");
				}
			}
		}
		
		/// <summary>
		/// Despite the str in its name, this column is a nullable Float mapped to double, with the
		/// same 2^53 exact-integer limit as cli_identifi.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_strIdInvita", DbType="Float")]
		public System.Nullable<double> cli_strIdInvita
		{
			get
			{
				return this._cli_strIdInvita;
			}
			set
			{
				if ((this._cli_strIdInvita != value))
				{
					this.SendPropertyChanging();
					this._cli_strIdInvita = value;
					this.SendPropertyChanged("cli_strIdInvita");
				}
			}
		}
		
		/// <summary>
		/// This nullable flag travels with bits_replica below; the class only stores both and
		/// applies no rule linking them.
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
		/// This NOT NULL column has no default in this class, so bits_replica must be assigned a
		/// string of at most 50 characters before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string bits_replica
		{
			get
			{
				return this._bits_replica;
			}
			set
			{
				if ((this._bits_replica != value))
				{
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL, so 0 is written when cdgimnasio is never assigned.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_comercial", DbType="VarChar(15)")]
		public string cli_comercial
		{
			get
			{
				return this._cli_comercial;
			}
			set
			{
				if ((this._cli_comercial != value))
				{
					this.SendPropertyChanging();
					this._cli_comercial = value;
					this.SendPropertyChanged("cli_comercial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_envioemail", DbType="Bit")]
		public System.Nullable<bool> cli_envioemail
		{
			get
			{
				return this._cli_envioemail;
			}
			set
			{
				if ((this._cli_envioemail != value))
				{
					this.SendPropertyChanging();
					this._cli_envioemail = value;
					this.SendPropertyChanged("cli_envioemail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_envioSMS", DbType="Bit")]
		public System.Nullable<bool> cli_envioSMS
		{
			get
			{
				return this._cli_envioSMS;
			}
			set
			{
				if ((this._cli_envioSMS != value))
				{
					this.SendPropertyChanging();
					this._cli_envioSMS = value;
					this.SendPropertyChanged("cli_envioSMS");
				}
			}
		}
		
		/// <summary>
		/// This uses full DateTime rather than SmallDateTime, so it keeps seconds, but like every
		/// SQL datetime it cannot go before 1753.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_dtmDateBorn", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_dtmDateBorn
		{
			get
			{
				return this._cli_dtmDateBorn;
			}
			set
			{
				if ((this._cli_dtmDateBorn != value))
				{
					this.SendPropertyChanging();
					this._cli_dtmDateBorn = value;
					this.SendPropertyChanged("cli_dtmDateBorn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_Genre", DbType="Int")]
		public System.Nullable<int> cli_Genre
		{
			get
			{
				return this._cli_Genre;
			}
			set
			{
				if ((this._cli_Genre != value))
				{
					this.SendPropertyChanging();
					this._cli_Genre = value;
					this.SendPropertyChanged("cli_Genre");
				}
			}
		}
		
		/// <summary>
		/// The surrogate primary key is produced by the identity column. It is not sent on insert,
		/// and AutoSync.OnInsert copies the generated value back into this property afterwards,
		/// overwriting anything set earlier.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intEPS", DbType="Int")]
		public System.Nullable<int> cli_intEPS
		{
			get
			{
				return this._cli_intEPS;
			}
			set
			{
				if ((this._cli_intEPS != value))
				{
					this.SendPropertyChanging();
					this._cli_intEPS = value;
					this.SendPropertyChanged("cli_intEPS");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_CreatedUser", DbType="VarChar(50)")]
		public string cli_CreatedUser
		{
			get
			{
				return this._cli_CreatedUser;
			}
			set
			{
				if ((this._cli_CreatedUser != value))
				{
					this.SendPropertyChanging();
					this._cli_CreatedUser = value;
					this.SendPropertyChanged("cli_CreatedUser");
				}
			}
		}
		
		/// <summary>
		/// Audit timestamp stored as full DateTime; like cli_ModifiedUser, it is only stored here
		/// and not filled in automatically by this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_ModifiedDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_ModifiedDate
		{
			get
			{
				return this._cli_ModifiedDate;
			}
			set
			{
				if ((this._cli_ModifiedDate != value))
				{
					this.SendPropertyChanging();
					this._cli_ModifiedDate = value;
					this.SendPropertyChanged("cli_ModifiedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_ModifiedUser", DbType="VarChar(50)")]
		public string cli_ModifiedUser
		{
			get
			{
				return this._cli_ModifiedUser;
			}
			set
			{
				if ((this._cli_ModifiedUser != value))
				{
					this.SendPropertyChanging();
					this._cli_ModifiedUser = value;
					this.SendPropertyChanged("cli_ModifiedUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_EntryFingerprint", DbType="Bit")]
		public System.Nullable<bool> cli_EntryFingerprint
		{
			get
			{
				return this._cli_EntryFingerprint;
			}
			set
			{
				if ((this._cli_EntryFingerprint != value))
				{
					this.SendPropertyChanging();
					this._cli_EntryFingerprint = value;
					this.SendPropertyChanged("cli_EntryFingerprint");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCarnetdevacunaciondeCOVID19", DbType="Bit")]
		public System.Nullable<bool> bitCarnetdevacunaciondeCOVID19
		{
			get
			{
				return this._bitCarnetdevacunaciondeCOVID19;
			}
			set
			{
				if ((this._bitCarnetdevacunaciondeCOVID19 != value))
				{
					this.SendPropertyChanging();
					this._bitCarnetdevacunaciondeCOVID19 = value;
					this.SendPropertyChanged("bitCarnetdevacunaciondeCOVID19");
				}
			}
		}

        /// <summary>
        /// Same mapping as cli_foto: a nullable Image column kept out of concurrency checks by
        /// UpdateCheck.Never, so it never adds to the WHERE clause of an update.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IMGCarnetdevacunaciondeCOVID19", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary IMGCarnetdevacunaciondeCOVID19
		{
			get
			{
				return this._IMGCarnetdevacunaciondeCOVID19;
			}
			set
			{
				if ((this._IMGCarnetdevacunaciondeCOVID19 != value))
				{
					this.SendPropertyChanging();
					this._IMGCarnetdevacunaciondeCOVID19 = value;
					this.SendPropertyChanged("IMGCarnetdevacunaciondeCOVID19");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Invoked by every setter before its field is written; it does nothing when there are no
		/// subscribers.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new args on each call carrying the name passed by the setter, for example
		/// "cli_email", so listeners learn which column changed.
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
