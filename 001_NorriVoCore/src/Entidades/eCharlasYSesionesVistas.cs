/*
 * Pairs a client id and an idCharlasYSesiones value with a gym code, a visto flag and a date.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eCharlasYSesionesVistas
    {
        public int id { get; set; }
        public int idCharlasYSesiones { get; set; }
        public int cdgimnasio { get; set; }
        public string idCliente { get; set; }
        public bool visto { get; set; }
        public DateTime fecha { get; set; }
    }
}
