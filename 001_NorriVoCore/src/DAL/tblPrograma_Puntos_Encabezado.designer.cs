#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblPrograma_Puntos_Encabezado")]
	public class tblPrograma_Puntos_Encabezado : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _idFkProgramaPuntos;
		
		private int _cdgimnasio;
		
		private string _IdentificacionCliente;
		
		private double _Puntos_Obtenidos;
		
		private double _Puntos_Restados;
		
		private double _Puntos_Total;
		
		private double _Puntos_Redimidos;
		
		private System.Nullable<System.DateTime> _Fecha_UltimoRegistro_Puntos;
		
		private System.Nullable<System.DateTime> _Fecha_Redimir_Puntos;
		
		private System.Nullable<bool> _bitEstado;
		
		private System.Nullable<System.DateTime> _Fecha_Creacion;
		
		public tblPrograma_Puntos_Encabezado()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idFkProgramaPuntos", DbType="Int NOT NULL")]
		public int idFkProgramaPuntos
		{
			get
			{
				return this._idFkProgramaPuntos;
			}
			set
			{
				if ((this._idFkProgramaPuntos != value))
				{
					this.SendPropertyChanging();
					this._idFkProgramaPuntos = value;
					this.SendPropertyChanged("idFkProgramaPuntos");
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdentificacionCliente", DbType="VarChar(MAX)")]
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
					this.SendPropertyChanging();
					this._IdentificacionCliente = value;
					this.SendPropertyChanged("IdentificacionCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Puntos_Obtenidos", DbType="Float NOT NULL")]
		public double Puntos_Obtenidos
		{
			get
			{
				return this._Puntos_Obtenidos;
			}
			set
			{
				if ((this._Puntos_Obtenidos != value))
				{
					this.SendPropertyChanging();
					this._Puntos_Obtenidos = value;
					this.SendPropertyChanged("Puntos_Obtenidos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Puntos_Restados", DbType="Float NOT NULL")]
		public double Puntos_Restados
		{
			get
			{
				return this._Puntos_Restados;
			}
			set
			{
				if ((this._Puntos_Restados != value))
				{
					this.SendPropertyChanging();
					this._Puntos_Restados = value;
					this.SendPropertyChanged("Puntos_Restados");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Puntos_Total", DbType="Float NOT NULL")]
		public double Puntos_Total
		{
			get
			{
				return this._Puntos_Total;
			}
			set
			{
				if ((this._Puntos_Total != value))
				{
					this.SendPropertyChanging();
					this._Puntos_Total = value;
					this.SendPropertyChanged("Puntos_Total");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Puntos_Redimidos", DbType="Float NOT NULL")]
		public double Puntos_Redimidos
		{
			get
			{
				return this._Puntos_Redimidos;
			}
			set
			{
				if ((this._Puntos_Redimidos != value))
				{
					this.SendPropertyChanging();
					this._Puntos_Redimidos = value;
					this.SendPropertyChanged("Puntos_Redimidos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fecha_UltimoRegistro_Puntos", DbType="DateTime")]
		public System.Nullable<System.DateTime> Fecha_UltimoRegistro_Puntos
		{
			get
			{
				return this._Fecha_UltimoRegistro_Puntos;
			}
			set
			{
				if ((this._Fecha_UltimoRegistro_Puntos != value))
				{
					this.SendPropertyChanging();
					this._Fecha_UltimoRegistro_Puntos = value;
					this.SendPropertyChanged("Fecha_UltimoRegistro_Puntos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fecha_Redimir_Puntos", DbType="DateTime")]
		public System.Nullable<System.DateTime> Fecha_Redimir_Puntos
		{
			get
			{
				return this._Fecha_Redimir_Puntos;
			}
			set
			{
				if ((this._Fecha_Redimir_Puntos != value))
				{
					this.SendPropertyChanging();
					this._Fecha_Redimir_Puntos = value;
					this.SendPropertyChanged("Fecha_Redimir_Puntos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEstado", DbType="Bit")]
		public System.Nullable<bool> bitEstado
		{
			get
			{
				return this._bitEstado;
			}
			set
			{
				if ((this._bitEstado != value))
				{
					this.SendPropertyChanging();
					this._bitEstado = value;
					this.SendPropertyChanged("bitEstado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fecha_Creacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> Fecha_Creacion
		{
			get
			{
				return this._Fecha_Creacion;
			}
			set
			{
				if ((this._Fecha_Creacion != value))
				{
					this.SendPropertyChanging();
					this._Fecha_Creacion = value;
					this.SendPropertyChanged("Fecha_Creacion");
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
