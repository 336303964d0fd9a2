/*
 * Stores gym plans and the links that group plans into packages, and reads plan lists for
 * selection controls. Update and Insert write the plan first, then record an audit movement
 * through MovementsBll. That movement holds JSON snapshots of the row before and after the change.
 * It is written only when the session employee has a non-empty login. GuardarPlanes saves a batch,
 * updating plans whose code already exists for the gym and inserting the rest. Every method opens
 * its own short-lived data context through instanciaOBJCn, which chooses the context from the
 * instance's _cdgimnasio value.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;

namespace NorriVo.Core.BLL
{
    public partial class PlanesBll
    {
        /// <summary>
        /// Overwrites a stored plan with the values of the given one, looked up by plan code and
        /// gym, and audits the change; throws if no such plan exists.
        /// </summary>
        public void Update(gim_planes plan)
        {
            using (var db = this.instanciaOBJCn())
            {
                gim_planes resultList = new gim_planes();
                // The row comes from this context, so the assignments below are change-tracked and
                // sent by SubmitChanges. The object created on the line above is discarded.
                resultList = db.gim_planes.FirstOrDefault(p => p.pla_codigo == plan.pla_codigo && p.cdgimnasio == plan.cdgimnasio);
                if (resultList == null)
                    throw new Exception("No se puede actualizar el plan porque no existe. Por favor intente nuevamente");

                // The audit helper is scoped to the plan's gym; its session employee supplies the
                // login that stamps the movement.
                MovementsBll movementBll = new MovementsBll(plan.cdgimnasio);
                string loginModify = movementBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                ConvertEntityToJSON<gim_planes> convertToJson = new ConvertEntityToJSON<gim_planes>();
                // RegisterBefore is serialized here, before the field copies, so it keeps the
                // stored state; moving it below the assignments would log the new values twice.
                MovementsTables movement = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_planes",
                    TableNameShow = "Planes",
                    TypeMovemnt = "U",
                    cdgimnasio = plan.cdgimnasio,
                    RegisterBefore = convertToJson.GetJSONFromEntity(resultList)
                };

                // Fields are copied one by one onto the tracked entity, not by attaching the
                // caller's object. Any column not listed keeps its stored value. pla_codigo and
                // cdplan are never overwritten.
                resultList.bitCambioTarifa = plan.bitCambioTarifa;
                resultList.bool_modificado_replica = plan.bool_modificado_replica;
                // cdgimnasio already equals the lookup value, so this assignment does not move the
                // plan to another gym.
                resultList.cdgimnasio = plan.cdgimnasio;
                resultList.pla_adicionales = plan.pla_adicionales;
                resultList.pla_afiliacion = plan.pla_afiliacion;
                resultList.pla_bitActivaValidarEdad = plan.pla_bitActivaValidarEdad;
                resultList.pla_bitVenderEnOtrasSucursales = plan.pla_bitVenderEnOtrasSucursales;
                resultList.pla_bitventaonline = plan.pla_bitventaonline;
                resultList.pla_boolesquemapuntos = plan.pla_boolesquemapuntos;
                resultList.pla_can_tiq_spi = plan.pla_can_tiq_spi;
                resultList.pla_cantidad = plan.pla_cantidad;
                resultList.pla_cantidad_personas = plan.pla_cantidad_personas;
                resultList.pla_cod_cuenta = plan.pla_cod_cuenta;
                resultList.pla_codmultamora = plan.pla_codmultamora;
                resultList.pla_compartido = plan.pla_compartido;
                resultList.pla_cortesia = plan.pla_cortesia;
                resultList.pla_CortxIngs = plan.pla_CortxIngs;
                resultList.pla_cuenta_contab = plan.pla_cuenta_contab;
                resultList.pla_desactivado = plan.pla_desactivado;
                resultList.pla_descripc = plan.pla_descripc;
                resultList.pla_DescuentoTiqSauna = plan.pla_DescuentoTiqSauna;
                resultList.pla_DescuentoTiqVideo = plan.pla_DescuentoTiqVideo;
                resultList.pla_desde_hora = plan.pla_desde_hora;
                resultList.pla_dias_max_congelar = plan.pla_dias_max_congelar;
                resultList.pla_diasinscripcion = plan.pla_diasinscripcion;
                resultList.pla_domingo = plan.pla_domingo;
                resultList.pla_fecha_fin_venta = plan.pla_fecha_fin_venta;
                resultList.pla_fecha_vcto = plan.pla_fecha_vcto;
                resultList.pla_festivo = plan.pla_festivo;
                resultList.pla_hasta_hora = plan.pla_hasta_hora;
                resultList.pla_intEdadFinal = plan.pla_intEdadFinal;
                resultList.pla_intEdadInicial = plan.pla_intEdadInicial;
                resultList.pla_intfkClasificacion = plan.pla_intfkClasificacion;
                resultList.pla_intpuntos = plan.pla_intpuntos;
                resultList.pla_jueves = plan.pla_jueves;
                resultList.pla_lunes = plan.pla_lunes;
                resultList.pla_martes = plan.pla_martes;
                resultList.pla_mensual = plan.pla_mensual;
                resultList.pla_miercoles = plan.pla_miercoles;
                resultList.pla_min_desde = plan.pla_min_desde;
                resultList.pla_min_hasta = plan.pla_min_hasta;
                resultList.pla_modificado = plan.pla_modificado;
                resultList.pla_nummax_congela = plan.pla_nummax_congela;
                resultList.pla_planinscripcion = plan.pla_planinscripcion;
                resultList.pla_planprerrequisito = plan.pla_planprerrequisito;
                resultList.pla_por_iva = plan.pla_por_iva;
                resultList.pla_PrecioPlanesxEdad_Op1 = plan.pla_PrecioPlanesxEdad_Op1;
                resultList.pla_PrecioPlanesxEdad_Op2 = plan.pla_PrecioPlanesxEdad_Op2;
                resultList.pla_PrecioPlanesxEdad_Op3 = plan.pla_PrecioPlanesxEdad_Op3;
                resultList.pla_PrecioPlanesxEdad_Op4 = plan.pla_PrecioPlanesxEdad_Op4;
                resultList.pla_puntos_referido = plan.pla_puntos_referido;
                resultList.pla_reconocer_f_fin_venta = plan.pla_reconocer_f_fin_venta;
                resultList.bitFechaFinProrrateo = plan.bitFechaFinProrrateo;
                resultList.pla_reconocer_fecha = plan.pla_reconocer_fecha;
                resultList.pla_sabado = plan.pla_sabado;
                resultList.pla_solo_cobro = plan.pla_solo_cobro;
                resultList.pla_sucursal = plan.pla_sucursal;
                resultList.pla_tarifa = plan.pla_tarifa;
                resultList.pla_tipo = plan.pla_tipo;
                resultList.pla_tipoMensualidad = plan.pla_tipoMensualidad;
                resultList.pla_tipoplan = plan.pla_tipoplan;
                resultList.pla_valor = plan.pla_valor;
                resultList.pla_valor_conge = plan.pla_valor_conge;
                resultList.pla_viernes = plan.pla_viernes;
                resultList.pla_vigencia = plan.pla_vigencia;
                resultList.pla_PlantContrato = plan.pla_PlantContrato;
                resultList.pla_intOrden = plan.pla_intOrden;
                resultList.pla_bitPermanencia = plan.pla_bitPermanencia;
                resultList.pla_intMesesPermanencia = plan.pla_intMesesPermanencia;
                resultList.pla_fltPercentFineCancellation = plan.pla_fltPercentFineCancellation;
                resultList.pla_bitApplyRemainingMonths = plan.pla_bitApplyRemainingMonths;
                resultList.bits_replica = plan.bits_replica;
                resultList.pla_bitApplyMembershipCredit = plan.pla_bitApplyMembershipCredit;

                // A few fields, such as pla_codigo_multamora and pla_por_iva, are assigned a
                // second time with the same source value, which has no further effect.
                resultList.pla_intQuantityFee = plan.pla_intQuantityFee;
                resultList.pla_bitAdministration = plan.pla_bitAdministration;
                resultList.pla_intAdministracion = plan.pla_intAdministracion;
                resultList.pla_intAdditionalCashingCancellation = plan.pla_intAdditionalCashingCancellation;
                resultList.pla_codmultamora = plan.pla_codmultamora;
                resultList.pla_por_iva = plan.pla_por_iva;
                resultList.pla_codigo_producto_interfaz_contable = plan.pla_codigo_producto_interfaz_contable;
                resultList.bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente = plan.bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente;
                resultList.pla_solicitacontrato = plan.pla_solicitacontrato;
                resultList.pla_tipo_ctacontable = plan.pla_tipo_ctacontable;
                resultList.pla_dias_referido = plan.pla_dias_referido;
                resultList.allowMovePlan = plan.allowMovePlan;
                resultList.numberOfAllowedMoves = plan.numberOfAllowedMoves;
                resultList.pla_permitir_simultaneos = plan.pla_permitir_simultaneos;
                resultList.bitReactivation = plan.bitReactivation;
                resultList.bitPaquete = plan.bitPaquete;
                resultList.bitAvoidSignature = plan.bitAvoidSignature;
                resultList.bitAccesoAcademiaVirtual = plan.bitAccesoAcademiaVirtual;
                resultList.bitApportionmentRate = plan.bitApportionmentRate;
                resultList.bitProrrateoXPeriodo = plan.bitProrrateoXPeriodo;
                resultList.intProrrateoPeriodo = plan.intProrrateoPeriodo;
                resultList.bitProrrateoPeriodo_X_Clases = plan.bitProrrateoPeriodo_X_Clases;
                resultList.Centro_de_costos_1 = plan.Centro_de_costos_1;
                resultList.Centro_de_costos_2 = plan.Centro_de_costos_2;
                resultList.Centro_de_costos_3 = plan.Centro_de_costos_3;
                resultList.Clave_de_Productos_y_Servicios = plan.Clave_de_Productos_y_Servicios;
                resultList.UnidadMedicion = plan.UnidadMedicion;
                resultList.pla_tiquetera_dias = plan.pla_tiquetera_dias;
                
                resultList.pla_tiquetera_mes = plan.pla_tiquetera_mes;

                // The update is committed before the audit is written, so a failing audit insert
                // cannot undo the plan change.
                db.SubmitChanges();
                // The caller's object receives the stored cdplan, so after the call it carries the
                // database key even if it came in without one.
                plan.cdplan = resultList.cdplan;

                // Serialized after SubmitChanges, so the snapshot reflects what was persisted.
                movement.RegisterAfter = convertToJson.GetJSONFromEntity(resultList);
                // With an empty login the plan is still updated but no movement is recorded.
                if (!string.IsNullOrEmpty(loginModify))
                {
                    movementBll.Insert(movement);
                }
            }
        }

        /// <summary>
        /// Deletes the package link matching main plan code, package plan code and gym.
        /// </summary>
        public void ElimininarPlanesPaquetes(gim_planes_paquete planPaquete)
        {
            try
            {
                using (var db = this.instanciaOBJCn())
                {
                    // When no link matches, FirstOrDefault yields null and DeleteOnSubmit throws,
                    // so a missing link surfaces as an exception rather than a silent no-op.
                    db.gim_planes_paquete.DeleteOnSubmit(
                        db.gim_planes_paquete.FirstOrDefault(p => p.pla_codigo_ppal == planPaquete.pla_codigo_ppal && p.pla_codigo_paquete == planPaquete.pla_codigo_paquete && p.cdgimnasio == planPaquete.cdgimnasio));
                    db.SubmitChanges();
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Adds a new plan after checking that its code is not already used in the same gym, then
        /// audits the insert.
        /// </summary>
        public void Insert(gim_planes plan)
        {
            try
            {
                using (var db = this.instanciaOBJCn())
                {
                    gim_planes resultList = new gim_planes();
                    // The existence check runs through GetPlanByIdPlan rather than through this
                    // context; a duplicate code in the gym throws before anything is written.
                    resultList = GetPlanByIdPlan(plan.pla_codigo, plan.cdgimnasio);
                    if (resultList != null)
                        throw new Exception("No se puede guardar el plan porque ya existe un plan con el código " + plan.pla_codigo + " en este gimnasio.");
                    // The caller's own object is inserted, so after SubmitChanges it is the
                    // tracked instance and is the one serialized below.
                    db.gim_planes.InsertOnSubmit(plan);
                    db.SubmitChanges();

                    MovementsBll movementBll = new MovementsBll(plan.cdgimnasio);
                    string loginModify = movementBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                    ConvertEntityToJSON<gim_planes> convertToJson = new ConvertEntityToJSON<gim_planes>();
                    // An insert has no prior state, so RegisterBefore is empty and the type is
                    // "I", where Update uses "U".
                    MovementsTables movement = new MovementsTables
                    {
                        Date = DateTime.Now,
                        LoginModify = loginModify,
                        TableName = "gim_planes",
                        TableNameShow = "Planes",
                        TypeMovemnt = "I",
                        cdgimnasio = plan.cdgimnasio,
                        RegisterBefore = string.Empty,
                        RegisterAfter = convertToJson.GetJSONFromEntity(plan)
                    };

                    // As in Update, the plan stays saved even when no login is available and no
                    // movement is logged.
                    if (!string.IsNullOrEmpty(loginModify))
                    {
                        movementBll.Insert(movement);
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Inserts a package link as given. Unlike Insert, no lookup comes first, so what happens
        /// with a repeated link is left to the database.
        /// </summary>
        public void InsertPlanesPaquetes(gim_planes_paquete planPaquete)
        {
            try
            {
                using (var db = this.instanciaOBJCn())
                {
                    db.gim_planes_paquete.InsertOnSubmit(planPaquete);
                    db.SubmitChanges();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Upserts each plan in the list, keyed by code and gym, and returns the codes in input
        /// order. For example, with [A stored, B new] it updates A, inserts B and returns
        /// [A.pla_codigo, B.pla_codigo]. A null list throws at the array allocation.
        /// </summary>
        public int[] GuardarPlanes(List<gim_planes> listaPlanes)
        {
            // The result array is sized to the input, and each slot i is filled with the code of
            // item i.
            int[] codigoPlan = new int[listaPlanes.Count];
            using (var db = this.instanciaOBJCn())
            {
                // Tracks the result slot for the current item; it advances once per item on both
                // the update and the insert path.
                int i = 0;
                List<gim_planes> listaPlanesParaInsertar = new List<gim_planes>();
                foreach (var item in listaPlanes)
                {
                    //Se captura el identificador del item para actualizar
                    var planExistente = db.gim_planes.Where(planes => planes.pla_codigo == item.pla_codigo && planes.cdgimnasio == item.cdgimnasio).FirstOrDefault();
                    // Updates copy only a subset of columns; fields such as age prices, permanence
                    // or cost centres keep their stored values.
                    if (planExistente != null)
                    {
                        //Se actualiza el item de acuerdo al IdPlan
                        DateTime? fechaTiquete = item.pla_fecha_vcto == null ? DateTime.Parse("2030-01-01") : item.pla_fecha_vcto;

                        planExistente.pla_descripc = item.pla_descripc;
                        planExistente.pla_tipo = item.pla_tipo;
                        planExistente.pla_cantidad = item.pla_cantidad;
                        planExistente.pla_vigencia = item.pla_vigencia;
                        planExistente.pla_valor = item.pla_valor;
                        planExistente.pla_desde_hora = item.pla_desde_hora;
                        planExistente.pla_hasta_hora = item.pla_hasta_hora;
                        planExistente.pla_domingo = item.pla_domingo;
                        planExistente.pla_lunes = item.pla_lunes;
                        planExistente.pla_martes = item.pla_martes;
                        planExistente.pla_miercoles = item.pla_miercoles;
                        planExistente.pla_jueves = item.pla_jueves;
                        planExistente.pla_viernes = item.pla_viernes;
                        planExistente.pla_sabado = item.pla_sabado;
                        planExistente.pla_festivo = item.pla_festivo;
                        planExistente.pla_sucursal = item.pla_sucursal;
                        planExistente.pla_adicionales = item.pla_adicionales;
                        planExistente.pla_solo_cobro = item.pla_solo_cobro;
                        planExistente.pla_reconocer_fecha = item.pla_reconocer_fecha;
                        // fechaTiquete is never null at this point, so Convert.ToDateTime just
                        // unwraps the value.
                        planExistente.pla_fecha_vcto = Convert.ToDateTime(fechaTiquete);
                        planExistente.pla_desactivado = item.pla_desactivado;
                        planExistente.pla_min_desde = item.pla_min_desde;
                        planExistente.pla_min_hasta = item.pla_min_hasta;
                        planExistente.pla_cantidad_personas = item.pla_cantidad_personas;
                        planExistente.pla_por_iva = item.pla_por_iva;
                        planExistente.pla_can_tiq_spi = item.pla_can_tiq_spi;
                        planExistente.pla_valor_conge = item.pla_valor_conge;
                        planExistente.pla_cod_cuenta = item.pla_cod_cuenta;
                        planExistente.pla_cortesia = item.pla_cortesia;
                        planExistente.pla_afiliacion = item.pla_afiliacion;
                        planExistente.pla_mensual = item.pla_mensual;
                        planExistente.pla_bitActivaValidarEdad = item.pla_bitActivaValidarEdad;
                        planExistente.pla_intEdadInicial = item.pla_intEdadInicial;
                        planExistente.pla_intEdadFinal = item.pla_intEdadFinal;
                        planExistente.pla_intfkClasificacion = item.pla_intfkClasificacion;
                        planExistente.pla_bitVenderEnOtrasSucursales = item.pla_bitVenderEnOtrasSucursales;
                        planExistente.pla_boolesquemapuntos = item.pla_boolesquemapuntos;
                        planExistente.pla_intpuntos = item.pla_intpuntos;
                        planExistente.pla_tarifa = item.pla_tarifa;
                        // Both modification flags are forced to false whatever the incoming item
                        // says.
                        planExistente.pla_modificado = false;
                        planExistente.bool_modificado_replica = false;
                        planExistente.pla_planinscripcion = item.pla_planinscripcion;
                        planExistente.pla_bitventaonline = item.pla_bitventaonline;
                        planExistente.pla_tipoMensualidad = item.pla_tipoMensualidad;

                        // Each item is committed on its own, so a failure partway through leaves
                        // earlier items saved.
                        db.SubmitChanges();
                    }
                    else
                    {
                        //Se inserta el item que no haya sido actualizado
                        listaPlanesParaInsertar.Add(item);

                        db.gim_planes.InsertAllOnSubmit(listaPlanesParaInsertar);
                        db.SubmitChanges();
                        listaPlanesParaInsertar.Clear();
                    }
                    // Codes are taken from the incoming item, so the array matches the input even
                    // where a stored row is updated.
                    codigoPlan[i] = item.pla_codigo;
                    i++;
                }
                return codigoPlan;
            }
        }

        /// <summary>
        /// Returns the gym's plans that are not deactivated, ordered by description, as
        /// description/code pairs with the code as text.
        /// </summary>
        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (var db = this.instanciaOBJCn())
            {
                return (from P in db.gim_planes
                        where P.cdgimnasio == cdgimnasio && P.pla_desactivado == false
                        select P).OrderBy(
                            P => P.pla_descripc).Select(P => new DropDownInfoEntityString() { Description = P.pla_descripc, Value = P.pla_codigo.ToString() }).Distinct().ToList();
            }
        }

        /// <summary>
        /// Like GetDropDownListInfo, but deactivated plans are included and each entry carries its
        /// state.
        /// </summary>
        public List<DropDownInfoEntityStringWithState> GetDropDownListInfoWithState(int cdgimnasio)
        {
            using (var db = this.instanciaOBJCn())
            {
                return (from P in db.gim_planes
                        where P.cdgimnasio == cdgimnasio
                        select P).OrderBy(
                            P => P.pla_descripc).Select(P => new DropDownInfoEntityStringWithState
                            {
                                Description = P.pla_descripc,
                                Value = P.pla_codigo.ToString(),
                                activo = P.pla_desactivado
                            }).Distinct().ToList();
            }
        }

        /// <summary>
        /// Simple holder of two ticket counts and a plan type text; it has no behavior of its own.
        /// </summary>
        public class eTiquetes
        {
            public int cantidadTiquetes { get; set; }
            public int tiquetesEntrada { get; set; }
            public string planTipo { get; set; }
        }

        /// <summary>
        /// Creates a new data context per call, and callers dispose it with using. When _cdgimnasio
        /// is 0 the parameterless constructor is used; otherwise the context is built for that gym.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (this._cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(this._cdgimnasio);
            }
        }

        /// <summary>
        /// Gives the same result as GetDropDownListInfo: active plans only, ordered by description,
        /// with duplicate pairs collapsed.
        /// </summary>
        public List<DropDownInfoEntityString> GetDropDownListInfoActivo(int cdgimnasio)
        {
            using (var db = this.instanciaOBJCn())
            {
                return
                    (from P in db.gim_planes
                     where P.cdgimnasio == cdgimnasio && P.pla_desactivado == false
                     select P).OrderBy(
                            P => P.pla_descripc)
                        .Select(
                            P =>
                                new DropDownInfoEntityString
                                {
                                    Description = P.pla_descripc,
                                    Value = P.pla_codigo.ToString()
                                }).Distinct().ToList();
            }
        }

        /// <summary>
        /// Lists every plan of the gym, deactivated ones included, with no ordering, as
        /// code/description pairs.
        /// </summary>
        public List<eGenericEntity> getPlan(int cdgimnasio)
        {
            using (var db = this.instanciaOBJCn())
            {
                List<eGenericEntity> resultList =
                    (from P in db.gim_planes
                        where P.cdgimnasio == cdgimnasio
                        select new eGenericEntity
                        {
                            id = P.pla_codigo,
                            value = P.pla_descripc
                        }).ToList();

                return resultList;
            }
        }

        /// <summary>
        /// Looks among the links whose main plan is IdPlan for a package member plan that is
        /// deactivated, matching the gym on both tables. It returns its description in a list of
        /// zero or one element.
        /// </summary>
        public List<string> GetActivePackage(int IdPlan, int cdgimnasio)
        {
            using (var db = this.instanciaOBJCn())
            {
                var resultList = (from PL in db.gim_planes
                                  join PAC in db.gim_planes_paquete on PL.pla_codigo equals PAC.pla_codigo_paquete
                                  where
                                      PL.cdgimnasio == cdgimnasio && PAC.cdgimnasio == cdgimnasio
                                      && PL.pla_desactivado == true && PAC.pla_codigo_ppal == IdPlan
                                  select PL.pla_descripc).Take(1).ToList();
                return resultList;
            }
        }
    }
}
