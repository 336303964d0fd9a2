namespace NorriVo.Core.DAL
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq.Mapping;
	using System.Data;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_barrios")]
	public partial class gim_barrios : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _bar_codigo;
		
		private string _bar_descripcion;
		
		private System.Nullable<int> _bar_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		private string _codigo_string;
		
		private string _codigo_postal;
		
		#region Extensibility Method Definitions

		partial void OnLoaded();
		partial void OnCreated();
		partial void Onbar_codigoChanging(int value);
		partial void Onbar_codigoChanged();
		partial void Onbar_descripcionChanging(string value);
		partial void Onbar_descripcionChanged();
		partial void Onbar_modificadoChanging(System.Nullable<int> value);
		partial void Onbar_modificadoChanged();
		partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
		partial void Onbool_modificado_replicaChanged();
		partial void OncdgimnasioChanging(int value);
		partial void OncdgimnasioChanged();
		partial void Onbits_replicaChanging(string value);
		partial void Onbits_replicaChanged();
		partial void Oncodigo_stringChanging(string value);
		partial void Oncodigo_stringChanged();
		partial void Oncodigo_postalChanging(string value);
		partial void Oncodigo_postalChanged();

		#endregion
		
		public gim_barrios()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bar_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int bar_codigo
		{
			get
			{
				return this._bar_codigo;
			}
			set
			{
				if ((this._bar_codigo != value))
				{
					this.Onbar_codigoChanging(value);
					this.SendPropertyChanging();
					this._bar_codigo = value;
					this.SendPropertyChanged("bar_codigo");
					this.Onbar_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bar_descripcion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string bar_descripcion
		{
			get
			{
				return this._bar_descripcion;
			}
			set
			{
				if ((this._bar_descripcion != value))
				{
					this.Onbar_descripcionChanging(value);
					this.SendPropertyChanging();
					this._bar_descripcion = value;
					this.SendPropertyChanged("bar_descripcion");
					this.Onbar_descripcionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bar_modificado", DbType="Int")]
		public System.Nullable<int> bar_modificado
		{
			get
			{
				return this._bar_modificado;
			}
			set
			{
				if ((this._bar_modificado != value))
				{
					this.Onbar_modificadoChanging(value);
					this.SendPropertyChanging();
					this._bar_modificado = value;
					this.SendPropertyChanged("bar_modificado");
					this.Onbar_modificadoChanged();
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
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
					this.Onbits_replicaChanging(value);
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
					this.Onbits_replicaChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_codigo_postal", DbType="VarChar(MAX)")]
		public string codigo_postal
		{
			get
			{
				return this._codigo_postal;
			}
			set
			{
				if ((this._codigo_postal != value))
				{
					this.Oncodigo_postalChanging(value);
					this.SendPropertyChanging();
					this._codigo_postal = value;
					this.SendPropertyChanged("codigo_postal");
					this.Oncodigo_postalChanged();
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
