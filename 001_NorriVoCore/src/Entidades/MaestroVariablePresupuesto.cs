/*
 * Describes one budget variable: an id, a description, a symbol, a tooltip and several yes/no
 * flags.
 */
namespace NorriVo.Core.Entidades
{
    public class MaestroVariablePresupuesto
    {
        public int intPKVariable { get; set; }
        public string strDescripcion { get; set; }
        public string strSimbolo { get; set; }
        /// <summary>
        /// The four bit flags are independent plain bools; each defaults to false, and nothing
        /// stops several being true at once.
        /// </summary>
        public bool bitIsInformeConsolidado { get; set; }
        public bool bitIsCantidad { get; set; }
        public bool bitIsIngresos { get; set; }
        public string toolTip { get; set; }
        public bool bitIsFormaPago { get; set; }
    }
}
