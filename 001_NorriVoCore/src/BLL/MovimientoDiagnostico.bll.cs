/*
 * Stores and reads diagnosis movements linked to a consultation. Each method opens a new
 * parameterless AbstractEntityDataContext and disposes it before returning. The query pairs each
 * movement with its diagnosis row and returns the description and note as a DataTable named
 * Diagnosticos.
 */
using NorriVo.Core.DAL;
using System;
using System.Linq;
using System.Data;
using System.Linq.Expressions;

namespace NorriVo.Core.BLL
{
    public class MovimientoDiagnosticoBll
    {   

        public DataTable consultarDiagnosticos(int cdgimnasio, int idcita)
        {
            using (AbstractEntityDataContext DbCanto = new AbstractEntityDataContext())
            {
                System.Data.Linq.Table<tblMovimientoDiagnosticos> tbmovdiag = DbCanto.tblMovimientoDiagnosticos;
                System.Data.Linq.Table<tblDiagnosticos> tbdiag = DbCanto.tblDiagnosticos; 
                System.Linq.Expressions.Expression<Func<tblMovimientoDiagnosticos, int>> leftFK = MD => MD.intFkDiagnostico;
                System.Linq.Expressions.Expression<Func<tblDiagnosticos, int>> rightFK = D => D.intPkDiagnostico;
                // This is an inner join on intFkDiagnostico. A row is kept only when both the
                // movement and the diagnosis have intEmpresa equal to cdgimnasio and the
                // movement's intFkConsulta equals idcita. cdgimnasio filters rows here but plays
                // no part in opening the context.
                var query =
                tbmovdiag.Join(tbdiag, leftFK, rightFK, (MD, D) => new
                {
                    MD,
                    D
                }).Where(par => ((par.D.intEmpresa == cdgimnasio) && ((par.MD.intEmpresa == cdgimnasio) && (par.MD.intFkConsulta == idcita)))).Select(par => new
                {
                    Descripcion = par.D.strDescripcion,
                    Nota = par.MD.strNota
                }).AsEnumerable();
                DataTable dt = new DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                // The conversion runs inside the using block, while the context the query needs is
                // still open.
                dt = fg.LINQToDataTable(query);
                dt.TableName = "Diagnosticos";
                return dt;
            }
        }

        public int insertarMovimientoDiagnostico(tblMovimientoDiagnosticos entidad)
        {
            using (AbstractEntityDataContext bdLenin = new AbstractEntityDataContext())
            {
                bdLenin.tblMovimientoDiagnosticos.InsertOnSubmit(entidad);
                bdLenin.SubmitChanges();
                // The key is read back from the entity once SubmitChanges has inserted it.
                return (entidad.intPkMovimientoDiagnosticos);
            }
        }
    }
}
