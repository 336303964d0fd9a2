/*
 * Lists, reads, inserts and updates tblFuentes rows by gym code, and each method opens and
 * disposes its own default data context. The list method also includes rows stored with gym code
 * -1 and returns them as a DataTable. The single-row lookup and the update match the exact gym
 * only.
 */
using System;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;
using System.Data;

namespace NorriVo.Core.BLL
{
    public class FuentesBll
    {
        //retorna los fuentes creados por un gimnasio
        public DataTable consultarFuentes(int cdgimnasio)
        {
            using (AbstractEntityDataContext obj = new AbstractEntityDataContext())
            {
                // The query is deferred. LINQToDataTable runs it, so that call must stay inside
                // the using block while the context is open.
                IQueryable<tblFuentes> resultado = (from F in obj.tblFuentes
                                                where (F.intFKCdgimnasio == cdgimnasio || F.intFKCdgimnasio == -1)
                                                  select F);
               DataTable dt = new DataTable();
                FuncionesGenerales obgf = new FuncionesGenerales();
                dt = obgf.LINQToDataTable(resultado);
           dt.TableName = "Maquinas";
           return dt;
            }
        }
        //retorna el fuente cuyo codigo coincide con idFuente
        public tblFuentes consultarFuentes(int cdgimnasio, int idFuente)
        {
            using (AbstractEntityDataContext obj = new AbstractEntityDataContext())
            {
                // Returns null when nothing matches. Rows stored with gym code -1 are not found by
                // this lookup.
                return obj.tblFuentes.FirstOrDefault(x => x.intFKCdgimnasio == cdgimnasio && x.intPKFuente == idFuente);
            }        
        }
        //inserta un fuente
        public bool insertar(tblFuentes fuente)
        {
            using (AbstractEntityDataContext obj = new AbstractEntityDataContext())
            {
                obj.tblFuentes.InsertOnSubmit(fuente);
                obj.SubmitChanges();
                // Always returns true when it returns at all; any failure surfaces as an exception
                // from SubmitChanges.
                return true;
            }
        }
        //actualiza un fuente
        public bool actualizar(tblFuentes fuentes, int cdgimnasio)
        {
            using (AbstractEntityDataContext obj = new AbstractEntityDataContext())
            {
                //buscando el fuente
                tblFuentes fuenteTemp = new tblFuentes();
                // The row is located by the given gym code and the fuente's own id. If none is
                // found, it throws before any change is made.
                fuenteTemp = obj.tblFuentes.FirstOrDefault(x => x.intFKCdgimnasio == cdgimnasio && x.intPKFuente == fuentes.intPKFuente);
                if (fuenteTemp == null)
                    throw new Exception("No se encontró un Fuente");                 
                //actualizando   
                    fuenteTemp.strDescripcion = (fuentes.strDescripcion == null) ? fuenteTemp.strDescripcion : fuentes.strDescripcion;
                    
                obj.SubmitChanges();
                return true;
            }
        }
    }
}
