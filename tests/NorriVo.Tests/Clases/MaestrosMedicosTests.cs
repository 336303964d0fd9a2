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
                string diagnostico = "Diagnóstico " + new System.Random().Next(1, 999999);
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Medisoft/Maestros/ConfigurarMaestros.aspx?id=1");
                Assert.Equal("Exitoso,El maestro se registró correctamente", Medisoft_Maestros_ConfigurarMaestros.guardarMaestros(diagnostico, "tblDiagnosticos"));
                Assert.Contains(Medisoft_Maestros_ConfigurarMaestros.cargarMaestros("tblDiagnosticos"), m => m.descripcion == diagnostico);
            });
        }
    }
}
