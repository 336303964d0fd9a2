/*
 * Converts one exercise entry, read by key from a dynamic object, into a tblRutinaEjercicioCliente
 * row. The type name is resolved to a key through the supplied list, and every other field goes
 * through a typed reader helper.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using System.Web.Services;
using System.Web.Script.Serialization;
using NorriVo.Core.DAL;
using System.Web.Script.Services;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_AsignacionRutinaRespaldo : System.Web.UI.Page
    {
		public static tblRutinaEjercicioCliente ConstruirTblRutinaEjercicio(dynamic ejercicio, List<tblRutinaTipoEjercicio> tipos)
		{
			var tbl = new tblRutinaEjercicioCliente();
			// The type name is required before anything else is read, because the foreign key can
			// only be resolved from it.
			if ((ejercicio["NombreTipoEjercicio"]) == null)
				throw new Exception("Se requiere el nombre del tipo del ejercicio");
			// Find returns the first entry whose strNombre equals the name exactly
			// (case-sensitive), so duplicate names resolve to the earliest entry in tipos.
			tbl.intFKTipoEjercicio = tipos.Find(t => t.strNombre == (ejercicio["NombreTipoEjercicio"]).ToString()).intPKRutinaTipoEjercicio;
			// Each numeric field passes 0 as the fallback value to the reader helper.
			tbl.intPKRutinaEjercicio = ObtenerEnteroDesdeDynamic(ejercicio, "Id", 0);
			tbl.intFKRutina = ObtenerEnteroDesdeDynamic(ejercicio, "IdRutina", 0);
			tbl.intFKEjercicio = ObtenerEnteroDesdeDynamic(ejercicio, "IdEjercicio", 0);
			tbl.intDia = ObtenerEnteroDesdeDynamic(ejercicio, "Dia", 0);
			tbl.intSecuencia = ObtenerEnteroDesdeDynamic(ejercicio, "Secuencia", 0);
			tbl.intCircuito = ObtenerEnteroDesdeDynamic(ejercicio, "Circuito", 0);
			tbl.intTiempo = ObtenerEnteroDesdeDynamic(ejercicio, "Tiempo", 0);
			tbl.strIntensidad = ObtenerStringDesdeDynamic(ejercicio, "Intensidad");
			// Pulso and Carga go through the string reader, not the integer one.
			tbl.intPulso = ObtenerStringDesdeDynamic(ejercicio, "Pulso");
			tbl.intSeries = ObtenerEnteroDesdeDynamic(ejercicio, "Series", 0);
			tbl.intRepeticiones = ObtenerEnteroDesdeDynamic(ejercicio, "Repeticiones", 0);
			tbl.intCarga = ObtenerStringDesdeDynamic(ejercicio, "Carga");
			// Peso is the only field read as a float, with 0f as its fallback.
			tbl.floPeso = ObtenerFloatDesdeDynamic(ejercicio, "Peso", 0f);
			tbl.intVelocidad = ObtenerEnteroDesdeDynamic(ejercicio, "Velocidad", 0);
			tbl.intDescanso = ObtenerEnteroDesdeDynamic(ejercicio, "Descanso", 0);
			return tbl;
		}
	}
}
