using System;
using System.Data;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Xunit;

namespace NorriVo.Tests.Tableros
{
    /// <summary>The commercial module's reports (Informes/ModComRpt...), through the code their pages run (InformeBll),
    /// on a day far in the future that only this test's activities hold.</summary>
    public class ComercialTests
    {
        [Fact]
        public void CommercialReportsCountKeptAndMissedCommitmentsAndTheClientsWhoLeft()
        {
            int suc = Datos.Sucursal();
            var dia = new DateTime(2090, 1, 1).AddDays(suc % 9000);
            string cliente = Datos.Cliente(suc, DateTime.Today), otro = Datos.Cliente(suc, DateTime.Today);
            using (var ctx = new AbstractEntityDataContext())
            {
                Func<string, int, gim_ModComProgramActividad> actividad = (cli, estado) => new gim_ModComProgramActividad { cdgimnasio = 1, cli_identifi = cli,
                    dtmfechaCreacion = DateTime.Now, intprioridad = 1, inttipoActividad = 1, dtmfechaComprom = dia, inttiempoActividad = 10, emp_identifi = "1000000001",
                    estado = estado, bitrenueva = false, bitAutomatico = false, intSucursal = suc };
                ctx.gim_ModComProgramActividad.InsertOnSubmit(actividad(cliente, 2));
                ctx.gim_ModComProgramActividad.InsertOnSubmit(actividad(otro, 1));
                ctx.SubmitChanges();
            }

            var bll = new InformeBll();
            DataRow retirado = bll.InformeModComRptClientesRetirados(dia, dia, 1).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(cliente, retirado["cli_identifi"]);
            DataRow compromisos = bll.InformeModComRptCompromIncumplidos(dia, dia, 1).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(1, compromisos["Cumplidas"]);
            Assert.Equal(0, compromisos["Incumplidas"]);
        }
    }
}
