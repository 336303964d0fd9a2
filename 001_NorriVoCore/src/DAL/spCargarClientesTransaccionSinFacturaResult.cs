/*
 * Carries one row of a stored procedure result that combines FK_strReferencia, a group of det_
 * columns and a group of tran_ columns. LINQ to SQL fills each private field through the Storage
 * named in its Column attribute, so building a row does not pass through the setters. The setters
 * assign only on change and notify nobody, which leaves the object a detached copy of the row. Two
 * names occur twice, so the copies after the tran_ fields carry a 1 suffix, and callers must pick
 * the plain or suffixed property to get the value they want.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// The properties follow the column order, with the det_ group first and the tran_ group
	/// second; nothing in the class links a value in one group to a value in the other.
	/// </summary>
	public class spCargarClientesTransaccionSinFacturaResult
	{
		
		private string _FK_strReferencia;
		
		private string _det_strIdentificacion;
		
		private string _det_strTipoCompra;
		
		private int _det_intIdSucursal;
		
		private string _det_strNombreSucursal;
		
		private int _det_intIdPlan;
		
		private string _det_strNombrePlan;
		
		private decimal _det_dcmValor_SI;
		
		private decimal _det_dcmValor_CI;
		
		private decimal _det_dcmValorAdi_SI;
		
		private decimal _det_dcmValorAdi_CI;
		
		private System.DateTime _det_dtmFechaInicio;
		
		private string _det_strIdentificacionMemb;
		
		private string _det_strCorreoMembresia;
		
		private string _det_strCodigoReferido;
		
		private int _det_modificado;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		private string _tran_strReferencia;
		
		private int _tran_intTransactionId;
		
		private string _tran_strAutorizacion_CUS;
		
		private string _tran_strCodigoFranquicia;
		
		private string _tran_strReasonCode;
		
		private string _tran_strReasonText;
		
		private string _tran_strNombreBanco;
		
		private string _tran_strTipoMoneda;
		
		private string _tran_strTokenUtilizado;
		
		private string _tran_strMedioPago;
		
		private string _tran_strTipoPago;
		
		private System.DateTime _tran_dtmFecha;
		
		private string _tran_strEstado;
		
		private bool _tran_bitUsada;
		
		private int _tran_modificado;
		
		/// <summary>
		/// _cdgimnasio1 and _bits_replica1 back the second pair of cdgimnasio and bits_replica
		/// values, which sit after the tran_ fields.
		/// </summary>
		private int _cdgimnasio1;
		
		private string _bits_replica1;
		
		public spCargarClientesTransaccionSinFacturaResult()
		{
		}
		
		/// <summary>
		/// FK_strReferencia and tran_strReferencia share the type VarChar(32) NOT NULL, so both are
		/// declared non-null and can be compared as plain strings.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_strReferencia", DbType="VarChar(32) NOT NULL", CanBeNull=false)]
		public string FK_strReferencia
		{
			get
			{
				return this._FK_strReferencia;
			}
			set
			{
				if ((this._FK_strReferencia != value))
				{
					this._FK_strReferencia = value;
				}
			}
		}
		
		/// <summary>
		/// det_strIdentificacion is VarChar(15) NOT NULL, the same size as
		/// det_strIdentificacionMemb, which may be null; the class does not relate the two.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_strIdentificacion", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string det_strIdentificacion
		{
			get
			{
				return this._det_strIdentificacion;
			}
			set
			{
				if ((this._det_strIdentificacion != value))
				{
					this._det_strIdentificacion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_strTipoCompra", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string det_strTipoCompra
		{
			get
			{
				return this._det_strTipoCompra;
			}
			set
			{
				if ((this._det_strTipoCompra != value))
				{
					this._det_strTipoCompra = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL maps to a plain int. A column that allowed null would need
		/// System.Nullable&lt;int&gt;, as the nullable columns in the other result classes use.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_intIdSucursal", DbType="Int NOT NULL")]
		public int det_intIdSucursal
		{
			get
			{
				return this._det_intIdSucursal;
			}
			set
			{
				if ((this._det_intIdSucursal != value))
				{
					this._det_intIdSucursal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_strNombreSucursal", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string det_strNombreSucursal
		{
			get
			{
				return this._det_strNombreSucursal;
			}
			set
			{
				if ((this._det_strNombreSucursal != value))
				{
					this._det_strNombreSucursal = value;
				}
			}
		}
		
		/// <summary>
		/// det_intIdPlan and det_strNombrePlan pair an id with a name, like the sucursal pair
		/// above, and the class stores both as read without checking that they agree.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_intIdPlan", DbType="Int NOT NULL")]
		public int det_intIdPlan
		{
			get
			{
				return this._det_intIdPlan;
			}
			set
			{
				if ((this._det_intIdPlan != value))
				{
					this._det_intIdPlan = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_strNombrePlan", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string det_strNombrePlan
		{
			get
			{
				return this._det_strNombrePlan;
			}
			set
			{
				if ((this._det_strNombrePlan != value))
				{
					this._det_strNombrePlan = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(10,2) keeps ten digits, two of them after the point, so values arrive with at
		/// most two decimals and at most 99999999.99. The setter does no scale or range check of
		/// its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_dcmValor_SI", DbType="Decimal(10,2) NOT NULL")]
		public decimal det_dcmValor_SI
		{
			get
			{
				return this._det_dcmValor_SI;
			}
			set
			{
				if ((this._det_dcmValor_SI != value))
				{
					this._det_dcmValor_SI = value;
				}
			}
		}
		
		/// <summary>
		/// det_dcmValor_CI has the same type and range as det_dcmValor_SI; the class holds both as
		/// read and computes neither from the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_dcmValor_CI", DbType="Decimal(10,2) NOT NULL")]
		public decimal det_dcmValor_CI
		{
			get
			{
				return this._det_dcmValor_CI;
			}
			set
			{
				if ((this._det_dcmValor_CI != value))
				{
					this._det_dcmValor_CI = value;
				}
			}
		}
		
		/// <summary>
		/// The Adi pair follows the same Decimal(10,2) NOT NULL rule as the two values above it and
		/// is also stored without any calculation.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_dcmValorAdi_SI", DbType="Decimal(10,2) NOT NULL")]
		public decimal det_dcmValorAdi_SI
		{
			get
			{
				return this._det_dcmValorAdi_SI;
			}
			set
			{
				if ((this._det_dcmValorAdi_SI != value))
				{
					this._det_dcmValorAdi_SI = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_dcmValorAdi_CI", DbType="Decimal(10,2) NOT NULL")]
		public decimal det_dcmValorAdi_CI
		{
			get
			{
				return this._det_dcmValorAdi_CI;
			}
			set
			{
				if ((this._det_dcmValorAdi_CI != value))
				{
					this._det_dcmValorAdi_CI = value;
				}
			}
		}
		
		/// <summary>
		/// SQL DateTime carries no time zone, so any offset for det_dtmFechaInicio and
		/// tran_dtmFecha has to be agreed outside this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_dtmFechaInicio", DbType="DateTime NOT NULL")]
		public System.DateTime det_dtmFechaInicio
		{
			get
			{
				return this._det_dtmFechaInicio;
			}
			set
			{
				if ((this._det_dtmFechaInicio != value))
				{
					this._det_dtmFechaInicio = value;
				}
			}
		}
		
		/// <summary>
		/// This column and the next two, up to det_strCodigoReferido, are the only det_ columns
		/// without NOT NULL, so each may be null and callers must check before use.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_strIdentificacionMemb", DbType="VarChar(15)")]
		public string det_strIdentificacionMemb
		{
			get
			{
				return this._det_strIdentificacionMemb;
			}
			set
			{
				if ((this._det_strIdentificacionMemb != value))
				{
					this._det_strIdentificacionMemb = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) limits the text in the database, but the setter accepts a longer string
		/// because it only compares and assigns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_strCorreoMembresia", DbType="VarChar(50)")]
		public string det_strCorreoMembresia
		{
			get
			{
				return this._det_strCorreoMembresia;
			}
			set
			{
				if ((this._det_strCorreoMembresia != value))
				{
					this._det_strCorreoMembresia = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_strCodigoReferido", DbType="VarChar(20)")]
		public string det_strCodigoReferido
		{
			get
			{
				return this._det_strCodigoReferido;
			}
			set
			{
				if ((this._det_strCodigoReferido != value))
				{
					this._det_strCodigoReferido = value;
				}
			}
		}
		
		/// <summary>
		/// det_modificado and tran_modificado are distinct int columns, one in each group, so each
		/// value has to be read from its own property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_modificado", DbType="Int NOT NULL")]
		public int det_modificado
		{
			get
			{
				return this._det_modificado;
			}
			set
			{
				if ((this._det_modificado != value))
				{
					this._det_modificado = value;
				}
			}
		}
		
		/// <summary>
		/// cdgimnasio sits after the det_ fields; the same name after the tran_ fields is exposed
		/// as cdgimnasio1 further down.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string bits_replica
		{
			get
			{
				return this._bits_replica;
			}
			set
			{
				if ((this._bits_replica != value))
				{
					this._bits_replica = value;
				}
			}
		}
		
		/// <summary>
		/// tran_strReferencia starts the tran_ group and has the same VarChar(32) NOT NULL type as
		/// FK_strReferencia at the top of the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_strReferencia", DbType="VarChar(32) NOT NULL", CanBeNull=false)]
		public string tran_strReferencia
		{
			get
			{
				return this._tran_strReferencia;
			}
			set
			{
				if ((this._tran_strReferencia != value))
				{
					this._tran_strReferencia = value;
				}
			}
		}
		
		/// <summary>
		/// An int holds values up to 2147483647, which is the same range as SQL Int.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_intTransactionId", DbType="Int NOT NULL")]
		public int tran_intTransactionId
		{
			get
			{
				return this._tran_intTransactionId;
			}
			set
			{
				if ((this._tran_intTransactionId != value))
				{
					this._tran_intTransactionId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_strAutorizacion_CUS", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string tran_strAutorizacion_CUS
		{
			get
			{
				return this._tran_strAutorizacion_CUS;
			}
			set
			{
				if ((this._tran_strAutorizacion_CUS != value))
				{
					this._tran_strAutorizacion_CUS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_strCodigoFranquicia", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string tran_strCodigoFranquicia
		{
			get
			{
				return this._tran_strCodigoFranquicia;
			}
			set
			{
				if ((this._tran_strCodigoFranquicia != value))
				{
					this._tran_strCodigoFranquicia = value;
				}
			}
		}
		
		/// <summary>
		/// tran_strReasonCode is held as text of up to six characters, the same limit as
		/// tran_strCodigoFranquicia, so comparing it with a number needs a conversion first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_strReasonCode", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string tran_strReasonCode
		{
			get
			{
				return this._tran_strReasonCode;
			}
			set
			{
				if ((this._tran_strReasonCode != value))
				{
					this._tran_strReasonCode = value;
				}
			}
		}
		
		/// <summary>
		/// At 250 characters, tran_strReasonText is the longest column in the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_strReasonText", DbType="VarChar(250) NOT NULL", CanBeNull=false)]
		public string tran_strReasonText
		{
			get
			{
				return this._tran_strReasonText;
			}
			set
			{
				if ((this._tran_strReasonText != value))
				{
					this._tran_strReasonText = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_strNombreBanco", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string tran_strNombreBanco
		{
			get
			{
				return this._tran_strNombreBanco;
			}
			set
			{
				if ((this._tran_strNombreBanco != value))
				{
					this._tran_strNombreBanco = value;
				}
			}
		}
		
		/// <summary>
		/// tran_strTipoMoneda and tran_strTokenUtilizado are NVarChar, the Unicode type, while the
		/// other text columns are VarChar. Both map to System.String here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_strTipoMoneda", DbType="NVarChar(5) NOT NULL", CanBeNull=false)]
		public string tran_strTipoMoneda
		{
			get
			{
				return this._tran_strTipoMoneda;
			}
			set
			{
				if ((this._tran_strTipoMoneda != value))
				{
					this._tran_strTipoMoneda = value;
				}
			}
		}
		
		/// <summary>
		/// tran_strTokenUtilizado is the only tran_ column without NOT NULL, so it is the only one
		/// on that side that may be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_strTokenUtilizado", DbType="NVarChar(64)")]
		public string tran_strTokenUtilizado
		{
			get
			{
				return this._tran_strTokenUtilizado;
			}
			set
			{
				if ((this._tran_strTokenUtilizado != value))
				{
					this._tran_strTokenUtilizado = value;
				}
			}
		}
		
		/// <summary>
		/// tran_strMedioPago and tran_strTipoPago are separate text columns of 20 and 10
		/// characters, and both are declared non-null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_strMedioPago", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string tran_strMedioPago
		{
			get
			{
				return this._tran_strMedioPago;
			}
			set
			{
				if ((this._tran_strMedioPago != value))
				{
					this._tran_strMedioPago = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_strTipoPago", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string tran_strTipoPago
		{
			get
			{
				return this._tran_strTipoPago;
			}
			set
			{
				if ((this._tran_strTipoPago != value))
				{
					this._tran_strTipoPago = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_dtmFecha", DbType="DateTime NOT NULL")]
		public System.DateTime tran_dtmFecha
		{
			get
			{
				return this._tran_dtmFecha;
			}
			set
			{
				if ((this._tran_dtmFecha != value))
				{
					this._tran_dtmFecha = value;
				}
			}
		}
		
		/// <summary>
		/// tran_strEstado is free text of up to 15 characters; nothing here limits it to a fixed
		/// set of values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_strEstado", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string tran_strEstado
		{
			get
			{
				return this._tran_strEstado;
			}
			set
			{
				if ((this._tran_strEstado != value))
				{
					this._tran_strEstado = value;
				}
			}
		}
		
		/// <summary>
		/// SQL Bit maps to bool, with 1 read as true and 0 as false; because the column is NOT
		/// NULL, there is no third state.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_bitUsada", DbType="Bit NOT NULL")]
		public bool tran_bitUsada
		{
			get
			{
				return this._tran_bitUsada;
			}
			set
			{
				if ((this._tran_bitUsada != value))
				{
					this._tran_bitUsada = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_modificado", DbType="Int NOT NULL")]
		public int tran_modificado
		{
			get
			{
				return this._tran_modificado;
			}
			set
			{
				if ((this._tran_modificado != value))
				{
					this._tran_modificado = value;
				}
			}
		}
		
		/// <summary>
		/// cdgimnasio1 has the same Int NOT NULL type as cdgimnasio, and the trailing 1 is the only
		/// thing that keeps the two properties apart.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio1", DbType="Int NOT NULL")]
		public int cdgimnasio1
		{
			get
			{
				return this._cdgimnasio1;
			}
			set
			{
				if ((this._cdgimnasio1 != value))
				{
					this._cdgimnasio1 = value;
				}
			}
		}
		
		/// <summary>
		/// bits_replica1 closes the row and matches bits_replica in type and length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica1", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string bits_replica1
		{
			get
			{
				return this._bits_replica1;
			}
			set
			{
				if ((this._bits_replica1 != value))
				{
					this._bits_replica1 = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
