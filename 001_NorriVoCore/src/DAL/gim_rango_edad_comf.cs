/*
 * Maps rows of dbo.gim_rango_edad_comf to objects that LINQ to SQL can load, track and update,
 * keyed by re_codigo together with cdgimnasio. Most columns here are nullable, so their properties
 * are Nullable<int> or Nullable<bool>, and re_descripcion and bits_replica accept null strings.
 * Each setter raises PropertyChanging, stores the value, then raises PropertyChanged, and does so
 * only when the value really differs. This gives a listening data context the chance to record the
 * original row before the first edit.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_rango_edad_comf")]
	public class gim_rango_edad_comf : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Reused for every PropertyChanging raise. Its empty name tells handlers only that some
		/// property of this object is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _re_codigo;
		
		private System.Nullable<int> _re_edad_minima;
		
		private System.Nullable<int> _re_edad_maxima;
		
		private string _re_descripcion;
		
		private System.Nullable<bool> _re_modificado;
		
		private string _bits_replica;
		
		private System.Nullable<bool> _re_modificado_replica;
		
		private int _cdgimnasio;

		public gim_rango_edad_comf()
		{
		}
		
		/// <summary>
		/// First part of the composite key. It is not database-generated, so the caller must supply
		/// it before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_re_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int re_codigo
		{
			get
			{
				return this._re_codigo;
			}
			set
			{
				if ((this._re_codigo != value))
				{
					this.SendPropertyChanging();
					this._re_codigo = value;
					this.SendPropertyChanged("re_codigo");
				}
			}
		}
		
		/// <summary>
		/// The two bounds are set independently and never compared, so a minimum of 30 with a
		/// maximum of 18 is stored as given. Either bound may also be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_re_edad_minima", DbType="Int")]
		public System.Nullable<int> re_edad_minima
		{
			get
			{
				return this._re_edad_minima;
			}
			set
			{
				// Nullable != is lifted: null over null counts as equal and raises nothing, while
				// null to 0 counts as a change and raises both events.
				if ((this._re_edad_minima != value))
				{
					this.SendPropertyChanging();
					this._re_edad_minima = value;
					this.SendPropertyChanged("re_edad_minima");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_re_edad_maxima", DbType="Int")]
		public System.Nullable<int> re_edad_maxima
		{
			get
			{
				return this._re_edad_maxima;
			}
			set
			{
				if ((this._re_edad_maxima != value))
				{
					this.SendPropertyChanging();
					this._re_edad_maxima = value;
					this.SendPropertyChanged("re_edad_maxima");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) puts no practical length limit on the text, and null is accepted because
		/// the column is nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_re_descripcion", DbType="VarChar(MAX)")]
		public string re_descripcion
		{
			get
			{
				return this._re_descripcion;
			}
			set
			{
				if ((this._re_descripcion != value))
				{
					this.SendPropertyChanging();
					this._re_descripcion = value;
					this.SendPropertyChanged("re_descripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_re_modificado", DbType="Bit")]
		public System.Nullable<bool> re_modificado
		{
			get
			{
				return this._re_modificado;
			}
			set
			{
				// A bool? has three states, so moving from false to null is a change that fires
				// both events.
				if ((this._re_modificado != value))
				{
					this.SendPropertyChanging();
					this._re_modificado = value;
					this.SendPropertyChanged("re_modificado");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_re_modificado_replica", DbType="Bit")]
		public System.Nullable<bool> re_modificado_replica
		{
			get
			{
				return this._re_modificado_replica;
			}
			set
			{
				if ((this._re_modificado_replica != value))
				{
					this.SendPropertyChanging();
					this._re_modificado_replica = value;
					this.SendPropertyChanged("re_modificado_replica");
				}
			}
		}
		
		/// <summary>
		/// Completes the key, so two rows may share re_codigo when their cdgimnasio values differ.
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
		
		protected virtual void SendPropertyChanging()
		{
			// Skipped when no handler is attached, so an object used outside a data context costs
			// only this null check.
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
