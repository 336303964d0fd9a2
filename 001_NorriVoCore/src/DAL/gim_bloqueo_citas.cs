/*
 * Maps rows of dbo.gim_bloqueo_citas to objects that LINQ to SQL can load, track and write back.
 * The data context fills each private field directly when it reads a row. Afterwards, a change
 * made through a property runs a fixed sequence, but only if the value really differs: a partial
 * Changing hook, PropertyChanging, the store, PropertyChanged with the column name, then a partial
 * Changed hook. The change tracker relies on that sequence, so edits should go through the
 * properties and not the fields.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_bloqueo_citas")]
	public partial class gim_bloqueo_citas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance is passed on every PropertyChanging raise. Listeners therefore
		/// always see an empty property name and learn only that the object is about to change. No
		/// argument object is allocated per set.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private bool _bitbloqueardiasdef;
		
		private int _cdgimnasio;
		
		private int _dias_bloqueo;
		
		private int _especialidad;
		
		private bool _estado;
		
		private System.DateTime _fecha;
		
		private System.Nullable<System.DateTime> _fecha_bloqueo;
		
		private int _id;
		
		private int _idcita;
		
		private string _identidicacion;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Any hook that the other part of this partial class leaves without a body is removed by the
    /// compiler, together with every call to it. Changing hooks see the incoming value before it is
    /// stored; Changed hooks run after PropertyChanged.
    /// </summary>
    partial void OnCreated();
    partial void OnbitbloqueardiasdefChanging(bool value);
    partial void OnbitbloqueardiasdefChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Ondias_bloqueoChanging(int value);
    partial void Ondias_bloqueoChanged();
    partial void OnespecialidadChanging(int value);
    partial void OnespecialidadChanged();
    partial void OnestadoChanging(bool value);
    partial void OnestadoChanged();
    partial void OnfechaChanging(System.DateTime value);
    partial void OnfechaChanged();
    partial void Onfecha_bloqueoChanging(System.Nullable<System.DateTime> value);
    partial void Onfecha_bloqueoChanged();
    partial void OnidChanging(int value);
    partial void OnidChanged();
    partial void OnidcitaChanging(int value);
    partial void OnidcitaChanged();
    partial void OnidentidicacionChanging(string value);
    partial void OnidentidicacionChanged();
    #endregion
		
		/// <summary>
		/// LINQ to SQL also calls this constructor when it materializes query results, so OnCreated
		/// runs before any column value is loaded.
		/// </summary>
		public gim_bloqueo_citas()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Storage names the backing field, so values read from the database land in
		/// _bitbloqueardiasdef without running this setter or its hooks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitbloqueardiasdef", DbType="Bit NOT NULL")]
		public bool bitbloqueardiasdef
		{
			get
			{
				return this._bitbloqueardiasdef;
			}
			set
			{
				// Assigning the current value does nothing at all: with the field already true,
				// setting true raises no event and marks nothing as changed.
				if ((this._bitbloqueardiasdef != value))
				{
					this.OnbitbloqueardiasdefChanging(value);
					this.SendPropertyChanging();
					this._bitbloqueardiasdef = value;
					this.SendPropertyChanged("bitbloqueardiasdef");
					this.OnbitbloqueardiasdefChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dias_bloqueo", DbType="Int NOT NULL")]
		public int dias_bloqueo
		{
			get
			{
				return this._dias_bloqueo;
			}
			set
			{
				if ((this._dias_bloqueo != value))
				{
					this.Ondias_bloqueoChanging(value);
					this.SendPropertyChanging();
					this._dias_bloqueo = value;
					this.SendPropertyChanged("dias_bloqueo");
					this.Ondias_bloqueoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_especialidad", DbType="Int NOT NULL")]
		public int especialidad
		{
			get
			{
				return this._especialidad;
			}
			set
			{
				if ((this._especialidad != value))
				{
					this.OnespecialidadChanging(value);
					this.SendPropertyChanging();
					this._especialidad = value;
					this.SendPropertyChanged("especialidad");
					this.OnespecialidadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="Bit NOT NULL")]
		public bool estado
		{
			get
			{
				return this._estado;
			}
			set
			{
				if ((this._estado != value))
				{
					this.OnestadoChanging(value);
					this.SendPropertyChanging();
					this._estado = value;
					this.SendPropertyChanged("estado");
					this.OnestadoChanged();
				}
			}
		}
		
		/// <summary>
		/// This is a non-nullable DateTime mapped as NOT NULL. An object that never sets it carries
		/// DateTime.MinValue, which is below the range the SQL datetime type accepts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha", DbType="DateTime NOT NULL")]
		public System.DateTime fecha
		{
			get
			{
				return this._fecha;
			}
			set
			{
				if ((this._fecha != value))
				{
					this.OnfechaChanging(value);
					this.SendPropertyChanging();
					this._fecha = value;
					this.SendPropertyChanged("fecha");
					this.OnfechaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_bloqueo", DbType="DateTime")]
		public System.Nullable<System.DateTime> fecha_bloqueo
		{
			get
			{
				return this._fecha_bloqueo;
			}
			set
			{
				if ((this._fecha_bloqueo != value))
				{
					this.Onfecha_bloqueoChanging(value);
					this.SendPropertyChanging();
					this._fecha_bloqueo = value;
					this.SendPropertyChanged("fecha_bloqueo");
					this.Onfecha_bloqueoChanged();
				}
			}
		}
		
		/// <summary>
		/// The database generates this key and LINQ to SQL leaves it out of the INSERT.
		/// AutoSync.OnInsert copies the new value into _id after the insert, so a new object reads
		/// 0 until changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.OnidChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.OnidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idcita", DbType="Int NOT NULL")]
		public int idcita
		{
			get
			{
				return this._idcita;
			}
			set
			{
				if ((this._idcita != value))
				{
					this.OnidcitaChanging(value);
					this.SendPropertyChanging();
					this._idcita = value;
					this.SendPropertyChanged("idcita");
					this.OnidcitaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_identidicacion", DbType="NVarChar(MAX)")]
		public string identidicacion
		{
			get
			{
				return this._identidicacion;
			}
			set
			{
				if ((this._identidicacion != value))
				{
					this.OnidentidicacionChanging(value);
					this.SendPropertyChanging();
					this._identidicacion = value;
					this.SendPropertyChanged("identidicacion");
					this.OnidentidicacionChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This is virtual so a derived type can change how the notice is raised. It always passes
		/// the shared empty-named arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A fresh argument object carrying the column name is built on each raise, unlike the
		/// changing notice.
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
