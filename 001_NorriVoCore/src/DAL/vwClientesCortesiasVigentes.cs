/*
 * Maps each row of the SQL Server view dbo.vwClientesCortesiasVigentes onto a LINQ to SQL entity,
 * so queries against the view come back as typed objects. LINQ to SQL creates each instance with
 * the empty constructor and writes every column straight into the private field named by its
 * Storage setting, so the property setters are not on the load path. The columns fall into groups
 * by prefix (cli_, plusu_ and pla_), followed by one unprefixed TipoVenta column. NOT NULL columns
 * map to plain value types; nullable ones map to Nullable<T> or to reference types. No member is
 * marked as a primary key, so under this attribute mapping the data context will not insert,
 * update or delete these rows.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System;

namespace NorriVo.Core.DAL
{

    /// <summary>
    /// The Table attribute binds the class to the view by its schema-qualified name, and LINQ to
    /// SQL issues its SELECT against exactly this string when a
    /// Table&lt;vwClientesCortesiasVigentes&gt; is queried. Renaming the view on the server
    /// therefore needs the same change here, or every query fails at run time rather than at
    /// compile time.
    /// </summary>
    [Table(Name = "dbo.vwClientesCortesiasVigentes")]
    public class vwClientesCortesiasVigentes
    {
        /// <summary>
        /// LINQ to SQL calls this parameterless constructor to create each object before filling
        /// its fields from a row. Because it sets nothing, an instance built in code starts with 0,
        /// false or null in every field until values are assigned.
        /// </summary>
        public vwClientesCortesiasVigentes()
        {
        }

        /// <summary>
        /// Backing field that LINQ to SQL fills directly, because the Column attribute below names
        /// it as Storage. A double holds every whole number exactly only up to 2^53 =
        /// 9,007,199,254,740,992, so an identifier stored as Float stays exact only below that
        /// bound.
        /// </summary>
        private double _cli_identifi;

        /// <summary>
        /// Float NOT NULL maps to a plain double with no null state. Every loaded row carries a
        /// value here, while an instance made with the constructor reads 0.
        /// </summary>
        [Column(Storage = "_cli_identifi", DbType = "Float NOT NULL")]
        public double cli_identifi
        {
            // The getter returns the stored field as it is; nothing is computed, converted or
            // fetched lazily on read.
            get
            {
                return this._cli_identifi;
            }
            set
            {
                // The inequality guard skips the write when the incoming value equals the stored
                // one. The class raises no change notifications, so the guard's only effect is
                // that an equal value leaves the field untouched. For double, NaN != NaN is true,
                // so assigning NaN always writes.
                if ((this._cli_identifi != value))
                {
                    this._cli_identifi = value;
                }
            }
        }

        /// <summary>
        /// Nullable column: a SQL NULL arrives as a Nullable&lt;int&gt; whose HasValue is false.
        /// Reading .Value on it throws InvalidOperationException, so callers should check HasValue
        /// or use GetValueOrDefault before doing arithmetic.
        /// </summary>
        private System.Nullable<int> _cli_tipo_identifi;

        [Column(Storage = "_cli_tipo_identifi", DbType = "Int")]
        public System.Nullable<int> cli_tipo_identifi
        {
            get
            {
                return this._cli_tipo_identifi;
            }
            set
            {
                // The lifted != on Nullable<int> treats two nulls as equal and a null against any
                // number as different. For example, going from null to 5 assigns, going from null
                // to null does not, and going from 5 to 5 does not.
                if ((this._cli_tipo_identifi != value))
                {
                    this._cli_tipo_identifi = value;
                }
            }
        }

        private string _cli_nombres;

        /// <summary>
        /// VarChar(50) is a non-Unicode column of at most 50 characters. A NULL comes back as a
        /// null string, not as an empty one, so code that joins the name columns must handle null.
        /// </summary>
        [Column(Storage = "_cli_nombres", DbType = "VarChar(50)")]
        public string cli_nombres
        {
            get
            {
                return this._cli_nombres;
            }
            set
            {
                // String != compares contents ordinally, so assigning an equal string held in a
                // different instance keeps the reference already stored.
                if ((this._cli_nombres != value))
                {
                    this._cli_nombres = value;
                }
            }
        }

        private string _cli_primer_apellido;

        /// <summary>
        /// Same VarChar(50) shape as cli_nombres. An empty string and NULL stay distinct values
        /// here, and only NULL reads as null.
        /// </summary>
        [Column(Storage = "_cli_primer_apellido", DbType = "VarChar(50)")]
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

        private string _cli_segundo_apellido;

        [Column(Storage = "_cli_segundo_apellido", DbType = "VarChar(50)")]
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
        /// SQL Server DateTime is mapped to Nullable&lt;DateTime&gt;. The server rounds times to
        /// increments of .000, .003 or .007 seconds, so a value read back can differ from one
        /// written by a few milliseconds.
        /// </summary>
        private System.Nullable<System.DateTime> _cli_fecha_nacimien;

        [Column(Storage = "_cli_fecha_nacimien", DbType = "DateTime")]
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
        /// DateTime equality compares only ticks and ignores Kind. The lifted != used by this
        /// setter therefore treats equal times with different Kind values as the same and skips the
        /// write.
        /// </summary>
        private System.Nullable<System.DateTime> _cli_fecha_ingreso;

        [Column(Storage = "_cli_fecha_ingreso", DbType = "DateTime")]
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

        private string _cli_direccio;

        /// <summary>
        /// VarChar(500) allows up to 500 characters. Like the other string columns without a NOT
        /// NULL DbType, it may read as null.
        /// </summary>
        [Column(Storage = "_cli_direccio", DbType = "VarChar(500)")]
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

        private string _cli_mail;

        /// <summary>
        /// Shares the VarChar(500) mapping of cli_direccio, with nothing in this class checking the
        /// format of the text.
        /// </summary>
        [Column(Storage = "_cli_mail", DbType = "VarChar(500)")]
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

        private System.Nullable<double> _cli_telefono;

        /// <summary>
        /// Stored as Float, so this value reads back as a double. Leading zeros cannot be
        /// represented, so a stored 0311 reads as 311. A plain ToString() on 3100000000000000 gives
        /// "3.1E+15", so display code needs an explicit format such as "F0".
        /// </summary>
        [Column(Storage = "_cli_telefono", DbType = "Float")]
        public System.Nullable<double> cli_telefono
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

        private System.Nullable<double> _cli_celular;

        /// <summary>
        /// Same Float-to-Nullable&lt;double&gt; mapping as cli_telefono. Read it through
        /// GetValueOrDefault or after a HasValue check, since .Value throws when the column was
        /// NULL.
        /// </summary>
        [Column(Storage = "_cli_celular", DbType = "Float")]
        public System.Nullable<double> cli_celular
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

        private System.Nullable<double> _cli_fax;

        /// <summary>
        /// Another nullable Float; the exponent-notation and leading-zero behaviour described for
        /// cli_telefono applies here too.
        /// </summary>
        [Column(Storage = "_cli_fax", DbType = "Float")]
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

        private System.Nullable<double> _cli_telefono_oficina;

        /// <summary>
        /// Nullable Float like the three columns above it, so the same conversion rules apply
        /// before it is shown as text.
        /// </summary>
        [Column(Storage = "_cli_telefono_oficina", DbType = "Float")]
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

        private string _cli_nombre_Allamar;

        /// <summary>
        /// VarChar(500), the same capacity as cli_direccio and cli_mail.
        /// </summary>
        [Column(Storage = "_cli_nombre_Allamar", DbType = "VarChar(500)")]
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

        private string _cli_telefono_emergencia;

        /// <summary>
        /// Unlike the Float columns above, this one is VarChar(50), so it keeps leading zeros and
        /// non-digit characters exactly as stored.
        /// </summary>
        [Column(Storage = "_cli_telefono_emergencia", DbType = "VarChar(50)")]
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

        private string _cli_rh;

        /// <summary>
        /// VarChar(50) mapped to string; the class places no constraint on its contents beyond the
        /// column length.
        /// </summary>
        [Column(Storage = "_cli_rh", DbType = "VarChar(50)")]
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

        private System.Nullable<bool> _cli_estado;

        /// <summary>
        /// Bit maps to Nullable&lt;bool&gt;, which has three states: true, false and null. A test
        /// written as cli_estado == true treats null like false, while cli_estado.Value throws on
        /// null.
        /// </summary>
        [Column(Storage = "_cli_estado", DbType = "Bit")]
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

        private System.Nullable<int> _cli_sexo;

        /// <summary>
        /// Nullable Int, so code that switches on it needs a case or default branch for null.
        /// </summary>
        [Column(Storage = "_cli_sexo", DbType = "Int")]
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

        private System.Nullable<int> _cli_sucursal;

        /// <summary>
        /// cli_sucursal is a nullable Int, while plusu_sucursal further down is Int NOT NULL.
        /// Comparing the two with == returns false, without throwing, when this one is null.
        /// </summary>
        [Column(Storage = "_cli_sucursal", DbType = "Int")]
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
        /// Binary is the immutable byte wrapper from System.Data.Linq; ToArray gives a byte array
        /// that can be handed to image or stream code.
        /// </summary>
        private System.Data.Linq.Binary _cli_foto;

        /// <summary>
        /// Image maps to Binary, with CanBeNull set explicitly so a missing value reads as null.
        /// UpdateCheck.Never keeps this column out of optimistic-concurrency comparisons, since SQL
        /// Server cannot compare Image values with =.
        /// </summary>
        [Column(Storage = "_cli_foto", DbType = "Image", CanBeNull = true, UpdateCheck = UpdateCheck.Never)]
        public System.Data.Linq.Binary cli_foto
        {
            get
            {
                return this._cli_foto;
            }
            set
            {
                // Binary's != is used here for the same skip-if-equal pattern as the scalar
                // setters.
                if ((this._cli_foto != value))
                {
                    this._cli_foto = value;
                }
            }
        }

        private System.Nullable<double> _cli_codigo_grupo;

        /// <summary>
        /// Whole numbers held as Float; exact only below 2^53, like the other Float identifiers.
        /// </summary>
        [Column(Storage = "_cli_codigo_grupo", DbType = "Float")]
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

        private bool _cli_sin_huella;

        /// <summary>
        /// Bit NOT NULL maps to plain bool, so there is no null state. A new instance reads false
        /// until a row is loaded.
        /// </summary>
        [Column(Storage = "_cli_sin_huella", DbType = "Bit NOT NULL")]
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

        private System.Nullable<int> _cli_dias_gracia;

        /// <summary>
        /// Nullable Int. Adding it to a DateTime as days needs GetValueOrDefault first, because
        /// AddDays takes a double, not a Nullable&lt;int&gt;.
        /// </summary>
        [Column(Storage = "_cli_dias_gracia", DbType = "Int")]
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

        private System.Nullable<int> _cli_cod_como_supo;

        /// <summary>
        /// Nullable Int; the class holds the code as stored and does not validate it against any
        /// list.
        /// </summary>
        [Column(Storage = "_cli_cod_como_supo", DbType = "Int")]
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

        private bool _cli_recordar;

        /// <summary>
        /// Bit NOT NULL like cli_sin_huella, so it always reads as true or false.
        /// </summary>
        [Column(Storage = "_cli_recordar", DbType = "Bit NOT NULL")]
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

        private System.Nullable<int> _cli_profesion;

        /// <summary>
        /// Nullable Int code, stored as delivered by the view.
        /// </summary>
        [Column(Storage = "_cli_profesion", DbType = "Int")]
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

        private System.Nullable<int> _cli_numero_hijos;

        /// <summary>
        /// Nullable Int; nothing here rejects negative numbers, so consumers relying on a count
        /// should check the sign.
        /// </summary>
        [Column(Storage = "_cli_numero_hijos", DbType = "Int")]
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

        private string _cli_observacion;

        /// <summary>
        /// The largest text column in the view, at up to 5000 characters. It is loaded with every
        /// row, so a query that projects only the needed columns with select new keeps it out of
        /// the generated SELECT.
        /// </summary>
        [Column(Storage = "_cli_observacion", DbType = "VarChar(5000)")]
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

        private System.Nullable<int> _cli_barrio;

        /// <summary>
        /// Nullable Int, as with the other code columns in the cli_ group.
        /// </summary>
        [Column(Storage = "_cli_barrio", DbType = "Int")]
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

        private int _cli_modificado;

        /// <summary>
        /// cli_modificado is Int NOT NULL, whereas plusu_modificado is a nullable Int and
        /// pla_modificado a nullable Bit. The three cannot be copied into one another without
        /// conversion.
        /// </summary>
        [Column(Storage = "_cli_modificado", DbType = "Int NOT NULL")]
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

        private System.Nullable<System.DateTime> _cli_ultimo_vencimiento;

        /// <summary>
        /// Nullable DateTime, with the same millisecond rounding as the other DateTime columns.
        /// </summary>
        [Column(Storage = "_cli_ultimo_vencimiento", DbType = "DateTime")]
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

        private string _cli_universidad;

        /// <summary>
        /// VarChar(100), twice the capacity of the name columns.
        /// </summary>
        [Column(Storage = "_cli_universidad", DbType = "VarChar(100)")]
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

        private string _cli_eps;

        /// <summary>
        /// VarChar(100), same mapping as cli_universidad.
        /// </summary>
        [Column(Storage = "_cli_eps", DbType = "VarChar(100)")]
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

        private string _cli_strCampo1;

        /// <summary>
        /// cli_strCampo1 through cli_strCampo3 share one VarChar(100) mapping. Nothing in this
        /// class gives them different rules.
        /// </summary>
        [Column(Storage = "_cli_strCampo1", DbType = "VarChar(100)")]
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

        private string _cli_strCampo2;

        [Column(Storage = "_cli_strCampo2", DbType = "VarChar(100)")]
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

        private string _cli_strCampo3;

        [Column(Storage = "_cli_strCampo3", DbType = "VarChar(100)")]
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

        private System.Nullable<double> _cli_dblDocumentoViejo;

        /// <summary>
        /// Nullable Float; when present it has the same 2^53 exactness limit as cli_identifi.
        /// </summary>
        [Column(Storage = "_cli_dblDocumentoViejo", DbType = "Float")]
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
        /// First of the plusu_ columns. It is Float NOT NULL, so it always has a value, and ==
        /// against another double is exact only for whole numbers below 2^53.
        /// </summary>
        private double _plusu_numero_fact;

        [Column(Storage = "_plusu_numero_fact", DbType = "Float NOT NULL")]
        public double plusu_numero_fact
        {
            get
            {
                return this._plusu_numero_fact;
            }
            set
            {
                if ((this._plusu_numero_fact != value))
                {
                    this._plusu_numero_fact = value;
                }
            }
        }

        private System.Nullable<System.DateTime> _plusu_fecha_compra;

        /// <summary>
        /// Nullable DateTime with DateTime precision, finer than the SmallDateTime columns of the
        /// plusu_ group.
        /// </summary>
        [Column(Storage = "_plusu_fecha_compra", DbType = "DateTime")]
        public System.Nullable<System.DateTime> plusu_fecha_compra
        {
            get
            {
                return this._plusu_fecha_compra;
            }
            set
            {
                if ((this._plusu_fecha_compra != value))
                {
                    this._plusu_fecha_compra = value;
                }
            }
        }

        private System.Nullable<double> _plusu_identifi_cliente;

        /// <summary>
        /// Nullable Float, while cli_identifi is a plain double. Comparing them in C# uses the
        /// lifted ==, which returns false rather than throwing when this one is null.
        /// </summary>
        [Column(Storage = "_plusu_identifi_cliente", DbType = "Float")]
        public System.Nullable<double> plusu_identifi_cliente
        {
            get
            {
                return this._plusu_identifi_cliente;
            }
            set
            {
                if ((this._plusu_identifi_cliente != value))
                {
                    this._plusu_identifi_cliente = value;
                }
            }
        }

        private System.Nullable<int> _plusu_codigo_plan;

        /// <summary>
        /// Nullable Int, whereas pla_codigo is Int NOT NULL. Matching them needs a HasValue check
        /// or GetValueOrDefault.
        /// </summary>
        [Column(Storage = "_plusu_codigo_plan", DbType = "Int")]
        public System.Nullable<int> plusu_codigo_plan
        {
            get
            {
                return this._plusu_codigo_plan;
            }
            set
            {
                if ((this._plusu_codigo_plan != value))
                {
                    this._plusu_codigo_plan = value;
                }
            }
        }

        private System.Nullable<int> _plusu_tiq_disponible;

        /// <summary>
        /// Nullable Int. Arithmetic with another nullable, such as plusu_tiq_disponible - 1, yields
        /// null when this is null rather than a number.
        /// </summary>
        [Column(Storage = "_plusu_tiq_disponible", DbType = "Int")]
        public System.Nullable<int> plusu_tiq_disponible
        {
            get
            {
                return this._plusu_tiq_disponible;
            }
            set
            {
                if ((this._plusu_tiq_disponible != value))
                {
                    this._plusu_tiq_disponible = value;
                }
            }
        }

        private System.Nullable<System.DateTime> _plusu_fecha_vcto;

        /// <summary>
        /// SmallDateTime stores minutes only. Seconds are rounded: 29.998 or less goes down to the
        /// minute and 29.999 or more goes up, so 10:15:40 reads back as 10:16:00.
        /// </summary>
        [Column(Storage = "_plusu_fecha_vcto", DbType = "SmallDateTime")]
        public System.Nullable<System.DateTime> plusu_fecha_vcto
        {
            get
            {
                return this._plusu_fecha_vcto;
            }
            set
            {
                if ((this._plusu_fecha_vcto != value))
                {
                    this._plusu_fecha_vcto = value;
                }
            }
        }

        private System.Nullable<int> _plusu_descuento;

        /// <summary>
        /// Nullable Int, stored as delivered by the view.
        /// </summary>
        [Column(Storage = "_plusu_descuento", DbType = "Int")]
        public System.Nullable<int> plusu_descuento
        {
            get
            {
                return this._plusu_descuento;
            }
            set
            {
                if ((this._plusu_descuento != value))
                {
                    this._plusu_descuento = value;
                }
            }
        }

        private System.Nullable<double> _plusu_identifi_desc;

        /// <summary>
        /// Nullable Float, exact for whole numbers only below 2^53.
        /// </summary>
        [Column(Storage = "_plusu_identifi_desc", DbType = "Float")]
        public System.Nullable<double> plusu_identifi_desc
        {
            get
            {
                return this._plusu_identifi_desc;
            }
            set
            {
                if ((this._plusu_identifi_desc != value))
                {
                    this._plusu_identifi_desc = value;
                }
            }
        }

        private System.Nullable<double> _plusu_usuario;

        /// <summary>
        /// Nullable Float like the other identifier-style columns in this group.
        /// </summary>
        [Column(Storage = "_plusu_usuario", DbType = "Float")]
        public System.Nullable<double> plusu_usuario
        {
            get
            {
                return this._plusu_usuario;
            }
            set
            {
                if ((this._plusu_usuario != value))
                {
                    this._plusu_usuario = value;
                }
            }
        }

        private System.Nullable<bool> _plusu_est_impreso;

        /// <summary>
        /// plusu_est_impreso, plusu_est_copia and plusu_est_anulada are separate nullable Bits.
        /// Nothing here ties their values to one another.
        /// </summary>
        [Column(Storage = "_plusu_est_impreso", DbType = "Bit")]
        public System.Nullable<bool> plusu_est_impreso
        {
            get
            {
                return this._plusu_est_impreso;
            }
            set
            {
                if ((this._plusu_est_impreso != value))
                {
                    this._plusu_est_impreso = value;
                }
            }
        }

        private System.Nullable<bool> _plusu_est_copia;

        /// <summary>
        /// Nullable Bit with the same three-state reading as plusu_est_impreso.
        /// </summary>
        [Column(Storage = "_plusu_est_copia", DbType = "Bit")]
        public System.Nullable<bool> plusu_est_copia
        {
            get
            {
                return this._plusu_est_copia;
            }
            set
            {
                if ((this._plusu_est_copia != value))
                {
                    this._plusu_est_copia = value;
                }
            }
        }

        private System.Nullable<bool> _plusu_est_anulada;

        /// <summary>
        /// Nullable Bit. Its value is independent of whether plusu_descripc_anulada or
        /// plusu_fecha_anulada hold anything.
        /// </summary>
        [Column(Storage = "_plusu_est_anulada", DbType = "Bit")]
        public System.Nullable<bool> plusu_est_anulada
        {
            get
            {
                return this._plusu_est_anulada;
            }
            set
            {
                if ((this._plusu_est_anulada != value))
                {
                    this._plusu_est_anulada = value;
                }
            }
        }

        private string _plusu_descripc_anulada;

        /// <summary>
        /// VarChar(400) text, null when the column is NULL.
        /// </summary>
        [Column(Storage = "_plusu_descripc_anulada", DbType = "VarChar(400)")]
        public string plusu_descripc_anulada
        {
            get
            {
                return this._plusu_descripc_anulada;
            }
            set
            {
                if ((this._plusu_descripc_anulada != value))
                {
                    this._plusu_descripc_anulada = value;
                }
            }
        }

        private System.Nullable<System.DateTime> _plusu_fecha_anulada;

        /// <summary>
        /// Nullable DateTime; it can be null even when plusu_est_anulada is true, since no rule
        /// here links them.
        /// </summary>
        [Column(Storage = "_plusu_fecha_anulada", DbType = "DateTime")]
        public System.Nullable<System.DateTime> plusu_fecha_anulada
        {
            get
            {
                return this._plusu_fecha_anulada;
            }
            set
            {
                if ((this._plusu_fecha_anulada != value))
                {
                    this._plusu_fecha_anulada = value;
                }
            }
        }

        private System.Nullable<double> _plusu_usuario_anula;

        /// <summary>
        /// Nullable Float with the 2^53 exactness bound.
        /// </summary>
        [Column(Storage = "_plusu_usuario_anula", DbType = "Float")]
        public System.Nullable<double> plusu_usuario_anula
        {
            get
            {
                return this._plusu_usuario_anula;
            }
            set
            {
                if ((this._plusu_usuario_anula != value))
                {
                    this._plusu_usuario_anula = value;
                }
            }
        }

        private System.Nullable<bool> _plusu_avisado;

        /// <summary>
        /// Nullable Bit; null and false are different values to code that tests HasValue.
        /// </summary>
        [Column(Storage = "_plusu_avisado", DbType = "Bit")]
        public System.Nullable<bool> plusu_avisado
        {
            get
            {
                return this._plusu_avisado;
            }
            set
            {
                if ((this._plusu_avisado != value))
                {
                    this._plusu_avisado = value;
                }
            }
        }

        private System.Nullable<double> _plusu_valor;

        /// <summary>
        /// A double is a binary fraction, so 0.1 + 0.2 gives 0.30000000000000004. Sums of these
        /// values over many rows can therefore drift from decimal arithmetic in the last digits.
        /// </summary>
        [Column(Storage = "_plusu_valor", DbType = "Float")]
        public System.Nullable<double> plusu_valor
        {
            get
            {
                return this._plusu_valor;
            }
            set
            {
                if ((this._plusu_valor != value))
                {
                    this._plusu_valor = value;
                }
            }
        }

        private System.Nullable<char> _plusu_forma_pago;

        /// <summary>
        /// NChar(1) holds one Unicode character, mapped to Nullable&lt;char&gt;, and a NULL reads
        /// as null rather than '\0'. C# char comparison is case-sensitive, so 'E' and 'e' differ
        /// here even where the database collation treats them alike.
        /// </summary>
        [Column(Storage = "_plusu_forma_pago", DbType = "NChar(1)")]
        public System.Nullable<char> plusu_forma_pago
        {
            get
            {
                return this._plusu_forma_pago;
            }
            set
            {
                if ((this._plusu_forma_pago != value))
                {
                    this._plusu_forma_pago = value;
                }
            }
        }

        private System.Nullable<double> _plusu_identifi_beca;

        /// <summary>
        /// Nullable Float, read with the same precautions as the other optional Float columns.
        /// </summary>
        [Column(Storage = "_plusu_identifi_beca", DbType = "Float")]
        public System.Nullable<double> plusu_identifi_beca
        {
            get
            {
                return this._plusu_identifi_beca;
            }
            set
            {
                if ((this._plusu_identifi_beca != value))
                {
                    this._plusu_identifi_beca = value;
                }
            }
        }

        private int _plusu_sucursal;

        /// <summary>
        /// Int NOT NULL, so a loaded row always has a number here, unlike cli_sucursal and
        /// pla_sucursal.
        /// </summary>
        [Column(Storage = "_plusu_sucursal", DbType = "Int NOT NULL")]
        public int plusu_sucursal
        {
            get
            {
                return this._plusu_sucursal;
            }
            set
            {
                if ((this._plusu_sucursal != value))
                {
                    this._plusu_sucursal = value;
                }
            }
        }

        private System.Nullable<double> _plusu_nueva_factura;

        /// <summary>
        /// Nullable Float, exact for whole numbers below 2^53.
        /// </summary>
        [Column(Storage = "_plusu_nueva_factura", DbType = "Float")]
        public System.Nullable<double> plusu_nueva_factura
        {
            get
            {
                return this._plusu_nueva_factura;
            }
            set
            {
                if ((this._plusu_nueva_factura != value))
                {
                    this._plusu_nueva_factura = value;
                }
            }
        }

        private System.Nullable<double> _plusu_valor_iva;

        /// <summary>
        /// Like plusu_valor, a Float, so combining the two inherits binary rounding. For example,
        /// 100.0 * 0.19 prints 19 but is stored as a nearby binary value.
        /// </summary>
        [Column(Storage = "_plusu_valor_iva", DbType = "Float")]
        public System.Nullable<double> plusu_valor_iva
        {
            get
            {
                return this._plusu_valor_iva;
            }
            set
            {
                if ((this._plusu_valor_iva != value))
                {
                    this._plusu_valor_iva = value;
                }
            }
        }

        private System.Nullable<System.DateTime> _plusu_fecha_inicio;

        /// <summary>
        /// Same minute precision as plusu_fecha_vcto, whereas plusu_fecha_compra is a DateTime.
        /// Comparing the two should allow for the rounding: a time of 10:15:40 in one matches
        /// 10:16:00 in the other.
        /// </summary>
        [Column(Storage = "_plusu_fecha_inicio", DbType = "SmallDateTime")]
        public System.Nullable<System.DateTime> plusu_fecha_inicio
        {
            get
            {
                return this._plusu_fecha_inicio;
            }
            set
            {
                if ((this._plusu_fecha_inicio != value))
                {
                    this._plusu_fecha_inicio = value;
                }
            }
        }

        private System.Nullable<int> _plusu_cantidad;

        /// <summary>
        /// Nullable Int, distinct from pla_cantidad further down, which has its own column.
        /// </summary>
        [Column(Storage = "_plusu_cantidad", DbType = "Int")]
        public System.Nullable<int> plusu_cantidad
        {
            get
            {
                return this._plusu_cantidad;
            }
            set
            {
                if ((this._plusu_cantidad != value))
                {
                    this._plusu_cantidad = value;
                }
            }
        }

        private System.Nullable<int> _plusu_dias_congelados;

        /// <summary>
        /// Nullable Int. Treat null as its own case rather than assuming 0 unless the calling code
        /// has chosen that default.
        /// </summary>
        [Column(Storage = "_plusu_dias_congelados", DbType = "Int")]
        public System.Nullable<int> plusu_dias_congelados
        {
            get
            {
                return this._plusu_dias_congelados;
            }
            set
            {
                if ((this._plusu_dias_congelados != value))
                {
                    this._plusu_dias_congelados = value;
                }
            }
        }

        private System.Nullable<int> _plusu_motivo_descuento;

        /// <summary>
        /// Nullable Int code, independent of plusu_descuento.
        /// </summary>
        [Column(Storage = "_plusu_motivo_descuento", DbType = "Int")]
        public System.Nullable<int> plusu_motivo_descuento
        {
            get
            {
                return this._plusu_motivo_descuento;
            }
            set
            {
                if ((this._plusu_motivo_descuento != value))
                {
                    this._plusu_motivo_descuento = value;
                }
            }
        }

        private System.Nullable<int> _plusu_modificado;

        /// <summary>
        /// Nullable Int, unlike the Int NOT NULL cli_modificado.
        /// </summary>
        [Column(Storage = "_plusu_modificado", DbType = "Int")]
        public System.Nullable<int> plusu_modificado
        {
            get
            {
                return this._plusu_modificado;
            }
            set
            {
                if ((this._plusu_modificado != value))
                {
                    this._plusu_modificado = value;
                }
            }
        }

        private System.Nullable<int> _plusu_sede;

        /// <summary>
        /// Nullable Int, separate from plusu_sucursal, which is NOT NULL.
        /// </summary>
        [Column(Storage = "_plusu_sede", DbType = "Int")]
        public System.Nullable<int> plusu_sede
        {
            get
            {
                return this._plusu_sede;
            }
            set
            {
                if ((this._plusu_sede != value))
                {
                    this._plusu_sede = value;
                }
            }
        }

        private System.Nullable<double> _plusu_numero_fact_titular;

        /// <summary>
        /// Nullable Float. When present, compare it with plusu_numero_fact using whole-number
        /// values below 2^53.
        /// </summary>
        [Column(Storage = "_plusu_numero_fact_titular", DbType = "Float")]
        public System.Nullable<double> plusu_numero_fact_titular
        {
            get
            {
                return this._plusu_numero_fact_titular;
            }
            set
            {
                if ((this._plusu_numero_fact_titular != value))
                {
                    this._plusu_numero_fact_titular = value;
                }
            }
        }

        private System.Nullable<int> _plusu_intcantidadtotaltiquetes;

        /// <summary>
        /// Nullable Int; nothing here keeps it consistent with plusu_tiq_disponible.
        /// </summary>
        [Column(Storage = "_plusu_intcantidadtotaltiquetes", DbType = "Int")]
        public System.Nullable<int> plusu_intcantidadtotaltiquetes
        {
            get
            {
                return this._plusu_intcantidadtotaltiquetes;
            }
            set
            {
                if ((this._plusu_intcantidadtotaltiquetes != value))
                {
                    this._plusu_intcantidadtotaltiquetes = value;
                }
            }
        }

        private System.Nullable<bool> _plusu_bitEsConvenio;

        /// <summary>
        /// Nullable Bit, read with the same three-state rules as the other optional flags.
        /// </summary>
        [Column(Storage = "_plusu_bitEsConvenio", DbType = "Bit")]
        public System.Nullable<bool> plusu_bitEsConvenio
        {
            get
            {
                return this._plusu_bitEsConvenio;
            }
            set
            {
                if ((this._plusu_bitEsConvenio != value))
                {
                    this._plusu_bitEsConvenio = value;
                }
            }
        }

        private System.Nullable<bool> _plusu_bitCambioPlan;

        /// <summary>
        /// Nullable Bit, independent of plusu_bitEsConvenio.
        /// </summary>
        [Column(Storage = "_plusu_bitCambioPlan", DbType = "Bit")]
        public System.Nullable<bool> plusu_bitCambioPlan
        {
            get
            {
                return this._plusu_bitCambioPlan;
            }
            set
            {
                if ((this._plusu_bitCambioPlan != value))
                {
                    this._plusu_bitCambioPlan = value;
                }
            }
        }

        private System.Nullable<short> _plusu_intturno;

        /// <summary>
        /// SmallInt maps to Nullable&lt;short&gt;, with a range of -32,768 to 32,767. Arithmetic on
        /// shorts yields an int in C#, so assigning a sum back here needs an explicit cast.
        /// </summary>
        [Column(Storage = "_plusu_intturno", DbType = "SmallInt")]
        public System.Nullable<short> plusu_intturno
        {
            get
            {
                return this._plusu_intturno;
            }
            set
            {
                if ((this._plusu_intturno != value))
                {
                    this._plusu_intturno = value;
                }
            }
        }

        private int _plusu_intfkSucursalPlan;

        /// <summary>
        /// Int NOT NULL, always present on a loaded row.
        /// </summary>
        [Column(Storage = "_plusu_intfkSucursalPlan", DbType = "Int NOT NULL")]
        public int plusu_intfkSucursalPlan
        {
            get
            {
                return this._plusu_intfkSucursalPlan;
            }
            set
            {
                if ((this._plusu_intfkSucursalPlan != value))
                {
                    this._plusu_intfkSucursalPlan = value;
                }
            }
        }

        private int _pla_codigo;

        /// <summary>
        /// First of the pla_ columns. pla_codigo is Int NOT NULL, so it can be compared directly
        /// with plusu_codigo_plan once that one's HasValue is checked.
        /// </summary>
        [Column(Storage = "_pla_codigo", DbType = "Int NOT NULL")]
        public int pla_codigo
        {
            get
            {
                return this._pla_codigo;
            }
            set
            {
                if ((this._pla_codigo != value))
                {
                    this._pla_codigo = value;
                }
            }
        }

        private string _pla_descripc;

        /// <summary>
        /// VarChar(50) text, null when absent.
        /// </summary>
        [Column(Storage = "_pla_descripc", DbType = "VarChar(50)")]
        public string pla_descripc
        {
            get
            {
                return this._pla_descripc;
            }
            set
            {
                if ((this._pla_descripc != value))
                {
                    this._pla_descripc = value;
                }
            }
        }

        private string _pla_tipo;

        /// <summary>
        /// VarChar(1) maps to string, not to char as plusu_forma_pago's NChar(1) does. Compare it
        /// with a one-character string such as "A", not a char literal.
        /// </summary>
        [Column(Storage = "_pla_tipo", DbType = "VarChar(1)")]
        public string pla_tipo
        {
            get
            {
                return this._pla_tipo;
            }
            set
            {
                if ((this._pla_tipo != value))
                {
                    this._pla_tipo = value;
                }
            }
        }

        private System.Nullable<int> _pla_cantidad;

        /// <summary>
        /// Nullable Int, stored separately from plusu_cantidad.
        /// </summary>
        [Column(Storage = "_pla_cantidad", DbType = "Int")]
        public System.Nullable<int> pla_cantidad
        {
            get
            {
                return this._pla_cantidad;
            }
            set
            {
                if ((this._pla_cantidad != value))
                {
                    this._pla_cantidad = value;
                }
            }
        }

        private System.Nullable<int> _pla_vigencia;

        /// <summary>
        /// Nullable Int. Passing it to AddDays or AddMonths needs GetValueOrDefault first.
        /// </summary>
        [Column(Storage = "_pla_vigencia", DbType = "Int")]
        public System.Nullable<int> pla_vigencia
        {
            get
            {
                return this._pla_vigencia;
            }
            set
            {
                if ((this._pla_vigencia != value))
                {
                    this._pla_vigencia = value;
                }
            }
        }

        private System.Nullable<double> _pla_valor;

        /// <summary>
        /// Nullable Float with the same binary-fraction behaviour as plusu_valor.
        /// </summary>
        [Column(Storage = "_pla_valor", DbType = "Float")]
        public System.Nullable<double> pla_valor
        {
            get
            {
                return this._pla_valor;
            }
            set
            {
                if ((this._pla_valor != value))
                {
                    this._pla_valor = value;
                }
            }
        }

        private System.Nullable<int> _pla_desde_hora;

        /// <summary>
        /// pla_desde_hora and pla_hasta_hora are independent nullable Ints. Nothing here keeps the
        /// first at or below the second, or keeps either within any range.
        /// </summary>
        [Column(Storage = "_pla_desde_hora", DbType = "Int")]
        public System.Nullable<int> pla_desde_hora
        {
            get
            {
                return this._pla_desde_hora;
            }
            set
            {
                if ((this._pla_desde_hora != value))
                {
                    this._pla_desde_hora = value;
                }
            }
        }

        private System.Nullable<int> _pla_hasta_hora;

        /// <summary>
        /// Nullable Int paired by name with pla_desde_hora; each can be null on its own.
        /// </summary>
        [Column(Storage = "_pla_hasta_hora", DbType = "Int")]
        public System.Nullable<int> pla_hasta_hora
        {
            get
            {
                return this._pla_hasta_hora;
            }
            set
            {
                if ((this._pla_hasta_hora != value))
                {
                    this._pla_hasta_hora = value;
                }
            }
        }

        private System.Nullable<bool> _pla_domingo;

        /// <summary>
        /// pla_domingo through pla_festivo are eight nullable Bit columns with the same mapping.
        /// Each can be true, false or null independently of the others.
        /// </summary>
        [Column(Storage = "_pla_domingo", DbType = "Bit")]
        public System.Nullable<bool> pla_domingo
        {
            get
            {
                return this._pla_domingo;
            }
            set
            {
                if ((this._pla_domingo != value))
                {
                    this._pla_domingo = value;
                }
            }
        }

        private System.Nullable<bool> _pla_lunes;

        /// <summary>
        /// Nullable Bit; a test written as pla_lunes == true treats null as not set.
        /// </summary>
        [Column(Storage = "_pla_lunes", DbType = "Bit")]
        public System.Nullable<bool> pla_lunes
        {
            get
            {
                return this._pla_lunes;
            }
            set
            {
                if ((this._pla_lunes != value))
                {
                    this._pla_lunes = value;
                }
            }
        }

        private System.Nullable<bool> _pla_martes;

        [Column(Storage = "_pla_martes", DbType = "Bit")]
        public System.Nullable<bool> pla_martes
        {
            get
            {
                return this._pla_martes;
            }
            set
            {
                if ((this._pla_martes != value))
                {
                    this._pla_martes = value;
                }
            }
        }

        private System.Nullable<bool> _pla_miercoles;

        [Column(Storage = "_pla_miercoles", DbType = "Bit")]
        public System.Nullable<bool> pla_miercoles
        {
            get
            {
                return this._pla_miercoles;
            }
            set
            {
                if ((this._pla_miercoles != value))
                {
                    this._pla_miercoles = value;
                }
            }
        }

        private System.Nullable<bool> _pla_jueves;

        [Column(Storage = "_pla_jueves", DbType = "Bit")]
        public System.Nullable<bool> pla_jueves
        {
            get
            {
                return this._pla_jueves;
            }
            set
            {
                if ((this._pla_jueves != value))
                {
                    this._pla_jueves = value;
                }
            }
        }

        private System.Nullable<bool> _pla_viernes;

        [Column(Storage = "_pla_viernes", DbType = "Bit")]
        public System.Nullable<bool> pla_viernes
        {
            get
            {
                return this._pla_viernes;
            }
            set
            {
                if ((this._pla_viernes != value))
                {
                    this._pla_viernes = value;
                }
            }
        }

        private System.Nullable<bool> _pla_sabado;

        [Column(Storage = "_pla_sabado", DbType = "Bit")]
        public System.Nullable<bool> pla_sabado
        {
            get
            {
                return this._pla_sabado;
            }
            set
            {
                if ((this._pla_sabado != value))
                {
                    this._pla_sabado = value;
                }
            }
        }

        private System.Nullable<bool> _pla_festivo;

        [Column(Storage = "_pla_festivo", DbType = "Bit")]
        public System.Nullable<bool> pla_festivo
        {
            get
            {
                return this._pla_festivo;
            }
            set
            {
                if ((this._pla_festivo != value))
                {
                    this._pla_festivo = value;
                }
            }
        }

        private System.Nullable<int> _pla_sucursal;

        /// <summary>
        /// Nullable Int, one of three sucursal columns, alongside cli_sucursal and the NOT NULL
        /// plusu_sucursal.
        /// </summary>
        [Column(Storage = "_pla_sucursal", DbType = "Int")]
        public System.Nullable<int> pla_sucursal
        {
            get
            {
                return this._pla_sucursal;
            }
            set
            {
                if ((this._pla_sucursal != value))
                {
                    this._pla_sucursal = value;
                }
            }
        }

        private bool _pla_adicionales;

        /// <summary>
        /// pla_adicionales, pla_solo_cobro, pla_reconocer_fecha and pla_desactivado are the pla_
        /// columns mapped as Bit NOT NULL, so they read as plain bool with no null state.
        /// </summary>
        [Column(Storage = "_pla_adicionales", DbType = "Bit NOT NULL")]
        public bool pla_adicionales
        {
            get
            {
                return this._pla_adicionales;
            }
            set
            {
                if ((this._pla_adicionales != value))
                {
                    this._pla_adicionales = value;
                }
            }
        }

        private bool _pla_solo_cobro;

        [Column(Storage = "_pla_solo_cobro", DbType = "Bit NOT NULL")]
        public bool pla_solo_cobro
        {
            get
            {
                return this._pla_solo_cobro;
            }
            set
            {
                if ((this._pla_solo_cobro != value))
                {
                    this._pla_solo_cobro = value;
                }
            }
        }

        private bool _pla_reconocer_fecha;

        [Column(Storage = "_pla_reconocer_fecha", DbType = "Bit NOT NULL")]
        public bool pla_reconocer_fecha
        {
            get
            {
                return this._pla_reconocer_fecha;
            }
            set
            {
                if ((this._pla_reconocer_fecha != value))
                {
                    this._pla_reconocer_fecha = value;
                }
            }
        }

        private System.Nullable<System.DateTime> _pla_fecha_vcto;

        /// <summary>
        /// SmallDateTime like plusu_fecha_vcto, with minute precision. The two columns are
        /// separate, and nothing here relates their values.
        /// </summary>
        [Column(Storage = "_pla_fecha_vcto", DbType = "SmallDateTime")]
        public System.Nullable<System.DateTime> pla_fecha_vcto
        {
            get
            {
                return this._pla_fecha_vcto;
            }
            set
            {
                if ((this._pla_fecha_vcto != value))
                {
                    this._pla_fecha_vcto = value;
                }
            }
        }

        private bool _pla_desactivado;

        /// <summary>
        /// Bit NOT NULL, so it reads false both on a fresh instance and on a row where the column
        /// is 0.
        /// </summary>
        [Column(Storage = "_pla_desactivado", DbType = "Bit NOT NULL")]
        public bool pla_desactivado
        {
            get
            {
                return this._pla_desactivado;
            }
            set
            {
                if ((this._pla_desactivado != value))
                {
                    this._pla_desactivado = value;
                }
            }
        }

        private System.Nullable<int> _pla_min_desde;

        /// <summary>
        /// pla_min_desde and pla_min_hasta are independent nullable Ints, with no ordering kept
        /// between them.
        /// </summary>
        [Column(Storage = "_pla_min_desde", DbType = "Int")]
        public System.Nullable<int> pla_min_desde
        {
            get
            {
                return this._pla_min_desde;
            }
            set
            {
                if ((this._pla_min_desde != value))
                {
                    this._pla_min_desde = value;
                }
            }
        }

        private System.Nullable<int> _pla_min_hasta;

        [Column(Storage = "_pla_min_hasta", DbType = "Int")]
        public System.Nullable<int> pla_min_hasta
        {
            get
            {
                return this._pla_min_hasta;
            }
            set
            {
                if ((this._pla_min_hasta != value))
                {
                    this._pla_min_hasta = value;
                }
            }
        }

        private System.Nullable<int> _pla_cantidad_personas;

        /// <summary>
        /// Nullable Int; nothing in this class rejects zero or negative values.
        /// </summary>
        [Column(Storage = "_pla_cantidad_personas", DbType = "Int")]
        public System.Nullable<int> pla_cantidad_personas
        {
            get
            {
                return this._pla_cantidad_personas;
            }
            set
            {
                if ((this._pla_cantidad_personas != value))
                {
                    this._pla_cantidad_personas = value;
                }
            }
        }

        private System.Nullable<int> _pla_por_iva;

        /// <summary>
        /// An int divided by an int truncates, so 19 / 100 is 0 while 19 / 100.0 is 0.19. This
        /// matters when this value is combined with the Float columns.
        /// </summary>
        [Column(Storage = "_pla_por_iva", DbType = "Int")]
        public System.Nullable<int> pla_por_iva
        {
            get
            {
                return this._pla_por_iva;
            }
            set
            {
                if ((this._pla_por_iva != value))
                {
                    this._pla_por_iva = value;
                }
            }
        }

        private System.Nullable<int> _pla_can_tiq_spi;

        /// <summary>
        /// Nullable Int, stored as delivered by the view.
        /// </summary>
        [Column(Storage = "_pla_can_tiq_spi", DbType = "Int")]
        public System.Nullable<int> pla_can_tiq_spi
        {
            get
            {
                return this._pla_can_tiq_spi;
            }
            set
            {
                if ((this._pla_can_tiq_spi != value))
                {
                    this._pla_can_tiq_spi = value;
                }
            }
        }

        private System.Nullable<int> _pla_dias_max_congelar;

        /// <summary>
        /// Nullable Int. The class does not compare it with plusu_dias_congelados.
        /// </summary>
        [Column(Storage = "_pla_dias_max_congelar", DbType = "Int")]
        public System.Nullable<int> pla_dias_max_congelar
        {
            get
            {
                return this._pla_dias_max_congelar;
            }
            set
            {
                if ((this._pla_dias_max_congelar != value))
                {
                    this._pla_dias_max_congelar = value;
                }
            }
        }

        private System.Nullable<double> _pla_valor_conge;

        /// <summary>
        /// Nullable Float, read with the same rounding behaviour as pla_valor.
        /// </summary>
        [Column(Storage = "_pla_valor_conge", DbType = "Float")]
        public System.Nullable<double> pla_valor_conge
        {
            get
            {
                return this._pla_valor_conge;
            }
            set
            {
                if ((this._pla_valor_conge != value))
                {
                    this._pla_valor_conge = value;
                }
            }
        }

        private string _pla_cod_cuenta;

        /// <summary>
        /// VarChar(50) string, held as stored.
        /// </summary>
        [Column(Storage = "_pla_cod_cuenta", DbType = "VarChar(50)")]
        public string pla_cod_cuenta
        {
            get
            {
                return this._pla_cod_cuenta;
            }
            set
            {
                if ((this._pla_cod_cuenta != value))
                {
                    this._pla_cod_cuenta = value;
                }
            }
        }

        private System.Nullable<bool> _pla_cortesia;

        /// <summary>
        /// Nullable Bit. When reading it, null, false and true are three separate states.
        /// </summary>
        [Column(Storage = "_pla_cortesia", DbType = "Bit")]
        public System.Nullable<bool> pla_cortesia
        {
            get
            {
                return this._pla_cortesia;
            }
            set
            {
                if ((this._pla_cortesia != value))
                {
                    this._pla_cortesia = value;
                }
            }
        }

        private System.Nullable<bool> _pla_modificado;

        /// <summary>
        /// pla_modificado is a Bit here, unlike the Int cli_modificado and plusu_modificado, so it
        /// cannot be assigned from them directly.
        /// </summary>
        [Column(Storage = "_pla_modificado", DbType = "Bit")]
        public System.Nullable<bool> pla_modificado
        {
            get
            {
                return this._pla_modificado;
            }
            set
            {
                if ((this._pla_modificado != value))
                {
                    this._pla_modificado = value;
                }
            }
        }

        private System.Nullable<bool> _pla_afiliacion;

        /// <summary>
        /// Nullable Bit with the same three-state reading as the other optional pla_ flags.
        /// </summary>
        [Column(Storage = "_pla_afiliacion", DbType = "Bit")]
        public System.Nullable<bool> pla_afiliacion
        {
            get
            {
                return this._pla_afiliacion;
            }
            set
            {
                if ((this._pla_afiliacion != value))
                {
                    this._pla_afiliacion = value;
                }
            }
        }

        private System.Nullable<bool> _pla_mensual;

        /// <summary>
        /// Nullable Bit, independent of pla_vigencia and the other pla_ columns.
        /// </summary>
        [Column(Storage = "_pla_mensual", DbType = "Bit")]
        public System.Nullable<bool> pla_mensual
        {
            get
            {
                return this._pla_mensual;
            }
            set
            {
                if ((this._pla_mensual != value))
                {
                    this._pla_mensual = value;
                }
            }
        }

        private System.Nullable<bool> _pla_bitActivaValidarEdad;

        /// <summary>
        /// Nullable Bit. Nothing here requires pla_intEdadInicial or pla_intEdadFinal to be set
        /// when it is true.
        /// </summary>
        [Column(Storage = "_pla_bitActivaValidarEdad", DbType = "Bit")]
        public System.Nullable<bool> pla_bitActivaValidarEdad
        {
            get
            {
                return this._pla_bitActivaValidarEdad;
            }
            set
            {
                if ((this._pla_bitActivaValidarEdad != value))
                {
                    this._pla_bitActivaValidarEdad = value;
                }
            }
        }

        private System.Nullable<int> _pla_intEdadInicial;

        /// <summary>
        /// pla_intEdadInicial and pla_intEdadFinal are independent nullable Ints. Nothing here
        /// keeps the first at or below the second.
        /// </summary>
        [Column(Storage = "_pla_intEdadInicial", DbType = "Int")]
        public System.Nullable<int> pla_intEdadInicial
        {
            get
            {
                return this._pla_intEdadInicial;
            }
            set
            {
                if ((this._pla_intEdadInicial != value))
                {
                    this._pla_intEdadInicial = value;
                }
            }
        }

        private System.Nullable<int> _pla_intEdadFinal;

        [Column(Storage = "_pla_intEdadFinal", DbType = "Int")]
        public System.Nullable<int> pla_intEdadFinal
        {
            get
            {
                return this._pla_intEdadFinal;
            }
            set
            {
                if ((this._pla_intEdadFinal != value))
                {
                    this._pla_intEdadFinal = value;
                }
            }
        }

        private System.Nullable<int> _pla_intfkClasificacion;

        /// <summary>
        /// Nullable Int code, held as delivered by the view.
        /// </summary>
        [Column(Storage = "_pla_intfkClasificacion", DbType = "Int")]
        public System.Nullable<int> pla_intfkClasificacion
        {
            get
            {
                return this._pla_intfkClasificacion;
            }
            set
            {
                if ((this._pla_intfkClasificacion != value))
                {
                    this._pla_intfkClasificacion = value;
                }
            }
        }

        private System.Nullable<bool> _pla_bitVenderEnOtrasSucursales;

        /// <summary>
        /// Nullable Bit; treat null as its own case rather than assuming either true or false.
        /// </summary>
        [Column(Storage = "_pla_bitVenderEnOtrasSucursales", DbType = "Bit")]
        public System.Nullable<bool> pla_bitVenderEnOtrasSucursales
        {
            get
            {
                return this._pla_bitVenderEnOtrasSucursales;
            }
            set
            {
                if ((this._pla_bitVenderEnOtrasSucursales != value))
                {
                    this._pla_bitVenderEnOtrasSucursales = value;
                }
            }
        }

        private string _TipoVenta;

        /// <summary>
        /// TipoVenta is the only column whose attribute adds CanBeNull = false to a NOT NULL
        /// string. Every loaded row therefore carries a string of at most 8 characters, though an
        /// instance made with the constructor still holds null until assigned.
        /// </summary>
        [Column(Storage = "_TipoVenta", DbType = "VarChar(8) NOT NULL", CanBeNull = false)]
        public string TipoVenta
        {
            get
            {
                return this._TipoVenta;
            }
            set
            {
                // Ordinal string comparison applies here as in the other string setters, so "ABC"
                // and "abc" count as different and both get written.
                if ((this._TipoVenta != value))
                {
                    this._TipoVenta = value;
                }
            }
        }
    }
}
