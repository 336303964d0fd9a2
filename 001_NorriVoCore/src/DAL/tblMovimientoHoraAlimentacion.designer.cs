#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMovimientoHoraAlimentacion")]
	public class tblMovimientoHoraAlimentacion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkMovimientoHoraAlimentacion;
		
		private int _intFkConsulta;
		
		private int _intFkHoraAlimentacion;
		
		private string _strAlimentos;
		
		private int _intEmpresa;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private EntityRef<tblConsulta> _tblConsulta;
		
		private EntityRef<tblHoraAlimentacion> _tblHoraAlimentacion;
		
		public tblMovimientoHoraAlimentacion()
		{
			this._tblConsulta = default(EntityRef<tblConsulta>);
			this._tblHoraAlimentacion = default(EntityRef<tblHoraAlimentacion>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkMovimientoHoraAlimentacion", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkMovimientoHoraAlimentacion
		{
			get
			{
				return this._intPkMovimientoHoraAlimentacion;
			}
			set
			{
				if ((this._intPkMovimientoHoraAlimentacion != value))
				{
					this.SendPropertyChanging();
					this._intPkMovimientoHoraAlimentacion = value;
					this.SendPropertyChanged("intPkMovimientoHoraAlimentacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkConsulta", DbType="Int NOT NULL")]
		public int intFkConsulta
		{
			get
			{
				return this._intFkConsulta;
			}
			set
			{
				if ((this._intFkConsulta != value))
				{
					if (this._tblConsulta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkConsulta = value;
					this.SendPropertyChanged("intFkConsulta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkHoraAlimentacion", DbType="Int NOT NULL")]
		public int intFkHoraAlimentacion
		{
			get
			{
				return this._intFkHoraAlimentacion;
			}
			set
			{
				if ((this._intFkHoraAlimentacion != value))
				{
					if (this._tblHoraAlimentacion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkHoraAlimentacion = value;
					this.SendPropertyChanged("intFkHoraAlimentacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strAlimentos", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string strAlimentos
		{
			get
			{
				return this._strAlimentos;
			}
			set
			{
				if ((this._strAlimentos != value))
				{
					this.SendPropertyChanging();
					this._strAlimentos = value;
					this.SendPropertyChanged("strAlimentos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int NOT NULL")]
		public int intEmpresa
		{
			get
			{
				return this._intEmpresa;
			}
			set
			{
				if ((this._intEmpresa != value))
				{
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strUsuarioCreacion
		{
			get
			{
				return this._strUsuarioCreacion;
			}
			set
			{
				if ((this._strUsuarioCreacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaCreacion
		{
			get
			{
				return this._datFechaCreacion;
			}
			set
			{
				if ((this._datFechaCreacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioModificacion", DbType="NVarChar(50)")]
		public string strUsuarioModificacion
		{
			get
			{
				return this._strUsuarioModificacion;
			}
			set
			{
				if ((this._strUsuarioModificacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaModificacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> datFechaModificacion
		{
			get
			{
				return this._datFechaModificacion;
			}
			set
			{
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoHoraAlimentacion", Storage="_tblConsulta", ThisKey="intFkConsulta", OtherKey="intPkConsulta", IsForeignKey=true)]
		public tblConsulta tblConsulta
		{
			get
			{
				return this._tblConsulta.Entity;
			}
			set
			{
				tblConsulta previousValue = this._tblConsulta.Entity;
				if (((previousValue != value) 
							|| (this._tblConsulta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblConsulta.Entity = null;
						previousValue.tblMovimientoHoraAlimentacion.Remove(this);
					}
					this._tblConsulta.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoHoraAlimentacion.Add(this);
						this._intFkConsulta = value.intPkConsulta;
					}
					else
					{
						this._intFkConsulta = default(int);
					}
					this.SendPropertyChanged("tblConsulta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblHoraAlimentacion_tblMovimientoHoraAlimentacion", Storage="_tblHoraAlimentacion", ThisKey="intFkHoraAlimentacion", OtherKey="intPkHoraAlimentacion", IsForeignKey=true)]
		public tblHoraAlimentacion tblHoraAlimentacion
		{
			get
			{
				return this._tblHoraAlimentacion.Entity;
			}
			set
			{
				tblHoraAlimentacion previousValue = this._tblHoraAlimentacion.Entity;
				if (((previousValue != value) 
							|| (this._tblHoraAlimentacion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblHoraAlimentacion.Entity = null;
						previousValue.tblMovimientoHoraAlimentacion.Remove(this);
					}
					this._tblHoraAlimentacion.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoHoraAlimentacion.Add(this);
						this._intFkHoraAlimentacion = value.intPkHoraAlimentacion;
					}
					else
					{
						this._intFkHoraAlimentacion = default(int);
					}
					this.SendPropertyChanged("tblHoraAlimentacion");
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
