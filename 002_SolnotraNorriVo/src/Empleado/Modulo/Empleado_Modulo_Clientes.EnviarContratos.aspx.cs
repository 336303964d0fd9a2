/*
 * Serves the employee client page through ASP.NET page methods. Each call reads the employee
 * session from Session "Empleado", throws "DeadSession" when it is missing, and scopes every
 * business-layer call to that session's gym code and, where used, its branch. The methods cover
 * emailing a client's signed contracts, default location and tax values for a new client, masking
 * a client's personal data, the leading-zeros setting, saving an initial survey with one
 * objective, role form permissions from a SOAP service, postal code and locality lookups, and
 * points programs with their history and redeemable points. The methods share no state besides the
 * session.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Openpay;
using Solnotra.NorriVo.wsMelleTia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using Suprema.UFMatcher;
namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Clientes : System.Web.UI.Page
    {
        #region enviarcontrato
        /// <summary>
        /// For each identification in the list, finds the client in the session's gym and builds
        /// one report entry per row of each signed contract's report table. It then sends one email
        /// per client with all of that client's entries and the company header. It returns true
        /// only when every entry was handled without an exception. A null or empty list throws, and
        /// because clients are processed in order, a throw for a later entry comes after earlier
        /// clients' emails were already sent.
        /// </summary>
        [WebMethod]
        public static bool EnviarContratos(List<eContratoCC> List)
        {
            try
            {
                // The freshly built object is replaced at once by the session copy, so it is null
                // whenever the employee session has expired.
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null)
                {
                    throw new Exception("DeadSession");
                }
                GimnasioBll gimnasioBll = new GimnasioBll(objSession.cdgimnasio);
                gim_gimnasio gym = new gim_gimnasio();
                gym = gimnasioBll.GetGymById(objSession.cdgimnasio);
                global::NorriVo.Core.Helpers.ConvertText converter = new global::NorriVo.Core.Helpers.ConvertText();
                string emailTo = string.Empty;
                string identificationClienteTo = string.Empty;
                // One company header is built per call and shared by every client's email, so all
                // of them carry the same date and time stamp. LOGO stays an empty string unless
                // the gym has an image URL.
                eCompanyDataToReport companyDataToReport = new eCompanyDataToReport()
                {
                    EMPRESA = gym.gim_nombre_gimnasio,
                    FECHA = DateTime.Now.ToShortDateString(),
                    HORA = DateTime.Now.ToShortTimeString(),
                    NIT = gym.gim_nit,
                    TELEFONO = gym.gim_telefono,
                    DIRECCION = gym.gim_direccion,
                    LOGO = ""
                };
                if (gym.url_imagen != null)
                {
                    companyDataToReport.LOGO = gym.url_imagen;
                }
                // Holds the guardian address suffix. It is reset for each client so one client's
                // guardian is never added to the next client's recipients.
                string acuArrayEmail = "";
                if (List != null && List.Count > 0)
                {
                    foreach (eContratoCC objCCContrato in List)
                    {
                        ClientesBll clientesBll = new ClientesBll(objSession.cdgimnasio);
                        gim_clientes gimCliente = new gim_clientes();
                        // The trimmed identification is used for the lookup, while the contract
                        // queries and the identification placeholder use objCCContrato.CC as
                        // received.
                        gimCliente = clientesBll.GetClienteByIdentificacion(objCCContrato.CC.Trim(), objSession.cdgimnasio);
                        if (gimCliente != null)
                        {
                            ContratoBll objContratoBll = new ContratoBll(objSession.cdgimnasio);
                            // A client with a null email throws the same "No se encontraron
                            // contratos firmados" message, which ends the whole batch.
                            if (gimCliente.cli_mail != null)
                            {
                                emailTo = gimCliente.cli_mail;
                                identificationClienteTo = gimCliente.cli_identifi;
                                string nombre = gimCliente.cli_nombres + " " + gimCliente.cli_primer_apellido + " " + gimCliente.cli_segundo_apellido;
                                acuArrayEmail = "";
                                if (gimCliente.cli_acudiente != "" && gimCliente.cli_acudiente != null && gimCliente.cli_acudiente != "0")
                                {
                                    gim_clientes gimAcudiente = new gim_clientes();
                                    gimAcudiente = clientesBll.GetClienteByIdentificacion(gimCliente.cli_acudiente, objSession.cdgimnasio);
                                    if (gimAcudiente != null) {
                                        acuArrayEmail = ";"+gimAcudiente.cli_mail;
                                    }
                                }
                                List<gim_detalle_contrato> ListaDetContrato = new List<gim_detalle_contrato>();
                                ListaDetContrato = objContratoBll.ListaDeContratosFirmadosPorCliente(objSession.cdgimnasio, objCCContrato.CC);
                                // When the client has no signed contracts, nothing is sent and no
                                // exception is raised, and the loop goes on to the next entry.
                                if (ListaDetContrato != null && ListaDetContrato.Count > 0)
                                {
                                    List<eDataToFillContractReports> contractReports = new List<eDataToFillContractReports>();
                                    foreach (gim_detalle_contrato conts in ListaDetContrato)
                                    {
                                        objContratoBll = new ContratoBll(objSession.cdgimnasio);
                                        // Fetches the report table for this one contract number.
                                        // Every row becomes its own report entry, so one contract
                                        // can add several entries.
                                        DataTable dt = objContratoBll.TablaDeInformesContratoIndividual(objSession.cdgimnasio, objCCContrato.CC, 0, 0, conts.dtcont_numcontrato);
                                        gim_planes plan = new gim_planes();
                                        PlanesBll planesBll = new PlanesBll(objSession.cdgimnasio);
                                        foreach (DataRow dr in dt.Rows)
                                        {
                                            string FirmaCliente = "";
                                            string HuellaCliente = "";
                                            string HuellaAcudiente = "";
                                            string FirmaAcudineteTomada = "";
                                            string cont_firma_responsable = "";
                                            // The template placeholders are replaced before the
                                            // HTML conversion: the client name from the row, the
                                            // identification, the employee's first and last name
                                            // from the session, and the signing date as a short
                                            // date. For example, "<<NombreCliente>>" becomes the
                                            // row's NOMBRE. FECHA_FIRMA is parsed with
                                            // Convert.ToDateTime, so an empty or unparsable value
                                            // throws a FormatException and ends the call.
                                            eDataToFillContractReports contractReport = new eDataToFillContractReports()
                                            {
                                                CONTRATO = dr["CONTRATO"].ToString(),
                                                FECHA = Convert.ToDateTime(dr["FECHA_FIRMA"].ToString()).ToShortDateString(),
                                                ID = dr["ID"].ToString(),
                                                NOMBRE = dr["NOMBRE"].ToString(),
                                                NUMEROPLAN = dr["NUMERO"].ToString(),
                                                TIPOCONTRATO = dr["tipo_contrato"].ToString(),
                                                TIPOFIRMA = dr["TIPO"].ToString(),
                                                TIPOPLAN = dr["TIPO_PLAN"].ToString(),
                                                SUCURSAL = dr["SUCURSAL"].ToString(),
                                                TEXTO_CONTRATO = converter.ConvertTextToHTML(
                                                    dr["TEXTO_CONTRATO"].ToString()
                                                    .Replace("<<NombreCliente>>", dr["NOMBRE"].ToString())
                                                    .Replace("<<IdentificacionCliente>>", objCCContrato.CC.ToString())
                                                    .Replace("<<NombreEmpleado>>", objSession.NombreUsuario + " " + objSession.ApellidoUsuario)
                                                    .Replace("<<IdentificacionEmpleado>>", objSession.IdentificacionUsuario)
                                                    .Replace("<<FechaFirma>>", Convert.ToDateTime(dr["FECHA_FIRMA"].ToString()).ToShortDateString())
                                                    , false),
                                                contra = dr["contra"].ToString(),
                                                contractType = Convert.ToInt32(dr["gim_codigo_contrato"].ToString()),

                                            };
                                            gim_contrato gimContrato = new gim_contrato();
                                            gim_detalle_contrato detContrato = new gim_detalle_contrato();
                                            // Loads the contract header for this detail's
                                            // contract, which is the source of the responsible
                                            // party's signature.
                                            gimContrato = objContratoBll.ContratoGymToSend(objSession.cdgimnasio, conts.dtcont_FKcontrato);
                                            detContrato = conts;
                                            // Each stored image (client and guardian signatures
                                            // and fingerprints, plus the responsible signature) is
                                            // sent as a base64 string. A null image stays an empty
                                            // string, so every report field always gets a string.
                                            if (detContrato.dtcont_firma_cliente != null)
                                            {
                                                byte[] byteArray = detContrato.dtcont_firma_cliente.ToArray();
                                                FirmaCliente = Convert.ToBase64String(byteArray);
                                            }
                                            if (detContrato.dtcont_huella_cliente != null)
                                            {
                                                byte[] byteArray = detContrato.dtcont_huella_cliente.ToArray();
                                                HuellaCliente = Convert.ToBase64String(byteArray);
                                            }
                                            if (gimContrato != null)
                                            {
                                                if (gimContrato.cont_firma_responsable != null)
                                                {
                                                    byte[] byteArray = gimContrato.cont_firma_responsable.ToArray();
                                                    cont_firma_responsable = Convert.ToBase64String(byteArray);
                                                }
                                            }
                                            if (detContrato.dtcont_firma_acudiente != null)
                                            {
                                                byte[] byteArray = detContrato.dtcont_firma_acudiente.ToArray();
                                                FirmaAcudineteTomada = Convert.ToBase64String(byteArray);
                                            }
                                            if (detContrato.dtcont_huella_acudiente != null)
                                            {
                                                byte[] byteArray = detContrato.dtcont_huella_acudiente.ToArray();
                                                HuellaAcudiente = Convert.ToBase64String(byteArray);
                                            }
                                            contractReport.FIRMA_CLIENTE = FirmaCliente;
                                            contractReport.Huella_Cliente = HuellaCliente;
                                            contractReport.FIRMA_ACUDIENTE = FirmaAcudineteTomada;
                                            contractReport.Huella_Acudiente = HuellaAcudiente;
                                            // Title comes from the report row, not from the
                                            // contract header.
                                            contractReport.Title = dr["Title"].ToString();
                                            contractReport.cont_firma_responsable = cont_firma_responsable;
                                            contractReports.Add(contractReport);
                                        }
                                    }
                                    // Holds every entry from all of this client's signed
                                    // contracts, so the client receives a single email for all of
                                    // them.
                                    eDataGeneralContractsToSend objDataGeneral = new eDataGeneralContractsToSend()
                                    {
                                        contractList = contractReports,
                                        companyData = companyDataToReport
                                    };
                                    // The recipient string may contain the guardian address after
                                    // ";". The identification passed is that of the current
                                    // client.
                                    converter.SendContracts(objSession.cdgimnasio, objDataGeneral, emailTo+acuArrayEmail, identificationClienteTo);
                                }
                            }
                            else
                            {
                                throw new Exception("No se encontraron contratos firmados");
                            }
                        }
                        else
                        {
                            throw new Exception("No se encontraron contratos firmados");
                        }
                    }

                }
                else
                {
                    throw new Exception("No se encontraron contratos firmados");
                }
                return true;
            }
            catch (Exception ex)
            {
                // Rethrows to the page method caller, which receives the exception message, such
                // as "DeadSession".
                throw ex;
            }
        }
        #endregion
        #region LeerInformacion
        /// <summary>
        /// Returns default location and tax values for a new client form, taken from the session's
        /// branch. The branch id is always returned. Department, country and city are filled only
        /// when the branch is found, and each null field becomes "0". The tax regime and person
        /// type are always the fixed codes "1" and "2".
        /// </summary>
        [WebMethod]
        public static eDatosPorDefecto DatosPorDefecto()
        {            
            try
            {
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null)
                {
                    throw new Exception("DeadSession");
                }
                eDatosPorDefecto item = new eDatosPorDefecto();
                SucursalesBll sucursalesBll = new SucursalesBll(objSession.cdgimnasio);
                gim_sucursales sucursal = new gim_sucursales();
                sucursal = sucursalesBll.GetBranchById(objSession.IdSucursal, objSession.cdgimnasio);
                item.sucursal = objSession.IdSucursal.ToString();
                if (sucursal != null)
                {
                    item.departamento = (sucursal.suc_Departamento == null) ? "0" : sucursal.suc_Departamento.ToString();
                    item.pais = (sucursal.suc_Pais == null) ? "0" : sucursal.suc_Pais.ToString();
                    item.ciudad = (sucursal.suc_Ciudad == null) ? "0" : sucursal.suc_Ciudad.ToString();
                }
                item.regimencontributario = "1";
                item.tipopersona = "2";
                return item;
            }
            catch (Exception ex)
            {
                throw ex;
            }            
        }
        #endregion
        #region eliminarDatosCliente
        /// <summary>
        /// Anonymizes a client instead of deleting the record. Personal text fields are overwritten
        /// with "XXXXXXXXXX", numeric codes are set to 0, flags are set to false and images are set
        /// to null. cli_identifi is kept, because it is needed afterwards to remove the profile
        /// photo. There is no try block, so a dead session, a client that is not found or a
        /// business-layer error all reach the caller as exceptions.
        /// </summary>
        [WebMethod]
        public static bool EliminarDatosdeCliente(string identificacion)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            gim_clientes cliente = new gim_clientes();
            ClientesBll clientesbll = new ClientesBll(objSession.cdgimnasio);
            // Looks the client up with GetClienteByIdentificacionGym, not with the
            // GetClienteByIdentificacion call that EnviarContratos uses.
            cliente = clientesbll.GetClienteByIdentificacionGym(identificacion, objSession.cdgimnasio);
            if (cliente != null)
            {
                cliente.cli_nombres = "XXXXXXXXXX";
                cliente.cli_barrio = 0;
                cliente.cli_celular = "XXXXXXXXXX";
                cliente.cli_cod_como_supo = 0;
                cliente.cli_codigo_grupo = 0;
                cliente.cli_comercial = 0;
                cliente.cli_dias_gracia = 0;
                cliente.cli_dias_gracia_clases = 0;
                cliente.cli_direccio = "XXXXXXXXXX";
                cliente.cli_empresasclientes = "0";
                cliente.cli_envioSMS = false;
                cliente.cli_intepsc = 0;
                cliente.cli_estado = false;
                cliente.bitIsForeign = false;
                cliente.cli_fax = 0;
                // The birth date is overwritten with the current date and time instead of being
                // masked.
                cliente.cli_fecha_nacimien = DateTime.Now;
                cliente.cli_foto = null;
                cliente.cli_GrupoFamiliar = false;
                cliente.cli_hob_codigo = 0;
                cliente.RUC = "XXXXXXXXXX";
                cliente.cli_intcodigo_subgrupo = 0;
                cliente.cli_intentmedicinaprepa = 0;
                cliente.cli_intepsc = 0;
                cliente.cli_intestrato = 0;
                cliente.cli_intLocker = 0;
                cliente.cli_intmediotransp = 0;
                cliente.cli_intPlan = 0;
                cliente.cli_mail = "XXXXXXXXXX";
                cliente.cli_modificado = 1;
                cliente.cli_niving_codigo = 0;
                cliente.cli_nombre_Allamar = "XXXXXXXXXX";
                cliente.cli_nombres = "XXXXXXXXXX";
                cliente.cli_numero_hijos = 0;
                cliente.cli_observacion = "XXXXXXXXXX";
                cliente.cli_primer_apellido = "XXXXXXXXXX";
                cliente.cli_profesion = 0;
                cliente.cli_recordar = false;
                cliente.cli_rh = "XXXXXXXXXX";
                cliente.cli_segundo_apellido = "XXXXXXXXXX";
                cliente.cli_sin_huella = false;
                cliente.cli_strCampo1 = "XXXXXXXXXX";
                cliente.cli_strCampo2 = "XXXXXXXXXX";
                cliente.cli_strCampo3 = "XXXXXXXXXX";
                cliente.cli_sucursal = 0;
                cliente.cli_telefono = "XXXXXXXXXX";
                cliente.cli_telefono_emergencia = "XXXXXXXXXX";
                cliente.cli_telefono_oficina = 0;
                cliente.cli_universidad = "XXXXXXXXXX";
                cliente.cli_envioemail = false;
                cliente.cli_intCiudad = 0;
                cliente.cli_intDepartamento = 0;
                cliente.cli_intPais = 0;
                cliente.cli_imgdisentimiento = null;
                cliente.cli_imgAutorizacionMenor = null;
                cliente.cli_presencial = false;
                cliente.cli_strcodtarjeta = "XXXXXXXXXX";
                cliente.UserTypeHealthSectorID = 0;
                cliente.CityAreaID = 0;
                cliente.TypeResidenceAreaID = 0;
                cliente.cli_Parentesco = "XXXXXXXXXX";
                cliente.cli_telefono_emergencia = "XXXXXXXXXX";
                cliente.cli_nombre_Allamar = "XXXXXXXXXX";
                cliente.TypePersonID = 0;
                cliente.TaxSystemID = 0;
                cliente.cli_bitAutorizacionM = false;
                cliente.bitExentoCuotaAdministracion = false;
                cliente.MotivoExentoCuotaAdministracion = "0";
                cliente.intMotivoRetiroCliente = 0;
                cliente.Esquema_de_tributos_fiscales = "ZZ";
                // The photo is removed only after the update succeeds. Its result is ignored, so
                // the method returns true even when the photo was not removed. BorrarFotoperfil is
                // an instance method, so a new page instance is created just to call it.
                if (clientesbll.UpdateCliente(cliente))
                {
                    Empleado_Modulo_Clientes cls = new Empleado_Modulo_Clientes();
                    bool imgdelete = cls.BorrarFotoperfil(cliente.cli_identifi, objSession.cdgimnasio);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else {
                throw new Exception("No se encontro el cliente para poder eliminar sus datos");
            }
        }
        #endregion
        #region ceros_izquierda
        /// <summary>
        /// Reports whether the gym has the leading-zeros setting enabled. Any exception, including
        /// a dead session, returns false instead of an error, so the client side cannot tell a
        /// failure from a disabled setting.
        /// </summary>
        [WebMethod]
        public static bool consultarCheckCerosIzquierda()
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null)
                {
                    throw new Exception("DeadSession");
                }
                return consultarCerosIzquierda(objSession.cdgimnasio);
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Has no session check and takes the gym code directly, so other server code can call it
        /// with any gym code.
        /// </summary>
        public static bool consultarCerosIzquierda(int cdgimnasio)
        {
            ConfiguracionBll configuracionBll = new ConfiguracionBll(cdgimnasio);
            bool retorno = configuracionBll.ValidarCerosIzquierda(cdgimnasio);
            return retorno;
        }
        #endregion

        #region Insertarencuesta
        /// <summary>
        /// Inserts an active survey header with the current time, the creator user, the client and
        /// the branch. It then takes the id returned by insertarEncuestaInicial and attaches one
        /// objective to it. It returns that id, or 0 on any exception. Whether the objective insert
        /// succeeded is not reflected in the result.
        /// </summary>
        private static int guardarEncabezadoEncuesta(int cdgimnasio, string identificacioncliente, int? idsucursal, string usuario, int listaObjetivos)
        {
            int intretorno = 0;
            try
            {
                EncuestaInicialBll objEncuesta = new EncuestaInicialBll(cdgimnasio);
                tblEncuestaInicial itemEncuesta = new tblEncuestaInicial();
                itemEncuesta.bitActivo = true;
                itemEncuesta.datFechaCreacion = DateTime.Now;
                itemEncuesta.intEmpresa = Convert.ToInt32(cdgimnasio);
                itemEncuesta.strIdCliente = identificacioncliente;
                itemEncuesta.strUsuarioCreacion = usuario;
                // Convert.ToInt32 on a null int? gives 0, so a missing branch is stored as 0.
                itemEncuesta.intIdSucursal = Convert.ToInt32(idsucursal);
                intretorno = objEncuesta.insertarEncuestaInicial(itemEncuesta);
                // Runs with whatever id the insert returned, so it is not skipped when that id is
                // 0.
                guardarDetalleObjetivos(intretorno, cdgimnasio, listaObjetivos);
                return intretorno;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }
        /// <summary>
        /// Inserts a single row linking the survey id to one objective id. It returns the insert's
        /// result, or false when any exception occurs.
        /// </summary>
        private static bool guardarDetalleObjetivos(int encuestainicial, int cdgimnasio, int listaObjetivos)
        {
            bool retorno = false;
            try
            {
                #region insertardetalleencuesta
                EncuestaObjetivoBll objobjetivo = new EncuestaObjetivoBll(cdgimnasio);
                tblEncuestaObjetivo itemobjetivo = new tblEncuestaObjetivo();
                itemobjetivo = new tblEncuestaObjetivo();
                itemobjetivo.intFkEncuesta = encuestainicial;
                itemobjetivo.intFkObjetivo = listaObjetivos;
                retorno = objobjetivo.insertar(itemobjetivo);
                #endregion
                return retorno;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion
        #region consultarpermisosFormulario

        /// <summary>
        /// Asks the SOAP service for the forms of the given role and maps the bitIngresar and
        /// bitExportar columns to "SI" or "NO". idRoll is parsed with Convert.ToInt32, so
        /// non-numeric text throws a FormatException. When no rows come back, the method returns
        /// null instead of an empty list.
        /// </summary>
        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {


            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session == null)
            {
                throw new Exception("DeadSession");
            }            
            List<Formulario> list = new List<Formulario>();
            DataTable dt = new DataTable("tbl_Roles");
            wsMelleTiaSoapClient clienteNuevamente = new wsMelleTiaSoapClient();
            dt = clienteNuevamente.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");
            
            if (dt.Rows.Count > 0 && dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    Formulario objface = new Formulario();
                    objface.intfkIdFormulario = row["intpkIdFormulario"].ToString();
                    objface.strDescripcion = row["strDescripcion"].ToString();
                    objface.strNombre = row["strNombre"].ToString();
                    // Convert.ToBoolean on a string accepts only "True" or "False" in any letter
                    // case. Any other text throws.
                    if (Convert.ToBoolean(row["bitIngresar"].ToString()))
                    {
                        objface.bitIngresar = "SI";
                    }
                    else 
                    {
                        objface.bitIngresar = "NO";
                    }
                    if (Convert.ToBoolean(row["bitExportar"].ToString()))
                    {
                        objface.bitExportar = "SI";
                    }
                    else
                    {
                        objface.bitExportar = "NO";
                    }

                    list.Add(objface);
                    
                }
                return list;
            }
            else {
                return null;
            }
        }
        #endregion
        
        #region cP
        /// <summary>
        /// Returns the codigo_postal field of the neighborhood with the given code in the session's
        /// gym. Any failure is rethrown to the caller.
        /// </summary>
        [WebMethod]
        public static string CodigoPostal(int codigoBarrio)
        {

            try
            {
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];

                if (objSession == null)
                {
                    throw new Exception("DeadSession");
                }
                BarriosBll objbarrios = new BarriosBll(objSession.cdgimnasio);
                return objbarrios.GetBarrio(codigoBarrio, objSession.cdgimnasio).codigo_postal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region localidadxciudad
        /// <summary>
        /// Returns the dropdown entries of the localities for the given city, limited to the
        /// session's gym.
        /// </summary>
        [WebMethod]
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> LocalidadxCiudad(int idCiudad)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null)
                {
                    throw new Exception("DeadSession");
                }
                var ObjLocalidad = new LocalidadesBll(objSession.cdgimnasio);
                return ObjLocalidad.GetDropDownListInfoxCiudad(objSession.cdgimnasio, idCiudad);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        } 
        #endregion        
        #region programapuntos
        /// <summary>
        /// Lists the client's points programs for the session's gym and branch. Each program gets
        /// "Activo" when it has at least one additional charge, and "Inactivo" otherwise. A null
        /// list from the business layer returns null, while an empty list is returned as it is.
        /// </summary>
        [WebMethod]
        public static List<eCargaPuntosCliente> cargarProgramaPuntos(int identificacion) 
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            List<eCargaPuntosCliente> list = new List<eCargaPuntosCliente>();
            ProgramaPuntosBLL programaMain = new ProgramaPuntosBLL();
            list = programaMain.getProgramasPuntosByCliente(objSession.cdgimnasio, Convert.ToInt32(identificacion), objSession.IdSucursal);
            if(list == null)
            { 
                return null;
            }
            else
            {
                foreach(eCargaPuntosCliente item in list)
                {
                    List<eCobrosAdicionalesPuntos> listaCobros = programaMain.GetListaCobrosAdicionalesPuntosId(objSession.cdgimnasio, Convert.ToInt32(item.idPrograma));
                    if(listaCobros.Count != 0)
                    { 
                        item.tieneCobros = "Activo";
                    }
                    else
                    {
                        item.tieneCobros = "Inactivo";
                    }
                }
                return list;
            }
            
        }

        /// <summary>
        /// Returns the client's points movements for one program and header, with each concepto
        /// extended by what was billed. Movements that have a cdplusu and are not "ANULACION" load
        /// their invoice record. When the plan code is 999, each product description from the
        /// invoice detail is appended. Otherwise the plan description is appended. For example,
        /// "Compra" with products "A" and "B" becomes "Compra - A - B". A null or empty history
        /// returns null.
        /// </summary>
        [WebMethod]
        public static List<eCargaPuntosClienteHistorial> consultarHistorialPuntos(int identificacion,int idPrograma, int idEncabezado)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            List<eCargaPuntosClienteHistorial> list = new List<eCargaPuntosClienteHistorial>();

            gim_planes_usuario facturaPuntos = new gim_planes_usuario();
            gim_planes plan = new gim_planes();

            ProgramaPuntosBLL programaMain = new ProgramaPuntosBLL();
            // PlanesBll is built without a gym code, and the gym code is passed at each call
            // instead. PlanesUsuarioBll is built with the session's gym code.
            PlanesBll planesMain = new PlanesBll();
            PlanesUsuarioBll planesUsuarioMain = new PlanesUsuarioBll(objSession.cdgimnasio);
            List<gim_planes_usuario_Detalle> listaProductos = new List<gim_planes_usuario_Detalle>();

            list = programaMain.getProgramasPuntosByClienteHistorial(objSession.cdgimnasio, Convert.ToInt32(identificacion),Convert.ToInt32(idPrograma), Convert.ToInt32(idEncabezado));
            
            if (list == null || list.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (eCargaPuntosClienteHistorial item in list)
                {
                    if(item.cdplusu != null && item.cdplusu != "")
                    {
                        if (item.movimiento != "ANULACION")
                        {
                            // cdplusu is a string, so a non-numeric value throws in
                            // Convert.ToInt32.
                            facturaPuntos = planesUsuarioMain.GetPlanUsuarioByCdplusu(Convert.ToInt32(item.cdplusu));
                            if(facturaPuntos != null)
                            {
                                if(facturaPuntos.plusu_codigo_plan == 999)
                                {
                                    listaProductos = planesUsuarioMain.DetalleFacturaNuevo2023(objSession.cdgimnasio, facturaPuntos.plusu_numero_fact, facturaPuntos.plusu_fkdia_codigo, objSession.IdSucursal);
                                    if(listaProductos != null && listaProductos.Count != 0)
                                    {
                                        foreach(gim_planes_usuario_Detalle item2 in listaProductos)
                                        {
                                            item.concepto = item.concepto + " - " + item2.Descripcion;
                                        }
                                    }
                                }
                                else 
                                {
                                    plan = planesMain.GetPlanByIdPlan(Convert.ToInt32(facturaPuntos.plusu_codigo_plan), objSession.cdgimnasio);
                                    if(plan != null)
                                    {
                                        item.concepto = item.concepto + " - " + plan.pla_descripc;
                                    }
                                }                                 
                            }
                                
                            
                        }
                    }
                    
                }
                return list;
            }
                
        }

        /// <summary>
        /// Returns the client's redeemable points for one program in the session's gym and branch.
        /// The business-layer result is passed through unchanged, whether it is null or an empty
        /// list.
        /// </summary>
        [WebMethod]
        public static List<eCargaPuntosClienteRedimir> consultarPuntosRedimir(int identificacion, int idPrograma)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            List<eCargaPuntosClienteRedimir> list = new List<eCargaPuntosClienteRedimir>();
            ProgramaPuntosBLL programaMain = new ProgramaPuntosBLL();
            list = programaMain.getProgramasPuntosRedimirByCliente(objSession.cdgimnasio, Convert.ToInt32(identificacion), Convert.ToInt32(idPrograma), objSession.IdSucursal);
            if (list == null)
            {
                return null;
            }
            else
            {
                return list;
            }
            
        }
        #endregion
    }
}
