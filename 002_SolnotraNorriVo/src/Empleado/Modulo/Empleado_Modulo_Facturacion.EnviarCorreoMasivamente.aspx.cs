/*
 * Server-side script methods for an employee billing page. Each one first reads the employee
 * session object stored under "Empleado" and works only within that session's gym code, and often
 * its branch. The largest method walks a list of invoice keys. For each key it loads the invoice
 * row, builds HTML fragments and tax and total figures, optionally renders a PDF, and mails the
 * customer, writing a log entry when the send reports success. DatosEstablecimiento writes the
 * class-level cdDian value, which is shared state outside any single call. The remaining methods
 * return configuration, lookup lists, per-branch plan pricing and a discount-permission summary
 * built from an external SOAP service.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Solnotra.NorriVo.wsMelleTia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using Image = System.Drawing.Image;
using ListItem = System.Web.UI.WebControls.ListItem;
using WebMethod = System.Web.Services.WebMethodAttribute;
using ScriptService = System.Web.Script.Services.ScriptServiceAttribute;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : Page
    {
        /// <summary>
        /// Processes the entries in order and returns true only after the loop finishes. A failed
        /// send just skips that entry's log line, while any exception (a bad int.Parse of fac, dian
        /// or sucursal, or an empty query result) propagates and stops the remaining entries.
        /// </summary>
        [WebMethod]
        public static bool enviarCorreoMasivamente(List<datosFactMasiva> datosFac)
        {
            ObjSession clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (clsSession == null)
            {
                // The exception message "DeadSession" is the missing-session signal used by every
                // method here except cargarEditarValoresPlanes, which returns null instead.
                throw new Exception("DeadSession");
            }
            foreach (datosFactMasiva dFac in datosFac)
            {
                // Business objects are recreated for each invoice, each bound to the session gym
                // code.
                PlanesBll planesBLL = new PlanesBll(clsSession.cdgimnasio);
                PlanesUsuarioBll planUsuarioBLL = new PlanesUsuarioBll(clsSession.cdgimnasio);
                // All later reads use Rows[0] of this table, so an invoice with no row throws
                // IndexOutOfRangeException and ends the whole batch.
                DataTable dtDatosFac = planUsuarioBLL.consultarDatosFacturaImpresion(clsSession.cdgimnasio, dFac.cc, int.Parse(dFac.fac), int.Parse(dFac.dian));

                string servicios = "";
                List<DatosFacturaDetform> listTipoPlan = new List<DatosFacturaDetform>();
                listTipoPlan = listadatosFacturaDetForm(clsSession.cdgimnasio, dFac.fac, dFac.dian, int.Parse(dFac.sucursal));
                foreach (DatosFacturaDetform item in listTipoPlan)
                {
                    // Each detail line becomes one paragraph, with its value formatted with "N"
                    // (grouped, two decimals under the current culture). For example, 50000 prints
                    // as "50,000.00" under en-US.
                    servicios = servicios + "<p style='margin-left:5px'>" + item.detalle + "      " + clsSession.strSimboloMoneda + Convert.ToDouble(item.valor).ToString("N") + "</p>";
                }

                string TipoPlan = string.Empty;
                string listapaquetes = string.Empty;
                // s and listapaquetes are not changed after this point, so the mail always
                // receives the currency symbol followed by "0" and an empty package list.
                string s = clsSession.strSimboloMoneda + "0";
                // Only plan codes "M" and "T" are mapped; any other code leaves TipoPlan empty in
                // the mail.
                if (dtDatosFac.Rows[0]["pla_tipoPlan"].ToString() == "M") { TipoPlan = "MENSUAL"; }
                else if (dtDatosFac.Rows[0]["pla_tipoPlan"].ToString() == "T") { TipoPlan = "TIQUETERA"; }

                List<ePlanesPaquete> ListPaquetePlanes = new List<ePlanesPaquete>();
                // The plan code column must parse as an integer. A null or empty package list
                // leaves listaServiciosPaquete as an empty string.
                ListPaquetePlanes = planesBLL.GetPlanPaqueteByIdwithoutAbstract(Convert.ToInt32(dtDatosFac.Rows[0]["codplan"].ToString()), clsSession.cdgimnasio);
                string listaServiciosPaquete = "";
                if (ListPaquetePlanes != null)
                {
                    if (ListPaquetePlanes.Count > 0)
                    {
                        foreach (ePlanesPaquete paq in ListPaquetePlanes)
                        {
                            listaServiciosPaquete = listaServiciosPaquete + "<p>" + paq.nombre + "</p>";
                        }

                    }
                }

                var dian = new gim_dian();
                // An empty dian string maps to id 0 for this lookup.
                dian = dianId(Convert.ToInt32(dFac.dian == "" ? "0" : dFac.dian));

                // When no record is found, dianiva stays false and the not-included branch below
                // is used.
                var dianiva = false;

                if (dian != null)
                {
                    dianiva = dian.dia_iva_incluido;
                }
                var iva = 0.0;
                var total = 0.0;
                // When IVA is not included, the tax rate is derived from the stored amounts. With
                // factiva 19 and factotal 100, ivapor is 19. The value kept in iva is factdesc
                // divided by 1.19, so 11.9 becomes 10. Because this is double division, a factotal
                // of 0 yields NaN instead of an exception.
                if (!dianiva)
                {
                    double ivapor = 0.00;
                    ivapor = Convert.ToDouble(dtDatosFac.Rows[0]["factiva"]) / Convert.ToDouble(dtDatosFac.Rows[0]["factotal"]) * 100;

                    iva = Convert.ToDouble(dtDatosFac.Rows[0]["factdesc"]) / (1 + (ivapor / 100));

                    // Rebuilds the pre-discount amount. With factotal 90 and procentajeDesc 10,
                    // this gives 90*100/90 = 100. A procentajeDesc of 100 gives Infinity.
                    total = Convert.ToDouble(dtDatosFac.Rows[0]["factotal"]) * 100 / (100 - Convert.ToDouble(dtDatosFac.Rows[0]["procentajeDesc"]));
                }
                else
                {
                    // When IVA is already included, the discount is used as stored and the total
                    // is the plain sum. For example, 100 + 19 + 10 = 129.
                    iva = Convert.ToDouble(dtDatosFac.Rows[0]["factdesc"]);
                    total = Convert.ToDouble(dtDatosFac.Rows[0]["factotal"]) + Convert.ToDouble(dtDatosFac.Rows[0]["factiva"]) + Convert.ToDouble(dtDatosFac.Rows[0]["factdesc"]);
                }

                ConvertHTMLToPDF ConvertHTMLToPDF = new ConvertHTMLToPDF();
                byte[] adjuntoFact = null;
                // The PDF is rendered only when GetTecnologicalSupplier returns false. Otherwise
                // adjuntoFact stays null and is still passed to the mail call below.
                if (!GetTecnologicalSupplier())
                {
                    // The first subtotal argument is factotal plus factiva, while the later one is
                    // factotal alone. fechagen goes through DateTime.Parse, so its text must match
                    // the server culture. Only the discount argument carries the currency symbol
                    // prefix.
                    adjuntoFact = ConvertHTMLToPDF.ConverToPDF(templateFactura(dFac.fac, // INSERTAR FACTURA
                                                                              dFac.cc, // INSERTAR CEDULA
                                                                              dtDatosFac.Rows[0]["nombre_cliente"].ToString(),// INSERTAR CLIENTE
                                                                              dtDatosFac.Rows[0]["dirCliente"].ToString(), // INSERTAR DIRECCION CLIENTE
                                                                              dtDatosFac.Rows[0]["telCliente"].ToString(),// INSERTAR TELEFONO CLIENTE
                                                                              dtDatosFac.Rows[0]["descripcionPlan"].ToString(),//DESCRIPCION DEL PLAN
                                                                              (Convert.ToDouble(dtDatosFac.Rows[0]["factotal"]) + Convert.ToDouble(dtDatosFac.Rows[0]["factiva"])).ToString("N"),//INSERTAR SUBTOTAL
                                                                              dtDatosFac.Rows[0]["fechaini"].ToString(), //INSERTAR FECHA INICIO
                                                                              dtDatosFac.Rows[0]["fechafin"].ToString(),//INSERTAR FECHA FIN PLAN
                                                                              servicios, //INSERTAR SERVICOS CON VALORES
                                                                              Convert.ToDouble(dtDatosFac.Rows[0]["factotal"]).ToString("N"), //INSERTAR SUBTOTAL
                                                                              Convert.ToDouble(dtDatosFac.Rows[0]["factiva"].ToString()).ToString("N"), //INSERTAR IVA
                                                                              "", //INSERTAR IMAGEN
                                                                              DateTime.Parse(dtDatosFac.Rows[0]["fechagen"].ToString()), //INSERTAR FECHA Y HORA DE LA GENERACION FACTURA
                                                                              dtDatosFac.Rows[0]["empresa"].ToString(), //INSERTAR NIT DE LA EMPRESA
                                                                              clsSession.strSimboloMoneda, // SIMBOLO MONEDA DEL GYM
                                                                              dtDatosFac.Rows[0]["EstablishmentInvoiceNumber"].ToString(),
                                                                              dtDatosFac.Rows[0]["InvoiceNumber"].ToString(),// INSERTAR EL NO. FACTURERO
                                                                              listaServiciosPaquete,
                                                                              total.ToString("N"),//TOTAL INSERTAR
                                                                              clsSession.strSimboloMoneda + iva.ToString("N"),
                                                                              Convert.ToDouble(dtDatosFac.Rows[0]["factotal"]).ToString("N")));
                }
                ContratoBll Envio = new ContratoBll();



                // The mail column is passed twice, both as recipient and as a later argument.
                // fechaini is reformatted to yyyy/MM/dd, and the subject is the gym name followed
                // by " - Pago Exitoso ".
                if (Envio.sendMailContract(dtDatosFac.Rows[0]["nombre_cliente"].ToString(),
                    dtDatosFac.Rows[0]["mail"].ToString(),
                    clsSession.NombreSucursal, dtDatosFac.Rows[0]["descripcionPlan"].ToString(),
                    DateTime.Parse(dtDatosFac.Rows[0]["fechaini"].ToString()).ToString("yyyy/MM/dd"),
                    listapaquetes, TipoPlan, s, dtDatosFac.Rows[0]["mail"].ToString(), dFac.cc, clsSession.cdgimnasio, clsSession.IdSucursal, int.Parse(dFac.fac),
                    clsSession.NombreGimnasio + " - Pago Exitoso ",
                    adjuntoFact, "factura.pdf"))
                {
                    // Logging happens only when sendMailContract returns true, tagged "Pago
                    // Exitoso Web" with the branch, dian, customer id, plan code and address of
                    // this entry.
                    LogEmailSendingHelper log = new LogEmailSendingHelper();
                    log.InsertLogEmailSending(clsSession.cdgimnasio, int.Parse(dFac.sucursal), int.Parse(dFac.dian), dFac.cc, "Pago Exitoso Web", int.Parse(dtDatosFac.Rows[0]["codplan"].ToString()), dtDatosFac.Rows[0]["mail"].ToString());
                }
            }

            return true;
        }

        /// <summary>
        /// After the session check, returns whatever the dian(false) helper produces.
        /// </summary>
        [WebMethod]
        public static gim_dian DIANCODIGO()
        {
            var clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }
            List<Descuentos> Data = new List<Descuentos>();
            EmpleadosBll EmpleadosBLL = new EmpleadosBll(clsSession.cdgimnasio);
            var modeloDian = new gim_dian();
            modeloDian = dian(false);
            return modeloDian;
        }

        /// <summary>
        /// Builds the invoice number to display from the session branch, the gym configuration and
        /// the DIAN record that the branch points to through suc_intfkCodigoDianWeb.
        /// </summary>
        [WebMethod]
        public static DatosEstablecimientoFactura DatosEstablecimiento(string IdFactura)
        {
            var clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }
            SucursalesBll sucursalesBLL = new SucursalesBll(clsSession.cdgimnasio);
            gim_sucursales sucursal = new gim_sucursales();
            ConfiguracionBll configBLL = new ConfiguracionBll(clsSession.cdgimnasio);
            tblConfiguracion gymConfig = new tblConfiguracion();
            DianBll dianBLL = new DianBll(clsSession.cdgimnasio);
            var dian = new gim_dian();
            DatosEstablecimientoFactura objDatosEstablecimiento = new DatosEstablecimientoFactura();

            sucursal = sucursalesBLL.GetSucursalById(clsSession.IdSucursal, clsSession.cdgimnasio);
            gymConfig = configBLL.GetConfiguration(clsSession.cdgimnasio);
            dian = dianBLL.GetDianByIdDian(Convert.ToInt32(sucursal.suc_intfkCodigoDianWeb), clsSession.cdgimnasio);

            // All three lookups must succeed. Otherwise cdDian is set to "0" and the returned
            // object keeps its default fields.
            if (dian != null && gymConfig != null && sucursal != null)
            {
                // With no invoice id supplied ("0"), the next number is the current one plus one,
                // so 41 gives "42". Any other IdFactura, including an empty string, replaces it.
                cdDian = (dian.dia_numero_actual + 1).ToString();
                cdDian = IdFactura != "0" ? IdFactura.ToString() : cdDian;

                // The hyphenated format is used only when the Ecuador flag is set and IdFactura is
                // neither "0" nor empty. Establishment "1", invoice book "2" and number "42" give
                // "001-002-000000042". Null parts become empty strings and pad to "000".
                if (Convert.ToBoolean(gymConfig.bitInvoiceNumberForEcuador ?? false) && IdFactura != "0" && IdFactura != "")
                {
                    objDatosEstablecimiento.Estableclimiento = sucursal.EstablishmentInvoiceNumber == null ? "" : sucursal.EstablishmentInvoiceNumber;
                    objDatosEstablecimiento.nroFacturero = dian.InvoiceNumber == null ? "" : dian.InvoiceNumber;
                    objDatosEstablecimiento.NroDian = objDatosEstablecimiento.Estableclimiento.PadLeft(3, '0') + '-' + objDatosEstablecimiento.nroFacturero.PadLeft(3, '0') + '-' + cdDian.PadLeft(9, '0');
                }
                else
                {
                    // Plain numbering. An empty IdFactura ends up here and yields an empty
                    // NroDian.
                    objDatosEstablecimiento.NroDian = cdDian;
                }
            }
            else
            {
                cdDian = "0";
            }

            return objDatosEstablecimiento;
        }

        /// <summary>
        /// Delegates to listaClientesGen for the session gym with the given identification.
        /// </summary>
        [WebMethod]
        public static List<ClienteGen> cargarClientesGen(string cc)
        {
            ObjSession clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }
            return listaClientesGen(clsSession.cdgimnasio, cc);
        }

        /// <summary>
        /// Delegates to ConsultaClienteGrupoxCC for the session gym with the given identification.
        /// </summary>
        [WebMethod]
        public static List<ClienteGen> ConsultarClientexCC(string cc)
        {
            ObjSession clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }
            return ConsultaClienteGrupoxCC(clsSession.cdgimnasio, cc);
        }

        /// <summary>
        /// Returns the plans for the given id within the session gym.
        /// </summary>
        [WebMethod]
        public static List<Planes> cargarPlanesId(int id)
        {
            ObjSession clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }
            return listaPlanesId(clsSession.cdgimnasio, id);
        }

        /// <summary>
        /// Returns the plans of the session gym and branch.
        /// </summary>
        [WebMethod]
        public static List<Planes> cargarPlanes()
        {
            ObjSession clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }
            return listaPlanes(clsSession.cdgimnasio, clsSession.IdSucursal);
        }

        /// <summary>
        /// Returns the products of the session gym and branch.
        /// </summary>
        [WebMethod]
        public static List<Productos> cargarProductos()
        {
            ObjSession clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }
            return listaProductos(clsSession.cdgimnasio, clsSession.IdSucursal);
        }

        /// <summary>
        /// Returns per-branch pricing rows for plan id, marked with the branches where the plan is
        /// sold. Both a missing session and any exception yield null, so callers cannot tell the
        /// two apart.
        /// </summary>
        [WebMethod]
        public static List<SucursalesBll.listValoresPlan> cargarEditarValoresPlanes(int id)
        {
            try
            {
                var clsSession = new ObjSession();
                clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (clsSession == null)
                {
                    return null;
                }

                SucursalesBll SucursalesBLL = new SucursalesBll(clsSession.cdgimnasio);
                List<SucursalesBll.listValoresPlan> Data = new List<SucursalesBll.listValoresPlan>();
                ConfiguracionBll configuracionBll = new ConfiguracionBll(clsSession.cdgimnasio);
                tblConfiguracion tblConfiguracion = new tblConfiguracion();
                tblConfiguracion = configuracionBll.GetConfiguration(Convert.ToInt32(clsSession.cdgimnasio));
                // The gym flag bitAllowOtherPlansBranch decides whether rows cover every branch of
                // the gym or only the session branch.
                if (Convert.ToBoolean(tblConfiguracion.bitAllowOtherPlansBranch))
                {
                    Data = SucursalesBLL.ListaValorSucursalPlanes(clsSession.cdgimnasio);
                }
                else
                {
                    Data = SucursalesBLL.ListaValorSucursalPlanesbySucursal(clsSession.cdgimnasio, clsSession.IdSucursal);
                }
                List<gim_planes_sucursal_ingreso> plansuc_ingreso = SucursalesBLL.ListaPlanesIngresoPorPlan(clsSession.cdgimnasio, id);
                List<gim_planes_sucursal> plansuc = SucursalesBLL.listaPlanesSucursal(clsSession.cdgimnasio, id);
                List<gim_sucursales> suc = SucursalesBLL.listaSucursalesByGym(clsSession.cdgimnasio);
                //Se recorre la lista de los datos del plan que contiene todas las sucursales y cambia el checked del
                //combobox segun este en la tabla plansucursal o no.
                foreach (SucursalesBll.listValoresPlan data_item in Data)
                {
                    // Rows whose branch has a stored plan record are marked selected and take its
                    // price and sales flags, with nulls defaulting to 0 or false. Unmatched rows
                    // keep the values returned by the query.
                    gim_planes_sucursal plan_sucursal_data = plansuc.Find(x => x.plansuc_intpkSucursal == data_item.idSucursal);

                    if (plan_sucursal_data != null)
                    {
                        data_item.seleccion = true;
                        data_item.valor = plan_sucursal_data.plansuc_floValor ?? 0.00;
                        data_item.ventaOnLine = plan_sucursal_data.plansuc_ventaonline ?? false;
                        data_item.ventaNuevos = plan_sucursal_data.plansuc_ventanuevosclientes ?? false;
                        data_item.ventaAntiguos = plan_sucursal_data.plansuc_ventaantiguos ?? false;

                    }

                    // Every row carries the session currency symbol, whether or not it matched.
                    data_item.simboloMoneda = clsSession.strSimboloMoneda;

                    foreach (gim_sucursales lSuc in suc)
                    {
                        // A comma is added only when the string already has content, giving one
                        // token per gym branch such as "True1,False2".
                        if (data_item.datosSucursales.Length > 0)
                        {
                            data_item.datosSucursales = data_item.datosSucursales + ",";
                        }

                        // Se busca si en la tabla existe algún registro, si es así escriba "True" de lo contrario "False".
                        if (plansuc_ingreso.Exists(x => x.sucing_intfkSucursalVender == data_item.idSucursal && x.sucing_intfkSucursalEntrar == int.Parse(lSuc.suc_strCodigo)))
                        {
                            // Each token is the word followed by the branch code. That code is
                            // also parsed with int.Parse in the check above, so a non-numeric code
                            // throws and the method returns null through the catch.
                            data_item.datosSucursales = data_item.datosSucursales + "True" + lSuc.suc_strCodigo;
                        }
                        else
                        {
                            data_item.datosSucursales = data_item.datosSucursales + "False" + lSuc.suc_strCodigo;
                        }
                    }
                }
                return Data;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Passes the caller's filters through unchanged, adding the session gym and branch.
        /// </summary>
        [WebMethod]
        public static List<FacturaFiltro> ConsultaFacturasFiltro(
             string fechadesde, string fechahasta, int numerofactura, string identificacion,
             string empleado, string comercial, string plan, int congelado,
             bool bitFacturaVigente)
        {
            ObjSession clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }

            return ListaFacturasFiltro(clsSession.cdgimnasio,
                                       clsSession.IdSucursal, fechadesde, fechahasta,
                                       numerofactura, identificacion, empleado, comercial,
                                       plan, congelado, bitFacturaVigente);
        }

        /// <summary>
        /// Looks up plan penalty data for the given expired days, plan and customer within the
        /// session gym and branch.
        /// </summary>
        [WebMethod]
        public static List<DatosPlan> ConsultaPlanMultaAdmin(int diasvencido, int cdplan, string cc)
        {
            ObjSession clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }

            return DatosPlanMultAdmin(clsSession.cdgimnasio, clsSession.IdSucursal, diasvencido, cdplan, cc);
        }

        /// <summary>
        /// Calls listaDatosGen2 with fixed trailing arguments false and "".
        /// </summary>
        [WebMethod]
        public static List<DatosGenCliente> CargarDatosGenerados(string getidentificacion, string getidplan, string getCantidadVent)
        {
            ObjSession clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }
            return listaDatosGen2(clsSession.cdgimnasio, getidentificacion, getidplan, getCantidadVent, false, "");
        }

        /// <summary>
        /// The switch compares exact, case-sensitive names. Any name other than the five listed
        /// returns null.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }
            switch (ddlName)
            {
                case "Plan":
                    return GetlistPlan(clsSession.cdgimnasio);
                case "BranchOffices":
                    return GetlistBranchOffices(clsSession.cdgimnasio);
                case "Seller":
                    return GetlistSeller(clsSession.cdgimnasio);
                case "FormaPago":
                    return GetlistFormaPago(clsSession.cdgimnasio);
                case "Empresas":
                    return GetlistEmpresasCliente(clsSession.cdgimnasio);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the payment method with the given code in the session gym, or null when none is
        /// found.
        /// </summary>
        [WebMethod]
        public static gim_formas_pago Formadepago(int codigo)
        {
            ObjSession clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }
            var formasPagoBLL = new FormasPagoBll(clsSession.cdgimnasio);
            var modelo = new gim_formas_pago();
            modelo = formasPagoBLL.getFormaPago(codigo, clsSession.cdgimnasio);
            if (modelo == null)
            {
                return null;
            }

            return modelo;
        }

        /// <summary>
        /// Returns the configuration record of the session gym as the business layer provides it.
        /// </summary>
        [WebMethod]
        public static tblConfiguracion ConsultartblConfiguracion()
        {
            ObjSession clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }
            ConfiguracionBll configuracionBll = new ConfiguracionBll(clsSession.cdgimnasio);
            tblConfiguracion tblConfiguracion = new tblConfiguracion();
            tblConfiguracion = configuracionBll.GetConfiguration(clsSession.cdgimnasio);
            return tblConfiguracion;
        }

        /// <summary>
        /// Each configuration flag counts as true only when the configuration exists, the flag is
        /// non-null and it converts to true. Otherwise false is passed, and ClientesBll makes the
        /// final decision.
        /// </summary>
        [WebMethod]
        public static bool IsNewClient(string cc)
        {
            ObjSession clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }

            ConfiguracionBll configuracionBll = new ConfiguracionBll(clsSession.cdgimnasio);
            tblConfiguracion tblConfiguracion = new tblConfiguracion();
            tblConfiguracion = configuracionBll.GetConfiguration(clsSession.cdgimnasio);

            bool newClientRenovated = false;
            bool newClientNew = false;
            if (tblConfiguracion != null)
            {
                newClientRenovated = (tblConfiguracion.bitRenovatedClient != null) && Convert.ToBoolean(tblConfiguracion.bitRenovatedClient);
                newClientNew = (tblConfiguracion.bitNewClient != null) && Convert.ToBoolean(tblConfiguracion.bitNewClient);
            }
            var clientesBLL = new ClientesBll(clsSession.cdgimnasio);
            bool NewClient = clientesBLL.IsNewClient(clsSession.cdgimnasio, cc, newClientRenovated, newClientNew);
            return NewClient;
        }

        /// <summary>
        /// Returns the identification of the logged-in employee from the session.
        /// </summary>
        [WebMethod]
        public static String Comercialid()
        {
            ObjSession clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }

            return clsSession.IdentificacionUsuario;
        }

        /// <summary>
        /// Returns the currency symbol held in the session.
        /// </summary>
        [WebMethod]
        public static String SimboloMoneda()
        {
            ObjSession clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }

            return clsSession.strSimboloMoneda;
        }

        /// <summary>
        /// Reasons are sorted ascending by mot_Descripcion. A null list from the business layer
        /// makes OrderBy throw ArgumentNullException.
        /// </summary>
        [WebMethod]
        public static List<gim_motivos> GetMotivos()
        {
            ObjSession clsSession = new ObjSession();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }

            List<gim_motivos> LMotivos = new List<gim_motivos>();
            MotivosBLL MotivosBLL = new MotivosBLL();
            LMotivos = MotivosBLL.listadoMotivos(clsSession.cdgimnasio);
            List<gim_motivos> LMotivosAux = LMotivos.OrderBy(o => o.mot_Descripcion).ToList();
            return LMotivosAux;
        }

        /// <summary>
        /// Builds a one-element list describing the logged-in user: name and id from the external
        /// user list, tipo "SI" when the local employee record is a manager, and permiso "SI" when
        /// a matching permission row is found.
        /// </summary>
        [WebMethod]
        public static List<Descuentos> CargarDescuentos()
        {
            ObjSession clsSession = new ObjSession();
            List<Descuentos> Data = new List<Descuentos>();
            clsSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (clsSession == null)
            {
                throw new Exception("DeadSession");
            }
            EmpleadosBll EmpleadosBLL = new EmpleadosBll(clsSession.cdgimnasio);
            var valid = false;
            var gim = new gim_gimnasio();
            var gimBLL = new GimnasioBll(clsSession.cdgimnasio);
            gim = gimBLL.GetGymById(clsSession.cdgimnasio);
            using (var Servicio = new wsMelleTiaSoapClient())
            {
                // Users are fetched for the gym's IdMelleTia value. The loop takes the first row
                // whose strCedula equals the session identification. With no match, the name and
                // id stay empty and that empty id is used for the lookups below.
                var result = Servicio.ConsultarTodosLosUsuariosPoridEmpresa(Convert.ToInt32(gim.IdMelleTia));
                var cedulaGerente = string.Empty;
                var nombreGerente = string.Empty;
                if (result.Rows.Count > 0)
                {
                    for (var i = 0; i < result.Rows.Count; i += 1)
                    {
                        if (result.Rows[i]["strCedula"].ToString() == clsSession.IdentificacionUsuario)
                        {
                            cedulaGerente = result.Rows[i]["strCedula"].ToString();
                            nombreGerente = result.Rows[i]["strNombreUsuario"].ToString();
                            break;
                        }
                    }
                }
                var aux = new Descuentos();
                aux.usuario = nombreGerente;
                aux.getusuariodescCC = cedulaGerente;
                var empleado = EmpleadosBLL.GetEmpleadoPorCedulaYGimnasio(clsSession.cdgimnasio, cedulaGerente);
                if (empleado != null)
                {
                    // A missing employee record or a null bitEsGerente leaves valid false, giving
                    // tipo "NO".
                    valid = Convert.ToBoolean(empleado.bitEsGerente ?? false);
                }
                if (valid == false)
                {
                    aux.tipo = "NO";
                }
                else
                {
                    aux.tipo = "SI";
                }
                using (var srvPaw = new wsMelleTiaSoapClient())
                {
                    // Permissions are queried by the trimmed identification and the session's
                    // cdgimnasio_MSW code.
                    var rsultPaw = srvPaw.ConsultarPermisos(0, "ListarPorIdentification", cedulaGerente.Trim().ToString(), clsSession.cdgimnasio_MSW);
                    if (rsultPaw.Rows.Count > 0)
                    {
                        for (var i = 0; i < rsultPaw.Rows.Count; i += 1)
                        {
                            // Column index 2 of each row is compared with 10. The first equal row
                            // sets "SI" and stops; every earlier non-matching row sets "NO"; an
                            // empty result also gives "NO".
                            if (10 == Convert.ToInt32(rsultPaw.Rows[i][2].ToString()))
                            {
                                aux.permiso = "SI";
                                break;
                            }

                            aux.permiso = "NO";
                        }
                    }
                    else
                    {
                        aux.permiso = "NO";
                    }
                    Data.Add(aux);

                    // Returning inside both using blocks disposes both SOAP clients before the
                    // list reaches the caller.
                    return Data;
                }
            }
        }
    }
}
