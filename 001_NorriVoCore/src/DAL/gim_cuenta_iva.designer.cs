namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_cuenta_iva")]
	public partial class gim_cuenta_iva
	{
		
		private System.Nullable<byte> _porcentaje_iva;
		
		private string _cuenta_asociada;
		
		private string _Consolidado;
		
		private bool _iva_modificado;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Onporcentaje_ivaChanging(System.Nullable<byte> value);
    partial void Onporcentaje_ivaChanged();
    partial void Oncuenta_asociadaChanging(string value);
    partial void Oncuenta_asociadaChanged();
    partial void OnConsolidadoChanging(string value);
    partial void OnConsolidadoChanged();
    partial void Oniva_modificadoChanging(bool value);
    partial void Oniva_modificadoChanged();
    #endregion
		
		public gim_cuenta_iva()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_porcentaje_iva", DbType="TinyInt")]
		public System.Nullable<byte> porcentaje_iva
		{
			get
			{
				return this._porcentaje_iva;
			}
			set
			{
				if ((this._porcentaje_iva != value))
				{
					this.Onporcentaje_ivaChanging(value);
					this._porcentaje_iva = value;
					this.Onporcentaje_ivaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cuenta_asociada", DbType="NVarChar(20)")]
		public string cuenta_asociada
		{
			get
			{
				return this._cuenta_asociada;
			}
			set
			{
				if ((this._cuenta_asociada != value))
				{
					this.Oncuenta_asociadaChanging(value);
					this._cuenta_asociada = value;
					this.Oncuenta_asociadaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Consolidado", DbType="NText", UpdateCheck=UpdateCheck.Never)]
		public string Consolidado
		{
			get
			{
				return this._Consolidado;
			}
			set
			{
				if ((this._Consolidado != value))
				{
					this.OnConsolidadoChanging(value);
					this._Consolidado = value;
					this.OnConsolidadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_iva_modificado", DbType="Bit NOT NULL")]
		public bool iva_modificado
		{
			get
			{
				return this._iva_modificado;
			}
			set
			{
				if ((this._iva_modificado != value))
				{
					this.Oniva_modificadoChanging(value);
					this._iva_modificado = value;
					this.Oniva_modificadoChanged();
				}
			}
		}
	}
}
#pragma warning restore 1591
