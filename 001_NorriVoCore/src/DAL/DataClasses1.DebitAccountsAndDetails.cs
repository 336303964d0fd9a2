/*
 * Defines LINQ to SQL entity classes for five tables: DebitAccount,
 * gim_empresasclientes_DetalleCobroAdicional, gim_planes_usuario_especiales_Detalle,
 * AccountDebitAccount and gim_ModCom_Categoria_Campanias_CRM. A DataContext reads the Table and
 * Column attributes to map each class to its table, each property to its column and each private
 * field to its storage. Each setter compares the new value with the stored one, raises
 * PropertyChanging, writes the field, then raises PropertyChanged with the property name. That
 * order lets the DataContext's change tracker copy the original values before the first write and
 * later send only changed columns in an UPDATE. No AssociationAttribute is declared, so
 * DebitAccount.AccountDebitAccountID and AccountDebitAccount.AccountDebitAccountID share a name
 * and a type but give no navigation between the two objects.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Data.Linq.SqlClient;

namespace NorriVo.Core.DAL
{
	/// <summary>
	/// Maps one row of dbo.DebitAccount. When the DataContext loads a row, it writes through the
	/// Storage fields named in each Column attribute rather than through the setters, so loading
	/// raises no change events and nothing counts as modified.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DebitAccount")]
	public class DebitAccount : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single instance is shared by every DebitAccount, and its property name is empty.
		/// Handlers of PropertyChanging therefore learn only that this object is about to change,
		/// not which member. This is enough for the LINQ to SQL tracker, which copies the whole
		/// object when the first notice arrives.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the identity key. It stays 0 on a new instance until an insert is
		/// submitted.
		/// </summary>
		private int _DebitAccountID;
		
		private int _cdgimnasio;
		
		private string _ClientID;
		
		private int _PlanID;
		
		private int _BranchID;
		
		private System.DateTime _CreationDate;
		
		private string _CreationUser;
		
		private string _State;
		
		private int _AccountDebitAccountID;
		
		private System.Nullable<System.DateTime> _ModifyDate;
		
		private string _ModifyUser;
		
		private bool _Active;
		
		private string _ReferenceCollect;

        private string _strCodigoPromoActividad;
        private string _strCodigoPromoConvenio;
        private string _strCodigoPromoCampana;

		/// <summary>
		/// A public parameterless constructor is needed because the DataContext builds instances
		/// itself when it materializes query results, then fills the fields.
		/// </summary>
		public DebitAccount()
		{
		}
		
		/// <summary>
		/// IsDbGenerated together with AutoSync.OnInsert means SQL Server assigns this value during
		/// the INSERT, and LINQ to SQL reads it back into _DebitAccountID after SubmitChanges. A
		/// value set here before inserting is not sent to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DebitAccountID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int DebitAccountID
		{
			get
			{
				return this._DebitAccountID;
			}
			set
			{
				// The equality guard keeps a setter that is given the value it already holds from
				// raising either event. For example, setting DebitAccountID to 5 when it is
				// already 5 does nothing.
				if ((this._DebitAccountID != value))
				{
					this.SendPropertyChanging();
					this._DebitAccountID = value;
					this.SendPropertyChanged("DebitAccountID");
				}
			}
		}
		
		/// <summary>
		/// cdgimnasio is an ordinary NOT NULL int here. In two of the other classes below, the same
		/// name is part of the composite primary key.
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
		/// The column is NOT NULL and CanBeNull is false, but the setter accepts null like any C#
		/// string. A null must be replaced before the row is submitted, or the database refuses it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClientID", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string ClientID
		{
			get
			{
				return this._ClientID;
			}
			set
			{
				// For strings, != compares contents with ordinal, case-sensitive rules, so
				// changing "abc" to "ABC" counts as a change and raises both events.
				if ((this._ClientID != value))
				{
					this.SendPropertyChanging();
					this._ClientID = value;
					this.SendPropertyChanged("ClientID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PlanID", DbType="Int NOT NULL")]
		public int PlanID
		{
			get
			{
				return this._PlanID;
			}
			set
			{
				if ((this._PlanID != value))
				{
					this.SendPropertyChanging();
					this._PlanID = value;
					this.SendPropertyChanged("PlanID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BranchID", DbType="Int NOT NULL")]
		public int BranchID
		{
			get
			{
				return this._BranchID;
			}
			set
			{
				if ((this._BranchID != value))
				{
					this.SendPropertyChanging();
					this._BranchID = value;
					this.SendPropertyChanged("BranchID");
				}
			}
		}
		
		/// <summary>
		/// The property is a non-nullable DateTime. An instance never assigned here holds
		/// DateTime.MinValue, 0001-01-01, which is earlier than SQL DateTime's lowest value,
		/// 1753-01-01, so inserting it fails unless a real date is set first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreationDate
		{
			get
			{
				return this._CreationDate;
			}
			set
			{
				if ((this._CreationDate != value))
				{
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationUser", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string CreationUser
		{
			get
			{
				return this._CreationUser;
			}
			set
			{
				if ((this._CreationUser != value))
				{
					this.SendPropertyChanging();
					this._CreationUser = value;
					this.SendPropertyChanged("CreationUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_State", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string State
		{
			get
			{
				return this._State;
			}
			set
			{
				if ((this._State != value))
				{
					this.SendPropertyChanging();
					this._State = value;
					this.SendPropertyChanged("State");
				}
			}
		}
		
		/// <summary>
		/// Holds an int that matches the name of AccountDebitAccount's identity key. Nothing in
		/// this class checks that such an account row exists.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountDebitAccountID", DbType="Int NOT NULL")]
		public int AccountDebitAccountID
		{
			get
			{
				return this._AccountDebitAccountID;
			}
			set
			{
				if ((this._AccountDebitAccountID != value))
				{
					this.SendPropertyChanging();
					this._AccountDebitAccountID = value;
					this.SendPropertyChanged("AccountDebitAccountID");
				}
			}
		}
		
		/// <summary>
		/// Nullable, unlike CreationDate, so a row can exist without a modification date. The
		/// lifted != treats null and null as equal and null and any date as different, so clearing
		/// a set date raises the events, while setting null again does not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifyDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ModifyDate
		{
			get
			{
				return this._ModifyDate;
			}
			set
			{
				if ((this._ModifyDate != value))
				{
					this.SendPropertyChanging();
					this._ModifyDate = value;
					this.SendPropertyChanged("ModifyDate");
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(MAX) with no length limit, paired with ModifyDate. Setting one does not
		/// set the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifyUser", DbType="VarChar(MAX)")]
		public string ModifyUser
		{
			get
			{
				return this._ModifyUser;
			}
			set
			{
				if ((this._ModifyUser != value))
				{
					this.SendPropertyChanging();
					this._ModifyUser = value;
					this.SendPropertyChanged("ModifyUser");
				}
			}
		}
		
		/// <summary>
		/// Maps to a SQL Bit. A new instance starts as false, so a row inserted without setting
		/// this is stored as inactive.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Active", DbType="Bit NOT NULL")]
		public bool Active
		{
			get
			{
				return this._Active;
			}
			set
			{
				if ((this._Active != value))
				{
					this.SendPropertyChanging();
					this._Active = value;
					this.SendPropertyChanged("Active");
				}
			}
		}
		
		/// <summary>
		/// Optional text column. Unlike ClientID, it may be left null on insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReferenceCollect", DbType="VarChar(MAX)")]
		public string ReferenceCollect
		{
			get
			{
				return this._ReferenceCollect;
			}
			set
			{
				if ((this._ReferenceCollect != value))
				{
					this.SendPropertyChanging();
					this._ReferenceCollect = value;
					this.SendPropertyChanged("ReferenceCollect");
				}
			}
		}
		/// <summary>
		/// The three promo-code columns that follow are optional VarChar(MAX) values and are
		/// independent of one another. Any of them may be null, and nothing here relates them to
		/// PlanID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strCodigoPromoActividad", DbType="VarChar(MAX)")]
		public string strCodigoPromoActividad
		{
			get
			{
				return this._strCodigoPromoActividad;
			}
			set
			{
				if ((this._strCodigoPromoActividad != value))
				{
					this.SendPropertyChanging();
					this._strCodigoPromoActividad = value;
					this.SendPropertyChanged("strCodigoPromoActividad");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_strCodigoPromoConvenio", DbType = "VarChar(MAX)")]
		public string strCodigoPromoConvenio
		{
			get
			{
				return this._strCodigoPromoConvenio;
			}
			set
			{
				if ((this._strCodigoPromoConvenio != value))
				{
					this.SendPropertyChanging();
					this._strCodigoPromoConvenio = value;
					this.SendPropertyChanged("strCodigoPromoConvenio");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_strCodigoPromoCampana", DbType = "VarChar(MAX)")]
		public string strCodigoPromoCampana
		{
			get
			{
                return this._strCodigoPromoCampana;
			}
			set
			{
                if ((this._strCodigoPromoCampana != value))
				{
					this.SendPropertyChanging();
                    this._strCodigoPromoCampana = value;
                    this.SendPropertyChanged("strCodigoPromoCampana");
				}
			}
		}
		/// <summary>
		/// The DataContext subscribes to this event on tracked instances. Code that edits fields
		/// directly, bypassing the setters, would escape change tracking.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the field holds the new value, so handlers that read the property see the
		/// updated state.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Must run before the field is written. If a subclass overrides it and skips raising the
		/// event, the tracker never copies the original values, and the change can be missed on
		/// SubmitChanges.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new PropertyChangedEventArgs is built on each call because, unlike the changing
		/// notice, it carries the property's name.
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
	/// Maps dbo.gim_empresasclientes_DetalleCobroAdicional. Its primary key has three parts:
	/// FKstrNit, FKcodigoCobro and cdgimnasio. None of them is generated by the database, so the
	/// caller must set all three before inserting. Two instances with the same three values
	/// identify the same row.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_empresasclientes_DetalleCobroAdicional")]
	public class gim_empresasclientes_DetalleCobroAdicional : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Part of the composite key. The column allows at most 50 characters.
		/// </summary>
		private string _FKstrNit;
		
		/// <summary>
		/// Key part with no default. A new instance carries 0 until it is assigned.
		/// </summary>
		private int _FKcodigoCobro;
		
		private int _cdgimnasio;
		
		private System.Nullable<System.DateTime> _FechaCreacion;
		
		/// <summary>
		/// NOT NULL VarChar(50) with no default in this class. An insert needs it set to a non-null
		/// string.
		/// </summary>
		private string _bits_replica;
		
		public gim_empresasclientes_DetalleCobroAdicional()
		{
		}
		
		/// <summary>
		/// Because this member defines the row's identity, LINQ to SQL refuses to submit a change
		/// to it on an instance it is already tracking. To change the key, delete the row and
		/// insert a new one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKstrNit", DbType="VarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string FKstrNit
		{
			get
			{
				return this._FKstrNit;
			}
			set
			{
				if ((this._FKstrNit != value))
				{
					this.SendPropertyChanging();
					this._FKstrNit = value;
					this.SendPropertyChanged("FKstrNit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKcodigoCobro", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int FKcodigoCobro
		{
			get
			{
				return this._FKcodigoCobro;
			}
			set
			{
				if ((this._FKcodigoCobro != value))
				{
					this.SendPropertyChanging();
					this._FKcodigoCobro = value;
					this.SendPropertyChanged("FKcodigoCobro");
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
		/// Optional creation timestamp. It is nullable, so an insert that omits it sends NULL
		/// rather than DateTime.MinValue.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaCreacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> FechaCreacion
		{
			get
			{
				return this._FechaCreacion;
			}
			set
			{
				if ((this._FechaCreacion != value))
				{
					this.SendPropertyChanging();
					this._FechaCreacion = value;
					this.SendPropertyChanged("FechaCreacion");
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
		
		/// <summary>
		/// Both events, and the two methods that raise them, repeat the pattern described for
		/// DebitAccount. A setter raises PropertyChanging with an empty name and then
		/// PropertyChanged with its own name.
		/// </summary>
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
	/// Maps dbo.gim_planes_usuario_especiales_Detalle. Its primary key has six columns: id,
	/// cdgimnasio, Codigo_producto, Numero_Cortesia_Abonado, intSucursal and intCodigo_DIAN. Only
	/// id is filled in by the database. The other five must be set by the caller, and a change to
	/// any of them on a tracked instance is refused when submitting.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_planes_usuario_especiales_Detalle")]
	public class gim_planes_usuario_especiales_Detalle : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity column that is also one part of the composite key. It reads 0 until an insert
		/// is submitted and the generated value is synced back.
		/// </summary>
		private int _id;
		
		private int _cdgimnasio;
		
		private int _Codigo_producto;
		
		/// <summary>
		/// The only optional text column besides none here. It may be null, while bits_replica may
		/// not.
		/// </summary>
		private string _Tipo_producto;
		
		private int _Numero_Cortesia_Abonado;
		
		private int _intSucursal;
		
		private int _intCodigo_DIAN;
		
		/// <summary>
		/// The money-related columns below are stored exactly as assigned: ValorUnitario, Subtotal,
		/// Total_Descuento, Iva_Venta and Total. This class does not derive any of them from the
		/// others or from porcentajeIva or porcentajeDescuento, so code that changes one must also
		/// update the dependent ones.
		/// </summary>
		private System.Nullable<double> _ValorUnitario;
		
		/// <summary>
		/// Nullable quantity. A null here is different from 0, and the lifted != raises the events
		/// when moving between null and 0.
		/// </summary>
		private System.Nullable<int> _cantidad_venta;
		
		/// <summary>
		/// Percentages are whole ints, so a fractional rate such as 19.5 cannot be stored in this
		/// column.
		/// </summary>
		private int _porcentajeIva;
		
		/// <summary>
		/// SQL Float maps to an 8-byte double. Under double equality, assigning NaN always passes
		/// the guard, because NaN != NaN is true, while assigning 0.0 when the value is -0.0 raises
		/// nothing, because they compare equal.
		/// </summary>
		private double _Subtotal;
		
		private int _porcentajeDescuento;
		
		private double _Total_Descuento;
		
		/// <summary>
		/// Unlike Subtotal and Total, this tax amount is nullable and may be left unset.
		/// </summary>
		private System.Nullable<double> _Iva_Venta;
		
		private double _Total;
		
		private string _bits_replica;
		
		public gim_planes_usuario_especiales_Detalle()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Codigo_producto", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Codigo_producto
		{
			get
			{
				return this._Codigo_producto;
			}
			set
			{
				if ((this._Codigo_producto != value))
				{
					this.SendPropertyChanging();
					this._Codigo_producto = value;
					this.SendPropertyChanged("Codigo_producto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tipo_producto", DbType="VarChar(MAX)")]
		public string Tipo_producto
		{
			get
			{
				return this._Tipo_producto;
			}
			set
			{
				if ((this._Tipo_producto != value))
				{
					this.SendPropertyChanging();
					this._Tipo_producto = value;
					this.SendPropertyChanged("Tipo_producto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Numero_Cortesia_Abonado", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Numero_Cortesia_Abonado
		{
			get
			{
				return this._Numero_Cortesia_Abonado;
			}
			set
			{
				if ((this._Numero_Cortesia_Abonado != value))
				{
					this.SendPropertyChanging();
					this._Numero_Cortesia_Abonado = value;
					this.SendPropertyChanged("Numero_Cortesia_Abonado");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCodigo_DIAN", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intCodigo_DIAN
		{
			get
			{
				return this._intCodigo_DIAN;
			}
			set
			{
				if ((this._intCodigo_DIAN != value))
				{
					this.SendPropertyChanging();
					this._intCodigo_DIAN = value;
					this.SendPropertyChanged("intCodigo_DIAN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValorUnitario", DbType="Float")]
		public System.Nullable<double> ValorUnitario
		{
			get
			{
				return this._ValorUnitario;
			}
			set
			{
				if ((this._ValorUnitario != value))
				{
					this.SendPropertyChanging();
					this._ValorUnitario = value;
					this.SendPropertyChanged("ValorUnitario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cantidad_venta", DbType="Int")]
		public System.Nullable<int> cantidad_venta
		{
			get
			{
				return this._cantidad_venta;
			}
			set
			{
				if ((this._cantidad_venta != value))
				{
					this.SendPropertyChanging();
					this._cantidad_venta = value;
					this.SendPropertyChanged("cantidad_venta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_porcentajeIva", DbType="Int NOT NULL")]
		public int porcentajeIva
		{
			get
			{
				return this._porcentajeIva;
			}
			set
			{
				if ((this._porcentajeIva != value))
				{
					this.SendPropertyChanging();
					this._porcentajeIva = value;
					this.SendPropertyChanged("porcentajeIva");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subtotal", DbType="Float NOT NULL")]
		public double Subtotal
		{
			get
			{
				return this._Subtotal;
			}
			set
			{
				if ((this._Subtotal != value))
				{
					this.SendPropertyChanging();
					this._Subtotal = value;
					this.SendPropertyChanged("Subtotal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_porcentajeDescuento", DbType="Int NOT NULL")]
		public int porcentajeDescuento
		{
			get
			{
				return this._porcentajeDescuento;
			}
			set
			{
				if ((this._porcentajeDescuento != value))
				{
					this.SendPropertyChanging();
					this._porcentajeDescuento = value;
					this.SendPropertyChanged("porcentajeDescuento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Total_Descuento", DbType="Float NOT NULL")]
		public double Total_Descuento
		{
			get
			{
				return this._Total_Descuento;
			}
			set
			{
				if ((this._Total_Descuento != value))
				{
					this.SendPropertyChanging();
					this._Total_Descuento = value;
					this.SendPropertyChanged("Total_Descuento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Iva_Venta", DbType="Float")]
		public System.Nullable<double> Iva_Venta
		{
			get
			{
				return this._Iva_Venta;
			}
			set
			{
				if ((this._Iva_Venta != value))
				{
					this.SendPropertyChanging();
					this._Iva_Venta = value;
					this.SendPropertyChanged("Iva_Venta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Total", DbType="Float NOT NULL")]
		public double Total
		{
			get
			{
				return this._Total;
			}
			set
			{
				if ((this._Total != value))
				{
					this.SendPropertyChanging();
					this._Total = value;
					this.SendPropertyChanged("Total");
				}
			}
		}
		
		/// <summary>
		/// Required NOT NULL string of at most 50 characters, the same as in
		/// gim_empresasclientes_DetalleCobroAdicional.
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
	/// Maps dbo.AccountDebitAccount, which stores the holder, bank, account type and account number
	/// for a client. Its identity key is the value that DebitAccount.AccountDebitAccountID holds.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AccountDebitAccount")]
	public class AccountDebitAccount : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name arguments for PropertyChanging, reused by every instance of this
		/// class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _AccountDebitAccountID;
		
		/// <summary>
		/// Required string. This class keeps its own copy of the client identifier, and nothing
		/// here ties it to the ClientID of a matching DebitAccount.
		/// </summary>
		private string _ClientID;
		
		private string _HolderID;
		
		private string _HolderName;
		
		/// <summary>
		/// Both BankID and AccountType are plain ints. Which values are valid is not defined or
		/// checked in this class.
		/// </summary>
		private int _BankID;
		
		private int _AccountType;
		
		/// <summary>
		/// Kept as a string rather than a number, so leading zeros and non-digit characters are
		/// stored unchanged.
		/// </summary>
		private string _AccountNumber;
		
		private string _State;
		
		/// <summary>
		/// Non-nullable. As with DebitAccount.CreationDate, leaving it at DateTime.MinValue makes
		/// an insert fail the SQL DateTime range check.
		/// </summary>
		private System.DateTime _DateCreation;
		
		private string _User;
		
		private bool _Active;
		
		private System.Nullable<System.DateTime> _DateModify;
		
		private string _UserModify;
		
		private int _cdgimnasio;
		
		private string _Reference;
		
		/// <summary>
		/// Optional identifier-type code. Unlike HolderID, which must not be null, this may stay
		/// null.
		/// </summary>
		private System.Nullable<int> _holderIdType;

        /// <summary>
        /// Optional column that is separate from ClientID. Both may hold different values, and
        /// neither is filled from the other here.
        /// </summary>
        private string _ClientID_Autoregistro;

		public AccountDebitAccount()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountDebitAccountID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int AccountDebitAccountID
		{
			get
			{
				return this._AccountDebitAccountID;
			}
			set
			{
				if ((this._AccountDebitAccountID != value))
				{
					this.SendPropertyChanging();
					this._AccountDebitAccountID = value;
					this.SendPropertyChanged("AccountDebitAccountID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClientID", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string ClientID
		{
			get
			{
				return this._ClientID;
			}
			set
			{
				if ((this._ClientID != value))
				{
					this.SendPropertyChanging();
					this._ClientID = value;
					this.SendPropertyChanged("ClientID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HolderID", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string HolderID
		{
			get
			{
				return this._HolderID;
			}
			set
			{
				if ((this._HolderID != value))
				{
					this.SendPropertyChanging();
					this._HolderID = value;
					this.SendPropertyChanged("HolderID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HolderName", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string HolderName
		{
			get
			{
				return this._HolderName;
			}
			set
			{
				if ((this._HolderName != value))
				{
					this.SendPropertyChanging();
					this._HolderName = value;
					this.SendPropertyChanged("HolderName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BankID", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountType", DbType="Int NOT NULL")]
		public int AccountType
		{
			get
			{
				return this._AccountType;
			}
			set
			{
				if ((this._AccountType != value))
				{
					this.SendPropertyChanging();
					this._AccountType = value;
					this.SendPropertyChanged("AccountType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountNumber", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string AccountNumber
		{
			get
			{
				return this._AccountNumber;
			}
			set
			{
				if ((this._AccountNumber != value))
				{
					this.SendPropertyChanging();
					this._AccountNumber = value;
					this.SendPropertyChanged("AccountNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_State", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string State
		{
			get
			{
				return this._State;
			}
			set
			{
				if ((this._State != value))
				{
					this.SendPropertyChanging();
					this._State = value;
					this.SendPropertyChanged("State");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreation", DbType="DateTime NOT NULL")]
		public System.DateTime DateCreation
		{
			get
			{
				return this._DateCreation;
			}
			set
			{
				if ((this._DateCreation != value))
				{
					this.SendPropertyChanging();
					this._DateCreation = value;
					this.SendPropertyChanged("DateCreation");
				}
			}
		}
		
		/// <summary>
		/// Name="[User]" puts the column name in brackets because USER is a reserved word in T-SQL.
		/// Without the brackets, the SQL that LINQ to SQL generates for this column would not
		/// parse.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[User]", Storage="_User", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string User
		{
			get
			{
				return this._User;
			}
			set
			{
				if ((this._User != value))
				{
					this.SendPropertyChanging();
					this._User = value;
					this.SendPropertyChanged("User");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Active", DbType="Bit NOT NULL")]
		public bool Active
		{
			get
			{
				return this._Active;
			}
			set
			{
				if ((this._Active != value))
				{
					this.SendPropertyChanging();
					this._Active = value;
					this.SendPropertyChanged("Active");
				}
			}
		}
		
		/// <summary>
		/// Nullable counterpart of DateCreation, paired with UserModify. This class sets neither
		/// automatically when other properties change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateModify", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateModify
		{
			get
			{
				return this._DateModify;
			}
			set
			{
				if ((this._DateModify != value))
				{
					this.SendPropertyChanging();
					this._DateModify = value;
					this.SendPropertyChanged("DateModify");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserModify", DbType="VarChar(MAX)")]
		public string UserModify
		{
			get
			{
				return this._UserModify;
			}
			set
			{
				if ((this._UserModify != value))
				{
					this.SendPropertyChanging();
					this._UserModify = value;
					this.SendPropertyChanged("UserModify");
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
		/// Optional reference text, distinct from DebitAccount.ReferenceCollect. The two are stored
		/// in different tables and are not linked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reference", DbType="VarChar(MAX)")]
		public string Reference
		{
			get
			{
				return this._Reference;
			}
			set
			{
				if ((this._Reference != value))
				{
					this.SendPropertyChanging();
					this._Reference = value;
					this.SendPropertyChanged("Reference");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_holderIdType", DbType="Int")]
		public System.Nullable<int> holderIdType
		{
			get
			{
				return this._holderIdType;
			}
			set
			{
				if ((this._holderIdType != value))
				{
					this.SendPropertyChanging();
					this._holderIdType = value;
					this.SendPropertyChanged("holderIdType");
				}
			}
		}

        /// <summary>
        /// Mapped like the other optional strings, with the same change-notification pattern,
        /// though indented with spaces instead of tabs.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ClientID_Autoregistro", DbType = "VarChar(MAX)")]
        public string ClientID_Autoregistro
        {
            get
            {
                return this._ClientID_Autoregistro;
            }
            set
            {
                if ((this._ClientID_Autoregistro != value))
                {
                    this.SendPropertyChanging();
                    this._ClientID_Autoregistro = value;
                    this.SendPropertyChanged("ClientID_Autoregistro");
                }
            }
        }
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raising this before each write is what lets SubmitChanges compare old and new values.
		/// For example, after HolderName changes from "A" to "B", only that column appears in the
		/// UPDATE.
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

	/// <summary>
	/// Maps dbo.gim_ModCom_Categoria_Campanias_CRM, a small lookup row that holds a description and
	/// an optional creation date for each cdgimnasio value.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_ModCom_Categoria_Campanias_CRM")]
	public class gim_ModCom_Categoria_Campanias_CRM : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _cdgimnasio;
		
		private string _descripcion;
		
		private System.Nullable<System.DateTime> _fechacreacion;

		public gim_ModCom_Categoria_Campanias_CRM()
		{
		}

		/// <summary>
		/// Sole primary key, assigned by SQL Server on insert and copied back after SubmitChanges.
		/// Here, unlike gim_planes_usuario_especiales_Detalle, cdgimnasio is not part of the key,
		/// so two rows may share it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public int id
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
		/// Nullable VarChar(MAX), so a category can be inserted with no description.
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
		/// Optional timestamp. Note the lower-case name, which differs from FechaCreacion in
		/// gim_empresasclientes_DetalleCobroAdicional.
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
		/// Raised after the field is written, with the property name passed by the setter. Those
		/// names must match the property names exactly, or binding code that listens by name will
		/// miss the update.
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
