/*
 * Maps one row of dbo.gim_foodTypes for LINQ to SQL, keyed by the pair PK_Numero and cdgimnasio.
 * It is the parent side of two relationships, because gim_foods and gim_foodTypeDetail rows point
 * at it through their FK_foodTypeId and cdgimnasio columns. The two child sets hold callbacks that
 * set each added child's parent reference to this row and clear it on removal. For
 * gim_foodTypeDetail, the child's own setter then copies this row's key into its foreign-key
 * fields. Column setters raise PropertyChanging before writing and PropertyChanged after, and skip
 * both when the value is unchanged.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_foodTypes")]
	public partial class gim_foodTypes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single instance with an empty property name serves every PropertyChanging call, so
		/// handlers are not told which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PK_Numero;

		private string _Descripcion;
		
		private System.Nullable<int> _modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		private System.Nullable<bool> _bit_state;

		/// <summary>
		/// Holds the foods matched on PK_Numero and cdgimnasio; it is created only in the
		/// constructor, so the field is never null.
		/// </summary>
		private EntitySet<gim_foods> _gim_foods;
		
		private EntitySet<gim_foodTypeDetail> _gim_foodTypeDetail;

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

		public gim_foodTypes()
		{
			// Each set gets its own callbacks: adding to gim_foods runs attach_gim_foods, and
			// adding to gim_foodTypeDetail runs attach_gim_foodTypeDetail.
			this._gim_foods = new EntitySet<gim_foods>(new Action<gim_foods>(this.attach_gim_foods), new Action<gim_foods>(this.detach_gim_foods));
			this._gim_foodTypeDetail = new EntitySet<gim_foodTypeDetail>(new Action<gim_foodTypeDetail>(this.attach_gim_foodTypeDetail), new Action<gim_foodTypeDetail>(this.detach_gim_foodTypeDetail));
			OnCreated();
		}
		
		/// <summary>
		/// The database fills this on insert and AutoSync.OnInsert reads it back;
		/// gim_foodTypeDetail rows copy it into FK_foodTypeId when this entity is assigned as their
		/// parent.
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
				// Strings compare by value here, so assigning an equal string raises nothing.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modificado", DbType="Int")]
		public System.Nullable<int> modificado
		{
			get
			{
				return this._modificado;
			}
			set
			{
				// Nullable comparison treats two nulls as equal and null as different from any
				// number, so going from null to 0 still raises both events.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica", DbType="Bit")]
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
		/// No foreign-key guard runs here because this class has no parent reference.
		/// gim_foodTypeDetail rows that already copied cdgimnasio keep the value they copied.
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
		/// CanBeNull=false marks the column as required in the mapping; the setter itself accepts
		/// any value, null included.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_state", DbType="Bit")]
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
		
		#region Children
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_foodTypes_gim_foods", Storage="_gim_foods", ThisKey="PK_Numero,cdgimnasio", OtherKey="FK_foodTypeId,cdgimnasio")]
		public EntitySet<gim_foods> gim_foods
		{
			get
			{
				return this._gim_foods;
			}
			set
			{
				// Assign replaces the set's contents with the given items.
				this._gim_foods.Assign(value);
			}
		}
		#endregion

		#region Children
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_foodTypes_gim_foodTypeDetail", Storage="_gim_foodTypeDetail", ThisKey="PK_Numero,cdgimnasio", OtherKey="FK_foodTypeId,cdgimnasio")]
		public EntitySet<gim_foodTypeDetail> gim_foodTypeDetail
		{
			get
			{
				return this._gim_foodTypeDetail;
			}
			set
			{
				this._gim_foodTypeDetail.Assign(value);
			}
		}
		#endregion
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This is virtual, so a subclass can change how notifications are raised; it does nothing
		/// when no handler is attached.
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
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Reached when a food is added to gim_foods. It records this entity as changing and then
		/// sets the food's gim_foodTypes reference to this row.
		/// </summary>
		private void attach_gim_foods(gim_foods entity)
		{
			this.SendPropertyChanging();
			entity.gim_foodTypes = this;
		}
		
		private void detach_gim_foods(gim_foods entity)
		{
			this.SendPropertyChanging();
			entity.gim_foodTypes = null;
		}

		/// <summary>
		/// Setting the child's reference runs the gim_foodTypeDetail.gim_foodTypes setter, which
		/// copies PK_Numero and cdgimnasio into the child's key fields. If the child already points
		/// here and is marked assigned, that setter does nothing.
		/// </summary>
		private void attach_gim_foodTypeDetail(gim_foodTypeDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_foodTypes = this;
		}

		/// <summary>
		/// Assigning null through the child's setter zeroes its FK_foodTypeId and cdgimnasio.
		/// </summary>
		private void detach_gim_foodTypeDetail(gim_foodTypeDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_foodTypes = null;
		}
	}
}
#pragma warning restore 1591
