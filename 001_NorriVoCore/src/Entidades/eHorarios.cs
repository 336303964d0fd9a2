/*
 * Pairs a day label with a list of start and end time pairs, and every time is kept as a string.
 */
using System.Collections.Generic;
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eHorarios
    {
        public string strDia { get; set; }
        public List<eHora> strHoras { get; set; }
    }

    public class eHora
    {
        public string strHoraIni { get; set; }
        public string strHoraFin { get; set; }
    }
}
