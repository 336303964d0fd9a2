/*
 * Maps dbo.CharlasYSesionesVistas rows to objects, each identified by the combination of
 * cdgimnasio, IdCharlasYSesiones and IdCliente, with a date and a flag as the only non-key data.
 * No key part is database-generated and no association is declared. The caller therefore fills all
 * three key values and the other columns before insert, and this row relates to other tables only
 * through matching ids. Setters raise the usual changing and changed events around each write.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CharlasYSesionesVistas")]
	public partial class CharlasYSesionesVistas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdgimnasio;
		
		private System.DateTime _Fecha;
		
		private int _IdCharlasYSesiones;
		
		private string _IdCliente;
		
		private bool _Visto;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnFechaChanging(System.DateTime value);
    partial void OnFechaChanged();
    partial void OnIdCharlasYSesionesChanging(int value);
    partial void OnIdCharlasYSesionesChanged();
    partial void OnIdClienteChanging(string value);
    partial void OnIdClienteChanged();
    partial void OnVistoChanging(bool value);
    partial void OnVistoChanged();
    #endregion
		
		public CharlasYSesionesVistas()
		{
			OnCreated();
		}
		
		/// <summary>
		/// This is the first of three key columns, and the DataContext identifies a row by all
		/// three together. For example, (1, 7, "a") and (1, 7, "b") are separate rows, while
		/// another object with the same three values stands for the same row.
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
		
		/// <summary>
		/// Fecha is a non-nullable DateTime. If unset it holds DateTime.MinValue, which a SQL
		/// Server datetime column does not accept, so Fecha needs a value before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fecha", DbType="DateTime NOT NULL")]
		public System.DateTime Fecha
		{
			get
			{
				return this._Fecha;
			}
			set
			{
				if ((this._Fecha != value))
				{
					this.OnFechaChanging(value);
					this.SendPropertyChanging();
					this._Fecha = value;
					this.SendPropertyChanged("Fecha");
					this.OnFechaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCharlasYSesiones", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdCharlasYSesiones
		{
			get
			{
				return this._IdCharlasYSesiones;
			}
			set
			{
				if ((this._IdCharlasYSesiones != value))
				{
					this.OnIdCharlasYSesionesChanging(value);
					this.SendPropertyChanging();
					this._IdCharlasYSesiones = value;
					this.SendPropertyChanged("IdCharlasYSesiones");
					this.OnIdCharlasYSesionesChanged();
				}
			}
		}
		
		/// <summary>
		/// This string key part is NVarChar(100) and non-nullable, while its field starts as null,
		/// so IdCliente must be assigned before insert. Lengths over 100 are not checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCliente", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
		public string IdCliente
		{
			get
			{
				return this._IdCliente;
			}
			set
			{
				if ((this._IdCliente != value))
				{
					this.OnIdClienteChanging(value);
					this.SendPropertyChanging();
					this._IdCliente = value;
					this.SendPropertyChanged("IdCliente");
					this.OnIdClienteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Visto", DbType="Bit NOT NULL")]
		public bool Visto
		{
			get
			{
				return this._Visto;
			}
			set
			{
				// Visto defaults to false on a new object, and the setter raises events only when
				// the flag actually flips.
				if ((this._Visto != value))
				{
					this.OnVistoChanging(value);
					this.SendPropertyChanging();
					this._Visto = value;
					this.SendPropertyChanged("Visto");
					this.OnVistoChanged();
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
