using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// The gym's clients (gim_clientes), found by identification number or e-mail within one gym.
    /// A client is keyed by gym (cdgimnasio) and identification (cli_identifi, text).
    /// </summary>
    public class ClientesBll
    {
        /// <summary>
        /// A value of zero selects the shared database. Any other value is passed on to open that
        /// club's own database.
        /// </summary>
        private int _cdgimnasio = 0;

        public ClientesBll()
        {
            _cdgimnasio = 0;
        }

        public ClientesBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        private AbstractEntityDataContext instanciaOBJCn()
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
        /// The client with this identification (surrounding spaces ignored) in the gym, or null.
        /// </summary>
        public gim_clientes GetClienteByIdentificacionYGym(string Identificacion, int cdgimnasio)
        {
            if (Identificacion == null) return null;
            string identificacion = Identificacion.Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_clientes.FirstOrDefault(c => c.cli_identifi == identificacion && c.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Same lookup as GetClienteByIdentificacionYGym.
        /// </summary>
        public gim_clientes GetClienteByIdentificacion(string Identificacion, int cdgimnasio)
        {
            return GetClienteByIdentificacionYGym(Identificacion, cdgimnasio);
        }

        /// <summary>
        /// The client with this identification in the gym this object was made for or, when it was
        /// made without a gym, the first client with this identification; null when there is none.
        /// </summary>
        public gim_clientes GetClienteByIdentificacion(string Identificacion)
        {
            if (_cdgimnasio != 0)
                return GetClienteByIdentificacionYGym(Identificacion, _cdgimnasio);
            if (Identificacion == null) return null;
            string identificacion = Identificacion.Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_clientes.FirstOrDefault(c => c.cli_identifi == identificacion);
            }
        }

        /// <summary>
        /// Same lookup as GetClienteByIdentificacionYGym (the identification is text, so it may
        /// hold letters).
        /// </summary>
        public gim_clientes GetClienteByIdentificacionStringYGym(string Identificacion, int cdgimnasio)
        {
            return GetClienteByIdentificacionYGym(Identificacion, cdgimnasio);
        }

        /// <summary>
        /// Same lookup as GetClienteByIdentificacionYGym.
        /// </summary>
        public gim_clientes GetClienteByIdentifiString(string Identificacion, int cdgimnasio)
        {
            return GetClienteByIdentificacionYGym(Identificacion, cdgimnasio);
        }

        /// <summary>
        /// Same lookup as GetClienteByIdentificacionYGym.
        /// </summary>
        public gim_clientes GetClienteByIdentificacionGym(string Identificacion, int cdgimnasio)
        {
            return GetClienteByIdentificacionYGym(Identificacion, cdgimnasio);
        }

        /// <summary>
        /// The first client of the gym with this e-mail (surrounding spaces ignored), or null.
        /// </summary>
        public gim_clientes GetClienteByEmailYGym(string email, int cdgimnasio)
        {
            if (string.IsNullOrWhiteSpace(email)) return null;
            string correo = email.Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_clientes.FirstOrDefault(c => c.cli_mail == correo && c.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// True when the gym has a client with this identification.
        /// </summary>
        public static bool ValidateClient(string clientId, int gymId)
        {
            return new ClientesBll(gymId).GetClienteByIdentificacionYGym(clientId, gymId) != null;
        }

        /// <summary>
        /// Saves every column of the given client onto the stored row with the same gym and
        /// identification. The row is marked for replication again. False when there is no such
        /// row.
        /// </summary>
        public bool UpdateCliente(gim_clientes cliente)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_clientes stored = dc.gim_clientes.FirstOrDefault(c => c.cli_identifi == cliente.cli_identifi && c.cdgimnasio == cliente.cdgimnasio);
                if (stored == null)
                    return false;

                // The client usually comes from another context, so its column values are copied
                // onto the row this context tracks. The key columns stay as they are.
                foreach (PropertyInfo property in typeof(gim_clientes).GetProperties())
                {
                    ColumnAttribute column = property.GetCustomAttribute<ColumnAttribute>();
                    if (column == null || column.IsPrimaryKey || column.IsDbGenerated || !property.CanWrite)
                        continue;
                    property.SetValue(stored, property.GetValue(cliente, null), null);
                }
                stored.bits_replica = "111111111111111111111111111111";
                stored.bool_modificado_replica = true;
                dc.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Sets the client's lockedByNotAttendance flag (the lock for missed appointments) to the
        /// value carried by the given object. False when the gym has no such client.
        /// </summary>
        public bool UpdateClientLockAttendedAppointment(gim_clientes cliente)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_clientes stored = dc.gim_clientes.FirstOrDefault(c => c.cli_identifi == cliente.cli_identifi && c.cdgimnasio == cliente.cdgimnasio);
                if (stored == null)
                    return false;
                stored.lockedByNotAttendance = cliente.lockedByNotAttendance;
                dc.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// The client's name and contact data, or null when the gym has no such client.
        /// </summary>
        public ClientInfo GetClientByIdentify(string identificacion, int cdgimnasio)
        {
            gim_clientes cliente = GetClienteByIdentificacionYGym(identificacion, cdgimnasio);
            if (cliente == null)
                return null;
            return new ClientInfo
            {
                Identification = cliente.cli_identifi,
                FirstName = cliente.cli_nombres ?? "",
                Surname = cliente.cli_primer_apellido ?? "",
                SecondSurname = cliente.cli_segundo_apellido ?? "",
                Phone = cliente.cli_telefono ?? "",
                CellPhone = cliente.cli_celular ?? "",
                Email = cliente.cli_mail ?? ""
            };
        }

        /// <summary>
        /// Same as GetClientByIdentify.
        /// </summary>
        public ClientInfo GetClientInfoByIdentify(string identificacion, int cdgimnasio)
        {
            return GetClientByIdentify(identificacion, cdgimnasio);
        }

        /// <summary>
        /// Sets the client's "suitable for training" flag (cli_Apto), as the result of a medical
        /// consultation. False when the gym has no such client.
        /// </summary>
        public bool UpdateSuitableCliente(string identificacion, int cdgimnasio, bool value)
        {
            string id = (identificacion ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_clientes stored = dc.gim_clientes.FirstOrDefault(c => c.cli_identifi == id && c.cdgimnasio == cdgimnasio);
                if (stored == null)
                    return false;
                stored.cli_Apto = value;
                dc.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// The patient's basic data (one row) when the gym has a client with exactly this
        /// identification, or an empty table when it has none.
        /// </summary>
        public DataTable consultarInformacionPacienteEstricto(int IdEmpresa, string Identificacion)
        {
            string identificacion = (Identificacion ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var paciente = (from c in dc.gim_clientes
                                join s in dc.gim_sucursales on new { suc = c.cli_sucursal, gym = c.cdgimnasio } equals new { suc = (int?)s.suc_intpkIdentificacion, gym = s.cdgimnasio } into sucursales
                                from s in sucursales.DefaultIfEmpty()
                                where c.cdgimnasio == IdEmpresa && c.cli_identifi == identificacion
                                select new
                                {
                                    c.cdgimnasio,
                                    c.cli_identifi,
                                    c.cli_tipo_identifi,
                                    c.cli_nombres,
                                    c.cli_primer_apellido,
                                    c.cli_segundo_apellido,
                                    c.cli_mail,
                                    c.cli_telefono,
                                    c.cli_celular,
                                    c.cli_estado,
                                    // the patient's update page reads the rest of the client's data
                                    c.cli_fecha_nacimien,
                                    c.cli_direccio,
                                    c.cli_telefono_oficina,
                                    c.cli_sexo,
                                    c.cli_rh,
                                    c.cli_numero_hijos,
                                    c.cli_nombre_Allamar,
                                    c.cli_telefono_emergencia,
                                    c.cli_Parentesco,
                                    c.cli_barrio,
                                    c.cli_intestrato,
                                    c.cli_cod_como_supo,
                                    c.cli_intmediotransp,
                                    c.cli_universidad,
                                    c.cli_dispositivo,
                                    c.cli_intepsc,
                                    c.cli_tipoAfiliacion,
                                    c.cli_intentmedicinaprepa,
                                    pro_codigo = c.cli_profesion,
                                    suc_strNombre = s == null ? "" : s.suc_strNombre
                                }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(paciente);
                dt.TableName = "paciente";
                return dt;
            }
        }

        /// <summary>
        /// The active client (cli_estado true) with this identification in the gym, or null.
        /// </summary>
        public gim_clientes GetClienteByIdentificacionActivo(string Identificacion, int cdgimnasio)
        {
            string identificacion = (Identificacion ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_clientes.FirstOrDefault(c => c.cli_identifi == identificacion && c.cdgimnasio == cdgimnasio && c.cli_estado == true);
            }
        }

        /// <summary>
        /// The inactive client (cli_estado not true) with this identification in the gym, or null.
        /// </summary>
        public gim_clientes GetClienteByIdentificacionInactivo(string Identificacion, int cdgimnasio)
        {
            string identificacion = (Identificacion ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_clientes.FirstOrDefault(c => c.cli_identifi == identificacion && c.cdgimnasio == cdgimnasio && c.cli_estado != true);
            }
        }

        /// <summary>
        /// The active client whose alphanumeric identification (cli_identifiString) is this one, or
        /// null. Clients with letters in their identification are stored under a numeric
        /// consecutive in cli_identifi and keep the real one in cli_identifiString.
        /// </summary>
        public gim_clientes GetClienteByIdentifiStringActive(string Identificacion, int cdgimnasio)
        {
            string identificacion = (Identificacion ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_clientes.FirstOrDefault(c => c.cli_identifiString == identificacion && c.cdgimnasio == cdgimnasio && c.cli_estado == true);
            }
        }

        /// <summary>
        /// The inactive client whose alphanumeric identification (cli_identifiString) is this one,
        /// or null.
        /// </summary>
        public gim_clientes GetClientByIdStringInactive(string Identificacion, int cdgimnasio)
        {
            string identificacion = (Identificacion ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_clientes.FirstOrDefault(c => c.cli_identifiString == identificacion && c.cdgimnasio == cdgimnasio && c.cli_estado != true);
            }
        }

        /// <summary>
        /// The client with this identification in cli_identifi, or else the one whose alphanumeric
        /// identification (cli_identifiString) is identificacionString; null when neither exists.
        /// </summary>
        public gim_clientes GetClienteByIdentificacionStringGym(string Identificacion, string identificacionString, int cdgimnasio)
        {
            gim_clientes cliente = GetClienteByIdentificacionYGym(Identificacion, cdgimnasio);
            if (cliente != null || string.IsNullOrWhiteSpace(identificacionString))
                return cliente;
            string identificacion = identificacionString.Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_clientes.FirstOrDefault(c => c.cli_identifiString == identificacion && c.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// True when the gym has a client (active or not) with this identification.
        /// </summary>
        public bool BuscarIdClienteExistente(string Identificacion, int cdgimnasio)
        {
            return GetClienteByIdentificacionYGym(Identificacion, cdgimnasio) != null;
        }

        /// <summary>
        /// The client whose local cash payment code (cli_strCodPagoLocal) is this one, or null.
        /// </summary>
        public gim_clientes GetClienteByCodigoPagoEfectivo(string codigo, int cdgimnasio)
        {
            if (string.IsNullOrWhiteSpace(codigo)) return null;
            string cod = codigo.Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_clientes.FirstOrDefault(c => c.cli_strCodPagoLocal == cod && c.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// The client's identification, e-mail and full name (in that column order), or an empty
        /// table when the gym has no such client.
        /// </summary>
        public DataTable GetClientePorIdentificacionyGimnasio(string Identificacion, int cdgimnasio)
        {
            string identificacion = (Identificacion ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var cliente = (from c in dc.gim_clientes
                               where c.cdgimnasio == cdgimnasio && c.cli_identifi == identificacion
                               select new { c.cli_identifi, c.cli_mail, c.cli_nombres, c.cli_primer_apellido, c.cli_segundo_apellido }).ToList()
                               .Select(c => new
                               {
                                   c.cli_identifi,
                                   c.cli_mail,
                                   nombre = string.Join(" ", new[] { c.cli_nombres, c.cli_primer_apellido, c.cli_segundo_apellido }.Where(p => !string.IsNullOrWhiteSpace(p)))
                               }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(cliente);
                if (dt.Columns.Count == 0)
                {
                    dt.Columns.Add("cli_identifi", typeof(string));
                    dt.Columns.Add("cli_mail", typeof(string));
                    dt.Columns.Add("nombre", typeof(string));
                }
                return dt;
            }
        }

        /// <summary>
        /// The lookup lists of the client data form (genders, conveyances, professions,
        /// neighborhoods, strata, EPS, prepaid health) of the gym, with the client's own data
        /// (client null when the gym has no such client).
        /// </summary>
        public eDataClient getDataClient(int cdgimnasio, string clientID)
        {
            eDataClient data = new eDataClient();
            data.genders = new SexosBll(cdgimnasio).getSex(cdgimnasio);
            data.conveyances = new MedioTransporteBll(cdgimnasio).getConveyance(cdgimnasio);
            data.professions = new ProfesionesBll(cdgimnasio).getProfession(cdgimnasio);
            data.neighborhoods = new BarriosBll(cdgimnasio).getNeighborhood(cdgimnasio);
            data.stratum = new EstratosBll(cdgimnasio).getStratum(cdgimnasio);
            data.eps = new EPSBll(cdgimnasio).getEps(cdgimnasio);
            data.prepaidHealth = new MedicinaPrepagadaBll(cdgimnasio).getPrepaidHealth(cdgimnasio);

            string id = (clientID ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_clientes c = dc.gim_clientes.FirstOrDefault(p => p.cli_identifi == id && p.cdgimnasio == cdgimnasio);
                if (c != null)
                {
                    data.client = new eClient
                    {
                        clientID = c.cli_identifi,
                        cdgimnasio = c.cdgimnasio,
                        mail = c.cli_mail,
                        name = c.cli_nombres,
                        lastName = ((c.cli_primer_apellido ?? "").Trim() + " " + (c.cli_segundo_apellido ?? "").Trim()).Trim(),
                        genderID = c.cli_sexo ?? 0,
                        conveyanceID = c.cli_intmediotransp ?? 0,
                        professionID = c.cli_profesion ?? 0,
                        university = c.cli_universidad,
                        address = c.cli_direccio,
                        neighborhoodID = c.cli_barrio ?? 0,
                        numberChidren = c.cli_numero_hijos ?? 0,
                        stratumID = c.cli_intestrato ?? 0,
                        phone = c.cli_telefono,
                        cellPhone = c.cli_celular,
                        epsID = c.cli_intepsc ?? 0,
                        rh = c.cli_rh,
                        prepaidHealthID = c.cli_intentmedicinaprepa ?? 0,
                        contactName = c.cli_nombre_Allamar,
                        contactPhone = c.cli_telefono_emergencia
                    };
                }
            }
            return data;
        }

        /// <summary>
        /// Saves the client's own data edited online onto gim_clientes (gym and identification of
        /// the given client); the last names are split at the first space into first and second
        /// last name. The row is marked for replication again. False when there is no such row.
        /// </summary>
        public bool updateDataClient(eClient client)
        {
            string id = (client.clientID ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_clientes stored = dc.gim_clientes.FirstOrDefault(c => c.cli_identifi == id && c.cdgimnasio == client.cdgimnasio);
                if (stored == null)
                    return false;

                string apellidos = (client.lastName ?? "").Trim();
                int i = apellidos.IndexOf(" ");
                stored.cli_primer_apellido = i < 0 ? apellidos : apellidos.Substring(0, i).Trim();
                stored.cli_segundo_apellido = i < 0 ? "" : apellidos.Substring(i).Trim();
                stored.cli_nombres = client.name;
                stored.cli_mail = client.mail;
                stored.cli_sexo = client.genderID;
                stored.cli_intmediotransp = client.conveyanceID;
                stored.cli_profesion = client.professionID;
                stored.cli_universidad = client.university;
                stored.cli_direccio = client.address;
                stored.cli_barrio = client.neighborhoodID;
                stored.cli_numero_hijos = client.numberChidren;
                stored.cli_intestrato = client.stratumID;
                stored.cli_telefono = client.phone;
                stored.cli_celular = client.cellPhone;
                stored.cli_intepsc = client.epsID;
                stored.cli_rh = client.rh;
                stored.cli_intentmedicinaprepa = client.prepaidHealthID;
                stored.cli_nombre_Allamar = client.contactName;
                stored.cli_telefono_emergencia = client.contactPhone;
                stored.bits_replica = "111111111111111111111111111111";
                stored.bool_modificado_replica = true;
                dc.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Sets the client's high risk flag (cli_altoRiesgo), e.g. after a health survey with
        /// answers that call for care. False when the gym has no such client.
        /// </summary>
        public bool UpdateAltoRiesgoCliente(string Identificacion, int cdgimnasio, bool altoRiesgo)
        {
            string identificacion = (Identificacion ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_clientes stored = dc.gim_clientes.FirstOrDefault(c => c.cli_identifi == identificacion && c.cdgimnasio == cdgimnasio);
                if (stored == null)
                    return false;
                stored.cli_altoRiesgo = altoRiesgo;
                stored.bits_replica = "111111111111111111111111111111";
                stored.bool_modificado_replica = true;
                dc.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Records when the client accepted the informed consent online (cli_disentimientoVirtual).
        /// False when the gym has no such client.
        /// </summary>
        public bool UpdateClienteConsentimiento(string Identificacion, int cdgimnasio, DateTime fecha)
        {
            string identificacion = (Identificacion ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_clientes stored = dc.gim_clientes.FirstOrDefault(c => c.cli_identifi == identificacion && c.cdgimnasio == cdgimnasio);
                if (stored == null)
                    return false;
                stored.cli_disentimientoVirtual = fecha;
                stored.bits_replica = "111111111111111111111111111111";
                stored.bool_modificado_replica = true;
                dc.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Same as UpdateCliente, for callers that come from an online payment's answer.
        /// </summary>
        public bool UpdateClienteAPI(gim_clientes cliente)
        {
            return UpdateCliente(cliente);
        }

        /// <summary>
        /// Records the lock of the client's appointments for a missed one (gim_bloqueo_citas) and
        /// sets the client's lockedByNotAttendance flag to the value the client object carries.
        /// </summary>
        public bool UpdateLockAttendedAppointment(gim_bloqueo_citas bloqueo, gim_clientes cliente)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_clientes stored = dc.gim_clientes.FirstOrDefault(c => c.cli_identifi == cliente.cli_identifi && c.cdgimnasio == cliente.cdgimnasio);
                if (stored == null)
                    return false;
                if (bloqueo != null)
                    dc.gim_bloqueo_citas.InsertOnSubmit(bloqueo);
                stored.lockedByNotAttendance = cliente.lockedByNotAttendance;
                dc.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// The next consecutive for a client whose identification is not numeric (see
        /// ClientesConsecutivoBll.GetConsecutivo).
        /// </summary>
        public int GetConsecutivo(int cdgimnasio)
        {
            return new ClientesConsecutivoBll().GetConsecutivo(cdgimnasio);
        }

        /// <summary>
        /// The next consecutive for an employee whose identification is not numeric. Employees take
        /// it from the same sequence as clients (gim_ClientesConsecutivo), which their page then
        /// saves through ClientesConsecutivoBll.
        /// </summary>
        public int GetConsecutivoEmp(int cdgimnasio)
        {
            return new ClientesConsecutivoBll().GetConsecutivo(cdgimnasio);
        }

        /// <summary>
        /// The URL of the client's photo (see GimnasioBll.getUrlImageClient).
        /// </summary>
        public string getUrlImageClient(string idClient, int cdgimnasio)
        {
            return new GimnasioBll(cdgimnasio).getUrlImageClient(idClient, cdgimnasio);
        }

        /// <summary>
        /// After a new photo file of a client is saved, removes the photo the access-control
        /// replication recorded under that name (gim_huellas.strDatoFoto), so that the new photo
        /// is replicated again: rows that only carry the photo are deleted, rows that also carry a
        /// fingerprint keep the print and lose the photo name.
        /// </summary>
        public void eliminarRegistroFotoReplicada(int cdgimnasio, string nombreFoto)
        {
            if (string.IsNullOrWhiteSpace(nombreFoto)) return;
            string nombre = nombreFoto.Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                List<gim_huellas> registros = dc.gim_huellas.Where(h => h.cdgimnasio == cdgimnasio && h.strDatoFoto == nombre).ToList();
                foreach (gim_huellas registro in registros)
                {
                    if (registro.hue_dato == null)
                    {
                        dc.gim_huellas.DeleteOnSubmit(registro);
                    }
                    else
                    {
                        registro.strDatoFoto = null;
                        registro.bits_replica = "111111111111111111111111111111";
                        registro.bool_modificado_replica = true;
                    }
                }
                dc.SubmitChanges();
            }
        }

        /// <summary>
        /// The gym's clients whose identification or name contains the text, by name (at most 100).
        /// </summary>
        public List<gim_clientes> getConsultaCliente(string filtro, int cdgimnasio)
        {
            string texto = (filtro ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio &&
                                                  (c.cli_identifi.Contains(texto) || c.cli_identifiString.Contains(texto) ||
                                                   ((c.cli_nombres ?? "") + " " + (c.cli_primer_apellido ?? "") + " " + (c.cli_segundo_apellido ?? "")).Contains(texto)))
                                      .OrderBy(c => c.cli_nombres).ThenBy(c => c.cli_primer_apellido)
                                      .Take(100).ToList();
            }
        }

        /// <summary>
        /// The gym's clients whose identification or name contains the text, as id/name pairs
        /// (key: identification, value: full name), by name (at most 100).
        /// </summary>
        public List<eGenericEntity> getClientByNameOrID(int cdgimnasio, string filter)
        {
            return getConsultaCliente(filter, cdgimnasio).Select(c => new eGenericEntity
            {
                key = c.cli_identifi,
                value = NombreCompleto(c),
                valueAux = c.cli_identifiString,
                cdgimnasio = c.cdgimnasio
            }).ToList();
        }

        private static string NombreCompleto(gim_clientes c)
        {
            return string.Join(" ", new[] { c.cli_nombres, c.cli_primer_apellido, c.cli_segundo_apellido }.Where(p => !string.IsNullOrWhiteSpace(p)));
        }

        private static eCliente ToECliente(gim_clientes c)
        {
            return new eCliente
            {
                cli_identifi = c.cli_identifi,
                cli_identifiReal = string.IsNullOrWhiteSpace(c.cli_identifiString) ? c.cli_identifi : c.cli_identifiString,
                cli_nombres = c.cli_nombres,
                cli_apellidos = string.Join(" ", new[] { c.cli_primer_apellido, c.cli_segundo_apellido }.Where(p => !string.IsNullOrWhiteSpace(p))),
                cli_direccio = c.cli_direccio,
                cli_mail = c.cli_mail,
                cli_celular = c.cli_celular,
                cli_telefono = c.cli_telefono,
                cli_fecha_nacimien = c.cli_fecha_nacimien.HasValue ? c.cli_fecha_nacimien.Value.ToString("yyyy-MM-dd") : "",
                cli_tipo_identifi = c.cli_tipo_identifi ?? 0,
                cli_sexo = c.cli_sexo ?? 0
            };
        }

        /// <summary>
        /// Every client of the gym, by name.
        /// </summary>
        public List<eCliente> getClientsByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio)
                                      .OrderBy(c => c.cli_nombres).ThenBy(c => c.cli_primer_apellido)
                                      .ToList().Select(ToECliente).ToList();
            }
        }

        /// <summary>
        /// The gym's clients whose identification or name contains the filter, by name (at most
        /// 100).
        /// </summary>
        public List<eCliente> GetClientsByGymWithFilter(int cdgimnasio, string filter)
        {
            return getConsultaCliente(filter, cdgimnasio).Select(ToECliente).ToList();
        }

        /// <summary>
        /// The gym's active clients for a drop-down: cli_identifi and nombre (full name), by name.
        /// </summary>
        public DataTable GetClientesByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var clientes = dc.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio && c.cli_estado == true)
                                              .OrderBy(c => c.cli_nombres).ThenBy(c => c.cli_primer_apellido).ToList()
                                              .Select(c => new { c.cli_identifi, nombre = NombreCompleto(c) }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(clientes);
                if (dt.Columns.Count == 0)
                {
                    dt.Columns.Add("cli_identifi", typeof(string));
                    dt.Columns.Add("nombre", typeof(string));
                }
                return dt;
            }
        }

        /// <summary>
        /// Marks the client active (cli_estado true). False when the gym has no such client.
        /// </summary>
        public bool UpdateActivarCliente(string Identificacion, int cdgimnasio)
        {
            return CambiarEstado(Identificacion, cdgimnasio, true);
        }

        /// <summary>
        /// Marks the client inactive (cli_estado false). False when the gym has no such client.
        /// </summary>
        public bool UpdateInActivarCliente(string Identificacion, int cdgimnasio)
        {
            return CambiarEstado(Identificacion, cdgimnasio, false);
        }

        private bool CambiarEstado(string Identificacion, int cdgimnasio, bool estado)
        {
            string identificacion = (Identificacion ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_clientes stored = dc.gim_clientes.FirstOrDefault(c => c.cli_identifi == identificacion && c.cdgimnasio == cdgimnasio);
                if (stored == null)
                    return false;
                Helpers.ConvertEntityToJSON<gim_clientes> converter = new Helpers.ConvertEntityToJSON<gim_clientes>();
                string antes = converter.GetJSONFromEntity(stored);
                stored.cli_estado = estado;
                stored.bits_replica = "111111111111111111111111111111";
                stored.bool_modificado_replica = true;
                dc.SubmitChanges();
                new MovementsBll(cdgimnasio).InsertMovement_cliente("gim_clientes", "Clientes", "U", cdgimnasio, antes, converter.GetJSONFromEntity(stored));
                return true;
            }
        }

        /// <summary>
        /// Deletes the client with this identification from the gym. False when there is none.
        /// The database refuses the delete (and this throws) while other rows, such as invoices,
        /// point at the client.
        /// </summary>
        public bool DeleteByIdentificacionYGym(string Identificacion, int cdgimnasio)
        {
            string identificacion = (Identificacion ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_clientes stored = dc.gim_clientes.FirstOrDefault(c => c.cli_identifi == identificacion && c.cdgimnasio == cdgimnasio);
                if (stored == null)
                    return false;
                string antes = new Helpers.ConvertEntityToJSON<gim_clientes>().GetJSONFromEntity(stored);
                dc.gim_clientes.DeleteOnSubmit(stored);
                dc.SubmitChanges();
                new MovementsBll(cdgimnasio).InsertMovement_cliente("gim_clientes", "Clientes", "D", cdgimnasio, antes, string.Empty);
                return true;
            }
        }

        private DataTable TablaIdentificacionYNombre(IQueryable<gim_clientes> clientes)
        {
            var lista = clientes.OrderBy(c => c.cli_nombres).ThenBy(c => c.cli_primer_apellido)
                                .Select(c => new { c.cli_identifi, c.cli_nombres, c.cli_primer_apellido, c.cli_segundo_apellido }).ToList();
            DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
            if (dt.Columns.Count == 0)
            {
                dt.Columns.Add("cli_identifi", typeof(string));
                dt.Columns.Add("cli_nombres", typeof(string));
                dt.Columns.Add("cli_primer_apellido", typeof(string));
                dt.Columns.Add("cli_segundo_apellido", typeof(string));
            }
            return dt;
        }

        /// <summary>
        /// Identification and names of the gym's clients whose identification or name contains the
        /// text, by name (at most 100).
        /// </summary>
        public DataTable consultarClientePorFiltro(int cdgimnasio, string filtro)
        {
            string texto = (filtro ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return TablaIdentificacionYNombre(dc.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio &&
                    (c.cli_identifi.Contains(texto) || ((c.cli_nombres ?? "") + " " + (c.cli_primer_apellido ?? "") + " " + (c.cli_segundo_apellido ?? "")).Contains(texto))).Take(100));
            }
        }

        /// <summary>
        /// Identification and names of every client (patient) of the gym, by name.
        /// </summary>
        public DataTable consularPacientesGetOnlyIdentificationAndName(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return TablaIdentificacionYNombre(dc.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio));
            }
        }

        /// <summary>
        /// The active clients a courtesy can be given to, whose identification or name contains the
        /// text: cli_identifi, nombre_cliente and cli_comercial (the client's sales advisor), by
        /// name (at most 100).
        /// </summary>
        public DataTable consultarClientesParaCortesias(int cdgimnasio, string filtro)
        {
            string texto = (filtro ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var lista = dc.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio && c.cli_estado == true &&
                                                       (c.cli_identifi.Contains(texto) || ((c.cli_nombres ?? "") + " " + (c.cli_primer_apellido ?? "") + " " + (c.cli_segundo_apellido ?? "")).Contains(texto)))
                                           .OrderBy(c => c.cli_nombres).ThenBy(c => c.cli_primer_apellido).Take(100).ToList()
                                           .Select(c => new { c.cli_identifi, nombre_cliente = NombreCompleto(c), cli_comercial = c.cli_comercial }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
                if (dt.Columns.Count == 0)
                {
                    dt.Columns.Add("cli_identifi", typeof(string));
                    dt.Columns.Add("nombre_cliente", typeof(string));
                    dt.Columns.Add("cli_comercial", typeof(double));
                }
                return dt;
            }
        }

        /// <summary>
        /// The gym's clients as the commercial module lists them (vw_ListaClientesModCom), by name.
        /// </summary>
        public List<vw_ListaClientesModCom> GetClientesByGymvW(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.vw_ListaClientesModCom.Where(c => c.cdgimnasio == cdgimnasio).OrderBy(c => c.strNombres).ToList();
            }
        }

        /// <summary>
        /// The data the online medical registration needs about the client (one row): AltoRiesgo
        /// (high risk flag), FechaNacim (birth date) and Plan_Seleccionado (the plan chosen at
        /// registration); an empty table when the gym has no such client.
        /// </summary>
        public DataTable GetClientesByGymAR(string Identificacion, int cdgimnasio)
        {
            string identificacion = (Identificacion ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var lista = dc.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio && c.cli_identifi == identificacion).ToList()
                              .Select(c => new
                              {
                                  c.cli_identifi,
                                  AltoRiesgo = c.cli_altoRiesgo ?? false,
                                  FechaNacim = c.cli_fecha_nacimien,
                                  Plan_Seleccionado = c.cli_planSeleccionado ?? 0
                              }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
                if (dt.Columns.Count == 0)
                {
                    dt.Columns.Add("cli_identifi", typeof(string));
                    dt.Columns.Add("AltoRiesgo", typeof(bool));
                    dt.Columns.Add("FechaNacim", typeof(DateTime));
                    dt.Columns.Add("Plan_Seleccionado", typeof(int));
                }
                return dt;
            }
        }

        /// <summary>
        /// The client's plans in force today (not annulled, expiry date today or later), newest
        /// first: the sold plan (cdplusu) and its kind "Factura", as the booking pages hand them to
        /// ReservasBll.insertarReservaV2/V4 (cdplusu, typePlan), the plan's name and tickets left.
        /// </summary>
        public List<eActivePlanUser> GetActivePlansByClient(string Identificacion, int cdgimnasio)
        {
            string identificacion = (Identificacion ?? "").Trim();
            DateTime hoy = DateTime.Today;
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return (from pu in dc.gim_planes_usuario
                        join p in dc.gim_planes on new { codigo = pu.plusu_codigo_plan ?? 0, gym = pu.cdgimnasio } equals new { codigo = p.pla_codigo, gym = p.cdgimnasio }
                        where pu.cdgimnasio == cdgimnasio && pu.plusu_identifi_cliente == identificacion
                              && pu.plusu_est_anulada != true && pu.plusu_fecha_vcto >= hoy
                        orderby pu.plusu_fecha_vcto descending
                        select new { pu.cdplusu, p.pla_descripc, pu.plusu_tiq_disponible }).ToList()
                        .Select(x => new eActivePlanUser
                        {
                            IdPlan = x.cdplusu.ToString(),
                            PlanName = x.pla_descripc,
                            PlanType = "Factura",
                            tickets = x.plusu_tiq_disponible ?? 0
                        }).ToList();
            }
        }

        /// <summary>
        /// Same as consultarInformacionPacienteEstricto.
        /// </summary>
        public DataTable consularInformacionPaciente(int IdEmpresa, string Identificacion)
        {
            return consultarInformacionPacienteEstricto(IdEmpresa, Identificacion);
        }

        /// <summary>
        /// What the patient's web page shows about the client (one row): Apto (suitable for
        /// training), Disentimiento (when the informed consent was accepted online) and the
        /// client's latest medical appointment that is not cancelled: FechaCita, Atendida and
        /// Empleado (the professional). An empty table when the gym has no such client.
        /// </summary>
        public DataTable consularInformacionPacienteWeb(int cdgimnasio, string Identificacion)
        {
            string identificacion = (Identificacion ?? "").Trim();
            DataTable dt = new DataTable("paciente");
            dt.Columns.Add("cli_identifi", typeof(string));
            dt.Columns.Add("Apto", typeof(string));
            dt.Columns.Add("Disentimiento", typeof(string));
            dt.Columns.Add("FechaCita", typeof(string));
            dt.Columns.Add("Atendida", typeof(string));
            dt.Columns.Add("Empleado", typeof(string));
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_clientes cliente = dc.gim_clientes.FirstOrDefault(c => c.cdgimnasio == cdgimnasio && c.cli_identifi == identificacion);
                if (cliente == null)
                    return dt;
                tblCitas cita = dc.tblCitas.Where(c => c.intEmpresa == cdgimnasio && c.strIdentificacionPaciente == identificacion && !c.bitCancelada)
                                           .OrderByDescending(c => c.datFechaCita).FirstOrDefault();
                dt.Rows.Add(cliente.cli_identifi,
                            (cliente.cli_Apto ?? false).ToString(),
                            cliente.cli_disentimientoVirtual.HasValue ? cliente.cli_disentimientoVirtual.Value.ToString("yyyy-MM-dd HH:mm") : null,
                            cita == null ? "" : cita.datFechaCita.ToString("yyyy-MM-dd") + " " + cita.timHoraInicialCita.ToString(@"hh\:mm"),
                            cita == null ? "" : cita.bitAtendida.ToString(),
                            cita == null ? "" : cita.strIdentificacionEmpleado);
                return dt;
            }
        }

        /// <summary>
        /// Runs spConsultaClienteGrupo: the client with this identification with its group,
        /// subgroup (and its discount), family group flag and the rest of the columns the
        /// procedure gives (identificacion, nombre_cliente, grupof, grupo, subgrupo,
        /// subgrupodescuento, ...).
        /// </summary>
        private DataTable ConsultaClienteGrupoSp(string cc, int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(dc.Connection.ConnectionString))
                {
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("[spConsultaClienteGrupo]", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@CC", (cc ?? "").Trim());
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        DataTable dt = new DataTable("XD");
                        using (System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd))
                        {
                            da.Fill(dt);
                        }
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// The client with its group and subgroup, from spConsultaClienteGrupo.
        /// </summary>
        public DataTable ConsultarClienteGruposSp(string cc, int cdgimnasio)
        {
            return ConsultaClienteGrupoSp(cc, cdgimnasio);
        }

        /// <summary>
        /// Same as ConsultarClienteGruposSp.
        /// </summary>
        public DataTable ConsultarClienteGruposSp2(string cc, int cdgimnasio)
        {
            return ConsultaClienteGrupoSp(cc, cdgimnasio);
        }

        /// <summary>
        /// Same as ConsultarClienteGruposSp.
        /// </summary>
        public DataTable ConsultaClienteGrupoxCC(string cc, int cdgimnasio)
        {
            return ConsultaClienteGrupoSp(cc, cdgimnasio);
        }

        /// <summary>
        /// Same as ConsultarClienteGruposSp, for the person chosen in the main search.
        /// </summary>
        public DataTable ConsultarClienteGruposSpFiltroPrincipal(string idPersona, int cdgimnasio)
        {
            return ConsultaClienteGrupoSp(idPersona, cdgimnasio);
        }

        /// <summary>
        /// ConsultarClienteGruposSp with one more column, Planvigente: "SI" when the client has a
        /// plan in force today (not annulled, expiry today or later), else "NO".
        /// </summary>
        public DataTable ConsultarClienteGruposSpVigente(string cc, int cdgimnasio)
        {
            DataTable dt = ConsultaClienteGrupoSp(cc, cdgimnasio);
            if (!dt.Columns.Contains("Planvigente"))
            {
                dt.Columns.Add("Planvigente", typeof(string));
                DateTime hoy = DateTime.Today;
                using (AbstractEntityDataContext dc = instanciaOBJCn())
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        string identificacion = dt.Columns.Contains("identificacion") ? row["identificacion"].ToString().Trim() : (cc ?? "").Trim();
                        bool vigente = dc.gim_planes_usuario.Any(pu => pu.cdgimnasio == cdgimnasio && pu.plusu_identifi_cliente == identificacion
                                                                        && pu.plusu_est_anulada != true && pu.plusu_fecha_vcto >= hoy);
                        row["Planvigente"] = vigente ? "SI" : "NO";
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// The people of the gym whose identification contains the text: clients (tipo "Cliente")
        /// and employees (tipo "Empleado"), with identifi and nombre (at most 100 of each).
        /// </summary>
        public DataTable ConsultarPersonas(string cc, int cdgimnasio)
        {
            string texto = (cc ?? "").Trim();
            DataTable dt = new DataTable("personas");
            dt.Columns.Add("identifi", typeof(string));
            dt.Columns.Add("nombre", typeof(string));
            dt.Columns.Add("tipo", typeof(string));
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var clientes = dc.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio && c.cli_identifi.Contains(texto))
                                              .OrderBy(c => c.cli_identifi).Take(100).ToList();
                foreach (gim_clientes c in clientes)
                    dt.Rows.Add(c.cli_identifi, NombreCompleto(c), "Cliente");
                var empleados = dc.gim_empleados.Where(e => e.cdgimnasio == cdgimnasio && e.emp_identifi.Contains(texto))
                                                .OrderBy(e => e.emp_identifi).Take(100)
                                                .Select(e => new { e.emp_identifi, e.emp_nombre, e.emp_primer_apellido, e.emp_segundo_apellido }).ToList();
                foreach (var e in empleados)
                    dt.Rows.Add(e.emp_identifi, string.Join(" ", new[] { e.emp_nombre, e.emp_primer_apellido, e.emp_segundo_apellido }.Where(p => !string.IsNullOrWhiteSpace(p))), "Empleado");
            }
            return dt;
        }

        /// <summary>
        /// Changes a client's identification through spClientesActualizaIdentificacion, which
        /// records the change (date, branch, user). When the procedure answers with a row, its first
        /// cell is the reason the change was refused and it is thrown as the exception message.
        /// </summary>
        public bool CambioIdentificacionClientesp(int cdgimnasio, int idsucursal, string identificacionUsuario, string strIdentificacionVieja, string strIdentificacionNueva)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(dc.Connection.ConnectionString))
                {
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("spClientesActualizaIdentificacion", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@strIdentificacionNueva", strIdentificacionNueva);
                        cmd.Parameters.AddWithValue("@strIdentificacionVieja", strIdentificacionVieja);
                        cmd.Parameters.AddWithValue("@cambio_fecha_cambio", DateTime.Now);
                        cmd.Parameters.AddWithValue("@cambio_sucursal", idsucursal);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@cambio_usuario", identificacionUsuario);
                        DataTable dt = new DataTable("XD");
                        using (System.Data.SqlClient.SqlDataAdapter ad = new System.Data.SqlClient.SqlDataAdapter(cmd))
                        {
                            ad.Fill(dt);
                        }
                        if (dt.Rows.Count > 0)
                        {
                            throw new Exception(dt.Rows[0][0].ToString());
                        }
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// Every client of the gym: identificacion and nombre_cliente (full name), by name.
        /// </summary>
        public DataTable getClienteByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var lista = dc.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio)
                                           .OrderBy(c => c.cli_nombres).ThenBy(c => c.cli_primer_apellido).ToList()
                                           .Select(c => new { identificacion = c.cli_identifi, nombre_cliente = NombreCompleto(c) }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
                if (dt.Columns.Count == 0)
                {
                    dt.Columns.Add("identificacion", typeof(string));
                    dt.Columns.Add("nombre_cliente", typeof(string));
                }
                return dt;
            }
        }

        /// <summary>
        /// The gym's active clients, by name.
        /// </summary>
        public List<eCliente> getClientsByGymByState(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio && c.cli_estado == true)
                                      .OrderBy(c => c.cli_nombres).ThenBy(c => c.cli_primer_apellido)
                                      .ToList().Select(ToECliente).ToList();
            }
        }

        /// <summary>
        /// The gym's potential clients: those registered who have never bought a plan.
        /// </summary>
        public List<gim_clientes> consultarClientesPotenciales(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio &&
                                                  !dc.gim_planes_usuario.Any(pu => pu.cdgimnasio == cdgimnasio && pu.plusu_identifi_cliente == c.cli_identifi))
                                      .OrderBy(c => c.cli_nombres).ThenBy(c => c.cli_primer_apellido).ToList();
            }
        }

        /// <summary>
        /// The gym's clients of one subgroup (cli_intcodigo_subgrupo).
        /// </summary>
        public List<gim_clientes> ListaClientesSubGrupos(int cdgimnasio, int idSubgrupo)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio && c.cli_intcodigo_subgrupo == idSubgrupo).ToList();
            }
        }

        /// <summary>
        /// Stores a new client. The row is marked for replication; an empty entry date becomes
        /// now. False when the gym already has a client with this identification.
        /// </summary>
        public bool Insert(gim_clientes cliente)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                if (dc.gim_clientes.Any(c => c.cli_identifi == cliente.cli_identifi && c.cdgimnasio == cliente.cdgimnasio))
                    return false;
                if (cliente.cli_fecha_ingreso == null)
                    cliente.cli_fecha_ingreso = DateTime.Now;
                cliente.bits_replica = "111111111111111111111111111111";
                cliente.bool_modificado_replica = true;
                dc.gim_clientes.InsertOnSubmit(cliente);
                dc.SubmitChanges();
                new MovementsBll(cliente.cdgimnasio).InsertMovement_cliente("gim_clientes", "Clientes", "I", cliente.cdgimnasio, string.Empty, new Helpers.ConvertEntityToJSON<gim_clientes>().GetJSONFromEntity(cliente));
                return true;
            }
        }

        /// <summary>
        /// Whether the sign-up charge applies to the client under the gym's settings: with
        /// cobrarNuevo, to a client who has never bought a plan; with cobrarRenovado, to a client
        /// whose plans have all expired (a renewal after a gap). False otherwise.
        /// </summary>
        public bool IsNewClient(int cdgimnasio, string identificacion, bool cobrarRenovado, bool cobrarNuevo)
        {
            string id = (identificacion ?? "").Trim();
            DateTime hoy = DateTime.Today;
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var planes = dc.gim_planes_usuario.Where(pu => pu.cdgimnasio == cdgimnasio && pu.plusu_identifi_cliente == id && pu.plusu_est_anulada != true);
                if (!planes.Any())
                    return cobrarNuevo;
                if (cobrarRenovado && !planes.Any(pu => pu.plusu_fecha_vcto >= hoy))
                    return true;
                return false;
            }
        }

        /// <summary>
        /// The goal (tblObjetivos id) the client chose in the latest survey of the gym that
        /// recorded goals; 0 when there is none.
        /// </summary>
        public int ConsultarTrainingGoals(int cdgimnasio, string identificacion)
        {
            string id = (identificacion ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return (from EO in dc.tblEncuestaObjetivo
                        join EI in dc.tblEncuestaInicial on EO.intFkEncuesta equals EI.intPkEncuestaInicial
                        where EI.intEmpresa == cdgimnasio && EI.strIdCliente == id
                        orderby EI.datFechaCreacion descending, EI.intPkEncuestaInicial descending, EO.intPkEncuestaObjetivo
                        select (int?)EO.intFkObjetivo).FirstOrDefault() ?? 0;
            }
        }

        /// <summary>
        /// The gym's clients changed on the web that the desktop program has not taken yet
        /// (bool_modificado_replica true), without their photo: the web service answers them as a
        /// DataTable, which cannot serialize a System.Data.Linq.Binary value.
        /// </summary>
        public List<gim_clientes> listaClientesWebNet(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                List<gim_clientes> clientes = dc.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio && c.bool_modificado_replica == true).ToList();
                clientes.ForEach(c => c.cli_foto = null);
                return clientes;
            }
        }

        /// <summary>
        /// Clears the modified and replication flags of each client the desktop program took.
        /// Each row is committed separately, so a missing identification throws after earlier ones
        /// were already cleared.
        /// </summary>
        public bool listaClientesModificarEstado(string[] listaClientes, int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                foreach (string item in listaClientes)
                {
                    string id = (item ?? "").Trim();
                    gim_clientes cliente = dc.gim_clientes.Where(c => c.cli_identifi == id && c.cdgimnasio == cdgimnasio).FirstOrDefault();
                    cliente.cli_modificado = 0;
                    cliente.bool_modificado_replica = false;
                    dc.SubmitChanges();
                }
                return true;
            }
        }

        /// <summary>
        /// Applies the clients sent by the desktop program: a client the gym already has gets
        /// every column of the given one and is marked as not modified; an unknown one is inserted
        /// as given. Returns the identification of every client processed; each commits
        /// separately.
        /// </summary>
        public string[] UpdateInsertNetWeb(List<gim_clientes> listaClientes, int cdgimnasio)
        {
            List<string> procesados = new List<string>();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                foreach (gim_clientes item in listaClientes)
                {
                    gim_clientes stored = dc.gim_clientes.FirstOrDefault(c => c.cli_identifi == item.cli_identifi && c.cdgimnasio == cdgimnasio);
                    if (stored != null)
                    {
                        foreach (PropertyInfo property in typeof(gim_clientes).GetProperties())
                        {
                            ColumnAttribute column = property.GetCustomAttribute<ColumnAttribute>();
                            if (column == null || column.IsPrimaryKey || column.IsDbGenerated || !property.CanWrite)
                                continue;
                            object valor = property.GetValue(item, null);
                            // Columns the desktop program does not send (left null) keep the web value.
                            if (valor == null)
                                continue;
                            property.SetValue(stored, valor, null);
                        }
                        stored.cli_modificado = 0;
                        stored.bool_modificado_replica = false;
                    }
                    else
                    {
                        item.cdgimnasio = cdgimnasio;
                        if (item.bits_replica == null)
                            item.bits_replica = "000000000000000000000000000000";
                        item.cli_modificado = 0;
                        item.bool_modificado_replica = false;
                        dc.gim_clientes.InsertOnSubmit(item);
                    }
                    dc.SubmitChanges();
                    procesados.Add(item.cli_identifi);
                }
            }
            return procesados.ToArray();
        }

        /// <summary>
        /// Same as getConsultaCliente.
        /// </summary>
        public List<gim_clientes> getConsultaClienteLike(string filtro, int cdgimnasio)
        {
            return getConsultaCliente(filtro, cdgimnasio);
        }

        /// <summary>
        /// Identification and names of the client with this identification (one row), or null when
        /// the gym has none.
        /// </summary>
        public DataTable GetClientesParaCortesiasByIdentificacionYGym(string Identificacion, int cdgimnasio)
        {
            string identificacion = (Identificacion ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                DataTable dt = TablaIdentificacionYNombre(dc.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio && c.cli_identifi == identificacion));
                return dt.Rows.Count > 0 ? dt : null;
            }
        }

        /// <summary>
        /// The gym's clients for the clients' page, by name, as text columns:
        /// Identificacion_del_cliente, Nombre_del_cliente, Documento (identification type code),
        /// Correo, Numero_de_celular, Numero_de_telefono, Direccion, Fecha_de_nacimiento, Dia_Mes
        /// (birthday, dd/MM), Fecha_de_ingreso, Sexo (code), Barrio, Como_supo, Eps, Grupo,
        /// Subgrupo, Profesion and Universidad. Narrowed by branch (idsucursal above zero), by
        /// state (tipo 1 active, 2 inactive, any other value all) and by each text filter given
        /// (contained in e-mail, identification, name, cellphone; the sales advisor's
        /// identification must match).
        /// </summary>
        public DataTable ConsultadeClientesSP2(int idsucursal, int cdgimnasio, int tipo, string correo, string identificacion, string nombre, string comercial, string celular)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                IQueryable<gim_clientes> query = dc.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio);
                if (idsucursal > 0)
                    query = query.Where(c => c.cli_sucursal == idsucursal);
                if (tipo == 1)
                    query = query.Where(c => c.cli_estado == true);
                else if (tipo == 2)
                    query = query.Where(c => c.cli_estado != true);
                if (!string.IsNullOrWhiteSpace(correo))
                {
                    string t = correo.Trim();
                    query = query.Where(c => c.cli_mail.Contains(t));
                }
                if (!string.IsNullOrWhiteSpace(identificacion))
                {
                    string t = identificacion.Trim();
                    query = query.Where(c => c.cli_identifi.Contains(t) || c.cli_identifiString.Contains(t));
                }
                if (!string.IsNullOrWhiteSpace(nombre))
                {
                    string t = nombre.Trim();
                    query = query.Where(c => ((c.cli_nombres ?? "") + " " + (c.cli_primer_apellido ?? "") + " " + (c.cli_segundo_apellido ?? "")).Contains(t));
                }
                double codigoComercial;
                if (!string.IsNullOrWhiteSpace(comercial) && double.TryParse(comercial.Trim(), out codigoComercial) && codigoComercial != 0)
                    query = query.Where(c => c.cli_comercial == codigoComercial);
                if (!string.IsNullOrWhiteSpace(celular))
                {
                    string t = celular.Trim();
                    query = query.Where(c => c.cli_celular.Contains(t));
                }
                return TablaConsultaClientes(dc, query, cdgimnasio);
            }
        }

        /// <summary>
        /// ConsultadeClientesSP2 with one text searched in identification, name, e-mail and
        /// cellphone.
        /// </summary>
        public DataTable ConsultadeClientesSP(int idsucursal, int cdgimnasio, int tipo, string busqueda)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                IQueryable<gim_clientes> query = dc.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio);
                if (idsucursal > 0)
                    query = query.Where(c => c.cli_sucursal == idsucursal);
                if (tipo == 1)
                    query = query.Where(c => c.cli_estado == true);
                else if (tipo == 2)
                    query = query.Where(c => c.cli_estado != true);
                if (!string.IsNullOrWhiteSpace(busqueda))
                {
                    string t = busqueda.Trim();
                    query = query.Where(c => c.cli_identifi.Contains(t) || c.cli_identifiString.Contains(t) || c.cli_mail.Contains(t) || c.cli_celular.Contains(t)
                                             || ((c.cli_nombres ?? "") + " " + (c.cli_primer_apellido ?? "") + " " + (c.cli_segundo_apellido ?? "")).Contains(t));
                }
                return TablaConsultaClientes(dc, query, cdgimnasio);
            }
        }

        private static DataTable TablaConsultaClientes(AbstractEntityDataContext dc, IQueryable<gim_clientes> query, int cdgimnasio)
        {
            var lista = (from c in query
                         orderby c.cli_nombres, c.cli_primer_apellido
                         select new
                         {
                             c.cli_identifi,
                             c.cli_nombres,
                             c.cli_primer_apellido,
                             c.cli_segundo_apellido,
                             c.cli_tipo_identifi,
                             c.cli_mail,
                             c.cli_celular,
                             c.cli_telefono,
                             c.cli_direccio,
                             c.cli_fecha_nacimien,
                             c.cli_fecha_ingreso,
                             c.cli_sexo,
                             c.cli_universidad,
                             barrio = dc.gim_barrios.Where(b => b.cdgimnasio == cdgimnasio && b.bar_codigo == c.cli_barrio).Select(b => b.bar_descripcion).FirstOrDefault(),
                             comoSupo = dc.gim_como_supo.Where(s => s.cdgimnasio == cdgimnasio && s.com_numero == c.cli_cod_como_supo).Select(s => s.com_descripcion).FirstOrDefault(),
                             eps = dc.gim_eps.Where(e => e.cdgimnasio == cdgimnasio && e.eps_codigo == c.cli_intepsc).Select(e => e.eps_nombre).FirstOrDefault(),
                             grupo = dc.gim_grupos.Where(g => g.cdgimnasio == cdgimnasio && g.gim_codigo_grupo == c.cli_codigo_grupo).Select(g => g.gim_descripcion_grupo).FirstOrDefault(),
                             subgrupo = dc.gim_subgrupos.Where(s => s.cdgimnasio == cdgimnasio && s.subg_intcodigo == c.cli_intcodigo_subgrupo).Select(s => s.subg_charnombre).FirstOrDefault(),
                             profesion = dc.gim_profesiones.Where(p => p.cdgimnasio == cdgimnasio && p.pro_codigo == c.cli_profesion).Select(p => p.pro_descripc).FirstOrDefault(),
                             c.cli_hob_codigo, c.cli_niving_codigo, c.cli_sucursal, c.cli_empresasclientes, c.cli_strIdReferido, c.cli_comercial, c.cli_intPlan, c.cli_intLocker,
                             c.cli_GrupoFamiliar, c.cli_envioemail, c.cli_envioSMS, c.cli_recordar, c.cli_sin_huella, c.cli_strcodtarjeta, c.cli_modificado_TG,
                             c.cli_bitAutorizacionM, c.cli_dtmFechaAutorizacionM, c.cli_strCampo1, c.cli_strCampo2, c.cli_strCampo3, c.cli_bitRetired, c.cli_estado
                         }).ToList();

            // The clients' page (listCliente) also reads the columns after Universidad, by name and campo1-3 by position (40-42).
            DataTable dt = new DataTable("Clientes");
            foreach (string col in new[] { "Identificacion_del_cliente", "Nombre_del_cliente", "Documento", "Correo", "Numero_de_celular", "Numero_de_telefono",
                                           "Direccion", "Fecha_de_nacimiento", "Dia_Mes", "Fecha_de_ingreso", "Sexo", "Barrio", "Como_supo", "Eps", "Grupo",
                                           "Subgrupo", "Profesion", "Universidad", "Hobbie", "Nivel_de_ingreso", "Sucursal", "Nit_empresa", "Referido", "Comercial",
                                           "Codigo_plan", "Locker", "Grupo_familiar", "Autoriza_email", "Autoriza_SMS", "Autoriza_envio_de_informacion",
                                           "Autoriza_el_uso_de_huella", "Codigo_tarjeta", "Replicado_a_TG", "ESTADO", "Estado_de_pago", "Ultimo_pago_exitoso",
                                           "Ultimo_pago_fallido", "Ultimo_ingreso", "Estado_pasos_Web", "Autorizacion_Menor", "campo1", "campo2", "campo3",
                                           "Fecha_autorizacion_menor", "retiredClient" })
                dt.Columns.Add(col, typeof(string));
            Func<bool?, string> siNo = b => b == true ? "SI" : "NO";
            foreach (var c in lista)
            {
                dt.Rows.Add(c.cli_identifi,
                            string.Join(" ", new[] { c.cli_nombres, c.cli_primer_apellido, c.cli_segundo_apellido }.Where(p => !string.IsNullOrWhiteSpace(p))),
                            c.cli_tipo_identifi.HasValue ? c.cli_tipo_identifi.Value.ToString() : "",
                            c.cli_mail, c.cli_celular, c.cli_telefono, c.cli_direccio,
                            c.cli_fecha_nacimien.HasValue ? c.cli_fecha_nacimien.Value.ToString("yyyy-MM-dd") : "",
                            c.cli_fecha_nacimien.HasValue ? c.cli_fecha_nacimien.Value.ToString("dd/MM") : "",
                            c.cli_fecha_ingreso.HasValue ? c.cli_fecha_ingreso.Value.ToString("yyyy-MM-dd") : "",
                            c.cli_sexo.HasValue ? c.cli_sexo.Value.ToString() : "",
                            c.barrio, c.comoSupo, c.eps, c.grupo, c.subgrupo, c.profesion, c.cli_universidad,
                            c.cli_hob_codigo, c.cli_niving_codigo, c.cli_sucursal, c.cli_empresasclientes, c.cli_strIdReferido, c.cli_comercial, c.cli_intPlan, c.cli_intLocker,
                            siNo(c.cli_GrupoFamiliar), siNo(c.cli_envioemail), siNo(c.cli_envioSMS), siNo(c.cli_recordar), siNo(!c.cli_sin_huella), c.cli_strcodtarjeta,
                            siNo(c.cli_modificado_TG == 0), c.cli_estado == true ? "ACTIVO" : "INACTIVO", c.cli_estado == true ? "ACTIVO" : "INACTIVO", "", "", "", "",
                            siNo(c.cli_bitAutorizacionM), c.cli_strCampo1, c.cli_strCampo2, c.cli_strCampo3,
                            c.cli_dtmFechaAutorizacionM.HasValue ? c.cli_dtmFechaAutorizacionM.Value.ToString("yyyy-MM-dd") : "", c.cli_bitRetired.ToString());
            }
            return dt;
        }

        /// <summary>
        /// The gym's active clients with their contact data and the name of their sex
        /// (gim_sexos.sex_nombre), by name.
        /// </summary>
        public DataTable consultaClientesSexoByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var lista = (from c in dc.gim_clientes
                             where c.cdgimnasio == cdgimnasio && c.cli_estado == true
                             orderby c.cli_nombres, c.cli_primer_apellido
                             select new
                             {
                                 c.cli_identifi,
                                 c.cli_nombres,
                                 c.cli_primer_apellido,
                                 c.cli_segundo_apellido,
                                 c.cli_celular,
                                 c.cli_telefono,
                                 c.cli_estado,
                                 sex_nombre = dc.gim_sexos.Where(s => s.cdgimnasio == cdgimnasio && s.sex_codigo == c.cli_sexo).Select(s => s.sex_nombre).FirstOrDefault()
                             }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
                if (dt.Columns.Count == 0)
                {
                    foreach (string col in new[] { "cli_identifi", "cli_nombres", "cli_primer_apellido", "cli_segundo_apellido", "cli_celular", "cli_telefono", "cli_estado", "sex_nombre" })
                        dt.Columns.Add(col, typeof(string));
                }
                dt.TableName = "Clientes";
                return dt;
            }
        }

        /// <summary>
        /// What retiring the client implies under the client's current plan (the latest plan, not
        /// annulled, in force today): the plan and its price, its permanence term (months), the
        /// cancellation fine (percentage and the additional charge that bills it), whether the
        /// remaining months are charged, and how many invoices of that plan the client has. When
        /// the client has no plan in force, only clientId and gymId are set. Pending credit fees
        /// are not looked at here (pendingFees false, invoiceCredit and branchCredit 0).
        /// </summary>
        public eRetireClient GetRetireClientData(int cdgimnasio, string clientId)
        {
            string id = (clientId ?? "").Trim();
            DateTime hoy = DateTime.Today;
            eRetireClient retiro = new eRetireClient { clientId = id, gymId = cdgimnasio };
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var actual = (from pu in dc.gim_planes_usuario
                              join p in dc.gim_planes on new { codigo = pu.plusu_codigo_plan ?? 0, gym = pu.cdgimnasio } equals new { codigo = p.pla_codigo, gym = p.cdgimnasio }
                              where pu.cdgimnasio == cdgimnasio && pu.plusu_identifi_cliente == id
                                    && pu.plusu_est_anulada != true && pu.plusu_fecha_vcto >= hoy
                              orderby pu.plusu_fecha_vcto descending
                              select new { pu.plusu_valor, p }).FirstOrDefault();
                if (actual == null)
                    return retiro;

                int codigoPlan = actual.p.pla_codigo;
                retiro.planId = codigoPlan;
                retiro.planValue = actual.plusu_valor ?? 0;
                retiro.applyTerm = actual.p.pla_bitPermanencia ?? false;
                retiro.termTime = actual.p.pla_intMesesPermanencia ?? 0;
                retiro.percentFineCancellation = actual.p.pla_fltPercentFineCancellation ?? 0;
                retiro.applyRemainingMonths = actual.p.pla_bitApplyRemainingMonths ?? false;
                retiro.additionalCashingCancellation = actual.p.pla_intAdditionalCashingCancellation ?? 0;
                retiro.cashingId = retiro.additionalCashingCancellation;
                retiro.quantityInvoices = dc.gim_planes_usuario.Count(pu => pu.cdgimnasio == cdgimnasio && pu.plusu_identifi_cliente == id
                                                                            && pu.plusu_codigo_plan == codigoPlan && pu.plusu_est_anulada != true);
                retiro.pendingFees = false;
                retiro.invoiceCredit = 0;
                retiro.branchCredit = 0;
                return retiro;
            }
        }

        /// <summary>
        /// The gym's "maximum number of courtesies per client" check (gim_gimnasio.BitNumerodeCortesiasXCliente,
        /// NumerodeCortesiasXCliente; with BitEvaluarPeriododeCortesias only the courtesy plans started in the last
        /// NumerodePeriodosEvaluarenCortesias months count). One row with column Respuesta: a text starting with
        /// "Alerta" when the client already holds that many courtesy plans (gim_planes.pla_cortesia, not voided),
        /// "OK" otherwise; no rows when the gym does not check.
        /// </summary>
        public DataTable ValidarCantidaddeCortesiasConfiguracionCliente(int cdgimnasio, string identificacion)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Respuesta", typeof(string));
            string id = (identificacion ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_gimnasio gym = dc.gim_gimnasio.FirstOrDefault(g => g.cdgimnasio == cdgimnasio);
                if (gym == null || gym.BitNumerodeCortesiasXCliente != true) return dt;

                int maximo = gym.NumerodeCortesiasXCliente ?? 0;
                var cortesias = from pu in dc.gim_planes_usuario
                                join p in dc.gim_planes on new { codigo = pu.plusu_codigo_plan ?? 0, gym = pu.cdgimnasio } equals new { codigo = p.pla_codigo, gym = p.cdgimnasio }
                                where pu.cdgimnasio == cdgimnasio && pu.plusu_identifi_cliente == id
                                      && pu.plusu_est_anulada != true && p.pla_cortesia == true
                                select pu;
                int periodos = gym.NumerodePeriodosEvaluarenCortesias ?? 0;
                if (gym.BitEvaluarPeriododeCortesias == true && periodos > 0)
                {
                    DateTime desde = DateTime.Today.AddMonths(-periodos);
                    cortesias = cortesias.Where(pu => pu.plusu_fecha_inicio >= desde);
                }
                int cantidad = cortesias.Count();
                dt.Rows.Add(cantidad >= maximo
                    ? "Alerta: el cliente ya tiene " + cantidad + " cortesía(s); el máximo configurado es " + maximo + "."
                    : "OK");
            }
            return dt;
        }

        /// <summary>
        /// Clients report (Informes/Administration/Clientes): the gym's clients registered
        /// (cli_fecha_ingreso) between startDate and endDate, with their contact and profile data,
        /// authorisations, fingerprint, state and last training plan (tblRutinasClientes). branchId 0:
        /// every branch; clientId empty: every client; seller empty or "0": every seller. With
        /// validateAssignedPlan, withPlan keeps clients with a training plan and withoutPlan those
        /// without (both: all); currentTrainingPlan keeps only clients whose last training plan is in
        /// force. clientState 1 keeps active clients (cli_estado), 2 inactive ones, any other value
        /// both.
        /// </summary>
        public DataTable GetClientsToreport(int gymId, int branchId, string clientId, DateTime startDate, DateTime endDate, bool validateAssignedPlan,
            bool withPlan, bool withoutPlan, bool currentTrainingPlan, int clientState, string seller, string userId)
        {
            DateTime desde = startDate.Date, hasta = endDate.Date.AddDays(1), hoy = DateTime.Now.Date;
            string ident = string.IsNullOrWhiteSpace(clientId) ? null : clientId.Trim();
            double? comercial = string.IsNullOrWhiteSpace(seller) || seller.Trim() == "0" ? (double?)null : Convert.ToDouble(seller);
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                db.CommandTimeout = 0;
                IQueryable<gim_clientes> q = db.gim_clientes.Where(c => c.cdgimnasio == gymId && c.cli_fecha_ingreso >= desde && c.cli_fecha_ingreso < hasta);
                if (branchId > 0) q = q.Where(c => c.cli_sucursal == branchId);
                if (ident != null) q = q.Where(c => c.cli_identifi == ident);
                if (comercial != null) q = q.Where(c => c.cli_comercial == comercial);
                if (clientState == 1) q = q.Where(c => c.cli_estado == true);
                if (clientState == 2) q = q.Where(c => c.cli_estado != true);
                var clientes = q.OrderBy(c => c.cli_fecha_ingreso).Select(c => new
                {
                    c.cli_identifi, c.cli_identifiString, c.cli_nombres, c.cli_primer_apellido, c.cli_segundo_apellido, c.cli_sin_huella, c.cli_envioemail,
                    c.cli_envioSMS, c.cli_recordar, c.cli_barrio, c.cli_intPlan, c.cli_strcodtarjeta, c.cli_comercial, c.cli_cod_como_supo, c.cli_mail,
                    c.cli_fecha_nacimien, c.cli_direccio, c.cli_eps, c.cli_intepsc, c.cli_fecha_ingreso, c.cli_codigo_grupo, c.cli_GrupoFamiliar, c.cli_hob_codigo,
                    c.cli_intLocker, c.cli_empresasclientes, c.cli_niving_codigo, c.cli_celular, c.cli_telefono, c.cli_profesion, c.cli_strIdReferido, c.cli_sexo,
                    c.cli_intcodigo_subgrupo, c.cli_sucursal, c.cli_universidad, c.cli_intestrato, c.bitExentoCuotaAdministracion, c.MotivoExentoCuotaAdministracion,
                    c.cli_estado
                }).ToList();

                var barrios = db.gim_barrios.Where(x => x.cdgimnasio == gymId).Select(x => new { x.bar_codigo, x.bar_descripcion }).ToList();
                var comoSupo = db.gim_como_supo.Where(x => x.cdgimnasio == gymId).Select(x => new { x.com_numero, x.com_descripcion }).ToList();
                var eps = db.gim_eps.Where(x => x.cdgimnasio == gymId).Select(x => new { x.eps_codigo, x.eps_nombre }).ToList();
                var grupos = db.gim_grupos.Where(x => x.cdgimnasio == gymId).Select(x => new { x.gim_codigo_grupo, x.gim_descripcion_grupo }).ToList();
                var subgrupos = db.gim_subgrupos.Where(x => x.cdgimnasio == gymId).Select(x => new { x.subg_intcodigo, x.subg_charnombre }).ToList();
                var hobbies = db.gim_hobbies.Where(x => x.cdgimnasio == gymId).Select(x => new { x.hob_codigo, x.hob_nombre }).ToList();
                var niveles = db.gim_nivel_ingresos.Where(x => x.cdgimnasio == gymId).Select(x => new { x.niving_codigo, x.niving_rango }).ToList();
                var profesiones = db.gim_profesiones.Where(x => x.cdgimnasio == gymId).Select(x => new { x.pro_codigo, x.pro_descripc }).ToList();
                var sexos = db.gim_sexos.Where(x => x.cdgimnasio == gymId).Select(x => new { x.sex_codigo, x.sex_nombre }).ToList();
                var estratos = db.gim_estratos.Where(x => x.cdgimnasio == gymId).Select(x => new { x.estr_codigo, x.estr_descripcion }).ToList();
                var sucursales = db.gim_sucursales.Where(x => x.cdgimnasio == gymId).Select(x => new { x.suc_intpkIdentificacion, x.suc_strNombre }).ToList();
                var empleados = db.gim_empleados.Where(x => x.cdgimnasio == gymId).Select(x => new { x.emp_identifi, x.emp_nombre, x.emp_primer_apellido, x.emp_segundo_apellido }).ToList();

                Dictionary<string, bool> huellas = new Dictionary<string, bool>();
                Dictionary<string, tblRutinasClientes> rutinas = new Dictionary<string, tblRutinasClientes>();
                List<string> ids = clientes.Select(c => c.cli_identifi).Distinct().ToList();
                for (int i = 0; i < ids.Count; i += 1000)
                {
                    List<string> grupo = ids.Skip(i).Take(1000).ToList();
                    foreach (string h in db.gim_huellas.Where(x => x.cdgimnasio == gymId && grupo.Contains(x.hue_identifi)).Select(x => x.hue_identifi).Distinct().ToList())
                        huellas[h.Trim()] = true;
                    foreach (tblRutinasClientes r in db.tblRutinasClientes.Where(x => x.intEmpresa == gymId && grupo.Contains(x.strIdentificacionCliente))
                        .OrderBy(x => x.datFechaCreacion).ToList())
                        rutinas[r.strIdentificacionCliente.Trim()] = r;
                }

                Func<string, string> nombreEmpleado = idEmp =>
                {
                    if (string.IsNullOrWhiteSpace(idEmp)) return "";
                    var emp = empleados.FirstOrDefault(e => e.emp_identifi != null && e.emp_identifi.Trim() == idEmp.Trim());
                    return emp == null ? idEmp.Trim() : ((emp.emp_nombre ?? "") + " " + (emp.emp_primer_apellido ?? "") + " " + (emp.emp_segundo_apellido ?? "")).Trim();
                };
                Func<bool?, string> siNo = b => b == true ? "SI" : "NO";

                DataTable dt = new DataTable("ClientsToReport");
                foreach (string col in new[] { "autorizaHuella", "envioMail", "envioSMS", "autorizaInfo", "barrio", "planId", "codCard", "comercial", "howKnew", "mail",
                    "dayMonth", "clientAddress", "cli_identifiString", "eps", "dateEntry", "dateBorn", "clientGroup", "grupoFamiliar", "hobbie", "cli_identifi", "locker",
                    "company", "nivelIngresos", "clientName", "cellPhone", "phone", "profesion", "referido", "genre", "subGroup", "branchName", "university",
                    "fechaTermCondiciones", "fechaConsentimiento", "estrato", "edad", "Ult_plan_entrenamiento", "Empleado_asigno_plan_entrenamiento",
                    "Fecha_asignación_plan_entrenamiento", "Fecha_vigencia_plan_entrenamiento", "Plan_entrenamiento_vigente", "ExentoCuotaAdministracion",
                    "MotivoExentoCuotaAdministracion", "HuellaRegistrada", "EstadoCliente", "IngresoSinHuella" })
                    dt.Columns.Add(col, typeof(string));

                foreach (var c in clientes)
                {
                    string id = c.cli_identifi.Trim();
                    tblRutinasClientes rutina;
                    rutinas.TryGetValue(id, out rutina);
                    bool rutinaVigente = rutina != null && rutina.datVigencia != null && rutina.datVigencia.Value.Date >= hoy;
                    if (validateAssignedPlan && withPlan != withoutPlan && (rutina != null) != withPlan) continue;
                    if (currentTrainingPlan && !rutinaVigente) continue;
                    string edad = "";
                    if (c.cli_fecha_nacimien != null)
                    {
                        DateTime nac = c.cli_fecha_nacimien.Value.Date;
                        int anos = hoy.Year - nac.Year;
                        if (nac > hoy.AddYears(-anos)) anos--;
                        edad = anos.ToString();
                    }
                    string nombreEps = !string.IsNullOrWhiteSpace(c.cli_eps) ? c.cli_eps : (eps.Where(x => x.eps_codigo == c.cli_intepsc).Select(x => x.eps_nombre).FirstOrDefault() ?? "");
                    dt.Rows.Add(
                        c.cli_sin_huella ? "NO" : "SI", siNo(c.cli_envioemail), siNo(c.cli_envioSMS), siNo(c.cli_recordar),
                        barrios.Where(x => x.bar_codigo == c.cli_barrio).Select(x => x.bar_descripcion).FirstOrDefault() ?? "",
                        Convert.ToString(c.cli_intPlan), c.cli_strcodtarjeta ?? "",
                        c.cli_comercial == null || c.cli_comercial == 0 ? "" : nombreEmpleado(Convert.ToDouble(c.cli_comercial).ToString("0")),
                        comoSupo.Where(x => x.com_numero == c.cli_cod_como_supo).Select(x => x.com_descripcion).FirstOrDefault() ?? "",
                        c.cli_mail ?? "",
                        c.cli_fecha_nacimien == null ? "" : c.cli_fecha_nacimien.Value.ToString("dd/MM"),
                        c.cli_direccio ?? "", c.cli_identifiString ?? id, nombreEps,
                        c.cli_fecha_ingreso == null ? "" : c.cli_fecha_ingreso.Value.ToString("dd/MM/yyyy"),
                        c.cli_fecha_nacimien == null ? "" : c.cli_fecha_nacimien.Value.ToString("dd/MM/yyyy"),
                        grupos.Where(x => x.gim_codigo_grupo == c.cli_codigo_grupo).Select(x => x.gim_descripcion_grupo).FirstOrDefault() ?? "",
                        siNo(c.cli_GrupoFamiliar),
                        hobbies.Where(x => x.hob_codigo == c.cli_hob_codigo).Select(x => x.hob_nombre).FirstOrDefault() ?? "",
                        id, Convert.ToString(c.cli_intLocker), c.cli_empresasclientes ?? "",
                        niveles.Where(x => x.niving_codigo == c.cli_niving_codigo).Select(x => x.niving_rango).FirstOrDefault() ?? "",
                        ((c.cli_nombres ?? "") + " " + (c.cli_primer_apellido ?? "") + " " + (c.cli_segundo_apellido ?? "")).Trim(),
                        c.cli_celular ?? "", c.cli_telefono ?? "",
                        profesiones.Where(x => x.pro_codigo == c.cli_profesion).Select(x => x.pro_descripc).FirstOrDefault() ?? "",
                        c.cli_strIdReferido == null || c.cli_strIdReferido == 0 ? "" : Convert.ToDouble(c.cli_strIdReferido).ToString("0"),
                        sexos.Where(x => x.sex_codigo == c.cli_sexo).Select(x => x.sex_nombre).FirstOrDefault() ?? "",
                        subgrupos.Where(x => x.subg_intcodigo == c.cli_intcodigo_subgrupo).Select(x => x.subg_charnombre).FirstOrDefault() ?? "",
                        sucursales.Where(x => x.suc_intpkIdentificacion == c.cli_sucursal).Select(x => x.suc_strNombre).FirstOrDefault() ?? "",
                        c.cli_universidad ?? "",
                        "", "",
                        estratos.Where(x => x.estr_codigo == c.cli_intestrato).Select(x => x.estr_descripcion).FirstOrDefault() ?? "",
                        edad,
                        rutina == null ? "" : rutina.strDescripcion,
                        rutina == null ? "" : nombreEmpleado(string.IsNullOrWhiteSpace(rutina.strIdentificacionEmpleado) ? rutina.strUsuarioCreacion : rutina.strIdentificacionEmpleado),
                        rutina == null || rutina.datFechaCreacion == null ? "" : rutina.datFechaCreacion.Value.ToString("dd/MM/yyyy"),
                        rutina == null || rutina.datVigencia == null ? "" : rutina.datVigencia.Value.ToString("dd/MM/yyyy"),
                        rutina == null ? "" : (rutinaVigente ? "SI" : "NO"),
                        siNo(c.bitExentoCuotaAdministracion), c.MotivoExentoCuotaAdministracion ?? "",
                        huellas.ContainsKey(id) ? "SI" : "NO",
                        c.cli_estado == true ? "Activo" : "Inactivo",
                        c.cli_sin_huella ? "SI" : "NO");
                }
                return dt;
            }
        }

        /// <summary>
        /// Sets the sign-in password of a client (gim_usuarios row of the client's identification) to the
        /// given one, stored as its MD5 hash as the sign-in compares it, and marks the row for replication.
        /// False when the client has no user.
        /// </summary>
        public bool actualizarContraseña(string identificacioncliente, string clave, int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext(cdgimnasio))
            {
                string id = (identificacioncliente ?? "").Trim();
                gim_usuarios usuario = dc.gim_usuarios.FirstOrDefault(u => u.usu_documento.Trim() == id);
                if (usuario == null) return false;
                usuario.usu_contrasena = new NorriVo.Core.Helpers.CryptoMD5().GetMD5((clave ?? "").Trim());
                usuario.claveTemporal = false;
                usuario.usu_modificado = 1;
                usuario.bool_modificado_replica = true;
                dc.SubmitChanges();
                return true;
            }
        }
    }

    /// <summary>
    /// A client's name and contact data.
    /// </summary>
    public class ClientInfo
    {
        public string Identification { get; set; }
        public string FirstName { get; set; }
        public string Surname { get; set; }
        public string SecondSurname { get; set; }
        public string Phone { get; set; }
        public string CellPhone { get; set; }
        public string Email { get; set; }

        /// <summary>
        /// Names and surnames, separated by spaces, without the missing parts.
        /// </summary>
        public string Name
        {
            get { return string.Join(" ", new[] { FirstName, Surname, SecondSurname }.Where(p => !string.IsNullOrWhiteSpace(p))); }
        }
    }
}

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// ValidateClient is static, and some callers call it on an instance: this lets both forms
    /// reach the same check.
    /// </summary>
    public static class ClientesBllExtensions
    {
        public static bool ValidateClient(this ClientesBll bll, string clientId, int gymId)
        {
            return ClientesBll.ValidateClient(clientId, gymId);
        }
    }
}
