/*
 * Maps one row of dbo.gim_Campanas for LINQ to SQL, keyed only by the database-assigned intID.
 * Besides cdgimnasio, CodigoPromocional and the Estado bit, it holds a creation date, nullable
 * start and end dates and times, two nullable float columns, two nullable counters and free text.
 * Loading fills the private fields through each Storage name without events. Public setters run
 * the Changing hook, PropertyChanging, the store, PropertyChanged and the Changed hook in that
 * order, which lets a DataContext keep original values and mark the row for update.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_Campanas")]
	public partial class gim_Campanas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single args object with an empty name is reused for every PropertyChanging event, so
		/// the event never says which member is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Nullable Int column. Nothing in this class ties it to Usos; each is stored as given.
		/// </summary>
		private System.Nullable<int> _CantidadDeUsos;
		
		private int _cdgimnasio;
		
		private string _CodigoPromocional;
		
		private bool _Estado;
		
		private System.DateTime _fechaCreacion;
		
		private System.Nullable<System.DateTime> _fechaFinaliza;
		
		private System.Nullable<System.DateTime> _fechaInicio;
		
		private System.Nullable<System.DateTime> _HoraFin;
		
		private System.Nullable<System.DateTime> _HoraInicia;
		
		private int _intID;
		
		private System.Nullable<double> _PorcentajeDescuento;
		
		private string _strNombreCampaña;
		
		private string _Terminos_Condiciones;
		
		private System.Nullable<int> _Usos;
		
		private System.Nullable<double> _valorDescuento;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hooks without an implementing declaration vanish together with their calls. A
    /// Changing hook can read the new value while the field still holds the old one.
    /// </summary>
    partial void OnCreated();
    partial void OnCantidadDeUsosChanging(System.Nullable<int> value);
    partial void OnCantidadDeUsosChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnCodigoPromocionalChanging(string value);
    partial void OnCodigoPromocionalChanged();
    partial void OnEstadoChanging(bool value);
    partial void OnEstadoChanged();
    partial void OnfechaCreacionChanging(System.DateTime value);
    partial void OnfechaCreacionChanged();
    partial void OnfechaFinalizaChanging(System.Nullable<System.DateTime> value);
    partial void OnfechaFinalizaChanged();
    partial void OnfechaInicioChanging(System.Nullable<System.DateTime> value);
    partial void OnfechaInicioChanged();
    partial void OnHoraFinChanging(System.Nullable<System.DateTime> value);
    partial void OnHoraFinChanged();
    partial void OnHoraIniciaChanging(System.Nullable<System.DateTime> value);
    partial void OnHoraIniciaChanged();
    partial void OnintIDChanging(int value);
    partial void OnintIDChanged();
    partial void OnPorcentajeDescuentoChanging(System.Nullable<double> value);
    partial void OnPorcentajeDescuentoChanged();
    partial void OnstrNombreCampañaChanging(string value);
    partial void OnstrNombreCampañaChanged();
    partial void OnTerminos_CondicionesChanging(string value);
    partial void OnTerminos_CondicionesChanged();
    partial void OnUsosChanging(System.Nullable<int> value);
    partial void OnUsosChanged();
    partial void OnvalorDescuentoChanging(System.Nullable<double> value);
    partial void OnvalorDescuentoChanged();
    #endregion
		
		/// <summary>
		/// Only runs OnCreated. All nullable members start null, Estado is false, intID is 0 and
		/// fechaCreacion holds DateTime's default.
		/// </summary>
		public gim_Campanas()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CantidadDeUsos", DbType="Int")]
		public System.Nullable<int> CantidadDeUsos
		{
			get
			{
				return this._CantidadDeUsos;
			}
			set
			{
				// Lifted != on int? treats null to null as no change. Null to 5 and 5 to null are
				// both changes and both raise the full event sequence.
				if ((this._CantidadDeUsos != value))
				{
					this.OnCantidadDeUsosChanging(value);
					this.SendPropertyChanging();
					this._CantidadDeUsos = value;
					this.SendPropertyChanged("CantidadDeUsos");
					this.OnCantidadDeUsosChanged();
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
		/// Nullable NVarChar(MAX) and not a key member, so this mapping declares nothing that keeps
		/// two campaigns from holding the same code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodigoPromocional", DbType="NVarChar(MAX)")]
		public string CodigoPromocional
		{
			get
			{
				return this._CodigoPromocional;
			}
			set
			{
				if ((this._CodigoPromocional != value))
				{
					this.OnCodigoPromocionalChanging(value);
					this.SendPropertyChanging();
					this._CodigoPromocional = value;
					this.SendPropertyChanged("CodigoPromocional");
					this.OnCodigoPromocionalChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit column mapped to bool; a new instance holds false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Estado", DbType="Bit NOT NULL")]
		public bool Estado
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
		
		/// <summary>
		/// NOT NULL and not database-generated, so the caller must set it before insert. DateTime's
		/// default is below the SQL datetime range and the insert would fail.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime fechaCreacion
		{
			get
			{
				return this._fechaCreacion;
			}
			set
			{
				if ((this._fechaCreacion != value))
				{
					this.OnfechaCreacionChanging(value);
					this.SendPropertyChanging();
					this._fechaCreacion = value;
					this.SendPropertyChanged("fechaCreacion");
					this.OnfechaCreacionChanged();
				}
			}
		}
		
		/// <summary>
		/// fechaFinaliza and fechaInicio are separate nullable columns. The setters store each one
		/// independently, so any ordering between them is up to callers.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechaFinaliza", DbType="DateTime")]
		public System.Nullable<System.DateTime> fechaFinaliza
		{
			get
			{
				return this._fechaFinaliza;
			}
			set
			{
				if ((this._fechaFinaliza != value))
				{
					this.OnfechaFinalizaChanging(value);
					this.SendPropertyChanging();
					this._fechaFinaliza = value;
					this.SendPropertyChanged("fechaFinaliza");
					this.OnfechaFinalizaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechaInicio", DbType="DateTime")]
		public System.Nullable<System.DateTime> fechaInicio
		{
			get
			{
				return this._fechaInicio;
			}
			set
			{
				if ((this._fechaInicio != value))
				{
					this.OnfechaInicioChanging(value);
					this.SendPropertyChanging();
					this._fechaInicio = value;
					this.SendPropertyChanged("fechaInicio");
					this.OnfechaInicioChanged();
				}
			}
		}
		
		/// <summary>
		/// HoraFin and HoraInicia hold full DateTime values, date part included. Since equality
		/// compares ticks, the same time of day on a different date still counts as a change and
		/// raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HoraFin", DbType="DateTime")]
		public System.Nullable<System.DateTime> HoraFin
		{
			get
			{
				return this._HoraFin;
			}
			set
			{
				if ((this._HoraFin != value))
				{
					this.OnHoraFinChanging(value);
					this.SendPropertyChanging();
					this._HoraFin = value;
					this.SendPropertyChanged("HoraFin");
					this.OnHoraFinChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HoraInicia", DbType="DateTime")]
		public System.Nullable<System.DateTime> HoraInicia
		{
			get
			{
				return this._HoraInicia;
			}
			set
			{
				if ((this._HoraInicia != value))
				{
					this.OnHoraIniciaChanging(value);
					this.SendPropertyChanging();
					this._HoraInicia = value;
					this.SendPropertyChanged("HoraInicia");
					this.OnHoraIniciaChanged();
				}
			}
		}
		
		/// <summary>
		/// The database assigns this IDENTITY value. Because IsDbGenerated is set, LINQ to SQL
		/// leaves it out of the INSERT. AutoSync.OnInsert then copies the assigned number back, so
		/// a new campaign reads 0 until SubmitChanges and then, say, 17. As the only key member, it
		/// identifies the tracked row and must not be edited on an attached entity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intID
		{
			get
			{
				return this._intID;
			}
			set
			{
				if ((this._intID != value))
				{
					this.OnintIDChanging(value);
					this.SendPropertyChanging();
					this._intID = value;
					this.SendPropertyChanged("intID");
					this.OnintIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The Float type maps to double. Nullable comparison is by value, so assigning 10 while
		/// 10.0 is held raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PorcentajeDescuento", DbType="Float")]
		public System.Nullable<double> PorcentajeDescuento
		{
			get
			{
				return this._PorcentajeDescuento;
			}
			set
			{
				if ((this._PorcentajeDescuento != value))
				{
					this.OnPorcentajeDescuentoChanging(value);
					this.SendPropertyChanging();
					this._PorcentajeDescuento = value;
					this.SendPropertyChanged("PorcentajeDescuento");
					this.OnPorcentajeDescuentoChanged();
				}
			}
		}
		
		/// <summary>
		/// The member name contains a non-ASCII letter. The Storage string, the notification name
		/// and the hook names all repeat it exactly, and a mismatched Storage name would leave LINQ
		/// to SQL without a field to fill.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNombreCampaña", DbType="NVarChar(MAX)")]
		public string strNombreCampaña
		{
			get
			{
				return this._strNombreCampaña;
			}
			set
			{
				if ((this._strNombreCampaña != value))
				{
					this.OnstrNombreCampañaChanging(value);
					this.SendPropertyChanging();
					this._strNombreCampaña = value;
					this.SendPropertyChanged("strNombreCampaña");
					this.OnstrNombreCampañaChanged();
				}
			}
		}
		
		/// <summary>
		/// Free text in NVarChar(MAX); null is stored as database NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Terminos_Condiciones", DbType="NVarChar(MAX)")]
		public string Terminos_Condiciones
		{
			get
			{
				return this._Terminos_Condiciones;
			}
			set
			{
				if ((this._Terminos_Condiciones != value))
				{
					this.OnTerminos_CondicionesChanging(value);
					this.SendPropertyChanging();
					this._Terminos_Condiciones = value;
					this.SendPropertyChanged("Terminos_Condiciones");
					this.OnTerminos_CondicionesChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int counter, stored as given; no setter here compares it with CantidadDeUsos.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Usos", DbType="Int")]
		public System.Nullable<int> Usos
		{
			get
			{
				return this._Usos;
			}
			set
			{
				if ((this._Usos != value))
				{
					this.OnUsosChanging(value);
					this.SendPropertyChanging();
					this._Usos = value;
					this.SendPropertyChanged("Usos");
					this.OnUsosChanged();
				}
			}
		}
		
		/// <summary>
		/// Independent of PorcentajeDescuento. Both, either or neither may be set, since no setter
		/// checks one against the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_valorDescuento", DbType="Float")]
		public System.Nullable<double> valorDescuento
		{
			get
			{
				return this._valorDescuento;
			}
			set
			{
				if ((this._valorDescuento != value))
				{
					this.OnvalorDescuentoChanging(value);
					this.SendPropertyChanging();
					this._valorDescuento = value;
					this.SendPropertyChanged("valorDescuento");
					this.OnvalorDescuentoChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Skips the call when no listener is attached. Otherwise it hands every listener the
		/// shared empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new args with the member name on each real change, after the field already holds
		/// the new value.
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
