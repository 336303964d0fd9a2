using System.Data;
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Data for the page where a client (or the guardian of a minor) signs contracts online.
    /// </summary>
    public class FirmadeContratoVirtualBLL
    {
        /// <summary>
        /// The client's identification, names, gym, birth date and guardian (one row), or an empty
        /// table when the gym has no client with this identification.
        /// </summary>
        public DataTable consultarInformacionClientePorIdentificacion(string identificacion, int cdgimnasio)
        {
            string id = (identificacion ?? "").Trim();
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext(cdgimnasio))
            {
                var cliente = (from c in dc.gim_clientes
                               where c.cdgimnasio == cdgimnasio && c.cli_identifi == id
                               select new
                               {
                                   c.cdgimnasio,
                                   c.cli_identifi,
                                   c.cli_nombres,
                                   c.cli_primer_apellido,
                                   c.cli_segundo_apellido,
                                   c.cli_fecha_nacimien,
                                   c.cli_acudiente
                               }).ToList();
                return new FuncionesGenerales().LINQToDataTable(cliente);
            }
        }
    }
}
