/*
 * Web methods behind a credit-payment screen that look up clients and credits, list payments, save
 * instalment payments and fetch invoice-printing data. Every method reads the "Empleado" session
 * object first and throws "DeadSession" when it is absent, so the client script can tell an
 * expired login apart from other errors. The gym code from the session, and usually its branch,
 * scope every query and save. Lookups return either typed lists or strings already serialized with
 * Json.NET, and saves take a JSON string that is parsed dynamically before being handed to the
 * class's GuardarPagos helpers.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Pagodecreditos : System.Web.UI.Page
    {
        #region CONSULTAR CLIENT GEN
        /// <summary>
        /// Row shape returned by cargarClientesGen; every field is a string, so any formatting of
        /// values such as the discount is done before it reaches this type.
        /// </summary>
        public class ClienteGen
        {
            public string identificacion { get; set; }
            public string nombre { get; set; }
            public string grupofamiliar { get; set; }
            public string grupo { get; set; }
            public string subgrupo { get; set; }
            public string descuento { get; set; }
        }
        [System.Web.Services.WebMethod]
        public static List<ClienteGen> cargarClientesGen(string cc)
        {
            ObjSession objSession = new ObjSession();
            // The session entry is null when the user has no "Empleado" value, which the next
            // check turns into "DeadSession"; if the entry held another type, this cast would
            // throw InvalidCastException instead.
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

            // Both the gym code and the branch come from the session, so the client search never
            // reaches other branches.
            return listaClientesGen(objSession.cdgimnasio, cc, objSession.IdSucursal);
        }
        #endregion

        #region CONSULTAR CREDITOS      
        [System.Web.Services.WebMethod]
        public static String CargarDetalle(string cc)
        {
            ObjSession objSession = new ObjSession();
            CreditosBLL objCred = new CreditosBLL();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

            // The detail is serialized here, so the caller receives a JSON string as its value and
            // must parse it a second time.
            return JsonConvert.SerializeObject(objCred.DetalleCredito(objSession.cdgimnasio, cc, objSession.IdSucursal));
        }

        [System.Web.Services.WebMethod]
        public static String CargarDetalleValidacion(string cc)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

            // Same string-returning pattern as CargarDetalle, but built by this class's
            // DetalleCreditoValidacion rather than by CreditosBLL.
            return JsonConvert.SerializeObject(DetalleCreditoValidacion(objSession.cdgimnasio, cc, objSession.IdSucursal));
        }

        #endregion

        /// <summary>
        /// These are instance fields, so none of the static web methods in this file can read or
        /// change them.
        /// </summary>
        public string divisa = "attach_money";
        public string impresionauto = "NO";
        public string ListFormaP = "";

        #region CONSULTA PRINCIPAL

        public class Principal
        {
            public string NRO { get; set; }
            public string Identificacion { get; set; }
            public string Cliente { get; set; }
            public string Pag_fecha { get; set; }
            public string pag_valor { get; set; }
            public string cre_sucursal { get; set; }
        }

        [System.Web.Services.WebMethod]
        public static List<Principal> cargarTablaPrincipal()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

            // Takes no arguments; what the main table shows depends only on the gym and branch
            // stored in the session.
            return ConsultaPrincipal(objSession.cdgimnasio, objSession.IdSucursal);
        }
        #endregion

        #region Guaradar el pago
        [System.Web.Services.WebMethod]
        public static bool GuardarPago(string dato)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            // Deserializing without a target type yields Json.NET tokens, so the payment shape is
            // not checked here; malformed JSON throws before any save is attempted.
            dynamic pagos = JsonConvert.DeserializeObject(dato);
            return GuardarPagos(objSession.cdgimnasio, objSession.IdSucursal, pagos, Convert.ToDouble(objSession.IdentificacionUsuario));
        }
        #endregion

        #region Guaradar el pago
        [System.Web.Services.WebMethod]
        public static bool GuardarPagoF(string dato)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            dynamic pagosF = JsonConvert.DeserializeObject(dato);
            // Same flow as GuardarPago, but the parsed data goes to GuardarPagosF instead of
            // GuardarPagos.
            return GuardarPagosF(objSession.cdgimnasio, objSession.IdSucursal, pagosF, Convert.ToDouble(objSession.IdentificacionUsuario));
            
        }
        #endregion

        #region CONSULTA INFORMACION PARA IMPRIMIR FACTURA

        [System.Web.Services.WebMethod]
        public static String CargarDetallePago(string cre_numero, int sucursal)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            // Unlike most methods here, the branch comes from the caller rather than the session,
            // so a receipt can be loaded for a credit from another branch within the same gym.
            return JsonConvert.SerializeObject(DetalleCreditoPago(objSession.cdgimnasio, cre_numero, sucursal));
        }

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
        }


        [System.Web.Services.WebMethod]
        public static List<DatosparaFact> CargarDatosParaImpr()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            // The session is only checked as a gate; ListaDatosEmpresa receives none of its
            // values.
            return ListaDatosEmpresa();
        }
        #endregion

        #region GET MOTIVOS
        [System.Web.Services.WebMethod]
        public static List<gim_motivos> GetMotivos()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            List<gim_motivos> MotivosList = new List<gim_motivos>();
            MotivosBLL motivos = new MotivosBLL();
            // Reasons are filtered by gym only, not by branch.
            MotivosList = motivos.listadoMotivos(objSession.cdgimnasio);
            return MotivosList;
        }
        #endregion


        #region "NUEVAS FUNCIONALIDADES"

        /*
         obtiene los detalles del pago de cuota.
         */
        [System.Web.Services.WebMethod]
        public static List<eCreditDetail> GetCreditInformation(string clientId, int branchCreditId, int invoiceCreditId)
        {
            CreditosBLL crdBll = new CreditosBLL();
            ObjSession objSession = new ObjSession();
            var creditList = new List<eCreditDetail>();

            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
                throw new Exception("DeadSession");

            // The using block disposes the table once the rows have been copied into plain
            // objects.
            using (var Data = crdBll.GetCreditDetailToRetireClient(objSession.cdgimnasio, clientId, branchCreditId, invoiceCreditId))
            {
                // A null or empty result gives an empty list, never null, so the caller can always
                // iterate it.
                if (Data != null && Data.Rows.Count > 0)
                {
                    foreach (DataRow row in Data.Rows)
                    {
                        var item = new eCreditDetail();
                        // Each column goes through ToString before conversion; a DBNull becomes
                        // "", so for example a null "Resolucion" makes Convert.ToInt32("") throw
                        // FormatException and the whole call fails.
                        item.balance = Convert.ToDouble(row["ValorResta"].ToString());
                        item.creditNumber = Convert.ToInt32(row["CodPago"].ToString());
                        item.creditValue = Convert.ToDouble(row["ValorAPagar"].ToString());
                        item.dianId = Convert.ToInt32(row["Resolucion"].ToString());
                        item.invoiceCreditId = Convert.ToInt32(row["Factura"].ToString());
                        item.payment = Convert.ToDouble(row["ValorAbono"].ToString());
                        item.paymentDate = row["FechaPago"].ToString();
                        item.totalAbonned = Convert.ToDouble(row["TotalAbonado"].ToString());
                        creditList.Add(item);
                    }
                }
            }            
            return creditList;
        }



        /*
         valida si el cliente tiene algun plan asignado a pagar
         */
        [System.Web.Services.WebMethod]
        public static bool ValidatePendingFees(string clientId)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            PlanesUsuarioBll brn = new PlanesUsuarioBll(objSession.cdgimnasio);
            // The operation name string and the trailing 0 select the pending-credits query inside
            // GetInvoicesByClient.
            using (var dst = brn.GetInvoicesByClient(objSession.cdgimnasio, clientId, "GetPendingCreditsByRegistration", 0))
            {
                // The answer is true only when the first returned table has at least one row; a
                // null result counts as no pending fees.
                if (dst != null && dst.Tables[0] != null)
                {
                    if (dst.Tables[0].Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
        }


        /*
         Guarda el pago de la cuota del cliente.
         */
        [System.Web.Services.WebMethod]
        public static bool SavePayment(string dato, int branchId)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            dynamic pagos = JsonConvert.DeserializeObject(dato);
            // Same as GuardarPago except that the branch is supplied by the caller instead of
            // being taken from the session.
            return GuardarPagos(objSession.cdgimnasio, branchId, pagos, Convert.ToDouble(objSession.IdentificacionUsuario));
        }



        [System.Web.Services.WebMethod]
        public static string SimboloMoneda()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");

            // The currency symbol is read from the session, so it matches whatever was stored
            // there at login.
            return objSession.strSimboloMoneda;
        }
        #endregion "NUEVAS FUNCIONALIDADES"
    }
}
