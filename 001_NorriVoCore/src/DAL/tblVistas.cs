/*
 * Maps the dbo.tblVistas table for LINQ to SQL as a full entity: intPKVista is the primary key, so
 * a DataContext can insert, update and delete rows. Each setter raises PropertyChanging before
 * storing and PropertyChanged after, which lets the change tracker record the original state only
 * when a value actually changes. The EntitySet links each row to its tblConsultaXSegmentosXVistas
 * children by intFKVista, and its attach and detach callbacks keep each child's back-reference in
 * step with membership of the set.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblVistas")]
	public class tblVistas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name is reused for every PropertyChanging
		/// raise, so announcing a change allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKVista;
		
		private string _strDescripcion;
		
		private System.Nullable<int> _intOrden;
		
		private EntitySet<tblConsultaXSegmentosXVistas> _tblConsultaXSegmentosXVistas;

		public tblVistas()
		{
			// The two callbacks run when an entity is added to or removed from the set.
			this._tblConsultaXSegmentosXVistas = new EntitySet<tblConsultaXSegmentosXVistas>(new Action<tblConsultaXSegmentosXVistas>(this.attach_tblConsultaXSegmentosXVistas), new Action<tblConsultaXSegmentosXVistas>(this.detach_tblConsultaXSegmentosXVistas));
		}

		/// <summary>
		/// AutoSync.OnInsert reads the IDENTITY value back only after an insert; later updates
		/// leave it as loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKVista", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKVista
		{
			get
			{
				return this._intPKVista;
			}

			set
			{
				if ((this._intPKVista != value))
				{
					// Raised before the field changes so a listening DataContext can capture the
					// original values first.
					this.SendPropertyChanging();
					this._intPKVista = value;
					this.SendPropertyChanged("intPKVista");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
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
				if ((this._intOrden != value))
				{
					this.SendPropertyChanging();
					this._intOrden = value;
					this.SendPropertyChanged("intOrden");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblVistas_tblConsultaXSegmentosXVistas", Storage="_tblConsultaXSegmentosXVistas", ThisKey="intPKVista", OtherKey="intFKVista")]
		public EntitySet<tblConsultaXSegmentosXVistas> tblConsultaXSegmentosXVistas
		{
			get
			{
				return this._tblConsultaXSegmentosXVistas;
			}

			set
			{
				// Assign copies the given items into the existing set rather than replacing the
				// field, so the attach and detach callbacks still fire.
				this._tblConsultaXSegmentosXVistas.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the event is null and raising it is skipped.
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

		private void attach_tblConsultaXSegmentosXVistas(tblConsultaXSegmentosXVistas entity)
		{
			// Announcing a change on this parent lets the tracker note it before the child's
			// reference is pointed at it.
			this.SendPropertyChanging();
			entity.tblVistas = this;
		}

		private void detach_tblConsultaXSegmentosXVistas(tblConsultaXSegmentosXVistas entity)
		{
			this.SendPropertyChanging();
			entity.tblVistas = null;
		}
	}
}
