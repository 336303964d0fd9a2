/*
 * Provides three helpers that read a keyed value from a dynamic object and convert it to an int, a
 * float or a string. Each returns a fallback when the object or the value is null, or when the
 * lookup or the conversion throws.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_AsignacionRutinaModulo : System.Web.UI.Page
    {
        private static int ObtenerEnteroDesdeDynamic(dynamic din, string clave, int valorPorDefecto)
        {
            try
            {
                // The key is looked up twice. A double 3.7 rounds to 4, while a string "3.5"
                // throws a format error and yields valorPorDefecto.
                return din != null && din[clave] != null ? Convert.ToInt32(din[clave]) : valorPorDefecto;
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
                // Converting through double before narrowing to float accepts both strings and
                // numbers, such as "2.5", which becomes 2.5f.
                return din != null && din[clave] != null
                    ? (float)Convert.ToDouble(din[clave])
                    : valorPorDefecto;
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
                // A missing value gives an empty string rather than null.
                return din != null && din[clave] != null ? din[clave].ToString() : "";
            }
            catch
            {
                return "";
            }
        }
    }
}
