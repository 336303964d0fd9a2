/*
 * Additional charge within a points program, with its name and nullable point value.
 */
namespace NorriVo.Core.Entidades
{
    public class eCobrosAdicionalesPuntos
    {
        public int idPrograma { get; set; }
        public int idCobroAdicional { get; set;}
        public string nombre { get; set; }
        public int? puntos { get; set; }
    }
}
