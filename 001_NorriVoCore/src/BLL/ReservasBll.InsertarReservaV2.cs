/*
 * Validates a class-booking request for a gym client, picks the plan that will pay for it, builds
 * a gim_reservas record and passes it to InsertarReserva, returning the new id as a string. The
 * string inputs are parsed first. Then the gym and client are loaded and one plan is chosen. The
 * code next checks the class schedule, the branch entry plans, the gym plan catalog and any class
 * plan restriction, then the avisado/vencido grace rules, and finally finds the schedule row for
 * the requested date. Two flags set early steer every later branch: gym.megas (points instead of
 * tickets) and PlanesEspeciales (special plan instead of regular). Every failed check throws a
 * plain Exception with a Spanish message, so nothing is inserted unless all checks pass.
 */
using NorriVo.Core.DAL;
using System;
using System.Data.Linq.SqlClient;
using System.Data.Linq;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace NorriVo.Core.BLL
{
    public partial class ReservasBll
    {
        /// <summary>
        /// All inputs arrive as strings and are parsed here. cdplusu and typoPlan may be left empty
        /// to let the method choose the plan itself. The return value is the id produced by
        /// InsertarReserva, as text.
        /// </summary>
        public string insertarReservaV2(string Identificacion, string cdgimnasio, string cdhorario_clase, string fechaclase, string intensidad, string ubicacion, string cdplusu, string typoPlan)
        {

            // The data context is disposed when the block exits, including when any of the
            // validation exceptions below is thrown.
            using (AbstractEntityDataContext objDc = instanciaOBJCn())
            {
                IFormatProvider culture = new System.Globalization.CultureInfo("es-ES", true);
                // Setting the thread culture to es-ES makes Convert.ToDateTime at 77 read the day
                // before the month. The ToShortDateString round-trip at 644 relies on the same
                // culture. The change is not restored on return, so later code running on this
                // thread also sees es-ES.
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("es-ES");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es-ES");

                string identif;
                int cdgym = 0;
                int cdplusu_user = 0;
                int cdhorario_class1 = 0;
                DateTime fecha_clase;
                string intensidad1;
                DateTime FECHA_ACTUAL;

                identif = Identificacion;
                intensidad1 = intensidad;
                //Obtener fecha actual
                FECHA_ACTUAL = DateTime.Now.Date;

                // Only presence is checked; the value is used as-is for the client and plan
                // lookups.
                if (string.IsNullOrEmpty(Identificacion))
                {
                    throw new Exception("El campo identifiación del cliente es obligatorio");
                }

                // Convert.ToInt32 throws on non-numeric or out-of-range text, and that is turned
                // into a single message. Because this parse has already succeeded, the later
                // Convert.ToInt32(cdgimnasio) calls used to build the service objects cannot fail.
                if (!string.IsNullOrEmpty(cdgimnasio))
                {
                    try
                    {
                        cdgym = Convert.ToInt32(cdgimnasio);
                    }
                    catch (Exception)
                    {
                        throw new Exception("El campo cdgimnasio debe ser entero");
                    }
                }
                else
                {
                    throw new Exception("El campo cdgimnasio es obligatorio");
                }

                if (!string.IsNullOrEmpty(cdhorario_clase))
                {
                    try
                    {
                        cdhorario_class1 = Convert.ToInt32(cdhorario_clase);
                    }
                    catch (Exception)
                    {
                        throw new Exception("El campo cdhorario_clase debe ser entero");
                    }
                }
                else
                {
                    throw new Exception("El campo cdhorario_clase es obligatorio");
                }


                // Parsed with the es-ES culture set above, so day comes first. A time part is
                // accepted, but every later use takes only .Date.
                if (!string.IsNullOrEmpty(fechaclase))
                {
                    try
                    {
                        fecha_clase = Convert.ToDateTime(fechaclase);
                    }
                    catch (Exception)
                    {
                        throw new Exception("El campo fechaclase debe tener formato dd/mm/yyyy");
                    }
                }
                else
                {
                    throw new Exception("El campo fechaclase es obligatorio");
                }


                if (string.IsNullOrEmpty(intensidad))
                {
                    throw new Exception("El campo intensidad es obligatorio");
                }


                // cdplusu is optional. Empty, zero or negative input leaves cdplusu_user at 0,
                // which sends the plan search to the automatic branch at 176 instead of the
                // explicit lookup.
                if (!string.IsNullOrEmpty(cdplusu))
                {
                    try
                    {
                        cdplusu_user = Convert.ToInt32(cdplusu);
                    }
                    catch (Exception)
                    {
                        throw new Exception("El campo cdplusu debe ser entero");
                    }                    
                }

                //Datos parametrizables del gimnasio
                gim_gimnasio gym = new gim_gimnasio();
                GimnasioBll gymbll = new GimnasioBll(Convert.ToInt32(cdgimnasio));
                // A null result means the gym code is unknown. The returned gym supplies the megas
                // flag that decides between points and tickets for the rest of the method.
                gym = gymbll.GetGymById(cdgym);
                if (gym == null)
                {
                    throw new Exception("El código del gimnasio no existe");
                }

                //Datos del cliente que esta reservando
                gim_clientes cliente = new gim_clientes();
                ClientesBll clientebll = new ClientesBll(Convert.ToInt32(cdgimnasio));
                // The client must exist for this identification within this gym. Its
                // cli_dias_gracia_clases value is read later for the grace-period checks.
                cliente = clientebll.GetClienteByIdentificacionYGym(identif, cdgym);
                if (cliente == null)
                {
                    throw new Exception("El cliente no esta registrado y/o no pertenece al gimnasio");
                }

                // Both plan services are built up front. The two lists start empty and are filled
                // by only one of the branches below; which list ends up non-empty decides the
                // regular or special path at 193.
                PlanesUsuarioBll planbll = new PlanesUsuarioBll(Convert.ToInt32(cdgimnasio));
                PlanesUsuarioEspecialBll planbllEsp = new PlanesUsuarioEspecialBll(Convert.ToInt32(cdgimnasio));
                List<gim_planes_usuario> listaplanesusuar = new List<gim_planes_usuario>();
                List<gim_planes_usuario_especiales> listaplanesusuarEsp = new List<gim_planes_usuario_especiales>();
                //Saber si el cliente tiene plan de tiquetes o puntos;
                if (cdplusu_user > 0)
                {
                    // Explicit plan: typoPlan "Factura" or "" tries a regular plan with this code.
                    // If that is not found, or typoPlan is anything else, "Cortesia" or "" tries a
                    // special plan. Example: typoPlan "Cortesia" with cdplusu 42 skips the regular
                    // lookup and fetches special plan 42. A null typoPlan matches neither
                    // comparison, so it always ends in the exception at 167.
                    gim_planes_usuario planusuario = new gim_planes_usuario();
                    if (typoPlan == "Factura" || typoPlan == "")
                    {
                        planusuario = planbll.GetPlanUsuarioByCdplusu(cdplusu_user);

                        if (planusuario != null)
                        {
                            listaplanesusuar.Add(planusuario);
                        }
                        else
                        {
                            planusuario = null;
                        }
                    }
                    else
                    {
                        planusuario = null;
                    }
                    

                    if (planusuario == null)
                    {
                        gim_planes_usuario_especiales planusuarioEsp = new gim_planes_usuario_especiales();
                        if (typoPlan == "Cortesia" || typoPlan == "")
                        {
                            planusuarioEsp = planbllEsp.GetPlanUsuarioEspecialByCdplusu(cdplusu_user);                            
                        }
                        else
                        {
                            planusuarioEsp = null;
                        }
                        
                        if (planusuarioEsp == null)
                        {
                            throw new Exception("El plan del usuario seleccionado no existe");
                        }

                        // Reached only when no regular plan was added, so exactly one of the two
                        // lists holds one plan.
                        listaplanesusuarEsp.Add(planusuarioEsp);
                    }
                    
                }
                else
                {
                    // Automatic choice: all currently valid regular plans of the client in this
                    // gym. Special plans are consulted only when there are no regular ones. Having
                    // neither kind is an error.
                    listaplanesusuar = planbll.GetListaPlanesUsuariosVigentes(identif, cdgym);
                    if (listaplanesusuar.Count == 0)
                    {
                        PlanesUsuarioEspecialBll planEspbll = new PlanesUsuarioEspecialBll();
                        listaplanesusuarEsp = planEspbll.GetListaPlanesUsuariosEspecialesVigentes(identif, cdgym);
                        if (listaplanesusuarEsp.Count == 0)
                        {
                            throw new Exception("El cliente no tiene plan vigente (y/o) cortesia");
                        }
                    }
                    
                }             

                // The placeholders are fresh objects rather than null, so the counter checks at
                // 209/214 and 239/244 can read them even when the loops pick nothing. There, a
                // null counter is taken to mean no usable plan was selected.
                gim_planes_usuario planClienteReserva = new gim_planes_usuario();
                gim_planes_usuario_especiales planClienteReservaEsp = new gim_planes_usuario_especiales();
                bool PlanesEspeciales = false;

                // The first plan in list order that has a positive balance in the gym's unit is
                // chosen: points when gym.megas is set, tickets otherwise. Example: with tickets,
                // plans [A: 0 tickets, B: 5 tickets] select B.
                if (listaplanesusuar.Count > 0)
                {
                    //Vamos a buscar plan con forma de pago (mb, megas)
                    foreach(gim_planes_usuario planesusurio in listaplanesusuar)
                    {
                        if (gym.megas && planesusurio.plusu_puntosdisponibles != null && planesusurio.plusu_puntosdisponibles > 0) {
                            planClienteReserva = planesusurio;
                            break;
                        }
                        else if (!gym.megas && planesusurio.plusu_intcantidadtotaltiquetes != null && planesusurio.plusu_intcantidadtotaltiquetes > 0)
                        {
                            planClienteReserva = planesusurio;
                            break;
                        }
                    }

                    // Only the counter for the gym's own unit is checked, so a points gym does not
                    // care whether the chosen plan has tickets, and the reverse.
                    if (planClienteReserva.plusu_puntosdisponibles == null && gym.megas)
                    {
                        throw new Exception("El cliente no tiene puntos para realizar la reserva");
                    }

                    if (planClienteReserva.plusu_intcantidadtotaltiquetes == null && !gym.megas)
                    {
                        throw new Exception("El cliente no tiene tiquetes para realizar la reserva");
                    }

                }
                else
                {
                    //Vamos a buscar plan con forma de pago (mb, megas)
                    foreach (gim_planes_usuario_especiales planesusurio in listaplanesusuarEsp)
                    {
                        // Same selection rule as above, applied to special plans. PlanesEspeciales
                        // becomes true only when one is actually picked, and from here on it
                        // selects planClienteReservaEsp instead of planClienteReserva in every
                        // branch.
                        if (gym.megas && planesusurio.plusu_puntosdisponibles != null && planesusurio.plusu_puntosdisponibles > 0)
                        {
                            planClienteReservaEsp = planesusurio;
                            PlanesEspeciales = true;
                            break;
                        }
                        else if (!gym.megas && planesusurio.plusu_intcantidadtotaltiquetes != null && planesusurio.plusu_intcantidadtotaltiquetes > 0)
                        {
                            planClienteReservaEsp = planesusurio;
                            PlanesEspeciales = true;
                            break;
                        }
                    }

                    if (planClienteReservaEsp.plusu_puntosdisponibles == null && gym.megas)
                    {
                        throw new Exception("El cliente no tiene puntos en la cortesia para realizar la reserva");
                    }

                    if (planClienteReservaEsp.plusu_intcantidadtotaltiquetes == null && !gym.megas)
                    {
                        throw new Exception("El cliente no tiene tiquetes en la cortesia para realizar la reserva");
                    }

                }


                //Consultar el horario de la clase;
                HorariosClaseBll horariosbll = new HorariosClaseBll(Convert.ToInt32(cdgimnasio));
                gim_horarios_clase horarioclass = new gim_horarios_clase();
                // The row the caller picked provides cdclase, plus hora and hora_fin, which are
                // used at 581 to find the equivalent row for the requested date.
                horarioclass = horariosbll.GetById(cdhorario_class1);
                if (horarioclass == null)
                {
                    throw new Exception("El código de la clase seleccioanda no existe");
                }
                
                //Consultar los horarios de esa clase en todos los días
                List<gim_horarios_clase> lstHorariosClase = new List<gim_horarios_clase>();
                // Every schedule row of the same class in this gym, across all days and date
                // ranges; the loop at 574 searches these.
                lstHorariosClase = horariosbll.GetHorariosClase(horarioclass.cdclase, cdgym);
                if (lstHorariosClase.Count == 0)
                {
                    throw new Exception("No existe horarios registrados para la clase seleccionada");
                }

                //Obtenemos los datos de la clase
                gim_clases clase = new gim_clases();
                ClasesBll classbll = new ClasesBll(Convert.ToInt32(cdgimnasio));
                // The class record supplies cdsucursal, min_puntos and tiempo_maximo_reserva, all
                // used when the reservation is filled. A class with no branch cannot be booked
                // because the branch is needed for the entry-plan list.
                clase = classbll.GetClaseById(horarioclass.cdclase);
                if (clase == null)
                {
                    throw new Exception("La clase seleccionada no existe");
                }
                else if(clase.cdsucursal == null){
                    throw new Exception("La clase seleccionada esta registrada pero no esta asociada a una sucursal");
                }

                //Obtener los planes de ingreso a la clase
                List<gim_planes_sucursal_ingreso> lstplanesingreso = new List<gim_planes_sucursal_ingreso>();
                SucursalesBll suc = new SucursalesBll(Convert.ToInt32(cdgimnasio));
                // Plans allowed to enter the class's branch. The client's plan code must appear
                // among their sucing_intfkCodigoPlan values.
                lstplanesingreso = suc.ListaPlanesIngreso(cdgym, Convert.ToInt32(clase.cdsucursal));
                if (lstplanesingreso.Count == 0)
                {
                    throw new Exception("El gimnasio no tiene configurado los planes de ingreso para esta sucursal");
                }

                //Obtener los planes del gimnasio
                PlanesBll pb = new PlanesBll(Convert.ToInt32(cdgimnasio));
                List<gim_planes> lstplanes = new List<gim_planes>();
                // Full plan catalog of the gym, used to confirm the plan and read its description
                // and type.
                lstplanes = pb.ListaDePlanesByGym(cdgym);
                if (lstplanes.Count == 0)
                {
                    throw new Exception("No exiten planes registrados al gimnasio");
                }

                //Buscar si el plan del cliente es un plan de ingreso a sucursal
                bool planValidadoDescripcion = false;
                // These flags and values are set by the two matching passes below: the branch
                // entry check, then the catalog lookup keyed by the matched plan code.
                bool validaPlanRelacionadoSucursal = false;
                int planIdentificacion = 0;
                string tipoPlan = string.Empty;
                string PlanName = string.Empty;
                string tipoPlan2 = string.Empty;
                // The chosen plan's plusu_codigo_plan is compared with each branch entry plan. The
                // first match stores that code in planIdentificacion for the catalog lookup.
                if (!PlanesEspeciales)
                {
                    for (int i = 0; i < lstplanesingreso.Count; i++)
                    {
                        if (planClienteReserva.plusu_codigo_plan == lstplanesingreso[i].sucing_intfkCodigoPlan)
                        {
                            validaPlanRelacionadoSucursal = true;
                            planIdentificacion = Convert.ToInt32(planClienteReserva.plusu_codigo_plan);
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < lstplanesingreso.Count; i++)
                    {
                        if (planClienteReservaEsp.plusu_codigo_plan == lstplanesingreso[i].sucing_intfkCodigoPlan)
                        {
                            validaPlanRelacionadoSucursal = true;
                            planIdentificacion = Convert.ToInt32(planClienteReservaEsp.plusu_codigo_plan);
                            break;
                        }
                    }
                }

                if (!validaPlanRelacionadoSucursal)
                {
                    throw new Exception("El plan del cliente no esta autorizado para ingresar a la sucursal (y/o) gimnasio");
                }



                //Valida que el plan cliente exista en la tabla del gimnasio (Planes)
                for (int j = 0; j < lstplanes.Count; j++)
                {
                    // Catalog rows are matched on pla_codigo. The match supplies the description
                    // and type that are copied into the reservation at 694–695 and 761–762.
                    if (planIdentificacion == lstplanes[j].pla_codigo)
                    {
                        tipoPlan = lstplanes[j].pla_tipo;
                        PlanName = lstplanes[j].pla_descripc;
                        tipoPlan2 = lstplanes[j].pla_tipo;
                        planValidadoDescripcion = true;
                        break;
                    }
                }


                if (!planValidadoDescripcion)
                {
                    throw new Exception("El plan del cliente esta autorizado para realizar reserva. Pero el plan no esta configurado en la tabla de planes");
                }


                //Buscamos si el plan de la clase esta restringido
                List<gim_planes_clase> lstplanesclase = new List<gim_planes_clase>();
                bool TodaslasReservas = false;
                PlanesClaseBll planclase = new PlanesClaseBll(Convert.ToInt32(cdgimnasio));
                // Any rows in gim_planes_clase mean the class is limited to the plans listed
                // there. An empty list leaves TodaslasReservas false, and then every plan that
                // passed the branch check may book.
                lstplanesclase = planclase.listaPlanesClase(clase.cdclase, cdgym);
                if (lstplanesclase.Count > 0)
                {
                    TodaslasReservas = true;
                }

                //Buscamos el plan del saciador o gimnasio
                bool mostrarclasePlan = true;
                int planEncontrado = 0;
                PlanesBll saciadorbll = new PlanesBll(Convert.ToInt32(cdgimnasio));
                gim_planes SaciadorPlan = new gim_planes();

                // The client's plan code is turned into a catalog cdplan through GetPlanByIdPlan
                // and compared with the class's listed cdplan values, a different key from the
                // pla_codigo match at 341. If the lookup returns null, planEncontrado stays 0 and
                // matches only a restriction row whose cdplan is 0.
                if (TodaslasReservas)
                {
                    mostrarclasePlan = false;//Solamente si tiene ese saciador es que puede ver la clase
					if(!PlanesEspeciales){  
						SaciadorPlan = saciadorbll.GetPlanByIdPlan(Convert.ToInt32(planClienteReserva.plusu_codigo_plan), Convert.ToInt32(cdgimnasio));
						if (SaciadorPlan != null)
						{
							planEncontrado = SaciadorPlan.cdplan;
						}

						for (int p = 0; p < lstplanesclase.Count; p++)
						{
							if (lstplanesclase[p].cdplan == planEncontrado)
							{
								mostrarclasePlan = true;
								break;
							}
						}
					}else{
						SaciadorPlan = saciadorbll.GetPlanByIdPlan(Convert.ToInt32(planClienteReservaEsp.plusu_codigo_plan), Convert.ToInt32(cdgimnasio));
						if (SaciadorPlan != null)
						{
							planEncontrado = SaciadorPlan.cdplan;
						}

						for (int p = 0; p < lstplanesclase.Count; p++)
						{
							if (lstplanesclase[p].cdplan == planEncontrado)
							{
								mostrarclasePlan = true;
								break;
							}
						}
					}
                }


                if (!mostrarclasePlan)
                {
                    throw new Exception("La clase esta asociada a un plan. Por lo tanto no permite la reserva con el plan vigente del cliente");
                }

                // Vnuevo is set when the plan is flagged avisado. Vvencido is set when today is
                // before the purchase date or after the expiry date. descontarTiquete becomes true
                // only on the ticket path, and it later decides between charging a ticket and
                // charging points.
                bool Vnuevo = false;
                bool Vvencido = false;
                int gracia = 0;
                bool descontarTiquete = false;

                // Four near-identical branches: tickets or points (gym.megas), each for a regular
                // or special plan. Each rejects a zero balance and then applies the same grace
                // rule.
                if (!gym.megas)
                {
                    if (!PlanesEspeciales)
                    {
                        if (planClienteReserva.plusu_intcantidadtotaltiquetes == 0)
                        {
                            throw new Exception("El cliente no tiene tiquetes disponibles para realizar reserva de clases");
                        }

                        if (Convert.ToBoolean(planClienteReserva.plusu_avisado))
                        {
                            Vnuevo = true;
                        }

                        if (Convert.ToDateTime(planClienteReserva.plusu_fecha_compra).Date > FECHA_ACTUAL.Date || Convert.ToDateTime(planClienteReserva.plusu_fecha_vcto).Date < FECHA_ACTUAL.Date)
                        {
                            Vvencido = true;
                        }

                        if (Vnuevo || Vvencido)
                        {
                            // Missing grace days count as 0, and 0 rejects any avisado or vencido
                            // plan outright.
                            gracia = cliente.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(cliente.cli_dias_gracia_clases);
                            if (gracia == 0)
                            {
                                throw new Exception("El cliente esta avisado o vencido y no tiene dias de gracia para reserva");
                            }

                            // The class date must lie between the expiry date and the expiry date
                            // plus grace days, inclusive. Example: expiry on day 10 with 3 grace
                            // days accepts classes on days 10 to 13 and rejects day 9 and day 14.
                            // So an avisado plan that has not yet expired can book only on or
                            // after its expiry date.
                            if (Convert.ToDateTime(planClienteReserva.plusu_fecha_vcto).Date <= fecha_clase.Date && Convert.ToDateTime(planClienteReserva.plusu_fecha_vcto).AddDays(gracia).Date >= fecha_clase.Date)
                            {

                            }
                            else
                            {
                                throw new Exception("El plan esta vencido para esta fecha y la reserva se esta realizando para los dias que no tiene dias de gracia");
                            }
                        }

                        // Set only after every ticket check has passed. The points branches below
                        // never set it, so on those paths the record charges clase.min_puntos
                        // instead.
                        descontarTiquete = true;
                    }
                    else
                    {
                        if (planClienteReservaEsp.plusu_intcantidadtotaltiquetes == 0)
                        {
                            throw new Exception("El cliente no tiene tiquetes disponibles para realizar reserva de clases");
                        }
                        if (Convert.ToBoolean(planClienteReservaEsp.plusu_avisado))
                        {
                            Vnuevo = true;
                        }

                        if (Convert.ToDateTime(planClienteReservaEsp.plusu_fecha_compra).Date > FECHA_ACTUAL.Date || Convert.ToDateTime(planClienteReservaEsp.plusu_fecha_vcto).Date < FECHA_ACTUAL.Date)
                        {
                            Vvencido = true;
                        }

                        if (Vnuevo || Vvencido)
                        {
                            gracia = cliente.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(cliente.cli_dias_gracia_clases);
                            if (gracia == 0)
                            {
                                throw new Exception("El cliente esta avisado o vencido y no tiene dias de gracia");
                            }

                            if (Convert.ToDateTime(planClienteReservaEsp.plusu_fecha_vcto).Date <= fecha_clase.Date && Convert.ToDateTime(planClienteReservaEsp.plusu_fecha_vcto).AddDays(gracia).Date >= fecha_clase.Date)
                            {

                            }
                            else
                            {
                                throw new Exception("El plan esta vencido para esta fecha y la reserva se esta realizando para los dias que no tiene dias de gracia");
                            }
                        }

                        descontarTiquete = true;
                    }
                }
                else
                {
                    // Points path: same avisado/vencido and grace logic, but the balance checked
                    // is plusu_puntosdisponibles. The check against the class's minimum points
                    // happens later, while the record is filled.
                    if (!PlanesEspeciales)
                    {
                        if (planClienteReserva.plusu_puntosdisponibles == 0)
                        {
                            throw new Exception("El cliente no tiene puntos disponibles para realizar reserva de clases");
                        }
                        if (Convert.ToBoolean(planClienteReserva.plusu_avisado))
                        {
                            Vnuevo = true;
                        }

                        if (Convert.ToDateTime(planClienteReserva.plusu_fecha_compra).Date > FECHA_ACTUAL.Date || Convert.ToDateTime(planClienteReserva.plusu_fecha_vcto).Date < FECHA_ACTUAL.Date)
                        {
                            Vvencido = true;
                        }

                        if (Vnuevo || Vvencido)
                        {
                            gracia = cliente.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(cliente.cli_dias_gracia_clases);
                            if (gracia == 0)
                            {
                                throw new Exception("El cliente esta avisado o vencido y no tiene dias de gracia");
                            }

                            if (Convert.ToDateTime(planClienteReserva.plusu_fecha_vcto).Date <= fecha_clase.Date && Convert.ToDateTime(planClienteReserva.plusu_fecha_vcto).AddDays(gracia).Date >= fecha_clase.Date)
                            {

                            }
                            else
                            {
                                throw new Exception("El plan esta vencido para esta fecha y la reserva se esta realizando para los dias que no tiene dias de gracia");
                            }
                        }
                    }
                    else
                    {
                        if (planClienteReservaEsp.plusu_puntosdisponibles == 0)
                        {
                            throw new Exception("El cliente no dispone de puntos disponibles para realizar reserva de clases");
                        }
                        if (Convert.ToBoolean(planClienteReservaEsp.plusu_avisado))
                        {
                            Vnuevo = true;
                        }

                        if (Convert.ToDateTime(planClienteReservaEsp.plusu_fecha_compra).Date > FECHA_ACTUAL.Date || Convert.ToDateTime(planClienteReservaEsp.plusu_fecha_vcto).Date < FECHA_ACTUAL.Date)
                        {
                            Vvencido = true;
                        }

                        if (Vnuevo || Vvencido)
                        {
                            gracia = cliente.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(cliente.cli_dias_gracia_clases);
                            if (gracia == 0)
                            {
                                throw new Exception("El cliente esta avisado o vencido y no tiene dias de gracia");
                            }

                            if (Convert.ToDateTime(planClienteReservaEsp.plusu_fecha_vcto).Date <= fecha_clase.Date && Convert.ToDateTime(planClienteReservaEsp.plusu_fecha_vcto).AddDays(gracia).Date >= fecha_clase.Date)
                            {

                            }
                            else
                            {
                                throw new Exception("El plan esta vencido para esta fecha y la reserva se esta realizando para los dias que no tiene dias de gracia");
                            }
                        }
                    }                  
                }

                //Consultar el horario de la clase seleccionada;
                var cultureInfo = new System.Globalization.CultureInfo("es-ES");
                // A schedule row matches when the class date is within fecha_inicio..fecha_fin and
                // its start and end times equal those of the row the caller picked. Its dia must
                // also equal the es-ES weekday name of the date, for example "lunes" or
                // "miércoles", so stored names need the same accents; only case is ignored. A row
                // whose dia is "festivos" also matches on any date whose weekday name differs, as
                // long as the times match.
                bool existenclaseshorariosfechas = false;
                int idhorariosClaseEncontrada = 0;
                int salon = 0;
                for (int i = 0; i < lstHorariosClase.Count; i++)
                {
                    if (fecha_clase.Date >= Convert.ToDateTime(lstHorariosClase[i].fecha_inicio).Date && fecha_clase.Date <= Convert.ToDateTime(lstHorariosClase[i].fecha_fin).Date)
                    {
                        //Buscamos si el dia de la semana es el dia de la reserva
                        if (lstHorariosClase[i].dia.ToLower() == cultureInfo.DateTimeFormat.GetDayName(fecha_clase.DayOfWeek).ToLower())
                        {
                            if (Convert.ToDateTime(horarioclass.hora).TimeOfDay == lstHorariosClase[i].hora.TimeOfDay && Convert.ToDateTime(horarioclass.hora_fin).TimeOfDay == lstHorariosClase[i].hora_fin.TimeOfDay)
                            {
                                existenclaseshorariosfechas = true;
                                // The matched row's id is stored in the reservation, so this can
                                // be a different row from the one the caller passed when the same
                                // time slot exists on several days.
                                idhorariosClaseEncontrada = lstHorariosClase[i].cdhorario_clase;
                                salon = Convert.ToInt32(lstHorariosClase[i].salon);
                                break;
                            }
                        }
                        else//Buscamos si el día es festivo
                        {
                            if (lstHorariosClase[i].dia.ToLower() == "festivos")
                            {
                                if (Convert.ToDateTime(horarioclass.hora).TimeOfDay == lstHorariosClase[i].hora.TimeOfDay && Convert.ToDateTime(horarioclass.hora_fin).TimeOfDay == lstHorariosClase[i].hora_fin.TimeOfDay)
                                {
                                    existenclaseshorariosfechas = true;
                                    idhorariosClaseEncontrada = lstHorariosClase[i].cdhorario_clase;
                                    salon = Convert.ToInt32(lstHorariosClase[i].salon);
                                    break;
                                }
                            }
                        }
                    }
                }


                // Rejects dates outside every row's range, and dates whose weekday has no row at
                // the picked times.
                if (!existenclaseshorariosfechas)
                {
                    throw new Exception("No existen clases para la fecha y dia solicitada");
                }

                //Proceder a reservar
                //Primero consultar el utimo idreserva para colocarlo como ultreserva
                if (existenclaseshorariosfechas)
                {
                    // The client's earlier reservations in this gym are scanned for the highest
                    // cdreserva, and its class date is kept. With no earlier reservations, the id
                    // stays 0 and the date stays at the current time.
                    List<vw_ListaMisReservas> lstmisReservas = new List<vw_ListaMisReservas>();
                    ReservasBll reservabll = new ReservasBll(Convert.ToInt32(cdgimnasio));
                    int ultimareserva = 0;
                    DateTime fechalastRese = DateTime.Now;
                    lstmisReservas = reservabll.GetMisReservas(identif, cdgym);
                    if (lstmisReservas.Count == 0)
                    {
                        ultimareserva = 0;
                    }
                    else
                    {
                        for (int i = 0; i < lstmisReservas.Count; i++)
                        {
                            if (lstmisReservas[i].cdreserva > ultimareserva)
                            {
                                ultimareserva = lstmisReservas[i].cdreserva;
                                fechalastRese = lstmisReservas[i].fecha_clase;
                            }
                        }
                    }

                    gim_reservas reserva = new gim_reservas();
                    // The two branches differ only in where the plan data comes from (cdplusu vs
                    // cdplusuesp), in tipo_Corte_Fact being set only for regular plans, in the
                    // null guard on intensidad, and in the days-left arithmetic.
                    if (!PlanesEspeciales)
                    {
                        reserva.IdentificacionCliente = identif;
                        reserva.cdplusu = planClienteReserva.cdplusu;
                        reserva.cdclase = horarioclass.cdclase;
                        reserva.cdgimnasio = cdgym;
                        reserva.cdhorario_clase = idhorariosClaseEncontrada;
                        // The stored class time is the requested date plus the picked row's start
                        // time, printed and parsed back under es-ES. Example: a class at 18:30 is
                        // stored with 18:30:00 on the requested day.
                        reserva.fecha_clase = Convert.ToDateTime(fecha_clase.ToShortDateString() + " " + horarioclass.hora.TimeOfDay);
                        reserva.intensidad = intensidad1;
                        reserva.estado = "Activa";
                        reserva.tipo_Corte_Fact = typoPlan;
                        // An expired booking inside its grace window spends no ticket and records
                        // the full balance. Otherwise one ticket is used and the balance drops by
                        // one. Example: 8 tickets on a current plan give tiq_utilizados 1 and
                        // tiq_vigentes_al_reservar 7; the same plan expired but within grace gives
                        // 0 and 8. On the points path both fields are 0.
                        if (Vvencido)
                        {
                            reserva.tiq_utilizados = 0;
                            reserva.tiq_vigentes_al_reservar = descontarTiquete ? Convert.ToInt32(planClienteReserva.plusu_intcantidadtotaltiquetes) : 0;
                        }
                        else
                        {
                            reserva.tiq_utilizados = descontarTiquete ? 1 : 0;
                            reserva.tiq_vigentes_al_reservar = descontarTiquete ? Convert.ToInt32(planClienteReserva.plusu_intcantidadtotaltiquetes) - 1 : 0;
                        }

                        // Points are charged only when no ticket was charged and the plan is not
                        // expired. The balance must then cover clase.min_puntos. Example: 20
                        // points and a 5-point class give megas_utilizadas 5.
                        if (!descontarTiquete)
                        {
                            if (!Vvencido)
                            {
                                if (planClienteReserva.plusu_puntosdisponibles >= clase.min_puntos)
                                {
                                    reserva.megas_utilizadas = Convert.ToInt32(clase.min_puntos);
                                }
                                else
                                {
                                    throw new Exception("El cliente no posee suficientes puntos para realizar reserva para esta clase");
                                }
                            }
                            else
                            {
                                reserva.megas_utilizadas = 0;
                            }
                        }
                        else
                        {
                            reserva.megas_utilizadas = 0;
                        }

                        if (!Vvencido)
                        {
                            // On the ticket path the points balance is recorded unchanged. On the
                            // points path it is the balance after the charge, so the example above
                            // records 15. An expired points plan records 0.
                            reserva.megas_vigentes_al_reservar = descontarTiquete ? Convert.ToInt32(planClienteReserva.plusu_puntosdisponibles) : Convert.ToInt32(planClienteReserva.plusu_puntosdisponibles) - Convert.ToInt32(clase.min_puntos);
                        }
                        else
                        {
                            reserva.megas_vigentes_al_reservar = descontarTiquete ? Convert.ToInt32(planClienteReserva.plusu_puntosdisponibles) : 0;
                        }
                        reserva.fecha_ultima_reserva = fechalastRese;
                        reserva.observaciones_cancela = string.Empty;
                        reserva.cdultima_reserva = ultimareserva;
                        // Latest cancellation moment: the class start minus tiempo_maximo_reserva
                        // minutes. Example: 18:30 with 120 gives 16:30 on the same day.
                        reserva.fecha_maxima_cancelacion = reserva.fecha_clase.AddMinutes(-Convert.ToInt32(clase.tiempo_maximo_reserva));
                        reserva.descripcion_plan = PlanName;
                        reserva.tipo_plan = tipoPlan2;
                        reserva.fecha_vigencia_plan = Convert.ToDateTime(planClienteReserva.plusu_fecha_vcto);
                        // Whole days from today to the expiry date, taken from dates only, so the
                        // figure is negative once the plan has expired. Example: expiry five days
                        // from today gives "5".
                        reserva.dias_disponibles_plan = Convert.ToInt32((Convert.ToDateTime(planClienteReserva.plusu_fecha_vcto).Date - FECHA_ACTUAL.Date).TotalDays).ToString();// diferencia entre fecha vigente mas alta y fecha actual
                        reserva.res_modificado = 1;
                        reserva.bits_replica = "111111111111111111111111111111";
                        // An empty or null location is stored as "0".
                        reserva.ubi_reserva = (String.IsNullOrEmpty(ubicacion)) ? "0" : ubicacion;
                        reserva.fksalon = salon;
                        // gracia stays 0 unless the plan was avisado or vencido, because it is
                        // read only inside those branches.
                        reserva.dias_gracia = gracia;
                        reserva.cdsucursal = clase.cdsucursal;
                    }
                    else
                    {
                        reserva.IdentificacionCliente = identif;
                        reserva.cdplusu = planClienteReservaEsp.cdplusuesp;
                        reserva.cdclase = horarioclass.cdclase;
                        reserva.cdgimnasio = cdgym;
                        reserva.cdhorario_clase = idhorariosClaseEncontrada;
                        // Same date-and-time rebuild as for regular plans, so it depends on the
                        // es-ES culture set at the start of the method.
                        reserva.fecha_clase = Convert.ToDateTime(fecha_clase.ToShortDateString() + " " + horarioclass.hora.TimeOfDay);
                        reserva.intensidad = (string.IsNullOrEmpty(intensidad1)) ? "" : intensidad1;
                        reserva.estado = "Activa";
                        if (Vvencido)
                        {
                            reserva.tiq_utilizados = 0;
                            reserva.tiq_vigentes_al_reservar = descontarTiquete ? Convert.ToInt32(planClienteReservaEsp.plusu_intcantidadtotaltiquetes) : 0;
                        }
                        else
                        {
                            reserva.tiq_utilizados = descontarTiquete ? 1 : 0;
                            reserva.tiq_vigentes_al_reservar = descontarTiquete ? Convert.ToInt32(planClienteReservaEsp.plusu_intcantidadtotaltiquetes) - 1 : 0;
                        }

                        if (!descontarTiquete)
                        {
                            if (!Vvencido)
                            {
                                // Same points rule as the regular branch, read from the special
                                // plan's balance.
                                if (planClienteReservaEsp.plusu_puntosdisponibles >= clase.min_puntos)
                                {
                                    reserva.megas_utilizadas = Convert.ToInt32(clase.min_puntos);
                                }
                                else
                                {
                                    throw new Exception("El cliente no posee suficientes puntos para realizar reserva para esta clase");
                                }
                            }
                            else
                            {
                                reserva.megas_utilizadas = 0;
                            }
                        }
                        else
                        {
                            reserva.megas_utilizadas = 0;
                        }

                        if (!Vvencido)
                        {
                            reserva.megas_vigentes_al_reservar = descontarTiquete ? Convert.ToInt32(planClienteReservaEsp.plusu_puntosdisponibles) : Convert.ToInt32(planClienteReservaEsp.plusu_puntosdisponibles) - Convert.ToInt32(clase.min_puntos);
                        }
                        else
                        {
                            reserva.megas_vigentes_al_reservar = descontarTiquete ? Convert.ToInt32(planClienteReservaEsp.plusu_puntosdisponibles) : 0;
                        }
                        reserva.fecha_ultima_reserva = fechalastRese;
                        reserva.observaciones_cancela = string.Empty;
                        reserva.cdultima_reserva = ultimareserva;
                        reserva.fecha_maxima_cancelacion = reserva.fecha_clase.AddMinutes(-Convert.ToInt32(clase.tiempo_maximo_reserva));
                        reserva.descripcion_plan = PlanName;
                        reserva.tipo_plan = tipoPlan2;
                        reserva.fecha_vigencia_plan = Convert.ToDateTime(planClienteReservaEsp.plusu_fecha_vcto);
                        // Unlike the regular branch, this uses the full expiry DateTime rather
                        // than its date part. TotalDays can then carry a fraction, and
                        // Convert.ToInt32 rounds it to the nearest whole day.
                        reserva.dias_disponibles_plan = Convert.ToInt32((Convert.ToDateTime(planClienteReservaEsp.plusu_fecha_vcto) - FECHA_ACTUAL).TotalDays).ToString();
                        reserva.res_modificado = 1;
                        reserva.bits_replica = "111111111111111111111111111111";
                        reserva.ubi_reserva = (String.IsNullOrEmpty(ubicacion)) ? "0" : ubicacion;
                        reserva.fksalon = salon;
                        reserva.dias_gracia = gracia;
                        reserva.cdsucursal = clase.cdsucursal;
                    }

                    // The built record is handed over together with descontarTiquete and
                    // PlanesEspeciales, which tell InsertarReserva whether a ticket was charged
                    // and which plan table cdplusu refers to. The id it returns becomes the
                    // method's result.
                    int idreturn = reservabll.InsertarReserva(reserva, descontarTiquete, PlanesEspeciales);
                    return idreturn.ToString();
                }

            }

            return null;
        }
    }
}
