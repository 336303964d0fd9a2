using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// One chart: an int tipo, a titulo, cdgimnasio, simboloMoneda and a list of
    /// eDatosGraficaEmpleado points, which is null until assigned.
    /// </summary>
    public class eGraficasEmpleado
    {
        public int tipo { get; set; }
        public string titulo { get; set; }
        public List<eDatosGraficaEmpleado> datos { get; set; }
        public int cdgimnasio { get; set; }
        public string simboloMoneda { get; set; }
    }
}
