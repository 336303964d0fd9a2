/*
 * Tests the members' sign-in web method, the site's field validators, the PlaceToPay login digest,
 * invoice actions, staff sign-in, security questions and the staff password-reset link. Pure
 * helpers such as Funciones and getTranKey are called directly in the test's own domain. Anything
 * that loads System.Web or touches the database runs through Aparte, either in a PaginaAparte
 * proxy or inside Aparte.Correr. Inside Correr, the page's static server methods are called only
 * after Aparte.Pedido or SesionEmpleado.Entrar has set the request they read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.Cliente.Principal;
using Solnotra.NorriVo.Empleado.Principal;
using Xunit;

namespace NorriVo.Tests.Site
{
    /// <summary>The members' sign-in page of the start (its web method) and the site's own rules: fields, the payment login digest, invoice actions.</summary>
    public class InicioSesionTests
    {
        /// <summary>Runs the page's web method in an application domain of the site (Aparte): System.Web, once
        /// loaded, takes over the configuration that the other tests read their connections from.</summary>
        public class PaginaAparte : MarshalByRefObject
        {
            /// <summary>
            /// Exceptions are turned into their message, so the caller in the other domain always
            /// gets back one plain string, whether the page answered or failed.
            /// </summary>
            public string Ingresar(string usuario, string clave, int cdgimnasio)
            {
                try { return Cliente_Principal_IniciaSessionp.ValidarUsuarioIngreso(usuario, clave, cdgimnasio); }
                catch (Exception ex) { return ex.Message; }
            }
        }

        [Fact]
        public void SignInWithoutUserGivesThePagesMessage()
        {
            // The user name is only whitespace, and the page treats it as missing and returns its
            // own prompt.
            Assert.Equal("Recuerda ingresar el usuario", Aparte.Crear<PaginaAparte>().Ingresar("  ", "", 1));
        }

        [Fact]
        public void CardNumbersPassTheLuhnCheck()
        {
            var f = new Funciones();
            // Luhn check traced for 4111111111111111: doubling every second digit from the right
            // gives 8 + seven 2s = 22, plus eight undoubled 1s = 30, a multiple of 10. Changing
            // the last digit to 2 makes the sum 31, so the next number fails.
            Assert.True(f.IsValidCardNumber("4111111111111111"));
            Assert.True(f.IsValidCardNumber("5555555555554444"));
            Assert.False(f.IsValidCardNumber("4111111111111112"));
            Assert.False(f.IsValidCardNumber("41111111111a1111"));
        }

        [Fact]
        public void IdentityDocumentsFollowTheirPattern()
        {
            var f = new Funciones();
            // A NIT with its check digit after a hyphen is accepted. The same ten digits with a
            // leading zero and no hyphen are not.
            Assert.True(f.ValidarNIT("900123456-7"));
            Assert.False(f.ValidarNIT("0900123456"));
            Assert.True(f.ValidarCC("1020304050"));
            Assert.False(f.ValidarCC("1234"));
            Assert.True(f.ValidarTI("051231-12345"));
            Assert.True(f.ValidarTI("52841236"));
            Assert.True(f.ValidarSSN("123-45-6789"));
            Assert.False(f.ValidarPPN_LIC_TAX("AB1"));
        }

        [Fact]
        public void PlaceToPayLoginDigestIsTheSha1OfNonceSeedAndKeyInThatOrder()
        {
            // The expected digest is built here independently: SHA-1 over the UTF-8 bytes of
            // nonce, seed and key concatenated, then Base64.
            string esperado = Convert.ToBase64String(System.Security.Cryptography.SHA1.Create()
                .ComputeHash(System.Text.Encoding.UTF8.GetBytes("n0nce" + "2026-12-13T10:00:00-05:00" + "secreto")));
            Assert.Equal(esperado, Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.General.getTranKey("n0nce", "2026-12-13T10:00:00-05:00", "secreto"));
            // Swapping nonce and seed changes the digest, so getTranKey depends on argument order.
            Assert.NotEqual(esperado, Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.General.getTranKey("2026-12-13T10:00:00-05:00", "n0nce", "secreto"));
            // A null nonce yields an empty string rather than an exception.
            Assert.Equal("", Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.General.getNonce(null));
        }

        [Fact]
        public void InvoiceActionNeedsAnActionAndAnInvoice()
        {
            // Newtonsoft accepts the single-quoted JSON below. Factura receives the deserialized
            // array object, not a typed model.
            Func<string, object> accion = json => Solnotra.NorriVo.AppCode.AccionesFactura.Factura(Newtonsoft.Json.JsonConvert.DeserializeObject(json));
            // The invoice number comes back trimmed: ' 1045 ' gives "1045".
            Assert.Equal("1045", accion("[{'strTipoAccionUpd':'Congelar','plusu_numero_fact':' 1045 '}]"));
            // An action of "-1" counts as no action, and the exact message is checked.
            Assert.Equal("No se recibió la acción o la factura.", Assert.Throws<Exception>(() => accion("[{'strTipoAccionUpd':'-1','plusu_numero_fact':'1045'}]")).Message);
            Assert.Throws<Exception>(() => accion("[{'strTipoAccionUpd':'Anular','plusu_numero_fact':''}]"));
        }

        [Fact]
        public void NumbersAndSurnamesAreSplitOut()
        {
            var f = new Funciones();
            // Only digits are kept: "id=12-34 56" gives 123456. With no digits at all the result
            // is 0.
            Assert.Equal(123456d, f.extraerNumeros("id=12-34 56"));
            Assert.Equal(0d, f.extraerNumeros("sin"));
            // The first word is the first surname and the rest is the second. A single word leaves
            // the second surname empty.
            Assert.Equal(new[] { "Pérez", "de la Cruz" }, f.dividirApellidos("Pérez de la Cruz"));
            Assert.Equal(new[] { "Gómez", "" }, f.dividirApellidos("Gómez"));
        }

        [Fact]
        public void StaffSignInOfAnEmployeeWithoutACentralUserGoesOnToTheLicenceCheck()
        {
            Aparte.Correr(() =>
            {
                // An employee of gym 1 (as the employees page saves one) whom the central platform has no user for.
                string cedula = "6" + new Random().Next(10000000, 99999999);
                using (var db = new NorriVo.Core.DAL.AbstractEntityDataContext(1))
                {
                    db.gim_empleados.InsertOnSubmit(new NorriVo.Core.DAL.gim_empleados { cdgimnasio = 1, emp_identifi = cedula, emp_nombre = "Recepción", emp_primer_apellido = "Prueba",
                        emp_mail = "e" + cedula + "@example.com", emp_estado = true, emp_sucursal = 1, emp_modificado = 1, bits_replica = "" });
                    db.SubmitChanges();
                }
                // The request context is set before registrarInicioSesion_Empleado runs.
                SesionEmpleado.Entrar(null, "/Empleado/Default.aspx?id=1");
                // The failure has to come from the licence check. That shows the missing central
                // user did not stop the sign-in earlier.
                var error = Assert.Throws<Exception>(() => new RegistrarSesion().registrarInicioSesion_Empleado(1, 1, cedula, ""));
                Assert.StartsWith("No se encontró el pago de la licencia", error.Message);
            });
        }

        [Fact]
        public void SecurityQuestionsTakeAnswersToAllTheQuestionsAsked()
        {
            Aparte.Correr(() =>
            {
                // A member with birth date, phone and mobile stored: the questions are those three.
                string id = ServiciosExternos.NotificacionesTests.Cliente(out string correo);
                using (var ctx = new NorriVo.Core.DAL.AbstractEntityDataContext())
                {
                    var cliente = ctx.gim_clientes.Single(c => c.cdgimnasio == 1 && c.cli_identifi == id);
                    // These three stored fields are what make the questions 1, 2 and 3 asserted
                    // below.
                    cliente.cli_fecha_nacimien = new DateTime(1990, 5, 17); cliente.cli_telefono = "6041234"; cliente.cli_celular = "3001234567";
                    ctx.SubmitChanges();
                }
                // The birth date answer is given as dd/MM/yyyy.
                var fecha = new eUserQuestions.options { key = 1, question = "Fecha de nacimiento", answer = "17/05/1990" };
                var todas = new List<eUserQuestions.options> { fecha, new eUserQuestions.options { key = 2, question = "Teléfono", answer = "6041234" },
                    new eUserQuestions.options { key = 3, question = "Celular", answer = "3001234567" } };
                // The page's static methods run against this request, so it is set before they are
                // called.
                Aparte.Pedido("/Cliente/Principal/IniciaSessionp.aspx", "id=1");
                // Keys are sorted first, so the order in which the questions come back does not
                // matter.
                Assert.Equal(new[] { 1, 2, 3 }, Cliente_Principal_IniciaSessionp.getUserQuestionsServer(id, 1).Select(p => p.key).OrderBy(k => k));
                // Answering only one of the three questions asked is refused.
                Assert.Throws<Exception>(() => Cliente_Principal_IniciaSessionp.validateSecurityQuestionsServer(new List<eUserQuestions.options> { fecha }, id, 1));
                Assert.StartsWith("/Cliente/Principal/RecuperaPasswordCliente.aspx", Cliente_Principal_IniciaSessionp.validateSecurityQuestionsServer(todas, id, 1));
                Aparte.Pedido("/Autoregistro/Shop_inicioSesion.aspx", "id=1");
                // Questions are asked before validating, as on the first page; the result is not
                // checked here.
                Solnotra.NorriVo.Autoregistro.ShopIniciodeSesion.getUserQuestionsServer(id, 1);
                Assert.Throws<Exception>(() => Solnotra.NorriVo.Autoregistro.ShopIniciodeSesion.validateSecurityQuestionsServer(new List<eUserQuestions.options> { fecha }, id, 1));
                Assert.StartsWith("/Cliente/Principal/RecuperaPasswordCliente.aspx", Solnotra.NorriVo.Autoregistro.ShopIniciodeSesion.validateSecurityQuestionsServer(todas, id, 1));
            });
        }

        [Fact]
        public void SecurityQuestionsOfAMemberWithLittleDataStoredEndWithAMessage()
        {
            Aparte.Correr(() =>
            {
                // A member with only name, identification and e-mail stored (as Cliente makes one).
                string id = ServiciosExternos.NotificacionesTests.Cliente(out string correo);
                foreach (Func<List<eUserQuestions.options>> preguntas in new Func<List<eUserQuestions.options>>[] { () => Cliente_Principal_IniciaSessionp.getUserQuestionsServer(id, 1),
                    () => Solnotra.NorriVo.Autoregistro.ShopIniciodeSesion.getUserQuestionsServer(id, 1) })
                {
                    // Task.Wait wraps the thrown exception in an AggregateException. The 10-second
                    // bound stops a hanging call from stalling the run, because on timeout Wait
                    // returns false and Assert.Throws fails.
                    var error = Assert.Throws<AggregateException>(() => System.Threading.Tasks.Task.Run(preguntas).Wait(10000));
                    Assert.StartsWith("No hay datos suficientes", error.InnerException.Message);
                }
            });
        }

        [Fact]
        public void ABlankAnswerDoesNotMatchABlankStoredValue()
        {
            Aparte.Correr(() =>
            {
                // A member with no number of children stored, who leaves that answer blank.
                string id = ServiciosExternos.NotificacionesTests.Cliente(out string correo);
                // Key 5 is a field this member has no value stored for.
                var enBlanco = new List<eUserQuestions.options> { new eUserQuestions.options { key = 5, question = "Número de hijos", answer = "" } };
                Aparte.Pedido("/Cliente/Principal/IniciaSessionp.aspx", "id=1");
                // A blank answer must not match a blank stored value, so this validation throws.
                Assert.Throws<Exception>(() => Cliente_Principal_IniciaSessionp.validateSecurityQuestionsServer(enBlanco, id, 1));
                Aparte.Pedido("/Autoregistro/Shop_inicioSesion.aspx", "id=1");
                Assert.Throws<Exception>(() => Solnotra.NorriVo.Autoregistro.ShopIniciodeSesion.validateSecurityQuestionsServer(enBlanco, id, 1));
            });
        }

        [Fact]
        public void StaffPasswordChangeTakesTheMailedLinkWhole()
        {
            Aparte.Correr(() =>
            {
                ServiciosExternos.NotificacionesTests.ServidorDelGimnasio();
                // The mail address is built from the identification, so the captured mail can be
                // found again by it.
                string cedula = "6" + new Random().Next(10000000, 99999999), correo = "e" + cedula + "@example.com";
                using (var db = new NorriVo.Core.DAL.AbstractEntityDataContext(1))
                {
                    db.gim_empleados.InsertOnSubmit(new NorriVo.Core.DAL.gim_empleados { cdgimnasio = 1, emp_identifi = cedula, emp_nombre = "Recepción", emp_primer_apellido = "Prueba",
                        emp_mail = correo, emp_estado = true, emp_sucursal = 1, emp_modificado = 1, bits_replica = "" });
                    db.SubmitChanges();
                }
                // Asked of the site under another host name: the mailed link is on the site's configured address all the same.
                System.Web.HttpContext.Current = new System.Web.HttpContext(new System.Web.HttpRequest("Default.aspx", "http://otro.example/Empleado/Principal/Default.aspx", "id=1"), new System.Web.HttpResponse(System.IO.TextWriter.Null));
                Assert.True(Empleado_Principal_Defaultp.restorePwdServer(new Empleado_Principal_Defaultp.credentials { identificacion = cedula, email = correo, cdgimnasio = 1 }));
                string mensaje = ServiciosExternos.NotificacionesTests.Correo(correo);
                // The part after the first blank line of the captured message is taken as Base64
                // and decoded as UTF-8 to get the body.
                string cuerpo = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(mensaje.Substring(mensaje.IndexOf("\n\n") + 2)));
                // The regex captures the query string between "RestorePassword.aspx?" and the
                // closing single quote, and ParseQueryString splits it into code and token.
                var enlace = System.Web.HttpUtility.ParseQueryString(System.Text.RegularExpressions.Regex.Match(cuerpo, @"RestorePassword\.aspx\?([^']+)'").Groups[1].Value);
                // The link is built from AppSettings["path"], not from the host of the request
                // made above.
                Assert.Contains("href='" + System.Configuration.ConfigurationManager.AppSettings["path"] + "/Empleado/Principal/RestorePassword.aspx?", cuerpo);
                // Only the numeric code is carried at first, with no token.
                var datos = new Empleado_Principal_Defaultp.credentials { identificacion = cedula, cdgimnasio = 1, newPwd = "Nueva123", newPwdConfirm = "Nueva123", code = int.Parse(enlace["code"]) };
                // The record's id and the identification without the rest of the link are refused; the link as mailed is taken
                // (the central platform has no user for this employee, so nothing changes there).
                Assert.StartsWith("Este link ya ha sido utilizado", Assert.Throws<Exception>(() => Empleado_Principal_Defaultp.changePasswordServer(datos)).Message);
                // With the mailed token added the link is accepted. The call returns false, with
                // no exception.
                datos.token = enlace["token"];
                Assert.False(Empleado_Principal_Defaultp.changePasswordServer(datos));
            });
        }
    }
}
