#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// The class is not partial and declares no association members, so a column such as
	/// det_codigo_pago holds only a value; any row it refers to has to be fetched with a separate
	/// query.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_detalle_factura")]
	public class gim_detalle_factura : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is reused for every PropertyChanging notification and carries no property
		/// name, so handlers can tell that this entity is about to change but not which column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// On a new instance the backing fields hold their type defaults until a query or the
		/// caller fills them: 0 for the int fields, and null for the strings and every Nullable
		/// field.
		/// </summary>
		private int _det_numero;
		
		private int _det_factura;
		
		private System.Nullable<int> _det_codigo_pago;
		
		private System.Nullable<double> _det_valor_pago;
		
		private string _det_numero_documento;
		
		private string _det_numero_documento_uno;
		
		private int _det_sucursal;
		
		private int _det_modificado;
		
		private System.Nullable<int> _det_sede;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _det_comprobante_fp;
		
		private int _det_fkdia_codigo;
		
		/// <summary>
		/// Starts as null even though its column is NOT NULL, so a new row needs a value here
		/// before it is inserted.
		/// </summary>
		private string _bits_replica;
		
		private System.Nullable<int> _dataphoneProviderId;
		
		private string _NumerodeLote;
		
		private string _Numero_del_cheque;
		
		private string _Nombre_del_banco;
		
		private string _Codigo_del_banco;
		
		private string _Detalle;

		/// <summary>
		/// Sets nothing, so all five key members start at 0 and would be inserted as 0 if the
		/// caller never assigns them.
		/// </summary>
		public gim_detalle_factura()
		{
		}
		
		/// <summary>
		/// First of five IsPrimaryKey members; LINQ to SQL uses all five together to track the
		/// object's identity and to find its row on update and delete. Once the entity is attached
		/// to a DataContext, changing any of them makes SubmitChanges throw instead of moving the
		/// row; the setter itself does not stop the change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_numero", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int det_numero
		{
			get
			{
				return this._det_numero;
			}
			set
			{
				// An equal value returns without any event, so assigning the current value again
				// neither marks the entity as modified nor notifies listeners.
				if ((this._det_numero != value))
				{
					// Must run before the field is written: a tracking DataContext copies the
					// original values when it receives PropertyChanging, and raising it after the
					// write would record the new value as the original.
					this.SendPropertyChanging();
					this._det_numero = value;
					this.SendPropertyChanged("det_numero");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_factura", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int det_factura
		{
			get
			{
				return this._det_factura;
			}
			set
			{
				if ((this._det_factura != value))
				{
					this.SendPropertyChanging();
					this._det_factura = value;
					this.SendPropertyChanged("det_factura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_codigo_pago", DbType="Int")]
		public System.Nullable<int> det_codigo_pago
		{
			get
			{
				return this._det_codigo_pago;
			}
			set
			{
				// Lifted comparison on Nullable<int>: null to null counts as equal and raises
				// nothing, while null to 5, or 5 to null, counts as a change and raises both
				// events.
				if ((this._det_codigo_pago != value))
				{
					this.SendPropertyChanging();
					this._det_codigo_pago = value;
					this.SendPropertyChanged("det_codigo_pago");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_valor_pago", DbType="Float")]
		public System.Nullable<double> det_valor_pago
		{
			get
			{
				return this._det_valor_pago;
			}
			set
			{
				// NaN never equals itself, so assigning double.NaN when the field already holds
				// NaN still raises both events every time.
				if ((this._det_valor_pago != value))
				{
					this.SendPropertyChanging();
					this._det_valor_pago = value;
					this.SendPropertyChanged("det_valor_pago");
				}
			}
		}
		
		/// <summary>
		/// The VarChar(50) length is only mapping metadata; the setter stores strings of any
		/// length, and an over-long value is checked only by the database when the row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_numero_documento", DbType="VarChar(50)")]
		public string det_numero_documento
		{
			get
			{
				return this._det_numero_documento;
			}
			set
			{
				// String != compares contents, so a different string instance with the same text
				// raises nothing, while null and the empty string count as different values.
				if ((this._det_numero_documento != value))
				{
					this.SendPropertyChanging();
					this._det_numero_documento = value;
					this.SendPropertyChanged("det_numero_documento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_numero_documento_uno", DbType="VarChar(50)")]
		public string det_numero_documento_uno
		{
			get
			{
				return this._det_numero_documento_uno;
			}
			set
			{
				if ((this._det_numero_documento_uno != value))
				{
					this.SendPropertyChanging();
					this._det_numero_documento_uno = value;
					this.SendPropertyChanged("det_numero_documento_uno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_sucursal", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int det_sucursal
		{
			get
			{
				return this._det_sucursal;
			}
			set
			{
				if ((this._det_sucursal != value))
				{
					this.SendPropertyChanging();
					this._det_sucursal = value;
					this.SendPropertyChanged("det_sucursal");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._det_modificado = value;
					this.SendPropertyChanged("det_modificado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_sede", DbType="Int")]
		public System.Nullable<int> det_sede
		{
			get
			{
				return this._det_sede;
			}
			set
			{
				if ((this._det_sede != value))
				{
					this.SendPropertyChanging();
					this._det_sede = value;
					this.SendPropertyChanged("det_sede");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_comprobante_fp", DbType="VarChar(32)")]
		public string det_comprobante_fp
		{
			get
			{
				return this._det_comprobante_fp;
			}
			set
			{
				if ((this._det_comprobante_fp != value))
				{
					this.SendPropertyChanging();
					this._det_comprobante_fp = value;
					this.SendPropertyChanged("det_comprobante_fp");
				}
			}
		}
		
		/// <summary>
		/// Last of the key members; like the others it is a plain int, so an unset value reaches
		/// the database as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_fkdia_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int det_fkdia_codigo
		{
			get
			{
				return this._det_fkdia_codigo;
			}
			set
			{
				if ((this._det_fkdia_codigo != value))
				{
					this.SendPropertyChanging();
					this._det_fkdia_codigo = value;
					this.SendPropertyChanged("det_fkdia_codigo");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the column as not accepting null, but the C# property still takes
		/// null; the problem surfaces only when the row is submitted.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dataphoneProviderId", DbType="Int")]
		public System.Nullable<int> dataphoneProviderId
		{
			get
			{
				return this._dataphoneProviderId;
			}
			set
			{
				if ((this._dataphoneProviderId != value))
				{
					this.SendPropertyChanging();
					this._dataphoneProviderId = value;
					this.SendPropertyChanged("dataphoneProviderId");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX), like the three columns after it, has none of the short length limits of
		/// the VarChar(50) and VarChar(32) columns above.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumerodeLote", DbType="VarChar(MAX)")]
		public string NumerodeLote
		{
			get
			{
				return this._NumerodeLote;
			}
			set
			{
				if ((this._NumerodeLote != value))
				{
					this.SendPropertyChanging();
					this._NumerodeLote = value;
					this.SendPropertyChanged("NumerodeLote");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Numero_del_cheque", DbType="VarChar(MAX)")]
		public string Numero_del_cheque
		{
			get
			{
				return this._Numero_del_cheque;
			}
			set
			{
				if ((this._Numero_del_cheque != value))
				{
					this.SendPropertyChanging();
					this._Numero_del_cheque = value;
					this.SendPropertyChanged("Numero_del_cheque");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nombre_del_banco", DbType="VarChar(MAX)")]
		public string Nombre_del_banco
		{
			get
			{
				return this._Nombre_del_banco;
			}
			set
			{
				if ((this._Nombre_del_banco != value))
				{
					this.SendPropertyChanging();
					this._Nombre_del_banco = value;
					this.SendPropertyChanged("Nombre_del_banco");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Codigo_del_banco", DbType="VarChar(MAX)")]
		public string Codigo_del_banco
		{
			get
			{
				return this._Codigo_del_banco;
			}
			set
			{
				if ((this._Codigo_del_banco != value))
				{
					this.SendPropertyChanging();
					this._Codigo_del_banco = value;
					this.SendPropertyChanged("Codigo_del_banco");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Detalle", DbType="VarChar(MAX)")]
		public string Detalle
		{
			get
			{
				return this._Detalle;
			}
			set
			{
				if ((this._Detalle != value))
				{
					this.SendPropertyChanging();
					this._Detalle = value;
					this.SendPropertyChanged("Detalle");
				}
			}
		}
		
		/// <summary>
		/// Raised by SendPropertyChanging before any column value changes; a DataContext tracking
		/// this entity listens here.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can extend it; an override that skips the base call hides every
		/// change from a tracking DataContext.
		/// </summary>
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
				// A new args object is built for each change because it carries the name of the
				// property that changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
