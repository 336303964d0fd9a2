/*
 * Maps dbo.gim_estratos rows to LINQ to SQL objects whose key is estr_codigo combined with
 * cdgimnasio. Each setter raises PropertyChanging, stores the value, then raises PropertyChanged,
 * and skips all of it when the value is unchanged; a DataContext uses these events to notice
 * edits. Beside the description, a row holds a nullable Int, one nullable Bit flag and a required
 * bits_replica string.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_estratos")]
	public class gim_estratos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared across instances; carries no property name, so the changing event does not say
		/// which member is involved.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _estr_codigo;

        private string _estr_descripcion;

        private System.Nullable<int> _estr_modificado;

        private System.Nullable<bool> _bool_modificado_replica;

        private int _cdgimnasio;
		
		private string _bits_replica;
		
		public gim_estratos()
		{
		}
		
		/// <summary>
		/// Key part supplied by the caller, since it is not database-generated; it must be unique
		/// per cdgimnasio.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estr_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int estr_codigo
		{
			get
			{
				return this._estr_codigo;
			}
			set
			{
				if ((this._estr_codigo != value))
				{
					this.SendPropertyChanging();
					this._estr_codigo = value;
					this.SendPropertyChanged("estr_codigo");
				}
			}
		}
		
		/// <summary>
		/// Required, up to 50 characters; a new object starts with null here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estr_descripcion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string estr_descripcion
		{
			get
			{
				return this._estr_descripcion;
			}
			set
			{
				if ((this._estr_descripcion != value))
				{
					this.SendPropertyChanging();
					this._estr_descripcion = value;
					this.SendPropertyChanged("estr_descripcion");
				}
			}
		}
		
		/// <summary>
		/// May be NULL in the database, which surfaces here as a Nullable without a value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estr_modificado", DbType="Int")]
		public System.Nullable<int> estr_modificado
		{
			get
			{
				return this._estr_modificado;
			}
			set
			{
				// Null compared with any number counts as a change, so setting 0 over null raises
				// both events.
				if ((this._estr_modificado != value))
				{
					this.SendPropertyChanging();
					this._estr_modificado = value;
					this.SendPropertyChanged("estr_modificado");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit with three states; null and false are treated as different.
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
		/// Second key column; together with estr_codigo it must be set before insert.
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
		/// Required, up to 50 characters.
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter before the write; it does nothing when nobody has subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new args on each call, carrying the changed property's name.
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
