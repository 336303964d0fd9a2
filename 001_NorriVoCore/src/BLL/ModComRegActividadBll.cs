/*
 * Reads and writes activity records keyed by a gym code, each method opening its own data context.
 * The reads filter on cdgimnasio and call ToList before the context closes, so callers receive
 * in-memory results. Update copies a fixed set of fields onto the stored row found by IntID, and
 * insertarActividad adds a new row.
 */
using NorriVo.Core.DAL;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class ModComRegActividadBll
    {
        public IQueryable<vw_ListaActividadesModCom> GetByGym(int cdgimnasio)
        {
            // ToList runs the query while the context is still open; AsQueryable then wraps the
            // in-memory list, so any further LINQ on the result runs in memory, not against the
            // database.
            using (var db = new AbstractEntityDataContext())
            {
                return db.vw_ListaActividadesModCom.Where(p => p.cdgimnasio == cdgimnasio).ToList().AsQueryable();
            }
        }

        /// <summary>
        /// Uses the same filter and materialization as GetByGym, so both return the same rows for
        /// the same gym code.
        /// </summary>
        public IQueryable<vw_ListaActividadesModCom> GetAllList(int gimid)
        {
            using (var db = new AbstractEntityDataContext())
            {
                return db.vw_ListaActividadesModCom.Where(p => p.cdgimnasio == gimid).ToList().AsQueryable();
            }
        }

        public List<gim_ModComProgramActividad> clientesConActividad(int cdgimnasio)
        {
            using (var db = new AbstractEntityDataContext())
            {              
                List<gim_ModComProgramActividad> laLista = new List<gim_ModComProgramActividad>();
                // Keeps only this gym's rows whose strresultado has at least one character, so
                // rows with an empty result are dropped; the empty list built above is replaced by
                // the query result.
                return laLista = db.gim_ModComProgramActividad.Where(z => z.cdgimnasio == cdgimnasio && z.strresultado.Length > 0 ).ToList();
            }
        }

        public gim_ModComProgramActividad Update(gim_ModComProgramActividad Entity)
        {

            var db = new AbstractEntityDataContext();
            var current = new gim_ModComProgramActividad();
            // Looks up the stored row by IntID; when none matches, current is null, nothing is
            // saved and null is returned.
            current = db.gim_ModComProgramActividad.FirstOrDefault(p => p.IntID == Entity.IntID);

            if (current != null)
            {
                // Only these seven fields are copied from Entity; every other column of the stored
                // row keeps its value.
                current.intposponerAlerta = Entity.intposponerAlerta;
                current.strrazonRenueva = Entity.strrazonRenueva;
                current.bitrenueva = Entity.bitrenueva;
                current.estado = Entity.estado;
                current.dtmPosponerAlerta = Entity.dtmPosponerAlerta;                
                current.strresultado = Entity.strresultado;
                current.dtmfechaComprom = Entity.dtmfechaComprom;
                db.SubmitChanges();
            }

            return current;
        }
        
        public bool insertarActividad(gim_ModComProgramActividad entidad)
        {
            using (var db = new AbstractEntityDataContext())
            {
                // The entity is queued and written by this one SubmitChanges; the method returns
                // true on success, and a failing insert surfaces as an exception instead of false.
                db.gim_ModComProgramActividad.InsertOnSubmit(entidad);
                db.SubmitChanges();

                return true;
            }
        }

       
        /// <summary>
        /// Holds a client's contact fields together with a gym code.
        /// </summary>
        public class eModComRegActividad
        {
            public int cdgimnasio { get; set; }

            public double cli_identifi { get; set; }
            public string strNombres { get; set; }
            public string cli_direccio { get; set; }
            public string cli_mail { get; set; }
            public string strTelefonos { get; set; }
            public bool cli_estado { get; set; }
        }
    }
}
