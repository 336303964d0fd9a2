/*
 * Reads and writes clinic history rows through the LINQ to SQL context AbstractEntityDataContext.
 * Each call opens a new context and disposes it before returning. Lookups return either entities
 * or eClinicHistory projections. insertClinicHistory copies an eClinicHistory into a new entity,
 * stamps it and passes it to insert, which submits it.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class ClinicHistoryBll
    {
        public List<ClinicHistory> get()
        {
            using (AbstractEntityDataContext Data = new AbstractEntityDataContext())
            {
                // ToList runs the query while the context is still open. Returning the deferred
                // query instead would fail once the using block disposes the context.
                List<ClinicHistory> Historia = Data.ClinicHistory.Select(c => c).ToList();
                return Historia;
            }
        }

        public ClinicHistory get(int clinicHistoryID)
        {
            using (AbstractEntityDataContext Data = new AbstractEntityDataContext())
            {
                // Returns null when no row has that id.
                ClinicHistory Historia = Data.ClinicHistory.FirstOrDefault(x => x.ClinicalHistoryID == clinicHistoryID);
                return Historia;
            }
        }

        public eClinicHistory getClinicHistoryByClient(string clientID, int cdgimnasio)
        {
            using (AbstractEntityDataContext Data = new AbstractEntityDataContext())
            {
              FuncionesVarias fun = new FuncionesVarias();
                // Matches on both client and gym, so the same client id under another gym is not
                // returned. If several histories match, the first one the database returns wins,
                // and no match gives null. creationDate becomes text through
                // FuncionesVarias.getDateTimeyyyyMMdd, with "/" passed as the separator argument.
                eClinicHistory historia = Data.ClinicHistory.Where(c => c.ClientID == clientID && c.cdgimnasio == cdgimnasio).Select(c => new eClinicHistory
                    {
                        clientID=c.ClientID, clinicalHistoryID=c.ClinicalHistoryID,
                        creationDate=fun.getDateTimeyyyyMMdd(c.CreationDate,"/"),
                        creationUser=c.CreationUser,
                        cdgimnasio=c.cdgimnasio
                    }
                ).FirstOrDefault();
        

                    return historia;

            
            }
        }

        public eClinicHistory getByConsultation(int medicalConsultationID)
        {
            using (AbstractEntityDataContext Data = new AbstractEntityDataContext())
            {
                // This is an inner join from the consultation to its history. A consultation id
                // with no row, or one whose ClinicHistoryID has no matching history, yields null.
                // Only client, history id and gym are filled; the date and user fields stay at
                // their defaults.
                eClinicHistory consulta = (from c in Data.ClinicHistory
                                           join m in Data.MedicalConsultation on c.ClinicalHistoryID equals m.ClinicHistoryID
                                           where m.MedicalConsultationID == medicalConsultationID
                                           select new eClinicHistory
                                           {
                                               clientID = c.ClientID,
                                               clinicalHistoryID = c.ClinicalHistoryID,
                                               cdgimnasio = c.cdgimnasio
                                           }
                                        ).FirstOrDefault();
                
                return consulta;
            }
        }

        public bool insertClinicHistory(eClinicHistory c)
        {
            ClinicHistory h = new ClinicHistory();

            h.cdgimnasio = c.cdgimnasio;
            h.ClientID = c.clientID;
            // The creation time is the local clock of the process at insert time, not a value from
            // the caller. ClinicalHistoryID is left unset here.
            h.CreationDate = DateTime.Now;
            h.CreationUser = c.creationUser;
            return insert(h);
        }

        public bool insert(ClinicHistory c)
        {
            
            using (AbstractEntityDataContext Data = new AbstractEntityDataContext())
            {
                // True is returned only after SubmitChanges succeeds. A failure surfaces as an
                // exception, never as false.
                Data.ClinicHistory.InsertOnSubmit(c);
                Data.SubmitChanges();
                return true;
            }
        }
    }
}
