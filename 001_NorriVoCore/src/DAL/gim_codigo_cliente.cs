/*
 * Maps rows of the dbo.gim_codigo_cliente table to objects for LINQ to SQL. The TableAttribute
 * names the table, and each ColumnAttribute binds a public property to a column. Its Storage
 * setting points LINQ to SQL at the private backing field, so loading a row fills those eight
 * fields directly. The class keeps no other state and needs no particular call order.
 */
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_codigo_cliente")]
	public class gim_codigo_cliente
	{
		
		private int _gim_con_cod;
		
		private string _gim_tip_cod;
		
		/// <summary>
		/// Nullable types here mirror columns declared without NOT NULL; only gim_con_cod and
		/// gim_cod_modificado are non-nullable value types.
		/// </summary>
		private System.Nullable<int> _gim_num_cod;
		
		/// <summary>
		/// SQL Server Float maps to double, so values keep double precision.
		/// </summary>
		private System.Nullable<double> _gim_ced_cli_cod;
		
		private string _gim_codigo;
		
		private System.Nullable<System.DateTime> _gim_fec_cod;

		private System.Nullable<System.DateTime> _gim_fec_ult_ing;

		private bool _gim_cod_modificado;

		public gim_codigo_cliente()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_con_cod", DbType="Int NOT NULL")]
		public int gim_con_cod
		{
			get
			{
				return this._gim_con_cod;
			}
			set
			{
                if ((this._gim_con_cod != value))
                {
                    this._gim_con_cod = value;
                }
			}
		}
		
		/// <summary>
		/// The NVarChar(1) length is not enforced in the setter; a longer string is passed to the
		/// database unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_tip_cod", DbType="NVarChar(1)")]
		public string gim_tip_cod
		{
			get
			{
				return this._gim_tip_cod;
			}
			set
			{
				if ((this._gim_tip_cod != value))
				{
					this._gim_tip_cod = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_num_cod", DbType="Int")]
		public System.Nullable<int> gim_num_cod
		{
			get
			{
				return this._gim_num_cod;
			}
			set
			{
				if ((this._gim_num_cod != value))
				{
					this._gim_num_cod = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_ced_cli_cod", DbType="Float")]
		public System.Nullable<double> gim_ced_cli_cod
		{
			get
			{
				return this._gim_ced_cli_cod;
			}
			set
			{
				if ((this._gim_ced_cli_cod != value))
				{
					this._gim_ced_cli_cod = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_codigo", DbType="NVarChar(15)")]
		public string gim_codigo
		{
			get
			{
				return this._gim_codigo;
			}
			set
			{
				if ((this._gim_codigo != value))
				{
					this._gim_codigo = value;
				}
			}
		}
		
		/// <summary>
		/// SmallDateTime keeps only minute precision and a narrower range than DateTime, so seconds
		/// are rounded and out-of-range values fail when written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_fec_cod", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> gim_fec_cod
		{
			get
			{
				return this._gim_fec_cod;
			}
			set
			{
				if ((this._gim_fec_cod != value))
				{
					this._gim_fec_cod = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_gim_fec_ult_ing", DbType = "SmallDateTime")]
		public System.Nullable<System.DateTime> gim_fec_ult_ing
		{
			get
			{
				return this._gim_fec_ult_ing;
			}
			set
			{
				if ((this._gim_fec_ult_ing != value))
				{
					this._gim_fec_ult_ing = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_gim_cod_modificado", DbType = "Bit NOT NULL")]
		public bool gim_cod_modificado
		{
			get
			{
				return this._gim_cod_modificado;
			}
			set
			{
                if ((this._gim_cod_modificado != value))
                {
                    this._gim_cod_modificado = value;
                }
			}
		}

	}
}
