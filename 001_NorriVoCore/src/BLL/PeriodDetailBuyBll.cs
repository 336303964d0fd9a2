/*
 * Reads PeriodDetailBuy rows into ePeriodDetailBuy objects, copying pdb_intId to periodID,
 * pdb_intCashingMonth to collectMonth, pdb_intInitialMonthPeriod to initialMonth and
 * pdb_intFinalMonthPeriod to endMonth. Each method opens its own data context and materializes its
 * result with ToList or FirstOrDefault before that context is disposed, so the returned objects
 * carry no link to the database.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class PeriodDetailBuyBll
    {
        //METODO GET
        public List<ePeriodDetailBuy> get()
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                // Returns every row in the table with no company filter; an empty table gives an
                // empty list.
                List<ePeriodDetailBuy> result =
                    (from p in objContext.PeriodDetailBuy
                     select new ePeriodDetailBuy()
                     {
                         periodID = p.pdb_intId,
                         collectMonth = p.pdb_intCashingMonth,
                         endMonth = p.pdb_intFinalMonthPeriod,
                         initialMonth = p.pdb_intInitialMonthPeriod,
                     }).ToList();
                return result;
            }
        }

        //METODO PARA OBTENER UN UNICO DETALLE
        public ePeriodDetailBuy get(Int32 id)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                // The id alone selects the row, with no company check; returns null when no row
                // has this id.
                ePeriodDetailBuy result = (from p in objContext.PeriodDetailBuy
                                           where p.pdb_intId == id
                                           select new ePeriodDetailBuy()
                                           {
                                               periodID = p.pdb_intId,
                                               collectMonth = p.pdb_intCashingMonth,
                                               endMonth = p.pdb_intFinalMonthPeriod,
                                               initialMonth = p.pdb_intInitialMonthPeriod,
                                           }).FirstOrDefault();

                return result;
            }
        }

        //METODO OBATENR UN DETALLE A PARTIR DEL ADMINISTRADOR Y EL MES
        public ePeriodDetailBuy getByAdminAndMonth(Int32 adminID, Int32 month, Int32 cdgimnasio)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                // Month bounds are inclusive: with initialMonth 3 and endMonth 6, months 3 through
                // 6 match and month 7 does not. Returns null when nothing matches. There is no
                // ordering, so if periods of the same administrator and gym overlap, which one
                // FirstOrDefault returns is left to the database.
                ePeriodDetailBuy result = (from p in objContext.PeriodDetailBuy
                                           where p.afc_intId == adminID
                                           && p.pdb_intInitialMonthPeriod <= month
                                           && p.pdb_intFinalMonthPeriod >= month && p.cdgimnasio == cdgimnasio 
                                           select new ePeriodDetailBuy()
                                           {
                                               periodID = p.pdb_intId,
                                               collectMonth = p.pdb_intCashingMonth,
                                               endMonth = p.pdb_intFinalMonthPeriod,
                                               initialMonth = p.pdb_intInitialMonthPeriod,
                                           }).FirstOrDefault();

                return result;
            }
        }

    }
}
