/*
 * Records an abonado plan sale sent as a JSON array and returns the stored invoice number as text.
 * It follows the same path as the courtesy sale: session check, plan lookup for the ticket count,
 * filling a gim_planes_usuario_especiales record, inserting it through PlanesUsuarioEspecialBll,
 * then one detail row per product with inventory updates. Unlike that path, the record is flagged
 * as abonado, can be paid from a money pool whose balance is checked first, takes its dates as
 * sent, and creates no login users. Extra charges raise their sold count only when the remaining
 * stock covers the quantity.
 */
#region

using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Newtonsoft.Json;

#endregion

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Abonados : Page
    {
        #region Profile

        /// <summary>
        /// Page method called from script; only element 0 of the JSON array is used, and failures
        /// are returned to the caller as exception messages.
        /// </summary>
        [WebMethod]
        public static string guardarAbonado(string Jsondato)
        {
            var obj = new ObjSession();
            obj = (ObjSession) HttpContext.Current.Session["Empleado"];
            // An expired session aborts before any database access with the "DeadSession" message.
            if (obj == null) throw new Exception("DeadSession");

            var empresabll = new PlanesUsuarioEspecialBll(obj.cdgimnasio);
            var empresa = new gim_planes_usuario_especiales();
            dynamic valores = JsonConvert.DeserializeObject(Jsondato);
            int idplan = Convert.ToInt32(valores[0].idPlan);
            var valorPlanMulta = 0;

            var planbll = new PlanesBll(obj.cdgimnasio);
            var planinfo = new gim_planes();
            planinfo = planbll.GetPlanByIdPlan(idplan, obj.cdgimnasio);

            // valorPlanMulta receives the ticket count: pla_cantidad for type "M" with monthly
            // kind "D" and for type "T", 0 for monthly kind "M" and for other types. .Value throws
            // when pla_cantidad is null in the cases that read it.
            if (planinfo.pla_tipo == "M")
            {
                if (planinfo.pla_tipoMensualidad == "D")
                    valorPlanMulta = planinfo.pla_cantidad.Value;
                if (planinfo.pla_tipoMensualidad == "M")
                    valorPlanMulta = 0;
            }
            else if (planinfo.pla_tipo == "T")
            {
                valorPlanMulta = planinfo.pla_cantidad.Value;
            }

            var idSucursalPlan = 0;
            // A plan branch that cannot be converted, such as non-numeric text, falls back to the
            // session branch instead of failing the sale.
            try
            {
                idSucursalPlan = Convert.ToInt32(valores[0].idSucursalPlan);
            }
            catch (Exception)
            {
                idSucursalPlan = obj.IdSucursal;
            }

            empresa.plusu_fecha_compra = DateTime.Now;
            empresa.plusu_identifi_cliente = valores[0].identificacion;
            empresa.plusu_codigo_plan = valores[0].idPlan;
            empresa.plusu_tiq_disponible = valorPlanMulta;
            // Start and expiry are taken from the request as given; there is no clamping to today
            // and no special plan code here.
            empresa.plusu_fecha_vcto = Convert.ToDateTime(valores[0].fechaFinal.Value);
            empresa.plusu_descripc_anulada = valores[0].observaciones;
            empresa.plusu_fecha_inicio = Convert.ToDateTime(valores[0].fechaInicio.Value);
            empresa.numero_Cambio = 0;
            empresa.plusu_descuento = 0;
            empresa.plusu_usuario = obj.IdentificacionUsuario;
            empresa.plusu_est_impreso = false;
            empresa.plusu_est_copia = false;
            empresa.plusu_est_anulada = false;
            empresa.plusu_avisado = false;
            empresa.plusu_valor = valores[0].subTotal;
            empresa.plusu_sucursal = obj.IdSucursal;
            empresa.plusu_valor_iva = valores[0].iva;

            // The explicit int cast makes a non-numeric cantidad fail at this line.
            empresa.plusu_cantidad = (int) valores[0].cantidad;
            empresa.plusu_dias_congelados = 0;
            empresa.plusu_modificado = 1;
            // The sede is stored as 0 here, not as the session branch.
            empresa.plusu_sede = 0;
            // pla_can_tiq_spi.Value throws when the plan has no value stored there.
            empresa.plusu_intcantidadtotaltiquetes = planinfo.pla_can_tiq_spi.Value;
            empresa.plusu_intfkSucursalPlan = idSucursalPlan;
            empresa.plusu_fkdia_codigo = 0;
            empresa.plusu_bitAbonado = true;
            // bolsaDinero from the request decides whether the sale is paid from a money pool tied
            // to an earlier invoice.
            empresa.plusu_bitBolsaDinero = valores[0].bolsaDinero;
            empresa.plusu_empresasclientes = "";
            var resultado = "";
            if (empresa.plusu_bitBolsaDinero == true)
            {
                // The pool is identified by the invoice index idFactura and the resolution numRes,
                // which are also stored on the record as titular invoice and DIAN code.
                int codFact = Convert.ToInt32(valores[0].idFactura.Value);
                int codigoDian = Convert.ToInt32(valores[0].numRes.Value);
                empresa.plusu_numero_fact_titular = codFact;
                empresa.plusu_fkdia_codigo = codigoDian;
                var tableInformacionComercial = new DataTable();
                var planesUsuarioBll = new PlanesUsuarioBll(obj.cdgimnasio);
                tableInformacionComercial =
                    planesUsuarioBll.obtenerValoresBolsaDinero(obj.cdgimnasio, codFact, codigoDian);
                // The plan total is subTotal plus iva and must not exceed valorAbonados in the
                // first returned row. Example: 100000 plus 19000 is 119000; against a balance of
                // 100000 the sale is refused. An empty result table fails on Rows[0].
                double valorPlanCobro = valores[0].subTotal + valores[0].iva;
                var valorBolsa = Convert.ToDouble(tableInformacionComercial.Rows[0]["valorAbonados"]);
                if (valorPlanCobro > valorBolsa)
                    throw new Exception("El valor del plan excede el saldo que tiene disponible. ");
            }
            else
            {
                empresa.plusu_numero_fact_titular = 0;
                empresa.plusu_fkdia_codigo = 0;
                //Indica si el abonado esta pagado por un comercial
                empresa.plusu_empresasclientes = valores[0].nitEmpresa;
            }

            empresa.plusu_comercial = valores[0].idcomercial;
            empresa.plusu_strAutorizacion = "";
            empresa.bool_modificado_replica = true;
            empresa.plusu_puntosdisponibles = 0;
            empresa.cdgimnasio = obj.cdgimnasio;
            resultado = "";
            // When the insert reports false, no detail is written and a generic exception is
            // thrown.
            if (empresabll.InsertPlanUsuarioEsp2(empresa))
            {
                // The returned number is read from plusu_numero_fact after the insert, since this
                // method never assigns it; it is also the Numero_Cortesia_Abonado of every detail
                // row.
                resultado = empresa.plusu_numero_fact.ToString();
                ////guardar detalle
                if (valores[0].DetalleProductos.Count > 0)
                    for (var i = 0; i < valores[0].DetalleProductos.Count; i++)
                    {
                        string c = valores[0].DetalleProductos[i].codigo.Value.ToString().Trim();
                        // Every "P" is removed from the product code, so "P12" becomes "12", which
                        // must then parse as an integer.
                        var indPro = c.Replace("P", "");
                        var mp = obj.cdgimnasio;
                        string tipoProducto = valores[0].DetalleProductos[i].tipoProducto.Value.ToString().Trim();

                        string ci = valores[0].DetalleProductos[i].valorUnitario.Value.ToString().Trim();
                        string iv = valores[0].DetalleProductos[i].iva.Value.ToString().Trim();
                        string ca = valores[0].DetalleProductos[i].Cantidad.Value.ToString().Trim();

                        string pt = valores[0].DetalleProductos[i].Total.Value.ToString().Trim();
                        string ip = valores[0].DetalleProductos[i].porcentajeIva.Value.ToString().Trim();


                        var cI = new gim_cobros_adicionales();
                        var cck = new CobrosAdicionalesBll(obj.cdgimnasio);
                        var ctInicial = 0;
                        var ctVendidos = 0;
                        var ctFinal = 0;
                        var guardar = true;
                        if (guardar == true)
                        {
                            var cf = new CobroFacturaEspeciales(mp);
                            var f = new gim_planes_usuario_especiales_Detalle();

                            f.Numero_Cortesia_Abonado = Convert.ToInt32(resultado);
                            f.Total = Convert.ToDouble(pt);
                            // Type text containing "Plan" is stored as "PLAN" and skips inventory;
                            // anything else is an extra charge.
                            f.Tipo_producto = (tipoProducto.Contains("Plan")) ? "PLAN" : "COBRO ADICIONAL";
                            f.Codigo_producto = Convert.ToInt32(indPro);
                            f.ValorUnitario = Convert.ToDouble(ci);
                            f.Iva_Venta = Convert.ToDouble(iv);
                            f.cantidad_venta = Convert.ToInt32(ca);
                            f.intSucursal = obj.IdSucursal;
                            // Detail rows carry the header's DIAN code, which is the pool
                            // resolution for money-pool sales and 0 otherwise.
                            f.intCodigo_DIAN = empresa.plusu_fkdia_codigo == null ? 0 : empresa.plusu_fkdia_codigo.Value;
                            f.bits_replica = "1111111111111111111111111111";
                            f.cdgimnasio = mp;
                            // An empty IVA percentage becomes 0.
                            f.porcentajeIva = Convert.ToInt32(ip == "" ? "0" : ip);
                            try
                            {
                                // The detail row is written before any inventory change, so it is
                                // kept even when stock is short.
                                cf.InsertCobroFacturaEspeciales(f);
                                if (!tipoProducto.Contains("Plan"))
                                {
                                    cI = cck.GetCobroAdicionalByIdCobro(Convert.ToInt32(indPro), mp, obj.IdSucursal);
                                    if (cI != null)
                                    {
                                        ctInicial = cI.cant_inicial == null ? 0 : Convert.ToInt32(cI.cant_inicial);
                                        ctVendidos = cI.cant_vend == null ? 0 : Convert.ToInt32(cI.cant_vend);
                                        ctFinal = cI.cant_final == null ? 0 : Convert.ToInt32(cI.cant_final);
                                        // Stock check: sold after this sale is quantity plus
                                        // already sold, and the remainder is initial minus that.
                                        // Example: initial 10, sold 8, quantity 3 gives a
                                        // remainder of -1, so the sold count is not raised; with
                                        // quantity 2 the remainder is 0 and it is. An initial of 0
                                        // means the item is not stock-controlled.
                                        var gv = Convert.ToInt32(ca) +
                                                 ctVendidos;
                                        var inventarioRestante = ctInicial - gv;
                                        if (ctInicial > 0 && inventarioRestante >= 0)
                                        {
                                            cck.ActualizarCobroadicionalVendidos(Convert.ToInt32(indPro), mp,
                                                obj.IdSucursal, Convert.ToInt32(ca), true);
                                        }


                                        guardar = true;
                                    }
                                }
                            }
                            catch (Exception error)
                            {
                                // Any failure in the detail insert or stock update is rethrown
                                // with its text; the header and earlier detail rows stay written.
                                throw new Exception("Error, No se pudo insertar el registro " + error);
                            }
                        }
                    }
            }
            else
            {
                throw new Exception("Error, No se pudo insertar el registro");
            }

            // Returns the invoice number text read after the insert.
            return resultado;
        }
        #endregion

    }
}
