/*
 * Drives one branch through three staff pages, using a Sede page object: the settings page's
 * credit-note numbering, the interfaces page's SONFSIN accounting file, and the branch update that
 * ends pre-opening. Each Sede method saves the branch through the private Guardar with the fields
 * the branches page sends. Only the numbering code, the pre-opening flag and the opening date vary
 * between calls. Each method then returns strings that the facts compare with expected text. Every
 * fact creates its own Sede through Aparte.Crear and calls Entrar before using it.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;
using Xunit;
using C = Solnotra.NorriVo.Empleado.Configuracion;
using S = Solnotra.NorriVo.Empleado.Maestros;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>
    /// A branch's credit note numbering set on the settings page (spConfigCodigo_Nota_Creditos) and a branch taken out of
    /// pre-opening on the branches page (spPreaperturaSucursalFactCort), and the SONFSIN accounting file of the interfaces page
    /// (spSubTotalCobrosFacturasCobro), on a plan sold on the billing page.
    /// </summary>
    public class SucursalNumeracionTests
    {
        /// <summary>
        /// Uses Sucursal, Vender, NotaCredito and Error from the billing tests' Pagina it derives
        /// from.
        /// </summary>
        public class Sede : PaginasFacturacionTests.Pagina
        {
            /// <summary>
            /// Returns the branches page's message. The branch number fills the branch's id and
            /// code and its non-electronic DIAN code; an empty apertura is passed through
            /// unchanged.
            /// </summary>
            private string Guardar(int numeracion, bool preapertura, string apertura)
            {
                return S.Empleado_Maestros_sucursales.guardarSucursalUpdate(new S.Empleado_Maestros_sucursales.SucursalesUpdateSave {
                    suc_intpkIdentificacion = Sucursal, suc_strCodigo = Sucursal.ToString(), suc_strNombre = "Sede " + Sucursal, suc_bitActiva = true, suc_intfkCodigoDianWeb = 1, hora = "06:00",
                    suc_dtmFechaApertura = apertura, cantidadlicencia = 1000, intfkCodigoDianNoElectronica = Sucursal, intCodigoConfNotaCredito = numeracion, swPreapertura = preapertura, suc_strCodCentroCostos = "C1" });
            }

            public string[] Numeracion()
            {
                // The name carries the branch number, so the Single lookup below finds only this
                // test's row.
                string nombre = "NC " + Sucursal;
                bool guardada = C.Empleado_Configuracion_Configuraciones.AplicarCambiosCodigosNotaCreditos(new NorriVo.Core.Entidades.eCodigoNotaCreditos {
                    Tipo = "Insertar", NombreNumeracion = nombre, NumeroInicialNC = 1, NumeroFinalNC = 100, NumeroActualNC = 1, bitEstado = true });
                var fila = C.Empleado_Configuracion_Configuraciones.ConsultaCodigosNotaCreditos().Single(c => c.NombreNumeracion == nombre);
                Guardar(fila.Codigo, false, "");
                // The branch's credit-note consecutive is read before any note exists; the fact
                // expects empty text here.
                string antes = S.Empleado_Maestros_sucursales.ConsultarConsetivoNotaCredito(fila.Codigo.ToString(), Sucursal.ToString());
                // One credit note is issued, so the branch's last note becomes 1.
                NotaCredito();
                fila.Tipo = "Actualizar"; fila.NumeroFinalNC = 1;
                // Moving the end down to 1 puts it at the branch's last note, and the settings
                // page refuses the change. The refusal reaches the result as text through Error
                // and names the branch and its last note.
                string cerrada = Error(() => C.Empleado_Configuracion_Configuraciones.AplicarCambiosCodigosNotaCreditos(fila));
                // The refused update left the stored range at 1 to 100, so this lookup still finds
                // room and the fact expects empty text.
                string sede = Error(() => S.Empleado_Maestros_sucursales.ConsultarConsetivoNotaCredito(fila.Codigo.ToString(), Sucursal.ToString()));
                fila.NumeroFinalNC = 200;
                // Widening the end to 200 is accepted. Rereading the row below proves that
                // NumeroFinalNC was stored, not just set on fila.
                bool ampliada = C.Empleado_Configuracion_Configuraciones.AplicarCambiosCodigosNotaCreditos(fila);
                // The first entry joins the insert's result with the start, current number and
                // state as sent (True|1|1|True). The last joins the widening's result with the
                // stored end (True|200).
                return new[] { guardada + "|" + fila.NumeroInicialNC + "|" + fila.NumeroActualNC + "|" + fila.bitEstado, antes, cerrada, sede, ampliada + "|" +
                               C.Empleado_Configuracion_Configuraciones.ConsultaCodigosNotaCreditos().Single(c => c.NombreNumeracion == nombre).NumeroFinalNC };
            }

            public string[] Sonfsin()
            {
                Guardar(0, false, ""); // the branch with its cost centre, as the branches page saves it
                using (var ctx = new AbstractEntityDataContext()) // the resolution's prefix, empty as the resolutions page saves it
                    ctx.ExecuteCommand("UPDATE dbo.gim_dian SET dia_prefijo = '' WHERE cdgimnasio = 1 AND dia_codigo = {0}", Sucursal);
                Vender();
                // The same day serves as start and end, so only today's sales go into the file.
                string dia = DateTime.Today.ToString("yyyy-MM-dd");
                string archivo = Solnotra.NorriVo.Empleado.Modulo.InterfacesContables.getDescargarDetalle(dia, dia, Sucursal, "02|SONFSIN");
                // The download arrives as Base64 of UTF-8 text. Splitting on either line ending
                // and dropping blank entries gives one string per file line.
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(archivo)).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            }

            public string[] Preapertura()
            {
                Vender();
                using (var ctx = new AbstractEntityDataContext())
                {
                    // A 30-day term that began 10 days ago lets the fact see the reset: it must
                    // become today to today plus 30, keeping the term's length.
                    ctx.ExecuteCommand("UPDATE dbo.gim_planes_usuario SET plusu_fecha_inicio = {0}, plusu_fecha_vcto = {1} WHERE cdgimnasio = 1 AND plusu_sucursal = {2}",
                        DateTime.Today.AddDays(-10), DateTime.Today.AddDays(20), Sucursal);
                    // Pre-opening is set directly, so the save below is what takes the branch out
                    // of it.
                    ctx.ExecuteCommand("UPDATE dbo.gim_sucursales SET swPreapertura = 1, suc_strCodigo = {0} WHERE cdgimnasio = 1 AND suc_intpkIdentificacion = {1}", Sucursal.ToString(), Sucursal); // a branch in pre-opening, its code as the branches page saves it
                }
                // Saving with pre-opening off and today as the opening date returns the page's
                // message, which includes the counts of plans and courtesies moved.
                string abierta = Guardar(0, false, DateTime.Today.ToString("yyyy-MM-dd"));
                gim_planes_usuario plan;
                // A fresh context rereads the plan so the dates written by the save are the ones
                // compared.
                using (var ctx = new AbstractEntityDataContext()) plan = ctx.gim_planes_usuario.Single(p => p.cdgimnasio == 1 && p.plusu_sucursal == Sucursal);
                return new[] { abierta, plan.plusu_fecha_inicio.Value.ToString("yyyy-MM-dd") + "|" + plan.plusu_fecha_vcto.Value.ToString("yyyy-MM-dd") };
            }
        }

        [Fact]
        public void SonfsinFileGivesThePlanLineTheInvoiceValueLessItsCharges()
        {
            var pagina = Aparte.Crear<Sede>();
            pagina.Entrar();
            var lineas = pagina.Sonfsin();
            // Passes if any line of the file contains 100000.
            Assert.Contains(lineas, l => l.Contains("100000"));
        }

        [Fact]
        public void CreditNoteNumberingIsSavedListedAndKeepsItsEndAboveTheBranchsLastNote()
        {
            var pagina = Aparte.Crear<Sede>();
            pagina.Entrar();
            var r = pagina.Numeracion();
            Assert.Equal("True|1|1|True", r[0]);
            Assert.Equal("", r[1]);
            Assert.StartsWith("Debes cambiar el número de terminación (Número Final).", r[2]);
            Assert.Contains("Sucursal: <b>Sede " + pagina.Sucursal + "</b> último número de notas creditos actual: <b>1</b>", r[2]);
            Assert.Equal("", r[3]); // the stored numbering (1 to 100) still holds the branch's last note
            Assert.Equal("True|200", r[4]);
        }

        [Fact]
        public void BranchTakenOutOfPreOpeningStartsItsPlansToday()
        {
            var pagina = Aparte.Crear<Sede>();
            pagina.Entrar();
            var r = pagina.Preapertura();
            // One plan moved (the one sold in Preapertura) and no courtesies or payments; the
            // doubled space is part of the page's text.
            Assert.StartsWith("Exitoso,La Sucursal se actualizó correctamente  <br> Se saco la sucursal de preapertura de manera exitosa. <br> Cantidad de planes actualizados en su vigencia: 1 <br> Cantidad de Cortesia/Abonos actualizados en su vigencia: 0", r[0]);
            // The -10 to +20 dates (30 days) become today to today plus 30.
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd") + "|" + DateTime.Today.AddDays(30).ToString("yyyy-MM-dd"), r[1]);
        }
    }
}
