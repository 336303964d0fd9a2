/*
 * Maps six SQL Server tables to LINQ to SQL entity classes, with one class per table and one
 * property per column. Each property keeps its value in a private backing field, and the Column
 * attribute names that field as its Storage. When LINQ to SQL loads a row, it writes the fields
 * directly, so setters and their events do not run during materialization. Four of the classes
 * (gim_seguimiento, gim_servicio_comf, gim_sexos and gim_sub_tipo_gasto) implement
 * INotifyPropertyChanging and INotifyPropertyChanged and raise both events around every real
 * change. The other two (gim_saldos and gim_seguridad) have plain properties and mark no primary
 * key.
 */
namespace NorriVo.Core.DAL {
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    
    /// <summary>
    /// No column here sets IsPrimaryKey, and LINQ to SQL refuses create, update and delete
    /// operations on a mapping without a primary key. Rows of dbo.gim_saldos can therefore only be
    /// read through this class. It also has no change-notification interfaces, so setters only
    /// store the value.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_saldos")]
    public class gim_saldos
    {
        
        /// <summary>
        /// Backs a non-nullable int column (Int NOT NULL), so a freshly constructed object holds 0
        /// here until it is assigned. Despite the NOT NULL column, it is not declared as a key.
        /// </summary>
        private int _sal_numero;
        
        /// <summary>
        /// SQL Float maps to a nullable double, so a database NULL comes through as null rather
        /// than 0. Values are binary floating point, so whole numbers compare exactly, but
        /// fractional ones may not.
        /// </summary>
        private System.Nullable<double> _sal_identifi_cliente;
        
        private System.Nullable<int> _sal_valor;
        
        /// <summary>
        /// SmallDateTime holds only whole minutes, within the years 1900 to 2079. Any seconds in a
        /// value read back are always zero.
        /// </summary>
        private System.Nullable<System.DateTime> _sal_fecha_saldo;
        
        private string _sal_descripcion;
        
        private System.Nullable<System.DateTime> _sal_fecha_pago;
        
        private bool _sal_debe;
        
        private System.Nullable<double> _sal_usuario_recibe;
        
        private bool _sal_modificado;
        
        private System.Nullable<int> _sal_sede;
        
        private System.Nullable<int> _sal_intfkSucursal;
        
        /// <summary>
        /// LINQ to SQL needs a parameterless constructor to create instances while materializing
        /// query results. Every field keeps its default: null for strings and nullables, 0 for
        /// ints, false for bools.
        /// </summary>
        public gim_saldos()
        {
        }
        
        /// <summary>
        /// Storage points LINQ to SQL at the private field. Loading and change comparison use the
        /// field, not this property.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sal_numero", DbType="Int NOT NULL")]
        public int sal_numero
        {
            get
            {
                return this._sal_numero;
            }
            set
            {
                // Assigning the current value is a no-op. With no notification in this class, the
                // check only skips a redundant write.
                if ((this._sal_numero != value))
                {
                    this._sal_numero = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sal_identifi_cliente", DbType="Float")]
        public System.Nullable<double> sal_identifi_cliente
        {
            get
            {
                return this._sal_identifi_cliente;
            }
            set
            {
                if ((this._sal_identifi_cliente != value))
                {
                    this._sal_identifi_cliente = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sal_valor", DbType="Int")]
        public System.Nullable<int> sal_valor
        {
            get
            {
                return this._sal_valor;
            }
            set
            {
                if ((this._sal_valor != value))
                {
                    this._sal_valor = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sal_fecha_saldo", DbType="SmallDateTime")]
        public System.Nullable<System.DateTime> sal_fecha_saldo
        {
            get
            {
                return this._sal_fecha_saldo;
            }
            set
            {
                if ((this._sal_fecha_saldo != value))
                {
                    this._sal_fecha_saldo = value;
                }
            }
        }
        
        /// <summary>
        /// The column is NVarChar(50), but the property does not check length. A longer string is
        /// only rejected by SQL Server, if a write were ever attempted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sal_descripcion", DbType="NVarChar(50)")]
        public string sal_descripcion
        {
            get
            {
                return this._sal_descripcion;
            }
            set
            {
                if ((this._sal_descripcion != value))
                {
                    this._sal_descripcion = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sal_fecha_pago", DbType="SmallDateTime")]
        public System.Nullable<System.DateTime> sal_fecha_pago
        {
            get
            {
                return this._sal_fecha_pago;
            }
            set
            {
                if ((this._sal_fecha_pago != value))
                {
                    this._sal_fecha_pago = value;
                }
            }
        }
        
        /// <summary>
        /// Bit NOT NULL maps to a plain bool, so there is no null state. A new object reads false.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sal_debe", DbType="Bit NOT NULL")]
        public bool sal_debe
        {
            get
            {
                return this._sal_debe;
            }
            set
            {
                if ((this._sal_debe != value))
                {
                    this._sal_debe = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sal_usuario_recibe", DbType="Float")]
        public System.Nullable<double> sal_usuario_recibe
        {
            get
            {
                return this._sal_usuario_recibe;
            }
            set
            {
                if ((this._sal_usuario_recibe != value))
                {
                    this._sal_usuario_recibe = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sal_modificado", DbType="Bit NOT NULL")]
        public bool sal_modificado
        {
            get
            {
                return this._sal_modificado;
            }
            set
            {
                if ((this._sal_modificado != value))
                {
                    this._sal_modificado = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sal_sede", DbType="Int")]
        public System.Nullable<int> sal_sede
        {
            get
            {
                return this._sal_sede;
            }
            set
            {
                if ((this._sal_sede != value))
                {
                    this._sal_sede = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sal_intfkSucursal", DbType="Int")]
        public System.Nullable<int> sal_intfkSucursal
        {
            get
            {
                return this._sal_intfkSucursal;
            }
            set
            {
                if ((this._sal_intfkSucursal != value))
                {
                    this._sal_intfkSucursal = value;
                }
            }
        }
    }

    /// <summary>
    /// Audit-style rows keyed on the pair (seg_consecutivo, cdgimnasio). Because the class raises
    /// PropertyChanging, the DataContext can wait until the first change of an object to copy its
    /// original values, instead of copying every loaded row.
    /// </summary>
    [Table(Name = "dbo.gim_seguimiento")]
    public class gim_seguimiento : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared, static, read-only-in-practice args instance with an empty property name is
        /// reused for every PropertyChanging event on every instance. Listeners are told that the
        /// object is about to change, not which member.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        /// <summary>
        /// Filled by SQL Server as an IDENTITY value. Before an insert it holds whatever was
        /// assigned, normally 0.
        /// </summary>
        private int _seg_consecutivo;
        private System.Nullable<System.DateTime> _seg_fecha;
        private System.Nullable<System.DateTime> _seg_hora;
        private string _seg_proceso;
        private string _seg_idafectado;
        private string _seg_tabla_afectada;
        private string _seg_usuario;
        private string _seg_maquina;
        private string _seg_pantalla;
        /// <summary>
        /// Nullable bit, so it has three states: null, false and true.
        /// </summary>
        private System.Nullable<bool> _bool_modificado_replica;
        /// <summary>
        /// Second half of the composite primary key. Being a non-nullable int, it defaults to 0 if
        /// never set before insert.
        /// </summary>
        private int _cdgimnasio;

        public gim_seguimiento()
        {
        }

        /// <summary>
        /// IsDbGenerated makes LINQ to SQL leave this column out of the INSERT. AutoSync.OnInsert
        /// then reads the generated value back into _seg_consecutivo. For example, an object
        /// inserted with 0 here may hold 57 after SubmitChanges, and that write goes through the
        /// field, not this setter.
        /// </summary>
        [Column(Storage = "_seg_consecutivo", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int seg_consecutivo
        {
            get
            {
                return _seg_consecutivo;
            }
            set
            {
                // Order matters here. PropertyChanging fires before the field is overwritten, so a
                // change tracker can still capture the old value. PropertyChanged fires after, so
                // listeners read the new one. Equal values raise neither event.
                if (_seg_consecutivo != value)
                {
                    this.SendPropertyChanging();
                    this._seg_consecutivo = value;
                    this.SendPropertyChanged("seg_consecutivo");
                }
            }
        }

        [Column(Storage = "_seg_fecha", DbType = "DateTime")]
        public System.Nullable<System.DateTime> seg_fecha
        {
            get
            {
                return _seg_fecha;
            }
            set
            {
                // The != on Nullable<DateTime> is lifted. null versus null counts as equal, so
                // nothing fires. null versus a date counts as different, so both events fire. Two
                // equal dates compare by value.
                if (_seg_fecha != value)
                {
                    this.SendPropertyChanging();
                    this._seg_fecha = value;
                    this.SendPropertyChanged("seg_fecha");
                }
            }
        }

        [Column(Storage = "_seg_hora", DbType = "DateTime")]
        public System.Nullable<System.DateTime> seg_hora
        {
            get
            {
                return _seg_hora;
            }
            set
            {
                if (_seg_hora != value)
                {
                    this.SendPropertyChanging();
                    this._seg_hora = value;
                    this.SendPropertyChanged("seg_hora");
                }
            }
        }

        /// <summary>
        /// The column is NOT NULL and CanBeNull is false, so this string must be set before the
        /// object is inserted. A null left here makes the insert fail. String != compares contents,
        /// not references.
        /// </summary>
        [Column(Storage = "_seg_proceso", DbType = "VarChar(MAX) NOT NULL", CanBeNull = false)]
        public string seg_proceso
        {
            get
            {
                return _seg_proceso;
            }
            set
            {
                if (_seg_proceso != value)
                {
                    this.SendPropertyChanging();
                    this._seg_proceso = value;
                    this.SendPropertyChanged("seg_proceso");
                }
            }
        }

        /// <summary>
        /// VarChar(8000) is the longest fixed varchar. Text past that length fails at SQL Server
        /// when the row is written.
        /// </summary>
        [Column(Storage = "_seg_idafectado", DbType = "VarChar(8000)")]
        public string seg_idafectado
        {
            get
            {
                return _seg_idafectado;
            }
            set
            {
                if (_seg_idafectado != value)
                {
                    this.SendPropertyChanging();
                    this._seg_idafectado = value;
                    this.SendPropertyChanged("seg_idafectado");
                }
            }
        }

        [Column(Storage = "_seg_tabla_afectada", DbType = "VarChar(500)")]
        public string seg_tabla_afectada
        {
            get
            {
                return _seg_tabla_afectada;
            }
            set
            {
                if (_seg_tabla_afectada != value)
                {
                    this.SendPropertyChanging();
                    this._seg_tabla_afectada = value;
                    this.SendPropertyChanged("seg_tabla_afectada");
                }
            }
        }

        [Column(Storage = "_seg_usuario", DbType = "VarChar(50)")]
        public string seg_usuario
        {
            get
            {
                return _seg_usuario;
            }
            set
            {
                if (_seg_usuario != value)
                {
                    this.SendPropertyChanging();
                    this._seg_usuario = value;
                    this.SendPropertyChanged("seg_usuario");
                }
            }
        }

        [Column(Storage = "_seg_maquina", DbType = "VarChar(100)")]
        public string seg_maquina
        {
            get
            {
                return _seg_maquina;
            }
            set
            {
                if (_seg_maquina != value)
                {
                    this.SendPropertyChanging();
                    this._seg_maquina = value;
                    this.SendPropertyChanged("seg_maquina");
                }
            }
        }

        [Column(Storage = "_seg_pantalla", DbType = "VarChar(100)")]
        public string seg_pantalla
        {
            get
            {
                return _seg_pantalla;
            }
            set
            {
                if (_seg_pantalla != value)
                {
                    this.SendPropertyChanging();
                    this._seg_pantalla = value;
                    this.SendPropertyChanged("seg_pantalla");
                }
            }
        }

        [Column(Storage = "_bool_modificado_replica", DbType = "Bit")]
        public System.Nullable<bool> bool_modificado_replica
        {
            get
            {
                return _bool_modificado_replica;
            }
            set
            {
                if (_bool_modificado_replica != value)
                {
                    this.SendPropertyChanging();
                    this._bool_modificado_replica = value;
                    this.SendPropertyChanged("bool_modificado_replica");
                }
            }
        }

        /// <summary>
        /// Together with seg_consecutivo, this column forms the primary key. LINQ to SQL identifies
        /// a row for update or delete by both values, and its identity cache also uses both.
        /// </summary>
        [Column(Storage = "_cdgimnasio", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int cdgimnasio
        {
            get
            {
                return _cdgimnasio;
            }
            set
            {
                if (_cdgimnasio != value)
                {
                    this.SendPropertyChanging();
                    this._cdgimnasio = value;
                    this.SendPropertyChanged("cdgimnasio");
                }
            }
        }

        /// <summary>
        /// LINQ to SQL subscribes to this event when the object is attached to a DataContext, and
        /// uses it to snapshot original values before the first modification.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when there are no subscribers. Otherwise it passes the shared empty-name
        /// args, so the event carries no property name.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Unlike the changing event, this one allocates new args on every call, carrying the
        /// property's name as written in each setter.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// All three columns are VarChar(100) NOT NULL strings, and none is marked as a key. As with
    /// gim_saldos, LINQ to SQL allows only reads of dbo.gim_seguridad through this class. Setters
    /// raise no events.
    /// </summary>
    [Table(Name = "dbo.gim_seguridad")]
    public class gim_seguridad
    {
        private string _strNumeroDias;

        private string _strFechaNext;

        private string _strConLic;

        public gim_seguridad()
        {
        }

        /// <summary>
        /// CanBeNull = false marks the column as non-nullable. Since the property is a string, null
        /// is still possible in memory, but a row read from the table always supplies a value.
        /// </summary>
        [Column(Storage = "_strNumeroDias", DbType = "VarChar(100) NOT NULL", CanBeNull = false)]
        public string strNumeroDias
        {
            get
            {
                return _strNumeroDias;
            }
            set
            {
                if (_strNumeroDias != value)
                {
                    this._strNumeroDias = value;
                }
            }
        }

        [Column(Storage = "_strFechaNext", DbType = "VarChar(100) NOT NULL", CanBeNull = false)]
        public string strFechaNext
        {
            get
            {
                return _strFechaNext;
            }
            set
            {
                if (_strFechaNext != value)
                {
                    this._strFechaNext = value;
                }
            }
        }

        [Column(Storage = "_strConLic", DbType = "VarChar(100) NOT NULL", CanBeNull = false)]
        public string strConLic
        {
            get
            {
                return _strConLic;
            }
            set
            {
                if (_strConLic != value)
                {
                    this._strConLic = value;
                }
            }
        }
    }

    /// <summary>
    /// The primary key is the pair (srv_codigo, cdgimnasio), and neither part is
    /// database-generated. Both must be set by the caller before insert, and the pair must be
    /// unique in the table.
    /// </summary>
    [Table(Name = "dbo.gim_servicio_comf")]
    public class gim_servicio_comf : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        private int _srv_codigo;
        private string _srv_descripcion;
        private System.Nullable<bool> _srv_modificado;
        /// <summary>
        /// Nullable VarChar(50) here, whereas the column of the same name in gim_sexos is NOT NULL.
        /// Code moving values between the two must allow for null.
        /// </summary>
        private string _bits_replica;
        private System.Nullable<bool> _srv_modificado_replica;
        private int _cdgimnasio;

        public gim_servicio_comf()
        {
        }

        /// <summary>
        /// A plain int key with no IDENTITY. The value assigned is the value stored.
        /// </summary>
        [Column(Storage = "_srv_codigo", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int srv_codigo
        {
            get
            {
                return _srv_codigo;
            }
            set
            {
                if (_srv_codigo != value)
                {
                    this.SendPropertyChanging();
                    this._srv_codigo = value;
                    this.SendPropertyChanged("srv_codigo");
                }
            }
        }

        [Column(Storage = "_srv_descripcion", DbType = "VarChar(MAX)")]
        public string srv_descripcion
        {
            get
            {
                return _srv_descripcion;
            }
            set
            {
                if (_srv_descripcion != value)
                {
                    this.SendPropertyChanging();
                    this._srv_descripcion = value;
                    this.SendPropertyChanged("srv_descripcion");
                }
            }
        }

        [Column(Storage = "_srv_modificado", DbType = "Bit")]
        public System.Nullable<bool> srv_modificado
        {
            get
            {
                return _srv_modificado;
            }
            set
            {
                if (_srv_modificado != value)
                {
                    this.SendPropertyChanging();
                    this._srv_modificado = value;
                    this.SendPropertyChanged("srv_modificado");
                }
            }
        }

        [Column(Storage = "_bits_replica", DbType = "VarChar(50)")]
        public string bits_replica
        {
            get
            {
                return _bits_replica;
            }
            set
            {
                if (_bits_replica != value)
                {
                    this.SendPropertyChanging();
                    this._bits_replica = value;
                    this.SendPropertyChanged("bits_replica");
                }
            }
        }

        [Column(Storage = "_srv_modificado_replica", DbType = "Bit")]
        public System.Nullable<bool> srv_modificado_replica
        {
            get
            {
                return _srv_modificado_replica;
            }
            set
            {
                if (_srv_modificado_replica != value)
                {
                    this.SendPropertyChanging();
                    this._srv_modificado_replica = value;
                    this.SendPropertyChanged("srv_modificado_replica");
                }
            }
        }

        [Column(Storage = "_cdgimnasio", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int cdgimnasio
        {
            get
            {
                return _cdgimnasio;
            }
            set
            {
                if (_cdgimnasio != value)
                {
                    this.SendPropertyChanging();
                    this._cdgimnasio = value;
                    this.SendPropertyChanged("cdgimnasio");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Same pattern as in gim_seguimiento: it fires before the field changes, uses the shared
        /// empty-name args, and does nothing without subscribers.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Rows are keyed on (sex_codigo, cdgimnasio). Change notification follows the same
    /// changing-then-changed order as the other notifying classes.
    /// </summary>
    [Table(Name = "dbo.gim_sexos")]
    public class gim_sexos : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        /// <summary>
        /// A short, because the column is SmallInt. Values must fit in -32768 to 32767.
        /// </summary>
        private short _sex_codigo;
        private string _sex_nombre;
        private bool _sex_modificado;
        private System.Nullable<bool> _bool_modificado_replica;
        private int _cdgimnasio;
        private string _bits_replica;
        private string _sex_equivalencia;

        public gim_sexos()
        {
        }

        /// <summary>
        /// The SmallInt key is mapped to short, so LINQ queries that compare it with an int literal
        /// widen it to int.
        /// </summary>
        [Column(Storage = "_sex_codigo", DbType = "SmallInt NOT NULL", IsPrimaryKey = true)]
        public short sex_codigo
        {
            get
            {
                return _sex_codigo;
            }
            set
            {
                if (_sex_codigo != value)
                {
                    this.SendPropertyChanging();
                    this._sex_codigo = value;
                    this.SendPropertyChanged("sex_codigo");
                }
            }
        }

        [Column(Storage = "_sex_nombre", DbType = "NVarChar(20)")]
        public string sex_nombre
        {
            get
            {
                return _sex_nombre;
            }
            set
            {
                if (_sex_nombre != value)
                {
                    this.SendPropertyChanging();
                    this._sex_nombre = value;
                    this.SendPropertyChanged("sex_nombre");
                }
            }
        }

        [Column(Storage = "_sex_modificado", DbType = "Bit NOT NULL")]
        public bool sex_modificado
        {
            get
            {
                return _sex_modificado;
            }
            set
            {
                if (_sex_modificado != value)
                {
                    this.SendPropertyChanging();
                    this._sex_modificado = value;
                    this.SendPropertyChanged("sex_modificado");
                }
            }
        }

        [Column(Storage = "_bool_modificado_replica", DbType = "Bit")]
        public System.Nullable<bool> bool_modificado_replica
        {
            get
            {
                return _bool_modificado_replica;
            }
            set
            {
                if (_bool_modificado_replica != value)
                {
                    this.SendPropertyChanging();
                    this._bool_modificado_replica = value;
                    this.SendPropertyChanged("bool_modificado_replica");
                }
            }
        }

        [Column(Storage = "_cdgimnasio", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int cdgimnasio
        {
            get
            {
                return _cdgimnasio;
            }
            set
            {
                if (_cdgimnasio != value)
                {
                    this.SendPropertyChanging();
                    this._cdgimnasio = value;
                    this.SendPropertyChanged("cdgimnasio");
                }
            }
        }

        /// <summary>
        /// NOT NULL with CanBeNull false, so this must be set to a non-null string before the row
        /// is inserted. That differs from the same-named nullable column in gim_servicio_comf.
        /// </summary>
        [Column(Storage = "_bits_replica", DbType = "VarChar(50) NOT NULL", CanBeNull = false)]
        public string bits_replica
        {
            get
            {
                return _bits_replica;
            }
            set
            {
                if (_bits_replica != value)
                {
                    this.SendPropertyChanging();
                    this._bits_replica = value;
                    this.SendPropertyChanged("bits_replica");
                }
            }
        }

        [Column(Storage = "_sex_equivalencia", DbType = "VarChar(15)")]
        public string sex_equivalencia
        {
            get
            {
                return _sex_equivalencia;
            }
            set
            {
                if (_sex_equivalencia != value)
                {
                    this.SendPropertyChanging();
                    this._sex_equivalencia = value;
                    this.SendPropertyChanged("sex_equivalencia");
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

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Rows are keyed on (subtg_codigo, cdgimnasio), with neither part generated by the database.
    /// The class raises the same change events as the other notifying classes.
    /// </summary>
    [Table(Name = "dbo.gim_sub_tipo_gasto")]
    public class gim_sub_tipo_gasto : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        private int _subtg_codigo;
        private string _subtg_descripcion;
        /// <summary>
        /// A nullable int column with no Association attribute. No navigation property is produced,
        /// and any link to another table has to be joined by value in queries.
        /// </summary>
        private System.Nullable<int> _subtg_tg_codigo;
        private int _cdgimnasio;
        /// <summary>
        /// A free-text VarChar(50) stored alongside subtg_tg_codigo. The two columns are
        /// independent, and nothing in this class keeps them consistent.
        /// </summary>
        private string _subtg_tipo_gasto;
        private System.Nullable<bool> _subtg_exg_proveedor;

        public gim_sub_tipo_gasto()
        {
        }

        [Column(Storage = "_subtg_codigo", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int subtg_codigo
        {
            get
            {
                return _subtg_codigo;
            }
            set
            {
                if (_subtg_codigo != value)
                {
                    this.SendPropertyChanging();
                    this._subtg_codigo = value;
                    this.SendPropertyChanged("subtg_codigo");
                }
            }
        }

        [Column(Storage = "_subtg_descripcion", DbType = "VarChar(MAX)")]
        public string subtg_descripcion
        {
            get
            {
                return _subtg_descripcion;
            }
            set
            {
                if (_subtg_descripcion != value)
                {
                    this.SendPropertyChanging();
                    this._subtg_descripcion = value;
                    this.SendPropertyChanged("subtg_descripcion");
                }
            }
        }

        [Column(Storage = "_subtg_tg_codigo", DbType = "Int")]
        public System.Nullable<int> subtg_tg_codigo
        {
            get
            {
                return _subtg_tg_codigo;
            }
            set
            {
                if (_subtg_tg_codigo != value)
                {
                    this.SendPropertyChanging();
                    this._subtg_tg_codigo = value;
                    this.SendPropertyChanged("subtg_tg_codigo");
                }
            }
        }

        /// <summary>
        /// Composite-key partner of subtg_codigo. Changing either one on a tracked object changes
        /// the identity LINQ to SQL uses to locate the row.
        /// </summary>
        [Column(Storage = "_cdgimnasio", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int cdgimnasio
        {
            get
            {
                return _cdgimnasio;
            }
            set
            {
                if (_cdgimnasio != value)
                {
                    this.SendPropertyChanging();
                    this._cdgimnasio = value;
                    this.SendPropertyChanged("cdgimnasio");
                }
            }
        }

        [Column(Storage = "_subtg_tipo_gasto", DbType = "VarChar(50)")]
        public string subtg_tipo_gasto
        {
            get
            {
                return _subtg_tipo_gasto;
            }
            set
            {
                if (_subtg_tipo_gasto != value)
                {
                    this.SendPropertyChanging();
                    this._subtg_tipo_gasto = value;
                    this.SendPropertyChanged("subtg_tipo_gasto");
                }
            }
        }

        [Column(Storage = "_subtg_exg_proveedor", DbType = "Bit")]
        public System.Nullable<bool> subtg_exg_proveedor
        {
            get
            {
                return _subtg_exg_proveedor;
            }
            set
            {
                if (_subtg_exg_proveedor != value)
                {
                    this.SendPropertyChanging();
                    this._subtg_exg_proveedor = value;
                    this.SendPropertyChanged("subtg_exg_proveedor");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses the shared static args with an empty property name. It must run before the field
        /// write so a tracker sees the old value.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Creates fresh args carrying the property name. It fires only after the backing field
        /// already holds the new value.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
#pragma warning restore 1591
