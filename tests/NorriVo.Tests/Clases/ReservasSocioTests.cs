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
                DateTime dia = DateTime.Today.AddDays(2);
                int cdclase, cdplusu;
                int horario = Datos.ClaseConHorario(dia, out cdclase);
                string cedula = Datos.ClienteConPlan(out cdplusu), correo = "socio" + cedula + "@example.com";
                // The member's user, as online sign-up saves it, and the session that the members' sign-in stores.
                Assert.True(new UsuariosBll().Insert(new gim_usuarios { usu_documento = cedula, usu_usuario = correo, usu_contrasena = new CryptoMD5().GetMD5("Clave123"),
                    usu_perfil = 2, nombre = "Ana", email = correo, estado = "Activo" }, 1));
                SesionEmpleado.Entrar(null, "/Cliente/ClasesGrupales/Reservar.aspx?id=1");
                Assert.True(new RegistrarSesion().registrarInicioSesion_Cliente(1, 1, correo));

                Assert.Contains(Cliente_Mis_Reservas_Reservar.CargarClases(1), c => c.Value == cdclase.ToString());
                var sesion = Cliente_Mis_Reservas_Reservar.GetEvens(cdclase, dia.Month, dia.Year, 1).Single(e => e.cdhorario_clase == horario);
                Assert.Equal(dia.ToString("yyyy-MM-dd") + " 07:00", sesion.start);
                Assert.StartsWith("ReservaInsert.aspx?cdHorario_clase=" + horario + "&", sesion.url);

                var plan = new ClientesBll(1).GetActivePlansByClient(cedula, 1).Single();
                Assert.Equal(cdplusu.ToString(), plan.IdPlan);
                Assert.Equal("Factura", plan.PlanType);
            });
        }
    }
}
