/*
 * Drives the staff billing and information pages' static web methods against the database, one job
 * per test. Each test gets a Pagina through Aparte.Crear and calls Entrar, which inserts a counter
 * resolution, a branch, a plan and a client, all keyed by one random number, and opens the
 * employee session on gym 1 and that branch. Every job then keys its inserts and lookups on
 * Sucursal, Plan and Cliente, so its rows differ from other runs' rows as long as the number
 * differs. Most jobs sell through Vender, whose return value they use as the invoice number. They
 * then read the sale back through list, detail and action methods and return the values joined
 * with "|", and the tests compare these with values built from the same keys.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using NorriVo.Core.DAL;
using Xunit;
using M = Solnotra.NorriVo.Empleado.Modulo;
using I = Solnotra.NorriVo.Empleado.Informacion;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>
    /// The staff billing jobs through their pages' web methods, behind the licence (SesionEmpleado), each on a branch of
    /// gym 1 of its own with its own counter resolution and plan, and a client of its own.
    /// </summary>
    public class PaginasFacturacionTests
    {
        /// <summary>Runs in an application domain of the site (Aparte): System.Web, once loaded, takes over the configuration; the
        /// test's own configuration is put back once the request that carries the session is made.</summary>
        public class Pagina : MarshalByRefObject
        {
            /// <summary>
            /// Random number drawn in Entrar; it is the branch code, the resolution code
            /// (dia_codigo), the plan code, and the suffix of most names, such as "Sede ", "MES "
            /// and the surname "Prueba".
            /// </summary>
            public int Sucursal { get; set; }
            /// <summary>
            /// Always equal to Sucursal once Entrar has run.
            /// </summary>
            public int Plan { get; set; }
            /// <summary>
            /// Sucursal left-padded with '7' to eight characters, e.g. 4321 gives "77774321" and
            /// 1234567 gives "71234567"; the e-mail and the client filters of the jobs use it.
            /// </summary>
            public string Cliente { get; set; }

            /// <summary>The message of what the call throws, or "" when it does not.</summary>
            protected static string Error(Action accion)
            {
                // Turns a throwing call into its message so a job can return both what it threw
                // and what it produced; "" means it returned normally.
                try { accion(); return ""; } catch (Exception e) { return e.Message; }
            }

            /// <summary>
            /// Must run before any job, because every job reads the keys set here and needs the
            /// rows and the session this method creates.
            /// </summary>
            public void Entrar()
            {
                // Next's upper bound is exclusive, so Sucursal is between 1000 and 1999999 and has
                // at most seven digits, which the padding to eight can always hold.
                Sucursal = new Random().Next(1000, 2000000); Plan = Sucursal; Cliente = Sucursal.ToString().PadLeft(8, '7');
                // The four rows are submitted together before the session is opened, so the pages
                // find the branch, resolution, plan and client when they are first called.
                using (var ctx = new AbstractEntityDataContext())
                {
                    // Resolution numbered 1 to 1000 with the current number at 0, so the tests
                    // expect the branch's first sale to be invoice 1; VAT is 19 % and included in
                    // prices, which the tax-included jobs use once they point the branch's web
                    // resolution here.
                    ctx.gim_dian.InsertOnSubmit(new gim_dian { dia_codigo = Sucursal, cdgimnasio = 1, dia_desde_numero = 1, dia_hasta_numero = 1000, dia_numero_inicio = 1, dia_numero_actual = 0, dia_iva_por = 19, dia_iva_incluido = true, bits_replica = "1" });
                    // Active branch whose non-electronic resolution is the row above, so plan
                    // sales at this branch are numbered from it.
                    ctx.gim_sucursales.InsertOnSubmit(new gim_sucursales { suc_intpkIdentificacion = Sucursal, suc_strCodigo = "S" + Sucursal, suc_strNombre = "Sede " + Sucursal, cdgimnasio = 1, bits_replica = "1", intfkCodigoDianNoElectronica = Sucursal, suc_bitActiva = true });
                    // Monthly plan at 100000, the net value Vender sends with 19000 of VAT.
                    ctx.gim_planes.InsertOnSubmit(new gim_planes { cdgimnasio = 1, pla_codigo = Plan, pla_descripc = "MES " + Plan, pla_tipo = "M", pla_tipoMensualidad = "M", pla_cantidad = 1, pla_vigencia = 30, pla_valor = 100000, pla_can_tiq_spi = 0, bits_replica = "1" });
                    // Surname "Prueba" plus Sucursal makes the client's name unique, so the name
                    // search in Clientes and the name checks in the tests find exactly this
                    // client.
                    ctx.gim_clientes.InsertOnSubmit(new gim_clientes { cli_identifi = Cliente, cdgimnasio = 1, cli_nombres = "Ana", cli_primer_apellido = "Prueba" + Sucursal, cli_tipo_identifi = 1, cli_sexo = 1,
                        cli_fecha_nacimien = new DateTime(1990, 1, 1), cli_estado = true, cli_sucursal = Sucursal, cli_mail = Cliente + "@correo.co", bits_replica = "1", TypePersonID = 1, TaxSystemID = 1 });
                    // One SubmitChanges for the four inserts; a key clash with an earlier run's
                    // rows would fail here.
                    ctx.SubmitChanges();
                }
                // Opens the employee session for gym 1 and this branch on the billing page's
                // address; NotasCreditoDelCierre later reads the "Empleado" entry of the current
                // session.
                SesionEmpleado.EntrarConLaConfiguracion(SesionEmpleado.Crear(1, Sucursal), "/Empleado/Modulo/Facturacion.aspx?id=1");
            }

            /// <summary>
            /// Sells one unit of the plan, paid in full in cash, and returns what
            /// GuardarFacturaGeneral returns; the jobs use it as the invoice number, and
            /// NotaCredito parses it as an int.
            /// </summary>
            public string Vender(DateTime? inicio = null, DateTime? vencimiento = null)
            {
                // Dates go in dd/MM/yyyy; without arguments the plan runs from today to one month
                // later, the due date that ClientIsFound… and the payment data test expect.
                string hoy = (inicio ?? DateTime.Today).ToString("dd/MM/yyyy"), mes = (vencimiento ?? DateTime.Today.AddMonths(1)).ToString("dd/MM/yyyy");
                // The payload lists value 100000, VAT 19000 and total 119000 both in the product
                // line (dato2) and in the single cash payment (dato4), so the amounts paid and
                // billed agree.
                return M.Empleado_Modulo_Facturacion.GuardarFacturaGeneral("[{'dato':[{'getidentificacion':'" + Cliente + "','getidplan':" + Plan + ",'getsucursalplan':'" + Sucursal +
                    "','getComercial':'0','getfechainicio':'" + hoy + "','getfechavcto':'" + mes + "','getvalor':'100000','getiva':'19000','getdescuento':'0,00','getdescripcion':'','getmotivo':'FACTURA'," +
                    "'getmotivodesc':'','getusuariodescCC':'','getcantidad':'1','getEmpresa':'0','getAutorizacion':'','getglo_cambioPlan':false,'getBitBolsaDinero':false}]," +
                    "'dato2':[{'getcodigof':'" + Plan + "','gettipof':'Plan','getdescripcionf':'MES','getivaf':'19000','getvaloruf':'100000','getcantidadf':'1','gettotalf':'119000','isAdministration':'false'}]," +
                    "'dato3':[],'dato4':[{'getcodigopago':'1','getformapago':'EFECTIVO','getvalorpago':'119000','getcomprobante':'','getdescripcion':'','getProveedorDatafono':'0'}],'dato5':[]}]");
            }

            /// <summary>
            /// Sends a freeze or an annulment of an invoice to the billing page, or to the courtesy
            /// page when cortesia is set, and returns the page's answer as text.
            /// </summary>
            public string Accion(string accion, string numero, string inicio, string fin, int dias, bool cortesia)
            {
                // A courtesy carries resolution code 0 and an ordinary sale carries the branch's
                // resolution; the description "motivo " plus the action is what Facturar reads
                // back after annulling.
                string dato = "[{'strTipoAccionUpd':'" + accion + "','plusu_numero_fact':'" + numero + "','plusu_fkdia_codigo':'" + (cortesia ? 0 : Sucursal) + "','plusu_fecha_inicio':'" + inicio +
                    "','plusu_fecha_vcto':'" + fin + "','plusu_dias_congelados':'" + dias + "','plusu_descripc_anulada':'motivo " + accion + "'}]";
                // Each branch of the conditional calls a different page's GuardarAcciones with the
                // same payload.
                return (cortesia ? M.Cortesias.GuardarAcciones(dato) : M.Empleado_Modulo_Facturacion.GuardarAcciones(dato)).ToString();
            }

            /// <summary>
            /// Finds and opens the client the way the clients page does, and checks the current
            /// plan before and after a sale.
            /// </summary>
            public string[] Clientes()
            {
                // Searching by the unique surname makes Single hold; a second match would throw.
                var porNombre = M.Empleado_Modulo_Clientes.cargarClientes(0, 1, "", "Prueba" + Sucursal, "", "", "").Single();
                var ficha = M.Empleado_Modulo_Clientes.cargarEditarClientes(Cliente).objClie;
                var grupo = M.Empleado_Modulo_Clientes.cargarClientesGen(Cliente).Single();
                // Read before the sale so that the tests can expect no current plan here ("sin
                // plan").
                var sinPlan = M.Empleado_Modulo_Clientes.ConsultaPlanActual(Cliente);
                Vender();
                // After Vender the current plan must be exactly one row.
                var plan = M.Empleado_Modulo_Clientes.ConsultaPlanActual(Cliente).Single();
                // Seven values: identification, name, payment state, e-mail, name and family
                // group, plan presence, and the plan's product, type and due date.
                return new[] { porNombre.Identificacion_del_cliente, porNombre.Nombre_del_cliente, porNombre.Estado_de_pago, ficha.cli_mail, grupo.nombre + "|" + grupo.grupofamiliar,
                               sinPlan == null ? "sin plan" : "plan", plan.producto + "|" + plan.tipo + "|" + plan.fecha_venc.ToString("yyyy-MM-dd") };
            }

            /// <summary>
            /// Sells a plan and follows the invoice through counting, listing, freezing and
            /// annulling, in that order, so each read sees the previous step.
            /// </summary>
            public string[] Facturar()
            {
                // The invoice number; every later lookup here passes it with the client and
                // branch.
                string numero = Vender();
                // Active clients of gym 1 at this branch right after the sale; the tests expect 1.
                var vigentes = new Solnotra.NorriVo.AppCode.Licencia().ConsultaClienteVigentes(1, Sucursal).Rows.Count;
                // Invoices of the client from today to tomorrow; Single expects only today's sale.
                var lista = M.Empleado_Modulo_Clientes.ConsultaFacturasCliente(Cliente, DateTime.Today.ToString("yyyy-MM-dd"), DateTime.Today.AddDays(1).ToString("yyyy-MM-dd")).Single();
                var enc = I.Empleado_Informacion_Facturacion.CargarDetalleFacturaEnc(Cliente, numero, Sucursal.ToString()).First();
                // Invoice search with '0' as invoice number, plan, employee and sales agent,
                // filtered only by client.
                var listada = I.Empleado_Informacion_Facturacion.cargarFacturasFecha("[{'getFechaDesde':'','getFechaHasta':'','getnumero_fac':'0','getidentificacion':'" + Cliente +
                    "','getcdPlan':'0','getEmpleado':'0','getComercial':'0','getTipo':'1'}]").Single();
                // Freezes from tomorrow to six days later, 5 days; the tests expect the end date
                // moved from one month ahead to one month and 5 days ahead.
                string congelar = Accion("Congelar", numero, DateTime.Today.AddDays(1).ToString("yyyy/MM/dd"), DateTime.Today.AddDays(6).ToString("yyyy/MM/dd"), 5, false);
                var congelada = M.Empleado_Modulo_Facturacion.CargarDetalleFacturaEnc(Cliente, numero, Sucursal.ToString()).First();
                // Annulled after the freeze, so the header read next reflects both.
                string anular = Accion("Anular", numero, "", "", 0, false);
                var anulada = I.Empleado_Informacion_Facturacion.CargarDetalleFacturaEnc(Cliente, numero, Sucursal.ToString()).First();
                // The second count of active clients is made while this array is built, after the
                // annulment, so the tests expect 0 there against 1 before.
                return new[] { numero, vigentes.ToString(), lista.factura + "|" + lista.valor + "|" + lista.iddian, enc.nombre_cliente + "|" + enc.factotal + "|" + enc.factiva + "|" + enc.tipo + "|" + enc.factEAnulada,
                               congelar + "|" + congelada.Congelacion + "|" + congelada.fechafin, anular + "|" + anulada.factEAnulada + "|" + anulada.factdescripcion,
                               new Solnotra.NorriVo.AppCode.Licencia().ConsultaClienteVigentes(1, Sucursal).Rows.Count.ToString(),
                               listada.NUMERO_FACTURA + "|" + listada.PRODUCTO + "|" + listada.TOTAL };
            }

            /// <summary>
            /// Saves a seven-day courtesy of the plan at no charge, lists it, opens its detail and
            /// annuls it.
            /// </summary>
            public string[] Cortesia()
            {
                // Zero subtotal, VAT and product total; the dates span 7 days, which the tests
                // find back as diasvence in the detail.
                string numero = M.Cortesias.guardarAbonado("[{'idPlan':" + Plan + ",'identificacion':'" + Cliente + "','fechaInicio':'" + DateTime.Today.ToString("yyyy-MM-dd") + "','fechaFinal':'" +
                    DateTime.Today.AddDays(7).ToString("yyyy-MM-dd") + "','observaciones':'cortesia','subTotal':0,'iva':0,'cantidad':1,'idSucursalPlan':" + Sucursal +
                    ",'nitEmpresa':'','idcomercial':0,'txtTipo':'Cliente','DetalleProductos':[{'codigo':'" + Plan + "','tipoProducto':'Plan','iva':'0','valorUnitario':'0','Cantidad':'1','Total':'0','porcentajeIva':'0'}]}]");
                // Filter by client only; Single needs exactly this client's courtesy.
                var fila = M.Cortesias.ConsultaAbonadosFiltro("", "", 0, Cliente, "0", "0").Single();
                // The detail is JSON text, which the tests search for planTipo and diasvence.
                string detalle = M.Cortesias.CargarDetalleAbonados(Convert.ToInt32(fila.idAbonado));
                // cortesia true sends the annulment to the courtesy page with resolution code 0.
                string anular = Accion("Anular", numero, "", "", 0, true);
                // The list is read again after the annulment; the tests expect its anulacion to
                // read "SI".
                return new[] { numero, fila.factura + "|" + fila.plan + "|" + fila.cliente + "|" + fila.anulacion + "|" + fila.sucursalventa, detalle, anular + "|" + M.Cortesias.ConsultaAbonadosFiltro("", "", 0, Cliente, "0", "0").Single().anulacion };
            }

            /// <summary>
            /// Saves a 30-day subscriber plan at 50000 for the company whose nit is "900" plus
            /// Sucursal, and reads its list row and its single product.
            /// </summary>
            public string[] Abonado()
            {
                string numero = M.Empleado_Modulo_Abonados.guardarAbonado("[{'idPlan':" + Plan + ",'identificacion':'" + Cliente + "','fechaInicio':'" + DateTime.Today.ToString("yyyy-MM-dd") +
                    "','fechaFinal':'" + DateTime.Today.AddDays(30).ToString("yyyy-MM-dd") + "','observaciones':'abonado','subTotal':50000,'iva':0,'cantidad':1,'idSucursalPlan':" + Sucursal +
                    ",'nitEmpresa':'900" + Sucursal + "','idcomercial':0,'bolsaDinero':false,'idFactura':0,'numRes':0,'DetalleProductos':[{'codigo':'" + Plan +
                    "','tipoProducto':'Plan','iva':'0','valorUnitario':'50000','Cantidad':'1','Total':'50000','porcentajeIva':'0'}]}]");
                // Lookup by client only; Single expects this one subscription.
                var fila = M.Empleado_Modulo_Abonados.ConsultaAbonadosFiltro("", "", 0, Cliente, "0", "0").Single();
                // The detail's only product line; the tests expect the plan's name and 50000.
                var productos = M.Empleado_Modulo_Abonados.CargarDetalleAbonadosProductos(Convert.ToInt32(fila.idAbonado)).Single();
                // The courtesy list is asked for the same client, and the tests expect null from
                // it, so a subscription does not show up as a courtesy.
                return new[] { numero, fila.plan + "|" + fila.total + "|" + fila.anulacion, productos.detalle + "|" + productos.valortotal,
                               M.Cortesias.ConsultaAbonadosFiltro("", "", 0, Cliente, "0", "0") == null ? "no es cortesia" : "cortesia" };
            }

            // The branch's plan as the subscribers page lists it (cargarPlanes), under the branch's resolution (19 %, tax included).
            public string PlanConIvaIncluido()
            {
                // Points the branch's web resolution at the branch's own resolution from Entrar,
                // so cargarPlanes prices the plan with its 19 % included: 100000 splits into 84034
                // net and 15966 VAT.
                using (var ctx = new AbstractEntityDataContext()) { ctx.gim_sucursales.Single(s => s.suc_intpkIdentificacion == Sucursal && s.cdgimnasio == 1).suc_intfkCodigoDianWeb = Sucursal; ctx.SubmitChanges(); }
                // The plans page lists every plan; the plan is picked by its code.
                var plan = M.Empleado_Modulo_Abonados.cargarPlanes("0").Single(p => p.id == Plan);
                // The VAT comes as text and is rounded to a whole number before joining.
                return plan.valor + "|" + Math.Round(double.Parse(plan.ivatotal)) + "|" + plan.inclido;
            }

            // The last unit in stock of a product sold with a subscriber plan: its sold and remaining counts afterwards.
            public string UltimaUnidadVendida()
            {
                // Creates the product "Toalla " plus Sucursal through the additional charges page
                // before its stock is set.
                CobroAdicional();
                int nro;
                using (var ctx = new AbstractEntityDataContext())
                {
                    // The product is found by its unique description and given one unit: 1
                    // initial, 0 sold, 1 left.
                    var c = ctx.gim_cobros_adicionales.Single(x => x.cdgimnasio == 1 && x.detalle_cobro == "Toalla " + Sucursal);
                    c.cant_inicial = 1; c.cant_vend = 0; c.cant_final = 1; ctx.SubmitChanges(); nro = c.nro_cobro;
                }
                // The subscription lists the plan at 50000 and product "P" plus the charge number
                // at 5000, so the subtotal is 55000; selling the one unit should leave 1 sold and
                // 0 left.
                M.Empleado_Modulo_Abonados.guardarAbonado("[{'idPlan':" + Plan + ",'identificacion':'" + Cliente + "','fechaInicio':'" + DateTime.Today.ToString("yyyy-MM-dd") +
                    "','fechaFinal':'" + DateTime.Today.AddDays(30).ToString("yyyy-MM-dd") + "','observaciones':'abonado','subTotal':55000,'iva':0,'cantidad':1,'idSucursalPlan':" + Sucursal +
                    ",'nitEmpresa':'900" + Sucursal + "','idcomercial':0,'bolsaDinero':false,'idFactura':0,'numRes':0,'DetalleProductos':[{'codigo':'" + Plan +
                    "','tipoProducto':'Plan','iva':'0','valorUnitario':'50000','Cantidad':'1','Total':'50000','porcentajeIva':'0'},{'codigo':'P" + nro +
                    "','tipoProducto':'Producto','iva':'0','valorUnitario':'5000','Cantidad':'1','Total':'5000','porcentajeIva':'0'}]}]");
                // A new context reads the stock back, so it sees what the page saved and not the
                // values cached by the first context.
                using (var ctx = new AbstractEntityDataContext())
                {
                    var c = ctx.gim_cobros_adicionales.Single(x => x.nro_cobro == nro && x.cdgimnasio == 1);
                    return c.cant_vend + "|" + c.cant_final;
                }
            }

            /// <summary>
            /// Saves a company through the companies page, finds it in the information list by its
            /// nit, and opens its detail.
            /// </summary>
            public string[] Empresa()
            {
                // "800" plus Sucursal keeps the nit unique per run, which Single below relies on.
                string nit = "800" + Sucursal;
                M.Empresa.saveNewEnterprise(new NorriVo.Core.Entidades.eEnterprise { nit = nit, businessName = "Gimnasio " + Sucursal + " SAS", name = "Sede empresa " + Sucursal,
                    address = "Calle 1", telephone1 = "6041234", imageEnterprise = "", technologicalSupplierUser = "", technologicalSupplierPassword = "", strRegistroMercantil = "" });
                var fila = I.Empleado_Informacion_Empresa.WM_ConsultaPrincipal().Single(e => e.gim_nit == nit);
                return new[] { fila.gim_razon_social + "|" + fila.gim_nombre_gimnasio + "|" + fila.gim_direccion, M.Empresa.getDetailEnterprise(nit).businessName };
            }

            /// <summary>
            /// Builds an additional charge as a dictionary of the page's fields, saves it, lists it
            /// by its description and opens its detail.
            /// </summary>
            public string[] CobroAdicional()
            {
                // Text fields are set to "" and flags to false, so the saved values come only from
                // the few fields set after the loops.
                var cobro = new System.Collections.Generic.Dictionary<string, object>();
                foreach (var c in new[] { "nro_cobro", "por_iva", "cant_inicial", "cant_vend", "codigo_barras", "base", "pla_cod_cuenta", "cobro_adi_valorneto", "cobro_adi_codbar",
                                          "codigo_producto_interfaz_contable", "cuenta_contable", "strCentroCostosUno", "strCentroCostosDos", "strCentroCostosTres", "strClaveProductosYServicios", "UnidadMedicion" })
                    cobro[c] = "";
                foreach (var c in new[] { "sin_valor", "sin_cantidad", "locker", "cobro_adi_boolesquemapuntos", "cobro_adi_bitentrenamiento", "bitReactivation", "bitApportionmentRate", "CashingsHealthCare" })
                    cobro[c] = false;
                // The description "Toalla " plus Sucursal is unique per run; UltimaUnidadVendida
                // looks the charge up by it.
                cobro["detalle_cobro"] = "Toalla " + Sucursal; cobro["valor_cobro"] = "5000"; cobro["dias_locker"] = 0; cobro["clasificacion_cobro"] = 0; cobro["cobro_adi_bitestado"] = true;
                // The tests expect "" from the save.
                string guardado = I.Empleado_Informacion_CobrosAdicionales.guardarCobros(cobro);
                string lista = I.Empleado_Informacion_CobrosAdicionales.WM_ConsultaPrincipalCobrosAdicionales("", "Toalla " + Sucursal);
                // The list is JSON; Single requires exactly one charge with this description, and
                // its nro_cobro opens the detail.
                int nro = (int)Newtonsoft.Json.Linq.JArray.Parse(lista).Single()["nro_cobro"];
                return new[] { guardado, lista, I.Empleado_Informacion_CobrosAdicionales.ConsultaDetalleCobro(nro) };
            }

            /// <summary>
            /// Sells a plan and reads the client's payment data, which the tests expect to show the
            /// branch, the plan's due date and no automatic debit.
            /// </summary>
            public string[] DatosDePago()
            {
                Vender();
                var datos = I.Empleado_Informacion_DatosDePago.GetDatosPago(Cliente);
                // The debit fields are reduced to whether each is null; the branch is picked by
                // its code from the list of branches.
                return new[] { datos.clientID, (datos.debAuto == null) + "|" + (datos.debitAccount == null), datos.sucursal.Single(s => s.sucursal.codigo == Sucursal).sucursal.nombre + "|" + datos.planActivo.fechaVcto };
            }

            /// <summary>
            /// Configures contract type 1, sells a plan, signs the contract for the sale and reads
            /// it through the signing, report, print and download pages.
            /// </summary>
            public string[] Contrato()
            {
                // Sets pla_can_tiq_spi to 30 on the plan before it is sold.
                using (var ctx = new AbstractEntityDataContext()) { ctx.gim_planes.Single(p => p.pla_codigo == Plan && p.cdgimnasio == 1).pla_can_tiq_spi = 30; ctx.SubmitChanges(); }
                Vender();
                // An existing type-1 contract is updated in place and its code kept; otherwise
                // code 1 is created.
                var tipo = I.ContratoDatosNew.WM_ConsultaPrincipal().SingleOrDefault(c => c.int_fkTipoContrato == 1);
                bool guardado = I.ContratoDatosNew.GuardarActualizar(new I.ContratoDatosNew.DatoContrato { int_fkTipoContrato = 1, cont_texto = "Contrato general", cont_firma_responsable = "",
                    cuestionario = "", codigo = "", updateSave = tipo != null, cont_codigo = tipo == null ? 1 : tipo.cont_codigo });
                // The sale's contract waiting for signature; Single expects one.
                var porFirmar = I.Empleado_Informacion_ContratoDigitalFirma.ConsultaClienteV(Cliente, "1").Single();
                var factura = I.Empleado_Informacion_ContratoDigitalFirma.FacturaListCliente(Cliente, 0).Single();
                // The client's document goes in as a double because the field's type is double;
                // Cliente is all digits, so the parse holds.
                bool firmado = I.Empleado_Informacion_ContratoDigitalFirma.GuardarActualizar(new I.Empleado_Informacion_ContratoDigitalFirma.gimdetalle_contrato { tipo = "1",
                    dtcont_doc_cliente = double.Parse(Cliente), dtcont_firma_cliente = "data:image/png;base64,iVBORw0KGgo=", dtcont_txtContrato = "", bits_replica = "1", cuestionario = "", cuestionarioRespuesta = "" });
                string otraVez;
                // After signing, the page is expected to throw, and its message is kept as the
                // result; a count is kept if it does not throw.
                try { otraVez = I.Empleado_Informacion_ContratoDigitalFirma.ConsultaClienteV(Cliente, "1").Count.ToString(); } catch (Exception e) { otraVez = e.Message; }
                // Report of today's contracts for the client; its ID selects the contract for
                // printing and downloading.
                var informe = I.Empleado_Informacion_ContratosInformes.CargarReporte(new I.Empleado_Informacion_ContratosInformes.ConsultaReporte { Fechadesde = DateTime.Today.ToString("yyyy-MM-dd"),
                    Fechahasta = DateTime.Today.ToString("yyyy-MM-dd"), identificacion = Cliente, ddlcomercialEmpleado = "0" }).Single();
                var impreso = I.Empleado_Informacion_ContratosInformes.GetContractsToPrint(new System.Collections.Generic.List<int> { int.Parse(informe.ID) }).Single();
                // The client-side download is for gym 1; the last value only records whether a
                // client signature came back.
                var descarga = Solnotra.NorriVo.Cliente.DescargaContratos.Cliente_DescargaContratos_Contrato.CargarReporte(
                    new Solnotra.NorriVo.Cliente.DescargaContratos.Cliente_DescargaContratos_Contrato.ConsultaReporte { cdgimnasio = 1, identificacion = Cliente, idContrato = int.Parse(informe.ID) }).Single();
                return new[] { guardado + "|" + porFirmar.CLIENTE + "|" + porFirmar.plusu_numero_fact, factura.Factura + "|" + factura.Producto + "|" + factura.Dian, firmado + "|" + otraVez,
                               informe.NOMBRE + "|" + informe.contractTypeName + "|" + informe.planName + "|" + informe.NUMEROPLAN, impreso.clientId + "|" + impreso.TEXTO_CONTRATO,
                               descarga.NOMBRE + "|" + descarga.TIPOCONTRATO + "|" + descarga.TEXTO_CONTRATO + "|" + (descarga.FIRMA_CLIENTE != "") };
            }

            /// <summary>
            /// Sells a plan, saves a credit note on half of its line and reads the note from the
            /// list, the note view and the invoice's lines.
            /// </summary>
            public string[] NotaCredito()
            {
                // Invoice number, parsed as InvoiceID and passed as text to LoadDetailInvoice.
                string numero = Vender();
                // Read before saving; the tests expect "1" here and "2" at the end, one note
                // later.
                string siguiente = M.CreditNotes.LastCreditNoteNumber();
                // 50000 net plus 9500 VAT (19 %) gives 59500; MaxValueCreditNote is the plan
                // line's net value of 100000.
                string guardada = M.CreditNotes.SaveCreditNote(new NorriVo.Core.Entidades.DataCreditNote { ClientID = Cliente, InvoiceID = int.Parse(numero), DianID = Sucursal, ConceptCreditNoteID = 1,
                    CreditNoteValue = "50000", CreditNoteValueIVA = "9500", CreditNoteTotalValue = "59500", strComment = "devolución",
                    DataCreditNotesDetailSave = new System.Collections.Generic.List<NorriVo.Core.Entidades.DataInvoiceDetailSave> { new NorriVo.Core.Entidades.DataInvoiceDetailSave {
                        ProductID = Plan, IsProduct = false, MaxValueCreditNote = 100000, CreditNoteValue = 50000, CreditNoteValueIVA = 9500 } } });
                // Notes filtered by client; Single expects the one just saved.
                var lista = M.CreditNotes.GetCreditNotesFilter("", "", 0, 0, Cliente).Single();
                // The list's CreditNoteID is text and is parsed to open the note.
                var nota = M.CreditNotes.LoadSpecificCreditNote(int.Parse(numero), int.Parse(lista.CreditNoteID)).Single();
                // The invoice's line after the note; the tests expect value 100000, credited 50000
                // and applied "SI".
                var linea = M.CreditNotes.LoadDetailInvoice(numero, Sucursal.ToString(), Sucursal).Single();
                return new[] { siguiente + "|" + guardada, lista.CreditNoteNumber + "|" + lista.Invoice + "|" + lista.Client + "|" + lista.Total, nota.ClientID + "|" + nota.CreditNoteTotalValue,
                               linea.Id + "|" + linea.Value + "|" + linea.ValueCnote + "|" + linea.ApplyCnote, M.CreditNotes.LastCreditNoteNumber() };
            }
            /// <summary>
            /// Saves the same 59500 note on a new sale and loads it in its print form.
            /// </summary>
            public string NotaCreditoImpresa()
            {
                string numero = Vender();
                M.CreditNotes.SaveCreditNote(new NorriVo.Core.Entidades.DataCreditNote { ClientID = Cliente, InvoiceID = int.Parse(numero), DianID = Sucursal, ConceptCreditNoteID = 1,
                    CreditNoteValue = "50000", CreditNoteValueIVA = "9500", CreditNoteTotalValue = "59500", strComment = "devolución",
                    DataCreditNotesDetailSave = new System.Collections.Generic.List<NorriVo.Core.Entidades.DataInvoiceDetailSave> { new NorriVo.Core.Entidades.DataInvoiceDetailSave {
                        ProductID = Plan, IsProduct = false, MaxValueCreditNote = 100000, CreditNoteValue = 50000, CreditNoteValueIVA = 9500 } } });
                // The note's id comes from the client's only note in the list.
                var nota = M.CreditNotes.LoadingCreditNoteImp(int.Parse(M.CreditNotes.GetCreditNotesFilter("", "", 0, 0, Cliente).Single().CreditNoteID));
                // The tests expect the print to carry a fixed nit after the comment.
                return nota.ClientID + "|" + nota.CreditNoteValue + "|" + nota.CreditNoteTotalValue + "|" + nota.strComment + "|" + nota.strNit;
            }
            /// <summary>What the till closing counts of the credit notes the employee made today at the branch: one note of 59500
            /// on two lines of the invoice sold.</summary>
            public double NotasCreditoDelCierre()
            {
                // The invoice the note is written on.
                string numero = Vender();
                // The two lines split the note: 40000 plus 10000 gives 50000 net and 7600 plus
                // 1900 gives 9500 VAT, the note's 59500 in total; the closing should count this
                // note once and not once per line.
                M.CreditNotes.SaveCreditNote(new NorriVo.Core.Entidades.DataCreditNote { ClientID = Cliente, InvoiceID = int.Parse(numero), DianID = Sucursal, ConceptCreditNoteID = 1,
                    CreditNoteValue = "50000", CreditNoteValueIVA = "9500", CreditNoteTotalValue = "59500", strComment = "devolución",
                    DataCreditNotesDetailSave = new System.Collections.Generic.List<NorriVo.Core.Entidades.DataInvoiceDetailSave> {
                        new NorriVo.Core.Entidades.DataInvoiceDetailSave { ProductID = Plan, IsProduct = false, MaxValueCreditNote = 100000, CreditNoteValue = 40000, CreditNoteValueIVA = 7600 },
                        new NorriVo.Core.Entidades.DataInvoiceDetailSave { ProductID = Sucursal, IsProduct = true, MaxValueCreditNote = 10000, CreditNoteValue = 10000, CreditNoteValueIVA = 1900 } } });
                // The employee session put in place by Entrar gives the user whose closing is
                // asked for.
                var empleado = (NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                // Closing for gym 1, this employee, this branch and today.
                return new NorriVo.Core.BLL.CuadreCajaBLL(1).consultarNotasCreditoCaja(1, empleado.IdentificacionUsuario, Sucursal, DateTime.Today);
            }
            /// <summary>
            /// Creates a counter resolution numbered from 500, sets it as the branch's
            /// non-electronic resolution through the branches page, and sells under it.
            /// </summary>
            public string[] ResolucionDeSede()
            {
                // The name is unique per run, so the lookup by dia_resolucion below finds only
                // this resolution.
                string nombre = "Mostrador " + Sucursal;
                // Numbers 500 to 900 with the current number 499, so the tests expect the next
                // sale to take number 500.
                Solnotra.NorriVo.Empleado.Administracion.Dian.saveNewDian(new NorriVo.Core.Entidades.eDian { name = nombre, resolutionNumber = "18760000001", prefix = "", regime = "COMUN",
                    numberFrom = 500, numberUp = 900, initialNumber = 500, actualNumber = 499, iva = true, ivaPercentage = 19, ivaIncluded = false, messageOne = "", messageTwo = "", messageThree = "",
                    initialDate = DateTime.Today.ToString("yyyy-MM-dd"), finalDate = DateTime.Today.AddYears(1).ToString("yyyy-MM-dd") });
                int codigo;
                // saveNewDian's result is not used; the new code is read from the table by the
                // resolution's name.
                using (var ctx = new AbstractEntityDataContext()) codigo = ctx.gim_dian.Single(d => d.cdgimnasio == 1 && d.dia_resolucion == nombre).dia_codigo;
                // Keeps the branch's name and activity and sets its non-electronic resolution to
                // the new code.
                string guardada = Solnotra.NorriVo.Empleado.Maestros.Empleado_Maestros_sucursales.guardarSucursalUpdate(new Solnotra.NorriVo.Empleado.Maestros.Empleado_Maestros_sucursales.SucursalesUpdateSave {
                    suc_intpkIdentificacion = Sucursal, suc_strCodigo = Sucursal.ToString(), suc_strNombre = "Sede " + Sucursal, suc_bitActiva = true, suc_intfkCodigoDianWeb = 1, hora = "06:00",
                    suc_dtmFechaApertura = "", cantidadlicencia = 1000, intfkCodigoDianNoElectronica = codigo });
                string numero = Vender();
                var factura = M.Empleado_Modulo_Clientes.ConsultaFacturasCliente(Cliente, DateTime.Today.ToString("yyyy-MM-dd"), DateTime.Today.AddDays(1).ToString("yyyy-MM-dd")).Single();
                // The tests expect "" from the branches page's check of this resolution at this
                // branch.
                string revisada = Solnotra.NorriVo.Empleado.Maestros.Empleado_Maestros_sucursales.ConsultarConsetivoDian(codigo.ToString(), Sucursal.ToString());
                return new[] { codigo.ToString(), guardada, numero, factura.factura + "|" + factura.iddian, revisada };
            }

            /// <summary>The information billing page: the invoice search with the invoice number and plan left blank, and the
            /// plans' list under the branch's web resolution (VAT included, 19) for a plan listed at 119000.</summary>
            public string[] BusquedaEnBlancoYPlanConIvaIncluido()
            {
                // Sells first, so the search below has an invoice to list.
                string numero = Vender();
                // Invoice number and plan are sent as "" rather than "0"; the search should still
                // list only the client's sale.
                var listada = I.Empleado_Informacion_Facturacion.cargarFacturasFecha("[{'getFechaDesde':'','getFechaHasta':'','getnumero_fac':'','getidentificacion':'" + Cliente +
                    "','getcdPlan':'','getEmpleado':'0','getComercial':'0','getTipo':'1'}]").Single();
                using (var ctx = new AbstractEntityDataContext())
                {
                    // The branch's web resolution becomes its own resolution (19 %, included), and
                    // the plan's price rises to 119000, so 119000 splits into 100000 net and 19000
                    // VAT.
                    ctx.gim_sucursales.Single(s => s.suc_intpkIdentificacion == Sucursal && s.cdgimnasio == 1).suc_intfkCodigoDianWeb = Sucursal;
                    ctx.gim_planes.Single(p => p.pla_codigo == Plan && p.cdgimnasio == 1).pla_valor = 119000;
                    ctx.SubmitChanges();
                }
                // The information page lists all plans; the plan is picked by its code.
                var plan = I.Empleado_Informacion_Facturacion.cargarPlanes().Single(p => p.id == Plan);
                // The VAT total is rounded to 2 decimals and printed with the invariant culture,
                // so the text reads "19000" under any current culture.
                return new[] { numero + "|" + listada.NUMERO_FACTURA + "|" + listada.PRODUCTO, plan.inclido + "|" + plan.iva + "|" + plan.valor,
                               Math.Round(double.Parse(plan.ivatotal), 2).ToString(System.Globalization.CultureInfo.InvariantCulture) };
            }
            /// <summary>An active additional charge of 119000 with a VAT of 19% of its own, numbered as the branch.</summary>
            private int Cobro()
            {
                // The charge is numbered with Sucursal, so its number is unique per run, and it
                // belongs to the branch.
                using (var ctx = new AbstractEntityDataContext())
                {
                    ctx.gim_cobros_adicionales.InsertOnSubmit(new gim_cobros_adicionales { nro_cobro = Sucursal, cobro_adi_sucursal = Sucursal, cdgimnasio = 1, detalle_cobro = "Inscripcion " + Sucursal,
                        valor_cobro = 119000, por_iva = 19, cobro_adi_bitestado = true, bits_replica = "1" });
                    ctx.SubmitChanges();
                }
                // The caller passes this number to the billing page or sets it as the plan's
                // registration charge.
                return Sucursal;
            }
            /// <summary>The net value and VAT the page gives for that charge, the resolution's VAT being included in prices.</summary>
            public string CobroConIvaIncluido()
            {
                // 119000 with 19 % included gives the expected 100000 net and 19000 VAT.
                var cobro = M.Empleado_Modulo_Facturacion.GetAdditionalCashignToRetire(Cobro(), 0, false, false);
                // Both values come as text and are rounded to 2 decimals before joining.
                return Math.Round(double.Parse(cobro.valor), 2) + "|" + Math.Round(double.Parse(cobro.ivatotal), 2);
            }
            /// <summary>The charges the page adds when the plan, whose registration fee is that charge after 5 days without a plan,
            /// is sold again to a client whose plan runs for another month.</summary>
            public string CobrosAlRenovarPlanVigente()
            {
                // The charge that becomes the plan's registration fee.
                int cobro = Cobro();
                using (var ctx = new AbstractEntityDataContext())
                {
                    var plan = ctx.gim_planes.Single(p => p.pla_codigo == Plan && p.cdgimnasio == 1);
                    // The fee applies to a sale after 5 days without a plan.
                    plan.pla_planinscripcion = cobro; plan.pla_diasinscripcion = 5;
                    ctx.SubmitChanges();
                }
                // The first sale leaves the client with a plan running until a month from now.
                Vender();
                // Charges the page would add to a new sale of the plan, joined by type; the tests
                // expect no "Inscripcion" among them.
                return string.Join(",", M.Empleado_Modulo_Facturacion.ConsultaPlanMultaAdmin(0, Plan, Cliente).Select(c => c.tipo));
            }
            /// <summary>What the page answers for the electronic invoice PDF of an invoice number the branch never issued.</summary>
            public string PdfDeFacturaInexistente()
            {
                // Stays null if the call throws.
                string pdf = null;
                // The invoice number is one the branch never issued; its resolution code is sent
                // empty.
                string error = Error(() => pdf = M.Empleado_Modulo_Facturacion.cargarDatosSeFactura(Cliente, "", "987654"));
                // The tests expect "|null": no error and no PDF.
                return error + "|" + (pdf ?? "null");
            }
            /// <summary>The billing page's plan list (cargarPlanes) for a plan listed at 119000 under the branch's resolution
            /// (19 %, tax included).</summary>
            public string PlanDeFacturacionConIvaIncluido()
            {
                // Only the price rises to 119000; the split relies on the VAT setting the page
                // uses for the plan.
                using (var ctx = new AbstractEntityDataContext()) { ctx.gim_planes.Single(p => p.pla_codigo == Plan && p.cdgimnasio == 1).pla_valor = 119000; ctx.SubmitChanges(); }
                // The plan is picked by its code from the billing page's list.
                var plan = M.Empleado_Modulo_Facturacion.cargarPlanes().Single(p => p.id == Plan);
                // Invariant formatting keeps the rounded VAT as "19000" under any culture.
                return plan.inclido + "|" + plan.valor + "|" + Math.Round(double.Parse(plan.ivatotal), 2).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            /// <summary>The discount authorization of the invoice page (Informacion) and of the billing page (Modulo) for the
            /// manager admin with the password given: "type|identification" of each.</summary>
            public string DescuentoInformacion(string clave)
            {
                // Single expects exactly one answer row; a wrong password is expected to give type
                // "NO" with an empty identification.
                var d = I.Empleado_Informacion_Facturacion.DescuentosUsuario("admin", clave).Single();
                return d.tipo + "|" + d.getusuariodescCC;
            }
            public string DescuentoModulo(string clave)
            {
                // Same check through the billing page's method, so the two pages can be compared
                // on the same passwords.
                var d = M.Empleado_Modulo_Facturacion.DescuentosUsuario("admin", clave).Single();
                return d.tipo + "|" + d.getusuariodescCC;
            }
            /// <summary>The payment forms the billing page lists when sent gym 2, with one of gym 2 and one of gym 1 saved:
            /// "gym 2's listed|gym 1's listed".</summary>
            public string FormasDePagoPedidasDelGimnasio2()
            {
                // One payment form is saved per gym, both with code Sucursal and with the gym in
                // the description, so each can be counted apart.
                using (var ctx = new AbstractEntityDataContext())
                {
                    foreach (int gym in new[] { 1, 2 })
                        ctx.gim_formas_pago.InsertOnSubmit(new gim_formas_pago { pag_codigo = Sucursal, pag_descrip = "TARJETA " + gym + " " + Sucursal, cdgimnasio = gym, bits_replica = "1", pag_estado = true });
                    ctx.SubmitChanges();
                }
                // Asks the billing page for gym 2's payment forms while the session is on gym 1.
                var formas = M.Empleado_Modulo_Facturacion.GetlistFormaPago(2);
                // "0|1" means the list came from the session's gym and not from the gym sent.
                return formas.Count(f => f.Description == "TARJETA 2 " + Sucursal) + "|" + formas.Count(f => f.Description == "TARJETA 1 " + Sucursal);
            }
        }

        /// <summary>
        /// Every test goes through here so that Entrar has run before its job.
        /// </summary>
        private static T EnPagina<T>(Func<Pagina, T> trabajo)
        {
            // The page comes from Aparte.Crear, not new, so the page code runs as Aparte sets it
            // up.
            var pagina = Aparte.Crear<Pagina>();
            pagina.Entrar();
            return trabajo(pagina);
        }

        /// <summary>
        /// Client found by name, opened with its e-mail and family group, without a plan before the
        /// sale and with the sold plan after.
        /// </summary>
        [Fact]
        public void ClientIsFoundOpenedAndShowsThePlanSoldToIt()
        {
            // r[0] is the client, r[1] the branch and r[2] to r[8] the seven values of Clientes.
            var r = EnPagina(p => new[] { p.Cliente, p.Sucursal.ToString() }.Concat(p.Clientes()).ToArray());
            Assert.Equal(r[0], r[2]);
            Assert.Equal("Ana Prueba" + r[1], r[3]);
            // Payment state expected right after Entrar, before the sale.
            Assert.Equal("ACTIVO", r[4]);
            Assert.Equal(r[0] + "@correo.co", r[5]);
            // The client's name with "NO" after it for the family group.
            Assert.Equal("Ana Prueba" + r[1] + "|NO", r[6]);
            Assert.Equal("sin plan", r[7]);
            // Due date one month from today, Vender's default.
            Assert.Equal("MES " + r[1] + "|Plan|" + DateTime.Today.AddMonths(1).ToString("yyyy-MM-dd"), r[8]);
        }

        /// <summary>
        /// Sale numbered 1 under the branch resolution, then frozen for 5 days and annulled.
        /// </summary>
        [Fact]
        public void PlanSoldTakesTheBranchResolutionsNumberAndIsFrozenAndAnnulled()
        {
            // r[0] is the branch and r[1] to r[8] the eight values of Facturar.
            var r = EnPagina(p => new[] { p.Sucursal.ToString() }.Concat(p.Facturar()).ToArray());
            // The resolution from Entrar starts at 0, so the first sale is 1.
            Assert.Equal("1", r[1]);
            // One active client after the sale.
            Assert.Equal("1", r[2]);
            // Invoice 1 at 119000 under the resolution whose code is the branch number.
            Assert.Equal("1|119000|" + r[0], r[3]);
            // Header before any action: net 100000, VAT 19000, not annulled.
            Assert.StartsWith("Ana Prueba" + r[0] + "|100000|19000|Plan|False", r[4]);
            // Today plus one month plus the 5 frozen days, in the current culture's short date.
            Assert.Equal("True|5|" + DateTime.Today.AddMonths(1).AddDays(5).ToShortDateString(), r[5]);
            Assert.Equal("True|True|motivo Anular", r[6]);
            // No active client once the invoice is annulled.
            Assert.Equal("0", r[7]);
            Assert.Equal("1|MES " + r[0] + "|119000", r[8]);
        }

        /// <summary>
        /// Courtesy listed with its invoice number, plan, client and branch, then annulled.
        /// </summary>
        [Fact]
        public void CourtesyIsListedWithItsDetailAndAnnulled()
        {
            // r[1] is the courtesy's number and r[2] to r[4] the list row, the detail and the
            // annulment.
            var r = EnPagina(p => new[] { p.Sucursal.ToString() }.Concat(p.Cortesia()).ToArray());
            // The row's invoice equals the number guardarAbonado returned, and it is not annulled.
            Assert.Equal(r[1] + "|MES " + r[0] + "|Ana Prueba" + r[0] + "|NO|Sede " + r[0], r[2]);
            Assert.Contains("\"planTipo\":\"M\"", r[3]);
            Assert.Contains("\"diasvence\":\"7\"", r[3]);
            // Annulment answers True, and the list then reads "SI".
            Assert.Equal("True|SI", r[4]);
        }

        /// <summary>
        /// Subscriber plan listed at 50000 with its plan product, and absent from the courtesy
        /// list.
        /// </summary>
        [Fact]
        public void SubscriberPlanIsListedWithItsProductsApartFromCourtesies()
        {
            // r[0] is the branch and r[1] to r[4] the values of Abonado.
            var r = EnPagina(p => new[] { p.Sucursal.ToString() }.Concat(p.Abonado()).ToArray());
            Assert.Equal("MES " + r[0] + "|50000|NO", r[2]);
            Assert.Equal("MES " + r[0] + "|50000", r[3]);
            Assert.Equal("no es cortesia", r[4]);
        }

        /// <summary>
        /// The plan's own price, 100000, has the branch resolution's 19 % taken out of it.
        /// </summary>
        [Fact]
        public void SubscriberPlanWithTaxIncludedBacksTheTaxOutOfItsPrice()
        {
            // 100000 with 19 % included: 84034 net and 15966 tax (not 81000 and 19000).
            Assert.Equal("84034|15966|SI", EnPagina(p => p.PlanConIvaIncluido()));
        }

        /// <summary>
        /// The one unit in stock sold with a subscription must end as 1 sold and 0 left.
        /// </summary>
        [Fact]
        public void LastUnitInStockSoldWithASubscriberPlanIsCountedAsSold()
        {
            Assert.Equal("1|0", EnPagina(p => p.UltimaUnidadVendida()));
        }

        /// <summary>
        /// Company saved with its nit, listed in the information list and opened by nit.
        /// </summary>
        [Fact]
        public void CompanyIsSavedAndListed()
        {
            // r[0] is the branch; r[1] is the list row and r[2] the detail's business name.
            var r = EnPagina(p => new[] { p.Sucursal.ToString() }.Concat(p.Empresa()).ToArray());
            Assert.Equal("Gimnasio " + r[0] + " SAS|Sede empresa " + r[0] + "|Calle 1", r[1]);
            Assert.Equal("Gimnasio " + r[0] + " SAS", r[2]);
        }

        /// <summary>
        /// Additional charge saved, listed and opened.
        /// </summary>
        [Fact]
        public void AdditionalChargeIsSavedListedAndOpened()
        {
            // r[1] is the save's answer, r[2] the list JSON and r[3] the detail JSON.
            var r = EnPagina(p => new[] { p.Sucursal.ToString() }.Concat(p.CobroAdicional()).ToArray());
            Assert.Equal("", r[1]);
            Assert.Contains("\"detalle_cobro\":\"Toalla " + r[0] + "\"", r[2]);
            // The detail writes the value as a JSON number with a decimal part.
            Assert.Contains("\"valor_cobro\":5000.0", r[3]);
        }

        /// <summary>
        /// Payment data of a client with a sold plan and no automatic debit.
        /// </summary>
        [Fact]
        public void ClientsPaymentDataShowsTheBranchAndPlanSoldAndNoAutomaticDebit()
        {
            // r[0] is the client, r[1] the branch and r[2] to r[4] the values of DatosDePago.
            var r = EnPagina(p => new[] { p.Cliente, p.Sucursal.ToString() }.Concat(p.DatosDePago()).ToArray());
            Assert.Equal(r[0], r[2]);
            Assert.Equal("True|True", r[3]);
            // Due date one month ahead, in dd-MM-yyyy.
            Assert.Equal("Sede " + r[1] + "|" + DateTime.Today.AddMonths(1).ToString("dd-MM-yyyy"), r[4]);
        }

        /// <summary>
        /// Contract type configured, signed once for the sold plan, then reported, printed and
        /// downloaded.
        /// </summary>
        [Fact]
        public void ContractIsConfiguredSignedForTheSoldPlanOnceReportedAndDownloaded()
        {
            // r[0] is the client, r[1] the branch and r[2] to r[7] the six values of Contrato.
            var r = EnPagina(p => new[] { p.Cliente, p.Sucursal.ToString() }.Concat(p.Contrato()).ToArray());
            Assert.Equal("True|Ana Prueba" + r[1] + "|1", r[2]);
            // Invoice 1 for the branch plan under the resolution coded as the branch.
            Assert.Equal("1|MES " + r[1] + "|" + r[1], r[3]);
            // The signature is saved, and the second query answers with the already-signed
            // message.
            Assert.Equal("True|El contrato Contrato General ya fue firmado, por lo tanto será quitada su selección", r[4]);
            Assert.Equal("Ana Prueba" + r[1] + "|Contrato General|MES " + r[1] + "|1", r[5]);
            Assert.Equal(r[0] + "|Contrato general", r[6]);
            // The download carries the configured text and a non-empty client signature.
            Assert.Equal("Ana Prueba" + r[1] + "|Contrato General|Contrato general|True", r[7]);
        }

        /// <summary>
        /// Credit note numbered 1, listed against invoice 1 for 59500, and crediting half of the
        /// plan line.
        /// </summary>
        [Fact]
        public void CreditNoteOnASoldPlanIsNumberedListedAndCreditsTheInvoiceLine()
        {
            // r[0] client, r[1] branch, r[2] plan, r[3] to r[7] the values of NotaCredito.
            var r = EnPagina(p => new[] { p.Cliente, p.Sucursal.ToString(), p.Plan.ToString() }.Concat(p.NotaCredito()).ToArray());
            // The next number before saving is 1, and the save answers "".
            Assert.Equal("1|", r[3]);
            Assert.Equal("1|1|Ana Prueba" + r[1] + "|59500", r[4]);
            Assert.Equal(r[0] + "|59500", r[5]);
            // Line id is the plan code: value 100000 and credited 50000.
            Assert.Equal(r[2] + "|100000|50000|SI", r[6]);
            // One note later, the next number is 2.
            Assert.Equal("2", r[7]);
        }

        /// <summary>
        /// Note printed with the client, 50000 net, 59500 total, the comment and a nit.
        /// </summary>
        [Fact]
        public void CreditNoteSavedPrintsWithItsClientAndValues()
        {
            // r[0] is the client and r[1] the printed note.
            var r = EnPagina(p => new[] { p.Cliente, p.NotaCreditoImpresa() });
            Assert.Equal(r[0] + "|50000|59500|devolución|900000001", r[1]);
        }

        /// <summary>
        /// The note on two lines must count its 59500 once in the closing.
        /// </summary>
        [Fact]
        public void CreditNoteOnTwoInvoiceLinesCountsOnceInTheTillClosing()
        {
            Assert.Equal(59500d, EnPagina(p => p.NotasCreditoDelCierre()));
        }

        [Fact]
        public void AdditionalChargeWithVatIncludedSplitsTheVatOutOfItsPrice()
        {
            // 119000 with 19 % included splits into 100000 net and 19000 VAT.
            Assert.Equal("100000|19000", EnPagina(p => p.CobroConIvaIncluido()));
        }

        /// <summary>
        /// Renewing while a plan still runs must not add the registration fee, even though the plan
        /// has one.
        /// </summary>
        [Fact]
        public void RenewingAPlanThatStillRunsChargesNoRegistrationFee()
        {
            Assert.DoesNotContain("Inscripcion", EnPagina(p => p.CobrosAlRenovarPlanVigente()));
        }

        /// <summary>
        /// An invoice number never issued gives no error and no PDF.
        /// </summary>
        [Fact]
        public void ElectronicInvoicePdfOfAnUnknownInvoiceIsNull()
        {
            Assert.Equal("|null", EnPagina(p => p.PdfDeFacturaInexistente()));
        }

        /// <summary>
        /// Resolution set on the branch through the staff pages numbers the next sale from 500.
        /// </summary>
        [Fact]
        public void BranchCounterResolutionSetOnStaffPagesNumbersThePlanSale()
        {
            // r[0] is the resolution code; the rest are the save answer, the invoice number, the
            // listed invoice and the check.
            var r = EnPagina(p => p.ResolucionDeSede());
            Assert.StartsWith("Exitoso", r[1]);
            Assert.Equal("500", r[2]);
            // The listed invoice carries the new resolution's code.
            Assert.Equal("500|" + r[0], r[3]);
            Assert.Equal("", r[4]);
        }

        /// <summary>
        /// Blank invoice and plan filters still list the sale, and the plan at 119000 with VAT
        /// included shows 100000 net and 19000 tax.
        /// </summary>
        [Fact]
        public void InvoiceSearchWithBlankNumberAndPlanListsTheSaleAndAPlanWithVatIncludedShowsItsNetAndTax()
        {
            // r[0] is the plan and r[1] to r[3] the values of the job.
            var r = EnPagina(p => new[] { p.Plan.ToString() }.Concat(p.BusquedaEnBlancoYPlanConIvaIncluido()).ToArray());
            // Vender's number, the listed number and the product, all for invoice 1.
            Assert.Equal("1|1|MES " + r[0], r[1]);
            Assert.Equal("SI|19|100000", r[2]);   // 119000 with 19% included: net 100000
            Assert.Equal("19000", r[3]);          // and tax 19000
        }

        [Fact]
        public void BillingPagePlanWithVatIncludedShowsItsNetAndTax()
        {
            // 119000 with 19 % included: net 100000 and tax 19000 (not 0 and 0).
            Assert.Equal("SI|100000|19000", EnPagina(p => p.PlanDeFacturacionConIvaIncluido()));
        }

        /// <summary>
        /// Wrong password gives "NO|" and the manager's password "SI|" with an identification, on
        /// the invoice page.
        /// </summary>
        [Fact]
        public void TheInvoicePageAuthorizesADiscountOnlyWithTheManagersPassword()
        {
            // The two answers are joined with '#', the wrong password first.
            Assert.Equal("NO|#SI|1000000001", EnPagina(p => p.DescuentoInformacion("otra") + "#" + p.DescuentoInformacion("norrivo")));
        }

        /// <summary>
        /// Same check on the billing page.
        /// </summary>
        [Fact]
        public void TheBillingPageAuthorizesADiscountOnlyWithTheManagersPassword()
        {
            Assert.Equal("NO|#SI|1000000001", EnPagina(p => p.DescuentoModulo("otra") + "#" + p.DescuentoModulo("norrivo")));
        }

        /// <summary>
        /// Asking for gym 2 still lists gym 1's forms, the session's gym.
        /// </summary>
        [Fact]
        public void TheBillingPageListsThePaymentFormsOfTheSessionsGym()
        {
            Assert.Equal("0|1", EnPagina(p => p.FormasDePagoPedidasDelGimnasio2()));
        }
    }
}
