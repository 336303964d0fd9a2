/*
 * Maps one row of dbo.gim_foodMeasurements, keyed on an identity number plus cdgimnasio, and
 * exposes the gim_foodDetail rows that refer back to it through the matching composite key. Each
 * scalar setter ignores equal values; otherwise it runs its Changing hook, raises
 * PropertyChanging, stores the value, raises PropertyChanged and runs its Changed hook. The child
 * collection is an EntitySet whose attach and detach callbacks set or clear each child's
 * gim_foodMeasurements reference. Adding a child to the set or removing one therefore also updates
 * the child's side of the link.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_foodMeasurements")]
	public partial class gim_foodMeasurements : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PK_Numero;
		
		private string _Descripcion;

        /// <summary>
        /// modificado, bool_modificado_replica and bit_state are nullable, so null is stored as a
        /// value distinct from 0 or false.
        /// </summary>
        private System.Nullable<int> _modificado;

        private System.Nullable<bool> _bool_modificado_replica;

        private int _cdgimnasio;

        private string _bits_replica;

        private System.Nullable<bool> _bit_state;

        /// <summary>
        /// Created once in the constructor and never replaced, so its attach and detach callbacks
        /// stay wired for the life of the object.
        /// </summary>
        private EntitySet<gim_foodDetail> _gim_foodDetail;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnPK_NumeroChanging(int value);
    partial void OnPK_NumeroChanged();
    partial void OnDescripcionChanging(string value);
    partial void OnDescripcionChanged();
    partial void OnmodificadoChanging(System.Nullable<int> value);
    partial void OnmodificadoChanged();
    partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
    partial void Onbool_modificado_replicaChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void Onbit_stateChanging(System.Nullable<bool> value);
    partial void Onbit_stateChanged();
    #endregion

		public gim_foodMeasurements()
		{
			// The two callbacks are bound here: adding a gim_foodDetail to the set runs
			// attach_gim_foodDetail, and removing one runs detach_gim_foodDetail.
			this._gim_foodDetail = new EntitySet<gim_foodDetail>(new Action<gim_foodDetail>(attach_gim_foodDetail), new Action<gim_foodDetail>(detach_gim_foodDetail));
			OnCreated();
		}
		
		/// <summary>
		/// Identity column filled by the database. AutoSync copies the generated number back after
		/// insert, and the value is also the first half of the key that children match on.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_Numero", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_Numero
		{
			get
			{
				return this._PK_Numero;
			}
			set
			{
				if ((this._PK_Numero != value))
				{
					this.OnPK_NumeroChanging(value);
					this.SendPropertyChanging();
					this._PK_Numero = value;
					this.SendPropertyChanged("PK_Numero");
					this.OnPK_NumeroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descripcion", DbType="VarChar(300)")]
		public string Descripcion
		{
			get
			{
				return this._Descripcion;
			}
			set
			{
				if ((this._Descripcion != value))
				{
					this.OnDescripcionChanging(value);
					this.SendPropertyChanging();
					this._Descripcion = value;
					this.SendPropertyChanged("Descripcion");
					this.OnDescripcionChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_modificado", DbType = "Int")]
        public System.Nullable<int> modificado
        {
            get
            {
                return this._modificado;
            }
            set
            {
                // The lifted != on nullable ints treats two nulls as equal and null as different
                // from any number. Setting null over null raises nothing, while changing null to 0
                // runs the full notification sequence.
                if ((this._modificado != value))
                {
                    this.OnmodificadoChanging(value);
                    this.SendPropertyChanging();
                    this._modificado = value;
                    this.SendPropertyChanged("modificado");
                    this.OnmodificadoChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_bool_modificado_replica", DbType = "Bit")]
        public System.Nullable<bool> bool_modificado_replica
        {
            get
            {
                return this._bool_modificado_replica;
            }
            set
            {
                if ((this._bool_modificado_replica != value))
                {
                    this.Onbool_modificado_replicaChanging(value);
                    this.SendPropertyChanging();
                    this._bool_modificado_replica = value;
                    this.SendPropertyChanged("bool_modificado_replica");
                    this.Onbool_modificado_replicaChanged();
                }
            }
        }

        /// <summary>
        /// Unlike the child tables, this cdgimnasio setter has no reference check, because this
        /// class holds no foreign key. It is the second half of the key that children match
        /// against.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cdgimnasio", DbType = "Int NOT NULL", IsPrimaryKey = true)]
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
        /// Mapped as a required column of at most 50 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_bits_replica", DbType = "VarChar(50) NOT NULL", CanBeNull = false)]
        public string bits_replica
        {
            get
            {
                return this._bits_replica;
            }
            set
            {
                if ((this._bits_replica != value))
                {
                    this.Onbits_replicaChanging(value);
                    this.SendPropertyChanging();
                    this._bits_replica = value;
                    this.SendPropertyChanged("bits_replica");
                    this.Onbits_replicaChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_bit_state", DbType = "Bit")]
        public System.Nullable<bool> bit_state
        {
            get
            {
                return this._bit_state;
            }
            set
            {
                if ((this._bit_state != value))
                {
                    this.Onbit_stateChanging(value);
                    this.SendPropertyChanging();
                    this._bit_state = value;
                    this.SendPropertyChanged("bit_state");
                    this.Onbit_stateChanged();
                }
            }
        }

        /// <summary>
        /// Rows are matched when gim_foodDetail's FK_foodMeasurementId and cdgimnasio equal this
        /// row's PK_Numero and cdgimnasio.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "gim_foodMeasurements_gim_foodDetail", Storage = "_gim_foodDetail", ThisKey = "PK_Numero,cdgimnasio", OtherKey = "FK_foodMeasurementId,cdgimnasio")]
        public EntitySet<gim_foodDetail> gim_foodDetail
        {
            get
            {
                return this._gim_foodDetail;
            }
            set
            {
                // Assign replaces the contents of the existing set with the items of value instead
                // of swapping the instance, which keeps the callbacks in place.
                this._gim_foodDetail.Assign(value);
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
		/// Raises PropertyChanging on this parent so change tracking records it, then points the
		/// child at this row so both ends of the link agree.
		/// </summary>
		private void attach_gim_foodDetail(gim_foodDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_foodMeasurements = this;
		}
		
		/// <summary>
		/// Mirror of attach: notifies change tracking and clears the child's reference to this row.
		/// </summary>
		private void detach_gim_foodDetail(gim_foodDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_foodMeasurements = null;
		}
	}
}
#pragma warning restore 1591
