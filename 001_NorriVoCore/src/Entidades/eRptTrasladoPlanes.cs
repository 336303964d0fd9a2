/*
 * Pairs a row shape and a filter shape under an outer class that has no members. attr holds one
 * plan transfer: the branch, both clients, the invoice numbers, the plan, its validity, the
 * transfer date, and the days or tickets moved. Every attr value is text except idBranch. options
 * holds the company id, branch, date range, client and invoice.
 */
using System;
using System.Web;


namespace NorriVo.Core.Entidades
{
    public class eRptTrasladoPlanes
    {
        public class attr
        {
            public string branch { get; set; }
            public int idBranch { get; set; }
            public string idCliente { get; set; }
            public string nombreCliente { get; set; }
            public string codFactura { get; set; }
            public string plan { get; set; }
            public string vigencia { get; set; }
            public string idClienteTraslado { get; set; }
            public string fechaTraslado { get; set; }
            public string diasTiquetesTraslados { get; set; }
            public string numeroFacturaTransladada { get; set; }
        }

        public class options
        {
            public string nitempresa { get; set; }
            public int intsucursal { get; set; }
            /// <summary>
            /// initialDate and finalDate are non-nullable, so an unset range reads
            /// DateTime.MinValue at both ends.
            /// </summary>
            public DateTime initialDate { get; set; }
            public DateTime finalDate { get; set; }
            public string idcliente { get; set; }
            public string codfactura { get; set; }
        }
    }
}
