/*
 * Holds a payment's details as settable properties and prices a plan purchase at a gym branch.
 * Each of the four pricing methods follows the same steps. It loads the branch, the plan, the
 * branch price for that plan and the tax (dian) record, throwing when any is missing. It then
 * resolves an optional extra charge and an administration charge with their IVA rates, splits each
 * amount into without-IVA and with-IVA figures, applies its own kind of discount and returns the
 * same eight-slot decimal list. Two date helpers turn a plan's type and quantity into a next
 * charge date or a day count. No method reads or writes the properties, so callers pass every
 * input as an argument.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Solnotra.NorriVo.AppCode.Pagos
{
    public class DatosPago
    {

        /// <summary>
        /// The properties carry no validation or defaults beyond their types. The calculation
        /// methods below never read them, and their cdgimnasio parameter hides the cdgimnasio
        /// property inside those methods.
        /// </summary>
        public string idClient { get; set; }
        public string typeIdentifi { get; set; }
        public decimal totalValue { get; set; }
        public string description { get; set; }
        public string currency { get; set; }
        public int idBranch { get; set; }
        public string nameBranch { get; set; }
        public int idPlan { get; set; }
        public string namePLan { get; set; }
        public int cdgimnasio { get; set; }
        public int automaticDebit { get; set; }
        public string ipAdress { get; set; }
        public string userAgent { get; set; }
        public DateTime initDate { get; set; }
        public string typePay { get; set; }
        public string reference { get; set; }
        public decimal value_SI { set; get; }
        public decimal valueAdi_SI { set; get; }
        public decimal value_CI { set; get; }
        public decimal valueAdi_CI { set; get; }
        public string email { get; set; }
        public string surname { get; set; }
        public string nameClient { get; set; }
        public string referredCode { get; set; }
        public string aggreementCode { get; set; }
        public string token { get; set; }
        public string authorizationCUS { get; set; }
        public string cokie { get; set; }
        public string sessionID { get; set; }
        public int cashingAdminId { get; set; }
        public decimal cashingAdminCI { get; set; }
        public decimal cashingAdminSI { get; set; }
        public string actPromoCode { get; set; }
        /// <summary>
        /// Nullable, unlike the other amounts, so an unset discount total stays distinguishable
        /// from a zero one.
        /// </summary>
        public decimal? totalDescontado { get; set; }
        public string codigoCampana { get; set; }
        public string Direccion { get; set; }
        public string Celular { get; set; }
        public string Pais { get; set; }
        public string NombreEmpresa { get; set; }
        public string PaisTitutar { get; set; }
        /// <summary>
        /// Prices a plan at a branch with the client's subgroup discount and returns eight values:
        /// plan without and with IVA (0, 1), the IdCobroAdicional charge without and with IVA (2,
        /// 3), the administration charge code (4), the administration charge without and with IVA
        /// (5, 6), and 0 at slot 7. The discount is applied before the IVA split, and only to the
        /// plan price and the IdCobroAdicional charge.
        /// </summary>
        public List<decimal> calcularValores(int IdPlan, int IdSucursal, int IdCobroAdicional, int cdgimnasio, string clientId)
        {
            // Every helper and BLL object is created per call with the gym code, so no state
            // carries over between calls or between the pricing methods.
            SucursalesBll sucursalBLL = new SucursalesBll(cdgimnasio);
            PlanesBll planBLL = new PlanesBll(cdgimnasio);
            PlanesSucursalBll planSucBLL = new PlanesSucursalBll(cdgimnasio);
            DianBll dianBLL = new DianBll(cdgimnasio);
            CobrosAdicionalesBll cobroBll = new CobrosAdicionalesBll(cdgimnasio);
            AdministrationHelpers administrationHelper = new AdministrationHelpers();
            gim_cobros_adicionales cobro = new gim_cobros_adicionales();
            // Lookups run in this order and each throws a plain Exception on null, so a missing
            // branch is reported before a missing plan, price or tax record.
            gim_sucursales sucursal = sucursalBLL.GetSucursalById(IdSucursal, cdgimnasio);
            if (sucursal == null) throw new Exception("No se encontró la sucursal");
            gim_planes plan = planBLL.GetPlanByIdPlan(IdPlan, cdgimnasio);
            if (plan == null) throw new Exception("No se encontró el plan");

            gim_planes_sucursal planSucursal = planSucBLL.GetPlanSucursal(IdPlan, IdSucursal, cdgimnasio);
            if (planSucursal == null) throw new Exception("El gimnasio no tiene configurado el valor de este plan en esta sede.Por favor elige otro plan");
            // The tax record comes from the branch's suc_intfkCodigoDianWeb, not from the plan,
            // and it is read under the branch's own cdgimnasio.
            gim_dian dian = dianBLL.GetDianByIdDian(Convert.ToInt32(sucursal.suc_intfkCodigoDianWeb), sucursal.cdgimnasio);
            if (dian == null) throw new Exception("No se encontró registro de la dian para este gimnasio");


            // Code of the administration charge for this plan and client. Zero or less means none
            // is charged, and the value is still returned in slot 4.
            int administracion = administrationHelper.GetAdministrationCashing(IdPlan, clientId, cdgimnasio);

            decimal valorCobroAdicional = 0;
            decimal ivaCobroAdicional = 0;
            decimal valorAdministracion = 0;
            decimal ivaAdministracion = 0;

            // A non-positive IdCobroAdicional, or an id with no record, leaves the charge and its
            // rate at 0 until the tax-record fallback below.
            if (IdCobroAdicional > 0)
            {
                cobro = cobroBll.GetCobroAdicionalByIdCobro(IdCobroAdicional, cdgimnasio, IdSucursal);
                if (cobro != null)
                {
                    valorCobroAdicional = Convert.ToDecimal(cobro.valor_cobro);
                    // Percentages are stored as whole numbers, so a por_iva of 19 becomes 0.19,
                    // and a null por_iva gives 0.
                    ivaCobroAdicional = Convert.ToDecimal((cobro.por_iva == null ? 0 : cobro.por_iva)) / 100;
                }
            }

            if (administracion > 0)
            {
                // Here the branch argument is the branch's own suc_intpkIdentificacion, whereas
                // the other pricing methods pass IdSucursal.
                cobro = cobroBll.GetCobroAdicionalByIdCobro(administracion, cdgimnasio, sucursal.suc_intpkIdentificacion);
                if (cobro != null)
                {
                    valorAdministracion = Convert.ToDecimal(cobro.valor_cobro);
                    ivaAdministracion = Convert.ToDecimal((cobro.por_iva == null ? 0 : cobro.por_iva)) / 100;
                }
            }

            // A zero rate falls back to the tax record's dia_iva_por, so a charge with a null or
            // zero por_iva is still taxed at the general rate. With a 0 charge the rate has no
            // effect on the result.
            if (ivaCobroAdicional == 0) ivaCobroAdicional = Convert.ToDecimal(dian.dia_iva_por) / 100;
            if (ivaAdministracion == 0)
            {
                ivaAdministracion = Convert.ToDecimal(dian.dia_iva_por) / 100;
            }

            // The plan's own IVA percentage, replaced further down by the tax record's rate when
            // it is zero.
            decimal porIva = Convert.ToDecimal(plan.pla_por_iva) / 100;
            decimal valor = Convert.ToDecimal(planSucursal.plansuc_floValor);
            ClientesBll objCli = new ClientesBll(cdgimnasio);
            gim_clientes rgClientes = new gim_clientes();
            // The client is found by identification, and a missing client means no discount.
            rgClientes = objCli.GetClienteByIdentificacion(clientId, cdgimnasio);
            double porDescuento = 0;
            if (rgClientes != null)
            {
                double idGrupo = 0;
                int idSubGrupo = 0;
                idGrupo = rgClientes.cli_codigo_grupo == null ? 0 : Convert.ToDouble(rgClientes.cli_codigo_grupo);
                idSubGrupo = rgClientes.cli_intcodigo_subgrupo == null ? 0 : Convert.ToInt32(rgClientes.cli_intcodigo_subgrupo);
                // A discount needs a nonzero group code, but the percentage is read from the
                // subgroup record for cli_intcodigo_subgrupo. A null subgroup code is looked up as
                // 0.
                if (idGrupo > 0)
                {
                    SubgruposBll objSubgrupo = new SubgruposBll(cdgimnasio);
                    gim_subgrupos obj = new gim_subgrupos();
                    obj = objSubgrupo.GetSubgrupo(idSubGrupo, cdgimnasio);
                    if (obj != null)
                        porDescuento = obj == null ? 0 : Convert.ToDouble(obj.subg_decdescuento);
                }
                else
                {
                    porDescuento = 0;
                }
            }
            // A zero or negative percentage skips the discount entirely.
            if (porDescuento > 0)
            {
                decimal descuentoValue = 0;
                // The percentage is rounded to two decimals with Math.Round's default to-even rule
                // before use. For example, 12.5 gives 0.125, which rounds to 0.12, so a plan price
                // of 100000 loses 12000 and becomes 88000.
                descuentoValue = Convert.ToDecimal(valor) * Math.Round(Convert.ToDecimal(porDescuento) / 100, 2);
                valor = valor - descuentoValue;

                decimal descuentoAdmin = 0;
                // The same rounded rate reduces the IdCobroAdicional charge. The administration
                // charge is not discounted here.
                descuentoAdmin = Convert.ToDecimal(valorCobroAdicional) * Math.Round(Convert.ToDecimal(porDescuento) / 100, 2);
                valorCobroAdicional = valorCobroAdicional - descuentoAdmin;
            }




            if (porIva == 0)
            {
                porIva = Convert.ToDecimal(dian.dia_iva_por) / 100;
            }
            decimal valorAdministracionSIVA, valorPlanSIVA, valorAdministracionCIVA, valorPlanCIVA, valorCobroAdicionalSIVA, valorCobroAdicionalCIVA, valorInscripcionCIVA;
            valorAdministracionSIVA = 0;
            valorPlanSIVA = 0;
            valorAdministracionCIVA = 0;
            valorPlanCIVA = 0;
            valorCobroAdicionalSIVA = 0;
            valorCobroAdicionalCIVA = 0;
            // Never assigned again in this method, so slot 7 is always 0 here.
            valorInscripcionCIVA = 0;

            // When prices include IVA, the stored price is the with-IVA figure and the base is
            // divided out: 119000 at 0.19 gives 100000. Otherwise the stored price is the base,
            // and 100000 becomes 119000.
            if (dian.dia_iva_incluido)
            {//el valor del plan incluye iva. Se debe descontar el iva del valor del plan. 

                valorPlanSIVA = valor / (1 + porIva);
                valorPlanCIVA = valor;
                // The valorAdministracion variables hold the IdCobroAdicional charge and the
                // valorCobroAdicional variables hold the administration charge, so slots 2-3 and
                // 5-6 follow the values rather than the names.
                valorAdministracionSIVA = valorCobroAdicional / (1 + ivaCobroAdicional);
                valorAdministracionCIVA = valorCobroAdicional;
                valorCobroAdicionalSIVA = valorAdministracion / (1 + ivaAdministracion);
                valorCobroAdicionalCIVA = valorAdministracion;
            }
            else
            {
                valorPlanSIVA = valor;
                valorPlanCIVA = valor * (1 + porIva);
                valorAdministracionSIVA = valorCobroAdicional;
                valorAdministracionCIVA = valorCobroAdicional * (1 + ivaCobroAdicional);
                valorCobroAdicionalSIVA = valorAdministracion;
                valorCobroAdicionalCIVA = valorAdministracion * (1 + ivaAdministracion);
            }
            // The slot order is fixed and shared by all four pricing methods. Callers read by
            // position, so reordering breaks them. The administration code in slot 4 is widened to
            // decimal.
            List<decimal> lstValores = new List<decimal>();
            lstValores.Insert(0, valorPlanSIVA);
            lstValores.Insert(1, valorPlanCIVA);
            lstValores.Insert(2, valorAdministracionSIVA);
            lstValores.Insert(3, valorAdministracionCIVA);
            lstValores.Insert(4, administracion);//Codigo del rubro
            lstValores.Insert(5, valorCobroAdicionalSIVA);
            lstValores.Insert(6, valorCobroAdicionalCIVA);
            lstValores.Insert(7, valorInscripcionCIVA);

            return lstValores;
        }

        /// <summary>
        /// Same lookups and IVA split as calcularValores, but the discount comes from the
        /// IdSubGrupo argument rather than the client record. It is applied after the split to all
        /// six amounts, administration included. Slot 7 holds the sum of the three with-IVA
        /// amounts, taken before the discount.
        /// </summary>
        public List<decimal> calcularValoresConDescuento(int IdPlan, int IdSucursal, int IdCobroAdicional, int? IdSubGrupo, int cdgimnasio, string clientId)
        {
            SucursalesBll sucursalBLL = new SucursalesBll(cdgimnasio);
            PlanesBll planBLL = new PlanesBll(cdgimnasio);
            PlanesSucursalBll planSucBLL = new PlanesSucursalBll(cdgimnasio);
            DianBll dianBLL = new DianBll(cdgimnasio);
            CobrosAdicionalesBll cobroBll = new CobrosAdicionalesBll(cdgimnasio);
            SubgruposBll subBLL = new SubgruposBll(cdgimnasio);
            AdministrationHelpers administrationHelper = new AdministrationHelpers();
            gim_cobros_adicionales cobro = new gim_cobros_adicionales();

            gim_sucursales sucursal = sucursalBLL.GetSucursalById(IdSucursal, cdgimnasio);
            if (sucursal == null) throw new Exception("No se encontró la sucursal");

            gim_planes plan = planBLL.GetPlanByIdPlan(IdPlan, cdgimnasio);
            if (plan == null) throw new Exception("No se encontró el plan");

            gim_planes_sucursal planSucursal = planSucBLL.GetPlanSucursal(IdPlan, IdSucursal, cdgimnasio);
            if (planSucursal == null) throw new Exception("El gimnasio no tiene configurado el valor de este plan en esta sede.");

            gim_dian dian = dianBLL.GetDianByIdDian(Convert.ToInt32(sucursal.suc_intfkCodigoDianWeb), sucursal.cdgimnasio);
            if (dian == null) throw new Exception("No se encontró registro de la dian para este gimnasio");

            int administracion = administrationHelper.GetAdministrationCashing(IdPlan, clientId, cdgimnasio);

            decimal valorCobroAdicional = 0;
            decimal ivaCobroAdicional = 0;
            decimal valorAdministracion = 0;
            decimal ivaAdministracion = 0;

            if (IdCobroAdicional > 0)
            {
                cobro = cobroBll.GetCobroAdicionalByIdCobro(IdCobroAdicional, cdgimnasio, IdSucursal);
                if (cobro != null)
                {
                    valorCobroAdicional = Convert.ToDecimal(cobro.valor_cobro);
                    ivaCobroAdicional = Convert.ToDecimal((cobro == null ? 0 : (cobro.por_iva == null ? 0 : cobro.por_iva))) / 100;
                }
            }

            if (administracion > 0)
            {
                cobro = cobroBll.GetCobroAdicionalByIdCobro(administracion, cdgimnasio, IdSucursal);
                if (cobro != null)
                {
                    // A null or empty valor_cobro or por_iva is read as 0 instead of being
                    // converted. A zero rate then falls back to the tax record below.
                    valorAdministracion = cobro.valor_cobro == null ? 0 : cobro.valor_cobro.ToString() == "" ? 0 : Convert.ToDecimal(cobro.valor_cobro);
                    ivaAdministracion = cobro.por_iva == null ? 0 : cobro.por_iva.ToString() == "" ? 0 : Convert.ToDecimal(cobro.por_iva) / 100;
                }
            }

            // As in calcularValores, a zero rate for either charge is replaced by the tax record's
            // rate.
            if (ivaCobroAdicional == 0) ivaCobroAdicional = Convert.ToDecimal(dian.dia_iva_por) / 100;
            if (ivaAdministracion == 0)
            {
                ivaAdministracion = Convert.ToDecimal(dian.dia_iva_por) / 100;
            }
            // With no matching subgroup record, porSub stays 0 and every amount passes through
            // undiscounted.
            gim_subgrupos sub = subBLL.GetSubgrupo(IdSubGrupo, cdgimnasio);

            decimal porSub = 0;
            if (sub != null)
            {
                // Not rounded, unlike calcularValores: a subg_decdescuento of 12.5 gives 0.125.
                porSub = Convert.ToDecimal(sub.subg_decdescuento) / 100;
            }

            decimal porIva = Convert.ToDecimal(plan.pla_por_iva) / 100;
            decimal valor = Convert.ToDecimal(planSucursal.plansuc_floValor);

            // A zero plan IVA falls back to the tax record, so a plan is not priced at 0% IVA
            // while the record's rate is nonzero.
            if (porIva == 0)
            {
                porIva = Convert.ToDecimal(dian.dia_iva_por) / 100;
            }

            decimal valorAdministracionSIVA, valorPlanSIVA, valorAdministracionCIVA, valorPlanCIVA, valorCobroAdicionalSIVA, valorCobroAdicionalCIVA, valorIva;
            valorAdministracionSIVA = 0;
            valorPlanSIVA = 0;
            valorAdministracionCIVA = 0;
            valorPlanCIVA = 0;
            valorCobroAdicionalSIVA = 0;
            valorCobroAdicionalCIVA = 0;
            valorIva = 0;

            if (dian.dia_iva_incluido)
            {//el valor del plan incluye iva. Se debe descontar el iva del valor del plan. 

                valorPlanSIVA = valor / (1 + porIva);
                valorPlanCIVA = valor;
                valorAdministracionSIVA = valorCobroAdicional / (1 + ivaCobroAdicional);
                valorAdministracionCIVA = valorCobroAdicional;
                valorCobroAdicionalSIVA = valorAdministracion / (1 + ivaAdministracion);
                valorCobroAdicionalCIVA = valorAdministracion;
                // Both branches total the with-IVA amounts before the discount. With a plan at
                // 119000 with IVA and no charges, slot 7 holds 119000 even under a 10% discount.
                valorIva = valorPlanCIVA + valorAdministracionCIVA + valorCobroAdicionalCIVA;
            }
            else
            {
                valorPlanSIVA = valor;
                valorPlanCIVA = valor * (1 + porIva);
                valorAdministracionSIVA = valorCobroAdicional;
                valorAdministracionCIVA = valorCobroAdicional * (1 + ivaCobroAdicional);
                valorCobroAdicionalSIVA = valorAdministracion;
                valorCobroAdicionalCIVA = valorAdministracion * (1 + ivaAdministracion);
                valorIva = valorPlanCIVA + valorAdministracionCIVA + valorCobroAdicionalCIVA;
            }


            // Each amount is reduced by the same fraction, so with porSub 0.10 the 119000 with-IVA
            // plan price becomes 107100.
            valorPlanSIVA = valorPlanSIVA - (valorPlanSIVA * porSub);
            valorPlanCIVA = valorPlanCIVA - (valorPlanCIVA * porSub);
            valorAdministracionSIVA = valorAdministracionSIVA - (valorAdministracionSIVA * porSub);
            valorAdministracionCIVA = valorAdministracionCIVA - (valorAdministracionCIVA * porSub);
            valorCobroAdicionalSIVA = valorCobroAdicionalSIVA - (valorCobroAdicionalSIVA * porSub);
            valorCobroAdicionalCIVA = valorCobroAdicionalCIVA - (valorCobroAdicionalCIVA * porSub);

            List<decimal> lstValores = new List<decimal>();
            lstValores.Insert(0, valorPlanSIVA);
            lstValores.Insert(1, valorPlanCIVA);
            lstValores.Insert(2, valorAdministracionSIVA);
            lstValores.Insert(3, valorAdministracionCIVA);
            lstValores.Insert(4, administracion);//Codigo del rubro
            lstValores.Insert(5, valorCobroAdicionalSIVA);
            lstValores.Insert(6, valorCobroAdicionalCIVA);
            lstValores.Insert(7, valorIva);

            return lstValores;
        }

        /// <summary>
        /// Returns the next charge date. For "M" plans, a "D" mensualidad adds Cantidad days and an
        /// "M" one adds the days spanned by Cantidad months from FechaInicio. A "T" plan returns
        /// the current time, and any other type returns FechaInicio unchanged. TipoPlan is trimmed
        /// only for the "M" test, so "T " with padding falls to the unchanged case; a null TipoPlan
        /// throws on Trim.
        /// </summary>
        public DateTime calcularFechaSiguienteCobro(DateTime FechaInicio, int Cantidad, string TipoPlan, string TipoMensualidad)
        {
            int valor = 0;
            if (TipoPlan.Trim() == "M")
            {
                if (TipoMensualidad.Trim() == "D")
                    valor = Cantidad;
                else if (TipoMensualidad.Trim() == "M")
                {
                    // AddMonths clamps to the month's last day and keeps the time of day, so the
                    // span is whole days. Starting on the 31st before a 30-day month, one month
                    // gives 30, and the result equals FechaInicio.AddMonths(Cantidad).
                    valor = Convert.ToInt32((FechaInicio.AddMonths(Cantidad) - FechaInicio).TotalDays);
                }
            }
            else if (TipoPlan == "T")
            {
                valor = 0;
                FechaInicio = DateTime.Now;
            }

            DateTime fechaRetorno = FechaInicio.AddDays(valor);
            return fechaRetorno;
        }

        /// <summary>
        /// Returns how many days a plan lasts: pla_cantidad for "M"/"D" and "T" plans, the days in
        /// the next pla_cantidad months counted from now for "M"/"M" plans, and 0 for any other
        /// type. There is no null check, so a null plan throws NullReferenceException.
        /// </summary>
        public int calcularCantidadDiasPlan(int IdPlan, int cdgimnasio)
        {
            PlanesBll planBLL = new PlanesBll(cdgimnasio);

            gim_planes plan = planBLL.GetPlanByIdPlan(IdPlan, cdgimnasio);

            int cantDias = 0;

            // Codes are trimmed before comparison, so padded values such as "M " still match, and
            // a null pla_tipo throws.
            if (plan.pla_tipo.Trim() == "M")
            {
                if (plan.pla_tipoMensualidad.Trim() == "D")
                {
                    cantDias = Convert.ToInt32(plan.pla_cantidad);
                }
                else if (plan.pla_tipoMensualidad.Trim() == "M")
                {
                    // The two DateTime.Now calls can differ by a fraction of a second, but
                    // Convert.ToInt32 rounds to the nearest integer, so that drift does not cost a
                    // day. The count depends on today: from the 10th of a 31-day month, one month
                    // gives 31.
                    cantDias = Convert.ToInt32((DateTime.Now.AddMonths(Convert.ToInt32(plan.pla_cantidad)) - DateTime.Now).TotalDays);
                }
            }
            else if (plan.pla_tipo.Trim() == "T")
            {
                cantDias = Convert.ToInt32(plan.pla_cantidad);
            }
            return cantDias;
        }
        /// <summary>
        /// Prices like calcularValoresConDescuento but takes the discount from the promotional-code
        /// record for this client and code. A positive percentage reduces all six amounts;
        /// otherwise the record's fixed amount is subtracted from each amount separately. A missing
        /// record leaves every amount unchanged.
        /// </summary>
        public List<decimal> calcularValorConDescActividad(int IdPlan, int IdSucursal, int IdCobroAdicional, int cdgimnasio, string clientId, string promotionalCode)
        {
            SucursalesBll sucursalBLL = new SucursalesBll(cdgimnasio);
            PlanesBll planBLL = new PlanesBll(cdgimnasio);
            PlanesSucursalBll planSucBLL = new PlanesSucursalBll(cdgimnasio);
            DianBll dianBLL = new DianBll(cdgimnasio);
            CobrosAdicionalesBll cobroBll = new CobrosAdicionalesBll(cdgimnasio);
            AdministrationHelpers administrationHelper = new AdministrationHelpers();
            gim_cobros_adicionales cobro = new gim_cobros_adicionales();

            gim_sucursales sucursal = sucursalBLL.GetSucursalById(IdSucursal, cdgimnasio);
            if (sucursal == null) throw new Exception("No se encontró la sucursal");

            gim_planes plan = planBLL.GetPlanByIdPlan(IdPlan, cdgimnasio);
            if (plan == null) throw new Exception("No se encontró el plan");

            gim_planes_sucursal planSucursal = planSucBLL.GetPlanSucursal(IdPlan, IdSucursal, cdgimnasio);
            if (planSucursal == null) throw new Exception("El gimnasio no tiene configurado el valor de este plan en esta sede.");

            gim_dian dian = dianBLL.GetDianByIdDian(Convert.ToInt32(sucursal.suc_intfkCodigoDianWeb), sucursal.cdgimnasio);
            if (dian == null) throw new Exception("No se encontró registro de la dian para este gimnasio");

            int administracion = administrationHelper.GetAdministrationCashing(IdPlan, clientId, cdgimnasio);

            decimal valorCobroAdicional = 0;
            decimal ivaCobroAdicional = 0;
            decimal valorAdministracion = 0;
            decimal ivaAdministracion = 0;

            if (IdCobroAdicional > 0)
            {
                cobro = cobroBll.GetCobroAdicionalByIdCobro(IdCobroAdicional, cdgimnasio, IdSucursal);
                if (cobro != null)
                {
                    valorCobroAdicional = Convert.ToDecimal(cobro.valor_cobro);
                    ivaCobroAdicional = Convert.ToDecimal((cobro == null ? 0 : (cobro.por_iva == null ? 0 : cobro.por_iva))) / 100;
                }
            }

            if (administracion > 0)
            {
                cobro = cobroBll.GetCobroAdicionalByIdCobro(administracion, cdgimnasio, IdSucursal);
                if (cobro != null)
                {
                    valorAdministracion = cobro.valor_cobro == null ? 0 : cobro.valor_cobro.ToString() == "" ? 0 : Convert.ToDecimal(cobro.valor_cobro);
                    ivaAdministracion = cobro.por_iva == null ? 0 : cobro.por_iva.ToString() == "" ? 0 : Convert.ToDecimal(cobro.por_iva) / 100;
                }
            }

            if (ivaAdministracion == 0) ivaAdministracion = Convert.ToDecimal(dian.dia_iva_por) / 100;
            if (ivaCobroAdicional == 0)
            {
                ivaCobroAdicional = Convert.ToDecimal(dian.dia_iva_por) / 100;
            }

            ModComProgramActividadBll bll = new ModComProgramActividadBll(cdgimnasio);
            // The record is matched by client and code only, not by plan or branch.
            gim_ModCom_Det det = bll.Getgim_ModCom_Det_CodigoPromocion(clientId, promotionalCode);
            decimal valorDescuento = 0;
            decimal porcentajeDesc = 0;
            if (det != null)
            {
                // Despite their names, valorDescuento holds the percentage as a fraction and
                // porcentajeDesc holds the fixed amount, so 15 percent becomes 0.15.
                valorDescuento = Convert.ToDecimal((det.PorcentajeDescuento_CodPro == null ? 0 : det.PorcentajeDescuento_CodPro)) / 100;
                porcentajeDesc = Convert.ToDecimal((det.ValorDescuento_CodPro == null ? 0 : det.ValorDescuento_CodPro));
            }
            // As in the other pricing methods, a zero plan IVA falls back to the tax record's
            // rate.
            decimal porIva = Convert.ToDecimal(plan.pla_por_iva) / 100;
            decimal valor = Convert.ToDecimal(planSucursal.plansuc_floValor);

            if (porIva == 0)
            {
                porIva = Convert.ToDecimal(dian.dia_iva_por) / 100;
            }

            decimal valorAdministracionSIVA, valorPlanSIVA, valorAdministracionCIVA, valorPlanCIVA, valorCobroAdicionalSIVA, valorCobroAdicionalCIVA, valorIva;
            valorAdministracionSIVA = 0;
            valorPlanSIVA = 0;
            valorAdministracionCIVA = 0;
            valorPlanCIVA = 0;
            valorCobroAdicionalSIVA = 0;
            valorCobroAdicionalCIVA = 0;
            valorIva = 0;
            if (dian.dia_iva_incluido)
            {//el valor del plan incluye iva. Se debe descontar el iva del valor del plan. 

                valorPlanSIVA = valor / (1 + porIva);
                valorPlanCIVA = valor;
                valorAdministracionSIVA = valorCobroAdicional / (1 + ivaCobroAdicional);
                valorAdministracionCIVA = valorCobroAdicional;
                valorCobroAdicionalSIVA = valorAdministracion / (1 + ivaAdministracion);
                valorCobroAdicionalCIVA = valorAdministracion;
                // With IVA included, slot 7 sums the with-IVA amounts; otherwise it sums the
                // without-IVA amounts. Either way the total is taken before the discount.
                valorIva = valorPlanCIVA + valorAdministracionCIVA + valorCobroAdicionalCIVA;
            }
            else
            {
                valorPlanSIVA = valor;
                valorPlanCIVA = valor * (1 + porIva);
                valorAdministracionSIVA = valorCobroAdicional;
                valorAdministracionCIVA = valorCobroAdicional * (1 + ivaCobroAdicional);
                valorCobroAdicionalSIVA = valorAdministracion;
                valorCobroAdicionalCIVA = valorAdministracion * (1 + ivaAdministracion);
                valorIva = valorPlanSIVA + valorAdministracionSIVA + valorCobroAdicionalSIVA;
            }
            // A positive percentage takes precedence, and the fixed amount is used only when the
            // percentage is zero or null.
            if (valorDescuento > 0)
            {
                valorPlanSIVA = valorPlanSIVA - (valorPlanSIVA * valorDescuento);
                valorPlanCIVA = valorPlanCIVA - (valorPlanCIVA * valorDescuento);
                valorAdministracionSIVA = valorAdministracionSIVA - (valorAdministracionSIVA * valorDescuento);
                valorAdministracionCIVA = valorAdministracionCIVA - (valorAdministracionCIVA * valorDescuento);
                valorCobroAdicionalSIVA = valorCobroAdicionalSIVA - (valorCobroAdicionalSIVA * valorDescuento);
                valorCobroAdicionalCIVA = valorCobroAdicionalCIVA - (valorCobroAdicionalCIVA * valorDescuento);
            }
            else
            {
                // The fixed amount is taken off each slot on its own, both without and with IVA:
                // 20000 turns a plan at 100000 and 119000 into 80000 and 99000. Plan and
                // IdCobroAdicional amounts stop at 0.
                valorPlanSIVA = (valorPlanSIVA - porcentajeDesc) < 0 ? 0 : (valorPlanSIVA - porcentajeDesc);
                valorPlanCIVA = (valorPlanCIVA - porcentajeDesc) < 0 ? 0 : (valorPlanCIVA - porcentajeDesc);
                valorAdministracionSIVA = (valorAdministracionSIVA - porcentajeDesc) < 0 ? 0 : (valorAdministracionSIVA - porcentajeDesc);
                valorAdministracionCIVA = (valorAdministracionCIVA - porcentajeDesc) < 0 ? 0 : (valorAdministracionCIVA - porcentajeDesc);
                // The administration amounts are kept whole when the fixed amount exceeds them,
                // instead of dropping to 0: with 20000 off, a 15000 charge stays 15000.
                valorCobroAdicionalSIVA = (valorCobroAdicionalSIVA - porcentajeDesc) < 0 ? valorCobroAdicionalSIVA : (valorCobroAdicionalSIVA - porcentajeDesc);
                valorCobroAdicionalCIVA = (valorCobroAdicionalCIVA - porcentajeDesc) < 0 ? valorCobroAdicionalCIVA : (valorCobroAdicionalCIVA - porcentajeDesc);
            }

            List<decimal> lstValores = new List<decimal>();
            lstValores.Insert(0, valorPlanSIVA);
            lstValores.Insert(1, valorPlanCIVA);
            lstValores.Insert(2, valorAdministracionSIVA);
            lstValores.Insert(3, valorAdministracionCIVA);
            lstValores.Insert(4, administracion);//Codigo del rubro
            lstValores.Insert(5, valorCobroAdicionalSIVA);
            lstValores.Insert(6, valorCobroAdicionalCIVA);
            lstValores.Insert(7, valorIva);

            return lstValores;
        }
        /// <summary>
        /// Prices like calcularValorConDescActividad, but reads a campaign by gym and code and
        /// applies only its percentage, to all six amounts. An unknown code or a zero percentage
        /// returns the undiscounted values.
        /// </summary>
        public List<decimal> calcularValorConDescCampana(int IdPlan, int IdSucursal, int IdCobroAdicional, int cdgimnasio, string clientId, string promotionalCode)
        {
            SucursalesBll sucursalBLL = new SucursalesBll(cdgimnasio);
            PlanesBll planBLL = new PlanesBll(cdgimnasio);
            PlanesSucursalBll planSucBLL = new PlanesSucursalBll(cdgimnasio);
            DianBll dianBLL = new DianBll(cdgimnasio);
            CobrosAdicionalesBll cobroBll = new CobrosAdicionalesBll(cdgimnasio);
            AdministrationHelpers administrationHelper = new AdministrationHelpers();
            gim_cobros_adicionales cobro = new gim_cobros_adicionales();

            gim_sucursales sucursal = sucursalBLL.GetSucursalById(IdSucursal, cdgimnasio);
            if (sucursal == null) throw new Exception("No se encontró la sucursal");

            gim_planes plan = planBLL.GetPlanByIdPlan(IdPlan, cdgimnasio);
            if (plan == null) throw new Exception("No se encontró el plan");

            gim_planes_sucursal planSucursal = planSucBLL.GetPlanSucursal(IdPlan, IdSucursal, cdgimnasio);
            if (planSucursal == null) throw new Exception("El gimnasio no tiene configurado el valor de este plan en esta sede.");

            gim_dian dian = dianBLL.GetDianByIdDian(Convert.ToInt32(sucursal.suc_intfkCodigoDianWeb), sucursal.cdgimnasio);
            if (dian == null) throw new Exception("No se encontró registro de la dian para este gimnasio");

            int administracion = administrationHelper.GetAdministrationCashing(IdPlan, clientId, cdgimnasio);

            decimal valorCobroAdicional = 0;
            decimal ivaCobroAdicional = 0;
            decimal valorAdministracion = 0;
            decimal ivaAdministracion = 0;

            if (IdCobroAdicional > 0)
            {
                cobro = cobroBll.GetCobroAdicionalByIdCobro(IdCobroAdicional, cdgimnasio, IdSucursal);
                if (cobro != null)
                {
                    valorCobroAdicional = Convert.ToDecimal(cobro.valor_cobro);
                    ivaCobroAdicional = Convert.ToDecimal((cobro == null ? 0 : (cobro.por_iva == null ? 0 : cobro.por_iva))) / 100;
                }
            }

            if (administracion > 0)
            {
                cobro = cobroBll.GetCobroAdicionalByIdCobro(administracion, cdgimnasio, IdSucursal);
                if (cobro != null)
                {
                    valorAdministracion = cobro.valor_cobro == null ? 0 : cobro.valor_cobro.ToString() == "" ? 0 : Convert.ToDecimal(cobro.valor_cobro);
                    ivaAdministracion = cobro.por_iva == null ? 0 : cobro.por_iva.ToString() == "" ? 0 : Convert.ToDecimal(cobro.por_iva) / 100;
                }
            }

            // Each fallback checks only its own rate, so the order of these two steps does not
            // change the result.
            if (ivaAdministracion == 0) ivaAdministracion = Convert.ToDecimal(dian.dia_iva_por) / 100;
            if (ivaCobroAdicional == 0)
            {
                ivaCobroAdicional = Convert.ToDecimal(dian.dia_iva_por) / 100;
            }

            gim_Campanas det = new gim_Campanas();
            CampanasBLL bll = new CampanasBLL(cdgimnasio);
            // The empty gim_Campanas created above is replaced by this lookup's result, which may
            // be null.
            det = bll.consultarCampana(cdgimnasio,promotionalCode);
            decimal porcentajeDesc = 0;
            if (det != null)
            {
                // A PorcentajeDescuento of 10 becomes 0.10, which turns a 119000 with-IVA plan
                // price into 107100.
                porcentajeDesc = Convert.ToDecimal((det.PorcentajeDescuento == null ? 0 : det.PorcentajeDescuento)) / 100;
            }

            decimal porIva = Convert.ToDecimal(plan.pla_por_iva) / 100;
            decimal valor = Convert.ToDecimal(planSucursal.plansuc_floValor);

            if (porIva == 0)
            {
                porIva = Convert.ToDecimal(dian.dia_iva_por) / 100;
            }

            decimal valorAdministracionSIVA, valorPlanSIVA, valorAdministracionCIVA, valorPlanCIVA, valorCobroAdicionalSIVA, valorCobroAdicionalCIVA, valorIva;
            valorAdministracionSIVA = 0;
            valorPlanSIVA = 0;
            valorAdministracionCIVA = 0;
            valorPlanCIVA = 0;
            valorCobroAdicionalSIVA = 0;
            valorCobroAdicionalCIVA = 0;
            valorIva = 0;
            if (dian.dia_iva_incluido)
            {//el valor del plan incluye iva. Se debe descontar el iva del valor del plan. 

                valorPlanSIVA = valor / (1 + porIva);
                valorPlanCIVA = valor;
                valorAdministracionSIVA = valorCobroAdicional / (1 + ivaCobroAdicional);
                valorAdministracionCIVA = valorCobroAdicional;
                valorCobroAdicionalSIVA = valorAdministracion / (1 + ivaAdministracion);
                valorCobroAdicionalCIVA = valorAdministracion;
                valorIva = valorCobroAdicionalCIVA + valorPlanCIVA + valorAdministracionCIVA;
            }
            else
            {
                valorPlanSIVA = valor;
                valorPlanCIVA = valor * (1 + porIva);
                valorAdministracionSIVA = valorCobroAdicional;
                valorAdministracionCIVA = valorCobroAdicional * (1 + ivaCobroAdicional);
                valorCobroAdicionalSIVA = valorAdministracion;
                valorCobroAdicionalCIVA = valorAdministracion * (1 + ivaAdministracion);
                // Slot 7 sums the with-IVA amounts when IVA is included and the without-IVA
                // amounts otherwise, both before any discount.
                valorIva = valorCobroAdicionalSIVA + valorPlanSIVA + valorAdministracionSIVA;

            }
            // Both branches return the same slot layout and differ only in whether the six amounts
            // were discounted.
            if (porcentajeDesc > 0)
            {
                valorPlanSIVA = valorPlanSIVA - (valorPlanSIVA * porcentajeDesc);
                valorPlanCIVA = valorPlanCIVA - (valorPlanCIVA * porcentajeDesc);
                valorAdministracionSIVA = valorAdministracionSIVA - (valorAdministracionSIVA * porcentajeDesc);
                valorAdministracionCIVA = valorAdministracionCIVA - (valorAdministracionCIVA * porcentajeDesc);
                valorCobroAdicionalSIVA = valorCobroAdicionalSIVA - (valorCobroAdicionalSIVA * porcentajeDesc);
                valorCobroAdicionalCIVA = valorCobroAdicionalCIVA - (valorCobroAdicionalCIVA * porcentajeDesc);
                List<decimal> lstValores1 = new List<decimal>();
                lstValores1.Insert(0, valorPlanSIVA);
                lstValores1.Insert(1, valorPlanCIVA);
                lstValores1.Insert(2, valorAdministracionSIVA);
                lstValores1.Insert(3, valorAdministracionCIVA);
                lstValores1.Insert(4, administracion);//Codigo del rubro
                lstValores1.Insert(5, valorCobroAdicionalSIVA);
                lstValores1.Insert(6, valorCobroAdicionalCIVA);
                lstValores1.Insert(7, valorIva);
                return lstValores1;
            }
            else
            {
                List<decimal> lstValores = new List<decimal>();
                lstValores.Insert(0, valorPlanSIVA);
                lstValores.Insert(1, valorPlanCIVA);
                lstValores.Insert(2, valorAdministracionSIVA);
                lstValores.Insert(3, valorAdministracionCIVA);
                lstValores.Insert(4, administracion);//Codigo del rubro
                lstValores.Insert(5, valorCobroAdicionalSIVA);
                lstValores.Insert(6, valorCobroAdicionalCIVA);
                lstValores.Insert(7, valorIva);
                return lstValores;
            }
        }
    }
}
