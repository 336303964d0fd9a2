/*
 * Reads and writes the clinic-history print log through a data context that each method creates
 * and disposes within its own call, so calls share no state. Lookup by id and the full list return
 * the stored entities. The date-range report joins each print to its consultation, its clinic
 * history and an optional medical module. It filters by gym, and by professional and patient when
 * given, then shapes the rows into display records. Insert writes one entry at once.
 */
using NorriVo.Core.DAL;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class LogPrintClinicHistoryBll
    {

        /// <summary>
        /// Returns null when no row has the id.
        /// </summary>
        public LogPrintClinicHistory get(int id)
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                return dc.LogPrintClinicHistory.FirstOrDefault(d => d.LogPrintClinicHistoryID == id);
            }
        }

        public List<LogPrintClinicHistory> get()
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                var list = dc.LogPrintClinicHistory.Select(d => d).ToList();
                return list;
            }
        }

        /// <summary>
        /// The prints of clinic histories of the gym made from initialDate to endDate (whole
        /// days), narrowed to the consultations of one professional and of one patient when these
        /// are given, newest first: consultation number, patient, speciality (medical module),
        /// professional, print date, reason and who printed it (type).
        /// </summary>
        public List<Entidades.eLogImpresion> getByDateProfesionalPatientGym(System.DateTime initialDate, System.DateTime endDate, string profesionalID, string clientID, int cdgimnasio)
        {
            System.DateTime desde = initialDate.Date;
            // The upper bound is the exclusive midnight after endDate, so a print at 23:59 on the
            // end day is included whatever time endDate carries; equal start and end dates cover
            // that one whole day.
            System.DateTime hasta = endDate.Date.AddDays(1);
            // Null becomes empty, so the length checks below skip the filter instead of failing.
            string profesional = (profesionalID ?? "").Trim();
            string cliente = (clientID ?? "").Trim();
            // Unlike the other methods, this context is built for the given gym.
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext(cdgimnasio))
            {
                var query = from l in dc.LogPrintClinicHistory
                            join c in dc.MedicalConsultation on l.MedicalConsultationID equals c.MedicalConsultationID
                            join h in dc.ClinicHistory on c.ClinicHistoryID equals h.ClinicalHistoryID
                            join m in dc.ModuleMedicalModule on c.ModuleID equals m.ModuleID into modules
                            from m in modules.DefaultIfEmpty()
                            where h.cdgimnasio == cdgimnasio && l.PrintDate >= desde && l.PrintDate < hasta
                            select new { l, c, h, speciality = m == null ? "" : m.Name };
                // Empty, "0" and "-1" all mean any professional.
                if (profesional.Length > 0 && profesional != "0" && profesional != "-1")
                    query = query.Where(x => x.c.ProfessionalID == profesional);
                if (cliente.Length > 0)
                    query = query.Where(x => x.h.ClientID == cliente);

                // Names are looked up per row by identification within the gym; the first match is
                // taken, and no match gives null.
                var lista = query.OrderByDescending(x => x.l.PrintDate).Select(x => new
                {
                    x.c.NumberAppointment,
                    x.h.ClientID,
                    x.speciality,
                    x.c.ProfessionalID,
                    x.l.PrintDate,
                    x.l.Reason,
                    x.l.UserName,
                    patientName = (from cl in dc.gim_clientes
                                   where cl.cdgimnasio == cdgimnasio && cl.cli_identifi == x.h.ClientID
                                   select cl.cli_nombres + " " + cl.cli_primer_apellido).FirstOrDefault(),
                    professionalName = (from e in dc.gim_empleados
                                        where e.cdgimnasio == cdgimnasio && e.emp_identifi == x.c.ProfessionalID
                                        select e.emp_nombre + " " + e.emp_primer_apellido).FirstOrDefault()
                }).ToList();

                // Formatting runs in memory on the fetched rows. The patient shows as the id, plus
                // " - " and the trimmed name when one exists. A blank professional name falls back
                // to the id, and a missing appointment number becomes empty.
                return lista.Select(x => new Entidades.eLogImpresion
                {
                    numberAppointment = x.NumberAppointment.HasValue ? x.NumberAppointment.Value.ToString() : "",
                    patient = string.IsNullOrWhiteSpace(x.patientName) ? x.ClientID : x.ClientID + " - " + x.patientName.Trim(),
                    speciality = x.speciality,
                    professionalName = string.IsNullOrWhiteSpace(x.professionalName) ? x.ProfessionalID : x.professionalName.Trim(),
                    datePrint = x.PrintDate.ToString("yyyy-MM-dd HH:mm"),
                    reason = x.Reason,
                    type = x.UserName
                }).ToList();
            }
        }

        /// <summary>
        /// Each call opens its own context and submits the entry immediately; an exception from
        /// SubmitChanges reaches the caller.
        /// </summary>
        public void insert(LogPrintClinicHistory l)
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                dc.LogPrintClinicHistory.InsertOnSubmit(l);
                dc.SubmitChanges();
            }
        }
    }
}
