namespace NorriVo.Core.DAL
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq.Mapping;
	using System.Data;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Maestro_Zonas")]
	public partial class tbl_Maestro_Zonas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private string _codigo_string;
		
		private int _cdgimnasio;
		
		private string _descripcion;
		
		private string _nombre_zona;
		
		private int _intSucursal;
		
		private string _Terminales;
		
		private System.Nullable<bool> _bitEstado;
		
		private System.Nullable<System.DateTime> _fechacreacion;
		
		#region Extensibility Method Definitions

		partial void OnLoaded();
		partial void OnCreated();
		partial void onIdChanging(int value);
		partial void onIdChanged();
		partial void Oncodigo_stringChanging(string value);
		partial void Oncodigo_stringChanged();
		partial void oncdgimnasioChanging(int value);
		partial void oncdgimnasioChanged();
		partial void OndescripcionChanging(string value);
		partial void OndescripcionChanged();
		partial void Onnombre_zonaChanging(string value);
		partial void Onnombre_zonaChanged();
		partial void onintSucursalChanging(int value);
		partial void onintSucursalChanged();
		partial void OnTerminalesChanging(string value);
		partial void OnTerminalesChanged();
		partial void onbitEstadoChanging(System.Nullable<bool> value);
		partial void onbitEstadoChanged();
		partial void onfechacreacionChanging(System.Nullable<System.DateTime> value);
		partial void onfechacreacionChanged();

		#endregion
		
		public tbl_Maestro_Zonas()
		{
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.onIdChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.onIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_codigo_string", DbType="VarChar(MAX)")]
		public string codigo_string
		{
			get
			{
				return this._codigo_string;
			}
			set
			{
				if ((this._codigo_string != value))
				{
					this.Oncodigo_stringChanging(value);
					this.SendPropertyChanging();
					this._codigo_string = value;
					this.SendPropertyChanged("codigo_string");
					this.Oncodigo_stringChanged();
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
					this.oncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.oncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descripcion", DbType="VarChar(MAX)")]
		public string descripcion
		{
			get
			{
				return this._descripcion;
			}
			set
			{
				if ((this._descripcion != value))
				{
					this.OndescripcionChanging(value);
					this.SendPropertyChanging();
					this._descripcion = value;
					this.SendPropertyChanged("descripcion");
					this.OndescripcionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nombre_zona", DbType="VarChar(MAX)")]
		public string nombre_zona
		{
			get
			{
				return this._nombre_zona;
			}
			set
			{
				if ((this._nombre_zona != value))
				{
					this.Onnombre_zonaChanging(value);
					this.SendPropertyChanging();
					this._nombre_zona = value;
					this.SendPropertyChanged("nombre_zona");
					this.Onnombre_zonaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intSucursal", DbType="Int NOT NULL")]
		public int intSucursal
		{
			get
			{
				return this._intSucursal;
			}
			set
			{
				if ((this._intSucursal != value))
				{
					this.onintSucursalChanging(value);
					this.SendPropertyChanging();
					this._intSucursal = value;
					this.SendPropertyChanged("intSucursal");
					this.onintSucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Terminales", DbType="VarChar(MAX)")]
		public string Terminales
		{
			get
			{
				return this._Terminales;
			}
			set
			{
				if ((this._Terminales != value))
				{
					this.OnTerminalesChanging(value);
					this.SendPropertyChanging();
					this._Terminales = value;
					this.SendPropertyChanged("Terminales");
					this.OnTerminalesChanged();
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
					this.onbitEstadoChanging(value);
					this.SendPropertyChanging();
					this._bitEstado = value;
					this.SendPropertyChanged("bitEstado");
					this.onbitEstadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechacreacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> fechacreacion
		{
			get
			{
				return this._fechacreacion;
			}
			set
			{
				if ((this._fechacreacion != value))
				{
					this.onfechacreacionChanging(value);
					this.SendPropertyChanging();
					this._fechacreacion = value;
					this.SendPropertyChanged("fechacreacion");
					this.onfechacreacionChanged();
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
