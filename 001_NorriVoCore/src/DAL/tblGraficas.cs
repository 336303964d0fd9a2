/*
 * Maps one row of dbo.tblGraficas for LINQ to SQL: an identity key, two required flags and an
 * optional description. Every setter runs the same guarded sequence, and the two Send methods are
 * the only places the change events are raised.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblGraficas")]
	public partial class tblGraficas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Bit NOT NULL maps to a non-nullable bool, so a new object starts false for both flags
		/// and always has a value to insert.
		/// </summary>
		private bool _bitActivo;
		
		private bool _bitRendimiento;
		
		private int _intPKGrafica;
		
		private string _strDescripcion;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnbitActivoChanging(bool value);
    partial void OnbitActivoChanged();
    partial void OnbitRendimientoChanging(bool value);
    partial void OnbitRendimientoChanged();
    partial void OnintPKGraficaChanging(int value);
    partial void OnintPKGraficaChanged();
    partial void OnstrDescripcionChanging(string value);
    partial void OnstrDescripcionChanged();
    #endregion
		
		public tblGraficas()
		{
			OnCreated();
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
				// Returning early on an equal value means no hook runs and no event fires, so a
				// listening tracker sees no change.
				if ((this._bitActivo != value))
				{
					this.OnbitActivoChanging(value);
					// The partial Changing hook runs before PropertyChanging and sees the new
					// value while the field still holds the old one; the Changed hook runs last,
					// after listeners have been told.
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
					this.OnbitActivoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitRendimiento", DbType="Bit NOT NULL")]
		public bool bitRendimiento
		{
			get
			{
				return this._bitRendimiento;
			}
			set
			{
				if ((this._bitRendimiento != value))
				{
					this.OnbitRendimientoChanging(value);
					this.SendPropertyChanging();
					this._bitRendimiento = value;
					this.SendPropertyChanged("bitRendimiento");
					this.OnbitRendimientoChanged();
				}
			}
		}
		
		/// <summary>
		/// Database identity key, set on insert and read back afterwards; IsPrimaryKey makes it the
		/// value the DataContext identifies this object by.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKGrafica", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKGrafica
		{
			get
			{
				return this._intPKGrafica;
			}
			set
			{
				if ((this._intPKGrafica != value))
				{
					this.OnintPKGraficaChanging(value);
					this.SendPropertyChanging();
					this._intPKGrafica = value;
					this.SendPropertyChanged("intPKGrafica");
					this.OnintPKGraficaChanged();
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is attached; it is virtual, so a subclass can change how
		/// the events are raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called only after the field is written, so handlers that read the property see the new
		/// value.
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
