/*
 * Server-side invoicing routines for an employee page. The private routine goes through a gym's
 * company clients and collects each one's receivables. On that company's billing day it builds one
 * invoice payload per receivable, saves it through GuardarFactura, and updates the receivables. It
 * returns a message listing the new invoice ids. The web methods read the employee session stored
 * under "Empleado" and take the gym and branch from it. They hand the work to business-layer
 * classes or stored procedures and return plain data or text to the page's script.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Configuration;
using System.Web.UI.HtmlControls;
using Microsoft.Reporting.WebForms;
using ClosedXML.Excel;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using MercadoPago.Client.Payment;
using MercadoPago.Config;
using MercadoPago.Resource.Payment;
using System.Data.Linq;
using Supremacpl.Core;
using System.Linq.Expressions;
using System.Security.Policy;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {
        /// <summary>
        /// Returns "Se han generado automáticamente las facturas: …" with the saved invoice ids
        /// joined by ", ", or an empty string when nothing was invoiced. A missing billing day (0
        /// here) never equals today's day, so such a company can only be invoiced through the
        /// last-day-of-month rule.
        /// </summary>
        private static string FacturarAbonadosCuentasxCobrar(int cdGymnasio, int idSucursal, string idComercial)
        {
            string identifi = "";
            string nombre = "";
            string facturas = "";
            string cliNoexisten = "";
            double valor = 0;
            int codigoServicioAdic = 0;
            bool factUltDiaMes = false;
            int fechaFactura = 0;


            EmpresasClientesBll objEmprCliBll = new EmpresasClientesBll(cdGymnasio);

            List<gim_empresasclientes> listEmpresasClientes = objEmprCliBll.getEmpresasByGym(cdGymnasio);

            if (listEmpresasClientes.Count > 0)
            {

                foreach (var emp in listEmpresasClientes)
                {
                    // RealNIT is used whenever it is set, and emprcli_strNit only as the fallback.
                    // The same identification feeds the receivable queries, the client check and
                    // the invoice.
                    identifi = emp.RealNIT == null ? emp.emprcli_strNit : emp.RealNIT;
                    nombre = emp.emprcli_strNombre;
                    // The additional-charge code becomes 0 when the company has none; it is used
                    // both to look up the charge description and as the line item code in the
                    // payload.
                    codigoServicioAdic = (emp.emprcli_intCodCobroAdic.HasValue) ? Convert.ToInt32(emp.emprcli_intCodCobroAdic.ToString().Trim()) : 0;
                    // A null flag counts as false, so the company is billed on its numbered day
                    // rather than on the last day of the month.
                    factUltDiaMes = (emp.emprcli_boolFactUltDiaMes.HasValue) && Convert.ToBoolean(emp.emprcli_boolFactUltDiaMes.ToString());
                    fechaFactura = Convert.IsDBNull(emp.emprcli_intNumDiaFact) ? 0 : Convert.ToInt32(emp.emprcli_intNumDiaFact);
                    // Reset for every company so a value from the previous company cannot leak
                    // into this one.
                    valor = 0;
                    PlanesUsuarioEspecialBll objPlanesEspBll = new PlanesUsuarioEspecialBll(cdGymnasio);
                    List<PlanesUsuarioEspecialBll.ValorCxc> listValoresCxc = new List<PlanesUsuarioEspecialBll.ValorCxc>();

                    // When today's day of the month equals the company's billing day (for example
                    // both 15), only that day's receivables are fetched; on every other day the
                    // general receivable query is used.
                    if (fechaFactura == DateTime.Now.Day)
                    {
                        //Consulta de cuentas a cobrar por abonado del dia especifico
                        listValoresCxc = objPlanesEspBll.validarCuentaPorCobrarDiaEspesifico(identifi, idSucursal, cdGymnasio);
                    }
                    else
                    {
                        //Consulta de cuentas a cobrar por abonado
                        listValoresCxc = objPlanesEspBll.validarCuentaPorCobrar(identifi, idSucursal, cdGymnasio);
                    }
                    

                    if (listValoresCxc.Count > 0)
                    {
                        foreach (var valCxc in listValoresCxc)
                        {
                            // Receivables whose value is a database null are skipped entirely: no
                            // client is created and no invoice is saved for them.
                            if (!Convert.IsDBNull(valCxc.valor))
                            {
                                valor = Convert.ToDouble(valCxc.valor);
                                bool aplicaFuncion;
                                // Decides whether to invoice now. Companies without the last-day
                                // flag need today to be their billing day. Companies with the flag
                                // need tomorrow to be day 1: on 28 February of a non-leap year,
                                // tomorrow is 1 March, so the invoice goes out. A flagged company
                                // is not invoiced on its numbered day unless that is also the
                                // month's last day.
                                if (!factUltDiaMes && fechaFactura == DateTime.Now.Day)
                                {
                                    aplicaFuncion = true;
                                }
                                else if (factUltDiaMes && DateTime.Now.AddDays(1).Day == 1)
                                {
                                    aplicaFuncion = true;
                                }
                                else
                                {
                                    aplicaFuncion = false;
                                }

                                if (aplicaFuncion)
                                {
                                    // Before invoicing, the identification is stripped of dots and
                                    // hyphens, so "12.345-6" becomes "123456". The client is
                                    // checked under that form and created if absent.
                                    ClientesBll objCliBll = new ClientesBll(cdGymnasio);

                                    if (!ClientesBll.ValidateClient(identifi.Replace(".", "").Replace("-", ""), cdGymnasio))
                                    {
                                        // The new client gets the company name as first name, "-"
                                        // as surname, today as birth date and fixed type and sex
                                        // codes. When the insert succeeds, the identification is
                                        // appended to cliNoexisten.
                                        gim_clientes client = new gim_clientes();
                                        client.cli_identifi = identifi.Replace(".", "").Replace("-", "");
                                        client.cli_tipo_identifi = 1;
                                        client.cli_nombres = nombre;
                                        client.cli_primer_apellido = "-";
                                        client.cli_fecha_nacimien = DateTime.Now;
                                        client.cli_sexo = 1;
                                        client.cdgimnasio = cdGymnasio;
                                        if (objCliBll.Insert(client)) { cliNoexisten = cliNoexisten + identifi + ", "; }
                                    }

                                    CobrosAdicionalesBll objCobAdBll = new CobrosAdicionalesBll(cdGymnasio);
                                    gim_cobros_adicionales cobAd;
                                    // The extra charge is looked up by the company's code for this
                                    // gym and branch; when none is found, the line item
                                    // description stays empty.
                                    cobAd = objCobAdBll.GetCobroAdicionalByIdCobro(codigoServicioAdic, cdGymnasio, idSucursal);
                                    string detalleCobAd = "";
                                    if (cobAd != null)
                                    {
                                        detalleCobAd = cobAd.detalle_cobro;
                                    }

                                    // The payload is built as text with single-quoted JSON, which
                                    // Newtonsoft parses. The "dato" header carries the stripped
                                    // identification, the given comercial id and today as both
                                    // start and due date (dd/MM/yyyy). It also carries the
                                    // receivable value, VAT and quantity, and a fixed reason text.
                                    // Every plan, reactivation and pre-invoice field is zero or
                                    // false.
                                    string Objeto = "[{'dato':[{ 'getidsucursal':'" + 0 + "','getidentificacion':'" + identifi.Replace(".", "").Replace("-", "") + "','getidplan':" + 0 + ",'getsucursalplan':'0" + "','getComercial':'" + idComercial + "','getfechainicio':'" + DateTime.Now.ToString("dd/MM/yyyy") + "','getvalor':'" + valCxc.valor + "','getiva':'" + valCxc.valorIva + "','getdescuento':'0,00" + "','getdescripcion':'" + "" + "','getmotivo':'FACTURA AUTOMATICA -CUENTAS POR COBRAR DE ABONADOS" + "','getmotivodesc':'" + "" + "','getusuariodesc':'" + "" + "','getusuariodescCC':'" + "" + "','getcantidad':'" + valCxc.cantidad + "','getdescuentoCant':'0,00','getcantidadvent':'" + valCxc.cantidad + "','getglo_Plandian':" + 0 + ",'getglo_Planresolucion':" + 0 + ",'getglo_cambioPlan':" + "false" + ",'getfechavcto':'" + DateTime.Now.ToString("dd/MM/yyyy") + "','getglo_trasladoPlan':" + "false" + ",'getglo_trasladoPlancc':'" + "" + "','getretireClient':" + "false" + ",'getEmpresa':'0','getAutorizacion':'" + "" + "', 'getBitBolsaDinero': false, 'getHasPreInvoice': false, 'getPreInvoiceId': 0," + "'reactivatePlan': false, " +
                                        "'invoiceToReactivate': 0, " +
                                        "'branchReactivate': 0, " +
                                        "'dianReactivate': 0, " +
                                        "'planToReactivate': 0" + "}],'dato2':[{";
                                    // "dato2" holds one line item of type Cobroadicional and
                                    // "dato4" one CREDITO payment with code 99. Both use value
                                    // plus VAT as the total: a value of 100000 with 19000 VAT
                                    // gives 119000 for the line and for the payment. "dato3" and
                                    // "dato5" stay empty arrays.
                                    Objeto += "'getcodigof':'" + codigoServicioAdic + "','gettipof':'Cobroadicional', 'getdescripcionf':'" + detalleCobAd + "','getivaf':'" + valCxc.valorIva + "','getvaloruf':'" + valCxc.valor + "','getcantidadf':'" + valCxc.cantidad + "','gettotalf':'" + (valCxc.valor + valCxc.valorIva) + "','isAdministration':'false" + "'}], 'dato3': [], 'dato4':[{'getcodigopago':'" + 99 + "','getformapago':'CREDITO','getvalorpago':'" + ((valCxc.valor + valCxc.valorIva)) + "','getcomprobante':'','getdescripcion':'" + "" + "', 'getProveedorDatafono': '" + 0 + "'}],'dato5': []}]";

                                    // Parsed into a dynamic object because GuardarFactura reads
                                    // the payload's sections by name.
                                    dynamic objetoFactura = JsonConvert.DeserializeObject(Objeto);
                                    string idfactura = "";

                                    // The invoice is saved under the original identification (dots
                                    // and hyphens kept), and the returned id is then parsed as a
                                    // number to mark the receivables of this company and branch.
                                    idfactura = GuardarFactura(cdGymnasio, objetoFactura, identifi, idSucursal, true);
                                    // Ids are joined with ", ", so saving 15 and then 16 gives
                                    // "15, 16".
                                    if (facturas == "") { facturas += idfactura; } else { facturas = facturas + ", " + idfactura; }

                                    //Actualizacion de cuentas por cobrar
                                    objPlanesEspBll.ActualizarCuentaPorCobrar(identifi, idSucursal, cdGymnasio, double.Parse(idfactura));
                                }
                            }
                        }

                    }
                }
            }

            // An empty id list means no invoice was saved in this run, and the caller gets an
            // empty string.
            if (facturas != "")
            {
                return "Se han generado automáticamente las facturas: " + facturas + " \nSe aconseja proceder a imprimirlas.";
            }
            else { return ""; }
        }

        /// <summary>
        /// Returns the session gym's invoices that can be reactivated for the given client,
        /// straight from PlanesUsuarioBll.
        /// </summary>
        [WebMethod]
        public static List<eInvoicesToReactivation> GetInvoicesToReactivation(string clientId)
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Empleado"];

            // Each web method stops with the exception message "DeadSession" when no employee
            // session is stored, before any data is read.
            if (obj == null) throw new Exception("DeadSession");

            PlanesUsuarioBll bll = new PlanesUsuarioBll(obj.cdgimnasio);

            return bll.GetInvoicesToReactivation(obj.cdgimnasio, clientId);

        }

        /// <summary>
        /// Returns the first active-package entry for the plan, trimmed, or an empty string when
        /// the list is null or empty.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string ValidateActivePackage(int cdplan)
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (obj == null) throw new Exception("DeadSession");


            PlanesBll bll = new PlanesBll(obj.cdgimnasio);
            gim_planes entity = new gim_planes();

            List<string> listActivePackage = new List<string>();
            listActivePackage = bll.GetActivePackage(cdplan, obj.cdgimnasio);

            if (listActivePackage == null || listActivePackage.Count == 0) return "";
            else return listActivePackage[0].ToString().Trim();
        }

        /// <summary>
        /// Returns the package detail rows of the plan for the session gym exactly as
        /// PlanesUsuarioBll's sibling PlanesBll provides them.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<ePlanesPaquete> ConsultarDetallePlanPaquete(int cdplan)
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (obj == null) throw new Exception("DeadSession");

            PlanesBll bll = new PlanesBll(obj.cdgimnasio);
            List<ePlanesPaquete> listPaquetePlan = new List<ePlanesPaquete>();
            return bll.GetPlanPaqueteByIdwithoutAbstract(cdplan, obj.cdgimnasio);
        }

        
        /// <summary>
        /// Returns true only when all of these hold: the gym has a configuration,
        /// bitRenovateReservationsNewBuy is on, the client's last plan exists with a positive
        /// ticket total, and the reservations procedure returns rows in its second result set.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool ReservaDeClases(string CC)
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (obj == null) throw new Exception("DeadSession");

            ConfiguracionBll bll = new ConfiguracionBll();
            tblConfiguracion entity = new tblConfiguracion();

            entity = bll.GetConfiguration(obj.cdgimnasio);

            if (entity == null)
            {
                return false;
            }
            else
            {
                // A null renewal flag is treated the same as false.
                if (entity.bitRenovateReservationsNewBuy == null || entity.bitRenovateReservationsNewBuy == false)
                {
                    return false;
                }
                else
                {
                    PlanesUsuarioBll PlanBLL = new PlanesUsuarioBll(obj.cdgimnasio);
                    gim_planes_usuario UsuarioPlan = new gim_planes_usuario();

                    UsuarioPlan = PlanBLL.GetUltimoPlanDelCliente(CC.Trim(), obj.cdgimnasio);

                    if (UsuarioPlan == null) return false;
                    else
                    {
                        var TotTiquetes = 0;
                        // A null ticket total counts as 0, which ends the check with false.
                        TotTiquetes = (UsuarioPlan.plusu_intcantidadtotaltiquetes == null) ? 0 : Convert.ToInt32(UsuarioPlan.plusu_intcantidadtotaltiquetes);

                        if (TotTiquetes > 0)
                        {
                            DataSet DTR = new DataSet();

                            // The data context is used only to obtain the gym's connection string;
                            // the procedure runs on a separate SqlConnection.
                            using (AbstractEntityDataContext DbContext = new AbstractEntityDataContext(obj.cdgimnasio))
                            {
                                string connString = DbContext.Connection.ConnectionString;
                                using (SqlConnection conn = new SqlConnection(connString))
                                {
                                    conn.Open();
                                    using (SqlCommand sqlCmd = new SqlCommand("[sp_ReservasClienteFactura]", conn))
                                    {
                                        sqlCmd.CommandType = CommandType.StoredProcedure;
                                        // A timeout of 0 makes ADO.NET wait for the procedure with
                                        // no time limit.
                                        sqlCmd.CommandTimeout = 0;
                                        sqlCmd.Parameters.AddWithValue("@cdgimnasio", obj.cdgimnasio);
                                        sqlCmd.Parameters.AddWithValue("@cc", CC);

                                        SqlDataAdapter da = new SqlDataAdapter(sqlCmd);

                                        da.Fill(DTR);

                                        conn.Close();
                                        conn.Dispose();
                                    }
                                }
                            }

                            if (DTR != null)
                            {
                                // Only the second result set decides the answer, so the procedure
                                // has to return at least two tables; the first is ignored.
                                if (DTR.Tables[1].Rows.Count > 0)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes the session gym with a fixed true flag and an empty final argument to
        /// listaDatosGen2 and returns its list unchanged.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosGenCliente> CargarDatosGeneradosProrrateo(string getidentificacion, string getidplan, string getCantidadVent)
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (obj == null) throw new Exception("DeadSession");
            
            return listaDatosGen2(obj.cdgimnasio, getidentificacion, getidplan, getCantidadVent, true, "");
        }

        /// <summary>
        /// Returns a one-item list built from the first row of the procedure's result, or null when
        /// the client has no rows; any further rows are ignored.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosCobroRecurrenteDebitoClliente> ConsultaClienteCobroRecurrenteDebitoActivo(string CC)
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (obj == null) throw new Exception("DeadSession");

            List<DatosCobroRecurrenteDebitoClliente> DataClien = new List<DatosCobroRecurrenteDebitoClliente>();

            DataTable DtClien = new DataTable();

            using (AbstractEntityDataContext DbContext = new AbstractEntityDataContext(obj.cdgimnasio))
            {
                string connString = DbContext.Connection.ConnectionString;
                using (SqlConnection conn = new SqlConnection(connString))
                {
                    conn.Open();
                    using (SqlCommand sqlCmd = new SqlCommand("[spCobrosRecurrentesDebitosActivosxCliente]", conn))
                    {
                        sqlCmd.CommandType = CommandType.StoredProcedure;
                        sqlCmd.CommandTimeout = 0;
                        sqlCmd.Parameters.AddWithValue("@cdgimnasio", obj.cdgimnasio);
                        sqlCmd.Parameters.AddWithValue("@CC", CC);

                        SqlDataAdapter da = new SqlDataAdapter(sqlCmd);

                        da.Fill(DtClien);

                        // Closing here is safe for the reads below because the DataTable already
                        // holds the filled rows offline.
                        conn.Close();
                        conn.Dispose();

                        if (DtClien.Rows.Count > 0)
                        {
                            DatosCobroRecurrenteDebitoClliente TransfClien = new DatosCobroRecurrenteDebitoClliente();
                            TransfClien.CC = DtClien.Rows[0]["CC"].ToString();
                            TransfClien.Cliente = DtClien.Rows[0]["Cliente"].ToString();
                            TransfClien.IDPLAN = DtClien.Rows[0]["IDPLAN"].ToString();
                            TransfClien.PLAN = DtClien.Rows[0]["PLAN"].ToString();
                            TransfClien.Tipo = DtClien.Rows[0]["Tipo"].ToString();
                            TransfClien.Resultado = DtClien.Rows[0]["Resultado"].ToString();
                            // The next charge date goes through its string form, so parsing
                            // follows the server's current culture.
                            TransfClien.ProximoCobro = Convert.ToDateTime(DtClien.Rows[0]["ProximoCobro"].ToString());
                            DataClien.Add(TransfClien);

                            return DataClien;
                        }
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty string when the client has no PENDIENTE transaction in the session gym.
        /// Otherwise it returns a message naming the reference and the number of minutes to wait.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string ConsultaTransacionPendite(string CC)
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (obj == null) throw new Exception("DeadSession");
            string Message = string.Empty;
            PEL_TransaccionesBll bll = new PEL_TransaccionesBll(obj.cdgimnasio);
            PEL_Transaccion entity = new PEL_Transaccion();

            entity = bll.GetTransactionByClientGymAndState(CC,obj.cdgimnasio, "PENDIENTE");

            if (entity != null)
            {
                PEL_TransaccionesBll trn = new PEL_TransaccionesBll(obj.cdgimnasio);
                PEL_TransaccionDetalle dtn = new PEL_TransaccionDetalle();
                dtn = trn.GetTransactionDetalleByReferencia(entity.tran_strReferencia, obj.cdgimnasio);

                // The wait comes from the MinutesLiveSessionTransaction app setting; an empty
                // setting gives 5 minutes.
                var time = Convert.ToInt32(ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString() == "" ? "5" : ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString());

                // The value phrase is left out when no detail row matches the transaction
                // reference.
                var value = dtn == null ? "" : " por un valor de: " + dtn.det_dcmValor_CI;

                Message = "La referencia " + entity.tran_strReferencia + value + " está en proceso de pago debe esperar " + time + " minutos" ;
            }

            

            return Message;
        }

        /// <summary>
        /// Looks for the client's current regular plan first and falls back to the current special
        /// plan. It returns null when neither exists.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eInvoiceOrCourtesy GetUserPlanByCC(string CC)
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (obj == null) throw new Exception("DeadSession");

            PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll(obj.cdgimnasio);

            eInvoiceOrCourtesy eEntity = planesUsuarioBll.GetPlanActualDelClienteEntity(CC, obj.cdgimnasio);

            if (eEntity != null)
            {
                // The date text fields are filled as dd/MM/yyyy from the DateTime fields before
                // the entity goes back to the page.
                eEntity.initialDate = eEntity.datetimeInitialDate.ToString("dd/MM/yyyy");
                eEntity.finalDate = eEntity.datetimeFinalDate.ToString("dd/MM/yyyy");

                return eEntity;
            }
            else
            {
                PlanesUsuarioEspecialBll objPlanesEsp = new PlanesUsuarioEspecialBll();

                eEntity = objPlanesEsp.GetPlanEspecialActualDelClienteEntity(CC, obj.cdgimnasio);

                if (eEntity != null)
                {
                    eEntity.initialDate = eEntity.datetimeInitialDate.ToString("dd/MM/yyyy");
                    eEntity.finalDate = eEntity.datetimeFinalDate.ToString("dd/MM/yyyy");

                    return eEntity;
                }
                else
                {
                    return null;
                }
            }
        }

        #region CONGELACION MASIVA
        /// <summary>
        /// Parses the page's JSON text into a dynamic object. It passes that object, with the
        /// session gym, branch, user name and user identification, to accionesCongelacionMasiva and
        /// returns its text.
        /// </summary>
        [WebMethod]
        public static string GuardarAccionesCongelacionMasiva(string dato)
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (obj == null) throw new Exception("DeadSession");

            dynamic jsonParse = JsonConvert.DeserializeObject(dato);

            return accionesCongelacionMasiva(obj.cdgimnasio, obj.IdSucursal, obj.NombreUsuario, obj.IdentificacionUsuario,jsonParse);

        }
        #endregion

        /// <summary>
        /// Returns the name of the month in which the administration fee is charged, or an empty
        /// string when no period covers the current month. Periods come from the second table of
        /// the fee configuration.
        /// </summary>
        private static string GetMonthAdministrationPay(int addCashingAdmin, int gymId)
        {
            AdministrationBll administrationBll = new AdministrationBll();
            string nameMonth = string.Empty;

            using (DataSet ds = administrationBll.GetAdminFeeConfig("GetAdminFeeConfig", addCashingAdmin, gymId))
            {
                if (ds !=null && ds.Tables.Count >0)
                {
                    if (ds.Tables[1].Rows.Count >0)
                    {
                        foreach (DataRow row in ds.Tables[1].Rows)
                        {

                            // Both period bounds are inclusive. With a period of 1 to 6 and
                            // cashing month 3, in May the result is the current culture's name for
                            // March. When several rows match, the last one wins. A period whose
                            // first month is larger than its last (11 to 2) can never match.
                            if (DateTime.Today.Month >= Convert.ToInt32(row["pdb_intInitialMonthPeriod"].ToString()) && DateTime.Today.Month <= Convert.ToInt32(row["pdb_intFinalMonthPeriod"].ToString()))
                            {
                                nameMonth = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Convert.ToInt32(row["pdb_intCashingMonth"].ToString()));
                            }
                        }
                    }
                }
            }


            return nameMonth;
        }

        /// <summary>
        /// True when the business layer returns at least one row for this invoice, resolution,
        /// session gym and branch, and false otherwise.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool consultaPlanesCompartidosFactura(int facturaid,int resolucionid)
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (obj == null) throw new Exception("DeadSession");
            DataTable dtTable = new DataTable();
            PlanesUsuarioBll PlanBLL = new PlanesUsuarioBll(obj.cdgimnasio);

            dtTable = PlanBLL.consultaPlanesCompartidosFactura(obj.cdgimnasio,facturaid,obj.IdSucursal,resolucionid);
            if(dtTable.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
