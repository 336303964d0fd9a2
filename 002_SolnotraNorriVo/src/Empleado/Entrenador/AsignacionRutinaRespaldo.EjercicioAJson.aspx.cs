/*
 * Flattens an exercise and its optional muscle group into one anonymous object with a note, and
 * reads flags from dynamic values, where missing or unconvertible entries become false.
 */
using System;
using System.Web.UI;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_AsignacionRutinaRespaldo : Page
    {
        private static bool ObtenerBoolDesdeDynamic(dynamic din, string clave)
        {
            // A null entry or any exception from indexing or conversion gives false, so a missing
            // key never throws.
            try { return din[clave] == null ? false : Convert.ToBoolean(din[clave]); }
            catch { return false; }
        }

        public static object EjercicioAJson(tblEjercicios ejercicio,
            tblGruposMusculares grupoMuscular, string nota)
        {
            return new
            {
                intPkEjercicio = ejercicio.intPkEjercicio,
                strDescripcion = ejercicio.strDescripcion,
                intFKImagenEjercicio = ejercicio.intFKImagenEjercicio,
                intFKVideoEjercicio = ejercicio.intFKVideoEjercicio,
                strNombreGrupoMuscular = grupoMuscular == null ? "" : grupoMuscular.strDescripcion,
                intPkGrupoMuscular = grupoMuscular == null ? 0 : grupoMuscular.intPkGrupoMuscular,
                nota = nota
            };
        }
    }
}
