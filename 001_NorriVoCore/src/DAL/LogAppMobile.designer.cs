#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LogAppMobile")]
	public class LogAppMobile : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intID;
		
		private string _strIdentificacion;
		
		private System.Nullable<System.DateTime> _dtmFecha;
		
		private System.Nullable<int> _intSucursal;
		
		private System.Nullable<int> _cdgimnasio;

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		public LogAppMobile()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intID
		{
			get
			{
				return this._intID;
			}
			set
			{
				if ((this._intID != value))
				{
					this.SendPropertyChanging();
					this._intID = value;
					this.SendPropertyChanged("intID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdentificacion", DbType="VarChar(50)")]
		public string strIdentificacion
		{
			get
			{
				return this._strIdentificacion;
			}
			set
			{
				if ((this._strIdentificacion != value))
				{
					this.SendPropertyChanging();
					this._strIdentificacion = value;
					this.SendPropertyChanged("strIdentificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFecha", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmFecha
		{
			get
			{
				return this._dtmFecha;
			}
			set
			{
				if ((this._dtmFecha != value))
				{
					this.SendPropertyChanging();
					this._dtmFecha = value;
					this.SendPropertyChanged("dtmFecha");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intSucursal", DbType="Int")]
		public System.Nullable<int> intSucursal
		{
			get
			{
				return this._intSucursal;
			}
			set
			{
				if ((this._intSucursal != value))
				{
					this.SendPropertyChanging();
					this._intSucursal = value;
					this.SendPropertyChanged("intSucursal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int")]
		public System.Nullable<int> cdgimnasio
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
