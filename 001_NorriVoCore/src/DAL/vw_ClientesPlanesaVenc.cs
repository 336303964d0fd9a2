/*
 * Maps each row of the database view dbo.vw_ClientesPlanesaVenc for LINQ to SQL queries; the
 * Storage settings name the private fields, so loaded rows fill those fields directly without
 * running the setters.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vw_ClientesPlanesaVenc")]
	public class vw_ClientesPlanesaVenc
	{
		
		/// <summary>
		/// Nullable because the Int column allows NULL; a NULL row value leaves HasValue false
		/// instead of becoming 0.
		/// </summary>
		private System.Nullable<int> _CANTIDAD;
		
		private int _cdgimnasio;
		
		public vw_ClientesPlanesaVenc()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CANTIDAD", DbType="Int")]
		public System.Nullable<int> CANTIDAD
		{
			get
			{
				return this._CANTIDAD;
			}
			set
			{
				if ((this._CANTIDAD != value))
				{
					this._CANTIDAD = value;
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
					this._cdgimnasio = value;
				}
			}
		}
	}
}
