/*
 * Maps each row of dbo.gim_cliente_extra to an object through LINQ to SQL, keyed by the pair
 * cli_e_concecutivo and cdgimnasio, whose key column is declared last. Each setter compares the
 * new value with the stored one. Only on a difference does it raise PropertyChanging, assign the
 * field and raise PropertyChanged named after the property. No column is database-generated, so
 * every value, keys included, comes from the caller or from a loaded row.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_cliente_extra")]
	public class gim_cliente_extra : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One static instance with an empty property name serves all PropertyChanging calls, which
		/// avoids an allocation per change but tells listeners nothing about which column is
		/// moving.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cli_e_concecutivo;
		
		private System.Nullable<int> _cli_e_numero_fact;
		
		/// <summary>
		/// Held as a nullable double to match the Float column; the setter compares by exact
		/// floating-point equality, so 1.0 and 1.0000001 count as different and raise events.
		/// </summary>
		private System.Nullable<double> _cli_e_identifi;
		
		private System.Nullable<int> _cli_e_num_especial;
		
		/// <summary>
		/// Non-nullable int: a new instance holds 0 here and in cli_e_modificado until the value is
		/// set or loaded.
		/// </summary>
		private int _cli_e_sucursal;
		
		private int _cli_e_modificado;
		
		private System.Nullable<int> _cli_e_sede;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;

		public gim_cliente_extra()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_e_concecutivo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cli_e_concecutivo
		{
			get
			{
				return this._cli_e_concecutivo;
			}
			set
			{
				if ((this._cli_e_concecutivo != value))
				{
                    this.SendPropertyChanging();
					this._cli_e_concecutivo = value;
                    this.SendPropertyChanged("cli_e_concecutivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_e_numero_fact", DbType="Int")]
		public System.Nullable<int> cli_e_numero_fact
		{
			get
			{
				return this._cli_e_numero_fact;
			}
			set
			{
				// This is a lifted comparison on Nullable<int>: going from null to null raises
				// nothing, while null to 0 or 0 to null raises both events.
				if ((this._cli_e_numero_fact != value))
				{
                    this.SendPropertyChanging();
					this._cli_e_numero_fact = value;
                    this.SendPropertyChanged("cli_e_numero_fact");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_e_identifi", DbType="Float")]
		public System.Nullable<double> cli_e_identifi
		{
			get
			{
				return this._cli_e_identifi;
			}
			set
			{
				if ((this._cli_e_identifi != value))
				{
                    this.SendPropertyChanging();
					this._cli_e_identifi = value;
                    this.SendPropertyChanged("cli_e_identifi");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_e_num_especial", DbType="Int")]
		public System.Nullable<int> cli_e_num_especial
		{
			get
			{
				return this._cli_e_num_especial;
			}
			set
			{
				if ((this._cli_e_num_especial != value))
				{
                    this.SendPropertyChanging();
					this._cli_e_num_especial = value;
                    this.SendPropertyChanged("cli_e_num_especial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_e_sucursal", DbType="Int NOT NULL")]
		public int cli_e_sucursal
		{
			get
			{
				return this._cli_e_sucursal;
			}
			set
			{
				if ((this._cli_e_sucursal != value))
				{
                    this.SendPropertyChanging();
					this._cli_e_sucursal = value;
                    this.SendPropertyChanged("cli_e_sucursal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_e_modificado", DbType="Int NOT NULL")]
		public int cli_e_modificado
		{
			get
			{
				return this._cli_e_modificado;
			}
			set
			{
				if ((this._cli_e_modificado != value))
				{
                    this.SendPropertyChanging();
					this._cli_e_modificado = value;
                    this.SendPropertyChanged("cli_e_modificado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_e_sede", DbType="Int")]
		public System.Nullable<int> cli_e_sede
		{
			get
			{
				return this._cli_e_sede;
			}
			set
			{
				if ((this._cli_e_sede != value))
				{
                    this.SendPropertyChanging();
					this._cli_e_sede = value;
                    this.SendPropertyChanged("cli_e_sede");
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
		/// Second half of the composite key with cli_e_concecutivo; the setter does no key-specific
		/// checks and handles it like any other column.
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
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A fresh PropertyChangedEventArgs is built per call with the name the setter passes, and
		/// those literal names must match the property names for any listener that looks them up.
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
