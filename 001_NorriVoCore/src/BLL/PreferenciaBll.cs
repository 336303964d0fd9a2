/*
 * Reads one gym's preference rows into a DataTable named "Preferencias" and inserts single
 * preference rows, each call opening and disposing its own data context.
 */
using NorriVo.Core.DAL;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;

namespace NorriVo.Core.BLL {
    public class PreferenciaBll {
        public DataTable consultarPreferencias(int cdgimnasio) {
            FuncionesGenerales funcion = new FuncionesGenerales();

            using (var db = new AbstractEntityDataContext(cdgimnasio)) {
                var consulta = db.tblPreferencias.Where(P => P.intEmpresa == cdgimnasio);

                DataTable dt = new DataTable();
                dt = funcion.LINQToDataTable(consulta);
                dt.TableName = "Preferencias";
                return dt;
            }
        }

        public int insertar(tblPreferencias entidad) {
            using (var db = new AbstractEntityDataContext()) {
                db.tblPreferencias.InsertOnSubmit(entidad);
                db.SubmitChanges();
                // Read after SubmitChanges, so a key generated by the database and written back to
                // the entity is what gets returned.
                return entidad.intPkPreferencia;
            }
        }
    }
}
