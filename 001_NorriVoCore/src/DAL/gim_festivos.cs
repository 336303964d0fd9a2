/*
 * Maps dbo.gim_festivos rows to LINQ to SQL objects keyed by nro_festivo together with cdgimnasio,
 * each holding a nullable SmallDateTime day plus a nullable Int and a nullable Bit. Setters notify
 * listeners before and after storing a changed value and stay silent on equal values, which is how
 * a DataContext detects which rows to update. Unlike the sibling mappings, this one has no
 * required string columns, so only the two key parts need values before insert.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_festivos")]
	public class gim_festivos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused for every PropertyChanging event; its empty name does not identify the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _nro_festivo;

        private System.Nullable<System.DateTime> _dia_festivo;

        private System.Nullable<int> _dia_modificado;

        private System.Nullable<bool> _bool_modificado_replica;

        private int _cdgimnasio;
		
		public gim_festivos()
		{
		}
		
		/// <summary>
		/// Caller-supplied key part; the same number may recur for different cdgimnasio values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nro_festivo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int nro_festivo
		{
			get
			{
				return this._nro_festivo;
			}
			set
			{
				if ((this._nro_festivo != value))
				{
					this.SendPropertyChanging();
					this._nro_festivo = value;
					this.SendPropertyChanged("nro_festivo");
				}
			}
		}
		
		/// <summary>
		/// SmallDateTime stores time only to the minute, so seconds are rounded on save, and its
		/// range is narrower than that of DateTime; NULL is allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_festivo", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> dia_festivo
		{
			get
			{
				return this._dia_festivo;
			}
			set
			{
				// Nullable DateTime comparison: null against a date counts as a change, and two
				// nulls do not.
				if ((this._dia_festivo != value))
				{
					this.SendPropertyChanging();
					this._dia_festivo = value;
					this.SendPropertyChanged("dia_festivo");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int; HasValue separates NULL from 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_modificado", DbType="Int")]
		public System.Nullable<int> dia_modificado
		{
			get
			{
				return this._dia_modificado;
			}
			set
			{
				if ((this._dia_modificado != value))
				{
					this.SendPropertyChanging();
					this._dia_modificado = value;
					this.SendPropertyChanged("dia_modificado");
				}
			}
		}
		
		/// <summary>
		/// Three-state flag in which null and false are distinct values.
		/// </summary>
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
		/// Completes the composite key with nro_festivo.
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Runs before each field write so a tracker can keep the prior state.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Runs after the write and names the property that changed.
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
