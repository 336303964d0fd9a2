/*
 * Maps rows of the dbo.recurrenciasStark table to objects through LINQ to SQL, with each public
 * property bound to one column and backed by the private field named in its Storage setting. When
 * a DataContext reads rows, it fills those fields directly, and code then reads or changes the
 * values through the properties.
 */
namespace NorriVo.Core.DAL
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    [Table(Name="dbo.recurrenciasStark")]
    public class recurrenciasStark
    {
        private string _documento;
        private string _token_payu;
        private System.Nullable<int> _ultimos_4;
        private string _franquicia;
        private System.Nullable<int> _numero_cuotas;
        private System.Nullable<System.DateTime> _fecha_proximo_pago;

        /// <summary>
        /// LINQ to SQL needs this parameterless constructor to create an instance for each row it
        /// reads.
        /// </summary>
        public recurrenciasStark()
        {
        }

        /// <summary>
        /// Storage makes LINQ to SQL write the loaded value straight into _documento, so reading
        /// rows does not run this setter.
        /// </summary>
        [Column(Storage="_documento", DbType="VarChar(MAX)")]
        public string documento
        {
            get { return _documento; }
            set
            {
                // For strings, != compares the text, so assigning equal text keeps the existing
                // reference.
                if ((_documento != value))
                {
                    _documento = value;
                }
            }
        }

        [Column(Storage="_token_payu", DbType="VarChar(MAX)")]
        public string token_payu
        {
            get { return _token_payu; }
            set
            {
                if ((_token_payu != value))
                {
                    _token_payu = value;
                }
            }
        }

        [Column(Storage="_ultimos_4", DbType="Int")]
        public System.Nullable<int> ultimos_4
        {
            get { return _ultimos_4; }
            set
            {
                // The lifted != on Nullable<int> treats null to null as no change, but null to 0
                // as a change.
                if ((_ultimos_4 != value))
                {
                    _ultimos_4 = value;
                }
            }
        }

        [Column(Storage="_franquicia", DbType="VarChar(MAX)")]
        public string franquicia
        {
            get { return _franquicia; }
            set
            {
                if ((_franquicia != value))
                {
                    _franquicia = value;
                }
            }
        }

        [Column(Storage="_numero_cuotas", DbType="Int")]
        public System.Nullable<int> numero_cuotas
        {
            get { return _numero_cuotas; }
            set
            {
                if ((_numero_cuotas != value))
                {
                    _numero_cuotas = value;
                }
            }
        }

        /// <summary>
        /// A NULL in this DateTime column loads as a null value.
        /// </summary>
        [Column(Storage="_fecha_proximo_pago", DbType="DateTime")]
        public System.Nullable<System.DateTime> fecha_proximo_pago
        {
            get { return _fecha_proximo_pago; }
            set
            {
                if ((_fecha_proximo_pago != value))
                {
                    _fecha_proximo_pago = value;
                }
            }
        }
    }
}
