using System;

namespace NorriVo.Core.Helpers
{
    /// <summary>
    /// One event of the class and appointment calendars, serialized to JSON for the calendar on the
    /// pages (property names as the calendar reads them: id, title, start, end, url, allDay, color,
    /// backgroundColor). start and end are "yyyy-MM-ddTHH:mm:ss" strings built by the callers. The
    /// other members carry the class schedule data the reservation pages read back: the schedule
    /// (cdhorario_clase), the class (cdclase), the free places (cupo), the booked students (cantEst1),
    /// the professional (profesorP), the state text (strEstado), the place (IdUbicacion) and a running
    /// number (IdAutoIncrement).
    /// </summary>
    [Serializable]
    public class CalendarEvents
    {
        public int id { get; set; }
        public string title { get; set; }
        public string start { get; set; }
        public string end { get; set; }
        public string url { get; set; }
        public bool allDay { get; set; }
        public string color { get; set; }
        public string backgroundColor { get; set; }
        public int cdhorario_clase { get; set; }
        public int cdclase { get; set; }
        public int? cupo { get; set; }
        public int cantEst1 { get; set; }
        public string profesorP { get; set; }
        public string strEstado { get; set; }
        public int IdUbicacion { get; set; }
        public int IdAutoIncrement { get; set; }
    }
}
