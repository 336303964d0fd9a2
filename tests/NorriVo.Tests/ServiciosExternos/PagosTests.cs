/*
 * Configures one payment gateway for gym 1 through Pasarela: a gateway row pointed at the local
 * gateway service, the gym's choice of it, a card franchise, and merchant data for payment methods
 * 1 and 2. Tests then open a request on the page whose static web method they call, through
 * Aparte.Pedido, and drive each flow directly: start a payment, come back with the query the
 * gateway would send, and read the page's answer. Outcomes are checked both in the returned
 * objects and in the PEL_Transaccion row found by reference. Other tests check that client data,
 * session payments and card answers go only to the matching member session, and that merchant
 * access tokens stay out of answers. Gym data that a test changes is put back in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.Autoregistro;
using Xunit;

namespace NorriVo.Tests.ServiciosExternos
{
    /// <summary>Payments through the gateways' stand-ins (stubs/ServiciosExternos), which decline every payment: the pages reach
    /// their own declined answer and record the transaction as the code records it.</summary>
    public class PagosTests
    {
        /// <summary>The gateway as the administrator's gateway page saves it, pointed at its stand-in; the gym's choice of it;
        /// the gym's configuration row (the staff's configuration page) and the branch's merchant data for the single (1) and the recurring (2) card payment
        /// as the staff's merchant page saves them.</summary>
        internal static void Pasarela(string codigo, string ruta)
        {
            // The gateway is saved under a staff sign-in, as the administrator's page would save
            // it.
            SesionEmpleado.Entrar(SesionEmpleado.Crear());
            // Eight hex characters from a new Guid make the name unique. The lookup below finds
            // the gateway by name with Single, and each test adds a new gateway.
            string nombre = ruta + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The API and information URLs both point under the route name, which is how each
            // gateway's calls reach its own path on the local service.
            new PaymentGatewayBll().saveNewPaymentGateway(new ePaymentGateway { name = nombre, code = codigo, urlApi = "http://127.0.0.1:8090/" + ruta,
                urlInformation = "http://127.0.0.1:8090/" + ruta, nameImage = ruta + ".png", test = true, user = "prueba" });
            using (var ctx = new AbstractEntityDataContext())
            {
                // Single by the unique name gives the id generated for this gateway.
                int pasarela = ctx.PaymentGateway.Single(p => p.Name == nombre).PaymentGatewayID;
                // Gym 1 switches to the gateway just saved, so the last Pasarela call decides
                // which gateway the shop uses.
                ctx.gim_gimnasio.Single(g => g.cdgimnasio == 1).paymentGatewayID = pasarela;
                // The gateway's card franchise (master data no page writes).
                ctx.Franquise.InsertOnSubmit(new Franquise { PaymentGatewayId = pasarela, Description = "VISA", Code = "VISA", PaymentForm = "TC" });
                // The gateway choice and the franchise are saved together in one SubmitChanges.
                ctx.SubmitChanges();
            }
            // Merchant data for gym 1, branch 1.
            var comercio = new DataCommerceBll(1);
            // A row is inserted only when none exists for the method, so a row left by an earlier
            // test is kept as it was. Identifier "comercio" and key "clave" apply only when this
            // call inserts them; later tests read the key back instead of assuming it.
            foreach (int metodo in new[] { 1, 2 })
                if (comercio.getByGymBranchPaymentMethod(1, 1, metodo) == null)
                    comercio.insert(new eDataCommerce { cdgimnasio = 1, branchID = 1, paymentMethodID = metodo, identifier = "comercio", transactionalKey = "clave",
                        merchantID = "1", accountID = "1", maximumValue = 10000000, userCreation = "prueba" });
        }

        /// <summary>What the shop's form posts for a member of gym 1, branch 1, plan 1, paying by card.</summary>
        internal static eDatosRegistro Datos(string id, string correo) => new eDatosRegistro { cdgimnasio = 1, idBranch = 1, idPlan = 1, typeIdentifiClient = 1,
            identifiClient = id, holderID = id, nameClient = "Ana", lastName = "Paz", addres = "Calle 1", mail = correo, cellPhone = "3000000000", phone = "6010000000",
            birthDate = "1990-01-01", genero = "1", foto = "", metodoPago = "1", dateInit = DateTime.Now.ToString("yyyy-MM-dd"), commercialAdviser = "",
            promotionalCode = "", userAgent = "prueba", acudientId = "Mayor", trainingGoals = new System.Collections.Generic.List<int>(), RH = "", llamarA = "",
            Parentesco = "", TelefonoContacto = "", RUC = "" };

        /// <summary>
        /// The PlaceToPay purchase is declined by the gateway, so this test follows the decline
        /// through the shop's pages.
        /// </summary>
        [Fact]
        public void MembersPlanPurchaseThroughPlaceToPayIsDeclinedAndRecordedAsRejected()
        {
            Aparte.Correr(() =>
            {
                // "01" is the code saved with the placetopay route.
                Pasarela("01", "placetopay");
                string id = NotificacionesTests.Cliente(out string correo);
                Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1");
                // The second argument is true here; the first-time buyer test passes false for
                // someone who is not yet a client.
                var pago = Autoregistro_Shop.RealizarPago(Datos(id, correo), true);
                // The shop sends the buyer to the gateway's checkout.
                Assert.StartsWith("http://127.0.0.1:8090/placetopay/checkout/", pago.PageRedirect);

                // Back from the gateway's page, with the address the shop gave it.
                var vuelta = new Uri(pago.PageAnswerPay).Query.TrimStart('?');
                // q gives the reference and start date that the return address carries.
                var q = HttpUtility.ParseQueryString(vuelta);
                // The return request carries the gateway's query, as the browser would bring it
                // back.
                Aparte.Pedido("/Autoregistro/Shop.aspx", vuelta);
                // The reference and date come from the return address; the other arguments are gym
                // 1, branch 1 and true.
                var respuesta = Autoregistro_Shop.GetDataTransaction(1, q["ref"], 1, q["initDate"], true);
                // The page's own text for the decline.
                Assert.Equal("TRANSACCIÓN RECHAZADA", respuesta.ResultadoTran);
                Assert.Equal("Su pago ha sido rechazado", respuesta.MensajeNuevo);
                using (var ctx = new AbstractEntityDataContext())
                {
                    // Single by reference: the purchase must have made exactly one transaction
                    // row.
                    var t = ctx.PEL_Transaccion.Single(x => x.tran_strReferencia == q["ref"]);
                    Assert.Equal("RECHAZADA", t.tran_strEstado);
                    // The reason code stored is the one the gateway answered with.
                    Assert.Equal("05", t.tran_strReasonCode);
                }
            });
        }

        [Fact]
        public void PlaceToPaysNoticeOfAFailedPaymentRecordsTheTransactionAsFailed()
        {
            Aparte.Correr(() =>
            {
                // A fresh gateway setup with its merchant data, as the notice's signature below
                // needs the transaction's key.
                Pasarela("01", "placetopay");
                string id = NotificacionesTests.Cliente(out string correo);
                Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1");
                // Only the return address's query is needed here; the checkout URL is not used.
                var q = HttpUtility.ParseQueryString(new Uri(Autoregistro_Shop.RealizarPago(Datos(id, correo), true).PageAnswerPay).Query);
                PEL_Transaccion t;
                // The transaction row gives the id and transactional key that the signature needs.
                using (var ctx = new AbstractEntityDataContext())
                    t = ctx.PEL_Transaccion.Single(x => x.tran_strReferencia == q["ref"]);
                // The gateway's notice to the answer page, signed as the page checks it.
                var estado = new Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.statusPlaceToPay { status = "FALLIDA", reason = "05", message = "Fallida", date = "2026-01-01" };
                // The signature is the SHA-1 of the transaction id, status, date and transactional
                // key joined in that order. For example, id 42 with key "clave" hashes "42FALLIDA"
                // + date + "clave".
                string firma = new Solnotra.NorriVo.AppCode.Pagos.Autenticacion().getSHA1(t.tran_intTransactionId + estado.status + estado.date + t.tran_LlaveTransaccional);
                // The answer page's static method runs within a request carrying id and idBranch.
                Aparte.Pedido("/ResponseTransactionPlaceToPay.aspx", "id=1&idBranch=1");
                // Wait blocks until the asynchronous processing ends, so the query below sees the
                // saved state.
                Solnotra.NorriVo.ResponseTransactionPlaceToPay.processTransaction(estado, t.tran_intTransactionId, q["ref"], firma).Wait();
                using (var ctx = new AbstractEntityDataContext())
                    Assert.Equal("FALLIDA", ctx.PEL_Transaccion.Single(x => x.tran_strReferencia == q["ref"]).tran_strEstado);
            });
        }

        [Fact]
        public void PlaceToPaysNoticeToTheGatewaysAnswerPageIsTakenOnlyWhenSigned()
        {
            Aparte.Correr(() =>
            {
                Pasarela("01", "placetopay");
                // A new reference, so log rows can be counted for this test alone.
                string referencia = Guid.NewGuid().ToString("N");
                var estado = new Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.statusPlaceToPay { status = "APROBADA", reason = "00", message = "Aprobada", date = "2026-01-01" };
                // Signs transaction id 7 with method 2's merchant key, read back from the data
                // Pasarela set up, in the order id, status, date, key.
                string firma = new Solnotra.NorriVo.AppCode.Pagos.Autenticacion().getSHA1("7" + estado.status + estado.date + new DataCommerceBll(1).getByGymBranchPaymentMethod(1, 1, 2).transactionalKey);
                // Each call opens a new context and counts only this reference's log rows.
                Func<int> avisos = () => { using (var ctx = new AbstractEntityDataContext()) return ctx.LogPostPlaceToPay.Count(l => l.Reference == referencia); };
                Aparte.Pedido("/PaymentGateway/PlaceToPay/ResponseTransactionPlaceToPay.aspx", "id=1&idBranch=1");
                // Signature "otra" does not match, so the notice must leave no log row.
                PaymentGateway_PlaceToPay_ResponseTransactionPlaceToPay.processTransaction(estado, 7, referencia, "otra");
                Assert.Equal(0, avisos());
                // The same notice, correctly signed, must be logged exactly once.
                PaymentGateway_PlaceToPay_ResponseTransactionPlaceToPay.processTransaction(estado, 7, referencia, firma);
                Assert.Equal(1, avisos());
            });
        }

        [Fact]
        public void FirstTimeBuyersShopPurchaseRegistersThemIsDeclinedAndRecordedAsRejected()
        {
            Aparte.Correr(() =>
            {
                // The mail server setup is also needed, since registration mails a welcome.
                Pasarela("01", "placetopay");
                NotificacionesTests.ServidorDelGimnasio();
                // 70000000–79999998 lies outside the range Cliente draws from, so this document is
                // not yet a client.
                string id = new Random().Next(70000000, 79999999).ToString(), correo = "nuevo" + id + "@example.com";
                Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1");
                // Not yet a client: the shop registers them, asks the central platform (its stand-in, served by .ci/run and
                // start.sh) for the gym's health menu, mails the welcome and goes on to the gateway.
                var pago = Autoregistro_Shop.RealizarPago(Datos(id, correo), false);
                Assert.StartsWith("http://127.0.0.1:8090/placetopay/checkout/", pago.PageRedirect);
                // The welcome mail must have reached the new address.
                Assert.Contains("Registro Exitoso", NotificacionesTests.Correo(correo));

                var q = HttpUtility.ParseQueryString(new Uri(pago.PageAnswerPay).Query);
                // The return query is parsed but the answer is read without a return request.
                var respuesta = Autoregistro_Shop.GetDataTransaction(1, q["ref"], 1, q["initDate"], false);
                Assert.Equal("TRANSACCIÓN RECHAZADA", respuesta.ResultadoTran);
                using (var ctx = new AbstractEntityDataContext())
                {
                    Assert.Equal("RECHAZADA", ctx.PEL_Transaccion.Single(x => x.tran_strReferencia == q["ref"]).tran_strEstado);
                    // The client row the shop created carries the form's name.
                    Assert.Equal("Ana", ctx.gim_clientes.Single(c => c.cdgimnasio == 1 && c.cli_identifi == id).cli_nombres);
                }
            });
        }

        [Fact]
        public void ShopsGiveAClientsDataByIdentificationOnlyToThatSignedInMember()
        {
            Aparte.Correr(() =>
            {
                // The client whose data the look-ups ask for.
                string id = NotificacionesTests.Cliente(out string correo);
                // The client's mail as each shop's look-ups by identification answer it, with no member signed in, another member, or the client.
                Func<string, string[]> correos = socio =>
                {
                    // Each call opens a new request, so each round starts with a fresh session.
                    Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1");
                    // The member session is set only when a document is given; null means nobody
                    // is signed in.
                    if (socio != null) HttpContext.Current.Session["Cliente"] = new NorriVo.Core.Session.ObjSession { cdgimnasio = 1, IdentificacionUsuario = socio };
                    // Six look-ups across both shops, mapped to their cli_mail. A refused look-up
                    // must still return an object, with a null mail; a null result would throw
                    // here.
                    return new[] { Autoregistro_Shop.ValidateDataClient(1, id).cli_mail, Autoregistro_Shop.GetDataClient(1, id, true).cli_mail,
                        Cliente_WompiRecurrente.ValidateDataClient(1, id).cli_mail, Cliente_WompiRecurrente.GetDataClient(1, id, true).cli_mail,
                        Autoregistro_Shop.GetAcudient(1, id).cli_mail, Cliente_WompiRecurrente.GetAcudient(1, id).cli_mail };
                };
                // Assert.Null serves as the check applied to every element.
                Assert.All(correos(null), Assert.Null);
                Assert.Equal(id, Autoregistro_Shop.ValidateDataClient(1, id).cli_identifi); // still known as a client
                Assert.Equal(id, Cliente_WompiRecurrente.GetAcudient(1, id).cli_identifi); // a guardian the form can take
                // A different random client signed in must also get every mail as null. That
                // client's own address is not used.
                Assert.All(correos(NotificacionesTests.Cliente(out string otro)), Assert.Null);
                // Only the member's own session gets the mail, from all six look-ups.
                Assert.All(correos(id), c => Assert.Equal(correo, c));
            });
        }

        [Fact]
        public void ShopsBuyerWhoLeavesTheAdviserAsTheFormOpensIsSavedWithTheGymsDefaultAdviser()
        {
            Aparte.Correr(() =>
            {
                // A document in the 70000000 range, not yet a client.
                string id = new Random().Next(70000000, 79999999).ToString();
                var datos = Datos(id, "asesor" + id + "@example.com");
                // The adviser field as the shop's form opens: its value, as the page's script collects a text field.
                datos.commercialAdviser = Regex.Match(Informes.FiltrosInformesTests.Marcado("Autoregistro/Shop.aspx"),
                    "id=\"datosCompra_datosRegistro_commercialAdviser\"(?:[^>]*value=\"([^\"]*)\")?").Groups[1].Value;
                // commercialAdviser now holds the adviser field's value attribute, or "" when the
                // tag has none, since the regex group is optional. For example, value="0" gives
                // "0".
                Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1");
                // Saves the new client as the shop would, without taking payment.
                Autoregistro_Shop.GuardarDatosClienteAutoregistro(1, false, 1, datos);
                using (var ctx = new AbstractEntityDataContext())
                    Assert.Equal(999999, ctx.gim_clientes.Single(c => c.cdgimnasio == 1 && c.cli_identifi == id).cli_comercial);
            });
        }

        [Fact]
        public void ShopsNewMemberMayLeaveOutTheAddressThatTheGymsConfigurationMakesOptional()
        {
            Aparte.Correr(() =>
            {
                // Gym 1's configuration (db/seed) does not make the address obligatory.
                string id = new Random().Next(70000000, 79999999).ToString();
                // Another document in the 70000000 range, with its own address.
                var datos = Datos(id, "direccion" + id + "@example.com");
                datos.addres = ""; datos.commercialAdviser = "0"; // as the form opens
                // The save runs within a shop request for gym 1.
                Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1");
                // Must save without an address, so a new client row appears.
                Autoregistro_Shop.GuardarDatosClienteAutoregistro(1, false, 1, datos);
                using (var ctx = new AbstractEntityDataContext())
                    Assert.Equal("Ana", ctx.gim_clientes.Single(c => c.cdgimnasio == 1 && c.cli_identifi == id).cli_nombres);
            });
        }

        [Fact]
        public void ShopsPlanListIsEmptyBeforeAGymAndBranchAreChosen()
        {
            Aparte.Correr(() =>
            {
                // What the shop's script sends while neither is chosen.
                Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1");
                // The literal string "undefined" for gym and branch must give an empty plan list,
                // without throwing.
                Assert.Empty(Autoregistro_Shop.ListPlanData("undefined", "undefined", false, ""));
            });
        }

        [Fact]
        public void GiftsPaymentPagesOfferThePaymentFormStaffSavedForThePlan()
        {
            Aparte.Correr(() =>
            {
                // Staff save a payment form (PSE) for the single payment on the payment forms page.
                SesionEmpleado.Entrar(SesionEmpleado.Crear());
                // A unique name lets the later lookups find this form with Single.
                string nombre = "PSE " + Guid.NewGuid().ToString("N").Substring(0, 8);
                // Mirrors the payment forms page's post. An empty pag_codigo means a new form, and
                // paymentMethodList ties it to payment method 1.
                var forma = new Dictionary<string, object> { { "pag_codigo", "" }, { "pag_codigo_web", "PSE" }, { "pag_descrip", nombre }, { "pag_estado", "true" },
                    { "pag_ventaenweb", "true" }, { "pag_tipo", "1" }, { "pag_modificado", "0" }, { "intProveedorDatafonos", "0" },
                    { "paymentMethodList", new ArrayList { new Dictionary<string, object> { { "id", "1" } } } } };
                // These flags are posted as the string "false", as the page sends them.
                foreach (var k in new[] { "bool_modificado_replica", "pag_solic_comprobante", "pag_ventaennet", "bitSolicitarProveedorDatafonos", "bitSolicitaNumerodeLote",
                    "bitSolicitaNumeroCheque", "bitSolicitaNombreBanco", "bitSolicitaDetalle" })
                    forma[k] = "false";
                // The remaining fields are posted as empty strings.
                foreach (var k in new[] { "bits_replica", "pag_CodCondPago", "pag_CodigoCaja", "pag_CodigoCtaBancaria", "pag_ConceptoFlujoCaja", "pag_CtaContable",
                    "pag_IndicadorMvto", "pag_NaturalezaTccion", "pag_TipoDoctoPago", "pag_TipoMvto", "PlataformaExterna" })
                    forma[k] = "";
                // The save answers "" here, which the test takes as success.
                Assert.Equal("", Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_Metodosdepago.guardar(forma));
                // Records whether this test added the plan link, so finally removes only what it
                // added.
                bool enlace = false;
                try
                {
                    // The plan link is written directly, as no page writes it.
                    using (var ctx = new AbstractEntityDataContext())
                    {
                        // The plan's link to it, as the gym's own program keeps it (no page writes these; plan 1's to form 1 are seeded).
                        int codigo = ctx.gim_formas_pago.Single(f => f.cdgimnasio == 1 && f.pag_descrip == nombre).pag_codigo;
                        // enlace is true only when no SYLATO link for plan 1, method 1 and this
                        // form already exists.
                        enlace = !ctx.gim_DetallePlanesMetodosPago.Any(d => d.cdgimnasio == 1 && d.dpm_fkintPlan == 1 && d.dpm_fkintMetodoPago == 1 && d.dpm_fkintFormaPago == codigo && d.dpm_strAplicativo == "SYLATO");
                        if (enlace)
                            ctx.gim_DetallePlanesMetodosPago.InsertOnSubmit(new gim_DetallePlanesMetodosPago { dpm_strAplicativo = "SYLATO", dpm_fkintMetodoPago = 1,
                                dpm_fkintFormaPago = codigo, dpm_fkintPlan = 1, cdgimnasio = 1, bits_replica = "" });
                        // The link, if added, is saved before the assertions read it.
                        ctx.SubmitChanges();
                    }
                    // The gift's payment page (Autoregistro/Pago.aspx) offers the single and the automatic payment; the payment data page
                    // (PEL/DatosDelPago.aspx) the form, whose confirmation asks no bank ("No se pudo obtener la respuesta por parte del banco").
                    var planMetodos = new DetallePlanesMetodosPagoBll();
                    // Plan 1 of gym 1 must offer methods 1 and 2.
                    Assert.Contains(1, planMetodos.GetdetalleMetodosByIdPlan(1, 1));
                    Assert.Contains(2, planMetodos.GetdetalleMetodosByIdPlan(1, 1));
                    // The forms for plan 1 and method 1 must include the new one, under its web
                    // code "PSE".
                    Assert.Contains(planMetodos.GetFormasByIdPlan(1, 1, 1), f => f.pag_descrip == nombre && f.pag_codigo_web == "PSE");
                }
                finally
                {
                    // The form goes again (its code is the next of the gym's, which the invoice test reads as a bare payment code).
                    using (var ctx = new AbstractEntityDataContext())
                    {
                        // finally runs even when an assertion fails, so the form is removed in
                        // every case that reaches this block.
                        var f = ctx.gim_formas_pago.Single(x => x.cdgimnasio == 1 && x.pag_descrip == nombre);
                        if (enlace)
                            ctx.gim_DetallePlanesMetodosPago.DeleteAllOnSubmit(ctx.gim_DetallePlanesMetodosPago.Where(d => d.cdgimnasio == 1 && d.dpm_fkintFormaPago == f.pag_codigo && d.dpm_fkintPlan == 1 && d.dpm_fkintMetodoPago == 1 && d.dpm_strAplicativo == "SYLATO"));
                        // The method links that guardar made for the form are deleted too.
                        ctx.gim_metodos_formas_pago.DeleteAllOnSubmit(ctx.gim_metodos_formas_pago.Where(m => m.cdgimnasio == 1 && m.mfp_fkintPagCodigo == f.pag_codigo));
                        ctx.gim_formas_pago.DeleteOnSubmit(f);
                        // All three deletions go to the database in one SubmitChanges.
                        ctx.SubmitChanges();
                    }
                }
            });
        }

        [Fact]
        public void PayUsCheckoutFormGivesTheBuyersDataOnlyToTheSessionThatStartedThePayment()
        {
            Aparte.Correr(() =>
            {
                // "02" is the code saved with the payu route.
                Pasarela("02", "payu");
                string id = NotificacionesTests.Cliente(out string correo);
                Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1");
                // Here the reference comes from PageRedirect's query, the form address, and not
                // from the answer address.
                var q = HttpUtility.ParseQueryString(new Uri(Autoregistro_Shop.RealizarPago(Datos(id, correo), true).PageRedirect).Query);
                // The session that started the payment gets the buyer's data.
                Assert.Equal(correo, PaymentGateway_PAYU_PAYUCollect.getSessionPAYU(1, q["ref"], true).buyerEmail);
                // Another visitor (a session of its own) with the same address.
                Aparte.Pedido("/PaymentGateway/PAYU/PAYUCollect.aspx", "id=1&ref=" + q["ref"]);
                // The new Pedido brings a new session with no data for this payment, so the same
                // reference gives null.
                Assert.Null(PaymentGateway_PAYU_PAYUCollect.getSessionPAYU(1, q["ref"], true));
            });
        }

        [Fact]
        public void MembersCardForAutomaticPaymentThroughPayUIsRefusedAndRecordedAsFailed()
        {
            Aparte.Correr(() =>
            {
                Pasarela("02", "payu");
                string id = NotificacionesTests.Cliente(out string correo);
                // contexto is kept so its member session can be copied onto later requests.
                var contexto = Aparte.Pedido("/Cliente/MisDatosDePago.aspx", "id=1");
                // Signs the member in for gym 1, branch 1.
                contexto.Session["Cliente"] = new global::NorriVo.Core.Session.ObjSession { cdgimnasio = 1, IdSucursal = 1, IdentificacionUsuario = id, CorreoUsuario = correo };
                // Starts the card subscription for the signed-in member.
                var sesion = Solnotra.NorriVo.Cliente.MisDatosDePago.getSessionSubscription();
                // The redirect goes to the tokenizing page with this subscription's reference.
                Assert.Contains("/PaymentGateway/PAYU/PAYUSubscriptionToken.aspx?id=1&ref=" + sesion.Reference, sesion.PageRedirect);

                // The card typed in the gateway's card page (its web method tokenizes it with PayU).
                Aparte.Pedido("/PaymentGateway/PAYU/PAYUSubscriptionToken.aspx", "id=1&ref=" + sesion.Reference);
                // True only says the call finished; the card's refusal shows in the transaction
                // row below.
                Assert.True(PaymentGateway_PAYU_PAYUSubscriptionToken.processSubscriptionPAYU(new dataTokenize { cdgimnasio = 1, reference = sesion.Reference,
                    idCard = id, nameCard = "Ana Paz", numberCard = "4111111111111111", monthExpirate = "12", yearExpirate = "30", cvv = "123", quote = "1",
                    sessionID = "s", cokie = "c", userAgent = "prueba", localIP = "127.0.0.1" }));
                using (var ctx = new AbstractEntityDataContext())
                {
                    var t = ctx.PEL_Transaccion.Single(x => x.tran_strReferencia == sesion.Reference);
                    // The row for the reference is FALLIDA, with the refusal text stored beside
                    // it.
                    Assert.Equal("FALLIDA", t.tran_strEstado);
                    Assert.Equal("La tarjeta fue rechazada", t.tran_strReasonText);
                }

                // The answer page the gateway's page goes on to.
                Aparte.Pedido("/Cliente/AnswerTokenize.aspx", "id=1&ref=" + sesion.Reference).Session["Cliente"] = contexto.Session["Cliente"];
                // The answer is read under the copied member session.
                var respuesta = Solnotra.NorriVo.Cliente.MisDatosDePago.processTransaction(sesion.Reference);
                // The page's own text for a failed card.
                Assert.Equal("TRANSACCIÓN FALLIDA", respuesta.ResultadoTran);
                Assert.Equal("Su pago ha sido fallido", respuesta.MensajeNuevo);
            });
        }

        [Fact]
        public void MembersCardForAutomaticPaymentThroughPlaceToPayIsDeclinedAndRecordedAsRejected()
        {
            Aparte.Correr(() =>
            {
                // "01" is the code saved with the placetopay route.
                Pasarela("01", "placetopay");
                string id = NotificacionesTests.Cliente(out string correo);
                // contexto keeps the member session so it can be copied onto later requests.
                var contexto = Aparte.Pedido("/Cliente/MisDatosDePago.aspx", "id=1");
                contexto.Session["Cliente"] = new global::NorriVo.Core.Session.ObjSession { cdgimnasio = 1, IdSucursal = 1, IdentificacionUsuario = id, CorreoUsuario = correo };
                // Starts a card subscription for the signed-in member.
                var sesion = Solnotra.NorriVo.Cliente.MisDatosDePago.getSessionSubscription();
                // The member is sent to the PlaceToPay checkout.
                Assert.StartsWith("http://127.0.0.1:8090/placetopay/checkout/", sesion.PageRedirect);

                // Back from the gateway's page on the card's answer page, which asks the gateway for the subscription.
                Aparte.Pedido("/Cliente/AnswerTokenize.aspx", "id=1&ref=" + sesion.Reference).Session["Cliente"] = contexto.Session["Cliente"];
                // Asks the gateway for the subscription under the same member's session.
                var respuesta = Solnotra.NorriVo.Cliente.Cliente_AnswerTokenize.GetDataTransaction(sesion.Reference);
                // The page's own text for a declined subscription.
                Assert.Equal("SUBSCRIPCIÓN RECHAZADA", respuesta.ResultadoTran);
                using (var ctx = new AbstractEntityDataContext())
                {
                    var t = ctx.PEL_Transaccion.Single(x => x.tran_strReferencia == sesion.Reference);
                    Assert.Equal("RECHAZADA", t.tran_strEstado);
                    // The stored reason code is the one the gateway answered with.
                    Assert.Equal("05", t.tran_strReasonCode);
                }
            });
        }

        [Fact]
        public void AnotherMemberAskingForTheCardsAnswerIsRefusedAndTheTransactionLeftAsItWas()
        {
            Aparte.Correr(() =>
            {
                Pasarela("01", "placetopay");
                // The second client serves only as the other session's member, so its address is
                // dropped.
                string id = NotificacionesTests.Cliente(out string correo), otro = NotificacionesTests.Cliente(out _);
                var contexto = Aparte.Pedido("/Cliente/MisDatosDePago.aspx", "id=1");
                contexto.Session["Cliente"] = new global::NorriVo.Core.Session.ObjSession { cdgimnasio = 1, IdSucursal = 1, IdentificacionUsuario = id, CorreoUsuario = correo };
                // The first member starts the subscription.
                var sesion = Solnotra.NorriVo.Cliente.MisDatosDePago.getSessionSubscription();

                // The card's answer page and the debits page, with the member's reference, under another member's session.
                Aparte.Pedido("/Cliente/AnswerTokenize.aspx", "id=1&ref=" + sesion.Reference).Session["Cliente"] = new global::NorriVo.Core.Session.ObjSession { cdgimnasio = 1, IdSucursal = 1, IdentificacionUsuario = otro };
                // ThrowsAny accepts any exception type but needs this exact message.
                Assert.Equal("La transacción no es del cliente de la sesión", Assert.ThrowsAny<Exception>(() => Solnotra.NorriVo.Cliente.Cliente_AnswerTokenize.GetDataTransaction(sesion.Reference)).Message);
                // The debits page refuses the other member's session with the same message.
                Assert.Equal("La transacción no es del cliente de la sesión", Assert.ThrowsAny<Exception>(() => Solnotra.NorriVo.Cliente.MisDatosDePago.processTransaction(sesion.Reference)).Message);
                using (var ctx = new AbstractEntityDataContext())
                    Assert.NotEqual("RECHAZADA", ctx.PEL_Transaccion.Single(x => x.tran_strReferencia == sesion.Reference).tran_strEstado);
            });
        }

        [Fact]
        public void ShopPurchaseThroughWompiIsDeclinedAndRecordedAsRejected()
        {
            Aparte.Correr(() =>
            {
                // "06" is the code saved with the wompi route.
                Pasarela("06", "wompi");
                string id = NotificacionesTests.Cliente(out string correo);
                Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1");
                // The returned object carries the merchant data, the payment data and the total
                // used to build the checkout request.
                var envio = Autoregistro_Shop.RealizarPagoWompi(Datos(id, correo), true, "acept-1");
                // The reference used to find the transaction at the end.
                string referencia = envio.datosPago.reference;

                // The member pays in Wompi's web checkout, which sends them back to the shop's answer address with its transaction id.
                var pagina = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://127.0.0.1:8090/wompi/p/?public-key=" + envio.dataCommerce.identifier +
                    "&currency=COP&amount-in-cents=" + envio.total + "&reference=" + referencia + "&redirect-url=" + HttpUtility.UrlEncode(envio.urlRespuestaPago));
                // With auto-redirect off, the redirect response comes back to this code instead of
                // being followed, so its Location header can be read.
                pagina.AllowAutoRedirect = false;
                string vuelta;
                // Location is the shop's return address with the gateway's transaction id and the
                // shop's own parameters.
                using (var r = pagina.GetResponse()) vuelta = r.Headers["Location"];
                var q = HttpUtility.ParseQueryString(new Uri(vuelta).Query);
                // The return request carries the same query the browser would bring.
                Aparte.Pedido("/Autoregistro/Shop.aspx", new Uri(vuelta).Query.TrimStart('?'));
                // The gateway's transaction id and the shop's reference and date come from the
                // return query.
                var respuesta = Autoregistro_Shop.DatosTarjetasWompi(1, 1, q["id"], q["ref"], 1, q["initDate"]);
                Assert.Equal("TRANSACCIÓN RECHAZADA", respuesta.ResultadoTran);
                // The shop's own text for a Wompi decline.
                Assert.Equal("Su pago fue rechazado", respuesta.MensajeNuevo);
                using (var ctx = new AbstractEntityDataContext())
                    Assert.Equal("RECHAZADA", ctx.PEL_Transaccion.Single(x => x.tran_strReferencia == referencia).tran_strEstado);
            });
        }

        [Fact]
        public void ShopPurchaseThroughDataFastIsDeclinedAndRecordedAsRejected()
        {
            Aparte.Correr(() =>
            {
                // "04" is the code saved with the datafast route.
                Pasarela("04", "datafast");
                string id = NotificacionesTests.Cliente(out string correo);
                Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1");
                // Starts a DataFast checkout; its CheckoutID and reference are used below.
                var envio = Autoregistro_Shop.RealizarPagoDatafast(Datos(id, correo), true);
                // The payment form of the checkout sends the buyer back with the payment's resource path.
                var respuesta = Autoregistro_Shop.DatosTarjetasDatafast(1, 1, "/v1/checkouts/" + envio.CheckoutID + "/payment", envio.Referencia_tran, 1, DateTime.Now.ToString("yyyy-MM-dd"));
                // The result is read from the gateway's answer to the payment's resource path.
                Assert.Equal("TRANSACCIÓN RECHAZADA", respuesta.ResultadoTran);
                // The decline reason comes back as the gateway wrote it.
                Assert.Equal("transaction declined (invalid card)", respuesta.Motivo);
                using (var ctx = new AbstractEntityDataContext())
                    Assert.Equal("RECHAZADA", ctx.PEL_Transaccion.Single(x => x.tran_strReferencia == envio.Referencia_tran).tran_strEstado);
            });
        }

        [Fact]
        public void DataFastCheckoutCarriesTheBuyersNameWhole()
        {
            Aparte.Correr(() =>
            {
                // "04" is the code saved with the datafast route.
                Pasarela("04", "datafast");
                string id = NotificacionesTests.Cliente(out string correo);
                Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1");
                var datos = Datos(id, correo);
                // An ampersand in the name: the checkout must keep the whole name, not cut it at
                // the "&".
                datos.nameClient = "Ana & Luis";
                var envio = Autoregistro_Shop.RealizarPagoDatafast(datos, true);
                // The checkout as the gateway (its stand-in) read it from the shop's form.
                string pago = new System.Net.WebClient().DownloadString("http://127.0.0.1:8090/datafast/v1/checkouts/" + envio.CheckoutID + "/payment");
                // The checkout data that the local service stored must hold the full name.
                Assert.Contains("\"givenName\":\"Ana & Luis\"", pago);
            });
        }

        [Fact]
        public void DataFastCardRegistrationOfAnotherMembersCheckoutLeavesTheSubscriptionPending()
        {
            Aparte.Correr(() =>
            {
                // "04" is the code saved with the datafast route.
                Pasarela("04", "datafast");
                Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1");
                // Each call makes a new client and a new recurring (method "2") checkout.
                Func<Autoregistro_Shop.DatosPagoEnvio> suscripcion = () =>
                {
                    var datos = Datos(NotificacionesTests.Cliente(out string correo), correo);
                    datos.metodoPago = "2";
                    return Autoregistro_Shop.RealizarPagoDatafast(datos, true);
                };
                // The checkout under test.
                var propia = suscripcion();
                // A second member's checkout.
                var otra = suscripcion();
                // The date is the same for every call in this test.
                string hoy = DateTime.Now.ToString("yyyy-MM-dd");
                // The registration of another member's checkout is no answer for this subscription; its own is (declined by the stand-in).
                Assert.ThrowsAny<Exception>(() => Autoregistro_Shop.DatosTarjetasDatafastStandAlone(1, 1, "/v1/checkouts/" + otra.CheckoutID + "/registration", propia.Referencia_tran, 2, hoy));
                // The recurring page must refuse the same mismatch.
                Assert.ThrowsAny<Exception>(() => Cliente_WompiRecurrente.DatosTarjetasDatafastStandAlone(1, 1, "/v1/checkouts/" + otra.CheckoutID + "/registration", propia.Referencia_tran, 2, hoy));
                // After both refused calls the subscription is still PENDIENTE.
                using (var ctx = new AbstractEntityDataContext())
                    Assert.Equal("PENDIENTE", ctx.PEL_Transaccion.Single(x => x.tran_strReferencia == propia.Referencia_tran).tran_strEstado);
                // The checkout's own registration path is accepted, and the answer is the decline.
                Assert.Equal("TRANSACCIÓN RECHAZADA", Autoregistro_Shop.DatosTarjetasDatafastStandAlone(1, 1, "/v1/checkouts/" + propia.CheckoutID + "/registration", propia.Referencia_tran, 2, hoy).ResultadoTran);
            });
        }

        [Fact]
        public void DataFastAnswerWithoutThePaymentsResourcePathLeavesThePurchasePending()
        {
            Aparte.Correr(() =>
            {
                // "04" is the code saved with the datafast route.
                Pasarela("04", "datafast");
                string id = NotificacionesTests.Cliente(out string correo);
                Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1");
                // Starts a single DataFast payment.
                var envio = Autoregistro_Shop.RealizarPagoDatafast(Datos(id, correo), true);
                // The buyer is back from the checkout's page with no resource path: no payment was made.
                Assert.ThrowsAny<Exception>(() => Autoregistro_Shop.DatosTarjetasDatafast(1, 1, "", envio.Referencia_tran, 1, DateTime.Now.ToString("yyyy-MM-dd")));
                // Without a resource path the purchase stays PENDIENTE.
                using (var ctx = new AbstractEntityDataContext())
                    Assert.Equal("PENDIENTE", ctx.PEL_Transaccion.Single(x => x.tran_strReferencia == envio.Referencia_tran).tran_strEstado);
            });
        }

        [Fact]
        public void ShopsMercadoPagoNotificationAnswerCarriesNoMerchantAccessToken()
        {
            Aparte.Correr(() =>
            {
                // "05" is the code saved with the mercadopago route.
                Pasarela("05", "mercadopago");
                Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1");
                // Asks for the notification data, as the shop's script does.
                var envio = Autoregistro_Shop.NotificacionesMercadoPago(1, 1);
                // The URL is the gateway's base URL saved by Pasarela.
                Assert.Equal("http://127.0.0.1:8090/mercadopago", envio.url);
                // The answer's token must differ from the merchant key stored for MercadoPago.
                Assert.NotEqual(new DataCommerceBll(1).getByGymBranchPaymentMethodMP(1, 1).transactionalKey, envio.acces_token);
            });
        }

        [Fact]
        public void ShopsMercadoPagoPaymentAnswerCarriesNoMerchantAccessToken()
        {
            Aparte.Correr(() =>
            {
                // "05" is the code saved with the mercadopago route.
                Pasarela("05", "mercadopago");
                string id = NotificacionesTests.Cliente(out string correo);
                Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1");
                // Starts a MercadoPago payment from the shop.
                var envio = Autoregistro_Shop.RealizarPagoMercadoPago(Datos(id, correo), true);
                // The payment answer must carry no token at all.
                Assert.Null(envio.acces_token);
                // The answer points at the gateway's preferences endpoint.
                Assert.Equal("http://127.0.0.1:8090/mercadopago/checkout/preferences", envio.url);
            });
        }

        [Fact]
        public void MembersShopCourtesyWithTheAdviserLeftEmptyIsGranted()
        {
            Aparte.Correr(() =>
            {
                // The member who takes the courtesy.
                string id = NotificacionesTests.Cliente(out string correo);
                int? plan;
                using (var ctx = new AbstractEntityDataContext())
                {
                    var gimnasio = ctx.gim_gimnasio.Single(g => g.cdgimnasio == 1);
                    // The gym's courtesy plan is kept so finally can restore it, null included.
                    plan = gimnasio.gim_codigo_plan_generacion_cortesias;
                    // Courtesies for gym 1 are set to come from plan 1.
                    gimnasio.gim_codigo_plan_generacion_cortesias = 1;
                    ctx.SubmitChanges();
                }
                // The change to the shared gym row is undone whatever the outcome.
                try
                {
                    Aparte.Pedido("/Autoregistro/Shop.aspx", "id=1");
                    // Grants the courtesy through the shop, with the member's form data.
                    Autoregistro_Shop.GuardarCortesiaAutoregistro("1", true, "1", "", "1", Datos(id, correo));
                    using (var ctx = new AbstractEntityDataContext())
                        Assert.Equal(1, ctx.gim_planes_usuario_especiales.Single(e => e.cdgimnasio == 1 && e.plusu_identifi_cliente == id).plusu_codigo_plan);
                }
                finally
                {
                    using (var ctx = new AbstractEntityDataContext())
                    {
                        // Puts back the earlier courtesy plan, null included.
                        ctx.gim_gimnasio.Single(g => g.cdgimnasio == 1).gim_codigo_plan_generacion_cortesias = plan;
                        ctx.SubmitChanges();
                    }
                }
            });
        }

        [Fact]
        public void MembersWompiPaymentOfAPriceWithThreeDecimalsAsksWompiForItsAmountInCents()
        {
            Aparte.Correr(() =>
            {
                // "06" is the code saved with the wompi route.
                Pasarela("06", "wompi");
                string id = NotificacionesTests.Cliente(out string correo);
                // precio sets the price of plan 1 at branch 1 and returns the old value, so one
                // helper both changes and restores it.
                Func<double?, double?> precio = valor =>
                {
                    using (var ctx = new AbstractEntityDataContext())
                    {
                        var p = ctx.gim_planes_sucursal.Single(x => x.cdgimnasio == 1 && x.plansuc_intpkPlan == 1 && x.plansuc_intpkSucursal == 1);
                        double? antes = p.plansuc_floValor;
                        p.plansuc_floValor = valor;
                        ctx.SubmitChanges();
                        return antes;
                    }
                };
                // 100000.125 is exact in binary, since .125 is 1/8. Times 100 it is exactly
                // 10000012.5, which rounds away from zero to 10000013.
                double? anterior = precio(100000.125);
                try
                {
                    // The recurring page's static method runs within this request.
                    Aparte.Pedido("/Autoregistro/Cliente_WompiRecurrente.aspx", "id=1");
                    var envio = Cliente_WompiRecurrente.RealizarPagoWompi(Datos(id, correo), true, "acept-1");
                    // The total must be totalValue times 100, rounded away from zero, with no
                    // decimals. A total truncated to 10000012 would fail.
                    Assert.Equal(Math.Round(envio.datosPago.totalValue * 100, MidpointRounding.AwayFromZero).ToString("0"), envio.total);
                }
                finally { precio(anterior); }
            });
        }

        [Fact]
        public void MercadoPagoDataThePaymentPageGetsLeaveOutTheMerchantsAccessToken()
        {
            Aparte.Correr(() =>
            {
                // "05" is the code saved with the mercadopago route.
                Pasarela("05", "mercadopago");
                Aparte.Pedido("/Autoregistro/Cliente_WompiRecurrente.aspx", "id=1");
                // IsNullOrEmpty accepts either an empty or a missing token.
                Assert.True(string.IsNullOrEmpty(Cliente_WompiRecurrente.NotificacionesMercadoPago(1, 1).acces_token));
            });
        }

        [Fact]
        public void MembersMercadoPagoPaymentAnswerCarriesNoMerchantAccessToken()
        {
            Aparte.Correr(() =>
            {
                // "05" is the code saved with the mercadopago route.
                Pasarela("05", "mercadopago");
                string id = NotificacionesTests.Cliente(out string correo);
                Aparte.Pedido("/Autoregistro/Cliente_WompiRecurrente.aspx", "id=1");
                // Starts a MercadoPago payment from the recurring page.
                var envio = Cliente_WompiRecurrente.RealizarPagoMercadoPago(Datos(id, correo), true);
                // The payment answer must carry no token at all.
                Assert.Null(envio.acces_token);
                // The answer points at the gateway's preferences endpoint.
                Assert.Equal("http://127.0.0.1:8090/mercadopago/checkout/preferences", envio.url);
            });
        }

        [Fact]
        public void MembersFifteenDigitCardForAutomaticPaymentThroughOpenpayKeepsItsLastFourDigits()
        {
            Aparte.Correr(() =>
            {
                // "07" is the code saved with the openpay route.
                Pasarela("07", "openpay");
                string id = NotificacionesTests.Cliente(out string correo);
                var contexto = Aparte.Pedido("/Cliente/MisDatosDePago.aspx", "id=1");
                // Signs the member in; NombreUsuario is also set for this gateway.
                contexto.Session["Cliente"] = new global::NorriVo.Core.Session.ObjSession { cdgimnasio = 1, IdSucursal = 1, IdentificacionUsuario = id, CorreoUsuario = correo, NombreUsuario = "Ana" };
                // The subscription's reference ties the token below to this member's transaction.
                string referencia = Solnotra.NorriVo.Cliente.MisDatosDePago.getSessionSubscriptionOP().datosPago.reference;

                // The card the gateway's form tokenized (an American Express number has 15 digits); what the gateway answers next is not looked at here.
                try
                {
                    // The gateway's later answer is not checked, so any exception is swallowed and
                    // only the stored token is asserted.
                    Solnotra.NorriVo.Cliente.MisDatosDePago.ContinuarRecurrenciaOpenpay("dispositivo", new Solnotra.NorriVo.Cliente.MisDatosDePago.dataOpenpay { id = "op" + id,
                        card = new Solnotra.NorriVo.Cliente.MisDatosDePago.CardOpenpay { brand = "american_express", card_number = "378282XXXXX0005" } },
                        new Solnotra.NorriVo.AppCode.PaymentGateway_.Openpay.DatosPagoOpenpay { reference = referencia, cdgimnasio = 1 });
                }
                catch (Exception) { }
                // Single by token id "op" plus the document: the card must be stored once. The
                // 15-character masked number "378282XXXXX0005" must keep "0005", its last four
                // digits.
                using (var ctx = new AbstractEntityDataContext())
                    Assert.Equal("0005", ctx.PEL_Tokens.Single(t => t.tk_TokenId == "op" + id).tk_UltimosCuatro);
            });
        }
    }
}
