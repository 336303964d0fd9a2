namespace NorriVo.Core.DAL {
	using System.Data.Linq;
        using System.Data.Linq.Mapping;
        using System.Net.Http;
        using System.Data;
        using System.Linq.Expressions;


	public class spCargarVentasMesGraficosResult
	{
		
		private int _intpkIdRegistro;
		
		private double _fltVentasPpto;
		
		private double _fltVentasReal;
		
		private int _intPorRetenPpto;
		
		private int _intPorRetenReal;
		
		private int _intClienActPpto;
		
		private int _intClienActReal;
		
		private int _intPorPropClienPpto;
		
		private int _intPorPropClienReal;
		
		private int _intActividadesPpto;
		
		private int _intActividadesReal;
		
		private int _intCdGimnasio;
		
		private int _intSucGym;
		
		private int _intAno;
		
		private int _intMes;
		
		private string _strIdComercial;
		
		private int _intCumpleañosMes;
		
		private int _intAniversariosMes;
		
		private int _intDiasDeProfesionesMes;
		
		private int _intFechasEspecialesMes;
		
		private int _intProspectosSinCompra;
		
		private int _intClientesPlanSinAsistir;
		
		private int _intClientesSinPlanVigente;
		
		private int _intClientesNuevos;
		
		private int _intClientesRenovados;
		
		private int _intClientesContinuos;
		
		private int _intPlanVencerseMes;

		private int _intMasCliente;

		public spCargarVentasMesGraficosResult()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intpkIdRegistro", DbType="Int NOT NULL")]
		public int intpkIdRegistro
		{
			get
			{
				return this._intpkIdRegistro;
			}
			set
			{
				if ((this._intpkIdRegistro != value))
				{
					this._intpkIdRegistro = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltVentasPpto", DbType="Float NOT NULL")]
		public double fltVentasPpto
		{
			get
			{
				return this._fltVentasPpto;
			}
			set
			{
				if ((this._fltVentasPpto != value))
				{
					this._fltVentasPpto = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltVentasReal", DbType="Float NOT NULL")]
		public double fltVentasReal
		{
			get
			{
				return this._fltVentasReal;
			}
			set
			{
				if ((this._fltVentasReal != value))
				{
					this._fltVentasReal = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPorRetenPpto", DbType="Int NOT NULL")]
		public int intPorRetenPpto
		{
			get
			{
				return this._intPorRetenPpto;
			}
			set
			{
				if ((this._intPorRetenPpto != value))
				{
					this._intPorRetenPpto = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPorRetenReal", DbType="Int NOT NULL")]
		public int intPorRetenReal
		{
			get
			{
				return this._intPorRetenReal;
			}
			set
			{
				if ((this._intPorRetenReal != value))
				{
					this._intPorRetenReal = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intClienActPpto", DbType="Int NOT NULL")]
		public int intClienActPpto
		{
			get
			{
				return this._intClienActPpto;
			}
			set
			{
				if ((this._intClienActPpto != value))
				{
					this._intClienActPpto = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intClienActReal", DbType="Int NOT NULL")]
		public int intClienActReal
		{
			get
			{
				return this._intClienActReal;
			}
			set
			{
				if ((this._intClienActReal != value))
				{
					this._intClienActReal = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPorPropClienPpto", DbType="Int NOT NULL")]
		public int intPorPropClienPpto
		{
			get
			{
				return this._intPorPropClienPpto;
			}
			set
			{
				if ((this._intPorPropClienPpto != value))
				{
					this._intPorPropClienPpto = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPorPropClienReal", DbType="Int NOT NULL")]
		public int intPorPropClienReal
		{
			get
			{
				return this._intPorPropClienReal;
			}
			set
			{
				if ((this._intPorPropClienReal != value))
				{
					this._intPorPropClienReal = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intActividadesPpto", DbType="Int NOT NULL")]
		public int intActividadesPpto
		{
			get
			{
				return this._intActividadesPpto;
			}
			set
			{
				if ((this._intActividadesPpto != value))
				{
					this._intActividadesPpto = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intActividadesReal", DbType="Int NOT NULL")]
		public int intActividadesReal
		{
			get
			{
				return this._intActividadesReal;
			}
			set
			{
				if ((this._intActividadesReal != value))
				{
					this._intActividadesReal = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCdGimnasio", DbType="Int NOT NULL")]
		public int intCdGimnasio
		{
			get
			{
				return this._intCdGimnasio;
			}
			set
			{
				if ((this._intCdGimnasio != value))
				{
					this._intCdGimnasio = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intSucGym", DbType="Int NOT NULL")]
		public int intSucGym
		{
			get
			{
				return this._intSucGym;
			}
			set
			{
				if ((this._intSucGym != value))
				{
					this._intSucGym = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intAno", DbType="Int NOT NULL")]
		public int intAno
		{
			get
			{
				return this._intAno;
			}
			set
			{
				if ((this._intAno != value))
				{
					this._intAno = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intMes", DbType="Int NOT NULL")]
		public int intMes
		{
			get
			{
				return this._intMes;
			}
			set
			{
				if ((this._intMes != value))
				{
					this._intMes = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdComercial", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string strIdComercial
		{
			get
			{
				return this._strIdComercial;
			}
			set
			{
				if ((this._strIdComercial != value))
				{
					this._strIdComercial = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCumpleañosMes", DbType="Int NOT NULL")]
		public int intCumpleañosMes
		{
			get
			{
				return this._intCumpleañosMes;
			}
			set
			{
				if ((this._intCumpleañosMes != value))
				{
					this._intCumpleañosMes = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intAniversariosMes", DbType="Int NOT NULL")]
		public int intAniversariosMes
		{
			get
			{
				return this._intAniversariosMes;
			}
			set
			{
				if ((this._intAniversariosMes != value))
				{
					this._intAniversariosMes = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDiasDeProfesionesMes", DbType="Int NOT NULL")]
		public int intDiasDeProfesionesMes
		{
			get
			{
				return this._intDiasDeProfesionesMes;
			}
			set
			{
				if ((this._intDiasDeProfesionesMes != value))
				{
					this._intDiasDeProfesionesMes = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFechasEspecialesMes", DbType="Int NOT NULL")]
		public int intFechasEspecialesMes
		{
			get
			{
				return this._intFechasEspecialesMes;
			}
			set
			{
				if ((this._intFechasEspecialesMes != value))
				{
					this._intFechasEspecialesMes = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intProspectosSinCompra", DbType="Int NOT NULL")]
		public int intProspectosSinCompra
		{
			get
			{
				return this._intProspectosSinCompra;
			}
			set
			{
				if ((this._intProspectosSinCompra != value))
				{
					this._intProspectosSinCompra = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intClientesPlanSinAsistir", DbType="Int NOT NULL")]
		public int intClientesPlanSinAsistir
		{
			get
			{
				return this._intClientesPlanSinAsistir;
			}
			set
			{
				if ((this._intClientesPlanSinAsistir != value))
				{
					this._intClientesPlanSinAsistir = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intClientesSinPlanVigente", DbType="Int NOT NULL")]
		public int intClientesSinPlanVigente
		{
			get
			{
				return this._intClientesSinPlanVigente;
			}
			set
			{
				if ((this._intClientesSinPlanVigente != value))
				{
					this._intClientesSinPlanVigente = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intClientesNuevos", DbType="Int NOT NULL")]
		public int intClientesNuevos
		{
			get
			{
				return this._intClientesNuevos;
			}
			set
			{
				if ((this._intClientesNuevos != value))
				{
					this._intClientesNuevos = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intClientesRenovados", DbType="Int NOT NULL")]
		public int intClientesRenovados
		{
			get
			{
				return this._intClientesRenovados;
			}
			set
			{
				if ((this._intClientesRenovados != value))
				{
					this._intClientesRenovados = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intClientesContinuos", DbType="Int NOT NULL")]
		public int intClientesContinuos
		{
			get
			{
				return this._intClientesContinuos;
			}
			set
			{
				if ((this._intClientesContinuos != value))
				{
					this._intClientesContinuos = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPlanVencerseMes", DbType="Int NOT NULL")]
		public int intPlanVencerseMes
		{
			get
			{
				return this._intPlanVencerseMes;
			}
			set
			{
				if ((this._intPlanVencerseMes != value))
				{
					this._intPlanVencerseMes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intMasCliente", DbType="Int NOT NULL")]
		public int intMasCliente
		{
			get
			{
				return this._intMasCliente;
			}
			set
			{
				if ((this._intMasCliente != value))
				{
					this._intMasCliente = value;
				}
			}
		}
	}
	
	public class spConsultar_salon_sucuResult
	{
		
		private int _idsalon;
		
		private string _Descrip_sal;
		
		public spConsultar_salon_sucuResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idsalon", DbType="Int NOT NULL")]
		public int idsalon
		{
			get
			{
				return this._idsalon;
			}
			set
			{
				if ((this._idsalon != value))
				{
					this._idsalon = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descrip_sal", DbType="VarChar(50)")]
		public string Descrip_sal
		{
			get
			{
				return this._Descrip_sal;
			}
			set
			{
				if ((this._Descrip_sal != value))
				{
					this._Descrip_sal = value;
				}
			}
		}
	}
	
	public class spConsultar_sucursalResult
	{
		
		private int _suc_intpkIdentificacion;
		
		private string _suc_strNombre;
		
		public spConsultar_sucursalResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_intpkIdentificacion", DbType="Int NOT NULL")]
		public int suc_intpkIdentificacion
		{
			get
			{
				return this._suc_intpkIdentificacion;
			}
			set
			{
				if ((this._suc_intpkIdentificacion != value))
				{
					this._suc_intpkIdentificacion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strNombre", DbType="VarChar(100)")]
		public string suc_strNombre
		{
			get
			{
				return this._suc_strNombre;
			}
			set
			{
				if ((this._suc_strNombre != value))
				{
					this._suc_strNombre = value;
				}
			}
		}	
	}
}
