/*
 * Saves a visitor through the visitors page's static save method, then reads today's visits report
 * for the same branch and checks that the saved visit comes back. The nested page adds only this
 * visit step to the billing tests' page and takes the branch from its Sucursal, so the test enters
 * the page before calling Visita.
 */
using System;
using System.Linq;
using NorriVo.Core.Entidades;
using Xunit;

namespace NorriVo.Tests.Informes
{
    /// <summary>The visits report (Informes/Visits) over a visit that the visitors page saves, behind the licence, on the
    /// branch that the billing tests' page makes.</summary>
    public class VisitasTests
    {
        public class Pagina : Facturacion.PaginasFacturacionTests.Pagina
        {
            public string[] Visita()
            {
                // Prefixing the branch with 8 gives each branch its own visitor id, so the report
                // for that branch should hold one visit a day.
                string visitante = "8" + Sucursal;
                string guardada = Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_Visitors.SaveVisitor(new eVisitorData { idType = 1, visitorId = visitante,
                    name = "Visita", firstLastName = "Prueba", secondLastName = "", dateBornStr = "1991-01-01", address = "Calle 2", phone = "3001112233", genre = 1, photo = "",
                    email = visitante + "@correo.co", eps = 1, howKnew = 1, branchId = Sucursal, visitedPerson = "1000000001", whoAuthorized = "1000000001", visitTime = 30,
                    visitReason = "Conocer la sede", elementsIn = "Maleta", elementsOut = "" });
                // The report runs from today to today for this branch, and Single fails if the
                // save left no row or if a second visit already exists there today.
                var visita = Solnotra.NorriVo.Informes.Visits.GetVisitsToReport(DateTime.Today, DateTime.Today, "", "", "", "0", Sucursal, "0").Single();
                // The first element is the save's result text; the second joins id, trimmed name
                // and reason with "|" so that one assertion compares all three.
                return new[] { guardada, visita.visitorId + "|" + visita.visitorName.Trim() + "|" + visita.visitReason };
            }
        }

        [Fact]
        public void VisitorSavedOnTheVisitorsPageIsListedByTheVisitsReport()
        {
            var pagina = Aparte.Crear<Pagina>();
            pagina.Entrar();
            var r = pagina.Visita();
            Assert.Equal("Insert-Visitor-Visit", r[0]);
            Assert.Equal("8" + pagina.Sucursal + "|Visita Prueba|Conocer la sede", r[1]);
        }
    }
}
