/*
 * Row linking a client to a promotional code. It repeats the client's contact data, the code's
 * name and description, and the gym, branch and invoice number.
 */
namespace NorriVo.Core.Entidades
{
    public class eClientesXCodigopromocional
    {
        public int clientesXCodigopromocionalID { get; set; }
        public string identificacionCliente { get; set; }
        public string nombreCliente { get; set; }
        public string celular { get; set; }
        public string email { get; set; }
        public int fKCodigopromocionalID { get; set; }
        public string nombreCodigoPromocional { get; set; }
        public string descripcionCodigo { get; set; }
        public string fechaCreacion { get; set; }
        public int cdgimnasio { get; set; }
        public int idSucursal { get; set; }
        public string sucursal { get; set; }
        public int numeroFact { get; set; }
        /// <summary>
        /// FechaVigencia, Estado and Descuento are strings, so these values arrive unparsed.
        /// </summary>
        public string FechaVigencia { get; set; }
        public string Estado { get; set; }
        public string Descuento { get; set; }
    }
}
