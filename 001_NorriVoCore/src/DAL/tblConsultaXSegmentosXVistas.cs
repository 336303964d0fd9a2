/*
 * Maps each row of dbo.tblConsultaXSegmentosXVistas to one LINQ to SQL object that links a
 * tblConsulta, a tblSegmentosCorporales and a tblVistas, and adds a required text description.
 * Each relation is stored as an int key column plus an EntityRef to the related object. Assigning
 * the object through its association property copies that object's key and moves this row between
 * the related objects' collections. Once a reference has been loaded or assigned, only the object
 * property may change the matching key. Setters raise PropertyChanging and PropertyChanged around
 * each store so the DataContext can track the edit.
 */
namespace NorriVo.Core.DAL {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConsultaXSegmentosXVistas")]
	public partial class tblConsultaXSegmentosXVistas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKConsultaXSegmentosXVistas;
		
		private int _intFKConsulta;
		
		private int _intFKSegmento;
		
		private int _intFKVista;
		
		/// <summary>
		/// This column is the only one that is not a key.
		/// </summary>
		private string _strDescripcion;
		
		private EntityRef<tblConsulta> _tblConsulta;
		
		private EntityRef<tblSegmentosCorporales> _tblSegmentosCorporales;
		
		private EntityRef<tblVistas> _tblVistas;
		
    
		/// <summary>
		/// All three references start unloaded. OnCreated then runs last, so any partial
		/// implementation sees the object fully set up.
		/// </summary>
		public tblConsultaXSegmentosXVistas()
		{
			this._tblConsulta = default(EntityRef<tblConsulta>);
			this._tblSegmentosCorporales = default(EntityRef<tblSegmentosCorporales>);
			this._tblVistas = default(EntityRef<tblVistas>);
			OnCreated();
		}
		
		/// <summary>
		/// This primary key is an identity column, so a value set here on a new object is replaced
		/// by the one the database generates when the row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKConsultaXSegmentosXVistas", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKConsultaXSegmentosXVistas
		{
			get
			{
				return this._intPKConsultaXSegmentosXVistas;
			}
			set
			{
				if ((this._intPKConsultaXSegmentosXVistas != value))
				{
					// The order is hook, changing event, store, changed event, hook. A handler of
					// the changing event still sees the old value.
					this.OnintPKConsultaXSegmentosXVistasChanging(value);
					this.SendPropertyChanging();
					this._intPKConsultaXSegmentosXVistas = value;
					this.SendPropertyChanged("intPKConsultaXSegmentosXVistas");
					this.OnintPKConsultaXSegmentosXVistasChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKConsulta", DbType="Int NOT NULL")]
		public int intFKConsulta
		{
			get
			{
				return this._intFKConsulta;
			}
			set
			{
				if ((this._intFKConsulta != value))
				{
					if (this._tblConsulta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFKConsultaChanging(value);
					this.SendPropertyChanging();
					this._intFKConsulta = value;
					this.SendPropertyChanged("intFKConsulta");
					this.OnintFKConsultaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKSegmento", DbType="Int NOT NULL")]
		public int intFKSegmento
		{
			get
			{
				return this._intFKSegmento;
			}
			set
			{
				if ((this._intFKSegmento != value))
				{
					// If the segment object is already loaded or assigned, a different key value
					// here throws. To change it, assign tblSegmentosCorporales instead.
					if (this._tblSegmentosCorporales.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFKSegmentoChanging(value);
					this.SendPropertyChanging();
					this._intFKSegmento = value;
					this.SendPropertyChanged("intFKSegmento");
					this.OnintFKSegmentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKVista", DbType="Int NOT NULL")]
		public int intFKVista
		{
			get
			{
				return this._intFKVista;
			}
			set
			{
				if ((this._intFKVista != value))
				{
					// The same guard applies to the view key: after tblVistas has been touched,
					// only that property may change it.
					if (this._tblVistas.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFKVistaChanging(value);
					this.SendPropertyChanging();
					this._intFKVista = value;
					this.SendPropertyChanged("intFKVista");
					this.OnintFKVistaChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false and NOT NULL describe the column. The setter itself accepts null and
		/// strings longer than 255 characters, so such a value only fails when the row is
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
		public string strDescripcion
		{
			get
			{
				return this._strDescripcion;
			}
			set
			{
				// The != operator on strings compares contents, so assigning an equal string
				// raises no events.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblConsultaXSegmentosXVistas", Storage="_tblConsulta", ThisKey="intFKConsulta", OtherKey="intPkConsulta", IsForeignKey=true)]
		public tblConsulta tblConsulta
		{
			get
			{
				return this._tblConsulta.Entity;
			}
			set
			{
				tblConsulta previousValue = this._tblConsulta.Entity;
				// The setter runs when the object differs or the reference has never been
				// assigned, so a first assignment of null still marks it as assigned.
				if (((previousValue != value) 
							|| (this._tblConsulta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before this row leaves the old consulta's
						// collection, so a call back into this setter with null finds nothing left
						// to change.
						this._tblConsulta.Entity = null;
						previousValue.tblConsultaXSegmentosXVistas.Remove(this);
					}
					this._tblConsulta.Entity = value;
					if ((value != null))
					{
						value.tblConsultaXSegmentosXVistas.Add(this);
						// The key comes from the new parent's intPkConsulta field. If that parent
						// is itself unsaved, its identity may still be 0 at this point.
						this._intFKConsulta = value.intPkConsulta;
					}
					else
					{
						this._intFKConsulta = default(int);
					}
					this.SendPropertyChanged("tblConsulta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblSegmentosCorporales_tblConsultaXSegmentosXVistas", Storage="_tblSegmentosCorporales", ThisKey="intFKSegmento", OtherKey="intPKSegmentoCorporal", IsForeignKey=true)]
		public tblSegmentosCorporales tblSegmentosCorporales
		{
			get
			{
				return this._tblSegmentosCorporales.Entity;
			}
			set
			{
				tblSegmentosCorporales previousValue = this._tblSegmentosCorporales.Entity;
				if (((previousValue != value) 
							|| (this._tblSegmentosCorporales.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblSegmentosCorporales.Entity = null;
						previousValue.tblConsultaXSegmentosXVistas.Remove(this);
					}
					this._tblSegmentosCorporales.Entity = value;
					if ((value != null))
					{
						value.tblConsultaXSegmentosXVistas.Add(this);
						// For example, a segment with intPKSegmentoCorporal 7 sets intFKSegmento
						// to 7 without the intFKSegmento events. Only the tblSegmentosCorporales
						// changed event fires, at the end.
						this._intFKSegmento = value.intPKSegmentoCorporal;
					}
					else
					{
						// Unlike the muscle-group link in the other table, this association has no
						// DeleteOnNull, so clearing it leaves the row in place with a key of 0.
						this._intFKSegmento = default(int);
					}
					this.SendPropertyChanged("tblSegmentosCorporales");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblVistas_tblConsultaXSegmentosXVistas", Storage="_tblVistas", ThisKey="intFKVista", OtherKey="intPKVista", IsForeignKey=true)]
		public tblVistas tblVistas
		{
			get
			{
				return this._tblVistas.Entity;
			}
			set
			{
				tblVistas previousValue = this._tblVistas.Entity;
				if (((previousValue != value) 
							|| (this._tblVistas.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblVistas.Entity = null;
						previousValue.tblConsultaXSegmentosXVistas.Remove(this);
					}
					this._tblVistas.Entity = value;
					if ((value != null))
					{
						// Adding this row to the view's collection keeps that side of the relation
						// in step with the reference just stored.
						value.tblConsultaXSegmentosXVistas.Add(this);
						this._intFKVista = value.intPKVista;
					}
					else
					{
						this._intFKVista = default(int);
					}
					this.SendPropertyChanged("tblVistas");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

        
		public event PropertyChangedEventHandler PropertyChanged;

        
		/// <summary>
		/// All changing events share one static argument object with an empty name, so listeners
		/// learn only that something is about to change.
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
			// The handler is null when nothing has subscribed, and the test skips raising the
			// event in that case.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		partial void OnCreated();

		partial void OnintPKConsultaXSegmentosXVistasChanging(int value);
		partial void OnintPKConsultaXSegmentosXVistasChanged();
		partial void OnintFKConsultaChanging(int value);
		partial void OnintFKConsultaChanged();
		partial void OnintFKSegmentoChanging(int value);
		partial void OnintFKSegmentoChanged();
		partial void OnintFKVistaChanging(int value);
		partial void OnintFKVistaChanged();
		/// <summary>
		/// These hooks receive the new description before it is stored, and the Changed hook runs
		/// after both events have fired.
		/// </summary>
		partial void OnstrDescripcionChanging(string value);
		partial void OnstrDescripcionChanged();
	}
}
#pragma warning restore 1591
