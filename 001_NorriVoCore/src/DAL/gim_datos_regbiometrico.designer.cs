namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_datos_regbiometrico")]
	public partial class gim_datos_regbiometrico : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdgimnasio;
		
		private string _drb_rutavideo;
		
		private string _drb_Texto;
		
		private bool _drb_bool_modificado;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Ondrb_rutavideoChanging(string value);
    partial void Ondrb_rutavideoChanged();
    partial void Ondrb_TextoChanging(string value);
    partial void Ondrb_TextoChanged();
    partial void Ondrb_bool_modificadoChanging(bool value);
    partial void Ondrb_bool_modificadoChanged();
    #endregion
		
    #pragma warning disable 0067
    public event PropertyChangingEventHandler PropertyChanging;
		#pragma warning restore 0067
		
    #pragma warning disable 0067
    public event PropertyChangedEventHandler PropertyChanged;
		#pragma warning restore 0067
		
		public gim_datos_regbiometrico()
		{
			OnCreated();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_drb_rutavideo", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string drb_rutavideo
		{
			get
			{
				return this._drb_rutavideo;
			}
			set
			{
				if ((this._drb_rutavideo != value))
				{
					this.Ondrb_rutavideoChanging(value);
					this.SendPropertyChanging();
					this._drb_rutavideo = value;
					this.SendPropertyChanged("drb_rutavideo");
					this.Ondrb_rutavideoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_drb_Texto", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string drb_Texto
		{
			get
			{
				return this._drb_Texto;
			}
			set
			{
				if ((this._drb_Texto != value))
				{
					this.Ondrb_TextoChanging(value);
					this.SendPropertyChanging();
					this._drb_Texto = value;
					this.SendPropertyChanged("drb_Texto");
					this.Ondrb_TextoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_drb_bool_modificado", DbType="Bit NOT NULL")]
		public bool drb_bool_modificado
		{
			get
			{
				return this._drb_bool_modificado;
			}
			set
			{
				if ((this._drb_bool_modificado != value))
				{
					this.Ondrb_bool_modificadoChanging(value);
					this.SendPropertyChanging();
					this._drb_bool_modificado = value;
					this.SendPropertyChanged("drb_bool_modificado");
					this.Ondrb_bool_modificadoChanged();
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
