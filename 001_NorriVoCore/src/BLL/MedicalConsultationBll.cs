/*
 * Reads and writes medical consultations, each tied to a clinic history that carries the gym code
 * (cdgimnasio) and the client's identification, so most queries join MedicalConsultation to
 * ClinicHistory and filter on those two. getNumberAppointment and isNewAppointment number
 * appointments by the same rules: they start from the client's highest NumberAppointment, and a
 * consultation still in edit mode is reused instead of being followed by a new number. Each method
 * opens and disposes its own data context, except the getConsultationUnique overload that takes
 * the caller's context. updateMedicalConsultation uses that overload so its edits are saved
 * through that same context. Historical clinic data comes from a stored procedure through plain
 * ADO.NET, and branch names come from SucursalesBll.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class MedicalConsultationBll
    {
        /// <summary>
        /// Gym code chosen at construction: with 0, instanciaOBJCn builds the default context, and
        /// with any other value it builds a context for that gym. Only getByBranchClientDate and
        /// getClientsWithPendingsCH go through it; the other methods take cdgimnasio as a parameter
        /// or use the default context.
        /// </summary>
        int _cdgimnasio = 0;
        /// <summary>
        /// Gym-specific instance: getByBranchClientDate and getClientsWithPendingsCH then query
        /// through a context for this gym.
        /// </summary>
        public MedicalConsultationBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        /// <summary>
        /// Without a gym code, instanciaOBJCn falls back to the parameterless context.
        /// </summary>
        public MedicalConsultationBll()
        {
            _cdgimnasio = 0;
        }
        public MedicalConsultation get(int id)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Returns null when no consultation has that ID.
                return db.MedicalConsultation.FirstOrDefault(m => m.MedicalConsultationID == id);
            }
        }
        

        /// <summary>
        /// Gives the appointment number to use for the client's next consultation in speciality
        /// idSpeciality. It loads two rows before deciding: the client's highest-numbered
        /// consultation overall and the highest-numbered one in that speciality. Numbers run across
        /// all specialities of the client in the gym, so every new number is the overall maximum
        /// plus one.
        /// </summary>
        public int getNumberAppointment(int idSpeciality,int cdgimnasio,string clientID)
        {
            MedicalConsultation query;
            MedicalConsultation query1;
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Latest consultation of the client in any speciality, picked by highest
                // NumberAppointment, not by date.
                query = db.MedicalConsultation
                    .Join(db.ClinicHistory, m => m.ClinicHistoryID, h => h.ClinicalHistoryID, (m, h) => new { m, h })
                    .Where(h => h.h.cdgimnasio == cdgimnasio && h.h.ClientID==clientID)
                    .OrderByDescending(h => h.m.NumberAppointment).Select(m => m.m).FirstOrDefault();

                // Latest consultation of the client in the requested speciality; null if the
                // client never had one there.
                query1 = db.MedicalConsultation
                            .Join(db.ClinicHistory, m => m.ClinicHistoryID, h => h.ClinicalHistoryID, (m, h) => new { m, h })
                    .Where(h => h.h.cdgimnasio == cdgimnasio && h.h.ClientID == clientID && h.m.ModuleID==idSpeciality)
                    .OrderByDescending(h => h.m.NumberAppointment).Select(m => m.m).FirstOrDefault();
            }
            // With no consultation at all for this client in the gym, numbering starts at 1.
            if (query != null)
            {
                // Example: consultations 1 to 5, with number 5 in module 3. For idSpeciality 3 the
                // result is 6 when number 5 is closed, and 5 when it is still in edit mode.
                if (idSpeciality == query.ModuleID)
                {
                    // A consultation with bitEditMode true is still being filled in, so its number
                    // is reused instead of advanced; false and null both count as closed.
                    if (query.bitEditMode == false || query.bitEditMode == null)
                        return Convert.ToInt32(query.NumberAppointment + 1);
                    else
                        return Convert.ToInt32(query.NumberAppointment);
                }
                else
                {
                    // The latest consultation belongs to another speciality. A new number follows
                    // the overall maximum unless this speciality holds a pending consultation, in
                    // which case that consultation's own, possibly older, number is returned.
                    // Example: number 5 in module 3 and number 4 in module 7 with bitEditMode
                    // true; idSpeciality 7 gives 4, idSpeciality 9 (no consultation there) gives
                    // 6.
                    if(query1 == null)
                        return Convert.ToInt32(query.NumberAppointment + 1);
                    else if (query1.bitEditMode == false || query1.bitEditMode == null)
                        return Convert.ToInt32(query.NumberAppointment + 1);
                    else
                        return Convert.ToInt32(query1.NumberAppointment);
                }
            }
            else
                return 1;
        }

        /// <summary>
        /// Runs spHistoricalClinicHistory on a new SqlConnection built from the data context's
        /// connection string; the context is used only to read that string. The adapter opens and
        /// closes the connection itself during Fill.
        /// </summary>
        public DataSet getHistoricalClinicHistory(string clientID,int cdgimnasio,int moduleID)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                string conexionString = db.Connection.ConnectionString;
                using (SqlConnection cnx = new SqlConnection(conexionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spHistoricalClinicHistory", cnx))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A CommandTimeout of 0 removes the time limit, so a long-running history
                        // query is never cut off by the client.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@clientID", clientID);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@moduleID", moduleID);
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            using (DataSet ds = new DataSet())
                            {
                                da.Fill(ds);
                                return ds;
                            }
                        }
                    }
                }
            }
        }


        public DataSet getHistoricalClinicHistoryAll(string clientID, int cdgimnasio, int moduleID, int top)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                string conexionString = db.Connection.ConnectionString;
                using (SqlConnection cnx = new SqlConnection(conexionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spHistoricalClinicHistory", cnx))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@clientID", clientID);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@moduleID", moduleID);
                        cmd.Parameters.AddWithValue("@TopVariable", top);
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            using (DataSet ds = new DataSet())
                            {
                                da.Fill(ds);
                                return ds;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Gets the last consultation by client.
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        /// <param name="cdgimnasio">The cdgimnasio.</param>
        /// <returns>Gets the last consultation by client.</returns>
        public Entidades.eMedicalConsultation getLastConsultationByClient(string clientID, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Picks the newest consultation by ConsultationDate, whereas appointment numbering
                // orders by NumberAppointment. Returns null when the client has no consultation in
                // the gym. Only the ID, client, date and professional are filled.
                var query = db.MedicalConsultation
                            .Join(db.ClinicHistory, c => c.ClinicHistoryID, h => h.ClinicalHistoryID, (c, h) => new { c, h })
                            .Where(h => h.h.cdgimnasio == cdgimnasio && h.h.ClientID == clientID)
                            .OrderByDescending(h => h.c.ConsultationDate)
                            .Select(h => new Entidades.eMedicalConsultation()
                            {
                                medicalConsultationID = h.c.MedicalConsultationID,
                                clientID = h.h.ClientID,
                                consultationDate = h.c.ConsultationDate,
                                professionalID = h.c.ProfessionalID
                            }).FirstOrDefault();
                            
                            
                return query;
            }
        }
        /// <summary>
        /// Gets the last consultation by client with excercise.
        /// </summary>
        /// <param name="clientID">The client ID.</param>
        /// <param name="cdgimnasio">The cdgimnasio.</param>
        /// <returns>Gets the last consultation by client with excercise.</returns>
        public Entidades.eMedicalConsultation getLastConsultationByClientWithExcercise(string clientID, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Same newest-consultation lookup as getLastConsultationByClient; the exercise
                // checks below run only when it finds a row.
                var query = (from c in db.MedicalConsultation
                             join h in db.ClinicHistory on c.ClinicHistoryID equals h.ClinicalHistoryID
                             where h.cdgimnasio == cdgimnasio && h.ClientID == clientID
                             orderby c.ConsultationDate descending
                             select new Entidades.eMedicalConsultation()
                             {
                                 medicalConsultationID = c.MedicalConsultationID,
                                 clientID = h.ClientID,
                                 consultationDate = c.ConsultationDate,
                                 professionalID = c.ProfessionalID
                             }).FirstOrDefault();
                if (query != null)
                {
                    // Counts contraindicated exercises recorded for that consultation by a user
                    // whose name, trimmed, matches the professional's employee name in this gym (a
                    // null name is taken as empty). They must also be created on the
                    // consultation's calendar day: year, month and day are compared, so the time
                    // of day does not matter.
                    int num1 = (from ec in db.tblEjerciciosContraindicados
                                where ec.intFkConsulta == query.medicalConsultationID
                                 && ec.strUsuarioCreacion.Trim() == (from ge in db.gim_empleados where ge.cdgimnasio == cdgimnasio && ge.emp_identifi.Trim() == query.professionalID.Trim() select ge.emp_nombre == null ? "" : ge.emp_nombre).FirstOrDefault().Trim()
                                 && ec.datFechaCreacion.Year == query.consultationDate.Year
                                 && ec.datFechaCreacion.Month == query.consultationDate.Month
                                 && ec.datFechaCreacion.Day == query.consultationDate.Day
                                select ec).Count();
                    // Same filter applied to recommended exercises.
                    int num2 = (from er in db.tblEjerciciosRecomendados
                                where er.intFkConsulta == query.medicalConsultationID
                                 && er.strUsuarioCreacion.Trim() == (from ge in db.gim_empleados where ge.cdgimnasio == cdgimnasio && ge.emp_identifi.Trim() == query.professionalID.Trim() select ge.emp_nombre == null ? "" : ge.emp_nombre).FirstOrDefault().Trim()
                                 && er.datFechaCreacion.Year == query.consultationDate.Year
                                 && er.datFechaCreacion.Month == query.consultationDate.Month
                                 && er.datFechaCreacion.Day == query.consultationDate.Day
                                select er).Count();
                    // Either kind of exercise is enough. The consultation is returned only with
                    // withExercise set; otherwise the result is null, the same as for a client
                    // with no consultation.
                    if (num1 > 0 || num2 > 0)
                    {
                        query.withExercise = true;
                        return query;
                    }
                    return null;
                }
                else return null;                
            }
        }

        /// <summary>
        /// Copies the caller's fields onto a new row and stamps ConsultationDate with the local
        /// time now, ignoring any date in c. After inserting the row, it writes the generated
        /// MedicalConsultationID back into c and returns that same object.
        /// </summary>
        public Entidades.eMedicalConsultation insertMedicalConsultation(Entidades.eMedicalConsultation c)
        {
            var request = new MedicalConsultation();

            request.AppointmentID = c.appointmentID;
            request.ClinicHistoryID = c.clinicHistoryID;
            request.ConsultationDate = DateTime.Now;
            request.ModuleID = c.moduleID;
            request.ProfessionalID = c.professionalID;
            request.NumberAppointment = c.numberAppointment;
            request.BranchID = c.branchID;
            request.CompanionName = c.companionName;
            request.CompanionTel = c.companionTel;
            request.CompanionRelationship = c.companionRelationship;
            request.bitEditMode = c.bitEditMode;
            request.cdplusu = c.cdplusu;

            MedicalConsultation _consultation = new MedicalConsultation();

            _consultation = insert(request);

            // Read after insert, because the ID is filled only once SubmitChanges has stored the
            // row.
            c.medicalConsultationID = _consultation.MedicalConsultationID;


            return c;




        }
        /// <summary>
        /// Inserts and submits in one short-lived context; the returned entity is the object passed
        /// in.
        /// </summary>
        public MedicalConsultation insert(MedicalConsultation c)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                db.MedicalConsultation.InsertOnSubmit(c);
                db.SubmitChanges();
                return c;
            }
        }

        /// <summary>
        /// Finds a consultation by clinic history and appointment number, the pair that
        /// getNumberAppointment produces; null if none matches.
        /// </summary>
        public MedicalConsultation getConsultationUnique(int ClinicHistoryID, int NumberAppointment)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.MedicalConsultation.FirstOrDefault(m => m.ClinicHistoryID == ClinicHistoryID && m.NumberAppointment == NumberAppointment);
            }
        }

        /// <summary>
        /// Runs on the caller's context, so the returned entity is tracked by it and changes made
        /// to it are saved by that context's SubmitChanges.
        /// </summary>
        public MedicalConsultation getConsultationUnique(int ClinicHistoryID, int NumberAppointment, AbstractEntityDataContext db)
        {
            return db.MedicalConsultation.FirstOrDefault(m => m.ClinicHistoryID == ClinicHistoryID && m.NumberAppointment == NumberAppointment);
        }
        /// <summary>
        /// Rewrites the consultation identified by c.clinicHistoryID and c.numberAppointment. A
        /// matching row must already exist, because the lookup result is used without a null check.
        /// ConsultationDate is reset to now on every update, AppointmentID keeps its stored value,
        /// and the context is opened for the given gym.
        /// </summary>
        public Entidades.eMedicalConsultation updateMedicalConsultation(Entidades.eMedicalConsultation c,int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                // The overload taking db is needed here: an entity loaded in another context would
                // not be saved by this SubmitChanges.
                MedicalConsultation request = getConsultationUnique(c.clinicHistoryID, c.numberAppointment,db);
                request.ClinicHistoryID = c.clinicHistoryID;
                request.ConsultationDate = DateTime.Now;
                request.ModuleID = c.moduleID;
                request.ProfessionalID = c.professionalID;
                // ClinicHistoryID and NumberAppointment are written back with the values just used
                // to find the row, so the key pair does not change.
                request.NumberAppointment = c.numberAppointment;
                request.BranchID = c.branchID;
                request.CompanionName = c.companionName;
                request.CompanionTel = c.companionTel;
                request.CompanionRelationship = c.companionRelationship;
                request.bitEditMode = c.bitEditMode;
                request.cdplusu = c.cdplusu;

                db.SubmitChanges();

                c.medicalConsultationID = request.MedicalConsultationID;

                return c;
            }


        }

        /// <summary>
        /// Answers whether getNumberAppointment would start a new number. It returns true in every
        /// branch where that method returns 1 or a maximum plus one, and false where it reuses the
        /// number of a consultation still in edit mode.
        /// </summary>
        public bool isNewAppointment(int idSpeciality, int cdgimnasio, string clientID)
        {
            MedicalConsultation query;
            MedicalConsultation query1;
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                query = db.MedicalConsultation
                    .Join(db.ClinicHistory, m => m.ClinicHistoryID, h => h.ClinicalHistoryID, (m, h) => new { m, h })
                    .Where(h => h.h.cdgimnasio == cdgimnasio && h.h.ClientID == clientID)
                    .OrderByDescending(h => h.m.NumberAppointment).Select(m => m.m).FirstOrDefault();

                query1 = db.MedicalConsultation
                            .Join(db.ClinicHistory, m => m.ClinicHistoryID, h => h.ClinicalHistoryID, (m, h) => new { m, h })
                    .Where(h => h.h.cdgimnasio == cdgimnasio && h.h.ClientID == clientID && h.m.ModuleID == idSpeciality)
                    .OrderByDescending(h => h.m.NumberAppointment).Select(m => m.m).FirstOrDefault();
            }
            if (query != null)
            {
                if (idSpeciality == query.ModuleID)
                {
                    if (query.bitEditMode == false || query.bitEditMode == null)
                        return true;
                    else
                        return false;
                }
                else
                {
                    if (query1 == null)
                        return true;
                    else if (query1.bitEditMode == false || query1.bitEditMode == null)
                        return true;
                    else
                        return false;
                }
            }
            else
                return true;
        }

        
        /// <summary>
        /// Instancias the OBJCN.
        /// </summary>
        /// <returns>Instancias the OBJCN.</returns>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            // 0 is the value left by the parameterless constructor.
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
        }
        /// <summary>
        /// The client's consultations in the gym from initialDate to endDate (both days whole),
        /// in one branch or, with branchID 0, in every branch, newest first: number, date, the
        /// speciality (medical module), the professional's and the client's names and the branch.
        /// </summary>
        public List<Entidades.eConsultation> getByBranchClientDate(DateTime initialDate, DateTime endDate, int branchID, string clientID, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The window is half-open over whole days. An initialDate at 15:30 becomes
                // midnight of that day, and an endDate at 08:00 becomes midnight of the following
                // day, so a consultation at 23:59 on endDate still matches.
                DateTime desde = initialDate.Date;
                DateTime hasta = endDate.Date.AddDays(1);
                // The module join is a left join, so a consultation whose ModuleID has no
                // ModuleMedicalModule row stays in the result with an empty speciality. A branchID
                // of 0 switches the branch filter off. Professional and client names come from
                // per-row subqueries that take the first matching employee or client in the gym.
                var query = (from c in db.MedicalConsultation
                             join h in db.ClinicHistory on c.ClinicHistoryID equals h.ClinicalHistoryID
                             join m in db.ModuleMedicalModule on c.ModuleID equals m.ModuleID into modules
                             from m in modules.DefaultIfEmpty()
                             where h.cdgimnasio == cdgimnasio && h.ClientID == clientID &&
                                   (branchID == 0 || c.BranchID == branchID) &&
                                   c.ConsultationDate >= desde && c.ConsultationDate < hasta
                             orderby c.ConsultationDate descending
                             select new
                             {
                                 c.MedicalConsultationID,
                                 c.NumberAppointment,
                                 c.ConsultationDate,
                                 c.ProfessionalID,
                                 c.BranchID,
                                 h.ClientID,
                                 speciality = m == null ? "" : m.Name,
                                 professionalName = (from e in db.gim_empleados
                                                     where e.cdgimnasio == cdgimnasio && e.emp_identifi == c.ProfessionalID
                                                     select e.emp_nombre + " " + e.emp_primer_apellido).FirstOrDefault(),
                                 clientName = (from cl in db.gim_clientes
                                               where cl.cdgimnasio == cdgimnasio && cl.cli_identifi == h.ClientID
                                               select cl.cli_nombres + " " + cl.cli_primer_apellido).FirstOrDefault()
                             }).ToList();

                // Caches branch names by BranchID, so GetBranchNameById, which builds a
                // SucursalesBll on each call, runs once per distinct branch: ten rows over two
                // branches cost two lookups.
                Dictionary<int, string> branchNames = new Dictionary<int, string>();
                List<Entidades.eConsultation> result = new List<Entidades.eConsultation>();
                foreach (var row in query)
                {
                    if (!branchNames.ContainsKey(row.BranchID))
                        branchNames[row.BranchID] = GetBranchNameById(row.BranchID, cdgimnasio);

                    // consultationDate is turned into text with a 24-hour clock, down to minutes.
                    result.Add(new Entidades.eConsultation
                    {
                        medicalConsultationID = row.MedicalConsultationID,
                        numberAppointment = Convert.ToInt32(row.NumberAppointment),
                        clientName = row.clientName,
                        consultationDate = row.ConsultationDate.ToString("yyyy-MM-dd HH:mm"),
                        speciality = row.speciality,
                        professionalName = row.professionalName,
                        clientID = row.ClientID,
                        Sucursal = branchNames[row.BranchID]
                    });
                }
                return result;
            }
        }

        /// <summary>
        /// The clients whose clinic history the professional left pending: a consultation of the
        /// professional in the gym still in edit mode. One entry per client (key the client's
        /// identification, value the client's name, id the latest pending consultation).
        /// </summary>
        public List<Entidades.eGenericEntity> getClientsWithPendingsCH(int cdgimnasio, string professionalID)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Only bitEditMode true counts as pending; false and null are closed, and
                // ProfessionalID is compared as is, without trimming. Rows are sorted newest first
                // and brought into memory by ToList before grouping.
                var pendientes = (from c in db.MedicalConsultation
                                  join h in db.ClinicHistory on c.ClinicHistoryID equals h.ClinicalHistoryID
                                  where h.cdgimnasio == cdgimnasio && c.ProfessionalID == professionalID && c.bitEditMode == true
                                  orderby c.ConsultationDate descending
                                  select new
                                  {
                                      c.MedicalConsultationID,
                                      h.ClientID,
                                      clientName = (from cl in db.gim_clientes
                                                    where cl.cdgimnasio == cdgimnasio && cl.cli_identifi == h.ClientID
                                                    select cl.cli_nombres + " " + cl.cli_primer_apellido).FirstOrDefault()
                                  }).ToList();

                // Grouping in memory keeps each client's rows in newest-first order, so g.First()
                // is that client's latest pending consultation; a client with three pending
                // consultations yields one entry.
                return pendientes.GroupBy(p => p.ClientID).Select(g => new Entidades.eGenericEntity
                {
                    id = g.First().MedicalConsultationID,
                    key = g.Key,
                    value = g.First().clientName,
                    cdgimnasio = cdgimnasio
                }).ToList();
            }
        }

        /// <summary>
        /// Gets the name of the branch by identifier.
        /// </summary>
        /// <param name="branchID">The branch identifier.</param>
        /// <param name="cdgimnasio">The cdgimnasio.</param>
        /// <returns>Gets the name of the branch by identifier.</returns>
        private string GetBranchNameById(int branchID, int cdgimnasio)
        {

            // Branch data comes from SucursalesBll for the same gym; an unknown branch yields an
            // empty name instead of null.
            SucursalesBll sucBll = new SucursalesBll(cdgimnasio);

            var query = sucBll.GetBranchById(branchID, cdgimnasio);
            if (query != null)
                return query.suc_strNombre;
            else
                return string.Empty;
        }
    }
}
