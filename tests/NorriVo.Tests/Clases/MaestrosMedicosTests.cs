/*
 * Exercises the medical masters page's static methods against the data store. Each test first
 * enters an employee session on the masters page, then calls guardarMaestros, cargarMaestros,
 * actualizarMaestro and EliminarMaestro with a table name that selects which master list they
 * touch. Results are checked two ways: by the returned status strings, which begin with "Exitoso,"
 * or "Error,", and by reading the list back. Every name carries a random number so that rows left
 * by earlier runs don't collide with this run's rows.
 */
using System.Linq;
using Solnotra.NorriVo.Medisoft.Maestros;
using Xunit;

namespace NorriVo.Tests.Clases
{
    /// <summary>Medical module (job 4 of issue 14): a medical master saved by staff and listed on the masters page.</summary>
    public class MaestrosMedicosTests
    {
        [Fact]
        public void StaffSaveAMedicalMasterThatTheListShows()
        {
            Aparte.Correr(() =>
            {
                // The random suffix, 1 to 999998, keeps the description apart from rows of earlier
                // runs, so the duplicate check doesn't refuse it and the Contains lookup finds
                // this test's row.
                string diagnostico = "Diagnóstico " + new System.Random().Next(1, 999999);
                // Every test enters an employee session on the page's own path before it calls the
                // page's methods.
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Medisoft/Maestros/ConfigurarMaestros.aspx?id=1");
                Assert.Equal("Exitoso,El maestro se registró correctamente", Medisoft_Maestros_ConfigurarMaestros.guardarMaestros(diagnostico, "tblDiagnosticos"));
                Assert.Contains(Medisoft_Maestros_ConfigurarMaestros.cargarMaestros("tblDiagnosticos"), m => m.descripcion == diagnostico);
            });
        }

        [Fact]
        public void AMasterWhoseNameIsPartOfAnotherIsStillSaved()
        {
            Aparte.Correr(() =>
            {
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Medisoft/Maestros/ConfigurarMaestros.aspx?id=1");
                // The same three saves run against two tables, so each table's duplicate rule is
                // checked on its own.
                foreach (string tabla in new[] { "tblDiagnosticos", "tblObjetivos" })
                {
                    string maestro = "Fuerza " + new System.Random().Next(1, 999999);
                    Assert.Equal("Exitoso,El maestro se registró correctamente", Medisoft_Maestros_ConfigurarMaestros.guardarMaestros(maestro + " máxima", tabla));
                    // Issue 61: only an equal name is a duplicate, not one contained in another.
                    Assert.Equal("Exitoso,El maestro se registró correctamente", Medisoft_Maestros_ConfigurarMaestros.guardarMaestros(maestro, tabla));
                    // The upper-cased name is refused, so the duplicate comparison ignores letter
                    // case: "Fuerza 42" and "FUERZA 42" count as the same master.
                    Assert.StartsWith("Error,", Medisoft_Maestros_ConfigurarMaestros.guardarMaestros(maestro.ToUpper(), tabla));
                }
            });
        }

        [Fact]
        public void StaffRenameAndDeleteALowerHipRiskMaster()
        {
            Aparte.Correr(() =>
            {
                string riesgo = "Riesgo " + new System.Random().Next(1, 999999);
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Medisoft/Maestros/ConfigurarMaestros.aspx?id=1");
                Assert.Equal("Exitoso,El maestro se registró correctamente", Medisoft_Maestros_ConfigurarMaestros.guardarMaestros(riesgo, "tblRiesgoCaderaInferior"));
                // Single both yields the new row's id and asserts that the description appears
                // exactly once in the table.
                int id = Medisoft_Maestros_ConfigurarMaestros.cargarMaestros("tblRiesgoCaderaInferior").Single(m => m.descripcion == riesgo).idMaestro;

                Assert.Equal("Exitoso,El maestro se actualizó correctamente", Medisoft_Maestros_ConfigurarMaestros.actualizarMaestro(id.ToString(), "tblRiesgoCaderaInferior", riesgo + " alto"));
                Assert.Contains(Medisoft_Maestros_ConfigurarMaestros.cargarMaestros("tblRiesgoCaderaInferior"), m => m.idMaestro == id && m.descripcion == riesgo + " alto");
                // EliminarMaestro takes a JSON array of id and table pairs; here the array holds
                // only the master just renamed.
                Assert.Equal("Exitoso,El maestro se eliminó correctamente",
                    Medisoft_Maestros_ConfigurarMaestros.EliminarMaestro("[{\"idMaestro\":" + id + ",\"tabla\":\"tblRiesgoCaderaInferior\"}]"));
                // The ?? covers a null answer from cargarMaestros, so the assertion still holds
                // when the table is left with no rows.
                Assert.DoesNotContain(Medisoft_Maestros_ConfigurarMaestros.cargarMaestros("tblRiesgoCaderaInferior") ?? new System.Collections.Generic.List<Medisoft_Maestros_ConfigurarMaestros.Maestros>(), m => m.idMaestro == id);
            });
        }
    }
}
