/*
 * Holds one row returned by a stored procedure, with each result column mapped to a property
 * through a LINQ to SQL column attribute. Each attribute's Storage setting names the private field
 * behind the property. When LINQ to SQL loads a row, it creates the object with the empty
 * constructor and writes each column straight into that field, skipping the public setters. The
 * setters exist for code that edits a loaded row. Each one stores a value only when it differs
 * from the current one, and raises no change notification. No member calls another, so properties
 * can be read or set in any order.
 */
namespace NorriVo.Core.DAL
{
    public partial class spConsultarClientesSYLATOResult
    {
        
        /// <summary>
        /// Plain int, not Nullable&lt;int&gt;, because the column is declared Int NOT NULL. If the
        /// procedure ever returned a null here, loading the row would fail instead of yielding 0.
        /// </summary>
        private int _cdgimnasio;
        
        /// <summary>
        /// Holds the VarChar(15) NOT NULL column as a string. The field can still hold null or a
        /// longer string when a caller assigns one, because nothing in this class checks either
        /// limit.
        /// </summary>
        private string _cli_identifi;
        
        /// <summary>
        /// Each Nullable&lt;int&gt; field here backs an Int column that allows null. A missing
        /// value therefore reads back as null rather than 0, and code doing arithmetic on it has to
        /// handle the null case first.
        /// </summary>
        private System.Nullable<int> _cli_tipo_identifi;
        
        private string _cli_nombres;
        
        private string _cli_primer_apellido;
        
        private string _cli_segundo_apellido;
        
        /// <summary>
        /// Nullable&lt;DateTime&gt; fields back DateTime columns that allow null. An unloaded
        /// instance also starts at null, not at DateTime.MinValue.
        /// </summary>
        private System.Nullable<System.DateTime> _cli_fecha_nacimien;
        
        private System.Nullable<System.DateTime> _cli_fecha_ingreso;
        
        private string _cli_direccio;
        
        private string _cli_mail;
        
        private string _cli_telefono;
        
        private string _cli_celular;
        
        /// <summary>
        /// Float columns arrive as double. Nullable&lt;double&gt; keeps a database null apart from
        /// 0.0, so callers can tell "no value" from zero.
        /// </summary>
        private System.Nullable<double> _cli_fax;
        
        private System.Nullable<double> _cli_telefono_oficina;
        
        private string _cli_nombre_Allamar;
        
        private string _cli_telefono_emergencia;
        
        private string _cli_rh;
        
        /// <summary>
        /// Bit columns without NOT NULL become Nullable&lt;bool&gt; and have three states: true,
        /// false and null. Code that tests them must choose how to treat null, for example
        /// "cli_estado == true" counts null as false.
        /// </summary>
        private System.Nullable<bool> _cli_estado;
        
        private System.Nullable<int> _cli_sexo;
        
        private System.Nullable<int> _cli_sucursal;
        
        /// <summary>
        /// Holds the raw bytes of the Image column wrapped in System.Data.Linq.Binary. It stays
        /// null when the row carries no image.
        /// </summary>
        private System.Data.Linq.Binary _cli_foto;
        
        private System.Nullable<double> _cli_codigo_grupo;
        
        /// <summary>
        /// Plain bool because its column is Bit NOT NULL. Unlike the Nullable&lt;bool&gt; flags, a
        /// new instance reads false here, and a null from the database would stop the row from
        /// loading.
        /// </summary>
        private bool _cli_sin_huella;
        
        private System.Nullable<int> _cli_dias_gracia;
        
        private System.Nullable<int> _cli_cod_como_supo;
        
        /// <summary>
        /// Also Bit NOT NULL, so it behaves like _cli_sin_huella: never null, false by default.
        /// </summary>
        private bool _cli_recordar;
        
        private System.Nullable<int> _cli_profesion;
        
        private System.Nullable<int> _cli_numero_hijos;
        
        private string _cli_observacion;
        
        private System.Nullable<int> _cli_barrio;
        
        /// <summary>
        /// Backs an Int NOT NULL column, so it is a plain int that starts at 0 on an instance not
        /// filled from the database.
        /// </summary>
        private int _cli_modificado;
        
        private System.Nullable<System.DateTime> _cli_ultimo_vencimiento;
        
        private string _cli_universidad;
        
        private string _cli_eps;
        
        private string _cli_strCampo1;
        
        private string _cli_strCampo2;
        
        private string _cli_strCampo3;
        
        private System.Nullable<double> _cli_dblDocumentoViejo;
        
        /// <summary>
        /// Nullable Bit column: true, false or null, with null being the value of a fresh instance.
        /// </summary>
        private System.Nullable<bool> _bool_modificado_replica;
        
        private System.Nullable<int> _cli_hob_codigo;
        
        private System.Nullable<int> _cli_niving_codigo;
        
        private System.Nullable<int> _cli_intcodigo_subgrupo;
        
        /// <summary>
        /// Kept as text from a VarChar(50) column rather than as a DateTime. Nothing in this class
        /// parses or checks what the text contains.
        /// </summary>
        private string _cli_fecha_llamada;
        
        private System.Nullable<int> _cli_dias_gracia_clases;
        
        private string _cli_ip_registro;
        
        private string _cli_strCodPagoLocal;
        
        private System.Nullable<double> _cli_comercial;
        
        private System.Nullable<bool> _bool_modificado_medisoft;
        
        private System.Nullable<bool> _bool_Nuevo_medisoft;
        
        private System.Nullable<int> _cli_intepsc;
        
        /// <summary>
        /// Despite the str in its name, this field is a Nullable&lt;double&gt; backed by a Float
        /// column. Callers assign numbers, not text.
        /// </summary>
        private System.Nullable<double> _cli_strIdReferido;
        
        private string _cli_empresasclientes;
        
        private System.Nullable<int> _cli_intPlan;
        
        private System.Nullable<int> _cli_intLocker;
        
        private System.Nullable<bool> _cli_GrupoFamiliar;
        
        private System.Nullable<bool> _cli_envioSMS;
        
        private System.Nullable<bool> _cli_bitprimeravezgym;
        
        private System.Nullable<int> _cli_intentmedicinaprepa;
        
        private System.Nullable<int> _cli_intmediotransp;
        
        private System.Nullable<int> _cli_intestrato;
        
        private System.Nullable<bool> _cli_bitregistroonline;
        
        private System.Nullable<bool> _cli_bit_UsoCodPagoLocal;
        
        /// <summary>
        /// Another VarChar(15) text column. Its width is recorded only in the attribute and is not
        /// enforced on assignment.
        /// </summary>
        private string _cli_identifi_web;

        /// <summary>
        /// This field and the one after it are mapped the same way as the earlier nullable Bit and
        /// DateTime fields.
        /// </summary>
        private System.Nullable<bool> _cli_altoRiesgo;

        private System.Nullable<System.DateTime> _cli_disentimientoVirtual;

        /// <summary>
        /// Public and parameterless because LINQ to SQL must be able to create each result object
        /// before writing its column fields. Until then every field holds its type's default: null
        /// for strings, Binary and Nullable types, 0 for int, and false for bool.
        /// </summary>
        public spConsultarClientesSYLATOResult()
        {
        }
        
        /// <summary>
        /// DbType records the SQL type and nullability for LINQ to SQL. It is metadata only: the
        /// setter below enforces neither.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
        public int cdgimnasio
        {
            get
            {
                // The getter returns the field as stored, so a read gives exactly what the loader
                // wrote or what the last differing assignment left.
                return this._cdgimnasio;
            }
            set
            {
                // The inequality check skips the write when the value is unchanged. Nothing else
                // happens on a write, so this only avoids a redundant store. Example: setting 7
                // over 7 leaves the field alone, while setting 8 over 7 stores 8.
                if ((this._cdgimnasio != value))
                {
                    this._cdgimnasio = value;
                }
            }
        }
        
        /// <summary>
        /// CanBeNull=false tells LINQ to SQL the column never holds null, and VarChar(15) gives its
        /// width. Neither is checked when a caller assigns, so null or a 20-character string is
        /// accepted and kept in memory as given.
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
                // The != operator on strings compares contents, not references. Assigning a
                // different string object holding the same text as the stored one therefore leaves
                // the field untouched.
                if ((this._cli_identifi != value))
                {
                    this._cli_identifi = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_tipo_identifi", DbType="Int")]
        public System.Nullable<int> cli_tipo_identifi
        {
            get
            {
                return this._cli_tipo_identifi;
            }
            set
            {
                // The comparison is lifted over Nullable<int>. Null over null counts as equal and
                // is skipped, while null over 5, or 5 over null, counts as a change and is stored.
                if ((this._cli_tipo_identifi != value))
                {
                    this._cli_tipo_identifi = value;
                }
            }
        }
        
        /// <summary>
        /// The three name columns that start here are each VarChar(50) and allow null. As with
        /// every string property in this class, the setter neither trims nor checks the width.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_nombres", DbType="VarChar(50)")]
        public string cli_nombres
        {
            get
            {
                return this._cli_nombres;
            }
            set
            {
                if ((this._cli_nombres != value))
                {
                    this._cli_nombres = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_primer_apellido", DbType="VarChar(50)")]
        public string cli_primer_apellido
        {
            get
            {
                return this._cli_primer_apellido;
            }
            set
            {
                if ((this._cli_primer_apellido != value))
                {
                    this._cli_primer_apellido = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_segundo_apellido", DbType="VarChar(50)")]
        public string cli_segundo_apellido
        {
            get
            {
                return this._cli_segundo_apellido;
            }
            set
            {
                if ((this._cli_segundo_apellido != value))
                {
                    this._cli_segundo_apellido = value;
                }
            }
        }
        
        /// <summary>
        /// A nullable DateTime column. The != in the setter compares exact ticks, so two values
        /// only a millisecond apart count as different and the new one is stored.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fecha_nacimien", DbType="DateTime")]
        public System.Nullable<System.DateTime> cli_fecha_nacimien
        {
            get
            {
                return this._cli_fecha_nacimien;
            }
            set
            {
                if ((this._cli_fecha_nacimien != value))
                {
                    this._cli_fecha_nacimien = value;
                }
            }
        }
        
        /// <summary>
        /// Mapped like cli_fecha_nacimien: a nullable DateTime, with null meaning the row had no
        /// value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fecha_ingreso", DbType="DateTime")]
        public System.Nullable<System.DateTime> cli_fecha_ingreso
        {
            get
            {
                return this._cli_fecha_ingreso;
            }
            set
            {
                if ((this._cli_fecha_ingreso != value))
                {
                    this._cli_fecha_ingreso = value;
                }
            }
        }
        
        /// <summary>
        /// VarChar(500) is the widest width among the contact text columns. It is recorded only for
        /// the mapping.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_direccio", DbType="VarChar(500)")]
        public string cli_direccio
        {
            get
            {
                return this._cli_direccio;
            }
            set
            {
                if ((this._cli_direccio != value))
                {
                    this._cli_direccio = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_mail", DbType="VarChar(500)")]
        public string cli_mail
        {
            get
            {
                return this._cli_mail;
            }
            set
            {
                if ((this._cli_mail != value))
                {
                    this._cli_mail = value;
                }
            }
        }
        
        /// <summary>
        /// This column and cli_celular below are both VarChar(15) text. Leading zeros or symbols in
        /// the stored text are kept as given, because nothing here converts them to a number.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_telefono", DbType="VarChar(15)")]
        public string cli_telefono
        {
            get
            {
                return this._cli_telefono;
            }
            set
            {
                if ((this._cli_telefono != value))
                {
                    this._cli_telefono = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_celular", DbType="VarChar(15)")]
        public string cli_celular
        {
            get
            {
                return this._cli_celular;
            }
            set
            {
                if ((this._cli_celular != value))
                {
                    this._cli_celular = value;
                }
            }
        }
        
        /// <summary>
        /// Float maps to Nullable&lt;double&gt;. In the setter, NaN never equals itself, so
        /// assigning NaN over NaN still performs the store, which changes nothing else.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fax", DbType="Float")]
        public System.Nullable<double> cli_fax
        {
            get
            {
                return this._cli_fax;
            }
            set
            {
                if ((this._cli_fax != value))
                {
                    this._cli_fax = value;
                }
            }
        }
        
        /// <summary>
        /// Float column read as Nullable&lt;double&gt;, with the same null and NaN behaviour as
        /// cli_fax.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_telefono_oficina", DbType="Float")]
        public System.Nullable<double> cli_telefono_oficina
        {
            get
            {
                return this._cli_telefono_oficina;
            }
            set
            {
                if ((this._cli_telefono_oficina != value))
                {
                    this._cli_telefono_oficina = value;
                }
            }
        }
        
        /// <summary>
        /// VarChar(500) column that allows null. It is stored as a string, unchecked.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_nombre_Allamar", DbType="VarChar(500)")]
        public string cli_nombre_Allamar
        {
            get
            {
                return this._cli_nombre_Allamar;
            }
            set
            {
                if ((this._cli_nombre_Allamar != value))
                {
                    this._cli_nombre_Allamar = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_telefono_emergencia", DbType="VarChar(50)")]
        public string cli_telefono_emergencia
        {
            get
            {
                return this._cli_telefono_emergencia;
            }
            set
            {
                if ((this._cli_telefono_emergencia != value))
                {
                    this._cli_telefono_emergencia = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_rh", DbType="VarChar(50)")]
        public string cli_rh
        {
            get
            {
                return this._cli_rh;
            }
            set
            {
                if ((this._cli_rh != value))
                {
                    this._cli_rh = value;
                }
            }
        }
        
        /// <summary>
        /// First of several nullable Bit columns. Because null is possible, "if (row.cli_estado)"
        /// does not compile; callers must use .Value, GetValueOrDefault(), or a comparison with
        /// true or false.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_estado", DbType="Bit")]
        public System.Nullable<bool> cli_estado
        {
            get
            {
                return this._cli_estado;
            }
            set
            {
                if ((this._cli_estado != value))
                {
                    this._cli_estado = value;
                }
            }
        }
        
        /// <summary>
        /// A nullable Int column. Nothing in this class limits which integers are accepted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_sexo", DbType="Int")]
        public System.Nullable<int> cli_sexo
        {
            get
            {
                return this._cli_sexo;
            }
            set
            {
                if ((this._cli_sexo != value))
                {
                    this._cli_sexo = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_sucursal", DbType="Int")]
        public System.Nullable<int> cli_sucursal
        {
            get
            {
                return this._cli_sucursal;
            }
            set
            {
                if ((this._cli_sucursal != value))
                {
                    this._cli_sucursal = value;
                }
            }
        }
        
        /// <summary>
        /// DbType Image maps to System.Data.Linq.Binary, a wrapper over the column's byte array.
        /// CanBeNull=true lets a row without bytes load with this property set to null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_foto", DbType="Image", CanBeNull=true)]
        public System.Data.Linq.Binary cli_foto
        {
            get
            {
                return this._cli_foto;
            }
            set
            {
                if ((this._cli_foto != value))
                {
                    this._cli_foto = value;
                }
            }
        }
        
        /// <summary>
        /// Float column held as Nullable&lt;double&gt; even though its values may be used as codes.
        /// Compare it with care, because double equality is exact.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_codigo_grupo", DbType="Float")]
        public System.Nullable<double> cli_codigo_grupo
        {
            get
            {
                return this._cli_codigo_grupo;
            }
            set
            {
                if ((this._cli_codigo_grupo != value))
                {
                    this._cli_codigo_grupo = value;
                }
            }
        }
        
        /// <summary>
        /// Bit NOT NULL maps to plain bool, so the setter's != is an ordinary two-state comparison
        /// with no null case.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_sin_huella", DbType="Bit NOT NULL")]
        public bool cli_sin_huella
        {
            get
            {
                return this._cli_sin_huella;
            }
            set
            {
                if ((this._cli_sin_huella != value))
                {
                    this._cli_sin_huella = value;
                }
            }
        }
        
        /// <summary>
        /// Nullable Int column. Null and 0 are distinct values here, and code that treats them
        /// alike must do so itself.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_dias_gracia", DbType="Int")]
        public System.Nullable<int> cli_dias_gracia
        {
            get
            {
                return this._cli_dias_gracia;
            }
            set
            {
                if ((this._cli_dias_gracia != value))
                {
                    this._cli_dias_gracia = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_cod_como_supo", DbType="Int")]
        public System.Nullable<int> cli_cod_como_supo
        {
            get
            {
                return this._cli_cod_como_supo;
            }
            set
            {
                if ((this._cli_cod_como_supo != value))
                {
                    this._cli_cod_como_supo = value;
                }
            }
        }
        
        /// <summary>
        /// Bit NOT NULL, so plain bool with the same behaviour as cli_sin_huella.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_recordar", DbType="Bit NOT NULL")]
        public bool cli_recordar
        {
            get
            {
                return this._cli_recordar;
            }
            set
            {
                if ((this._cli_recordar != value))
                {
                    this._cli_recordar = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_profesion", DbType="Int")]
        public System.Nullable<int> cli_profesion
        {
            get
            {
                return this._cli_profesion;
            }
            set
            {
                if ((this._cli_profesion != value))
                {
                    this._cli_profesion = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_numero_hijos", DbType="Int")]
        public System.Nullable<int> cli_numero_hijos
        {
            get
            {
                return this._cli_numero_hijos;
            }
            set
            {
                if ((this._cli_numero_hijos != value))
                {
                    this._cli_numero_hijos = value;
                }
            }
        }
        
        /// <summary>
        /// At 5000 characters this is the widest text column in the row. As elsewhere, the width is
        /// only recorded for the mapping, and longer strings are held in memory unchanged.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_observacion", DbType="VarChar(5000)")]
        public string cli_observacion
        {
            get
            {
                return this._cli_observacion;
            }
            set
            {
                if ((this._cli_observacion != value))
                {
                    this._cli_observacion = value;
                }
            }
        }
        
        /// <summary>
        /// Nullable Int column mapped like the other Int fields.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_barrio", DbType="Int")]
        public System.Nullable<int> cli_barrio
        {
            get
            {
                return this._cli_barrio;
            }
            set
            {
                if ((this._cli_barrio != value))
                {
                    this._cli_barrio = value;
                }
            }
        }
        
        /// <summary>
        /// Int NOT NULL maps to plain int, so reads never see null. A database null here would make
        /// loading fail rather than yield 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_modificado", DbType="Int NOT NULL")]
        public int cli_modificado
        {
            get
            {
                return this._cli_modificado;
            }
            set
            {
                if ((this._cli_modificado != value))
                {
                    this._cli_modificado = value;
                }
            }
        }
        
        /// <summary>
        /// Nullable DateTime column, compared by exact ticks in the setter like the other dates.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_ultimo_vencimiento", DbType="DateTime")]
        public System.Nullable<System.DateTime> cli_ultimo_vencimiento
        {
            get
            {
                return this._cli_ultimo_vencimiento;
            }
            set
            {
                if ((this._cli_ultimo_vencimiento != value))
                {
                    this._cli_ultimo_vencimiento = value;
                }
            }
        }
        
        /// <summary>
        /// This VarChar(100) column and cli_eps below allow null and are stored as strings,
        /// unchecked.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_universidad", DbType="VarChar(100)")]
        public string cli_universidad
        {
            get
            {
                return this._cli_universidad;
            }
            set
            {
                if ((this._cli_universidad != value))
                {
                    this._cli_universidad = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_eps", DbType="VarChar(100)")]
        public string cli_eps
        {
            get
            {
                return this._cli_eps;
            }
            set
            {
                if ((this._cli_eps != value))
                {
                    this._cli_eps = value;
                }
            }
        }
        
        /// <summary>
        /// cli_strCampo1, cli_strCampo2 and cli_strCampo3 are three separate VarChar(100) columns
        /// with identical mapping. Each has its own field, so setting one never affects the others.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_strCampo1", DbType="VarChar(100)")]
        public string cli_strCampo1
        {
            get
            {
                return this._cli_strCampo1;
            }
            set
            {
                if ((this._cli_strCampo1 != value))
                {
                    this._cli_strCampo1 = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_strCampo2", DbType="VarChar(100)")]
        public string cli_strCampo2
        {
            get
            {
                return this._cli_strCampo2;
            }
            set
            {
                if ((this._cli_strCampo2 != value))
                {
                    this._cli_strCampo2 = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_strCampo3", DbType="VarChar(100)")]
        public string cli_strCampo3
        {
            get
            {
                return this._cli_strCampo3;
            }
            set
            {
                if ((this._cli_strCampo3 != value))
                {
                    this._cli_strCampo3 = value;
                }
            }
        }
        
        /// <summary>
        /// Float column held as Nullable&lt;double&gt;, despite a name that differs from the other
        /// identifier columns. Callers pass a number or null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_dblDocumentoViejo", DbType="Float")]
        public System.Nullable<double> cli_dblDocumentoViejo
        {
            get
            {
                return this._cli_dblDocumentoViejo;
            }
            set
            {
                if ((this._cli_dblDocumentoViejo != value))
                {
                    this._cli_dblDocumentoViejo = value;
                }
            }
        }
        
        /// <summary>
        /// Nullable Bit flag. A fresh instance reads null, which is neither true nor false.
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
                    this._bool_modificado_replica = value;
                }
            }
        }
        
        /// <summary>
        /// This Int column and the two that follow are nullable, so each reads null when the
        /// procedure returns no value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_hob_codigo", DbType="Int")]
        public System.Nullable<int> cli_hob_codigo
        {
            get
            {
                return this._cli_hob_codigo;
            }
            set
            {
                if ((this._cli_hob_codigo != value))
                {
                    this._cli_hob_codigo = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_niving_codigo", DbType="Int")]
        public System.Nullable<int> cli_niving_codigo
        {
            get
            {
                return this._cli_niving_codigo;
            }
            set
            {
                if ((this._cli_niving_codigo != value))
                {
                    this._cli_niving_codigo = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intcodigo_subgrupo", DbType="Int")]
        public System.Nullable<int> cli_intcodigo_subgrupo
        {
            get
            {
                return this._cli_intcodigo_subgrupo;
            }
            set
            {
                if ((this._cli_intcodigo_subgrupo != value))
                {
                    this._cli_intcodigo_subgrupo = value;
                }
            }
        }
        
        /// <summary>
        /// Held as VarChar(50) text rather than as a DateTime. Comparisons in the setter are
        /// therefore ordinal string comparisons, not date comparisons.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fecha_llamada", DbType="VarChar(50)")]
        public string cli_fecha_llamada
        {
            get
            {
                return this._cli_fecha_llamada;
            }
            set
            {
                if ((this._cli_fecha_llamada != value))
                {
                    this._cli_fecha_llamada = value;
                }
            }
        }
        
        /// <summary>
        /// Nullable Int column, separate from cli_dias_gracia. Setting one never changes the other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_dias_gracia_clases", DbType="Int")]
        public System.Nullable<int> cli_dias_gracia_clases
        {
            get
            {
                return this._cli_dias_gracia_clases;
            }
            set
            {
                if ((this._cli_dias_gracia_clases != value))
                {
                    this._cli_dias_gracia_clases = value;
                }
            }
        }
        
        /// <summary>
        /// VarChar(15) text column. The setter stores any string length, so the width only matters
        /// to whatever writes the value back to the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_ip_registro", DbType="VarChar(15)")]
        public string cli_ip_registro
        {
            get
            {
                return this._cli_ip_registro;
            }
            set
            {
                if ((this._cli_ip_registro != value))
                {
                    this._cli_ip_registro = value;
                }
            }
        }
        
        /// <summary>
        /// VarChar(15) text column that allows null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_strCodPagoLocal", DbType="VarChar(15)")]
        public string cli_strCodPagoLocal
        {
            get
            {
                return this._cli_strCodPagoLocal;
            }
            set
            {
                if ((this._cli_strCodPagoLocal != value))
                {
                    this._cli_strCodPagoLocal = value;
                }
            }
        }
        
        /// <summary>
        /// Float column held as Nullable&lt;double&gt;.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_comercial", DbType="Float")]
        public System.Nullable<double> cli_comercial
        {
            get
            {
                return this._cli_comercial;
            }
            set
            {
                if ((this._cli_comercial != value))
                {
                    this._cli_comercial = value;
                }
            }
        }
        
        /// <summary>
        /// This Bit column and bool_Nuevo_medisoft below are separate nullable flags, each with its
        /// own field. Setting one leaves the other as it was.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_medisoft", DbType="Bit")]
        public System.Nullable<bool> bool_modificado_medisoft
        {
            get
            {
                return this._bool_modificado_medisoft;
            }
            set
            {
                if ((this._bool_modificado_medisoft != value))
                {
                    this._bool_modificado_medisoft = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_Nuevo_medisoft", DbType="Bit")]
        public System.Nullable<bool> bool_Nuevo_medisoft
        {
            get
            {
                return this._bool_Nuevo_medisoft;
            }
            set
            {
                if ((this._bool_Nuevo_medisoft != value))
                {
                    this._bool_Nuevo_medisoft = value;
                }
            }
        }
        
        /// <summary>
        /// Nullable Int column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intepsc", DbType="Int")]
        public System.Nullable<int> cli_intepsc
        {
            get
            {
                return this._cli_intepsc;
            }
            set
            {
                if ((this._cli_intepsc != value))
                {
                    this._cli_intepsc = value;
                }
            }
        }
        
        /// <summary>
        /// Typed Nullable&lt;double&gt; from a Float column, not as text, even though its name
        /// carries a str prefix.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_strIdReferido", DbType="Float")]
        public System.Nullable<double> cli_strIdReferido
        {
            get
            {
                return this._cli_strIdReferido;
            }
            set
            {
                if ((this._cli_strIdReferido != value))
                {
                    this._cli_strIdReferido = value;
                }
            }
        }
        
        /// <summary>
        /// VarChar(50) text column that allows null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_empresasclientes", DbType="VarChar(50)")]
        public string cli_empresasclientes
        {
            get
            {
                return this._cli_empresasclientes;
            }
            set
            {
                if ((this._cli_empresasclientes != value))
                {
                    this._cli_empresasclientes = value;
                }
            }
        }
        
        /// <summary>
        /// This Int column and cli_intLocker below are nullable. A row without a value reads null
        /// rather than 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intPlan", DbType="Int")]
        public System.Nullable<int> cli_intPlan
        {
            get
            {
                return this._cli_intPlan;
            }
            set
            {
                if ((this._cli_intPlan != value))
                {
                    this._cli_intPlan = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intLocker", DbType="Int")]
        public System.Nullable<int> cli_intLocker
        {
            get
            {
                return this._cli_intLocker;
            }
            set
            {
                if ((this._cli_intLocker != value))
                {
                    this._cli_intLocker = value;
                }
            }
        }
        
        /// <summary>
        /// Nullable Bit flag, three-state like the other Bit columns that lack NOT NULL.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_GrupoFamiliar", DbType="Bit")]
        public System.Nullable<bool> cli_GrupoFamiliar
        {
            get
            {
                return this._cli_GrupoFamiliar;
            }
            set
            {
                if ((this._cli_GrupoFamiliar != value))
                {
                    this._cli_GrupoFamiliar = value;
                }
            }
        }
        
        /// <summary>
        /// Nullable Bit flag.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_envioSMS", DbType="Bit")]
        public System.Nullable<bool> cli_envioSMS
        {
            get
            {
                return this._cli_envioSMS;
            }
            set
            {
                if ((this._cli_envioSMS != value))
                {
                    this._cli_envioSMS = value;
                }
            }
        }
        
        /// <summary>
        /// Nullable Bit flag.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_bitprimeravezgym", DbType="Bit")]
        public System.Nullable<bool> cli_bitprimeravezgym
        {
            get
            {
                return this._cli_bitprimeravezgym;
            }
            set
            {
                if ((this._cli_bitprimeravezgym != value))
                {
                    this._cli_bitprimeravezgym = value;
                }
            }
        }
        
        /// <summary>
        /// This Int column and the next two are nullable and stored without any range check.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intentmedicinaprepa", DbType="Int")]
        public System.Nullable<int> cli_intentmedicinaprepa
        {
            get
            {
                return this._cli_intentmedicinaprepa;
            }
            set
            {
                if ((this._cli_intentmedicinaprepa != value))
                {
                    this._cli_intentmedicinaprepa = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intmediotransp", DbType="Int")]
        public System.Nullable<int> cli_intmediotransp
        {
            get
            {
                return this._cli_intmediotransp;
            }
            set
            {
                if ((this._cli_intmediotransp != value))
                {
                    this._cli_intmediotransp = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intestrato", DbType="Int")]
        public System.Nullable<int> cli_intestrato
        {
            get
            {
                return this._cli_intestrato;
            }
            set
            {
                if ((this._cli_intestrato != value))
                {
                    this._cli_intestrato = value;
                }
            }
        }
        
        /// <summary>
        /// Nullable Bit flag.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_bitregistroonline", DbType="Bit")]
        public System.Nullable<bool> cli_bitregistroonline
        {
            get
            {
                return this._cli_bitregistroonline;
            }
            set
            {
                if ((this._cli_bitregistroonline != value))
                {
                    this._cli_bitregistroonline = value;
                }
            }
        }
        
        /// <summary>
        /// Nullable Bit flag, unrelated in code to cli_strCodPagoLocal. Neither setter reads or
        /// changes the other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_bit_UsoCodPagoLocal", DbType="Bit")]
        public System.Nullable<bool> cli_bit_UsoCodPagoLocal
        {
            get
            {
                return this._cli_bit_UsoCodPagoLocal;
            }
            set
            {
                if ((this._cli_bit_UsoCodPagoLocal != value))
                {
                    this._cli_bit_UsoCodPagoLocal = value;
                }
            }
        }
        
        /// <summary>
        /// VarChar(15) text column, separate from cli_identifi. Unlike cli_identifi, it is declared
        /// nullable.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifi_web", DbType="VarChar(15)")]
        public string cli_identifi_web
        {
            get
            {
                return this._cli_identifi_web;
            }
            set
            {
                if ((this._cli_identifi_web != value))
                {
                    this._cli_identifi_web = value;
                }
            }
        }

        /// <summary>
        /// The spaces around = in this attribute make no difference: it maps a nullable Bit column
        /// exactly like the earlier ones.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_altoRiesgo", DbType = "Bit")]
        public System.Nullable<bool> cli_altoRiesgo
        {
            get
            {
                return this._cli_altoRiesgo;
            }
            set
            {
                if ((this._cli_altoRiesgo != value))
                {
                    this._cli_altoRiesgo = value;
                }
            }
        }

        /// <summary>
        /// Last mapped column: a nullable DateTime, set to null when the row has no value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_disentimientoVirtual", DbType = "DateTime")]
        public System.Nullable<System.DateTime> cli_disentimientoVirtual
        {
            get
            {
                return this._cli_disentimientoVirtual;
            }
            set
            {
                // Same lifted comparison as the other Nullable<DateTime> setters. Null over null
                // is skipped, and any other difference is stored.
                if ((this._cli_disentimientoVirtual != value))
                {
                    this._cli_disentimientoVirtual = value;
                }
            }
        }
    }
}
