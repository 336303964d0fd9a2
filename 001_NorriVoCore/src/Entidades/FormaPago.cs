/*
 * One entry of ObjetoInforme.fPagList: value is a numeric double while total is a separate string,
 * and nothing here keeps the two in step.
 */
namespace NorriVo.Core.Entidades
{
    public class FormaPago
    {
        public int id { get; set; }
        public string name { get; set; }
        public double value { get; set; }
        public string total { get; set; }
        public int quantity { get; set; }
        public int idVariable { get; set; }
    }
}
