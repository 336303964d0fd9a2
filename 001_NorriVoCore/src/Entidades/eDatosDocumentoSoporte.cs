/*
 * Bundles one tblDocumentosSoporte header with its list of detail rows and its list of discount
 * and surcharge rows.
 */
using System.Collections.Generic;
using NorriVo.Core.DAL;

namespace NorriVo.Core.Entidades
{
    public class eDatosDocumentoSoporte
    {
        public tblDocumentosSoporte documentoSoporte { get; set; }
        public List<tblDocumentosSoporte_Detalles> detalles { get; set; }
        public List<tblDocumentosSoporte_DescuentosRecargos> descuentosRecargos { get; set; }
    }
}
