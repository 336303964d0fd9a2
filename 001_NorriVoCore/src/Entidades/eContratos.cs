/*
 * Contract code and description with a nullable configuration state flag.
 */
namespace NorriVo.Core.Entidades
{
    public class eContratos
    {
        public int gim_codigo_contrato { get; set; }
        public string gim_descripcion { get; set; }
        public bool? configurationContractsState { get; set; }
    }
}
