/*
 * Part of a page class that holds two static helpers: one reads a key from a dynamic object as a
 * bool, and the other builds an anonymous object, suitable for JSON, from an exercise, its
 * optional muscle group and a note.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Net.NetworkInformation;
using NorriVo.Core.DAL;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.Http.Headers;
namespace Solnotra.NorriVo.Empleado.Entrenador
{
public partial class Empleado_Entrenador_AsignacionRutinaModulo : System.Web.UI.Page
{
    private static bool ObtenerBoolDesdeDynamic(dynamic din, string clave)
    {
        // Any failure, such as a missing key or a value that cannot convert, is caught and gives
        // false.
        try
        {
            if (din[clave] == null) return false;
            return Convert.ToBoolean(din[clave]);
        }
        catch
        {
            return false;
        }
    }

    public static object EjercicioAJson(tblEjercicios ejercicio, tblGruposMusculares grupoMuscular, string nota)
    {
        // A null muscle group yields an empty name and ID 0.
        return new
        {
            ejercicioID = ejercicio.intPkEjercicio,
            nombre = ejercicio.strDescripcion,
            imagenID = ejercicio.intFKImagenEjercicio,
            videoID = ejercicio.intFKVideoEjercicio,
            grupoMuscular = grupoMuscular == null ? "" : grupoMuscular.strDescripcion,
            grupoMuscularID = grupoMuscular == null ? 0 : grupoMuscular.intPkGrupoMuscular,
            nota = nota
        };
    }
}
}
