/*
 * Defines plain row classes that LINQ to SQL fills from stored-procedure result sets. Each class
 * holds one private field per result column and exposes it through a public property whose
 * ColumnAttribute names that field as Storage, so the mapper can write the field directly when it
 * builds a row instead of going through the setter. The classes share no state and never call one
 * another; a caller gets a sequence of them from a query and reads the properties. Warning 1591,
 * about public members lacking XML documentation, is switched off for the whole namespace and
 * restored after it.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// Row shape with seven columns, every one declared NOT NULL, which is why no member here uses
	/// a nullable type. A new instance still holds null strings, zero integers and
	/// DateTime.MinValue until the mapper or a caller sets them.
	/// </summary>
	public class listarPasosRegistroWebResult
	{
		
		private string _pr_str_Usuario;
		
		private int _pr_int_Numero_Paso;
		
		private string _pr_str_URL;
		
		private System.DateTime _pr_Fecha;
		
		private int _pr_modificado;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		public listarPasosRegistroWebResult()
		{
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL that this string column cannot hold NULL, in line with
		/// its VarChar(50) NOT NULL type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pr_str_Usuario", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string pr_str_Usuario
		{
			get
			{
				return this._pr_str_Usuario;
			}
			set
			{
				// The inequality check only skips a store of an identical value. No change
				// notification is raised either way, so assigning the same string twice and
				// assigning it once leave the object in the same state.
				if ((this._pr_str_Usuario != value))
				{
					this._pr_str_Usuario = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pr_int_Numero_Paso", DbType="Int NOT NULL")]
		public int pr_int_Numero_Paso
		{
			get
			{
				return this._pr_int_Numero_Paso;
			}
			set
			{
				if ((this._pr_int_Numero_Paso != value))
				{
					this._pr_int_Numero_Paso = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) puts no length bound on the text, unlike the 50-character columns beside
		/// it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pr_str_URL", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string pr_str_URL
		{
			get
			{
				return this._pr_str_URL;
			}
			set
			{
				if ((this._pr_str_URL != value))
				{
					this._pr_str_URL = value;
				}
			}
		}
		
		/// <summary>
		/// A NOT NULL DateTime column maps to the non-nullable System.DateTime, so this property
		/// can never report a missing value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pr_Fecha", DbType="DateTime NOT NULL")]
		public System.DateTime pr_Fecha
		{
			get
			{
				return this._pr_Fecha;
			}
			set
			{
				if ((this._pr_Fecha != value))
				{
					this._pr_Fecha = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pr_modificado", DbType="Int NOT NULL")]
		public int pr_modificado
		{
			get
			{
				return this._pr_modificado;
			}
			set
			{
				if ((this._pr_modificado != value))
				{
					this._pr_modificado = value;
				}
			}
		}
		
		/// <summary>
		/// A non-nullable int; it reads as 0 on an instance that has not been filled.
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
					this._cdgimnasio = value;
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
	}
	
	/// <summary>
	/// Nullability is mixed in this shape. clase, cdreserva and the three DateTime columns are NOT
	/// NULL. cliente, cli_mail, gim_telefono and gim_nombre_gimnasio carry no NOT NULL, so they can
	/// come back null, and callers building text from them must allow for that.
	/// </summary>
	public class Pa_ReservasCorreoCambioHorarioResult
	{
		
		private int _cdreserva;
		
		private string _cliente;
		
		private string _cli_mail;
		
		private string _clase;
		
		private System.DateTime _fecha_clase;
		
		private string _gim_telefono;
		
		private string _gim_nombre_gimnasio;
		
		private System.DateTime _inicio;
		
		private System.DateTime _hora_fin;
		
		public Pa_ReservasCorreoCambioHorarioResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdreserva", DbType="Int NOT NULL")]
		public int cdreserva
		{
			get
			{
				return this._cdreserva;
			}
			set
			{
				if ((this._cdreserva != value))
				{
					this._cdreserva = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(152) without NOT NULL, so this string may be null after a row is read.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cliente", DbType="VarChar(152)")]
		public string cliente
		{
			get
			{
				return this._cliente;
			}
			set
			{
				if ((this._cliente != value))
				{
					this._cliente = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_mail", DbType="VarChar(500)")]
		public string cli_mail
		{
			get
			{
				return this._cli_mail;
			}
			set
			{
				if ((this._cli_mail != value))
				{
					this._cli_mail = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clase", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string clase
		{
			get
			{
				return this._clase;
			}
			set
			{
				if ((this._clase != value))
				{
					this._clase = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_clase", DbType="DateTime NOT NULL")]
		public System.DateTime fecha_clase
		{
			get
			{
				return this._fecha_clase;
			}
			set
			{
				if ((this._fecha_clase != value))
				{
					this._fecha_clase = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_telefono", DbType="VarChar(50)")]
		public string gim_telefono
		{
			get
			{
				return this._gim_telefono;
			}
			set
			{
				if ((this._gim_telefono != value))
				{
					this._gim_telefono = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_nombre_gimnasio", DbType="VarChar(100)")]
		public string gim_nombre_gimnasio
		{
			get
			{
				return this._gim_nombre_gimnasio;
			}
			set
			{
				if ((this._gim_nombre_gimnasio != value))
				{
					this._gim_nombre_gimnasio = value;
				}
			}
		}
		
		/// <summary>
		/// Together with fecha_clase and hora_fin, this makes three separate DateTime values per
		/// row. The class stores each as given and does not relate or validate them against one
		/// another.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_inicio", DbType="DateTime NOT NULL")]
		public System.DateTime inicio
		{
			get
			{
				return this._inicio;
			}
			set
			{
				if ((this._inicio != value))
				{
					this._inicio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hora_fin", DbType="DateTime NOT NULL")]
		public System.DateTime hora_fin
		{
			get
			{
				return this._hora_fin;
			}
			set
			{
				if ((this._hora_fin != value))
				{
					this._hora_fin = value;
				}
			}
		}
	}
	
	/// <summary>
	/// Two identity strings, IdentificacionCliente and cli_identifi, are both VarChar(15) NOT NULL.
	/// fechaLlamada and fecha_vencimiento arrive as VarChar(50) text rather than DateTime, so any
	/// parsing into dates is left to the caller. estado and dias_gracia are nullable integers.
	/// </summary>
	public class sp_ConsultarEstadosClientesAcademiaDeDanzaResult
	{
		
		private string _IdentificacionCliente;
		
		private string _cli_identifi;
		
		private string _cli_nombres;
		
		private string _apellidos;
		
		private string _cli_celular;
		
		private string _cli_telefono;
		
		private string _cli_mail;
		
		private string _fechaLlamada;
		
		private System.Nullable<int> _estado;
		
		private System.Nullable<int> _dias_gracia;
		
		private string _fecha_vencimiento;
		
		public sp_ConsultarEstadosClientesAcademiaDeDanzaResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdentificacionCliente", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string IdentificacionCliente
		{
			get
			{
				return this._IdentificacionCliente;
			}
			set
			{
				if ((this._IdentificacionCliente != value))
				{
					this._IdentificacionCliente = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifi", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string cli_identifi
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_nombres", DbType="VarChar(50)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_apellidos", DbType="VarChar(101)")]
		public string apellidos
		{
			get
			{
				return this._apellidos;
			}
			set
			{
				if ((this._apellidos != value))
				{
					this._apellidos = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_celular", DbType="VarChar(15)")]
		public string cli_celular
		{
			get
			{
				return this._cli_celular;
			}
			set
			{
				if ((this._cli_celular != value))
				{
					this._cli_celular = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_telefono", DbType="VarChar(15)")]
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
					this._cli_telefono = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_mail", DbType="VarChar(500)")]
		public string cli_mail
		{
			get
			{
				return this._cli_mail;
			}
			set
			{
				if ((this._cli_mail != value))
				{
					this._cli_mail = value;
				}
			}
		}
		
		/// <summary>
		/// The value is held as plain text of up to 50 characters. Nothing in this class checks
		/// that it is a valid date or converts it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechaLlamada", DbType="VarChar(50)")]
		public string fechaLlamada
		{
			get
			{
				return this._fechaLlamada;
			}
			set
			{
				if ((this._fechaLlamada != value))
				{
					this._fechaLlamada = value;
				}
			}
		}
		
		/// <summary>
		/// Because the Int column lacks NOT NULL, it maps to Nullable&lt;int&gt;, and a SQL NULL
		/// arrives as a value with HasValue false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="Int")]
		public System.Nullable<int> estado
		{
			get
			{
				return this._estado;
			}
			set
			{
				// The != here is lifted over Nullable<int>. With _estado null and value null, the
				// two compare equal and nothing is stored. With _estado 3 and value null, they
				// compare unequal and the field becomes null. With _estado 3 and value 3, the
				// store is skipped.
				if ((this._estado != value))
				{
					this._estado = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dias_gracia", DbType="Int")]
		public System.Nullable<int> dias_gracia
		{
			get
			{
				return this._dias_gracia;
			}
			set
			{
				// This uses the same lifted comparison as estado, so null-to-null assignments are
				// skipped and any change between null and a number is stored.
				if ((this._dias_gracia != value))
				{
					this._dias_gracia = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_vencimiento", DbType="VarChar(50)")]
		public string fecha_vencimiento
		{
			get
			{
				return this._fecha_vencimiento;
			}
			set
			{
				if ((this._fecha_vencimiento != value))
				{
					this._fecha_vencimiento = value;
				}
			}
		}
	}
	
	/// <summary>
	/// A single-column shape for a result whose only column is a nullable integer. A caller
	/// typically reads dias from the first returned row.
	/// </summary>
	public class sp_dias_planResult
	{
		
		private System.Nullable<int> _dias;
		
		public sp_dias_planResult()
		{
		}
		
		/// <summary>
		/// dias is null when the column is SQL NULL. Reading dias.Value in that case throws
		/// InvalidOperationException, so callers should check HasValue or use GetValueOrDefault,
		/// which yields 0 for null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dias", DbType="Int")]
		public System.Nullable<int> dias
		{
			get
			{
				return this._dias;
			}
			set
			{
				if ((this._dias != value))
				{
					this._dias = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
