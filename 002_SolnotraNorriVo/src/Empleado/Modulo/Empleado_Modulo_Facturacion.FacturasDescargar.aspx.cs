/*
 * Server-side page methods for the employee billing screen, called from client script; each reads
 * the employee session stored under "Empleado", throws "DeadSession" when it is absent, and scopes
 * its business-layer calls by the session's gym code. The main path starts in
 * ConsultarFacturasDescargar, which loads a four-table DataSet, turns each table into a typed list
 * and attaches the matching detail and payment rows to each invoice header. Each header then goes
 * through CrearJsonFacturaContifico, where ValidarDatosEntidad absorbs rounding gaps under four
 * cents before the document is serialized to JSON. The other methods read an enterprise flag,
 * build locker-rental charge data, change the salesperson value on an invoice and forward saved
 * actions.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.Empleado.Modulo.ContificoBLL;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {
        /// <summary>
        /// Returns the enterprise's manual-assignment flag for electronic documents, or null when
        /// no enterprise matches the session's NIT and gym code, so callers can tell "off" from
        /// "not found".
        /// </summary>
        [WebMethod]
        public static bool? consularAsignacionManualDocumentosElectrónicos()
        {
            bool? estado = false;
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
            {
                throw new Exception("DeadSession");
            }

            EmpresasBll empresasBll = new EmpresasBll();
            eEnterprise enterprise = new eEnterprise();
            enterprise = empresasBll.geteEnterprisewithoutscript(session.NitGimnasio,session.cdgimnasio);
            if (enterprise != null)
            {
                estado = enterprise.bitAsignacionManualDocumentosElectronicos;
                return estado;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the locker data for the client with identification CC, or returns null when the
        /// configuration is missing, the locker-rental flag is null or false, the client is not
        /// found, or the client has no locker.
        /// </summary>
        [WebMethod]
        public static eDatosLocker CobroAdicionaldeLocker(string CC)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
            {
                throw new Exception("DeadSession");
            }
            ConfiguracionBll configuracionBll = new ConfiguracionBll(session.cdgimnasio);
            tblConfiguracion confg = new tblConfiguracion();
            confg = configuracionBll.GetConfiguration(session.cdgimnasio);
            if (confg != null)
            {
                if (confg.bitActivarFuncionalidadArriendoLocker != null)
                {
                    if(Convert.ToBoolean(confg.bitActivarFuncionalidadArriendoLocker)==true)
                    {
                        ClientesBll clientesBll = new ClientesBll(session.cdgimnasio);
                        gim_clientes gim_Clientes = new gim_clientes();
                        gim_Clientes= clientesBll.GetClienteByIdentificacionGym(CC, session.cdgimnasio);
                        if (gim_Clientes != null)
                        {
                            // A null locker number counts as 0, so a client without an assigned
                            // locker takes the null return below.
                            int numlocker = gim_Clientes.cli_intLocker == null ? 0 : Convert.ToInt32(gim_Clientes.cli_intLocker);
                            if(numlocker>0)
                            {
                                gim_cobros_adicionales cobroadicional = new gim_cobros_adicionales();
                                CobrosAdicionalesBll cobrosAdicionalesBll = new CobrosAdicionalesBll(session.cdgimnasio);
                                // The extra-charge record is optional: when it is missing, the
                                // result is still returned with charge number "0" rather than
                                // null.
                                cobroadicional= cobrosAdicionalesBll.GetCobroAdicionarLocker(session.cdgimnasio);

                               
                                if(cobroadicional!=null)
                                {
                                    eDatosLocker eDatosLocker =new eDatosLocker();
                                    // The flag was already checked to be true, so bitCobrarlocker
                                    // is true in both branches.
                                    eDatosLocker.bitCobrarlocker=Convert.ToBoolean(confg.bitActivarFuncionalidadArriendoLocker);
                                    eDatosLocker.cobroadicionallocker = cobroadicional.nro_cobro.ToString() ;
                                    eDatosLocker.identificacion = CC;
                                    eDatosLocker.locker = numlocker.ToString();
                                    return eDatosLocker;
                                }
                                else
                                {
                                    eDatosLocker eDatosLocker = new eDatosLocker();
                                    eDatosLocker.bitCobrarlocker = Convert.ToBoolean(confg.bitActivarFuncionalidadArriendoLocker);
                                    eDatosLocker.cobroadicionallocker = 0.ToString();
                                    eDatosLocker.identificacion = CC;
                                    eDatosLocker.locker = numlocker.ToString();
                                    return eDatosLocker;
                                }
                            }
                            else
                            {
                                return null;
                            }

                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;

                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The session check runs inside the try, so a "DeadSession" error reaches the caller
        /// through the catch like any error from DatosCobroLocker.
        /// </summary>
        [WebMethod]
        public static List<DatosPlan> AplicarCobroLockerenFactura(int codigo)
        {
            try
            {

                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                {
                    throw new Exception("DeadSession");
                }

                return DatosCobroLocker(session.cdgimnasio, codigo);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Changes the salesperson value on the invoice found by client identification, invoice
        /// number and resolution number, and returns the update's result.
        /// </summary>
        [WebMethod]
        public static bool RealizarCambioDeComercial(string cc, string factura, string resolucion, string comercial)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                {
                    throw new Exception("DeadSession");
                }
                PlanesUsuarioBll planesUsuario = new PlanesUsuarioBll(session.cdgimnasio);
                gim_planes_usuario gim_Planes = new gim_planes_usuario();
                // Convert.ToInt32 throws a FormatException for non-numeric factura or resolucion
                // text, and that exception is rethrown to the caller.
                gim_Planes = planesUsuario.getFacturaCedulaNumeroResolucion(session.cdgimnasio, Convert.ToInt32(factura), Convert.ToInt32(resolucion), cc);
                if (gim_Planes != null)
                {
                    // The salesperson value is stored as a double, so comercial must parse as a
                    // number; for example "1023" is stored as 1023.0.
                    gim_Planes.plusu_comercial = Convert.ToDouble(comercial);
                    return planesUsuario.UpdatePlanUsuarioSucursal(gim_Planes);
                }
                else
                {
                    // Reached when no invoice matches the three keys; the message is shown to the
                    // user and no update is attempted.
                    throw new Exception("No se encontro la factura, no se puedo realizar el cambio de comercial, intentelo de nuevo.");
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Returns the JSON of an electronic document built from the invoices matching cc, sucursal
        /// and facturaDescargar, or an empty string when nothing is found.
        /// </summary>
        [WebMethod]
        public static string ConsultarFacturasDescargar(string cc, string sucursal, string facturaDescargar)
        {
            string json = "";

            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
            {
                throw new Exception("DeadSession");
            }

            DataSet ds = new DataSet();
            PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll(session.cdgimnasio);
            List<EntidadesFacturaDescargarContifico.eDocumentToSend> listInvoice = new List<EntidadesFacturaDescargarContifico.eDocumentToSend>();
            List<EntidadesFacturaDescargarContifico.eAddtionalFields> listAdicionalField = new List<EntidadesFacturaDescargarContifico.eAddtionalFields>();
            List<EntidadesFacturaDescargarContifico.eAddtionalFields> listAdicionalFieldresult = new List<EntidadesFacturaDescargarContifico.eAddtionalFields>();
            List<EntidadesFacturaDescargarContifico.eDocumentDetail> listDetail = new List<EntidadesFacturaDescargarContifico.eDocumentDetail>();
            List<EntidadesFacturaDescargarContifico.eDocumentDetail> listDetailResult = new List<EntidadesFacturaDescargarContifico.eDocumentDetail>();
            List<EntidadesFacturaDescargarContifico.ePaymentMethodDetail> listPaymentMethodDetail = new List<EntidadesFacturaDescargarContifico.ePaymentMethodDetail>();
            List<EntidadesFacturaDescargarContifico.ePaymentMethodDetail> listPaymentMethodDetailResult = new List<EntidadesFacturaDescargarContifico.ePaymentMethodDetail>();

            // The DataSet is read by position: table 0 holds invoice headers, 1 holds detail
            // lines, 2 holds payment methods and 3 holds additional fields; a different table
            // order would fill the wrong entity types.
            ds = planesUsuarioBll.ConsultaFacturasDescargar(session.cdgimnasio, facturaDescargar, sucursal, cc);

            // When the query returns no DataSet, every list stays empty and the method ends up
            // returning "".
            if (ds != null)
            {
                EntidadesFacturaDescargarContifico.ConvertDataTableToListEntity<EntidadesFacturaDescargarContifico.eDocumentToSend> convertDataTable = new EntidadesFacturaDescargarContifico.ConvertDataTableToListEntity<EntidadesFacturaDescargarContifico.eDocumentToSend>();
                listInvoice = convertDataTable.DataTableToList(ds.Tables[0]);
                EntidadesFacturaDescargarContifico.ConvertDataTableToListEntity<EntidadesFacturaDescargarContifico.eDocumentDetail> convertDataTable2 = new EntidadesFacturaDescargarContifico.ConvertDataTableToListEntity<EntidadesFacturaDescargarContifico.eDocumentDetail>();
                listDetail = convertDataTable2.DataTableToList(ds.Tables[1]);
                EntidadesFacturaDescargarContifico.ConvertDataTableToListEntity<EntidadesFacturaDescargarContifico.ePaymentMethodDetail> convertDataTable3 = new EntidadesFacturaDescargarContifico.ConvertDataTableToListEntity<EntidadesFacturaDescargarContifico.ePaymentMethodDetail>();
                listPaymentMethodDetail = convertDataTable3.DataTableToList(ds.Tables[2]);
                EntidadesFacturaDescargarContifico.ConvertDataTableToListEntity<EntidadesFacturaDescargarContifico.eAddtionalFields> convertDataTable4 = new EntidadesFacturaDescargarContifico.ConvertDataTableToListEntity<EntidadesFacturaDescargarContifico.eAddtionalFields>();
                listAdicionalField = convertDataTable4.DataTableToList(ds.Tables[3]);
            }

            // Headers are linked to their children only when both headers and detail lines exist;
            // without detail lines the headers are still serialized, but with no children
            // attached.
            if (listInvoice != null
                && listInvoice.Count > 0
                && listDetail != null
                && listDetail.Count > 0)
            {

                foreach (EntidadesFacturaDescargarContifico.eDocumentToSend inv in listInvoice)
                {
                    // Detail lines and payments belong to a header only when all four keys match:
                    // gymId, electronicDocumentId, branchId and dian.
                    listDetailResult = listDetail
                    .Where(dt => dt.gymId == inv.gymId
                                && dt.electronicDocumentId == inv.electronicDocumentId
                                && dt.branchId == inv.branchId
                                && dt.dian == inv.dian)
                    .ToList();
                    // Additional fields are not filtered by key, so every header receives the
                    // whole additional-fields list.
                    inv.addtionalFields = listAdicionalField;
                    inv.detail = listDetailResult;

                    listPaymentMethodDetailResult = listPaymentMethodDetail
                    .Where(pm => pm.gymId == inv.gymId
                                && pm.electronicDocumentId == inv.electronicDocumentId
                                && pm.branchId == inv.branchId
                                && pm.dian == inv.dian)
                    .ToList();
                    inv.paymentMethodDetail = listPaymentMethodDetailResult;

                }
            }

            // Each pass overwrites json, so the returned string is the one built for the last
            // header in listInvoice.
            foreach (EntidadesFacturaDescargarContifico.eDocumentToSend result in listInvoice)
            {
                json = CrearJsonFacturaContifico(result, session.cdgimnasio);
            }

            return json;
        }

        /// <summary>
        /// Converts one invoice header with its attached children into an electronic document,
        /// evens out its amounts and serializes it to JSON; returns null when serialization yields
        /// an empty string.
        /// </summary>
        public static string CrearJsonFacturaContifico(EntidadesFacturaDescargarContifico.eDocumentToSend doc, int cdgimnasio)
        {

            EntidadesFacturaDescargarContifico.eResponse eResponse = new EntidadesFacturaDescargarContifico.eResponse();
            eElectronicDocumentBLL electronicDocumentBLL = new eElectronicDocumentBLL();
            EntidadesFacturaDescargarContifico.eElectronicDocument documentResult = new EntidadesFacturaDescargarContifico.eElectronicDocument();
            EntidadesFacturaDescargarContifico.eElectronicDocument documentResult2 = new EntidadesFacturaDescargarContifico.eElectronicDocument();

            // The normalization must follow the conversion, because it reads the converted
            // document's detalles, subtotals, iva, total and cobros.
            documentResult = electronicDocumentBLL.GetDocumentFACTURAS(doc);
            documentResult = ValidarDatosEntidad(documentResult, cdgimnasio.ToString());

            string result = string.Empty;
            string jstring = string.Empty;
            jstring = JsonConvert.SerializeObject(documentResult);

            if (jstring != null && jstring != "")
            {
                return jstring;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Corrects small rounding gaps in a converted document so its totals agree with its lines
        /// and payments, and returns the same instance. Each check rounds the gap to two decimals
        /// and replaces the stored value only when the gap lies strictly between -0.04 and 0.04;
        /// larger gaps are left as they are. Any exception, such as null detalles or cobros, is
        /// swallowed, and the entity is returned with whatever corrections were already made.
        /// </summary>
        public static EntidadesFacturaDescargarContifico.eElectronicDocument ValidarDatosEntidad(EntidadesFacturaDescargarContifico.eElectronicDocument entidad, string gymId)
        {

            try
            {

                string json = JsonConvert.SerializeObject(entidad);
                double sumaBaseGravable = 0;
                double sumaBaseCero = 0;
                // Sums the taxed and zero-rate bases of every line; these sums are the reference
                // values for subtotal_12 and subtotal_0.
                foreach (EntidadesFacturaDescargarContifico.eProduct detalle in entidad.detalles)
                {
                    sumaBaseGravable += detalle.base_gravable;
                    sumaBaseCero += detalle.base_cero;
                }

                double subtotal12_origen = entidad.subtotal_12;
                if (subtotal12_origen != sumaBaseGravable)
                {
                    var diferencia = Math.Round(subtotal12_origen - sumaBaseGravable, 2);
                    // Example: subtotal_12 100.02 against line sum 100.00 gives a gap of 0.02, so
                    // subtotal_12 becomes 100.00; a stored 100.05 gives 0.05 and is left
                    // unchanged.
                    if (diferencia > -0.04 && diferencia < 0.04)
                    {
                        entidad.subtotal_12 = sumaBaseGravable;
                    }
                }
                double subtotal0_origen = entidad.subtotal_0;
                if (subtotal0_origen != sumaBaseCero)
                {
                    var diferencia = Math.Round(subtotal0_origen - sumaBaseCero, 2);
                    if (diferencia > -0.04 && diferencia < 0.04)
                    {
                        entidad.subtotal_0 = sumaBaseCero;
                    }
                }

                // Read after the subtotal correction, so the tax check uses the corrected taxed
                // subtotal.
                double subtotal12_origen2 = entidad.subtotal_12;
                // The tax rate comes from the "IvaEcuador" app setting as a percentage and falls
                // back to "12" when the setting is missing or empty; "12" becomes 0.12 after
                // dividing by 100 and rounding to two decimals.
                double ivaDian = Math.Round(Convert.ToDouble(Convert.ToDouble(ConfigurationManager.AppSettings["IvaEcuador"] == null ? ("12") : ConfigurationManager.AppSettings["IvaEcuador"] == "" ? ("12") : ConfigurationManager.AppSettings["IvaEcuador"].ToString()) / 100), 2);
                // Example: taxed subtotal 100.00 times 0.12 gives 12.00; a stored iva of 12.02 is
                // replaced by 12.00, while 12.05 is kept.
                double calulariva = Math.Round(subtotal12_origen2 * (ivaDian), 2);
                double ivaorigen = entidad.iva;
                if (ivaorigen != calulariva)
                {
                    var diferencia = Math.Round(ivaorigen - calulariva, 2);
                    if (diferencia > -0.04 && diferencia < 0.04)
                    {
                        entidad.iva = calulariva;
                    }
                }

                // The expected total uses the values already corrected above; for example 100.00 +
                // 20.00 + 0 service + 12.00 = 132.00, so a stored total of 132.03 becomes 132.00.
                double total_suma = Math.Round(entidad.subtotal_12 + entidad.subtotal_0 + entidad.servicio + entidad.iva, 2);
                if (total_suma != entidad.total)
                {
                    var diferencia = Math.Round(entidad.total - total_suma, 2);
                    if (diferencia > -0.04 && diferencia < 0.04)
                    {
                        entidad.total = total_suma;
                    }
                }

                double total_cobros = 0;

                // Payments are compared with the corrected total, so this check must stay last.
                foreach (EntidadesFacturaDescargarContifico.ePayment cobros in entidad.cobros)
                {
                    total_cobros += cobros.monto;
                }

                if (total_cobros != entidad.total)
                {
                    var diferencia = Math.Round(entidad.total - total_cobros, 2);
                    if (diferencia > -0.04 && diferencia < 0.04)
                    {
                        // The whole gap goes to the first payment; for example a total of 50.00
                        // with payments 30.00 and 19.98 gives 0.02, and the first payment becomes
                        // 30.02. With no payments and a gap under four cents, cobros[0] throws and
                        // the empty catch returns the entity unchanged.
                        entidad.cobros[0].monto = entidad.cobros[0].monto + diferencia;
                    }
                }

            }
            catch
            {
            }
            return entidad;
        }

        /// <summary>
        /// Parses the client's JSON text and hands it, with the session's gym, branch and user
        /// identification, to acciones_Sefactura, returning that method's string.
        /// </summary>
        [WebMethod]
        public static string GuardarAcciones_Sefactura(string dato, string cc)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
            {
                throw new Exception("DeadSession");
            }

            // With no target type, Newtonsoft returns a dynamic JSON token, so member access on
            // data is resolved only at run time.
            dynamic data = JsonConvert.DeserializeObject(dato);

            // The user identification is passed in two argument positions.
            return acciones_Sefactura(session.cdgimnasio, session.IdSucursal, session.IdentificacionUsuario, session.IdentificacionUsuario, data, cc);
        }
    }
}
