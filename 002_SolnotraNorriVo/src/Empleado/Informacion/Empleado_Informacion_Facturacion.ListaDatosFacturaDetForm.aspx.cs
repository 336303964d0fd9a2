/*
 * Builds a list of invoice detail items for one gym, invoice, DIAN id and branch. The invoice and
 * DIAN id arrive as strings and are parsed to integers before being passed to the business layer's
 * consultaFacturaDetForm query. Each returned row becomes one DatosFacturaDetform whose five
 * fields hold the column values as text.
 */
using NorriVo.Core.BLL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.Eventing.Reader;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Facturacion : System.Web.UI.Page
    {
        #region comprbantes electronicos

        private static List<DatosFacturaDetform> listadatosFacturaDetForm(int cdgimnasio, string fact, string iddian, int idsucursal)
        {
            try
            {
                // Convert.ToInt32 turns a null string into 0, but non-numeric text throws
                // FormatException, which the catch below rethrows.
                int idfactura = Convert.ToInt32(fact);
                int ididdian = Convert.ToInt32(iddian);
                List<DatosFacturaDetform> listado = new List<DatosFacturaDetform>();
                PlanesUsuarioBll objBll = new PlanesUsuarioBll();
                DataTable table = new DataTable();
                table = objBll.consultaFacturaDetForm(cdgimnasio, idfactura, ididdian, idsucursal);
                // When no rows come back, the empty list is returned, never null.
                if (table.Rows.Count > 0)
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        DatosFacturaDetform datos = new DatosFacturaDetform();
                        // Columns are read by name, so a missing column throws; DBNull values
                        // become empty strings through ToString.
                        datos.id = table.Rows[i]["id"].ToString();
                        datos.detalle = table.Rows[i]["detalle"].ToString();
                        datos.comprobante = table.Rows[i]["comprobante"].ToString();
                        datos.valor = table.Rows[i]["valor"].ToString();
                        datos.lote = table.Rows[i]["lote"].ToString();
                        listado.Add(datos);
                    }

                }
                return listado;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion
    }
}
