/*
 * Maps one row of dbo.tblGraficasEmpresa for LINQ to SQL. The row is keyed by intEmpresa and holds
 * a grafica number in intFKGrafica, an order, an active flag, a description and four strings named
 * as bar colours. No association is mapped here, so intFKGrafica is just an int that this class
 * never checks against tblGraficas. Each setter compares with the stored value first. It then
 * calls its Changing hook, raises PropertyChanging, writes, raises PropertyChanged and calls its
 * Changed hook.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblGraficasEmpresa")]
	public partial class tblGraficasEmpresa : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance shared by every object of this class and reused for each PropertyChanging
		/// event; it names no property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private bool _bitActivo;
		
		private int _intEmpresa;
		
		/// <summary>
		/// Nothing in this class ties intFKGrafica to a tblGraficas row, so any int is accepted
		/// here and changing it never throws.
		/// </summary>
		private int _intFKGrafica;
		
		private int _intOrden;
		
		private int _intPKGraficaEmpresa;
		
		private string _strColorBarraActual;
		
		private string _strColorBarraAnterior1;
		
		private string _strColorBarraAnterior2;
		
		private string _strColorBarraIdeal;
		
		private string _strDescripcion;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnbitActivoChanging(bool value);
    partial void OnbitActivoChanged();
    partial void OnintEmpresaChanging(int value);
    partial void OnintEmpresaChanged();
    partial void OnintFKGraficaChanging(int value);
    partial void OnintFKGraficaChanged();
    partial void OnintOrdenChanging(int value);
    partial void OnintOrdenChanged();
    partial void OnintPKGraficaEmpresaChanging(int value);
    partial void OnintPKGraficaEmpresaChanged();
    partial void OnstrColorBarraActualChanging(string value);
    partial void OnstrColorBarraActualChanged();
    partial void OnstrColorBarraAnterior1Changing(string value);
    partial void OnstrColorBarraAnterior1Changed();
    partial void OnstrColorBarraAnterior2Changing(string value);
    partial void OnstrColorBarraAnterior2Changed();
    partial void OnstrColorBarraIdealChanging(string value);
    partial void OnstrColorBarraIdealChanged();
    partial void OnstrDescripcionChanging(string value);
    partial void OnstrDescripcionChanged();
    #endregion
		
		public tblGraficasEmpresa()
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
				// bool equality makes a repeated assignment a no-op: no hooks run and no events
				// fire.
				if ((this._bitActivo != value))
				{
					this.OnbitActivoChanging(value);
					// PropertyChanging must come before the write, because a DataContext listening
					// for it copies the object's current values at that moment; after the write
					// the old value would be gone.
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
					this.OnbitActivoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int NOT NULL")]
		public int intEmpresa
		{
			get
			{
				return this._intEmpresa;
			}
			set
			{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKGrafica", DbType="Int NOT NULL")]
		public int intFKGrafica
		{
			get
			{
				return this._intFKGrafica;
			}
			set
			{
				if ((this._intFKGrafica != value))
				{
					this.OnintFKGraficaChanging(value);
					this.SendPropertyChanging();
					this._intFKGrafica = value;
					this.SendPropertyChanged("intFKGrafica");
					this.OnintFKGraficaChanged();
				}
			}
		}
		
		/// <summary>
		/// intOrden is stored as given; no range or uniqueness is checked in this class, so two
		/// rows may share an order value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intOrden", DbType="Int NOT NULL")]
		public int intOrden
		{
			get
			{
				return this._intOrden;
			}
			set
			{
				if ((this._intOrden != value))
				{
					this.OnintOrdenChanging(value);
					this.SendPropertyChanging();
					this._intOrden = value;
					this.SendPropertyChanged("intOrden");
					this.OnintOrdenChanged();
				}
			}
		}
		
		/// <summary>
		/// Database identity: IsDbGenerated keeps it out of the insert, and AutoSync.OnInsert
		/// copies the new value back afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKGraficaEmpresa", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKGraficaEmpresa
		{
			get
			{
				return this._intPKGraficaEmpresa;
			}
			set
			{
				if ((this._intPKGraficaEmpresa != value))
				{
					this.OnintPKGraficaEmpresaChanging(value);
					this.SendPropertyChanging();
					this._intPKGraficaEmpresa = value;
					this.SendPropertyChanged("intPKGraficaEmpresa");
					this.OnintPKGraficaEmpresaChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) without NOT NULL, so null is allowed; the text is stored as given, with no
		/// format check here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strColorBarraActual", DbType="NVarChar(MAX)")]
		public string strColorBarraActual
		{
			get
			{
				return this._strColorBarraActual;
			}
			set
			{
				// String != is an ordinal, case-sensitive comparison, so a change in letter case
				// alone counts as a change and raises both events.
				if ((this._strColorBarraActual != value))
				{
					this.OnstrColorBarraActualChanging(value);
					this.SendPropertyChanging();
					this._strColorBarraActual = value;
					this.SendPropertyChanged("strColorBarraActual");
					this.OnstrColorBarraActualChanged();
				}
			}
		}
		
		/// <summary>
		/// strColorBarraAnterior1 and strColorBarraAnterior2 follow the same rules as
		/// strColorBarraActual and are independent of each other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strColorBarraAnterior1", DbType="NVarChar(MAX)")]
		public string strColorBarraAnterior1
		{
			get
			{
				return this._strColorBarraAnterior1;
			}
			set
			{
				if ((this._strColorBarraAnterior1 != value))
				{
					this.OnstrColorBarraAnterior1Changing(value);
					this.SendPropertyChanging();
					this._strColorBarraAnterior1 = value;
					this.SendPropertyChanged("strColorBarraAnterior1");
					this.OnstrColorBarraAnterior1Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strColorBarraAnterior2", DbType="NVarChar(MAX)")]
		public string strColorBarraAnterior2
		{
			get
			{
				return this._strColorBarraAnterior2;
			}
			set
			{
				if ((this._strColorBarraAnterior2 != value))
				{
					this.OnstrColorBarraAnterior2Changing(value);
					this.SendPropertyChanging();
					this._strColorBarraAnterior2 = value;
					this.SendPropertyChanged("strColorBarraAnterior2");
					this.OnstrColorBarraAnterior2Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strColorBarraIdeal", DbType="NVarChar(MAX)")]
		public string strColorBarraIdeal
		{
			get
			{
				return this._strColorBarraIdeal;
			}
			set
			{
				if ((this._strColorBarraIdeal != value))
				{
					this.OnstrColorBarraIdealChanging(value);
					this.SendPropertyChanging();
					this._strColorBarraIdeal = value;
					this.SendPropertyChanged("strColorBarraIdeal");
					this.OnstrColorBarraIdealChanged();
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
				// Null and an empty description are different values here, so moving between them
				// fires both events.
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
		/// Reuses the shared args with no property name; listeners learn only that something on
		/// this object is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new args carrying the property's name after the field is written, so handlers
		/// read the new value.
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
