/*
 * Checks two paths of a client's training routine through the pages' static methods, each test
 * body run inside Aparte.Correr. The first test inserts an exercise row directly. It then saves a
 * routine that uses that exercise through the trainer page's GuardarRutina, with a body shaped
 * like the page script's request. Finally it signs in as the member and expects the plan page's
 * CargarInformacionRutina to return that exercise with its repetitions and type. The second test
 * inserts a routine for one member and opens the download page and two contract pages under that
 * member's session and another member's. It expects the routine back only when the owner is the
 * signed-in member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.Cliente.PlanEntrenamiento;
using Solnotra.NorriVo.Empleado.Entrenador;
using Xunit;

namespace NorriVo.Tests.Clases
{
    /// <summary>Trainers (job 3 of issue 14): a routine's exercises saved by the trainer and shown in the member's training plan.</summary>
    public class EjerciciosRutinaTests
    {
        [Fact]
        public void TheRoutinesExercisesShowInTheMembersTrainingPlan()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                // The exercise's name carries the client's number, so the lookup by name further
                // down matches one row even when earlier runs left other exercises. cdplusu is
                // filled but never read here.
                string cedula = Datos.ClienteConPlan(out cdplusu), nombre = "Sentadilla " + cedula;
                int ejercicio;
                using (var db = new AbstractEntityDataContext(1))
                {
                    var fila = new tblEjercicios { strDescripcion = nombre, intEmpresa = 1, bitActivo = true, strUsuarioCreacion = "prueba", datFechaCreacion = DateTime.Now, strTipoEjercicio = "Fuerza" };
                    db.tblEjercicios.InsertOnSubmit(fila);
                    db.SubmitChanges();
                    // The key is read only after SubmitChanges has assigned it, and it becomes the
                    // IdEjercicio of the posted routine.
                    ejercicio = fila.intPkEjercicio;
                }
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Entrenador/AsignacionRutina.aspx?id=1");
                // The request body as the page's script posts it, read as Mono's page-method handler reads it (arrays come as ArrayList).
                var cuerpo = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>("{\"json\":{\"Id\":0,\"Descripcion\":\"Fuerza " + cedula + "\",\"Ciclo\":\"Semanal\",\"DiasRutina\":3,\"Activo\":true,\"TipoRutina\":1," +
                    "\"Comentarios\":\"\",\"SolicitaMedicion\":false,\"Medicion\":0,\"Vigencia\":\"" + DateTime.Today.AddMonths(1).ToShortDateString() + "\",\"Objetivos\":[]," +
                    "\"Ejercicios\":[{\"NombreTipoEjercicio\":\"Fuerza\",\"IdEjercicio\":" + ejercicio + ",\"Dia\":1,\"Secuencia\":1,\"Series\":3,\"Repeticiones\":12}]}}");
                // GuardarRutina receives only the inner "json" object, the client's number and 0.
                // Its result is read by reflection for "id" and "mensaje".
                dynamic guardada = Empleado_Entrenador_AsignacionRutina.GuardarRutina(cuerpo["json"], cedula, 0);
                // The page's own message is the assertion text, so a refused save shows its
                // reason.
                Assert.True((int)guardada.GetType().GetProperty("id").GetValue(guardada, null) > 0, (string)guardada.GetType().GetProperty("mensaje").GetValue(guardada, null));
                int rutina = (int)guardada.GetType().GetProperty("id").GetValue(guardada, null);

                // The mail is unique to this client's number, and the password is stored as its
                // MD5 hash.
                string correo = "plan" + cedula + "@example.com";
                Assert.True(new UsuariosBll().Insert(new gim_usuarios { usu_documento = cedula, usu_usuario = correo, usu_contrasena = new CryptoMD5().GetMD5("Clave123"),
                    usu_perfil = 2, nombre = "Ana", email = correo, estado = "Activo" }, 1));
                // The member's plan page is entered with no employee session, then
                // registrarInicioSesion_Cliente signs the member in with that mail before the plan
                // is read.
                SesionEmpleado.Entrar(null, "/Cliente/PlanEntrenamiento/PlanEntrenamiento.aspx?id=1");
                Assert.True(new RegistrarSesion().registrarInicioSesion_Cliente(1, 1, correo));
                var plan = JObject.FromObject(Cliente_PlanEntrenamiento_PlanEntrenamiento.CargarInformacionRutina(rutina));
                // The plan is searched at any depth for the row with this exercise's name; Single
                // fails if it is missing or appears twice.
                var fila2 = plan.Descendants().OfType<JObject>().Single(o => (string)o["nombreEjercicio"] == nombre);
                // 12 and "Fuerza" are the Repeticiones and NombreTipoEjercicio posted above, so
                // both must survive the save and the read.
                Assert.Equal(12, (int)fila2["intRepeticiones"]);
                Assert.Equal("Fuerza", (string)fila2["nombreTipoEjercicio"]);
            });
        }

        [Fact]
        public void TheRoutineOfTheMailsDownloadLinkIsGivenToItsMemberOnly()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                string cedula = Datos.ClienteConPlan(out cdplusu), otro = Datos.ClienteConPlan(out cdplusu);
                // The routine row is inserted directly, and its intPKRutina, set by SubmitChanges,
                // is what Abrir asks for.
                var rutina = new tblRutinasClientes { strIdentificacionCliente = cedula, strDescripcion = "Fuerza " + cedula, intDiasRutina = 3, bitActivo = true, intEmpresa = 1,
                    datVigencia = DateTime.Today.AddMonths(1), strCiclo = "Semanal", intTipoRutina = 1 };
                using (var db = new AbstractEntityDataContext(1))
                {
                    db.tblRutinasClientes.InsertOnSubmit(rutina); // as the trainer's page saves it
                    db.SubmitChanges();
                }
                // Pages opened by a signed-in member, one browser session each (the mail's link: descargaEntrenamiento.aspx?id=&cli=), and the routine its page method gives.
                System.Web.SessionState.IHttpSessionState sesion = null;
                // Abrir builds a request for the page, keeps the held session while the same
                // member continues, and writes that member into it. It then runs T's Page_Load and
                // returns whatever the download page's CargarInformacionRutina gives for this
                // routine, whatever T is.
                object Abrir<T>(string socio, string ruta, string consulta) where T : System.Web.UI.Page, new()
                {
                    var contexto = Aparte.Pedido(ruta, consulta);
                    // On the first call sesion is null and is taken from the new context; it is
                    // taken again only when the member changes.
                    if (sesion == null || ((NorriVo.Core.Session.ObjSession)sesion["Cliente"]).IdentificacionUsuario != socio)
                        sesion = System.Web.SessionState.SessionStateUtility.GetHttpSessionStateFromContext(contexto);
                    // The context's own session is removed before the held one is added, so the
                    // page sees the member's one browser session.
                    System.Web.SessionState.SessionStateUtility.RemoveHttpSessionStateFromContext(contexto);
                    System.Web.SessionState.SessionStateUtility.AddHttpSessionStateToContext(contexto, sesion);
                    sesion["Cliente"] = new NorriVo.Core.Session.ObjSession { cdgimnasio = 1, IdentificacionUsuario = socio };
                    Integraciones.Pagina.Pulsar(Integraciones.Pagina.Crear<T>(contexto), "Page_Load");
                    return Cliente_PlanEntrenamiento_DescargaEntrenamiento.CargarInformacionRutina(rutina.intPKRutina);
                }
                const string descarga = "/Cliente/PlanEntrenamiento/descargaEntrenamiento.aspx";
                // The owner with its own number in cli gets the routine.
                Assert.NotNull(Abrir<Cliente_PlanEntrenamiento_DescargaEntrenamiento>(cedula, descarga, "id=1&cli=" + cedula));
                Assert.Null(Abrir<Cliente_PlanEntrenamiento_DescargaEntrenamiento>(otro, descarga, "id=1&cli=" + otro));
                // Another member who puts the owner's number in cli gets nothing either.
                Assert.Null(Abrir<Cliente_PlanEntrenamiento_DescargaEntrenamiento>(otro, descarga, "id=1&cli=" + cedula));
                // the contract pages' links (?id=&cli=&idC=) keep the client in the same session
                Assert.Null(Abrir<Solnotra.NorriVo.Cliente.DescargaContratos.Cliente_DescargaContratos_Contrato>(otro, "/Cliente/DescargaContratos/Contrato.aspx", "id=1&cli=" + cedula + "&idC=1&T=Contrato"));
                // Both contract pages are opened in that other member's same session with the
                // owner in cli, and the routine is still not given after their Page_Load.
                Assert.Null(Abrir<Solnotra.NorriVo.Cliente.DescargaContratos.Cliente_DescargaContratos_ContratoPlan>(otro, "/Cliente/DescargaContratos/ContratoPlan.aspx", "id=1&cli=" + cedula + "&idC=1&T=Contrato"));
            });
        }
    }
}
