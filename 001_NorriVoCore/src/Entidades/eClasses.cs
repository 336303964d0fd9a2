/*
 * One class with an id and a name, plus one eHorarios slot for each weekday from lunes to domingo;
 * a day left unset stays null.
 */
namespace NorriVo.Core.Entidades
{
    public class eClasses
    {
        public int intId { get; set; }
        public string strNombreClase { get; set; }
        public eHorarios lunes { get; set; }
        public eHorarios martes { get; set; }
        public eHorarios miercoles { get; set; }
        public eHorarios jueves { get; set; }
        public eHorarios viernes { get; set; }
        public eHorarios sabado { get; set; }
        public eHorarios domingo { get; set; }
    }
}
