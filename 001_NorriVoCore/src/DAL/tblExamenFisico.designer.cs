namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblExamenFisico")]
	public class tblExamenFisico : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkExamenFisico;
		
		private int _intFkConsulta;
		
		private string _strPeso;
		
		private string _strTalla;
		
		private string _strFrecuenciaCardiaca;
		
		private string _strPresionArterialSistolica;
		
		private string _strPresionArterialDiastolica;
		
		private string _strTemperatura;
		
		private string _strRecomendacionRiesgoEspalda;
		
		private string _strRecomendacionRiesgoCaderaInferior;
		
		private string _strRecomendacionRiesgoCaderaSuperior;
		
		private string _strIMC;
		
		private string _strPorcentajeGrasa;
		
		private string _strAHA;
		
		private string _strYuhasz;
		
		private string _strIndiceAdiposidad;
		
		private string _strDensidadCorporalJacksonPollock;
		
		private string _strDensidadCorporalDurinWomersley;
		
		private string _strPorcentajeGrasaJacksonPollock;
		
		private string _strPorcentajeDurinWomersley;
		
		private string _strDistribucionCorporalJacksonPollockMagro;
		
		private string _strDistribucionCorporalJacksonPollockGraso;
		
		private string _strDistribucionCorporalDurinWomersleyMagro;
		
		private string _strDistribucionCorporalDurinWomersleyGraso;
		
		private string _strPesoProporcional;
		
		private string _strPesoGraso;
		
		private string _strRelacionCinturaCadera;
		
		private string _strPresionArterialMedia;
		
		private string _strDobleProducto;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private string _strIdealPeso;
		
		private string _strIdealPesoMagro;
		
		private string _strIdealIMC;
		
		private string _strIdealPorcentajeGrasa;
		
		private string _strIdealDias;
		
		private string _strIdealHorasSemanales;
		
		private System.Nullable<int> _intFKSomatotipo;
		
		private System.Nullable<bool> _bitAdams;
		
		private string _strObservacionAdams;
		
		private string _PorcentajeMasaMuscular;
		
		private string _GrasaVisceral;
		
		private string _CaloriasBasales;
		
		private System.Nullable<int> _FuerzaAbdominal;
		
		private string _ObservacionFuerzaAbdominal;
		
		private System.Nullable<int> _ValoracionCore;
		
		private string _ObservacionCore;
		
		private System.Nullable<bool> _SentadillaBasica;
		
		private string _ObservacionSentadillaB;
		
		private System.Nullable<bool> _SentadillaProfunda;
		
		private string _ObseracionSentadillaP;
		
		private EntityRef<tblConsulta> _tblConsulta;
		
		private EntityRef<tblSomatotipo> _tblSomatotipo;
		
		public tblExamenFisico()
		{
			this._tblConsulta = default(EntityRef<tblConsulta>);
			this._tblSomatotipo = default(EntityRef<tblSomatotipo>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkExamenFisico", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkExamenFisico
		{
			get
			{
				return this._intPkExamenFisico;
			}
			set
			{
				if ((this._intPkExamenFisico != value))
				{
					this.SendPropertyChanging();
					this._intPkExamenFisico = value;
					this.SendPropertyChanged("intPkExamenFisico");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkConsulta", DbType="Int NOT NULL")]
		public int intFkConsulta
		{
			get
			{
				return this._intFkConsulta;
			}
			set
			{
				if ((this._intFkConsulta != value))
				{
					if (this._tblConsulta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkConsulta = value;
					this.SendPropertyChanged("intFkConsulta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strPeso", DbType="NVarChar(10)")]
		public string strPeso
		{
			get
			{
				return this._strPeso;
			}
			set
			{
				if ((this._strPeso != value))
				{
					this.SendPropertyChanging();
					this._strPeso = value;
					this.SendPropertyChanged("strPeso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTalla", DbType="NVarChar(10)")]
		public string strTalla
		{
			get
			{
				return this._strTalla;
			}
			set
			{
				if ((this._strTalla != value))
				{
					this.SendPropertyChanging();
					this._strTalla = value;
					this.SendPropertyChanged("strTalla");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strFrecuenciaCardiaca", DbType="NVarChar(10)")]
		public string strFrecuenciaCardiaca
		{
			get
			{
				return this._strFrecuenciaCardiaca;
			}
			set
			{
				if ((this._strFrecuenciaCardiaca != value))
				{
					this.SendPropertyChanging();
					this._strFrecuenciaCardiaca = value;
					this.SendPropertyChanged("strFrecuenciaCardiaca");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strPresionArterialSistolica", DbType="NVarChar(10)")]
		public string strPresionArterialSistolica
		{
			get
			{
				return this._strPresionArterialSistolica;
			}
			set
			{
				if ((this._strPresionArterialSistolica != value))
				{
					this.SendPropertyChanging();
					this._strPresionArterialSistolica = value;
					this.SendPropertyChanged("strPresionArterialSistolica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strPresionArterialDiastolica", DbType="NVarChar(10)")]
		public string strPresionArterialDiastolica
		{
			get
			{
				return this._strPresionArterialDiastolica;
			}
			set
			{
				if ((this._strPresionArterialDiastolica != value))
				{
					this.SendPropertyChanging();
					this._strPresionArterialDiastolica = value;
					this.SendPropertyChanged("strPresionArterialDiastolica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTemperatura", DbType="NVarChar(10)")]
		public string strTemperatura
		{
			get
			{
				return this._strTemperatura;
			}
			set
			{
				if ((this._strTemperatura != value))
				{
					this.SendPropertyChanging();
					this._strTemperatura = value;
					this.SendPropertyChanged("strTemperatura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strRecomendacionRiesgoEspalda", DbType="NVarChar(500)")]
		public string strRecomendacionRiesgoEspalda
		{
			get
			{
				return this._strRecomendacionRiesgoEspalda;
			}
			set
			{
				if ((this._strRecomendacionRiesgoEspalda != value))
				{
					this.SendPropertyChanging();
					this._strRecomendacionRiesgoEspalda = value;
					this.SendPropertyChanged("strRecomendacionRiesgoEspalda");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strRecomendacionRiesgoCaderaInferior", DbType="NVarChar(500)")]
		public string strRecomendacionRiesgoCaderaInferior
		{
			get
			{
				return this._strRecomendacionRiesgoCaderaInferior;
			}
			set
			{
				if ((this._strRecomendacionRiesgoCaderaInferior != value))
				{
					this.SendPropertyChanging();
					this._strRecomendacionRiesgoCaderaInferior = value;
					this.SendPropertyChanged("strRecomendacionRiesgoCaderaInferior");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strRecomendacionRiesgoCaderaSuperior", DbType="NVarChar(500)")]
		public string strRecomendacionRiesgoCaderaSuperior
		{
			get
			{
				return this._strRecomendacionRiesgoCaderaSuperior;
			}
			set
			{
				if ((this._strRecomendacionRiesgoCaderaSuperior != value))
				{
					this.SendPropertyChanging();
					this._strRecomendacionRiesgoCaderaSuperior = value;
					this.SendPropertyChanged("strRecomendacionRiesgoCaderaSuperior");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIMC", DbType="NVarChar(10)")]
		public string strIMC
		{
			get
			{
				return this._strIMC;
			}
			set
			{
				if ((this._strIMC != value))
				{
					this.SendPropertyChanging();
					this._strIMC = value;
					this.SendPropertyChanged("strIMC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strPorcentajeGrasa", DbType="NVarChar(10)")]
		public string strPorcentajeGrasa
		{
			get
			{
				return this._strPorcentajeGrasa;
			}
			set
			{
				if ((this._strPorcentajeGrasa != value))
				{
					this.SendPropertyChanging();
					this._strPorcentajeGrasa = value;
					this.SendPropertyChanged("strPorcentajeGrasa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strAHA", DbType="NVarChar(10)")]
		public string strAHA
		{
			get
			{
				return this._strAHA;
			}
			set
			{
				if ((this._strAHA != value))
				{
					this.SendPropertyChanging();
					this._strAHA = value;
					this.SendPropertyChanged("strAHA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strYuhasz", DbType="NVarChar(10)")]
		public string strYuhasz
		{
			get
			{
				return this._strYuhasz;
			}
			set
			{
				if ((this._strYuhasz != value))
				{
					this.SendPropertyChanging();
					this._strYuhasz = value;
					this.SendPropertyChanged("strYuhasz");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIndiceAdiposidad", DbType="NVarChar(10)")]
		public string strIndiceAdiposidad
		{
			get
			{
				return this._strIndiceAdiposidad;
			}
			set
			{
				if ((this._strIndiceAdiposidad != value))
				{
					this.SendPropertyChanging();
					this._strIndiceAdiposidad = value;
					this.SendPropertyChanged("strIndiceAdiposidad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDensidadCorporalJacksonPollock", DbType="NVarChar(MAX)")]
		public string strDensidadCorporalJacksonPollock
		{
			get
			{
				return this._strDensidadCorporalJacksonPollock;
			}
			set
			{
				if ((this._strDensidadCorporalJacksonPollock != value))
				{
					this.SendPropertyChanging();
					this._strDensidadCorporalJacksonPollock = value;
					this.SendPropertyChanged("strDensidadCorporalJacksonPollock");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDensidadCorporalDurinWomersley", DbType="NVarChar(MAX)")]
		public string strDensidadCorporalDurinWomersley
		{
			get
			{
				return this._strDensidadCorporalDurinWomersley;
			}
			set
			{
				if ((this._strDensidadCorporalDurinWomersley != value))
				{
					this.SendPropertyChanging();
					this._strDensidadCorporalDurinWomersley = value;
					this.SendPropertyChanged("strDensidadCorporalDurinWomersley");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strPorcentajeGrasaJacksonPollock", DbType="NVarChar(10)")]
		public string strPorcentajeGrasaJacksonPollock
		{
			get
			{
				return this._strPorcentajeGrasaJacksonPollock;
			}
			set
			{
				if ((this._strPorcentajeGrasaJacksonPollock != value))
				{
					this.SendPropertyChanging();
					this._strPorcentajeGrasaJacksonPollock = value;
					this.SendPropertyChanged("strPorcentajeGrasaJacksonPollock");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strPorcentajeDurinWomersley", DbType="NVarChar(10)")]
		public string strPorcentajeDurinWomersley
		{
			get
			{
				return this._strPorcentajeDurinWomersley;
			}
			set
			{
				if ((this._strPorcentajeDurinWomersley != value))
				{
					this.SendPropertyChanging();
					this._strPorcentajeDurinWomersley = value;
					this.SendPropertyChanged("strPorcentajeDurinWomersley");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDistribucionCorporalJacksonPollockMagro", DbType="NVarChar(10)")]
		public string strDistribucionCorporalJacksonPollockMagro
		{
			get
			{
				return this._strDistribucionCorporalJacksonPollockMagro;
			}
			set
			{
				if ((this._strDistribucionCorporalJacksonPollockMagro != value))
				{
					this.SendPropertyChanging();
					this._strDistribucionCorporalJacksonPollockMagro = value;
					this.SendPropertyChanged("strDistribucionCorporalJacksonPollockMagro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDistribucionCorporalJacksonPollockGraso", DbType="NVarChar(10)")]
		public string strDistribucionCorporalJacksonPollockGraso
		{
			get
			{
				return this._strDistribucionCorporalJacksonPollockGraso;
			}
			set
			{
				if ((this._strDistribucionCorporalJacksonPollockGraso != value))
				{
					this.SendPropertyChanging();
					this._strDistribucionCorporalJacksonPollockGraso = value;
					this.SendPropertyChanged("strDistribucionCorporalJacksonPollockGraso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDistribucionCorporalDurinWomersleyMagro", DbType="NVarChar(10)")]
		public string strDistribucionCorporalDurinWomersleyMagro
		{
			get
			{
				return this._strDistribucionCorporalDurinWomersleyMagro;
			}
			set
			{
				if ((this._strDistribucionCorporalDurinWomersleyMagro != value))
				{
					this.SendPropertyChanging();
					this._strDistribucionCorporalDurinWomersleyMagro = value;
					this.SendPropertyChanged("strDistribucionCorporalDurinWomersleyMagro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDistribucionCorporalDurinWomersleyGraso", DbType="NVarChar(10)")]
		public string strDistribucionCorporalDurinWomersleyGraso
		{
			get
			{
				return this._strDistribucionCorporalDurinWomersleyGraso;
			}
			set
			{
				if ((this._strDistribucionCorporalDurinWomersleyGraso != value))
				{
					this.SendPropertyChanging();
					this._strDistribucionCorporalDurinWomersleyGraso = value;
					this.SendPropertyChanged("strDistribucionCorporalDurinWomersleyGraso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strPesoProporcional", DbType="NVarChar(10)")]
		public string strPesoProporcional
		{
			get
			{
				return this._strPesoProporcional;
			}
			set
			{
				if ((this._strPesoProporcional != value))
				{
					this.SendPropertyChanging();
					this._strPesoProporcional = value;
					this.SendPropertyChanged("strPesoProporcional");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strPesoGraso", DbType="NVarChar(10)")]
		public string strPesoGraso
		{
			get
			{
				return this._strPesoGraso;
			}
			set
			{
				if ((this._strPesoGraso != value))
				{
					this.SendPropertyChanging();
					this._strPesoGraso = value;
					this.SendPropertyChanged("strPesoGraso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strRelacionCinturaCadera", DbType="NVarChar(10)")]
		public string strRelacionCinturaCadera
		{
			get
			{
				return this._strRelacionCinturaCadera;
			}
			set
			{
				if ((this._strRelacionCinturaCadera != value))
				{
					this.SendPropertyChanging();
					this._strRelacionCinturaCadera = value;
					this.SendPropertyChanged("strRelacionCinturaCadera");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strPresionArterialMedia", DbType="NVarChar(10)")]
		public string strPresionArterialMedia
		{
			get
			{
				return this._strPresionArterialMedia;
			}
			set
			{
				if ((this._strPresionArterialMedia != value))
				{
					this.SendPropertyChanging();
					this._strPresionArterialMedia = value;
					this.SendPropertyChanged("strPresionArterialMedia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDobleProducto", DbType="NVarChar(10)")]
		public string strDobleProducto
		{
			get
			{
				return this._strDobleProducto;
			}
			set
			{
				if ((this._strDobleProducto != value))
				{
					this.SendPropertyChanging();
					this._strDobleProducto = value;
					this.SendPropertyChanged("strDobleProducto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int NOT NULL")]
		public int intEmpresa
		{
			get
			{
				return this._intEmpresa;
			}
			set
			{
				if ((this._intEmpresa != value))
				{
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActivo", DbType="Bit NOT NULL")]
		public bool bitActivo
		{
			get
			{
				return this._bitActivo;
			}
			set
			{
				if ((this._bitActivo != value))
				{
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strUsuarioCreacion
		{
			get
			{
				return this._strUsuarioCreacion;
			}
			set
			{
				if ((this._strUsuarioCreacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaCreacion
		{
			get
			{
				return this._datFechaCreacion;
			}
			set
			{
				if ((this._datFechaCreacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioModificacion", DbType="NVarChar(50)")]
		public string strUsuarioModificacion
		{
			get
			{
				return this._strUsuarioModificacion;
			}
			set
			{
				if ((this._strUsuarioModificacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaModificacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> datFechaModificacion
		{
			get
			{
				return this._datFechaModificacion;
			}
			set
			{
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdealPeso", DbType="VarChar(255)")]
		public string strIdealPeso
		{
			get
			{
				return this._strIdealPeso;
			}
			set
			{
				if ((this._strIdealPeso != value))
				{
					this.SendPropertyChanging();
					this._strIdealPeso = value;
					this.SendPropertyChanged("strIdealPeso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdealPesoMagro", DbType="VarChar(255)")]
		public string strIdealPesoMagro
		{
			get
			{
				return this._strIdealPesoMagro;
			}
			set
			{
				if ((this._strIdealPesoMagro != value))
				{
					this.SendPropertyChanging();
					this._strIdealPesoMagro = value;
					this.SendPropertyChanged("strIdealPesoMagro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdealIMC", DbType="VarChar(255)")]
		public string strIdealIMC
		{
			get
			{
				return this._strIdealIMC;
			}
			set
			{
				if ((this._strIdealIMC != value))
				{
					this.SendPropertyChanging();
					this._strIdealIMC = value;
					this.SendPropertyChanged("strIdealIMC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdealPorcentajeGrasa", DbType="VarChar(255)")]
		public string strIdealPorcentajeGrasa
		{
			get
			{
				return this._strIdealPorcentajeGrasa;
			}
			set
			{
				if ((this._strIdealPorcentajeGrasa != value))
				{
					this.SendPropertyChanging();
					this._strIdealPorcentajeGrasa = value;
					this.SendPropertyChanged("strIdealPorcentajeGrasa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdealDias", DbType="VarChar(255)")]
		public string strIdealDias
		{
			get
			{
				return this._strIdealDias;
			}
			set
			{
				if ((this._strIdealDias != value))
				{
					this.SendPropertyChanging();
					this._strIdealDias = value;
					this.SendPropertyChanged("strIdealDias");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdealHorasSemanales", DbType="VarChar(255)")]
		public string strIdealHorasSemanales
		{
			get
			{
				return this._strIdealHorasSemanales;
			}
			set
			{
				if ((this._strIdealHorasSemanales != value))
				{
					this.SendPropertyChanging();
					this._strIdealHorasSemanales = value;
					this.SendPropertyChanged("strIdealHorasSemanales");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKSomatotipo", DbType="Int")]
		public System.Nullable<int> intFKSomatotipo
		{
			get
			{
				return this._intFKSomatotipo;
			}
			set
			{
				if ((this._intFKSomatotipo != value))
				{
					if (this._tblSomatotipo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFKSomatotipo = value;
					this.SendPropertyChanged("intFKSomatotipo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAdams", DbType="Bit")]
		public System.Nullable<bool> bitAdams
		{
			get
			{
				return this._bitAdams;
			}
			set
			{
				if ((this._bitAdams != value))
				{
					this.SendPropertyChanging();
					this._bitAdams = value;
					this.SendPropertyChanged("bitAdams");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strObservacionAdams", DbType="VarChar(255)")]
		public string strObservacionAdams
		{
			get
			{
				return this._strObservacionAdams;
			}
			set
			{
				if ((this._strObservacionAdams != value))
				{
					this.SendPropertyChanging();
					this._strObservacionAdams = value;
					this.SendPropertyChanged("strObservacionAdams");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PorcentajeMasaMuscular", DbType="VarChar(20)")]
		public string PorcentajeMasaMuscular
		{
			get
			{
				return this._PorcentajeMasaMuscular;
			}
			set
			{
				if ((this._PorcentajeMasaMuscular != value))
				{
					this.SendPropertyChanging();
					this._PorcentajeMasaMuscular = value;
					this.SendPropertyChanged("PorcentajeMasaMuscular");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GrasaVisceral", DbType="VarChar(20)")]
		public string GrasaVisceral
		{
			get
			{
				return this._GrasaVisceral;
			}
			set
			{
				if ((this._GrasaVisceral != value))
				{
					this.SendPropertyChanging();
					this._GrasaVisceral = value;
					this.SendPropertyChanged("GrasaVisceral");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CaloriasBasales", DbType="VarChar(20)")]
		public string CaloriasBasales
		{
			get
			{
				return this._CaloriasBasales;
			}
			set
			{
				if ((this._CaloriasBasales != value))
				{
					this.SendPropertyChanging();
					this._CaloriasBasales = value;
					this.SendPropertyChanged("CaloriasBasales");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FuerzaAbdominal", DbType="Int")]
		public System.Nullable<int> FuerzaAbdominal
		{
			get
			{
				return this._FuerzaAbdominal;
			}
			set
			{
				if ((this._FuerzaAbdominal != value))
				{
					this.SendPropertyChanging();
					this._FuerzaAbdominal = value;
					this.SendPropertyChanged("FuerzaAbdominal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ObservacionFuerzaAbdominal", DbType="VarChar(50)")]
		public string ObservacionFuerzaAbdominal
		{
			get
			{
				return this._ObservacionFuerzaAbdominal;
			}
			set
			{
				if ((this._ObservacionFuerzaAbdominal != value))
				{
					this.SendPropertyChanging();
					this._ObservacionFuerzaAbdominal = value;
					this.SendPropertyChanged("ObservacionFuerzaAbdominal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValoracionCore", DbType="Int")]
		public System.Nullable<int> ValoracionCore
		{
			get
			{
				return this._ValoracionCore;
			}
			set
			{
				if ((this._ValoracionCore != value))
				{
					this.SendPropertyChanging();
					this._ValoracionCore = value;
					this.SendPropertyChanged("ValoracionCore");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ObservacionCore", DbType="VarChar(50)")]
		public string ObservacionCore
		{
			get
			{
				return this._ObservacionCore;
			}
			set
			{
				if ((this._ObservacionCore != value))
				{
					this.SendPropertyChanging();
					this._ObservacionCore = value;
					this.SendPropertyChanged("ObservacionCore");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SentadillaBasica", DbType="Bit")]
		public System.Nullable<bool> SentadillaBasica
		{
			get
			{
				return this._SentadillaBasica;
			}
			set
			{
				if ((this._SentadillaBasica != value))
				{
					this.SendPropertyChanging();
					this._SentadillaBasica = value;
					this.SendPropertyChanged("SentadillaBasica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ObservacionSentadillaB", DbType="VarChar(50)")]
		public string ObservacionSentadillaB
		{
			get
			{
				return this._ObservacionSentadillaB;
			}
			set
			{
				if ((this._ObservacionSentadillaB != value))
				{
					this.SendPropertyChanging();
					this._ObservacionSentadillaB = value;
					this.SendPropertyChanged("ObservacionSentadillaB");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SentadillaProfunda", DbType="Bit")]
		public System.Nullable<bool> SentadillaProfunda
		{
			get
			{
				return this._SentadillaProfunda;
			}
			set
			{
				if ((this._SentadillaProfunda != value))
				{
					this.SendPropertyChanging();
					this._SentadillaProfunda = value;
					this.SendPropertyChanged("SentadillaProfunda");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ObseracionSentadillaP", DbType="VarChar(50)")]
		public string ObseracionSentadillaP
		{
			get
			{
				return this._ObseracionSentadillaP;
			}
			set
			{
				if ((this._ObseracionSentadillaP != value))
				{
					this.SendPropertyChanging();
					this._ObseracionSentadillaP = value;
					this.SendPropertyChanged("ObseracionSentadillaP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblExamenFisico", Storage="_tblConsulta", ThisKey="intFkConsulta", OtherKey="intPkConsulta", IsForeignKey=true)]
		public tblConsulta tblConsulta
		{
			get
			{
				return this._tblConsulta.Entity;
			}
			set
			{
				tblConsulta previousValue = this._tblConsulta.Entity;
				if (((previousValue != value) 
							|| (this._tblConsulta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblConsulta.Entity = null;
						previousValue.tblExamenFisico.Remove(this);
					}
					this._tblConsulta.Entity = value;
					if ((value != null))
					{
						value.tblExamenFisico.Add(this);
						this._intFkConsulta = value.intPkConsulta;
					}
					else
					{
						this._intFkConsulta = default(int);
					}
					this.SendPropertyChanged("tblConsulta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblSomatotipo_tblExamenFisico", Storage="_tblSomatotipo", ThisKey="intFKSomatotipo", OtherKey="intPKSomatotipo", IsForeignKey=true)]
		public tblSomatotipo tblSomatotipo
		{
			get
			{
				return this._tblSomatotipo.Entity;
			}
			set
			{
				tblSomatotipo previousValue = this._tblSomatotipo.Entity;
				if (((previousValue != value) 
							|| (this._tblSomatotipo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblSomatotipo.Entity = null;
						previousValue.tblExamenFisico.Remove(this);
					}
					this._tblSomatotipo.Entity = value;
					if ((value != null))
					{
						value.tblExamenFisico.Add(this);
						this._intFKSomatotipo = value.intPKSomatotipo;
					}
					else
					{
						this._intFKSomatotipo = default(Nullable<int>);
					}
					this.SendPropertyChanged("tblSomatotipo");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
