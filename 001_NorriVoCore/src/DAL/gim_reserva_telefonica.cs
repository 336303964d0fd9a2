/*
 * Maps rows of dbo.gim_reserva_telefonica for LINQ to SQL through plain properties that raise no
 * change events. The class implements neither notification interface, so a data context can find
 * edits only by comparing each tracked object with a copy of its values taken when it was loaded.
 * cdreserva is filled in by the database on insert and copied back into the object, while every
 * other column is NOT NULL and must come from the caller.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_reserva_telefonica")]
	public class gim_reserva_telefonica
	{
		private int _cdreserva;
		
		private int _cdcliente;
		
		private int _cdclase;
		
		private int _cdgimnasio;
		
		private int _cdhorario_clase;
		
		private System.DateTime _fecha_clase;
		
		private string _estado;
		
		private System.DateTime _fecha_reserva;
		
		private int _res_modificado;
		
		public gim_reserva_telefonica()
		{
		}
		
		/// <summary>
		/// Because the column is IDENTITY and IsDbGenerated, an insert ignores the value held here
		/// and the database assigns one. AutoSync.Always then reads the column back after both
		/// inserts and updates, so an object inserted with 0 holds the new identity once
		/// SubmitChanges returns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdreserva", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int cdreserva
		{
			get
			{
				return this._cdreserva;
			}
			set
			{
				// With no events to raise, this comparison only skips writing a value that is
				// already stored.
				if ((this._cdreserva != value))
				{
					this._cdreserva = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdcliente", DbType="Int NOT NULL")]
		public int cdcliente
		{
			get
			{
				return this._cdcliente;
			}
			set
			{
				if ((this._cdcliente != value))
				{
					this._cdcliente = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdclase", DbType="Int NOT NULL")]
		public int cdclase
		{
			get
			{
				return this._cdclase;
			}
			set
			{
				if ((this._cdclase != value))
				{
					this._cdclase = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdhorario_clase", DbType="Int NOT NULL")]
		public int cdhorario_clase
		{
			get
			{
				return this._cdhorario_clase;
			}
			set
			{
				if ((this._cdhorario_clase != value))
				{
					this._cdhorario_clase = value;
				}
			}
		}
		
		/// <summary>
		/// Required date. Left unset, it is DateTime.MinValue, which is outside the range of the
		/// SQL datetime type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_clase", DbType="DateTime NOT NULL")]
		public System.DateTime fecha_clase
		{
			get
			{
				return this._fecha_clase;
			}
			set
			{
				if ((this._fecha_clase != value))
				{
					this._fecha_clase = value;
				}
			}
		}
		
		/// <summary>
		/// NOT NULL with a 20-character limit that the setter does not check. The null default must
		/// be replaced before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string estado
		{
			get
			{
				return this._estado;
			}
			set
			{
				if ((this._estado != value))
				{
					this._estado = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_reserva", DbType="DateTime NOT NULL")]
		public System.DateTime fecha_reserva
		{
			get
			{
				return this._fecha_reserva;
			}
			set
			{
				if ((this._fecha_reserva != value))
				{
					this._fecha_reserva = value;
				}
			}
		}
		
		/// <summary>
		/// Unlike the nullable ref_modificado in gim_referidos, this column is a required Int, so a
		/// new object sends 0 unless it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_res_modificado", DbType="Int NOT NULL")]
		public int res_modificado
		{
			get
			{
				return this._res_modificado;
			}
			set
			{
				if ((this._res_modificado != value))
				{
					this._res_modificado = value;
				}
			}
		}
	}
}
