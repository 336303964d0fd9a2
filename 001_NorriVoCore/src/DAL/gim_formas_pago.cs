/*
 * Maps one row of dbo.gim_formas_pago to a LINQ to SQL entity, using the same notify-on-change
 * setter for every column: compare with the backing field, raise PropertyChanging, store, then
 * raise PropertyChanged with the property name. Rows are keyed by pag_codigo together with
 * cdgimnasio, while intId is a separate identity column filled in by the database. Most flag
 * columns are Nullable<bool> and so have three states. pag_ventaennet and pag_ventaenweb, however,
 * are plain bool and can never be null.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Not partial and declares no association members, so any row this one refers to through a
	/// column value has to be looked up in a separate query.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_formas_pago")]
	public class gim_formas_pago : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every PropertyChanging call and naming no property, so listeners cannot tell
		/// from the args which column is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// A new instance starts with type defaults: 0 for the int fields, false for the two plain
		/// bool fields, null for the strings and every Nullable field.
		/// </summary>
		private int _pag_codigo;
		
		private string _pag_descrip;
		
		private System.Nullable<int> _pag_modificado;
		
		private System.Nullable<bool> _pag_generacredito;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _pag_codigo_web;
		
		private System.Nullable<int> _pag_tipo;
		
		private System.Nullable<bool> _pag_solic_comprobante;
		
		private string _bits_replica;
		
		/// <summary>
		/// Stays 0 on a new instance until the identity assigned by the database is read back after
		/// the insert.
		/// </summary>
		private int _intId;
		
		private string _pag_CtaContable;
		
		private string _pag_CodigoCaja;
		
		private string _pag_CodigoCtaBancaria;
		
		private string _pag_ConceptoFlujoCaja;
		
		private string _pag_NaturalezaTccion;
		
		private string _pag_IndicadorMvto;
		
		private string _pag_TipoMvto;
		
		private string _pag_CodCondPago;
		
		private string _pag_TipoDoctoPago;
		
		/// <summary>
		/// Backed by a Bit NOT NULL column with no unset state, so a new row is saved with false
		/// here unless the caller sets true.
		/// </summary>
		private bool _pag_ventaennet;
		
		private bool _pag_ventaenweb;
		
		private System.Nullable<bool> _pag_estado;
		
		private System.Nullable<bool> _pagounico;
		
		private System.Nullable<bool> _pagorecurrente;
		
		private System.Nullable<bool> _bitSolicitarProveedorDatafonos;
		
		private System.Nullable<int> _intProveedorDatafonos;
		
		private System.Nullable<bool> _bitSolicitaNumerodeLote;
		
		private string _PlataformaExterna;
		
		private System.Nullable<bool> _bit_Solicita_numero_del_cheque;
		
		private System.Nullable<bool> _bit_Solicita_nombre_del_banco;
		
		private System.Nullable<bool> _bit_Solicita_detalle;

		/// <summary>
		/// Sets nothing: pag_descrip and bits_replica stay null although their columns are NOT
		/// NULL, and both key members stay 0.
		/// </summary>
		public gim_formas_pago()
		{
		}
		
		/// <summary>
		/// One of two IsPrimaryKey members; only the pair (pag_codigo, cdgimnasio) identifies a
		/// row, so (1, 10) and (1, 20) are different rows sharing one pag_codigo. Changing either
		/// member of an attached entity makes SubmitChanges throw instead of rekeying the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int pag_codigo
		{
			get
			{
				return this._pag_codigo;
			}
			set
			{
				// Re-assigning the same code returns early, so the change tracker does not see the
				// entity as modified.
				if ((this._pag_codigo != value))
				{
					// Notifies before the write so a tracking DataContext can keep the old value;
					// swapping this line with the assignment would make it record the new value as
					// the original and miss the change.
					this.SendPropertyChanging();
					this._pag_codigo = value;
					this.SendPropertyChanged("pag_codigo");
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL and CanBeNull=false, yet the string property still accepts null;
		/// a null description is refused only when the row is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_descrip", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string pag_descrip
		{
			get
			{
				return this._pag_descrip;
			}
			set
			{
				// The comparison is ordinal, so a change that only alters letter case, "ABC" to
				// "abc", raises both events.
				if ((this._pag_descrip != value))
				{
					this.SendPropertyChanging();
					this._pag_descrip = value;
					this.SendPropertyChanged("pag_descrip");
				}
			}
		}
		
		/// <summary>
		/// Nullable here, so a fresh instance holds null rather than 0; det_modificado on
		/// gim_detalle_factura is a NOT NULL int instead.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_modificado", DbType="Int")]
		public System.Nullable<int> pag_modificado
		{
			get
			{
				return this._pag_modificado;
			}
			set
			{
				if ((this._pag_modificado != value))
				{
					this.SendPropertyChanging();
					this._pag_modificado = value;
					this.SendPropertyChanged("pag_modificado");
				}
			}
		}
		
		/// <summary>
		/// First of several Nullable&lt;bool&gt; flags mapped to Bit columns; each can be null,
		/// true or false, so readers must pick a meaning for null, e.g. GetValueOrDefault() reads
		/// null as false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_generacredito", DbType="Bit")]
		public System.Nullable<bool> pag_generacredito
		{
			get
			{
				return this._pag_generacredito;
			}
			set
			{
				// Lifted != on Nullable<bool>: null to false counts as a change and raises both
				// events, while false to false or null to null raises nothing.
				if ((this._pag_generacredito != value))
				{
					this.SendPropertyChanging();
					this._pag_generacredito = value;
					this.SendPropertyChanged("pag_generacredito");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica", DbType="Bit")]
		public System.Nullable<bool> bool_modificado_replica
		{
			get
			{
				return this._bool_modificado_replica;
			}
			set
			{
				if ((this._bool_modificado_replica != value))
				{
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		/// <summary>
		/// VarChar(10) is the tightest string limit in this class; the setter does not check
		/// length, so a longer value fails only when the database receives it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_codigo_web", DbType="VarChar(10)")]
		public string pag_codigo_web
		{
			get
			{
				return this._pag_codigo_web;
			}
			set
			{
				if ((this._pag_codigo_web != value))
				{
					this.SendPropertyChanging();
					this._pag_codigo_web = value;
					this.SendPropertyChanged("pag_codigo_web");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_tipo", DbType="Int")]
		public System.Nullable<int> pag_tipo
		{
			get
			{
				return this._pag_tipo;
			}
			set
			{
				if ((this._pag_tipo != value))
				{
					this.SendPropertyChanging();
					this._pag_tipo = value;
					this.SendPropertyChanged("pag_tipo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_solic_comprobante", DbType="Bit")]
		public System.Nullable<bool> pag_solic_comprobante
		{
			get
			{
				return this._pag_solic_comprobante;
			}
			set
			{
				if ((this._pag_solic_comprobante != value))
				{
					this.SendPropertyChanging();
					this._pag_solic_comprobante = value;
					this.SendPropertyChanged("pag_solic_comprobante");
				}
			}
		}

		/// <summary>
		/// Starts null on a new instance although the column is NOT NULL, so it needs a value
		/// before the row is inserted.
		/// </summary>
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
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
				}
			}
		}
		
		/// <summary>
		/// IsDbGenerated on an IDENTITY column means LINQ to SQL leaves intId out of the INSERT and
		/// the database chooses it; AutoSync.Always reads it back after each insert and update,
		/// overwriting whatever the property held. It is not part of the primary key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intId", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int intId
		{
			get
			{
				return this._intId;
			}
			set
			{
				if ((this._intId != value))
				{
					this.SendPropertyChanging();
					this._intId = value;
					this.SendPropertyChanged("intId");
				}
			}
		}
		
		/// <summary>
		/// First of nine consecutive VarChar(20) columns, each nullable and each stored as given
		/// with no length check in its setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_CtaContable", DbType="VarChar(20)")]
		public string pag_CtaContable
		{
			get
			{
				return this._pag_CtaContable;
			}
			set
			{
				if ((this._pag_CtaContable != value))
				{
					this.SendPropertyChanging();
					this._pag_CtaContable = value;
					this.SendPropertyChanged("pag_CtaContable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_CodigoCaja", DbType="VarChar(20)")]
		public string pag_CodigoCaja
		{
			get
			{
				return this._pag_CodigoCaja;
			}
			set
			{
				if ((this._pag_CodigoCaja != value))
				{
					this.SendPropertyChanging();
					this._pag_CodigoCaja = value;
					this.SendPropertyChanged("pag_CodigoCaja");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_CodigoCtaBancaria", DbType="VarChar(20)")]
		public string pag_CodigoCtaBancaria
		{
			get
			{
				return this._pag_CodigoCtaBancaria;
			}
			set
			{
				if ((this._pag_CodigoCtaBancaria != value))
				{
					this.SendPropertyChanging();
					this._pag_CodigoCtaBancaria = value;
					this.SendPropertyChanged("pag_CodigoCtaBancaria");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_ConceptoFlujoCaja", DbType="VarChar(20)")]
		public string pag_ConceptoFlujoCaja
		{
			get
			{
				return this._pag_ConceptoFlujoCaja;
			}
			set
			{
				if ((this._pag_ConceptoFlujoCaja != value))
				{
					this.SendPropertyChanging();
					this._pag_ConceptoFlujoCaja = value;
					this.SendPropertyChanged("pag_ConceptoFlujoCaja");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_NaturalezaTccion", DbType="VarChar(20)")]
		public string pag_NaturalezaTccion
		{
			get
			{
				return this._pag_NaturalezaTccion;
			}
			set
			{
				if ((this._pag_NaturalezaTccion != value))
				{
					this.SendPropertyChanging();
					this._pag_NaturalezaTccion = value;
					this.SendPropertyChanged("pag_NaturalezaTccion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_IndicadorMvto", DbType="VarChar(20)")]
		public string pag_IndicadorMvto
		{
			get
			{
				return this._pag_IndicadorMvto;
			}
			set
			{
				if ((this._pag_IndicadorMvto != value))
				{
					this.SendPropertyChanging();
					this._pag_IndicadorMvto = value;
					this.SendPropertyChanged("pag_IndicadorMvto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_TipoMvto", DbType="VarChar(20)")]
		public string pag_TipoMvto
		{
			get
			{
				return this._pag_TipoMvto;
			}
			set
			{
				if ((this._pag_TipoMvto != value))
				{
					this.SendPropertyChanging();
					this._pag_TipoMvto = value;
					this.SendPropertyChanged("pag_TipoMvto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_CodCondPago", DbType="VarChar(20)")]
		public string pag_CodCondPago
		{
			get
			{
				return this._pag_CodCondPago;
			}
			set
			{
				if ((this._pag_CodCondPago != value))
				{
					this.SendPropertyChanging();
					this._pag_CodCondPago = value;
					this.SendPropertyChanged("pag_CodCondPago");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_TipoDoctoPago", DbType="VarChar(20)")]
		public string pag_TipoDoctoPago
		{
			get
			{
				return this._pag_TipoDoctoPago;
			}
			set
			{
				if ((this._pag_TipoDoctoPago != value))
				{
					this.SendPropertyChanging();
					this._pag_TipoDoctoPago = value;
					this.SendPropertyChanged("pag_TipoDoctoPago");
				}
			}
		}
		
		/// <summary>
		/// Compared as a plain bool, so only a real flip, false to true or back, raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_ventaennet", DbType="Bit NOT NULL")]
		public bool pag_ventaennet
		{
			get
			{
				return this._pag_ventaennet;
			}
			set
			{
				if ((this._pag_ventaennet != value))
				{
					this.SendPropertyChanging();
					this._pag_ventaennet = value;
					this.SendPropertyChanged("pag_ventaennet");
				}
			}
		}
		
		/// <summary>
		/// Same shape as pag_ventaennet: non-nullable and false on a new instance.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_ventaenweb", DbType="Bit NOT NULL")]
		public bool pag_ventaenweb
		{
			get
			{
				return this._pag_ventaenweb;
			}
			set
			{
				if ((this._pag_ventaenweb != value))
				{
					this.SendPropertyChanging();
					this._pag_ventaenweb = value;
					this.SendPropertyChanged("pag_ventaenweb");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_estado", DbType="Bit")]
		public System.Nullable<bool> pag_estado
		{
			get
			{
				return this._pag_estado;
			}
			set
			{
				if ((this._pag_estado != value))
				{
					this.SendPropertyChanging();
					this._pag_estado = value;
					this.SendPropertyChanged("pag_estado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pagounico", DbType="Bit")]
		public System.Nullable<bool> pagounico
		{
			get
			{
				return this._pagounico;
			}
			set
			{
				if ((this._pagounico != value))
				{
					this.SendPropertyChanging();
					this._pagounico = value;
					this.SendPropertyChanged("pagounico");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pagorecurrente", DbType="Bit")]
		public System.Nullable<bool> pagorecurrente
		{
			get
			{
				return this._pagorecurrente;
			}
			set
			{
				if ((this._pagorecurrente != value))
				{
					this.SendPropertyChanging();
					this._pagorecurrente = value;
					this.SendPropertyChanged("pagorecurrente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitSolicitarProveedorDatafonos", DbType="Bit")]
		public System.Nullable<bool> bitSolicitarProveedorDatafonos
		{
			get
			{
				return this._bitSolicitarProveedorDatafonos;
			}
			set
			{
				if ((this._bitSolicitarProveedorDatafonos != value))
				{
					this.SendPropertyChanging();
					this._bitSolicitarProveedorDatafonos = value;
					this.SendPropertyChanged("bitSolicitarProveedorDatafonos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intProveedorDatafonos", DbType="Int")]
		public System.Nullable<int> intProveedorDatafonos
		{
			get
			{
				return this._intProveedorDatafonos;
			}
			set
			{
				if ((this._intProveedorDatafonos != value))
				{
					this.SendPropertyChanging();
					this._intProveedorDatafonos = value;
					this.SendPropertyChanged("intProveedorDatafonos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitSolicitaNumerodeLote", DbType="Bit")]
		public System.Nullable<bool> bitSolicitaNumerodeLote
		{
			get
			{
				return this._bitSolicitaNumerodeLote;
			}
			set
			{
				if ((this._bitSolicitaNumerodeLote != value))
				{
					this.SendPropertyChanging();
					this._bitSolicitaNumerodeLote = value;
					this.SendPropertyChanged("bitSolicitaNumerodeLote");
				}
			}
		}
		
		/// <summary>
		/// The only VarChar(MAX) column in this class, so unlike the VarChar(10), VarChar(20) and
		/// VarChar(50) columns it carries no short length limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PlataformaExterna", DbType="VarChar(MAX)")]
		public string PlataformaExterna
		{
			get
			{
				return this._PlataformaExterna;
			}
			set
			{
				if ((this._PlataformaExterna != value))
				{
					this.SendPropertyChanging();
					this._PlataformaExterna = value;
					this.SendPropertyChanged("PlataformaExterna");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_Solicita_numero_del_cheque", DbType="Bit")]
		public System.Nullable<bool> bit_Solicita_numero_del_cheque
		{
			get
			{
				return this._bit_Solicita_numero_del_cheque;
			}
			set
			{
				if ((this._bit_Solicita_numero_del_cheque != value))
				{
					this.SendPropertyChanging();
					this._bit_Solicita_numero_del_cheque = value;
					this.SendPropertyChanged("bit_Solicita_numero_del_cheque");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_Solicita_nombre_del_banco", DbType="Bit")]
		public System.Nullable<bool> bit_Solicita_nombre_del_banco
		{
			get
			{
				return this._bit_Solicita_nombre_del_banco;
			}
			set
			{
				if ((this._bit_Solicita_nombre_del_banco != value))
				{
					this.SendPropertyChanging();
					this._bit_Solicita_nombre_del_banco = value;
					this.SendPropertyChanged("bit_Solicita_nombre_del_banco");
				}
			}
		}
		
		/// <summary>
		/// Last mapped column; a column added after it needs a backing field and a ColumnAttribute
		/// whose Storage names that field exactly, or LINQ to SQL cannot map it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_Solicita_detalle", DbType="Bit")]
		public System.Nullable<bool> bit_Solicita_detalle
		{
			get
			{
				return this._bit_Solicita_detalle;
			}
			set
			{
				if ((this._bit_Solicita_detalle != value))
				{
					this.SendPropertyChanging();
					this._bit_Solicita_detalle = value;
					this.SendPropertyChanged("bit_Solicita_detalle");
				}
			}
		}
		
		/// <summary>
		/// Raised with the shared nameless args before any column changes; this is where LINQ to
		/// SQL's change tracker captures original values.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after each stored change with the property name, which data-bound views can use
		/// to refresh just that field.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Protected and virtual so a subclass can add work; an override that skips the base call
		/// stops the tracker from seeing any change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the event field is null and nothing is raised, so the setter
			// only stores the value.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A fresh args object is created on every change because each one names the
				// specific property that changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
