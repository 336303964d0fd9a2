/*
 * Drives the site's mail, SMS, password-reset and person look-up code through its static page
 * methods and business classes, then reads back what the outside services received: Correo polls
 * the mail folder for a message naming an address, and CodigoDelSms reads the SMS file line for a
 * mobile. Mail and SMS tests call ServidorDelGimnasio first, because it saves the gym 1 mail and
 * SMS settings and the branch country that the sends use. Cliente adds a fresh client with a
 * random document, and by default a user with a known password, so tests don't share mailboxes or
 * mobiles. PagosTests reuses ServidorDelGimnasio, Cliente and Correo.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using Solnotra.NorriVo.AppCode.ModuloClientes.ClasesGenericas;
using Solnotra.NorriVo.Autoregistro;
using Solnotra.NorriVo.Cliente.Principal;
using Xunit;

namespace NorriVo.Tests.ServiciosExternos
{
    /// <summary>Mail and SMS the site sends reach the stand-ins (stubs/ServiciosExternos: the mail catcher keeps each message in
    /// /tmp/norrivo/correo/new, the SMS stand-in each message in /tmp/norrivo/servicios/sms.jsonl), and the person service
    /// answers from what it keeps.</summary>
    public class NotificacionesTests
    {
        /// <summary>The gym's mail and SMS settings as the staff's mail server page saves them, at the mail catcher and the SMS
        /// stand-in (platform 1, country code 57), and the branch's country as the branch page saves it.</summary>
        internal static void ServidorDelGimnasio()
        {
            // The settings are saved under a staff sign-in, as the mail server page would save
            // them. The context that Entrar returns is not kept.
            SesionEmpleado.Entrar(SesionEmpleado.Crear());
            new ServidorCorreoBll(1).saveInfoMailServer(new eServidorCorreo { cdgimnasio = 1, sc_ServidorSMTP = "127.0.0.1", sc_Puerto = 25,
                sc_Usuario = "norrivo@localhost", sc_Password = "norrivo", sc_ModCom_confenv_SMS_login = "norrivo", sc_ModCom_confenv_SMS_pwd = "norrivo",
                sc_ModCom_confenv_SMS_codigopais = 57, sc_txtRemitente = "NorriVo", int_codigoPFM = 1 });
            // A separate context writes the branch row directly. It is disposed right after
            // SubmitChanges.
            using (var ctx = new AbstractEntityDataContext())
            {
                // Single throws unless the seed holds exactly one branch 1 of gym 1. The branch
                // country is set to the same 57 as the SMS code above.
                ctx.gim_sucursales.Single(s => s.cdgimnasio == 1 && s.suc_intpkIdentificacion == 1).suc_Pais = 57;
                // Nothing reaches the database until SubmitChanges. Running this helper again
                // rewrites the same values, so repeating it changes nothing.
                ctx.SubmitChanges();
            }
        }

        /// <summary>The message the mail catcher kept for the address (waits a little: the catcher writes it as it arrives).</summary>
        internal static string Correo(string para)
        {
            // Polls at most 50 times with 100 ms between tries, about 5 seconds in all, before
            // giving up.
            for (int i = 0; i < 50; i++)
            {
                // A new DirectoryInfo on each pass means Exists is read fresh. The folder may
                // appear only after the first mail arrives.
                var dir = new DirectoryInfo("/tmp/norrivo/correo/new");
                // Every file is read, and the first one whose text holds the address anywhere, in
                // the headers or the body, is taken. If several messages name the same address,
                // any one of them may come back. This is why each test mails its own random
                // address.
                var m = dir.Exists ? dir.GetFiles().Select(f => File.ReadAllText(f.FullName)).FirstOrDefault(t => t.Contains(para)) : null;
                // Returns as soon as a message is found, so most calls wait much less than the
                // full 5 seconds.
                if (m != null) return m;
                Thread.Sleep(100);
            }
            // Returns an empty string when nothing arrives, so a caller's Contains assertion fails
            // instead of throwing. CodigoDelCorreo throws instead: IndexOf gives -1, so
            // Substring(1) runs on an empty string.
            return "";
        }

        /// <summary>The code the validation mail to the address carries (its body is base64).</summary>
        internal static int CodigoDelCorreo(string para)
        {
            // Reuses the polling above, so the code is read only once the validation mail has been
            // written.
            string mensaje = Correo(para);
            // The body is everything after the first blank line ("\n\n") that ends the headers,
            // decoded as one base64 block. FromBase64String skips line breaks, so a wrapped body
            // still decodes.
            string cuerpo = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(mensaje.Substring(mensaje.IndexOf("\n\n") + 2)));
            // Takes the first run of six digits in the body. With no match, Value is "" and
            // int.Parse throws, which fails the test.
            return int.Parse(System.Text.RegularExpressions.Regex.Match(cuerpo, @"\d{6}").Value);
        }

        /// <summary>The code of the validation SMS that the SMS stand-in kept for the mobile.</summary>
        internal static int CodigoDelSms(string celular)
        {
            // Single needs exactly one line holding the quoted "57" plus the mobile; a second SMS
            // to that mobile throws. For example, document 61234567 gives mobile 3612345670 in the
            // shop test, and the search is for "573612345670" in quotes.
            string sms = File.ReadAllLines("/tmp/norrivo/servicios/sms.jsonl").Single(l => l.Contains("\"57" + celular + "\""));
            // Group 1 holds the six digits that follow "#: " in the message text.
            return int.Parse(System.Text.RegularExpressions.Regex.Match(sms, @"#: (\d{6})").Groups[1].Value);
        }

        /// <summary>
        /// Adds a gym 1 client whose document is a random eight-digit number and whose mail is
        /// "socio" plus that document, and returns the document. With conUsuario it also adds a
        /// user whose login and mail are that address and whose password is the MD5 of "Clave123".
        /// The reset tests compare against that hash.
        /// </summary>
        internal static string Cliente(out string correo, bool conUsuario = true)
        {
            // Next excludes its upper bound, so documents run from 60000000 to 69999998. Tests
            // that need someone who is not yet a client use the 70000000 range instead.
            string id = new Random().Next(60000000, 69999999).ToString();
            correo = "socio" + id + "@example.com";
            using (var ctx = new AbstractEntityDataContext())
            {
                ctx.gim_clientes.InsertOnSubmit(new gim_clientes { cdgimnasio = 1, cli_identifi = id, cli_identifiString = id, cli_nombres = "Ana", cli_primer_apellido = "Paz", TypePersonID = 1, TaxSystemID = 1,
                    cli_fecha_ingreso = DateTime.Now, cli_mail = correo, bits_replica = "111111111111111111111111111111" });
                // The client is saved before the user below is added, so the user is created for a
                // client row that already exists.
                ctx.SubmitChanges();
            }
            // The sign-up test passes false, so the client has no account and the sign-in pages
            // have one to create.
            if (conUsuario)
                new UsuariosBll().Insert(new gim_usuarios { usu_documento = id, usu_usuario = correo, usu_contrasena = new CryptoMD5().GetMD5("Clave123"),
                    usu_perfil = 2, nombre = "Ana", email = correo, estado = "Activo" }, 1);
            return id;
        }

        [Fact]
        public void MemberSignUpMailsTheAccountLinkOnTheSitesAddress()
        {
            Aparte.Correr(() =>
            {
                ServidorDelGimnasio();
                // A client without an account asks for one on the member's and on the shop's sign-in page, under another host name.
                foreach (Func<string, string> validar in new Func<string, string>[] { id => Cliente_Principal_IniciaSessionp.ValidarRegistro(id, 1),
                    id => Solnotra.NorriVo.Autoregistro.ShopIniciodeSesion.ValidarRegistro(id, 1) })
                {
                    // Each pass makes a new client and address, so Correo cannot match the first
                    // page's mail while checking the second.
                    string id = Cliente(out string correo, false);
                    // The request comes in under a different host. The assertion below builds its
                    // expected link from AppSettings["path"], so a link taken from the request
                    // host would fail.
                    System.Web.HttpContext.Current = new System.Web.HttpContext(new System.Web.HttpRequest("IniciaSession.aspx", "http://otro.example/Cliente/Principal/IniciaSession.aspx", "id=1"), new System.Web.HttpResponse(TextWriter.Null));
                    // Only the start of the page's answer is checked.
                    Assert.StartsWith("Hemos enviado un e-mail", validar(id));
                    // The link sits inside the base64 body, so it is decoded the same way as in
                    // CodigoDelCorreo before the search.
                    string mensaje = Correo(correo);
                    // The expected prefix joins the configured path and "Cliente" with two
                    // slashes, exactly as the expected text is written here.
                    Assert.Contains("href='" + System.Configuration.ConfigurationManager.AppSettings["path"] + "//Cliente/Principal/IniciaSession.aspx?IdRegistro=",
                        System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(mensaje.Substring(mensaje.IndexOf("\n\n") + 2))));
                }
            });
        }

        [Fact]
        public void PasswordRecoveryMailsTheMemberThroughTheGymsMailServer()
        {
            Aparte.Correr(() =>
            {
                ServidorDelGimnasio();
                // Cliente creates the user as well, so a recovery has an account to work on.
                string id = Cliente(out string correo);
                // Asked of the site under another host name: the mailed link is on the site's configured address all the same.
                System.Web.HttpContext.Current = new System.Web.HttpContext(new System.Web.HttpRequest("IniciaSession.aspx", "http://otro.example/Cliente/Principal/IniciaSession.aspx", "id=1"), new System.Web.HttpResponse(TextWriter.Null));
                // Arguments are the document, the address and gym 1.
                Assert.StartsWith("Hemos enviado un e-mail", Cliente_Principal_IniciaSessionp.RecuperarContrasena(id, correo, 1));
                string mensaje = Correo(correo);
                // The recipient header proves the message went to the member's own address.
                Assert.Contains("To: " + correo, mensaje);
                // This search runs on the raw message, without decoding, so the link must appear
                // as plain text in it. The link ends with the member's document after IdUsuario=.
                Assert.Contains("href='" + System.Configuration.ConfigurationManager.AppSettings["path"] + "/Cliente/Principal/RecuperaPasswordCliente.aspx?IdUsuario=" + id, mensaje);
            });
        }

        /// <summary>A reset page of a recovery link (its query): the new password typed in both its fields, then "Guardar".</summary>
        internal static void Restablecer(System.Web.UI.Page pagina, string consulta, string clave)
        {
            // SetContext is a non-public Page method, called through reflection. It binds the page
            // to the request that Aparte.Pedido makes with the link's query, as if the mailed link
            // had been opened.
            typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(pagina, new object[] { Aparte.Pedido("/Cliente/Principal/RecuperaPasswordCliente.aspx", consulta) });
            // DeclaredOnly limits the search to the control fields that the page class itself
            // declares. Every TextBox gets the new password, so both password fields match. Every
            // other control gets a new default instance, so the handler finds no null field.
            foreach (var campo in pagina.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(c => typeof(System.Web.UI.Control).IsAssignableFrom(c.FieldType)))
                campo.SetValue(pagina, campo.FieldType == typeof(TextBox) ? new TextBox { Text = clave } : Activator.CreateInstance(campo.FieldType));
            // Runs the Guardar handler with the page as sender and empty event arguments, as a
            // postback would.
            pagina.GetType().GetMethod("btnGuardar_Click", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pagina, new object[] { pagina, EventArgs.Empty });
        }

        /// <summary>The query of the recovery link mailed to the member's address, after asking for it on the sign-in page.</summary>
        private static string Enlace(string id, string correo)
        {
            // Sets up the sign-in page request before the recovery call below, which runs within
            // it.
            Aparte.Pedido("/Cliente/Principal/IniciaSessionp.aspx", "id=1");
            Cliente_Principal_IniciaSessionp.RecuperarContrasena(id, correo, 1);
            // Captures the query between "RecuperaPasswordCliente.aspx?" and the closing quote of
            // the href. For example, "…aspx?IdUsuario=61234567&token=…'" gives
            // "IdUsuario=61234567&token=…".
            return System.Text.RegularExpressions.Regex.Match(Correo(correo), @"RecuperaPasswordCliente\.aspx\?([^']+)'").Groups[1].Value;
        }

        [Fact]
        public void PasswordResetTakesTheMailedLinkWhole()
        {
            Aparte.Correr(() =>
            {
                ServidorDelGimnasio();
                // consulta is the whole mailed query, taken after a real recovery request for this
                // client.
                string id = Cliente(out string correo), consulta = Enlace(id, correo);
                // The record's id and the document without the rest of the link change nothing; the link as mailed does.
                Restablecer(new Cliente_Principal_RecuperaPasswordCliente(), System.Text.RegularExpressions.Regex.Replace(consulta, "&token=[^&]*", ""), "Otra123");
                // The token-less attempt must leave the stored hash as the "Clave123" hash that
                // Cliente wrote.
                Assert.Equal(new CryptoMD5().GetMD5("Clave123"), new UsuariosBll().GetUsuarioByIdentificacion(id).usu_contrasena);
                // The same page with the full query must take the new password.
                Restablecer(new Cliente_Principal_RecuperaPasswordCliente(), consulta, "Nueva123");
                // Re-reads the user through the business class, so the hash comes from the
                // database after the save.
                Assert.Equal(new CryptoMD5().GetMD5("Nueva123"), new UsuariosBll().GetUsuarioByIdentificacion(id).usu_contrasena);
            });
        }

        [Fact]
        public void OtherResetPagesTakeTheMailedLinkWholeToo()
        {
            Aparte.Correr(() =>
            {
                ServidorDelGimnasio();
                // The regex removes "&token=" and its value only when an ampersand comes before
                // it. Here the token follows IdUsuario, as in the mailed link. One token-less
                // query serves both pages below.
                string id = Cliente(out string correo), consulta = Enlace(id, correo), sinToken = System.Text.RegularExpressions.Regex.Replace(consulta, "&token=[^&]*", "");
                // Gym 20's reset page and the start page's one.
                Restablecer(new Cliente_Principal_RecuperarPasswordCliente(), sinToken, "Otra123");
                // The start page's reset page gets the same token-less query and must refuse it
                // too.
                Restablecer(new Solnotra.NorriVo.RecuperarPassword(), sinToken, "Otra123");
                // After both token-less attempts the password must still be the original.
                Assert.Equal(new CryptoMD5().GetMD5("Clave123"), new UsuariosBll().GetUsuarioByIdentificacion(id).usu_contrasena);
                // The full link is tried only on the first of the two pages; its success shows the
                // link itself is valid.
                Restablecer(new Cliente_Principal_RecuperarPasswordCliente(), consulta, "Nueva123");
                Assert.Equal(new CryptoMD5().GetMD5("Nueva123"), new UsuariosBll().GetUsuarioByIdentificacion(id).usu_contrasena);
            });
        }

        [Fact]
        public void ShopSendsTheValidationCodesByMailAndSms()
        {
            Aparte.Correr(() =>
            {
                ServidorDelGimnasio();
                // The mobile is "3", then the document, then "0". The recurring shop test ends its
                // mobile in "1", so the two tests' SMS lines never match one another.
                string id = Cliente(out string correo), celular = "3" + id + "0";
                // The shop's static methods below run within this request for gym 1.
                Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1");
                // The mailed code goes only to the inbox; the code the member types back is checked on the server.
                Assert.Equal(1, Autoregistro_Shop.sendCodeValidateMailServer(1, correo, "Ana"));
                // The code is read from the mailbox only, since the send call returns only 1 and
                // not the code.
                int codigo = CodigoDelCorreo(correo);
                // codigo + 1 is always a different number; even 999999 becomes 1000000. The check
                // must reject it.
                Assert.False(Autoregistro_Shop.validateCodeMailServer(correo, codigo + 1));
                Assert.True(Autoregistro_Shop.validateCodeMailServer(correo, codigo));

                // The SMS code likewise goes only to the mobile, and the code typed back is checked on the server.
                Assert.Equal(1, Autoregistro_Shop.sendCodeValidateSMSServer(1, 1, id, celular, "57"));
                // The code is read from the SMS file line for this mobile.
                codigo = CodigoDelSms(celular);
                // A wrong code must be rejected here too, as with mail.
                Assert.False(Autoregistro_Shop.validateCodeSMSServer(celular, codigo + 1));
                Assert.True(Autoregistro_Shop.validateCodeSMSServer(celular, codigo));
                // ExecuteQuery turns {0} into a parameter. Exactly one send row must be logged for
                // the mobile.
                using (var ctx = new AbstractEntityDataContext())
                    Assert.Equal(1, ctx.ExecuteQuery<int>("SELECT COUNT(*) FROM dbo.gim_registro_envio_sms WHERE celular = {0}", celular).Single());
            });
        }

        [Fact]
        public void RecurringShopsMailValidationKeepsTheCodeToTheInbox()
        {
            Aparte.Correr(() =>
            {
                ServidorDelGimnasio();
                // Only the address is needed; the returned document is dropped.
                Cliente(out string correo);
                // The recurring page's static methods run within this request.
                Aparte.Pedido("/Autoregistro/Cliente_WompiRecurrente.aspx", "id=1");
                Assert.Equal(1, Cliente_WompiRecurrente.sendCodeValidateMailServer(1, correo, "Ana"));
                // The code read from the mail is accepted by the recurring page's own check.
                Assert.True(Cliente_WompiRecurrente.validateCodeMailServer(correo, CodigoDelCorreo(correo)));
            });
        }

        [Fact]
        public void RecurringShopsSmsValidationKeepsTheCodeToTheMobile()
        {
            Aparte.Correr(() =>
            {
                ServidorDelGimnasio();
                // The mobile ends in "1", unlike the shop test's "0", so the file line stays
                // unique to this test.
                string id = Cliente(out string correo), celular = "3" + id + "1";
                Aparte.Pedido("/Autoregistro/Cliente_WompiRecurrente.aspx", "id=1");
                Assert.Equal(1, Cliente_WompiRecurrente.sendCodeValidateSMSServer(1, 1, id, celular, "57"));
                // The code read from the SMS file is accepted by the recurring page's own check.
                Assert.True(Cliente_WompiRecurrente.validateCodeSMSServer(celular, CodigoDelSms(celular)));
            });
        }

        [Fact]
        public void StaffBookingOfAClassMailsTheClientItsConfirmation()
        {
            // In the culture of the site's requests, which Aparte gives (the booking reads its dates in it).
            Aparte.Correr(() =>
            {
                ServidorDelGimnasio();
                // The class is booked for tomorrow.
                DateTime manana = DateTime.Today.AddDays(1);
                // ClaseConHorario returns the schedule for that date and gives the class code out.
                // cdplusu is declared here and filled on the next line.
                int horario = Clases.Datos.ClaseConHorario(manana, out int cdclase), cdplusu;
                // The booking mail goes to an address built from the client's document, so Correo
                // finds only this test's message.
                string cedula = Clases.Datos.ClienteConPlan(out cdplusu), correo = "reserva" + cedula + "@example.com";
                using (var ctx = new AbstractEntityDataContext())
                {
                    // Single needs exactly one gym 1 client with that document. The new address is
                    // what the booking mail goes to.
                    ctx.gim_clientes.Single(c => c.cdgimnasio == 1 && c.cli_identifi == cedula).cli_mail = correo;
                    ctx.SubmitChanges();
                }
                // Staff switch on the booking mail's template on the mail formats page.
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Administracion/Formatos_Correo.aspx?id=1");
                // The template text is URL-encoded, as the page posts it. The line below expects
                // ##NombreCliente## filled with "Ana Prueba", the name the ClienteConPlan client
                // must carry.
                Assert.True(Solnotra.NorriVo.Empleado.Administracion.FormatosCorreo.savePlant(0, "Reserva Clase", System.Web.HttpUtility.UrlEncode("Reserva de ##NombreCliente##: ##NombreClase##, ##Sede##"), true));
                // Signs in again with the calendar page's path before calling that page's method.
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Reservas/Calendario.aspx?id=1");
                // The booking is a single-quoted JSON-style array of one entry. getFecha uses
                // ToShortDateString, so its format follows the current culture. Respuesta must be
                // true.
                Assert.True(Solnotra.NorriVo.Empleado.Reservas.Empleado_Calendario.GuardarDatosReserva("[{getCedula:'" + cedula + "',getcdhorario_clase:'" + horario +
                    "',getFecha:'" + manana.ToShortDateString() + "',getClase:'Clase',getIntensidad:'Media',getUbicacion:'0',getHorai:'07:00',getHoraf:'08:00'," +
                    "getProfesor:'1000000001',getPlanActua:'" + cdplusu + "',getEspecial:'false',getDataType:'Factura'}]").Respuesta);
                // Correo waits for the confirmation to arrive.
                string mensaje = Correo(correo);
                Assert.Contains("To: " + correo, mensaje);
                // The mail must hold the template filled with the client's name.
                Assert.Contains("Reserva de Ana Prueba", mensaje);
            });
        }

        [Fact]
        public void PersonServiceAnswersTheLookUpFromWhatTheSiteKeptThere()
        {
            Aparte.Correr(() =>
            {
                // A random document that the person service has not been given before.
                string id = new Random().Next(60000000, 69999999).ToString();
                // The person as the sign-up's data page sends it (Autoregistro/Datos, GuardarClienteEAFIT).
                var servicio = new IClienteSoapServicev1p1 { ServiceRequestHeaderValue = new ServiceRequestHeader { messageID = "guardarPersonaRequest",
                    auditoria = new Auditoria { aplicacion = new Aplicacion { usuarioAPP = new UsuarioID { login = "norrivo", password = "norrivo" } } } } };
                // Sends the person with a birth date, one main e-mail, one main mobile, and name
                // parts NOMBRES "Ana" and APELLIDOS "Paz Gil".
                servicio.guardarPersona(new guardarPersonaRequest { personaNatural = new PersonaNatural {
                    demografia = new Demografia { fechaNacimiento = new DateTime(1990, 5, 17), fechaNacimientoSpecified = true },
                    persona = new Persona { dni = new DocumentoIdentidad { numero = id, tipoDocumento = new TipoDocumento { codigo = "CC" } },
                        emailContacto = new[] { new Email { address = "ana" + id + "@example.com", principal = true } },
                        telefono = new[] { new Telefono { numero = "3001234567", principal = true, tipoTelefono = new TipoTelefono { codigo = "CEL" } } } },
                    nombre = new[] { new ParteNombre { parteNombreTipo = "NOMBRES", parteNombreValor = "Ana" }, new ParteNombre { parteNombreTipo = "APELLIDOS", parteNombreValor = "Paz Gil" } } } });

                var sync = new clsSynchronizationClientWS();
                // Asks for the person by document through the synchronization class.
                var persona = sync.GetClientPrivotec("norrivo", "norrivo", "1", id, 1);
                Assert.Equal("ana" + id + "@example.com", persona.strCorreo);
                Assert.Equal("Ana", persona.strNombre);
                // "Gil" is expected as the second surname, so the APELLIDOS part "Paz Gil" must
                // come back split, with its second word here.
                Assert.Equal("Gil", persona.strSegundoApellido);
                // The birth date must come back as the same calendar date.
                Assert.Equal(new DateTime(1990, 5, 17), persona.dtmFechaNac);
                // "9" plus the document is a nine-digit number that was never saved, so the
                // look-up must give null.
                Assert.Null(sync.GetClientPrivotec("norrivo", "norrivo", "1", "9" + id, 1));
            });
        }
    }
}
