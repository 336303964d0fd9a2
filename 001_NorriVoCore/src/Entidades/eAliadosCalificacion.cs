/*
 * One rating entry for a gym: tipo marks what is rated, and idAliado and idSucursal are both
 * nullable so either can be left empty; the score is an int with comments and the client's
 * identification.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eAliadosCalificacion
    {
        public int id { get; set; }
        public int cdgimnasio { get; set; }
        public string tipo { get; set; }
        public int? idAliado { get; set; }
        public int? idSucursal { get; set; }
        public DateTime? fechaCreacion { get; set; }
        public int calificacion { get; set; }
        public string comentarios { get; set; }
        public string identificacionCliente { get; set; }
    }
}
