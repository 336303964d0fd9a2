/*
 * Holds one variable value within a budget as four public fields, with the value stored as a
 * double.
 */
namespace NorriVo.Core.Entidades
{
    public class eProsupuestoVendedor
    {
        public int intpkidVariablePpto;
        public int intfkIdPresupuesto;
        public int intIdVariable;
        public double fltValorVariable;
    }
}
