/*
 * Maps a row of dbo.tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det that pairs an
 * idProgramaPuntos with an idCobroAdicional and stores a Puntos value beside cdgimnasio and
 * estado. The two ids together form the primary key. No association is mapped in this class, so
 * these rows relate to others only through the integer values. Setters run the same guarded
 * sequence of partial hook, PropertyChanging, store, PropertyChanged and second hook, which is how
 * LINQ to SQL and bound UI learn of edits.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det")]
	public partial class tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single instance is shared by every object of this type and reused for each
		/// PropertyChanging raise.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdgimnasio;
		
		private bool _estado;
		
		private int _idCobroAdicional;
		
		private int _idProgramaPuntos;
		
		private int _Puntos;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Any hook left unimplemented is removed by the language together with its argument
    /// evaluation.
    /// </summary>
    partial void OnCreated();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnestadoChanging(bool value);
    partial void OnestadoChanged();
    partial void OnidCobroAdicionalChanging(int value);
    partial void OnidCobroAdicionalChanged();
    partial void OnidProgramaPuntosChanging(int value);
    partial void OnidProgramaPuntosChanged();
    partial void OnPuntosChanging(int value);
    partial void OnPuntosChanged();
    #endregion
		
		/// <summary>
		/// OnCreated sees every field at its default of 0 or false, both for new objects and for
		/// rows being loaded.
		/// </summary>
		public tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det()
		{
			OnCreated();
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
		/// One half of a composite key: LINQ to SQL identifies a tracked row by the pair
		/// (idProgramaPuntos, idCobroAdicional). One DataContext cannot track two objects with the
		/// same pair, and the database rejects a duplicate pair on insert. LINQ to SQL also refuses
		/// to submit a change to a key member of a loaded entity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idCobroAdicional", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int idCobroAdicional
		{
			get
			{
				return this._idCobroAdicional;
			}
			set
			{
				if ((this._idCobroAdicional != value))
				{
					this.OnidCobroAdicionalChanging(value);
					this.SendPropertyChanging();
					this._idCobroAdicional = value;
					this.SendPropertyChanged("idCobroAdicional");
					this.OnidCobroAdicionalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProgramaPuntos", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int idProgramaPuntos
		{
			get
			{
				return this._idProgramaPuntos;
			}
			set
			{
				if ((this._idProgramaPuntos != value))
				{
					this.OnidProgramaPuntosChanging(value);
					this.SendPropertyChanging();
					this._idProgramaPuntos = value;
					this.SendPropertyChanged("idProgramaPuntos");
					this.OnidProgramaPuntosChanged();
				}
			}
		}
		
		/// <summary>
		/// Plain Int NOT NULL value with no range check in this class. Zero or negative numbers are
		/// stored as given unless an OnPuntosChanging implementation rejects them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Puntos", DbType="Int NOT NULL")]
		public int Puntos
		{
			get
			{
				return this._Puntos;
			}
			set
			{
				if ((this._Puntos != value))
				{
					this.OnPuntosChanging(value);
					this.SendPropertyChanging();
					this._Puntos = value;
					this.SendPropertyChanged("Puntos");
					this.OnPuntosChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each store so a listening change tracker can keep the previous column
		/// values.
		/// </summary>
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
