/*
 * Reads and writes a gym's visits: dbo.Visit for id allocation, existence checks and writes, and
 * the view vw_VisitsList for everything returned to callers as eVisit. Every public method opens
 * its own short-lived data context through instanciaOBJCn and disposes it before returning. Insert
 * and UpdateVisit save first and only then record a movement through MovementsBll, passing JSON
 * snapshots of the entity. All reads go through ToEntities, which loads the rows and maps them in
 * memory.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Visits of the gym's visitors (dbo.Visit), read back through the view vw_VisitsList.
    /// A visit is open while it has no DateFinalizeVisit.
    /// </summary>
    public class VisitBll
    {
        /// <summary>
        /// Only chooses which data context constructor is used, with 0 meaning the parameterless
        /// one; the methods still filter by their own gymId argument, which need not equal this
        /// value.
        /// </summary>
        int _cdgimnasio = 0;
        public VisitBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public VisitBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Returns a new context on each call; the caller owns it and disposes it with using.
        /// </summary>
        AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// The gym's current maximum visit id plus one (1 for the first visit).
        /// </summary>
        public int GetId(int gymId)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Nothing runs yet; the query is sent to the database by Any and again by Max.
                IQueryable<int> ids = from v in objCn.Visit
                                      where v.cdgimnasio == gymId
                                      select v.Id;
                // Max over an empty sequence of int throws, so an empty gym is answered with 1
                // first; with ids 3 and 7 the result is 8.
                if (!ids.Any())
                    return 1;
                return ids.Max() + 1;
            }
        }

        /// <summary>
        /// True when the visitor has a visit in the gym that has not been finalized.
        /// </summary>
        public bool ActiveVisit(string visitorId, int gymId)
        {
            // A null id becomes empty and spaces are trimmed, so " A12 " is matched exactly
            // against a stored "A12".
            string id = (visitorId ?? "").Trim();
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                return objCn.Visit.Any(v => v.cdgimnasio == gymId && v.VisitorId == id && v.DateFinalizeVisit == null);
            }
        }

        /// <summary>
        /// True when the gym has a visit with this id.
        /// </summary>
        public bool ValidateVisit(int visitId, int gymId)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                return objCn.Visit.Any(v => v.cdgimnasio == gymId && v.Id == visitId);
            }
        }

        public bool Insert(Visit visit, int gymId, string employeeId)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Only an id of 0 is replaced by the next one from GetId, which opens a second
                // context; any other id is inserted as given.
                if (visit.Id == 0)
                    visit.Id = GetId(gymId);
                visit.cdgimnasio = gymId;
                visit.CreatedUser = employeeId;
                // Created date is the server's local time, while UpdateVisit takes ModifiedDate
                // from the caller.
                visit.CreatedDate = DateTime.Now;
                // The same replica marker string and modified flag are written by UpdateVisit.
                visit.bits_replica = "111111111111111111111111111111";
                visit.bitModified = true;

                objCn.Visit.InsertOnSubmit(visit);
                objCn.SubmitChanges();

                MovementsBll objMovement = new MovementsBll(gymId);
                Helpers.ConvertEntityToJSON<Visit> converter = new Helpers.ConvertEntityToJSON<Visit>();
                // Runs after SubmitChanges, so the JSON carries the saved values; an insert has no
                // before-image, hence the empty string. The method returns true unless an
                // exception is thrown.
                objMovement.InsertMovement("Visit", "Visitas", "I", gymId, string.Empty, converter.GetJSONFromEntity(visit));
            }
            return true;
        }

        /// <summary>
        /// Closes a visit: stores what the visitor took out, the observations, the finalize date
        /// and who modified it. False when the gym has no visit with that id.
        /// </summary>
        public bool UpdateVisit(Visit visit, int gymId)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Matched by gym and id only; nothing else in the passed visit is used for the
                // lookup.
                Visit stored = objCn.Visit.FirstOrDefault(v => v.cdgimnasio == gymId && v.Id == visit.Id);
                if (stored == null)
                    return false;

                Helpers.ConvertEntityToJSON<Visit> converter = new Helpers.ConvertEntityToJSON<Visit>();
                // Taken before any field is changed, so the movement holds both the old and the
                // new state.
                string beforeChanges = converter.GetJSONFromEntity(stored);
                // Only these fields and the replica markers are copied; any other value in the
                // passed visit is ignored.
                stored.ElementsOut = visit.ElementsOut;
                stored.Observations = visit.Observations;
                stored.DateFinalizeVisit = visit.DateFinalizeVisit;
                stored.ModifiedDate = visit.ModifiedDate;
                stored.ModifiedUser = visit.ModifiedUser;
                stored.bits_replica = "111111111111111111111111111111";
                stored.bitModified = true;
                objCn.SubmitChanges();

                MovementsBll objMovement = new MovementsBll(gymId);
                objMovement.InsertMovement("Visit", "Visitas", "U", gymId, beforeChanges, converter.GetJSONFromEntity(stored));
                return true;
            }
        }

        public eVisit GetVisit(int visitId, int gymId)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Null when the gym has no visit with that id.
                return ToEntities(objCn.vw_VisitsList.Where(v => v.cdgimnasio == gymId && v.Id == visitId)).FirstOrDefault();
            }
        }

        /// <summary>
        /// Every visit of the visitor in the gym, newest first.
        /// </summary>
        public List<eVisit> GetVisits(string visitorId, int gymId)
        {
            string id = (visitorId ?? "").Trim();
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                return ToEntities(objCn.vw_VisitsList.Where(v => v.cdgimnasio == gymId && v.VisitorId == id)
                                                     .OrderByDescending(v => v.DateVisit));
            }
        }

        /// <summary>
        /// The gym's visits whose date falls between startDate and endDate (whole days), narrowed
        /// by each filter that is given: visitor, employee who registered it, person visited and
        /// branch (idsucursal above zero). company and ddlcomercialEmpleado have no column in the
        /// visit data and do not narrow the list.
        /// </summary>
        public List<eVisit> GetVisitsToReport(int gymId, string visitorId, DateTime startDate, DateTime endDate,
            string whoRegistered, string visitedPerson, string company, int idsucursal, string ddlcomercialEmpleado)
        {
            // If startDate is 15:30 on one day and endDate any time on a later day, the range runs
            // from midnight of the first day up to, but not including, midnight after the last, so
            // a visit at 23:59 on the end day is included; an end before the start gives an empty
            // list.
            DateTime desde = startDate.Date;
            DateTime hasta = endDate.Date.AddDays(1);
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Each filter below is added with AND; the database is queried only when
                // ToEntities materializes the rows.
                var query = objCn.vw_VisitsList.Where(v => v.cdgimnasio == gymId && v.DateVisit >= desde && v.DateVisit < hasta);
                if (!string.IsNullOrWhiteSpace(visitorId))
                {
                    string id = visitorId.Trim();
                    query = query.Where(v => v.VisitorId == id);
                }
                if (!string.IsNullOrWhiteSpace(whoRegistered))
                {
                    string id = whoRegistered.Trim();
                    query = query.Where(v => v.CreatedUserId == id);
                }
                if (!string.IsNullOrWhiteSpace(visitedPerson))
                {
                    string id = visitedPerson.Trim();
                    query = query.Where(v => v.VisitedPersonId == id);
                }
                if (idsucursal > 0)
                {
                    query = query.Where(v => v.Branch == idsucursal);
                }
                return ToEntities(query.OrderByDescending(v => v.DateVisit));
            }
        }

        /// <summary>
        /// A null date gives an empty string, so the text field is blank while the matching
        /// DateTime field holds DateTime.MinValue.
        /// </summary>
        private static string Fecha(DateTime? fecha)
        {
            return fecha.HasValue ? fecha.Value.ToString("yyyy-MM-dd HH:mm") : string.Empty;
        }

        private static List<eVisit> ToEntities(IQueryable<vw_VisitsList> rows)
        {
            // ToList loads the rows before the mapping, so Fecha and the null fallbacks run in
            // memory rather than being translated to SQL. Missing dates become DateTime.MinValue
            // and missing branch, visit time and real time become 0.
            return rows.ToList().Select(v => new eVisit
            {
                visitId = v.Id,
                visitorId = v.VisitorId,
                visitorName = v.name,
                branchId = v.Branch ?? 0,
                branchName = v.suc_strNombre,
                visitedPersonId = v.VisitedPersonId,
                visitedPerson = v.visitedPerson,
                whoAuthorizedId = v.WhoAuthorizedId,
                whoAuthorized = v.whoAuthorized,
                visitInitialDate = v.DateVisit ?? DateTime.MinValue,
                strVisitInitialDate = Fecha(v.DateVisit),
                inDate = v.enusu_fecha_entrada ?? DateTime.MinValue,
                strInDate = Fecha(v.enusu_fecha_entrada),
                outDate = v.enusu_fecha_salida ?? DateTime.MinValue,
                strOutDate = Fecha(v.enusu_fecha_salida),
                createdUserId = v.CreatedUserId,
                createdUser = v.createdUser,
                createdDate = v.CreatedDate ?? DateTime.MinValue,
                strCreatedDate = Fecha(v.CreatedDate),
                modifiedUserId = v.ModifiedUserId,
                modifiedUser = v.modifiedUser,
                modifiedDate = v.ModifiedDate ?? DateTime.MinValue,
                strModifiedDate = Fecha(v.ModifiedDate),
                visitFinalizeDate = v.DateFinalizeVisit ?? DateTime.MinValue,
                strVisitFinalizeDate = Fecha(v.DateFinalizeVisit),
                visitTime = v.VisitTime ?? 0,
                visitRealTime = v.realTime ?? 0,
                visitReason = v.VisitReason,
                elementsIn = v.ElementsIn,
                elementsOut = v.ElementsOut,
                visitState = v.visitState,
                observations = v.Observations
            }).ToList();
        }
    }
}
