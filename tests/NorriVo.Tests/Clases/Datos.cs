using System;
using System.Globalization;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.Empleado.Administracion;
using Xunit;

namespace NorriVo.Tests.Clases
{
    /// <summary>The data the booking tests begin on, made in the test: a class with its timetable as the staff pages
    /// save them, and a client of gym 1 holding plan 1 (a row as the billing page's sale leaves it).</summary>
    public static class Datos
    {
        /// <summary>Saves a class of branch 1 (cdclase) and its timetable (07:00-08:00 unless given) on the weekday of <paramref name="dia"/>, taught by
        /// employee 1 (the cdempleado the page's teacher lists give); returns the timetable id.</summary>
        public static int ClaseConHorario(DateTime dia, out int cdclase, string nombre = null, string desde = "07:00", string hasta = "08:00")
        {
            var sesion = SesionEmpleado.Crear();
            SesionEmpleado.Entrar(sesion, "/Empleado/Administracion/Clases.aspx?id=1");
            nombre = nombre ?? "Clase " + new Random().Next(1, 999999);
            Assert.True(Empleado_Clases.GuardarClase("[{txt_Nombre:'" + nombre + "',txt_PuntosMin:'0',txt_IntensidadAlta:'Alta',txt_IntensidadMedia:'Media',txt_IntensidadBaja:'Baja'," +
                "txt_Penalidad:'0',txt_CupoMax:'20',txt_Anticipacion:'4320',txt_AnticipacionFinaliza:'0',txt_TiempoCancelar:'60',ddl_EstadoClase:'1',ddl_TipoClase:'1',txtUbicacionesFilas:'',txtCoumnas:''}]"));
            cdclase = Convert.ToInt32(Empleado_Clases.cargarInforme(1).Single(c => c.nombre == nombre).cdclase);

            SesionEmpleado.Entrar(sesion, "/Empleado/Administracion/HorarioClase.aspx?cdclase=" + cdclase + "&id=1");
            HttpContext.Current.Session["cdclases"] = cdclase.ToString();
            string diaSemana = new CultureInfo("es-ES").DateTimeFormat.GetDayName(dia.DayOfWeek);
            diaSemana = char.ToUpper(diaSemana[0]) + diaSemana.Substring(1); // as the timetable page's day labels give it
            Assert.True(Empleado_HorarioClase.GuardarHorario("[{getfechainicio:'" + DateTime.Today.ToShortDateString() + "',getfechafin:'" + DateTime.Today.AddMonths(1).ToShortDateString() +
                "',gethorainicio:'" + desde + "',gethorafin:'" + hasta + "',getchek:'" + diaSemana + "',getprofesores:'1',getcdHorario:''}]"));
            return Convert.ToInt32(Empleado_HorarioClase.cargarInforme(cdclase).Single().cdhorario_clase);
        }

        /// <summary>Employee 1000000001 as a professional of specialty 1, as the agenda page's script posts it (a second call finds it
        /// already given); needs a staff request (SesionEmpleado.Entrar).</summary>
        public static void Especialista()
        {
            string respuesta = Solnotra.NorriVo.Medisoft.Citas.Agenda.guardarConfigEspecialidad("[{idEspecialidad:'1',idEmpleado:'1000000001',nRegistro:'1',riesgo:'true',colorcitas:'#000000',firmaDigital:''}]");
            Assert.True(respuesta.StartsWith("Exitoso") || respuesta.EndsWith("ya tiene asignada una profesión"), respuesta);
        }

        /// <summary>A client of gym 1 with plan 1 current for a month, ten tickets left (cdplusu); returns the identification.</summary>
        public static string ClienteConPlan(out int cdplusu)
        {
            string cedula = "7" + new Random().Next(10000000, 99999999);
            using (var db = new AbstractEntityDataContext(1))
            {
                db.gim_clientes.InsertOnSubmit(new gim_clientes { cdgimnasio = 1, cli_identifi = cedula, cli_nombres = "Ana", cli_primer_apellido = "Prueba", cli_segundo_apellido = "", cli_mail = "ana@example.com",
                    cli_sin_huella = false, cli_recordar = false, cli_modificado = 1, bits_replica = "", cli_bitRetired = false, TypePersonID = 1, TaxSystemID = 1 });
                var plan = new gim_planes_usuario { cdgimnasio = 1, plusu_numero_fact = new Random().Next(1, 999999), plusu_identifi_cliente = cedula,
                    plusu_usuario = "1000000001", plusu_sucursal = 1, plusu_modificado = 1, plusu_fkdia_codigo = 1, bits_replica = "", plusu_codigo_plan = 1,
                    plusu_fecha_compra = DateTime.Today.AddDays(-1), plusu_fecha_inicio = DateTime.Today.AddDays(-1), plusu_intfkSucursalPlan = 1, plusu_fecha_vcto = DateTime.Today.AddMonths(1), plusu_est_anulada = false, plusu_avisado = false,
                    plusu_intcantidadtotaltiquetes = 10, plusu_puntosdisponibles = 0 };
                db.gim_planes_usuario.InsertOnSubmit(plan);
                db.SubmitChanges();
                cdplusu = plan.cdplusu;
            }
            return cedula;
        }
    }
}
