#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblPrograma_Puntos_Detalle")]
	public class tblPrograma_Puntos_Detalle : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _idFkProgramaPuntosEncabezado;
		
		private int _cdgimnasio;
		
		private string _IdentificacionCliente;
		
		private string _Codigo_Descripcion;
		
		private string _Descripcion;
		
		private string _Tipo;
		
		private bool _bitResta;
		
		private double _Puntos_Obtenidos;
		
		private System.Nullable<bool> _bitEstado;
		
		private System.Nullable<System.DateTime> _Fecha_Creacion;
		
		private System.Nullable<double> _Puntos_Obtenidos_Total;
		
		public tblPrograma_Puntos_Detalle()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idFkProgramaPuntosEncabezado", DbType="Int NOT NULL")]
		public int idFkProgramaPuntosEncabezado
		{
			get
			{
				return this._idFkProgramaPuntosEncabezado;
			}
			set
			{
				if ((this._idFkProgramaPuntosEncabezado != value))
				{
					this.SendPropertyChanging();
					this._idFkProgramaPuntosEncabezado = value;
					this.SendPropertyChanged("idFkProgramaPuntosEncabezado");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Codigo_Descripcion", DbType="VarChar(MAX)")]
		public string Codigo_Descripcion
		{
			get
			{
				return this._Codigo_Descripcion;
			}
			set
			{
				if ((this._Codigo_Descripcion != value))
				{
					this.SendPropertyChanging();
					this._Codigo_Descripcion = value;
					this.SendPropertyChanged("Codigo_Descripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descripcion", DbType="VarChar(MAX)")]
		public string Descripcion
		{
			get
			{
				return this._Descripcion;
			}
			set
			{
				if ((this._Descripcion != value))
				{
					this.SendPropertyChanging();
					this._Descripcion = value;
					this.SendPropertyChanged("Descripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tipo", DbType="VarChar(MAX)")]
		public string Tipo
		{
			get
			{
				return this._Tipo;
			}
			set
			{
				if ((this._Tipo != value))
				{
					this.SendPropertyChanging();
					this._Tipo = value;
					this.SendPropertyChanged("Tipo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitResta", DbType="Bit NOT NULL")]
		public bool bitResta
		{
			get
			{
				return this._bitResta;
			}
			set
			{
				if ((this._bitResta != value))
				{
					this.SendPropertyChanging();
					this._bitResta = value;
					this.SendPropertyChanged("bitResta");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Puntos_Obtenidos_Total", DbType="Float")]
		public System.Nullable<double> Puntos_Obtenidos_Total
		{
			get
			{
				return this._Puntos_Obtenidos_Total;
			}
			set
			{
				if ((this._Puntos_Obtenidos_Total != value))
				{
					this.SendPropertyChanging();
					this._Puntos_Obtenidos_Total = value;
					this.SendPropertyChanged("Puntos_Obtenidos_Total");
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
