/*
 * Represents one row of an employee result set with twenty-six mapped columns: identity, names,
 * contact data, personal details, integer codes, an image column and salary. LINQ to SQL
 * instantiates it with the parameterless constructor and writes each column straight into the
 * private field named by Storage in the matching ColumnAttribute, bypassing the setters. Every
 * setter follows one pattern: compare with the current value, assign only when they differ, and
 * raise no notification. Only Documento and Modificado are declared NOT NULL; every other column
 * may arrive as NULL.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;


	public class spEmpleadosResult
	{
		
		/// <summary>
		/// Documento is the only string column declared NOT NULL with CanBeNull=false. VarChar(15)
		/// records the database length, which the setter does not enforce.
		/// </summary>
		private string _Documento;
		
		private System.Nullable<int> _TipoDoc;
		
		private string _Nombres;
		
		private string _PriApellido;
		
		private string _SegApellido;
		
		/// <summary>
		/// FecNacido and FecIngreso map DateTime columns to DateTime?, so a NULL date stays null
		/// instead of becoming DateTime.MinValue.
		/// </summary>
		private System.Nullable<System.DateTime> _FecNacido;
		
		/// <summary>
		/// NroTelefono and NroCelular come from Float columns as double?, not as text. NroOficina
		/// and NroEmergencia, by contrast, are strings.
		/// </summary>
		private System.Nullable<double> _NroTelefono;
		
		private System.Nullable<double> _NroCelular;
		
		private string _NroOficina;
		
		private string _NroEmergencia;
		
		private string _Direccion;
		
		/// <summary>
		/// Barrio, CodProfesion, codCargo and Sucursal are integer codes held as int?. This class
		/// stores only the codes and performs no lookup of what they refer to.
		/// </summary>
		private System.Nullable<int> _Barrio;
		
		private string _Email;
		
		/// <summary>
		/// Sexo maps SmallInt to short?. A constant int literal converts implicitly, but an int
		/// variable needs an explicit cast before assignment.
		/// </summary>
		private System.Nullable<short> _Sexo;
		
		private string _GruSangre;
		
		private System.Nullable<int> _CodProfesion;
		
		/// <summary>
		/// NroHijos is an int? count. Null means the column was NULL, which is distinct from a
		/// stored 0.
		/// </summary>
		private System.Nullable<int> _NroHijos;
		
		private System.Nullable<int> _codCargo;
		
		/// <summary>
		/// Estado maps a Bit column to bool?, giving three states: true, false, and null when the
		/// column is NULL.
		/// </summary>
		private System.Nullable<bool> _Estado;
		
		/// <summary>
		/// Holds the bytes of an Image column as System.Data.Linq.Binary. CanBeNull=true lets a
		/// NULL column produce a null reference.
		/// </summary>
		private System.Data.Linq.Binary _RutaFoto;
		
		private string _Observaciones;
		
		private System.Nullable<System.DateTime> _FecIngreso;
		
		private System.Nullable<double> _Sueldo;
		
		private string _codContrato;
		
		/// <summary>
		/// Modificado is a plain int backed by an Int NOT NULL column. If a NULL arrives, LINQ to
		/// SQL throws because it cannot assign null to a non-nullable member.
		/// </summary>
		private int _Modificado;
		
		private System.Nullable<int> _Sucursal;
		
		public spEmpleadosResult()
		{
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL the column never holds NULL. The property type is
		/// still string, so nothing in this class stops code from assigning null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Documento", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string Documento
		{
			get
			{
				return this._Documento;
			}
			set
			{
				// String != compares text by value. An equal string from another source skips the
				// assignment, while null against any text is unequal and gets stored.
				if ((this._Documento != value))
				{
					this._Documento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TipoDoc", DbType="Int")]
		public System.Nullable<int> TipoDoc
		{
			get
			{
				return this._TipoDoc;
			}
			set
			{
				if ((this._TipoDoc != value))
				{
					this._TipoDoc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nombres", DbType="VarChar(50)")]
		public string Nombres
		{
			get
			{
				return this._Nombres;
			}
			set
			{
				if ((this._Nombres != value))
				{
					this._Nombres = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriApellido", DbType="VarChar(50)")]
		public string PriApellido
		{
			get
			{
				return this._PriApellido;
			}
			set
			{
				if ((this._PriApellido != value))
				{
					this._PriApellido = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SegApellido", DbType="VarChar(50)")]
		public string SegApellido
		{
			get
			{
				return this._SegApellido;
			}
			set
			{
				if ((this._SegApellido != value))
				{
					this._SegApellido = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FecNacido", DbType="DateTime")]
		public System.Nullable<System.DateTime> FecNacido
		{
			get
			{
				return this._FecNacido;
			}
			set
			{
				if ((this._FecNacido != value))
				{
					this._FecNacido = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NroTelefono", DbType="Float")]
		public System.Nullable<double> NroTelefono
		{
			get
			{
				return this._NroTelefono;
			}
			set
			{
				if ((this._NroTelefono != value))
				{
					this._NroTelefono = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NroCelular", DbType="Float")]
		public System.Nullable<double> NroCelular
		{
			get
			{
				return this._NroCelular;
			}
			set
			{
				if ((this._NroCelular != value))
				{
					this._NroCelular = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NroOficina", DbType="VarChar(50)")]
		public string NroOficina
		{
			get
			{
				return this._NroOficina;
			}
			set
			{
				if ((this._NroOficina != value))
				{
					this._NroOficina = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NroEmergencia", DbType="VarChar(50)")]
		public string NroEmergencia
		{
			get
			{
				return this._NroEmergencia;
			}
			set
			{
				if ((this._NroEmergencia != value))
				{
					this._NroEmergencia = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Direccion", DbType="VarChar(50)")]
		public string Direccion
		{
			get
			{
				return this._Direccion;
			}
			set
			{
				if ((this._Direccion != value))
				{
					this._Direccion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Barrio", DbType="Int")]
		public System.Nullable<int> Barrio
		{
			get
			{
				return this._Barrio;
			}
			set
			{
				if ((this._Barrio != value))
				{
					this._Barrio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="VarChar(50)")]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
					this._Email = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sexo", DbType="SmallInt")]
		public System.Nullable<short> Sexo
		{
			get
			{
				return this._Sexo;
			}
			set
			{
				if ((this._Sexo != value))
				{
					this._Sexo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GruSangre", DbType="VarChar(50)")]
		public string GruSangre
		{
			get
			{
				return this._GruSangre;
			}
			set
			{
				if ((this._GruSangre != value))
				{
					this._GruSangre = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodProfesion", DbType="Int")]
		public System.Nullable<int> CodProfesion
		{
			get
			{
				return this._CodProfesion;
			}
			set
			{
				if ((this._CodProfesion != value))
				{
					this._CodProfesion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NroHijos", DbType="Int")]
		public System.Nullable<int> NroHijos
		{
			get
			{
				return this._NroHijos;
			}
			set
			{
				if ((this._NroHijos != value))
				{
					this._NroHijos = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_codCargo", DbType="Int")]
		public System.Nullable<int> codCargo
		{
			get
			{
				return this._codCargo;
			}
			set
			{
				if ((this._codCargo != value))
				{
					this._codCargo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Estado", DbType="Bit")]
		public System.Nullable<bool> Estado
		{
			get
			{
				return this._Estado;
			}
			set
			{
				if ((this._Estado != value))
				{
					this._Estado = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RutaFoto", DbType="Image", CanBeNull=true)]
		public System.Data.Linq.Binary RutaFoto
		{
			get
			{
				return this._RutaFoto;
			}
			set
			{
				// Binary compares byte contents here, so assigning a different Binary instance
				// with the same bytes leaves the field unchanged.
				if ((this._RutaFoto != value))
				{
					this._RutaFoto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Observaciones", DbType="VarChar(500)")]
		public string Observaciones
		{
			get
			{
				return this._Observaciones;
			}
			set
			{
				if ((this._Observaciones != value))
				{
					this._Observaciones = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FecIngreso", DbType="DateTime")]
		public System.Nullable<System.DateTime> FecIngreso
		{
			get
			{
				return this._FecIngreso;
			}
			set
			{
				if ((this._FecIngreso != value))
				{
					this._FecIngreso = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sueldo", DbType="Float")]
		public System.Nullable<double> Sueldo
		{
			get
			{
				return this._Sueldo;
			}
			set
			{
				if ((this._Sueldo != value))
				{
					this._Sueldo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_codContrato", DbType="VarChar(50)")]
		public string codContrato
		{
			get
			{
				return this._codContrato;
			}
			set
			{
				if ((this._codContrato != value))
				{
					this._codContrato = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Modificado", DbType="Int NOT NULL")]
		public int Modificado
		{
			get
			{
				return this._Modificado;
			}
			set
			{
				if ((this._Modificado != value))
				{
					this._Modificado = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sucursal", DbType="Int")]
		public System.Nullable<int> Sucursal
		{
			get
			{
				return this._Sucursal;
			}
			set
			{
				if ((this._Sucursal != value))
				{
					this._Sucursal = value;
				}
			}
		}
	}
}
