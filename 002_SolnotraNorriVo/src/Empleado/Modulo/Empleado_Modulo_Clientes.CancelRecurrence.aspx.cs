/*
 * Server methods behind the client management page. CancelRecurrence ends, in turn, a client's
 * active card, debit and account-debit recurring charges and emails the client after each one. The
 * page methods check the "Empleado" session first, then serve a template download link, a bulk
 * client upload that returns its error rows, an SMS phone-verification code, a password reset that
 * notifies by SMS and email, and the listing and deactivation of a client's promotional codes. SMS
 * sends take their credentials from the gym's mail server record, and a provider reply of "0" is
 * the only one treated as success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using NorriVo.Core;
using System.IO;
using System.Xml.Serialization;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using NorriVo.Core.Entidades;
using System.Web.UI.HtmlControls;
using System.Web.Script.Serialization;
using System.Web.Services;
using Solnotra.NorriVo.AppCode;
using Newtonsoft.Json;
namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Clientes : System.Web.UI.Page
    {
        #region CANCELAR RECURRENCIA


        /// <summary>
        /// Not a page method; the gym id and employee come in as arguments. Each of the three
        /// recurrence kinds is looked up and cancelled on its own, so a client with none active
        /// still gets true. Failing lookups or deletes propagate as exceptions, while mail errors
        /// do not.
        /// </summary>
        public static Boolean CancelRecurrence(string clientId, int gymId, string employeeId)
        {
            try
            {
                int Id = 0;

                // Refuses gym 0 and a null or empty client id before any lookup.
                if (gymId == 0 || gymId.ToString() == "" || clientId == null || clientId.ToString() == "")
                {
                    throw new System.Exception("Error Datos");
                }

                PEL_CobrosRecurrentesBll objP_PEL_CobrosRecurrentesBll = new PEL_CobrosRecurrentesBll(gymId);
                CobroRecurrenteBll objCobroRecurrenteBll = new CobroRecurrenteBll(gymId);
                CobroRecuDebitoBll objCobroDebitoBll = new CobroRecuDebitoBll(gymId);
                PEL_CobrosRecurrentes objCobroCreditoRecurrente = new PEL_CobrosRecurrentes();
                PEL_CobroRecuDebito objCobroDebitoRecurrente = new PEL_CobroRecuDebito();
                DebitAccountBll objDebitAccountBll = new DebitAccountBll(gymId);

                // The same reason text, naming the cancelling employee, is stored on every
                // recurrence cancelled in this call.
                string strRazon = "Cancelado por el empleado: " + employeeId;
                bool result = false;

                // One mail sender is shared by all three notifications.
                EnvioMail sendMail = new EnvioMail();

                //Crédito
                objCobroCreditoRecurrente = objCobroRecurrenteBll.GetCobroRecurrente(clientId, gymId);

                // Only an active card recurrence found for this client and gym is cancelled, by
                // its cr_Id.
                if (objCobroCreditoRecurrente != null)
                {
                    Id = objCobroCreditoRecurrente.cr_Id;
                    result = objP_PEL_CobrosRecurrentesBll.DeleteCobroRecurrenteClienteCreditoById(gymId, strRazon, Id, "", null);

                    // The email goes out only when the delete reports success.
                    if (result)
                    {
                        // enviar correo 
                        ClientesBll objClientesBll = new ClientesBll(gymId);
                        gim_clientes objCliente = new gim_clientes();

                        PlanesBll objPlanesBll = new PlanesBll(gymId);
                        gim_planes objPlan = new gim_planes();

                        SucursalesBll objSucursalBll = new SucursalesBll(gymId);
                        gim_sucursales objSucursal = new gim_sucursales();

                        PEL_TokenBll objPEL_TokenBll = new PEL_TokenBll();
                        PEL_Tokens objUltimos4 = new PEL_Tokens();

                        // The recurrence is read again by Id after cancelling to get the token,
                        // plan, branch and identification needed for the message.
                        objCobroCreditoRecurrente = objP_PEL_CobrosRecurrentesBll.GetCobroByid(Id, gymId);
                        // The card's last four digits come from the token record the recurrence
                        // used.
                        objUltimos4 = objPEL_TokenBll.GetTokenByIdToken(objCobroCreditoRecurrente.FK_strTokenUtilizado);
                        objPlan = objPlanesBll.GetPlanByIdPlan(objCobroCreditoRecurrente.cr_intIdPlan, gymId);
                        objSucursal = objSucursalBll.GetSucursalById(objCobroCreditoRecurrente.cr_intIdSucursal, gymId);

                        string client_id = objCobroCreditoRecurrente.cr_strIdentificacion;
                        objCliente = objClientesBll.GetClienteByIdentificacionYGym(client_id, gymId);

                        string email = objCliente.cli_mail;
                        string name = objCliente.cli_nombres;
                        string ultimosCuatro = objUltimos4.tk_UltimosCuatro;
                        string plan = objPlan.pla_descripc;
                        string branch = objSucursal.suc_strNombre;
                        // The gym name stays empty when the gym or its name is missing, so the
                        // subject then starts with " - ".
                        string nombreGym = "";

                        GimnasioBll objGymBll = new GimnasioBll(gymId);
                        gim_gimnasio objGym = objGymBll.GetGymById(gymId);
                        if (objGym != null)
                        {
                            if (objGym.gim_nombre_gimnasio != null)
                            {
                                nombreGym = objGym.gim_nombre_gimnasio.Trim();
                            }
                        }

                        try
                        {
                            // The subject joins gym name, client id, email and name; the body is
                            // built from name, plan, card digits and branch.
                            sendMail.Enviar_Correo_Desde_Gimnasio(gymId, email, nombreGym + " - Cancelación de plan del cliente: " + client_id + " " + email + " " + name,
                           sendMail.Cuerpo_Correo_CancelacionRecurrencia(name, email, gymId, plan, ultimosCuatro, branch));
                        }
                        catch (Exception ex)
                        {
                            // El envío del correo no interrumpe la cancelación de las demás recurrencias
                        }

                    }
                }


                // debito
                objCobroDebitoRecurrente = objCobroDebitoBll.GetCobroRecuDebitoActivo(clientId, gymId);

                if (objCobroDebitoRecurrente != null)
                {
                    // Then the debit recurrence is cancelled the same way, independent of whether
                    // a card one existed.
                    Id = objCobroDebitoRecurrente.crd_intId;
                    result = objCobroDebitoBll.DeleteCobroRecurrenteClienteDebitoById(gymId, strRazon, Id);

                    if (result)
                    {
                        // enviar correo 
                        ClientesBll objClientesBll = new ClientesBll(gymId);
                        gim_clientes objCliente = new gim_clientes();

                        PlanesBll objPlanesBll = new PlanesBll(gymId);
                        gim_planes objPlan = new gim_planes();

                        SucursalesBll objSucursalBll = new SucursalesBll(gymId);
                        gim_sucursales objSucursal = new gim_sucursales();

                        // The debit record is read again by Id to fill in plan, branch and
                        // identification.
                        objCobroDebitoRecurrente = objCobroDebitoBll.GetCobroRecuDebitobyId(Id, gymId);
                        objPlan = objPlanesBll.GetPlanByIdPlan(objCobroDebitoRecurrente.crd_intPlan, gymId);
                        objSucursal = objSucursalBll.GetSucursalById(objCobroDebitoRecurrente.crd_intSucursal, gymId);

                        string client_id = objCobroDebitoRecurrente.crd_strIdentificacion;
                        objCliente = objClientesBll.GetClienteByIdentificacionYGym(client_id, gymId);

                        string email = objCliente.cli_mail;
                        string name = objCliente.cli_nombres;
                        // Debit notices show "****" because no card number is read for them.
                        string ultimosCuatro = "****";
                        string plan = objPlan.pla_descripc;
                        string branch = objSucursal.suc_strNombre;
                        string nombreGym = "";

                        GimnasioBll objGymBll = new GimnasioBll(gymId);
                        gim_gimnasio objGym = objGymBll.GetGymById(gymId);
                        if (objGym != null)
                        {
                            if (objGym.gim_nombre_gimnasio != null)
                            {
                                nombreGym = objGym.gim_nombre_gimnasio.Trim();
                            }
                        }

                        try
                        {
                            sendMail.Enviar_Correo_Desde_Gimnasio(gymId, email, nombreGym + " - Cancelación de plan del cliente: " + client_id + " " + email + " " + name,
                           sendMail.Cuerpo_Correo_CancelacionRecurrencia(name, email, gymId, plan, ultimosCuatro, branch));
                        }
                        catch (Exception ex)
                        {
                            // El envío del correo no interrumpe la cancelación de las demás recurrencias
                        }

                    }
                }


                //Débito desde cta
                eDebitAccount objDebitAccount = new eDebitAccount();
                // Last, an active account-debit recurrence for the client is cancelled.
                objDebitAccount = objDebitAccountBll.getActiveByClient(clientId, gymId);

                if (objDebitAccount != null)
                {
                    Id = objDebitAccount.debitAccountID;
                    // The delete is keyed by client, plan, branch and account-debit id, and
                    // receives the same reason text.
                    result = objDebitAccountBll.deleteByID(objDebitAccount.clientID, objDebitAccount.planID,
                        objDebitAccount.branchID, gymId, strRazon, Id, 0, string.Empty);

                    if (result)
                    {
                        // enviar correo 
                        AccountDebitAccountBll objAccountBll = new AccountDebitAccountBll(gymId);
                        AccountDebitAccount objAccount = new AccountDebitAccount();

                        ClientesBll objClientesBll = new ClientesBll(gymId);
                        gim_clientes objCliente = new gim_clientes();

                        PlanesBll objPlanesBll = new PlanesBll(gymId);
                        gim_planes objPlan = new gim_planes();

                        SucursalesBll objSucursalBll = new SucursalesBll(gymId);
                        gim_sucursales objSucursal = new gim_sucursales();

                        // The account record supplies the account number shown in the email.
                        objAccount = objAccountBll.getAccountDebitAccount(objDebitAccount.accountDebitAccountID);
                        objPlan = objPlanesBll.GetPlanByIdPlan(objDebitAccount.planID, gymId);
                        objSucursal = objSucursalBll.GetSucursalById(objDebitAccount.branchID, gymId);

                        objCliente = objClientesBll.GetClienteByIdentificacionYGym(clientId, gymId);

                        string email = objCliente.cli_mail;
                        string name = objCliente.cli_nombres;
                        // Shows the last four characters of the account number, or all of it when
                        // shorter: "12345678" gives "5678", "123" stays "123".
                        string ultimosCuatro = objAccount.AccountNumber.Length >= 4 ?
                            objAccount.AccountNumber.Substring(objAccount.AccountNumber.Length - 4, 4) : objAccount.AccountNumber;
                        string plan = objPlan.pla_descripc;
                        string branch = objSucursal.suc_strNombre;
                        string nombreGym = "";

                        GimnasioBll objGymBll = new GimnasioBll(gymId);
                        gim_gimnasio objGym = objGymBll.GetGymById(gymId);
                        if (objGym != null)
                        {
                            if (objGym.gim_nombre_gimnasio != null)
                            {
                                nombreGym = objGym.gim_nombre_gimnasio.Trim();
                            }
                        }

                        try
                        {
                            sendMail.Enviar_Correo_Desde_Gimnasio(Convert.ToInt32(gymId), email, nombreGym + " - Cancelación de plan del cliente: " + clientId + " " + email + " " + name,
                            sendMail.Cuerpo_Correo_CancelacionRecurrencia(name, email, gymId, plan, ultimosCuatro, branch));
                        }
                        catch (Exception ex)
                        {
                            // El envío del correo no interrumpe la cancelación de las demás recurrencias
                        }
                    }
                }

                // True means the method ran to the end, not that anything was cancelled.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion


        [WebMethod]
        public static string downloadFile()
        {
            // The link joins the request's scheme, host and port with the application path and a
            // fixed file under Archivos; the file name's spaces are kept as they are.
            string url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Archivos/Estructura para carga masiva de clientes.xlsx";
            return url;
        }


        [WebMethod]
        public static List<eErrorCargaMasivaCliente> CargaMasivaCliente(string BaseEncoding)
        {
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            // No upload is processed without an employee session.
            if (sesion == null) { throw new Exception("DeadSession"); }
            ClientesBll objBll = new ClientesBll(sesion.cdgimnasio);


            DataTable dt = new DataTable();
            // CargaMasiva receives the encoded file text along with the gym and the uploading
            // user, and returns a DataTable of row errors.
            dt = objBll.CargaMasiva(BaseEncoding, sesion.cdgimnasio, sesion.IdentificacionUsuario);

            ConvertDataTableToList<eErrorCargaMasivaCliente> lista = new ConvertDataTableToList<eErrorCargaMasivaCliente>();
            List<eErrorCargaMasivaCliente> errores = new List<eErrorCargaMasivaCliente>();

            // Each error row is mapped to eErrorCargaMasivaCliente by ConvertDataTableToList.
            errores = lista.DataTableToList(dt);

            return errores;
        }

        [WebMethod]
        public static int sendCodeValidateSMSServer(string identificacioncliente , string celular,string codigopais)
        {
            ObjSession sesion = new ObjSession();


            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null)
            {
                throw new Exception("DeadSession");
            }

            gim_sucursales objSucursal = new gim_sucursales();
            SucursalesBll objSucursalBll = new SucursalesBll(sesion.cdgimnasio);
            objSucursal = objSucursalBll.GetBranchById(sesion.IdSucursal, sesion.cdgimnasio);


            if (objSucursal != null)
            {
                if (objSucursal.suc_Pais != 0 && objSucursal.suc_Pais != null)
                {
                    string strpaissuc = "";
                    strpaissuc = objSucursal.suc_Pais.ToString();
                    // The comparison is plain text, so codigopais must be written exactly as
                    // suc_Pais.ToString() renders it.
                    if (codigopais != strpaissuc)
                    {
                        throw new Exception("No se envió el código de verificación al cliente debido a que el país es diferente al configurado en la sucursal");

                    }
                }
                else
                {
                    throw new Exception("No se encontró el país configurado en la sede");
                }
            }
            else
            {
                throw new Exception("No se encontró sede configurada");
            }



            // A new page instance is created only because sendCodeValidateSMS is an instance
            // method; it reads no page state.
            Empleado_Modulo_Clientes obj = new Empleado_Modulo_Clientes();
            return obj.sendCodeValidateSMS(sesion.cdgimnasio, sesion.IdSucursal, identificacioncliente, celular,sesion.NombreGimnasio);

        }



        /// <summary>
        /// Builds a random six-digit code, sends it by SMS with the gym's SMS credentials and
        /// returns it to the caller.
        /// </summary>
        private int sendCodeValidateSMS(int gymId,int idsucursal,string identificacioncliente, string celular, string nombregym)
        {
            int smsCode;
            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                rng.GetBytes(bytes);
                // The unsigned value modulo 899999 lies in 0 to 899998, so codes range from 100000
                // to 999998. Example: an unsigned value of 900000 gives 1, so the code is 100001.
                smsCode = 100000 + (int)(BitConverter.ToUInt32(bytes, 0) % 899999);
            }
            GimnasioBll objGymBll = new GimnasioBll(gymId);
            gim_gimnasio objGym = objGymBll.GetGymById(gymId);
            gim_servidor_correo objCorreo = new gim_servidor_correo();
            ServidorCorreoBll objCorreoBll = new ServidorCorreoBll(gymId);

            // SMS login, password, sender and country code all come from the gym's mail server
            // record; without one no message is sent and an exception is thrown.
            objCorreo = objCorreoBll.GetServidorByIdGimnasio(gymId);
            if (objCorreo != null)
            {
                EnvimoSMS objSms = new EnvimoSMS();
                EnvimoSMS.eDatosEnvio eDatosdto = new EnvimoSMS.eDatosEnvio();
                eDatosdto.cdgimnasio = gymId;
                eDatosdto.celular = celular;
                eDatosdto.identificacion = identificacioncliente;
                eDatosdto.idsucursal = idsucursal;
                eDatosdto.ModCom_plant_archivo = "Sr(a) afiliado(a), se debe validar su # celular en el sistema de "+ nombregym + " Indique el siguiente #: " + smsCode;
                eDatosdto.sc_ModCom_confenv_SMS_login = objCorreo.sc_ModCom_confenv_SMS_login;
                eDatosdto.sc_ModCom_confenv_SMS_codigopais = objCorreo.sc_ModCom_confenv_SMS_codigopais.ToString();
                eDatosdto.sc_ModCom_confenv_SMS_pwd = objCorreo.sc_ModCom_confenv_SMS_pwd;
                eDatosdto.mensaje = "Validación del número celular de los clientes";
                eDatosdto.sc_txtRemitente = objCorreo.sc_txtRemitente;
                // The platform code falls back to 1 when none is configured.
                eDatosdto.intCodigoPlataforma = objCorreo.int_codigoPFM == null ? 1 : objCorreo.int_codigoPFM;
                string datos = "";
                datos = objSms.EnviarSMS_Individual(eDatosdto);
                // Only the reply "0" counts as sent; any other reply text, empty included, becomes
                // the exception message.
                if (datos != "" && datos=="0")
                {

                    return smsCode;
                }
                else
                {
                    throw new Exception(datos);
                }
            }
            else
            {
                throw new Exception("No se encontro configuracion del servidor de envio SMS");
            }
        }

        [WebMethod]
        public static string actualizarContraseña(string identificacioncliente, string clave,string codigopais, string celular, string email)
        {
            ObjSession sesion = new ObjSession();
          
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null)
            {
                throw new Exception("DeadSession");
            }

            Boolean blnSms = false;
            Boolean blnEmail = false;
            Boolean blnProcesoCambioPass = false;
            ClientesBll objBll = new ClientesBll();
            GimnasiosBll objGymBll = new GimnasiosBll();
            gim_sucursales objSucursal = new gim_sucursales();
            SucursalesBll objSucursalBll = new SucursalesBll(sesion.cdgimnasio);

            // Nothing is sent when the password update reports false.
            blnProcesoCambioPass = objBll.actualizarContraseña(identificacioncliente, clave, sesion.cdgimnasio);

            if (blnProcesoCambioPass)
            {
                // The gym name read here goes into both the SMS and the email.
                string nombregym = objGymBll.GetNameGimnasio(sesion.cdgimnasio);
                objSucursal = objSucursalBll.GetBranchById(sesion.IdSucursal, sesion.cdgimnasio);
                if (objSucursal != null)
                {
                    // SMS is tried only when the branch has a country equal to codigopais; a
                    // missing branch or country just means no SMS.
                    if (objSucursal.suc_Pais != 0 && objSucursal.suc_Pais != null)
                    {
                        string strpaissuc = "";
                        strpaissuc = objSucursal.suc_Pais.ToString();
                        if (codigopais != strpaissuc)
                        {
                            blnSms = false;
                        }
                        else
                        {
                            blnSms = enviarSmsActualizarContraseña(sesion.cdgimnasio, sesion.IdSucursal, identificacioncliente, celular, nombregym, clave);
                        }
                    }
                    else
                    {
                       
                            blnSms = false;
                    }
                }
                else
                {
                   
                    blnSms = false;
                }

                // Email is skipped only for null; any other address is tried.
                if (email != null)
                {
                    blnEmail = enviarEmailActualizarContraseña(sesion.cdgimnasio, email, nombregym, clave);
                }
                else
                {
                    blnEmail = false;
                }

                // Result text by channel: both gives "correo y sms", email only "correo", SMS only
                // "sms", neither "No enviada".
                if (blnEmail && blnSms)
                {
                    return "correo y sms";
                }
                else if (blnEmail)
                {
                    return "correo";
                }
                else if (blnSms)
                {
                    return "sms";
                }
                else
                {
                    return "No enviada";
                }
            }
            else
            {
               // A failed update is reported as text, not as an exception, so callers must compare
               // the returned string.
               return "No se pudo actualizar la contraseña.";
            }
        }

        /// <summary>
        /// Sends the new password by SMS with the gym's SMS credentials; returns true only for the
        /// reply "0", and false for a missing configuration or any exception.
        /// </summary>
        private static Boolean enviarSmsActualizarContraseña(int cdgimnasio,int idsucursal, string identificacioncliente, string celular, string nombregym,string clave)
        {
            try
            {

                GimnasioBll objGymBll = new GimnasioBll(cdgimnasio);
                gim_gimnasio objGym = objGymBll.GetGymById(cdgimnasio);
                gim_servidor_correo objCorreo = new gim_servidor_correo();
                ServidorCorreoBll objCorreoBll = new ServidorCorreoBll(cdgimnasio);

                objCorreo = objCorreoBll.GetServidorByIdGimnasio(cdgimnasio);
                if (objCorreo != null)
                {
                    EnvimoSMS objSms = new EnvimoSMS();
                    EnvimoSMS.eDatosEnvio eDatosdto = new EnvimoSMS.eDatosEnvio();
                    eDatosdto.cdgimnasio = cdgimnasio;
                    // The phone number is trimmed before sending, unlike the verification-code
                    // send.
                    eDatosdto.celular = celular.Trim();
                    eDatosdto.identificacion = identificacioncliente;
                    eDatosdto.idsucursal = idsucursal;
                    eDatosdto.ModCom_plant_archivo = "Sr(a) afiliado(a), se ha restablecido la contraseña de su cuenta en "+nombregym.Trim()+ ". Su nueva contraseña temporal es: " + clave.Trim(); 
                    eDatosdto.sc_ModCom_confenv_SMS_login = objCorreo.sc_ModCom_confenv_SMS_login;
                    eDatosdto.sc_ModCom_confenv_SMS_codigopais = objCorreo.sc_ModCom_confenv_SMS_codigopais.ToString();
                    eDatosdto.sc_ModCom_confenv_SMS_pwd = objCorreo.sc_ModCom_confenv_SMS_pwd;
                    eDatosdto.mensaje = nombregym.Trim() + " - Se ha restablecido la contraseña de su cuenta en Gymsoft";
                    eDatosdto.sc_txtRemitente = objCorreo.sc_txtRemitente;
                    string datos = "";
                    datos = objSms.EnviarSMS_Individual(eDatosdto);
                    if (datos != "" && datos == "0")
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

            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Emails the new password through the gym's mail sending; returns what
        /// Enviar_Correo_Desde_Gimnasio reports, or false on any exception.
        /// </summary>
        private static Boolean enviarEmailActualizarContraseña(int cdgimnasio, string correo, string nombregym,string clave)
        {
            try
            {
                EnvioMail sendMail = new EnvioMail();
                string cuerpomsj = null;
                string asuntomsj = null;
                Boolean mid = false;

              
                asuntomsj = nombregym + " - Se ha restablecido la contraseña de su cuenta en Gymsoft";
                cuerpomsj = "Sr(a) afiliado(a), se ha restablecido la contraseña de su cuenta en " + nombregym.Trim() + ". Su nueva contraseña temporal es: " + clave.Trim();

                mid = sendMail.Enviar_Correo_Desde_Gimnasio(cdgimnasio, correo.Trim(), asuntomsj, cuerpomsj);
                if (mid)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Lists the promotional codes of one client within the session gym.
        /// </summary>
        [WebMethod]
        public static List<eClientesXCodigopromocional> ConsultarCodigoPromocional(string identificacion)
        {
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null)
            {
                throw new Exception("DeadSession");
            }

            var codigospromocionales = new ClientesXCodigosPromocionalesBll(sesion.cdgimnasio);
            var objcodigospromocionales = new List<eClientesXCodigopromocional>();
            objcodigospromocionales = codigospromocionales.GetCodigosPromocionalesCliente(sesion.cdgimnasio, identificacion);

            return objcodigospromocionales;
        }

        [WebMethod]
        public static Boolean InactivarCodigoPromocional(string identificacion,string codigo)
        {
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null)
            {
                throw new Exception("DeadSession");
            }

            ModComProgramActividadBll objPromocBllDet = new ModComProgramActividadBll(sesion.cdgimnasio);
            gim_ModCom_Det objDetalle = new gim_ModCom_Det();

            // The data context is opened for the session gym, and the change is submitted before
            // it is disposed.
            using (var db = new AbstractEntityDataContext(sesion.cdgimnasio))
            {
                objDetalle = db.gim_ModCom_Det.Where(z => z.strCliIdentifi == identificacion && z.CodigoPromocional_CodPro == codigo).FirstOrDefault();
                if (objDetalle != null)
                {
                    objDetalle.Estado_CodPro = "Inactivo";
                    db.SubmitChanges();

                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
