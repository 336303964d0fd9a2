/*
 * Maps each row of the dbo.gim_Interacciones_Entrenador table to one LINQ to SQL entity object,
 * with one property per column. A DataContext fills instances from query results and writes
 * changed instances back on submit. The class raises no change notifications, so the context finds
 * edits by comparing current property values with the values it loaded. Each setter stores a new
 * value only when it differs from the held one. Column rules such as NOT NULL and VarChar lengths
 * live only in the mapping attributes and are not checked by the setters.
 */
namespace NorriVo.Core.DAL {
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_Interacciones_Entrenador")]
    public class gim_Interacciones_Entrenador
    {
        private int _intID;
        
        private string _id_Usuario;
        
        private double _strIdentificacion_cliente;
        
        private int _intIdInteraccion;
        
        private string _strDetalleInteraccion;

        private System.DateTime _dtmFechaInteraccion;
        
        private System.Nullable<int> _intsucursal;
        
        private System.Nullable<bool> _bool_modificado_replica;

        private int _cdgimnasio;

        /// <summary>
        /// Leaves every field at its default: strings null, numbers 0, nullable columns null and
        /// the date at DateTime.MinValue. That date falls before the earliest value SQL datetime
        /// accepts, so the NOT NULL columns need real values before the row is inserted.
        /// </summary>
        public gim_Interacciones_Entrenador()
        {
        }

        /// <summary>
        /// The database generates this identity value. AutoSync.Always makes LINQ to SQL read it
        /// back into _intID after inserts and updates, so any value assigned before an insert is
        /// replaced by the generated one.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intID", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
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
                    this._intID = value;
                }
            }
        }

        /// <summary>
        /// The setter checks neither null nor the 50-character limit; both rules take effect only
        /// when the row reaches the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id_Usuario", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
        public string id_Usuario
        {
            get
            {
                return this._id_Usuario;
            }
            set
            {
                if ((this._id_Usuario != value))
                {
                    this._id_Usuario = value;
                }
            }
        }

        /// <summary>
        /// The column is SQL Float, so the value travels as a double. The setter's != is an exact
        /// floating-point comparison: 1.0 and 1.0000000001 count as different and trigger a store.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdentificacion_cliente", DbType="Float NOT NULL")]
        public double strIdentificacion_cliente
        {
            get
            {
                return this._strIdentificacion_cliente;
            }
            set
            {
                if ((this._strIdentificacion_cliente != value))
                {
                    this._strIdentificacion_cliente = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIdInteraccion", DbType="Int NOT NULL")]
        public int intIdInteraccion
        {
            get
            {
                return this._intIdInteraccion;
            }
            set
            {
                if ((this._intIdInteraccion != value))
                {
                    this._intIdInteraccion = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDetalleInteraccion", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
        public string strDetalleInteraccion
        {
            get
            {
                return this._strDetalleInteraccion;
            }
            set
            {
                if ((this._strDetalleInteraccion != value))
                {
                    this._strDetalleInteraccion = value;
                }
            }
        }

        /// <summary>
        /// SQL datetime keeps about 1/300-second precision, so a value read back can differ in its
        /// last milliseconds from the one assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaInteraccion", DbType="DateTime NOT NULL")]
        public System.DateTime dtmFechaInteraccion
        {
            get
            {
                return this._dtmFechaInteraccion;
            }
            set
            {
                if ((this._dtmFechaInteraccion != value))
                {
                    this._dtmFechaInteraccion = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intsucursal", DbType="Int")]
        public System.Nullable<int> intsucursal
        {
            get
            {
                return this._intsucursal;
            }
            set
            {
                // The lifted != treats null as its own value: null to 5 stores 5, 5 to null stores
                // null, and null to null stores nothing.
                if ((this._intsucursal != value))
                {
                    this._intsucursal = value;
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
                    this._bool_modificado_replica = value;
                }
            }
        }

        /// <summary>
        /// The CLR type is not nullable, so an entity whose gym code is never assigned is written
        /// with 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
        public int cdgimnasio
        {
            get
            {
                return _cdgimnasio;
            }
            set
            {
                if ((_cdgimnasio != value))
                {
                    _cdgimnasio = value;
                }
            }
        }
    }
}
