/*
 * Creates a branch row keyed by the new branch number and sells one plan there today. It then
 * lists the day's accounting interface files and downloads the Contabilidad one. The download
 * comes back as a JSON string of base64 text, which is decoded to UTF-8 lines whose first 20
 * characters are checked.
 */
using System;
using System.Linq;
using System.Text;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.Empleado.Modulo;
using Xunit;

namespace NorriVo.Tests.Tableros
{
    /// <summary>The accounting interfaces (Empleado/Modulo/Gestion_Interfaces), through its page's web methods.</summary>
    public class InterfacesTests
    {
        [Fact]
        public void AccountingFileCarriesTheBranchsInvoiceInItsThreeLines()
        {
            int suc = Datos.Sucursal();
            using (var ctx = new AbstractEntityDataContext())
            {
                ctx.gim_sucursales.InsertOnSubmit(new gim_sucursales { suc_intpkIdentificacion = suc, cdgimnasio = 1, suc_strfkGimnasioNit = "900000001",
                    suc_strCodigo = suc.ToString(), suc_strNombre = "Sede " + suc, suc_bitActiva = true, suc_Codigo_MSW = 1, suc_modificado = 1, bits_replica = "",
                    suc_strCodCompInterfazCont = "7", intFkIdDocumentoSoporte = 0 });
                ctx.SubmitChanges();
            }
            var hoy = DateTime.Today;
            Datos.Factura(suc, Datos.Cliente(suc, hoy), 100000, hoy, hoy.AddMonths(1));
            string dia = hoy.ToString("yyyy-MM-dd");

            // The listing must name a file Contabilidad, which the download then asks for as
            // "01|Contabilidad" along with the branch.
            string archivos = Pagina.Web(suc, "/Empleado/Modulo/Gestion_Interfaces.aspx?id=1", typeof(InterfacesContables), "getInterfacesArchivosContables", dia, dia, "01");
            Assert.Contains("\"NombreArchivo\":\"Contabilidad\"", archivos);
            string base64 = Newtonsoft.Json.JsonConvert.DeserializeObject<string>(
                Pagina.Web(suc, "/Empleado/Modulo/Gestion_Interfaces.aspx?id=1", typeof(InterfacesContables), "getDescargarDetalle", dia, dia, suc, "01|Contabilidad"));
            // Splitting on "\r\n" before "\n" handles both line endings. Removing empty entries
            // drops the blank left by a trailing newline.
            var lineas = Encoding.UTF8.GetString(Convert.FromBase64String(base64)).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            // The three lines must share their first 15 characters and end their first 20 with
            // 00001, 00002 and 00003, in that order.
            Assert.Equal(new[] { "F00700000000001" + "00001", "F00700000000001" + "00002", "F00700000000001" + "00003" }, lineas.Select(l => l.Substring(0, 20)));
        }
    }
}
