/*
 * Holds the page's shared display fields, the data-transfer classes its page methods exchange with
 * client script, and four static page methods. Each method first reads the "Empleado" session
 * object and throws "DeadSession" when it is missing, then uses that session's gym code and branch
 * for every business-layer call. The cash-close method combines the register record, its movements
 * and the invoice, credit-note and payment sums into one result. The control method inserts a
 * dated control row. The two date methods look up a plan and compute its start date through
 * listaDatosGen2 or the period-prorating routine.
 */
using ClosedXML.Excel;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Openpay;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {
        /// <summary>
        /// Public instance fields can be read from the page markup and start from these defaults on
        /// every request, because each request builds a new page instance. The static web methods
        /// below cannot reach them.
        /// </summary>
        public string impresionauto = "NO";
        public string divisa = "attach_money";
        public string cdGim = "";
        public string permitirCrear = "";
        public string OcultarBoton = "";
        public string Vrs = "";
        public string columnasGrid = "";
        public string style = "";
        public string simbolomoneda = "$";
        #region Clases
        /// <summary>
        /// Every member is a string, so any flag or permission value it carries arrives as text and
        /// must be parsed by whoever reads it.
        /// </summary>
        public class Descuentos
        {
            public string usuario { get; set; }
            public string tipo { get; set; }
            public string mot { get; set; }
            public string motivo { get; set; }
            public string permiso { get; set; }
            public string getusuariodescCC { get; set; }
        }
        /// <summary>
        /// Client summary where every value is text. grupofamiliar and GrupoFamiliar are separate
        /// properties that differ only in case, so a serializer writes them as two keys.
        /// </summary>
        public class ClienteGen
        {
            public string identificacion { get; set; }
            public string nombre { get; set; }
            public string grupofamiliar { get; set; }
            public string grupo { get; set; }
            public string subgrupo { get; set; }
            public string descuento { get; set; }
            public string planvigente { get; set; }
            public string Acudiente { get; set; }
            public string Telefono { get; set; }
            public string Celular { get; set; }
            public string Direccion { get; set; }
            public string GrupoFamiliar { get; set; }
        }

        /// <summary>
        /// Plan settings. Prices and tax figures are strings, while personas, dias, tiquetes and
        /// vigenciatiquetes are ints. Its prorrateo properties mirror those carried by
        /// ProductoCliente.
        /// </summary>
        public class Planes
        {
            public int id { get; set; }
            public string nombre { get; set; }
            public string valor { get; set; }
            public string iva { get; set; }
            public string inclido { get; set; }
            public string ivatotal { get; set; }
            public string ValoR { get; set; }
            public bool compartido { get; set; }
            public int personas { get; set; }
            public string tipo { get; set; }
            public int dias { get; set; }
            public int tiquetes { get; set; }
            public bool allowReactivation { get; set; }
            public bool HavePackage { get; set; }
            public bool bitApportionmentRate { get; set; }
            public int vigenciatiquetes { get; set; }
            public bool bitPlanFechaVcto { get; set; }
            public string planFechaVcto { get; set; }
            /// <summary>
            /// No initializer creates this list, so it stays null unless it is assigned.
            /// </summary>
            public List<ePlanesPaquete> lstPlanesPaquete { get; set; }
            public bool ChangePlanEqualValue { get; set; }
            public bool SaveTicketsPreviousPlan { get; set; }
            public bool bitProrrateoXPeriodo { get; set; }
            public bool bitProrrateoXPeriodo_Clases { get; set; }
            public bool bitProrrateoXPeriodo_Dias { get; set; }
            public string ProrrateoPeriodo { get; set; }
            public string ProrrateoPeriodo_F_ini { get; set; }
            public string ProrrateoPeriodo_F_Fin { get; set; }
            public string ProrrateoPeriodo_Dias_Faltantes { get; set; }
            public string ProrrateoPeriodo_Dias_Faltantes_Valor { get; set; }
            public string ProrrateoPeriodo_Dias { get; set; }
            public string ProrrateoPeriodo_Dias_Valor { get; set; }
        }

        /// <summary>
        /// Sale item with the same string price and tax fields as Planes, plus cantini and cantfin,
        /// which are also strings rather than numbers.
        /// </summary>
        public class Productos
        {
            public int id { get; set; }
            public string nombre { get; set; }
            public string valor { get; set; }
            public string iva { get; set; }
            public string inclido { get; set; }
            public string ivatotal { get; set; }
            public string ValoR { get; set; }
            public string cantini { get; set; }
            public string cantfin { get; set; }
            public string CodigodeBarra { get; set; }
            public bool isAdministration { get; set; }
            public bool allowReactivation { get; set; }
            public bool bitApportionmentRate { get; set; }
        }
       
        /// <summary>
        /// Invoice list row. All values are text except congelado, an int, and the package list,
        /// which stays null unless it is set.
        /// </summary>
        public class FacturaFiltro
        {
            public string factura { get; set; }
            public string plan { get; set; }
            public string identificacion { get; set; }
            public string cliente { get; set; }
            public string fecha { get; set; }
            public string valor { get; set; }
            public string iva { get; set; }
            public string total { get; set; }
            public string comercial { get; set; }
            public string idcomercial { get; set; }
            public string DIAN { get; set; }
            public string IDSUCURSAL { get; set; }
            public string vigencia { get; set; }
            public string anulacion { get; set; }
            public string sucursalventa { get; set; }
            public string prefijo { get; set; }
            public string FEstableclimiento { get; set; }
            public string FnroFacturero { get; set; }
            public string FNroDian { get; set; }
            public List<ePlanesPaquete> lstPlanesPaquete { get; set; }
            public int congelado { get; set; }
        }

        /// <summary>
        /// Unlike most classes here, it keeps the charge cost, total and tax figures as doubles, so
        /// arithmetic can run on them without parsing.
        /// </summary>
        public class DatosPlan
        {
            public string Cobro { get; set; }
            public string tipo { get; set; }
            public int Cobrocod { get; set; }
            public int Cobrodias { get; set; }
            public double Cobrocosto { get; set; }
            public double CobrocostoTotal { get; set; }
            public double CobroIva { get; set; }
            public double CobroIvapor { get; set; }
        }

        /// <summary>
        /// Element type returned by listaDatosGen2. CargarFechaInicialIntegranteGrupoFamiliar reads
        /// only fechainicio, and only from the first element.
        /// </summary>
        public class DatosGenCliente
        {
            public string cliente { get; set; }
            public string cc { get; set; }
            /// <summary>
            /// Must be text that Convert.ToDateTime can parse under the server culture; otherwise
            /// the start-date lookup throws.
            /// </summary>
            public string fechainicio { get; set; }
            public string fechafin { get; set; }
            public string diasvence { get; set; }
            public string plan { get; set; }
            public string codigoplan { get; set; }
            public string fact { get; set; }
            public string resolucion { get; set; }
            public bool ivaIncluido { get; set; }
        }

        /// <summary>
        /// Only diasVigencia is numeric. The dates, plan type, tickets and days are all carried as
        /// strings.
        /// </summary>
        public class DatosFechas
        {
            public string cliente { get; set; }
            public string cc { get; set; }
            public string fechainicio { get; set; }
            public string fechafin { get; set; }
            public int diasVigencia { get; set; }
            public string diasvence { get; set; }
            public string plan { get; set; }
            public string codigoplan { get; set; }
            public string fact { get; set; }
            //fecha basada en cortes --------------------
            public string plantipodePlan { get; set; }
            public string plantiquetes { get; set; }
            public string plandias { get; set; }
        }

        /// <summary>
        /// Invoice header for the client. Amounts and flags such as bitweb and bitfechaini are
        /// strings. dias_v, dias_totalesplan and comercial are doubles, and TechnologicalSupplierID
        /// and idsucursalplan are ints.
        /// </summary>
        public class DatosFactura
        {
            public string identificacion { get; set; }
            public string mail { get; set; }
            public string nombre_cliente { get; set; }
            public string telefono { get; set; }
            public string correo { get; set; }
            public string grupof { get; set; }
            public string grupo { get; set; }
            public string subgrupo { get; set; }
            public string subgrupodescuento { get; set; }
            public string factura { get; set; }
            public string codplan { get; set; }
            public string ivaplan { get; set; }
            public string tipo { get; set; }
            public string factotal { get; set; }
            public string factiva { get; set; }
            public string factdesc { get; set; }
            public string factcant { get; set; }
            public string factsucursalven { get; set; }
            public string factsucurplan { get; set; }
            public string factEAnulada { get; set; }
            public string factdescripcion { get; set; }
            public string factEcopia { get; set; }
            public string factEAvisado { get; set; }
            public string factEImpresa { get; set; }
            public string factTotalF { get; set; }
            public string factPocentaje { get; set; }
            public string fechaini { get; set; }
            public string fechafin { get; set; }
            public string resolucion { get; set; }
            public string planTipo { get; set; }
            public string planTipoPlan { get; set; }
            public string factTiquetesDisp { get; set; }
            public string factFechaAnu { get; set; }
            public string facttiquetesentradas { get; set; }
            public string fechagen { get; set; }
            public string bitfechaini { get; set; }
            public string bitfechaven { get; set; }
            public string bitweb { get; set; }
            public string cantidadVent { get; set; }
            /*CONGELACION O MENSUALIDA*/
            public string Congelacion { get; set; }
            /// <summary>
            /// Bool value carried next to the Congelacion text; the two are set independently.
            /// </summary>
            public bool CongelacionH { get; set; }
            public double dias_v { get; set; }
            /*CONGELACION O MENSUALIDA*/
            public double dias_totalesplan { get; set; }
            /*INFORMACION PLAN*/
            public string NombrePlan { get; set; }
            public string NombreSucursalPlan { get; set; }
            public int idsucursalplan { get; set; }
            public string prefijo { get; set; }
           
            //datos DIAN
            public string ElectronicDate { get; set; }
            public string ElectronicFullDate { get; set; }
            public int TechnologicalSupplierID { get; set; }
            public string DocumentID { get; set; }
            public string CUFE { get; set; }
            public string ElectronicState { get; set; }
            public string ElectronicStateResponseXML { get; set; }
            /// <summary>
            /// Held as a string, whereas the similar bitDocumentoElectronico is a bool, so this one
            /// has to be compared as text.
            /// </summary>
            public string isElectronicInvoicing { get; set; }
            public string empresa { get; set; }
            public string autorizacion { get; set; }
            public bool bitBolsaDinero { get; set; }
            public string url_ride { get; set; }
            public bool bitIvaNoIncluido { get; set; }
            public bool bitDocumentoElectronico { get; set; }
            public double comercial { get; set; }

            //datos Documento Electronico
            public string Uso_de_Comprobantes { get; set; }

            public string Cuentas_de_Libro_Mayor { get; set; }

            public string Condiciones_de_pago { get; set; }

            public string Moneda { get; set; }

            public string Esquema_Tributos_Fiscales { get; set; }
        }

        /// <summary>
        /// Invoice detail line. Quantity, unit value, tax and total are strings and must be parsed
        /// before summing.
        /// </summary>
        public class DatosFacturaDet
        {
            public string id { get; set; }
            public string detalle { get; set; }
            public string poriva { get; set; }
            public string tipo { get; set; }
            public string valoriva { get; set; }
            public string valoruni { get; set; }
            public string valortotal { get; set; }
            public string cantidad { get; set; }
            public bool HavePackage { get; set; }
            public bool bitNuevoDetalle { get; set; }
        }

        /// <summary>
        /// Payment line. detalle and Detalle are distinct properties, alongside batch, bank and
        /// cheque fields.
        /// </summary>
        public class DatosFacturaDetform
        {
            public string id { get; set; }
            public string detalle { get; set; }
            public string comprobante { get; set; }
            public string valor { get; set; }

            public string lote { get; set; }
            public string Detalle { get; set; }
            public string Codigo_del_banco { get; set; }
            public string Nombre_del_banco { get; set; }
            public string Numero_del_cheque { get; set; }

        }
        /// <summary>
        /// Payment line extended with the invoice number, DIAN id, branch, client contact details
        /// and the company's establishment numbers.
        /// </summary>
        public class DatosFacturaDetformDatosFactura
        {
            public string id { get; set; }
            public string detalle { get; set; }
            public string comprobante { get; set; }
            public string valor { get; set; }
            public string fact { get; set; }
            public string iddian { get; set; }
            public string idsucursal { get; set; }
            public string cli_telefono { get; set; }
            public string cli_direccion { get; set; }
           
            
            //Datos Empresa
            public string idEmpresa { get; set; }
            public string nombreEmpresa { get; set; }
            public string FEstableclimiento { get; set; }
            public string FnroFacturero { get; set; }
            public string FNroDian { get; set; }

        }

        /// <summary>
        /// Header data for printing an invoice. AbonadosFactura here is a string property that
        /// shares its name with the class below; it is not a list of that class.
        /// </summary>
        public class DatosparaFact
        {
            public string EMPRESA { get; set; }
            public string NIT { get; set; }
            public string RANGO { get; set; }
            public string fechaAct { get; set; }
            public string DIRECCION { get; set; }
            public string TELEFONO { get; set; }
            public string REGIMEN { get; set; }
            public string vendedor { get; set; }
            public string UBICACION { get; set; }
            public string RESOLUCIONDIAN { get; set; }
            public string logo { get; set; }
            public string PREFIJO { get; set; }
            public string dianMsje1 { get; set; }
            public string dianMsje2 { get; set; }
            public string dianMsje3 { get; set; }
            public string cli_direccion { get; set; }
            public string cli_telefono { get; set; }
            public string empresaCliente { get; set; }
            public string CUFE { get; set; }
            public string FEstableclimiento { get; set; }
            public string FnroFacturero { get; set; }
            public string FNroDian { get; set; }

            public bool bitGraphic_query { get; set; }
            public bool bitGraphic_generation { get; set; }
            public string tipoFacturaImpresion { get; set; }

            public string Acudiente { get; set; }

            public string AbonadosFactura { get; set; }

            public string documento { get; set; }

            public string vencimientoresolucion { get; set; }
        }

        /// <summary>
        /// One payer on an invoice: id type, id number and name, all as strings.
        /// </summary>
        public class AbonadosFactura
        {
            public string TipoID { get; set; }
            public string Identificacion { get; set; }
            public string NombreCliente { get; set; }
        }

        /// <summary>
        /// Result of CargarFechaInicialIntegranteGrupoFamiliar. The price comes from the
        /// branch-specific plan record, and the start date is sent both as a DateTime and as
        /// FechaIniciaPlan_string.
        /// </summary>
        public class ProductoCliente 
        { 
            public int cdplan { get; set; }
            public string nombre { get; set; }
            public string valor { get; set; }
            public string iva { get; set; }
            public string inclido { get; set; }
            public string idSucursal { get; set; }
            public string sucursal { get; set; }
            /// <summary>
            /// The plan lookup always sets hasPreInvoice to false and preInvoiceId to 0.
            /// </summary>
            public bool hasPreInvoice { get; set; }
            public int preInvoiceId { get; set; }
            /*TIPO DE PLAN*/
            public bool HavePackage { get; set; }
            public int tiquetes { get; set; }
            public string TipoPlan { get; set; }
            public int dias { get; set; }
            /*PRORRATEO*/
            public bool bitProrrateoXPeriodo { get; set; }
            public bool bitProrrateoXPeriodo_Clases { get; set; }
            public bool bitProrrateoXPeriodo_Dias { get; set; }
            public string  ProrrateoPeriodo { get; set; }
            /// <summary>
            /// Filled from the plan's bitApportionmentRate and passed to listaDatosGen2 as its
            /// prorrateo flag.
            /// </summary>
            public bool bitProrrateo { get; set; }
            public string ProrrateoPeriodo_F_ini { get; set; }
            public string ProrrateoPeriodo_F_Fin { get; set; }
            public string ProrrateoPeriodo_Dias_Faltantes { get; set; }
            public string ProrrateoPeriodo_Dias_Faltantes_Valor { get; set; }
            public string ProrrateoPeriodo_Dias { get; set; }
            public string ProrrateoPeriodo_Dias_Valor { get; set; }
            /*PRORRATEO*/
            public string FechaIniciaPlan_string { get; set; }
            public DateTime FechaIniciaPlan { get; set; }
        }

        /// <summary>
        /// Identifies one invoice for a bulk action by client id, invoice number, DIAN number and
        /// branch, all as strings.
        /// </summary>
        public class datosFactMasiva
        {
            public string cc { get; set; }
            public string fac { get; set; }
            public string dian { get; set; }
            public string sucursal { get; set; }
        }

        /// <summary>
        /// Establishment, invoice-book and DIAN numbers; FacturaFiltro, DatosparaFact and
        /// DatosFacturaDetformDatosFactura carry the same values in their F-prefixed fields.
        /// </summary>
        public class DatosEstablecimientoFactura
        {
            public string Estableclimiento { get; set; }
            public string nroFacturero { get; set; }
            public string NroDian { get; set; } 
        }

        /// <summary>
        /// Response wrapper with status and message text plus the Document it refers to. That
        /// Document stays null when the response carries none.
        /// </summary>
        public class DetalleDocumentosElectronicosUUID
        {
            public string status { get; set; }

            public string message { get; set; }

            public Document document { get; set; }
        }

        /// <summary>
        /// The zip, PDF and application-response payloads are base64 text; Convert.FromBase64String
        /// turns them into bytes.
        /// </summary>
        public class Document
        {
            public string type { get; set; }

            public string number { get; set; }

            public int statusCode { get; set; }

            public string statusDescription { get; set; }

            public string uuid { get; set; }

            public string zipBase64Bytes { get; set; }

            public string pdfBase64Bytes { get; set; }

            public string appResponseBase64Bytes { get; set; }

        }

        /// <summary>
        /// A plan and its holder, with the current start and expiry dates as strings. NumeroDelPlan
        /// is the only numeric field.
        /// </summary>
        public class FacturasCortesias
        {
            public string TipoDePlan { get; set; }
            public int NumeroDelPlan { get; set; }
            public string IdentificacionDelAfiliado { get; set; }
            public string NombreDelAfiliado { get; set; }
            public string FechaInicioActual { get; set; }
            public string FechaVctoActual { get; set; }
            public string facttiquetesentradas { get; set; }
        }

        /// <summary>
        /// Returned by RecalcularFechaIniyFinPlanProrrateoxPeriodoMtd. The start-date lookup reads
        /// only fechainicio from it and treats a null result as starting today.
        /// </summary>
        public class eDatosProrrateoxPeriodo
        {
            public string cliente { get; set; }
            public string cc { get; set; }
            public string fechainicio { get; set; }
            public string fechafin { get; set; }
            public string ProrrateoPeriodo_Dias_Faltantes { get; set; }
            public string ProrrateoPeriodo_Dias { get; set; }
            public string diasvence { get; set; }
            public string fact { get; set; }
            public string resolucion { get; set; }
            public bool ivaIncluido { get; set; }
            public bool bitApportionmentRate { get; set; }
            public bool bitProrrateoXPeriodo { get; set; }
            public bool bitProrrateoXPeriodo_Clases { get; set; }
            public bool bitCobroCompleto { get; set; }
        }
        #endregion

        #region WebMethod
        /// <summary>
        /// Builds the cash-close totals for one register session. Register figures come from the
        /// stored record, movements are split into income and expense, and the invoice, credit-note
        /// and payment sums are queried with the register's opening date and the session's branch.
        /// </summary>
        [WebMethod]
        public static eTotalesCajaCierre consultarTotalesCierreCaja(string idCuadreCaja,string idcomercial)
        {
            // The new ObjSession is replaced at once, so only the stored session value counts. A
            // missing session raises "DeadSession" before any database work.
            ObjSession _emple = new ObjSession();
            _emple = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (_emple == null)
                throw new Exception("DeadSession");

            CuadreCajaBLL objBus = new CuadreCajaBLL(_emple.cdgimnasio);
            tbl_Caja_Empleado objCaja = new tbl_Caja_Empleado();
            eTotalesCajaCierre resultado = new eTotalesCajaCierre();
            List<eMovimientoCajaEmpleado> movimientos = new List<eMovimientoCajaEmpleado>();

            // The register totals below are overwritten from the record; only the two movement
            // sums actually start at zero.
            double? TotalAperturaCaja = 0;
            double? TotalEfectivoApertura = 0;
            double? TotalEfectivoCierre = 0;
            double? TotalOtrosMediosPago = 0;
            double? TotalMontoCierreCaja = 0;
            double? sumaIngresos = 0;
            double? sumaEgresos = 0;

            DateTime fechaApertura = DateTime.Now;
            DateTime fechaCierre = DateTime.Now;
            
            // Both ids arrive as strings and go through Convert.ToInt32, so non-numeric text
            // throws FormatException. The register record must exist, because its members are read
            // directly.
            objCaja = objBus.consultarDatosCajaByIdcuadreCaja(_emple.cdgimnasio, Convert.ToInt32(idcomercial), Convert.ToInt32(idCuadreCaja));

            // These nullable totals are copied as they are, so a null in the record passes through
            // to the result.
            TotalMontoCierreCaja = objCaja.totalCierreApertura;
            TotalAperturaCaja = objCaja.totalCajaApertura;
            TotalEfectivoApertura = objCaja.totalEfectivoApertura;
            TotalEfectivoCierre = objCaja.totalEfectivoCierre;
            TotalOtrosMediosPago = objCaja.totalOtrosMediosPago;
            fechaApertura = objCaja.fechaAperturaCaja;
            fechaCierre = objCaja.fechaCierreCaja;

            movimientos = objBus.consultarMovimientosCaja(_emple.cdgimnasio, Convert.ToInt32(idcomercial), Convert.ToInt32(idCuadreCaja));
            if (movimientos.Count != 0)
            {
                foreach (eMovimientoCajaEmpleado item in movimientos)
                {
                    // Only the exact text "Entrada" counts as income; every other tipo, including
                    // null or differently cased text, adds to expenses. Example: Entrada 100,
                    // Salida 30 and Entrada 50 give ingresos 150 and egresos 30. Because the sums
                    // are double?, lifted addition makes a sum null once any valorMovimiento is
                    // null.
                    if (item.tipo == "Entrada")
                    {
                        sumaIngresos += item.valorMovimiento;
                    }
                    else
                    {
                        sumaEgresos += item.valorMovimiento;
                    }
                }
            }

            // The credit-note query receives idcomercial as the raw string, while the other two
            // receive the converted int.
            double totalfacturas = objBus.consultarFacturasCaja(_emple.cdgimnasio, Convert.ToInt32(idcomercial), _emple.IdSucursal, fechaApertura);
            double notastotalncr = objBus.consultarNotasCreditoCaja(_emple.cdgimnasio, idcomercial, _emple.IdSucursal, fechaApertura);
            double totalabonados = objBus.consultarAbonadosEmpleado(_emple.cdgimnasio, Convert.ToInt32(idcomercial), _emple.IdSucursal, fechaApertura);

            // The result mixes plain doubles for the queried sums with the nullable register and
            // movement totals.
            resultado.sumaFactura = totalfacturas;
            resultado.sumaNotasCredito = notastotalncr;
            resultado.sumaAbonados = totalabonados;
            resultado.totalCierreCaja = TotalMontoCierreCaja;
            resultado.totalAperturaCaja = TotalAperturaCaja;
            resultado.totalEfectivoApertura = TotalEfectivoApertura;
            resultado.totalEfectivoCierre = TotalEfectivoCierre;
            resultado.totalOtrosCierre = TotalOtrosMediosPago;
            resultado.sumaEgresos = sumaEgresos;
            resultado.sumaIngresos = sumaIngresos;

            return resultado;
        }

        /// <summary>
        /// When the business check returns true, nothing is written and false comes back. Otherwise
        /// a control row for this branch and employee is inserted, and true is returned only if
        /// that insert succeeds.
        /// </summary>
        [WebMethod]
        public static bool controlCajaPrimeraVez(string idcomercial)
        {
            ObjSession _emple = new ObjSession();
            _emple = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (_emple == null)
                throw new Exception("DeadSession");
            CuadreCajaBLL objBus = new CuadreCajaBLL(_emple.cdgimnasio);
            if(objBus.controlCajaPrimeraVez(_emple.cdgimnasio, _emple.IdSucursal, Convert.ToInt32(idcomercial)))
            {
                return false;
            }
            
            tbl_Caja_Control objCaja = new tbl_Caja_Control();
            objCaja.cdgimnasio = _emple.cdgimnasio;
            objCaja.intSucursal = _emple.IdSucursal;
            objCaja.identificacionEmpleado = Convert.ToInt32(idcomercial);
            // DateTime.Today has no time part, so the stored control date is the server's current
            // day.
            objCaja.fechaControl = DateTime.Today;
            if(objBus.InsertControlCaja(_emple.cdgimnasio, objCaja))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the plan data and computed start date for a client and plan. Null comes back
        /// when cdPlan is 0, when the plan is not in the branch's plan list, or when the plan has
        /// no price record for the session's branch.
        /// </summary>
        [WebMethod]
        public static ProductoCliente CargarFechaInicialIntegranteGrupoFamiliar(string identificacion, int cdPlan, int Cantidad)
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session_Emp == null)
                throw new Exception("DeadSession");
            // Zero becomes an empty string, which leads to a null return further down; any other
            // value is used as the plan id.
            string cdplan = cdPlan == 0 ? string.Empty : cdPlan.ToString();

            // Loads every plan for the gym and branch on each call, then searches the list in
            // memory by id.
            var lstPlanes = listaPlanes(session_Emp.cdgimnasio, session_Emp.IdSucursal);
            SucursalesBll oBllPlanSucursal = new SucursalesBll(session_Emp.cdgimnasio);
 
            ProductoCliente resultado = new ProductoCliente();
            if (cdplan != string.Empty)
            {
                int idPlan = Convert.ToInt32(cdplan);
                var objPlan = lstPlanes.Find(x => x.id == idPlan);
                if (objPlan != null)
                {
                    List<gim_planes_sucursal> lstPlaneSuc = oBllPlanSucursal.listaPlanesSucursal(session_Emp.cdgimnasio, Convert.ToInt32(cdplan));
                    // The plan also needs a record for the session's branch; that record's
                    // plansuc_floValor becomes the price that is returned.
                    gim_planes_sucursal objPlanSucursal = lstPlaneSuc.Find(x => x.plansuc_intpkSucursal == session_Emp.IdSucursal);

                    bool existePlanEnSucursal = objPlanSucursal != null ? true : false;
                    if (existePlanEnSucursal)
                    {
                        resultado.cdplan = Convert.ToInt32(cdplan);
                        resultado.nombre = objPlan.nombre;
                        resultado.valor = objPlanSucursal.plansuc_floValor.ToString() ?? "0";
                        resultado.iva = objPlan.iva;
                        resultado.inclido = objPlan.inclido;
                        resultado.idSucursal = session_Emp.IdSucursal.ToString();
                        resultado.sucursal = session_Emp.NombreSucursal;
                        resultado.hasPreInvoice = false;
                        resultado.preInvoiceId = 0;
                        resultado.tiquetes = objPlan.tiquetes;
                        resultado.TipoPlan = objPlan.tipo;
                        resultado.dias = objPlan.dias;
                        resultado.bitProrrateo = objPlan.bitApportionmentRate;
                        resultado.ProrrateoPeriodo = objPlan.ProrrateoPeriodo;
                        resultado.ProrrateoPeriodo_Dias = objPlan.ProrrateoPeriodo_Dias;
                        resultado.ProrrateoPeriodo_Dias_Faltantes = objPlan.ProrrateoPeriodo_Dias_Faltantes;
                        resultado.ProrrateoPeriodo_Dias_Faltantes_Valor = objPlan.ProrrateoPeriodo_Dias_Faltantes_Valor;
                        resultado.ProrrateoPeriodo_Dias_Valor = objPlan.ProrrateoPeriodo_Dias_Valor;
                        resultado.ProrrateoPeriodo_F_Fin = objPlan.ProrrateoPeriodo_F_Fin;
                        resultado.ProrrateoPeriodo_F_ini = objPlan.ProrrateoPeriodo_F_ini;
                        resultado.bitProrrateoXPeriodo = objPlan.bitProrrateoXPeriodo;
                        resultado.bitProrrateoXPeriodo_Clases = objPlan.bitProrrateoXPeriodo_Clases;
                        // True for any positive id. A negative id gets here only if a plan with
                        // that id exists, and it then takes the fallback below.
                        if (resultado.cdplan > 0)
                        {
                            // Period-prorated plans get their start date from the recalculation
                            // routine; all others get it from the first listaDatosGen2 row. Either
                            // way, a missing result falls back to today's date.
                            if (resultado.bitProrrateoXPeriodo)
                            {
                                eDatosProrrateoxPeriodo Propor = new eDatosProrrateoxPeriodo();
                                // The returned fechainicio is parsed with the server culture and
                                // also formatted as yyyy-MM-dd for date inputs on the client.
                                Propor = RecalcularFechaIniyFinPlanProrrateoxPeriodoMtd(session_Emp.cdgimnasio, identificacion, resultado.cdplan, Cantidad, false, "");
                                if (Propor != null)
                                {
                                    resultado.FechaIniciaPlan = Convert.ToDateTime(Propor.fechainicio);
                                    resultado.FechaIniciaPlan_string = (Convert.ToDateTime(Propor.fechainicio)).ToString("yyyy-MM-dd");
                                }
                                else
                                {
                                    resultado.FechaIniciaPlan = DateTime.Now.Date;
                                    resultado.FechaIniciaPlan_string = (DateTime.Now.Date).ToString("yyyy-MM-dd");
                                }
                            }
                            else
                            {
                                List<DatosGenCliente> data = new List<DatosGenCliente>();
                                // Called with an empty start date, whereas CargarDatosfechaFija
                                // passes the caller's date.
                                data = listaDatosGen2(session_Emp.cdgimnasio, identificacion, resultado.cdplan.ToString(), Cantidad.ToString(), resultado.bitProrrateo,"");
                                if (data.Count > 0)
                                {
                                    // Only the first row is used; the loop breaks after reading
                                    // it.
                                    foreach (var item in data)
                                    {
                                        resultado.FechaIniciaPlan = Convert.ToDateTime(item.fechainicio);
                                        resultado.FechaIniciaPlan_string = (Convert.ToDateTime(item.fechainicio)).ToString("yyyy-MM-dd");
                                        break;
                                    }
                                }
                                else
                                {
                                    resultado.FechaIniciaPlan = DateTime.Now.Date;
                                    resultado.FechaIniciaPlan_string = (DateTime.Now.Date).ToString("yyyy-MM-dd");
                                }
                            }
                        }
                        else
                        {
                            // This fallback uses the default ToString, which includes a time part
                            // and follows the server culture, unlike the yyyy-MM-dd strings above.
                            resultado.FechaIniciaPlan = DateTime.Now.Date;
                            resultado.FechaIniciaPlan_string = (DateTime.Now.Date).ToString();
                        }
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            else
                return null;

            return resultado;
        }

        /// <summary>
        /// Wrapper over listaDatosGen2 for the session's gym. It always passes false as the
        /// prorrateo flag and forwards the caller's start date, while the ids and quantity stay
        /// strings.
        /// </summary>
        [WebMethod]
        public static List<DatosGenCliente> CargarDatosfechaFija(string getidentificacion, string getidplan, string getCantidadVent, string FechainicioPlan)
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session_Emp == null)
                throw new Exception("DeadSession");

            return listaDatosGen2(session_Emp.cdgimnasio, getidentificacion, getidplan, getCantidadVent, false, FechainicioPlan);
        }
        #endregion
    }
}
