/*
 * Result row shape for the search in eDataFiltroPQRS; here cdgym is an int, whereas the filter
 * carries it as a string, so moving a value between them needs parsing.
 */
using System;
namespace NorriVo.Core.Entidades
{
    public  class eDataFiltroResultadoPQRS
    {
        public int cdgym { get; set; }
        public int idCaso { get; set; }
        public string DocumentoCliente { get; set; }
        public string estado { get; set; }
        public int idTipocaso { get; set; }
        public string titulo { get; set; }
        public DateTime fecha { get; set; }
        public string mensaje { get; set; }
        public string nombreCaso { get; set; }
        public string nombreCliente { get; set; }
        public string nombreEmpleado { get; set; }
    }
}
