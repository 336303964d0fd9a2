/*
 * Checks the demographic report and the clients' projection by calling their pages' static web
 * methods through Pagina, on data made by Datos. Each data test takes a random branch and a far
 * day derived from it, so the rows it reads are its own. Each restriction test relates a fresh
 * user to branch 1, asks for that branch, then asks for branch 0, which must fail with
 * SucursalNoPermitida.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.Informes;
using Xunit;

namespace NorriVo.Tests.Tableros
{
    /// <summary>The demographic report (Informes/InfDemograficosObjetivos) and the clients' projection
    /// (Informes/InfProyeccionClientes), through their pages' web methods, on far days that only this test's plan holds.</summary>
    public class DemograficoTests
    {
        [Fact]
        public void DemographicReportCountsTheClientWithAPlanInForceByGender()
        {
            int suc = Datos.Sucursal();
            // The offset is 0 to 2999 days: for suc 12345 it is 345, which gives 12 Dec 2070.
            var dia = new DateTime(2070, 1, 1).AddDays(suc % 3000);
            // The plan runs from dia to dia+10, so the window dia+2 to dia+3 asked below lies
            // inside it.
            Datos.Factura(suc, Datos.Cliente(suc, DateTime.Today, sexo: 2), 80000, dia, dia.AddDays(10));

            var sucursal = JArray.Parse(Pagina.Web(suc, "/Informes/InfDemograficosObjetivos.aspx?id=1", typeof(InfDemograficosObjetivos), "cargarInforme",
                0, dia.AddDays(2), dia.AddDays(3), true, true, false)).Single();
            Assert.Equal(1, (int)sucursal["cantActivos"]);
            // The client joined today, years before the window, so it counts as active but not as
            // inscribed in it.
            Assert.Equal(0, (int)sucursal["cantInscritos"]);
            // The client was made with sexo 2; whatever the gender rows are, their counts must add
            // up to the one active client.
            Assert.Equal(1, sucursal["generoActivos"].Sum(g => (int)g["cantidad"]));
            Assert.Equal(1, (int)sucursal["primeraVezActivosNo"]);

            var proyeccion = JArray.Parse(Pagina.Web(suc, "/Informes/InfProyeccionClientes.aspx?id=1", typeof(InfProyeccionClientes), "cargarInforme",
                0, dia.AddDays(2), dia.AddDays(3), true));
            Assert.All(proyeccion, p => Assert.Equal("0", (string)p["cancelacionesRecurrencia"]));
            // The projection's default branch 0 is all branches: the plan sold in the test's branch counts.
            Assert.Equal(1, new NorriVo.Core.BLL.PlanesUsuarioBll(1).listaPlanesActivosByCodigoSucursalFecha(1, 0, 0, dia.AddDays(2), dia.AddDays(3)).Rows.Count);
        }

        [Fact]
        public void TheProjectionOfAllBranchesListsAPlanOfTwoBranchesOnce()
        {
            int suc = Datos.Sucursal();
            var dia = new DateTime(2070, 1, 1).AddDays(suc % 3000);
            using (var ctx = new NorriVo.Core.DAL.AbstractEntityDataContext())
            {
                // The plan's code is the branch number, so this test's plan is found by idPlan
                // below.
                ctx.gim_planes.InsertOnSubmit(new NorriVo.Core.DAL.gim_planes { cdgimnasio = 1, pla_codigo = suc, pla_descripc = "MES " + suc, pla_tipo = "M", pla_tipoMensualidad = "M",
                    pla_cantidad = 1, pla_vigencia = 30, pla_valor = 100000, pla_can_tiq_spi = 0, bits_replica = "1" });
                // Linking the plan to two branches gives it two branch rows, yet the all-branches
                // projection must list it once.
                foreach (int s in new[] { suc, suc + 1 })
                    ctx.gim_planes_sucursal.InsertOnSubmit(new NorriVo.Core.DAL.gim_planes_sucursal { plansuc_intpkPlan = suc, plansuc_intpkSucursal = s, cdgimnasio = 1, bits_replica = "" });
                ctx.SubmitChanges();
            }

            var proyeccion = JArray.Parse(Pagina.Web(suc, "/Informes/InfProyeccionClientes.aspx?id=1", typeof(InfProyeccionClientes), "cargarInforme", 0, dia, dia.AddDays(1), true));
            var vendidos = proyeccion.First(p => (string)p["descripcion"] == "planesVendidos");
            Assert.Single(vendidos["listaPlanes"].Where(p => (int)p["idPlan"] == suc));
        }

        [Fact]
        public void AUserLimitedToOneBranchGetsTheDemographicReportOfThatBranchAndNotOfAll()
        {
            string usuario = Datos.Identificacion(), ruta = "/Informes/InfDemograficosObjetivos.aspx?id=1";
            // Relates the fresh user to branch 1 only. WebRestringido then runs the call with
            // branch 1 as the permitted branch and this user in the session.
            new NorriVo.Core.BLL.SucursalesIngresoUsrBll(1).TablaSucursalIngresoUsuario(1, usuario, "Insert", "", 1, true, 0, 0);
            var dia = new DateTime(2070, 1, 1);
            Assert.Single(JArray.Parse(Pagina.WebRestringido(usuario, ruta, typeof(InfDemograficosObjetivos), "cargarInforme", 1, dia, dia, false, true, false)));
            // Branch 0 asks for all branches. The page's error comes back as an Exception that
            // carries the inner exception's text, so the test checks the message with Contains.
            Assert.Contains("SucursalNoPermitida", Assert.Throws<Exception>(() => Pagina.WebRestringido(usuario, ruta, typeof(InfDemograficosObjetivos), "cargarInforme", 0, dia, dia, true, true, false)).Message);
        }

        [Fact]
        public void AUserLimitedToOneBranchGetsTheProjectionOfThatBranchAndNotOfAll()
        {
            string usuario = Datos.Identificacion(), ruta = "/Informes/InfProyeccionClientes.aspx?id=1";
            new NorriVo.Core.BLL.SucursalesIngresoUsrBll(1).TablaSucursalIngresoUsuario(1, usuario, "Insert", "", 1, true, 0, 0);
            var dia = new DateTime(2070, 1, 1);
            // Every row of the permitted branch's projection must belong to branch 1.
            Assert.All(JArray.Parse(Pagina.WebRestringido(usuario, ruta, typeof(InfProyeccionClientes), "cargarInforme", 1, dia, dia, true)), p => Assert.Equal(1, (int)p["idSucursal"]));
            Assert.Contains("SucursalNoPermitida", Assert.Throws<Exception>(() => Pagina.WebRestringido(usuario, ruta, typeof(InfProyeccionClientes), "cargarInforme", 0, dia, dia, true)).Message);
        }
    }
}
