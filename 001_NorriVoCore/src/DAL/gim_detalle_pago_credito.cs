/*
 * Maps rows of dbo.gim_detalle_pago_credito for LINQ to SQL, and four columns together identify a
 * row: det_pag_numero, det_pag_cre_num, det_pag_sede and cdgimnasio. LINQ to SQL fills the private
 * fields named in Storage directly. Assignments from code go through setters that, for a different
 * value, raise PropertyChanging, store it, then raise PropertyChanged. The Float amount columns
 * are nullable doubles, so a missing value stays null instead of becoming zero.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_detalle_pago_credito")]
	public class gim_detalle_pago_credito : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Every PropertyChanging event shares this one empty-named argument object, so handlers
		/// cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _det_pag_numero;
		
		private int _det_pag_cre_num;
		
		private System.Nullable<int> _det_pag_num_pag;
		
		private System.Nullable<double> _det_pag_val_abo;
		
		private System.Nullable<double> _det_pag_val_res;
		
		private System.Nullable<bool> _det_pag_modificado;
		
		private int _det_pag_sede;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		private System.Nullable<int> _det_codigo_pago;

		public gim_detalle_pago_credito()
		{
		}
		
		/// <summary>
		/// This is one of four key columns, and LINQ to SQL matches a row only when all four agree.
		/// Two rows may therefore share det_pag_numero if any other key value differs. Set all four
		/// before inserting, because LINQ to SQL rejects key changes on objects it already tracks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_pag_numero", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int det_pag_numero
		{
			get
			{
				return this._det_pag_numero;
			}
			set
			{
				if ((this._det_pag_numero != value))
				{
					// Called before the store so a tracking DataContext can copy the original
					// value first.
					this.SendPropertyChanging();
					this._det_pag_numero = value;
					this.SendPropertyChanged("det_pag_numero");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_pag_cre_num", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int det_pag_cre_num
		{
			get
			{
				return this._det_pag_cre_num;
			}
			set
			{
				if ((this._det_pag_cre_num != value))
				{
					this.SendPropertyChanging();
					this._det_pag_cre_num = value;
					this.SendPropertyChanged("det_pag_cre_num");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_pag_num_pag", DbType="Int")]
		public System.Nullable<int> det_pag_num_pag
		{
			get
			{
				return this._det_pag_num_pag;
			}
			set
			{
				if ((this._det_pag_num_pag != value))
				{
					this.SendPropertyChanging();
					this._det_pag_num_pag = value;
					this.SendPropertyChanged("det_pag_num_pag");
				}
			}
		}
		
		/// <summary>
		/// Null marks a missing amount. Null against null counts as unchanged, but null against 0
		/// counts as a change and raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_pag_val_abo", DbType="Float")]
		public System.Nullable<double> det_pag_val_abo
		{
			get
			{
				return this._det_pag_val_abo;
			}
			set
			{
				if ((this._det_pag_val_abo != value))
				{
					this.SendPropertyChanging();
					this._det_pag_val_abo = value;
					this.SendPropertyChanged("det_pag_val_abo");
				}
			}
		}
		
		/// <summary>
		/// This works the same way as det_pag_val_abo: a separate nullable Float that the setter
		/// compares as double?.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_pag_val_res", DbType="Float")]
		public System.Nullable<double> det_pag_val_res
		{
			get
			{
				return this._det_pag_val_res;
			}
			set
			{
				if ((this._det_pag_val_res != value))
				{
					this.SendPropertyChanging();
					this._det_pag_val_res = value;
					this.SendPropertyChanged("det_pag_val_res");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_pag_modificado", DbType="Bit")]
		public System.Nullable<bool> det_pag_modificado
		{
			get
			{
				return this._det_pag_modificado;
			}
			set
			{
				if ((this._det_pag_modificado != value))
				{
					this.SendPropertyChanging();
					this._det_pag_modificado = value;
					this.SendPropertyChanged("det_pag_modificado");
				}
			}
		}
		
		/// <summary>
		/// The third key column; see det_pag_numero for how the four combine.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_pag_sede", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int det_pag_sede
		{
			get
			{
				return this._det_pag_sede;
			}
			set
			{
				if ((this._det_pag_sede != value))
				{
					this.SendPropertyChanging();
					this._det_pag_sede = value;
					this.SendPropertyChanged("det_pag_sede");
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
		
		/// <summary>
		/// The fourth key column, with the same rules as the other three.
		/// </summary>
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
		/// This column is VarChar(50) NOT NULL and mapped with CanBeNull=false, so an insert with
		/// this field left null is not accepted. That differs from the nullable bits_replica in
		/// gim_detalle_contrato.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_codigo_pago", DbType="Int")]
		public System.Nullable<int> det_codigo_pago
		{
			get
			{
				return this._det_codigo_pago;
			}
			set
			{
				if ((this._det_codigo_pago != value))
				{
					this.SendPropertyChanging();
					this._det_codigo_pago = value;
					this.SendPropertyChanged("det_codigo_pago");
				}
			}
		}
		
		/// <summary>
		/// A DataContext tracking the object listens here to copy original values before they
		/// change.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Carries the changed property's name after the new value is stored.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can intercept. The event is skipped when it has no subscribers.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument object is built on each call because the name differs from property to
		/// property.
		/// </summary>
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
