/*
 * One row of a client's step log; even the step number and the date are strings.
 */
namespace NorriVo.Core.Entidades
{
    public class ePasosRegistro
    {
        public string clientID { get; set; }

        public string clientName { get; set; }

        public string user { get; set; }
        
        public string stepNumber { get; set; }

        public string step { get; set; }

        public string stepDate { get; set; }
    }
}
