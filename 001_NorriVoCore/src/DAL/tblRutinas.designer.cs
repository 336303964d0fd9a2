#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblRutinas")]
	public class tblRutinas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKRutina;
		
		private string _strDescripcion;
		
		private int _intDiasRutina;
		
		private bool _bitActivo;
		
		private int _intEmpresa;
		
		private string _strUsuarioCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaCreacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private System.Nullable<int> _intTipoRutina;
		
		private int _intOrientado;
		
		private string _strCiclo;
		
		private string _strIdentificacionEmpleado;
		
		private EntitySet<tblRutinaEjercicio> _tblRutinaEjercicio;
		
		private EntitySet<tblRutinaXObjetivos> _tblRutinaXObjetivos;

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		public tblRutinas()
		{
			this._tblRutinaEjercicio = new EntitySet<tblRutinaEjercicio>(new Action<tblRutinaEjercicio>(this.attach_tblRutinaEjercicio), new Action<tblRutinaEjercicio>(this.detach_tblRutinaEjercicio));
			this._tblRutinaXObjetivos = new EntitySet<tblRutinaXObjetivos>(new Action<tblRutinaXObjetivos>(this.attach_tblRutinaXObjetivos), new Action<tblRutinaXObjetivos>(this.detach_tblRutinaXObjetivos));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKRutina", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKRutina
		{
			get
			{
				return this._intPKRutina;
			}
			set
			{
				if ((this._intPKRutina != value))
				{
					this.SendPropertyChanging();
					this._intPKRutina = value;
					this.SendPropertyChanged("intPKRutina");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(50)")]
		public string strDescripcion
		{
			get
			{
				return this._strDescripcion;
			}
			set
			{
				if ((this._strDescripcion != value))
				{
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDiasRutina", DbType="Int NOT NULL")]
		public int intDiasRutina
		{
			get
			{
				return this._intDiasRutina;
			}
			set
			{
				if ((this._intDiasRutina != value))
				{
					this.SendPropertyChanging();
					this._intDiasRutina = value;
					this.SendPropertyChanged("intDiasRutina");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(50)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> datFechaCreacion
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTipoRutina", DbType="Int")]
		public System.Nullable<int> intTipoRutina
		{
			get
			{
				return this._intTipoRutina;
			}
			set
			{
				if ((this._intTipoRutina != value))
				{
					this.SendPropertyChanging();
					this._intTipoRutina = value;
					this.SendPropertyChanged("intTipoRutina");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intOrientado", DbType="Int NOT NULL")]
		public int intOrientado
		{
			get
			{
				return this._intOrientado;
			}
			set
			{
				if ((this._intOrientado != value))
				{
					this.SendPropertyChanging();
					this._intOrientado = value;
					this.SendPropertyChanged("intOrientado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strCiclo", DbType="NVarChar(50)")]
		public string strCiclo
		{
			get
			{
				return this._strCiclo;
			}
			set
			{
				if ((this._strCiclo != value))
				{
					this.SendPropertyChanging();
					this._strCiclo = value;
					this.SendPropertyChanged("strCiclo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdentificacionEmpleado", DbType="VarChar(MAX)")]
		public string strIdentificacionEmpleado
		{
			get
			{
				return this._strIdentificacionEmpleado;
			}
			set
			{
				if ((this._strIdentificacionEmpleado != value))
				{
					this.SendPropertyChanging();
					this._strIdentificacionEmpleado = value;
					this.SendPropertyChanged("strIdentificacionEmpleado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRutinas_tblRutinaEjercicio", Storage="_tblRutinaEjercicio", ThisKey="intPKRutina", OtherKey="intFKRutina")]
		public EntitySet<tblRutinaEjercicio> tblRutinaEjercicio
		{
			get
			{
				return this._tblRutinaEjercicio;
			}
			set
			{
				this._tblRutinaEjercicio.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRutinas_tblRutinaXObjetivos", Storage="_tblRutinaXObjetivos", ThisKey="intPKRutina", OtherKey="intFKRutina")]
		public EntitySet<tblRutinaXObjetivos> tblRutinaXObjetivos
		{
			get
			{
				return this._tblRutinaXObjetivos;
			}
			set
			{
				this._tblRutinaXObjetivos.Assign(value);
			}
		}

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
		
		private void attach_tblRutinaEjercicio(tblRutinaEjercicio entity)
		{
			this.SendPropertyChanging();
			entity.tblRutinas = this;
		}
		
		private void detach_tblRutinaEjercicio(tblRutinaEjercicio entity)
		{
			this.SendPropertyChanging();
			entity.tblRutinas = null;
		}
		
		private void attach_tblRutinaXObjetivos(tblRutinaXObjetivos entity)
		{
			this.SendPropertyChanging();
			entity.tblRutinas = this;
		}
		
		private void detach_tblRutinaXObjetivos(tblRutinaXObjetivos entity)
		{
			this.SendPropertyChanging();
			entity.tblRutinas = null;
		}
	}
}
#pragma warning restore 1591
