/*
 * Backs a self-registration page through static page methods. It serves lookup lists, sends
 * six-digit verification codes by mail or SMS and keeps each in the session as "target:code", so
 * that a later validate call in the same session can compare against it. It also registers a
 * client and opens a pending pre-invoice, checks promo codes and loads the branch's plans with the
 * discount attached, and works out a branch's debit-account commission. Each send method must run
 * before its validate method in the same session, and a newer successful send replaces the stored
 * pair. The transaction-saving methods call the promo update method only after their rows are
 * inserted.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using NorriVo.Core.DAL;
using System.Web.Services;
using NorriVo.Core.Entidades;
using System.Net.Http;
using System.Text;
using System.Security.Cryptography;
using NorriVo.Core.BLL;
using Suprema.UFMatcher;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {

        /// <summary>
        /// Reads the branch's debit-account commission settings and writes applyCommissionDA,
        /// commissionDAId and commissionValue onto the passed entity, which is changed in place and
        /// also returned. commissionValue is 0 when the branch, its commission id or its additional
        /// charge is missing.
        /// </summary>
        private static eListaSucuRest GetBranchWithCommissionDA(eListaSucuRest branchEntity, int gymId)
        {

            SucursalesBll branchBll = new SucursalesBll();
            CobrosAdicionalesBll aditionalCashingBll = new CobrosAdicionalesBll(gymId);
            gim_cobros_adicionales aditionCashingDA = new gim_cobros_adicionales();
            gim_sucursales branch = new gim_sucursales();
            DianBll dianBll = new DianBll(gymId);
            gim_dian dian = new gim_dian();
            decimal iva = 0;
            decimal commissionDA = 0;

            if (branch != null)
            {
                // The branch is looked up by the code carried on the passed entity, and the result
                // replaces the placeholder created above.
                branch = branchBll.GetBranchById(branchEntity.codigo, gymId);

                if (branch != null)
                {
                    // The branch's web DIAN record supplies the fallback IVA rate and whether
                    // prices already include IVA. Both are read below only once a commission
                    // charge is found.
                    dian = dianBll.GetDianByIdDian(Convert.ToInt32(branch.suc_intfkCodigoDianWeb), gymId);
                    // A null flag counts as false, so only an explicit true turns the commission
                    // on.
                    branchEntity.applyCommissionDA = branch.ApplyCommissionDebitAccount.HasValue && Convert.ToBoolean(branch.ApplyCommissionDebitAccount);
                    // A null charge id becomes 0, and 0 is what skips the charge lookup below.
                    branchEntity.commissionDAId = !branch.CommissionDebitAccountId.HasValue ? 0 : Convert.ToInt32(branch.CommissionDebitAccountId);

                    if (branchEntity.commissionDAId > 0)
                    {
                        aditionCashingDA = aditionalCashingBll.GetAddCashingById(gymId, branchEntity.commissionDAId);

                        if (aditionCashingDA != null)
                        {
                            // A null charge value or IVA percentage is read as 0. The percentage
                            // is divided by 100, so 19 becomes 0.19.
                            commissionDA = Convert.ToDecimal(!aditionCashingDA.valor_cobro.HasValue ? 0 : Convert.ToDouble(aditionCashingDA.valor_cobro));
                            iva = Convert.ToDecimal(!aditionCashingDA.por_iva.HasValue ? 0 : Convert.ToDouble(aditionCashingDA.por_iva)) / 100;

                            // A charge whose own IVA is 0 or null takes the DIAN percentage
                            // instead. For example, dia_iva_por 19 gives 0.19.
                            if(iva == 0)
                            {
                                iva = Convert.ToDecimal(dian.dia_iva_por) / 100;
                            }

                            // When DIAN marks IVA as included, the charge is stored as is.
                            // Otherwise IVA is added on top. Example: a charge of 10000 with iva
                            // 0.19 gives 10000 when included and 10000 * 1.19 = 11900 when not.
                            if (dian.dia_iva_incluido)
                            {
                                branchEntity.commissionValue = Convert.ToDouble(commissionDA);
                            }
                            else
                            {
                                branchEntity.commissionValue = Convert.ToDouble(commissionDA * (1 + iva));
                            }

                        }

                        else
                        {
                            // The charge id is set but no charge was found. applyCommissionDA and
                            // commissionDAId keep the values set above, and only the amount is
                            // zeroed.
                            branchEntity.commissionValue = 0;
                        }
                    }
                    else
                    {
                        branchEntity.commissionValue = 0;
                    }
                }

                else
                {
                    // When the branch is not found, all three fields are reset, so no earlier
                    // value on the passed entity survives.
                    branchEntity.applyCommissionDA = false;
                    branchEntity.commissionDAId = 0;
                    branchEntity.commissionValue = 0;
                }




            }

            return branchEntity;

        }


        /// <summary>
        /// Returns the gym's active social networks straight from the BLL.
        /// </summary>
        [WebMethod]
        public static List<eSocialNetwork> GetActiveSocialNetworks(int gymId)
        {
            Social_NetworksBll socialBll = new Social_NetworksBll(gymId);
            List<eSocialNetwork> listSocial = new List<eSocialNetwork>();
            return socialBll.GetActiveSocialNetworks(gymId);
        }

        /// <summary>
        /// Static page methods cannot reach instance members, so a fresh page object is made to run
        /// the instance sender. EnableSession lets that sender store the code in the session.
        /// Returns 1 when the mail was sent and 0 otherwise.
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static int sendCodeValidateMailServer(int gymId, string mail, string clientName)
        {
            Cliente_WompiRecurrente objCliente_Autoregistro = new Cliente_WompiRecurrente();
            return objCliente_Autoregistro.sendCodeValidateMail(gymId, mail, clientName);
        }

        // The code the member typed, checked against the one mailed to that address, which the session keeps.
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static bool validateCodeMailServer(string mail, int code)
        {
            // The stored value pairs address and code as "mail:code", so a code validates only for
            // the address it was sent to. With nothing stored, the session value is null and the
            // result is false.
            return Equals(System.Web.HttpContext.Current.Session["CodeValidateMail"], mail + ":" + code);
        }
        /// <summary>
        /// Generates a code and mails it, with the gym name in the subject and body. "mail:code" is
        /// recorded in the session only when the send reports success, so a failed send leaves any
        /// earlier pair in place.
        /// </summary>
        private int sendCodeValidateMail(int gymId, string mail, string clientName)
        {
            // GENERACIÓN DE CÓDIGO ALEATORIO
            int codevertification = GenerateVerificationCode();

            //Obtengo el nombre del gimnasio
            GimnasioBll gimnasioBLL = new GimnasioBll(gymId);
            gim_gimnasio gimnasioEntity = gimnasioBLL.GetGymById(gymId);

            EnvioMail objenvioemail = new EnvioMail();
            if (objenvioemail.Enviar_Correo_Desde_Gimnasio(gymId, mail, gimnasioEntity.gim_nombre_gimnasio + " - Validación de cuenta de email", objenvioemail.Body_Mail_ValidateMailClient(clientName, gimnasioEntity.gim_nombre_gimnasio, codevertification, gymId)))
            {
                // The code stays in the session; the caller learns only that it was sent.
                System.Web.HttpContext.Current.Session["CodeValidateMail"] = mail + ":" + codevertification;
                return 1;
            }
            else
                return 0;
        }

        /// <summary>
        /// Draws four cryptographic random bytes, reads them as an unsigned 32-bit number and maps
        /// it with modulo into 100000..999998, so the code always has six digits. Example: a drawn
        /// value of 1000000 gives 1000000 % 899999 = 100001, plus 100000 = 200001.
        /// </summary>
        private static int GenerateVerificationCode()
        {
            byte[] bytes = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return 100000 + (int)(BitConverter.ToUInt32(bytes, 0) % 899999);
        }

        /// <summary>
        /// Registers a new client and opens a pending pre-invoice for the chosen plan. For a
        /// renewal it only opens the pre-invoice. Returns the pre-invoice insert result. Throws
        /// when the gym or branch is not found, when the gym id is 0, or when saving a new client
        /// fails.
        /// </summary>
        [WebMethod]
        public static bool RegisterClientAndPreInvoice(eDatosRegistro datosRegistro, bool renewPlan)
        {
            gim_sucursales entidadSede = new gim_sucursales();
            SucursalesBll sedeBLL = new SucursalesBll();

            gim_gimnasio gym = new gim_gimnasio();
            GimnasioBll gymBll = new GimnasioBll(datosRegistro.cdgimnasio);
            PagoRegistroShop pagoPlan = new PagoRegistroShop();

            PreInvoiceBLL preInvoiceBLL = new PreInvoiceBLL(datosRegistro.cdgimnasio);
            bool result = false;

            // Gym and branch are loaded first. If either is missing, the call ends with the same
            // "enter from your gym" error as a zero gym id.
            gym = gymBll.GetGymById(datosRegistro.cdgimnasio);
            entidadSede = sedeBLL.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);



            // condition is passed by value to both the validation and the save below, so each
            // receives false.
            bool condition = false;

            if (gym != null && entidadSede != null)
            {
                if (datosRegistro != null && datosRegistro.cdgimnasio != 0)
                {
                    int cdgimnasio = datosRegistro.cdgimnasio;

                    ValidateDataRegister(datosRegistro, cdgimnasio, condition);


                    // A renewal writes only the pre-invoice. Client creation and the success
                    // template run only for a new registration.
                    if (renewPlan)
                    {
                        // The pre-invoice links gym, branch, client identification and plan, and
                        // is stamped with the local server time and state "Pendiente". Both
                        // branches build the same record.
                        PreInvoice preInvoice = new PreInvoice
                        {
                            branchId = datosRegistro.idBranch,
                            clientId = datosRegistro.identifiClient,
                            createDate = DateTime.Now,
                            gymId = datosRegistro.cdgimnasio,
                            planId = datosRegistro.idPlan,
                            preInvoiceState = "Pendiente"
                        };

                        result = preInvoiceBLL.Insert(preInvoice);

                    }
                    else
                    {

                        // The success template and the pre-invoice are written only after the
                        // client is saved. A failed save leaves neither behind and surfaces as an
                        // exception rather than as false.
                        if (SaveRegisterClient(datosRegistro, condition))
                        {
                            enviarPlantillaRegistroExitoso(datosRegistro, gym, entidadSede);

                            PreInvoice preInvoice = new PreInvoice
                            {
                                branchId = datosRegistro.idBranch,
                                clientId = datosRegistro.identifiClient,
                                createDate = DateTime.Now,
                                gymId = datosRegistro.cdgimnasio,
                                planId = datosRegistro.idPlan,
                                preInvoiceState = "Pendiente"
                            };

                            result = preInvoiceBLL.Insert(preInvoice);

                        }
                        else
                        {
                            throw new Exception("Ocurrió un error al registrar los datos. Por favor comuníquese con el administrador del sistema.");
                        }
                    }

                    return result;

                }
                else
                {
                    throw new Exception("Por favor ingrese desde su gimnasio.");
                }
            }
            else
            {
                throw new Exception("Por favor ingrese desde su gimnasio.");
            }

        }

        /// <summary>
        /// Returns true only when the gym's configuration asks for a city before a branch and its
        /// branches span more than one city. Example: with the flag on and branches in a single
        /// city, the result is false, so the city step is skipped.
        /// </summary>
        [WebMethod]
        public static bool mustShowCities(int cdgimnasio)
        {
            tblConfiguracion objconfiguracionTBL = new tblConfiguracion();
            ConfiguracionBll objConfiguracionBLL = new ConfiguracionBll(cdgimnasio);
            objconfiguracionTBL = objConfiguracionBLL.GetConfiguration(cdgimnasio);

            if (objconfiguracionTBL.bitSelectCityBeforeBranch)
            {
                SucursalesBll sucursalBLL = new SucursalesBll(cdgimnasio);
                if (sucursalBLL.countCitiesByBranch(cdgimnasio) > 1)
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
        /// <summary>
        /// Returns the gym's cities for a drop-down, sorted ascending by Value.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> getCitiesByGym(int cdgimnasio)
        {
            List<DropDownInfoEntityString> respuesta = new List<DropDownInfoEntityString>();
            CiudadesBll objCiudadesBLL = new CiudadesBll(cdgimnasio);

            respuesta = objCiudadesBLL.GetDropDownListInfo(cdgimnasio);


            List<DropDownInfoEntityString> listaordenada = respuesta.OrderBy(o => o.Value).ToList();

            return listaordenada;
        }

        /// <summary>
        /// gym arrives as a string and is converted with Convert.ToInt32, so a non-numeric value
        /// throws FormatException and null becomes 0.
        /// </summary>
        [WebMethod]
        public static List<eMaestro> GetTrainingGoals(string gym)
        {

            List<eMaestro> objeMaestros = new List<eMaestro>();
            ObjetivosBll objetivosbll = new ObjetivosBll(Convert.ToInt32(gym));
            objeMaestros = objetivosbll.objetivosRest(Convert.ToInt32(gym));
            // An empty result is replaced by one item whose error field carries the message.
            // Callers must therefore check error instead of testing for an empty list.
            if (objeMaestros.Count > 0)
            {


            }
            else
            {
                objeMaestros.Add(new eMaestro { error = "no se encuentran maestros para este id gimnasio" });

            }

            return objeMaestros;
        }

        /// <summary>
        /// Same conversion and empty-result contract as GetTrainingGoals, using ComoSupoBll.
        /// </summary>
        [WebMethod]
        public static List<eMaestro> GetHowKnow(string gym)
        {
            List<eMaestro> objeMaestros = new List<eMaestro>();
            ComoSupoBll objComoSupoBll = new ComoSupoBll(Convert.ToInt32(gym));
            objeMaestros = objComoSupoBll.comosupoRest(Convert.ToInt32(gym));
            if (objeMaestros.Count > 0)
            {

            }
            else
            {
                objeMaestros.Add(new eMaestro { error = "no se encuentran maestros para este id gimnasio" });

            }
            return objeMaestros;
        }
        /// <summary>
        /// Same conversion and empty-result contract as GetTrainingGoals, using PaisesBll.
        /// </summary>
        [WebMethod]
        public static List<eMaestro> GetPais(string gym)
        {

            List<eMaestro> objeMaestros = new List<eMaestro>();
            PaisesBll objetivosbll = new PaisesBll(Convert.ToInt32(gym));
            objeMaestros = objetivosbll.GetRest(Convert.ToInt32(gym));
            if (objeMaestros.Count > 0)
            {
            }
            else
            {
                objeMaestros.Add(new eMaestro { error = "no se encuentran maestros para este id gimnasio" });
            }

            return objeMaestros;
        }




        /// <summary>
        /// Inserts the survey header for a client and branch, then its goal rows keyed on the id
        /// the insert returns. Returns that id, or 0 when the header step throws. Failures while
        /// saving goals are handled inside guardarDetalleObjetivos and do not change the returned
        /// id.
        /// </summary>
        private static int guardarEncabezadoEncuesta(int cdgimnasio, string identificacioncliente, int idsucursal, string usuario, List<int> listaObjetivos)
        {
            int resultado = 0;
            try
            {
                EncuestaInicialBll objEncuestesInicialesBLL = new EncuestaInicialBll(cdgimnasio);

                tblEncuestaInicial objEncuestaInicialTBL = new tblEncuestaInicial();
                objEncuestaInicialTBL.bitActivo = true;
                objEncuestaInicialTBL.datFechaCreacion = DateTime.Now;
                objEncuestaInicialTBL.intEmpresa = Convert.ToInt32(cdgimnasio);
                objEncuestaInicialTBL.strIdCliente = identificacioncliente;
                objEncuestaInicialTBL.strUsuarioCreacion = usuario;
                objEncuestaInicialTBL.intIdSucursal = Convert.ToInt32(idsucursal);


                // The returned value serves as the header id and becomes the foreign key of every
                // goal row.
                resultado = objEncuestesInicialesBLL.insertarEncuestaInicial(objEncuestaInicialTBL);

                guardarDetalleObjetivos(resultado, cdgimnasio, listaObjetivos);

                return resultado;
            }
            catch (Exception e)
            {
                return 0;

            }


        }

        /// <summary>
        /// Inserts one row per goal id, each pointing at the survey header. The result reflects
        /// only the last insert, and an empty list gives false. An exception gives false, and this
        /// method does not undo rows inserted before it.
        /// </summary>
        private static bool guardarDetalleObjetivos(int encuestainicial, int cdgimnasio, List<int> listaObjetivos)
        {
            bool resultado = false;
            try
            {
                EncuestaObjetivoBll encuestasBLL = new EncuestaObjetivoBll(cdgimnasio);
                tblEncuestaObjetivo encuestaDET = new tblEncuestaObjetivo();
                foreach (int objetivo in listaObjetivos)
                {
                    // A new entity is built per goal, so each insert gets its own row object.
                    encuestaDET = new tblEncuestaObjetivo();
                    encuestaDET.intFkEncuesta = encuestainicial;
                    encuestaDET.intFkObjetivo = objetivo;
                    resultado = encuestasBLL.insertar(encuestaDET);
                }
                return resultado;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the gym's licences from LicenceBLL. Exceptions reach the caller.
        /// </summary>
        [WebMethod]
        public static eLicences GetLicences(int cdgym)
        {
            try
            {
                eLicences result = new eLicences();
                LicenceBLL licenceBll = new LicenceBLL(cdgym);
                result = licenceBll.GetLicences(cdgym);
                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns LicenceBLL's permission answer for the gym, branch and plan. Exceptions reach
        /// the caller.
        /// </summary>
        [WebMethod]
        public static bool GetBranchPermission(int cdgym, int branchId, int planId)
        {
            try
            {
                LicenceBLL licenceBll = new LicenceBLL(cdgym);
                bool result = licenceBll.GetBranchPermission(cdgym, branchId, planId);
                return result;
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Before an SMS code is sent, checks that the branch exists, that it has a non-zero
        /// country, and that codigopais equals that country number written as text. Example: a
        /// suc_Pais of 57 matches only "57", not "+57" or "057". Each failed check throws with its
        /// own message.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static int sendCodeValidateSMSServer(int cdgimnasio, int IdSucursal, string identificacioncliente, string celular, string codigopais)
        {
            gim_sucursales entidadSede = new gim_sucursales();
            SucursalesBll sedeBLL = new SucursalesBll(cdgimnasio);
            entidadSede = sedeBLL.GetBranchById(IdSucursal, cdgimnasio);

            if (entidadSede != null)
            {
                if (entidadSede.suc_Pais != null && entidadSede.suc_Pais != 0)
                {
                    String Codigopaissede = "";
                    Codigopaissede = entidadSede.suc_Pais.ToString();


                    if (codigopais != Codigopaissede)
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

            GimnasiosBll objgimnasioBLL = new GimnasiosBll(cdgimnasio);

            gim_gimnasio objgimnasioTBL = new gim_gimnasio();
            objgimnasioTBL = objgimnasioBLL.consultarGimnasioId(cdgimnasio);

            string nombregym = "";
            if (objgimnasioTBL != null)
            {
                // A missing gym or gym name becomes "", so the SMS text still builds.
                nombregym = (objgimnasioTBL.gim_nombre_gimnasio == null) ? "" : objgimnasioTBL.gim_nombre_gimnasio;
            }

            // Same static-to-instance step as the mail sender, so that the session can hold the
            // SMS code.
            Cliente_WompiRecurrente objClienteAutoregistro = new Cliente_WompiRecurrente();
            return objClienteAutoregistro.sendCodeValidateSMS(cdgimnasio, IdSucursal, identificacioncliente, celular, nombregym);

        }

        // The code the member typed, checked against the one sent by SMS to that mobile, which the session keeps.
        [WebMethod(EnableSession = true)]
        public static bool validateCodeSMSServer(string celular, int code)
        {
            // The code is stored as "celular:code", which binds it to the number it was sent to.
            // With nothing stored, the result is false.
            return Equals(System.Web.HttpContext.Current.Session["CodeValidateSMS"], celular + ":" + code);
        }

        /// <summary>
        /// Builds an SMS from the gym's SMS server settings and sends it. "celular:code" is stored
        /// in the session only when the sender returns "0". Any other result, including "", is
        /// thrown as the exception message, and a missing server configuration throws too.
        /// </summary>
        private int sendCodeValidateSMS(int gymId, int idsucursal, string identificacioncliente, string celular, string nombregym)
        {
            // GENERACIÓN DE CÓDIGO ALEATORIO
            int codevertification = GenerateVerificationCode();

            GimnasioBll gimnasioBLL = new GimnasioBll(gymId);
            gim_gimnasio gimnasioEntity = gimnasioBLL.GetGymById(gymId);

            // Servidor SMS
            gim_servidor_correo objServidormensajeTBL = new gim_servidor_correo();
            ServidorCorreoBll servidorBLL = new ServidorCorreoBll(gymId);
            objServidormensajeTBL = servidorBLL.GetServidorByIdGimnasio(gymId);

            if (objServidormensajeTBL != null)
            {
                Solnotra.NorriVo.AppCode.EnvimoSMS objEnvioSMS = new Solnotra.NorriVo.AppCode.EnvimoSMS();
                EnvimoSMS.eDatosEnvio objDatosConEnvio = new EnvimoSMS.eDatosEnvio();
                objDatosConEnvio.cdgimnasio = gymId;
                objDatosConEnvio.celular = celular;
                objDatosConEnvio.identificacion = identificacioncliente;
                objDatosConEnvio.idsucursal = idsucursal;
                // The message text carries the gym name and the code that is later kept in the
                // session.
                objDatosConEnvio.ModCom_plant_archivo = "Sr(a) afiliado(a), se debe validar su # celular en el sistema de " + nombregym + " Indique el siguiente #: " + codevertification;
                objDatosConEnvio.sc_ModCom_confenv_SMS_login = objServidormensajeTBL.sc_ModCom_confenv_SMS_login;
                objDatosConEnvio.sc_ModCom_confenv_SMS_codigopais = objServidormensajeTBL.sc_ModCom_confenv_SMS_codigopais.ToString();
                objDatosConEnvio.sc_ModCom_confenv_SMS_pwd = objServidormensajeTBL.sc_ModCom_confenv_SMS_pwd;
                objDatosConEnvio.mensaje = "Validación del número celular de los clientes";
                objDatosConEnvio.sc_txtRemitente = objServidormensajeTBL.sc_txtRemitente;

                // A null platform code defaults to 1.
                objDatosConEnvio.intCodigoPlataforma = (objServidormensajeTBL.int_codigoPFM == null) ? 1 : objServidormensajeTBL.int_codigoPFM;


                string resultado = "";
                resultado = objEnvioSMS.EnviarSMS_Individual(objDatosConEnvio);


                // Only the exact string "0" counts as sent.
                if (resultado != "" && resultado == "0")
                {
                    // The code stays in the session; the caller learns only that it was sent.
                    System.Web.HttpContext.Current.Session["CodeValidateSMS"] = celular + ":" + codevertification;
                    return 1;
                }
                else
                {
                    throw new Exception(resultado);
                }
            }
            else
            {
                throw new Exception("No se encontro configuracion del servidor de envio SMS");
            }
        }

        /// <summary>
        /// Looks up a promo code for the gym and identification and runs a chain of checks, each
        /// throwing a message for the customer: record found, code present, state exactly "Activo",
        /// start reached, end not passed. A valid code loads the branch's promo plans with the
        /// discount and passes them through ValidateAdminCashing.
        /// </summary>
        private static List<eListaValoresPlan> validatePromotionalCodePromo(string codigo, int cdgimnasio, int idBranch, bool renueve, string identifi)
        {
            ModComProgramActividadBll objActividaComercialbll = new ModComProgramActividadBll(cdgimnasio);
            gim_ModCom_Det objCodigosPromocionales = new gim_ModCom_Det();
            ModComProgramActividadBll.eActividadDetalle objActivDetal = new ModComProgramActividadBll.eActividadDetalle();
            objActivDetal = objActividaComercialbll.Getgim_ModCom_Det_Code(cdgimnasio, codigo, identifi);
            List<eListaValoresPlan> respuesta = new List<eListaValoresPlan>();

            if (objActivDetal != null)
            {
                if (objActivDetal.codigopromocional != null)
                {
                    if (objActivDetal.Estado_CodPro == "Activo")
                    {
                        if (objActivDetal.fechacodigoini != null)
                        {
                            // Dates are compared by day only. A code starting tomorrow is refused,
                            // and one starting today is accepted.
                            DateTime fechainicio = Convert.ToDateTime(objActivDetal.fechacodigoini);
                            if (DateTime.Now.Date < fechainicio.Date)
                            {
                                throw new Exception("El código promocional no es válido. Inicia el: " + fechainicio);
                            }
                        }
                        if (objActivDetal.fechafincodigopromocional != null)
                        {
                            // The end day itself is still valid, since only a later day fails.
                            DateTime fechafinal = Convert.ToDateTime(objActivDetal.fechafincodigopromocional);
                            if (DateTime.Now.Date > fechafinal.Date)
                            {
                                throw new Exception("El código promocional no es válido, se encuentra: Vencido. Finalizó el: " + fechafinal);
                            }
                        }


                        double dctoPorCod = 0;
                        double ValordctoPorCod = 0;
                        // A percentage discount wins when both kinds are set. When neither is set,
                        // the list stays empty and is returned without the admin-cashing step.
                        if (objActivDetal.PorcentajeDescuento_CodPro != null) //Descuento Por Porcentaje
                        {
                            dctoPorCod = Convert.ToDouble(objActivDetal.PorcentajeDescuento_CodPro);
                            respuesta = loadPlansPromoActPorcentajeDescuento(codigo, cdgimnasio, idBranch, renueve, identifi, dctoPorCod);
                        }
                        else if (objActivDetal.ValorDescuento_CodPro != null)  //Descuento Por Valor
                        {
                            ValordctoPorCod = Convert.ToDouble(objActivDetal.ValorDescuento_CodPro);
                            respuesta = loadPlansPromoActValorDescuento(codigo, cdgimnasio, idBranch, renueve, identifi, ValordctoPorCod);
                        }
                    }
                    else
                    {
                        if (objActivDetal.Estado_CodPro == null)
                        {
                            throw new Exception("El código promocional no es válido, su estado es incorrecto");
                        }
                        else
                        {
                            throw new Exception("El código promocional no es válido, se encuentra: " + objActivDetal.Estado_CodPro);
                        }
                    }
                }
                else
                {
                    throw new Exception("No se encontró el código promocional. no corresponde a la identificación ingresada.");
                }
            }
            else
            {
                throw new Exception("El código promocional ingresado no es válido. El código y la identificación no corresponden");
            }

            List<eListaValoresPlan> plansWhitAdminCashing = new List<eListaValoresPlan>();
            if (respuesta.Count > 0)
            {
                // Branch and gym ids are passed on as strings together with the identification and
                // the discounted plans.
                plansWhitAdminCashing = ValidateAdminCashing(idBranch.ToString(), cdgimnasio.ToString(), identifi, respuesta);
                return plansWhitAdminCashing;
            }
            else
            {
                return respuesta;
            }
        }

        /// <summary>
        /// Loads the promo plans for the branch and puts the same percentage on each plan as a
        /// fraction, so 15 becomes 0.15.
        /// </summary>
        private static List<eListaValoresPlan> loadPlansPromoActPorcentajeDescuento(string codigo, int cdgimnasio, int idBranch, bool renueve, string identifi, double dctoPorCod)
        {
            PlanesBll planesBLL = new PlanesBll(cdgimnasio);

            // For a renewal, the flag is replaced by cobrarInscripcion's answer for this client,
            // and that answer is what the plan query receives. A non-renewal passes false.
            if (renueve)
            {
                renueve = cobrarInscripcion(identifi, Convert.ToInt32(cdgimnasio));
            }


            List<eListaValoresPlan> respuesta = new List<eListaValoresPlan>();


            respuesta = planesBLL.GetPlansActivitiesCodePromo(cdgimnasio, idBranch, renueve);

            foreach (eListaValoresPlan planactividad in respuesta)
            {
                planactividad.valorplan = planactividad.valorplan;
                planactividad.porcentajeDesc_Promo = dctoPorCod / 100; //Descuento Por Porcentaje

                planactividad.valorinscripcion = planactividad.valorinscripcion;
            }

            return respuesta;
        }

        /// <summary>
        /// Works like the percentage loader, but copies a fixed discount amount onto every plan
        /// without scaling it.
        /// </summary>
        private static List<eListaValoresPlan> loadPlansPromoActValorDescuento(string codigo, int cdgimnasio, int idBranch, bool renueve, string identifi, double ValordctoPorCod)
        {
            PlanesBll planesBLL = new PlanesBll(cdgimnasio);

            if (renueve)
            {
                renueve = cobrarInscripcion(identifi, Convert.ToInt32(cdgimnasio));
            }

            List<eListaValoresPlan> respuesta = new List<eListaValoresPlan>();
            respuesta = planesBLL.GetPlansActivitiesCodePromo(cdgimnasio, idBranch, renueve);

            foreach (eListaValoresPlan planactividad in respuesta)
            {
                planactividad.valorplan = planactividad.valorplan;
                planactividad.valorDesc_Promo = ValordctoPorCod;   //Descuento Por Valor
                planactividad.valorinscripcion = planactividad.valorinscripcion;
            }

            return respuesta;
        }

        /// <summary>
        /// Finds the commercial-activity detail by client identification and trimmed code, and uses
        /// the gym only to build the BLL. Throws when nothing matches and otherwise returns the
        /// update's result. The transaction-saving methods call it only after their rows are
        /// inserted.
        /// </summary>
        private static bool validatePromotionalCodePromoUpdate(int cdgimnasio, string code, string strIdentifiClient)
        {
            ModComProgramActividadBll objActividaComercialbll = new ModComProgramActividadBll(cdgimnasio);
            gim_ModCom_Det objCodigosPromocionales = new gim_ModCom_Det();

            objCodigosPromocionales = objActividaComercialbll.Getgim_ModCom_Det_CodigoPromocion(strIdentifiClient, code.Trim());


            if (objCodigosPromocionales == null)
            {
                throw new Exception("Falló al aplicar el código promocional, el código no corresponde a una actividad comercial");
            }

            return objActividaComercialbll.UpdateActividadDet_CodigoPromociona(objCodigosPromocionales);
        }

    }
}
