/*
 * Reads and writes terminal records for a gym, either through the stored procedure spTerminals,
 * whose @action parameter picks the query, or through LINQ on a data context. Every method opens
 * its own short-lived context from instanciaOBJCn, which passes the stored gym id to the context
 * when it is nonzero. List queries map the returned DataTable to eTerminal objects with a generic
 * converter, while single lookups either project into eTerminal or return the entity itself.
 * Insert and Update both mark the row as modified, write the replication string, and report
 * failure by returning false instead of throwing.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;

namespace NorriVo.Core.BLL
{
    public class TerminalsBll
    {
        /// <summary>
        /// Chooses which data context constructor is used; it only selects the connection and is
        /// not sent to any query, where the gymId arguments are used instead.
        /// </summary>
        int _cdgimnasio = 0;
        public TerminalsBll(int gymId)
        {
            _cdgimnasio = gymId;
        }

        /// <summary>
        /// Leaves the gym id at zero, so every call uses the parameterless data context.
        /// </summary>
        public TerminalsBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Returns a new context on each call; every caller disposes it with a using block.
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
        /// Returns an empty list, never null, when the procedure yields no rows. name and ipAddress
        /// are trimmed at the end before sending, so a null for either throws before the query
        /// runs.
        /// </summary>
        public List<Entidades.eTerminal> GetTerminals(int gymId, int branchId, string name, string ipAddress, int typeTerminal)
        {
            List<Entidades.eTerminal> lstTerminals = new List<Entidades.eTerminal>();
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // A plain SqlConnection is built from the context's connection string so the
                // procedure can be called through ADO.NET; Fill opens and closes it itself.
                using (SqlConnection cn = new SqlConnection(db.Connection.ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = cn;
                        command.CommandText = "spTerminals";
                        // A timeout of zero lets the command wait with no limit.
                        command.CommandTimeout = 0;
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@gymId", gymId);
                        command.Parameters.AddWithValue("@branchId", branchId);
                        command.Parameters.AddWithValue("@name", name.TrimEnd());
                        command.Parameters.AddWithValue("@ipAddress", ipAddress.TrimEnd());
                        command.Parameters.AddWithValue("@typeTerminal", typeTerminal);
                        command.Parameters.AddWithValue("@action", "GetTerminals");
                        DataTable dt = new DataTable();
                        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                        {
                            adapter.Fill(dt);
                            if (dt != null)
                            {
                                // The converter runs only when rows came back; otherwise the empty
                                // list created at the start is returned.
                                if (dt.Rows.Count > 0)
                                {
                                    ConvertDataTableToList<Entidades.eTerminal> converts = new ConvertDataTableToList<Entidades.eTerminal>();
                                    lstTerminals = converts.DataTableToList(dt);
                                }
                            }
                        }
                    }
                }
            }
            return lstTerminals;
        }

        public List<Entidades.eTerminal> GetTerminalsActivos(int gymId, int branchId, string name, string ipAddress, int typeTerminal)
        {
            List<Entidades.eTerminal> lstTerminals = new List<Entidades.eTerminal>();
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                using (SqlConnection cn = new SqlConnection(db.Connection.ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = cn;
                        command.CommandText = "spTerminals";
                        command.CommandTimeout = 0;
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@gymId", gymId);
                        command.Parameters.AddWithValue("@branchId", branchId);
                        command.Parameters.AddWithValue("@name", name.TrimEnd());
                        command.Parameters.AddWithValue("@ipAddress", ipAddress.TrimEnd());
                        command.Parameters.AddWithValue("@typeTerminal", typeTerminal);
                        command.Parameters.AddWithValue("@action", "GetTerminalsActivos");
                        DataTable dt = new DataTable();
                        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                        {
                            adapter.Fill(dt);
                            if (dt != null)
                            {
                                if (dt.Rows.Count > 0)
                                {
                                    ConvertDataTableToList<Entidades.eTerminal> converts = new ConvertDataTableToList<Entidades.eTerminal>();
                                    lstTerminals = converts.DataTableToList(dt);
                                }
                            }
                        }
                    }
                }
            }
            return lstTerminals;
        }

        /// <summary>
        /// Matches on gym, branch and terminal id. branchName comes from a subquery on
        /// gim_sucursales for the same branch and gym and falls back to "" when none matches. Null
        /// speedPort, state and terminalType become 0, false and 0. When no terminal matches,
        /// FirstOrDefault returns null and replaces the instance created above, so callers get
        /// null.
        /// </summary>
        public Entidades.eTerminal GetTerminal(int gymId, int branchId, int terminalId)
        {
            Entidades.eTerminal terminalResult = new Entidades.eTerminal();
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                terminalResult = (from t in db.Terminal where (t.cdgimnasio == gymId && t.ter_intBranchId == branchId && t.ter_intId == terminalId) select new Entidades.eTerminal { branchId = t.ter_intBranchId, branchName = (from b in db.gim_sucursales where b.suc_intpkIdentificacion == t.ter_intBranchId && b.cdgimnasio == gymId select b.suc_strNombre).FirstOrDefault() ?? "", cardMode = t.ter_bitCardMode, forEntryAndExit = t.ter_bitServesToInputAndOutput, gymId = t.cdgimnasio, ipAddress = t.ter_strIpAddress, name = t.name, port = t.ter_strPort, speedPort = t.ter_intSpeedPort ?? 0, state = t.state ?? false, terminalId = t.ter_intId, timeWaitAnswerReplicate = t.ter_intTimeWaitAnswerReplicate, toExit = t.ter_bitServesToOutput, terminalType = t.FK_TerminalTypeId ?? 0, idZona = t.Zonas, snTerminal = t.snTerminal }).FirstOrDefault();
            }
            return terminalResult;
        }

        /// <summary>
        /// Returns the raw entity, or null when gym, branch and id match no row.
        /// </summary>
        public Terminal Get(int gymId, int branchId, int terminalId)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.Terminal.FirstOrDefault(t => t.cdgimnasio == gymId && t.ter_intBranchId == branchId && t.ter_intId == terminalId);
            }
        }

        /// <summary>
        /// Compares the IP string exactly as given, without the trimming the list queries apply.
        /// </summary>
        public Terminal GetByIpAddress(int gymId, int branchId, string ipAddress)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.Terminal.FirstOrDefault(t => t.cdgimnasio == gymId && t.ter_intBranchId == branchId && t.ter_strIpAddress == ipAddress);
            }
        }

        /// <summary>
        /// Takes the highest ter_intId over all terminals of every gym and branch and adds one, so
        /// ids are unique across the table. Example: highest id 41 gives 42. An empty table gives 1
        /// whether the query returns null or 0.
        /// </summary>
        int GetNextId()
        {
            int nextRegister = 0;
            int? lastRegisterId = 0;
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                lastRegisterId = (from t in db.Terminal orderby t.ter_intId descending select t.ter_intId).FirstOrDefault();
            }
            nextRegister = lastRegisterId.HasValue ? Convert.ToInt32(lastRegisterId + 1) : 1;
            return nextRegister;
        }

        public bool Insert(Entidades.eTerminal terminal)
        {
            try
            {
                Terminal terminalInsert = ConvertToOriginalEntity(terminal);
                // Any terminalId supplied by the caller is replaced here.
                terminalInsert.ter_intId = GetNextId();
                // The same thirty-character string of ones that Update writes.
                terminalInsert.bits_replica = "111111111111111111111111111111";
                terminalInsert.ter_modificado = true;
                // On insert only type 1 sets this flag, while Update also sets it for types 6 and
                // 7.
                if (terminal.terminalType == 1)
                {
                    terminalInsert.ter_bitTCAM7000 = true;
                }
                using (AbstractEntityDataContext db = instanciaOBJCn())
                {
                    db.Terminal.InsertOnSubmit(terminalInsert);
                    db.SubmitChanges();
                }
                return true;
            }
            catch (Exception)
            {
                // Every exception, including database errors, ends up as a false result.
                return false;
            }
        }

        /// <summary>
        /// Finds the row by the gym, branch and id carried in the argument. These three keys are
        /// never changed. A missing row throws inside the try and becomes false, the same result as
        /// a database failure.
        /// </summary>
        public bool Update(Entidades.eTerminal terminal)
        {
            try
            {
                using (AbstractEntityDataContext db = instanciaOBJCn())
                {
                    var updateTerminal = db.Terminal.FirstOrDefault(t => t.cdgimnasio == terminal.gymId && t.ter_intBranchId == terminal.branchId && t.ter_intId == terminal.terminalId);
                    if (updateTerminal == null)
                    {
                        throw new Exception("No se puede actualizar la terminal porque no existe. Por favor intente nuevamente");
                    }
                    updateTerminal.bits_replica = "111111111111111111111111111111";
                    updateTerminal.FK_TerminalTypeId = terminal.terminalType;
                    updateTerminal.name = terminal.name;
                    updateTerminal.state = terminal.state;
                    updateTerminal.ter_bitCardMode = terminal.cardMode;
                    updateTerminal.ter_bitServesToInputAndOutput = terminal.forEntryAndExit;
                    updateTerminal.ter_bitServesToOutput = terminal.toExit;
                    updateTerminal.ter_intSpeedPort = terminal.speedPort;
                    updateTerminal.ter_intTimeWaitAnswerReplicate = terminal.timeWaitAnswerReplicate;
                    updateTerminal.ter_modificado = true;
                    updateTerminal.ter_strIpAddress = terminal.ipAddress;
                    updateTerminal.ter_strPort = terminal.port;
                    updateTerminal.Zonas = terminal.idZona;
                    updateTerminal.snTerminal = terminal.snTerminal;
                    // The flag is only ever set to true, never cleared, so moving a terminal to
                    // another type keeps an earlier true.
                    if (terminal.terminalType == 1 || terminal.terminalType == 6 || terminal.terminalType == 7)
                    {
                        updateTerminal.ter_bitTCAM7000 = true;
                    }
                    // Writes only the columns changed on the tracked entity in this context.
                    db.SubmitChanges();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Copies the editable fields; the replication string and the modified flag are
        /// not set here, so Insert sets them itself.
        /// </summary>
        Terminal ConvertToOriginalEntity(Entidades.eTerminal terminal)
        {
            // terminalId is copied too but Insert overwrites it, and ter_bitTCAM7000 keeps its
            // default here.
            Terminal terminalEntity = new Terminal
            {
                FK_TerminalTypeId = terminal.terminalType,
                name = terminal.name,
                state = terminal.state,
                cdgimnasio = terminal.gymId,
                ter_bitCardMode = terminal.cardMode,
                ter_bitServesToInputAndOutput = terminal.forEntryAndExit,
                ter_bitServesToOutput = terminal.toExit,
                ter_intBranchId = terminal.branchId,
                ter_intSpeedPort = terminal.speedPort,
                ter_intTimeWaitAnswerReplicate = terminal.timeWaitAnswerReplicate,
                ter_strIpAddress = terminal.ipAddress,
                ter_strPort = terminal.port,
                ter_intId = terminal.terminalId,
                Zonas = terminal.idZona,
                snTerminal = terminal.snTerminal
            };
            return terminalEntity;
        }
    }
}
