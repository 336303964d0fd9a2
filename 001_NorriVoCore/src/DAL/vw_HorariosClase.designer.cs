#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vw_HorariosClase")]
	public class vw_HorariosClase
	{
		
		private int _cdgimnasio;
		
		private int _cdhorario_clase;
		
		private int _cdclase;
		
		private string _nombreclase;
		
		private string _dia;
		
		private System.DateTime _horainicio;
		
		private System.DateTime _hora_fin;
		
		private string _profesor;
		
		private string _profesorP;
		
		private string _estado;
		
		private int _cdsucursal;
		
		private System.Nullable<int> _cupo_maximo;
		
		private System.Nullable<int> _reservas;
		
		private string _horashorario;
		
		private System.Nullable<System.DateTime> _fecha_fin;
		
		private string _NumDia;
		
		private int _EstadoClase;
		
		private System.Nullable<System.DateTime> _fecha_inicio;

		public vw_HorariosClase()
		{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdhorario_clase", DbType="Int NOT NULL")]
		public int cdhorario_clase
		{
			get
			{
				return this._cdhorario_clase;
			}
			set
			{
				if ((this._cdhorario_clase != value))
				{
					this._cdhorario_clase = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdclase", DbType="Int NOT NULL")]
		public int cdclase
		{
			get
			{
				return this._cdclase;
			}
			set
			{
				if ((this._cdclase != value))
				{
					this._cdclase = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nombreclase", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string nombreclase
		{
			get
			{
				return this._nombreclase;
			}
			set
			{
				if ((this._nombreclase != value))
				{
					this._nombreclase = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string dia
		{
			get
			{
				return this._dia;
			}
			set
			{
				if ((this._dia != value))
				{
					this._dia = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_horainicio", DbType="DateTime NOT NULL")]
		public System.DateTime horainicio
		{
			get
			{
				return this._horainicio;
			}
			set
			{
				if ((this._horainicio != value))
				{
					this._horainicio = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_profesor", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string profesor
		{
			get
			{
				return this._profesor;
			}
			set
			{
				if ((this._profesor != value))
				{
					this._profesor = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_profesorP", DbType="VarChar(101)")]
		public string profesorP
		{
			get
			{
				return this._profesorP;
			}
			set
			{
				if ((this._profesorP != value))
				{
					this._profesorP = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="VarChar(50)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdsucursal", DbType="Int NOT NULL")]
		public int cdsucursal
		{
			get
			{
				return this._cdsucursal;
			}
			set
			{
				if ((this._cdsucursal != value))
				{
					this._cdsucursal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cupo_maximo", DbType="Int")]
		public System.Nullable<int> cupo_maximo
		{
			get
			{
				return this._cupo_maximo;
			}
			set
			{
				if ((this._cupo_maximo != value))
				{
					this._cupo_maximo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_reservas", DbType="Int")]
		public System.Nullable<int> reservas
		{
			get
			{
				return this._reservas;
			}
			set
			{
				if ((this._reservas != value))
				{
					this._reservas = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_horashorario", DbType="NVarChar(26)")]
		public string horashorario
		{
			get
			{
				return this._horashorario;
			}
			set
			{
				if ((this._horashorario != value))
				{
					this._horashorario = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_fin", DbType="DateTime")]
		public System.Nullable<System.DateTime> fecha_fin
		{
			get
			{
				return this._fecha_fin;
			}
			set
			{
				if ((this._fecha_fin != value))
				{
					this._fecha_fin = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumDia", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string NumDia
		{
			get
			{
				return this._NumDia;
			}
			set
			{
				if ((this._NumDia != value))
				{
					this._NumDia = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EstadoClase", DbType="Int NOT NULL")]
		public int EstadoClase
		{
			get
			{
				return this._EstadoClase;
			}
			set
			{
				if ((this._EstadoClase != value))
				{
					this._EstadoClase = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_inicio", DbType="DateTime")]
		public System.Nullable<System.DateTime> fecha_inicio
		{
			get
			{
				return this._fecha_inicio;
			}
			set
			{
				if ((this._fecha_inicio != value))
				{
					this._fecha_inicio = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
