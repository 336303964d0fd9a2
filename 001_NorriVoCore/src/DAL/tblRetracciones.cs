/*
 * Maps the dbo.tblRetracciones table for LINQ to SQL: a database-generated integer key, a nullable
 * intOrden, and two one-to-many child collections keyed on that id. Each setter skips equal
 * values; otherwise it calls its Changing hook, raises PropertyChanging, stores, raises
 * PropertyChanged and calls its Changed hook, in that order. The child collections are EntitySets
 * wired in the constructor to attach and detach callbacks. Those callbacks point each added
 * child's tblRetracciones back-reference at this row, or clear it on removal, so both sides of the
 * relation stay in step.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblRetracciones")]
	public partial class tblRetracciones : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKRetraccion;
		
		private System.Nullable<int> _intOrden;
		
		private EntitySet<tblConsultaXGrupoMuscularXRetracciones> _tblConsultaXGrupoMuscularXRetracciones;
		
		private EntitySet<ConsultationFlexibility> _ConsultationFlexibility;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintPKRetraccionChanging(int value);
    partial void OnintPKRetraccionChanged();
    partial void OnintOrdenChanging(System.Nullable<int> value);
    partial void OnintOrdenChanged();
    #endregion
		
		/// <summary>
		/// Both EntitySets are built before OnCreated runs, so a partial OnCreated can already use
		/// the collections; the callbacks passed here fire whenever a child is added to or removed
		/// from them.
		/// </summary>
		public tblRetracciones()
		{
			this._tblConsultaXGrupoMuscularXRetracciones = new EntitySet<tblConsultaXGrupoMuscularXRetracciones>(new Action<tblConsultaXGrupoMuscularXRetracciones>(this.attach_tblConsultaXGrupoMuscularXRetracciones), new Action<tblConsultaXGrupoMuscularXRetracciones>(this.detach_tblConsultaXGrupoMuscularXRetracciones));
			this._ConsultationFlexibility = new EntitySet<ConsultationFlexibility>(new Action<ConsultationFlexibility>(this.attach_ConsultationFlexibility), new Action<ConsultationFlexibility>(this.detach_ConsultationFlexibility));
			OnCreated();
		}
		
		/// <summary>
		/// The database fills this identity key, and AutoSync.OnInsert reads the generated value
		/// back into the field after an insert, so a new row reads 0 until it is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKRetraccion", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKRetraccion
		{
			get
			{
				return this._intPKRetraccion;
			}
			set
			{
				if ((this._intPKRetraccion != value))
				{
					this.OnintPKRetraccionChanging(value);
					this.SendPropertyChanging();
					this._intPKRetraccion = value;
					this.SendPropertyChanged("intPKRetraccion");
					this.OnintPKRetraccionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intOrden", DbType="Int")]
		public System.Nullable<int> intOrden
		{
			get
			{
				return this._intOrden;
			}
			set
			{
				// The comparison is lifted over Nullable<int>: null against null is equal, and
				// null against a number is different, so clearing a set value still notifies.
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
		/// Holds the children whose intFKRetraccion equals this row's intPKRetraccion.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRetracciones_tblConsultaXGrupoMuscularXRetracciones", Storage="_tblConsultaXGrupoMuscularXRetracciones", ThisKey="intPKRetraccion", OtherKey="intFKRetraccion")]
		public EntitySet<tblConsultaXGrupoMuscularXRetracciones> tblConsultaXGrupoMuscularXRetracciones
		{
			get
			{
				return this._tblConsultaXGrupoMuscularXRetracciones;
			}
			set
			{
				// Assign loads the given items into the existing set instead of replacing the
				// field, so the set keeps the callbacks wired in the constructor.
				this._tblConsultaXGrupoMuscularXRetracciones.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRetracciones_ConsultationFlexibility", Storage="_ConsultationFlexibility", ThisKey="intPKRetraccion", OtherKey="RetractionID")]
		public EntitySet<ConsultationFlexibility> ConsultationFlexibility
		{
			get
			{
				return this._ConsultationFlexibility;
			}
			set
			{
				this._ConsultationFlexibility.Assign(value);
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
		
		/// <summary>
		/// Announces that this row is about to change, then points the child's tblRetracciones at
		/// this row; the detach callbacks do the same but set it to null.
		/// </summary>
		private void attach_tblConsultaXGrupoMuscularXRetracciones(tblConsultaXGrupoMuscularXRetracciones entity)
		{
			this.SendPropertyChanging();
			entity.tblRetracciones = this;
		}
		
		private void detach_tblConsultaXGrupoMuscularXRetracciones(tblConsultaXGrupoMuscularXRetracciones entity)
		{
			this.SendPropertyChanging();
			entity.tblRetracciones = null;
		}
		
		private void attach_ConsultationFlexibility(ConsultationFlexibility entity)
		{
			this.SendPropertyChanging();
			entity.tblRetracciones = this;
		}
		
		private void detach_ConsultationFlexibility(ConsultationFlexibility entity)
		{
			this.SendPropertyChanging();
			entity.tblRetracciones = null;
		}
	}
}
