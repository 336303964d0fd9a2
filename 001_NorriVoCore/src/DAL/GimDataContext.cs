/*
 * Maps five SQL Server tables in the dbo schema to LINQ to SQL entity classes, one class per
 * table. Each property is bound through a ColumnAttribute whose Storage names the private field
 * behind it, so when a DataContext loads a row it writes those fields directly and no events fire
 * during loading. After loading, every property setter ignores equal values, raises
 * PropertyChanging, assigns the field and then raises PropertyChanged with the property's name.
 * The changing notification lets a DataContext that tracks the object record the original values
 * before they are overwritten, and it uses those values to find edits at SubmitChanges. The
 * classes share no state: each keeps its own two events and its own static, reused changing-event
 * arguments.
 */
namespace NorriVo.Core.DAL {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;
	
	
	/// <summary>
	/// Row of dbo.gim_grupoFamiliar. Its only primary key is the database-generated intId, so
	/// gim_gf_IDgrupo, gim_gf_IDCliente and cdgimnasio are plain columns, and the mapping does not
	/// stop several rows from repeating them. A DataContext tracks the object by intId alone.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_grupoFamiliar")]
	public class gim_grupoFamiliar : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument object with an empty property name is passed on every
		/// PropertyChanging raise of this class. Handlers learn that some property is about to
		/// change but not which one, and no arguments are allocated per setter call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _gim_gf_IDgrupo;
		
		private string _gim_gf_IDCliente;
		
		private System.Nullable<System.DateTime> _gim_gf_fechamodificado;
		
		private System.Nullable<int> _gim_modificado;
		
		private int _intId;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private bool _gim_gf_estado;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
    /// <summary>
    /// Leaves every field at its CLR default: numbers 0, bools false, nullables and strings null. A
    /// new instance therefore has intId 0 until the database assigns it.
    /// </summary>
    public gim_grupoFamiliar()
    {
    }
		
		/// <summary>
		/// Int NOT NULL with no nullable wrapper. An instance that is neither loaded nor set keeps
		/// 0 here, and that 0 is written on insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_gf_IDgrupo", DbType="Int NOT NULL")]
		public int gim_gf_IDgrupo
		{
			get
			{
				return this._gim_gf_IDgrupo;
			}
			set
			{
				// Unchanged assignments end here, so setting a property to its current value
				// raises no events and a tracking DataContext is not told of a change. Nullable
				// values compare with lifted operators: null against null counts as equal, and
				// null against 5 does not.
				if ((this._gim_gf_IDgrupo != value))
				{
					// Raised before the field is written, so a tracking DataContext can copy the
					// old values first. If it were raised after the assignment, the copy would
					// already hold the new value and the edit would not be seen at submit.
					this.SendPropertyChanging();
					this._gim_gf_IDgrupo = value;
					// Raised after the write with the property's own name, so a handler that reads
					// the property already sees the new value.
					this.SendPropertyChanged("gim_gf_IDgrupo");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) NOT NULL with CanBeNull=false, so the value needs to be a non-null string of
		/// at most 50 characters by the time the row is inserted or updated. Strings compare by
		/// value here, so assigning an equal string held in a different instance raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_gf_IDCliente", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string gim_gf_IDCliente
		{
			get
			{
				return this._gim_gf_IDCliente;
			}
			set
			{
				if ((this._gim_gf_IDCliente != value))
				{
					this.SendPropertyChanging();
					this._gim_gf_IDCliente = value;
					this.SendPropertyChanged("gim_gf_IDCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_gf_fechamodificado", DbType="DateTime")]
		public System.Nullable<System.DateTime> gim_gf_fechamodificado
		{
			get
			{
				return this._gim_gf_fechamodificado;
			}
			set
			{
				if ((this._gim_gf_fechamodificado != value))
				{
					this.SendPropertyChanging();
					this._gim_gf_fechamodificado = value;
					this.SendPropertyChanged("gim_gf_fechamodificado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_modificado", DbType="Int")]
		public System.Nullable<int> gim_modificado
		{
			get
			{
				return this._gim_modificado;
			}
			set
			{
				if ((this._gim_modificado != value))
				{
					this.SendPropertyChanging();
					this._gim_modificado = value;
					this.SendPropertyChanged("gim_modificado");
				}
			}
		}
		
		/// <summary>
		/// Identity primary key. IsDbGenerated keeps it out of the INSERT, and AutoSync.OnInsert
		/// reads the new value back into _intId after SubmitChanges, so on a new instance it stays
		/// 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intId
		{
			get
			{
				return this._intId;
			}
			set
			{
				if ((this._intId != value))
				{
					this.SendPropertyChanging();
					this._intId = value;
					this.SendPropertyChanged("intId");
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, so it holds three states: null, true and false. A new instance starts at
		/// null.
		/// </summary>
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
		
		/// <summary>
		/// Plain bool mapped to Bit NOT NULL, so a new row writes false unless the property is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_gf_estado", DbType="Bit NOT NULL")]
		public bool gim_gf_estado
		{
			get
			{
				return this._gim_gf_estado;
			}
			set
			{
				if ((this._gim_gf_estado != value))
				{
					this.SendPropertyChanging();
					this._gim_gf_estado = value;
					this.SendPropertyChanged("gim_gf_estado");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL here but not part of the key. In gim_grupos, gim_hobbies and
		/// gim_horarios_clase the same column is a key column, and in gim_grupoFamiliar_Maestro it
		/// is nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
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
		/// Nullable VarChar(50) in this class and in gim_grupoFamiliar_Maestro, but NOT NULL in the
		/// other three classes. Code that copies bits_replica from these two types into the others
		/// must handle null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50)")]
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
		/// Raised by every setter with the shared empty-name arguments. A DataContext that tracks
		/// this object subscribes here.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a subclass can add work around the notification. It does nothing when no
		/// handler is attached, for example on a new instance that nobody has subscribed to.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new PropertyChangedEventArgs on each call, carrying the name the setter passes.
		/// The names are string literals, so if a property is renamed its literal must be renamed
		/// too, or listeners that filter by name will miss it.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Row of dbo.gim_grupoFamiliar_Maestro, keyed only by the identity column intId, as
	/// gim_grupoFamiliar is. Despite its name, gim_gf_pk_IDgrupo is an ordinary Int NOT NULL column
	/// in this mapping, so the mapping alone does not stop two rows from sharing a value.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_grupoFamiliar_Maestro")]
	public class gim_grupoFamiliar_Maestro : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Plays the same role as in gim_grupoFamiliar. Each class has its own instance, and the
		/// classes share none.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _gim_gf_pk_IDgrupo;
		
		private System.Nullable<bool> _gim_gf_bitControlIngreso;
		
		private System.Nullable<int> _gim_gf_intNumlIngresos;
		
		private System.Nullable<System.DateTime> _gim_gf_fechamodificado;
		
		private System.Nullable<int> _gim_modificado;
		
		private int _intId;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private string _bits_replica;
		
		private System.Nullable<int> _cdgimnasio;
		
    public gim_grupoFamiliar_Maestro()
    {
    }
		
		/// <summary>
		/// Starts at 0 on a new instance and is written as 0 unless set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_gf_pk_IDgrupo", DbType="Int NOT NULL")]
		public int gim_gf_pk_IDgrupo
		{
			get
			{
				return this._gim_gf_pk_IDgrupo;
			}
			set
			{
				if ((this._gim_gf_pk_IDgrupo != value))
				{
					this.SendPropertyChanging();
					this._gim_gf_pk_IDgrupo = value;
					this.SendPropertyChanged("gim_gf_pk_IDgrupo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_gf_bitControlIngreso", DbType="Bit")]
		public System.Nullable<bool> gim_gf_bitControlIngreso
		{
			get
			{
				return this._gim_gf_bitControlIngreso;
			}
			set
			{
				if ((this._gim_gf_bitControlIngreso != value))
				{
					this.SendPropertyChanging();
					this._gim_gf_bitControlIngreso = value;
					this.SendPropertyChanged("gim_gf_bitControlIngreso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_gf_intNumlIngresos", DbType="Int")]
		public System.Nullable<int> gim_gf_intNumlIngresos
		{
			get
			{
				return this._gim_gf_intNumlIngresos;
			}
			set
			{
				if ((this._gim_gf_intNumlIngresos != value))
				{
					this.SendPropertyChanging();
					this._gim_gf_intNumlIngresos = value;
					this.SendPropertyChanged("gim_gf_intNumlIngresos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_gf_fechamodificado", DbType="DateTime")]
		public System.Nullable<System.DateTime> gim_gf_fechamodificado
		{
			get
			{
				return this._gim_gf_fechamodificado;
			}
			set
			{
				if ((this._gim_gf_fechamodificado != value))
				{
					this.SendPropertyChanging();
					this._gim_gf_fechamodificado = value;
					this.SendPropertyChanged("gim_gf_fechamodificado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_modificado", DbType="Int")]
		public System.Nullable<int> gim_modificado
		{
			get
			{
				return this._gim_modificado;
			}
			set
			{
				if ((this._gim_modificado != value))
				{
					this.SendPropertyChanging();
					this._gim_modificado = value;
					this.SendPropertyChanged("gim_modificado");
				}
			}
		}
		
		/// <summary>
		/// Database identity key, handled as in gim_grupoFamiliar: it is left out of inserts and
		/// read back after insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intId
		{
			get
			{
				return this._intId;
			}
			set
			{
				if ((this._intId != value))
				{
					this.SendPropertyChanging();
					this._intId = value;
					this.SendPropertyChanged("intId");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50)")]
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
		/// Nullable in this class only, so a row here can be stored without a cdgimnasio value.
		/// Comparing it with an int must allow for null: with lifted operators, null == 3 is false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int")]
		public System.Nullable<int> cdgimnasio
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
	}
	
	/// <summary>
	/// Row of dbo.gim_grupos with a composite primary key of gim_codigo_grupo and cdgimnasio, so
	/// the same group code can appear once for each cdgimnasio value. Neither key column is
	/// generated by the database, so both must be assigned before insert; a row left at its
	/// defaults inserts with key (0, 0).
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_grupos")]
	public class gim_grupos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private double _gim_codigo_grupo;
		
		private string _gim_descripcion_grupo;
		
		private System.Nullable<int> _gim_descuento_grupo;
		
		private System.Nullable<int> _gim_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
    public gim_grupos()
    {
    }
		
		/// <summary>
		/// SQL Float key held as a double. Key lookups compare values exactly, so a code produced
		/// by arithmetic such as 0.1 + 0.2 does not equal a stored 0.3 and finds no row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_codigo_grupo", DbType="Float NOT NULL", IsPrimaryKey=true)]
		public double gim_codigo_grupo
		{
			get
			{
				return this._gim_codigo_grupo;
			}
			set
			{
				if ((this._gim_codigo_grupo != value))
				{
					this.SendPropertyChanging();
					this._gim_codigo_grupo = value;
					this.SendPropertyChanged("gim_codigo_grupo");
				}
			}
		}
		
		/// <summary>
		/// VarChar(500) NOT NULL, the widest string column among these classes. A null value, or
		/// one longer than 500 characters, conflicts with the column definition when the row is
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_descripcion_grupo", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
		public string gim_descripcion_grupo
		{
			get
			{
				return this._gim_descripcion_grupo;
			}
			set
			{
				if ((this._gim_descripcion_grupo != value))
				{
					this.SendPropertyChanging();
					this._gim_descripcion_grupo = value;
					this.SendPropertyChanged("gim_descripcion_grupo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_descuento_grupo", DbType="Int")]
		public System.Nullable<int> gim_descuento_grupo
		{
			get
			{
				return this._gim_descuento_grupo;
			}
			set
			{
				if ((this._gim_descuento_grupo != value))
				{
					this.SendPropertyChanging();
					this._gim_descuento_grupo = value;
					this.SendPropertyChanged("gim_descuento_grupo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_modificado", DbType="Int")]
		public System.Nullable<int> gim_modificado
		{
			get
			{
				return this._gim_modificado;
			}
			set
			{
				if ((this._gim_modificado != value))
				{
					this.SendPropertyChanging();
					this._gim_modificado = value;
					this.SendPropertyChanged("gim_modificado");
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
		
		/// <summary>
		/// Second half of the composite key. Unlike the int columns of the same name elsewhere, it
		/// takes part in identity tracking here.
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
		/// NOT NULL in this table, unlike in the first two classes, so it needs a non-null value
		/// before insert.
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
	}
	
	/// <summary>
	/// Row of dbo.gim_hobbies, keyed by hob_codigo together with cdgimnasio. The caller assigns
	/// both, so the same hob_codigo can exist under different cdgimnasio values. This class has
	/// hob_modificado where the other classes have gim_modificado or hor_modificado.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_hobbies")]
	public class gim_hobbies : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _hob_codigo;
		
		private string _hob_nombre;
		
		private System.Nullable<int> _hob_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
    public gim_hobbies()
    {
    }
		
		/// <summary>
		/// Not generated by the database: the caller supplies the code. Inserting two rows with the
		/// same hob_codigo and cdgimnasio breaks the composite key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hob_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int hob_codigo
		{
			get
			{
				return this._hob_codigo;
			}
			set
			{
				if ((this._hob_codigo != value))
				{
					this.SendPropertyChanging();
					this._hob_codigo = value;
					this.SendPropertyChanged("hob_codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hob_nombre", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string hob_nombre
		{
			get
			{
				return this._hob_nombre;
			}
			set
			{
				if ((this._hob_nombre != value))
				{
					this.SendPropertyChanging();
					this._hob_nombre = value;
					this.SendPropertyChanged("hob_nombre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hob_modificado", DbType="Int")]
		public System.Nullable<int> hob_modificado
		{
			get
			{
				return this._hob_modificado;
			}
			set
			{
				if ((this._hob_modificado != value))
				{
					this.SendPropertyChanging();
					this._hob_modificado = value;
					this.SendPropertyChanged("hob_modificado");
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
	}
	
	/// <summary>
	/// Row of dbo.gim_horarios_clase. Its key pairs the database-generated cdhorario_clase with the
	/// caller-supplied cdgimnasio, so on insert only cdgimnasio needs setting and cdhorario_clase
	/// is filled in afterwards. Besides the key, cdclase, hora, hora_fin, dia, profesor, cupo,
	/// hor_modificado and bits_replica are all NOT NULL.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_horarios_clase")]
	public class gim_horarios_clase : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdhorario_clase;
		
		private int _cdclase;
		
		private System.DateTime _hora;
		
		private System.DateTime _hora_fin;
		
		private string _dia;
		
		private System.Nullable<System.DateTime> _fecha_inicio;
		
		private System.Nullable<System.DateTime> _fecha_fin;
		
		private string _profesor;
		
		private string _estado;
		
		private int _cupo;
		
		private int _hor_modificado;
		
		private System.Nullable<int> _sede;
		
		private System.Nullable<int> _salon;
		
		private string _clase_dia_hora;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
    public gim_horarios_clase()
    {
    }
		
		/// <summary>
		/// Identity column that is also part of the key. Like intId in the other classes, it is
		/// left out of the INSERT and copied back after SubmitChanges, so it is 0 on an unsaved
		/// instance.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdhorario_clase", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int cdhorario_clase
		{
			get
			{
				return this._cdhorario_clase;
			}
			set
			{
				if ((this._cdhorario_clase != value))
				{
					this.SendPropertyChanging();
					this._cdhorario_clase = value;
					this.SendPropertyChanged("cdhorario_clase");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdclase", DbType="Int NOT NULL")]
		public int cdclase
		{
			get
			{
				return this._cdclase;
			}
			set
			{
				if ((this._cdclase != value))
				{
					this.SendPropertyChanging();
					this._cdclase = value;
					this.SendPropertyChanged("cdclase");
				}
			}
		}
		
		/// <summary>
		/// DateTime NOT NULL without a nullable wrapper. A new instance holds DateTime.MinValue
		/// (year 1), which is below the earliest value the SQL Server DateTime type stores (1753),
		/// so both hora and hora_fin need setting before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hora", DbType="DateTime NOT NULL")]
		public System.DateTime hora
		{
			get
			{
				return this._hora;
			}
			set
			{
				if ((this._hora != value))
				{
					this.SendPropertyChanging();
					this._hora = value;
					this.SendPropertyChanged("hora");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hora_fin", DbType="DateTime NOT NULL")]
		public System.DateTime hora_fin
		{
			get
			{
				return this._hora_fin;
			}
			set
			{
				if ((this._hora_fin != value))
				{
					this.SendPropertyChanging();
					this._hora_fin = value;
					this.SendPropertyChanged("hora_fin");
				}
			}
		}
		
		/// <summary>
		/// Free text of up to 50 characters. Nothing in this class limits which values it takes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string dia
		{
			get
			{
				return this._dia;
			}
			set
			{
				if ((this._dia != value))
				{
					this.SendPropertyChanging();
					this._dia = value;
					this.SendPropertyChanged("dia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_inicio", DbType="DateTime")]
		public System.Nullable<System.DateTime> fecha_inicio
		{
			get
			{
				return this._fecha_inicio;
			}
			set
			{
				if ((this._fecha_inicio != value))
				{
					this.SendPropertyChanging();
					this._fecha_inicio = value;
					this.SendPropertyChanged("fecha_inicio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_fin", DbType="DateTime")]
		public System.Nullable<System.DateTime> fecha_fin
		{
			get
			{
				return this._fecha_fin;
			}
			set
			{
				if ((this._fecha_fin != value))
				{
					this.SendPropertyChanging();
					this._fecha_fin = value;
					this.SendPropertyChanged("fecha_fin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_profesor", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string profesor
		{
			get
			{
				return this._profesor;
			}
			set
			{
				if ((this._profesor != value))
				{
					this.SendPropertyChanging();
					this._profesor = value;
					this.SendPropertyChanged("profesor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="VarChar(50)")]
		public string estado
		{
			get
			{
				return this._estado;
			}
			set
			{
				if ((this._estado != value))
				{
					this.SendPropertyChanging();
					this._estado = value;
					this.SendPropertyChanged("estado");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL, so the column always has a value: a new instance writes 0 unless cupo is
		/// assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cupo", DbType="Int NOT NULL")]
		public int cupo
		{
			get
			{
				return this._cupo;
			}
			set
			{
				if ((this._cupo != value))
				{
					this.SendPropertyChanging();
					this._cupo = value;
					this.SendPropertyChanged("cupo");
				}
			}
		}
		
		/// <summary>
		/// Non-nullable here, while the matching hob_modificado and gim_modificado columns in the
		/// other classes are nullable Int.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hor_modificado", DbType="Int NOT NULL")]
		public int hor_modificado
		{
			get
			{
				return this._hor_modificado;
			}
			set
			{
				if ((this._hor_modificado != value))
				{
					this.SendPropertyChanging();
					this._hor_modificado = value;
					this.SendPropertyChanged("hor_modificado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sede", DbType="Int")]
		public System.Nullable<int> sede
		{
			get
			{
				return this._sede;
			}
			set
			{
				if ((this._sede != value))
				{
					this.SendPropertyChanging();
					this._sede = value;
					this.SendPropertyChanged("sede");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_salon", DbType="Int")]
		public System.Nullable<int> salon
		{
			get
			{
				return this._salon;
			}
			set
			{
				if ((this._salon != value))
				{
					this.SendPropertyChanging();
					this._salon = value;
					this.SendPropertyChanged("salon");
				}
			}
		}
		
		/// <summary>
		/// A separate nullable column. This class does not derive it from cdclase, dia or hora, so
		/// it changes only when it is assigned directly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clase_dia_hora", DbType="VarChar(100)")]
		public string clase_dia_hora
		{
			get
			{
				return this._clase_dia_hora;
			}
			set
			{
				if ((this._clase_dia_hora != value))
				{
					this.SendPropertyChanging();
					this._clase_dia_hora = value;
					this.SendPropertyChanged("clase_dia_hora");
				}
			}
		}
		
		/// <summary>
		/// Caller-supplied half of the key, paired with the identity cdhorario_clase. It must be
		/// set before insert, because a default of 0 would be stored as the key value.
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
		/// NOT NULL here as in gim_grupos and gim_hobbies, so a new row needs a non-null string of
		/// at most 50 characters.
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Follows the same pattern as in the other classes, passing the shared empty-name
		/// arguments. Each entity raises only its own events.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Only PropertyChanged carries the property name. A listener that needs to know which
		/// field is changing must wait for this event rather than the changing one.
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
#pragma warning restore 1591
