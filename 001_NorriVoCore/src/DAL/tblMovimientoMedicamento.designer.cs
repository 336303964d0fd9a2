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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMovimientoMedicamento")]
	public class tblMovimientoMedicamento : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkMovimientoMedicamento;
		
		private int _intFkConsulta;
		
		private int _intFkMedicamento;
		
		private string _strTiempoConsumo;
		
		private string _strDosis;
		
		private string _strTratamiento;
		
		private int _intEmpresa;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private EntityRef<tblConsulta> _tblConsulta;
		
		private EntityRef<tblMedicamento> _tblMedicamento;
		
		public tblMovimientoMedicamento()
		{
			this._tblConsulta = default(EntityRef<tblConsulta>);
			this._tblMedicamento = default(EntityRef<tblMedicamento>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkMovimientoMedicamento", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkMovimientoMedicamento
		{
			get
			{
				return this._intPkMovimientoMedicamento;
			}
			set
			{
				if ((this._intPkMovimientoMedicamento != value))
				{
					this.SendPropertyChanging();
					this._intPkMovimientoMedicamento = value;
					this.SendPropertyChanged("intPkMovimientoMedicamento");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkMedicamento", DbType="Int NOT NULL")]
		public int intFkMedicamento
		{
			get
			{
				return this._intFkMedicamento;
			}
			set
			{
				if ((this._intFkMedicamento != value))
				{
					if (this._tblMedicamento.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkMedicamento = value;
					this.SendPropertyChanged("intFkMedicamento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTiempoConsumo", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string strTiempoConsumo
		{
			get
			{
				return this._strTiempoConsumo;
			}
			set
			{
				if ((this._strTiempoConsumo != value))
				{
					this.SendPropertyChanging();
					this._strTiempoConsumo = value;
					this.SendPropertyChanged("strTiempoConsumo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDosis", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string strDosis
		{
			get
			{
				return this._strDosis;
			}
			set
			{
				if ((this._strDosis != value))
				{
					this.SendPropertyChanging();
					this._strDosis = value;
					this.SendPropertyChanged("strDosis");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTratamiento", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string strTratamiento
		{
			get
			{
				return this._strTratamiento;
			}
			set
			{
				if ((this._strTratamiento != value))
				{
					this.SendPropertyChanging();
					this._strTratamiento = value;
					this.SendPropertyChanged("strTratamiento");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoMedicamento", Storage="_tblConsulta", ThisKey="intFkConsulta", OtherKey="intPkConsulta", IsForeignKey=true)]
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
						previousValue.tblMovimientoMedicamento.Remove(this);
					}
					this._tblConsulta.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoMedicamento.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblMedicamento_tblMovimientoMedicamento", Storage="_tblMedicamento", ThisKey="intFkMedicamento", OtherKey="intPkMedicamento", IsForeignKey=true)]
		public tblMedicamento tblMedicamento
		{
			get
			{
				return this._tblMedicamento.Entity;
			}
			set
			{
				tblMedicamento previousValue = this._tblMedicamento.Entity;
				if (((previousValue != value) 
							|| (this._tblMedicamento.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblMedicamento.Entity = null;
						previousValue.tblMovimientoMedicamento.Remove(this);
					}
					this._tblMedicamento.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoMedicamento.Add(this);
						this._intFkMedicamento = value.intPkMedicamento;
					}
					else
					{
						this._intFkMedicamento = default(int);
					}
					this.SendPropertyChanged("tblMedicamento");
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
