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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMovimientoEvaluacionPorSistemas")]
	public class tblMovimientoEvaluacionPorSistemas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkMovimientoEvaluacionPorSistemas;
		
		private int _intFkConsulta;
		
		private int _intFkEvaluacionPorSistema;
		
		private bool _bitRespuesta;
		
		private int _intEmpresa;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private EntityRef<tblConsulta> _tblConsulta;
		
		private EntityRef<tblEvaluacionPorSistemas> _tblEvaluacionPorSistemas;
		
		public tblMovimientoEvaluacionPorSistemas()
		{
			this._tblConsulta = default(EntityRef<tblConsulta>);
			this._tblEvaluacionPorSistemas = default(EntityRef<tblEvaluacionPorSistemas>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkMovimientoEvaluacionPorSistemas", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkMovimientoEvaluacionPorSistemas
		{
			get
			{
				return this._intPkMovimientoEvaluacionPorSistemas;
			}
			set
			{
				if ((this._intPkMovimientoEvaluacionPorSistemas != value))
				{
					this.SendPropertyChanging();
					this._intPkMovimientoEvaluacionPorSistemas = value;
					this.SendPropertyChanged("intPkMovimientoEvaluacionPorSistemas");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkEvaluacionPorSistema", DbType="Int NOT NULL")]
		public int intFkEvaluacionPorSistema
		{
			get
			{
				return this._intFkEvaluacionPorSistema;
			}
			set
			{
				if ((this._intFkEvaluacionPorSistema != value))
				{
					if (this._tblEvaluacionPorSistemas.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkEvaluacionPorSistema = value;
					this.SendPropertyChanged("intFkEvaluacionPorSistema");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitRespuesta", DbType="Bit NOT NULL")]
		public bool bitRespuesta
		{
			get
			{
				return this._bitRespuesta;
			}
			set
			{
				if ((this._bitRespuesta != value))
				{
					this.SendPropertyChanging();
					this._bitRespuesta = value;
					this.SendPropertyChanged("bitRespuesta");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoEvaluacionPorSistemas", Storage="_tblConsulta", ThisKey="intFkConsulta", OtherKey="intPkConsulta", IsForeignKey=true)]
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
						previousValue.tblMovimientoEvaluacionPorSistemas.Remove(this);
					}
					this._tblConsulta.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoEvaluacionPorSistemas.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEvaluacionPorSistemas_tblMovimientoEvaluacionPorSistemas", Storage="_tblEvaluacionPorSistemas", ThisKey="intFkEvaluacionPorSistema", OtherKey="intPkEvaluacionPorSistema", IsForeignKey=true)]
		public tblEvaluacionPorSistemas tblEvaluacionPorSistemas
		{
			get
			{
				return this._tblEvaluacionPorSistemas.Entity;
			}
			set
			{
				tblEvaluacionPorSistemas previousValue = this._tblEvaluacionPorSistemas.Entity;
				if (((previousValue != value) 
							|| (this._tblEvaluacionPorSistemas.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblEvaluacionPorSistemas.Entity = null;
						previousValue.tblMovimientoEvaluacionPorSistemas.Remove(this);
					}
					this._tblEvaluacionPorSistemas.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoEvaluacionPorSistemas.Add(this);
						this._intFkEvaluacionPorSistema = value.intPkEvaluacionPorSistema;
					}
					else
					{
						this._intFkEvaluacionPorSistema = default(int);
					}
					this.SendPropertyChanged("tblEvaluacionPorSistemas");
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
