/*
 * Holds per-branch demographic report data: signed-up and active counts, each broken down by how
 * they heard, age range, signup objective and gender, plus first-time counts.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class infDemograficosObjetivos
    {

        public int idSucursal { get; set; }
        public string sucursal { get; set; }
        public int cantInscritos { get; set; }
        public int cantActivos { get; set; }
        /// <summary>
        /// Each breakdown is kept twice, once for Inscritos and once for Activos; every list is
        /// null until assigned.
        /// </summary>
        public List<ComoSupo> comoSupoInscritos { get; set; }
        public List<ComoSupo> comoSupoActivos { get; set; }
        public List<RangoEdad> rangoEdadInscritos { get; set; }
        public List<RangoEdad> rangoEdadActivos { get; set; }
        public List<ObjetivoInscripcion> objetivoInscripcionInscritos { get; set; }
        public List<ObjetivoInscripcion> objetivoInscripcionActivos { get; set; }
        public List<Genero> generoInscritos { get; set; }
        public List<Genero> generoActivos { get; set; }
        /// <summary>
        /// The four first-time counts are plain ints that default to 0.
        /// </summary>
        public int primeraVezInscritosSi { get; set; }
        public int primeraVezInscritosNo { get; set; }
        public int primeraVezActivosSi { get; set; }
        public int primeraVezActivosNo { get; set; }

    }

    /// <summary>
    /// ComoSupo, ObjetivoInscripcion, Genero and RangoEdad share the same shape, a description with
    /// a count, but are separate types and cannot be swapped for one another.
    /// </summary>
    public class ComoSupo
    {
        public string descripcion { get; set; }
        public int cantidad { get; set; }
    }

    public class ObjetivoInscripcion
    {
        public string descripcion { get; set; }
        public int cantidad { get; set; }
    }

    public class Genero

    {
        public string descripcion { get; set; }
        public int cantidad { get; set; }

    }

    public class RangoEdad
    {
        public string descripcion { get; set; }
        public int cantidad { get; set; }
    }
}
