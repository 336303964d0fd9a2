/*
 * One entry of eGraficasEmpleado.datos, made of a string key, a decimal value and a name.
 */
namespace NorriVo.Core.Entidades
{
    public class eDatosGraficaEmpleado
    {
        public string key { get; set; }
        public decimal value { get; set; }
        public string name { get; set; }
    }
}
