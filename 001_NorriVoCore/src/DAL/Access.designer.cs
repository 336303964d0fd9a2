namespace NorriVo.Core.DAL {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_entradas_adicionales")]
	public class gim_entradas_adicionales
	{
		
		private int _adi_numero;
		
		private int _cdgimnasio;
		
		private string _adi_descripcion;
		
		private System.Nullable<System.DateTime> _adi_fecha;
		
		private System.Nullable<System.DateTime> _adi_hora;
		
		private int _adi_modificado;
		
		private short _adi_sucursal;
		
		private System.Nullable<bool> _bool_modificado_replica;

		public gim_entradas_adicionales()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_adi_numero", DbType="Int NOT NULL")]
		public int adi_numero
		{
			get
			{
				return this._adi_numero;
			}
			set
			{
				if ((this._adi_numero != value))
				{
							this._adi_numero = value;
				}
			}
		}
		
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
							this._cdgimnasio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_adi_descripcion", DbType="NVarChar(500)")]
		public string adi_descripcion
		{
			get
			{
				return this._adi_descripcion;
			}
			set
			{
				if ((this._adi_descripcion != value))
				{
							this._adi_descripcion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_adi_fecha", DbType="DateTime")]
		public System.Nullable<System.DateTime> adi_fecha
		{
			get
			{
				return this._adi_fecha;
			}
			set
			{
				if ((this._adi_fecha != value))
				{
							this._adi_fecha = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_adi_hora", DbType="DateTime")]
		public System.Nullable<System.DateTime> adi_hora
		{
			get
			{
				return this._adi_hora;
			}
			set
			{
				if ((this._adi_hora != value))
				{
							this._adi_hora = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_adi_modificado", DbType="Int NOT NULL")]
		public int adi_modificado
		{
			get
			{
				return this._adi_modificado;
			}
			set
			{
				if ((this._adi_modificado != value))
				{
							this._adi_modificado = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_adi_sucursal", DbType="SmallInt NOT NULL")]
		public short adi_sucursal
		{
			get
			{
				return this._adi_sucursal;
			}
			set
			{
				if ((this._adi_sucursal != value))
				{
							this._adi_sucursal = value;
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_entradas_usuarios_Historico")]
	public class gim_entradas_usuarios_Historico
	{
		
		private int _enusu_numero;
		
		private string _enusu_identifi;
		
		private System.Nullable<int> _enusu_plan;
		
		private System.Nullable<System.DateTime> _enusu_fecha_entrada;
		
		private System.Nullable<System.DateTime> _enusu_hora_entrada;
		
		private System.Nullable<System.DateTime> _enusu_fecha_salida;
		
		private System.Nullable<System.DateTime> _enusu_hora_salida;
		
		private short _enusu_sucursal;
		
		private System.Nullable<int> _enusu_modificado;
		
		private System.Nullable<int> _enusu_sede;
		
		private string _enusu_referenciacodigo;
		
		private string _enusu_referenciadesc;
		
		private string _enusu_strtipoventa;
		
		private System.Nullable<int> _enusu_intnumero;
		
		private System.Nullable<bool> _enusu_blnrestotiquete;
		
		private string _enusu_strconcepto;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private System.Nullable<bool> _enusu_modificado_TG;
		
		private string _bits_replica;

		private System.Nullable<int> _enusu_VisitId;

		public gim_entradas_usuarios_Historico()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_numero", DbType="Int NOT NULL")]
		public int enusu_numero
		{
			get
			{
				return this._enusu_numero;
			}
			set
			{
				if ((this._enusu_numero != value))
				{
							this._enusu_numero = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_identifi", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string enusu_identifi
		{
			get
			{
				return this._enusu_identifi;
			}
			set
			{
				if ((this._enusu_identifi != value))
				{
							this._enusu_identifi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_plan", DbType="Int")]
		public System.Nullable<int> enusu_plan
		{
			get
			{
				return this._enusu_plan;
			}
			set
			{
				if ((this._enusu_plan != value))
				{
							this._enusu_plan = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_fecha_entrada", DbType="DateTime")]
		public System.Nullable<System.DateTime> enusu_fecha_entrada
		{
			get
			{
				return this._enusu_fecha_entrada;
			}
			set
			{
				if ((this._enusu_fecha_entrada != value))
				{
							this._enusu_fecha_entrada = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_hora_entrada", DbType="DateTime")]
		public System.Nullable<System.DateTime> enusu_hora_entrada
		{
			get
			{
				return this._enusu_hora_entrada;
			}
			set
			{
				if ((this._enusu_hora_entrada != value))
				{
							this._enusu_hora_entrada = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_fecha_salida", DbType="DateTime")]
		public System.Nullable<System.DateTime> enusu_fecha_salida
		{
			get
			{
				return this._enusu_fecha_salida;
			}
			set
			{
				if ((this._enusu_fecha_salida != value))
				{
							this._enusu_fecha_salida = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_hora_salida", DbType="DateTime")]
		public System.Nullable<System.DateTime> enusu_hora_salida
		{
			get
			{
				return this._enusu_hora_salida;
			}
			set
			{
				if ((this._enusu_hora_salida != value))
				{
							this._enusu_hora_salida = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_sucursal", DbType="SmallInt NOT NULL")]
		public short enusu_sucursal
		{
			get
			{
				return this._enusu_sucursal;
			}
			set
			{
				if ((this._enusu_sucursal != value))
				{
							this._enusu_sucursal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_modificado", DbType="Int")]
		public System.Nullable<int> enusu_modificado
		{
			get
			{
				return this._enusu_modificado;
			}
			set
			{
				if ((this._enusu_modificado != value))
				{
							this._enusu_modificado = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_sede", DbType="Int")]
		public System.Nullable<int> enusu_sede
		{
			get
			{
				return this._enusu_sede;
			}
			set
			{
				if ((this._enusu_sede != value))
				{
							this._enusu_sede = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_referenciacodigo", DbType="VarChar(50)")]
		public string enusu_referenciacodigo
		{
			get
			{
				return this._enusu_referenciacodigo;
			}
			set
			{
				if ((this._enusu_referenciacodigo != value))
				{
							this._enusu_referenciacodigo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_referenciadesc", DbType="VarChar(50)")]
		public string enusu_referenciadesc
		{
			get
			{
				return this._enusu_referenciadesc;
			}
			set
			{
				if ((this._enusu_referenciadesc != value))
				{
							this._enusu_referenciadesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_strtipoventa", DbType="VarChar(50)")]
		public string enusu_strtipoventa
		{
			get
			{
				return this._enusu_strtipoventa;
			}
			set
			{
				if ((this._enusu_strtipoventa != value))
				{
							this._enusu_strtipoventa = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_intnumero", DbType="Int")]
		public System.Nullable<int> enusu_intnumero
		{
			get
			{
				return this._enusu_intnumero;
			}
			set
			{
				if ((this._enusu_intnumero != value))
				{
							this._enusu_intnumero = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_blnrestotiquete", DbType="Bit")]
		public System.Nullable<bool> enusu_blnrestotiquete
		{
			get
			{
				return this._enusu_blnrestotiquete;
			}
			set
			{
				if ((this._enusu_blnrestotiquete != value))
				{
							this._enusu_blnrestotiquete = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_strconcepto", DbType="NVarChar(50)")]
		public string enusu_strconcepto
		{
			get
			{
				return this._enusu_strconcepto;
			}
			set
			{
				if ((this._enusu_strconcepto != value))
				{
							this._enusu_strconcepto = value;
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
							this._cdgimnasio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_modificado_TG", DbType="Bit")]
		public System.Nullable<bool> enusu_modificado_TG
		{
			get
			{
				return this._enusu_modificado_TG;
			}
			set
			{
				if ((this._enusu_modificado_TG != value))
				{
							this._enusu_modificado_TG = value;
				}
			}
		}
		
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
							this._bits_replica = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_VisitId", DbType="Int")]
		public System.Nullable<int> enusu_VisitId
		{
			get
			{
				return this._enusu_VisitId;
			}
			set
			{
				if ((this._enusu_VisitId != value))
				{
							this._enusu_VisitId = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
