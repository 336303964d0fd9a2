/*
 * Inserts a class, its schedule, an attended booking and an attendance start. It then reads them
 * back through the classes-attended report and the schedule's booking list. The rows are chained
 * in that order, and each is submitted before the next one reads its generated id. The report
 * filter is limited to today and the test's branch, and the client name ties the class to this
 * test, so exactly one report row is expected.
 */
using System;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Xunit;

namespace NorriVo.Tests.Tableros
{
    /// <summary>The classes attended report (Empleado/Informes/ClassAttendedReport) and a class's bookings (Empleado/Empleado_AsistenciaCliente),
    /// through the code their pages run.</summary>
    public class AsistenciaClasesTests
    {
        [Fact]
        public void ClassesAttendedReportShowsTheStartedClassWithItsDelay()
        {
            int suc = Datos.Sucursal(), clase;
            var hoy = DateTime.Today;
            string cliente = Datos.Cliente(suc, hoy);
            using (var ctx = new AbstractEntityDataContext())
            {
                // Including the client identifier in the class name keeps this class apart from
                // those that other runs insert.
                var c = new gim_clases { cdgimnasio = 1, nombre = "YOGA " + cliente, intensidad_alta = "", intensidad_media = "", intensidad_baja = "", estado = 1, bits_replica = "1" };
                ctx.GetTable<gim_clases>().InsertOnSubmit(c);
                ctx.SubmitChanges();
                // The schedule runs from 7:00 to 8:00 today, and the booking's class time uses the
                // same 7:00.
                var h = new gim_horarios_clase { cdgimnasio = 1, cdclase = c.cdclase, hora = hoy.AddHours(7), hora_fin = hoy.AddHours(8), dia = "Lunes", profesor = "1000000001", cupo = 10, bits_replica = "1" };
                ctx.GetTable<gim_horarios_clase>().InsertOnSubmit(h);
                ctx.SubmitChanges();
                var r = new gim_reservas { cdgimnasio = 1, IdentificacionCliente = cliente, cdclase = c.cdclase, cdhorario_clase = h.cdhorario_clase,
                    cdsucursal = suc, fecha_clase = hoy.AddHours(7), intensidad = "", estado = "Asistio", fecha_ultima_reserva = hoy, observaciones_cancela = "",
                    fecha_maxima_cancelacion = hoy, descripcion_plan = "MENSUAL", tipo_plan = "M", fecha_vigencia_plan = hoy.AddDays(30), dias_disponibles_plan = "",
                    bits_replica = "1", tipo_Corte_Fact = "" };
                ctx.GetTable<gim_reservas>().InsertOnSubmit(r);
                ctx.SubmitChanges();
                // Attendance starts at 7:05 and no end is set. The report is expected to derive
                // the delay as 7:05 minus 7:00, which is 5, and to call the class in progress.
                ctx.ClassAttendance.InsertOnSubmit(new ClassAttendance { cdgimnasio = 1, cdreserva = r.cdreserva, cdclase = c.cdclase, cdhorario_clase = h.cdhorario_clase,
                    inicioAtencion = hoy.AddHours(7).AddMinutes(5) });
                ctx.SubmitChanges();
                clase = c.cdclase;
            }

            // Zero and "0" in the options stand for no filter on that field. The dates limit the
            // report to today, written as yyyy-MM-dd.
            var opciones = new eClassesAttendance.options { nit = "0", idbranch = suc, employee = "0", idClass = 0, dateFrom = hoy.ToString("yyyy-MM-dd"), dateTo = hoy.ToString("yyyy-MM-dd") };
            var fila = new ClassAttendanceBll(1).getReportClassAttended(opciones, 1).Single();
            Assert.Equal(clase, fila.cdclase);
            Assert.Equal("Prueba Tablero", fila.nameClient);
            Assert.Equal(5, fila.timeDelay);
            Assert.Equal("En curso", fila.state);

            // Reads the class's bookings for gym 1. The attended booking should carry the client's
            // name and its state unchanged.
            var reserva = new HorariosClaseBll(1).GetAsistenciaHorario(clase, 1).Single();
            Assert.Equal("Prueba Tablero", reserva.nombreCliente);
            Assert.Equal("Asistio", reserva.estado);
        }
    }
}
