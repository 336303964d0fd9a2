/*
 * Serves a credit-payment page through static web methods that client script calls. Each method
 * reads the "Empleado" session object and throws "DeadSession" when it is missing. It then passes
 * that session's gym code, and usually its branch, to the credit, motive and plan business classes
 * or to helper methods of this partial class. Lists go back for the framework to serialize, while
 * some methods return JSON text already built with Json.NET. The save methods take a JSON string,
 * read it as a dynamic object and pass it on together with the logged-in user's identification as
 * a number.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;


namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_PagodecreditosRespaldo : System.Web.UI.Page
    {
        /// <summary>
        /// Public page fields with defaults; none of the methods here assign them, and the static
        /// web methods have no page instance through which to reach them.
        /// </summary>
        public string divisa = "attach_money";
        public string impresionauto = "NO";
        public string ListFormaP = "";


        /// <summary>
        /// Row shape for the client lookup; every property is a string, so values reach the client
        /// as JSON strings whatever their column type.
        /// </summary>
        public class ClienteGen // dataset clientes gen
        {
            public string identificacion { get; set; }
            public string nombre { get; set; }
            public string grupofamiliar { get; set; }
            public string grupo { get; set; }
            public string subgrupo { get; set; }
            public string descuento { get; set; }

        }

        /// <summary>
        /// The lookup is scoped by the session's gym code and branch; cc is passed through
        /// unchanged as the search value.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<ClienteGen> cargarClientesGen(string cc)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            // A null session would otherwise fail with a NullReferenceException at
            // objSession.cdgimnasio, and the fixed message lets the client tell an expired session
            // apart from other errors.
            if (objSession == null)
                throw new Exception("DeadSession");

            return listaClientesGen(objSession.cdgimnasio, cc, objSession.IdSucursal);
         }

        /// <summary>
        /// Returns JSON text built by Json.NET rather than a typed list, so the client receives a
        /// string that it must parse itself.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string CargarDetalle(string cc)
        {
            ObjSession objSession = new ObjSession();
            CreditosBLL creditob = new CreditosBLL();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

            return JsonConvert.SerializeObject(creditob.DetalleCredito(objSession.cdgimnasio, cc, objSession.IdSucursal));
        }

        /// <summary>
        /// Same session scoping as CargarDetalle, but the detail comes from
        /// DetalleCreditoValidacion in this class instead of CreditosBLL.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string CargarDetalleValidacion(string cc)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

            return JsonConvert.SerializeObject(DetalleCreditoValidacion (objSession.cdgimnasio, cc, objSession.IdSucursal));
        }

        /// <summary>
        /// Row of the main table; the date and amount are strings, so their format is set entirely
        /// by whatever fills them.
        /// </summary>
        public class Principal
        {
            public string NRO { get; set; }
            public string Identificacion { get; set; }
            public string Cliente { get; set; }
            public string Pag_fecha { get; set; }
            public string pag_valor { get; set; }
            public string cre_sucursal { get; set; }
        }

        /// <summary>
        /// Takes no parameters, so the rows depend only on the gym and branch of the current
        /// session.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Principal> cargarTablaPrincipal()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

            return ConsultaPrincipal(objSession.cdgimnasio, objSession.IdSucursal);
        }

        [System.Web.Services.WebMethod]
        public static bool GuardarPago(string dato)
        {
            ObjSession objSession = new ObjSession();

            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

            dynamic valores = JsonConvert.DeserializeObject(dato);
            return GuardarPagos(objSession.cdgimnasio, objSession.IdSucursal, valores,
                Convert.ToDouble(objSession.IdentificacionUsuario));
        }

        /// <summary>
        /// Identical to GuardarPago except that the payload goes to GuardarPagosF.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool GuardarPagoF(string dato)
        {
            ObjSession objSession = new ObjSession();

            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

            dynamic valores = JsonConvert.DeserializeObject(dato);
            return GuardarPagosF(objSession.cdgimnasio, objSession.IdSucursal, valores,
                Convert.ToDouble(objSession.IdentificacionUsuario));
        }


        /// <summary>
        /// The branch comes from the caller instead of the session, so a credit from another branch
        /// can be read; the gym code still comes from the session.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string CargarDetallePago(string cre_numero, int sucursal)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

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

        /// <summary>
        /// The session is checked but nothing from it is passed on, because ListaDatosEmpresa takes
        /// no arguments.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosparaFact> CargarDatosParaImpr()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

            return ListaDatosEmpresa();
        }

        [System.Web.Services.WebMethod]
        public static List<gim_motivos> GetMotivos()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            // The list created here is replaced by the one listadoMotivos returns.
            List<gim_motivos> motivos = new List<gim_motivos>();
            MotivosBLL bll_motivos = new MotivosBLL();
            motivos = bll_motivos.listadoMotivos(objSession.cdgimnasio);
            return motivos;
        }

        /// <summary>
        ///     Obtiene información del credito
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eCreditDetail> GetCreditInformation(string clientId, int branchCreditId, int invoiceCreditId)
        {
            var bll = new CreditosBLL();
            ObjSession objSession = new ObjSession();
            List<eCreditDetail> credit_data = new List<eCreditDetail>();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            // The DataTable is disposed when the block ends, which is after its rows have been
            // copied into eCreditDetail objects.
            using (var dt = bll.GetCreditDetailToRetireClient(objSession.cdgimnasio, clientId, branchCreditId,
                invoiceCreditId))
            {
                // A null or empty table leaves credit_data empty, so the client gets an empty
                // list, not null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var credit_detail_data = new eCreditDetail();
                        // Each cell goes through ToString and then Convert, which uses the current
                        // culture. A DBNull cell becomes an empty string and throws a
                        // FormatException. For example, a ValorResta of "1500.5" gives a balance
                        // of 1500.5 under a culture whose decimal separator is a period.
                        credit_detail_data.balance = Convert.ToDouble(dr["ValorResta"].ToString());
                        credit_detail_data.creditNumber = Convert.ToInt32(dr["CodPago"].ToString());
                        credit_detail_data.creditValue = Convert.ToDouble(dr["ValorAPagar"].ToString());
                        credit_detail_data.dianId = Convert.ToInt32(dr["Resolucion"].ToString());
                        credit_detail_data.invoiceCreditId = Convert.ToInt32(dr["Factura"].ToString());
                        credit_detail_data.payment = Convert.ToDouble(dr["ValorAbono"].ToString());
                        credit_detail_data.paymentDate = dr["FechaPago"].ToString();
                        credit_detail_data.totalAbonned = Convert.ToDouble(dr["TotalAbonado"].ToString());
                        credit_data.Add(credit_detail_data);
                    }
                }
            }
            return credit_data;
        }

        /// <summary>
        ///     Valida si el cliente tiene créditos pendientes
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool ValidatePendingFees(string clientId)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            var bll = new PlanesUsuarioBll(objSession.cdgimnasio);
            // The third argument names which query GetInvoicesByClient runs; the result is a
            // DataSet, and only its first table is read.
            using (var dt = bll.GetInvoicesByClient(objSession.cdgimnasio, clientId, "GetPendingCreditsByRegistration", 0))
            {
                // Returns true only when the first table has at least one row; a null DataSet or a
                // null first table gives false.
                if (dt != null && dt.Tables[0] != null)
                {
                    if (dt.Tables[0].Rows.Count > 0)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// Same as GuardarPago, but the branch is the branchId argument instead of the session's
        /// IdSucursal.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool SavePayment(string dato, int branchId)
        {
            ObjSession objSession = new ObjSession();

            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

            dynamic valores = JsonConvert.DeserializeObject(dato);
            return GuardarPagos(objSession.cdgimnasio, branchId, valores,
                Convert.ToDouble(objSession.IdentificacionUsuario));
        }

        /// <summary>
        /// Returns the currency symbol stored in the session, so the client can format amounts
        /// without another query.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string SimboloMoneda()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

            return objSession.strSimboloMoneda;
        }
    }
}
