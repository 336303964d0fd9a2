/*
 * One report row holding counts, totals and goal fields, with isCantidad and isFormaPago flags and
 * a FormaPago list. fPagList stays null, not empty, until a caller assigns it.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class ObjetoInforme
    {
        public int variable { get; set; }
        public int cantidad { get; set; }
        public string total { get; set; }
        public string meta { get; set; }
        public string cumplimiento { get; set; }
        public string sucursal { get; set; }
        public bool isCantidad { get; set; }
        public bool isFormaPago { get; set; }
        public List <FormaPago> fPagList { get; set; }

        
    }
}
