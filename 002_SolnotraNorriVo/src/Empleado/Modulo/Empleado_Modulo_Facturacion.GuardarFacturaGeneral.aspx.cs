/*
 * These are page web methods behind the invoicing screen. Each public method first reads the
 * employee session stored under "Empleado" and throws "DeadSession" when it is missing. Most then
 * scope their work to that session's gym code and branch. Users and permissions come from the
 * central platform's SOAP client, and the rest goes through the business-layer classes. Saving an
 * invoice and running invoice actions go through private helpers: one needs a billing resolution,
 * and the other records the invoiced plan's state before and after its stored procedure. Two
 * methods fetch an invoice's electronic document from its technological supplier over HTTP.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Data.SqlClient;
using System.Data;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using Solnotra.NorriVo.wsMelleTia;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {

        #region PermisosXml

        /// <summary>
        /// Maps each permission row that the central platform returns for identification id into a
        /// PermissionDetail, reading columns by position (0 to 3, then 8). A different column order
        /// in the service's table changes the values or makes the Convert calls throw. It returns
        /// null, not an empty list, when the service sends no rows, so callers must test for null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<global::Solnotra.NorriVo.wsMelleTia.PermissionDetail> GetPermissionByIdemtification(string id)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) { throw new Exception("DeadSession"); }
            List<global::Solnotra.NorriVo.wsMelleTia.PermissionDetail> listado = new List<global::Solnotra.NorriVo.wsMelleTia.PermissionDetail>();

            // The SOAP client is disposed when this using block ends, including on the early null
            // return.
            using (wsMelleTiaSoapClient melleTiaCliente = new wsMelleTiaSoapClient())
            {
                DataTable dtPermissionDetail = melleTiaCliente.ConsultarPermisos(0, "ListarPorIdentification", id.ToString(), session.cdgimnasio_MSW);
                if (dtPermissionDetail.Rows.Count > 0)
                {
                    foreach (DataRow row in dtPermissionDetail.Rows)
                    {
                        global::Solnotra.NorriVo.wsMelleTia.PermissionDetail permission = new global::Solnotra.NorriVo.wsMelleTia.PermissionDetail();
                        permission.idPermissionDetail = Convert.ToInt32(row[0].ToString());
                        permission.idRoll = Convert.ToInt32(row[1].ToString());
                        permission.idPermission = Convert.ToInt32(row[2].ToString());
                        // Convert.ToBoolean on a string accepts only "True" or "False" text, in
                        // any case; any other text throws FormatException.
                        permission.activo = Convert.ToBoolean(row[3].ToString());
                        permission.valuePermission = row[8] == null ? "" : row[8].ToString();
                        listado.Add(permission);
                    }
                }
                else
                {
                    return null;
                }
                return listado;
            }
        }
        #endregion

        #region "Descuentos"

        /// <summary>
        /// Decides what discount rights the user named in usuario has. The name must match a
        /// platform user of the gym's company and the password must validate. That user's
        /// identification (strCedula) then drives two independent checks: the employee's manager
        /// flag gives tipo, and the platform permissions give permiso. The result is a one-element
        /// list.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Descuentos> DescuentosUsuario(string usuario, string clave)
        {
            ObjSession session = new ObjSession();
            List<Descuentos> ListaDescuentos = new List<Descuentos>();


            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) { throw new Exception("DeadSession"); }
            /*  Se valida si el usuario con el que se esta haciendo el ingreso a Play Factura es un gerente
                esto con el fin de controlar el descuento que se le puede dar al cliente.
            */
            EmpleadosBll objEmp = new EmpleadosBll(session.cdgimnasio);
            bool esGerente = false;

            gim_gimnasio gimnasio = new gim_gimnasio();
            GimnasioBll gimnasioBll = new GimnasioBll(session.cdgimnasio);
            // The gym record is read for its IdMelleTia, the number the platform calls below take
            // as the company.
            gimnasio = gimnasioBll.GetGymById(session.cdgimnasio);

            using (wsMelleTiaSoapClient MelleTiaCliente = new wsMelleTiaSoapClient())
            {
                // Every user of the company is listed, and the name is matched with a
                // case-sensitive equality. Only the first matching row counts, because every path
                // out of the match breaks the loop.
                DataTable dtUserMelleTia = MelleTiaCliente.ConsultarTodosLosUsuariosPoridEmpresa(Convert.ToInt32(gimnasio.IdMelleTia));

                string valor = string.Empty;
                if (dtUserMelleTia.Rows.Count > 0)
                {
                    for (int i = 0; i < dtUserMelleTia.Rows.Count; i++)
                    {
                        if(dtUserMelleTia.Rows[i]["strNombreUsuario"].ToString() == usuario)
                        {
                            // The user's password, checked by the central platform as staff sign-in checks it: a wrong one authorizes nothing.
                            DataTable dtClave = MelleTiaCliente.ValidarLogueoUsuarioPorEmpresa(usuario, clave, Convert.ToInt32(gimnasio.IdMelleTia));
                            // A reply with no rows, or with a false first cell, ends the search
                            // before valor is set, so the user is not linked to any employee
                            // identification.
                            if (dtClave.Rows.Count == 0 || !Convert.ToBoolean(dtClave.Rows[0][0])) break;
                            valor = dtUserMelleTia.Rows[i]["strCedula"].ToString();
                            // usuario is rewritten with the stored name, which equals the given
                            // one because the comparison above is exact.
                            usuario = dtUserMelleTia.Rows[i]["strNombreUsuario"].ToString();
                            break;
                        }
                    }
                }

                Descuentos descuento = new Descuentos();
                descuento.usuario = usuario;
                descuento.getusuariodescCC = valor;
                var EmpleadosResul = objEmp.GetEmpleadoPorCedulaYGimnasio(session.cdgimnasio, valor);
                if (EmpleadosResul != null)
                {
                    // A null bitEsGerente counts as not a manager. An employee who is not found
                    // also counts as not a manager, since esGerente keeps its false start.
                    esGerente = Convert.ToBoolean(EmpleadosResul.bitEsGerente == null ? false : EmpleadosResul.bitEsGerente);
                }

                if (!esGerente)
                {
                    descuento.tipo = "NO";
                }
                else
                {
                    descuento.tipo = "SI";
                }

                using (wsMelleTiaSoapClient MelleTiaClientePermiso = new wsMelleTiaSoapClient())
                {
                    // The identification is trimmed before the permission query, unlike the raw id
                    // used by GetPermissionByIdemtification.
                    DataTable dtPermissionDetail = MelleTiaClientePermiso.ConsultarPermisos(0, "ListarPorIdentification", valor.Trim().ToString(), session.cdgimnasio_MSW);
                    if (dtPermissionDetail.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtPermissionDetail.Rows.Count; i++)
                        {
                            // permiso ends as "SI" as soon as any row's third column is 10. Each
                            // earlier row sets "NO", and the match overwrites it. Example: rows
                            // holding 4 then 10 give "NO" on the first pass and "SI" on the
                            // second, then the loop breaks. A non-numeric cell makes
                            // Convert.ToInt32 throw.
                            if (10 == Convert.ToInt32(dtPermissionDetail.Rows[i][2].ToString()))
                            {
                                descuento.permiso = "SI";
                                break;
                            }
                            descuento.permiso = "NO";
                        }
                    }
                    else
                    {
                        descuento.permiso = "NO";
                    }
                    // The returned list always holds exactly this one entry.
                    ListaDescuentos.Add(descuento);
                    return ListaDescuentos;
                }
            }
        }

        #endregion

        #region "Guardado de factura en DB"

        /// <summary>
        /// The posted text is deserialized without a target type, so Json.NET yields a JToken,
        /// which GuardarFactura casts back. Passing branch 0 makes the invoice take the session's
        /// branch, with an empty company and bitAbonado false.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string GuardarFacturaGeneral(string dato)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) { throw new Exception("DeadSession"); }
            dynamic info = JsonConvert.DeserializeObject(dato);
            return GuardarFactura(session.cdgimnasio, info, "", 0, false);
        }

        /// <summary>
        /// Saves the posted invoice (header, lines, payments) under the branch's resolution
        /// (dian(false)) with the number that resolution gives next, by the signed-in employee; a
        /// branch of 0 is the session's. empresaAbonado and bitAbonado are given by the automatic
        /// invoicing of the subscribers' receivables. Returns the new invoice number.
        /// </summary>
        private static string GuardarFactura(int cdgimnasio, dynamic Jsondato, string empresaAbonado, int idSucursal, bool bitAbonado)
        {
            // The session is read again here without a null check; the web method that calls this
            // helper has already made that check.
            ObjSession session = (ObjSession)HttpContext.Current.Session["Empleado"];
            gim_dian resolucion = dian(false);
            if (resolucion == null)
                throw new Exception("No se encontró resolución de facturación configurada");
            // The resolution's dia_codigo identifies it to the business layer, and whatever that
            // layer returns is passed back unchanged.
            return new PlanesUsuarioBll(cdgimnasio).GuardarFactura((Newtonsoft.Json.Linq.JToken)Jsondato, cdgimnasio, resolucion.dia_codigo, idSucursal != 0 ? idSucursal : session.IdSucursal, session.IdentificacionUsuario, empresaAbonado, bitAbonado);
        }

        #endregion

        #region "Carga detalle de facturaenc"

        /// <summary>
        /// A thin wrapper that limits the invoice-header lookup, by client identification, invoice
        /// and resolution, to the session's gym.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosFactura> CargarDetalleFacturaEnc(string cc, string fact, string iddian)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) { throw new Exception("DeadSession"); }
            return listadatosFactura(session.cdgimnasio, cc, fact, iddian);
        }

        #endregion

        #region "Carga detalle de factura 27-04-2022"

        /// <summary>
        /// Unlike the header lookup, this one takes the branch from the caller, not from the
        /// session.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosFacturaDet> CargarDetalleFac(string fact, string iddian, int idsucursal) 
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) { throw new Exception("DeadSession"); }
            return listadatosFacturaDet(session.cdgimnasio, fact, iddian, idsucursal);
        }

        [System.Web.Services.WebMethod]
        public static List<DatosFacturaDetform> CargarDetalleFacForm(string fact, string iddian, int idsucursal)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) { throw new Exception("DeadSession"); }

            return listadatosFacturaDetForm(session.cdgimnasio, fact, iddian, idsucursal);
        }

        #endregion

        /*  Metodo para la carga de la informacion del usuario por medio de su Id */
        [System.Web.Services.WebMethod]
        public static string GetUserIdFromSession()
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) { throw new Exception("DeadSession"); }

            return session.IdentificacionUsuario;
        }

        #region "Ejecución de acciones"
        /// <summary>
        /// The signed-in employee's identification is passed twice, as both plusu_usuario and
        /// indentificacionusuario.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool GuardarAcciones(string dato)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) { throw new Exception("DeadSession"); }
            dynamic info = JsonConvert.DeserializeObject(dato);
            return acciones(session.cdgimnasio, session.IdSucursal, session.IdentificacionUsuario, session.IdentificacionUsuario, info);
            
        }

        /// <summary>
        /// Runs the action posted for one invoice through spFacturas_Est (see AccionesFactura) and records
        /// the change of the invoiced plan in the movements table.
        /// </summary>
        private static bool acciones(int cdgimnasio, int idsucursal, string plusu_usuario, string indentificacionusuario, dynamic Jsondato)
        {
            string plusu_numero_fact = AppCode.AccionesFactura.Factura(Jsondato);
            PlanesUsuarioBll planesBll = new PlanesUsuarioBll(cdgimnasio);
            gim_planes_usuario plan = planesBll.GetPlanByNumFactura(Convert.ToDouble(plusu_numero_fact), cdgimnasio);
            // The "before" snapshot must be taken ahead of Ejecutar; taken afterwards, the history
            // entry would hold the updated state twice.
            ePlanUsuarioMovements antes = plan != null ? GetGim_planes_usuarioEntityToMovement(plan) : null;
            global::NorriVo.Core.Helpers.ConvertEntityToJSON<ePlanUsuarioMovements> jsonMovement = new global::NorriVo.Core.Helpers.ConvertEntityToJSON<ePlanUsuarioMovements>();
            string antesMov = antes != null ? jsonMovement.GetJSONFromEntity(antes) : "";

            AppCode.AccionesFactura.Ejecutar("[spFacturas_Est]", cdgimnasio, idsucursal, indentificacionusuario, Jsondato);

            // A history row is written only when the plan existed before the action. The plan is
            // read again so the "after" snapshot shows what the procedure stored, and an empty
            // string stands for a plan no longer found.
            if (plan != null)
            {
                gim_planes_usuario planDespues = planesBll.GetPlanByNumFactura(Convert.ToDouble(plusu_numero_fact), cdgimnasio);
                ePlanUsuarioMovements despues = planDespues != null ? GetGim_planes_usuarioEntityToMovement(planDespues) : null;
                new MovementsBll(cdgimnasio).InsertMovement("gim_planes_usuario", "Facturas", "U", cdgimnasio, antesMov, despues != null ? jsonMovement.GetJSONFromEntity(despues) : "");
            }
            // The method returns true whenever no exception escapes; failures are reported by
            // throwing, not by false.
            return true;
        }

        /// <summary>
        /// Passes the employee's NombreUsuario as the third argument, where GuardarAcciones passes
        /// the identification.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string GuardarAccionesdescongelacionselectiva(string dato)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) { throw new Exception("DeadSession"); }
            dynamic info = JsonConvert.DeserializeObject(dato);
            return accionesDescongelacionSelectiva(session.cdgimnasio, session.IdSucursal, session.NombreUsuario, session.IdentificacionUsuario, info);
        }
        #endregion


        #region "Ejecución de congelación selectiva"
        [System.Web.Services.WebMethod]
        public static bool ConsultadeCongelacion(string getidplan, string getidentificacion, int factura)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) { throw new Exception("DeadSession"); }
            return ConsultadeCongelaciones(session.cdgimnasio, getidplan, getidentificacion, factura, session.IdSucursal);

        }
        /// <summary>
        /// The history is serialized here, so the page receives a JSON string rather than an
        /// object.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string ConsultaHisticoCongelacion(int factura, int dian)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) { throw new Exception("DeadSession"); }

            return JsonConvert.SerializeObject(HistoricoCongelacion(session.cdgimnasio, factura, dian));
        }
        #endregion

        #region "Consultar detalle documento electronico"
        /// <summary>
        /// Fetches an invoice's electronic document from its technological supplier. The invoice
        /// gives the CUFE and supplier id, and an empty IdFactura becomes 0. The company record
        /// supplies the bearer token and the supplier record the API base URL. The request is GET
        /// {urlApi}/service/get-document/{CUFE}. On success the PDF comes back as base64; otherwise
        /// the supplier's message is returned.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string ObtenerDetalleDocumentosElectronicosUUID(string cc, string IdFactura)
        {
            DetalleDocumentosElectronicosUUID detalleDocumentos = new DetalleDocumentosElectronicosUUID();
            string jsonresult = "";
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) { throw new Exception("DeadSession"); }
            PlanesUsuarioBll objPU = new PlanesUsuarioBll(session.cdgimnasio);
            gim_planes_usuario objFactura = new gim_planes_usuario();

            gim_empresas objEmpresa = new gim_empresas();
            EmpresasBll empresaBLL = new EmpresasBll(session.cdgimnasio);
            eTechnologicalSupplier objProveedor = new eTechnologicalSupplier();
            TechnologicalSupplierBll objProveedorBLL = new TechnologicalSupplierBll();

            objFactura = objPU.getFacturaFE(session.cdgimnasio, Convert.ToInt32(IdFactura == "" ? "0" : IdFactura), session.IdSucursal, cc);
            string cufe = "";
            cufe = objFactura.CUFE.ToString();
            objEmpresa = empresaBLL.getBearerTokenEmpresa(session.cdgimnasio, Convert.ToInt32(objFactura.TechnologicalSupplierID), objFactura.plusu_sucursal);
            objProveedor = objProveedorBLL.getDataTechnologicalSupplier(Convert.ToInt32(objFactura.TechnologicalSupplierID), session.cdgimnasio);
            // Only the HTTP exchange is inside try, so failures while loading the invoice, company
            // or supplier escape to the caller.
            try
            {
                string urlapi = "";
                urlapi = objProveedor.urlApi.ToString();

                string statusResult = "";
                // The CUFE goes into the path as stored, without URL encoding.
                string uriWebRequest = "/service/get-document/" + cufe;
                string token = objEmpresa.TechnologicalSupplierUser;

                var httpWebRequest = (HttpWebRequest)WebRequest.Create(urlapi + uriWebRequest);
                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Accept = "application/json";

                httpWebRequest.Headers["Authorization"] = "Bearer " + token;

                // HttpWebRequest raises WebException for error status codes. Supplier replies such
                // as 401 or 404 therefore land in the catch block, where the error body is read
                // for its message.
                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    var streamReader = new StreamReader(httpResponse.GetResponseStream());
                    jsonresult = streamReader.ReadToEnd().Trim();
                }
                detalleDocumentos = JsonConvert.DeserializeObject<DetalleDocumentosElectronicosUUID>(jsonresult);
                // The comparison is exact and case-sensitive, so any change in the supplier's
                // wording makes the method return the message instead of the document.
                if (detalleDocumentos.message == "Documento consultado exitosamente.")
                {
                    return detalleDocumentos.document.pdfBase64Bytes;
                }
                statusResult = detalleDocumentos.message;
                return statusResult;
   
            }
            catch (WebException ex)
            {
                var httpResponse = ex.Response as HttpWebResponse;
                using (var reader = new StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                {
                    jsonresult = reader.ReadToEnd();
                }
                detalleDocumentos = JsonConvert.DeserializeObject<DetalleDocumentosElectronicosUUID>(jsonresult);
                return detalleDocumentos.message;
            }
        }

        /// <summary>
        /// Sends the same request as ObtenerDetalleDocumentosElectronicosUUID; only the field
        /// returned on success differs, appResponseBase64Bytes instead of the PDF.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string ObtenerDetalleDocumentosElectronicosUUID_XML(string cc, string IdFactura)
        {
            DetalleDocumentosElectronicosUUID detalleDocumentos = new DetalleDocumentosElectronicosUUID();
            string jsonresult = "";
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) { throw new Exception("DeadSession"); }
            PlanesUsuarioBll objPU = new PlanesUsuarioBll(session.cdgimnasio);
            gim_planes_usuario objFactura = new gim_planes_usuario();

            gim_empresas objEmpresa = new gim_empresas();
            EmpresasBll empresaBLL = new EmpresasBll(session.cdgimnasio);
            eTechnologicalSupplier objProveedor = new eTechnologicalSupplier();
            TechnologicalSupplierBll objProveedorBLL = new TechnologicalSupplierBll();

            objFactura = objPU.getFacturaFE(session.cdgimnasio, Convert.ToInt32(IdFactura == "" ? "0" : IdFactura), session.IdSucursal, cc);
            string cufe = "";
            cufe = objFactura.CUFE.ToString();
            objEmpresa = empresaBLL.getBearerTokenEmpresa(session.cdgimnasio, Convert.ToInt32(objFactura.TechnologicalSupplierID), objFactura.plusu_sucursal);
            objProveedor = objProveedorBLL.getDataTechnologicalSupplier(Convert.ToInt32(objFactura.TechnologicalSupplierID), session.cdgimnasio);
            try
            {
                string urlapi = "";
                urlapi = objProveedor.urlApi.ToString();

                string statusResult = "";
                string uriWebRequest = "/service/get-document/" + cufe;
                string token = objEmpresa.TechnologicalSupplierUser;

                var httpWebRequest = (HttpWebRequest)WebRequest.Create(urlapi + uriWebRequest);
                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Accept = "application/json";

                httpWebRequest.Headers["Authorization"] = "Bearer " + token;

                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    var streamReader = new StreamReader(httpResponse.GetResponseStream());
                    jsonresult = streamReader.ReadToEnd().Trim();
                }
                detalleDocumentos = JsonConvert.DeserializeObject<DetalleDocumentosElectronicosUUID>(jsonresult);
                if (detalleDocumentos.message == "Documento consultado exitosamente.")
                {
                    return detalleDocumentos.document.appResponseBase64Bytes;
                }
                statusResult = detalleDocumentos.message;
                return statusResult;

            }
            catch (WebException ex)
            {
                var httpResponse = ex.Response as HttpWebResponse;
                using (var reader = new StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                {
                    jsonresult = reader.ReadToEnd();
                }
                detalleDocumentos = JsonConvert.DeserializeObject<DetalleDocumentosElectronicosUUID>(jsonresult);
                return detalleDocumentos.message;
            }
        }
        #endregion

        #region "Cargar datos para le factura"

        /// <summary>
        /// The session is checked, but its gym code is not passed to ListaDatosEmpresa; only the
        /// identification, company and invoice go through.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosparaFact> CargarDatosParaFact(string cc, string empresa, string IdFactura)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) { throw new Exception("DeadSession"); }
            return ListaDatosEmpresa(cc, empresa,IdFactura);
        }

        #endregion

        #region "Obtener Clientes Similares"

        [System.Web.Services.WebMethod]
        public static List<ClienteGen> CargarClientesNuevos(string cc)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) { throw new Exception("DeadSession"); }
           return listaClientesNuevos(session.cdgimnasio, cc);
        }

        #endregion

        #region "Validar plan"

        /// <summary>
        /// A plan not found in the session's gym and a plan with no allowMovePlan value throw the
        /// same message, so the page cannot tell them apart. A stored value is returned as is, true
        /// or false.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool ValidarPlan(int cdplanes)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) { throw new Exception("DeadSession"); }
            PlanesBll objPl = new PlanesBll(session.cdgimnasio);
            gim_planes objPlan = new gim_planes();

            objPlan = objPl.GetPlanByIdPlan(cdplanes, session.cdgimnasio);
            if (objPlan == null)
                 throw new Exception("No está permitido realizar el traslado de plan");
          
            if (!objPlan.allowMovePlan.HasValue)
                throw new Exception("No está permitido realizar el traslado de plan");
            if (Convert.ToBoolean(objPlan.allowMovePlan))
                return true;
            return false;
        }
        #endregion

        #region "Buscar una coindicencia de cliente"

        /// <summary>
        /// Returns null, not an empty list, when no client matches the trimmed identification.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<ClienteGen> BuscaridentificacionCliente(string cc)
        {

            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) { throw new Exception("DeadSession"); }
            List<ClienteGen> ListaClientes = new List<ClienteGen>();
            ClientesBll clienteBLL = new ClientesBll();
            DataTable dt = new DataTable("XD");
            dt = clienteBLL.ConsultarClienteGruposSp2(cc.Trim(), session.cdgimnasio);

            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow row in dt.Rows)
                {
                    ClienteGen cliente = new ClienteGen();
                    cliente.identificacion = row["identificacion"].ToString();
                    cliente.nombre = row["nombre_cliente"].ToString();
                    string grupoF = row["grupof"].ToString();
                    cliente.grupo = row["grupo"].ToString();
                    cliente.subgrupo = row["subgrupo"].ToString();
                    // Decimal commas become dots, so "12,5" becomes "12.5" and the page gets a
                    // single decimal separator.
                    cliente.descuento = row["subgrupodescuento"].ToString().Replace(",", ".");
                    // The bit column's text "True" maps to "SI"; anything else, including an empty
                    // cell, maps to "NO".
                    if (grupoF == "True")
                    {
                        cliente.grupofamiliar = "SI";
                    }
                    else
                    {
                        cliente.grupofamiliar = "NO";
                    }
                    ListaClientes.Add(cliente);

                }
                return ListaClientes;

            }
        }
        #endregion
    }

}
