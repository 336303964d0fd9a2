/*
 * Flat record with no logic. Both dates are strings, and the state appears twice, as the numeric
 * idEstado and the text Estado, which nothing here keeps consistent.
 */
namespace NorriVo.Core.Entidades
{
    public class MvtoActividad
    {
        public string FechaCreacion { get; set; }
        public int Empleado { get; set; }
        public string Resultado { get; set; }
        public int idEstado { get; set; }
        public string Estado { get; set; }
        public string Renueva { get; set; }
        public string Porque { get; set; }
        public int IdMvtoActividad { get; set; }
        public int FkIdModComProgram { get; set; }
        public string dtmFechaPospuesta { get; set; }


        
    }
}
