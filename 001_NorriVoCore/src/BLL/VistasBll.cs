/*
 * Reads every tblVistas row ordered by intOrden and returns the rows as a DataTable named Vistas.
 * Each call opens its own data context and disposes it.
 */
using NorriVo.Core.DAL;
using System.Data;
using System.Linq;

namespace NorriVo.Core.BLL
{
public class VistasBll

        {
            public DataTable consultarVistas()
            {
                using (var db = new AbstractEntityDataContext())
                {
                    var resultado = from t in db.tblVistas
                                    orderby t.intOrden
                                    select t;

                    DataTable dt = new DataTable();
                    FuncionesGenerales fg = new FuncionesGenerales();
                    // The conversion runs inside the using block, while the context behind the
                    // deferred query is still open.
                    dt = fg.LINQToDataTable(resultado);
                    dt.TableName = "Vistas";
                    return dt;
                }
            }
        }
    }
