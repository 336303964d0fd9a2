/*
 * Has the same shape as eListaEpsRest: string code, name and error.
 */
namespace NorriVo.Core.Entidades
{
    public class eListaMedicinaPrepagada
    {
        public string codigo { get; set; }
        public string nombre { get; set; }
        public string error { get; set; }
    }
}
