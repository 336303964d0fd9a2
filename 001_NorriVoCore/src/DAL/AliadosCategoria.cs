/*
 * Maps each row of the dbo.AliadosCategoria table to one object for LINQ to SQL. Each object holds
 * a database-generated Id, a Nombre, a nullable cdgimnasio, a nullable Estado flag, a creation
 * time and two binary images. Every setter follows one path: it returns at once on an equal value;
 * otherwise it calls the Changing hook, raises PropertyChanging, stores the field, raises
 * PropertyChanged with the property name and calls the Changed hook. A tracking DataContext
 * listens to PropertyChanging to record the object as modified before its first change, so that
 * event has to fire before the field is stored.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AliadosCategoria")]
	public partial class AliadosCategoria : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One args object with an empty property name is shared by every PropertyChanging event of
		/// every instance. Listeners learn only that some property of the sender is about to
		/// change, and no args object is allocated per set.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Nullable<int> _cdgimnasio;
		
		private System.Nullable<bool> _Estado;
		
		private System.Nullable<System.DateTime> _FechaCreacion;
		
		private System.Data.Linq.Binary _IconoSVG;
		
		private int _Id;
		
		private System.Data.Linq.Binary _ImagenFondo;
		
		private string _Nombre;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// These are optional hooks. When no other part of the class gives one a body, the language
    /// removes it along with every call to it, so setters without hooks pay nothing.
    /// </summary>
    partial void OnCreated();
    partial void OncdgimnasioChanging(System.Nullable<int> value);
    partial void OncdgimnasioChanged();
    partial void OnEstadoChanging(System.Nullable<bool> value);
    partial void OnEstadoChanged();
    partial void OnFechaCreacionChanging(System.Nullable<System.DateTime> value);
    partial void OnFechaCreacionChanged();
    partial void OnIconoSVGChanging(System.Data.Linq.Binary value);
    partial void OnIconoSVGChanged();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnImagenFondoChanging(System.Data.Linq.Binary value);
    partial void OnImagenFondoChanged();
    partial void OnNombreChanging(string value);
    partial void OnNombreChanged();
    #endregion
		
		public AliadosCategoria()
		{
			// LINQ to SQL also calls this constructor when it loads a row, and fills the fields
			// only afterwards. The hook therefore sees defaults only: Id is 0 and the references
			// and nullables are null.
			OnCreated();
		}
		
		/// <summary>
		/// Storage names the backing field, so LINQ to SQL reads and writes _cdgimnasio directly
		/// when loading rows, without running this setter or raising events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int")]
		public System.Nullable<int> cdgimnasio
		{
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				// This is the lifted comparison on Nullable<int>. Null against null counts as
				// equal and does nothing, while null against 5 counts as a change and raises both
				// events.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Estado", DbType="Bit")]
		public System.Nullable<bool> Estado
		{
			get
			{
				return this._Estado;
			}
			set
			{
				if ((this._Estado != value))
				{
					this.OnEstadoChanging(value);
					this.SendPropertyChanging();
					this._Estado = value;
					this.SendPropertyChanged("Estado");
					this.OnEstadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaCreacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> FechaCreacion
		{
			get
			{
				return this._FechaCreacion;
			}
			set
			{
				if ((this._FechaCreacion != value))
				{
					this.OnFechaCreacionChanging(value);
					this.SendPropertyChanging();
					this._FechaCreacion = value;
					this.SendPropertyChanged("FechaCreacion");
					this.OnFechaCreacionChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this column out of the optimistic-concurrency comparison. A
		/// change made elsewhere to the icon alone therefore does not make SubmitChanges report a
		/// conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IconoSVG", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary IconoSVG
		{
			get
			{
				return this._IconoSVG;
			}
			set
			{
				if ((this._IconoSVG != value))
				{
					this.OnIconoSVGChanging(value);
					this.SendPropertyChanging();
					this._IconoSVG = value;
					this.SendPropertyChanged("IconoSVG");
					this.OnIconoSVGChanged();
				}
			}
		}
		
		/// <summary>
		/// The database assigns Id on insert. IsDbGenerated keeps the value out of the INSERT, and
		/// AutoSync.OnInsert copies the new key back into _Id after SubmitChanges, so a new object
		/// reads 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ImagenFondo", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary ImagenFondo
		{
			get
			{
				return this._ImagenFondo;
			}
			set
			{
				if ((this._ImagenFondo != value))
				{
					this.OnImagenFondoChanging(value);
					this.SendPropertyChanging();
					this._ImagenFondo = value;
					this.SendPropertyChanged("ImagenFondo");
					this.OnImagenFondoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nombre", DbType="NVarChar(MAX)")]
		public string Nombre
		{
			get
			{
				return this._Nombre;
			}
			set
			{
				// String inequality compares text by ordinal value, not references. Assigning an
				// equal string built elsewhere raises no events, while changing "Abc" to "abc"
				// does.
				if ((this._Nombre != value))
				{
					this.OnNombreChanging(value);
					this.SendPropertyChanging();
					this._Nombre = value;
					this.SendPropertyChanged("Nombre");
					this.OnNombreChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter calls this before it stores the field, and it always uses the empty-named
		/// args whatever property is changing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is created per call and carries the exact name, e.g. "Nombre", so
		/// bound views can refresh just that property.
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
