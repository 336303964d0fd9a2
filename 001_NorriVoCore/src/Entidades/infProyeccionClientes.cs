/*
 * Holds a client projection row for a branch, with its list of plans and a cancellations figure.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class infProyeccionClientes
    {
        public string descripcion { get; set; }
        public List<Planes> listaPlanes { get; set; }
        /// <summary>
        /// cancelacionesRecurrencia is a string, not a number.
        /// </summary>
        public string cancelacionesRecurrencia { get; set; }
        public int idSucursal { get; set; }
        public string sucursal { get; set; }
    }

    public class Planes
    {
        public int idPlan { get; set; }
        public string plan { get; set; }
        public string descripcion { get; set; }
        /// <summary>
        /// valor is an int, so fractional amounts cannot be held here.
        /// </summary>
        public int valor { get; set; }
    }
}
