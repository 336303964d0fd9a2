namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// A personal history item of the master list with the note taken for it in a consultation.
    /// </summary>
    public class eMaestroAntecedentePersonalCita
    {
        public int intPkAntecedentePersonal { get; set; }
        public string strDescripcion { get; set; }
        public string strNota { get; set; }
    }
}
