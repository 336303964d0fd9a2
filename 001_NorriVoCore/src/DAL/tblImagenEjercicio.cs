/*
 * Maps rows of dbo.tblImagenEjercicio to objects for LINQ to SQL and notifies listeners around
 * every field write. Each column setter runs in a fixed order: compare with the current value, run
 * the partial Changing hook, raise PropertyChanging, store the value, raise PropertyChanged with
 * the property name, then run the Changed hook. The tblEjercicios set holds the child rows whose
 * intFKImagenEjercicio equals this row's key. Its attach and detach callbacks keep each child's
 * back reference in step with membership in the set.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblImagenEjercicio")]
	public partial class tblImagenEjercicio : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event. No
		/// allocation happens per write, and listeners learn only that some property of this object
		/// is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKImagenEjercicio;
		
		private bool _bitActivo;
		
		private System.Nullable<int> _intEmpresa;
		
		private int _intPublico;
		
		private string _strDescripcion;
		
		private string _strNombreArchivo;
		
		private string _strTipoEjercicio;
		
		private EntitySet<tblEjercicios> _tblEjercicios;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hooks for another part of this class. A hook with no implementing body is removed
    /// together with its calls, so the setters pay nothing for it.
    /// </summary>
    partial void OnCreated();
    partial void OnintPKImagenEjercicioChanging(int value);
    partial void OnintPKImagenEjercicioChanged();
    partial void OnbitActivoChanging(bool value);
    partial void OnbitActivoChanged();
    partial void OnintEmpresaChanging(System.Nullable<int> value);
    partial void OnintEmpresaChanged();
    partial void OnintPublicoChanging(int value);
    partial void OnintPublicoChanged();
    partial void OnstrDescripcionChanging(string value);
    partial void OnstrDescripcionChanged();
    partial void OnstrNombreArchivoChanging(string value);
    partial void OnstrNombreArchivoChanged();
    partial void OnstrTipoEjercicioChanging(string value);
    partial void OnstrTipoEjercicioChanged();
    #endregion
		
		public tblImagenEjercicio()
		{
			// The callbacks are bound here, so adding a child to the set runs attach_tblEjercicios
			// and removing one runs detach_tblEjercicios.
			this._tblEjercicios = new EntitySet<tblEjercicios>(new Action<tblEjercicios>(this.attach_tblEjercicios), new Action<tblEjercicios>(this.detach_tblEjercicios));
			OnCreated();
		}
		
		/// <summary>
		/// The database fills this on insert, and AutoSync.OnInsert reads the value back. A new
		/// object holds 0 until SubmitChanges has run.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKImagenEjercicio", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKImagenEjercicio
		{
			get
			{
				return this._intPKImagenEjercicio;
			}
			set
			{
				// Equal values return early with no hooks and no events, so repeating an
				// assignment is never recorded as a change.
				if ((this._intPKImagenEjercicio != value))
				{
					this.OnintPKImagenEjercicioChanging(value);
					// PropertyChanging fires while the old value is still in the field, so a
					// change tracker listening to it can keep the original before the write.
					this.SendPropertyChanging();
					this._intPKImagenEjercicio = value;
					this.SendPropertyChanged("intPKImagenEjercicio");
					this.OnintPKImagenEjercicioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActivo", DbType="Bit NOT NULL")]
		public bool bitActivo
		{
			get
			{
				return this._bitActivo;
			}
			set
			{
				if ((this._bitActivo != value))
				{
					this.OnbitActivoChanging(value);
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
					this.OnbitActivoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int")]
		public System.Nullable<int> intEmpresa
		{
			get
			{
				return this._intEmpresa;
			}
			set
			{
				// The lifted != on int? treats null and null as equal, and null against any number
				// as different. Setting null twice raises nothing, while going from 5 to null
				// raises both events.
				if ((this._intEmpresa != value))
				{
					this.OnintEmpresaChanging(value);
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
					this.OnintEmpresaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPublico", DbType="Int NOT NULL")]
		public int intPublico
		{
			get
			{
				return this._intPublico;
			}
			set
			{
				if ((this._intPublico != value))
				{
					this.OnintPublicoChanging(value);
					this.SendPropertyChanging();
					this._intPublico = value;
					this.SendPropertyChanged("intPublico");
					this.OnintPublicoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(MAX)")]
		public string strDescripcion
		{
			get
			{
				return this._strDescripcion;
			}
			set
			{
				// String != compares contents, so assigning an equal string held in another
				// instance changes nothing. Going from null to an empty string does count as a
				// change.
				if ((this._strDescripcion != value))
				{
					this.OnstrDescripcionChanging(value);
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
					this.OnstrDescripcionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNombreArchivo", DbType="NVarChar(MAX)")]
		public string strNombreArchivo
		{
			get
			{
				return this._strNombreArchivo;
			}
			set
			{
				if ((this._strNombreArchivo != value))
				{
					this.OnstrNombreArchivoChanging(value);
					this.SendPropertyChanging();
					this._strNombreArchivo = value;
					this.SendPropertyChanged("strNombreArchivo");
					this.OnstrNombreArchivoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTipoEjercicio", DbType="NVarChar(MAX)")]
		public string strTipoEjercicio
		{
			get
			{
				return this._strTipoEjercicio;
			}
			set
			{
				if ((this._strTipoEjercicio != value))
				{
					this.OnstrTipoEjercicioChanging(value);
					this.SendPropertyChanging();
					this._strTipoEjercicio = value;
					this.SendPropertyChanged("strTipoEjercicio");
					this.OnstrTipoEjercicioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblImagenEjercicio_tblEjercicios", Storage="_tblEjercicios", ThisKey="intPKImagenEjercicio", OtherKey="intFKImagenEjercicio")]
		public EntitySet<tblEjercicios> tblEjercicios
		{
			get
			{
				return this._tblEjercicios;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set itself.
				// Each removed child passes through the detach callback and each added child
				// through the attach callback.
				this._tblEjercicios.Assign(value);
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
		
		private void attach_tblEjercicios(tblEjercicios entity)
		{
			// Announces a pending change on this parent before pointing the child's
			// tblImagenEjercicio at this object.
			this.SendPropertyChanging();
			entity.tblImagenEjercicio = this;
		}
		
		private void detach_tblEjercicios(tblEjercicios entity)
		{
			this.SendPropertyChanging();
			// Mirrors attach: a child removed from the set no longer names this row as its parent.
			entity.tblImagenEjercicio = null;
		}
	}
}
