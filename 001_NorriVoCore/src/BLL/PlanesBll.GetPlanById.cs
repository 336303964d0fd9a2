/*
 * Reads gym plan data, opening a data context from instanciaOBJCn once per call and disposing it
 * when the using block ends. GetPlanById filters the plans table by gym and plan code. It copies
 * that single row into a flat ePlansComplete object, converting types and defaulting empty values.
 * It then checks the package table to tell whether the plan sits inside another plan. Two nested
 * lookups are filled while the row is projected: the plan's package list and its days without
 * validity. GetTiquetesPlan joins a subscriber's special-plan rows to the plan table to report
 * ticket totals, remaining entry tickets and plan type.
 */
#region "Librerias"

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Data.Linq;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;

#endregion

namespace NorriVo.Core.BLL
{
    public partial class PlanesBll
    {
        /// <summary>
        /// Builds the result from one query over gim_planes, filtered by both gym and plan code,
        /// then adds package membership with separate queries. Dates come back as yyyy/MM/dd text
        /// in the invariant culture, so the separator does not follow the thread culture; they are
        /// empty text when the column's text form is empty. pla_solicitacontrato comes back as the
        /// text True or False. Nullable columns such as allowMovePlan or numberOfAllowedMoves are
        /// first replaced with false or 0 when null and then converted, so those fields hold no
        /// null.
        /// </summary>
        public ePlansComplete GetPlanById(int planId, int gymId)
        {
            // The context exists only for this call. GetPlanPaqueteById receives this same db
            // inside the projection, and the projection runs at FirstOrDefault, which is still
            // inside the block. tblDiasSinVigenciaPlanBLL.obtenerByIdPlan takes gymId first and
            // planId second, the reverse of this method's parameter order.
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The empty instance is replaced by the query result, which is null when no row
                // matches. The null check below is what keeps the later property writes from
                // running on a missing plan.
                ePlansComplete objPlan = 
                    new ePlansComplete();

               // Most fields follow one pattern: when the column's text form is empty the field
               // gets 0 or false, otherwise Convert turns the value into the target type. For
               // example, an empty pla_vigencia gives Validity 0 and a stored 30 gives 30. Some
               // targets share a column: planType and Type take pla_tipo, fineDelay and mora take
               // pla_codmultamora, and referringPoints and puntosreferidos take
               // pla_puntos_referido. accountAccounting and cuentacontab take pla_cuenta_contab,
               // with the latter trimmed. iva parses pla_por_iva as Int32, while percentageIVA
               // reads it as double.
               objPlan =
                db.gim_planes.Where(pl=>pl.cdgimnasio==gymId && pl.pla_codigo==planId).Select(pl=> new ePlansComplete{
                accountAccounting = pl.pla_cuenta_contab.ToString(),
                activeValidateAge = pl.pla_bitActivaValidarEdad.ToString().Trim() == "" ? false : pl.pla_bitActivaValidarEdad.ToString() == null ? false : Convert.ToBoolean(pl.pla_bitActivaValidarEdad),
                additionals = pl.pla_adicionales.ToString().Trim() == "" ? false : pl.pla_adicionales.ToString() == null ? false : Convert.ToBoolean(pl.pla_adicionales.ToString()),
                administrationId = pl.pla_intAdministracion.ToString().Trim() == "" ? 0 : pl.pla_intAdministracion.ToString() == null ? 0 : Convert.ToInt32(pl.pla_intAdministracion),
                admitDate = pl.pla_reconocer_fecha.ToString().Trim() == "" ? false : pl.pla_reconocer_fecha.ToString() == null ? false : Convert.ToBoolean(pl.pla_reconocer_fecha.ToString()),
                applyAdministration = pl.pla_bitAdministration.ToString().Trim() == "" ? false : pl.pla_bitAdministration.ToString() == null ? false : Convert.ToBoolean(pl.pla_bitAdministration.ToString()),
                applyRemainingMonths = pl.pla_bitApplyRemainingMonths.ToString().Trim() == "" ? false : pl.pla_bitApplyRemainingMonths.ToString() == null ? false : Convert.ToBoolean(pl.pla_bitApplyRemainingMonths.ToString()),
                applyTerm = pl.pla_bitPermanencia.ToString().Trim() == "" ? false : pl.pla_bitPermanencia.ToString() == null ? false : Convert.ToBoolean(pl.pla_bitPermanencia.ToString()),
                branchId = pl.pla_sucursal.ToString().Trim() == "" ? 0 : pl.pla_sucursal.ToString() == null ? 0 : Convert.ToInt32(pl.pla_sucursal),
                cdPlan = pl.cdplan.ToString().Trim() == "" ? 0 : pl.cdplan.ToString() == null ? 0 : Convert.ToInt32(pl.cdplan),
                classification = pl.pla_intfkClasificacion.ToString().Trim() == "" ? 0 : pl.pla_intfkClasificacion.ToString() == null ? 0 : Convert.ToInt32(pl.pla_intfkClasificacion),
                contract = pl.pla_PlantContrato.ToString(),
                accountId = pl.pla_cod_cuenta.ToString(),
                courtesy = pl.pla_cortesia.ToString().Trim() == "" ? false : pl.pla_cortesia.ToString() == null ? false : Convert.ToBoolean(pl.pla_cortesia.ToString()),
                dateEndSell = pl.pla_fecha_fin_venta.ToString() == null ? "" : (pl.pla_fecha_fin_venta.ToString() == "" ? "" : ((DateTime)pl.pla_fecha_fin_venta).ToString("yyyy/MM/dd", CultureInfo.InvariantCulture)),
                deductSaunaTickets = pl.pla_DescuentoTiqSauna.ToString().Trim() == "" ? 0 : pl.pla_DescuentoTiqSauna.ToString() == null ? 0 : Convert.ToInt32(pl.pla_DescuentoTiqSauna),
                deductVideoTickets = pl.pla_DescuentoTiqVideo.ToString().Trim() == "" ? 0 : pl.pla_DescuentoTiqVideo.ToString() == null ? 0 : Convert.ToInt32(pl.pla_DescuentoTiqVideo),
                Description = pl.pla_descripc.ToString(),
                endAge = pl.pla_intEdadFinal.ToString().Trim() == "" ? 0 : pl.pla_intEdadFinal.ToString() == null ? 0 : Convert.ToInt32(pl.pla_intEdadFinal),
                endDate = pl.pla_fecha_vcto.ToString() == null ? "" : (pl.pla_fecha_vcto.ToString() == "" ? "" : ((DateTime)pl.pla_fecha_vcto).ToString("yyyy/MM/dd", CultureInfo.InvariantCulture)),
                entriesByCourtesy = pl.pla_CortxIngs.ToString().Trim() == "" ? 0 : pl.pla_CortxIngs.ToString() == null ? 0 : Convert.ToInt32(pl.pla_CortxIngs),
                festive = pl.pla_festivo.ToString().Trim() == "" ? false : pl.pla_festivo.ToString() == null ? false : Convert.ToBoolean(pl.pla_festivo.ToString()),
                fineDelay = pl.pla_codmultamora.ToString().Trim() == "" ? 0 : pl.pla_codmultamora.ToString() == null ? 0 : Convert.ToInt32(pl.pla_codmultamora),
                friday = pl.pla_viernes.ToString().Trim() == "" ? false : pl.pla_viernes.ToString() == null ? false : Convert.ToBoolean(pl.pla_viernes.ToString()),
                fromHour = pl.pla_desde_hora.ToString().Trim() == "" ? 0 : pl.pla_desde_hora.ToString() == null ? 0 : Convert.ToInt32(pl.pla_desde_hora),
                fromMinutes = pl.pla_min_desde.ToString().Trim() == "" ? 0 : pl.pla_min_desde.ToString() == null ? 0 : Convert.ToInt32(pl.pla_min_desde),
                gymId = pl.cdgimnasio.ToString().Trim() == "" ? 0 : pl.cdgimnasio.ToString() == null ? 0 : Convert.ToInt32(pl.cdgimnasio),
                Id = pl.pla_codigo.ToString().Trim() == "" ? 0 : pl.pla_codigo.ToString() == null ? 0 : Convert.ToInt32(pl.pla_codigo),
                inactive = pl.pla_desactivado.ToString().Trim() == "" ? false : pl.pla_desactivado.ToString() == null ? false : Convert.ToBoolean(pl.pla_desactivado.ToString()),
                maintenanceMonth = pl.pla_intMesMantenimiento.ToString().Trim() == "" ? 0 : pl.pla_intMesMantenimiento.ToString() == null ? 0 : Convert.ToInt32(pl.pla_intMesMantenimiento),
                maxDaysSuspend = pl.pla_dias_max_congelar.ToString().Trim() == "" ? 0 : pl.pla_dias_max_congelar.ToString() == null ? 0 : Convert.ToInt32(pl.pla_dias_max_congelar),
                maxSuspend = pl.pla_nummax_congela.ToString().Trim() == "" ? 0 : pl.pla_nummax_congela.ToString() == null ? 0 : Convert.ToInt32(pl.pla_nummax_congela),
                membership = pl.pla_afiliacion.ToString().Trim() == "" ? false : pl.pla_afiliacion.ToString() == null ? false : Convert.ToBoolean(pl.pla_afiliacion.ToString()),
                membershipDays = pl.pla_diasinscripcion.ToString().Trim() == "" ? 0 : pl.pla_diasinscripcion.ToString() == null ? 0 : Convert.ToInt32(pl.pla_diasinscripcion),
                membershipId = pl.pla_planinscripcion.ToString().Trim() == "" ? 0 : pl.pla_planinscripcion.ToString() == null ? 0 : Convert.ToInt32(pl.pla_planinscripcion),
                monday = pl.pla_lunes.ToString().Trim() == "" ? false : pl.pla_lunes.ToString() == null ? false : Convert.ToBoolean(pl.pla_lunes.ToString()),
                monthly = pl.pla_mensual.ToString().Trim() == "" ? false : pl.pla_mensual.ToString() == null ? false : Convert.ToBoolean(pl.pla_mensual.ToString()),
                monthlyType = pl.pla_tipoMensualidad.ToString(),
                onlineSell = pl.pla_bitventaonline.ToString().Trim() == "" ? false : pl.pla_bitventaonline.ToString() == null ? false : Convert.ToBoolean(pl.pla_bitventaonline.ToString()),
                onlyCashing = pl.pla_solo_cobro.ToString().Trim() == "" ? false : pl.pla_solo_cobro.ToString() == null ? false : Convert.ToBoolean(pl.pla_solo_cobro.ToString()),
                order = pl.pla_intOrden.ToString().Trim() == "" ? 0 : pl.pla_intOrden.ToString() == null ? 0 : Convert.ToInt32(pl.pla_intOrden),
                percentageIVA = pl.pla_por_iva.ToString().Trim() == "" ? 0 : pl.pla_por_iva.ToString() == null ? 0 : Convert.ToDouble(pl.pla_por_iva),
                percentFineCancellation = pl.pla_fltPercentFineCancellation.ToString().Trim() == "" ? 0 : pl.pla_fltPercentFineCancellation.ToString() == null ? 0 : Convert.ToDouble(pl.pla_fltPercentFineCancellation),
                personsQuantity = pl.pla_cantidad_personas.ToString().Trim() == "" ? 0 : pl.pla_cantidad_personas.ToString() == null ? 0 : Convert.ToInt32(pl.pla_cantidad_personas),
                planType = pl.pla_tipo.ToString(),
                planValueByAge1 = pl.pla_PrecioPlanesxEdad_Op1.ToString().Trim() == "" ? 0 : pl.pla_PrecioPlanesxEdad_Op1.ToString() == null ? 0 : Convert.ToDouble(pl.pla_PrecioPlanesxEdad_Op1),
                planValueByAge2 = pl.pla_PrecioPlanesxEdad_Op2.ToString().Trim() == "" ? 0 : pl.pla_PrecioPlanesxEdad_Op2.ToString() == null ? 0 : Convert.ToDouble(pl.pla_PrecioPlanesxEdad_Op2),
                planValueByAge3 = pl.pla_PrecioPlanesxEdad_Op3.ToString().Trim() == "" ? 0 : pl.pla_PrecioPlanesxEdad_Op3.ToString() == null ? 0 : Convert.ToDouble(pl.pla_PrecioPlanesxEdad_Op3),
                planValueByAge4 = pl.pla_PrecioPlanesxEdad_Op4.ToString().Trim() == "" ? 0 : pl.pla_PrecioPlanesxEdad_Op4.ToString() == null ? 0 : Convert.ToDouble(pl.pla_PrecioPlanesxEdad_Op4),
                points = pl.pla_intpuntos.ToString().Trim() == "" ? 0 : pl.pla_intpuntos.ToString() == null ? 0 : Convert.ToInt32(pl.pla_intpuntos),
                pointsDiagram = pl.pla_boolesquemapuntos.ToString().Trim() == "" ? false : pl.pla_boolesquemapuntos.ToString() == null ? false : Convert.ToBoolean(pl.pla_boolesquemapuntos.ToString()),
                prerequisitePlan = pl.pla_planprerrequisito.ToString().Trim() == "" ? 0 : pl.pla_planprerrequisito.ToString() == null ? 0 : Convert.ToInt32(pl.pla_planprerrequisito),
                Quantity = pl.pla_cantidad.ToString().Trim() == "" ? 0 : pl.pla_cantidad.ToString() == null ? 0 : Convert.ToInt32(pl.pla_cantidad),
                rate = pl.pla_tarifa.ToString(),
                rateChange = pl.bitCambioTarifa.ToString().Trim() == "" ? false : pl.bitCambioTarifa.ToString() == null ? false : Convert.ToBoolean(pl.bitCambioTarifa.ToString()),
                recognizeDateEndSell = pl.pla_reconocer_f_fin_venta.ToString().Trim() == "" ? false : pl.pla_reconocer_f_fin_venta.ToString() == null ? false : Convert.ToBoolean(pl.pla_reconocer_f_fin_venta.ToString()),
                bitFechaFinProrrateo = pl.bitFechaFinProrrateo.ToString().Trim() == "" ? false : pl.bitFechaFinProrrateo.ToString() == null ? false : Convert.ToBoolean(pl.bitFechaFinProrrateo.ToString()),
                referringPoints = pl.pla_puntos_referido.ToString().Trim() == "" ? 0 : pl.pla_puntos_referido.ToString() == null ? 0 : Convert.ToInt32(pl.pla_puntos_referido),
                saturday = pl.pla_sabado.ToString().Trim() == "" ? false : pl.pla_sabado.ToString() == null ? false : Convert.ToBoolean(pl.pla_sabado.ToString()),
                sellOtherBranchs = pl.pla_bitVenderEnOtrasSucursales.ToString().Trim() == "" ? false : pl.pla_bitVenderEnOtrasSucursales.ToString() == null ? false : Convert.ToBoolean(pl.pla_bitVenderEnOtrasSucursales.ToString()),
                share = pl.pla_compartido.ToString().Trim() == "" ? false : pl.pla_compartido.ToString() == null ? false : Convert.ToBoolean(pl.pla_compartido.ToString()),
                startAge = pl.pla_intEdadInicial.ToString().Trim() == "" ? 0 : pl.pla_intEdadInicial.ToString() == null ? 0 : Convert.ToInt32(pl.pla_intEdadInicial),
                sunday = pl.pla_domingo.ToString().Trim() == "" ? false : pl.pla_domingo.ToString() == null ? false : Convert.ToBoolean(pl.pla_domingo.ToString()),
                suspendValue = pl.pla_valor_conge.ToString().Trim() == "" ? 0 : pl.pla_valor_conge.ToString() == null ? 0 : Convert.ToDouble(pl.pla_valor_conge),
                termTime = pl.pla_intMesesPermanencia.ToString().Trim() == "" ? 0 : pl.pla_intMesesPermanencia.ToString() == null ? 0 : Convert.ToInt32(pl.pla_intMesesPermanencia),
                thursday = pl.pla_jueves.ToString().Trim() == "" ? false : pl.pla_jueves.ToString() == null ? false : Convert.ToBoolean(pl.pla_jueves.ToString()),
                ticketsSpinning = pl.pla_can_tiq_spi.ToString().Trim() == "" ? 0 : pl.pla_can_tiq_spi.ToString() == null ? 0 : Convert.ToInt32(pl.pla_can_tiq_spi),
                toHour = pl.pla_hasta_hora.ToString().Trim() == "" ? 0 : pl.pla_hasta_hora.ToString() == null ? 0 : Convert.ToInt32(pl.pla_hasta_hora),
                toMinutes = pl.pla_min_hasta.ToString().Trim() == "" ? 0 : pl.pla_min_hasta.ToString() == null ? 0 : Convert.ToInt32(pl.pla_min_hasta),
                tuesday = pl.pla_martes.ToString().Trim() == "" ? false : pl.pla_martes.ToString() == null ? false : Convert.ToBoolean(pl.pla_martes.ToString()),
                Type = pl.pla_tipo.ToString(),
                Validity = pl.pla_vigencia.ToString().Trim() == "" ? 0 : pl.pla_vigencia.ToString() == null ? 0 : Convert.ToInt32(pl.pla_vigencia),
                value = pl.pla_valor.ToString().Trim() == "" ? 0 : pl.pla_valor.ToString() == null ? 0 : Convert.ToDouble(pl.pla_valor),
                wednesday = pl.pla_miercoles.ToString().Trim() == "" ? false : pl.pla_miercoles.ToString() == null ? false : Convert.ToBoolean(pl.pla_miercoles.ToString()),
                applyMembershipCredit = pl.pla_bitApplyMembershipCredit.ToString().Trim() == "" ? false : pl.pla_bitApplyMembershipCredit.ToString() == null ? false : Convert.ToBoolean(pl.pla_bitApplyMembershipCredit.ToString()),
                quantityFee = pl.pla_intQuantityFee.ToString().Trim() == "" ? 0 : pl.pla_intQuantityFee.ToString() == null ? 0 : Convert.ToInt32(pl.pla_intQuantityFee.ToString()),
                addCashCancellation = pl.pla_intAdditionalCashingCancellation.ToString().Trim() == "" ? 0 : pl.pla_intAdditionalCashingCancellation.ToString() == null ? 0 : Convert.ToInt32(pl.pla_intAdditionalCashingCancellation.ToString()),
                mora = pl.pla_codmultamora.ToString().Trim() == "" ? 0 : pl.pla_codmultamora.ToString() == null ? 0 : Convert.ToInt32(pl.pla_codmultamora.ToString()),				
                iva = pl.pla_por_iva.ToString().Trim() == "" ? 0 : pl.pla_por_iva.ToString() == null ? 0 : Convert.ToInt32(pl.pla_por_iva.ToString()),
                cuentacontab = pl.pla_cuenta_contab.ToString().Trim(),
                interfaz = pl.pla_codigo_producto_interfaz_contable,
                nunDiasReferido = pl.pla_dias_referido.ToString().Trim() == "" ? 0 : pl.pla_dias_referido.ToString() == null ? 0 : Convert.ToInt32(pl.pla_dias_referido.ToString()),
                pla_solicitacontrato = pl.pla_solicitacontrato.ToString() == ""? "False": pl.pla_solicitacontrato.ToString() == null ? "False" : Convert.ToBoolean(pl.pla_solicitacontrato).ToString(),
                tipo = pl.pla_tipo_ctacontable.ToString().Trim(),
                puntosreferidos = pl.pla_puntos_referido.ToString().Trim() == "" ? 0 : pl.pla_puntos_referido.ToString() == null ? 0 : Convert.ToInt32(pl.pla_puntos_referido.ToString()),
                allowMovePlan = Convert.ToBoolean(pl.allowMovePlan == null ? false : pl.allowMovePlan),
                numberOfAllowedMoves = Convert.ToInt32(pl.numberOfAllowedMoves == null ? 0 : pl.numberOfAllowedMoves),
                pla_permitir_simultaneos = Convert.ToBoolean(pl.pla_permitir_simultaneos),
                lsPlanesPaqueta = GetPlanPaqueteById(planId, gymId, db),
                bitReactivation = pl.bitReactivation,
                bitPaquete = pl.bitPaquete,
                bitAvoidSignature = pl.bitAvoidSignature,
                bitAccesoAcademiaVirtual = pl.bitAccesoAcademiaVirtual,
                bitApportionmentRate = Convert.ToBoolean(pl.bitApportionmentRate==null?false:pl.bitApportionmentRate),
                bitProrrateoXPeriodo = Convert.ToBoolean(pl.bitProrrateoXPeriodo==null?false:pl.bitProrrateoXPeriodo),
                intProrrateoPeriodo = pl.intProrrateoPeriodo == null ? 0 : pl.intProrrateoPeriodo,
                bitProrrateoPeriodo_X_Clases = Convert.ToBoolean(pl.bitProrrateoPeriodo_X_Clases == null ? false : pl.bitProrrateoPeriodo_X_Clases),
                strCentroCostos1 = pl.Centro_de_costos_1.ToString() == null ? "" : pl.Centro_de_costos_1.ToString(),
                strCentroCostos2 = pl.Centro_de_costos_2.ToString() == null ? "" : pl.Centro_de_costos_2.ToString(),
                strCentroCostos3 = pl.Centro_de_costos_3.ToString() == null ? "" : pl.Centro_de_costos_3.ToString(),
                strClaveProductosServicios = pl.Clave_de_Productos_y_Servicios.ToString() == null ? "" : pl.Clave_de_Productos_y_Servicios.ToString(),
                UnidadMedicion = pl.UnidadMedicion.ToString() == null ? "0" : pl.UnidadMedicion.ToString(),
                tiqueteraMes= Convert.ToBoolean(pl.pla_tiquetera_mes ==null?false:pl.pla_tiquetera_mes),
                tiqueteraDias = Convert.ToBoolean(pl.pla_tiquetera_dias ==null?false:pl.pla_tiquetera_dias),
                bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente = Convert.ToBoolean(pl.bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente == null ? false : pl.bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente),
                objDiasSinVigenciaPlan = tblDiasSinVigenciaPlanBLL.obtenerByIdPlan(gymId, planId)
               }).FirstOrDefault();
                // A missing plan ends here, before any package lookup, so callers must handle null
                // rather than an empty object.
                if (objPlan == null)
                {
                    // Returning here also skips both package queries, so no further database work
                    // follows a plan that does not exist in this gym.
                    return null;
                }

                // Rows whose pla_codigo_paquete equals this plan link it to another plan through
                // pla_codigo_ppal. The whole list is loaded, though only its size and its first
                // row are used below.
                List<gim_planes_paquete> lsPlan =
                    db.gim_planes_paquete.Where(paquetes => paquetes.cdgimnasio == gymId && paquetes.pla_codigo_paquete == planId).ToList();
                // Any row, one or many, sets the flag; zero rows clear it.
                objPlan.bitPlanContenidoEnPaquete = lsPlan.Count==0?false:true;
                // Only a contained plan needs the linked plan's code and description, so the extra
                // plan query runs in this branch alone.
                if (objPlan.bitPlanContenidoEnPaquete)
                {
                    // When several rows link the plan, only the first one counts. No ordering is
                    // applied, so which row comes first is up to the database. The text starts as
                    // that other plan's code and gets its description appended below, so code 12
                    // with description Gold becomes 12 - Gold.
                    objPlan.NombrePlanPaquete = lsPlan[0].pla_codigo_ppal.ToString();
                    // This is a second lookup on the plans table, again limited to gymId, that
                    // fetches the linked plan's row so its description can be read.
                    gim_planes objPlanAdi =
                        db.gim_planes.Where(pl => pl.cdgimnasio == gymId && pl.pla_codigo == lsPlan[0].pla_codigo_ppal).FirstOrDefault();
                    // The separator is a space, a hyphen and a space, placed between the code set
                    // above and the linked plan's description.
                    objPlan.NombrePlanPaquete = objPlan.NombrePlanPaquete + " - " + objPlanAdi.pla_descripc;
                }
                else
                {
                    // This is set explicitly so that a plan outside any package carries an empty
                    // name, matching the false flag, rather than the property's default.
                    objPlan.NombrePlanPaquete = "";
                }
                
                // At this point bitPlanContenidoEnPaquete and NombrePlanPaquete agree: the name is
                // filled exactly when the flag is true.
                return objPlan;
            }
        }

        /// <summary>
        /// idAbonado is compared with plusu_numero_fact of the special-plan rows, and the join ties
        /// each row to its plan by code. The result is the first match in the gym, or the default
        /// of eTiquetes when nothing matches.
        /// </summary>
        public eTiquetes GetTiquetesPlan(int idAbonado, int gymId)
        {
            // This uses the same per-call context as GetPlanById. The query is only built below
            // and runs at FirstOrDefault, inside this block, before the context is disposed.
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // This empty object never reaches the caller, because the query result below
                // overwrites it, even when that result is the default value.
                eTiquetes et=new eTiquetes();
                // The join matches plans by code. The gym filter applies to both the special-plan
                // row and gim_planes.
                var eTiquetes =
                    from pl in db.gim_planes_usuario_especiales
                    join a in db.gim_planes on pl.plusu_codigo_plan equals a.pla_codigo
                    where pl.cdgimnasio == gymId && a.cdgimnasio == gymId && idAbonado == pl.plusu_numero_fact
                    select
                        new eTiquetes
                        {
                            // Null counts become 0 through ??, so a row with no recorded totals
                            // reports 0 total and 0 available tickets. planType is copied as is
                            // from the joined plan row.
                            cantidadTiquetes = (pl.plusu_intcantidadtotaltiquetes ?? 0),
                            tiquetesEntrada = (pl.plusu_tiq_disponible  ?? 0),
                            planTipo = a.pla_tipo
                        };
                // The query executes here. No ordering is applied, so when several rows match the
                // subscriber value, which one is returned is up to the database.
                et=eTiquetes.FirstOrDefault();
               return et;
            }
        }
    }
}
