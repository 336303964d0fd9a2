/*
 * Two reservation shapes. Reservations flattens a reservation into mostly strings, while
 * Reservations2 wraps the DAL.gim_reservas entity together with two extra values.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class Reservations
    {

        public string ReserveId { get; set; }
        public string ClassName { get; set; }
        public string Date { get; set; }
        public string DateString { get; set; }
        public string Instructor { get; set; }
        public string State { get; set; }
        public string TicketsUsed { get; set; }
        public string Location { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string StartHour { get; set; }
        public string EndHour { get; set; }
        public string TicketsEnable { get; set; }
        public string LastReservation { get; set; }
        public string LimitDateCancel { get; set; }
        public string intensity { get; set; }
        public string PlanName { get; set; }
        public string ImageUrl { get; set; }
        /// <summary>
        /// coll and row are nullable, so an unset value (null) can be told apart from 0.
        /// </summary>
        public int? coll { get; set; }
        public int? row { get; set; }
        public Int32 cdClase { get; set; }
        /// <summary>
        /// Nullable&lt;int&gt; is the same type as int?, so null here is distinct from a limit of
        /// 0.
        /// </summary>
        public Nullable<int> tiempoMaxCancelar { get; set; }
    }

    public class Reservations2
    {
        /// <summary>
        /// reservas is a reference to the data-layer entity, so changes made through it affect that
        /// same object.
        /// </summary>
        public DAL.gim_reservas reservas { get; set; }
        public int? tiempoMaxCancelacion { get; set; }
        public string nombreClase { get; set; }
    }
}
