/*
 * These are page methods for employees managing gym clients. CancelRecurrence shuts down, in a
 * fixed order, a client's card recurring charge, debit recurring charge and debit-account
 * enrollment, and emails the client after each successful deletion. The web methods read gym and
 * branch from the "Empleado" session. They return the bulk-upload template URL, run a bulk client
 * load, send an SMS verification code after checking the branch country, reset a client password
 * and report which channels delivered it, and list or deactivate a client's promotional codes.
 */
using Solnotra.NorriVo.AppCode;
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static Solnotra.NorriVo.AppCode.EnvimoSMS;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_ClientesRespaldo : System.Web.UI.Page
    {
        /// <summary>
        /// Tries all three recurrence kinds in sequence, and each step runs whether or not the
        /// earlier ones found anything. The method returns true when none, some or all of them
        /// existed. A deletion that reports false only skips that step's email. Any exception from
        /// the lookups or deletions propagates to the caller, except failures while sending email,
        /// which are swallowed.
        /// </summary>
        public static bool CancelRecurrence(string clientId, int gymId, string employeeId)
        {
            try
            {
                int cr_Id = 0;
                // Rejects a zero gym id and a null or empty client identification before any data
                // access.
                if (gymId == 0 || gymId.ToString() == "" || clientId == null || clientId.ToString() == "") { throw new Exception("Error Datos"); }

                PEL_CobrosRecurrentesBll _BLL = new PEL_CobrosRecurrentesBll(gymId);
                CobroRecurrenteBll cobroRecurrenteBll = new CobroRecurrenteBll(gymId);
                CobroRecuDebitoBll _BLLDebit = new CobroRecuDebitoBll(gymId);
                PEL_CobrosRecurrentes CobroR = new PEL_CobrosRecurrentes();
                PEL_CobroRecuDebito CobroD = new PEL_CobroRecuDebito();
                DebitAccountBll _BLLDebitAccount_debug = new DebitAccountBll(gymId);
                // This cancellation note names the employee and is passed to all three deletions.
                string detllaCan = "Cancelado por el empleado: " + employeeId;
                bool DeleteFlag = false;
                EnvioMail _EnvioMail = new EnvioMail();

                // Step one is the card-based recurring charge looked up by client and gym.
                CobroR = cobroRecurrenteBll.GetCobroRecurrente(clientId, gymId);

                if (CobroR != null)
                {

                    cr_Id = CobroR.cr_Id;
                    // cr_Id and DeleteFlag are shared by all three steps and overwritten in each
                    // one.
                    DeleteFlag = _BLL.DeleteCobroRecurrenteClienteCreditoById(gymId, detllaCan, cr_Id, "", null);

                    if (DeleteFlag)
                    {

                        ClientesBll _BLL13 = new ClientesBll(gymId);
                        gim_clientes Clt = new gim_clientes();
                        PlanesBll _BLL14 = new PlanesBll(gymId);
                        gim_planes Plan = new gim_planes();
                        SucursalesBll _BLL15 = new SucursalesBll(gymId);
                        gim_sucursales Sucursal = new gim_sucursales();

                        PEL_TokenBll tokenBll = new PEL_TokenBll();
                        PEL_Tokens token = new PEL_Tokens();
                        // Reloads the record by its id after deletion to read the token, plan,
                        // branch and client identification used in the email.
                        CobroR = _BLL.GetCobroByid(cr_Id, gymId);
                        token = tokenBll.GetTokenByIdToken(CobroR.FK_strTokenUtilizado);

                        Plan = _BLL14.GetPlanByIdPlan(CobroR.cr_intIdPlan, gymId); //Obtiene Plan
                        Sucursal = _BLL15.GetSucursalById(CobroR.cr_intIdSucursal, gymId); //Obtiene Sucursal

                        string cliid = CobroR.cr_strIdentificacion;
                        Clt = _BLL13.GetClienteByIdentificacionYGym(cliid, gymId); //OBTIENE EL EMAIL DEL CLIENTE
                        string cliEmail = Clt.cli_mail;
                        string cliName = Clt.cli_nombres;
                        // Only the stored last four digits of the card token go into the email.
                        string tkNum = token.tk_UltimosCuatro;
                        string planNom = Plan.pla_descripc;
                        string sucNom = Sucursal.suc_strNombre;
                        string gymName = "";
                        GimnasioBll gymBLL = new GimnasioBll(gymId);
                        gim_gimnasio gymDAL = gymBLL.GetGymById(gymId);
                        // The gym name stays empty when the gym or its name is missing, so the
                        // subject then begins with " - Cancelación".
                        if (gymDAL != null)
                        {
                            if (gymDAL.gim_nombre_gimnasio != null)
                            {
                                gymName = gymDAL.gim_nombre_gimnasio.Trim();
                            }
                        }

                        try
                        {
                            // The subject carries the gym name, client identification, email and
                            // names, and the body comes from Cuerpo_Correo_CancelacionRecurrencia
                            // with plan, masked payment and branch.
                            _EnvioMail.Enviar_Correo_Desde_Gimnasio(gymId, cliEmail, gymName + " - Cancelación de plan del cliente: " + cliid + " " + cliEmail + " " + cliName, _EnvioMail.Cuerpo_Correo_CancelacionRecurrencia(cliName, cliEmail, gymId, planNom, tkNum, sucNom)); //Envia Correo
                        }
                        catch (Exception ec)
                        {
                            // El envío del correo no interrumpe la cancelación de las demás recurrencias
                        }
                    }
                }


                // Step two is the active debit recurring charge; it runs even when step one found
                // or deleted nothing.
                CobroD = _BLLDebit.GetCobroRecuDebitoActivo(clientId, gymId);

                if (CobroD != null)
                {

                    cr_Id = CobroD.crd_intId;
                    DeleteFlag = _BLLDebit.DeleteCobroRecurrenteClienteDebitoById(gymId, detllaCan, cr_Id);

                    if (DeleteFlag)
                    {
                        ClientesBll _BLL13 = new ClientesBll(gymId);
                        gim_clientes Clt = new gim_clientes();
                        PlanesBll _BLL14 = new PlanesBll(gymId);
                        gim_planes Plan = new gim_planes();
                        SucursalesBll _BLL15 = new SucursalesBll(gymId);
                        gim_sucursales Sucursal = new gim_sucursales();

                        // The record is reloaded by id after deletion, as in step one, to read its
                        // plan, branch and client identification.
                        CobroD = _BLLDebit.GetCobroRecuDebitobyId(cr_Id, gymId);

                        Plan = _BLL14.GetPlanByIdPlan(CobroD.crd_intPlan, gymId); //Obtiene Plan
                        Sucursal = _BLL15.GetSucursalById(CobroD.crd_intSucursal, gymId); //Obtiene Sucursal

                        string cliid = CobroD.crd_strIdentificacion;
                        Clt = _BLL13.GetClienteByIdentificacionYGym(cliid, gymId); //OBTIENE EL EMAIL DEL CLIENTE
                        string cliEmail = Clt.cli_mail;
                        string cliName = Clt.cli_nombres;
                        // A debit recurrence carries no card token, so the email shows a fixed
                        // mask instead of digits.
                        string tkNum = "****";
                        string planNom = Plan.pla_descripc;
                        string sucNom = Sucursal.suc_strNombre;
                        string gymName = "";
                        GimnasioBll gymBLL = new GimnasioBll(gymId);
                        gim_gimnasio gymDAL = gymBLL.GetGymById(gymId);
                        if (gymDAL != null)
                        {
                            if (gymDAL.gim_nombre_gimnasio != null)
                            {
                                gymName = gymDAL.gim_nombre_gimnasio.Trim();
                            }
                        }

                        try
                        {
                            _EnvioMail.Enviar_Correo_Desde_Gimnasio(gymId, cliEmail, gymName + " - Cancelación de plan del cliente: " + cliid + " " + cliEmail + " " + cliName, _EnvioMail.Cuerpo_Correo_CancelacionRecurrencia(cliName, cliEmail, gymId, planNom, tkNum, sucNom)); //Envia Correo
                        }
                        catch (Exception ec)
                        {
                            // El envío del correo no interrumpe la cancelación de las demás recurrencias
                        }
                    }

                }

                // Step three is the active debit-account enrollment for the client.
                eDebitAccount objDebitAccount = new eDebitAccount();
                objDebitAccount = _BLLDebitAccount_debug.getActiveByClient(clientId, gymId);

                if (objDebitAccount != null)
                {
                    cr_Id = objDebitAccount.debitAccountID;
                    // Deletion is keyed by the enrollment's own client, plan and branch plus its
                    // id, with the cancellation note.
                    DeleteFlag = _BLLDebitAccount_debug.deleteByID(objDebitAccount.clientID, objDebitAccount.planID, objDebitAccount.branchID, gymId, detllaCan, cr_Id, 0, string.Empty);


                    if (DeleteFlag)
                    {
                        AccountDebitAccountBll _BLL_DebitAcc = new AccountDebitAccountBll(gymId);
                        AccountDebitAccount AccDebClient = new AccountDebitAccount();

                        ClientesBll _BLL13 = new ClientesBll(gymId);
                        gim_clientes Clt = new gim_clientes();
                        PlanesBll _BLL14 = new PlanesBll(gymId);
                        gim_planes Plan = new gim_planes();
                        SucursalesBll _BLL15 = new SucursalesBll(gymId);
                        gim_sucursales Sucursal = new gim_sucursales();

                        // The linked account record supplies the account number that is masked for
                        // the email.
                        AccDebClient = _BLL_DebitAcc.getAccountDebitAccount(objDebitAccount.accountDebitAccountID);

                        Plan = _BLL14.GetPlanByIdPlan(objDebitAccount.planID, gymId); //Obtiene Plan
                        Sucursal = _BLL15.GetSucursalById(objDebitAccount.branchID, gymId); //Obtiene Sucursal

                        // Unlike the first two steps, this one looks up the client by the clientId
                        // argument rather than by an identification read from the deleted record.
                        Clt = _BLL13.GetClienteByIdentificacionYGym(clientId, gymId); //OBTIENE EL EMAIL DEL CLIENTE

                        string cliEmail = Clt.cli_mail;
                        string cliName = Clt.cli_nombres;
                        // Keeps the last four characters of the account number, or the whole value
                        // when it is shorter. For example, "12345678" gives "5678", while "123"
                        // stays "123".
                        string tkNum = (AccDebClient.AccountNumber.Length >= 4) ? AccDebClient.AccountNumber.Substring(AccDebClient.AccountNumber.Length - 4, 4) : AccDebClient.AccountNumber;
                        string planNom = Plan.pla_descripc;
                        string sucNom = Sucursal.suc_strNombre;
                        string gymName = "";
                        GimnasioBll gymBLL = new GimnasioBll(gymId);
                        gim_gimnasio gymDAL = gymBLL.GetGymById(gymId);
                        if (gymDAL != null)
                        {
                            if (gymDAL.gim_nombre_gimnasio != null)
                            {
                                gymName = gymDAL.gim_nombre_gimnasio.Trim();
                            }
                        }

                        try
                        {
                            _EnvioMail.Enviar_Correo_Desde_Gimnasio(gymId, cliEmail, gymName + " - Cancelación de plan del cliente: " + clientId + " " + cliEmail + " " + cliName, _EnvioMail.Cuerpo_Correo_CancelacionRecurrencia(cliName, cliEmail, gymId, planNom, tkNum, sucNom)); //Envia Correo
                        }
                        catch (Exception ec)
                        {
                            // El envío del correo no interrumpe la cancelación de las demás recurrencias
                        }
                    }
                }


                // Reaching this line means no exception occurred; it does not mean that anything
                // was cancelled.
                return true;
            }
            catch (Exception ec)
            {
                throw ec;
            }
        }

        [System.Web.Services.WebMethod]
        public static string downloadFile()
        {
            string url = string.Empty;
            // Joins the scheme, host and port of the current request with the application path and
            // a fixed file name under /Archivos. The method only builds the link and never checks
            // that the file exists.
            url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Archivos/" + "Estructura para carga masiva de clientes.xlsx";

            return url;
        }

        [System.Web.Services.WebMethod]
        public static List<eErrorCargaMasivaCliente> CargaMasivaCliente(string BaseEncoding)
        {
            ObjSession sessionUser = new ObjSession();
            sessionUser = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sessionUser == null) { throw new Exception("DeadSession"); }
            // Aqui se Instancia para obtener el DNS.
            ClientesBll _BLL = new ClientesBll(sessionUser.cdgimnasio);

            DataTable DTErrores = new DataTable();
            // The bulk load receives the encoded file content together with the session gym and
            // the employee's identification. It returns a table describing the rows that failed.
            DTErrores = _BLL.CargaMasiva(BaseEncoding, sessionUser.cdgimnasio, sessionUser.IdentificacionUsuario);

            ConvertDataTableToList<eErrorCargaMasivaCliente> converterObj = new ConvertDataTableToList<eErrorCargaMasivaCliente>();
            List<eErrorCargaMasivaCliente> results = new List<eErrorCargaMasivaCliente>();
            // Each row of the error table becomes one eErrorCargaMasivaCliente, so an empty list
            // means the load reported no errors.
            results = converterObj.DataTableToList(DTErrores);

            return results;
        }

        [System.Web.Services.WebMethod]
        public static int sendCodeValidateSMSServer(string identificacioncliente, string celular, string codigopais)
        {
            ObjSession Session = new ObjSession();
            Session = (ObjSession)HttpContext.Current.Session["Empleado"];
            // The code is sent only when the session branch exists and has a non-zero country.
            // codigopais must equal that country number as text, so a country of 34 needs exactly
            // "34", and "+34" or " 34" is refused with an exception.
            if (Session == null) { throw new Exception("DeadSession"); }

            //Se valida que la sede tenga el país configurado para hacer el envio a dicho país y no de error en el servidor SMS
            gim_sucursales Sucursal = new gim_sucursales();
            SucursalesBll sucursalBLL = new SucursalesBll(Session.cdgimnasio);
            Sucursal = sucursalBLL.GetBranchById(Session.IdSucursal, Session.cdgimnasio);

            if (Sucursal != null)
            {
                if ((Sucursal.suc_Pais != null) && (Sucursal.suc_Pais ?? default(int?)) != 0)
                {
                    string paissuc = "";
                    paissuc = (Sucursal.suc_Pais ?? default(int)).ToString();

                    if (codigopais != paissuc)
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

            // sendCodeValidateSMS is an instance method, so a fresh page instance is created just
            // to call it, and that instance holds no request state.
            Empleado_Modulo_ClientesRespaldo Clientes = new Empleado_Modulo_ClientesRespaldo();

            // Returns the generated code so the page can compare it with what the client types
            // back.
            return Clientes.sendCodeValidateSMS(Session.cdgimnasio, Session.IdSucursal, identificacioncliente, celular, Session.NombreGimnasio);
        }

        private int sendCodeValidateSMS(int gymId, int idsucursal, string identificacioncliente, string celular, string nombregym)
        {
            int Randi;
            // Draws 4 random bytes and maps them into six digits: the remainder by 899999 is 0 to
            // 899998, so codes run from 100000 to 999998. For example, a raw value of 900000
            // leaves 1 and gives 100001.
            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                rng.GetBytes(bytes);
                Randi = 100000 + (int)(BitConverter.ToUInt32(bytes, 0) % 899999);
            }

            //Obtener nombre del gimnasio
            GimnasioBll _gimnasio = new GimnasioBll(gymId);
            gim_gimnasio gimnasio = _gimnasio.GetGymById(gymId);

            #region SMS
            gim_servidor_correo _servidorSms = new gim_servidor_correo();
            ServidorCorreoBll _parametroSMS = new ServidorCorreoBll(gymId);

            // The SMS credentials, sender and country code come from the gym's mail server record,
            // and without that record the code is not sent and an exception is raised.
            _servidorSms = _parametroSMS.GetServidorByIdGimnasio(gymId);
            if (_servidorSms != null)
            {
                EnvimoSMS _envioSMS = new EnvimoSMS();
                eDatosEnvio _datosEnvioSms = new eDatosEnvio();
                _datosEnvioSms.cdgimnasio = gymId;
                _datosEnvioSms.celular = celular;
                _datosEnvioSms.identificacion = identificacioncliente;
                _datosEnvioSms.idsucursal = idsucursal;
                _datosEnvioSms.ModCom_plant_archivo = "Sr(a) afiliado(a), se debe validar su # celular en el sistema de " + nombregym + " Indique el siguiente #: " + Randi.ToString();
                _datosEnvioSms.sc_ModCom_confenv_SMS_login = _servidorSms.sc_ModCom_confenv_SMS_login;
                _datosEnvioSms.sc_ModCom_confenv_SMS_codigopais = _servidorSms.sc_ModCom_confenv_SMS_codigopais.ToString();
                _datosEnvioSms.sc_ModCom_confenv_SMS_pwd = _servidorSms.sc_ModCom_confenv_SMS_pwd;
                _datosEnvioSms.mensaje = "Validación del número celular de los clientes";
                _datosEnvioSms.sc_txtRemitente = _servidorSms.sc_txtRemitente;
                // Platform code 1 is used when the record has none configured.
                _datosEnvioSms.intCodigoPlataforma = (_servidorSms.int_codigoPFM == null) ? 1 : _servidorSms.int_codigoPFM;

                string retorno = "";
                retorno = _envioSMS.EnviarSMS_Individual(_datosEnvioSms);

                // Only a reply of "0" counts as sent. Any other reply becomes the exception
                // message, so the code is returned only after a successful send.
                if ((retorno != "") && (retorno == "0"))
                {
                    return Randi;
                }
                else
                {
                    throw new Exception(retorno);
                }
            }
            else
            {
                throw new Exception("No se encontro configuracion del servidor de envio SMS");
            }
            #endregion
        }

        [System.Web.Services.WebMethod]
        public static string actualizarContraseña(string identificacioncliente, string clave, string codigopais, string celular, string email)
        {
            ObjSession Session = new ObjSession();
            Session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (Session == null) { throw new Exception("DeadSession"); }

            bool enviarsms = false;
            bool enviaremail = false;

            bool actualizo = false;

            ClientesBll clienteBLL = new ClientesBll();
            GimnasiosBll _gimBLL = new GimnasiosBll();

            gim_sucursales Sucursal = new gim_sucursales();
            SucursalesBll sucursalBLL = new SucursalesBll(Session.cdgimnasio);

            // The password is updated first. Delivery is attempted only after the update succeeds,
            // and a failed update returns the message below without sending anything.
            actualizo = clienteBLL.actualizarContraseña(identificacioncliente, clave, Session.cdgimnasio);

            if (actualizo)
            {
                string nombregym = _gimBLL.GetNameGimnasio(Session.cdgimnasio);

                //Se valida que la sede tenga el país configurado para hacer el envio a dicho país y no de error en el servidor SMS
                Sucursal = sucursalBLL.GetBranchById(Session.IdSucursal, Session.cdgimnasio);

                if (Sucursal != null)
                {
                    // The same country rule as sendCodeValidateSMSServer applies, but here a
                    // missing branch, a missing country or a mismatch only skips the SMS instead
                    // of throwing.
                    if ((Sucursal.suc_Pais != null) && (Sucursal.suc_Pais ?? default(int?)) != 0)
                    {
                        string paissuc = "";
                        paissuc = (Sucursal.suc_Pais ?? default(int)).ToString();

                        if (codigopais != paissuc)
                        {
                            enviarsms = false;
                        }
                        else
                        {
                            enviarsms = enviarSmsActualizarContraseña(Session.cdgimnasio, Session.IdSucursal, identificacioncliente, celular, nombregym, clave);
                        }
                    }
                    else
                    {
                        enviarsms = false;
                    }
                }
                else
                {
                    enviarsms = false;
                }

                //Se envía el email
                if (email != null)
                {
                    // The email is tried whenever an address is supplied, independently of the SMS
                    // outcome.
                    enviaremail = enviarEmailActualizarContraseña(Session.cdgimnasio, email, nombregym, clave);
                }
                else
                {
                    enviaremail = false;
                }

                //Se devuelve el resultado segun el envío del sms o el email
                if (enviaremail && enviarsms)
                {
                    // The reply names the channels that succeeded: "correo y sms", "correo",
                    // "sms", or "No enviada" when both failed. The password remains updated in
                    // every one of these cases.
                    return "correo y sms";
                }
                else if (enviaremail)
                {
                    return "correo";
                }
                else if (enviarsms)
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
                // A failed update is reported as a plain string, not an exception, so the caller
                // must tell it apart from the channel labels above.
                return "No se pudo actualizar la contraseña.";
            }
        }

        /// <summary>
        /// Sends the new temporary password by SMS and reduces every failure to false: a missing
        /// server record, a reply other than "0", or any exception. This way SMS trouble never
        /// undoes or interrupts the reset. Unlike the verification SMS, it sets no platform code.
        /// </summary>
        private static bool enviarSmsActualizarContraseña(int cdgimnasio, int idsucursal, string identificacioncliente, string celular, string nombregym, string clave)
        {
            try
            {
                #region SMS
                GimnasioBll gimnasio = new GimnasioBll(cdgimnasio);
                gim_gimnasio gimn = gimnasio.GetGymById(cdgimnasio);

                gim_servidor_correo _servidorSms = new gim_servidor_correo();
                ServidorCorreoBll _parametroSMS = new ServidorCorreoBll(cdgimnasio);

                _servidorSms = _parametroSMS.GetServidorByIdGimnasio(cdgimnasio);
                if (_servidorSms != null)
                {
                    EnvimoSMS _envioSMS = new EnvimoSMS();
                    eDatosEnvio _datosEnvioSms = new eDatosEnvio();
                    _datosEnvioSms.cdgimnasio = cdgimnasio;
                    _datosEnvioSms.celular = celular.Trim();
                    _datosEnvioSms.identificacion = identificacioncliente;
                    _datosEnvioSms.idsucursal = idsucursal;
                    _datosEnvioSms.ModCom_plant_archivo = "Sr(a) afiliado(a), se ha restablecido la contraseña de su cuenta en " + nombregym.Trim() + ". Su nueva contraseña temporal es: " + clave.Trim();
                    _datosEnvioSms.sc_ModCom_confenv_SMS_login = _servidorSms.sc_ModCom_confenv_SMS_login;
                    _datosEnvioSms.sc_ModCom_confenv_SMS_codigopais = _servidorSms.sc_ModCom_confenv_SMS_codigopais.ToString();
                    _datosEnvioSms.sc_ModCom_confenv_SMS_pwd = _servidorSms.sc_ModCom_confenv_SMS_pwd;
                    _datosEnvioSms.mensaje = nombregym.Trim() + " - Se ha restablecido la contraseña de su cuenta en Gymsoft";
                    _datosEnvioSms.sc_txtRemitente = _servidorSms.sc_txtRemitente;

                    string retorno = "";
                    retorno = _envioSMS.EnviarSMS_Individual(_datosEnvioSms);

                    if ((retorno != "") && (retorno == "0"))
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
                #endregion
            }
            catch (Exception err)
            {
                return false;
            }

        }

        /// <summary>
        /// Emails the temporary password using the gym's own sender and returns the sender's
        /// result. Any exception becomes false, so email trouble never interrupts the reset.
        /// </summary>
        private static bool enviarEmailActualizarContraseña(int cdgimnasio, string correo, string nombregym, string clave)
        {
            try
            {
                EnvioMail _envioemail = new EnvioMail();
                string mensajeemail = null;
                string subject = null;
                bool retorno = false;

                subject = nombregym + " - Se ha restablecido la contraseña de su cuenta en Gymsoft";
                mensajeemail = "Sr(a) afiliado(a), se ha restablecido la contraseña de su cuenta en " + nombregym.Trim() + ". Su nueva contraseña temporal es: " + clave.Trim();

                retorno = _envioemail.Enviar_Correo_Desde_Gimnasio(cdgimnasio, correo.Trim(), subject, mensajeemail);
                if (retorno)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                return false;
            }
        }

        [System.Web.Services.WebMethod]
        public static List<eClientesXCodigopromocional> ConsultarCodigoPromocional(string identificacion)
        {
            ObjSession Session = new ObjSession();
            Session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (Session == null) { throw new Exception("DeadSession"); }

            ClientesXCodigosPromocionalesBll clxcdpBLL = new ClientesXCodigosPromocionalesBll(Session.cdgimnasio);
            List<eClientesXCodigopromocional> lstCodseg = new List<eClientesXCodigopromocional>();

            // Lists the promotional codes stored for this client in the session gym.
            lstCodseg = clxcdpBLL.GetCodigosPromocionalesCliente(Session.cdgimnasio, identificacion);

            return lstCodseg;
        }

        [System.Web.Services.WebMethod]
        public static bool InactivarCodigoPromocional(string identificacion, string codigo)
        {
            ObjSession Session = new ObjSession();
            Session = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (Session == null) { throw new Exception("DeadSession"); }

            ModComProgramActividadBll _BLL0 = new ModComProgramActividadBll(Session.cdgimnasio);
            gim_ModCom_Det detenvCorreoENV = new gim_ModCom_Det();

            // The data context is opened for the session gym and disposed when the block ends, so
            // the change is submitted inside it.
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(Session.cdgimnasio))
            {
                // Matches on client identification and code together. When several rows match,
                // only the first one returned is deactivated.
                detenvCorreoENV = (from Cenv in db.gim_ModCom_Det
                                   where Cenv.strCliIdentifi == identificacion && Cenv.CodigoPromocional_CodPro == codigo
                                   select Cenv).FirstOrDefault();

                // No matching row returns false, and nothing is written.
                if (detenvCorreoENV != null)
                {
                    detenvCorreoENV.Estado_CodPro = "Inactivo";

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
