#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_departamentos")]
	public partial class gim_departamentos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _dep_codigo;
		
		private string _dep_nombre;
		
		private System.Nullable<int> _dep_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		private System.Nullable<int> _dep_pais;
		
		private string _dep_equivalencia;
		
		private string _DANECode;
		
		private string _codigo_string;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Ondep_codigoChanging(int value);
    partial void Ondep_codigoChanged();
    partial void Ondep_nombreChanging(string value);
    partial void Ondep_nombreChanged();
    partial void Ondep_modificadoChanging(System.Nullable<int> value);
    partial void Ondep_modificadoChanged();
    partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
    partial void Onbool_modificado_replicaChanged();
    partial void Oncdgimnasio_ingresoChanging(int value);
    partial void Oncdgimnasio_ingresoChanged();
    partial void Onbits_replica_ingresoChanging(string value);
    partial void Onbits_replica_ingresoChanged();
    partial void Ondep_paisChanging(System.Nullable<int> value);
    partial void Ondep_paisChanged();
    partial void Ondep_equivalenciaChanging(string value);
    partial void Ondep_equivalenciaChanged();
    partial void OnDANECodeChanging(string value);
    partial void OnDANECodeChanged();
    partial void Oncodigo_stringChanging(string value);
    partial void Oncodigo_stringChanged();
    #endregion
		
		public gim_departamentos()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dep_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int dep_codigo
		{
			get
			{
				return this._dep_codigo;
			}
			set
			{
				if ((this._dep_codigo != value))
				{
					this.Ondep_codigoChanging(value);
					this.SendPropertyChanging();
					this._dep_codigo = value;
					this.SendPropertyChanged("dep_codigo");
					this.Ondep_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dep_nombre", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string dep_nombre
		{
			get
			{
				return this._dep_nombre;
			}
			set
			{
				if ((this._dep_nombre != value))
				{
					this.Ondep_nombreChanging(value);
					this.SendPropertyChanging();
					this._dep_nombre = value;
					this.SendPropertyChanged("dep_nombre");
					this.Ondep_nombreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dep_modificado", DbType="Int")]
		public System.Nullable<int> dep_modificado
		{
			get
			{
				return this._dep_modificado;
			}
			set
			{
				if ((this._dep_modificado != value))
				{
					this.Ondep_modificadoChanging(value);
					this.SendPropertyChanging();
					this._dep_modificado = value;
					this.SendPropertyChanged("dep_modificado");
					this.Ondep_modificadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica", DbType="Bit")]
		public System.Nullable<bool> bool_modificado_replica
		{
			get
			{
				return this._bool_modificado_replica;
			}
			set
			{
				if ((this._bool_modificado_replica != value))
				{
					this.Onbool_modificado_replicaChanging(value);
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
					this.Onbool_modificado_replicaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					this.Oncdgimnasio_ingresoChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.Oncdgimnasio_ingresoChanged();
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
					this.Onbits_replica_ingresoChanging(value);
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
					this.Onbits_replica_ingresoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dep_pais", DbType="Int")]
		public System.Nullable<int> dep_pais
		{
			get
			{
				return this._dep_pais;
			}
			set
			{
				if ((this._dep_pais != value))
				{
					this.Ondep_paisChanging(value);
					this.SendPropertyChanging();
					this._dep_pais = value;
					this.SendPropertyChanged("dep_pais");
					this.Ondep_paisChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dep_equivalencia", DbType="VarChar(15)")]
		public string dep_equivalencia
		{
			get
			{
				return this._dep_equivalencia;
			}
			set
			{
				if ((this._dep_equivalencia != value))
				{
					this.Ondep_equivalenciaChanging(value);
					this.SendPropertyChanging();
					this._dep_equivalencia = value;
					this.SendPropertyChanged("dep_equivalencia");
					this.Ondep_equivalenciaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DANECode", DbType="VarChar(MAX)")]
		public string DANECode
		{
			get
			{
				return this._DANECode;
			}
			set
			{
				if ((this._DANECode != value))
				{
					this.OnDANECodeChanging(value);
					this.SendPropertyChanging();
					this._DANECode = value;
					this.SendPropertyChanged("DANECode");
					this.OnDANECodeChanged();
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
