/*
 * Exposes ASMX web methods, also callable from client script, that sit in front of business-layer
 * classes for a gym system. They cover tutorial videos from a remote SOAP service, client search,
 * fingerprint lists and matching, payment options, entry validation, QR access codes and a
 * key-guarded client lookup. Session-bound methods read an ObjSession stored under "Empleado" or
 * "Cliente", throw "SessionFailed" when it is absent, and pass its cdgimnasio to private helpers
 * shared by the client and employee variants. All other methods take cdgimnasio as a parameter and
 * build a fresh BLL object on every call, so no state is kept between requests.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
// using NorriVo.Core.wsSupremaMatcherVersionHuella;  (namespace not in the project; nothing here uses it)
using Solnotra.NorriVo;
using Solnotra.NorriVo.wsMelleTia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
// using NorriVo.Core.EF;  (namespace not in the project; nothing here uses it)
// using NorriVo.Core.Resources;  (namespace not in the project; nothing here uses it)
using System.Web.UI;
// using NorriVo.Core.Encrypt;  (namespace not in the project; nothing here uses it)
using System.Configuration;
using NorriVo.Core.Session;
using System.Data.SqlClient;
using System.Web.Security;
// using NorriVo.Core.Accountactivitydetail;  (namespace not in the project; nothing here uses it)

namespace Solnotra.NorriVo.WebServices
{
    /// <summary>
    /// Descripción breve de Generic1
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class Generic1 : System.Web.Services.WebService
    {
        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }

        /// <summary>
        /// Returns null rather than an empty list in two cases: when no positive application id can
        /// be resolved, and when the remote table is null or has no rows. Callers must therefore
        /// treat null as "no videos".
        /// </summary>
        [WebMethod(Description = "Método que permite consultar y retornar una lista de videos de un formulario específico.")]
        public List<eTutorialVideo> GetVideoTutorials(string formName, bool isNet, int applicationId)
        {
            List<eTutorialVideo> lstTutorialVideo = new List<eTutorialVideo>();
            // The SOAP client is disposed when the using block ends, on every one of the three
            // return paths below.
            using (wsMelleTiaSoapClient objWsMelleTia = new wsMelleTiaSoapClient())
            {
                // Only non-.NET requests with id 0 fall back to the IdAplicacionNorriVo app
                // setting. A .NET request with id 0 keeps 0 and ends in null. If the setting is
                // missing, Convert.ToInt32 of a null string gives 0, which also ends in null.
                if (applicationId == 0 && isNet == false)
                {
                    applicationId = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["IdAplicacionNorriVo"]);
                }

                // Negative ids skip the remote call as well and return null.
                if (applicationId > 0)
                {
                    using (DataTable dt = objWsMelleTia.GetTutorialVideosByAppByForm(applicationId, formName, isNet))
                    {
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            foreach (DataRow item in dt.Rows)
                            {
                                eTutorialVideo entity = new eTutorialVideo();

                                //Se detallan los valores del tutorial de video
                                entity.applicationId = Convert.ToInt32(item["tuvi_intApplicationId"].ToString());
                                // The value goes through its string form, is parsed with the
                                // current culture and is re-emitted as year/month/day with
                                // slashes. This makes creationDate a string independent of the
                                // server's date format.
                                entity.creationDate = Convert.ToDateTime(item["tuvi_dtmCreationDate"].ToString()).ToString("yyyy/MM/dd");
                                entity.creationUser = item["tuvi_strCreationUser"].ToString();
                                // The DataRow indexer gives DBNull rather than null for database
                                // nulls, and DBNull.ToString() is empty. A null or blank form id
                                // therefore reaches the empty-string branch and becomes 0; a value
                                // of " 12 " becomes 12 after Trim.
                                entity.formId = item["tuvi_intFrmId"] == null ? 0 : item["tuvi_intFrmId"].ToString().Trim() == "" ? 0 : Convert.ToInt32(item["tuvi_intFrmId"].ToString().Trim());
                                entity.formName = item["tuvi_strFrmName"] == null ? "" : item["tuvi_strFrmName"].ToString();
                                entity.id = Convert.ToInt32(item["tuvi_intId"].ToString());
                                // Unlike creationDate, modifiedDate keeps the raw trimmed text of
                                // the column. Its format therefore follows the culture of the
                                // ToString conversion, and a null column gives an empty string.
                                entity.modifiedDate = item["tuvi_dtmModifiedDate"] == null ? "" : item["tuvi_dtmModifiedDate"].ToString().Trim();
                                entity.modifiedUser = item["tuvi_strModifiedUser"] == null ? "" : item["tuvi_strModifiedUser"].ToString().Trim();
                                // Convert.ToBoolean on a string accepts "True" or "False" in any
                                // case. A bit column's value converts to that text, so it
                                // round-trips here.
                                entity.state = Convert.ToBoolean(item["tuvi_bitState"].ToString());
                                entity.technicalName = item["tuvi_strTechnicalName"].ToString().Trim();
                                entity.title = item["tuvi_strTitle"].ToString().Trim();
                                entity.url = item["tuvi_strUrl"].ToString().Trim();

                                lstTutorialVideo.Add(entity);
                            }
                            return lstTutorialVideo;
                        }
                        return null;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Employee variant of the client search: the gym always comes from the "Empleado" session,
        /// never from the caller.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<eCliente> getClientsFilterEmployed(string filter)
        {
            // The new ObjSession is replaced at once by the session value. A missing key yields
            // null, the cast of null succeeds, and the check below catches it.
            ObjSession objSession = new ObjSession();

            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }
            else
            {
                return getClientsFilter(filter, objSession.cdgimnasio);
            }
        }
        /// <summary>
        /// Shared by the session wrapper. The filter string goes to ClientesBll unchanged, and the
        /// BLL's list is returned as is.
        /// </summary>
        private List<eCliente> getClientsFilter(string filter, int cdgimnasio)
        {
            List<eCliente> lstClients = new List<eCliente>();
            ClientesBll objClient = new ClientesBll(cdgimnasio);
            lstClients = objClient.GetClientsByGymWithFilter(cdgimnasio, filter);
            return lstClients;
        }
        [WebMethod(Description = "Método que permite consultar las huellas de un cliente.")]
        public List<eHuellas> GetHuella(int cdgimnasio, string clientID)
        {
            // Unlike the session-bound methods, the gym id here comes straight from the caller.
            // The client id is passed through without trimming.
            HuellaBll objHuella = new HuellaBll(cdgimnasio);
            return objHuella.ClienteHuellaLista(clientID, cdgimnasio);
        }
        [WebMethod(Description = "Método que permite consultar todas las huellas de un gimnasio.")]
        public List<eHuellas> GetHuellaGym(int cdgimnasio)
        {
            // Gym-wide list of fingerprints with no client filter. GetHuellaGym2 below differs
            // only in calling ClienteHuellaListaGym2.
            HuellaBll objHuella = new HuellaBll(cdgimnasio);
            return objHuella.ClienteHuellaListaGym(cdgimnasio);
        }
        [WebMethod(Description = "Método que permite consultar todas las huellas de un gimnasio en una tabla.")]
        public List<eHuellas> GetHuellaGym2(int cdgimnasio)
        {
            HuellaBll objHuella = new HuellaBll(cdgimnasio);
            return objHuella.ClienteHuellaListaGym2(cdgimnasio);
        }

        /// <summary>
        /// Metodo que retorna el identificador de la huella, si esta coincide con alguna del gimnasio por medio de un metodo de suprema
        /// </summary>
        /// <param name="cdgimnasio">Id del gimnasio</param>
        /// <param name="identifi">Id de la tabla donde se van a validar las huellas</param>
        /// <param name="imageBytes">Byte de la imagen de la huella capturada</param>
        /// <returns>Id del cliente encontrado mediante la huella</returns>
        [WebMethod(Description = "Método que permite consultar todas las huellas que contenga una id de un gimnasio. OD1404")]
        public string validatefootprint(int cdgimnasio, string identifi, byte[] imageBytes)
        {
            // Loads the fingerprints registered under identifi for the gym and compares each
            // stored template with the captured image through SupremaBll. The first match wins, so
            // list order decides when several entries match. An empty string means the list was
            // null, the list was empty, or nothing matched. identifi is trimmed first, which
            // requires a non-null value.
            string identif;
            SupremaBll objsuprema = new SupremaBll();
            List<eHuellas> listafp = new List<eHuellas>();
            listafp = objsuprema.ObtenerHuellasClienteRegistro(cdgimnasio, identifi.Trim());
            identif = "";
            if (listafp == null)
            {
                return "";
            }
            foreach (var item in listafp)
            {
                // Stored templates are kept as base64 and decoded just before comparison.
                // Malformed stored data raises FormatException, and because nothing here catches
                // it, the exception reaches the caller.
                if (objsuprema.validarHuellaCliente( imageBytes,Convert.FromBase64String(item.byteHuella)))
                {
                    return item.identification;
                }
                else
                {
                    identif = "";
                }
            }
            return identif;
        }
        /// <summary>
        /// Metodo que retorna una tabla con los datos de la huella en bytes, el dato de la huella y el id del cliente
        /// </summary>
        /// <param name="cdgimnasio">Id del gimnasio</param>
        /// <param name="identifi">Id de la tabla donde se van a validar las huellas</param>
        /// <returns>Datatable con los datos de las huellas </returns>
        private static DataTable getHuellaWSGymTabla(int cdgimnasio, string identifi)
        {

            DataTable tbl_huellas = new DataTable("Tbl_huellas");
            List<eHuellas> listafp = new List<eHuellas>();
            HuellaBll objHuella = new HuellaBll(cdgimnasio);
            listafp = objHuella.ClienteHuellaListaGymIdentif(cdgimnasio, identifi);
            tbl_huellas.Columns.Add("byteHuella", typeof(byte[]));
            tbl_huellas.Columns.Add("byteHuellastring", typeof(string));
            tbl_huellas.Columns.Add("id", typeof(string));
            foreach (var item in listafp)
            {
                byte[] byteArray = Convert.FromBase64String(item.byteHuella);
                DataRow row = tbl_huellas.NewRow();
                row["byteHuella"] = byteArray;
                row["byteHuellastring"] = item.byteHuella;
                row["id"] = item.identification;
                tbl_huellas.Rows.Add(row);
            }
            return tbl_huellas;
        }
        /// <summary>
        /// Metodo que retorna una tabla con los datos de la huella en bytes, el dato de la huella y el id del cliente 
        /// </summary>
        /// <param name="cdgimnasio">Id del gimnasio</param>
        /// <param name="identifi">Id de la tabla donde se van a validar las huellas</param>
        /// <returns>Datatable con los datos de las huellas </returns>
        [WebMethod(Description = "Método que permite consultar todas las huellas que contenga una id de un gimnasio. OD1404 y devolverla en una entidad")]
        public DataTable ConsultadehuellasEntidad(int cdgimnasio, string identifi)
        {

            // A DataTable needs a name to be XML-serialized by an ASMX method, hence
            // "Tbl_huellas". Each row carries the decoded bytes, the original base64 string in
            // hue_dato and the identification. An empty list yields the columns with no rows; the
            // foreach needs a non-null list.
            DataTable tbl_huellas = new DataTable("Tbl_huellas");
            List<eHuellas> listafp = new List<eHuellas>();
            HuellaBll objHuella = new HuellaBll(cdgimnasio);
            listafp = objHuella.ClienteHuellaListaGymIdentif(cdgimnasio, identifi);
            tbl_huellas.Columns.Add("byteHuella", typeof(byte[]));
            tbl_huellas.Columns.Add("hue_dato", typeof(string));
            tbl_huellas.Columns.Add("hue_identifi", typeof(string));
            foreach (var item in listafp)
            {
                byte[] byteArray = Convert.FromBase64String(item.byteHuella);
                DataRow row = tbl_huellas.NewRow();
                row["byteHuella"] = byteArray;
                row["hue_dato"] = item.byteHuella;
                row["hue_identifi"] = item.identification;
                tbl_huellas.Rows.Add(row);
            }
            return tbl_huellas;
        }
        /// <summary>
        /// Client-session variant. The employee variant further down shares the same private helper
        /// and differs only in the session key it reads.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool getWithPaymentGateway()
        {
            ObjSession objSession = new ObjSession();

            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }
            else
            {
                return getWithPaymentGateway(objSession.cdgimnasio);
            }
        }
        /// <summary>
        /// The result depends only on whether the gym record has a paymentGatewayID. The freshly
        /// built gim_gimnasio is overwritten by GetGymById before it is read.
        /// </summary>
        private bool getWithPaymentGateway(int cdgimnaiso)
        {
            GimnasioBll obgimnasio = new GimnasioBll(cdgimnaiso);
            gim_gimnasio Gimnasio = new gim_gimnasio();
            Gimnasio = obgimnasio.GetGymById(cdgimnaiso);
            if (Gimnasio.paymentGatewayID.HasValue)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        [WebMethod(EnableSession = true)]
        public bool getWithDebitAccount()
        {
            ObjSession objSession = new ObjSession();

            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }
            else
            {
                return getWithDebitAccount(objSession.cdgimnasio);
            }
        }
        /// <summary>
        /// Reads the gym configuration. Both a missing configuration and a DebitAccount value of
        /// null count as false.
        /// </summary>
        private bool getWithDebitAccount(int cdgimnaiso)
        {
            ConfiguracionBll objConfiguracion = new ConfiguracionBll(cdgimnaiso);
            tblConfiguracion configuracion = new tblConfiguracion();
            configuracion = objConfiguracion.GetConfiguration(cdgimnaiso);
            if (configuracion != null)
            {
                // HasValue is checked first, so Convert.ToBoolean only sees a real value. For
                // example, null gives false, false gives false and true gives true.
                return configuracion.DebitAccount.HasValue && Convert.ToBoolean(configuracion.DebitAccount);
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Same payment-gateway check as the client variant, but it requires the "Empleado" session
        /// instead of "Cliente".
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool getWithPaymentGatewayEmployed()
        {
            ObjSession objSession = new ObjSession();

            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }
            else
            {
                return getWithPaymentGateway(objSession.cdgimnasio);
            }
        }
        /// <summary>
        /// Employee counterpart of getWithDebitAccount, sharing the same private helper.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool getWithDebitAccountEmployed()
        {
            ObjSession objSession = new ObjSession();

            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }
            else
            {
                return getWithDebitAccount(objSession.cdgimnasio);
            }
        }
        [WebMethod(Description = "Método que permite consultar y validar configuración del ingreso.")]
        public String GetResultValidationsIncome(int cdgimnasio, int idsucursal, string clientID)
        {
            // Returns whatever string ConfiguracionIngresoBll produces for the gym, branch and
            // client. The value is not interpreted here.
            ConfiguracionIngresoBll objSettingBLL = new ConfiguracionIngresoBll(cdgimnasio);
            return objSettingBLL.GetConfigurationByIdcc(cdgimnasio, idsucursal,  clientID);
        }
        [WebMethod(Description = "Método que consulta si un cliente tiene debito automatico.")]
        public bool checkAutomaticDebit(int cdgimnasio, int idPlan, string idClient)
        {
            DebitAccountBll objDebit = new DebitAccountBll(cdgimnasio);
            PEL_CobrosRecurrentesBll objRecurrent = new PEL_CobrosRecurrentesBll(cdgimnasio);
            // The OR short-circuits: PEL_CobrosRecurrentesBll is only queried when DebitAccountBll
            // finds no automatic debit. Either source reporting one makes the result true.
            if (objDebit.checkAutomaticDebit(cdgimnasio, idPlan, idClient) || objRecurrent.checkAutomaticDebit(cdgimnasio, idPlan, idClient))
            {
                return true;
            }
            return false;
        }

        [WebMethod(Description = "Método que permite obtener id del usuario por QR." +
            "El ultimo valor que trae en el string es para ver si es cliente o empleado")]
        public string GetIdByQR(string qr, int cdgimnasio)
        {
            // Any exception, including one from building CodigosQrBLL, becomes "0". A failure
            // therefore looks the same to the caller as a "0" returned by the BLL.
            try
            {
                CodigosQrBLL objEntry = new CodigosQrBLL(cdgimnasio);
                return objEntry.GetIdByQR(qr, cdgimnasio);
            }
            catch (Exception)
            {
                return "0";
            }
        }

        [WebMethod(Description = "Método para recibir marcaciones denegadas por temperatura.")]
        public bool canceledForTemperature(string qr, int cdgimnasio, int branch, int temperature, string id, DateTime entryHour)
        {
            // Failures map to false, which is the same value a refused registration would return.
            try
            {
                CodigosQrBLL objEntryCancel = new CodigosQrBLL(cdgimnasio);
                return objEntryCancel.canceledForTemperature(qr, cdgimnasio, branch, temperature, id, entryHour);
            }
            catch (Exception)
            {
                return false;
            }
        }

        [WebMethod(Description = "Método de validación de códigos de acceso.")]
        public string validationAccess(string qr, int cdgimnasio)
        {
            // Result codes, traced from the first row returned for the QR code. If the code is
            // active, marked sin_huella, and disabling it succeeds, the identifi is returned, so
            // the code can be used only once. If disabling fails the result is "1". An active code
            // without sin_huella gives "2", an inactive code gives "3", and no row or any
            // exception gives "4". For example, a row with bitActivo true and sin_huella false
            // returns "2".
            try
            {
                CodigosQrBLL objEntry = new CodigosQrBLL(cdgimnasio);
                eCodigosQr entryCode = new eCodigosQr();
                DataTable tblCode = new DataTable();
                tblCode = objEntry.validationAccess(qr, cdgimnasio);
                // Only the first row is read, and extra rows are ignored. A null table throws
                // here, and the catch turns that into "4".
                if (tblCode.Rows.Count > 0)
                {
                    entryCode.PK_codigoId = Convert.ToInt32(tblCode.Rows[0]["PK_codigoId"]);
                    entryCode.cdgimnasio = Convert.ToInt32(tblCode.Rows[0]["cdgimnasio"]);
                    entryCode.branch = Convert.ToInt32(tblCode.Rows[0]["branch"]);
                    entryCode.creationDate = Convert.ToDateTime(tblCode.Rows[0]["creationDate"]);
                    // These columns pass through ToString, so a DBNull becomes an empty string.
                    // Convert.ToBoolean of an empty string throws FormatException, which likewise
                    // ends in "4".
                    entryCode.toEntry = Convert.ToBoolean(tblCode.Rows[0]["toEntry"].ToString());
                    entryCode.toExit = Convert.ToBoolean(tblCode.Rows[0]["toExit"].ToString());
                    entryCode.qr = tblCode.Rows[0]["qr"].ToString();
                    entryCode.bitActivo = Convert.ToBoolean(tblCode.Rows[0]["bitActivo"].ToString());
                    entryCode.sin_huella = Convert.ToBoolean(tblCode.Rows[0]["sin_huella"].ToString());
                    entryCode.identifi = tblCode.Rows[0]["identifi"].ToString();
                    if (entryCode.bitActivo == true)
                    {
                        if (entryCode.sin_huella == true)
                        {
                            // This calls the public web method directly, so its own catch turns
                            // any failure into false, and false is reported as "1".
                            bool disabled = disableAccessCodes(entryCode.PK_codigoId, entryCode.cdgimnasio);
                            if (disabled == true)
                            {
                                return entryCode.identifi;
                            }
                            else
                            {
                                return "1";
                            }
                        }
                        else
                        {
                            return "2";
                        }
                    }
                    else
                    {
                        return "3";
                    }
                }
                else
                {
                    return "4";
                }
            }
            catch (Exception)
            {
                return "4";
            }
        }

        [WebMethod(Description = "Método de inactivación de códigos de accesos")]
        public bool disableAccessCodes(int codigo, int cdgimnasio)
        {
            // Any exception from the BLL becomes false, which is indistinguishable from a normal
            // "not disabled" result.
            try
            {
                CodigosQrBLL objEntry = new CodigosQrBLL(cdgimnasio);
                return objEntry.disableAccessCodes(codigo, cdgimnasio);
            }
            catch (Exception)
            {
                return false;
            }
        }


        [WebMethod(Description = "Método que permite consultar un cliente especifico por medio de una clave")]
        public DataTable dtConsultaClient(int cdgimnasio, string identifi, string psw)
        {
            try
            {
                // psw must be non-null, non-empty and equal to the expected key after ToUpper, so
                // the comparison ignores case. Otherwise an exception is thrown; the catch below
                // rethrows it, so the caller receives a SOAP fault rather than an empty table.
                if (psw != "" && psw != null)
                {
                    if (psw.ToUpper() != "YOUR_ACCESS_KEY")
                    {
                        throw new Exception("No esta Autirozado para consumir este metodo");
                    }
                }
                else
                {
                    throw new Exception("No está Autirozado para consumir este metodo");
                }

                // The table is named "Cliente" so it can be serialized. When no client matches, it
                // is returned with neither columns nor rows.
                DataTable result = new DataTable("Cliente");
                gim_clientes objclient = new gim_clientes();
                ClientesBll objBllclient = new ClientesBll(cdgimnasio);
                objclient = objBllclient.GetClienteByIdentificacion(identifi, cdgimnasio);

                if (objclient != null)
                {
                    result.Columns.Add("Telefono", typeof(string));
                    result.Columns.Add("Celular", typeof(string));
                    result.Columns.Add("Direccion", typeof(string));
                    result.Columns.Add("Nombre", typeof(string));

                    DataRow row = result.NewRow();
                    // Null contact fields are written as empty strings, so every column always
                    // holds a string.
                    row["Telefono"] = objclient.cli_telefono == null ? "" : objclient.cli_telefono;
                    row["Celular"] = objclient.cli_celular == null ? "" : objclient.cli_celular;
                    row["Direccion"] = objclient.cli_direccio == null ? "" : objclient.cli_direccio;
                    // Name parts are joined with single spaces after nulls become empty strings.
                    // For example, "A", null and "B" give "A  B", with two spaces, and the result
                    // is not trimmed.
                    row["Nombre"] = (objclient.cli_nombres == null ? "" : objclient.cli_nombres) + " " + (objclient.cli_primer_apellido == null ? "" : objclient.cli_primer_apellido) + " " + (objclient.cli_segundo_apellido == null ? "" : objclient.cli_segundo_apellido);
                    result.Rows.Add(row);

                }
                return result;
            }
            catch (Exception ex)
            {

                // Every exception, authorization failures included, leaves the method through this
                // rethrow.
                throw ex;
            }
        }
    }
}
