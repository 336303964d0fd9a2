/*
 * Carries the product and service list along with lookup lists for identification types, units of
 * measure, tax responsibilities and retention types; the last two share the tbl_Maestro_Impuestos
 * type.
 */
using System.Collections.Generic;
using NorriVo.Core.DAL;

namespace NorriVo.Core.Entidades
{
    public class eDatosMaestroProductosYServicios
    {
        public List<tbl_Maestro_Productos_Servicios> lstProductosServicios { get; set; }
        public List<tbl_Maestro_Tipo_Identificaciones_Productos> lstTipoIdentificacionProducto { get; set; }
        public List<tbl_Maestro_Unidad_Medida> lstUnidadesMedida { get; set; }
        public List<tbl_Maestro_Impuestos> lstResponsabilidadTributaria { get; set; }
        public List<tbl_Maestro_Impuestos> lstTipoRetencion { get; set; }
    }
}
