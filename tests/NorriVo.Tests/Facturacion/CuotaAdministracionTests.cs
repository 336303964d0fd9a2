/*
 * Creates an administration fee over a new additional charge and checks that the staff
 * configuration page saves, lists and reopens it. Configurar parses the second result of
 * CobroAdicional as a one-row JSON array to get the charge number, then saves a fee with two
 * collection periods. It finds the fee in the table by its branch-tagged description and opens it
 * by code, and each step's values are pipe-joined for the test to compare.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.Entidades;
using Xunit;
using C = Solnotra.NorriVo.Empleado.Configuracion;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>The administration fee (issue 13, billing): configured with its collection periods on the staff configuration
    /// page, over an additional charge made on the additional charges page, listed and opened for editing.</summary>
    public class CuotaAdministracionTests
    {
        public class PaginaCuota : PaginasFacturacionTests.Pagina
        {
            public string[] Configurar()
            {
                int cobro = (int)Newtonsoft.Json.Linq.JArray.Parse(CobroAdicional()[1]).Single()["nro_cobro"];
                // Two periods split the year: months 1-6 collected in month 1, and 7-12 in month
                // 7. The reopened fee must return them in this order, as "1-6:1,7-12:7".
                var cuota = new eCuotaAdministracion { action = "Insert", descripcion = "Cuota " + Sucursal, codigoCobroAdicional = cobro, intPeriocidad = 1, intNumerodePeriodos = 2,
                    FechaAplica = DateTime.Today, Estado = true, DetallePeriodo = new List<eDetallePeriodo> {
                        new eDetallePeriodo { intMesinicial = 1, intMesfinal = 6, intMescobro = 1 }, new eDetallePeriodo { intMesinicial = 7, intMesfinal = 12, intMescobro = 7 } } };
                bool guardada = C.Empleado_Configuracion_Configuraciones.GuardarCuotadeAdministracion(cuota);
                var fila = C.Empleado_Configuracion_Configuraciones.ConsultarTablaCuotadeAdministracion().Single(f => f.Descripcion == "Cuota " + Sucursal);
                var abierta = C.Empleado_Configuracion_Configuraciones.EdicionCuotadeAdministracion(int.Parse(fila.Codigo));
                return new[] { guardada + "|" + cobro, fila.Numero_de_Periodos + "|" + fila.Estado + "|" + fila.Fecha_Aplica,
                               abierta.codigoCobroAdicional + "|" + abierta.intNumerodePeriodos + "|" + abierta.Estado + "|" + abierta.intsucursal + "|" +
                               string.Join(",", abierta.DetallePeriodo.Select(d => d.intMesinicial + "-" + d.intMesfinal + ":" + d.intMescobro)) };
            }
        }

        [Fact]
        public void FeeIsSavedWithItsPeriodsListedAndOpened()
        {
            var p = Aparte.Crear<PaginaCuota>();
            p.Entrar();
            var r = p.Configurar();
            var cobro = r[0].Split('|')[1];
            Assert.Equal("True|" + cobro, r[0]);
            // The listing shows the state as the word ACTIVO and the date as dd/MM/yyyy, unlike
            // the fields of the reopened fee.
            Assert.Equal("2|ACTIVO|" + DateTime.Today.ToString("dd/MM/yyyy"), r[1]);
            Assert.Equal(cobro + "|2|True|" + p.Sucursal + "|1-6:1,7-12:7", r[2]);
        }
    }
}
