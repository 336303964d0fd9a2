/*
 * Runs the staff pages for contracts and payments on the branch, plan and client that the billing
 * tests' page makes for each test. Pagina adds one method per scenario: each sells where needed,
 * calls the pages' static methods in the order a user would, and returns their answers and
 * messages as strings that the tests compare by index. EnPagina creates the page, enters its
 * session and runs one scenario; several tests put the branch number first so that r[0] can build
 * the expected names. Two tests work elsewhere: on a gym of their own, or on separate requests
 * through the payment gateway pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Xunit;
using I = Solnotra.NorriVo.Empleado.Informacion;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>
    /// Contracts signed on the staff's signing pages and the payment pages (payment forms, a client's account and card for
    /// automatic debits, transactions), behind the licence, on the branch, plan and client that the billing tests' page makes for each test.
    /// </summary>
    public class ContratosPagosTests
    {
        /// <summary>
        /// Scenarios on the billing tests' page; where a call is expected to fail, its message goes
        /// through Error and is the value the test checks.
        /// </summary>
        public class Pagina : PaginasFacturacionTests.Pagina
        {
            /// <summary>A plan with entries sold to the client, and the gym's contract of the type, as the contract data page saves it.</summary>
            private void VenderConContrato(int tipo)
            {
                // Gives the plan 30 entries before the sale, so the plan sold carries entries.
                using (var ctx = new AbstractEntityDataContext()) { ctx.gim_planes.Single(p => p.pla_codigo == Plan && p.cdgimnasio == 1).pla_can_tiq_spi = 30; ctx.SubmitChanges(); }
                Vender();
                // Whether the gym already holds a contract of the type decides updateSave;
                // cont_codigo is set to the type's number.
                var actual = I.ContratoDatosNew.WM_ConsultaPrincipal().SingleOrDefault(c => c.int_fkTipoContrato == tipo);
                I.ContratoDatosNew.GuardarActualizar(new I.ContratoDatosNew.DatoContrato { int_fkTipoContrato = tipo, cont_texto = "Contrato " + tipo, cont_firma_responsable = "",
                    cuestionario = "", codigo = "", updateSave = actual != null, cont_codigo = tipo });
            }

            public string[] FormaDePago()
            {
                // Posts the form as the page's dictionary: an empty code creates a form, an
                // existing code edits it, and paymentMethodList carries the ids of the checked
                // methods.
                Func<string, string, string[], string> guardar = (codigo, nombre, metodos) => I.Empleado_Informacion_Metodosdepago.guardar(new Dictionary<string, object> {
                    { "pag_codigo", codigo }, { "bits_replica", "1" }, { "bool_modificado_replica", "false" }, { "pag_CodCondPago", "" }, { "pag_CodigoCaja", "" }, { "pag_CodigoCtaBancaria", "" },
                    { "pag_codigo_web", "" }, { "pag_ConceptoFlujoCaja", "" }, { "pag_CtaContable", "" }, { "pag_descrip", nombre }, { "pag_estado", "true" }, { "pag_IndicadorMvto", "" },
                    { "pag_modificado", "1" }, { "pag_NaturalezaTccion", "" }, { "pag_solic_comprobante", "false" }, { "pag_tipo", "1" }, { "pag_TipoDoctoPago", "" }, { "pag_TipoMvto", "" },
                    { "pag_ventaennet", "false" }, { "pag_ventaenweb", "true" }, { "bitSolicitarProveedorDatafonos", "false" }, { "bitSolicitaNumerodeLote", "false" }, { "intProveedorDatafonos", "0" },
                    { "PlataformaExterna", "" }, { "bitSolicitaNumeroCheque", "false" }, { "bitSolicitaNombreBanco", "false" }, { "bitSolicitaDetalle", "false" },
                    { "paymentMethodList", metodos.Select(m => (object)new Dictionary<string, object> { { "id", m } }).ToArray() } });
                string nombre = "Tarjeta " + Sucursal;
                // Saving returns empty text on success, which is why the test expects "|1,2" from
                // the result and the checked methods.
                string nueva = guardar("", nombre, new[] { "1", "2" });
                // Saving does not return the new form's code, so the form is found by its name,
                // which is unique for the branch.
                var fila = Newtonsoft.Json.Linq.JArray.Parse(I.Empleado_Informacion_Metodosdepago.WM_ConsultaPrincipal()).Single(f => (string)f["pag_descrip"] == nombre);
                string codigo = (string)fila["pag_codigo"];
                // Ids of the methods checked for the form, sorted and joined by commas, for
                // example 1,2.
                Func<string> marcados = () => string.Join(",", I.Empleado_Informacion_Metodosdepago.GetPaymentMethodByPlan(int.Parse(codigo)).Where(m => m.isChecked).Select(m => m.id).OrderBy(m => m));
                string antes = marcados();
                // Editing with only method 3 replaces methods 1 and 2 rather than adding to them.
                string editada = guardar(codigo, nombre + " web", new[] { "3" });
                string detalle = Newtonsoft.Json.Linq.JObject.Parse(I.Empleado_Informacion_Metodosdepago.ConsultaDetalleFormaPago(int.Parse(codigo)))["pag_descrip"].ToString();
                string[] r = { nueva + "|" + antes, editada + "|" + detalle + "|" + marcados() };
                using (var ctx = new AbstractEntityDataContext()) // the form is removed: other tests read the gym's first form codes as unnamed
                {
                    // The method links are removed before the form they point to.
                    ctx.gim_metodos_formas_pago.DeleteAllOnSubmit(ctx.gim_metodos_formas_pago.Where(m => m.cdgimnasio == 1 && m.mfp_fkintPagCodigo == int.Parse(codigo)).ToList());
                    ctx.gim_formas_pago.DeleteAllOnSubmit(ctx.gim_formas_pago.Where(f => f.cdgimnasio == 1 && f.pag_codigo == int.Parse(codigo)).ToList());
                    ctx.SubmitChanges();
                }
                return r;
            }

            public string[] FirmaSignContracts()
            {
                VenderConContrato(1);
                var quiosco = new Configuration_Contracts_QuioscoBLL(1);
                var activos = quiosco.GetConfigurationContracts(1).Where(c => c.configurationContractsState == true).Select(c => c.contractTypeId).ToList();
                // Keeps the kiosk's active types and adds type 1, so that the signing page lists
                // it.
                activos.Add(1);
                // Writes the merged list against the current configuration and the gym's contract
                // types.
                quiosco.ValidateToInsertOrUpdateContractTypes(activos, quiosco.GetConfigurationContracts(1), new ContratoBll(1).getTipoContratos(1), 1);
                string tipos = string.Join(",", I.SignContracts.GetContractTypes().Where(t => t.configurationContractsState == true).Select(t => t.gim_codigo_contrato));
                // One contract to sign: the client name with the branch number appended, invoice
                // 1, and the plan name in its tipo field.
                var porFirmar = I.SignContracts.ConsultaClienteV(Cliente, "1", false, 18).Single();
                // The signature is sent as a data URL image, and the client document is sent as a
                // number.
                bool firmado = I.SignContracts.GuardarActualizar(new I.SignContracts.gimdetalle_contrato { tipo = "1", chkSignvalue = true, dtcont_doc_cliente = double.Parse(Cliente),
                    dtcont_firma_cliente = "data:image/png;base64,iVBORw0KGgo=", dtcont_txtContrato = "", bits_replica = "1", cuestionario = "", cuestionarioRespuesta = "" });
                // With its only contract signed, the client gets the page's message that there is
                // nothing left to sign.
                string despues = Error(() => I.SignContracts.ConsultaClienteV(Cliente, "1", false, 18));
                // A second signature of the same type is refused with the already-signed message.
                string otraVez = Error(() => I.SignContracts.GuardarActualizar(new I.SignContracts.gimdetalle_contrato { tipo = "1", chkSignvalue = true,
                    dtcont_doc_cliente = double.Parse(Cliente), dtcont_firma_cliente = "data:image/png;base64,iVBORw0KGgo=", dtcont_txtContrato = "", bits_replica = "1", cuestionario = "", cuestionarioRespuesta = "" }));
                // The contracts report for today lists the signature by client and contract type
                // name.
                var informe = I.Empleado_Informacion_ContratosInformes.CargarReporte(new I.Empleado_Informacion_ContratosInformes.ConsultaReporte { Fechadesde = DateTime.Today.ToString("yyyy-MM-dd"),
                    Fechahasta = DateTime.Today.ToString("yyyy-MM-dd"), identificacion = Cliente, ddlcomercialEmpleado = "0" }).Single();
                return new[] { tipos, porFirmar.CLIENTE + "|" + porFirmar.plusu_numero_fact + "|" + porFirmar.tipo, firmado + "|" + despues, otraVez,
                               informe.NOMBRE + "|" + informe.contractTypeName };
            }

            /// <summary>A contract of a type whose gym contract code is not the type (6, rules of use), signed once.</summary>
            public string[] FirmaDeOtroTipo()
            {
                VenderConContrato(6);
                // One row to sign before signing; afterwards the page names type 6's contract as
                // already signed instead of returning a shorter list.
                int antes = I.SignContracts.ConsultaClienteV(Cliente, "6", false, 18).Count;
                bool firmado = I.SignContracts.GuardarActualizar(new I.SignContracts.gimdetalle_contrato { tipo = "6", chkSignvalue = true, dtcont_doc_cliente = double.Parse(Cliente),
                    dtcont_firma_cliente = "data:image/png;base64,iVBORw0KGgo=", dtcont_txtContrato = "", bits_replica = "1", cuestionario = "", cuestionarioRespuesta = "" });
                return new[] { antes + "|" + firmado, Error(() => I.SignContracts.ConsultaClienteV(Cliente, "6", false, 18)) };
            }

            public string[] FirmaSuprema()
            {
                VenderConContrato(1);
                // The fingerprint page refuses to list contracts for a client with no fingerprint
                // on record.
                string sinHuella = Error(() => I.Empleado_Informacion_ContratoSuprema.ConsultaClienteV(Cliente, "1"));
                // The client's single invoice comes back with its product, MES followed by the
                // branch number.
                var factura = I.Empleado_Informacion_ContratoSuprema.FacturaListCliente(Cliente).Single();
                // Same signature data, sent on the fingerprint page's own model.
                bool firmado = I.Empleado_Informacion_ContratoSuprema.GuardarActualizar(new I.Empleado_Informacion_ContratoSuprema.gimdetalle_contrato { tipo = "1",
                    dtcont_doc_cliente = double.Parse(Cliente), dtcont_firma_cliente = "data:image/png;base64,iVBORw0KGgo=", dtcont_txtContrato = "", bits_replica = "1", cuestionario = "", cuestionarioRespuesta = "" });
                string otraVez = Error(() => I.Empleado_Informacion_ContratoSuprema.GuardarActualizar(new I.Empleado_Informacion_ContratoSuprema.gimdetalle_contrato { tipo = "1",
                    dtcont_doc_cliente = double.Parse(Cliente), dtcont_firma_cliente = "data:image/png;base64,iVBORw0KGgo=", dtcont_txtContrato = "", bits_replica = "1", cuestionario = "", cuestionarioRespuesta = "" }));
                var informe = I.Empleado_Informacion_ContratosInformes.CargarReporte(new I.Empleado_Informacion_ContratosInformes.ConsultaReporte { Fechadesde = DateTime.Today.ToString("yyyy-MM-dd"),
                    Fechahasta = DateTime.Today.ToString("yyyy-MM-dd"), identificacion = Cliente, ddlcomercialEmpleado = "0" }).Single();
                return new[] { sinHuella, factura.Factura + "|" + factura.Producto, firmado + "|" + otraVez, informe.NOMBRE + "|" + informe.contractTypeName };
            }

            public string[] ContratoDatos()
            {
                // Whether a type 3 contract already exists sets updateSave and cont_codigo for the
                // first save.
                var actual = I.Empleado_Informacion_ContratoDatos.WM_ConsultaPrincipal().SingleOrDefault(c => c.int_fkTipoContrato == 3);
                // The text carries the branch number, so the listed text can only be this test's.
                bool guardado = I.Empleado_Informacion_ContratoDatos.GuardarActualizar(new I.Empleado_Informacion_ContratoDatos.DatoContrato { int_fkTipoContrato = 3,
                    cont_texto = "Consentimiento " + Sucursal, cont_firma_responsable = "", cuestionario = "", codigo = "", updateSave = actual == null, cont_codigo = actual == null ? 0 : actual.cont_codigo });
                var listado = I.Empleado_Informacion_ContratoDatos.WM_ConsultaPrincipal().Single(c => c.int_fkTipoContrato == 3);
                // The detail read by code shows the same text as the list.
                var detalle = I.Empleado_Informacion_ContratoDatos.DetalleContrato(listado.cont_codigo).Single();
                // A second save of type 3 fails, because a type holds only one contract.
                string repetido = Error(() => I.Empleado_Informacion_ContratoDatos.GuardarActualizar(new I.Empleado_Informacion_ContratoDatos.DatoContrato { int_fkTipoContrato = 3,
                    cont_texto = "otro", cont_firma_responsable = "", cuestionario = "", codigo = "", updateSave = true }));
                return new[] { guardado + "|" + listado.cont_texto + "|" + detalle.cont_texto, repetido };
            }

            public string[] CuentaBancaria()
            {
                Vender();
                // Account number 0013 followed by the client's identification is unique per test;
                // the bank is picked by bank code 012.
                var cuenta = new NorriVo.Core.Entidades.eDataDebitAccount { clientID = Cliente, holderIdType = 1, holderID = Cliente, holderName = "Ana Prueba", accountType = 1,
                    numberAccount = "0013" + Cliente, bankID = new BankBll().get().Single(b => b.bankCode == "012").bankID };
                bool guardada = I.Empleado_Informacion_DatosDePago.saveAccountDebit(cuenta);
                // The same account registered twice is refused with a message.
                string repetida = Error(() => I.Empleado_Informacion_DatosDePago.saveAccountDebit(cuenta));
                Func<NorriVo.Core.Entidades.eAccountDebitAccount> listada = () => I.Empleado_Informacion_DatosDePago.GetDatosPago(Cliente).mediosPagoDC.Single();
                var antes = listada();
                // Activating the debit for the plan and branch answers that the account is waiting
                // for enrolment with the bank.
                string activado = I.Empleado_Informacion_DatosDePago.saveActiveDebitAccount(new NorriVo.Core.Entidades.eDebitAccount { clientID = Cliente, branchID = Sucursal, planID = Plan,
                    accountDebitAccountID = antes.accountDebitAccountID });
                var debito = I.Empleado_Informacion_DatosDePago.GetDatosPago(Cliente).debitAccount;
                // Creates a cancellation reason with a unique description and reads back its code,
                // which the cancellation call takes.
                Solnotra.NorriVo.Empleado.Administracion.Maestros.InsertOrUpdateMaster("MotivosDeCancelacion", "", "Cambio de banco " + Sucursal, "", "", "");
                int motivo = new MotivosCancelacionBll().listadoMotivos(1).Single(m => m.motcancel_descripcion == "Cambio de banco " + Sucursal).motcancel_codigo;
                bool cancelado = I.Empleado_Informacion_DatosDePago.CancelarDebitoAutomatico(debito.debitAccountID, "cambia de banco", motivo, Cliente, 2);
                bool sinDebito = I.Empleado_Informacion_DatosDePago.GetDatosPago(Cliente).debitAccount == null;
                // After the cancellation the debit is gone and the account is marked inactive;
                // both are checked against fresh reads.
                bool inactiva = listada().active == false;
                // The deletion's failure message is what the test checks.
                string quitada = Error(() => I.Empleado_Informacion_DatosDePago.deleteAccountDebitAccount(antes.accountDebitAccountID));
                return new[] { guardada + "|" + repetida, antes.bankName + "|" + antes.accountTypeName + "|" + antes.accountNumber + "|" + antes.state + "|" + antes.active,
                               activado, debito.planID + "|" + debito.branchID + "|" + debito.state + "|" + debito.accountDebitAccountID.Equals(antes.accountDebitAccountID),
                               cancelado + "|" + sinDebito + "|" + inactiva, quitada };
            }

            public string[] Transacciones()
            {
                // The payment methods come back as key and value pairs.
                var metodos = I.Empleado_Informacion_DetalleTransacciones.LoadPaymentMethod();
                // With no bank configured for the gym, the bulk charge returns a JSON message and
                // charges nothing.
                string cobro = I.Empleado_Informacion_DetalleTransacciones.CargaMasivaDeCobrosExcel("", DateTime.Today, DateTime.Today, DateTime.Today);
                return new[] { string.Join(",", metodos.Select(m => m.key + "=" + m.value)), cobro };
            }
        }

        /// <summary>
        /// Each call gets a fresh page, with the branch, plan and client made for it, and enters
        /// its session before running the scenario.
        /// </summary>
        private static T EnPagina<T>(Func<Pagina, T> trabajo)
        {
            var pagina = Aparte.Crear<Pagina>();
            pagina.Entrar();
            return trabajo(pagina);
        }

        [Fact]
        public void PaymentFormIsSavedWithItsMethodsListedAndEditedReplacingThem()
        {
            // r[0] is the branch number, and r[1] and r[2] are the two results of FormaDePago.
            var r = EnPagina(p => new[] { p.Sucursal.ToString() }.Concat(p.FormaDePago()).ToArray());
            // A new form returns empty text and starts with methods 1 and 2 checked.
            Assert.Equal("|1,2", r[1]);
            // After editing, the detail shows the name with web appended, and only method 3 is
            // checked.
            Assert.Equal("|Tarjeta " + r[0] + " web|3", r[2]);
        }

        [Fact]
        public void ContractIsSignedOnTheSigningPageForTheTypeTheKioskShowsOnceAndReported()
        {
            var r = EnPagina(p => new[] { p.Sucursal.ToString() }.Concat(p.FirmaSignContracts()).ToArray());
            Assert.Contains("1", r[1].Split(','));
            // For branch 500 the row reads the client name with 500 appended, invoice 1 and MES
            // 500.
            Assert.Equal("Ana Prueba" + r[0] + "|1|MES " + r[0], r[2]);
            Assert.Equal("True|El contrato Contrato General ya fue firmado, por lo tanto será quitada su selección", r[3]);
            Assert.Equal("El cliente no tiene plan vigente, por lo tanto no tiene contratos por firmar", r[4]);
            Assert.Equal("Ana Prueba" + r[0] + "|Contrato General", r[5]);
        }

        [Fact]
        public void SignedContractOfAnotherTypeIsNoLongerOffered()
        {
            var r = EnPagina(p => p.FirmaDeOtroTipo());
            Assert.Equal("1|True", r[0]);
            // The message names type 6 by its type name, not by the contract text saved for it.
            Assert.Equal("El contrato Consentimiento de datos biométricos ya fue firmado, por lo tanto será quitada su selección", r[1]);
        }

        [Fact]
        public void ContractIsSignedOnTheFingerprintPageOnceAndTheClientWithoutFingerprintIsNotListed()
        {
            var r = EnPagina(p => new[] { p.Sucursal.ToString() }.Concat(p.FirmaSuprema()).ToArray());
            // r[1] is the fingerprint page's refusal, since r[0] holds the branch number.
            Assert.Equal("El cliente no tiene huella registrada", r[1]);
            Assert.Equal("1|MES " + r[0], r[2]);
            Assert.Equal("True|El cliente no tiene plan vigente, por lo tanto no tiene contratos por firmar", r[3]);
            Assert.Equal("Ana Prueba" + r[0] + "|Contrato General", r[4]);
        }

        [Fact]
        public void ContractOfATypeIsSavedOnTheContractDataPageListedAndOnlyOnceAType()
        {
            var r = EnPagina(p => new[] { p.Sucursal.ToString() }.Concat(p.ContratoDatos()).ToArray());
            Assert.Equal("True|Consentimiento " + r[0] + "|Consentimiento " + r[0], r[1]);
            Assert.Equal("Ya existe un contrato asociado a este tipo de contrato", r[2]);
        }

        [Fact]
        public void ClientsBankAccountIsRegisteredOnceDebitedForThePlanSoldAndCancellingTheDebitDeactivatesIt()
        {
            var r = EnPagina(p => new[] { p.Cliente, p.Sucursal.ToString() }.Concat(p.CuentaBancaria()).ToArray());
            Assert.Equal("True|Esta cuenta ya se encuentra registrada", r[2]);
            // A new account starts PENDING and active.
            Assert.Equal("BBVA|Cuenta de ahorros|0013" + r[0] + "|PENDING|True", r[3]);
            Assert.StartsWith("El medio de pago seleccionado como Débito Automático se encuentra pendiente de inscripción ante el banco", r[4]);
            // The page's plan and branch share one number, so the debit shows it twice, is PENDING
            // and is linked to the listed account.
            Assert.Equal(r[1] + "|" + r[1] + "|PENDING|True", r[5]);
            Assert.Equal("True|True|True", r[6]);
            // Deleting the cancelled account answers that the account does not exist.
            Assert.Equal("La cuenta no existe", r[7]);
        }

        [Fact]
        public void ChangingTheGymsGatewayCancelsItsActiveDebitAndPassesOverOneCancelledBefore()
        {
            // a gym of its own with a debit cancelled earlier and an active one (AdminGimnasios cancels them all when the gateway changes)
            int gym = new Random().Next(100000, 999999);
            // A context opened for that gym keeps these rows apart from gym 1's.
            using (var dc = new AbstractEntityDataContext(gym))
            {
                // One recurrence already inactive, identified as 72 plus the gym, and one active,
                // identified as 71 plus the gym, both on gateway 1.
                foreach (bool activo in new[] { false, true })
                    dc.PEL_CobrosRecurrentes.InsertOnSubmit(new PEL_CobrosRecurrentes { cdgimnasio = gym, cr_bitEstado = activo, cr_dtmFechaSiguientePago = DateTime.Today,
                        cr_dtmFechaUltimoReintento = DateTime.Today, cr_intIdPlan = 1, cr_intIdSucursal = 1, cr_PaymentGatewayId = 1, cr_strIdentificacion = (activo ? "71" : "72") + gym, FK_strTokenUtilizado = "tk" + gym });
                dc.SubmitChanges();
            }
            Assert.True(new PEL_CobrosRecurrentesBll(gym).deleteAllRecurrenceByGym(gym, "prueba"));
            using (var dc = new AbstractEntityDataContext(gym))
            {
                // No active recurrence remains for the gym.
                Assert.False(dc.PEL_CobrosRecurrentes.Any(c => c.cdgimnasio == gym && c.cr_bitEstado));
                // Only the active recurrence gets a cancellation row; the one cancelled earlier is
                // passed over.
                Assert.Equal("71" + gym, dc.gim_CancelacionPlan.Single(c => c.cdgimnasio == gym).can_strIdentificacionCliente);
            }
        }

        [Fact]
        public void StaffsCardForAutomaticPaymentIsRefusedByTheGatewayAndNoTokenIsKept()
        {
            Aparte.Correr(() =>
            {
                // Sets the gym's gateway before any card is sent.
                ServiciosExternos.PagosTests.Pasarela("02", "payu");
                string id = ServiciosExternos.NotificacionesTests.Cliente(out string correo);
                var empleado = HttpContext.Current.Session["Empleado"];
                // Each new request gets the staff session from the first request, because the page
                // methods read the employee from the session.
                Aparte.Pedido("/Empleado/Informacion/DatosDePago.aspx", "id=1").Session["Empleado"] = empleado;
                var sesion = I.Empleado_Informacion_DatosDePago.getSessionSubscription(id);
                // The redirect points to the tokenisation page with the subscription session's
                // reference.
                Assert.Contains("/PaymentGateway/PAYU/PAYUSubscriptionToken.aspx?id=1&ref=" + sesion.Reference, sesion.PageRedirect);
                Aparte.Pedido("/PaymentGateway/PAYU/PAYUSubscriptionToken.aspx", "id=1&ref=" + sesion.Reference);
                // The card submission is accepted even though the transaction later fails.
                Assert.True(global::PaymentGateway_PAYU_PAYUSubscriptionToken.processSubscriptionPAYU(new NorriVo.Core.Entidades.dataTokenize {
                    cdgimnasio = 1, reference = sesion.Reference, idCard = id, nameCard = "Ana Paz", numberCard = "4111111111111111", monthExpirate = "12", yearExpirate = "30",
                    cvv = "123", quote = "1", sessionID = "s", cokie = "c", userAgent = "prueba", localIP = "127.0.0.1" }));
                Aparte.Pedido("/Empleado/Informacion/AnswerTokenize.aspx", "id=1&ref=" + sesion.Reference).Session["Empleado"] = empleado;
                // The answer page reports the transaction as failed.
                var respuesta = I.Empleado_Informacion_DatosDePago.processTransaction(sesion.Reference);
                Assert.Equal("TRANSACCIÓN FALLIDA", respuesta.ResultadoTran);
                // A failed tokenisation leaves the client with no stored payment means.
                Assert.Empty(I.Empleado_Informacion_DatosDePago.GetDatosPago(id).mediosPago);
            });
        }

        [Fact]
        public void TransactionsPageListsThePaymentMethodsAndChargesNothingWithoutTheGymsBank()
        {
            var r = EnPagina(p => p.Transacciones());
            // The methods are listed by key and name, in the order the page returns them.
            Assert.Equal("2=PAGO AUTOMATICO,3=PAGO EN EFECTIVO,1=PAGO UNICO", r[0]);
            Assert.Equal("[{\"rpta\":\"No se encontro el Banco Configurado\"}]", r[1]);
        }
    }
}
