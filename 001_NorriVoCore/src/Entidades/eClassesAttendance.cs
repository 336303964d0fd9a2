using System;

namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// A member's booked class with its attendance: the booking, class and schedule, the class
    /// date, day and hours, the member's identification, and, once recorded, the attendance id
    /// and when the attention began and ended.
    /// </summary>
    public class eClassesAttendance
    {
        public int cdreserva { get; set; }
        public int cdclase { get; set; }
        public int cdhorario_clase { get; set; }
        public int cdgimnasio { get; set; }
        public string nombre_clase { get; set; }
        public DateTime fecha_clase { get; set; }
        public string dia { get; set; }
        public DateTime hora { get; set; }
        public DateTime hora_fin { get; set; }
        public string identification { get; set; }
        public Nullable<int> idClassAttendance { get; set; }
        public Nullable<DateTime> inicioAtencion { get; set; }
        public Nullable<DateTime> finAtencion { get; set; }

        /// <summary>
        /// One row of the classes attended report.
        /// </summary>
        public class attr
        {
            public int idBranch { get; set; }
            public string branch { get; set; }
            public string idEmployee { get; set; }
            public string employee { get; set; }
            public int cdclase { get; set; }
            public string className { get; set; }
            public string dayClass { get; set; }
            public int idCA { get; set; }
            public int cdgimnasio { get; set; }
            public int cdreserva { get; set; }
            public int cdhorario_clase { get; set; }
            public string inicioAtencion { get; set; }
            public string dateClass { get; set; }
            public string finAtencion { get; set; }
            public Nullable<int> timeDelay { get; set; }
            public string state { get; set; }
            public string identification { get; set; }
            public string nameClient { get; set; }
        }

        /// <summary>
        /// Filters of the classes attended report; "0" (or 0) leaves a filter out. The date range
        /// is always sent.
        /// </summary>
        public class options
        {
            public string nit { get; set; }
            public int idbranch { get; set; }
            public string employee { get; set; }
            public int idClass { get; set; }
            public string dateFrom { get; set; }
            public string dateTo { get; set; }
        }
    }
}
