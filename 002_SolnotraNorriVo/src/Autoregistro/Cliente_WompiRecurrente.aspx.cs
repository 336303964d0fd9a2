/*
 * Serves the AJAX web methods of a self-registration page and the helpers behind them. Branch
 * lists come from SucursalesBll and are rebuilt by GetBranchesWithCommissionDA, which adds a
 * debit-account commission with tax to each branch. City search filters the gym's city list by
 * text. ListPlanData loads plan prices and applies a client subgroup's percentage discount. The
 * payment helpers either build a DebitAccount.aspx URL or pick a gateway implementation from the
 * gym's configured gateway code. Every method is static and works from its arguments, the current
 * HttpContext and the BLL objects it creates on each call.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using MSCaptcha;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Schema;
using Solnotra.NorriVo.AppCode;
using Pagos = Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.AppCode.PaymentGateway_;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;
using Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU;
using Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.Services;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        /// <summary>
        /// Maps each of four site keys to a document type string. SiteIdDocNumber is keyed by the
        /// same four keys.
        /// </summary>
        private static readonly IDictionary<string, string> SiteIdDocType = new Dictionary<string, string>()
        {
            { "MCO", "CC" },
            { "PAB", "CE" },
            { "MLM", "CEDULA_EXT" },
            { "MPE", "CE" }
        };

        /// <summary>
        /// Maps the same four site keys as SiteIdDocType to a fixed document number string for
        /// each.
        /// </summary>
        private static readonly IDictionary<string, string> SiteIdDocNumber = new Dictionary<string, string>()
        {
            { "MCO", "3000000001" },
            { "PAB", "3000000001" },
            { "MLM", "0000000000" },
            { "MPE", "12345678" }
        };

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Método el cual carga la lista de sucursales desde un WebMethod.
        /// </summary>
        /// <param name="cdgimnasio">Código del gimnasio logueado actualmente.</param>
        /// <returns>lista de sucursales.</returns>
        [WebMethod]
        public static List<eListaSucuRest> ListBranchByGym(int cdgimnasio, string cityValue)
        {
            // Each branch-list request clears the session's "Channel" entry before doing anything
            // else, so a value stored by an earlier request does not survive past this call.
            HttpContext.Current.Session["Channel"] = null;
            List<eListaSucuRest> sucursaleses = listBranchByGym(cdgimnasio, cityValue);

            return sucursaleses;
        }

        private static List<eListaSucuRest> listBranchByGym(int cdgimnasio, string cityValue)
        {
            SucursalesBll bll = new SucursalesBll(cdgimnasio);
            List<eListaSucuRest> retorno = new List<eListaSucuRest>();
            string ruta = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString();

            // The literal text "undefined" is replaced with an empty string before it reaches the
            // BLL query.
            if (cityValue == "undefined")
                cityValue = "";

            ConfiguracionBll configuracionBll = new ConfiguracionBll(Convert.ToInt32(cdgimnasio));
            tblConfiguracion configuracionData = new tblConfiguracion();
            configuracionData = configuracionBll.GetConfiguration(Convert.ToInt32(cdgimnasio));

            bool activaPromocional = false;
            if (configuracionData != null)
            {
                // The promotional flag is true only when a configuration row exists and its
                // bitCodigoPromocional value is present and true. A missing row or a null flag
                // gives false.
                activaPromocional = (configuracionData.bitCodigoPromocional.HasValue && Convert.ToBoolean(configuracionData.bitCodigoPromocional));
            }

            // The city goes in the fourth argument and the third is empty. listBranchByGymAndCity
            // does the reverse, passing its city name third and an empty fourth.
            retorno = bll.listaSucursalesByGymRest(cdgimnasio, ruta, "", cityValue, activaPromocional);

            return GetBranchesWithCommissionDA(retorno, cdgimnasio);
        }

        /// <summary>
        /// Rebuilds each branch as a new eListaSucuRest and adds commission data from the branch
        /// record, its DIAN record and an additional-charge record. A null or empty input list
        /// gives an empty list. Output order follows input order.
        /// </summary>
        private static List<eListaSucuRest> GetBranchesWithCommissionDA(List<eListaSucuRest> branchList, int gymId)
        {
            SucursalesBll bll = new SucursalesBll(gymId);
            
            List<eListaSucuRest> retorno = new List<eListaSucuRest>();
            CobrosAdicionalesBll cobrosAdicBll = new CobrosAdicionalesBll(gymId);
            gim_cobros_adicionales cobrodata = new gim_cobros_adicionales();
            gim_sucursales sucursaleses = new gim_sucursales();
            DianBll dianBll = new DianBll(gymId);
            gim_dian dianData = new gim_dian();

            decimal valorIva = 0;
            decimal valor = 0;

            if (branchList != null && branchList.Count > 0)
            {
                foreach (var sucursal in branchList)
                {
                    eListaSucuRest data = new eListaSucuRest();

                    data.beneficios = sucursal.beneficios;
                    data.ciudad = sucursal.ciudad;
                    data.codigo = sucursal.codigo;
                    data.departamento = sucursal.departamento;
                    data.direccion = sucursal.direccion;
                    data.error = sucursal.error;
                    data.horario = sucursal.horario;
                    data.imagen = sucursal.imagen;
                    data.nombre = sucursal.nombre;
                    data.preapertura = sucursal.preapertura;
                    data.telefono = sucursal.telefono == null ? "" : sucursal.telefono;
                    data.bitCodigoPromocional = sucursal.bitCodigoPromocional;
                    data.nombrePais = sucursal.nombrePais;

                    // The full branch record is read again by code because the REST list entry
                    // does not carry the commission fields used below.
                    sucursaleses = bll.GetBranchById(sucursal.codigo, gymId);
                    if (sucursaleses != null)
                    {
                        // Loads the DIAN record named by the branch's web DIAN key. Its tax rate
                        // and its tax-included flag decide the commission amount.
                        dianData = dianBll.GetDianByIdDian(Convert.ToInt32(sucursaleses.suc_intfkCodigoDianWeb), gymId);
                        // A null ApplyCommissionDebitAccount counts as false.
                        data.applyCommissionDA = sucursaleses.ApplyCommissionDebitAccount.HasValue && Convert.ToBoolean(sucursaleses.ApplyCommissionDebitAccount);
                        // A null commission id becomes 0, which skips the charge lookup and leaves
                        // the commission at 0.
                        data.commissionDAId = sucursaleses.CommissionDebitAccountId == null ? 0 : Convert.ToInt32(sucursaleses.CommissionDebitAccountId);
                        if (data.commissionDAId > 0)
                        {
                            cobrodata = cobrosAdicBll.GetAddCashingById(gymId, data.commissionDAId);
                            if (cobrodata != null)
                            {
                                valor = Convert.ToDecimal(cobrodata.valor_cobro == null ? 0 : cobrodata.valor_cobro);
                                // The charge's tax percentage is turned into a fraction, so 19
                                // becomes 0.19. A null value becomes 0.
                                valorIva = Convert.ToDecimal(cobrodata.por_iva == null ? 0 : cobrodata.por_iva) / 100;

                                // When the charge has no tax percentage of its own, the DIAN
                                // record's rate is used instead.
                                if (valorIva == 0)
                                    valorIva = Convert.ToDecimal(dianData.dia_iva_por) / 100;
                                // When DIAN prices already include tax, the charge value is used
                                // unchanged. Otherwise tax is added on top. For example, with
                                // valor 10000 and a rate of 0.19, the commission is 10000 when tax
                                // is included and 11900 when it is not.
                                if (dianData.dia_iva_incluido)
                                {
                                    data.commissionValue = Convert.ToDouble(valor);
                                }
                                else
                                {
                                    data.commissionValue = Convert.ToDouble(valor * (1 + valorIva));
                                }
                            }
                            else
                            {
                                data.commissionValue = 0;
                            }
                        }
                        else
                        {
                            data.commissionValue = 0;
                        }
                    }
                    else
                    {
                        // The branch record was not found, so all commission fields are zeroed and
                        // the branch is still returned.
                        data.applyCommissionDA = false;
                        data.commissionDAId = 0;
                        data.commissionValue = 0;
                    }

                    retorno.Add(data);
                }

            }
            return retorno;
        }

        /// <summary>
        /// Método el cual carga la lista de sucursales desde un WebMethod.
        /// Carga solamente las sucursales que se busquen segun la ciudad seleccionada en el DropDownList
        /// </summary>
        /// <param name="cdgimnasio">Código del gimnasio logueado actualmente.</param>
        /// <returns>lista de sucursales.</returns>
        [WebMethod]
        public static List<eListaSucuRest> ListBranchByGymAndCity(int cdgimnasio, string nameCity)
        {
            return listBranchByGymAndCity(cdgimnasio, nameCity);
        }

        /// <summary>
        /// Same lookup as listBranchByGym, except the city name goes in the BLL's third argument.
        /// The result is returned directly without the commission step.
        /// </summary>
        private static List<eListaSucuRest> listBranchByGymAndCity(int cdgimnasio, string nameCity)
        {
            SucursalesBll bll = new SucursalesBll();
            string ruta = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString();

            ConfiguracionBll configuracionBll = new ConfiguracionBll(Convert.ToInt32(cdgimnasio));
            tblConfiguracion configuracionData = new tblConfiguracion();
            configuracionData = configuracionBll.GetConfiguration(Convert.ToInt32(cdgimnasio));

            bool activaPromocional = false;
            if (configuracionData != null)
            {
                activaPromocional = (configuracionData.bitCodigoPromocional.HasValue && Convert.ToBoolean(configuracionData.bitCodigoPromocional));
            }

            return bll.listaSucursalesByGymRest(cdgimnasio, ruta, nameCity, "", activaPromocional);
        }

        /// <summary>
        /// Returns the gym's contract text formatted by parsetext with allow set to true, so HTML
        /// in the text is kept. A missing contract or null text gives an empty string.
        /// </summary>
        private static string getContractGralByGym(int id)
        {
            ContratoBll dalContrato = new ContratoBll(id);
            gim_contrato contratogimnasio = new gim_contrato();
            contratogimnasio = dalContrato.GetContratoByGym(id);
            if (contratogimnasio != null)
            {
                return contratogimnasio.cont_texto == null ? "" : parsetext(contratogimnasio.cont_texto, true);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Método el cual busca las ciudades del gimnasio cuyo nombre contiene el texto indicado.
        /// </summary>
        /// <param name="cdgimnasio">Código del gimnasio logueado actualmente.</param>
        /// <returns>lista de ciudades.</returns>
        [WebMethod]
        public static List<DropDownInfoEntityString> getsearchCityByCity(int cdgimnasio, string nameCity)
        {
            List<DropDownInfoEntityString> retorno = new List<DropDownInfoEntityString>();
            CiudadesBll bll = new CiudadesBll(cdgimnasio);
            retorno = bll.GetDropDownListInfo(cdgimnasio);
            // Match is case-insensitive because both sides are upper-cased, and the results are
            // sorted by Value. For example, "bog" matches "Bogotá". An empty nameCity matches
            // every city, since Contains("") is true.
            List<DropDownInfoEntityString> retorn = retorno.Where(c => c.Description.ToUpper().Contains(nameCity.ToUpper())).OrderBy(o => o.Value).ToList();
            return retorn;
        }

        /// <summary>
        /// Loads one branch and passes it through GetBranchWithCommissionDA. If that returns null,
        /// the branch as read from the BLL is returned instead.
        /// </summary>
        private static eListaSucuRest getBranchByGymAndId(int cdgimnasio, int idSucursal)
        {
            SucursalesBll bll = new SucursalesBll();

            eListaSucuRest retorno = new eListaSucuRest();
            string ruta = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString();
            
            eListaSucuRest sucursal = bll.getSucursalByGymAndIdRest(cdgimnasio, ruta, idSucursal);

            retorno = GetBranchWithCommissionDA(sucursal, cdgimnasio);

            if (retorno != null)
             return retorno;
            else
            return sucursal;
        }

        private static eListaValoresPlan getPlanByGymAndId(int cdgimnasio, int idPlan, int idSucursal)
        {
            PlanesBll bll = new PlanesBll(cdgimnasio);
            // Argument order changes here: listaPlanesValorRest takes gym, branch, plan.
            eListaValoresPlan plan = listaPlanesValorRest(cdgimnasio, idSucursal, idPlan);
            return plan;
        }

        /// <summary>
        /// Reads one plan's price data for a branch through the stored procedure
        /// spConsultarValorPlanRest, together with the branch's currency symbol. With no matching
        /// row, it returns a new eListaValoresPlan with default fields, so codigo is 0.
        /// </summary>
        public static eListaValoresPlan listaPlanesValorRest(int cdgimnasio, int sucursal, int plan)
        {
            string aliasMoneda = "$";
            SucursalesBll dal = new SucursalesBll();
            DataTable Datamoneda = dal.ConsultaDivisaSucursal(cdgimnasio, sucursal);
            // The symbol stays "$" unless the branch's first currency row has a non-empty
            // div_strSimbolo.
            if (Datamoneda != null && Datamoneda.Rows.Count > 0 && Datamoneda.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                aliasMoneda = Datamoneda.Rows[0]["div_strSimbolo"].ToString();
            }

            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext(cdgimnasio))
            {
                DataTable dt = new DataTable();
                // A separate SqlConnection is opened with the data context's connection string.
                // The using blocks close it when the method returns.
                using (SqlConnection cn = new SqlConnection(ctx.Connection.ConnectionString.ToString()))
                {
                    cn.Open();
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cmd.CommandText = "spConsultarValorPlanRest";
                        cmd.CommandType = CommandType.StoredProcedure;

                        SqlParameter param = cmd.Parameters.AddWithValue("@sucursal", sucursal);
                        param.SqlDbType = SqlDbType.Int;
                        param = cmd.Parameters.AddWithValue("@cdGimnasio", cdgimnasio);
                        param.SqlDbType = SqlDbType.Int;
                        param = cmd.Parameters.AddWithValue("@plan", plan);
                        param.SqlDbType = SqlDbType.Int;

                        SqlDataReader rd = cmd.ExecuteReader();
                        dt.Load(rd);

                        eListaValoresPlan retorno = new eListaValoresPlan();
                        // Only the first row is read. Its numeric columns must hold values,
                        // because Convert throws on DBNull.
                        if (dt.Rows.Count > 0)
                        {
                            retorno.diasplan = Convert.ToInt32(dt.Rows[0]["pla_cantidad"]);
                            retorno.iva = Convert.ToDouble(dt.Rows[0]["iva"]);
                            retorno.valorplan = Convert.ToDouble(dt.Rows[0]["valorplan"]);
                            retorno.valorinscripcion = Convert.ToDouble(dt.Rows[0]["valorinscripcion"]);
                            retorno.nombre = dt.Rows[0]["nombre"].ToString();
                            retorno.codigo = Convert.ToInt32(dt.Rows[0]["codigo"]);

                            // Benefits are stored as one '|'-separated string, so "Pool|Sauna"
                            // becomes two entries. An empty value gives a single empty entry.
                            string[] listBeneficions = dt.Rows[0]["Beneficios"].ToString().Split('|');
                            List<string> bene = new List<string>();
                            foreach (string valBin in listBeneficions)
                            {
                                bene.Add(valBin.ToString());
                            }
                            retorno.beneficios = bene;
                            retorno.strSimboloMoneda = aliasMoneda;
                        }
                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Plan lookup for a company agreement, where code is the company's NIT. The company must
        /// exist and have its agreement flag set, or an exception is thrown. The subgroup discount
        /// percentage is passed on as a fraction, so 15 becomes 0.15. It is 0 when no subgroup is
        /// found.
        /// </summary>
        private static eListaValoresPlan getPlanByGymAndIdandBranchAndPromotionalCodeAggrement(int cdgimnasio, int idPlan, int idSucursal, string code, bool renueve, string clientId)
        {
            Solnotra.NorriVo.AppCode.Funciones funciones = new Solnotra.NorriVo.AppCode.Funciones();
            EmpresasClientesBll bllEmpresasClientes = new EmpresasClientesBll(cdgimnasio);
            gim_empresasclientes datosEmpresaCliente = new gim_empresasclientes();

            datosEmpresaCliente = bllEmpresasClientes.getEmpresaByNit(code, cdgimnasio);

            eListaValoresPlan retorno = new eListaValoresPlan();
            if (datosEmpresaCliente != null)
            {
                if (Convert.ToBoolean(datosEmpresaCliente.emprcli_bitconvenio))
                {
                    SubgruposBll bllSubgrupo = new SubgruposBll();
                    gim_subgrupos subgroup = bllSubgrupo.GetSubgrupo(datosEmpresaCliente.emprcli_intsubgrupo, cdgimnasio);

                    double descuento = 0;

                    if (subgroup != null)
                    {
                        descuento = Convert.ToDouble(subgroup.subg_decdescuento) / 100;
                    }

                    retorno = loadPlanEnterprise(code, cdgimnasio, idSucursal, renueve, clientId, descuento, idPlan);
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
            // A null result or a plan with codigo 0 is treated as "no active plan" and raises an
            // exception rather than returning an empty plan.
            if (retorno == null || retorno.codigo == 0)
            {
                throw new Exception("No se encontro plan activo");
            }
            return retorno;
        }

        /// <summary>
        /// Turns plain text into HTML for display. Each space becomes " &amp;nbsp;", each line ends
        /// with "&lt;br&gt;", and when allow is false the characters &lt;, &gt; and " are encoded.
        /// For example, "a b\nc" becomes "a &amp;nbsp;b&lt;br&gt;c&lt;br&gt;".
        /// </summary>
        public static string parsetext(string text, bool allow)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(text);
            sb.Replace(" ", " &nbsp;");
            if (!allow)
            {
                sb.Replace("<", "&lt;");
                sb.Replace(">", "&gt;");
                sb.Replace("\"", "&quot;");
            }
            StringReader sr = new StringReader(sb.ToString());
            StringWriter output = new StringWriter();
            // ReadLine drops the original line breaks, so "<br>" is the only line separator in the
            // output. The last line also gets one. Empty text gives an empty string.
            while (sr.Peek() > -1)
            {
                String line = sr.ReadLine();
                output.Write(line + "<br>");
            }
            return output.GetStringBuilder().ToString();
        }

        /// <summary>
        /// Produces the payment session for a client. automaticDebit 3 means debit to account: no
        /// gateway is called, and a URL to DebitAccount.aspx carrying the payment data is returned.
        /// Any other value goes through the gym's configured gateway.
        /// </summary>
        private static eSessionPay getSessionPayment(Pagos.DatosPago dp, bool renueve)
        {
            if (dp.automaticDebit == 3)
            {
                ConfiguracionBll configurationgBll = new ConfiguracionBll(dp.cdgimnasio);
                eConfiguration configuracion = new eConfiguration();
                configuracion = configurationgBll.getConfiguration(dp.cdgimnasio);
                // The debit-account path needs a configuration with debitAccount enabled.
                // Otherwise it throws before any gateway lookup.
                if (configuracion != null && configuracion.debitAccount)
                {
                    eSessionPay psession = new eSessionPay();
                    // Query values are appended as they are, with the client's name and surname
                    // joined by a space in clientName.
                    psession.processUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Autoregistro/DebitAccount.aspx?Id="
                         + dp.cdgimnasio + "&clientID=" + dp.idClient + "&clientName=" + dp.nameClient + " " + dp.surname
                         + "&SucId=" + dp.idBranch + "&PlanId=" + dp.idPlan + "&rn=" + renueve + "&ValuePlan=" + dp.value_CI + "&ValuePlanWithOutIva=" + dp.value_SI +
                         "&strCodigoPromoActividad=" + dp.actPromoCode;
                    return psession;
                }
                else
                {
                    throw new Exception("El gimnasio no tiene habilitada la opción debito a tu cuenta");
                }
            }


            PaymentGateway pgateway = new PaymentGateway();
            PaymentGatewayBll bll = new PaymentGatewayBll();
            pgateway = bll.getPaymenGatewayByGym(dp.cdgimnasio);
            if (pgateway != null && pgateway.Code != null)
            {
                IPaymentGateway pay;
                // Codes "01" and "03" both use PlaceToPay and "02" uses PAYU. Any other code,
                // including "05", throws here.
                switch (pgateway.Code)
                {
                    case "01":
                        pay = new PlaceToPay();
                        break;
                    case "02":
                        pay = new PAYU();
                        break;
                    case "03":
                        pay = new PlaceToPay();
                        break;
                    default:
                        throw new Exception("El código de la pasarela no es válido");
                }
                return pay.getSession(dp, renueve);
            }
            else
            {
                throw new Exception("El gimnasio no tiene configurada la pasarela de pagos, no se puede continuar con el proceso de pago.");
            }
        }

        /// <summary>
        /// Returns the gym's gateway code itself when it is "01", "02", "03" or "05". Unlike
        /// getSessionPayment, this method accepts "05". A missing gateway, a null code or any other
        /// code throws.
        /// </summary>
        private static string getPayCode(Pagos.DatosPago dp)
        {
            PaymentGateway pgateway = new PaymentGateway();
            PaymentGatewayBll bll = new PaymentGatewayBll();
            pgateway = bll.getPaymenGatewayByGym(dp.cdgimnasio);
            if (pgateway != null && pgateway.Code != null)
            {
                switch (pgateway.Code)
                {
                    case "01":
                        return pgateway.Code;
                    case "02":
                        return pgateway.Code;
                    case "03":
                        return pgateway.Code;
                    case "05":
                        return pgateway.Code;
                    default:
                        throw new Exception("El código de la pasarela no es válido");
                }
            }
            else
                throw new Exception("El gimnasio no tiene configurada la pasarela de pagos, no se puede continuar con el proceso de pago.");
        }

        /// <summary>
        /// Método el cual carga el plan seleccionado desde un WebMethod.
        /// </summary>
        /// <param name="IdGym">Código del gimnasio logueado actualmente.</param>
        /// <returns>Planes.</returns>
        [WebMethod]
        public static List<eListaValoresPlan> ListPlanData(string IdSucu, string IdGym, bool renueve, string identifi)
        {
            List<eListaValoresPlan> retorno = new List<eListaValoresPlan>();
            List<eListaValoresPlan> data = new List<eListaValoresPlan>();
            bool isNewClient = !renueve;

            Cliente_WompiRecurrente _self = new Cliente_WompiRecurrente();
            // The client sends "undefined" when nothing is selected, and that case returns an
            // empty list. If only one of the two is "undefined", Convert.ToInt32 below throws
            // FormatException.
            if (IdGym == "undefined" && IdSucu == "undefined")
                return retorno;
            else
            {
                PlanesBll bll = new PlanesBll(Convert.ToInt32(IdGym));
                // isNewClient was already taken from the caller's flag. From here on, renueve
                // holds cobrarInscripcion's result, and that result is what the plan queries
                // receive.
                if (renueve)
                    renueve = cobrarInscripcion(identifi, Convert.ToInt32(IdGym));
                ConfiguracionBll configuracionBll = new ConfiguracionBll(Convert.ToInt32(IdGym));
                tblConfiguracion configuracionData = new tblConfiguracion();
                configuracionData = configuracionBll.GetConfiguration(Convert.ToInt32(IdGym));

                int fechaLimiteCobro = 0;
                bool cobrarOpcionNuevo = false;
                bool cobrarOpcionRenovado = false;
                bool controlarDescuento = true;
                bool activaPromocional = false;
                DateTime fecha = DateTime.Now;
                DateTime firstDayOfTheMonth = new DateTime(fecha.Year, fecha.Month, 1);
                DateTime lastMonthDay = DateTime.Now;

                if (configuracionData != null)
                {
                    fechaLimiteCobro = configuracionData.specificDayMonth == null ? 0 : Convert.ToInt32(configuracionData.specificDayMonth);
                    cobrarOpcionNuevo = (configuracionData.bitNewClient.HasValue && Convert.ToBoolean(configuracionData.bitNewClient));
                    cobrarOpcionRenovado = (configuracionData.bitRenovatedClient.HasValue && Convert.ToBoolean(configuracionData.bitRenovatedClient));
                    activaPromocional = (configuracionData.bitCodigoPromocional.HasValue && Convert.ToBoolean(configuracionData.bitCodigoPromocional));
                }
                // A configured day of 31 means the last day of the current month. For example, in
                // April it becomes 30.
                if (fechaLimiteCobro == 31)
                {
                    lastMonthDay = firstDayOfTheMonth.AddMonths(1).AddDays(-1);
                    fechaLimiteCobro = lastMonthDay.Day;
                }
                else if (fechaLimiteCobro >= 28)
                {
                    lastMonthDay = firstDayOfTheMonth.AddMonths(1).AddDays(-1);
                    if (lastMonthDay.Month == 2)
                        fechaLimiteCobro = lastMonthDay.Day;
                }
                // Distance in days between the limit day and today, always non-negative. For
                // example, limit 15 and today 20 give 5.
                int day = fechaLimiteCobro - fecha.Day;
                day = day < 0 ? day * -1 : day;

                ClientesBll clientesBll = new ClientesBll(Convert.ToInt32(IdGym));
                gim_clientes clientdata = new gim_clientes();
                clientdata = clientesBll.GetClienteByIdentificacion(identifi, Convert.ToInt32(IdGym));
                double codigoGrupo = 0;
                if (clientdata != null)
                {
                    double valGrupo = 0;
                    int valSubgrupo = 0;
                    valGrupo = clientdata.cli_codigo_grupo == null ? 0 : Convert.ToDouble(clientdata.cli_codigo_grupo);
                    valSubgrupo = clientdata.cli_intcodigo_subgrupo == null ? 0 : Convert.ToInt32(clientdata.cli_intcodigo_subgrupo);
                    // A subgroup discount applies only to an existing client whose group code is
                    // above 0. The percentage is taken from the subgroup named by
                    // cli_intcodigo_subgrupo.
                    if (valGrupo > 0)
                    {
                        SubgruposBll bllsubgrupo = new SubgruposBll(Convert.ToInt32(IdGym));
                        gim_subgrupos subgroup = new gim_subgrupos();
                        subgroup = bllsubgrupo.GetSubgrupo(valSubgrupo, Convert.ToInt32(IdGym));
                        if (subgroup != null)
                        {
                            codigoGrupo = subgroup == null ? 0 : Convert.ToDouble(subgroup.subg_decdescuento);
                        }

                        controlarDescuento = clientesBll.IsNewClient(Convert.ToInt32(IdGym), identifi, cobrarOpcionRenovado, cobrarOpcionNuevo);
                    }
                    else
                    {
                        codigoGrupo = 0;
                    }
                }
                // Plans are loaded with the promotional flag and the possibly overwritten renueve.
                // If no discount applies, this list goes on unchanged.
                data = bll.listaPlanesValorRest2(Convert.ToInt32(IdGym), Convert.ToInt32(IdSucu), isNewClient, true, renueve, activaPromocional);
                if (codigoGrupo > 0)
                {
                    List<eListaValoresPlan> newplans = new List<eListaValoresPlan>();
                    data = bll.listaPlanesValorRest2(Convert.ToInt32(IdGym), Convert.ToInt32(IdSucu), isNewClient, true, renueve, activaPromocional);
                    foreach (eListaValoresPlan plan in data)
                    {
                        // Each plan is copied field by field into a new object. Fields not listed
                        // here, such as strSimboloMoneda, keep their defaults on the copy.
                        eListaValoresPlan newplan = new eListaValoresPlan();

                        newplan.admin = plan.admin;
                        newplan.beneficios = plan.beneficios;
                        newplan.codigo = plan.codigo;
                        newplan.diasplan = plan.diasplan;
                        newplan.error = plan.error;
                        newplan.iva = plan.iva;
                        newplan.month = plan.month;
                        newplan.nombre = plan.nombre;
                        newplan.valorAdmin = plan.valorAdmin;
                        newplan.valorAdminToPay = plan.valorAdminToPay;

                        double valorDescuento = 0;
                        // The percentage is rounded to two decimals as a fraction before use. For
                        // example, 10 gives 0.10, and 50000 becomes 45000. A percentage of 7.25
                        // becomes 0.07.
                        valorDescuento = Convert.ToDouble(plan.valorinscripcion) * Math.Round(codigoGrupo / 100, 2);
                        newplan.valorinscripcion = Convert.ToDouble(plan.valorinscripcion) - valorDescuento;

                        double valorDescuento2 = 0;
                        valorDescuento2 = Convert.ToDouble(plan.valorplan) * Math.Round(codigoGrupo / 100, 2);
                        newplan.valorplan = Convert.ToDouble(plan.valorplan) - valorDescuento2;

                        newplan.bitCodigoPromocional = plan.bitCodigoPromocional;

                        newplan.bitActivaValidarEdad = plan.bitActivaValidarEdad;
                        newplan.intEdadFinal = plan.intEdadFinal;
                        newplan.intEdadInicial = plan.intEdadInicial;

                        newplans.Add(newplan);
                    }
                    data = newplans;
                }

                // The final list comes from passing the discounted or unchanged plans to
                // ValidateAdminCashing with the raw branch, gym and identification values.
                retorno = ValidateAdminCashing(IdSucu, IdGym, identifi, data);

                return retorno;
            }
        }

    }
}
