/*
 * Maps one row of dbo.vw_ListaReservas, with class and gym codes, a string estado and a
 * fecha_clase date, onto a notifying object. Rows read from the view fill the fields through the
 * Storage names, while assignments go through the setters. The setters skip equal values and
 * otherwise wrap the field write between changing and changed notifications.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vw_ListaReservas")]
	public partial class vw_ListaReservas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdclase;
		
		private int _cdgimnasio;
		
		private string _estado;
		
		/// <summary>
		/// The column is DateTime NOT NULL, so the field is a non-nullable DateTime, and a fresh
		/// object holds DateTime.MinValue until it is set.
		/// </summary>
		private System.DateTime _fecha_clase;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncdclaseChanging(int value);
    partial void OncdclaseChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnestadoChanging(string value);
    partial void OnestadoChanged();
    partial void Onfecha_claseChanging(System.DateTime value);
    partial void Onfecha_claseChanged();
    #endregion
		
		public vw_ListaReservas()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdclase", DbType="Int NOT NULL")]
		public int cdclase
		{
			get
			{
				return this._cdclase;
			}
			set
			{
				// Comparing first means that setting cdclase from 5 to 5 fires no hook or event,
				// while 5 to 6 runs all four notification steps once.
				if ((this._cdclase != value))
				{
					this.OncdclaseChanging(value);
					this.SendPropertyChanging();
					this._cdclase = value;
					this.SendPropertyChanged("cdclase");
					this.OncdclaseChanged();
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
		
		/// <summary>
		/// The DbType has no NOT NULL, so estado can be null; assigning null over null is treated
		/// as no change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="NVarChar(MAX)")]
		public string estado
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_clase", DbType="DateTime NOT NULL")]
		public System.DateTime fecha_clase
		{
			get
			{
				return this._fecha_clase;
			}
			set
			{
				// DateTime != compares only ticks, so a value with the same ticks but a different
				// Kind is not stored and raises nothing.
				if ((this._fecha_clase != value))
				{
					this.Onfecha_claseChanging(value);
					this.SendPropertyChanging();
					this._fecha_clase = value;
					this.SendPropertyChanged("fecha_clase");
					this.Onfecha_claseChanged();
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
		/// A new PropertyChangedEventArgs is built on each call and carries the literal name that
		/// each setter passes.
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
