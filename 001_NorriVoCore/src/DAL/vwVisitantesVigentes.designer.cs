#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwVisitantesVigentes")]
	public class vwVisitantesVigentes
	{
		
		private double _cli_identifi;
		
		private System.Nullable<int> _cli_tipo_identifi;
		
		private string _cli_nombres;
		
		private string _cli_primer_apellido;
		
		private string _cli_segundo_apellido;
		
		private System.Nullable<System.DateTime> _cli_fecha_ingreso;
		
		private System.Nullable<double> _cli_telefono;
		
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
		
		private System.Data.Linq.Binary _cli_foto;
		
		private System.Nullable<bool> _cli_bitEsInvitado;
		
		private System.Nullable<double> _cli_strIdInvita;
		
		private int _intId;
		
		private System.Nullable<bool> _bool_modificado_replica;

		public vwVisitantesVigentes()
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
				if ((this._cli_identifi != value))
				{
					this._cli_identifi = value;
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
				if ((this._cli_tipo_identifi != value))
				{
					this._cli_tipo_identifi = value;
				}
			}
		}
		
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
					this._cli_nombres = value;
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
					this._cli_primer_apellido = value;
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
					this._cli_segundo_apellido = value;
				}
			}
		}
		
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
					this._cli_fecha_ingreso = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_telefono", DbType="Float")]
		public System.Nullable<double> cli_telefono
		{
			get
			{
				return this._cli_telefono;
			}
			set
			{
				if ((this._cli_telefono != value))
				{
					this._cli_telefono = value;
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
					this._cli_direccion = value;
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
					this._cli_email = value;
				}
			}
		}
		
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
					this._cli_cortesia = value;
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
					this._cli_entrar_conocer = value;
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
					this._cli_entro_cortesia = value;
				}
			}
		}
		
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
					this._cli_fecha_entrada_cortesia = value;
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
					this._cli_como_supo = value;
				}
			}
		}
		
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
					this._cli_modificado = value;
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
					this._cli_sede = value;
				}
			}
		}
		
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
					this._cli_intfkSucursal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_foto", DbType="Image", CanBeNull=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Data.Linq.Binary cli_foto
		{
			get
			{
				return this._cli_foto;
			}
			set
			{
				if ((this._cli_foto != value))
				{
					this._cli_foto = value;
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
					this._cli_bitEsInvitado = value;
				}
			}
		}
		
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
					this._cli_strIdInvita = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intId", AutoSync=global::System.Data.Linq.Mapping.AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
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
					this._intId = value;
				}
			}
		}
		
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
					this._bool_modificado_replica = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
