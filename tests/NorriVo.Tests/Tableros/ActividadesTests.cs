/*
 * Tests the commercial activity log's page web methods against rows that each test inserts first.
 * Pagina.Web calls a named web method of the page type for a branch and request path, and the test
 * parses the JSON string it returns. Datos.Sucursal and Datos.Cliente supply a branch and client
 * for the test. Each insert is submitted before its generated id is read, because those ids become
 * the detail rows' foreign keys and the arguments to the web methods.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.Empleado.Comercial;
using Xunit;

namespace NorriVo.Tests.Tableros
{
    /// <summary>The commercial activity log (Empleado/Comercial/Empleado_Comercial_Actividades), through its page's web methods.</summary>
    public class ActividadesTests
    {
        /// <summary>
        /// The request path that every web-method call runs under.
        /// </summary>
        const string Ruta = "/Empleado/Comercial/Empleado_Comercial_Actividades.aspx?id=1";

        [Fact]
        public void ActivityLogCountsTheActivitysRowsByStateAndListsThem()
        {
            int suc = Datos.Sucursal();
            string cliente = Datos.Cliente(suc, DateTime.Today);
            int enc, det;
            using (var ctx = new AbstractEntityDataContext())
            {
                // Single throws unless gym 1 has exactly one employee with this identifier, so the
                // test depends on that seeded employee.
                int responsable = ctx.gim_empleados.Single(e => e.cdgimnasio == 1 && e.emp_identifi == "1000000001").cdempleado;
                var actividad = new gim_ModCom_Enc { cdgimnasio = 1, intSucursal = suc, intIDTipoActividad = 1, strDescripcion = "Llamar por renovación " + suc,
                    dtmFecha = DateTime.Today.AddDays(-1), intDuracion = 15, intAlerta = 0, intIDResponsable = responsable, dtmFechaCreacion = DateTime.Now };
                ctx.gim_ModCom_Enc.InsertOnSubmit(actividad);
                // Submitting here assigns the header's identity, which the detail rows below need
                // as intIDActividad.
                ctx.SubmitChanges();
                enc = actividad.intID;
                // A state-1 row dated yesterday. The header counts expect it to be reported as
                // both pending and overdue.
                var pendiente = new gim_ModCom_Det { intIDActividad = enc, strCliIdentifi = cliente, intEstado = 1, dtmFecha = DateTime.Today.AddDays(-1) };
                ctx.gim_ModCom_Det.InsertOnSubmit(pendiente);
                // A state-2 row with a result, dated today, which is expected to count as done.
                ctx.gim_ModCom_Det.InsertOnSubmit(new gim_ModCom_Det { intIDActividad = enc, strCliIdentifi = cliente, intEstado = 2, strResultado = "Renueva", dtmFecha = DateTime.Today });
                ctx.SubmitChanges();
                det = pendiente.intID;
            }

            // The header list can hold other activities of the branch, so only the row with this
            // test's header id is checked.
            var cabecera = JArray.Parse(Pagina.Web(suc, Ruta, typeof(Empleado_Comercial_Actividades), "selectHeaderActivities")).Single(a => (int)a["intID"] == enc);
            Assert.Equal(1, (int)cabecera["pendientes"]);
            Assert.Equal(1, (int)cabecera["realizadas"]);
            Assert.Equal(1, (int)cabecera["vencidas"]);

            var filas = JArray.Parse(Pagina.Web(suc, Ruta, typeof(Empleado_Comercial_Actividades), "filterActivities", enc));
            Assert.Equal(2, filas.Count);
            // Only the overdue pending row, found by its id in strCodigo, is expected to be
            // coloured "danger".
            Assert.Equal("danger", (string)filas.Single(f => (string)f["strCodigo"] == det.ToString())["strColorFila"]);
            // The detail method takes the row id as a string and is expected to return exactly one
            // row for it.
            var detalle = JArray.Parse(Pagina.Web(suc, Ruta, typeof(Empleado_Comercial_Actividades), "selectDetailActivities", det.ToString())).Single();
            Assert.Equal("Prueba Tablero", (string)detalle["strCliente"]);
            // The client from Datos.Cliente is expected to show with this name and as a prospect.
            Assert.Equal("Prospecto", (string)detalle["strTipoCliente"]);
        }

        [Fact]
        public void AnnullingTouchesTheSessionGymsActivityRowsOnly()
        {
            int suc = Datos.Sucursal();
            string cliente = Datos.Cliente(suc, DateTime.Today);
            int propia, ajena, encAjena;
            using (var ctx = new AbstractEntityDataContext())
            {
                var enc1 = new gim_ModCom_Enc { cdgimnasio = 1, intSucursal = suc, intIDTipoActividad = 1, strDescripcion = "Propia " + suc, dtmFecha = DateTime.Today, dtmFechaCreacion = DateTime.Now };
                // The same branch and client, but under gym 2, so only the gym separates the two
                // activities.
                var enc2 = new gim_ModCom_Enc { cdgimnasio = 2, intSucursal = suc, intIDTipoActividad = 1, strDescripcion = "Ajena " + suc, dtmFecha = DateTime.Today, dtmFechaCreacion = DateTime.Now };
                ctx.gim_ModCom_Enc.InsertOnSubmit(enc1);
                ctx.gim_ModCom_Enc.InsertOnSubmit(enc2);
                ctx.SubmitChanges();
                encAjena = enc2.intID;
                var det1 = new gim_ModCom_Det { intIDActividad = enc1.intID, strCliIdentifi = cliente, intEstado = 1, dtmFecha = DateTime.Today };
                var det2 = new gim_ModCom_Det { intIDActividad = enc2.intID, strCliIdentifi = cliente, intEstado = 1, dtmFecha = DateTime.Today };
                ctx.gim_ModCom_Det.InsertOnSubmit(det1);
                ctx.gim_ModCom_Det.InsertOnSubmit(det2);
                ctx.SubmitChanges();
                propia = det1.intID;
                ajena = det2.intID;
            }

            // Annulling the gym-1 row is expected to return "true".
            Assert.Equal("true", Pagina.Web(suc, Ruta, typeof(Empleado_Comercial_Actividades), "anularActivitie", propia));
            // These two calls target gym 2's row and header. Their results are not checked,
            // because only the stored state matters.
            Pagina.Web(suc, Ruta, typeof(Empleado_Comercial_Actividades), "anularActivitie", ajena);
            Pagina.Web(suc, Ruta, typeof(Empleado_Comercial_Actividades), "anularAllActivities", encAjena);
            using (var ctx = new AbstractEntityDataContext())
            {
                // After annulment the gym-1 row is expected to hold state 7, while gym 2's row
                // keeps its original state 1.
                Assert.Equal(7, ctx.gim_ModCom_Det.Single(d => d.intID == propia).intEstado);
                Assert.Equal(1, ctx.gim_ModCom_Det.Single(d => d.intID == ajena).intEstado);
            }
        }
    }
}
