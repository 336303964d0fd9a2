/*
 * Saves a points programme through the settings page's guardarProgramasPuntos, with every value
 * sent as a quoted string in JSON, and reads it back through ProgramaPuntosBLL. Pagina derives
 * from MarshalByRefObject, so it can be called across an application domain boundary. Guardar
 * packs its results into one pipe-separated string that the tests compare.
 */
using System;
using System.Linq;
using NorriVo.Core.BLL;
using Xunit;
using C = Solnotra.NorriVo.Empleado.Configuracion;

namespace NorriVo.Tests.Administracion
{
    /// <summary>The points programme of the settings page (issue 29): saved as the page sends it, every value as text.</summary>
    public class ProgramaPuntosTests
    {
        public class Pagina : MarshalByRefObject
        {
            /// <summary>
            /// Returns "saved|tipoCadaXIngreso|fechaLimite is null|branch id"; for the programme
            /// built here that is "True|2|True|1". cobros defaults to an empty JSON array.
            /// </summary>
            public string Guardar(string nombre, int ano, string cobros = "[]")
            {
                SesionEmpleado.EntrarConLaConfiguracion(SesionEmpleado.Crear(), "/Empleado/Configuracion/Empleado_Configuracion_Configuraciones.aspx?id=1");
                // The dates span January of the given year, and fechaLimite is sent empty and read
                // back as null. tipoIngresoPuntos "2" is the value read back as tipoCadaXIngreso.
                string programa = "[{\"tipoGuardado\":\"nuevo\",\"idProgramaPuntos\":\"0\",\"nombrePrograPuntos\":\"" + nombre + "\",\"fechaInicial\":\"" + ano + "-01-01\",\"fechafinal\":\"" + ano + "-01-31\"," +
                    "\"fechaLimite\":\"\",\"bitPuntosFacturaPuntos\":\"true\",\"cantidadDineroPuntos\":\"10000\",\"cantPuntosFactura\":\"1\",\"bitProgramaPuntosIngresos\":\"true\"," +
                    "\"cantidadIngresosPuntos\":\"5\",\"tipoIngresoPuntos\":\"2\",\"cantidadPuntosIngreso\":\"3\",\"estado\":\"true\"}]";
                bool guardado = C.Empleado_Configuracion_Configuraciones.guardarProgramasPuntos(programa, "[{\"idSedePuntos\":\"1\"}]", cobros);
                // The name carries the random year, so Single finds only this run's programme.
                var fila = new ProgramaPuntosBLL(1).getProgramasPuntos(1).Single(p => p.nombrePrograma == nombre);
                return guardado + "|" + fila.tipoCadaXIngreso + "|" + (fila.fechaLimite == null) + "|" + new ProgramaPuntosBLL(1).GetSedesByIdPrograma(1, fila.id).Single().idSede;
            }
        }

        [Fact]
        public void AProgrammeWithItsTypeOfEntriesAndNoLimitDateIsSaved()
        {
            // A year from 3000 to 8999 keeps the programme's name and dates apart from other runs.
            int ano = new Random().Next(3000, 9000);
            Assert.Equal("True|2|True|1", Aparte.Crear<Pagina>().Guardar("Puntos " + ano, ano));
        }

        [Fact]
        public void AProgrammeWithTheAdditionalChargesLeftBlankIsSavedWithItsBranch()
        {
            int ano = new Random().Next(3000, 9000);
            // An empty string instead of "[]" for the additional charges must still save the
            // programme and its branch.
            Assert.Equal("True|2|True|1", Aparte.Crear<Pagina>().Guardar("Puntos sin cobros " + ano, ano, ""));
        }
    }
}
