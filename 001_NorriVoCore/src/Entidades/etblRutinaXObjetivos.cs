/*
 * Links one routine to one objective within a company by their int ids.
 */
namespace NorriVo.Core.Entidades
{
    public class etblRutinaXObjetivos
    {
        public int intPKRutinaXObjetivos;
        public int intFKRutina;
        public int intFKObjetivos;
        public int intEmpresa;
    }
}
