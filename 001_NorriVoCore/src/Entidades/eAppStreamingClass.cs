/*
 * Streaming class record tied to a gym and a class-schedule entry, with its URL, start and end
 * times, class and professor names, client token and identification, and three bool flags about
 * client reservation and plan.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eAppStreamingClass
    {
        public int id { get; set; }
        public int cdgimnasio { get; set; }
        public string url { get; set; }
        public int cdhorario_clase { get; set; }        
        public bool state { get; set; }
        public string tokenClient { get; set; }
        public string identifyClient { get; set; }
        public string className { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endtDate { get; set; }
        public string professorName { get; set; }
        public bool bitSoloClienteConReserva { get; set; }
        public bool bitClienteConPlanAsociado { get; set; }
        public bool bitClienteconPlanvig { get; set; }
    }
}
