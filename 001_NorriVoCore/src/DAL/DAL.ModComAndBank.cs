/*
 * Maps four SQL Server tables to LINQ to SQL entity classes, one class per table, with one public
 * property per column and no behaviour beyond change notification. Every setter runs the same
 * sequence: compare the new value with the backing field, and only if they differ raise
 * PropertyChanging, store the value, then raise PropertyChanged with the property's name. A
 * DataContext that tracks these objects listens to PropertyChanging to snapshot the original
 * values before the first edit, so this order is what lets SubmitChanges detect updates. The
 * classes share no state with each other, and each keeps its own static event-args instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	/// <summary>
	/// Entity for rows of dbo.gim_ModCom_Motivos_Seguimiento_CRM, keyed by the database-assigned
	/// id. None of the setters validate; column rules such as NOT NULL are enforced only by the
	/// database on submit.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_ModCom_Motivos_Seguimiento_CRM")]
	public class gim_ModCom_Motivos_Seguimiento_CRM : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single PropertyChangingEventArgs with an empty property name is created once for the
		/// class and reused for every change. PropertyChanging handlers therefore learn only that
		/// this object is about to change, not which property; the name arrives afterwards through
		/// PropertyChanged.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _id;
		
		private int _cdgimnasio;
		
		private int _intEstado;
		
		private string _descripcion;
		
		private System.Nullable<System.DateTime> _fechacreacion;

		public gim_ModCom_Motivos_Seguimiento_CRM()
		{
		}
		
		/// <summary>
		/// id is the identity primary key. IsDbGenerated keeps it out of INSERT statements, and
		/// AutoSync.OnInsert makes the DataContext read the assigned value back after the insert.
		/// Because Storage names _id, LINQ to SQL reads and writes the field directly, so loading
		/// or syncing never runs this setter or raises events. A new object holds 0 until it is
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				// Worked example of the guard: setting id from 7 to 7 returns without raising
				// either event, so that assignment never registers as a pending change.
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		/// <summary>
		/// cdgimnasio maps an Int NOT NULL column to a plain int, so a new object that never sets
		/// it is inserted with 0.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEstado", DbType="Int NOT NULL")]
		public int intEstado
		{
			get
			{
				return this._intEstado;
			}
			set
			{
				if ((this._intEstado != value))
				{
					this.SendPropertyChanging();
					this._intEstado = value;
					this.SendPropertyChanged("intEstado");
				}
			}
		}
		
		/// <summary>
		/// string != compares contents, not references. Assigning an equal string held in another
		/// instance raises no events, while going from null to "" counts as a change and raises
		/// both.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descripcion", DbType="VarChar(MAX)")]
		public string descripcion
		{
			get
			{
				return this._descripcion;
			}
			set
			{
				if ((this._descripcion != value))
				{
					this.SendPropertyChanging();
					this._descripcion = value;
					this.SendPropertyChanged("descripcion");
				}
			}
		}
		
		/// <summary>
		/// The lifted != on Nullable&lt;DateTime&gt; treats two nulls as equal and treats null
		/// versus any date as different. Clearing a date that is set raises both events; clearing
		/// one that is already null does nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechacreacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> fechacreacion
		{
			get
			{
				return this._fechacreacion;
			}
			set
			{
				if ((this._fechacreacion != value))
				{
					this.SendPropertyChanging();
					this._fechacreacion = value;
					this.SendPropertyChanged("fechacreacion");
				}
			}
		}
		
		/// <summary>
		/// Raised before the backing field is overwritten, which gives a listener the chance to
		/// record the old value.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the field has been stored, carrying the property name, for listeners that
		/// react to the new value.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Invokes the handlers synchronously with the shared args. With no subscriber, for example
		/// on an object not attached to a DataContext, the call does nothing. It is virtual, so a
		/// subclass can intercept every change in one place.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates fresh args on each call because, unlike the changing notification, this one
		/// carries the specific property name that the setter passes in.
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
namespace NorriVo.Core.DAL
{
	/// <summary>
	/// Entity for dbo.gim_ModComProgramActividad: 28 columns keyed by the identity IntID. NOT NULL
	/// columns map to plain value types and nullable columns to Nullable&lt;T&gt;, so a new object
	/// starts with 0, false or default(DateTime) in the former and null in the latter.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_ModComProgramActividad")]
	public class gim_ModComProgramActividad : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Same role as in the class above: one empty-named args instance, reused for every
		/// PropertyChanging raised by this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IntID;
		
		private int _cdgimnasio;
		
		private string _cli_identifi;
		
		/// <summary>
		/// A non-nullable DateTime starts at default(DateTime), which is below the range of SQL
		/// datetime. Both dtmfechaCreacion and dtmfechaComprom must therefore be assigned before a
		/// new row is inserted.
		/// </summary>
		private System.DateTime _dtmfechaCreacion;
		
		private int _intprioridad;
		
		private int _inttipoActividad;
		
		private string _strObjetivo;
		
		private System.DateTime _dtmfechaComprom;
		
		private int _inttiempoActividad;
		
		private System.Nullable<int> _intalerta;
		
		private string _emp_identifi;
		
		private int _estado;
		
		private string _strresultado;
		
		private bool _bitrenueva;
		
		private string _strrazonRenueva;
		
		private System.Nullable<int> _intposponerAlerta;
		
		private bool _bitAutomatico;
		
		private System.Nullable<int> _intPlantillaAutom;
		
		private System.Nullable<bool> _bitenvioAlerta;
		
		private System.Nullable<System.DateTime> _dtmEnvioAlerta;
		
		private System.Nullable<bool> _bitenvioEmailAutom;
		
		private System.Nullable<System.DateTime> _dtmEnvioEmailAutom;
		
		private System.Nullable<int> _intPeriodicidad;
		
		private System.Nullable<System.DateTime> _dtmPosponerAlerta;
		
		private int _intSucursal;
		
		private System.Nullable<int> _cam_id;
		
		private string _strNombreActividad;
		
		private string _tipo_categoria;
		
		public gim_ModComProgramActividad()
		{
		}
		
		/// <summary>
		/// Identity key. The database assigns it and AutoSync.OnInsert copies it back after insert;
		/// until then a new object holds 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IntID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int IntID
		{
			get
			{
				return this._IntID;
			}
			set
			{
				if ((this._IntID != value))
				{
					this.SendPropertyChanging();
					this._IntID = value;
					this.SendPropertyChanged("IntID");
				}
			}
		}
		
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
		/// The mapping declares VarChar(15) NOT NULL, but the setter accepts null and any length.
		/// Both limits are checked only when the row reaches the database, and a new object holds
		/// null here until a value is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifi", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string cli_identifi
		{
			get
			{
				return this._cli_identifi;
			}
			set
			{
				if ((this._cli_identifi != value))
				{
					this.SendPropertyChanging();
					this._cli_identifi = value;
					this.SendPropertyChanged("cli_identifi");
				}
			}
		}
		
		/// <summary>
		/// DateTime != compares ticks only. Setting a value with the same ticks but a different
		/// DateTimeKind therefore raises no events and is not tracked as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmfechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime dtmfechaCreacion
		{
			get
			{
				return this._dtmfechaCreacion;
			}
			set
			{
				if ((this._dtmfechaCreacion != value))
				{
					this.SendPropertyChanging();
					this._dtmfechaCreacion = value;
					this.SendPropertyChanged("dtmfechaCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intprioridad", DbType="Int NOT NULL")]
		public int intprioridad
		{
			get
			{
				return this._intprioridad;
			}
			set
			{
				if ((this._intprioridad != value))
				{
					this.SendPropertyChanging();
					this._intprioridad = value;
					this.SendPropertyChanged("intprioridad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_inttipoActividad", DbType="Int NOT NULL")]
		public int inttipoActividad
		{
			get
			{
				return this._inttipoActividad;
			}
			set
			{
				if ((this._inttipoActividad != value))
				{
					this.SendPropertyChanging();
					this._inttipoActividad = value;
					this.SendPropertyChanged("inttipoActividad");
				}
			}
		}
		
		/// <summary>
		/// strObjetivo, strresultado and strrazonRenueva are NVarChar(MAX) and nullable, so null is
		/// stored as SQL NULL and there is no length limit on the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strObjetivo", DbType="NVarChar(MAX)")]
		public string strObjetivo
		{
			get
			{
				return this._strObjetivo;
			}
			set
			{
				if ((this._strObjetivo != value))
				{
					this.SendPropertyChanging();
					this._strObjetivo = value;
					this.SendPropertyChanged("strObjetivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmfechaComprom", DbType="DateTime NOT NULL")]
		public System.DateTime dtmfechaComprom
		{
			get
			{
				return this._dtmfechaComprom;
			}
			set
			{
				if ((this._dtmfechaComprom != value))
				{
					this.SendPropertyChanging();
					this._dtmfechaComprom = value;
					this.SendPropertyChanged("dtmfechaComprom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_inttiempoActividad", DbType="Int NOT NULL")]
		public int inttiempoActividad
		{
			get
			{
				return this._inttiempoActividad;
			}
			set
			{
				if ((this._inttiempoActividad != value))
				{
					this.SendPropertyChanging();
					this._inttiempoActividad = value;
					this.SendPropertyChanged("inttiempoActividad");
				}
			}
		}
		
		/// <summary>
		/// Nullable int: null is written as SQL NULL. Going from null to 0 is a change under the
		/// lifted comparison, so 0 and null stay distinguishable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intalerta", DbType="Int")]
		public System.Nullable<int> intalerta
		{
			get
			{
				return this._intalerta;
			}
			set
			{
				if ((this._intalerta != value))
				{
					this.SendPropertyChanging();
					this._intalerta = value;
					this.SendPropertyChanged("intalerta");
				}
			}
		}
		
		/// <summary>
		/// Same constraints as cli_identifi: VarChar(15) NOT NULL, with no check in the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_identifi", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string emp_identifi
		{
			get
			{
				return this._emp_identifi;
			}
			set
			{
				if ((this._emp_identifi != value))
				{
					this.SendPropertyChanging();
					this._emp_identifi = value;
					this.SendPropertyChanged("emp_identifi");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="Int NOT NULL")]
		public int estado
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strresultado", DbType="NVarChar(MAX)")]
		public string strresultado
		{
			get
			{
				return this._strresultado;
			}
			set
			{
				if ((this._strresultado != value))
				{
					this.SendPropertyChanging();
					this._strresultado = value;
					this.SendPropertyChanged("strresultado");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to bool, so a new object is inserted with 0 unless the flag is set;
		/// the same holds for bitAutomatico.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitrenueva", DbType="Bit NOT NULL")]
		public bool bitrenueva
		{
			get
			{
				return this._bitrenueva;
			}
			set
			{
				if ((this._bitrenueva != value))
				{
					this.SendPropertyChanging();
					this._bitrenueva = value;
					this.SendPropertyChanged("bitrenueva");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strrazonRenueva", DbType="NVarChar(MAX)")]
		public string strrazonRenueva
		{
			get
			{
				return this._strrazonRenueva;
			}
			set
			{
				if ((this._strrazonRenueva != value))
				{
					this.SendPropertyChanging();
					this._strrazonRenueva = value;
					this.SendPropertyChanged("strrazonRenueva");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intposponerAlerta", DbType="Int")]
		public System.Nullable<int> intposponerAlerta
		{
			get
			{
				return this._intposponerAlerta;
			}
			set
			{
				if ((this._intposponerAlerta != value))
				{
					this.SendPropertyChanging();
					this._intposponerAlerta = value;
					this.SendPropertyChanged("intposponerAlerta");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAutomatico", DbType="Bit NOT NULL")]
		public bool bitAutomatico
		{
			get
			{
				return this._bitAutomatico;
			}
			set
			{
				if ((this._bitAutomatico != value))
				{
					this.SendPropertyChanging();
					this._bitAutomatico = value;
					this.SendPropertyChanged("bitAutomatico");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPlantillaAutom", DbType="Int")]
		public System.Nullable<int> intPlantillaAutom
		{
			get
			{
				return this._intPlantillaAutom;
			}
			set
			{
				if ((this._intPlantillaAutom != value))
				{
					this.SendPropertyChanging();
					this._intPlantillaAutom = value;
					this.SendPropertyChanged("intPlantillaAutom");
				}
			}
		}
		
		/// <summary>
		/// Nullable&lt;bool&gt; has three states: null, false and true. Setting false over null
		/// raises both events, because the lifted != treats them as different.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitenvioAlerta", DbType="Bit")]
		public System.Nullable<bool> bitenvioAlerta
		{
			get
			{
				return this._bitenvioAlerta;
			}
			set
			{
				if ((this._bitenvioAlerta != value))
				{
					this.SendPropertyChanging();
					this._bitenvioAlerta = value;
					this.SendPropertyChanged("bitenvioAlerta");
				}
			}
		}
		
		/// <summary>
		/// Nullable timestamp; the same null handling as the other Nullable&lt;DateTime&gt; columns
		/// applies.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmEnvioAlerta", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmEnvioAlerta
		{
			get
			{
				return this._dtmEnvioAlerta;
			}
			set
			{
				if ((this._dtmEnvioAlerta != value))
				{
					this.SendPropertyChanging();
					this._dtmEnvioAlerta = value;
					this.SendPropertyChanged("dtmEnvioAlerta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitenvioEmailAutom", DbType="Bit")]
		public System.Nullable<bool> bitenvioEmailAutom
		{
			get
			{
				return this._bitenvioEmailAutom;
			}
			set
			{
				if ((this._bitenvioEmailAutom != value))
				{
					this.SendPropertyChanging();
					this._bitenvioEmailAutom = value;
					this.SendPropertyChanged("bitenvioEmailAutom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmEnvioEmailAutom", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmEnvioEmailAutom
		{
			get
			{
				return this._dtmEnvioEmailAutom;
			}
			set
			{
				if ((this._dtmEnvioEmailAutom != value))
				{
					this.SendPropertyChanging();
					this._dtmEnvioEmailAutom = value;
					this.SendPropertyChanged("dtmEnvioEmailAutom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPeriodicidad", DbType="Int")]
		public System.Nullable<int> intPeriodicidad
		{
			get
			{
				return this._intPeriodicidad;
			}
			set
			{
				if ((this._intPeriodicidad != value))
				{
					this.SendPropertyChanging();
					this._intPeriodicidad = value;
					this.SendPropertyChanged("intPeriodicidad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmPosponerAlerta", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmPosponerAlerta
		{
			get
			{
				return this._dtmPosponerAlerta;
			}
			set
			{
				if ((this._dtmPosponerAlerta != value))
				{
					this.SendPropertyChanging();
					this._dtmPosponerAlerta = value;
					this.SendPropertyChanged("dtmPosponerAlerta");
				}
			}
		}
		
		/// <summary>
		/// intSucursal is NOT NULL here, so it defaults to 0 in a new object, unlike the nullable
		/// integer columns around it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intSucursal", DbType="Int NOT NULL")]
		public int intSucursal
		{
			get
			{
				return this._intSucursal;
			}
			set
			{
				if ((this._intSucursal != value))
				{
					this.SendPropertyChanging();
					this._intSucursal = value;
					this.SendPropertyChanged("intSucursal");
				}
			}
		}
		
		/// <summary>
		/// Nullable int with no association mapped in this class; any link to another table is up
		/// to the caller.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cam_id", DbType="Int")]
		public System.Nullable<int> cam_id
		{
			get
			{
				return this._cam_id;
			}
			set
			{
				if ((this._cam_id != value))
				{
					this.SendPropertyChanging();
					this._cam_id = value;
					this.SendPropertyChanged("cam_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNombreActividad", DbType="VarChar(MAX)")]
		public string strNombreActividad
		{
			get
			{
				return this._strNombreActividad;
			}
			set
			{
				if ((this._strNombreActividad != value))
				{
					this.SendPropertyChanging();
					this._strNombreActividad = value;
					this.SendPropertyChanged("strNombreActividad");
				}
			}
		}
		
		/// <summary>
		/// Here tipo_categoria is a VarChar(MAX) string, whereas the property of the same name on
		/// gim_ModCom_Enc is Nullable&lt;int&gt;. Copying between the two classes needs an explicit
		/// conversion.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipo_categoria", DbType="VarChar(MAX)")]
		public string tipo_categoria
		{
			get
			{
				return this._tipo_categoria;
			}
			set
			{
				if ((this._tipo_categoria != value))
				{
					this.SendPropertyChanging();
					this._tipo_categoria = value;
					this.SendPropertyChanged("tipo_categoria");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Same behaviour as in the first class: a synchronous invoke with the shared empty-named
		/// args, and nothing happens without a subscriber.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raises PropertyChanged with the name that the calling setter passes as a literal.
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

namespace NorriVo.Core.DAL
{
	/// <summary>
	/// Entity for dbo.gim_ModCom_Enc with a three-part key: intID, cdgimnasio and intSucursal are
	/// all marked IsPrimaryKey. The DataContext identifies a row by all three values together.
	/// intID is assigned by the database, while the other two must be supplied before insert.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_ModCom_Enc")]
	public class gim_ModCom_Enc : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Per-class shared args for PropertyChanging, reused on every change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intID;
		
		private System.Nullable<int> _intIDTipoActividad;
		
		private string _strDescripcion;
		
		private System.Nullable<System.DateTime> _dtmFecha;
		
		private System.Nullable<int> _intDuracion;
		
		private System.Nullable<int> _intAlerta;
		
		private System.Nullable<int> _intIDPlantilla;
		
		private System.Nullable<int> _intIDResponsable;
		
		private int _cdgimnasio;
		
		private int _intSucursal;
		
		private System.Nullable<bool> _bitEnProceso;
		
		private System.Nullable<int> _intPrioridad;
		
		private System.Nullable<System.DateTime> _dtmFechaCreacion;
		
		private System.Nullable<int> _tipo_categoria;
		
		public gim_ModCom_Enc()
		{
		}
		
		/// <summary>
		/// Identity part of the composite key. It is excluded from INSERT and copied back
		/// afterwards by AutoSync.OnInsert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intID
		{
			get
			{
				return this._intID;
			}
			set
			{
				if ((this._intID != value))
				{
					this.SendPropertyChanging();
					this._intID = value;
					this.SendPropertyChanged("intID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIDTipoActividad", DbType="Int")]
		public System.Nullable<int> intIDTipoActividad
		{
			get
			{
				return this._intIDTipoActividad;
			}
			set
			{
				if ((this._intIDTipoActividad != value))
				{
					this.SendPropertyChanging();
					this._intIDTipoActividad = value;
					this.SendPropertyChanged("intIDTipoActividad");
				}
			}
		}
		
		/// <summary>
		/// VarChar(500), nullable. The setter does not enforce the length; the database does on
		/// submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="VarChar(500)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFecha", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmFecha
		{
			get
			{
				return this._dtmFecha;
			}
			set
			{
				if ((this._dtmFecha != value))
				{
					this.SendPropertyChanging();
					this._dtmFecha = value;
					this.SendPropertyChanged("dtmFecha");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDuracion", DbType="Int")]
		public System.Nullable<int> intDuracion
		{
			get
			{
				return this._intDuracion;
			}
			set
			{
				if ((this._intDuracion != value))
				{
					this.SendPropertyChanging();
					this._intDuracion = value;
					this.SendPropertyChanged("intDuracion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intAlerta", DbType="Int")]
		public System.Nullable<int> intAlerta
		{
			get
			{
				return this._intAlerta;
			}
			set
			{
				if ((this._intAlerta != value))
				{
					this.SendPropertyChanging();
					this._intAlerta = value;
					this.SendPropertyChanged("intAlerta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIDPlantilla", DbType="Int")]
		public System.Nullable<int> intIDPlantilla
		{
			get
			{
				return this._intIDPlantilla;
			}
			set
			{
				if ((this._intIDPlantilla != value))
				{
					this.SendPropertyChanging();
					this._intIDPlantilla = value;
					this.SendPropertyChanged("intIDPlantilla");
				}
			}
		}
		
		/// <summary>
		/// Nullable int, in contrast to the string emp_identifi used in gim_ModComProgramActividad.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIDResponsable", DbType="Int")]
		public System.Nullable<int> intIDResponsable
		{
			get
			{
				return this._intIDResponsable;
			}
			set
			{
				if ((this._intIDResponsable != value))
				{
					this.SendPropertyChanging();
					this._intIDResponsable = value;
					this.SendPropertyChanged("intIDResponsable");
				}
			}
		}
		
		/// <summary>
		/// Key column. Because it is part of the row's identity, its value must be set before the
		/// object is inserted.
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
		/// Second caller-supplied key column; together with cdgimnasio and intID it identifies the
		/// row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intSucursal", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intSucursal
		{
			get
			{
				return this._intSucursal;
			}
			set
			{
				if ((this._intSucursal != value))
				{
					this.SendPropertyChanging();
					this._intSucursal = value;
					this.SendPropertyChanged("intSucursal");
				}
			}
		}
		
		/// <summary>
		/// Three-state flag: null, false or true. The lifted comparison raises events on any
		/// transition between them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEnProceso", DbType="Bit")]
		public System.Nullable<bool> bitEnProceso
		{
			get
			{
				return this._bitEnProceso;
			}
			set
			{
				if ((this._bitEnProceso != value))
				{
					this.SendPropertyChanging();
					this._bitEnProceso = value;
					this.SendPropertyChanged("bitEnProceso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPrioridad", DbType="Int")]
		public System.Nullable<int> intPrioridad
		{
			get
			{
				return this._intPrioridad;
			}
			set
			{
				if ((this._intPrioridad != value))
				{
					this.SendPropertyChanging();
					this._intPrioridad = value;
					this.SendPropertyChanged("intPrioridad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaCreacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmFechaCreacion
		{
			get
			{
				return this._dtmFechaCreacion;
			}
			set
			{
				if ((this._dtmFechaCreacion != value))
				{
					this.SendPropertyChanging();
					this._dtmFechaCreacion = value;
					this.SendPropertyChanged("dtmFechaCreacion");
				}
			}
		}
		
		/// <summary>
		/// Nullable int here, unlike the string tipo_categoria in gim_ModComProgramActividad.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipo_categoria", DbType="Int")]
		public System.Nullable<int> tipo_categoria
		{
			get
			{
				return this._tipo_categoria;
			}
			set
			{
				if ((this._tipo_categoria != value))
				{
					this.SendPropertyChanging();
					this._tipo_categoria = value;
					this.SendPropertyChanged("tipo_categoria");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Synchronous notification with the shared args; it does nothing when no one is
		/// subscribed.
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
	}
}
#pragma warning restore 1591

namespace NorriVo.Core.DAL
{
	/// <summary>
	/// Entity for dbo.Bank, keyed by the identity BankID. The separate id column is neither the key
	/// nor database-generated.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Bank")]
	public class Bank : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-named PropertyChanging args for this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _BankID;
		
		private string _Name;
		
		private string _Code;
		
		private bool _Integration;
		
		private bool _Charge;
		
		private System.Nullable<bool> _state;
		
		/// <summary>
		/// Backing field for the nullable id column. It is independent of _BankID and is never
		/// filled in by the database on insert.
		/// </summary>
		private System.Nullable<int> _id;
		public Bank()
		{
		}
		
		/// <summary>
		/// Identity key. A new Bank holds 0 until SubmitChanges inserts it and AutoSync copies the
		/// assigned value back.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BankID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int BankID
		{
			get
			{
				return this._BankID;
			}
			set
			{
				if ((this._BankID != value))
				{
					this.SendPropertyChanging();
					this._BankID = value;
					this.SendPropertyChanged("BankID");
				}
			}
		}
		
		/// <summary>
		/// Declared NOT NULL with CanBeNull=false, yet the setter accepts null. A Bank left without
		/// a Name is rejected only by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(MAX)")]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to bool, so Integration and Charge are inserted as 0 unless set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Integration", DbType="Bit NOT NULL")]
		public bool Integration
		{
			get
			{
				return this._Integration;
			}
			set
			{
				if ((this._Integration != value))
				{
					this.SendPropertyChanging();
					this._Integration = value;
					this.SendPropertyChanged("Integration");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Charge", DbType="Bit NOT NULL")]
		public bool Charge
		{
			get
			{
				return this._Charge;
			}
			set
			{
				if ((this._Charge != value))
				{
					this.SendPropertyChanging();
					this._Charge = value;
					this.SendPropertyChanged("Charge");
				}
			}
		}
		
		/// <summary>
		/// Nullable bit, so null, false and true are three distinct stored states.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_state", DbType="Bit")]
		public System.Nullable<bool> state
		{
			get
			{
				return this._state;
			}
			set
			{
				if ((this._state != value))
				{
					this.SendPropertyChanging();
					this._state = value;
					this.SendPropertyChanged("state");
				}
			}
		}
		
		/// <summary>
		/// This is not the primary key. A new Bank keeps null here unless the caller assigns it,
		/// and the database does not generate it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="Int")]
		public System.Nullable<int> id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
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
		
		/// <summary>
		/// Passes the property name from the setter so listeners can tell which column changed.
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
