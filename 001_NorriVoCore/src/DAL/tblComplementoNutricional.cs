/*
 * Maps one row of dbo.tblComplementoNutricional for LINQ to SQL. A row holds an identity key, a
 * description of at most 200 characters, a company number, an active flag, and creation and
 * modification audit columns; only the modification user and date may be null. It is the parent
 * side of a one-to-many link to tblMovimientoComplementoNutricional rows, joined where
 * intPkComplementoNutricional equals intFkComplementoNutricional. Column setters ignore equal
 * values and raise PropertyChanging before the write and PropertyChanged after it. The child
 * EntitySet calls back into this class when a row is added or removed, so each child's reference
 * to this parent follows the set's contents.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblComplementoNutricional")]
	public class tblComplementoNutricional : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single empty-name instance is reused for every PropertyChanging event, so listeners
		/// are not told which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkComplementoNutricional;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		/// <summary>
		/// Child rows. The set is created in the constructor with its attach and detach callbacks,
		/// so it is not null on an object built here.
		/// </summary>
		private EntitySet<tblMovimientoComplementoNutricional> _tblMovimientoComplementoNutricional;
        public tblComplementoNutricional()
		{
			// EntitySet invokes the first delegate when an entity is added and the second when one
			// is removed. Both must be supplied here, because the set has no other way to update
			// the child's side of the link.
			this._tblMovimientoComplementoNutricional = new EntitySet<tblMovimientoComplementoNutricional>(new Action<tblMovimientoComplementoNutricional>(this.attach_tblMovimientoComplementoNutricional), new Action<tblMovimientoComplementoNutricional>(this.detach_tblMovimientoComplementoNutricional));
		}

		/// <summary>
		/// Identity key produced by the database. AutoSync.OnInsert writes the generated value back
		/// into this property after an insert, so a new object holds 0 until then unless set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkComplementoNutricional", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkComplementoNutricional
		{
			get
			{
				return this._intPkComplementoNutricional;
			}
			set
			{
				if ((this._intPkComplementoNutricional != value))
				{
					this.SendPropertyChanging();
					this._intPkComplementoNutricional = value;
					this.SendPropertyChanged("intPkComplementoNutricional");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int NOT NULL")]
		public int intEmpresa
		{
			get
			{
				return this._intEmpresa;
			}
			set
			{
				if ((this._intEmpresa != value))
				{
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActivo", DbType="Bit NOT NULL")]
		public bool bitActivo
		{
			get
			{
				return this._bitActivo;
			}
			set
			{
				if ((this._bitActivo != value))
				{
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strUsuarioCreacion
		{
			get
			{
				return this._strUsuarioCreacion;
			}
			set
			{
				if ((this._strUsuarioCreacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaCreacion
		{
			get
			{
				return this._datFechaCreacion;
			}
			set
			{
				if ((this._datFechaCreacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
				}
			}
		}
		
		/// <summary>
		/// Unlike the creation columns, this one has no CanBeNull=false, so null is stored as SQL
		/// NULL. A row never modified can leave it null together with datFechaModificacion.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioModificacion", DbType="NVarChar(50)")]
		public string strUsuarioModificacion
		{
			get
			{
				return this._strUsuarioModificacion;
			}
			set
			{
				if ((this._strUsuarioModificacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaModificacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> datFechaModificacion
		{
			get
			{
				return this._datFechaModificacion;
			}
			set
			{
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblComplementoNutricional_tblMovimientoComplementoNutricional", Storage="_tblMovimientoComplementoNutricional", ThisKey="intPkComplementoNutricional", OtherKey="intFkComplementoNutricional")]
		public EntitySet<tblMovimientoComplementoNutricional> tblMovimientoComplementoNutricional
		{
			get
			{
				return this._tblMovimientoComplementoNutricional;
			}
			set
			{
				// Assign loads the given rows into the existing EntitySet rather than replacing
				// the object. The attach and detach callbacks registered in the constructor
				// therefore stay in force.
				this._tblMovimientoComplementoNutricional.Assign(value);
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
		/// The EntitySet calls this when a row is added. It first raises PropertyChanging on this
		/// parent, then points the child's tblComplementoNutricional reference at this object.
		/// </summary>
		private void attach_tblMovimientoComplementoNutricional(tblMovimientoComplementoNutricional entity)
		{
			this.SendPropertyChanging();
			entity.tblComplementoNutricional = this;
		}
		
		/// <summary>
		/// The EntitySet calls this when a row is removed. It raises PropertyChanging on this
		/// parent and then clears the child's reference to it.
		/// </summary>
		private void detach_tblMovimientoComplementoNutricional(tblMovimientoComplementoNutricional entity)
		{
			this.SendPropertyChanging();
			entity.tblComplementoNutricional = null;
		}
	}
}
