using System;
using System.Collections.Generic;
using System.Linq;
using Solnotra.NorriVo.Empleado.Entrenador;
using Xunit;

namespace NorriVo.Tests.Clases
{
    /// <summary>Trainers (job 3 of issue 14): a routine assigned to a client on the trainer's page and listed there;
    /// (issue 28) the masters of muscle groups and exercises saved and read back on their pages.</summary>
    public class EntrenadorTests
    {
        [Fact]
        public void TrainerAssignsARoutineToAClientAndFindsItInTheList()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                string cedula = Datos.ClienteConPlan(out cdplusu);
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Entrenador/AsignacionRutina.aspx?id=1");
                // The routine as the page's script posts it (a JSON object, which the page method receives as a dictionary).
                var rutina = new Dictionary<string, object> { { "Id", 0 }, { "Descripcion", "Fuerza " + cedula }, { "Ciclo", "Semanal" }, { "DiasRutina", 3 },
                    { "Activo", true }, { "TipoRutina", 1 }, { "Comentarios", "" }, { "SolicitaMedicion", false }, { "Medicion", 0 }, { "Vigencia", DateTime.Today.AddMonths(1).ToShortDateString() },
                    { "Ejercicios", new object[0] }, { "Objetivos", new object[0] } };
                dynamic guardada = Empleado_Entrenador_AsignacionRutina.GuardarRutina(rutina, cedula, 0);
                Assert.True((int)guardada.GetType().GetProperty("id").GetValue(guardada, null) > 0, (string)guardada.GetType().GetProperty("mensaje").GetValue(guardada, null));

                object fila = Empleado_Entrenador_AsignacionRutina.CargarRutinas("", 1, "", "", cedula, "", "").Single();
                object datos = fila.GetType().GetProperty("rutina").GetValue(fila, null);
                Assert.Equal("Fuerza " + cedula, datos.GetType().GetProperty("nombre").GetValue(datos, null));
                object empleado = fila.GetType().GetProperty("empleado").GetValue(fila, null);
                Assert.Equal("Administrador NorriVo", empleado.GetType().GetProperty("nombre").GetValue(empleado, null));
            });
        }

        [Fact]
        public void TrainerSavesAMuscleGroupAndFindsItByItsDescription()
        {
            Aparte.Correr(() =>
            {
                string grupo = "Core " + DateTime.Now.Ticks;
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Entrenador/Empleado_Entrenador_MaetroGrupouscular.aspx?id=1");
                // No insert sets the modification date, and the page reads a group's description from its second column.
                Assert.Equal("Exitoso,El maestro se registró correctamente", Empleado_Entrenador_MaetroGrupouscular.guardarMaestros(grupo, "tblGruposMusculares", 1));
                Assert.Contains(Empleado_Entrenador_MaetroGrupouscular.cargarMaestros("tblGruposMusculares"), m => m.descripcion == grupo && m.bitActivo);
            });
        }

        [Fact]
        public void TrainerSavesAnExerciseAndLoadsItToEdit()
        {
            Aparte.Correr(() =>
            {
                string ejercicio = "Remo " + DateTime.Now.Ticks;
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Entrenador/MaestroEjercicios.aspx?id=1");
                Assert.Equal("Exitoso,El maestro se guardo correctamente", MaestroEjercicios.guardarEjercicios(ejercicio, "Zona 1", "", -1, "2", 0, 0, 0, "Espalda recta", 1));
                var guardado = MaestroEjercicios.cargarEjercicios().Single(e => e.descripcion == ejercicio);
                // The edit view reads the picture, video and machine names beside the exercise's own columns.
                var editar = MaestroEjercicios.cargarDatosEditar(guardado.idMaestro).Single();
                Assert.Equal("Zona 1", editar.ubicacion);
                Assert.Equal("Fuerza", editar.tipo);
                Assert.Equal("Espalda recta", editar.tips);
            });
        }
    }
}
