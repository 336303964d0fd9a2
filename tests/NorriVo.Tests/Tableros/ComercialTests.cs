/*
 * Tests the commercial reports and a campaign's measurement against a day far ahead, which only
 * this test's programmed activities use. A campaign and two activities for two clients are
 * inserted, one in state 2 and one in state 1. The retired-clients and commitments reports are
 * read for that day. The client is then given a salesperson and an invoice due on another far-off
 * day for the sales-budget report. Last, the campaign's measurement web method is called with the
 * campaign id wrapped in the nested JSON it reads.
 */
using System;
using System.Data;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.Empleado.Comercial;
using Xunit;

namespace NorriVo.Tests.Tableros
{
    /// <summary>The commercial module's reports (Informes/ModComRpt..., through the code their pages run) and a campaign's measurement
    /// (Empleado/Comercial/Actividades2's web method),
    /// on a day far in the future that only this test's activities hold.</summary>
    public class ComercialTests
    {
        [Fact]
        public void CommercialReportsCountKeptAndMissedCommitmentsAndTheClientsWhoLeft()
        {
            int suc = Datos.Sucursal();
            // The offset suc % 9000 days gives each branch its own day, so a branch of 12345 lands
            // 3345 days after the start.
            var dia = new DateTime(2090, 1, 1).AddDays(suc % 9000);
            string cliente = Datos.Cliente(suc, DateTime.Today), otro = Datos.Cliente(suc, DateTime.Today);
            int campana;
            using (var ctx = new AbstractEntityDataContext())
            {
                var k = new gim_Campanas { cdgimnasio = 1, Estado = true, fechaCreacion = DateTime.Now.AddMinutes(-1) };
                k.strNombreCampaña = "Campaña " + suc;
                ctx.gim_Campanas.InsertOnSubmit(k);
                ctx.SubmitChanges();
                campana = k.intID;
                // Builds one programmed activity for the campaign on the test day. Only the client
                // and the state vary between the two.
                Func<string, int, gim_ModComProgramActividad> actividad = (cli, estado) => new gim_ModComProgramActividad { cdgimnasio = 1, cli_identifi = cli,
                    dtmfechaCreacion = DateTime.Now, intprioridad = 1, inttipoActividad = 1, dtmfechaComprom = dia, inttiempoActividad = 10, emp_identifi = "1000000001",
                    estado = estado, bitrenueva = false, bitAutomatico = false, intSucursal = suc, cam_id = campana };
                ctx.gim_ModComProgramActividad.InsertOnSubmit(actividad(cliente, 2));
                ctx.gim_ModComProgramActividad.InsertOnSubmit(actividad(otro, 1));
                ctx.SubmitChanges();
            }

            var bll = new InformeBll();
            // Only the state-2 activity's client is expected among the retired clients for the
            // day.
            DataRow retirado = bll.InformeModComRptClientesRetirados(dia, dia, 1).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(cliente, retirado["cli_identifi"]);
            DataRow compromisos = bll.InformeModComRptCompromIncumplidos(dia, dia, 1).Tables[0].Rows.Cast<DataRow>().Single();
            // With one activity in each state, one is expected to count as kept and none as
            // missed.
            Assert.Equal(1, compromisos["Cumplidas"]);
            Assert.Equal(0, compromisos["Incumplidas"]);

            using (var ctx = new AbstractEntityDataContext())
            {
                // Assigns the client to the seeded salesperson, so the sales-budget report has a
                // seller row to count the client under.
                ctx.gim_clientes.Single(c => c.cdgimnasio == 1 && c.cli_identifi == cliente).cli_comercial = 1000000001;
                ctx.SubmitChanges();
            }
            var vence = new DateTime(2060, 1, 1).AddDays(suc % 3000);
            // An invoice of 60000 that expires on its own far-off day, so it is the only one due
            // in the report's range.
            Datos.Factura(suc, cliente, 60000, DateTime.Today, vence);
            DataRow vendedor = bll.InformeModComRptPresupuestoVentas(vence, vence, 1).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(1, vendedor["ClientesAVencer"]);
            Assert.Equal(1, vendedor["CantidadNORenovados"]);

            // The campaign id sits inside datosGlobales, jsonCampanas and datosCampana, the
            // nesting the web method reads it from.
            string datos = "[{\"datosGlobales\":{\"jsonCampanas\":[{\"datosCampana\":{\"intID\":" + campana + "}}]}}]";
            var medicion = JArray.Parse(Pagina.Web(suc, "/Empleado/Comercial/Actividades2.aspx?id=1", typeof(Actividades2), "ConsultarInformeDeMedicion", datos)).Single();
            Assert.Equal("2", (string)medicion["CantidadDeContactos"]);
            Assert.Equal("1", (string)medicion["VentasFinalizadas"]);
            // The measurement's values come back as strings: two contacts from the two activities,
            // one finished sale, and a total of 71400.
            Assert.Equal("71400", (string)medicion["ValorTotal"]);
        }
    }
}
