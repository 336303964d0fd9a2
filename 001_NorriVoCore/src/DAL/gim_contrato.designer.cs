#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_contrato")]
	public class gim_contrato : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cont_codigo;
		
		private string _cont_texto;
		
		private System.Data.Linq.Binary _cont_firma_responsable;
		
		private bool _cont_activar;
		
		private bool _cont_mostrar_contrato;
		
		private int _cdgimnasio;
		
		private System.Nullable<int> _cont_modificado;
		
		private string _bits_replica;
		
		private System.Nullable<int> _int_fkTipoContrato;
		
		public gim_contrato()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cont_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cont_codigo
		{
			get
			{
				return this._cont_codigo;
			}
			set
			{
				if ((this._cont_codigo != value))
				{
					this.SendPropertyChanging();
					this._cont_codigo = value;
					this.SendPropertyChanged("cont_codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cont_texto", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string cont_texto
		{
			get
			{
				return this._cont_texto;
			}
			set
			{
				if ((this._cont_texto != value))
				{
					this.SendPropertyChanging();
					this._cont_texto = value;
					this.SendPropertyChanged("cont_texto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cont_firma_responsable", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary cont_firma_responsable
		{
			get
			{
				return this._cont_firma_responsable;
			}
			set
			{
				if ((this._cont_firma_responsable != value))
				{
					this.SendPropertyChanging();
					this._cont_firma_responsable = value;
					this.SendPropertyChanged("cont_firma_responsable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cont_activar", DbType="Bit NOT NULL")]
		public bool cont_activar
		{
			get
			{
				return this._cont_activar;
			}
			set
			{
				if ((this._cont_activar != value))
				{
					this.SendPropertyChanging();
					this._cont_activar = value;
					this.SendPropertyChanged("cont_activar");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cont_mostrar_contrato", DbType="Bit NOT NULL")]
		public bool cont_mostrar_contrato
		{
			get
			{
				return this._cont_mostrar_contrato;
			}
			set
			{
				if ((this._cont_mostrar_contrato != value))
				{
					this.SendPropertyChanging();
					this._cont_mostrar_contrato = value;
					this.SendPropertyChanged("cont_mostrar_contrato");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cont_modificado", DbType="Int")]
		public System.Nullable<int> cont_modificado
		{
			get
			{
				return this._cont_modificado;
			}
			set
			{
				if ((this._cont_modificado != value))
				{
					this.SendPropertyChanging();
					this._cont_modificado = value;
					this.SendPropertyChanged("cont_modificado");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_fkTipoContrato", DbType="Int")]
		public System.Nullable<int> int_fkTipoContrato
		{
			get
			{
				return this._int_fkTipoContrato;
			}
			set
			{
				if ((this._int_fkTipoContrato != value))
				{
					this.SendPropertyChanging();
					this._int_fkTipoContrato = value;
					this.SendPropertyChanged("int_fkTipoContrato");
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
