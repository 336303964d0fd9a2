using System;
using System.Data;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;
using NorriVo.Core.DAL;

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
                                    c.cli_estado
                                }).ToList();
                return new FuncionesGenerales().LINQToDataTable(paciente);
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
