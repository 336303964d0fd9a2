#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblRangoEdades")]
	public class tblRangoEdades : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdRangoEdad;
		
		private int _intRangoInicial;
		
		private int _intRangoFinal;
		
		private bool _bitEstado;
		
		private int _cdgimnasio;
		
		public tblRangoEdades()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdRangoEdad", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdRangoEdad
		{
			get
			{
				return this._intPkIdRangoEdad;
			}
			set
			{
				if ((this._intPkIdRangoEdad != value))
				{
					this.SendPropertyChanging();
					this._intPkIdRangoEdad = value;
					this.SendPropertyChanged("intPkIdRangoEdad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intRangoInicial", DbType="Int NOT NULL")]
		public int intRangoInicial
		{
			get
			{
				return this._intRangoInicial;
			}
			set
			{
				if ((this._intRangoInicial != value))
				{
					this.SendPropertyChanging();
					this._intRangoInicial = value;
					this.SendPropertyChanged("intRangoInicial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intRangoFinal", DbType="Int NOT NULL")]
		public int intRangoFinal
		{
			get
			{
				return this._intRangoFinal;
			}
			set
			{
				if ((this._intRangoFinal != value))
				{
					this.SendPropertyChanging();
					this._intRangoFinal = value;
					this.SendPropertyChanged("intRangoFinal");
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
