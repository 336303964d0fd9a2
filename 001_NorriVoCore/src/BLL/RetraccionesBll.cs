/*
 * Loads every tblRetracciones row ordered by intOrden and returns the rows as a DataTable named
 * "Retracciones".
 */
using NorriVo.Core.DAL;
using System.Data;
using System.Linq;


namespace NorriVo.Core.BLL
{
  public class RetraccionesBll
    {

      public DataTable consultarRetracciones()
      {
          using (var context = new AbstractEntityDataContext())
          {
              var retracciones = from A in context.tblRetracciones
                                 orderby A.intOrden
                                 select A;

              // Convertimos a Datatable

              DataTable dt = new DataTable();
          FuncionesGenerales fg = new FuncionesGenerales();

          // Converting inside the using block runs the deferred query while the context is still
          // open.
          dt = fg.LINQToDataTable(retracciones);
          dt.TableName = "Retracciones";
          return dt;
          }
      }
      
    }
}
