/*
 * Reads and writes gim_clientes_especiales rows, matching each lookup on gym id plus the numeric
 * identification column cli_identifi. Every method opens and disposes its own
 * AbstractEntityDataContext, so no state is shared between calls. Reads return the raw entity, a
 * bool, or an eVisitorData projection in which null columns become defaults. Writes set the audit
 * and replication fields and call SubmitChanges. They then pass JSON snapshots of the row before
 * and after the change to MovementsBll.InsertMovement, so a movement is logged only once the save
 * has returned.
 */
using System;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class ClientesEspecialesBll
    {
        public gim_clientes_especiales GetClienteByIdentificacionYGym(string Identificacion, int cdgimnasio)
        {
            using (var dbContext = new AbstractEntityDataContext())
            {
                return
                    dbContext.gim_clientes_especiales.FirstOrDefault(
                        p => p.cli_identifi == Convert.ToDouble(Identificacion.Trim()) && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Returns null when no row matches, because the projected FirstOrDefault result replaces
        /// the empty object created first.
        /// </summary>
        public eVisitorData GetSpecificVisitor_Esp(string visitorId, int gymId)
        {
            var visitor = new eVisitorData();

            using (var dbContext = new AbstractEntityDataContext())
            {
                // Maps each column into eVisitorData, turning nulls into 0 for numeric codes, ""
                // for text and false for flags. visitorId echoes the caller's string rather than
                // the stored number.
                var tmpClientSpecial = (from vis in dbContext.gim_clientes_especiales where
                            vis.cdgimnasio == gymId
                        && vis.cli_identifi == Convert.ToDouble(visitorId.ToString().Trim())
                                        select new eVisitorData
                                        {
                                            // A null cli_dtmDateBorn makes both dateBorn and
                                            // dateBornStr fall back to yesterday. dateBornStr is
                                            // year/month/day with month and day padded to two
                                            // digits, so month 3 and day 7 end in "/03/07". userId
                                            // goes through Convert.ToInt32 and back to text, so a
                                            // stored "0042" comes out as "42". photos is copied as
                                            // stored and may be null.
                                            idType = (vis.cli_tipo_identifi == null ? 0 : Convert.ToInt32(vis.cli_tipo_identifi)),
                                                       address = (vis.cli_direccion == null ? "" : vis.cli_direccion.ToString()),
                                                       visitorId = visitorId,
                                                       dateBorn = (vis.cli_dtmDateBorn == null ? DateTime.Today.AddDays(-1) : Convert.ToDateTime(vis.cli_dtmDateBorn)),
                       dateBornStr = (vis.cli_dtmDateBorn == null ? DateTime.Today.AddDays(-1).Year+"/"+ DateTime.Today.AddDays(-1).Month.ToString().PadLeft(2, '0') +"/"+ DateTime.Today.AddDays(-1).Day.ToString().PadLeft(2, '0') : vis.cli_dtmDateBorn.Value.Year + "/" + vis.cli_dtmDateBorn.Value.Month.ToString().PadLeft(2, '0') + "/" + vis.cli_dtmDateBorn.Value.Day.ToString().PadLeft(2, '0')),
                                                       email = (vis.cli_email == null ? "" : vis.cli_email.ToString()),
                                                       eps = (vis.cli_intEPS == null ? 0 : Convert.ToInt32(vis.cli_intEPS)),
                                                       firstLastName = (vis.cli_primer_apellido == null ? "" : vis.cli_primer_apellido.ToString()),
                               genre = (vis.cli_Genre == null ? 0 : Convert.ToInt32(vis.cli_Genre)),
                               name = (vis.cli_nombres == null ? "" : vis.cli_nombres.ToString()),
                                                       phone = (vis.cli_telefono == null ? "" : vis.cli_telefono.ToString()),
                                                       photos = (vis.cli_foto),
                               secondLastName = (vis.cli_segundo_apellido == null ? "" : vis.cli_segundo_apellido.ToString()),
                                                       authorizeEmail = (vis.cli_envioemail == null ? false : Convert.ToBoolean(vis.cli_envioemail)),
                               authorizeSMS = (vis.cli_envioSMS == null ? false : Convert.ToBoolean(vis.cli_envioSMS)),
                                                       courtesy = (vis.cli_cortesia == null ? false : Convert.ToBoolean(vis.cli_cortesia)),
                                                       branchId = (vis.cli_intfkSucursal == null ? 0 : Convert.ToInt32(vis.cli_intfkSucursal)),
                               howKnew = (vis.cli_como_supo == null ? 0 : Convert.ToInt32(vis.cli_como_supo)),
                               commercialAdviser = (vis.cli_comercial == null ? "" : vis.cli_comercial.ToString()),
                                                       userId = (vis.cli_strIdInvita == null ? "" : Convert.ToInt32(vis.cli_strIdInvita).ToString()),
                               entryFingerprint = (vis.cli_EntryFingerprint == null ? false : Convert.ToBoolean(vis.cli_EntryFingerprint))
                                        }).FirstOrDefault();

                visitor = tmpClientSpecial;
                return visitor;
            }
        }


        public bool ValidateSpecialClient(String visitorId, int gymId)
        {
            using (var dbContext = new AbstractEntityDataContext())
            {
                var client = new gim_clientes_especiales();

                client =
                    dbContext.gim_clientes_especiales.FirstOrDefault(
                        c => c.cdgimnasio == gymId && c.cli_identifi == Convert.ToDouble(visitorId));

                if (client == null)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Same lookup as the public methods, but it takes an identification that is already
        /// numeric and returns the row or null.
        /// </summary>
        private gim_clientes_especiales GetVisitorId(double cli_identifi, int gymId)
        {
            using (var dbContext = new AbstractEntityDataContext())
            {
                return
                    dbContext.gim_clientes_especiales.FirstOrDefault(
                        ce => ce.cdgimnasio == gymId && ce.cli_identifi == cli_identifi);
            }
        }

        /// <summary>
        /// Overwrites the caller's gym, creator, replication and guest fields, inserts the row and
        /// returns true. A database failure surfaces as an exception from SubmitChanges, not as
        /// false.
        /// </summary>
        public bool Insert(gim_clientes_especiales objClientEsp, int gymId, string employeeId)
        {
            using (var dbContex = new AbstractEntityDataContext())
            {
                // Sets the replication pair, a string of thirty '1' characters plus
                // bool_modificado_replica = true. Both update methods set the same pair.
                objClientEsp.bits_replica = "111111111111111111111111111111";
                objClientEsp.bool_modificado_replica = true;
                objClientEsp.cdgimnasio = gymId;
                objClientEsp.cli_CreatedUser = employeeId;
                // These values are forced on every insert whatever the caller supplied: guest flag
                // true, cli_entrar_conocer true, cli_entro_cortesia false and cli_sede 0.
                objClientEsp.cli_bitEsInvitado = true;
                objClientEsp.cli_entrar_conocer = true;
                objClientEsp.cli_entro_cortesia = false;
                objClientEsp.cli_sede = 0;
                dbContex.gim_clientes_especiales.InsertOnSubmit(objClientEsp);
                dbContex.SubmitChanges();
                // Runs only after SubmitChanges has returned, so a failed insert writes no
                // movement.
                MovementsBll objMovements = new MovementsBll(objClientEsp.cdgimnasio);
                ConvertEntityToJSON<gim_clientes_especiales> objClientEspJSON = new ConvertEntityToJSON<gim_clientes_especiales>();
                // An insert has no earlier state, so the old value is empty. The new value is the
                // JSON of the saved row, logged with action "I" under "Cortesías".
                string oldvalue = string.Empty;
                string newValue = objClientEspJSON.GetJSONFromEntity(objClientEsp);
                objMovements.InsertMovement("gim_clientes_especiales", "Cortesías", "I", objClientEsp.cdgimnasio, oldvalue,
                                            newValue);
                return true;
            }
        }

        /// <summary>
        /// Returns false without writing anything when no row matches gym and cli_identifi.
        /// Otherwise it copies the editable fields, saves them and logs before and after JSON.
        /// </summary>
        public bool UpdateSpecialClient(gim_clientes_especiales objSpecialClient, int gymId, string employeeId)
        {
            using (var dbContext = new AbstractEntityDataContext())
            {
                var reference = new gim_clientes_especiales();

                // The row is found by the incoming cli_identifi, so this method cannot change an
                // identification. The later cli_identifi assignment writes back the value already
                // stored.
                reference = dbContext.gim_clientes_especiales.FirstOrDefault(ce => ce.cdgimnasio == gymId && ce.cli_identifi == objSpecialClient.cli_identifi);

                if (reference == null)
                    return false;

                var insMovements = new MovementsBll(gymId);
                var employee = insMovements.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var convertClientEspe = new ConvertEntityToJSON<gim_clientes_especiales>();
                // The old JSON is taken before any assignment, so the movement shows the row
                // exactly as loaded.
                string oldvalue = convertClientEspe.GetJSONFromEntity(reference);

                // Only the fields assigned below change. Courtesy, commercial adviser, SMS and
                // email consent, site, entry date, creator and the guest flags keep their stored
                // values.
                reference.cli_direccion = objSpecialClient.cli_direccion;
                reference.cli_dtmDateBorn = objSpecialClient.cli_dtmDateBorn;
                reference.cli_email = objSpecialClient.cli_email;
                reference.cli_foto = objSpecialClient.cli_foto;
                reference.cli_identifi = objSpecialClient.cli_identifi;
                reference.cli_nombres = objSpecialClient.cli_nombres;
                reference.cli_primer_apellido = objSpecialClient.cli_primer_apellido;
                reference.cli_segundo_apellido = objSpecialClient.cli_segundo_apellido;
                reference.cli_telefono = objSpecialClient.cli_telefono;
                reference.cli_tipo_identifi = objSpecialClient.cli_tipo_identifi;
                reference.cli_intEPS = objSpecialClient.cli_intEPS;
                reference.cli_Genre = objSpecialClient.cli_Genre;
                reference.cli_intfkSucursal = objSpecialClient.cli_intfkSucursal;
                reference.cli_como_supo = objSpecialClient.cli_como_supo;
                // These are set regardless of input: modified date is the local current time,
                // modified user is the employeeId parameter, and cli_modificado is 1.
                reference.bits_replica = "111111111111111111111111111111";
                reference.cli_ModifiedDate = DateTime.Now;
                reference.cli_ModifiedUser = employeeId;
                reference.cdgimnasio = gymId;
                reference.cli_modificado = 1;
                reference.bool_modificado_replica = true;
                reference.cli_EntryFingerprint = objSpecialClient.cli_EntryFingerprint;
                reference.bitCarnetdevacunaciondeCOVID19 = objSpecialClient.bitCarnetdevacunaciondeCOVID19;
                reference.IMGCarnetdevacunaciondeCOVID19 = objSpecialClient.IMGCarnetdevacunaciondeCOVID19;
                // All assignments on the tracked row are saved in one SubmitChanges. The new JSON
                // is read afterwards from the same object and logged with action "U" under
                // "Visitantes".
                dbContext.SubmitChanges();

                string newValue = convertClientEspe.GetJSONFromEntity(reference);
                insMovements.InsertMovement("gim_clientes_especiales", "Visitantes", "U", gymId, oldvalue, newValue);
                return true;
            }
        }

        /// <summary>
        /// Does the same as UpdateSpecialClient, with these differences. It also copies the
        /// courtesy flag, commercial adviser, SMS and email consent, site and entry date. It also
        /// copies the vaccination card fields. It returns false when no row matches the gym and
        /// identity number.
        /// </summary>
        public bool UpdateSpecialClientBorrado(gim_clientes_especiales objSpecialClient, int gymId, string employeeId)
        {
            using (var dbContext = new AbstractEntityDataContext())
            {
                var reference = new gim_clientes_especiales();

                // Uses the same lookup as UpdateSpecialClient, so the identification cannot change
                // here either.
                reference = dbContext.gim_clientes_especiales.FirstOrDefault(ce => ce.cdgimnasio == gymId && ce.cli_identifi == objSpecialClient.cli_identifi);

                if (reference == null)
                    return false;

                var insMovements = new MovementsBll(gymId);
                var employee = insMovements.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var convertClientEspe = new ConvertEntityToJSON<gim_clientes_especiales>();
                // The snapshot is taken before the copy, as in UpdateSpecialClient, so the
                // movement holds the row as loaded.
                string oldvalue = convertClientEspe.GetJSONFromEntity(reference);

                reference.cli_direccion = objSpecialClient.cli_direccion;
                reference.cli_cortesia = objSpecialClient.cli_cortesia;
                reference.cli_comercial = objSpecialClient.cli_comercial;
                reference.cli_envioSMS = objSpecialClient.cli_envioSMS;
                reference.cli_envioemail = objSpecialClient.cli_envioemail;
                reference.cli_sede = objSpecialClient.cli_sede;
                // Site and entry date are assigned exactly as given, so a null from the caller
                // replaces the stored value.
                reference.cli_fecha_ingreso = objSpecialClient.cli_fecha_ingreso;
                reference.cli_dtmDateBorn = objSpecialClient.cli_dtmDateBorn;
                reference.cli_email = objSpecialClient.cli_email;
                reference.cli_foto = objSpecialClient.cli_foto;
                reference.cli_identifi = objSpecialClient.cli_identifi;
                reference.cli_nombres = objSpecialClient.cli_nombres;
                reference.cli_primer_apellido = objSpecialClient.cli_primer_apellido;
                reference.cli_segundo_apellido = objSpecialClient.cli_segundo_apellido;
                reference.cli_telefono = objSpecialClient.cli_telefono;
                reference.cli_tipo_identifi = objSpecialClient.cli_tipo_identifi;
                reference.cli_intEPS = objSpecialClient.cli_intEPS;
                reference.cli_Genre = objSpecialClient.cli_Genre;
                reference.cli_intfkSucursal = objSpecialClient.cli_intfkSucursal;
                reference.cli_como_supo = objSpecialClient.cli_como_supo;
                reference.bits_replica = "111111111111111111111111111111";
                reference.cli_ModifiedDate = DateTime.Now;
                reference.cli_ModifiedUser = employeeId;
                reference.cdgimnasio = gymId;
                reference.cli_modificado = 1;
                reference.bool_modificado_replica = true;
                reference.cli_EntryFingerprint = objSpecialClient.cli_EntryFingerprint;
                reference.bitCarnetdevacunaciondeCOVID19 = objSpecialClient.bitCarnetdevacunaciondeCOVID19;
                reference.IMGCarnetdevacunaciondeCOVID19 = objSpecialClient.IMGCarnetdevacunaciondeCOVID19;
                dbContext.SubmitChanges();

                // Passes the same table, label and action arguments as UpdateSpecialClient, so
                // only the logged JSON differs between the two updates.
                string newValue = convertClientEspe.GetJSONFromEntity(reference);
                insMovements.InsertMovement("gim_clientes_especiales", "Visitantes", "U", gymId, oldvalue, newValue);
                return true;
            }
        }
    }
}
