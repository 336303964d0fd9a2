/*
 * Builds a tblRutinaEjercicioCliente from a dynamic exercise object. The exercise type's key is
 * found by matching its name against the supplied type list. Every other field is copied through
 * the ObtenerEnteroDesdeDynamic, ObtenerStringDesdeDynamic and ObtenerFloatDesdeDynamic helpers,
 * each given the field's key.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_AsignacionRutinaModulo : System.Web.UI.Page
    {
        public static tblRutinaEjercicioCliente ConstruirTblRutinaEjercicio(dynamic ejercicio, List<tblRutinaTipoEjercicio> tipos)
        {
            tblRutinaEjercicioCliente t = new tblRutinaEjercicioCliente();

            // The type name is the only field checked up front, and its absence stops construction
            // with an exception.
            if (ejercicio["NombreTipoEjercicio"] == null)
                throw new Exception("Se requiere el nombre del tipo del ejercicio");

            // Find compares each strNombre to the name's ToString() form with ordinary string
            // equality, so the match is case-sensitive, and with duplicate names the first entry
            // in the list wins.
            t.intFKTipoEjercicio = tipos.Find((t2) => t2.strNombre == ejercicio["NombreTipoEjercicio"].ToString()).intPKRutinaTipoEjercicio;

            // Numeric fields pass 0 as the fallback argument.
            t.intPKRutinaEjercicio = ObtenerEnteroDesdeDynamic(ejercicio, "Id", 0);
            t.intFKRutina = ObtenerEnteroDesdeDynamic(ejercicio, "IdRutina", 0);
            t.intFKEjercicio = ObtenerEnteroDesdeDynamic(ejercicio, "IdEjercicio", 0);
            t.intDia = ObtenerEnteroDesdeDynamic(ejercicio, "Dia", 0);
            t.intSecuencia = ObtenerEnteroDesdeDynamic(ejercicio, "Secuencia", 0);
            t.intCircuito = ObtenerEnteroDesdeDynamic(ejercicio, "Circuito", 0);
            t.intTiempo = ObtenerEnteroDesdeDynamic(ejercicio, "Tiempo", 0);
            t.strIntensidad = ObtenerStringDesdeDynamic(ejercicio, "Intensidad");
            t.intPulso = ObtenerStringDesdeDynamic(ejercicio, "Pulso");
            t.intSeries = ObtenerEnteroDesdeDynamic(ejercicio, "Series", 0);
            t.intRepeticiones= ObtenerEnteroDesdeDynamic(ejercicio, "Repeticiones", 0);
            t.intCarga= ObtenerStringDesdeDynamic(ejercicio, "Carga");
            // The weight uses the float helper with 0f as its fallback.
            t.floPeso= ObtenerFloatDesdeDynamic(ejercicio, "Peso", 0f);
            t.intVelocidad = ObtenerEnteroDesdeDynamic(ejercicio, "Velocidad", 0);
            t.intDescanso = ObtenerEnteroDesdeDynamic(ejercicio, "Descanso", 0);

            return t;
        }
    }


}
