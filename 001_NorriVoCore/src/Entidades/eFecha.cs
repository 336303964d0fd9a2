namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Holds cdgimnasio, fecha and claseid, all as strings, including cdgimnasio.
    /// </summary>
    public class eFecha
    {
        public string cdgimnasio { get; set; }
        public string fecha { get; set; }
        public string claseid { get; set; }
    }
}
