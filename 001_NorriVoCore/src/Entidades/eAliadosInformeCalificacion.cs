/*
 * Rating report made of two lists: tabulacion holds per-item totals with a count of evaluations
 * and a double rating, and detalle holds single ratings with client name and comments. Filters
 * bounds the report by client, type and a date range.
 */
using System;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eAliadosInformeCalificacion
    {
        public List<Head> tabulacion { get; set; }
        public List<Detail> detalle { get; set; }
        public class Head
        {
            public string tipo { get; set; }
            public string nombre { get; set; }
            public int cantidadEvaluaciones { get; set; }
            public double calificacion { get; set; }
        }

        public class Detail
        {
            public int id { get; set; }
            public string tipo { get; set; }
            public string nombre { get; set; }
            public string nombreCliente { get; set; }
            public int calificacion { get; set; }
            public string comentarios { get; set; }
            /// <summary>
            /// Creation date as text, unlike the nullable DateTime in eAliadosCalificacion.
            /// </summary>
            public string fechaCreacion { get; set; }
        }


        public class Filters
        {
            public string idCliente { get; set; }
            public string tipo { get; set; }
            /// <summary>
            /// The date range comes both as nullable DateTime values and as the two string
            /// properties below.
            /// </summary>
            public DateTime? fechaInicio { get; set; }
            public DateTime? fechaFin { get; set; }
            public string fechaInicioString { get; set; }
            public string fechaFinString { get; set; }
        }
    }
}
