/*
 * Lists the reservations for one class time slot of a gym. Each method joins reservations to
 * clients on the client identification, keeping rows from the given gym only. The query runs and
 * is read with ToList inside the data context's using block. The resulting anonymous-type list
 * then goes to FuncionesGenerales.LINQToDataTable, and the table is returned under the name
 * "DatosReservas". GetReservasHorario returns only active reservations, with contact and plan
 * details. GetReservasPorHorarioClase returns reservations of any state within a date range.
 */
using NorriVo.Core.DAL;
using System;
using System.Data;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public partial class ReservasBll
    {
        /// <summary>
        /// Only the estado "Activa" filter applies here, with no date filter, so past and upcoming
        /// active reservations for the slot are all returned.
        /// </summary>
        public DataTable GetReservasHorario(int cdgimnasio, int cdclase, int cdHorario)
        {
            using (AbstractEntityDataContext con = instanciaOBJCn())
            {
                FuncionesGenerales conver = new FuncionesGenerales();
                // The gym filter applies to both sides of the join. An identification registered
                // in several gyms therefore matches only its client record in this gym.
                var vReservas = (from res in con.gim_reservas
                                 join
cli in con.gim_clientes on res.IdentificacionCliente equals cli.cli_identifi
                                 where res.cdgimnasio == cdgimnasio && cli.cdgimnasio == cdgimnasio && res.cdclase == cdclase && res.estado == "Activa" && res.cdhorario_clase == cdHorario
                                 select new
                                 {
                                     cli.cli_identifi,
                                     nombreCliente = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido,
                                     cli.cli_telefono,
                                     cli.cli_celular,
                                     cli.cli_mail,
                                     res.cdreserva,
                                     res.cdclase,
                                     res.cdgimnasio,
                                     res.fecha_clase,
                                     res.intensidad,
                                     res.estado,
                                     res.descripcion_plan,
                                     res.tipo_plan,
                                     res.fecha_vigencia_plan,
                                     res.dias_disponibles_plan,
                                     res.dias_gracia
                                 }).ToList();

                var vReservasTable = new DataTable();
                // The list was already materialized by ToList, so conversion works on in-memory
                // rows. The empty table created above is simply replaced.
                vReservasTable = conver.LINQToDataTable(vReservas);
                vReservasTable.TableName = "DatosReservas";
                return vReservasTable;
            }
        }

        /// <summary>
        /// Unlike GetReservasHorario, this keeps every estado and returns only identification,
        /// name, date and state.
        /// </summary>
        public DataTable GetReservasPorHorarioClase(int cdgimnasio, int cdclase, int cdhorarioclase, DateTime desde, DateTime hasta)
        {
            using (AbstractEntityDataContext con = instanciaOBJCn())
            {
                FuncionesGenerales conver = new FuncionesGenerales();
                // Both bounds compare whole dates, so the range is inclusive by day. With hasta at
                // 08:00, a class at 20:00 that same day is still included.
                var vReservas = (from res in con.gim_reservas
                                 join
cli in con.gim_clientes on res.IdentificacionCliente equals cli.cli_identifi
                                 where res.cdgimnasio == cdgimnasio && cli.cdgimnasio == cdgimnasio && res.cdclase == cdclase && res.cdhorario_clase == cdhorarioclase
                                 && (res.fecha_clase.Date >= desde.Date && res.fecha_clase.Date <= hasta.Date)
                                 select new
                                 {
                                     Identificacion = cli.cli_identifi,
                                     nombreCliente = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido,
                                     Fecha = res.fecha_clase,
                                     Estado = res.estado
                                 }).ToList();

                var vReservasTable = new DataTable();
                vReservasTable = conver.LINQToDataTable(vReservas);
                vReservasTable.TableName = "DatosReservas";
                return vReservasTable;
            }

        }
    }
}
