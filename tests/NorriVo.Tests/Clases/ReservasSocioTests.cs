/*
 * Checks the members' side of group class bookings against data seeded through Datos, with each
 * test run inside Aparte.Correr. Both tests build a class with a timetable two days ahead and a
 * client with a plan. The first follows a signed-in member from the class list to the calendar
 * event of the session and to the plan the booking would take. The second saves a booking straight
 * into the table, then runs both receipt pages through a faked request to show that the holder's
 * name appears only for that holder.
 */
using System;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.Cliente.ClasesGrupales;
using Xunit;

namespace NorriVo.Tests.Clases
{
    /// <summary>Bookings from the members' pages (job 2 of issue 14): a signed-in member finds the class that staff configured,
    /// the session to book and the plan the booking takes.</summary>
    public class ReservasSocioTests
    {
        [Fact]
        public void MemberFindsTheStaffClassSessionAndThePlanToBookIt()
        {
            Aparte.Correr(() =>
            {
                // GetEvens is asked for this date's own month and year, so the session is still
                // found when two days ahead falls in the next month.
                DateTime dia = DateTime.Today.AddDays(2);
                int cdclase, cdplusu;
                int horario = Datos.ClaseConHorario(dia, out cdclase);
                string cedula = Datos.ClienteConPlan(out cdplusu), correo = "socio" + cedula + "@example.com";
                // The member's user, as online sign-up saves it, and the session that the members' sign-in stores.
                Assert.True(new UsuariosBll().Insert(new gim_usuarios { usu_documento = cedula, usu_usuario = correo, usu_contrasena = new CryptoMD5().GetMD5("Clave123"),
                    usu_perfil = 2, nombre = "Ana", email = correo, estado = "Activo" }, 1));
                // The request to the booking page is opened before the sign-in, so the session
                // that the sign-in stores lands in this request.
                SesionEmpleado.Entrar(null, "/Cliente/ClasesGrupales/Reservar.aspx?id=1");
                // Sign-in goes by the email just saved as usu_usuario, so it needs the user row
                // inserted above.
                Assert.True(new RegistrarSesion().registrarInicioSesion_Cliente(1, 1, correo));

                // The list holds the class id as text in Value, so the id is compared as a string.
                Assert.Contains(Cliente_Mis_Reservas_Reservar.CargarClases(1), c => c.Value == cdclase.ToString());
                // Single fails if the seeded session is missing from the month's events or appears
                // twice.
                var sesion = Cliente_Mis_Reservas_Reservar.GetEvens(cdclase, dia.Month, dia.Year, 1).Single(e => e.cdhorario_clase == horario);
                // The 07:00 start is the hour of the seeded timetable, the same hour the receipt
                // test sets with dia.AddHours(7).
                Assert.Equal(dia.ToString("yyyy-MM-dd") + " 07:00", sesion.start);
                // Only the prefix up to the first & is checked: the insert page, with the
                // timetable id as its first query value.
                Assert.StartsWith("ReservaInsert.aspx?cdHorario_clase=" + horario + "&", sesion.url);

                // The seeded client has exactly one active plan, and its IdPlan is the cdplusu id
                // held as text.
                var plan = new ClientesBll(1).GetActivePlansByClient(cedula, 1).Single();
                Assert.Equal(cdplusu.ToString(), plan.IdPlan);
                Assert.Equal("Factura", plan.PlanType);
            });
        }

        [Fact]
        public void TheBookingsReceiptShowsOnlyToItsMember()
        {
            Aparte.Correr(() =>
            {
                DateTime dia = DateTime.Today.AddDays(2);
                int cdclase, cdplusu;
                int horario = Datos.ClaseConHorario(dia, out cdclase);
                // The second call overwrites cdplusu, which this test never reads.
                string cedula = Datos.ClienteConPlan(out cdplusu), otro = Datos.ClienteConPlan(out cdplusu);
                var reserva = new gim_reservas { cdgimnasio = 1, IdentificacionCliente = cedula, cdclase = cdclase, cdhorario_clase = horario, cdsucursal = 1, fecha_clase = dia.AddHours(7),
                    intensidad = "Media", estado = "Reservada", fecha_ultima_reserva = DateTime.Today, observaciones_cancela = "", fecha_maxima_cancelacion = dia, descripcion_plan = "MENSUAL",
                    tipo_plan = "M", fecha_vigencia_plan = dia.AddDays(30), dias_disponibles_plan = "", bits_replica = "1", tipo_Corte_Fact = "Factura" };
                using (var ctx = new AbstractEntityDataContext())
                {
                    ctx.GetTable<gim_reservas>().InsertOnSubmit(reserva); // the booking as the booking page saves it
                    // After SubmitChanges, reserva.cdreserva holds the generated id, which Recibo
                    // then puts into the query string.
                    ctx.SubmitChanges();
                }
                // The receipt pages (group classes' and "Mis reservas"') opened with the booking's id by a signed-in member: the name they show.
                string Recibo<T>(string ruta, string socio) where T : System.Web.UI.Page, new()
                {
                    // Each call opens a fresh request carrying the booking id and gym 1, then
                    // places a member session naming the given identification.
                    var contexto = Aparte.Pedido(ruta, "id=1&IdReserva=" + reserva.cdreserva);
                    contexto.Session["Cliente"] = new NorriVo.Core.Session.ObjSession { cdgimnasio = 1, IdentificacionUsuario = socio };
                    var pagina = Integraciones.Pagina.Crear<T>(contexto);
                    Integraciones.Pagina.Controles(pagina);
                    Integraciones.Pagina.Pulsar(pagina, "Page_Load");
                    // Label_Nombre is a non-public field of the page, so reflection reads the text
                    // that Page_Load left in it.
                    return ((System.Web.UI.ITextControl)typeof(T).GetField("Label_Nombre", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(pagina)).Text;
                }
                // The trailing space is part of the name the holder is shown; any other member
                // gets an empty label.
                Assert.Equal("Ana Prueba ", Recibo<Cliente_ClasesGrupales_ReservaConfirmacion>("/Cliente/ClasesGrupales/ReservaConfirmacion.aspx", cedula));
                Assert.Equal("", Recibo<Cliente_ClasesGrupales_ReservaConfirmacion>("/Cliente/ClasesGrupales/ReservaConfirmacion.aspx", otro));
                Assert.Equal("Ana Prueba ", Recibo<Solnotra.NorriVo.Cliente.ReservaConfirmacion>("/Cliente/ReservaConfirmacion.aspx", cedula));
                Assert.Equal("", Recibo<Solnotra.NorriVo.Cliente.ReservaConfirmacion>("/Cliente/ReservaConfirmacion.aspx", otro));
            });
        }
    }
}
