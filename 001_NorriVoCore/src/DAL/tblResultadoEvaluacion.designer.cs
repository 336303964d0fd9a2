#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblResultadoEvaluacion")]
	public class tblResultadoEvaluacion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdResultadoEvaluacion;
		
		private string _strDescipcion;
		
		private bool _bitEstado;
		
		private int _cdgimnasio;
		
		public tblResultadoEvaluacion()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdResultadoEvaluacion", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdResultadoEvaluacion
		{
			get
			{
				return this._intPkIdResultadoEvaluacion;
			}
			set
			{
				if ((this._intPkIdResultadoEvaluacion != value))
				{
					this.SendPropertyChanging();
					this._intPkIdResultadoEvaluacion = value;
					this.SendPropertyChanged("intPkIdResultadoEvaluacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescipcion", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strDescipcion
		{
			get
			{
				return this._strDescipcion;
			}
			set
			{
				if ((this._strDescipcion != value))
				{
					this.SendPropertyChanging();
					this._strDescipcion = value;
					this.SendPropertyChanged("strDescipcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEstado", DbType="Bit NOT NULL")]
		public bool bitEstado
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
