/*
 * Maps one row of the dbo.PEL_Transaccion table for LINQ to SQL. The row is identified by the
 * composite key tran_strReferencia plus cdgimnasio. Each column's ColumnAttribute names a private
 * storage field, which LINQ to SQL fills directly when it loads rows, so loading raises no events.
 * Assignments through a property follow one sequence: an equal value is ignored; otherwise the
 * Changing hook runs, PropertyChanging fires, the field is stored, PropertyChanged fires with the
 * property name, and the Changed hook runs. The change tracker depends on PropertyChanging
 * arriving before the store so it can keep the original values it later compares for updates.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PEL_Transaccion")]
	public partial class PEL_Transaccion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared PropertyChangingEventArgs with an empty property name serves every
		/// PropertyChanging raise in this class, so a change allocates no new args. Handlers can
		/// tell only that some property is about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the first half of the composite key; together with _cdgimnasio it
		/// gives the object its identity inside a DataContext. It starts null, because the
		/// constructor assigns nothing.
		/// </summary>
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
		
		/// <summary>
		/// Starts at the default DateTime value, which is below the smallest value the SQL datetime
		/// type accepts, so tran_dtmFecha has to be set before the row is inserted.
		/// </summary>
		private System.DateTime _tran_dtmFecha;
		
		private string _tran_strEstado;
		
		/// <summary>
		/// This bool and the int below map to NOT NULL columns, and their defaults, false and 0,
		/// are written as real values if never assigned; nothing here marks them as missing.
		/// </summary>
		private bool _tran_bitUsada;
		
		private int _tran_modificado;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		private string _tran_Identificador;
		
		private string _tran_LlaveTransaccional;
		
		private string _tran_LlaveMD5;
		
		/// <summary>
		/// The Nullable&lt;int&gt; fields, this one, _Quote and _PaymentMethodID, start as null and
		/// map to SQL NULL, whereas the plain int fields cannot represent a missing value.
		/// </summary>
		private System.Nullable<int> _tran_PaymentGatewayId;
		
		private System.Nullable<int> _Quote;
		
		private string _MonthExpirate;
		
		private string _YearExpirate;
		
		private string _LastDigits;
		
		private string _sessionID;
		
		private string _cokie;
		
		private string _ReferenceCollcet;
		
		private string _MerchantID;
		
		private string _AccountID;
		
		private System.Nullable<int> _PaymentMethodID;
		
		private string _CodigoPasarela;
		
		private string _strTransactionId;
		
		private string _DATAFAST_Authcode;
		
		private string _DATAFAST_BatchNo;
		
		private string _DATAFAST_AcquirerCode;
		
		private string _DATAFAST_ReferenceNo;
		
		private string _DATAFAST_CardType;
		
		private string _strTransaccionProcesada;
		
		/// <summary>
		/// There is one Changing/Changed hook pair per mapped property. The Changing hook sees the
		/// incoming value before anything is stored, and the Changed hook runs after
		/// PropertyChanged. If no other part of this partial class implements a hook, the language
		/// drops its declaration and every call to it, so the hooks cost nothing by default. A
		/// Changing hook that throws stops the setter before the field changes or any event fires.
		/// </summary>
		partial void Ontran_strReferenciaChanging(string value);
		partial void Ontran_strReferenciaChanged();
		partial void Ontran_intTransactionIdChanging(int value);
		partial void Ontran_intTransactionIdChanged();
		partial void Ontran_strAutorizacion_CUSChanging(string value);
		partial void Ontran_strAutorizacion_CUSChanged();
		partial void Ontran_strCodigoFranquiciaChanging(string value);
		partial void Ontran_strCodigoFranquiciaChanged();
		partial void Ontran_strReasonCodeChanging(string value);
		partial void Ontran_strReasonCodeChanged();
		partial void Ontran_strReasonTextChanging(string value);
		partial void Ontran_strReasonTextChanged();
		partial void Ontran_strNombreBancoChanging(string value);
		partial void Ontran_strNombreBancoChanged();
		partial void Ontran_strTipoMonedaChanging(string value);
		partial void Ontran_strTipoMonedaChanged();
		partial void Ontran_strTokenUtilizadoChanging(string value);
		partial void Ontran_strTokenUtilizadoChanged();
		partial void Ontran_strMedioPagoChanging(string value);
		partial void Ontran_strMedioPagoChanged();
		partial void Ontran_strTipoPagoChanging(string value);
		partial void Ontran_strTipoPagoChanged();
		partial void Ontran_dtmFechaChanging(System.DateTime value);
		partial void Ontran_dtmFechaChanged();
		partial void Ontran_strEstadoChanging(string value);
		partial void Ontran_strEstadoChanged();
		partial void Ontran_bitUsadaChanging(bool value);
		partial void Ontran_bitUsadaChanged();
		partial void Ontran_modificadoChanging(int value);
		partial void Ontran_modificadoChanged();
		partial void OncdgimnasioChanging(int value);
		partial void OncdgimnasioChanged();
		partial void Onbits_replicaChanging(string value);
		partial void Onbits_replicaChanged();
		partial void Ontran_IdentificadorChanging(string value);
		partial void Ontran_IdentificadorChanged();
		partial void Ontran_LlaveTransaccionalChanging(string value);
		partial void Ontran_LlaveTransaccionalChanged();
		partial void Ontran_LlaveMD5Changing(string value);
		partial void Ontran_LlaveMD5Changed();
		partial void Ontran_PaymentGatewayIdChanging(System.Nullable<int> value);
		partial void Ontran_PaymentGatewayIdChanged();
		partial void OnQuoteChanging(System.Nullable<int> value);
		partial void OnQuoteChanged();
		partial void OnMonthExpirateChanging(string value);
		partial void OnMonthExpirateChanged();
		partial void OnYearExpirateChanging(string value);
		partial void OnYearExpirateChanged();
		partial void OnLastDigitsChanging(string value);
		partial void OnLastDigitsChanged();
		partial void OnsessionIDChanging(string value);
		partial void OnsessionIDChanged();
		partial void OncokieChanging(string value);
		partial void OncokieChanged();
		partial void OnReferenceCollcetChanging(string value);
		partial void OnReferenceCollcetChanged();
		partial void OnMerchantIDChanging(string value);
		partial void OnMerchantIDChanged();
		partial void OnAccountIDChanging(string value);
		partial void OnAccountIDChanged();
		partial void OnPaymentMethodIDChanging(System.Nullable<int> value);
		partial void OnPaymentMethodIDChanged();
		partial void OnCodigoPasarelaChanging(string value);
		partial void OnCodigoPasarelaChanged();
		partial void OnstrTransactionIdChanging(string value);
		partial void OnstrTransactionIdChanged();
		partial void OnDATAFAST_AuthcodeChanging(string value);
		partial void OnDATAFAST_AuthcodeChanged();
		partial void OnDATAFAST_BatchNoChanging(string value);
		partial void OnDATAFAST_BatchNoChanged();
		partial void OnDATAFAST_AcquirerCodeChanging(string value);
		partial void OnDATAFAST_AcquirerCodeChanged();
		partial void OnDATAFAST_ReferenceNoChanging(string value);
		partial void OnDATAFAST_ReferenceNoChanged();
		partial void OnDATAFAST_CardTypeChanging(string value);
		partial void OnDATAFAST_CardTypeChanged();
		partial void OnstrTransaccionProcesadaChanging(string value);
		partial void OnstrTransaccionProcesadaChanged();
		
		/// <summary>
		/// Leaves every field at its default: null strings, zero ints, false bools and null
		/// nullables. This includes the NOT NULL string columns and both key members, which the
		/// caller must fill before inserting.
		/// </summary>
		public PEL_Transaccion()
		{
		}

        /// <summary>
        /// First key member. LINQ to SQL does not allow an identity member of a tracked entity to
        /// change, so assign it before the object is attached or queued for insert. The VarChar(32)
        /// limit is not enforced here; a longer string is passed to the database as is.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tran_strReferencia", DbType = "VarChar(32) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
		public string tran_strReferencia
		{
			get
			{
				return this._tran_strReferencia;
			}
			set
			{
				// For strings, != compares contents with an ordinal, case-sensitive comparison.
				// Assigning another instance holding "ABC" over "ABC" therefore skips the whole
				// block: no hooks, no events and no pending update. Null against null is also
				// equal, but null against "" is not.
				if ((this._tran_strReferencia != value))
				{
					this.Ontran_strReferenciaChanging(value);
					// PropertyChanging must fire before the field is overwritten, because LINQ to
					// SQL's change tracker copies the entity's original values on this event. That
					// copy is what it later compares to decide which columns to update.
					this.SendPropertyChanging();
					this._tran_strReferencia = value;
					// The literal must match the property name exactly, since PropertyChanged
					// listeners such as data bindings look the property up by this string;
					// renaming the property without updating the literal leaves those listeners
					// unaware of the change.
					this.SendPropertyChanged("tran_strReferencia");
					// The Changed hook runs last, after listeners have already been told, so it
					// can rely on the field already holding the new value.
					this.Ontran_strReferenciaChanged();
				}
			}
		}

        /// <summary>
        /// Plain int, so an unassigned value is written as 0 rather than NULL, and a zero assigned
        /// over the default zero raises nothing.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tran_intTransactionId", DbType = "Int")]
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
					this.Ontran_intTransactionIdChanging(value);
					this.SendPropertyChanging();
					this._tran_intTransactionId = value;
					this.SendPropertyChanged("tran_intTransactionId");
					this.Ontran_intTransactionIdChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tran_strAutorizacion_CUS", DbType = "VarChar(100)")]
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
					this.Ontran_strAutorizacion_CUSChanging(value);
					this.SendPropertyChanging();
					this._tran_strAutorizacion_CUS = value;
					this.SendPropertyChanged("tran_strAutorizacion_CUS");
					this.Ontran_strAutorizacion_CUSChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tran_strCodigoFranquicia", DbType = "VarChar(MAX)")]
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
					this.Ontran_strCodigoFranquiciaChanging(value);
					this.SendPropertyChanging();
					this._tran_strCodigoFranquicia = value;
					this.SendPropertyChanged("tran_strCodigoFranquicia");
					this.Ontran_strCodigoFranquiciaChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tran_strReasonCode", DbType = "VarChar(MAX)")]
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
					this.Ontran_strReasonCodeChanging(value);
					this.SendPropertyChanging();
					this._tran_strReasonCode = value;
					this.SendPropertyChanged("tran_strReasonCode");
					this.Ontran_strReasonCodeChanged();
				}
			}
		}

        /// <summary>
        /// NOT NULL and CanBeNull = false describe the column only; the setter accepts null, and
        /// nothing in this class stops a null from reaching SubmitChanges. The same holds for every
        /// NOT NULL string column in this class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tran_strReasonText", DbType = "VarChar(250) NOT NULL", CanBeNull = false)]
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
					this.Ontran_strReasonTextChanging(value);
					this.SendPropertyChanging();
					this._tran_strReasonText = value;
					this.SendPropertyChanged("tran_strReasonText");
					this.Ontran_strReasonTextChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tran_strNombreBanco", DbType = "VarChar(50) NOT NULL", CanBeNull = false)]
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
					this.Ontran_strNombreBancoChanging(value);
					this.SendPropertyChanging();
					this._tran_strNombreBanco = value;
					this.SendPropertyChanged("tran_strNombreBanco");
					this.Ontran_strNombreBancoChanged();
				}
			}
		}

        /// <summary>
        /// NVarChar, unlike the VarChar columns around it, so this value is stored as Unicode text
        /// of at most 5 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tran_strTipoMoneda", DbType = "NVarChar(5) NOT NULL", CanBeNull = false)]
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
					this.Ontran_strTipoMonedaChanging(value);
					this.SendPropertyChanging();
					this._tran_strTipoMoneda = value;
					this.SendPropertyChanged("tran_strTipoMoneda");
					this.Ontran_strTipoMonedaChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tran_strTokenUtilizado", DbType = "NVarChar(64)")]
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
					this.Ontran_strTokenUtilizadoChanging(value);
					this.SendPropertyChanging();
					this._tran_strTokenUtilizado = value;
					this.SendPropertyChanged("tran_strTokenUtilizado");
					this.Ontran_strTokenUtilizadoChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tran_strMedioPago", DbType = "VarChar(20) NOT NULL", CanBeNull = false)]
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
					this.Ontran_strMedioPagoChanging(value);
					this.SendPropertyChanging();
					this._tran_strMedioPago = value;
					this.SendPropertyChanged("tran_strMedioPago");
					this.Ontran_strMedioPagoChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tran_strTipoPago", DbType = "VarChar(50)")]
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
					this.Ontran_strTipoPagoChanging(value);
					this.SendPropertyChanging();
					this._tran_strTipoPago = value;
					this.SendPropertyChanged("tran_strTipoPago");
					this.Ontran_strTipoPagoChanged();
				}
			}
		}

        /// <summary>
        /// Not nullable, so reads always yield a DateTime. DateTime != compares ticks only, so two
        /// values that differ only in Kind count as equal and do not trigger a change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tran_dtmFecha", DbType = "DateTime NOT NULL")]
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
					this.Ontran_dtmFechaChanging(value);
					this.SendPropertyChanging();
					this._tran_dtmFecha = value;
					this.SendPropertyChanged("tran_dtmFecha");
					this.Ontran_dtmFechaChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tran_strEstado", DbType = "VarChar(15) NOT NULL", CanBeNull = false)]
		public string tran_strEstado
		{
			get
			{
				return this._tran_strEstado;
			}
			set
			{
				// Because the comparison is case-sensitive, writing "abc" over "ABC" counts as a
				// change and raises both events, while writing "ABC" over "ABC" does nothing.
				if ((this._tran_strEstado != value))
				{
					this.Ontran_strEstadoChanging(value);
					this.SendPropertyChanging();
					this._tran_strEstado = value;
					this.SendPropertyChanged("tran_strEstado");
					this.Ontran_strEstadoChanged();
				}
			}
		}

        /// <summary>
        /// Bit NOT NULL mapped to bool; the setter runs its block only on a real flip, false to
        /// true or true to false.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tran_bitUsada", DbType = "Bit NOT NULL")]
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
					this.Ontran_bitUsadaChanging(value);
					this.SendPropertyChanging();
					this._tran_bitUsada = value;
					this.SendPropertyChanged("tran_bitUsada");
					this.Ontran_bitUsadaChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tran_modificado", DbType = "Int NOT NULL")]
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
					this.Ontran_modificadoChanging(value);
					this.SendPropertyChanging();
					this._tran_modificado = value;
					this.SendPropertyChanged("tran_modificado");
					this.Ontran_modificadoChanged();
				}
			}
		}

        /// <summary>
        /// Second key member; with tran_strReferencia it identifies the row, so the same reference
        /// string can exist once for each cdgimnasio value. Like the first key member, it must be
        /// set before the entity is tracked.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cdgimnasio", DbType = "Int NOT NULL", IsPrimaryKey = true)]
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_bits_replica", DbType = "VarChar(50) NOT NULL", CanBeNull = false)]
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
					this.Onbits_replicaChanging(value);
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
					this.Onbits_replicaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_Identificador", DbType="VarChar(MAX)")]
		public string tran_Identificador
		{
			get
			{
				return this._tran_Identificador;
			}
			set
			{
				if ((this._tran_Identificador != value))
				{
					this.Ontran_IdentificadorChanging(value);
					this.SendPropertyChanging();
					this._tran_Identificador = value;
					this.SendPropertyChanged("tran_Identificador");
					this.Ontran_IdentificadorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_LlaveTransaccional", DbType="VarChar(MAX)")]
		public string tran_LlaveTransaccional
		{
			get
			{
				return this._tran_LlaveTransaccional;
			}
			set
			{
				if ((this._tran_LlaveTransaccional != value))
				{
					this.Ontran_LlaveTransaccionalChanging(value);
					this.SendPropertyChanging();
					this._tran_LlaveTransaccional = value;
					this.SendPropertyChanged("tran_LlaveTransaccional");
					this.Ontran_LlaveTransaccionalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_LlaveMD5", DbType="VarChar(MAX)")]
		public string tran_LlaveMD5
		{
			get
			{
				return this._tran_LlaveMD5;
			}
			set
			{
				if ((this._tran_LlaveMD5 != value))
				{
					this.Ontran_LlaveMD5Changing(value);
					this.SendPropertyChanging();
					this._tran_LlaveMD5 = value;
					this.SendPropertyChanged("tran_LlaveMD5");
					this.Ontran_LlaveMD5Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tran_PaymentGatewayId", DbType="Int")]
		public System.Nullable<int> tran_PaymentGatewayId
		{
			get
			{
				return this._tran_PaymentGatewayId;
			}
			set
			{
				// Lifted comparison on Nullable<int>: null against null is equal and does nothing,
				// null against 0 differs and runs the block, and 3 against 3 is equal. Writing
				// null over 7 raises both events.
				if ((this._tran_PaymentGatewayId != value))
				{
					this.Ontran_PaymentGatewayIdChanging(value);
					this.SendPropertyChanging();
					this._tran_PaymentGatewayId = value;
					this.SendPropertyChanged("tran_PaymentGatewayId");
					this.Ontran_PaymentGatewayIdChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Quote", DbType = "Int")]
		public System.Nullable<int> Quote
		{
			get
			{
				return this._Quote;
			}
			set
			{
				if ((this._Quote != value))
				{
					this.OnQuoteChanging(value);
					this.SendPropertyChanging();
					this._Quote = value;
					this.SendPropertyChanged("Quote");
					this.OnQuoteChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(2) here and VarChar(4) in the next two columns cap these values at 2 and 4
		/// characters. The setters neither pad, trim nor check length, so any formatting must
		/// happen before assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonthExpirate", DbType="VarChar(2)")]
		public string MonthExpirate
		{
			get
			{
				return this._MonthExpirate;
			}
			set
			{
				if ((this._MonthExpirate != value))
				{
					this.OnMonthExpirateChanging(value);
					this.SendPropertyChanging();
					this._MonthExpirate = value;
					this.SendPropertyChanged("MonthExpirate");
					this.OnMonthExpirateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_YearExpirate", DbType="VarChar(4)")]
		public string YearExpirate
		{
			get
			{
				return this._YearExpirate;
			}
			set
			{
				if ((this._YearExpirate != value))
				{
					this.OnYearExpirateChanging(value);
					this.SendPropertyChanging();
					this._YearExpirate = value;
					this.SendPropertyChanged("YearExpirate");
					this.OnYearExpirateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastDigits", DbType="VarChar(4)")]
		public string LastDigits
		{
			get
			{
				return this._LastDigits;
			}
			set
			{
				if ((this._LastDigits != value))
				{
					this.OnLastDigitsChanging(value);
					this.SendPropertyChanging();
					this._LastDigits = value;
					this.SendPropertyChanged("LastDigits");
					this.OnLastDigitsChanged();
				}
			}
		}
		
		/// <summary>
		/// From here on, most string columns are VarChar(MAX), which imposes no length limit to
		/// respect; these follow the same setter pattern with no extra checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sessionID", DbType="VarChar(MAX)")]
		public string sessionID
		{
			get
			{
				return this._sessionID;
			}
			set
			{
				if ((this._sessionID != value))
				{
					this.OnsessionIDChanging(value);
					this.SendPropertyChanging();
					this._sessionID = value;
					this.SendPropertyChanged("sessionID");
					this.OnsessionIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cokie", DbType="VarChar(MAX)")]
		public string cokie
		{
			get
			{
				return this._cokie;
			}
			set
			{
				if ((this._cokie != value))
				{
					this.OncokieChanging(value);
					this.SendPropertyChanging();
					this._cokie = value;
					this.SendPropertyChanged("cokie");
					this.OncokieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReferenceCollcet", DbType="VarChar(MAX)")]
		public string ReferenceCollcet
		{
			get
			{
				return this._ReferenceCollcet;
			}
			set
			{
				if ((this._ReferenceCollcet != value))
				{
					this.OnReferenceCollcetChanging(value);
					this.SendPropertyChanging();
					this._ReferenceCollcet = value;
					this.SendPropertyChanged("ReferenceCollcet");
					this.OnReferenceCollcetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MerchantID", DbType="VarChar(MAX)")]
		public string MerchantID
		{
			get
			{
				return this._MerchantID;
			}
			set
			{
				if ((this._MerchantID != value))
				{
					this.OnMerchantIDChanging(value);
					this.SendPropertyChanging();
					this._MerchantID = value;
					this.SendPropertyChanged("MerchantID");
					this.OnMerchantIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountID", DbType="VarChar(MAX)")]
		public string AccountID
		{
			get
			{
				return this._AccountID;
			}
			set
			{
				if ((this._AccountID != value))
				{
					this.OnAccountIDChanging(value);
					this.SendPropertyChanging();
					this._AccountID = value;
					this.SendPropertyChanged("AccountID");
					this.OnAccountIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable like tran_PaymentGatewayId and Quote, so clearing it to null is a change that
		/// raises events and is written as SQL NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentMethodID", DbType="Int")]
		public System.Nullable<int> PaymentMethodID
		{
			get
			{
				return this._PaymentMethodID;
			}
			set
			{
				if ((this._PaymentMethodID != value))
				{
					this.OnPaymentMethodIDChanging(value);
					this.SendPropertyChanging();
					this._PaymentMethodID = value;
					this.SendPropertyChanged("PaymentMethodID");
					this.OnPaymentMethodIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodigoPasarela", DbType="VarChar(MAX)")]
		public string CodigoPasarela
		{
			get
			{
				return this._CodigoPasarela;
			}
			set
			{
				if ((this._CodigoPasarela != value))
				{
					this.OnCodigoPasarelaChanging(value);
					this.SendPropertyChanging();
					this._CodigoPasarela = value;
					this.SendPropertyChanged("CodigoPasarela");
					this.OnCodigoPasarelaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTransactionId", DbType="VarChar(MAX)")]
		public string strTransactionId
		{
			get
			{
				return this._strTransactionId;
			}
			set
			{
				if ((this._strTransactionId != value))
				{
					this.OnstrTransactionIdChanging(value);
					this.SendPropertyChanging();
					this._strTransactionId = value;
					this.SendPropertyChanged("strTransactionId");
					this.OnstrTransactionIdChanged();
				}
			}
		}
		
		/// <summary>
		/// The five fields sharing this upper-case prefix are all nullable VarChar(MAX) columns and
		/// independent of one another: setting one neither sets nor clears the others.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATAFAST_Authcode", DbType="VarChar(MAX)")]
		public string DATAFAST_Authcode
		{
			get
			{
				return this._DATAFAST_Authcode;
			}
			set
			{
				if ((this._DATAFAST_Authcode != value))
				{
					this.OnDATAFAST_AuthcodeChanging(value);
					this.SendPropertyChanging();
					this._DATAFAST_Authcode = value;
					this.SendPropertyChanged("DATAFAST_Authcode");
					this.OnDATAFAST_AuthcodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATAFAST_BatchNo", DbType="VarChar(MAX)")]
		public string DATAFAST_BatchNo
		{
			get
			{
				return this._DATAFAST_BatchNo;
			}
			set
			{
				if ((this._DATAFAST_BatchNo != value))
				{
					this.OnDATAFAST_BatchNoChanging(value);
					this.SendPropertyChanging();
					this._DATAFAST_BatchNo = value;
					this.SendPropertyChanged("DATAFAST_BatchNo");
					this.OnDATAFAST_BatchNoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATAFAST_AcquirerCode", DbType="VarChar(MAX)")]
		public string DATAFAST_AcquirerCode
		{
			get
			{
				return this._DATAFAST_AcquirerCode;
			}
			set
			{
				if ((this._DATAFAST_AcquirerCode != value))
				{
					this.OnDATAFAST_AcquirerCodeChanging(value);
					this.SendPropertyChanging();
					this._DATAFAST_AcquirerCode = value;
					this.SendPropertyChanged("DATAFAST_AcquirerCode");
					this.OnDATAFAST_AcquirerCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATAFAST_ReferenceNo", DbType="VarChar(MAX)")]
		public string DATAFAST_ReferenceNo
		{
			get
			{
				return this._DATAFAST_ReferenceNo;
			}
			set
			{
				if ((this._DATAFAST_ReferenceNo != value))
				{
					this.OnDATAFAST_ReferenceNoChanging(value);
					this.SendPropertyChanging();
					this._DATAFAST_ReferenceNo = value;
					this.SendPropertyChanged("DATAFAST_ReferenceNo");
					this.OnDATAFAST_ReferenceNoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATAFAST_CardType", DbType="VarChar(MAX)")]
		public string DATAFAST_CardType
		{
			get
			{
				return this._DATAFAST_CardType;
			}
			set
			{
				if ((this._DATAFAST_CardType != value))
				{
					this.OnDATAFAST_CardTypeChanging(value);
					this.SendPropertyChanging();
					this._DATAFAST_CardType = value;
					this.SendPropertyChanged("DATAFAST_CardType");
					this.OnDATAFAST_CardTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTransaccionProcesada", DbType="VarChar(MAX)")]
		public string strTransaccionProcesada
		{
			get
			{
				return this._strTransaccionProcesada;
			}
			set
			{
				if ((this._strTransaccionProcesada != value))
				{
					this.OnstrTransaccionProcesadaChanging(value);
					this.SendPropertyChanging();
					this._strTransaccionProcesada = value;
					this.SendPropertyChanged("strTransaccionProcesada");
					this.OnstrTransaccionProcesadaChanged();
				}
			}
		}

        /// <summary>
        /// Raised only through SendPropertyChanging and SendPropertyChanged. Writing a storage
        /// field directly, as LINQ to SQL does when loading rows, raises neither event.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a subclass can intercept every pre-change notification. An override that
		/// does not raise the event leaves LINQ to SQL without its chance to copy original values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers, for example an object never attached to a DataContext and not
			// bound to anything, both Send methods do nothing, and setters only store values and
			// run the hooks.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing side, a new PropertyChangedEventArgs is built on every call
				// so it can carry the name of the property that changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
