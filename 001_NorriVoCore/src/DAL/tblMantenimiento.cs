using System.Data.Linq;
using System.Data.Linq.Mapping;
using System;

namespace NorriVo.Core.DAL
{
	/// <summary>
	/// A maintenance notice of the application, kept in the administration database: its title,
	/// the period it covers (from, to), the text shown and whether it is active. The site's
	/// Mantenimiento page writes them and the employee pages read the ones in force.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMantenimiento")]
	public class tblMantenimiento
	{
		
		private int _idMantenimiento;
		
		private string _tituloMantenimiento;
		
		private System.DateTime _fechaDesde;
		
		private System.DateTime _fechaHasta;
		
		private string _descripcion;
		
		private bool _estado;
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idMantenimiento", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int idMantenimiento
		{
			get { return this._idMantenimiento; }
			set { this._idMantenimiento = value; }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tituloMantenimiento", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string tituloMantenimiento
		{
			get { return this._tituloMantenimiento; }
			set { this._tituloMantenimiento = value; }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechaDesde", DbType="DateTime NOT NULL")]
		public System.DateTime fechaDesde
		{
			get { return this._fechaDesde; }
			set { this._fechaDesde = value; }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechaHasta", DbType="DateTime NOT NULL")]
		public System.DateTime fechaHasta
		{
			get { return this._fechaHasta; }
			set { this._fechaHasta = value; }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descripcion", DbType="VarChar(MAX)")]
		public string descripcion
		{
			get { return this._descripcion; }
			set { this._descripcion = value; }
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="Bit NOT NULL")]
		public bool estado
		{
			get { return this._estado; }
			set { this._estado = value; }
		}
	}
}
