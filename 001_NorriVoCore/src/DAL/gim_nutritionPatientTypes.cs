/*
 * Maps a row of dbo.gim_nutritionPatientTypes to a LINQ to SQL entity keyed by an identity
 * PK_Numero plus cdgimnasio. The entity also owns the gim_nutritionGuide rows that point at it. A
 * column property writes its field only when the new value differs, with PropertyChanging before
 * the write and PropertyChanged after, so a tracking DataContext can record the change. The guide
 * collection is an EntitySet whose callbacks keep each child's gim_nutritionPatientTypes reference
 * in step as children are added or removed.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_nutritionPatientTypes")]
	public class gim_nutritionPatientTypes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This one instance is reused for every PropertyChanging this class raises. Its property
		/// name is empty, so a handler learns only that some member of this object will change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PK_Numero;
		
		private string _Descripcion;
		
		private System.Nullable<int> _modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		private System.Nullable<bool> _bit_state;

		private EntitySet<gim_nutritionGuide> _gim_nutritionGuide;

		public gim_nutritionPatientTypes()
		{
			// Wiring the callbacks here means every Add to gim_nutritionGuide sets the child's
			// gim_nutritionPatientTypes to this object, and every Remove sets it to null.
			this._gim_nutritionGuide = new EntitySet<gim_nutritionGuide>(new Action<gim_nutritionGuide>(this.attach_gim_nutritionGuide), new Action<gim_nutritionGuide>(this.detach_gim_nutritionGuide));
		}
		
		/// <summary>
		/// Database-generated identity: a new object keeps 0 until the insert completes and
		/// AutoSync.OnInsert copies the assigned number back.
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
					this.SendPropertyChanging();
					this._PK_Numero = value;
					this.SendPropertyChanged("PK_Numero");
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(300); unlike bits_replica, null is accepted here.
		/// </summary>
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
					this.SendPropertyChanging();
					this._Descripcion = value;
					this.SendPropertyChanged("Descripcion");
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
				// Nullable ints compare by value: going from null to 0 or from 0 to null counts as
				// a change and raises both events, while null to null does not.
				if ((this._modificado != value))
				{
					this.SendPropertyChanging();
					this._modificado = value;
					this.SendPropertyChanged("modificado");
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
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		/// <summary>
		/// Mapped NOT NULL with CanBeNull=false, so this must hold a string of at most 50
		/// characters before the row is inserted.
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
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
				}
			}
		}
		
		/// <summary>
		/// Holds one of three states, null, true or false; the setter treats a move between null
		/// and false as a change.
		/// </summary>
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
					this.SendPropertyChanging();
					this._bit_state = value;
					this.SendPropertyChanged("bit_state");
				}
			}
		}
		
		/// <summary>
		/// Children are matched on both key parts. A guide belongs here only when its
		/// FK_nutritionPatienTypeId equals PK_Numero and its cdgimnasio equals this cdgimnasio.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_nutritionPatientTypes_gim_nutritionGuide", Storage="_gim_nutritionGuide", ThisKey="PK_Numero,cdgimnasio", OtherKey="FK_nutritionPatienTypeId,cdgimnasio")]
		public EntitySet<gim_nutritionGuide> gim_nutritionGuide
		{
			get
			{
				return this._gim_nutritionGuide;
			}
			set
			{
				this._gim_nutritionGuide.Assign(value);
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
		/// Raises PropertyChanging on this patient type without a matching PropertyChanged, then
		/// sets the child's back-reference.
		/// </summary>
		private void attach_gim_nutritionGuide(gim_nutritionGuide entity)
		{
			this.SendPropertyChanging();
			entity.gim_nutritionPatientTypes = this;
		}
		
		private void detach_gim_nutritionGuide(gim_nutritionGuide entity)
		{
			this.SendPropertyChanging();
			entity.gim_nutritionPatientTypes = null;
		}
	}
}
