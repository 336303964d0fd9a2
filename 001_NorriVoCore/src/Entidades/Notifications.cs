/*
 * Plain data holder for one notification, with an int code, a bool state, and the date kept as
 * text rather than a DateTime.
 */
namespace NorriVo.Core.Entidades
{
    public class Notifications
    {
        public string identificacion { get; set; }
        public int noti_codigo { get; set; }
        public string noti_titulo { get; set; }
        public string noti_descripcion { get; set; }
        public string noti_fecha { get; set; }
        public bool noti_estado { get; set; }
        public string noti_url { get; set; }

    }
}
