/*
 * Numbering range for credit notes per gym: initial, final and current numbers, with a code, name,
 * type and state flag.
 */
using NorriVo.Core.DAL;

namespace NorriVo.Core.Entidades
{
    public class eCodigoNotaCreditos
    {
        public int Id { get; set; }
        public int Codigo { get; set; }
        public int cdgimnasio { get; set; }
        public string NombreNumeracion { get; set; }
        public int NumeroInicialNC { get; set; }
        public int NumeroFinalNC { get; set; }
        public int NumeroActualNC { get; set; }
        public bool bitEstado { get; set; }
        public string Tipo { get; set; }        
    }
}
