/*
 * Maps rows of dbo.AliadosXFotos, an integer IdAliado plus a binary Imagen, to objects for LINQ to
 * SQL. It uses the same guarded setter sequence and the same shared empty PropertyChanging args as
 * the other entities in this namespace.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AliadosXFotos")]
	public partial class AliadosXFotos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdAliado;
		
		private System.Data.Linq.Binary _Imagen;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdAliadoChanging(int value);
    partial void OnIdAliadoChanged();
    partial void OnImagenChanging(System.Data.Linq.Binary value);
    partial void OnImagenChanged();
    #endregion
		
		public AliadosXFotos()
		{
			OnCreated();
		}
		
		/// <summary>
		/// IdAliado is not marked as a key, and nothing here requires it to be unique, so many rows
		/// may carry the same IdAliado. No column of this class is mapped as primary key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAliado", DbType="Int NOT NULL")]
		public int IdAliado
		{
			get
			{
				return this._IdAliado;
			}
			set
			{
				if ((this._IdAliado != value))
				{
					this.OnIdAliadoChanging(value);
					this.SendPropertyChanging();
					this._IdAliado = value;
					this.SendPropertyChanged("IdAliado");
					this.OnIdAliadoChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never excludes the image from the optimistic-concurrency comparison, so its
		/// large value is not compared against the stored one on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Imagen", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Imagen
		{
			get
			{
				return this._Imagen;
			}
			set
			{
				// Binary overloads != to compare byte content, so assigning a new Binary holding
				// the same bytes raises nothing. Null against any non-null value counts as a
				// change.
				if ((this._Imagen != value))
				{
					this.OnImagenChanging(value);
					this.SendPropertyChanging();
					this._Imagen = value;
					this.SendPropertyChanged("Imagen");
					this.OnImagenChanged();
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
