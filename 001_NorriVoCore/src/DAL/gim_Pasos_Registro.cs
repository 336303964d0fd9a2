/*
 * Maps each row of dbo.gim_Pasos_Registro to an object for LINQ to SQL, keyed by three columns
 * together: pr_str_Usuario, pr_int_Numero_Paso and cdgimnasio. The database fills none of the
 * columns, so the caller sets every value, keys included, before inserting. Each setter ignores an
 * equal value. A real change runs a hook, raises PropertyChanging, stores the value, raises
 * PropertyChanged and runs a second hook.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_Pasos_Registro")]
	public partial class gim_Pasos_Registro : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name arguments, reused by every PropertyChanging event this class raises.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private string _pr_str_Usuario;
		private int _pr_int_Numero_Paso;
		private string _pr_str_URL;
		/// <summary>
		/// Unassigned fields keep their type defaults: 0 for the integers, null for the strings and
		/// DateTime.MinValue for this date.
		/// </summary>
		private System.DateTime _pr_Fecha;
		private int _pr_modificado;
		private int _cdgimnasio;
		private string _bits_replica;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void Onpr_str_UsuarioChanging(string value);
		partial void Onpr_str_UsuarioChanged();
		partial void Onpr_int_Numero_PasoChanging(int value);
		partial void Onpr_int_Numero_PasoChanged();
		partial void Onpr_str_URLChanging(string value);
		partial void Onpr_str_URLChanged();
		partial void Onpr_FechaChanging(System.DateTime value);
		partial void Onpr_FechaChanged();
		partial void Onpr_modificadoChanging(int value);
		partial void Onpr_modificadoChanged();
		partial void OncdgimnasioChanging(int value);
		partial void OncdgimnasioChanged();
		partial void Onbits_replicaChanging(string value);
		partial void Onbits_replicaChanged();
		#endregion
		
		public gim_Pasos_Registro()
		{
			OnCreated();
		}
		
		/// <summary>
		/// First part of the composite key. CanBeNull=false matches the NOT NULL column, so this
		/// string must be set. Uniqueness applies to the triple with pr_int_Numero_Paso and
		/// cdgimnasio, so one user may have several rows that differ in step or cdgimnasio.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pr_str_Usuario", DbType="VarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string pr_str_Usuario
		{
			get
			{
				return this._pr_str_Usuario;
			}
			set
			{
				if ((this._pr_str_Usuario != value))
				{
					this.Onpr_str_UsuarioChanging(value);
					this.SendPropertyChanging();
					this._pr_str_Usuario = value;
					this.SendPropertyChanged("pr_str_Usuario");
					this.Onpr_str_UsuarioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pr_int_Numero_Paso", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int pr_int_Numero_Paso
		{
			get
			{
				return this._pr_int_Numero_Paso;
			}
			set
			{
				if ((this._pr_int_Numero_Paso != value))
				{
					this.Onpr_int_Numero_PasoChanging(value);
					this.SendPropertyChanging();
					this._pr_int_Numero_Paso = value;
					this.SendPropertyChanged("pr_int_Numero_Paso");
					this.Onpr_int_Numero_PasoChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) puts no fixed length limit on this column, and CanBeNull=false means the
		/// value must not be left null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pr_str_URL", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string pr_str_URL
		{
			get
			{
				return this._pr_str_URL;
			}
			set
			{
				if ((this._pr_str_URL != value))
				{
					this.Onpr_str_URLChanging(value);
					this.SendPropertyChanging();
					this._pr_str_URL = value;
					this.SendPropertyChanged("pr_str_URL");
					this.Onpr_str_URLChanged();
				}
			}
		}
		
		/// <summary>
		/// Mapped to SQL DateTime, whose range starts in the year 1753, so the DateTime.MinValue
		/// this field holds until assigned lies outside what the column can store.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pr_Fecha", DbType="DateTime NOT NULL")]
		public System.DateTime pr_Fecha
		{
			get
			{
				return this._pr_Fecha;
			}
			set
			{
				// DateTime is a value type, so this compares the values directly; setting the same
				// date twice raises events only the first time.
				if ((this._pr_Fecha != value))
				{
					this.Onpr_FechaChanging(value);
					this.SendPropertyChanging();
					this._pr_Fecha = value;
					this.SendPropertyChanged("pr_Fecha");
					this.Onpr_FechaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pr_modificado", DbType="Int NOT NULL")]
		public int pr_modificado
		{
			get
			{
				return this._pr_modificado;
			}
			set
			{
				if ((this._pr_modificado != value))
				{
					this.Onpr_modificadoChanging(value);
					this.SendPropertyChanging();
					this._pr_modificado = value;
					this.SendPropertyChanged("pr_modificado");
					this.Onpr_modificadoChanged();
				}
			}
		}
		
		/// <summary>
		/// Third key column. An unset field still holds the int 0, which is sent as is.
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string bits_replica
		{
			get
			{
				return this._bits_replica;
			}
			set
			{
				// Same guard as the other setters: writing an equal string leaves events and hooks
				// untouched.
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
		/// Builds a new PropertyChangedEventArgs with the member name on every call, unlike the
		/// shared empty arguments used for PropertyChanging.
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
