using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.Empleado.Entrenador;
using Xunit;

namespace NorriVo.Tests.Clases
{
    /// <summary>Trainers (job 3 of issue 14): a routine assigned to a client on the trainer's page and listed there;
    /// (issue 28) the masters of muscle groups and exercises saved and read back on their pages; (issue 44) the session
    /// page finds the entry registered today; (issue 51) it records the entry's exit.</summary>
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
        public void ARoutineRefusedForAnExerciseWithoutSeriesIsNotLeftHalfSaved()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                string cedula = Datos.ClienteConPlan(out cdplusu);
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Entrenador/AsignacionRutina.aspx?id=1");
                // Issue 65: the exercises as the site's JSON reader gives them under Mono (an ArrayList), one of them with no series.
                var ejercicio = new Dictionary<string, object> { { "NombreTipoEjercicio", "Fuerza" }, { "IdEjercicio", 1 }, { "Dia", 1 }, { "Secuencia", 1 }, { "Series", 0 }, { "Repeticiones", 10 } };
                var rutina = new Dictionary<string, object> { { "Id", 0 }, { "Descripcion", "Fuerza " + cedula }, { "Ciclo", "Semanal" }, { "DiasRutina", 3 },
                    { "Activo", true }, { "TipoRutina", 1 }, { "Comentarios", "" }, { "SolicitaMedicion", false }, { "Medicion", 0 }, { "Vigencia", DateTime.Today.AddMonths(1).ToShortDateString() },
                    { "Ejercicios", new System.Collections.ArrayList { ejercicio } }, { "Objetivos", new System.Collections.ArrayList() } };
                dynamic guardada = Empleado_Entrenador_AsignacionRutina.GuardarRutina(rutina, cedula, 0);
                Assert.Equal("Las series del ejercicio tienen que ser mayor a cero", (string)guardada.GetType().GetProperty("mensaje").GetValue(guardada, null));
                Assert.Empty(Empleado_Entrenador_AsignacionRutina.CargarRutinas("", 1, "", "", cedula, "", ""));
            });
        }

        [Fact]
        public void TrainerDisablesATemplateRoutineThatHasNoExercisesYet()
        {
            Aparte.Correr(() =>
            {
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Entrenador/PlanEntrenamiento.aspx?id=1");
                var rutina = new Dictionary<string, object> { { "Id", 0 }, { "Descripcion", "Plantilla " + DateTime.Now.Ticks }, { "Ciclo", "Semanal" }, { "DiasRutina", 3 },
                    { "Activo", true }, { "TipoRutina", 1 }, { "Ejercicios", new object[0] }, { "Objetivos", new object[0] } };
                dynamic guardada = Empleado_Entrenador_PlanEntrenamiento1.GuardarRutina(rutina);
                int id = (int)guardada.GetType().GetProperty("solicitudExitosa").GetValue(guardada, null);
                Assert.True(id > 0, (string)guardada.GetType().GetProperty("mensaje").GetValue(guardada, null));
                // Issue 61: only enabling needs exercises and goals; disabling is not refused.
                Assert.Empty(Empleado_Entrenador_PlanEntrenamiento1.HabilitarRutina(id, false));
                Assert.False(new RutinasBll().ConsultarRutina(id).bitActivo);
            });
        }

        [Fact]
        public void TrainerDisablesAClientRoutineThatHasNoExercisesYet()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                string cedula = Datos.ClienteConPlan(out cdplusu);
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Entrenador/AsignacionRutina.aspx?id=1");
                var rutina = new Dictionary<string, object> { { "Id", 0 }, { "Descripcion", "Fuerza " + cedula }, { "Ciclo", "Semanal" }, { "DiasRutina", 3 },
                    { "Activo", true }, { "TipoRutina", 1 }, { "Comentarios", "" }, { "SolicitaMedicion", false }, { "Medicion", 0 }, { "Vigencia", DateTime.Today.AddMonths(1).ToShortDateString() },
                    { "Ejercicios", new object[0] }, { "Objetivos", new object[0] } };
                dynamic guardada = Empleado_Entrenador_AsignacionRutina.GuardarRutina(rutina, cedula, 0);
                int id = (int)guardada.GetType().GetProperty("id").GetValue(guardada, null);
                Assert.True(id > 0, (string)guardada.GetType().GetProperty("mensaje").GetValue(guardada, null));
                // Issue 61: only enabling needs exercises and goals; disabling is not refused.
                Assert.Empty(Empleado_Entrenador_AsignacionRutina.HabilitarRutina(id, false));
                Assert.False(new RutinasClientesBll(1).ConsultarRutina(id).bitActivo);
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

        [Fact]
        public void AnExerciseDoneIsRecordedAndAddedUpByMuscleGroup()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                string cedula = Datos.ClienteConPlan(out cdplusu), grupo = "Piernas " + cedula;
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Entrenador/Empleado_Entrenador_MaetroGrupouscular.aspx?id=1");
                Empleado_Entrenador_MaetroGrupouscular.guardarMaestros(grupo, "tblGruposMusculares", 1);
                int idGrupo = Empleado_Entrenador_MaetroGrupouscular.cargarMaestros("tblGruposMusculares").Single(m => m.descripcion == grupo).idMaestro;
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Entrenador/MaestroEjercicios.aspx?id=1");
                MaestroEjercicios.guardarEjercicios("Trote " + cedula, "", "", idGrupo, "3", 0, 0, 0, "", 1);
                int ejercicio = MaestroEjercicios.cargarEjercicios().Single(e => e.descripcion == "Trote " + cedula).idMaestro;

                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Entrenador/RealizarEjercicio.aspx?id=1");
                Assert.Equal("", Empleado_Entrenador_RealizarEjercicio.guardarRegistroEntrenamiento(cedula, 0, ejercicio.ToString(), 1, 20, 0, 3, 0));
                Assert.Equal("", Empleado_Entrenador_RealizarEjercicio.guardarRegistroEntrenamiento(cedula, 0, "0," + ejercicio, 1, 10, 0, 2, 0));
                // What the progress charts read: the week's distance by muscle group (the data host sums an int as a bigint).
                var semana = new RegistroEntrenamientoBll(1).ListarEjercicioGrupoMuscular(1, cedula, DateTime.Today.ToString("yyyy/MM/dd") + " 00:00", DateTime.Today.AddDays(1).ToString("yyyy/MM/dd") + " 00:00");
                Assert.Equal(grupo, semana.Rows.Cast<System.Data.DataRow>().Single()["strDescripcion"]);
                Assert.Equal(5, Convert.ToInt32(semana.Rows[0]["intDistancia"]));

                // The member's report of them (Cliente/Ejercicios/presentacionInforme.aspx, as "Mi registro de entrenamiento" opens it, naming
                // gym and client) shows the records of the member signed in only: none to another member or with no member signed in.
                int Informe(string socio)
                {
                    var contexto = Aparte.Pedido("/Cliente/Ejercicios/presentacionInforme.aspx", "cdGimnasio=1&cedula=" + cedula + "&plan=0&fechaDesde=&fechaHasta=&ejercicio=0");
                    contexto.Session["Cliente"] = socio == null ? null : new NorriVo.Core.Session.ObjSession { cdgimnasio = 1, IdentificacionUsuario = socio };
                    var pagina = Integraciones.Pagina.Crear<Solnotra.NorriVo.Cliente.Ejercicios.presentacionInforme>(contexto);
                    Integraciones.Pagina.Controles(pagina);
                    Integraciones.Pagina.Pulsar(pagina, "Page_Load");
                    dynamic visor = pagina.GetType().GetField("rpvMostrarReporte", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(pagina);
                    return visor.LocalReport.DataSources.Count == 0 ? 0 : ((System.Data.DataTable)visor.LocalReport.DataSources[0].Value).Rows.Count;
                }
                Assert.Equal(2, Informe(cedula));
                Assert.Equal(0, Informe("7" + new Random().Next(10000000, 99999999)));
                Assert.Equal(0, Informe(null));
            });
        }

        [Fact]
        public void TheSessionPageFindsTheEntryRegisteredToday()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                string cedula = Datos.ClienteConPlan(out cdplusu);
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Entrenador/RealizarPlanEntrenamiento.aspx?id=1");
                Empleado_Entrenador_RealizarPlanEntrenamiento.insertarMarcacion(cedula);
                // The day's exercises end with "!!!1" when the client has today's entry without exit.
                Assert.EndsWith("!!!1", Empleado_Entrenador_RealizarPlanEntrenamiento.cargarEjercicioClienteDia("1", cedula, 0));
            });
        }

        [Fact]
        public void TheSessionPageRecordsTheExitOfTodaysEntry()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                string cedula = Datos.ClienteConPlan(out cdplusu);
                // The exit finds its entry by number and gym, and the page numbers a branch's entries after its highest:
                // yesterday's entry in branch 1, after every number of the gym, keeps today's clear of other tests' branches.
                using (var ctx = new AbstractEntityDataContext())
                {
                    int numero = (ctx.gim_entradas_usuarios.Where(x => x.cdgimnasio == 1).Max(x => (int?)x.enusu_numero) ?? 0) + 1;
                    ctx.gim_entradas_usuarios.InsertOnSubmit(new gim_entradas_usuarios { cdgimnasio = 1, enusu_numero = numero, enusu_sucursal = 1, enusu_identifi = cedula, enusu_plan = 0,
                        enusu_fecha_entrada = DateTime.Today.AddDays(-1), enusu_hora_entrada = DateTime.Today.AddDays(-1), bits_replica = "" });
                    ctx.SubmitChanges();
                }
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Entrenador/RealizarPlanEntrenamiento.aspx?id=1");
                Empleado_Entrenador_RealizarPlanEntrenamiento.insertarMarcacion(cedula);
                Empleado_Entrenador_RealizarPlanEntrenamiento.actualizarMarcacion(cedula);
                // "Registrar salida" sets the exit on the entry, so the day's exercises end with "!!!0" again.
                Assert.NotNull(new EntradasUsuarioBll(1).GetUltimoIngresoSalidaIdCliente(cedula, 1).enusu_hora_salida);
                Assert.EndsWith("!!!0", Empleado_Entrenador_RealizarPlanEntrenamiento.cargarEjercicioClienteDia("1", cedula, 0));
            });
        }
    }
}
