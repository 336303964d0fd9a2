/*
 * Checks the personal-training report. One test sells a plan through the billing save, adds a
 * training charge line to that invoice and reads the line back by the charge's number. The other
 * checks that a user limited to branch 1 gets only that branch and is refused branch 0.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.Informes;
using Xunit;

namespace NorriVo.Tests.Tableros
{
    /// <summary>The personal-training report (Informes/InfEntrenamientoPersonalizado), through its page's web method.</summary>
    public class EntrenamientoTests
    {
        [Fact]
        public void PersonalTrainingReportCountsTheSoldChargeOfTheDay()
        {
            // The charge number is a random value from 701000 to 1599999, which lets this test's
            // charge be picked out below.
            int suc = Datos.Sucursal(), cobro = 700000 + Datos.Sucursal();
            var hoy = DateTime.Today;
            string cliente = Datos.Cliente(suc, hoy);
            Datos.Factura(suc, cliente, 50000, hoy, hoy.AddMonths(1));
            using (var ctx = new AbstractEntityDataContext())
            {
                // The client is fresh and bought one plan, so exactly one row matches. Its invoice
                // number and DIAN code tie the detail line to that sale.
                var factura = ctx.gim_planes_usuario.Single(p => p.cdgimnasio == 1 && p.plusu_identifi_cliente == cliente);
                ctx.gim_cobros_adicionales.InsertOnSubmit(new gim_cobros_adicionales { cdgimnasio = 1, nro_cobro = cobro, detalle_cobro = "ENTRENADOR " + cobro,
                    cobro_adi_sucursal = suc, cobro_adi_bitentrenamiento = true, cobro_adi_bitestado = true, bits_replica = "1" });
                // The line is marked as not a plan and is priced at 40000 in total for 2 units.
                ctx.gim_planes_usuario_Detalle.InsertOnSubmit(new gim_planes_usuario_Detalle { cdgimnasio = 1, Numero_de_factura = factura.plusu_numero_fact,
                    intSucursal = suc, intCodigo_DIAN = factura.plusu_fkdia_codigo, bitEsPlan = false, Tipo_producto = "COBRO ADICIONAL", Codigo_producto = cobro,
                    Descripcion = "ENTRENADOR", cantidad_venta = 2, Subtotal = 40000, Iva_Venta = 0, Total = 40000, bits_replica = "1" });
                ctx.SubmitChanges();
            }

            var sucursales = JArray.Parse(Pagina.Web(suc, "/Informes/InfEntrenamientoPersonalizado.aspx?id=1", typeof(InfEntrenamientoPersonalizado), "cargarInforme",
                0, hoy, hoy, true, true, "0"));
            // Other charges of the day may also show, so the line is picked by this test's charge
            // number.
            var linea = sucursales.Single()["cobroAdicional"].Single(c => (int)c["idCobroAdicional"] == cobro);
            Assert.Equal(2, (int)linea["cantidad"]);
            // The value is the line's Total of 40000, not 2 × 40000. It is parsed because it
            // arrives as a string.
            Assert.Equal(40000, double.Parse((string)linea["valor"]));
        }

        [Fact]
        public void AUserLimitedToOneBranchGetsTheReportOfThatBranchAndNotOfAll()
        {
            string usuario = Datos.Identificacion(), ruta = "/Informes/InfEntrenamientoPersonalizado.aspx?id=1";
            new NorriVo.Core.BLL.SucursalesIngresoUsrBll(1).TablaSucursalIngresoUsuario(1, usuario, "Insert", "", 1, true, 0, 0);
            var dia = new DateTime(2070, 1, 1);
            // Branch 1 answers a single row, and that row belongs to branch 1.
            Assert.Equal(1, (int)JArray.Parse(Pagina.WebRestringido(usuario, ruta, typeof(InfEntrenamientoPersonalizado), "cargarInforme", 1, dia, dia, false, true, "0")).Single()["idSucursal"]);
            Assert.Contains("SucursalNoPermitida", Assert.Throws<Exception>(() => Pagina.WebRestringido(usuario, ruta, typeof(InfEntrenamientoPersonalizado), "cargarInforme", 0, dia, dia, true, true, "0")).Message);
        }
    }
}
