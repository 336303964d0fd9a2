/*
 * Maps rows of dbo.gim_metodos_formas_pago to change-tracked LINQ to SQL objects, with each row
 * identified by mfp_fkintMetodoPago, mfp_fkintPagCodigo and cdgimnasio taken together. Each setter
 * fires PropertyChanging, writes the field, then fires PropertyChanged, and does nothing when the
 * value is unchanged. Only mfp_modificado and bits_replica lie outside the key, and both may be
 * null.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_metodos_formas_pago")]
	public class gim_metodos_formas_pago : INotifyPropertyChanging, INotifyPropertyChanged
	{
		

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _mfp_fkintMetodoPago;
		
		private int _mfp_fkintPagCodigo;
		
		private int _cdgimnasio;
		
		private System.Nullable<int> _mfp_modificado;
		
		private string _bits_replica;
		public gim_metodos_formas_pago()
		{
		}
		
		/// <summary>
		/// This is the first of three key members, and a row is unique only as the combination. For
		/// example, (2, 7, 1) and (2, 8, 1) are separate rows. Editing any key member of an
		/// attached object makes SubmitChanges fail instead of re-keying the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mfp_fkintMetodoPago", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int mfp_fkintMetodoPago
		{
			get
			{
				return this._mfp_fkintMetodoPago;
			}
			set
			{
				if ((this._mfp_fkintMetodoPago != value))
				{
					this.SendPropertyChanging();
					this._mfp_fkintMetodoPago = value;
					this.SendPropertyChanged("mfp_fkintMetodoPago");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mfp_fkintPagCodigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int mfp_fkintPagCodigo
		{
			get
			{
				return this._mfp_fkintPagCodigo;
			}
			set
			{
				if ((this._mfp_fkintPagCodigo != value))
				{
					this.SendPropertyChanging();
					this._mfp_fkintPagCodigo = value;
					this.SendPropertyChanged("mfp_fkintPagCodigo");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mfp_modificado", DbType="Int")]
		public System.Nullable<int> mfp_modificado
		{
			get
			{
				return this._mfp_modificado;
			}
			set
			{
				if ((this._mfp_modificado != value))
				{
					this.SendPropertyChanging();
					this._mfp_modificado = value;
					this.SendPropertyChanged("mfp_modificado");
				}
			}
		}
		
		/// <summary>
		/// Unlike the bits_replica mappings of gim_mediostransporte and gim_megas, this one has no
		/// NOT NULL, so null is a valid stored value for this row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50)")]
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

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
