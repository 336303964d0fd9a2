/*
 * Checks that the referrals report names the client who referred someone. It stores a referral
 * whose referrer mail matches a fresh client, then calls the report page's cargarInforme web
 * method through Pagina.Web. Finally it checks the JSON row for that referral code.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.Informes;
using Xunit;

namespace NorriVo.Tests.Tableros
{
    /// <summary>The referrals report (Informes/Referidos), through its page's web method.</summary>
    public class ReferidosTests
    {
        [Fact]
        public void ReferralsReportNamesTheClientWhoReferred()
        {
            int suc = Datos.Sucursal();
            // Appending the branch number from Datos.Sucursal keeps the code and mails distinct
            // from other tests' rows, so the Single at the lookup below finds exactly one match.
            string cliente = Datos.Cliente(suc, DateTime.Today), codigo = "R" + suc, correo = "ref" + suc + "@prueba.co";
            using (var ctx = new AbstractEntityDataContext())
            {
                // Gives the new client the same mail the referral records as its referrer; the
                // expected identification below depends on this match.
                ctx.gim_clientes.Single(c => c.cdgimnasio == 1 && c.cli_identifi == cliente).cli_mail = correo;
                ctx.gim_Referido.InsertOnSubmit(new gim_Referido { ref_Codigo_Referido = codigo, cdgimnasio = 1, ref_Correo_Refente = correo,
                    ref_Correo_Referido = "amigo" + suc + "@prueba.co", ref_Nombre_Referido = "Amigo", ref_Fecha_Referido = DateTime.Now, ref_Estado = false });
                ctx.SubmitChanges();
            }

            // Both date arguments are today, so a referral stamped DateTime.Now falls inside the
            // range.
            var filas = JArray.Parse(Pagina.Web(suc, "/Informes/Referidos.aspx?id=1", typeof(Referidos), "cargarInforme", true, DateTime.Today, DateTime.Today, "0"));
            var fila = filas.Single(f => (string)f["codigoreferido"] == codigo);
            Assert.Equal(cliente, (string)fila["identificacion"]);
            Assert.Equal("Prueba Tablero", (string)fila["referente"]);
            // ref_Estado was stored as false, and the report shows it as the text "Falso".
            Assert.Equal("Falso", (string)fila["referidoExitoso"]);
        }
    }
}
