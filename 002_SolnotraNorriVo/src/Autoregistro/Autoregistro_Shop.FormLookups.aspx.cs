/*
 * Serves the self-registration shop page through static page methods that look up gym data,
 * compute fees and register a member. Each method finds the gym from a parameter or from the
 * "Id"/"Idgym" query string, then builds business-layer objects for that gym. Fee helpers take the
 * base value of an additional charge and divide its tax percentage by 100. When that rate is zero
 * they use the branch's DIAN rate, and they add tax unless the DIAN record says tax is already
 * included. Email and SMS validation share state through the session keys "CodeValidateMail" and
 * "CodeValidateSMS". A send call must therefore happen earlier in the same session than the
 * matching validate call. Registration saves the client, unless a plan is being renewed, and then
 * stores a pending pre-invoice.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using EnvioMail = Solnotra.NorriVo.AppCode.EnvioMail;
using Solnotra.NorriVo.AppCode.Pagos;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Returns the gym's configuration with extra display data: the courtesy plan code and its
        /// description, the selected bank name and the names of contracts to sign. The gym id is
        /// the first comma-separated part of the "Id" query string, so "12,abc" gives 12. A
        /// non-numeric first part makes Convert.ToInt32 throw.
        /// </summary>
        [WebMethod]
        public static global::NorriVo.Core.Entidades.eConfiguration getConfigurationDebitAccount()
        {
            // A missing or empty "Id" stops the call at once with a message telling the user to
            // enter from the gym.
            if (HttpContext.Current.Request.QueryString["Id"] == null || HttpContext.Current.Request.QueryString["Id"].ToString() == "")
            {
                throw new Exception("Ingrese desde su gimnasio");
            }
            int cdgimnasio = Convert.ToInt32(HttpContext.Current.Request.QueryString["Id"].Split(',')[0].ToString());
            ConfiguracionBll _ConfiguracionBll = new ConfiguracionBll(cdgimnasio);
            global::NorriVo.Core.Entidades.eConfiguration entity = new global::NorriVo.Core.Entidades.eConfiguration();
            entity = _ConfiguracionBll.getConfiguration(cdgimnasio);

            BankDebitAccountBll _GerencyBll = new BankDebitAccountBll();
            global::NorriVo.Core.DAL.gim_gimnasio gymEntity = new gim_gimnasio();
            global::NorriVo.Core.BLL.GimnasioBll gymBll = new GimnasioBll(cdgimnasio);
            gymEntity = gymBll.GetGymById(cdgimnasio);
            if (gymEntity != null)
            {
                entity.intCodigoCortesiaAutoregistro = gymEntity.gim_codigo_plan_generacion_cortesias;

                // A null or zero courtesy code means no courtesy plan, so the plan lookup and
                // description are skipped.
                if(entity.intCodigoCortesiaAutoregistro != null && entity.intCodigoCortesiaAutoregistro != 0)
                {
                    global::NorriVo.Core.BLL.PlanesBll planesBll = new PlanesBll(cdgimnasio);
                    global::NorriVo.Core.DAL.gim_planes pla_result = new gim_planes();
                    pla_result = planesBll.GetPlanByIdPlan(entity.intCodigoCortesiaAutoregistro.Value, cdgimnasio);
                    if(pla_result != null)
                    {
                        entity.CortesiaAutoregistro = pla_result.pla_descripc;
                    }
                    
                }
            }



            if (entity != null)
            {
                // The bank name is fetched only for a positive integration code. With zero or
                // less, bancoSeleccionado keeps whatever getConfiguration set.
                if (entity.integrationWith > 0)
                {
                    entity.bancoSeleccionado = _GerencyBll.NombreBancoSeleccionado(cdgimnasio, entity.integrationWith);
                }

                Configuration_Contracts_QuioscoBLL _configuration_Contracts_QuioscoBLL = new Configuration_Contracts_QuioscoBLL();
                // Contract names are filled for every non-null configuration, whatever the
                // integration setting.
                entity.strContratosFirmarAutoRegistro = _configuration_Contracts_QuioscoBLL.getNombresContratosFirmarAutoRegistro(cdgimnasio);
            }

            return entity;
        }

        [WebMethod]
        public static string getUrlRetry()
        {
            // The call throws only when "Id" is missing or empty and "Idgym" is also missing. An
            // empty "Idgym" still gets through and ends as gym 0 below.
            if (HttpContext.Current.Request.QueryString["Id"] == null || HttpContext.Current.Request.QueryString["Id"].ToString() == "")
            {
                if (HttpContext.Current.Request.QueryString["Idgym"] == null)
                {
                    throw new Exception("Ingrese desde su gimnasio");
                }
            }
            int gym = 0;
            // Unlike getConfigurationDebitAccount, this parses the whole "Id" value. So "12,abc"
            // fails here and falls back to "Idgym". A missing "Id" raises NullReferenceException,
            // which the same catch absorbs.
            try
            {
                gym = Convert.ToInt32(HttpContext.Current.Request.QueryString["Id"].ToString());
            }
            catch (Exception) 
            {
                try
                {
                    gym = Convert.ToInt32(HttpContext.Current.Request.QueryString["Idgym"].ToString());
                }
                catch (Exception) { gym = 0; }
            }
            return getUrlRetry(gym);
        }
        /// <summary>
        /// Builds the retry address from the request's scheme, host and port (GetLeftPart with
        /// Authority), the application's virtual path and the gym's gim_urlRegistro. A null
        /// registration path adds an empty string.
        /// </summary>
        private static string getUrlRetry(int cdgimnasio)
        {

            GimnasioBll gimnasioBLL = new GimnasioBll();
            global::NorriVo.Core.DAL.gim_gimnasio gimnasio = new global::NorriVo.Core.DAL.gim_gimnasio();

            gimnasio = gimnasioBLL.GetGymById(cdgimnasio);

            return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + (gimnasio.gim_urlRegistro == null ? "" : gimnasio.gim_urlRegistro);
        }

        /// <summary>
        /// funcion que obteiene los valores de administracion y los retorna
        /// </summary>
        /// <param name="IdGym">Id del gimnasio</param>
        /// <param name="entityAux">entidad de la lista de valores por plan</param>
        /// <returns></returns>
        private static eListaValoresPlan ValidateAdminCashingByPlan(int IdSucu, int IdGym, string identifi, eListaValoresPlan entityAux)
        {
            // Fills admin-fee values on entityAux and returns that same object. One of two paths
            // is used. If GetAdministrationCashing finds a charge id for the plan and client, its
            // value goes to valorAdmin. Otherwise the plan's own recurring admin charge goes to
            // valorAdminToPay, and valorAdmin is zero. For example, a value of 50000 with por_iva
            // 19 becomes 59500 when the DIAN record does not include tax.
            eListaValoresPlan entity = new eListaValoresPlan();
            AdministrationHelpers administration = new AdministrationHelpers();
            CobrosAdicionalesBll bllCobrosAdicionales = new CobrosAdicionalesBll(IdGym);
            gim_cobros_adicionales entityCobroAdicional = new gim_cobros_adicionales();

            DianBll bllDian = new DianBll(IdGym);
            gim_dian entityDian = new gim_dian();

            gim_planes entityPlan = new gim_planes();
            PlanesBll bllPlanes = new PlanesBll();

            //obtenemos la sucursal
            SucursalesBll bllSucursal = new SucursalesBll();
            gim_sucursales entitySucursal = new gim_sucursales();
            entitySucursal = bllSucursal.GetBranchById(IdSucu, IdGym);

            int idAdmin = 0;
            double valorAdmin = 0;
            double valorAdminToPay = 0;
            double porcentajeIva = 0;
            double porcentajeIvaToPay = 0;
            string mes = string.Empty;

            // The DIAN record comes from the branch's web DIAN code. It supplies the fallback tax
            // rate and the tax-included flag used for both paths.
            entityDian = bllDian.GetDianByIdDian(Convert.ToInt32(entitySucursal.suc_intfkCodigoDianWeb), IdGym);
            if (entityDian != null && entityAux != null)
            {

                //si el cobro adicional esta seleccionado le consultamos el valor
                idAdmin = administration.GetAdministrationCashing(entityAux.codigo, identifi, IdGym);
                // A positive id marks the plan as having admin fees even if the charge record is
                // then not found. In that case the value stays 0.
                if (idAdmin > 0)
                {
                    entityCobroAdicional = bllCobrosAdicionales.GetCobroAdicionalByIdCobro(idAdmin, IdGym, IdSucu);
                    entityAux.admin = true;
                    if (entityCobroAdicional != null)
                    {
                        valorAdmin = Convert.ToDouble(entityCobroAdicional.valor_cobro);
                        porcentajeIva = (Convert.ToDouble(entityCobroAdicional.por_iva == null ? 0 : entityCobroAdicional.por_iva)) / 100;
                        // The month label is today's month name in the current culture, not a
                        // month stored with the charge.
                        mes = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(DateTime.Today.Month);
                    }
                    else
                    {
                        valorAdmin = 0;
                        porcentajeIva = 0;
                        mes = string.Empty;
                    }

                    //si el porcentaje de iva del cobro de administracion es igual a 0, obtenemos el iva del dian
                    if (porcentajeIva == 0)
                    {
                        // This fallback also runs when the charge was not found. The result is
                        // still 0 because valorAdmin is 0.
                        porcentajeIva = Convert.ToDouble(entityDian.dia_iva_por) / 100;
                    }
                }
                else //de lo contrario validamos si el plan seleccionado tiene el cobro recurrente
                {
                    // This is the no-selected-charge path: it checks whether the plan itself
                    // carries a recurring administration charge.
                    entityPlan = bllPlanes.GetPlanByIdPlan(entityAux.codigo, IdGym);
                    if (entityPlan != null)
                    {
                        //si el plan cuentas con cobros administrativos
                        if (Convert.ToBoolean(entityPlan.pla_bitAdministration == null ? false : entityPlan.pla_bitAdministration) && entityPlan.pla_intAdministracion > 0)
                        {
                            entityCobroAdicional = bllCobrosAdicionales.GetAddCashingById(IdGym, Convert.ToInt32(entityPlan.pla_intAdministracion));
                            if (entityCobroAdicional != null)
                            {
                                valorAdminToPay = Convert.ToDouble(entityCobroAdicional.valor_cobro == null ? 0 : entityCobroAdicional.valor_cobro);
                                porcentajeIvaToPay = (Convert.ToDouble(entityCobroAdicional.por_iva == null ? 0 : entityCobroAdicional.por_iva)) / 100;
                                // Here the month comes from GetMonthAdministrationPay for the
                                // plan's charge id, instead of from today's date.
                                mes = GetMonthAdministrationPay(Convert.ToInt32(entityPlan.pla_intAdministracion), IdGym);

                                //si el porcentaje de iva del cobro de administracion es igual a 0, obtenemos el iva del dian
                                if (porcentajeIvaToPay == 0)
                                {
                                    porcentajeIvaToPay = Convert.ToDouble(entityDian.dia_iva_por) / 100;
                                }
                            }

                            // admin is set to true whenever the plan is configured for the charge,
                            // even if the charge record is missing and valorAdminToPay stays 0.
                            entityAux.admin = true;
                        }
                        else
                        {
                            entityAux.admin = false;
                        }
                    }
                    else
                    {
                        entityAux.admin = false;
                    }

                    // In this path only valorAdminToPay carries a value. valorAdmin and its rate
                    // are zeroed so the tax step below yields 0 for it.
                    valorAdmin = 0;
                    porcentajeIva = 0;
                }

                entityAux.month = mes;

                // When tax is already included, both values pass through unchanged.
                if (entityDian.dia_iva_incluido)
                {
                    entityAux.valorAdmin = valorAdmin;
                    entityAux.valorAdminToPay = valorAdminToPay;
                }
                else
                {
                    // Each value uses its own rate. For example, valorAdminToPay 30000 at 0.19
                    // becomes 35700.
                    entityAux.valorAdmin = valorAdmin * (1 + porcentajeIva);
                    entityAux.valorAdminToPay = valorAdminToPay * (1 + porcentajeIvaToPay);
                }
            }
            else
            {
                // With no DIAN record, both amounts are reset to 0, and month and admin keep their
                // prior values.
                entityAux.valorAdmin = 0;
                entityAux.valorAdminToPay = 0;
            }

            return entityAux;
        }

        /// <summary>
        /// obtenemos la configuracion del cobro de la comision de
        /// débito automático
        /// </summary>
        /// <param name="branchEntity">Sucursal Rest que viene del App</param>
        /// <param name="gymId">Identificador del Gimnasio</param>
        /// <returns></returns>
        private static eListaSucuRest GetBranchWithCommissionDA(eListaSucuRest branchEntity, int gymId)
        {
            //consultamos la sucursal seleccionada
            SucursalesBll bllSucursal = new SucursalesBll();

            // Copies the branch's automatic-debit commission settings onto branchEntity and
            // returns that same object. The commission is computed in decimal and stored as
            // double. For example, a charge of 10000 with por_iva 0 and a DIAN rate of 19 gives
            // 10000 × 1.19 = 11900 when tax is not included.
            CobrosAdicionalesBll bllCobrosAdicionales = new CobrosAdicionalesBll(gymId);
            gim_cobros_adicionales entityCobroAdicional = new gim_cobros_adicionales();

            gim_sucursales entitySucursal = new gim_sucursales();

            DianBll bllDian = new DianBll(gymId);
            gim_dian entityDian = new gim_dian();

            decimal porcentajeIva = 0;
            decimal valorComision = 0;

            if (entitySucursal != null)
            {
                entitySucursal = bllSucursal.GetBranchById(branchEntity.codigo, gymId);

                if (entitySucursal != null)
                {
                    entityDian = bllDian.GetDianByIdDian(Convert.ToInt32(entitySucursal.suc_intfkCodigoDianWeb), gymId);

                    // applyCommissionDA is true only when the nullable flag has a value and that
                    // value is true. Null reads as false.
                    branchEntity.applyCommissionDA = entitySucursal.ApplyCommissionDebitAccount.HasValue && Convert.ToBoolean(entitySucursal.ApplyCommissionDebitAccount);
                    // A null commission id becomes 0, which skips the charge lookup below.
                    branchEntity.commissionDAId = !entitySucursal.CommissionDebitAccountId.HasValue ? 0 : Convert.ToInt32(entitySucursal.CommissionDebitAccountId);

                    if (branchEntity.commissionDAId > 0) //si el cobro adicional esta seleccionado le consultamos el valor
                    {
                        entityCobroAdicional = bllCobrosAdicionales.GetAddCashingById(gymId, branchEntity.commissionDAId);

                        if (entityCobroAdicional != null)
                        {
                            // A null charge value counts as 0. Non-null values pass through double
                            // before becoming decimal.
                            valorComision = Convert.ToDecimal(entityCobroAdicional.valor_cobro == null ? 0 : Convert.ToDouble(entityCobroAdicional.valor_cobro));
                            porcentajeIva = Convert.ToDecimal(entityCobroAdicional.por_iva == null ? 0 : Convert.ToDouble(entityCobroAdicional.por_iva)) / 100;

                            //si el porcentaje de iva del cobro de administracion es igual a 0, obtenemos el iva del dian
                            if (porcentajeIva == 0)
                            {
                                // A zero charge rate falls back to the DIAN tax percentage,
                                // divided by 100 as well.
                                porcentajeIva = Convert.ToDecimal(entityDian.dia_iva_por) / 100;
                            }

                            if (entityDian.dia_iva_incluido)
                            {
                                branchEntity.commissionValue = Convert.ToDouble(valorComision);
                            }
                            else
                            {
                                branchEntity.commissionValue = Convert.ToDouble(valorComision * (1 + porcentajeIva));
                            }
                        }
                        else
                        {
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
                    // If the branch is not found, every commission field is reset so the caller
                    // sees no commission.
                    branchEntity.applyCommissionDA = false;
                    branchEntity.commissionDAId = 0;
                    branchEntity.commissionValue = 0;
                }
            }

            return branchEntity;
        }

        [WebMethod]
        public static List<eSocialNetwork> GetActiveSocialNetworks(int gymId)
        {
            Social_NetworksBll bll = new Social_NetworksBll(gymId);
            List<eSocialNetwork> lst = new List<eSocialNetwork>();
            // Returns the business layer's list as is. The empty list built just above is not what
            // is returned.
            return bll.GetActiveSocialNetworks(gymId);
        }

        [WebMethod(EnableSession = true)]
        public static int sendCodeValidateMailServer(int gymId, string mail, string clientName)
        {
            // Page methods are static, so a page instance is created to reach the instance method
            // that sends the email. It returns 1 when the mail was sent and 0 otherwise.
            Autoregistro_Shop a = new Autoregistro_Shop();
            return a.sendCodeValidateMail(gymId, mail, clientName);
        }

        // The code the member typed, checked against the one mailed to that address, which the session keeps.
        [WebMethod(EnableSession = true)]
        public static bool validateCodeMailServer(string mail, int code)
        {
            // Equals(object, object) compares the stored session string with "mail:code". It
            // returns false when nothing was stored or the address differs. For example, stored
            // "x:123456" matches only mail "x" with code 123456.
            return Equals(HttpContext.Current.Session["CodeValidateMail"], mail + ":" + code);
        }

        private int sendCodeValidateMail(int gymId, string mail, string clientName)
        {
            int code = 0;
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                rng.GetBytes(bytes);
                // The remainder of a 32-bit value modulo 899999 lies in 0–899998, so the code is
                // always six digits, from 100000 to 999998. For example, a random value of 1000000
                // leaves 100001 and gives code 200001.
                code = 100000 + (int)(BitConverter.ToUInt32(bytes, 0) % 899999);
            }

            GimnasioBll gimnasioBLL = new GimnasioBll(gymId);
            global::NorriVo.Core.DAL.gim_gimnasio gimnasio = gimnasioBLL.GetGymById(gymId);

            EnvioMail envioMail = new EnvioMail();

            // The subject is the gym name plus a fixed suffix, and the body carries the client
            // name, gym name and code. The session is written only when sending reports success,
            // so a failed send leaves any earlier code in place.
            if(envioMail.Enviar_Correo_Desde_Gimnasio(gymId, mail, gimnasio.gim_nombre_gimnasio + " - Validación de cuenta de email", envioMail.Body_Mail_ValidateMailClient(clientName, gimnasio.gim_nombre_gimnasio, code, gymId)))
            {
                // The code stays in the session; the caller learns only that it was sent.
                HttpContext.Current.Session["CodeValidateMail"] = mail + ":" + code;
                return 1;
            }
            else
                return 0;
        }

        [WebMethod]
        public static bool RegisterClientAndPreInvoice(eDatosRegistro datosRegistro, bool renewPlan)
        {
            gim_sucursales entitySucursal = new gim_sucursales();
            SucursalesBll bllSucursal = new SucursalesBll();

            gim_gimnasio entityGimnasio = new gim_gimnasio();
            GimnasioBll bllGimnasio = new GimnasioBll(datosRegistro.cdgimnasio);

            PagoRegistroShop pagoQuiosco = new PagoRegistroShop();

            PreInvoiceBLL bllPreInvoice = new PreInvoiceBLL(datosRegistro.cdgimnasio);

            bool insertInvoice = false;

            // Both the gym and the branch must exist before anything is saved. Otherwise the call
            // throws with the same "enter from your gym" message used below.
            entityGimnasio = bllGimnasio.GetGymById(datosRegistro.cdgimnasio);
            entitySucursal = bllSucursal.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);
            bool optional_data = false;
            if (entityGimnasio != null && entitySucursal != null)
            {
                if (datosRegistro != null && datosRegistro.cdgimnasio != 0)
                {
                    int gimnasioId = datosRegistro.cdgimnasio;

                    //validamos si alguna cajita se encuentra marcada el envio de información 
                    ValidateDataRegister(datosRegistro, gimnasioId, optional_data);

                    //validamos si es una renovación de plan con cobro o si es un cliente nuevo
                    if (renewPlan)
                    {
                        insertInvoice = bllPreInvoice.Insert(new PreInvoice
                        {
                            branchId = datosRegistro.idBranch,
                            clientId = datosRegistro.identifiClient,
                            createDate = DateTime.Now,
                            gymId = datosRegistro.cdgimnasio,
                            planId = datosRegistro.idPlan,
                            preInvoiceState = "Pendiente"
                        });
                    }
                    else
                    {
                        // For a new client, the client record must save first. A failed save
                        // throws, so no pre-invoice is created.
                        if (SaveRegisterClient(datosRegistro, optional_data))
                        {
                            // The success template goes out before the pre-invoice insert, so the
                            // email is sent even if that insert then returns false.
                            enviarPlantillaRegistroExitoso(datosRegistro, entityGimnasio, entitySucursal);

                            insertInvoice = bllPreInvoice.Insert(new PreInvoice
                            {
                                branchId = datosRegistro.idBranch,
                                clientId = datosRegistro.identifiClient,
                                createDate = DateTime.Now,
                                gymId = datosRegistro.cdgimnasio,
                                planId = datosRegistro.idPlan,
                                preInvoiceState = "Pendiente"
                            });
                        }
                        else
                        {
                            throw new Exception("Ocurrió un error al registrar los datos. Por favor comuníquese con el administrador del sistema.");
                        }
                    }


                    // The result reflects only the pre-invoice insert.
                    return insertInvoice;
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

        [WebMethod]
        public static bool mustShowCities(int cdgimnasio)
        {
            tblConfiguracion conf = new tblConfiguracion();
            ConfiguracionBll ConfiguracionBll = new ConfiguracionBll(cdgimnasio);
            conf = ConfiguracionBll.GetConfiguration(cdgimnasio);
            // True only when the gym's configuration asks for a city before a branch and its
            // branches span more than one city. With a single city, for example, the list is
            // skipped.
            if (conf.bitSelectCityBeforeBranch)
            {
                SucursalesBll branchBll = new SucursalesBll(cdgimnasio);
                if (branchBll.countCitiesByBranch(cdgimnasio) > 1)
                {
                    return true;
                }
            }
            return false;
        }

        [WebMethod]
        public static List<DropDownInfoEntityString> getCitiesByGym(int cdgimnasio)
        {
            List<DropDownInfoEntityString> lst = new List<DropDownInfoEntityString>();
            CiudadesBll entity = new CiudadesBll(cdgimnasio);
            lst = entity.GetDropDownListInfo(cdgimnasio);
            // Cities are sorted by Value using the default string comparer, not by their display
            // text.
            List<DropDownInfoEntityString> cities = lst.OrderBy(o => o.Value).ToList();
            return cities;
        }

        //----------Metodos Rest--------------//

        [WebMethod]
        public static List<eMaestro> GetTrainingGoals(string gym)
        {
            // gym arrives as text. Convert.ToInt32 maps null to 0 and throws on non-numeric input.
            List<eMaestro> _Objetivo = new List<eMaestro>();
            ObjetivosBll _objTipo_Objetivos = new ObjetivosBll(Convert.ToInt32(gym));
            _Objetivo = _objTipo_Objetivos.objetivosRest(Convert.ToInt32(gym));
            if (_Objetivo.Count > 0)
            {
                return _Objetivo;
            }
            else 
            { 
                // An empty result is replaced by one item carrying only an error message, so
                // callers always get at least one element and must check error.
                _Objetivo.Add(new eMaestro() { error = "no se encuentran maestros para este id gimnasio"}); 
                return _Objetivo; 
            }
        }

        [WebMethod]
        public static List<eMaestro> GetHowKnow(string gym)
        {
            List<eMaestro> _Objetivo = new List<eMaestro>();
            ComoSupoBll _objTipo_Objetivos = new ComoSupoBll(Convert.ToInt32(gym));
            // Follows the same pattern as GetTrainingGoals: an empty list becomes a single error
            // item.
            _Objetivo = _objTipo_Objetivos.comosupoRest(Convert.ToInt32(gym));
            if (_Objetivo.Count > 0)
            {
                return _Objetivo;
            }
            else { _Objetivo.Add(new eMaestro() { error = "no se encuentran maestros para este id gimnasio" }); return _Objetivo; }
        }

        [WebMethod]
        public static List<eMaestro> GetEPS(string gym)
        {
            Funciones _Funciones = new Funciones();
            List<eMaestro> _list = new List<eMaestro>();
            EPSBll _EPSBLL = new EPSBll(Convert.ToInt32(gym));

            // Unlike the goal and source lists, an empty result is returned empty, with no error
            // item. Items are sorted by nombre.
            _list = _EPSBLL.GetDropDownListInfoAutoregistro(Convert.ToInt32(gym));
            List<eMaestro> items = _list.OrderBy(o => o.nombre).ToList();
            return items;

        }

        [WebMethod]
        public static List<eMaestro> GetBarrioMaestro(string gym)
        {
            Funciones _Funciones = new Funciones();
            List<eMaestro> _list = new List<eMaestro>();
            BarriosBll _EPSBLL = new BarriosBll(Convert.ToInt32(gym));

            // This is the neighbourhood list, loaded and sorted by nombre like the EPS list.
            _list = _EPSBLL.GetDropDownListInfoAutoregistro(Convert.ToInt32(gym));
            List<eMaestro> items = _list.OrderBy(o => o.nombre).ToList();
            return items;

        }

        [WebMethod]
        public static List<eMaestro> GetPais(string gym)
        {
            List<eMaestro> _Objetivo = new List<eMaestro>();
            PaisesBll _paises = new PaisesBll(Convert.ToInt32(gym));
            // An empty country list becomes a single error item, as in GetTrainingGoals.
            _Objetivo = _paises.GetRest(Convert.ToInt32(gym));
            if (_Objetivo.Count > 0)
            {
                return _Objetivo;
            }
            else { _Objetivo.Add(new eMaestro() { error = "no se encuentran maestros para este id gimnasio" }); return _Objetivo; }
        }


        //encuesta inicial
        private static int guardarEncabezadoEncuesta(int cdgimnasio, string identificacioncliente, int idsucursal, string usuario, List<int> listaObjetivos){
            // Creates the initial survey header and then its goal rows. It returns the new header
            // id, or 0 if anything throws. The id is returned even when guardarDetalleObjetivos
            // reports false.
            int idRegistro=0;
            try
            {
                EncuestaInicialBll _EncuestaInicialBll= new EncuestaInicialBll(cdgimnasio);
                global::NorriVo.Core.DAL.tblEncuestaInicial _tblEncuestaInicial = new global::NorriVo.Core.DAL.tblEncuestaInicial();
                _tblEncuestaInicial.bitActivo=true;
                _tblEncuestaInicial.datFechaCreacion=DateTime.Now;
                _tblEncuestaInicial.intEmpresa=Convert.ToInt32(cdgimnasio);
                _tblEncuestaInicial.strIdCliente=identificacioncliente;
                _tblEncuestaInicial.strUsuarioCreacion=usuario;
                _tblEncuestaInicial.intIdSucursal=Convert.ToInt32(idsucursal);

                idRegistro = _EncuestaInicialBll.insertarEncuestaInicial(_tblEncuestaInicial);

                // Goal rows need the header id just inserted, so they are written after the
                // header.
                guardarDetalleObjetivos(idRegistro,cdgimnasio,listaObjetivos);

                return idRegistro;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        //encuesta inicial
        private static bool guardarDetalleObjetivos(int encuestainicial, int cdgimnasio, List<int> listaObjetivos)
        {
            // Inserts one survey-goal row per id. The returned flag is the result of the last
            // insert only, so an empty list gives false. If only the last of three inserts
            // succeeds, the result is true. A null list throws inside the try and gives false.
            bool guardado = false;
            try
            {
                EncuestaObjetivoBll _EncuestaObjetivoBll = new EncuestaObjetivoBll(cdgimnasio);
                global::NorriVo.Core.DAL.tblEncuestaObjetivo _tblEncuestaObjetivo = new global::NorriVo.Core.DAL.tblEncuestaObjetivo();
                foreach(int element in listaObjetivos){
                    _tblEncuestaObjetivo = new global::NorriVo.Core.DAL.tblEncuestaObjetivo();
                    _tblEncuestaObjetivo.intFkEncuesta=encuestainicial;
                    _tblEncuestaObjetivo.intFkObjetivo=element;
                    guardado = _EncuestaObjetivoBll.insertar(_tblEncuestaObjetivo);
                }
                return guardado;
            }
            catch (Exception ex)
            {               
                return false;
            }
        }

        [WebMethod]
        public static eLicences GetLicences(int cdgym)
        {
            try
            {
                eLicences entity = new eLicences();
                LicenceBLL _LicenceBLL = new LicenceBLL(cdgym);

                // Any exception from the licence lookup goes back to the caller.
                entity = _LicenceBLL.GetLicences(cdgym);

                return entity;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [WebMethod]
        public static bool GetBranchPermission(int cdgym, int branchId, int planId)
        {
            try
            {
                LicenceBLL _LicenceBLL = new LicenceBLL(cdgym);
                // Reports whether the gym's licences allow this branch and plan combination.
                // Errors go back to the caller.
                bool valido = _LicenceBLL.GetBranchPermission(cdgym, branchId, planId);

                return valido;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [WebMethod(EnableSession = true)]
        public static int sendCodeValidateSMSServer(int cdgimnasio, int IdSucursal, string identificacioncliente, string celular, string codigopais)
        {
            global::NorriVo.Core.DAL.gim_sucursales sucursal = new global::NorriVo.Core.DAL.gim_sucursales();

            global::NorriVo.Core.BLL.SucursalesBll bllsucursales = new global::NorriVo.Core.BLL.SucursalesBll(cdgimnasio);

            // The SMS is sent only when the branch exists, has a non-zero country, and that
            // country matches codigopais as text. With suc_Pais 57, "57" passes but "+57" or "057"
            // throws.
            sucursal = bllsucursales.GetBranchById(IdSucursal, cdgimnasio);

            if (sucursal != null)
            {
                if(sucursal.suc_Pais != null && sucursal.suc_Pais != 0)
                {
                    if(codigopais != sucursal.suc_Pais.ToString())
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

            GimnasiosBll gymBLL = new GimnasiosBll(cdgimnasio);

            gim_gimnasio gymEntity = new gim_gimnasio();
            // This name lookup uses GimnasiosBll.consultarGimnasioId. A missing gym or name gives
            // an empty gym name, not an error.
            gymEntity = gymBLL.consultarGimnasioId(cdgimnasio);

            string nombregimnasio = "";
            if (gymEntity != null)
            {
                nombregimnasio = gymEntity.gim_nombre_gimnasio == null? "" : gymEntity.gim_nombre_gimnasio;
            }

            Autoregistro_Shop _Autoregistro_Shop = new Autoregistro_Shop();

            // As with email, a page instance is needed to call the instance sender. Its integer
            // result is returned unchanged.
            return _Autoregistro_Shop.sendCodeValidateSMS(cdgimnasio, IdSucursal, identificacioncliente, celular, nombregimnasio);
        }

        // The code the member typed, checked against the one sent by SMS to that mobile, which the session keeps.
        [WebMethod(EnableSession = true)]
        public static bool validateCodeSMSServer(string celular, int code)
        {
            // Equals(object, object) compares the session value with "celular:code". It returns
            // false when no SMS code is stored or the mobile number differs from the one stored
            // with the code.
            return Equals(HttpContext.Current.Session["CodeValidateSMS"], celular + ":" + code);
        }

    }
}
