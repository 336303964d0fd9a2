/*
 * Maps dbo.tblRutinaTipoEjercicio, a row with an identity key and a required name, and holds the
 * two child collections that point back to it through intFKTipoEjercicio. Each collection is an
 * EntitySet built with attach and detach callbacks. Adding a child sets that child's
 * tblRutinaTipoEjercicio to this object, and removing one sets it to null. The child's own setter
 * then copies or clears the key and updates this set in turn.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblRutinaTipoEjercicio")]
	public partial class tblRutinaTipoEjercicio : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared empty-name args object for every PropertyChanging event raised here.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKRutinaTipoEjercicio;
		
		private string _strNombre;
		
		/// <summary>
		/// Child rows of tblRutinaEjercicio whose intFKTipoEjercicio equals this row's key.
		/// </summary>
		private EntitySet<tblRutinaEjercicio> _tblRutinaEjercicio;
		
		private EntitySet<tblRutinaEjercicioCliente> _tblRutinaEjercicioCliente;
		
		#region Constructors
		public tblRutinaTipoEjercicio()
		{
			// Both sets are created up front with their callbacks. Every Add or Remove on them
			// goes through the attach and detach methods below, which keeps the child's reference
			// and key matching this parent.
			this._tblRutinaEjercicio = new EntitySet<tblRutinaEjercicio>(new Action<tblRutinaEjercicio>(this.attach_tblRutinaEjercicio), new Action<tblRutinaEjercicio>(this.detach_tblRutinaEjercicio));
			this._tblRutinaEjercicioCliente = new EntitySet<tblRutinaEjercicioCliente>(new Action<tblRutinaEjercicioCliente>(this.attach_tblRutinaEjercicioCliente), new Action<tblRutinaEjercicioCliente>(this.detach_tblRutinaEjercicioCliente));
			OnCreated();
		}
		#endregion
		
		#region Column Mappings
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKRutinaTipoEjercicio", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKRutinaTipoEjercicio
		{
			get
			{
				return this._intPKRutinaTipoEjercicio;
			}
			set
			{
				if ((this._intPKRutinaTipoEjercicio != value))
				{
					this.OnintPKRutinaTipoEjercicioChanging(value);
					this.SendPropertyChanging();
					this._intPKRutinaTipoEjercicio = value;
					this.SendPropertyChanged("intPKRutinaTipoEjercicio");
					this.OnintPKRutinaTipoEjercicioChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the name as required for a NOT NULL VarChar(255) column; the
		/// setter itself accepts null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNombre", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
		public string strNombre
		{
			get
			{
				return this._strNombre;
			}
			set
			{
				if ((this._strNombre != value))
				{
					this.OnstrNombreChanging(value);
					this.SendPropertyChanging();
					this._strNombre = value;
					this.SendPropertyChanged("strNombre");
					this.OnstrNombreChanged();
				}
			}
		}
		#endregion
		
		#region Children
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRutinaTipoEjercicio_tblRutinaEjercicio", Storage="_tblRutinaEjercicio", ThisKey="intPKRutinaTipoEjercicio", OtherKey="intFKTipoEjercicio")]
		public EntitySet<tblRutinaEjercicio> tblRutinaEjercicio
		{
			get
			{
				return this._tblRutinaEjercicio;
			}
			set
			{
				// Assign replaces the set's contents with the given children instead of replacing
				// the set object. Added and removed children therefore pass through the same
				// callbacks as Add and Remove.
				this._tblRutinaEjercicio.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRutinaTipoEjercicio_tblRutinaEjercicioCliente", Storage="_tblRutinaEjercicioCliente", ThisKey="intPKRutinaTipoEjercicio", OtherKey="intFKTipoEjercicio")]
		public EntitySet<tblRutinaEjercicioCliente> tblRutinaEjercicioCliente
		{
			get
			{
				return this._tblRutinaEjercicioCliente;
			}
			set
			{
				this._tblRutinaEjercicioCliente.Assign(value);
			}
		}
		#endregion
		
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
        /// Raises PropertyChanging on this parent, then points the child at it. The child's setter
        /// calls Add on this set again, but that nested Add sees the same, assigned parent and does
        /// nothing.
        /// </summary>
        private void attach_tblRutinaEjercicio(tblRutinaEjercicio entity)
		{
			this.SendPropertyChanging();
			entity.tblRutinaTipoEjercicio = this;
		}
		
		/// <summary>
		/// Sets the child's reference to null. The child's setter has already cleared its Entity
		/// when removal started from that side, so the call returns without re-entering Remove.
		/// </summary>
		private void detach_tblRutinaEjercicio(tblRutinaEjercicio entity)
		{
			this.SendPropertyChanging();
			entity.tblRutinaTipoEjercicio = null;
		}
		
		private void attach_tblRutinaEjercicioCliente(tblRutinaEjercicioCliente entity)
		{
			this.SendPropertyChanging();
			entity.tblRutinaTipoEjercicio = this;
		}
		
		private void detach_tblRutinaEjercicioCliente(tblRutinaEjercicioCliente entity)
		{
			this.SendPropertyChanging();
			entity.tblRutinaTipoEjercicio = null;
		}

        /// <summary>
        /// Partial hooks for this type's two columns and its creation; they are dropped if no other
        /// part of the class implements them.
        /// </summary>
        partial void OnCreated();
        partial void OnintPKRutinaTipoEjercicioChanging(int value);
        partial void OnintPKRutinaTipoEjercicioChanged();
        partial void OnstrNombreChanging(string value);
        partial void OnstrNombreChanged();
    }
}
#pragma warning restore 1591
