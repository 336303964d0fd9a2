namespace NorriVo.Core.DAL
{
	using System;
	using System.Data.Linq.Mapping;
	using System.Data;

	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Maestro_Zonas_X_Terminal")]
	public partial class tbl_Maestro_Zonas_X_Terminal : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _cdgimnasio;
		
		private int _intZona;
		
		private int _intTerminal;
		
		private System.Nullable<System.DateTime> _fechacreacion;
		
		#region Extensibility Method Definitions

		partial void OnLoaded();
		partial void OnCreated();
		partial void onidChanging(int value);
		partial void onidChanged();
		partial void oncdgimnasioChanging(int value);
		partial void oncdgimnasioChanged();
		partial void onintZonaChanging(int value);
		partial void onintZonaChanged();
		partial void onintTerminalChanging(int value);
		partial void onintTerminalChanged();
		partial void onfechacreacionChanging(System.Nullable<System.DateTime> value);
		partial void onfechacreacionChanged();

		#endregion
		
		public tbl_Maestro_Zonas_X_Terminal()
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
					this.onidChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.onidChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intZona", DbType="Int NOT NULL")]
		public int intZona
		{
			get
			{
				return this._intZona;
			}
			set
			{
				if ((this._intZona != value))
				{
					this.onintZonaChanging(value);
					this.SendPropertyChanging();
					this._intZona = value;
					this.SendPropertyChanged("intZona");
					this.onintZonaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTerminal", DbType="Int NOT NULL")]
		public int intTerminal
		{
			get
			{
				return this._intTerminal;
			}
			set
			{
				if ((this._intTerminal != value))
				{
					this.onintTerminalChanging(value);
					this.SendPropertyChanging();
					this._intTerminal = value;
					this.SendPropertyChanged("intTerminal");
					this.onintTerminalChanged();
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
