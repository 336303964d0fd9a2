/*
 * Reads and writes PEL_Lote rows through AbstractEntityDataContext, and every method opens and
 * disposes its own context, so no context or tracked entity is shared between calls. Lookups
 * return the first match or null. Update loads a fresh tracked copy by IdLote and copies five
 * fields onto it. Insert adds the given entity as is.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class PEL_LoteBll
    {
        public PEL_Lote GetLotebyCuenta(int IdCuenta, int cdgimnasio)
        {
            using (var dbContext = new AbstractEntityDataContext())
            {
                // Both the account and the gym must match, and the result is null when the account
                // has no lot in that gym.
                return dbContext.PEL_Lote.Where(p => p.IdCuenta == IdCuenta && p.cdgimnasio == cdgimnasio).FirstOrDefault();
            }
        }

        public PEL_Lote GetLotebyId(int IdLote)
        {
            using (var dbContext = new AbstractEntityDataContext())
            {
                return dbContext.PEL_Lote.Where(p => p.IdLote == IdLote).FirstOrDefault();
            }
        }

        public PEL_Lote GetLotebyIdChek(int IdLote, string check)
        {
            using (var dbContext = new AbstractEntityDataContext())
            {
                // A lot whose stored cc_checksum differs from check gives null, the same as a
                // missing id, so this both finds the lot and confirms its checksum.
                return dbContext.PEL_Lote.Where(p => p.IdLote == IdLote && p.cc_checksum == check).FirstOrDefault();
            }
        }

        public List<PEL_Lote> listaPEL_Lote(int cdgimnasio)
        {
            using (var dbContext = new AbstractEntityDataContext())
            {
                return dbContext.PEL_Lote.Where(lot => lot.cdgimnasio == cdgimnasio).ToList();
            }
        }

        public void Update(PEL_Lote Lote)
        {
            using (var dbContext = new AbstractEntityDataContext())
            {
                PEL_Lote lote = new PEL_Lote();
                // The object created above is replaced by the query result, and only this tracked
                // copy from the current context is saved by SubmitChanges.
                lote = dbContext.PEL_Lote.Where(p => p.IdLote == Lote.IdLote).FirstOrDefault();

                if (lote == null)
                    throw new Exception("No se encontró el lote a editar.");

                // Only these five fields are copied, so any other value on the passed Lote, such
                // as IdCuenta or cdgimnasio, is ignored.
                lote.cc_Descripcion = Lote.cc_Descripcion;
                lote.IdEstado = Lote.IdEstado;
                lote.Activo = Lote.Activo;
                lote.URL = Lote.URL;
                lote.cc_checksum = Lote.cc_checksum;

                dbContext.SubmitChanges();
            }
        }

        public void Insert(PEL_Lote Lote)
        {
            using (var dbContext = new AbstractEntityDataContext())
            {
                dbContext.PEL_Lote.InsertOnSubmit(Lote);
                dbContext.SubmitChanges();
            }
        }
    }
}
