/*
 * Drives the class and timetable pages' static web methods inside Aparte.Correr, posting JSON
 * strings. Timetables for several days are sent as comma-separated lists, where the same position
 * in the hours, teachers and ids lists belongs to the same day. They are read back joined the same
 * way. Most tests start from Datos.ClaseConHorario, which gives a class whose timetable begins two
 * days ahead.
 */
using System;
using System.Linq;
using System.Web;
using Solnotra.NorriVo.Empleado.Administracion;
using Xunit;

namespace NorriVo.Tests.Clases
{
    /// <summary>Staff configure classes and their timetables (job 1 of issue 14), through the pages' web methods behind the licence.</summary>
    public class ClasesTests
    {
        [Fact]
        public void StaffSaveAClassAndItsTimetableAndBothAreListed()
        {
            Aparte.Correr(() =>
            {
                var sesion = SesionEmpleado.Crear();
                SesionEmpleado.Entrar(sesion, "/Empleado/Administracion/Clases.aspx?id=1");
                // A random suffix keeps the class name unique, so Single finds only this run's
                // class.
                string nombre = "Spinning " + new Random().Next(1, 999999);
                Assert.True(Empleado_Clases.GuardarClase("[{txt_Nombre:'" + nombre + "',txt_PuntosMin:'0',txt_IntensidadAlta:'Alta',txt_IntensidadMedia:'Media',txt_IntensidadBaja:'Baja'," +
                    "txt_Penalidad:'0',txt_CupoMax:'20',txt_Anticipacion:'24',txt_AnticipacionFinaliza:'1',txt_TiempoCancelar:'2',ddl_EstadoClase:'1',ddl_TipoClase:'1',txtUbicacionesFilas:'',txtCoumnas:''}]"));
                var clase = Empleado_Clases.cargarInforme(1).Single(c => c.nombre == nombre);
                Assert.Equal("20", clase.cupo_maximo);
                Assert.Equal("Activo", clase.estado);

                SesionEmpleado.Entrar(sesion, "/Empleado/Administracion/HorarioClase.aspx?cdclase=" + clase.cdclase + "&id=1");
                // The class is put into the session under cdclases before its timetable is saved.
                HttpContext.Current.Session["cdclases"] = clase.cdclase;
                // The dates use the current culture's short date pattern.
                string desde = DateTime.Today.ToShortDateString(), hasta = DateTime.Today.AddMonths(3).ToShortDateString();
                // Two days, Monday and Wednesday, share one start time, one end time and teacher
                // 1; getcdHorario is empty, so both are new.
                Assert.True(Empleado_HorarioClase.GuardarHorario("[{getfechainicio:'" + desde + "',getfechafin:'" + hasta + "',gethorainicio:'07:00,07:00',gethorafin:'08:00,08:00'," +
                    "getchek:'Lunes,Miércoles',getprofesores:'1,1',getcdHorario:''}]"));
                // Both days come back as one row with their ids comma-joined, which the last check
                // counts.
                var horario = Empleado_HorarioClase.cargarInforme(Convert.ToInt32(clase.cdclase)).Single();
                Assert.Equal("Lunes,Miércoles", horario.dia);
                Assert.Equal("07:00:00", horario.horainicio);
                Assert.Equal("Administrador NorriVo", horario.profesorP);
                Assert.Equal(2, horario.cdhorario_clase.Split(',').Length);
            });
        }

        [Fact]
        public void StaffEditATimetablesHoursAndAnnulIt()
        {
            Aparte.Correr(() =>
            {
                int cdclase;
                int horario = Datos.ClaseConHorario(DateTime.Today.AddDays(2), out cdclase);
                // EditarHorario returns the timetable's day and its teacher as the id text "1".
                var dia = Empleado_HorarioClase.EditarHorario("[{getHorarioId:'" + horario + "'}]").Single();
                Assert.Equal("1", dia.profesorP);
                // Passing the existing id in getcdHorario edits that timetable instead of adding
                // one, as the matching id read back below shows.
                Assert.True(Empleado_HorarioClase.GuardarHorario("[{getfechainicio:'" + DateTime.Today.ToShortDateString() + "',getfechafin:'" + DateTime.Today.AddMonths(1).ToShortDateString() +
                    "',gethorainicio:'09:00',gethorafin:'10:00',getchek:'" + dia.dia + "',getprofesores:'1',getcdHorario:'" + horario + "'}]"));
                var fila = Empleado_HorarioClase.cargarInforme(cdclase).Single();
                Assert.Equal(horario.ToString(), fila.cdhorario_clase);
                Assert.Equal("09:00:00", fila.horainicio);

                // Once it is annulled, the class lists no timetable.
                Assert.True(Empleado_HorarioClase.CancelarHorario("[{getHorarioId:'" + horario + "'}]"));
                Assert.Empty(Empleado_HorarioClase.cargarInforme(cdclase));
            });
        }

        [Fact]
        public void StaffAddADayWhileEditingATimetableAndBothDaysAreSaved()
        {
            Aparte.Correr(() =>
            {
                int cdclase;
                int horario = Datos.ClaseConHorario(DateTime.Today.AddDays(2), out cdclase);
                var dia = Empleado_HorarioClase.EditarHorario("[{getHorarioId:'" + horario + "'}]").Single();
                // The extra day is the Spanish weekday name of the day three days ahead,
                // capitalised the way the page writes days, so "miércoles" becomes "Miércoles".
                string otro = new System.Globalization.CultureInfo("es-ES").DateTimeFormat.GetDayName(DateTime.Today.AddDays(3).DayOfWeek);
                otro = char.ToUpper(otro[0]) + otro.Substring(1);
                // As the page's script posts it: the edited day with its id, the day checked anew with none.
                Assert.True(Empleado_HorarioClase.GuardarHorario("[{getfechainicio:'" + DateTime.Today.ToShortDateString() + "',getfechafin:'" + DateTime.Today.AddMonths(1).ToShortDateString() +
                    "',gethorainicio:'07:00,07:00',gethorafin:'08:00,08:00',getchek:'" + dia.dia + "," + otro + "',getprofesores:'1,1',getcdHorario:'" + horario + ",'}]"));
                // Days from every row are split and sorted, so the check holds whether the two
                // days come back in one row or two.
                var dias = Empleado_HorarioClase.cargarInforme(cdclase).SelectMany(f => f.dia.Split(',')).OrderBy(d => d).ToList();
                Assert.Equal(new[] { dia.dia, otro }.OrderBy(d => d).ToList(), dias);
            });
        }

        [Fact]
        public void TheClassPlansPageListsThePlansLinkedToAClass()
        {
            Aparte.Correr(() =>
            {
                int cdclase;
                Datos.ClaseConHorario(DateTime.Today.AddDays(2), out cdclase);
                var bll = new NorriVo.Core.BLL.PlanesClaseBll(1);
                // Links plan 1 to the class in gym 1.
                Assert.True(bll.Insert(new NorriVo.Core.DAL.gim_planes_clase { cdclase = cdclase, cdplan = 1, cdgimnasio = 1 }));
                // What PlanClase.aspx's data source enumerates after the method has returned.
                Assert.Single(bll.GetPlanByClase(cdclase).ToList());
            });
        }

        [Fact]
        public void ASubstituteTeacherIsListedOnTheTimetableButNotTheTeacherWhoAlreadyTeachesThatHour()
        {
            Aparte.Correr(() =>
            {
                int cdclase;
                int horario = Datos.ClaseConHorario(DateTime.Today.AddDays(2), out cdclase);
                // Builds the substitute request for the given teacher over the next two weeks,
                // from 07:00 to 08:00, against the existing timetable.
                System.Func<string, string> reemplazo = profesor => "[{getfechainicio:'" + DateTime.Today.ToShortDateString() + "',getfechafin:'" + DateTime.Today.AddDays(14).ToShortDateString() +
                    "',gethorainicio:'07:00',gethorafin:'08:00',getcodClase:'',getprofesores:'" + profesor + "',getcdHorario:'" + horario + "',getupdateReemplazo:'false'}]";

                // Teacher 1 already teaches at that hour, so the save throws a plain Exception
                // with exactly this message.
                Assert.Equal("El profesional ya tiene clases en ese horario", Assert.Throws<Exception>(() => Empleado_HorarioClase.GuardarReemplazo(reemplazo("1"))).Message);
                Assert.True(Empleado_HorarioClase.GuardarReemplazo(reemplazo("2")));
                // The substitute list shows the timetable's id with teacher 2 as the substitute.
                var fila = Empleado_HorarioClase.cargarInformeReemplazo(cdclase).Single();
                Assert.Equal(horario.ToString(), fila.cdhorario_clase);
                Assert.Equal("2", fila.profesorC);
            });
        }
    }
}
