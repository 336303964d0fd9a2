/*
 * Reads a keyed value from a dynamic object as int, float or string, returning a fallback rather
 * than throwing when the value is null or the lookup or conversion fails.
 */
using System;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_AsignacionRutinaRespaldo : System.Web.UI.Page
    {
        private static int ObtenerEnteroDesdeDynamic(dynamic din, string clave, int valorPorDefecto)
        {
            try
            {
                // A non-numeric value such as "abc" makes Convert.ToInt32 throw, so the default is
                // returned.
                return din[clave] != null ? Convert.ToInt32(din[clave]) : valorPorDefecto;
            }
            catch
            {
                return valorPorDefecto;
            }
        }

        private static float ObtenerFloatDesdeDynamic(dynamic din, string clave, float valorPorDefecto)
        {
            try
            {
                // Converts through double, then narrows, so "2.5" yields 2.5f.
                return din[clave] != null ? (float)Convert.ToDouble(din[clave]) : valorPorDefecto;
            }
            catch
            {
                return valorPorDefecto;
            }
        }

        private static string ObtenerStringDesdeDynamic(dynamic din, string clave)
        {
            try
            {
                // Null and failure both yield an empty string.
                return din[clave] != null ? din[clave].ToString() : "";
            }
            catch
            {
                return "";
            }
        }
    }
}
