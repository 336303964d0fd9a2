#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// Without a Name in the Column attribute, LINQ to SQL matches each property to the column of
	/// the same name, so renaming a property here breaks that match unless Name is added.
	/// </summary>
	public class spAsistenciaClientesWebResult
	{
		
		private string _cli_identifi;
		
		private string _nombreCliente;
		
		private string _cli_telefono;
		
		private string _cli_mail;
		
		private int _cdreserva;
		
		private System.DateTime _fecha_clase;
		
		private string _estado;
		
		private string _observaciones_asistencia;
		
		public spAsistenciaClientesWebResult()
		{
		}
		
		/// <summary>
		/// CanBeNull=false declares this string as never null, while the other string columns leave
		/// it unset and may arrive as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifi", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string cli_identifi
		{
			get
			{
				return this._cli_identifi;
			}
			set
			{
				// Assigning the current value does nothing, and strings compare by content, so an
				// equal copy leaves the old reference in place.
				if ((this._cli_identifi != value))
				{
					this._cli_identifi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nombreCliente", DbType="VarChar(152)")]
		public string nombreCliente
		{
			get
			{
				return this._nombreCliente;
			}
			set
			{
				if ((this._nombreCliente != value))
				{
					this._nombreCliente = value;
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
		/// System.DateTime is a value type that cannot hold null, which is why this column is
		/// declared NOT NULL; a nullable column would need System.Nullable&lt;DateTime&gt;.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string estado
		{
			get
			{
				return this._estado;
			}
			set
			{
				if ((this._estado != value))
				{
					this._estado = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_observaciones_asistencia", DbType="VarChar(200)")]
		public string observaciones_asistencia
		{
			get
			{
				return this._observaciones_asistencia;
			}
			set
			{
				if ((this._observaciones_asistencia != value))
				{
					this._observaciones_asistencia = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
