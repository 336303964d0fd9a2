/*
 * Builds the line items and payment rows of one invoice, identified by tenant code, invoice
 * number, resolution id and branch. listadatosFacturaDet first asks PlanesUsuarioBll for detail
 * lines through DetalleFacturaNuevo2023. Only when that returns nothing does it fall back to two
 * DataTable queries: a per-charge table, whose running base and tax sums are then subtracted from
 * the rows of a plan table. Tax handling in the fallback depends on the gim_dian settings returned
 * by dian(false). GetPlanByNumFacturaDian and listarPlaUsuarioEmpresa read gim_planes_usuario
 * directly by the same invoice keys, listadatosFacturaDetForm maps payment-form rows, and
 * GetGim_planes_usuarioEntityToMovement copies an entity into a movement object field by field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using System.Data;
using CKEditor.NET;
using NorriVo.Core.Helpers;
using System.Web.UI.WebControls.WebParts;
using System.Web.Script.Serialization;
using ClosedXML.Excel;
using NorriVo.Core.Helpers;
using System.Net.Http;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {

        /// <summary>
        /// Returns the detail rows for one invoice, or an empty list when neither source has data.
        /// fact and iddian arrive as strings and are converted with Convert.ToInt32, so non-numeric
        /// text throws FormatException before any query runs. Rows from the newer source are marked
        /// with bitNuevoDetalle = true and keep their stored amounts. Rows from the fallback source
        /// are marked false and have base, tax and total recomputed.
        /// </summary>
        private static List<DatosFacturaDet> listadatosFacturaDet(int cdgimnasio, string fact, string iddian, int idsucursal)
        {
            int facturaint = Convert.ToInt32(fact);            
            int iddianint = Convert.ToInt32(iddian);
            List<DatosFacturaDet> listDatosFacturaDet = new List<DatosFacturaDet>();
            PlanesUsuarioBll objplanusuariobll = new PlanesUsuarioBll(cdgimnasio);
            List<gim_planes_usuario_Detalle> listLineasCompra = new List<gim_planes_usuario_Detalle>();

            // The newer line source is always queried first, and its result decides which of the
            // two branches below builds the list.
            listLineasCompra = objplanusuariobll.DetalleFacturaNuevo2023(cdgimnasio, facturaint, iddianint, idsucursal);
            // A null or empty result sends the call into the fallback path. The else-if further
            // down can therefore only be reached with at least one line.
            if (listLineasCompra == null || listLineasCompra.Count == 0)
            {
                PlanesBll objplanesbll = new PlanesBll(cdgimnasio);
                DataTable dtbldatosfacturadetalle = new DataTable();


                // The fallback reads two tables for the same invoice keys. The first is processed
                // fully before the second, because the second depends on the first's running sums.
                dtbldatosfacturadetalle = objplanusuariobll.consultaFacturaDet(cdgimnasio, facturaint, iddianint, idsucursal);
                DataTable dtbldatosfacturadetallePlan3 = new DataTable();
                dtbldatosfacturadetallePlan3 = objplanusuariobll.consultaFacturaDetPlan3(cdgimnasio, facturaint, iddianint, idsucursal);



                gim_dian objDian = new gim_dian();
                // The resolution settings may be null. Every branch below checks for that and then
                // uses a zero or computed rate instead of dia_iva_por and dia_iva_incluido.
                objDian = dian(false);
                bool resIncluido = false;
                if (objDian != null)
                {
                    resIncluido = objDian.dia_iva_incluido;
                }

                // Running totals of the base and tax of every row in the first table. The
                // plan-table loop subtracts them from its own stored amounts, so both loops must
                // run in this order.
                double prevSUm = 0;
                double prevSUmIva = 0;

                if (dtbldatosfacturadetalle.Rows.Count > 0)
                {

                    for (int i = 0; i < dtbldatosfacturadetalle.Rows.Count; i++)
                    {
                        DatosFacturaDet objraiz = new DatosFacturaDet();
                        objraiz.id = dtbldatosfacturadetalle.Rows[i]["id"].ToString();
                        objraiz.detalle = dtbldatosfacturadetalle.Rows[i]["detalle"].ToString();
                        double dblporcentajeIva = 0;
                        double dblvaloruni = 0;
                        double dblvalortotal = 0;
                        double dblvaloriva = 0;

                        // A row's own poriva wins unless it is the exact text "0" or empty. In
                        // that case the resolution's default rate is used, or 0 when no resolution
                        // was found. The comparison is on text, so a value such as "0.00" is not
                        // caught here and is parsed as rate 0.
                        if (dtbldatosfacturadetalle.Rows[i]["poriva"].ToString() != "0" && dtbldatosfacturadetalle.Rows[i]["poriva"].ToString() != "")
                        {
                            objraiz.poriva = dtbldatosfacturadetalle.Rows[i]["poriva"].ToString();
                            dblporcentajeIva = Convert.ToDouble(dtbldatosfacturadetalle.Rows[i]["poriva"].ToString());
                        }
                        else
                        {
                            if (objDian != null)
                            {
                                objraiz.poriva = objDian.dia_iva_por.ToString();
                                dblporcentajeIva = Convert.ToDouble(objDian.dia_iva_por.ToString());
                            }
                            else
                            {
                                objraiz.poriva = "0";
                                dblporcentajeIva = 0;
                            }
                        }
                        if (objDian != null)
                        {
                            // When the resolution says prices include tax, the stored unit value
                            // and tax are rounded to whole units, for example 84033.6 becomes
                            // 84034. The stored total is kept unrounded.
                            if (objDian.dia_iva_incluido)
                            {
                                double valort = Convert.ToDouble(dtbldatosfacturadetalle.Rows[i]["valortotal"].ToString());
                                double cant = Convert.ToDouble(dtbldatosfacturadetalle.Rows[i]["cantidad"].ToString());
                                dblvaloruni = Math.Round(Convert.ToDouble(dtbldatosfacturadetalle.Rows[i]["valoruni"].ToString()),0);
                                dblvaloriva = Math.Round(Convert.ToDouble(dtbldatosfacturadetalle.Rows[i]["valoriva"].ToString()),0);
                                dblvalortotal = valort;
                            }
                            else
                            {
                                // When tax is not included, the stored unit value, tax and total
                                // are each rounded to two decimals.
                                double valort = Convert.ToDouble(dtbldatosfacturadetalle.Rows[i]["valortotal"].ToString());
                                double cant = Convert.ToDouble(dtbldatosfacturadetalle.Rows[i]["cantidad"].ToString());

                                dblvaloruni = Math.Round(Convert.ToDouble(dtbldatosfacturadetalle.Rows[i]["valoruni"].ToString()), 2);
                                dblvaloriva = Math.Round(Convert.ToDouble(dtbldatosfacturadetalle.Rows[i]["valoriva"].ToString()), 2);
                                dblvalortotal = Math.Round(valort, 2);
                            }
                        }
                        else
                        {
                            // Without resolution settings, the line base is computed as valortotal
                            // times cantidad and the tax is added on top. For example, 50000 × 2 =
                            // 100000 base, at 19 % that is 19000 tax, giving a total of 119000.
                            // Here valoruni holds the whole line base, not a per-unit price.
                            double valort = Convert.ToDouble(dtbldatosfacturadetalle.Rows[i]["valortotal"].ToString());
                            double cant = Convert.ToDouble(dtbldatosfacturadetalle.Rows[i]["cantidad"].ToString());
                            dblvaloruni = Convert.ToDouble(valort * cant);
                            dblvaloriva = Convert.ToDouble(valort * cant) * (dblporcentajeIva / 100);
                            dblvalortotal = Math.Round(dblvaloruni + dblvaloriva, 2);
                        }

                        // These sums are taken after this row's branch, so they hold the rounded
                        // or computed values rather than the raw table values.
                        prevSUm = prevSUm + dblvaloruni;
                        prevSUmIva = prevSUmIva + dblvaloriva;

                        objraiz.tipo = dtbldatosfacturadetalle.Rows[i]["tipo"].ToString();
                        objraiz.valoriva = dblvaloriva.ToString();
                        objraiz.valortotal = dblvalortotal.ToString();
                        objraiz.valoruni = dblvaloruni.ToString();
                        objraiz.cantidad = dtbldatosfacturadetalle.Rows[i]["cantidad"].ToString();
                        // False marks the row as coming from the fallback tables rather than the
                        // newer line source.
                        objraiz.bitNuevoDetalle = false;
                        listDatosFacturaDet.Add(objraiz);

                    }

                }


                if (dtbldatosfacturadetallePlan3.Rows.Count > 0)
                {
                    // Only the first plan row that passes the "999" filter gets the full
                    // recalculation below. Later plan rows use plain subtraction of the running
                    // sums.
                    bool primeravuelta = true;
                    for (int i = 0; i < dtbldatosfacturadetallePlan3.Rows.Count; i++)
                    {
                        // Rows whose id is the text "999" are skipped entirely: no list entry and
                        // no package lookup.
                        if (dtbldatosfacturadetallePlan3.Rows[i]["id"].ToString() != "999" )
                        {
                            DatosFacturaDet obj = new DatosFacturaDet();
                            obj.id = dtbldatosfacturadetallePlan3.Rows[i]["id"].ToString();
                            obj.detalle = dtbldatosfacturadetallePlan3.Rows[i]["detalle"].ToString();
                            obj.poriva = dtbldatosfacturadetallePlan3.Rows[i]["poriva"].ToString();
                            obj.tipo = dtbldatosfacturadetallePlan3.Rows[i]["tipo"].ToString();
                            double dblporcentajeiva = 0;


                            double dblvaloruni = 0;
                            double dblvaloriva = 0;
                            double dblvalortotal = 0;

                            // Same rate choice as in the first loop. The chosen rate is kept in
                            // dblporcentajeiva, which the first-row recalculation falls back on
                            // when the stored base is zero.
                            if (dtbldatosfacturadetallePlan3.Rows[i]["poriva"].ToString() != "0" && dtbldatosfacturadetallePlan3.Rows[i]["poriva"].ToString() != "")
                            {
                                obj.poriva = dtbldatosfacturadetallePlan3.Rows[i]["poriva"].ToString();
                                dblporcentajeiva = Convert.ToDouble(dtbldatosfacturadetallePlan3.Rows[i]["poriva"].ToString());
                            }
                            else
                            {
                                if (objDian != null)
                                {
                                    obj.poriva = objDian.dia_iva_por.ToString();
                                    dblporcentajeiva = Convert.ToDouble(objDian.dia_iva_por.ToString());
                                }
                                else
                                {
                                    obj.poriva = "0";
                                    dblporcentajeiva = 0;
                                }
                            }

                            if(objDian != null)
                            {
                                if (objDian.dia_iva_incluido)
                                {

                                    if(dtbldatosfacturadetalle.Rows.Count == 0  )
                                    {
                                        gim_planes_usuario objPlanSusuario = new gim_planes_usuario();
                                        PlanesUsuarioBll objbllPlanUsuario = new PlanesUsuarioBll(cdgimnasio);
                                        objPlanSusuario = GetPlanByNumFacturaDian(facturaint, cdgimnasio, iddianint, idsucursal);
                                        if (objPlanSusuario != null)
                                        {
                                            double valorTmp = Convert.ToDouble(dtbldatosfacturadetallePlan3.Rows[i]["valoruni"].ToString());
                                            double valorCantidad = Convert.ToDouble(dtbldatosfacturadetallePlan3.Rows[i]["cantidad"].ToString());
                                            valorTmp = Convert.ToDouble(objPlanSusuario.plusu_valor);
                                            dblvaloruni = Math.Round(Convert.ToDouble(objPlanSusuario.plusu_valor), 2);
                                            dblvaloriva = Math.Round(Convert.ToDouble(objPlanSusuario.plusu_valor_iva), 2);
                                            dblvalortotal = Math.Round(Convert.ToDouble(objPlanSusuario.plusu_valor) + Convert.ToDouble(objPlanSusuario.plusu_valor_iva), 2);
                                        }
                                    }
                                    else
                                    {
                                        double valorTmp = Convert.ToDouble(dtbldatosfacturadetallePlan3.Rows[i]["valoruni"].ToString());
                                        double valorCantidad = Convert.ToDouble(dtbldatosfacturadetallePlan3.Rows[i]["cantidad"].ToString());
                                        valorTmp = valorTmp - prevSUm;
                                        dblvaloruni = Convert.ToDouble(valorTmp) / ((dblporcentajeiva / 100) + 1);
                                        dblvaloriva = Convert.ToDouble(valorTmp) - dblvaloruni;
                                        dblvalortotal = Convert.ToDouble(valorTmp);

                                    }

                                
                                }
                                else
                                {
                                    double valorTmp = Convert.ToDouble(dtbldatosfacturadetallePlan3.Rows[i]["valoruni"].ToString());
                                    double valorCantidad = Convert.ToDouble(dtbldatosfacturadetallePlan3.Rows[i]["cantidad"].ToString());

                                    valorTmp = valorTmp - prevSUm;

                                    dblvaloruni = Convert.ToDouble(valorTmp);
                                    dblvaloriva = Convert.ToDouble(valorTmp) * (dblporcentajeiva / 100);
                                    dblvalortotal = dblvaloruni + dblvaloriva;
                                }
                               
                            }
                            else
                            {
                                double valorTmp = Convert.ToDouble(dtbldatosfacturadetallePlan3.Rows[i]["valoruni"].ToString());
                                double valorCantidad = Convert.ToDouble(dtbldatosfacturadetallePlan3.Rows[i]["cantidad"].ToString());
                                valorTmp = Math.Round(valorTmp - prevSUm, 2);
                                dblvaloruni = Convert.ToDouble(valorTmp * valorCantidad);
                                dblvaloriva = Convert.ToDouble(valorTmp * valorCantidad) * (dblporcentajeiva / 100);
                                dblvalortotal = dblvaloruni + dblvaloriva;
                            }

                            double dblvalorunitmp = Convert.ToDouble(dtbldatosfacturadetallePlan3.Rows[i]["valoruni"].ToString());
                            double dblvalorivatmp = Convert.ToDouble(dtbldatosfacturadetallePlan3.Rows[i]["valoriva"].ToString());
                            double dblvalortotaltmp = Convert.ToDouble(dtbldatosfacturadetallePlan3.Rows[i]["valortotal"].ToString());
                            double dblvalorTotaloriginal = Convert.ToDouble(dtbldatosfacturadetallePlan3.Rows[i]["valorTotaloriginal"].ToString());
                            double dblvalorDescuentoplan = Convert.ToDouble(dtbldatosfacturadetallePlan3.Rows[i]["plusu_descuento"].ToString());
                            double dblporcetajeDescuentoplan = Convert.ToDouble(dtbldatosfacturadetallePlan3.Rows[i]["discountPercent"].ToString());
                            obj.tipo = dtbldatosfacturadetallePlan3.Rows[i]["tipo"].ToString();

                            obj.cantidad = Convert.ToDouble(dtbldatosfacturadetallePlan3.Rows[i]["cantidad"].ToString()).ToString();
                            obj.valortotal = (dblvalorTotaloriginal - prevSUm - prevSUmIva).ToString();
                            if(primeravuelta)
                            {
                                // The gross amount adds the plan discount back to base plus tax,
                                // then removes what the first table already billed. For example,
                                // base 100000, discount 10000, tax 19000, prevSUm 20000 and
                                // prevSUmIva 3800 give 105200.
                                double valorTotil = dblvalorunitmp + dblvalorDescuentoplan + dblvalorivatmp - prevSUm - prevSUmIva;
                                // The effective rate is derived from the stored tax and base, for
                                // example 19000 / 100000 × 100 = 19. A zero base would divide by
                                // zero, so the previously chosen rate is used instead.
                                double porcentajeiva = dblvalorunitmp != 0 ? dblvalorivatmp / dblvalorunitmp * 100 : dblporcentajeiva;
                                double cantidad = Convert.ToDouble(dtbldatosfacturadetallePlan3.Rows[i]["cantidad"].ToString());
                                // This is the per-unit base without tax. Continuing the example
                                // with cantidad 1: 105200 / 1 / 1.19 ≈ 88403.36. A cantidad of 0
                                // gives Infinity or NaN text rather than an exception, because the
                                // arithmetic is in double.
                                var valoruni = valorTotil / cantidad / (1 + porcentajeiva / 100);
                                // The stored tax is grossed up for the discount percentage before
                                // the earlier tax is removed. With discountPercent 10: 19000 × 100
                                // / 90 ≈ 21111.11, minus 3800 gives 17311.11 per unit at cantidad
                                // 1. A discountPercent of 100 divides by zero and gives Infinity.
                                var valoriva =((dblvalorivatmp * 100) / (100 - dblporcetajeDescuentoplan) - prevSUmIva) / cantidad;
                                obj.valoruni = valoruni.ToString();
                                obj.valoriva = valoriva.ToString();
                                // The first row's total is the gross amount from above, not the
                                // stored valorTotaloriginal.
                                obj.valortotal = valorTotil.ToString();
                                obj.cantidad = dtbldatosfacturadetallePlan3.Rows[i]["cantidad"].ToString();
                                primeravuelta = false;
                             }
                            else
                            {
                                // For later plan rows, the same prevSUm and prevSUmIva are
                                // subtracted again from each row's stored values, not only from
                                // the first.
                                obj.valortotal = (dblvalortotaltmp - prevSUm - prevSUmIva).ToString();
                                obj.valoruni = (dblvalorunitmp - prevSUm).ToString();
                                obj.cantidad = dtbldatosfacturadetallePlan3.Rows[i]["cantidad"].ToString();
                                obj.valoriva = (dblvalorivatmp - prevSUmIva).ToString();

                            }



                            List<ePlanesPaquete> objListPackages = new List<ePlanesPaquete>();
                            // The row id must parse as an integer here, otherwise Convert.ToInt32
                            // throws. One package query runs per plan row.
                            objListPackages = objplanesbll.GetPlanPaqueteByIdwithoutAbstract(Convert.ToInt32(dtbldatosfacturadetallePlan3.Rows[i]["id"].ToString()), cdgimnasio);

                            // HavePackage is true when the lookup returns one or more packages,
                            // and false for a null or empty result.
                            obj.HavePackage = ((objListPackages != null && objListPackages.Count() > 0) ? true : false);
                            obj.bitNuevoDetalle = false;
                            listDatosFacturaDet.Add(obj);

                        }
                    }
                }

            }else if(listLineasCompra.Count > 0)
            {


                // In the newer path each stored line maps one-to-one to a result row, with no tax
                // recalculation and no running sums.
                foreach (var itemLineasCompra in listLineasCompra)
                {
                    DatosFacturaDet obj = new DatosFacturaDet();
                    obj.id = itemLineasCompra.Codigo_producto.ToString();
                    // The description is trimmed, so Descripcion must not be null.
                    obj.detalle = itemLineasCompra.Descripcion.Trim();
                    
                    obj.poriva = itemLineasCompra.porcentajeIva.ToString();
                    // A null bitEsPlan counts as false, so such lines are labelled as an
                    // additional charge.
                    obj.tipo = (itemLineasCompra.bitEsPlan.GetValueOrDefault() == true)? "Plan" : "Cobro adicional";
                    obj.cantidad = itemLineasCompra.cantidad_venta.ToString();
                    // The package lookup runs only for lines flagged as plans whose Tipo_producto
                    // is exactly "PLAN" (the comparison is case-sensitive). Other lines leave
                    // HavePackage at its default.
                    if(itemLineasCompra.bitEsPlan == true && itemLineasCompra.Tipo_producto == "PLAN")
                    {
                        PlanesBll objplanesbll = new PlanesBll(cdgimnasio);
                        List<ePlanesPaquete> objListPackages = new List<ePlanesPaquete>();
                        objListPackages = objplanesbll.GetPlanPaqueteByIdwithoutAbstract(itemLineasCompra.Codigo_producto, cdgimnasio);

                        obj.HavePackage = ((objListPackages != null && objListPackages.Count() > 0) ? true : false);
                    }
                    
                    obj.valoriva = itemLineasCompra.Iva_Venta.ToString();
                    obj.valortotal = itemLineasCompra.Total.ToString();
                    obj.valoruni = itemLineasCompra.ValorUnitario.ToString();
                    // True tells consumers that the amounts came from the newer line source
                    // unchanged.
                    obj.bitNuevoDetalle = true;
                    listDatosFacturaDet.Add(obj);
                }


             
              

            }

            return listDatosFacturaDet;
        }

        /// <summary>
        /// Returns the first plan purchase matching invoice number, resolution and branch within
        /// the tenant, or null when none matches. No ordering is applied, so if several records
        /// match, which one comes back is not defined. A CommandTimeout of 0 is what ADO.NET
        /// commands treat as no time limit.
        /// </summary>
        public static gim_planes_usuario GetPlanByNumFacturaDian(int NumeroFactura, int cdgimnasio, int resolucion, int sucursal)
        {
            using (var context = new AbstractEntityDataContext(cdgimnasio))
            {
                context.CommandTimeout = 0;
                return context.gim_planes_usuario.FirstOrDefault(p => p.plusu_numero_fact == NumeroFactura && p.cdgimnasio == cdgimnasio && p.plusu_fkdia_codigo==resolucion && p.plusu_sucursal == sucursal);
            }
        }

        /// <summary>
        /// Joins plan purchases to clients by identification number within the same tenant, and
        /// copies address, phone and company from the first match onto the passed object. The same
        /// instance is returned, mutated in place. When nothing matches it comes back unchanged.
        /// fact and iddian must be integer text for int.Parse.
        /// </summary>
        private static DatosFacturaDetformDatosFactura listarPlaUsuarioEmpresa(int cdgimnasio, string fact, string iddian, int idsucursal, DatosFacturaDetformDatosFactura objtmpDatosDetalle)
        {
           
            using (var context = new AbstractEntityDataContext(cdgimnasio))
            {
                context.CommandTimeout = 0;
                var result1 = (
                              from UP in context.gim_planes_usuario
                              join cliente in context.gim_clientes
                              on UP.plusu_identifi_cliente equals cliente.cli_identifi

                              where  UP.cdgimnasio == cdgimnasio
                                   && cliente.cdgimnasio == cdgimnasio
                                   && UP.plusu_numero_fact == int.Parse(fact)
                                   && UP.plusu_fkdia_codigo == int.Parse(iddian)
                                   && UP.plusu_sucursal == idsucursal
                              select new
                              {
                                  direccion = cliente.cli_direccio,
                                  tel = cliente.cli_telefono,
                                  empresa = UP.plusu_empresasclientes
                              }).ToList();
                // Only the first joined row is used. If the query returns several rows for the
                // same invoice, the remaining rows are ignored.
                if (result1.Count > 0)
                {
             
                    objtmpDatosDetalle.cli_direccion = result1[0].direccion;
                    objtmpDatosDetalle.cli_telefono = result1[0].tel;
                    objtmpDatosDetalle.idEmpresa = result1[0].empresa;
                }
            }

            return objtmpDatosDetalle;
        }

        /// <summary>
        /// Maps each row of the payment-form query to a DatosFacturaDetform, copying every listed
        /// column as text without parsing. An invoice with no rows yields an empty list. fact and
        /// iddian must be integer text, otherwise Convert.ToInt32 throws before the query runs.
        /// </summary>
        private static List<DatosFacturaDetform> listadatosFacturaDetForm(int cdgimnasio, string fact, string iddian, int idsucursal)
        {
            int facturaint = Convert.ToInt32(fact);
            int iddianint = Convert.ToInt32(iddian);
            List<DatosFacturaDetform> listDatosFacturaDet = new List<DatosFacturaDetform>();
            PlanesUsuarioBll objplanusuariobll = new PlanesUsuarioBll(cdgimnasio);
            DataTable dtbldatosfacturadetalle = new DataTable();

            // The query result replaces the empty table created above. The loop that follows
            // relies on the result having the columns it reads by name.
            dtbldatosfacturadetalle = objplanusuariobll.consultaFacturaDetForm(cdgimnasio, facturaint, iddianint, idsucursal);

            if (dtbldatosfacturadetalle.Rows.Count > 0)
            {

                for (int i = 0; i < dtbldatosfacturadetalle.Rows.Count; i++)
                {
                    DatosFacturaDetform obj = new DatosFacturaDetform();
                    obj.id = dtbldatosfacturadetalle.Rows[i]["id"].ToString();
                    obj.detalle = dtbldatosfacturadetalle.Rows[i]["detalle"].ToString();
                    obj.comprobante = dtbldatosfacturadetalle.Rows[i]["comprobante"].ToString();
                    obj.valor = dtbldatosfacturadetalle.Rows[i]["valor"].ToString();
                    obj.lote = dtbldatosfacturadetalle.Rows[i]["lote"].ToString();
                    obj.Codigo_del_banco = dtbldatosfacturadetalle.Rows[i]["Codigo_del_banco"].ToString();
                    obj.Nombre_del_banco = dtbldatosfacturadetalle.Rows[i]["Nombre_del_banco"].ToString();
                    obj.Detalle = dtbldatosfacturadetalle.Rows[i]["Detalle"].ToString();
                    obj.Numero_del_cheque = dtbldatosfacturadetalle.Rows[i]["Numero_del_cheque"].ToString();
                    listDatosFacturaDet.Add(obj);
                }

            }

            return listDatosFacturaDet;
        }
        /// <summary>
        /// Copies the listed gim_planes_usuario fields one by one into a new ePlanUsuarioMovements
        /// and returns it. Any field not listed here keeps its default in the result, so a field
        /// added to both types must also be added here. A null argument throws
        /// NullReferenceException on the first read.
        /// </summary>
        public static ePlanUsuarioMovements GetGim_planes_usuarioEntityToMovement(gim_planes_usuario gim_planes_usuarioEntity)
        {
            ePlanUsuarioMovements gim_planes_usuarioMovement = new ePlanUsuarioMovements();
            gim_planes_usuarioMovement.cdplusu = gim_planes_usuarioEntity.cdplusu;
            gim_planes_usuarioMovement.cdgimnasio = gim_planes_usuarioEntity.cdgimnasio;
            gim_planes_usuarioMovement.plusu_numero_fact = gim_planes_usuarioEntity.plusu_numero_fact;
            gim_planes_usuarioMovement.plusu_fecha_compra = gim_planes_usuarioEntity.plusu_fecha_compra;
            gim_planes_usuarioMovement.plusu_identifi_cliente = gim_planes_usuarioEntity.plusu_identifi_cliente;
            gim_planes_usuarioMovement.plusu_codigo_plan = gim_planes_usuarioEntity.plusu_codigo_plan;
            gim_planes_usuarioMovement.plusu_tiq_disponible = gim_planes_usuarioEntity.plusu_tiq_disponible;
            gim_planes_usuarioMovement.plusu_fecha_vcto = gim_planes_usuarioEntity.plusu_fecha_vcto;
            gim_planes_usuarioMovement.plusu_descuento = gim_planes_usuarioEntity.plusu_descuento;
            gim_planes_usuarioMovement.plusu_identifi_desc = gim_planes_usuarioEntity.plusu_identifi_desc;
            gim_planes_usuarioMovement.plusu_usuario = gim_planes_usuarioEntity.plusu_usuario;
            gim_planes_usuarioMovement.plusu_est_impreso = gim_planes_usuarioEntity.plusu_est_impreso;
            gim_planes_usuarioMovement.plusu_est_copia = gim_planes_usuarioEntity.plusu_est_copia;
            gim_planes_usuarioMovement.plusu_est_anulada = gim_planes_usuarioEntity.plusu_est_anulada;
            gim_planes_usuarioMovement.plusu_descripc_anulada = gim_planes_usuarioEntity.plusu_descripc_anulada;
            gim_planes_usuarioMovement.plusu_fecha_anulada = gim_planes_usuarioEntity.plusu_fecha_anulada;
            gim_planes_usuarioMovement.plusu_usuario_anula = gim_planes_usuarioEntity.plusu_usuario_anula;
            gim_planes_usuarioMovement.plusu_avisado = gim_planes_usuarioEntity.plusu_avisado;
            gim_planes_usuarioMovement.plusu_valor = gim_planes_usuarioEntity.plusu_valor;
            gim_planes_usuarioMovement.plusu_forma_pago = gim_planes_usuarioEntity.plusu_forma_pago;
            gim_planes_usuarioMovement.plusu_identifi_beca = gim_planes_usuarioEntity.plusu_identifi_beca;
            gim_planes_usuarioMovement.plusu_sucursal = gim_planes_usuarioEntity.plusu_sucursal;
            gim_planes_usuarioMovement.plusu_nueva_factura = gim_planes_usuarioEntity.plusu_nueva_factura;
            gim_planes_usuarioMovement.plusu_valor_iva = gim_planes_usuarioEntity.plusu_valor_iva;
            gim_planes_usuarioMovement.plusu_fecha_inicio = gim_planes_usuarioEntity.plusu_fecha_inicio;
            gim_planes_usuarioMovement.plusu_Cantidad = gim_planes_usuarioEntity.plusu_Cantidad;
            gim_planes_usuarioMovement.plusu_dias_congelados = gim_planes_usuarioEntity.plusu_dias_congelados;
            gim_planes_usuarioMovement.plusu_motivo_descuento = gim_planes_usuarioEntity.plusu_motivo_descuento;
            gim_planes_usuarioMovement.plusu_modificado = gim_planes_usuarioEntity.plusu_modificado;
            gim_planes_usuarioMovement.plusu_sede = gim_planes_usuarioEntity.plusu_sede;
            gim_planes_usuarioMovement.plusu_numero_fact_titular = gim_planes_usuarioEntity.plusu_numero_fact_titular;
            gim_planes_usuarioMovement.plusu_intcantidadtotaltiquetes = gim_planes_usuarioEntity.plusu_intcantidadtotaltiquetes;
            gim_planes_usuarioMovement.plusu_bitEsConvenio = gim_planes_usuarioEntity.plusu_bitEsConvenio;
            gim_planes_usuarioMovement.plusu_bitCambioPlan = gim_planes_usuarioEntity.plusu_bitCambioPlan;
            gim_planes_usuarioMovement.plusu_intturno = gim_planes_usuarioEntity.plusu_intturno;
            gim_planes_usuarioMovement.bool_modificado_replica = gim_planes_usuarioEntity.bool_modificado_replica;
            gim_planes_usuarioMovement.plusu_puntosdisponibles = gim_planes_usuarioEntity.plusu_puntosdisponibles;
            gim_planes_usuarioMovement.plusu_com_numero = gim_planes_usuarioEntity.plusu_com_numero;
            gim_planes_usuarioMovement.plusu_empresasclientes = gim_planes_usuarioEntity.plusu_empresasclientes;
            gim_planes_usuarioMovement.plusu_comercial = gim_planes_usuarioEntity.plusu_comercial;
            gim_planes_usuarioMovement.plusu_strAutorizacion = gim_planes_usuarioEntity.plusu_strAutorizacion;
            gim_planes_usuarioMovement.plusu_bitBolsaDinero = gim_planes_usuarioEntity.plusu_bitBolsaDinero;
            gim_planes_usuarioMovement.plusu_bitAbonado = gim_planes_usuarioEntity.plusu_bitAbonado;
            gim_planes_usuarioMovement.plusu_bitregistroonline = gim_planes_usuarioEntity.plusu_bitregistroonline;
            gim_planes_usuarioMovement.plusu_fecha_autoriza = gim_planes_usuarioEntity.plusu_fecha_autoriza;
            gim_planes_usuarioMovement.plusu_emp_autoriza = gim_planes_usuarioEntity.plusu_emp_autoriza;
            gim_planes_usuarioMovement.plusu_intfkSucursalPlan = gim_planes_usuarioEntity.plusu_intfkSucursalPlan;
            gim_planes_usuarioMovement.plusu_fkdia_codigo = gim_planes_usuarioEntity.plusu_fkdia_codigo;
            gim_planes_usuarioMovement.bits_replica = gim_planes_usuarioEntity.bits_replica;
            gim_planes_usuarioMovement.plusu_strAcudiente = gim_planes_usuarioEntity.plusu_strAcudiente;
            gim_planes_usuarioMovement.plusu_bitFirstInvoiceTerm = gim_planes_usuarioEntity.plusu_bitFirstInvoiceTerm;
            gim_planes_usuarioMovement.plusu_bitUsedByMembership = gim_planes_usuarioEntity.plusu_bitUsedByMembership;
            gim_planes_usuarioMovement.bitfechaini = gim_planes_usuarioEntity.bitfechaini;
            gim_planes_usuarioMovement.bitfechaven = gim_planes_usuarioEntity.bitfechaven;
            gim_planes_usuarioMovement.plusu_TipoAnulacion = gim_planes_usuarioEntity.plusu_TipoAnulacion;
            gim_planes_usuarioMovement.bitweb = gim_planes_usuarioEntity.bitweb;
            gim_planes_usuarioMovement.TechnologicalSupplierID = gim_planes_usuarioEntity.TechnologicalSupplierID;
            gim_planes_usuarioMovement.DocumentID = gim_planes_usuarioEntity.DocumentID;
            gim_planes_usuarioMovement.isElectronicInvoicing = gim_planes_usuarioEntity.isElectronicInvoicing;
            gim_planes_usuarioMovement.CUFE = gim_planes_usuarioEntity.CUFE;
            return gim_planes_usuarioMovement;
        }

    }
}
