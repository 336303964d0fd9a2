/*
 * Reads and rewrites the links between a routine and its objectives in tblRutinaXObjetivos, and
 * each method opens and disposes its own data context. InsertarObjetivosDeRutina replaces a
 * routine's whole set of objectives in three steps: it snapshots the current rows, deletes them
 * through Eliminar, then adds one row per id through Insertar. It then hands both snapshots to
 * saveMovement, which serializes them to JSON and records them through MovementsBll.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class RutinaXObjetivoBll
    {

        public List<tblRutinaXObjetivos> ConsultarRutinasXObjetivos(int idRutina)
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                var query = from o in dc.tblRutinaXObjetivos
                            where o.intFKRutina == idRutina
                            select o;
                // ToList runs the deferred query now, while the context is still open; the using
                // block disposes the context on return.
                return query.ToList();

            }

        }
        public List<int> ConsultarIdsRutinasXObjetivos(int idRutina)
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                var query = from o in dc.tblRutinaXObjetivos
                            where o.intFKRutina == idRutina
                            select o.intFKObjetivos;
                return query.ToList();
            }
        }

        public tblRutinaXObjetivos ConsultarRutinaXObjetivos(int cdrutinaxobjetivo)
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                // FirstOrDefault yields null when no row has this key, so callers must check for
                // null.
                var query = (from x in dc.tblRutinaXObjetivos
                             where x.intPKRutinaXObjetivos == cdrutinaxobjetivo
                             select x).FirstOrDefault();

                return query;
            }

        }
public System.Data.DataTable consultarRutinasObjetivosEditar(int cdrutina)
{
    using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
    {
        // This is an inner join, so a link row whose objective id has no match in tblObjetivos is
        // left out of the result.
        var c = (from RO in dc.tblRutinaXObjetivos
                 join O in dc.tblObjetivos on RO.intFKObjetivos equals O.intPkObjetivo
                 where RO.intFKRutina == cdrutina
                 select new
                 {
                     intFKObjetivos = RO.intFKObjetivos,
                     strObjetivo = O.strDescripcion
                 }).AsEnumerable();
        System.Data.DataTable d = new System.Data.DataTable();
        FuncionesGenerales F = new FuncionesGenerales();
        d = F.LINQToDataTable(c);
        d.TableName = "RutinasObjetivos";
        return d;
    }
}

public bool Insertar(tblRutinaXObjetivos rutinaobjetivo)
{
    using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
    {
        dc.tblRutinaXObjetivos.InsertOnSubmit(rutinaobjetivo);
        // SubmitChanges writes the row at once in this context and throws on failure, so the
        // method only ever returns true.
        dc.SubmitChanges();
        int cd = rutinaobjetivo.intPKRutinaXObjetivos;
        return true;
    }
}

public void InsertarObjetivosDeRutina(List<int> objetivos, int idRutina, int cdgimnasio)
{
    // The snapshot must be taken before Eliminar runs, or the before list recorded in the movement
    // would be empty.
    List<tblRutinaXObjetivos> beforeList = ConsultarRutinasXObjetivos(idRutina);
    List<tblRutinaXObjetivos> afterList = new List<tblRutinaXObjetivos>();

    // Each delete and insert commits in its own context, so an insert that throws leaves the old
    // links deleted, only some new rows written and no movement logged. Example: routine 5 linked
    // to objectives 1 and 2, called with [2, 3], gets two new rows for objectives 2 and 3 and logs
    // before [1, 2], after [2, 3]. An empty list removes every link and still logs a movement.
    Eliminar(idRutina);
    foreach (int o in objetivos)
    {
        tblRutinaXObjetivos rutinaobjetivo = new tblRutinaXObjetivos();
        rutinaobjetivo.intEmpresa = cdgimnasio;
        rutinaobjetivo.intFKRutina = idRutina;
        rutinaobjetivo.intFKObjetivos = o;
        // afterList holds the same objects passed to Insertar, so any values SubmitChanges writes
        // back onto them are what saveMovement copies.
        afterList.Add(rutinaobjetivo);
        Insertar(rutinaobjetivo);
    }

    saveMovement(beforeList, afterList, cdgimnasio);
}

private void saveMovement(List<tblRutinaXObjetivos> beforeList, List<tblRutinaXObjetivos> afterList, int cdgimnasio)
{
    // Only intEmpresa, intFKObjetivos, intFKRutina and intPKRutinaXObjetivos are copied into the
    // entities that get serialized.
    List<Entidades.etblRutinaXObjetivos> tblRutinaXObjetivosBeforeList = new List<Entidades.etblRutinaXObjetivos>();
    List<Entidades.etblRutinaXObjetivos> tblRutinaXObjetivosAfterList = new List<Entidades.etblRutinaXObjetivos>();

    foreach (tblRutinaXObjetivos tblRutinaXObjetivoEntry in beforeList)
    {
        Entidades.etblRutinaXObjetivos tblRutinaXObjetivoEntityEntry = new Entidades.etblRutinaXObjetivos
        {
            intEmpresa = tblRutinaXObjetivoEntry.intEmpresa,
            intFKObjetivos = tblRutinaXObjetivoEntry.intFKObjetivos,
            intFKRutina = tblRutinaXObjetivoEntry.intFKRutina,
            intPKRutinaXObjetivos = tblRutinaXObjetivoEntry.intPKRutinaXObjetivos
        };

        tblRutinaXObjetivosBeforeList.Add(tblRutinaXObjetivoEntityEntry);
    }

    foreach (tblRutinaXObjetivos tblRutinaXObjetivoEntry in afterList)
    {
        Entidades.etblRutinaXObjetivos tblRutinaXObjetivoEntityEntry = new Entidades.etblRutinaXObjetivos
        {
            intEmpresa = tblRutinaXObjetivoEntry.intEmpresa,
            intFKObjetivos = tblRutinaXObjetivoEntry.intFKObjetivos,
            intFKRutina = tblRutinaXObjetivoEntry.intFKRutina,
            intPKRutinaXObjetivos = tblRutinaXObjetivoEntry.intPKRutinaXObjetivos
        };

        tblRutinaXObjetivosAfterList.Add(tblRutinaXObjetivoEntityEntry);
    }

    MovementsBll movement = new MovementsBll(cdgimnasio);
    Helpers.ConvertEntityToJSON<Entidades.etblRutinaXObjetivos> convertEntity = new Helpers.ConvertEntityToJSON<Entidades.etblRutinaXObjetivos>();

    string JSONTblRutinaXObjetivosBefore = convertEntity.GetJSONFromListEntity(tblRutinaXObjetivosBeforeList);
    string JSONTblRutinaXObjetivosAfter = convertEntity.GetJSONFromListEntity(tblRutinaXObjetivosAfterList);

    movement.InsertMovement("tblRutinaXObjetivos", "Objetivos de rutinas", "U", cdgimnasio, JSONTblRutinaXObjetivosBefore, JSONTblRutinaXObjetivosAfter);
}

public bool Eliminar(int idRutina)
{
    using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
    {
        // The rows are loaded in the same context that deletes them, and all deletes go out in one
        // SubmitChanges. If the routine has no rows, nothing is deleted and the method still
        // returns true.
        List<tblRutinaXObjetivos> objetivos = (from o in dc.tblRutinaXObjetivos
                                               where o.intFKRutina == idRutina
                                               select o).ToList();
        foreach (tblRutinaXObjetivos o in objetivos)
        {
            dc.tblRutinaXObjetivos.DeleteOnSubmit(o);
        }
        dc.SubmitChanges();
        return true;
    }
}

    }
}
