using System;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Xunit;
using I = Solnotra.NorriVo.Empleado.Informacion;
using F = Solnotra.NorriVo.FirmaVirtual.FirmadeContratoVirtual;

namespace NorriVo.Tests.Socios
{
    /// <summary>
    /// The member's pages on a plan sold at the billing page (each test on a branch, plan and client of its own, as
    /// PaginasFacturacionTests makes them): the plan history of "Mis compras" and the virtual signing page.
    /// </summary>
    public class PaginasSocioTests
    {
        public class Pagina : Facturacion.PaginasFacturacionTests.Pagina
        {
            /// <summary>The history's payment forms of the plan sold, once the gym names its payment form 1.</summary>
            public string[] HistorialDePlanes()
            {
                Vender();
                using (var ctx = new AbstractEntityDataContext())
                {
                    if (!ctx.gim_formas_pago.Any(f => f.cdgimnasio == 1 && f.pag_codigo == 1)) // as the payment forms page saves it
                        ctx.gim_formas_pago.InsertOnSubmit(new gim_formas_pago { pag_codigo = 1, pag_descrip = "EFECTIVO", cdgimnasio = 1, bits_replica = "1", pag_ventaennet = true, pag_ventaenweb = false });
                    // another gym's branch of the same number (as the administrator's branch page saves it)
                    ctx.gim_sucursales.InsertOnSubmit(new gim_sucursales { suc_intpkIdentificacion = Sucursal, suc_strCodigo = "N" + Sucursal, suc_strNombre = "Norte " + Sucursal, cdgimnasio = 2, bits_replica = "1", suc_bitActiva = true });
                    ctx.SubmitChanges();
                }
                var plan = new PlanesUsuarioBll(1).GetHistorialPlanesConPreaList(Cliente, 1).Single();
                string nombre = new AbstractEntityDataContext().gim_formas_pago.First(f => f.cdgimnasio == 1 && f.pag_codigo == 1).pag_descrip;
                return new[] { plan.NombrePlan + "|" + plan.NumFactura + "|" + plan.Sucursal, string.Join(",", plan.FormasPago), nombre };
            }

            /// <summary>The client's pending contract of a type the kiosk settings activate, signed on the page with a drawn signature.</summary>
            public string[] FirmaVirtual()
            {
                const int tipo = 6;
                Vender();
                var quiosco = new Configuration_Contracts_QuioscoBLL(1);
                var activos = quiosco.GetConfigurationContracts(1).Where(c => c.configurationContractsState == true).Select(c => c.contractTypeId).ToList();
                activos.Add(tipo);
                quiosco.ValidateToInsertOrUpdateContractTypes(activos, quiosco.GetConfigurationContracts(1), new ContratoBll(1).getTipoContratos(1), 1);
                var actual = I.ContratoDatosNew.WM_ConsultaPrincipal().FirstOrDefault(c => c.int_fkTipoContrato == tipo);
                I.ContratoDatosNew.GuardarActualizar(new I.ContratoDatosNew.DatoContrato { int_fkTipoContrato = tipo, cont_texto = "Reglamento de <<NombreCliente>>", cont_firma_responsable = "",
                    cuestionario = "", codigo = "", updateSave = actual != null, cont_codigo = actual == null ? 0 : actual.cont_codigo });

                var pendientes = F.consultarContratosPendientesCliente(Cliente, 1);
                var contrato = pendientes.lstContratos.Single(c => c.tipocontrato == tipo);
                pendientes.firmaCliente = "data:image/png;base64,iVBORw0KGgo=";
                bool firmado = F.GuardarFirmaContrato(pendientes);
                var despues = F.consultarContratosPendientesCliente(Cliente, 1).lstContratos.Where(c => c.tipocontrato == tipo).ToList();
                using (var ctx = new AbstractEntityDataContext())
                {
                    var fila = ctx.gim_detalle_contrato.Single(d => d.cdgimnasio == 1 && d.dtcont_doc_cliente == double.Parse(Cliente) && d.dtcont_FKcontrato == tipo);
                    return new[] { pendientes.nombreCliente, contrato.cont_texto, firmado + "|" + despues.Count, fila.dtcont_numero_plan + "|" + fila.dtcont_sucursal_plan,
                                   Convert.ToBase64String(fila.dtcont_firma_cliente.ToArray()) };
                }
            }

            /// <summary>The plan choice (EscogerPlan) of the member signed in, whose photo the client's row holds: the photo the page
            /// keeps, its message, and whether the member's branch is listed.</summary>
            public string[] EscogerPlan()
            {
                using (var ctx = new AbstractEntityDataContext())
                {
                    ctx.gim_clientes.Single(c => c.cli_identifi == Cliente && c.cdgimnasio == 1).cli_foto = new System.Data.Linq.Binary(new byte[] { 1, 2, 3 });
                    ctx.SubmitChanges();
                }
                var contexto = EntrarSocio("/Cliente/EscogerPlan.aspx?id=1");
                var sucursales = new System.Web.UI.WebControls.DropDownList();
                var pagina = Integraciones.Pagina.Crear<Solnotra.NorriVo.Cliente.Cliente_EscogerPlan>(contexto, "hdFoto", new System.Web.UI.WebControls.HiddenField(),
                    "hdMensajeError", new System.Web.UI.WebControls.HiddenField(), "txtNombreCliente", new System.Web.UI.WebControls.TextBox(), "ddlSucursales", sucursales);
                Integraciones.Pagina.Pulsar(pagina, "Page_Load");
                Func<string, string> valor = n => ((System.Web.UI.WebControls.HiddenField)typeof(Solnotra.NorriVo.Cliente.Cliente_EscogerPlan)
                    .GetField(n, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(pagina)).Value;
                return new[] { valor("hdFoto"), valor("hdMensajeError"), (sucursales.Items.FindByValue(Sucursal.ToString()) != null).ToString() };
            }

            /// <summary>"Pagar" on the plan choice (EscogerPlan) of a member signed in with a pending appointment, the branch's plan chosen:
            /// the page's message, the plan, value and start the payment page is handed, and the address it goes to.</summary>
            public string[] Pagar(DateTime cita)
            {
                VentaEnLinea();
                new CitasBll(1).insertarCita(new tblCitas { strIdentificacionPaciente = Cliente, strIdentificacionEmpleado = "1000000001", datFechaCita = cita, timHoraInicialCita = new TimeSpan(6, 0, 0),
                    timHoraFinalCita = new TimeSpan(6, 30, 0), bitCancelada = false, bitAtendida = false, bitActivo = true, intEmpresa = 1, intIdSucursal = Sucursal, strUsuarioCreacion = "Ana", datFechaCreacion = DateTime.Now });
                var contexto = EntrarSocio("/Cliente/EscogerPlan.aspx?id=1");
                var mensaje = new System.Web.UI.WebControls.HiddenField();
                var pagina = Integraciones.Pagina.Crear<Solnotra.NorriVo.Cliente.Cliente_EscogerPlan>(contexto, "hdMensajeError", mensaje,
                    "hdIdPlan", new System.Web.UI.WebControls.HiddenField { Value = Plan.ToString() }, "hdIdSucursal", new System.Web.UI.WebControls.HiddenField { Value = Sucursal.ToString() });
                Integraciones.Pagina.Pulsar(pagina, "lnkPagar_Click");
                var plan = contexto.Session["Plan_Seleccionado"] as NorriVo.Core.Session.ObjSession;
                return new[] { mensaje.Value, plan == null ? "" : plan.NombrePlan + "|" + plan.Valor_CI.ToString("0") + "|" + plan.FechaInicio.ToString("yyyy-MM-dd"),
                               contexto.Response.RedirectLocation };
            }

            /// <summary>The branch sells the plan online at 100000, with its resolution.</summary>
            private void VentaEnLinea()
            {
                using (var ctx = new AbstractEntityDataContext())
                {
                    ctx.gim_planes_sucursal.InsertOnSubmit(new gim_planes_sucursal { plansuc_intpkPlan = Plan, plansuc_intpkSucursal = Sucursal, plansuc_floValor = 100000, plansuc_bitActiva = true,
                        plansuc_bitPuedeIngresar = true, plansuc_modificado = 1, cdgimnasio = 1, plansuc_ventaonline = true, plansuc_ventanuevosclientes = true, plansuc_ventaantiguos = true, bits_replica = "" });
                    ctx.gim_sucursales.Single(s => s.suc_intpkIdentificacion == Sucursal && s.cdgimnasio == 1).suc_intfkCodigoDianWeb = Sucursal; // its resolution sells online
                    ctx.SubmitChanges();
                }
            }

            /// <summary>The payment data page (PEL/DatosDelPago.aspx) of the member signed in, once the desktop has sent the gym a document
            /// type without an equivalence: its message, the buyer's mail and names it fills, and the document types it lists.</summary>
            public string[] DatosDelPago()
            {
                var tipo = Integraciones.SincronizacionCatalogosTests.Fila("gim_tipo_identificacion", (typeof(int), "tipoiden_codigo"), (typeof(string), "tipoiden_descripc"));
                tipo.Rows[0]["tipoiden_codigo"] = new Random().Next(10000, 30000); tipo.Rows[0]["tipoiden_descripc"] = "PASAPORTE";
                new Solnotra.NorriVo.WebServices.WSComunicaNetVigente().InsertarModificarRetornarTipoIDs(tipo, 1);
                using (var ctx = new AbstractEntityDataContext())
                {
                    var cliente = ctx.gim_clientes.Single(c => c.cli_identifi == Cliente && c.cdgimnasio == 1); // the address and phones the sign-up asks for
                    cliente.cli_direccio = "Calle 1 # 2-3"; cliente.cli_celular = "3001234567"; cliente.cli_telefono = "6041234567";
                    ctx.SubmitChanges();
                }
                var contexto = EntrarSocio("/PEL/DatosDelPago.aspx?TipoPago=U&id=1");
                var pagina = Integraciones.Pagina.Crear<global::DatosDelPago>(contexto);
                Func<string, object> control = n => typeof(global::DatosDelPago).GetField(n, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(pagina);
                Integraciones.Pagina.Controles(pagina);
                typeof(global::DatosDelPago).GetMethod("cargarDatos", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(pagina, new object[] { Cliente, 1 });
                var tipos = (System.Web.UI.WebControls.DropDownList)control("ddl_Tipo_Doc");
                return new[] { ((System.Web.UI.WebControls.Label)control("lblMensaje")).Text, ((System.Web.UI.WebControls.TextBox)control("txt_Correo")).Text,
                    ((System.Web.UI.WebControls.TextBox)control("txt_Nombres")).Text, (tipos.Items.FindByText("PASAPORTE") != null) + "|" + tipos.Items.FindByText("CEDULA DE CIUDADANIA")?.Value };
            }

            /// <summary>The member signs in as the members' sign-in stores the session (a user of the client's document) and opens the page:
            /// the page's request.</summary>
            private System.Web.HttpContext EntrarSocio(string ruta)
            {
                string correo = "socio" + Cliente + "@example.com";
                new UsuariosBll().Insert(new gim_usuarios { usu_documento = Cliente, usu_usuario = correo, usu_contrasena = new NorriVo.Core.Helpers.CryptoMD5().GetMD5("Clave123"),
                    usu_perfil = 2, nombre = "Ana", email = correo, estado = "Activo" }, 1);
                var contexto = SesionEmpleado.Entrar(null, ruta);
                new Solnotra.NorriVo.AppCode.RegistrarSesion().registrarInicioSesion_Cliente(1, Sucursal, correo);
                return contexto;
            }

            /// <summary>The plan page (Cliente/MisCompras/Plan.aspx) opened with the gym, branch and user of the member in its query, as the
            /// app's link gives them, with no one signed in, then by that member signed in: where each goes, and whether a member is signed in after it.</summary>
            public string[] PlanDesdeLaApp()
            {
                string ruta = "/Cliente/MisCompras/Plan.aspx?id=1&suc=" + Sucursal + "&iden=socio" + Cliente + "@example.com";
                string Abrir(System.Web.HttpContext contexto)
                {
                    var pagina = Integraciones.Pagina.Crear<Solnotra.NorriVo.Cliente.MisCompras.Cliente_MisCompras_Plan>(contexto);
                    Integraciones.Pagina.Controles(pagina);
                    Integraciones.Pagina.Pulsar(pagina, "Page_Load");
                    return contexto.Response.RedirectLocation + "|" + (contexto.Session["Cliente"] != null);
                }
                var anonimo = EntrarSocio(ruta);
                anonimo.Session["Cliente"] = null;
                string sinSesion = Abrir(anonimo);
                var propio = SesionEmpleado.Entrar(null, ruta);
                new Solnotra.NorriVo.AppCode.RegistrarSesion().registrarInicioSesion_Cliente(1, Sucursal, "socio" + Cliente + "@example.com");
                return new[] { sinSesion, Abrir(propio) };
            }

            /// <summary>"Mi cuenta" of the member signed in (the session the members' sign-in stores) with the plan sold: the status and
            /// the message, as its Page_Load fills them.</summary>
            public string[] MiCuenta()
            {
                Vender();
                var pagina = AbrirMiCuenta(out _);
                return new[] { Texto(pagina, "lblMensaje"), Texto(pagina, "lbl_Plan"), Texto(pagina, "lbl_NumFactura") };
            }

            /// <summary>Mi cuenta (Cliente/MiCuenta.aspx) of the member signed in, its controls made and its Page_Load run: the page, and its request.</summary>
            private Solnotra.NorriVo.Cliente.Cliente_MiCuenta AbrirMiCuenta(out System.Web.HttpContext contexto)
            {
                contexto = EntrarSocio("/Cliente/MiCuenta.aspx?id=1");
                var pagina = Integraciones.Pagina.Crear<Solnotra.NorriVo.Cliente.Cliente_MiCuenta>(contexto);
                Integraciones.Pagina.Controles(pagina);
                Integraciones.Pagina.Pulsar(pagina, "Page_Load");
                return pagina;
            }

            /// <summary>The text of the page's label n.</summary>
            private static string Texto(System.Web.UI.Page pagina, string n) => ((System.Web.UI.WebControls.Label)pagina.GetType()
                .GetField(n, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(pagina)).Text;

            /// <summary>"Mi cuenta" of the member signed in, whose plan the billing page sold starting after its expiry (late, as Mi cuenta
            /// counts it): the message and status, and where "PONERME AL DÍA" and "RENOVAR PLAN" send the member.</summary>
            public string[] MiCuentaPonermeAlDiaYRenovar()
            {
                VentaEnLinea();
                Vender(DateTime.Today.AddDays(40), DateTime.Today.AddDays(10));
                var pagina = AbrirMiCuenta(out var contexto);
                Integraciones.Pagina.Pulsar(pagina, "lnkbtn_PonermeAlDia_Click");
                string alDia = contexto.Response.RedirectLocation;
                Integraciones.Pagina.Pulsar(pagina, "lnkbtn_ComprarRenovar_Click");
                return new[] { Texto(pagina, "lblMensaje"), Texto(pagina, "lbl_Estado"), alDia, contexto.Response.RedirectLocation };
            }

            /// <summary>The debits page (Cliente/Amigos/Cliente_Materialize.aspx) of the member signed in, whose plan is paid by a card debit
            /// (as the gateways' recurring payment saves it) and who has no bank debit: whether it shows Guardar and the enable-debit panel.</summary>
            public bool[] DebitoConTarjeta()
            {
                using (var ctx = new AbstractEntityDataContext())
                {
                    ctx.PEL_CobrosRecurrentes.InsertOnSubmit(new PEL_CobrosRecurrentes { cdgimnasio = 1, cr_bitEstado = true, cr_dtmFechaSiguientePago = DateTime.Today.AddMonths(1),
                        cr_dtmFechaUltimoReintento = DateTime.Today, cr_intIdPlan = Plan, cr_intIdSucursal = Sucursal, cr_PaymentGatewayId = 1, cr_strIdentificacion = Cliente, FK_strTokenUtilizado = "tk" + Cliente });
                    ctx.SubmitChanges();
                }
                var pagina = Integraciones.Pagina.Crear<Solnotra.NorriVo.Cliente.Amigos.Cliente_Materialize>(EntrarSocio("/Cliente/Amigos/Cliente_Materialize.aspx?id=1"));
                Integraciones.Pagina.Controles(pagina);
                Integraciones.Pagina.Pulsar(pagina, "Page_Load");
                Func<string, bool> visible = n => ((System.Web.UI.Control)typeof(Solnotra.NorriVo.Cliente.Amigos.Cliente_Materialize)
                    .GetField(n, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(pagina)).Visible;
                return new[] { visible("btn_Guardar"), visible("div_ActivarRecurrencia") };
            }

            /// <summary>The member picks on the booking page (Cliente/CitaMedica/ReservarCita.aspx) a slot that starts in half an hour, with
            /// the gym's booking limit (LimitAssingTime) at an hour: the page method's answer.</summary>
            public bool CitaDentroDelLimite()
            {
                int? limite;
                using (var ctx = new AbstractEntityDataContext())
                {
                    var config = ctx.tblConfiguracion.Single(c => c.cdgimnasio == 1);
                    limite = config.LimitAssingTime;
                    config.LimitAssingTime = 60;
                    ctx.SubmitChanges();
                }
                try
                {
                    EntrarSocio("/Cliente/CitaMedica/ReservarCita.aspx?id=1");
                    DateTime cita = DateTime.Now.AddMinutes(30);
                    return Solnotra.NorriVo.Cliente.CitaMedica.Cliente_CitasMedicas_ReservarCita.AsignarSeleccionCalendario(cita.ToString("yyyy-MM-dd"), cita.ToString("HH:mm:ss"),
                        cita.AddMinutes(30).ToString("HH:mm:ss"), cita.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                finally
                {
                    using (var ctx = new AbstractEntityDataContext())
                    {
                        ctx.tblConfiguracion.Single(c => c.cdgimnasio == 1).LimitAssingTime = limite;
                        ctx.SubmitChanges();
                    }
                }
            }

            /// <summary>"Mis compras" (Cliente/MisCompras/Compras.aspx) of the member signed in, whose plan sold expired three days ago and
            /// whose row gives five grace days: the status and the message, as its Page_Load fills them.</summary>
            public string[] MisComprasConDiasDeGracia()
            {
                Vender(DateTime.Today.AddDays(-33), DateTime.Today.AddDays(-3));
                using (var ctx = new AbstractEntityDataContext())
                {
                    ctx.gim_clientes.Single(c => c.cli_identifi == Cliente && c.cdgimnasio == 1).cli_dias_gracia = 5;
                    ctx.SubmitChanges();
                }
                var pagina = Integraciones.Pagina.Crear<Solnotra.NorriVo.Cliente.MisCompras.Cliente_MisCompras_Compras>(EntrarSocio("/Cliente/MisCompras/Compras.aspx?id=1"));
                Integraciones.Pagina.Controles(pagina);
                Integraciones.Pagina.Pulsar(pagina, "Page_Load");
                return new[] { Texto(pagina, "lbl_Estado"), Texto(pagina, "lblMensaje") };
            }

            /// <summary>"Solicitar devolución" of the member signed in with the plan sold, on "Mis compras" (Compras.aspx) and on its plan
            /// page (Plan.aspx): each page's message.</summary>
            public string[] SolicitarDevolucion()
            {
                Vender();
                var compras = Integraciones.Pagina.Crear<Solnotra.NorriVo.Cliente.MisCompras.Cliente_MisCompras_Compras>(EntrarSocio("/Cliente/MisCompras/Compras.aspx?id=1"));
                Integraciones.Pagina.Controles(compras);
                Integraciones.Pagina.Pulsar(compras, "lnkbtn_SolicitarDevolucion_Click");
                var plan = Integraciones.Pagina.Crear<Solnotra.NorriVo.Cliente.MisCompras.Cliente_MisCompras_Plan>(SesionEmpleado.Entrar(null, "/Cliente/MisCompras/Plan.aspx?id=1"));
                new Solnotra.NorriVo.AppCode.RegistrarSesion().registrarInicioSesion_Cliente(1, Sucursal, "socio" + Cliente + "@example.com");
                Integraciones.Pagina.Controles(plan);
                Integraciones.Pagina.Pulsar(plan, "lnkbtn_SolicitarDevolucion_Click");
                return new[] { Texto(compras, "lblMensaje"), Texto(plan, "lblMensaje") };
            }

            /// <summary>The contract signed for the plan sold (as the billing test signs it), opened from the link of the gym's mail
            /// (Cliente/DescargaContratos/Contrato.aspx?id=&amp;cli=&amp;idC=) by the member it belongs to, then by another member of the gym:
            /// how many contracts the page's Descargar gives each.</summary>
            public int[] DescargaDelContrato()
            {
                Contrato();
                int numero;
                using (var ctx = new AbstractEntityDataContext())
                    numero = ctx.gim_detalle_contrato.Single(d => d.cdgimnasio == 1 && d.dtcont_doc_cliente == double.Parse(Cliente) && d.dtcont_FKcontrato == 1).dtcont_numcontrato;
                var consulta = new Solnotra.NorriVo.Cliente.DescargaContratos.Cliente_DescargaContratos_Contrato.ConsultaReporte { cdgimnasio = 1, identificacion = Cliente, idContrato = numero };
                EntrarSocio("/Cliente/DescargaContratos/Contrato.aspx?id=1&cli=" + Cliente + "&idC=" + numero + "&T=Contrato_General");
                int propio = Solnotra.NorriVo.Cliente.DescargaContratos.Cliente_DescargaContratos_Contrato.CargarReporte(consulta).Count;
                var otro = (NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Cliente"];
                otro.IdentificacionUsuario = "7" + new Random().Next(10000000, 99999999);
                return new[] { propio, Solnotra.NorriVo.Cliente.DescargaContratos.Cliente_DescargaContratos_Contrato.CargarReporte(consulta).Count };
            }

            /// <summary>The contract data of the plan sold, asked on the page the gym's payment mail links (Cliente/HistoriaClinica/DownloadContract.aspx?id=&amp;branchId=&amp;clientId=&amp;invoiceId=)
            /// by the member it belongs to, then by another member of the gym, then with no member signed in: the client's mail given, or the refusal.</summary>
            public string[] ContratoDelCorreoDePago()
            {
                int factura = int.Parse(Vender());
                var contexto = EntrarSocio("/Cliente/HistoriaClinica/DownloadContract.aspx?id=1&branchId=" + Sucursal + "&clientId=" + Cliente + "&invoiceId=" + factura);
                string Pedir()
                {
                    string correo = "";
                    return Error(() => correo = Solnotra.NorriVo.Cliente.HistoriaClinica.Cliente_HistoriaClinica_DownloadContract.GetDataToDownloadContract(1, Cliente, factura, Sucursal).clientMail) + correo;
                }
                string propio = Pedir();
                ((NorriVo.Core.Session.ObjSession)contexto.Session["Cliente"]).IdentificacionUsuario = "7" + new Random().Next(10000000, 99999999);
                string otro = Pedir();
                contexto.Session["Cliente"] = null;
                return new[] { propio, otro, Pedir() };
            }
        }

        private static T EnPagina<T>(Func<Pagina, T> trabajo)
        {
            var pagina = Aparte.Crear<Pagina>();
            pagina.Entrar();
            return trabajo(pagina);
        }

        [Fact]
        public void PlanHistoryOfMisComprasListsTheInvoiceOnceWithItsBranchAndPaymentForms()
        {
            var r = EnPagina(p => p.HistorialDePlanes());
            Assert.Matches("^MES [0-9]+\\|1\\|Sede ", r[0]);
            Assert.Equal(r[2], r[1]);
        }

        [Fact]
        public void PendingContractIsSignedOnTheVirtualSigningPageForThePlanSold()
        {
            var r = EnPagina(p => new[] { p.Sucursal.ToString() }.Concat(p.FirmaVirtual()).ToArray());
            Assert.Equal("Ana Prueba" + r[0], r[1]);
            Assert.Equal("Reglamento de Ana Prueba" + r[0] + " ", r[2]);
            Assert.Equal("True|0", r[3]);
            Assert.Equal("1|" + r[0], r[4]);
            Assert.Equal("iVBORw0KGgo=", r[5]);
        }

        [Fact]
        public void ThePlanChoiceOpensWithTheMembersStoredPhotoAndListsTheBranches()
        {
            Assert.Equal(new[] { "AQID", "", "True" }, EnPagina(p => p.EscogerPlan()));
        }

        [Fact]
        public void PayOnThePlanChoiceHandsThePaymentPageThePlanStartingOnTheAppointmentsDate()
        {
            DateTime cita = DateTime.Today.AddDays(new Random().Next(1, 5000));
            var r = EnPagina(p => new[] { p.Sucursal.ToString() }.Concat(p.Pagar(cita)).ToArray());
            Assert.Equal("", r[1]);
            Assert.Equal("MES " + r[0] + "|100000|" + cita.ToString("yyyy-MM-dd"), r[2]);
            Assert.Equal("/Autoregistro/Pago.aspx?id=1", r[3]); // the gym, which the payment page's Siguiente hands DatosDelPago
        }

        [Fact]
        public void PaymentDataPageFillsTheBuyerOnceTheGymHasADocumentTypeWithoutEquivalence()
        {
            var r = EnPagina(p => new[] { p.Cliente }.Concat(p.DatosDelPago()).ToArray());
            Assert.Equal("", r[1]);
            Assert.Equal(r[0] + "@correo.co", r[2]);
            Assert.Equal("Ana", r[3]);
            Assert.Equal("True|CC", r[4]);
        }

        [Fact]
        public void MiCuentaShowsThePlanSoldWithTheBranchOfTheMembersGym()
        {
            var r = EnPagina(p => new[] { p.Sucursal.ToString() }.Concat(p.MiCuenta()).ToArray());
            Assert.Equal("", r[1]);
            Assert.Equal("MES " + r[0] + " Sede " + r[0], r[2]);
            Assert.Equal("#1", r[3].Trim());
        }

        [Fact]
        public void MiCuentasCatchUpAndRenewalOpenThePaymentStepsWithTheMembersGym()
        {
            Assert.Equal(new[] { "", "EN MORA", "/Autoregistro/Pago.aspx?Tipo=PAD&id=1", "/Autoregistro/Registro.aspx?id=1" }, EnPagina(p => p.MiCuentaPonermeAlDiaYRenovar()));
        }

        [Fact]
        public void DebitsPageOffersSaveToAMemberWhoseOnlyDebitIsByCard()
        {
            Assert.Equal(new[] { true, false }, EnPagina(p => p.DebitoConTarjeta()));
        }

        [Fact]
        public void TheContractFromTheMailsLinkIsGivenToItsMemberOnly()
        {
            Assert.Equal(new[] { 1, 0 }, EnPagina(p => p.DescargaDelContrato()));
        }

        [Fact]
        public void TheContractDataOfThePaymentMailsLinkIsGivenToItsMemberOnly()
        {
            var r = EnPagina(p => new[] { p.Cliente }.Concat(p.ContratoDelCorreoDePago()).ToArray());
            Assert.Equal(new[] { r[0] + "@correo.co", "SessionFailed", "SessionFailed" }, r.Skip(1).ToArray());
        }

        [Fact]
        public void ThePlanPageOpenedFromTheAppsLinkAsksForTheSignInOfAMemberNotSignedIn()
        {
            Assert.Equal(new[] { "/Cliente/Principal/IniciaSession.aspx?id=1|False", "|True" }, EnPagina(p => p.PlanDesdeLaApp()));
        }

        [Fact]
        public void BookingPageRefusesASlotInsideTheGymsBookingLimit()
        {
            Assert.False(EnPagina(p => p.CitaDentroDelLimite()));
        }

        [Fact]
        public void MisComprasCountsTheMembersGraceDaysOnAnExpiredPlan()
        {
            Assert.Equal(new[] { "EN MORA CON DÍAS DE GRACIA", "" }, EnPagina(p => p.MisComprasConDiasDeGracia()));
        }

        [Fact]
        public void RefundRequestOnMisComprasFindsTheMembersCurrentPlan()
        {
            var r = EnPagina(p => p.SolicitarDevolucion());
            Assert.DoesNotContain("No se encontró el plan del usuario", r[0]);
            Assert.Contains("No se encontró el detalle de la transacción de pago", r[0]); // no gateway payment in the test: the next step's refusal
            Assert.DoesNotContain("No se encontró el plan del usuario", r[1]);
            Assert.Contains("No se encontró el detalle de la transacción de pago", r[1]);
        }
    }
}
