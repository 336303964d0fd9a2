/*
 * Three static helpers for invoice data, each reading the employee session object stored under
 * Session["Empleado"]. One reports whether the session's enterprise has a technological supplier
 * id above zero. Another builds an HTML receipt from the first row that CargarDatosParaFact
 * returns, mixed with values passed in by the caller. The last runs the stored procedure
 * spFacturas_EncabezadoP and maps each row to a DatosFactura. While mapping, it derives totals,
 * discount percentage, remaining days, freeze state and the url_ride value from further lookups
 * for the plan, branch, DIAN resolution, freezes and company.
 */
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using System;
using System.Web;
using System.Web.UI;
using System.Data;
using NorriVo.Core.DAL;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net.Mail;
using ClosedXML.Excel;
using System.Web.UI.WebControls;
using System.Data.Odbc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http;



namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : Page
    {
        #region Facturacion Electrónica
        /// <summary>
        /// Returns true only when the enterprise is found and its technologicalSupplierID is
        /// greater than zero; a missing enterprise or a null or zero id gives false. It needs
        /// Session["Empleado"] to hold an ObjSession, or reading NitGimnasio throws.
        /// </summary>
        private static bool GetTecnologicalSupplier()
        {
            EmpresasBll empresasBll = new EmpresasBll();
            eEnterprise entnterprise = new eEnterprise();
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = ((global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"]);

            // The enterprise is looked up by the session's NIT and gym code, so the answer
            // reflects the logged-in employee's gym.
            entnterprise = empresasBll.geteEnterprisewithoutscript(objSession.NitGimnasio, objSession.cdgimnasio);

            if (entnterprise != null)
            {
                if (entnterprise.technologicalSupplierID != null && entnterprise.technologicalSupplierID > 0)
                {
                    return true;
                }
                else { return false; }
            }
            else { return false; }
        }

        /// <summary>
        /// Returns an empty string when CargarDatosParaFact finds no rows for the identification,
        /// company and invoice id. Otherwise the company header, resolution and DIAN messages come
        /// from the first row, and the client, amounts and dates come from the arguments.
        /// </summary>
        private static string templateFactura(string facturaid, string identifi, string nombre, string telefonoCli, string direccionCli,
            string nombrePlan, string total, string glo_fechaini, string glo_fechafin, string DetallePagos, string subtotal, string iva, string Descripcion, DateTime fechaFactura, string Empresa, string simboloMoneda, string FEstableclimiento, string fnroFacturero, string strPlanesPaquete, string getvalorBruto, string getvalorDescuento, string getvalorSubtotal)
        {
            List<DatosparaFact> hh = CargarDatosParaFact(identifi, Empresa, facturaid);

            if (hh.Count > 0)
            {
                String[] meses = { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };

                // Scheme, host and port plus the application path, so the logo URL stays valid
                // when the site runs under a virtual directory.
                string path = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString();
                string urlpic = path + "/images/Gimnasios/" + hh[0].logo;
                string Logo = "<img src='" + urlpic + "' width='160' />";

                string PrefijoCorregido = "";
                // The padded establishment-point-number form is used when either part is present.
                // Both parts are padded, and a missing part is padded as empty.
                if ((FEstableclimiento != null && FEstableclimiento != string.Empty) || (fnroFacturero != null && fnroFacturero != string.Empty))
                {
                    // Example: establishment "1", point "" and invoice "45" give
                    // "001-000-000000045".
                    PrefijoCorregido = (FEstableclimiento ?? "").PadLeft(3, '0') + "-" + (fnroFacturero ?? "").PadLeft(3, '0') + "-" + facturaid.PadLeft(9, '0');
                }
                else
                {
                    // Without establishment data the resolution prefix and the raw id are joined
                    // by a space, for instance prefix "FV" and id "45" give "FV 45".
                    PrefijoCorregido = hh[0].PREFIJO + " " + facturaid;
                }

                string strTotalBruto = "";
                // Only an exactly empty string skips the gross, discount and subtotal lines; a
                // null value still emits them with empty amounts.
                if (getvalorBruto != "")
                {
                    strTotalBruto = "<p>Total bruto:    " + simboloMoneda + getvalorBruto + "</p>" +
                    "<p>Decuento:    " + getvalorDescuento + "</p>" +
                    "<p>Subtotal:     " + simboloMoneda + getvalorSubtotal + "</p>";
                }

                // Only the seller, client fields, observation and trailing identification are
                // HTML-encoded. Header values from hh[0] and the strPlanesPaquete and DetallePagos
                // fragments go in as-is, so callers supply those two as ready markup. When Empresa
                // is non-empty and not "0", the client block shows the company client from the
                // data row; otherwise it shows the person passed in. The same total is printed as
                // both "Valor" and "Total a pagar".
                string Cadena = Logo + "<p>" + hh[0].EMPRESA + "</p>" +
                "<p>NIT:" + hh[0].NIT + "</p>" +
                "<p>Tel: " + hh[0].TELEFONO + "</p>" +
                "<p>Dir: " + hh[0].DIRECCION + "</p>" +
                "<p>" + hh[0].UBICACION + "</p>" +
                "<p>" + hh[0].tipoFacturaImpresion + "</p>" +
                "<p>IMPRESA SISTEMA</p>" +
                "<p>" + hh[0].RESOLUCIONDIAN + "</p>" +
                "<p>Vigencia de resolución: " + hh[0].vencimientoresolucion + "</p>" +
                "<p>Rango Habilitado " + hh[0].RANGO + "</p>" +
                "<p>" + hh[0].REGIMEN + "</p>" +
                "<p>Prefijo de venta: " + hh[0].PREFIJO + "</br> Factura de venta número " + PrefijoCorregido + "</p>" +
                "<p>FECHA DE GENERACIÓN: </br>" + hh[0].fechaAct + "</p>" +
                "<p>Vendedor: " + HttpUtility.HtmlEncode(hh[0].vendedor) + "</p>" +
                (Empresa.Length > 0 && Empresa != "0" ? "<p>Cliente: " + HttpUtility.HtmlEncode(hh[0].empresaCliente) + "</br> Documento: " + HttpUtility.HtmlEncode(Empresa) + "</p>" + "<p>Dirección: " + HttpUtility.HtmlEncode(hh[0].cli_direccion) + "</p>" + "<p>Teléfono: " + HttpUtility.HtmlEncode(hh[0].cli_telefono) + "</p>" : "<p>Cliente: " + HttpUtility.HtmlEncode(nombre) + "</br> Documento: " + HttpUtility.HtmlEncode(identifi) + "</p>" + "<p>Dirección: " + HttpUtility.HtmlEncode(direccionCli) + "</p>" + "<p>Teléfono: " + HttpUtility.HtmlEncode(telefonoCli) + "</p>") +
                strPlanesPaquete +
                "<p>Valor: " + simboloMoneda + total + "</p>" +
                "<p>Fecha inicio: " + glo_fechaini + "</p>" +
                "<p>Fecha vencimiento: " + glo_fechafin + "</p>" +
                "<p>Pagos(Descripción - valor)</p>" + DetallePagos +
                strTotalBruto +
                "<p>IVA:      " + simboloMoneda + iva + "</p>" +
                "<p>Total a pagar:      " + simboloMoneda + total + "</p>" +
                "<p>No se congela ni se transfiere</p>" +
                "<p>Observacion: " + HttpUtility.HtmlEncode(Descripcion) + "</p>" +
                "<p>" + hh[0].dianMsje1 + "</p>" +
                "<p>" + hh[0].dianMsje2 + "</p>" +
                "<p>" + hh[0].dianMsje3 + "</p>" +
                "<p>" + HttpUtility.HtmlEncode(identifi) + " " + HttpUtility.HtmlEncode(nombre) + "</p>";


                return Cadena;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns one DatosFactura per row of the stored procedure and throws when it returns no
        /// rows, so callers must handle that exception. fact and iddian are parsed with
        /// Convert.ToInt32, so non-numeric text throws a FormatException before any query runs.
        /// </summary>
        private static List<DatosFactura> listadatosFactura(int cdgimnasio, string getidentificacion, string fact, string iddian)
        {
            var objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = ((global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"]);
            string cedula = Convert.ToString(getidentificacion);
            int factura = Convert.ToInt32(fact);
            int intiddian = Convert.ToInt32(iddian);
            List<DatosFactura> MyListaSQl = new List<DatosFactura>();
            var plan = new PlanesUsuarioBll(cdgimnasio);
            DataTable dt = new DataTable();
            {
                // The data context is used only to obtain the gym's connection string; the query
                // itself runs on a separate SqlConnection.
                using (global::NorriVo.Core.DAL.AbstractEntityDataContext dc = new global::NorriVo.Core.DAL.AbstractEntityDataContext(cdgimnasio))
                {
                    string constr = dc.Connection.ConnectionString;
                    using (SqlConnection conn = new SqlConnection(constr))
                    {
                        conn.Open();
                        using (SqlCommand sqcmd = new SqlCommand("[spFacturas_EncabezadoP]", conn))
                        {
                            sqcmd.CommandType = CommandType.StoredProcedure;
                            // A timeout of zero lets ADO.NET wait indefinitely for the procedure.
                            sqcmd.CommandTimeout = 0;
                            sqcmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            // The invoice number is sent as the original string, while the parsed
                            // integer is used for the plan lookup below.
                            sqcmd.Parameters.AddWithValue("@fact", fact);
                            sqcmd.Parameters.AddWithValue("@coddian", intiddian);
                            sqcmd.Parameters.AddWithValue("@Cedula", cedula);
                            SqlDataAdapter da = new SqlDataAdapter(sqcmd);
                            da.Fill(dt);
                            conn.Close();
                            conn.Dispose();
                        }
                    }
                }
            }

            if (dt.Rows.Count > 0)
            {
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    var nueva = new DatosFactura();

                    var planesconsultar = new PlanesBll(cdgimnasio);
                    var planesconsultarresult = new gim_planes();
                    var plan2 = new gim_planes_usuario();

                    // The plan lookup takes the same invoice, identification, gym and resolution
                    // arguments on every row.
                    plan2 = plan.PlandeusuarioIdentificacionFactResolucion(factura, cedula.Trim(), cdgimnasio, intiddian);

                    var sucursal = new SucursalesBll(cdgimnasio);
                    var sucresult = new gim_sucursales();

                    #region Documento Electronico FE
                    var iddoc = new gim_dian();
                    iddoc = dianId(intiddian);
                    if (iddoc != null)
                    {
                        // The nested conditional reduces to the negation of dia_iva_incluido: true
                        // gives false and false gives true. When no resolution record is found,
                        // the flag is false.
                        nueva.bitIvaNoIncluido = (!iddoc.dia_iva_incluido) ? ((iddoc.dia_iva_incluido) ? false : true) : false;
                    }
                    else
                    {
                        nueva.bitIvaNoIncluido = false;
                    }
                    #endregion

                    nueva.identificacion = dt.Rows[i]["identificacion"].ToString();
                    nueva.mail = dt.Rows[i]["mail"].ToString();
                    nueva.nombre_cliente = dt.Rows[i]["nombre_cliente"].ToString();
                    nueva.telefono = dt.Rows[i]["telefono"].ToString();
                    nueva.correo = dt.Rows[i]["correo"].ToString();
                    nueva.grupof = dt.Rows[i]["grupof"].ToString();
                    nueva.grupo = dt.Rows[i]["grupo"].ToString();
                    nueva.subgrupo = dt.Rows[i]["subgrupo"].ToString();
                    nueva.subgrupodescuento = dt.Rows[i]["subgrupodescuento"].ToString();
                    nueva.factura = dt.Rows[i]["factura"].ToString();
                    nueva.codplan = dt.Rows[i]["codplan"].ToString();
                    nueva.ivaplan = dt.Rows[i]["ivaplan"].ToString();
                    nueva.tipo = dt.Rows[i]["tipo"].ToString();
                    // A DBNull column becomes "" and maps to false. Any other text must be "True"
                    // or "False", or Convert.ToBoolean throws.
                    if (string.IsNullOrEmpty(dt.Rows[i]["bitBolsaDinero"].ToString()))
                    {
                        nueva.bitBolsaDinero = false;
                    }
                    else
                    {
                        nueva.bitBolsaDinero = Convert.ToBoolean(dt.Rows[i]["bitBolsaDinero"].ToString());
                    }
                    #region Documento Electronico FE
                    nueva.ElectronicState = dt.Rows[i]["ElectronicState"].ToString();
                    // The same generation date is kept twice: as a fourteen-digit year-to-second
                    // string and as a slash-separated full timestamp.
                    nueva.ElectronicDate = Convert.ToString(Convert.ToDateTime(dt.Rows[i]["fechagen"].ToString()).ToString("yyyyMMddHHmmss"));
                    nueva.ElectronicFullDate = Convert.ToString(Convert.ToDateTime(dt.Rows[i]["fechagen"].ToString()).ToString("yyyy/MM/dd/HH:mm:ss"));
                    // When the column is empty, TechnologicalSupplierID keeps whatever default
                    // DatosFactura gives it.
                    if (dt.Rows[i]["TechnologicalSupplier"].ToString() != "")
                    {
                        nueva.TechnologicalSupplierID = Convert.ToInt32(dt.Rows[i]["TechnologicalSupplier"]);
                    }
                    nueva.isElectronicInvoicing = dt.Rows[i]["isElectronicInvoicing"].ToString();
                    nueva.DocumentID = dt.Rows[i]["DocumentID"].ToString();
                    nueva.CUFE = dt.Rows[i]["CUFE"].ToString();
                    nueva.ElectronicStateResponseXML = dt.Rows[i]["ResponseXML"].ToString();
                    // Any non-empty isElectronicInvoicing value, "True" included, gives false.
                    // Only an empty or DBNull column gives true, e.g. "True" maps to false and ""
                    // maps to true.
                    if ((dt.Rows[i]["isElectronicInvoicing"].ToString() != "" && dt.Rows[i]["isElectronicInvoicing"].ToString() != null) || dt.Rows[i]["isElectronicInvoicing"].ToString() == "False")
                    {
                        nueva.bitDocumentoElectronico = false;
                    }
                    else
                    {
                        nueva.bitDocumentoElectronico = true;
                    }
                    #endregion

                    #region "Obtengo el plan de la factura para mostrar el valor y la fecha Fin"

                    if (plan2 != null)
                    {

                        // A null plan code or branch is passed as 0. NombrePlan is set only when a
                        // plan is found: rows of tipo "Plan" get the plan description, and any
                        // other tipo gets "COBRO ADICIONAL".
                        planesconsultarresult = planesconsultar.GetPlanByIdPlan(Convert.ToInt32(plan2.plusu_codigo_plan != null ? plan2.plusu_codigo_plan : 0), cdgimnasio);
                        if (planesconsultarresult != null)
                        {
                            if (dt.Rows[i]["tipo"].ToString() == "Plan")
                            {
                                nueva.NombrePlan = planesconsultarresult.pla_descripc;
                            }
                            else
                            {
                                nueva.NombrePlan = "COBRO ADICIONAL";
                            }
                        }

                        sucresult = sucursal.GetSucursalById(Convert.ToInt32(plan2.plusu_intfkSucursalPlan != null ? plan2.plusu_intfkSucursalPlan : 0), cdgimnasio);
                        if (sucresult != null)
                        {
                            nueva.NombreSucursalPlan = sucresult.suc_strNombre;
                        }

                        nueva.idsucursalplan = Convert.ToInt32(plan2.plusu_intfkSucursalPlan != null ? plan2.plusu_intfkSucursalPlan : 0);
                    }
                    #endregion
                    nueva.factotal = dt.Rows[i]["factotal"].ToString();
                    nueva.factiva = dt.Rows[i]["factiva"].ToString();
                    nueva.factdesc = dt.Rows[i]["factdesc"].ToString();
                    nueva.factcant = dt.Rows[i]["factcant"].ToString();
                    nueva.factsucursalven = dt.Rows[i]["factsucursalven"].ToString();
                    nueva.factsucurplan = dt.Rows[i]["factsucurplan"].ToString();
                    nueva.factEAnulada = dt.Rows[i]["factEAnulada"].ToString();
                    nueva.factdescripcion = dt.Rows[i]["factdescripcion"].ToString();
                    nueva.factEcopia = dt.Rows[i]["factEcopia"].ToString();
                    nueva.factEAvisado = dt.Rows[i]["factEAvisado"].ToString();
                    nueva.factEImpresa = dt.Rows[i]["factEImpresa"].ToString();
                    nueva.bitfechaini = dt.Rows[i]["bitfechaini"].ToString();
                    nueva.bitfechaven = dt.Rows[i]["bitfechaven"].ToString();
                    nueva.bitweb = dt.Rows[i]["bitweb"].ToString();
                    nueva.cantidadVent = dt.Rows[i]["cantidadVent"].ToString();
                    nueva.prefijo = dt.Rows[i]["prefijo"].ToString();
                    nueva.Cuentas_de_Libro_Mayor = dt.Rows[i]["Cuentas_de_Libro_Mayor"].ToString();
                    nueva.Uso_de_Comprobantes = dt.Rows[i]["Uso_de_Comprobantes"].ToString();
                    nueva.Esquema_Tributos_Fiscales = dt.Rows[i]["Esquema_Tributos_Fiscales"].ToString();
                    nueva.Moneda = dt.Rows[i]["Moneda"].ToString();
                    nueva.Condiciones_de_pago = dt.Rows[i]["Condiciones_de_pago"].ToString();
                    // Unlike the totals further down, there is no fallback here: an empty or
                    // non-numeric value throws.
                    nueva.comercial = Convert.ToDouble(dt.Rows[i]["comercial"].ToString());
                    #region Congelacion
                    var congelaciones = new gim_con_fac();
                    var con = new CongelacionesBLL();
                    // Freeze state has four outcomes. If GetCongelacionesEstado finds a record and
                    // the Congelacion column has a value, the days are shown while today is on or
                    // before the record's end date, and "0" is shown after it; CongelacionH is
                    // true in both cases. A record with an empty column gives false and "0".
                    // Without a record, GetCongelacionesEstadoAll decides between true and "0" or
                    // false and "0".
                    congelaciones = con.GetCongelacionesEstado(Convert.ToInt32(dt.Rows[i]["factura"].ToString()), cdgimnasio, Convert.ToInt32(dt.Rows[i]["resolucioncod"].ToString()));
                    if (congelaciones != null)/*verifica si existe una codelacion, para la factura*/
                    {
                        if (dt.Rows[i]["Congelacion"].ToString() != "")/*verifico si tiene dias de congelacion*/
                        {
                            var fechaCon = Convert.ToDateTime(congelaciones.fec_ter_con);
                            if (DateTime.Now.Date <= fechaCon.Date/* se verifica que el dia de hoy no acabe la congelacion*/)
                            {
                                nueva.CongelacionH = true;
                                nueva.Congelacion = dt.Rows[i]["Congelacion"].ToString();
                            }
                            else
                            {
                                nueva.CongelacionH = true;
                                nueva.Congelacion = "0";
                            }
                        }
                        else
                        {
                            nueva.CongelacionH = false;
                            nueva.Congelacion = "0";
                        }
                    }
                    else
                    {
                        congelaciones = con.GetCongelacionesEstadoAll(Convert.ToInt32(dt.Rows[i]["factura"].ToString()), cdgimnasio, Convert.ToInt32(dt.Rows[i]["resolucioncod"].ToString()));
                        if (congelaciones != null)/*verifica si existe una codelacion, para la factura*/
                        {
                            nueva.CongelacionH = true;
                            nueva.Congelacion = "0";
                        }
                        else
                        {
                            nueva.CongelacionH = false;
                            nueva.Congelacion = "0";
                        }
                    }
                    #endregion
                    // ToShortDateString follows the current culture, so the displayed format
                    // depends on the server's culture settings.
                    nueva.fechaini = Convert.ToDateTime(dt.Rows[i]["fechaini"].ToString()).ToShortDateString();
                    nueva.fechafin = Convert.ToDateTime(dt.Rows[i]["fechafin"].ToString()).ToShortDateString();
                    var Total = 0.0;
                    var da = 0.0;
                    var desc = 0.0;
                    // Unparsable or empty amounts count as zero so the derived totals can still be
                    // computed.
                    try { Total = Convert.ToDouble(dt.Rows[i]["factotal"].ToString()); } catch { Total = 0; }
                    try { da = Convert.ToDouble(dt.Rows[i]["factiva"].ToString()); } catch { da = 0; }
                    try { desc = Convert.ToDouble(dt.Rows[i]["factdesc"].ToString()); } catch { desc = 0; }
                    nueva.resolucion = dt.Rows[i]["resolucioncod"].ToString();
                    // The final total is the invoice total plus its VAT.
                    var wip = Total + da;
                    nueva.planTipo = dt.Rows[i]["planTipo"].ToString();
                    if (dt.Rows[i]["planTipo"].ToString() == "M")
                    {
                        nueva.planTipoPlan = "Días disponibles:";
                        nueva.facttiquetesentradas = "";
                    }
                    else
                    {
                        nueva.planTipoPlan = "Tiquetes entradas disponibles:";
                        nueva.facttiquetesentradas = dt.Rows[i]["facttiquetesentradas"].ToString();
                    }
                    nueva.factTiquetesDisp = dt.Rows[i]["factTiquetesDisp"].ToString();
                    nueva.factFechaAnu = dt.Rows[i]["factFechaAnu"].ToString();
                    nueva.fechagen = dt.Rows[i]["fechagen"].ToString();


                    // The percentage is the discount over discount plus total plus VAT, and these
                    // parses have no fallback. Example: total 80, VAT 10 and discount 10 give 10 *
                    // 100 / 100 = 10. When all three are zero, double arithmetic gives 0/0 = NaN,
                    // and the percentage string becomes "NaN".
                    var viz = Convert.ToDouble(dt.Rows[i]["factdesc"].ToString()) + wip;
                    var pocenta = (Convert.ToDouble(dt.Rows[i]["factdesc"].ToString()) * 100) / viz;
                    nueva.factTotalF = Math.Round(wip, 2).ToString();
                    nueva.factPocentaje = Math.Round(pocenta, 2).ToString();
                    var fecIn = Convert.ToDateTime(dt.Rows[i]["fechaini"].ToString());
                    var fecFi = Convert.ToDateTime(dt.Rows[i]["fechafin"].ToString());
                    TimeSpan result = fecFi - fecIn;
                    TimeSpan diasAr = fecFi.Date - fecIn.Date;

                    double dias = 0;
                    // Remaining days. Inside the plan period the expression reduces to end minus
                    // today, e.g. start on day 1, end on day 31 and today on day 11 give 30 - 10 =
                    // 20. Before the start the full length counts. After the end, or in any other
                    // case, the result is 0.
                    if (DateTime.Now.Date >= fecIn.Date && DateTime.Now.Date <= fecFi.Date)
                    {
                        result = fecFi.Date - fecIn.Date - (DateTime.Now.Date - fecIn.Date);
                        dias = result.Days;
                    }
                    else if (DateTime.Now.Date < fecIn.Date && DateTime.Now.Date <= fecFi.Date)
                    {
                        result = fecFi.Date - fecIn.Date;
                        dias = result.Days;
                    }
                    else if (DateTime.Now.Date > fecFi.Date)
                    {
                        dias = 0;
                    }
                    else
                    {
                        dias = 0;
                    }

                    // The before-start branch can go negative when the end date precedes the start
                    // date; such values are clamped to 0.
                    if (dias < 0)
                    {
                        dias = 0;
                    }
                    nueva.dias_v = dias;
                    // The total plan length is taken from the date parts only and is not clamped,
                    // so an end before the start stays negative.
                    nueva.dias_totalesplan = diasAr.Days;
                    nueva.empresa = dt.Rows[i]["empresa"].ToString();
                    nueva.autorizacion = dt.Rows[i]["autorizacion"].ToString();
                    #region Facturacion Electrónica
                    // With no branch NIT in the session, an empty string is used for the company
                    // lookup, which runs again with the same arguments on every row.
                    var NitAgencia = (objSession.nitEmpresaSucursal == null) ? "" : objSession.nitEmpresaSucursal;
                    var empresasbll = new EmpresasBll(objSession.cdgimnasio);
                    var gim_empresa = new gim_empresas();
                    gim_empresa = empresasbll.ConsultadeRazonSocial(objSession.cdgimnasio, NitAgencia);
                    if (gim_empresa != null)
                    {
                        // url_ride is copied unchanged in every case but one. When the company has
                        // a supplier id above zero, the supplier record is found and
                        // bitGraphic_query is not true, an empty url_ride becomes "0".
                        if (gim_empresa.TechnologicalSupplierID != null && gim_empresa.TechnologicalSupplierID > 0)
                        {
                            var ObjTechnologicalSupplierBll = new TechnologicalSupplierBll(objSession.cdgimnasio);
                            var ObjTechnologicalSupplier = new TechnologicalSupplier();

                            ObjTechnologicalSupplier = ObjTechnologicalSupplierBll.getTechnologicalSupplier(gim_empresa.TechnologicalSupplierID.Value);
                            if (ObjTechnologicalSupplier != null)
                            {
                                var bitGraphic_generation = ObjTechnologicalSupplier.bitGraphic_generation == true ? true : false;
                                var bitGraphic_query = ObjTechnologicalSupplier.bitGraphic_query == true ? true : false;

                                if (bitGraphic_query == true)
                                {
                                    nueva.url_ride = dt.Rows[i]["url_ride"].ToString();
                                }
                                else {
                                    nueva.url_ride = dt.Rows[i]["url_ride"].ToString() == "" ? "0" : dt.Rows[i]["url_ride"].ToString();
                                }
                            }
                            else
                            {
                                nueva.url_ride = dt.Rows[i]["url_ride"].ToString();
                            }
                        }
                        else
                        {
                            nueva.url_ride = dt.Rows[i]["url_ride"].ToString();
                        }
                    }
                    else
                    {
                        nueva.url_ride = dt.Rows[i]["url_ride"].ToString();
                    }
                    #endregion
                    // Rows are added in the order the stored procedure returned them.
                    MyListaSQl.Add(nueva);
                }
            }
            else
            {
                throw new Exception("Error, No se pudo encontrar los datos de esta factura ");
            }

            return MyListaSQl;
        }
        #endregion
    }
}
