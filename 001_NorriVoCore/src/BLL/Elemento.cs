/*
 * Holds element text, a note and a key; intPk is declared as a string.
 */
namespace NorriVo.Core.BLL
{
    public class Elemento
    {
        public string txtElemento { get; set; }
        public string txtNota { get; set; }
        public string intPk { get; set; }
    }
}
