#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConfiguracionAptitud_Det")]
	public class tblConfiguracionAptitud_Det : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _idAptitud;
		
		private int _cdgimnasio;
		
		private int _idRangoEdad;
		
		private string _nombreRango;
		
		private string _repeticiones;
		
		private int _idResultado;
		
		private string _nombreResultado;
		
		public tblConfiguracionAptitud_Det()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idAptitud", DbType="Int NOT NULL")]
		public int idAptitud
		{
			get
			{
				return this._idAptitud;
			}
			set
			{
				if ((this._idAptitud != value))
				{
					this.SendPropertyChanging();
					this._idAptitud = value;
					this.SendPropertyChanged("idAptitud");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idRangoEdad", DbType="Int NOT NULL")]
		public int idRangoEdad
		{
			get
			{
				return this._idRangoEdad;
			}
			set
			{
				if ((this._idRangoEdad != value))
				{
					this.SendPropertyChanging();
					this._idRangoEdad = value;
					this.SendPropertyChanged("idRangoEdad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nombreRango", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string nombreRango
		{
			get
			{
				return this._nombreRango;
			}
			set
			{
				if ((this._nombreRango != value))
				{
					this.SendPropertyChanging();
					this._nombreRango = value;
					this.SendPropertyChanged("nombreRango");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_repeticiones", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string repeticiones
		{
			get
			{
				return this._repeticiones;
			}
			set
			{
				if ((this._repeticiones != value))
				{
					this.SendPropertyChanging();
					this._repeticiones = value;
					this.SendPropertyChanged("repeticiones");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idResultado", DbType="Int NOT NULL")]
		public int idResultado
		{
			get
			{
				return this._idResultado;
			}
			set
			{
				if ((this._idResultado != value))
				{
					this.SendPropertyChanging();
					this._idResultado = value;
					this.SendPropertyChanged("idResultado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nombreResultado", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string nombreResultado
		{
			get
			{
				return this._nombreResultado;
			}
			set
			{
				if ((this._nombreResultado != value))
				{
					this.SendPropertyChanging();
					this._nombreResultado = value;
					this.SendPropertyChanged("nombreResultado");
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
