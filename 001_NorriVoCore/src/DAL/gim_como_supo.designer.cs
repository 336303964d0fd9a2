#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_como_supo")]
	public class gim_como_supo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _com_numero;
		
		private string _com_descripcion;
		
		private System.Nullable<int> _com_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		public gim_como_supo()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_com_numero", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int com_numero
		{
			get
			{
				return this._com_numero;
			}
			set
			{
				if ((this._com_numero != value))
				{
					this.SendPropertyChanging();
					this._com_numero = value;
					this.SendPropertyChanged("com_numero");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_com_descripcion", DbType="VarChar(60) NOT NULL", CanBeNull=false)]
		public string com_descripcion
		{
			get
			{
				return this._com_descripcion;
			}
			set
			{
				if ((this._com_descripcion != value))
				{
					this.SendPropertyChanging();
					this._com_descripcion = value;
					this.SendPropertyChanged("com_descripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_com_modificado", DbType="Int")]
		public System.Nullable<int> com_modificado
		{
			get
			{
				return this._com_modificado;
			}
			set
			{
				if ((this._com_modificado != value))
				{
					this.SendPropertyChanging();
					this._com_modificado = value;
					this.SendPropertyChanged("com_modificado");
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
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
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
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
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
