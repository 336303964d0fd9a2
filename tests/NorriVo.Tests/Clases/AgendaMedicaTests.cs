using System;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.Cliente;
using Solnotra.NorriVo.Cliente.CitaMedica;
using Solnotra.NorriVo.Medisoft.Citas;
using Xunit;

namespace NorriVo.Tests.Clases
{
    /// <summary>Medical module (job 4 of issue 14): the professional's agenda gives the free slots that staff and the member book.</summary>
    public class AgendaMedicaTests
    {
        /// <summary>The agenda as the agenda page's save writes it: one day, 05:00 to 06:00, every half hour, for employee 1000000001.</summary>
        static int AgendaDelDia(DateTime dia, string usuario)
        {
            var agendaBll = new AgendaBll(1);
            int id = agendaBll.insertarAgenda(new tblAgenda { timHoraInicial = new TimeSpan(5, 0, 0), timHoraFinal = new TimeSpan(6, 0, 0), intIntervalo = 30,
                datFechaInicialVigencia = dia, datFechaFinalVigencia = dia, bitLunes = true, bitMartes = true, bitMiercoles = true, bitJueves = true, bitViernes = true,
                bitSabado = true, bitDomingo = true, intEmpresa = 1, bitActivo = true, strUsuarioCreacion = usuario, datFechaCreacion = DateTime.Now });
            Assert.True(agendaBll.insertarAgendaProfesional(new tblAgendaProfesional { intFkAgenda = id, strIdentificacionEmpleado = "1000000001", intIdSucursal = 1, intEmpresa = 1,
                bitActivo = true, strUsuarioCreacion = usuario, datFechaCreacion = DateTime.Now }));
            return id;
        }

        /// <summary>The member of the identification signs in on the page: the gym's settings row (as the gym's creation saves it)
        /// and the member's user.</summary>
        static void SocioEntra(string cedula, string pagina)
        {
            string correo = "cita" + cedula + "@example.com";
            Assert.True(new UsuariosBll().Insert(new gim_usuarios { usu_documento = cedula, usu_usuario = correo, usu_contrasena = new CryptoMD5().GetMD5("Clave123"),
                usu_perfil = 2, nombre = "Ana", email = correo, estado = "Activo" }, 1));
            SesionEmpleado.Entrar(null, pagina);
            Assert.True(new RegistrarSesion().registrarInicioSesion_Cliente(1, 1, correo));
        }
        [Fact]
        public void TheProfessionalsAgendaGivesSlotsThatABookingTakes()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                string cedula = Datos.ClienteConPlan(out cdplusu);
                DateTime dia = DateTime.Today.AddDays(new Random().Next(1000, 3000));
                var sesion = SesionEmpleado.Crear();
                SesionEmpleado.Entrar(sesion, "/Medisoft/Citas/Agenda.aspx?id=1");
                Datos.Especialista();
                AgendaDelDia(dia, sesion.NombreUsuario);

                // The slots of the specialty (the value its list gives the calendar, which filters the agendas by it).
                SesionEmpleado.Entrar(sesion, "/Medisoft/Citas/AsignarCitas.aspx?id=1");
                string cinco = dia.ToString("yyyy-MM-dd") + "T05:00:00", cincoYMedia = dia.ToString("yyyy-MM-dd") + "T05:30:00";
                Assert.Contains(AsignarCitas.cargarCitasDisponibles("1", 1), s => s.start == cinco && s.profesorP == "1000000001" && s.strEstado == "Activo");
                string fecha = dia.ToString("yyyy-MM-dd");
                Assert.Equal("La cita se registró correctamente.", AsignarCitas.registrarCita("[{tipo:'1',idCliente:'" + cedula + "',idEspecialidad:'1',idProfesional:'1000000001',nombreProfesional:'Administrador NorriVo'," +
                    "idSucursal:'1',fechaCita:'" + fecha + "',horaInicial:'" + fecha + " 05:00:00',horaFinal:'" + fecha + " 05:30:00'}]"));
                var libres = AsignarCitas.cargarCitasDisponibles("1", 1);
                Assert.DoesNotContain(libres, s => s.start == cinco);
                Assert.Contains(libres, s => s.start == cincoYMedia);

                // The member, signed in, finds the half hour still free in the booking calendar.
                SocioEntra(cedula, "/Cliente/CitaMedica/ReservarCita.aspx?id=1");
                var calendario = Cliente_CitasMedicas_ReservarCita.cargarCalendario("1", DateTime.Today);
                Assert.Contains(calendario, s => Convert.ToDateTime(s.start) == dia.AddHours(5.5));
                Assert.DoesNotContain(calendario, s => Convert.ToDateTime(s.start) == dia.AddHours(5));
            });
        }

        [Fact]
        public void TheAgendaPageListsTheAgendaAndTheMembersCalendarGivesTheChosenProfessionalsSlots()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                string cedula = Datos.ClienteConPlan(out cdplusu);
                DateTime dia = DateTime.Today.AddDays(new Random().Next(3001, 5000));
                var sesion = SesionEmpleado.Crear();
                SesionEmpleado.Entrar(sesion, "/Medisoft/Citas/Agenda.aspx?id=1");
                Datos.Especialista();
                int id = AgendaDelDia(dia, sesion.NombreUsuario);

                // The agenda page lists it with its branch (the list read columns the agendas did not carry).
                var agenda = Agenda.consultarAgendaProfesional().Single(a => a.intPkAgenda == id);
                Assert.Equal("1000000001", agenda.strIdentificacionEmpleado);
                Assert.False(string.IsNullOrEmpty(agenda.suc_strNombre));

                // The member's booking page offers the slots of the professional he picks (they were filtered by specialty).
                SocioEntra(cedula, "/Cliente/ReservarCitaMedica.aspx?id=1");
                Assert.Contains(ReservarCitaMedica.cargarCalendario("1000000001", DateTime.Today), s => Convert.ToDateTime(s.start) == dia.AddHours(5));
            });
        }

        [Fact]
        public void TheSignUpsAppointmentStepOffersASpecialtyWhoseProfessionalDoesNotAttendHighRisk()
        {
            Aparte.Correr(() =>
            {
                // A physiotherapist (specialty 2) who does not attend high risk, registered on the agenda page, with an agenda.
                string cedula = "8" + new Random().Next(10000000, 99999999);
                using (var db = new AbstractEntityDataContext(1))
                {
                    db.gim_empleados.InsertOnSubmit(new gim_empleados { cdgimnasio = 1, emp_identifi = cedula, emp_nombre = "Fisio", emp_primer_apellido = "Prueba", emp_estado = true, emp_sucursal = 1, emp_modificado = 1, bits_replica = "" });
                    db.SubmitChanges();
                }
                var sesion = SesionEmpleado.Crear();
                SesionEmpleado.Entrar(sesion, "/Medisoft/Citas/Agenda.aspx?id=1");
                Assert.StartsWith("Exitoso", Agenda.guardarConfigEspecialidad("[{idEspecialidad:'2',idEmpleado:'" + cedula + "',nRegistro:'2',riesgo:'false',colorcitas:'#000000',firmaDigital:''}]"));
                var agendaBll = new AgendaBll(1);
                int id = agendaBll.insertarAgenda(new tblAgenda { timHoraInicial = new TimeSpan(5, 0, 0), timHoraFinal = new TimeSpan(6, 0, 0), intIntervalo = 30, datFechaInicialVigencia = DateTime.Today,
                    datFechaFinalVigencia = DateTime.Today.AddDays(10), bitLunes = true, bitMartes = true, bitMiercoles = true, bitJueves = true, bitViernes = true, bitSabado = true, bitDomingo = true,
                    intEmpresa = 1, bitActivo = true, strUsuarioCreacion = sesion.NombreUsuario, datFechaCreacion = DateTime.Now });
                Assert.True(agendaBll.insertarAgendaProfesional(new tblAgendaProfesional { intFkAgenda = id, strIdentificacionEmpleado = cedula, intIdSucursal = 1, intEmpresa = 1,
                    bitActivo = true, strUsuarioCreacion = sesion.NombreUsuario, datFechaCreacion = DateTime.Now }));

                // The appointment step lists the specialty for a member who may see every agenda (the gym does not restrict high risk).
                Assert.True(Cliente_CitasMedicas_ReservarCita.obtenerSiTieneCitasDisponibles(1, 1, "2", true));
            });
        }

        [Fact]
        public void TheMedicalAgendaListsTheProfessionalsAndTheirColours()
        {
            Aparte.Correr(() =>
            {
                var sesion = SesionEmpleado.Crear();
                SesionEmpleado.Entrar(sesion, "/Medisoft/Citas/Agenda.aspx?id=1");
                new EspecialidadesBll(1).listarEspecialidades(1); // the gym's specialties, which the agenda page's list writes the first time
                Datos.Especialista();
                SesionEmpleado.Entrar(sesion, "/Medisoft/Citas/AgendaMedica.aspx?id=1");
                var profesional = AgendaMedica.cargarColores("", "", "").Single(p => p.emp_identifi == "1000000001");
                Assert.Equal(1, profesional.intEmpresa);
            });
        }
    }
}
