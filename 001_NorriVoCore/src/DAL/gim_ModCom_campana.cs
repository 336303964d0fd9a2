#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_ModCom_campana")]
	public class gim_ModCom_campana : INotifyPropertyChanging, INotifyPropertyChanged
	{
		

		/// <summary>
		/// One instance is shared by every object and every setter. Because the property name is
		/// empty, a PropertyChanging handler learns only that this object is about to change, not
		/// which column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intID;
		
		private int _cdgimnasio;
		
		private string _campana_descripcion;
		
		private System.Nullable<int> _campana_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		public gim_ModCom_campana()
		{
		}
		
		/// <summary>
		/// The database assigns this identity key, so LINQ to SQL leaves it out of the INSERT.
		/// AutoSync.OnInsert then reads the generated number back into _intID after SubmitChanges,
		/// which means a new object holds 0 until it has been saved.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_campana_descripcion", DbType="VarChar(250) NOT NULL", CanBeNull=false)]
		public string campana_descripcion
		{
			get
			{
				return this._campana_descripcion;
			}
			set
			{
				if ((this._campana_descripcion != value))
				{
					this.SendPropertyChanging();
					this._campana_descripcion = value;
					this.SendPropertyChanged("campana_descripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_campana_modificado", DbType="Int")]
		public System.Nullable<int> campana_modificado
		{
			get
			{
				return this._campana_modificado;
			}
			set
			{
				// The lifted != treats two nulls as equal. Assigning null to a property that is
				// already null raises no event, while changing null to 3, or 3 to null, raises
				// both events.
				if ((this._campana_modificado != value))
				{
					this.SendPropertyChanging();
					this._campana_modificado = value;
					this.SendPropertyChanged("campana_modificado");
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
