/*
 * Maps a row of dbo.gim_nutritionRecomendations to a LINQ to SQL entity with the same column
 * layout as the patient-type table: an identity PK_Numero, cdgimnasio as second key part, a
 * description, and several status columns. Each setter compares the old and new values and, on a
 * real change, raises PropertyChanging, writes the field, then raises PropertyChanged. The
 * gim_nutritionRecomendationDetail children live in an EntitySet. Its attach and detach callbacks
 * point each child at this object or clear that link.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_nutritionRecomendations")]
	public class gim_nutritionRecomendations : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single static args object with an empty name serves every PropertyChanging raised
		/// here, so no allocation happens per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PK_Numero;
		
		private string _Descripcion;
		
		private System.Nullable<int> _modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		private System.Nullable<bool> _bit_state;

		private EntitySet<gim_nutritionRecomendationDetail> _gim_nutritionRecomendationDetail;

		public gim_nutritionRecomendations()
		{
			// The callbacks must be passed at construction; EntitySet calls attach on each Add and
			// detach on each Remove for the life of this object.
			this._gim_nutritionRecomendationDetail = new EntitySet<gim_nutritionRecomendationDetail>(new Action<gim_nutritionRecomendationDetail>(this.attach_gim_nutritionRecomendationDetail), new Action<gim_nutritionRecomendationDetail>(this.detach_gim_nutritionRecomendationDetail));
		}
		
		/// <summary>
		/// IsDbGenerated plus AutoSync.OnInsert: the value is supplied by the IDENTITY column and
		/// copied in after insert, so code should not rely on it before SubmitChanges.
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
		/// May be null; when set, the column holds up to 300 characters.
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
				// Comparing nullable ints treats null and 0 as different, so clearing a 0 raises
				// both events.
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
				// Three-state bit: a change from null to false or from false to null raises both
				// events.
				if ((this._bool_modificado_replica != value))
				{
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
				}
			}
		}
		
		/// <summary>
		/// Second key column: it is part of the primary key here and is also half of the key the
		/// detail rows join on.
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}

		/// <summary>
		/// The column is NOT NULL with CanBeNull=false, so a string of at most 50 characters is
		/// needed before insert.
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
		/// A detail row is joined through two columns: its FK_nutritionRecomendationId must equal
		/// PK_Numero and its cdgimnasio must equal this cdgimnasio.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_nutritionRecomendations_gim_nutritionRecomendationDetail", Storage="_gim_nutritionRecomendationDetail", ThisKey="PK_Numero,cdgimnasio", OtherKey="FK_nutritionRecomendationId,cdgimnasio")]
		public EntitySet<gim_nutritionRecomendationDetail> gim_nutritionRecomendationDetail
		{
			get
			{
				return this._gim_nutritionRecomendationDetail;
			}
			set
			{
				// Assign keeps the same EntitySet and only replaces its contents, so the attach
				// and detach callbacks still apply to what is assigned.
				this._gim_nutritionRecomendationDetail.Assign(value);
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
		
		/// <summary>
		/// Unlike SendPropertyChanging, this allocates fresh args carrying the member name, so
		/// handlers of PropertyChanged know which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Marks this object as changing, with no property name and no PropertyChanged afterwards,
		/// then links the child to it.
		/// </summary>
		private void attach_gim_nutritionRecomendationDetail(gim_nutritionRecomendationDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_nutritionRecomendations = this;
		}
		
		/// <summary>
		/// Same as attach, except the child's reference to this recommendation is set to null.
		/// </summary>
		private void detach_gim_nutritionRecomendationDetail(gim_nutritionRecomendationDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_nutritionRecomendations = null;
		}
	}
}
