/*
 * Returns the active reservations for one class at one gym as a DataTable, joining each
 * reservation to its client by identification number. Each row combines the client's name and
 * contact data with the reservation's plan fields. The query runs on a data context from
 * instanciaOBJCn, which is disposed when the method returns, and a general helper converts the
 * result into a table named for reservation data.
 */
using System.Linq;
using System.Data;
using NorriVo.Core.DAL;
using System.Web.Configuration;
using System.Data.Linq;
using System.Net.Mail;

namespace NorriVo.Core.BLL
{
    public partial class ReservasBll
    {
        #region Get

        public DataTable GetReservas(int cdgimnasio, int cdclase)
        {
            using (AbstractEntityDataContext objEntityDataContext = instanciaOBJCn())
            {
                FuncionesGenerales oFG = new FuncionesGenerales();
                var resultado = from res in objEntityDataContext.gim_reservas
                                join cli in objEntityDataContext.gim_clientes on res.IdentificacionCliente equals cli.cli_identifi
                              where res.cdgimnasio == cdgimnasio && cli.cdgimnasio == cdgimnasio && res.cdclase == cdclase && res.estado == "Activa"                                  
                                select new
                                {
                                    cli_identifi    = cli.cli_identifi,
                                    nombreCliente   = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido,
                                    cli_telefono    = cli.cli_telefono,
                                    cli_celular     = cli.cli_celular,
                                    cli_mail        = cli.cli_mail,
                                    cdreserva       = res.cdreserva,
                                    cdclase         = res.cdclase,
                                    cdgimnasio      = res.cdgimnasio,
                                    fecha_clase     = res.fecha_clase,
                                    intensidad      = res.intensidad,
                                    estado          = res.estado,
                                    descripcion_plan    = res.descripcion_plan,
                                    tipo_plan           = res.tipo_plan,
                                    fecha_vigencia_plan = res.fecha_vigencia_plan,
                                    dias_disponibles_plan = res.dias_disponibles_plan,
                                    dias_gracia         = res.dias_gracia
                                };
                DataTable dt = new DataTable();
                
                // The query is enumerated here, inside the using block, so this conversion must
                // stay before the context is disposed.
                dt = oFG.LINQToDataTable(resultado);
                dt.TableName = "DatosReservas";

                return dt;

            }
        }

        #endregion

    }

}
