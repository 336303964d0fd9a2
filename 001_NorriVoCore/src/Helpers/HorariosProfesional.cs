/*
 * Serializable appointment slot for a professional. It holds start and end times, an end date, one
 * flag for each weekday and a selection flag.
 */
using System;
using System.Web;


namespace NorriVo.Core.Helpers
{
    [Serializable]
    public class HorariosProfesional
    {
        public int identificador { get; set; }
        public TimeSpan HoraInicioCita { get; set; }
        public TimeSpan HoraFinCita { get; set; }
        public DateTime FechaHasta { get; set; }
        public bool lunes { get; set; }
        public bool martes { get; set; }
        public bool miercoles { get; set; }
        public bool jueves { get; set; }
        public bool viernes { get; set; }
        public bool sabado { get; set; }
        public bool domingo { get; set; }
        public bool Seleccionado { get; set; }

    }
}
