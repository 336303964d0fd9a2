/*
 * Two near-identical message shapes: eMensajesPQRS has nullable cdgimnasio and sucursal, while
 * infoMensaje adds intIDMensaje and makes those two non-nullable.
 */
using System;
namespace NorriVo.Core.Entidades
{
    public  class eMensajesPQRS
    {
        public int intIDCaso { get; set; }
        public string txtMensaje { get; set; }        
        /// <summary>
        /// Nullable here, so copying into the plain ints of infoMensaje needs a null check; calling
        /// .Value on null throws InvalidOperationException.
        /// </summary>
        public int? cdgimnasio { get; set; }
        public int? sucursal { get; set; }
        public DateTime? fechaCreacion { get; set; }
        public string IdentificacionCliente { get; set; } 
        public string IdentificacionEmpleado { get; set; }
        public string nombreEmpleado { get; set; }
        public string nombreCliente { get; set; }
        public string strEstado { get; set; }
        public string imagen { get; set; }
        public string mensajeEnviado { get; set; }

    }

    /// <summary>
    /// Same members as eMensajesPQRS plus its own message id; unset ints here read as 0.
    /// </summary>
    public class infoMensaje
    {
        /// <summary>
        /// Only this class carries a message id.
        /// </summary>
        public int intIDMensaje { get; set; }
        public int intIDCaso { get; set; }
        public string txtMensaje { get; set; }
        public int cdgimnasio { get; set; }
        public int sucursal { get; set; }
        public DateTime? fechaCreacion { get; set; }
        public string IdentificacionCliente { get; set; }
        public string IdentificacionEmpleado { get; set; }
        public string nombreEmpleado { get; set; }
        public string nombreCliente { get; set; }
        public string strEstado { get; set; }
        public string imagen { get; set; }
        public string mensajeEnviado { get; set; }
    }
}
