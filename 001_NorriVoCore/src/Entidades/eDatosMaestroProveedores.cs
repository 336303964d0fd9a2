/*
 * Bundles the supplier list with lookup lists for origins, document types, fiscal regimes, tax
 * responsibilities, countries and cities. lstTipoContribuyente and lstRegimenTributario are typed
 * as object, so their contents are not checked at compile time and callers must cast them.
 */
using System.Collections.Generic;
using NorriVo.Core.DAL;

namespace NorriVo.Core.Entidades
{
    public class eDatosMaestroProveedores
    {
        public List<tbl_Maestro_Proveedor> lstProveedores { get; set; }
        public List<tbl_Maestro_Procedencia> lstProcedencias { get; set; }
        public List<gim_tipo_identificacion> lstTipoDocumentos { get; set; }
        public List<tbl_Maestro_Regimen_Fiscal> lstRegimenFiscal { get; set; }
        public List<tbl_Maestro_Impuestos> lstResponsabilidadTributaria { get; set; }
        public object lstTipoContribuyente { get; set; }
        public object lstRegimenTributario { get; set; }
        public List<tblPaises> lstPaises { get; set; }
        public List<gim_ciudades> lstCiudades { get; set; }
    }
}
