/*
 * Backs a self-registration shop page whose static page methods hand branches, cities and priced
 * plans to client script. Branch lists come from the branch business layer, using the gym's
 * promotional-code flag and the request's host URL, and are then copied with a debit-account
 * commission added. Plan prices come either from the plan business layer, discounted by the
 * client's subgroup percentage, or straight from a stored procedure. Agreement plans need a
 * company found by its code that has the agreement flag set. Payment sessions come from a gateway
 * chosen by a stored code, or from a debit-account URL when automatic debit is 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Collections;
using System.Web;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;


namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {

        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.Image Image2;
        protected System.Web.UI.WebControls.Image Image3;
        protected System.Web.UI.WebControls.Image img_DINERS;
        protected System.Web.UI.WebControls.Image img_EXITO;

        /// <summary>
        /// Sets Vrs to a two-part number string such as "3.48211". Random.Next excludes its upper
        /// bound, so the first part is 1 to 8 and the second is 10000 to 99998.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            System.Random ran = new Random();
            int number = ran.Next(1, 9);
            Vrs = number.ToString();

            ran = new Random();
            number = ran.Next(10000, 99999);
            Vrs = Vrs + "." + number.ToString();
        }

        /// <summary>
        /// Reads the promotional-code flag from the gym configuration, loads the branch list
        /// through the business layer, and returns copies that carry commission data from
        /// GetBranchesWithCommissionDA.
        /// </summary>
        private static List<eListaSucuRest> listBranchByGym(int cdgimnasio, string cityValue)
        {
            SucursalesBll objBranchesBll = new SucursalesBll(cdgimnasio);
            List<eListaSucuRest> listBranches = new List<eListaSucuRest>();

            string strHostApp = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                HttpContext.Current.Request.ApplicationPath.ToString();

            // The literal text "undefined" for the city is turned into an empty string before it
            // reaches the business layer.
            if (cityValue == "undefined") { cityValue = ""; }

            ConfiguracionBll configurationBll = new ConfiguracionBll(Convert.ToInt32(cdgimnasio));
            tblConfiguracion objConfiguration = new tblConfiguracion();

            objConfiguration = configurationBll.GetConfiguration(Convert.ToInt32(cdgimnasio));
            bool showPromotionalCode = false;

            if (objConfiguration != null)
            {
                // The flag is true only when the configured value is non-null and converts to
                // true. A missing configuration row leaves it false.
                showPromotionalCode = ((objConfiguration.bitCodigoPromocional != null)
                    && Convert.ToBoolean(objConfiguration.bitCodigoPromocional));
            }

            // The city goes in the fourth argument and the third is empty. listBranchByGymAndCity
            // passes its city name in the third argument and leaves the fourth empty.
            listBranches = objBranchesBll.listaSucursalesByGymRest(cdgimnasio, strHostApp, "", cityValue, showPromotionalCode);

            return GetBranchesWithCommissionDA(listBranches, cdgimnasio);
        }

        /// <summary>
        /// Get a branch with information about commission debit account
        /// </summary>
        /// <param name="branchList">Branch list</param>
        /// <param name="gymId">Gym code id</param>
        /// <returns>Branch list with additional information about commission debit account</returns>
        private static List<eListaSucuRest> GetBranchesWithCommissionDA(List<eListaSucuRest> branchList, int gymId)
        {
            SucursalesBll objSucursalesBLL = new SucursalesBll(gymId);
            List<eListaSucuRest> lstBranch = new List<eListaSucuRest>();
            CobrosAdicionalesBll additionalCashingBll = new CobrosAdicionalesBll(gymId);
            gim_cobros_adicionales addtCashing = new gim_cobros_adicionales();
            gim_sucursales objBranch = new gim_sucursales();
            DianBll objDianBll = new DianBll(gymId);
            gim_dian objDian = new gim_dian();
            decimal valIVA = 0;
            decimal valcommission = 0;

            // A null or empty input gives back an empty list, not null.
            if (branchList != null && branchList.Count > 0)
            {
                foreach (eListaSucuRest obj in branchList)
                {
                    // Each branch is copied field by field into a new object, so the caller's list
                    // items are not changed.
                    eListaSucuRest objBranchServices = new eListaSucuRest();
                    objBranchServices.beneficios = obj.beneficios;
                    objBranchServices.ciudad = obj.ciudad;
                    objBranchServices.codigo = obj.codigo;
                    objBranchServices.departamento = obj.departamento;
                    objBranchServices.direccion = obj.direccion;
                    objBranchServices.error = obj.error;
                    objBranchServices.horario = obj.horario;
                    objBranchServices.imagen = obj.imagen;
                    objBranchServices.nombre = obj.nombre;
                    objBranchServices.preapertura = obj.preapertura;
                    // A null telephone becomes an empty string. The other fields are copied as
                    // they are.
                    objBranchServices.telefono = (obj.telefono == null) ? "" : obj.telefono;
                    objBranchServices.bitCodigoPromocional = obj.bitCodigoPromocional;
                    objBranchServices.nombrePais = obj.nombrePais;

                    // When the branch record is not found, the else branch below sets all three
                    // commission fields to false or zero.
                    objBranch = objSucursalesBLL.GetBranchById(obj.codigo, gymId);
                    if (objBranch != null)
                    {
                        // The tax record is found through the branch's web tax code. A null code
                        // converts to 0 before the lookup.
                        objDian = objDianBll.GetDianByIdDian(Convert.ToInt32(objBranch.suc_intfkCodigoDianWeb), gymId);

                        // Null flags and ids on the branch become false and 0.
                        objBranchServices.applyCommissionDA
                            = objBranch.ApplyCommissionDebitAccount == null
                            ? false
                            : (Convert.ToBoolean(objBranch.ApplyCommissionDebitAccount));
                        objBranchServices.commissionDAId
                            = objBranch.CommissionDebitAccountId == null
                            ? 0
                            : Convert.ToInt32(objBranch.CommissionDebitAccountId);

                        // A commission is priced only when the branch points to an
                        // additional-charge record (id above 0). When that record is missing, the
                        // value stays 0.
                        if (objBranchServices.commissionDAId > 0)
                        {
                            addtCashing = additionalCashingBll.GetAddCashingById(gymId, objBranchServices.commissionDAId);
                            if (addtCashing != null)
                            {
                                // valcommission and valIVA live outside the loop but are set again
                                // here before each use, so no value carries over from an earlier
                                // branch.
                                valcommission = Convert.ToDecimal(addtCashing.valor_cobro == null ? 0 : Convert.ToDouble(addtCashing.valor_cobro));
                                // por_iva is stored as a percentage and is divided by 100. When it
                                // is zero or null, the tax record's percentage is used instead.
                                valIVA = Convert.ToDecimal(addtCashing.por_iva == null ? 0 : Convert.ToDouble(addtCashing.por_iva)) / 100;
                                if (valIVA == 0)
                                {
                                    valIVA = Convert.ToDecimal(objDian.dia_iva_por) / 100;
                                }
                                // If the tax record says VAT is included, the charge is used as it
                                // is. Otherwise VAT is added: a charge of 10000 at 19% gives 10000
                                // × 1.19 = 11900.
                                if (objDian.dia_iva_incluido)
                                {
                                    objBranchServices.commissionValue = Convert.ToDouble(valcommission);
                                }
                                else
                                {
                                    objBranchServices.commissionValue = Convert.ToDouble(valcommission * (1 + valIVA));
                                }
                            }
                            else
                            {
                                objBranchServices.commissionValue = 0;
                            }
                        }
                        else
                        {
                            objBranchServices.commissionValue = 0;
                        }
                    }
                    else
                    {
                        objBranchServices.applyCommissionDA = false;
                        objBranchServices.commissionDAId = 0;
                        objBranchServices.commissionValue = 0;
                    }
                    
                    lstBranch.Add(objBranchServices);
                }
            }

            return lstBranch;

        }


        /// <summary>
        /// Same configuration lookup as listBranchByGym, but it filters by city name and returns
        /// the business-layer list without any commission fields.
        /// </summary>
        private static List<eListaSucuRest> listBranchByGymAndCity(int cdgimnasio, string nameCity)
        {
            SucursalesBll objBranchesBll = new SucursalesBll();
            string strHostApp =
                HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                HttpContext.Current.Request.ApplicationPath.ToString();

            ConfiguracionBll configurationBll = new ConfiguracionBll(Convert.ToInt32(cdgimnasio));
            tblConfiguracion objConfiguration = new tblConfiguracion();

            objConfiguration = configurationBll.GetConfiguration(Convert.ToInt32(cdgimnasio));
            bool showPromotionalCode = false;

            if (objConfiguration != null)
            {
                showPromotionalCode = ((objConfiguration.bitCodigoPromocional != null)
                    && Convert.ToBoolean(objConfiguration.bitCodigoPromocional));
            }

            return objBranchesBll.listaSucursalesByGymRest(cdgimnasio, strHostApp, nameCity, "", showPromotionalCode);
        }

        /// <summary>
        /// Returns the gym's contract text formatted by parsetext with allow set to true, so HTML
        /// in the text is kept. A missing contract or null text gives an empty string.
        /// </summary>
        private static string getContractGralByGym(int id)
        {
            ContratoBll contractBll = new ContratoBll(id);
            gim_contrato objContract = new gim_contrato();
            objContract = contractBll.GetContratoByGym(id);

            if (objContract != null)
            {
                return ((objContract.cont_texto == null) ? "" : parsetext(objContract.cont_texto, true));
            }
            else { return ""; }
        }

        /// <summary>
        /// Loads one branch by gym and id and tries to add commission data to it. When
        /// GetBranchWithCommissionDA returns null, the branch is returned without it.
        /// </summary>
        private static eListaSucuRest getBranchByGymAndId(int cdgimnasio, int idSucursal)
        {
            SucursalesBll objBranchesBll = new SucursalesBll();
            eListaSucuRest objEntitie = new eListaSucuRest();

            string strHostApp =
                HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                HttpContext.Current.Request.ApplicationPath.ToString();

            eListaSucuRest strSucursal = objBranchesBll.getSucursalByGymAndIdRest(cdgimnasio, strHostApp, idSucursal);

            objEntitie = GetBranchWithCommissionDA(strSucursal, cdgimnasio);
            if (objEntitie != null)
            {
                return objEntitie;
            }
            else
            {
                return strSucursal;
            }
        }

        private static eListaValoresPlan getPlanByGymAndId(int cdgimnasio, int idPlan, int idSucursal)
        {
            PlanesBll objPlanesBll = new PlanesBll(cdgimnasio);
            // Note the argument order: gym, then branch, then plan, not the order of this method's
            // own parameters.
            eListaValoresPlan strPlan = listaPlanesValorRest(cdgimnasio, idSucursal, idPlan);
            return strPlan;
        }

        /// <summary>
        /// Gets one plan's price data for a branch. The currency symbol defaults to "$" and is
        /// replaced by the branch currency's symbol when that is non-empty. The plan values come
        /// from the stored procedure spConsultarValorPlanRest.
        /// </summary>
        public static eListaValoresPlan listaPlanesValorRest(int cdgimnasio, int sucursal, int plan)
        {
            string strSimboloMoneda = "$";
            SucursalesBll sucbll = new SucursalesBll();
            DataTable dtbl = sucbll.ConsultaDivisaSucursal(cdgimnasio, sucursal);
            if (dtbl != null && dtbl.Rows.Count > 0)
            {
                if (dtbl.Rows[0]["div_strSimbolo"].ToString().Length > 0)
                    strSimboloMoneda = dtbl.Rows[0]["div_strSimbolo"].ToString();
            }

            using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
            {
                DataTable dt = new DataTable();

                // A separate SqlConnection is opened with the data context's connection string, so
                // the stored procedure runs outside the context's own command handling.
                using (SqlConnection conn = new SqlConnection(context.Connection.ConnectionString.ToString()))
                {
                    conn.Open();

                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "spConsultarValorPlanRest";
                        cmd.CommandType = CommandType.StoredProcedure;

                        // All three parameters are typed as Int to match the procedure's integer
                        // inputs.
                        SqlParameter Parametro = cmd.Parameters.AddWithValue("@sucursal", sucursal);
                        Parametro.SqlDbType = SqlDbType.Int;

                        Parametro = cmd.Parameters.AddWithValue("@cdGimnasio", cdgimnasio);
                        Parametro.SqlDbType = SqlDbType.Int;

                        Parametro = cmd.Parameters.AddWithValue("@plan", plan);
                        Parametro.SqlDbType = SqlDbType.Int;

                        SqlDataReader reader;
                        reader = cmd.ExecuteReader();

                        dt.Load(reader);

                        eListaValoresPlan objeto = new eListaValoresPlan();

                        // Only the first row is read. With no rows, a plan object with only
                        // default values is returned, so codigo is left unset, which callers can
                        // check for.
                        if (dt.Rows.Count > 0)
                        {
                            objeto.diasplan = (int?)Convert.ToInt32(dt.Rows[0]["pla_cantidad"]);
                            objeto.iva = (double?)Convert.ToDouble(dt.Rows[0]["iva"]);
                            objeto.valorplan = (double?)Convert.ToDouble(dt.Rows[0]["valorplan"]);
                            objeto.valorinscripcion = (double?)Convert.ToDouble(dt.Rows[0]["valorinscripcion"]);
                            objeto.nombre = dt.Rows[0]["nombre"].ToString();
                            objeto.codigo = Convert.ToInt32(dt.Rows[0]["codigo"]);
                            // Benefits are stored as one "|"-separated string, for example
                            // "Pool|Sauna" becomes ["Pool", "Sauna"]. An empty value gives a list
                            // holding one empty string.
                            string[] split = dt.Rows[0]["Beneficios"].ToString().Split(new string[] { "|" }, StringSplitOptions.None);
                            List<string> temas = new List<string>();
                            foreach (string s in split)
                            {
                                temas.Add(s.ToString());
                            }
                            objeto.beneficios = temas;
                            objeto.strSimboloMoneda = strSimboloMoneda;
                        }
                        return objeto;
                    }
                }
            }
        }

        /// <summary>
        /// The code is used as a company tax id (NIT). The company must exist and have the
        /// agreement flag set, or an exception with a Spanish message is thrown.
        /// </summary>
        private static eListaValoresPlan getPlanByGymAndIdandBranchAndPromotionalCodeAggrement(int cdgimnasio, int idPlan, int idSucursal, string code, bool renueve, string clientId)
        {
            Solnotra.NorriVo.AppCode.Funciones objFunctions = new Solnotra.NorriVo.AppCode.Funciones();
            EmpresasClientesBll empBll = new EmpresasClientesBll(cdgimnasio);

            gim_empresasclientes empClient = new gim_empresasclientes();
            empClient = empBll.getEmpresaByNit(code, cdgimnasio);

            eListaValoresPlan objeto = new eListaValoresPlan();

            if (empClient != null)
            {
                if (Convert.ToBoolean(empClient.emprcli_bitconvenio))
                {
                    SubgruposBll objBll = new SubgruposBll();
                    gim_subgrupos group = objBll.GetSubgrupo(empClient.emprcli_intsubgrupo, cdgimnasio);
                    double discount = 0;
                    if (group != null)
                    {
                        // The subgroup's discount percentage becomes a fraction, for example 15
                        // becomes 0.15. Without a subgroup the discount is 0.
                        discount = Convert.ToDouble(group.subg_decdescuento) / 100;
                    }

                    objeto = loadPlanEnterprise(code, cdgimnasio, idSucursal, renueve, clientId, discount, idPlan);
                }
                else
                {
                    throw new Exception("La empresa no tiene convenio");
                }
            }
            else
            {
                throw new Exception("Codigo invalido");
            }
            // Even with a valid agreement, a null result or a plan code of 0 is reported as no
            // active plan.
            if (objeto == null || objeto.codigo == 0)
            {
                throw new Exception("No se encontro plan activo");
            }
            return objeto;
        }

        public static string parsetext(string text, bool allow)
        {
            //Takes each line of the post and puts <br>s and changes spaces to &nbsp;s.
            //so that it will show right.
            StringBuilder sb = new StringBuilder(text);

            // Each space becomes a space plus &nbsp; so that runs of spaces survive HTML
            // whitespace collapsing. For example, "a  b" becomes "a &nbsp; &nbsp;b".
            sb.Replace(" ", " &nbsp;");
            // With allow false, angle brackets and double quotes become entities. Because "&" is
            // not escaped, the &nbsp; entities added above stay intact.
            if (!allow)
            {
                sb.Replace("<", "&lt;");
                sb.Replace(">", "&gt;");
                sb.Replace("\"", "&quot;");
            }

            StringReader sr = new StringReader(sb.ToString());
            StringWriter stw = new StringWriter();

            // Peek returns -1 at end of input. ReadLine splits on \r\n, \n or \r, and each line
            // gets "<br>", the last one too: "a\nb" becomes "a<br>b<br>", and empty text gives "".
            while (sr.Peek() > -1)
            {
                string temp = sr.ReadLine();
                stw.Write(temp + "<br>");
            }

            return stw.GetStringBuilder().ToString();
        }

        /// <summary>
        /// Picks a payment path. Any automaticDebit value other than 3 uses the gym's stored
        /// gateway code. 3 returns a session that holds only a URL to the debit-account page.
        /// </summary>
        private static eSessionPay getSessionPayment(Solnotra.NorriVo.AppCode.Pagos.DatosPago dp, bool renueve)
        {
            if (dp.automaticDebit != 3)
            {
                PaymentGateway payment = new PaymentGateway();
                PaymentGatewayBll paymentBll = new PaymentGatewayBll();
                payment = paymentBll.getPaymenGatewayByGym(dp.cdgimnasio);
                if (payment != null && payment.Code != null)
                {
                    AppCode.PaymentGateway_.IPaymentGateway payGateway;
                    // Codes "01" and "03" both use PlaceToPay and "02" uses PAYU. Any other code
                    // throws, even codes that getPayCode accepts, such as "05".
                    switch (payment.Code)
                    {
                        case "01":
                            payGateway = new AppCode.PaymentGateway_.PlaceToPay.PlaceToPay();
                            break;
                        case "02":
                            payGateway = new AppCode.PaymentGateway_.PAYU.PAYU();
                            break;
                        case "03":
                            payGateway = new AppCode.PaymentGateway_.PlaceToPay.PlaceToPay();
                            break;
                        default:
                            throw new Exception("El código de la pasarela no es válido");
                    }
                    return payGateway.getSession(dp, renueve);
                }
                else
                {
                    throw new Exception("El gimnasio no tiene configurada la pasarela de pagos, no se puede continuar con el proceso de pago.");
                }
            }
            else
            {
                eConfiguration oConf = new eConfiguration();
                ConfiguracionBll bll = new ConfiguracionBll(dp.cdgimnasio);
                oConf = bll.getConfiguration(dp.cdgimnasio);
                // The debit-account path also needs the gym configuration to exist with
                // debitAccount enabled.
                if (oConf != null && oConf.debitAccount)
                {
                    eSessionPay strEs = new eSessionPay();
                    // The URL carries the gym, client id, name and surname joined by a space,
                    // branch, plan, renewal flag, price with and without VAT, and the three
                    // promotion codes as query values.
                    strEs.processUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
                        + HttpContext.Current.Request.ApplicationPath + "/Autoregistro/DebitAccount.aspx?Id=" 
                        + dp.cdgimnasio + "&clientID=" + dp.idClient + "&clientName=" 
                        + dp.nameClient + " " + dp.surname + "&SucId=" + dp.idBranch + "&PlanId=" + dp.idPlan + "&rn=" 
                        + renueve.ToString() + "&ValuePlan=" + dp.value_CI + "&ValuePlanWithOutIva=" + dp.value_SI
                        + "&strCodigoPromoActividad=" + dp.actPromoCode + "&strCodigoPromoConvenio=" + dp.aggreementCode
                        + "&strCodigoPromoCampana=" + dp.codigoCampana;
                    return strEs;
                }
                else
                {
                    throw new Exception("El gimnasio no tiene habilitada la opción debito a tu cuenta");
                }
            }

            
        }

        /// <summary>
        /// Get payment gateway code by gym id
        /// </summary>
        /// <param name="dp">Payment data</param>
        /// <returns>Payment gateway code</returns>
        private static string getPayCode(Solnotra.NorriVo.AppCode.Pagos.DatosPago dp)
        {
            PaymentGateway payment = new PaymentGateway();
            PaymentGatewayBll paymentBll = new PaymentGatewayBll();
            payment = paymentBll.getPaymenGatewayByGym(dp.cdgimnasio);
            if (payment != null && payment.Code != null)
            {
                switch (payment.Code)
                {
                    case "01":
                        return payment.Code;
                    case "02":
                        return payment.Code;
                    case "03":
                        return payment.Code;
                    case "05":
                        return payment.Code;
                    case "06":
                        return payment.Code;
                    case "07":
                        return payment.Code;
                    default:
                        throw new Exception("El código de la pasarela no es válido");
                }
            }
            throw new Exception("El gimnasio no tiene configurada la pasarela de pagos, no se puede continuar con el proceso de pago.");
        }

        /// <summary>
        /// Session state is turned on for this page method so that the "Channel" session value can
        /// be cleared before the branch list is built.
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static List<eListaSucuRest> ListBranchByGym(int cdgimnasio, string cityValue)
        {
            System.Web.HttpContext.Current.Session["Channel"] = null;
            List<eListaSucuRest> columns = listBranchByGym(cdgimnasio, cityValue);
            return columns;
        }

        [System.Web.Services.WebMethod]
        public static List<eListaSucuRest> ListBranchByGymAndCity(int cdgimnasio, string nameCity)
        {
            return listBranchByGymAndCity(cdgimnasio, nameCity);
        }

        /// <summary>
        /// Filters the gym's city dropdown entries by a case-insensitive substring of the
        /// description, then sorts by Value. An empty search string matches every city.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> getsearchCityByCity(int cdgimnasio, string nameCity)
        {
            List<DropDownInfoEntityString> lstBranchCity = new List<DropDownInfoEntityString>();

            CiudadesBll objBLL = new CiudadesBll(cdgimnasio);
            lstBranchCity = objBLL.GetDropDownListInfo(cdgimnasio);

            List<DropDownInfoEntityString> result = lstBranchCity.Where(x => x.Description.ToUpper().Contains(nameCity.ToUpper()))
                .OrderBy(o => o.Value)
                .ToList();

            return result;
        }

        /// <summary>
        /// Get plans by gym and sucursal
        /// </summary>
        /// <param name="IdSucu">Sucursal id</param>
        /// <param name="IdGym">Gym id</param>
        /// <param name="renueve"></param>
        /// <param name="identifi">Client identification</param>
        /// <returns>List of plans</returns>
        [System.Web.Services.WebMethod]
        public static List<eListaValoresPlan> ListPlanData(string IdSucu, string IdGym, bool renueve, string identifi)
        {

            // strData_aux holds the plans from the business layer, and strData holds what is
            // returned after the admin-charge pass.
            List<eListaValoresPlan> strData = new List<eListaValoresPlan>();
            List<eListaValoresPlan> strData_aux = new List<eListaValoresPlan>();

            // showPrice is taken from the caller's renueve before that flag is replaced below, so
            // later changes to renueve do not affect it.
            bool showPrice = !renueve;

            Autoregistro_Shop page = new Autoregistro_Shop();


            // Only the case where both ids are "undefined" returns an empty list early.
            if (IdGym == "undefined" && IdSucu == "undefined")
            {
                return strData;
            }
            PlanesBll objPlancesBll = new PlanesBll(Convert.ToInt32(IdGym));

            if (renueve)
            {
                // For a renewal, the flag passed on to the plan query becomes whatever
                // cobrarInscripcion returns for this client and gym.
                renueve = cobrarInscripcion(identifi, Convert.ToInt32(IdGym));
            }

            ConfiguracionBll configurationBll = new ConfiguracionBll(Convert.ToInt32(IdGym));
            tblConfiguracion objConfiguration = new tblConfiguracion();

            objConfiguration = configurationBll.GetConfiguration(Convert.ToInt32(IdGym));

            // The defaults apply when the gym has no configuration row: day 0, every flag false,
            // and isNewClient true.
            int chekDay = 0;
            bool bitNewClient = false, bitRenovatedClient = false, hasDiscountGroup = false,
                isNewClient = true, showPromotionalCode = false;
            DateTime InitialDate = DateTime.Now;
            DateTime monthStartDate = new DateTime(InitialDate.Year, InitialDate.Month, 1);
            DateTime date = DateTime.Now;
            if (objConfiguration != null)
            {
                chekDay = objConfiguration.specificDayMonth == null ? 0 : Convert.ToInt32(objConfiguration.specificDayMonth);
                bitNewClient = (objConfiguration.bitNewClient != null) && Convert.ToBoolean(objConfiguration.bitNewClient);
                bitRenovatedClient = (objConfiguration.bitRenovatedClient != null) && Convert.ToBoolean(objConfiguration.bitRenovatedClient);
                showPromotionalCode = (objConfiguration.bitCodigoPromocional != null) && Convert.ToBoolean(objConfiguration.bitCodigoPromocional);
            }
            // A configured day of 31 becomes the current month's last day, for example 30 in
            // April. Days 28 to 30 are cut to the month's last day only in February, for example
            // 29 becomes 28 in a non-leap February.
            if (chekDay == 31)
            {
                date = monthStartDate.AddMonths(1).AddDays(-1);
                chekDay = date.Day;
            }
            else
                if (chekDay >= 28)
            {
                date = monthStartDate.AddMonths(1).AddDays(-1);
                if (date.Month == 2)
                {
                    chekDay = date.Day;
                }

            }

            // result is the distance in days between the check day and today's day of the month,
            // for example |15 − 20| = 5.
            int result = chekDay - InitialDate.Day;
            result = result < 0 ? result * (-1) : result;

            ClientesBll objClientBll = new ClientesBll(Convert.ToInt32(IdGym));
            gim_clientes objClient = new gim_clientes();
            objClient = objClientBll.GetClienteByIdentificacion(identifi, Convert.ToInt32(IdGym));
            double porcent = 0;
            // A subgroup discount and the new-client check apply only to a known client whose
            // group code is above 0. Otherwise porcent stays 0.
            if (objClient != null)
            {
                double idGroup = 0;
                int idSubgroup = 0;
                idGroup = objClient.cli_codigo_grupo == null ? 0 : Convert.ToDouble(objClient.cli_codigo_grupo);
                idSubgroup = objClient.cli_intcodigo_subgrupo == null ? 0 : Convert.ToInt32(objClient.cli_intcodigo_subgrupo);

                if (idGroup > 0)
                {
                    SubgruposBll objBll = new SubgruposBll(Convert.ToInt32(IdGym));
                    gim_subgrupos group = objBll.GetSubgrupo(idSubgroup, Convert.ToInt32(IdGym));
                    if (group != null)
                    {
                        porcent = (group == null) ? 0 : Convert.ToDouble(group.subg_decdescuento);
                    }

                    isNewClient = objClientBll.IsNewClient(Convert.ToInt32(IdGym), identifi, bitRenovatedClient, bitNewClient);
                }
                else
                {
                    porcent = 0;
                }

            }

            // The plan query receives the price-visibility flag, true, the possibly replaced
            // renewal flag, and the promotional-code flag.
            strData_aux = objPlancesBll.listaPlanesValorRest2(Convert.ToInt32(IdGym), Convert.ToInt32(IdSucu), showPrice, true, renueve, showPromotionalCode);

            // With a discount, each plan is copied and its enrollment and plan values are reduced.
            // The percentage is divided by 100 and rounded to two decimals, with half-to-even
            // rounding, so 12.5% becomes 0.12 and a plan of 100000 becomes 88000.
            if (porcent > 0)
            {
                List<eListaValoresPlan> strData_aux2 = new List<eListaValoresPlan>();
                strData_aux = objPlancesBll.listaPlanesValorRest2(Convert.ToInt32(IdGym), Convert.ToInt32(IdSucu), showPrice, true, renueve, showPromotionalCode);
                foreach (eListaValoresPlan obj in strData_aux)
                {
                    eListaValoresPlan strReport = new eListaValoresPlan();
                    strReport.admin = obj.admin;
                    strReport.beneficios = obj.beneficios;
                    strReport.codigo = obj.codigo;
                    strReport.diasplan = obj.diasplan;
                    strReport.error = obj.error;
                    strReport.iva = obj.iva;
                    strReport.month = obj.month;
                    strReport.nombre = obj.nombre;
                    strReport.valorAdmin = obj.valorAdmin;
                    strReport.valorAdminToPay = obj.valorAdminToPay;
                    double result_aux = 0;
                    // Null enrollment or plan values convert to 0 and stay 0 after the discount.
                    result_aux = Convert.ToDouble(obj.valorinscripcion) * Math.Round(porcent / 100, 2);
                    strReport.valorinscripcion = Convert.ToDouble(obj.valorinscripcion) - result_aux;
                    double result2_aux = 0;
                    result2_aux = Convert.ToDouble(obj.valorplan) * Math.Round(porcent / 100, 2);
                    strReport.valorplan = Convert.ToDouble(obj.valorplan) - result2_aux;
                    strReport.bitCodigoPromocional = obj.bitCodigoPromocional;

                    strReport.bitActivaValidarEdad = obj.bitActivaValidarEdad;
                    strReport.intEdadFinal = obj.intEdadFinal;
                    strReport.intEdadInicial = obj.intEdadInicial;

                    strData_aux2.Add(strReport);
                }
                strData_aux = strData_aux2;
            }
            // Every path, discounted or not, ends with ValidateAdminCashing for this branch, gym
            // and client before the list is returned.
            strData = ValidateAdminCashing(IdSucu, IdGym, identifi, strData_aux);

            return strData;
        }
    }
}
