/*
 * Maps dbo.gim_eps rows to LINQ to SQL objects keyed by eps_codigo together with cdgimnasio, so
 * the same eps_codigo may appear once per cdgimnasio value. Each setter raises PropertyChanging,
 * writes the field and raises PropertyChanged, and skips all three when the value is unchanged;
 * this lets a DataContext track edits. Besides the name, a row carries a nullable Int marker, two
 * nullable Bit flags and a required bits_replica string.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_eps")]
	public class gim_eps : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One empty-named args object reused by every instance for PropertyChanging.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _eps_codigo;

        private string _eps_nombre;

        private System.Nullable<int> _eps_modificado;

        private System.Nullable<bool> _bool_modificado_replica;

        private int _cdgimnasio;

        private System.Nullable<bool> _bool_Modificado_Medisoft;

        private string _bits_replica;

        public gim_eps()
		{
		}
		
		/// <summary>
		/// First half of the composite key; it is not generated, so the caller supplies it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eps_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int eps_codigo
		{
			get
			{
				return this._eps_codigo;
			}
			set
			{
				if ((this._eps_codigo != value))
				{
					this.SendPropertyChanging();
					this._eps_codigo = value;
					this.SendPropertyChanged("eps_codigo");
				}
			}
		}
		
		/// <summary>
		/// Required, up to 50 characters; a new object starts null here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eps_nombre", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string eps_nombre
		{
			get
			{
				return this._eps_nombre;
			}
			set
			{
				if ((this._eps_nombre != value))
				{
					this.SendPropertyChanging();
					this._eps_nombre = value;
					this.SendPropertyChanged("eps_nombre");
				}
			}
		}
		
		/// <summary>
		/// The Int column allows NULL; HasValue tells NULL apart from 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eps_modificado", DbType="Int")]
		public System.Nullable<int> eps_modificado
		{
			get
			{
				return this._eps_modificado;
			}
			set
			{
				// Lifted inequality: null against 0 counts as a change, null against null does
				// not.
				if ((this._eps_modificado != value))
				{
					this.SendPropertyChanging();
					this._eps_modificado = value;
					this.SendPropertyChanged("eps_modificado");
				}
			}
		}
		
		/// <summary>
		/// Three states (true, false or NULL), and each move between them raises the events.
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
		/// Second half of the key; an object needs both key values set before insert.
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
		/// A second nullable Bit flag, independent of bool_modificado_replica and handled the same
		/// way.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_Modificado_Medisoft", DbType="Bit")]
		public System.Nullable<bool> bool_Modificado_Medisoft
		{
			get
			{
				return this._bool_Modificado_Medisoft;
			}
			set
			{
				if ((this._bool_Modificado_Medisoft != value))
				{
					this.SendPropertyChanging();
					this._bool_Modificado_Medisoft = value;
					this.SendPropertyChanged("bool_Modificado_Medisoft");
				}
			}
		}
		
		/// <summary>
		/// Required, up to 50 characters, like the other string columns.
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
		/// Called by each setter before its field changes; with no subscriber it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new args each time so subscribers receive the changed property's name.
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
