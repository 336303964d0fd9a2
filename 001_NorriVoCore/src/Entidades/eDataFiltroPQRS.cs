/*
 * Search criteria holder; every member is a string except idTipocaso, which defaults to zero when
 * not set.
 */
namespace NorriVo.Core.Entidades
{
    public class eDataFiltroPQRS
    {
        public string cdgym { get; set; }
        public string numeroSolicitud { get; set; }
        public string DocumentoCliente { get; set; }
        public string estado { get; set; }
        public int idTipocaso { get; set; }
    }
}
