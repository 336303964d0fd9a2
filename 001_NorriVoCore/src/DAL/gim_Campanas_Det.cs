/*
 * Maps one row of dbo.gim_Campanas_Det for LINQ to SQL, holding two nullable float columns. The
 * row is identified by cdgimnasio, fk_CodigoPromocional and idPlan together, so a code has at most
 * one row per idPlan within a cdgimnasio. Loading writes fields through Storage without events.
 * Setters raise PropertyChanging before and PropertyChanged after each real change, wrapped in the
 * partial hooks.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_Campanas_Det")]
	public partial class gim_Campanas_Det : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single empty-name args object is reused for every PropertyChanging event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdgimnasio;
		
		private string _fk_CodigoPromocional;
		
		private string _idPlan;
		
		private System.Nullable<double> _PorcentajeDescuento;
		
		private System.Nullable<double> _valorDescuento;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Hooks with no implementing declaration are dropped with their calls. Changing hooks see the
    /// new value before the field is overwritten.
    /// </summary>
    partial void OnCreated();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Onfk_CodigoPromocionalChanging(string value);
    partial void Onfk_CodigoPromocionalChanged();
    partial void OnidPlanChanging(string value);
    partial void OnidPlanChanged();
    partial void OnPorcentajeDescuentoChanging(System.Nullable<double> value);
    partial void OnPorcentajeDescuentoChanged();
    partial void OnvalorDescuentoChanging(System.Nullable<double> value);
    partial void OnvalorDescuentoChanged();
    #endregion
		
		public gim_Campanas_Det()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Key member not generated by the database. The caller sets it, and an untouched int is
		/// inserted as 0.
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
		/// Non-null key column of up to 100 characters. It is a plain column with no association
		/// declared in this class, so pairing it with gim_Campanas.CodigoPromocional is done by
		/// comparing values in queries.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fk_CodigoPromocional", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
		public string fk_CodigoPromocional
		{
			get
			{
				return this._fk_CodigoPromocional;
			}
			set
			{
				if ((this._fk_CodigoPromocional != value))
				{
					this.Onfk_CodigoPromocionalChanging(value);
					this.SendPropertyChanging();
					this._fk_CodigoPromocional = value;
					this.SendPropertyChanged("fk_CodigoPromocional");
					this.Onfk_CodigoPromocionalChanged();
				}
			}
		}
		
		/// <summary>
		/// A string key, not a number. The setter compares text ordinally, so 7 and 07 are
		/// different values and would form different rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idPlan", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
		public string idPlan
		{
			get
			{
				return this._idPlan;
			}
			set
			{
				if ((this._idPlan != value))
				{
					this.OnidPlanChanging(value);
					this.SendPropertyChanging();
					this._idPlan = value;
					this.SendPropertyChanged("idPlan");
					this.OnidPlanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PorcentajeDescuento", DbType="Float")]
		public System.Nullable<double> PorcentajeDescuento
		{
			get
			{
				return this._PorcentajeDescuento;
			}
			set
			{
				// Nullable double comparison treats null to null as unchanged. Null to 0 is a
				// change, because null and zero are distinct.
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
		/// Skips the call when nothing is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Sends the member name, so listeners know which column changed.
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
