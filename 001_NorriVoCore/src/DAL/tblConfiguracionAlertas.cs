/*
 * Maps each row of dbo.tblConfiguracionAlertas to one LINQ to SQL object holding alert settings:
 * an identity key, a nullable int named cdgimnasion, three nullable flags, one nullable day count
 * and five VarChar(MAX) texts. Every column is nullable apart from the key, so a row may be
 * inserted with any setting left empty. Each setter compares the new value with its backing field
 * and, only on a difference, raises PropertyChanging, writes the field and raises PropertyChanged
 * with the property name. Values loaded by the DataContext go into the fields through Storage and
 * raise no events.
 */
namespace NorriVo.Core.DAL {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConfiguracionAlertas")]
	public class tblConfiguracionAlertas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity key generated by the database; AutoSync.OnInsert copies it back into this field
		/// once SubmitChanges inserts the row.
		/// </summary>
		private int _id_Alerta;
		
		/// <summary>
		/// Nullable, so null is a distinct state from 0 and is stored as NULL.
		/// </summary>
		private System.Nullable<int> _cdgimnasion;
		
		/// <summary>
		/// Nullable bool gives three states: true, false and null (NULL in the Bit column); code
		/// reading it must decide what null means, for example with GetValueOrDefault().
		/// </summary>
		private System.Nullable<bool> _bit_AlertaPorRetiroClientes;
		
		private System.Nullable<int> _int_DiasRetiroEnvioAlertas;
		
		private System.Nullable<bool> _bit_ReporteDiario;
		
		private System.Nullable<bool> _bit_ReporteMensual;
		
		private string _str_NotificacionesMensualesPara;
		
		private string _str_ListaCorreosMensaulesEnviar;
		
		private string _str_NotificacionesDiariosPara;
		
		private string _str_ListaCorreosDiariosEnviar;
		
		private string _str_NotificacionesAlertaRetiroPara;
		
		public tblConfiguracionAlertas()
		{
		}
		
		/// <summary>
		/// Setting this on a new object does not choose the stored key, because IsDbGenerated hands
		/// the value to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id_Alerta", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id_Alerta
		{
			get
			{
				return this._id_Alerta;
			}
			set
			{
				if ((this._id_Alerta != value))
				{
					this.SendPropertyChanging();
					this._id_Alerta = value;
					this.SendPropertyChanged("id_Alerta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasion", DbType="Int")]
		public System.Nullable<int> cdgimnasion
		{
			get
			{
				return this._cdgimnasion;
			}
			set
			{
				// Lifted comparison: going from null to 0 counts as a change and raises both
				// events, while null to null raises nothing.
				if ((this._cdgimnasion != value))
				{
					this.SendPropertyChanging();
					this._cdgimnasion = value;
					this.SendPropertyChanged("cdgimnasion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_AlertaPorRetiroClientes", DbType="Bit")]
		public System.Nullable<bool> bit_AlertaPorRetiroClientes
		{
			get
			{
				return this._bit_AlertaPorRetiroClientes;
			}
			set
			{
				if ((this._bit_AlertaPorRetiroClientes != value))
				{
					this.SendPropertyChanging();
					this._bit_AlertaPorRetiroClientes = value;
					this.SendPropertyChanged("bit_AlertaPorRetiroClientes");
				}
			}
		}
		
		/// <summary>
		/// No range is enforced here; any int, including zero or negative numbers, or null, is
		/// stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_int_DiasRetiroEnvioAlertas", DbType="Int")]
		public System.Nullable<int> int_DiasRetiroEnvioAlertas
		{
			get
			{
				return this._int_DiasRetiroEnvioAlertas;
			}
			set
			{
				if ((this._int_DiasRetiroEnvioAlertas != value))
				{
					this.SendPropertyChanging();
					this._int_DiasRetiroEnvioAlertas = value;
					this.SendPropertyChanged("int_DiasRetiroEnvioAlertas");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_ReporteDiario", DbType="Bit")]
		public System.Nullable<bool> bit_ReporteDiario
		{
			get
			{
				return this._bit_ReporteDiario;
			}
			set
			{
				// For a Nullable<bool>, false and null are different values, so clearing a false
				// flag to null raises both events.
				if ((this._bit_ReporteDiario != value))
				{
					this.SendPropertyChanging();
					this._bit_ReporteDiario = value;
					this.SendPropertyChanged("bit_ReporteDiario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_ReporteMensual", DbType="Bit")]
		public System.Nullable<bool> bit_ReporteMensual
		{
			get
			{
				return this._bit_ReporteMensual;
			}
			set
			{
				if ((this._bit_ReporteMensual != value))
				{
					this.SendPropertyChanging();
					this._bit_ReporteMensual = value;
					this.SendPropertyChanged("bit_ReporteMensual");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_str_NotificacionesMensualesPara", DbType="VarChar(MAX)")]
		public string str_NotificacionesMensualesPara
		{
			get
			{
				return this._str_NotificacionesMensualesPara;
			}
			set
			{
				if ((this._str_NotificacionesMensualesPara != value))
				{
					this.SendPropertyChanging();
					this._str_NotificacionesMensualesPara = value;
					this.SendPropertyChanged("str_NotificacionesMensualesPara");
				}
			}
		}
		
		/// <summary>
		/// The text is stored as given; nothing here splits, trims or checks its content.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_str_ListaCorreosMensaulesEnviar", DbType="VarChar(MAX)")]
		public string str_ListaCorreosMensaulesEnviar
		{
			get
			{
				return this._str_ListaCorreosMensaulesEnviar;
			}
			set
			{
				if ((this._str_ListaCorreosMensaulesEnviar != value))
				{
					this.SendPropertyChanging();
					this._str_ListaCorreosMensaulesEnviar = value;
					this.SendPropertyChanged("str_ListaCorreosMensaulesEnviar");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_str_NotificacionesDiariosPara", DbType="VarChar(MAX)")]
		public string str_NotificacionesDiariosPara
		{
			get
			{
				return this._str_NotificacionesDiariosPara;
			}
			set
			{
				if ((this._str_NotificacionesDiariosPara != value))
				{
					this.SendPropertyChanging();
					this._str_NotificacionesDiariosPara = value;
					this.SendPropertyChanged("str_NotificacionesDiariosPara");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_str_ListaCorreosDiariosEnviar", DbType="VarChar(MAX)")]
		public string str_ListaCorreosDiariosEnviar
		{
			get
			{
				return this._str_ListaCorreosDiariosEnviar;
			}
			set
			{
				if ((this._str_ListaCorreosDiariosEnviar != value))
				{
					this.SendPropertyChanging();
					this._str_ListaCorreosDiariosEnviar = value;
					this.SendPropertyChanged("str_ListaCorreosDiariosEnviar");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_str_NotificacionesAlertaRetiroPara", DbType="VarChar(MAX)")]
		public string str_NotificacionesAlertaRetiroPara
		{
			get
			{
				return this._str_NotificacionesAlertaRetiroPara;
			}
			set
			{
				if ((this._str_NotificacionesAlertaRetiroPara != value))
				{
					this.SendPropertyChanging();
					this._str_NotificacionesAlertaRetiroPara = value;
					this.SendPropertyChanged("str_NotificacionesAlertaRetiroPara");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before the field is written, so any subscriber that records the original value
		/// still sees the old one.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new PropertyChangedEventArgs is created on each call carrying the property name passed
		/// in by the setter.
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
