namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// One session of a class offered for booking through the API: the class and its schedule,
    /// the start and end ("yyyy-MM-ddTHH:mm:ss" text), the free places (cupo) out of the capacity,
    /// the booking and cancellation limits, the picture, the kind of class and, for classes with
    /// positions, whether it uses them and its grid of rows and columns.
    /// </summary>
    public class ClassShedule
    {
        public int ClassId { get; set; }
        public int SheduleId { get; set; }
        public string ClassName { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public int cupo { get; set; }
        public int Capicity { get; set; }
        public string locations { get; set; }
        public string LimitDateMinReserve { get; set; }
        public string LimitDateMaxReserve { get; set; }
        public string LimitDateCancel { get; set; }
        public string ImageUrl { get; set; }
        public string TypeClass { get; set; }
        public string row { get; set; }
        public string coll { get; set; }
    }
}
