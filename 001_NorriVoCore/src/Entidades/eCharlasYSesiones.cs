/*
 * Describes one item by type, name, description, duration, image, link, creation date, order and
 * status, and nests a Filters class for querying such items. The item carries both an int duracion
 * and a string duracionTiempo.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eCharlasYSesiones
    {
        public int id { get; set; }
        public int cdgimnasio { get; set; }
        public string tipo { get; set; }
        public string nombre { get; set; }
        public string descripcion { get; set; }
        public int duracion { get; set; }
        public string fotoBase64 { get; set; }
        public string linkRecurso { get; set; }
        public DateTime fechaCreacion { get; set; }
        public int orden { get; set; }
        public bool estado { get; set; }
        public bool visto { get; set; }
        public string duracionTiempo { get; set; }

        /// <summary>
        /// Each filter field is nullable or a reference type, so any of them can be left unset;
        /// pageNumber is a string, not an int.
        /// </summary>
        public class Filters
        {
            public string tipo { get; set; }
            public DateTime? fechaInicio { get; set; }
            public DateTime? fechaFin { get; set; }
            public bool? estado { get; set; }
            public string idCliente { get; set; }
            public string pageNumber { get; set; }
        }
    }
}
