/*
 * Minimal id and name pair for a medical module.
 */
namespace NorriVo.Core.Entidades
{
    public class eModuleMedicalModule
    {
        public int moduleID { get; set; }
        public string name { get; set; }
    }
}
