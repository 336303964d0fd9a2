/*
 * Reads recurring card charges (PEL_CobrosRecurrentes) for a gym. The instance's gym code only
 * selects which data context instanciaOBJCn opens; the methods still filter by the cdgimnasio they
 * receive. GetCobroRecurrente fetches a single active charge. GetListaCobroRecurrenteCliente loads
 * charges plus the matching clients, plans, branches and tokens, then joins them in memory into
 * display rows.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.Linq;

namespace NorriVo.Core.BLL
{
    public class CobroRecurrenteBll
    {
        /// <summary>
        /// Zero selects the parameterless context; any other value is passed to the context
        /// constructor.
        /// </summary>
        int _cdgimnasio = 0;
        public CobroRecurrenteBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public CobroRecurrenteBll()
        {
            _cdgimnasio = 0;
        }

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
        #region Obtener
        public PEL_CobrosRecurrentes GetCobroRecurrente(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext Data = instanciaOBJCn())
            {
                // Only active charges (cr_bitEstado true) count. With none, null is returned; with
                // several, whichever the database returns first.
                PEL_CobrosRecurrentes Existe = Data.PEL_CobrosRecurrentes.Where(p => p.cr_strIdentificacion == Identificacion &&
                   p.cdgimnasio == cdgimnasio && p.cr_bitEstado == true).FirstOrDefault();
                return Existe;
            }
        }
        /// <summary>
        /// The client's credit card recurring charges (PEL_CobrosRecurrentes, tipo "C") in the
        /// automatic debit list's shape: plan, branch, card (last four digits of the token), retries
        /// and dates. An empty identification lists every client of the gym.
        /// </summary>
        public System.Collections.Generic.List<eDebitoAutomatico> GetListaCobroRecurrenteCliente(int cdgimnasio, string Identificacion)
        {
            using (AbstractEntityDataContext Data = instanciaOBJCn())
            {
                IQueryable<PEL_CobrosRecurrentes> q = Data.PEL_CobrosRecurrentes.Where(p => p.cdgimnasio == cdgimnasio);
                if (!string.IsNullOrWhiteSpace(Identificacion))
                {
                    // The input is trimmed so leading or trailing spaces do not prevent an exact
                    // match.
                    string ident = Identificacion.Trim();
                    q = q.Where(p => p.cr_strIdentificacion == ident);
                }
                // Charges are ordered newest first by id. They are materialized here because the
                // lookups below need their identification list.
                var cobros = q.OrderByDescending(p => p.cr_Id).ToList();
                var ids = cobros.Select(c => c.cr_strIdentificacion).Distinct().ToList();
                // ids.Contains becomes a SQL IN list, so clients and tokens are fetched only for
                // identifications that have charges. Plans and branches are loaded for the whole
                // gym.
                var clientes = Data.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio && ids.Contains(c.cli_identifi))
                    .Select(c => new { c.cli_identifi, c.cli_nombres, c.cli_primer_apellido, c.cli_segundo_apellido, c.cli_direccio, c.cli_celular, c.cli_telefono }).ToList();
                var planes = Data.gim_planes.Where(p => p.cdgimnasio == cdgimnasio).Select(p => new { p.pla_codigo, p.pla_descripc }).ToList();
                var sucursales = Data.gim_sucursales.Where(s => s.cdgimnasio == cdgimnasio).Select(s => new { s.suc_intpkIdentificacion, s.suc_strNombre }).ToList();
                var tokens = Data.PEL_Tokens.Where(t => t.cdgimnasio == cdgimnasio && ids.Contains(t.tk_Identificacion)).Select(t => new { t.tk_TokenId, t.tk_UltimosCuatro }).ToList();

                return cobros.Select(c =>
                {
                    // These lookups run against the in-memory lists, one linear scan per charge.
                    var cli = clientes.FirstOrDefault(x => x.cli_identifi == c.cr_strIdentificacion);
                    // Tokens are matched by token id against the charge's FK_strTokenUtilizado. No
                    // match leaves the card number empty rather than failing.
                    var tk = tokens.FirstOrDefault(t => t.tk_TokenId == c.FK_strTokenUtilizado);
                    // Null name parts become empty and only the ends are trimmed, so "Ana", null,
                    // "Ruiz" gives "Ana  Ruiz" with two inner spaces. Phone is the mobile number
                    // unless that is blank, then the landline. In "dd/MM/yyyy" the slash is the
                    // current culture's date separator, so the date text can vary by culture. A
                    // missing client, plan or branch yields empty strings.
                    return new eDebitoAutomatico
                    {
                        idDebitoAutomatico = c.cr_Id,
                        identificacionCliente = c.cr_strIdentificacion,
                        nombreCliente = cli == null ? "" : ((cli.cli_nombres ?? "") + " " + (cli.cli_primer_apellido ?? "") + " " + (cli.cli_segundo_apellido ?? "")).Trim(),
                        numeroTarjeta = tk == null ? "" : "**** " + tk.tk_UltimosCuatro,
                        codigoPlan = c.cr_intIdPlan.ToString(),
                        nombrePlan = planes.Where(p => p.pla_codigo == c.cr_intIdPlan).Select(p => p.pla_descripc).FirstOrDefault() ?? "",
                        sucursal = sucursales.Where(s => s.suc_intpkIdentificacion == c.cr_intIdSucursal).Select(s => s.suc_strNombre).FirstOrDefault() ?? "",
                        numeroReintentos = c.cr_intReintentos.ToString(),
                        fechaUltimoReintento = c.cr_dtmFechaUltimoReintento.ToString("dd/MM/yyyy"),
                        fechaSiguientePago = c.cr_dtmFechaSiguientePago.ToString("dd/MM/yyyy"),
                        tipo = "C",
                        idTipo = "C",
                        state = c.cr_bitEstado ? "Activo" : "Inactivo",
                        estado = c.cr_bitEstado ? "Activo" : "Inactivo",
                        bitestado = c.cr_bitEstado,
                        clientAddress = cli == null ? "" : cli.cli_direccio,
                        phone = cli == null ? "" : (string.IsNullOrWhiteSpace(cli.cli_celular) ? cli.cli_telefono : cli.cli_celular),
                        registrationDate = ""
                    };
                }).ToList();
            }
        }
        #endregion
    }
}
