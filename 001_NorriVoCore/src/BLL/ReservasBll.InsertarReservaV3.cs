/*
 * Validates a class booking request step by step and, when every check passes, builds a
 * gim_reservas row and hands it to InsertarReserva, returning the new reservation code as text.
 * Control runs strictly top-down: parse inputs, look up the gym and client, pick a plan (a given
 * plan code, else active regular plans, else active special plans), then check the balance in
 * tickets or points depending on the gym's megas flag. It then checks the class, branch and plan
 * authorisation, applies the grace-day rules for warned or expired plans, and matches the
 * requested date against the class schedule. Every failed check throws a plain Exception with a
 * Spanish message, so nothing is written unless all rules pass. The chosen plan lives in either
 * objPlanValidaSaldo or olanespecialvalidadsaldo, and esPlanCortesia decides which one every later
 * step reads.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Xml.Serialization;
namespace NorriVo.Core.BLL
{
    public partial class ReservasBll
    {
        /// <summary>
        /// Every argument arrives as a string and is parsed here; cdplusu is optional, and Especial
        /// says whether that code names a special plan rather than a regular one. The result is the
        /// code returned by InsertarReserva as text; a rejected request always ends in an
        /// Exception, never in a return value.
        /// </summary>
        public string insertarReservaV3(string Identificacion, string cdgimnasio, string cdhorario_clase, string fechaclase, string intensidad, string ubicacion, string cdplusu, bool Especial)
        {
            #region ValidacionCampos
            #region Variables
            
            System.IFormatProvider proveedorFormato = new System.Globalization.CultureInfo("es-ES", true);
            // The thread culture is switched to es-ES for the rest of the call. As a result, every
            // Convert.ToDateTime below reads day-first, GetDayName yields Spanish weekday names,
            // and ToShortDateString later produces text that parses back under the same culture.
            // Nothing resets it, so the calling thread keeps es-ES after this method returns.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("es-ES");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es-ES");
            string strIdentificacion = Identificacion;
            // Parsed codes start at 0; intCdPlanUsuario keeps that 0 when cdplusu is omitted,
            // which selects the automatic plan search further down.
            int intCdGimnasio = 0;
            int intCdPlanUsuario = 0;
            int intcdhorarioclase = 0;
            DateTime convFechaClase;
            string strIntensidad = intensidad;
            // Today's date without time, the reference for the purchase and expiry checks and for
            // the remaining-days count stored on the reservation.
            DateTime fechaactual = DateTime.Now.Date;
            #endregion
            #region Validaciones
            //Validacion de CampoCedula
            if (string.IsNullOrEmpty(Identificacion))
            {
                // Only null or empty identification is rejected here; the value is used as given
                // for the client lookup and trimmed only when compared with a plan owner.
                throw new Exception("El campo identifiación del cliente es obligatorio");
            }
            //Validacion campoCodigoGym
            if (!string.IsNullOrEmpty(cdgimnasio))
            {
                try
                {
                    // Convert.ToInt32 throws both for non-numeric text such as "12a" and for
                    // values beyond the Int32 range; both cases surface as the same message below.
                    // Zero and negative numbers parse fine and go on to the gym lookup.
                    intCdGimnasio = Convert.ToInt32(cdgimnasio);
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
            
            //Validacion campo cdhorarioclase
            if (!string.IsNullOrEmpty(cdhorario_clase))
            {
                try
                {
                    // Same parsing rule as the gym code; this code names the schedule row whose
                    // class and times the booking must match.
                    intcdhorarioclase = Convert.ToInt32(cdhorario_clase);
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

            //Validacion Campo Fecha

            if (!string.IsNullOrEmpty(fechaclase))
            {

                try
                {
                    // Parsed under the es-ES culture set above, so the text is read day-first; any
                    // time part is kept here, but every later comparison uses only .Date.
                    convFechaClase = Convert.ToDateTime(fechaclase);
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
            //Validacion campo Intensidad
            if (string.IsNullOrEmpty(intensidad))
            {
                throw new Exception("El campo intensidad es obligatorio");
            }

            //Campo Opcional el codigo del plan del usuario



            if (!string.IsNullOrEmpty(cdplusu))
            {
                try
                {
                    // A value of 0 or below parses but still leads to the automatic plan search,
                    // because only a positive code selects a specific plan.
                    intCdPlanUsuario = Convert.ToInt32(cdplusu);
                }
                catch (Exception)
                {

                    throw new Exception("El campo cdplusu debe ser entero");

                }
            }

            //Se valida el gimanasio

            NorriVo.Core.DAL.gim_gimnasio objgym = new gim_gimnasio();
            GimnasioBll objGymBll = new GimnasioBll();
            // objgym's megas flag later decides whether balances are counted in tickets (false) or
            // in points (true).
            objgym = objGymBll.GetGymById(intCdGimnasio); //Obtenemos el gimnasio(Si existe con su código)
            if (objgym == null)
            {
                throw new Exception("El código del gimnasio no existe");
            }


            //Se valida el cliente


            NorriVo.Core.DAL.gim_clientes objCliente = new gim_clientes();
            ClientesBll objclientbll = new ClientesBll();
            // The client must exist for this gym; objCliente is kept because its
            // cli_dias_gracia_clases value drives the grace-day rules further down.
            objCliente = objclientbll.GetClienteByIdentificacionYGym(strIdentificacion, intCdGimnasio);//Buscamos el cliente con su cedula y el gimnasio
            if (objCliente == null)
            {
                throw new Exception("El cliente no esta registrado y/o no pertenece al gimnasio");
            }


            /*
            * Se obtienen los planes del usuario por su código
           si no se indica, se obtienen los planes vigentes y, si no hay, los planes especiales vigentes
           */

            PlanesUsuarioBll objPlanUsuarioBll = new PlanesUsuarioBll();
            PlanesUsuarioEspecialBll objPlanesUsuariosESpecialbll = new PlanesUsuarioEspecialBll();
            // Only one of these two lists ends up holding plans, and which one it is decides
            // whether a regular or a special plan is booked.
            List<gim_planes_usuario> objListPlanUsuario = new List<gim_planes_usuario>();
            List<gim_planes_usuario_especiales> objListPlanUsuarioEspeciales = new List<gim_planes_usuario_especiales>();
            // A positive cdplusu picks one plan, looked up as special when Especial is true and as
            // regular otherwise. Without it, the client's active regular plans are used, and
            // special plans only when no regular one is active.
            if (intCdPlanUsuario > 0)
            {
                //Obteniendo el plan por Id
                gim_planes_usuario objPlanUsuario = new gim_planes_usuario();
                if (Especial == false)
                {
                    objPlanUsuario = objPlanUsuarioBll.GetPlanUsuarioByCdplusu(intCdPlanUsuario);
                    // A regular plan found under that code must belong to this client and gym; the
                    // identifications are compared after trimming both. Any mismatch is reported
                    // as a non-existent plan.
                    if (objPlanUsuario != null && (objPlanUsuario.plusu_identifi_cliente.Trim() != strIdentificacion.Trim() || objPlanUsuario.cdgimnasio != intCdGimnasio))
                    {
                        throw new Exception("El plan del usuario seleccionado no existe");
                    }
                }
                else
                {
                    // Clearing the regular plan is what sends control into the special-plan lookup
                    // just below.
                    objPlanUsuario = null;
                }
                if (Especial == true && objPlanUsuario == null)
                {
                    gim_planes_usuario_especiales objplanuesp = new gim_planes_usuario_especiales();
                    objplanuesp = objPlanesUsuariosESpecialbll.GetPlanUsuarioEspecialByCdplusu(intCdPlanUsuario);
                    // For special plans a missing row is rejected as well, together with the same
                    // owner and gym check as in the regular case.
                    if (objplanuesp == null || objplanuesp.plusu_identifi_cliente.Trim() != strIdentificacion.Trim() || objplanuesp.cdgimnasio != intCdGimnasio)
                    {
                        throw new Exception("El plan del usuario seleccionado no existe");
                    }

                    objListPlanUsuarioEspeciales.Add(objplanuesp);
                }
                else
                {
                    objListPlanUsuario.Add(objPlanUsuario);
                }
            }
            else
            {
                // Regular active plans take precedence; special plans are fetched only when this
                // list is empty, so a client holding both is always booked against a regular plan.
                objListPlanUsuario = objPlanUsuarioBll.GetListaPlanesUsuariosVigentes(strIdentificacion, intCdGimnasio);
                if (objListPlanUsuario.Count == 0)
                {
                    PlanesUsuarioEspecialBll objplanespecialBll = new PlanesUsuarioEspecialBll();
                    objListPlanUsuarioEspeciales = objplanespecialBll.GetListaPlanesUsuariosEspecialesVigentes(strIdentificacion, intCdGimnasio);
                    if (objListPlanUsuarioEspeciales.Count == 0)
                    {
                        throw new Exception("El cliente no tiene plan vigente (y/o) cortesia");
                    }
                }

            }


            //Se valida que tenga saldo en el plan

            gim_planes_usuario objPlanValidaSaldo = new gim_planes_usuario();
            gim_planes_usuario_especiales olanespecialvalidadsaldo = new gim_planes_usuario_especiales();
            // esPlanCortesia becomes true only when a special plan is picked in the loop below.
            // From then on it decides whether objPlanValidaSaldo or olanespecialvalidadsaldo feeds
            // every later check and the new reservation.
            bool esPlanCortesia = false;
            if (objListPlanUsuario.Count > 0)
            {


                // Picks the first plan in list order that has a positive balance of the kind the
                // gym uses: tickets when megas is false, points when it is true. For example,
                // regular plans holding 0 and then 3 tickets select the second one.
                foreach (var plans in objListPlanUsuario)
                {


                    if (objgym.megas == false)
                    {
                        if (plans.plusu_intcantidadtotaltiquetes > 0)
                        {


                            objPlanValidaSaldo = plans;
                            break;

                        }
                    }
                    else
                    {


                        if (plans.plusu_puntosdisponibles > 0)
                        {

                            objPlanValidaSaldo = plans;
                            break;
                        }
                    }

                }

                // If no plan qualified, objPlanValidaSaldo is still the empty entity constructed
                // above, so a null counter here means nothing was selected and the request stops.
                if (objPlanValidaSaldo.plusu_puntosdisponibles == null && objgym.megas == true)
                {

                    throw new Exception("El cliente no tiene puntos para realizar la reserva");

                }
                if (objPlanValidaSaldo.plusu_intcantidadtotaltiquetes == null && objgym.megas == false)
                {
                    throw new Exception("El cliente no tiene tiquetes para realizar la reserva");

                }


            }
            else
            {

                // Same first-positive-balance selection, over special plans; choosing one marks
                // the booking as a courtesy booking through esPlanCortesia.
                foreach (var plans in objListPlanUsuarioEspeciales)
                {


                    if (objgym.megas == false)
                    {
                        if (plans.plusu_intcantidadtotaltiquetes > 0)
                        {


                            olanespecialvalidadsaldo = plans;
                            esPlanCortesia = true;
                            break;

                        }
                    }
                    else
                    {


                        if (plans.plusu_puntosdisponibles > 0)
                        {

                            olanespecialvalidadsaldo = plans;
                            esPlanCortesia = true;
                            break;
                        }
                    }

                }

                // Same no-selection test as for regular plans, with courtesy-specific messages.
                if (olanespecialvalidadsaldo.plusu_puntosdisponibles == null && objgym.megas == true)
                {

                    throw new Exception("El cliente no tiene puntos en la cortesia para realizar la reserva");

                }
                if (olanespecialvalidadsaldo.plusu_intcantidadtotaltiquetes == null && objgym.megas == false)
                {
                    throw new Exception("El cliente no tiene tiquetes en la cortesia para realizar la reserva");

                }


            }






            //Se valida el horario de la clase
            HorariosClaseBll hcBll = new HorariosClaseBll();
            gim_horarios_clase objHorarioClase;
            // The requested schedule row supplies the class code and the start and end times that
            // must later match a schedule row valid for the requested date.
            objHorarioClase = hcBll.GetById(intcdhorarioclase);
            if (objHorarioClase == null)
            {
                throw new Exception("El código de la clase seleccioanda no existe");
            }

            //Se obtienen los horarios de la clase
            List<gim_horarios_clase> LstHorariosClase = new List<gim_horarios_clase>();
            // All schedule rows of that class at this gym; the date matching near the end searches
            // this list, not only the requested row.
            LstHorariosClase = hcBll.GetHorariosClase(objHorarioClase.cdclase, intCdGimnasio);
            if (LstHorariosClase.Count == 0)
            {
                throw new Exception("No existe horarios registrados para la clase seleccionada");
            }



            //Se valida la clase
            gim_clases objclase = new gim_clases();
            ClasesBll clasebll = new ClasesBll();
            // The class row provides the branch, min_puntos and tiempo_maximo_reserva, all of
            // which the new reservation needs.
            objclase = clasebll.GetClaseById(objHorarioClase.cdclase);
            if (objclase == null)
            {
                throw new Exception("La clase seleccionada no existe");
            }
            // The branch is required because the entry-plan configuration on the next step is read
            // per branch.
            if (objclase.cdsucursal == null)
            {
                throw new Exception("La clase seleccionada esta registrada pero no esta asociada a una sucursal");
            }

            //Se valida que este configurado el gimansio con los planes de ingreso
            List<gim_planes_sucursal_ingreso> listplanesingreso;
            listplanesingreso = new List<gim_planes_sucursal_ingreso>();
            SucursalesBll sucursalesBll=new SucursalesBll();
            // Entry plans configured for this gym and the class's branch; an empty list blocks
            // every booking at that branch.
            listplanesingreso = sucursalesBll.ListaPlanesIngreso(intCdGimnasio, Convert.ToInt32(objclase.cdsucursal));
            if (listplanesingreso.Count == 0)
            {
                throw new Exception("El gimnasio no tiene configurado los planes de ingreso para esta sucursal");
            }



            //Se valida el plan del cliente con la lista de planes y se obtiene la descrp y el tipo del plan del cliente
            PlanesBll planesbll = new PlanesBll();
            List<gim_planes> listaPlanes = new List<gim_planes>();
            // The gym's plan catalogue, searched later for the client's plan code to obtain its
            // type and description.
            listaPlanes = planesbll.ListaDePlanesByGym(intCdGimnasio);
            if (listaPlanes.Count == 0)
            {
                throw new Exception("No exiten planes registrados al gimnasio");
            }
            //Se valida que ese plan este configurado en planes de sucursal acceso para poder hacer la sigueitne validacion
            bool validaCodigoPlanIngeso;
            validaCodigoPlanIngeso = false;
            int CodigoPlan;
            CodigoPlan = 0;

            //Se valida que el plan del usuario este configurado en la sucursal
            #region Valida Plan del usuario configurado en plan de sucursales
            if (esPlanCortesia == false)
            {

                // The selected plan's plusu_codigo_plan must equal one of the branch entry plan
                // codes. A match also fixes CodigoPlan, which the catalogue lookup below relies
                // on.
                for (int j = 0; j < listplanesingreso.Count; j++)
                {

                    if (objPlanValidaSaldo.plusu_codigo_plan == listplanesingreso[j].sucing_intfkCodigoPlan)
                    {
                        validaCodigoPlanIngeso = true;
                        CodigoPlan = Convert.ToInt32(objPlanValidaSaldo.plusu_codigo_plan);
                        break;

                    }

                }
            }
            else
            {
                for (int j = 0; j < listplanesingreso.Count; j++)
                {

                    if (olanespecialvalidadsaldo.plusu_codigo_plan == listplanesingreso[j].sucing_intfkCodigoPlan)
                    {
                        validaCodigoPlanIngeso = true;
                        CodigoPlan = Convert.ToInt32(olanespecialvalidadsaldo.plusu_codigo_plan);
                        break;

                    }

                }
            }
            // CodigoPlan stays 0 when nothing matched, so this check has to come before the
            // catalogue search.
            if (validaCodigoPlanIngeso == false)
            {
                throw new Exception("El plan del cliente no esta autorizado para ingresar a la sucursal (y/o) gimnasio");
            }
            #endregion Valida Plan del usuario configurado en plan de sucursales

            #region Obtiene la descrp y el tipo del plan del cliente
            bool existe;
            string descrPlan;
            string tipoplan;
            string tipoplanorg;
            tipoplanorg = string.Empty;
            descrPlan = string.Empty;
            tipoplan = string.Empty;
            existe = false;
            // Looks up CodigoPlan in the gym catalogue. tipoplan receives pla_descripc and
            // tipoplanorg receives pla_tipo, and those two values are what the reservation stores
            // as descripcion_plan and tipo_plan.
            for (int i = 0; i < listaPlanes.Count; i++)
            {

                if (CodigoPlan == listaPlanes[i].pla_codigo)
                {
                    descrPlan = listaPlanes[i].pla_tipo;
                    tipoplan = listaPlanes[i].pla_descripc;
                    tipoplanorg = listaPlanes[i].pla_tipo;
                    existe = true;
                    break;

                }

            }
            // An authorised plan code that is absent from the catalogue is reported as a
            // configuration problem, not as a client problem.
            if (existe == false)
            {
                throw new Exception("El plan del cliente esta autorizado para realizar reserva. Pero el plan no esta configurado en la tabla de planes");
            }
            #endregion Obtiene la descrp y el tipo del plan del cliente





            //validar si la clase tiene plan asociado //planes_clase //si tiene valido que sea del mismo plan del usuario

            List<gim_planes_clase> lstplansclase = new List<gim_planes_clase>();

            bool planasociadoclase = false;
            PlanesClaseBll plclasebll = new PlanesClaseBll();
            // Rows in planes_clase restrict the class to those plans. With no rows,
            // valideategoriaplan stays true and any authorised plan may book.
            lstplansclase = plclasebll.listaPlanesClase(objclase.cdclase, intCdGimnasio);
            if (lstplansclase.Count > 0)
            {
                planasociadoclase = true;
            }

            bool valideategoriaplan;
            valideategoriaplan = true;
            if (planasociadoclase == true)
            {
                // Once the class is restricted, access is denied until the client's plan code is
                // found among the cdplan values.
                valideategoriaplan = false;
                if (esPlanCortesia == false)
                {

                    for (int j = 0; j < lstplansclase.Count; j++)
                    {

                        if (lstplansclase[j].cdplan == objPlanValidaSaldo.plusu_codigo_plan)
                        {
                            valideategoriaplan = true;
                            break;
                        }

                    }
                }
                else
                {
                    for (int j = 0; j < lstplansclase.Count; j++)
                    {

                        if (lstplansclase[j].cdplan == olanespecialvalidadsaldo.plusu_codigo_plan)
                        {
                            valideategoriaplan = true;
                            break;
                        }

                    }
                }
            }
            if (valideategoriaplan == false)
            {
                throw new Exception("La clase esta asociada a un plan. Por lo tanto no permite la reserva con el plan vigente del cliente");
            }


            //Validar dias de gracia disponibles contra la fecha de la clase
            bool esReservaTiquetes;
            bool avisadoPlan;
            bool DiasGraciaVencimientoPlan;
            int diasGraciareservado;

            // avisadoPlan and DiasGraciaVencimientoPlan mark a plan that is warned or outside its
            // validity window. diasGraciareservado takes the client's grace days only in that case
            // and is stored on the reservation, so it stays 0 for bookings made within normal
            // validity.
            avisadoPlan = false;
            DiasGraciaVencimientoPlan = false;
            diasGraciareservado = 0;
            esReservaTiquetes = false;

            // Ticket gyms go through this branch and set esReservaTiquetes. In the points branch
            // it stays false, which later switches the reservation to point accounting.
            if (objgym.megas == false)
            {



                //Valida valores deacuedo con el tipo de reserva

                if (esPlanCortesia == false)
                {                    //Se valida que tenga saldo
                    // A zero ticket count rejects outright; grace days never make up for a missing
                    // balance.
                    if (objPlanValidaSaldo.plusu_intcantidadtotaltiquetes == 0)
                    {
                        throw new Exception("El cliente no tiene tiquetes disponibles para realizar reserva de clases");
                    }
                    //Se valida que no este avisado el plan
                    if (Convert.ToBoolean(objPlanValidaSaldo.plusu_avisado) == true)
                    {
                        avisadoPlan = true;

                    }
                    //Se valida que este vencido
                    DateTime fechavigencia = Convert.ToDateTime(objPlanValidaSaldo.plusu_fecha_compra);
                    // The plan counts as outside validity when its purchase date is still in the
                    // future, when it expired before today, or when it expires before the class
                    // date. For example, a plan expiring tomorrow that is used for a class three
                    // days away needs grace days.
                    if (fechavigencia.Date > fechaactual.Date || Convert.ToDateTime(objPlanValidaSaldo.plusu_fecha_vcto).Date < fechaactual.Date || Convert.ToDateTime(objPlanValidaSaldo.plusu_fecha_vcto).Date < convFechaClase.Date)
                    {
                        DiasGraciaVencimientoPlan = true;
                    }
                    //Si esta avisado o vencido se valida que el cliente tenga dias de gracia
                    if (avisadoPlan == true || DiasGraciaVencimientoPlan == true)
                    {

                        // A null grace-day count is read as 0, which rejects any warned or expired
                        // plan.
                        diasGraciareservado = objCliente.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(objCliente.cli_dias_gracia_clases);
                        if (diasGraciareservado == 0)
                        {
                            throw new Exception("El cliente esta avisado o vencido y no tiene dias de gracia para reserva");
                        }
                        else
                        {
                            // With grace days, the class date must fall between the purchase date
                            // and expiry plus grace, both ends included. For example, an expiry on
                            // day D with 3 grace days accepts classes on D+1 to D+3 and rejects
                            // D+4.
                            if (fechavigencia.Date > convFechaClase.Date || Convert.ToDateTime(objPlanValidaSaldo.plusu_fecha_vcto).Date.AddDays(diasGraciareservado).Date < convFechaClase.Date)
                            {

                                throw new Exception("El plan esta vencido para esta fecha y la reserva se esta realizando para los dias que no tiene dias de gracia");


                            }
                        }

                    }
                    // Reached only when every ticket rule passed; marks the request as a ticket
                    // booking for the reservation fields and for InsertarReserva.
                    esReservaTiquetes = true;
                }
                else
                {
                    //Se valida que tenga saldo
                    if (olanespecialvalidadsaldo.plusu_intcantidadtotaltiquetes == 0)
                    {
                        throw new Exception("El cliente no tiene tiquetes disponibles para realizar reserva de clases");
                    }
                    //Se valida que no este avisado el plan
                    if (Convert.ToBoolean(olanespecialvalidadsaldo.plusu_avisado) == true)
                    {
                        avisadoPlan = true;

                    }

                    //Se valida que este vencido
                    DateTime fechavigencia = Convert.ToDateTime(olanespecialvalidadsaldo.plusu_fecha_compra);
                    // Same validity window as for regular plans, read from the special plan's
                    // purchase and expiry dates.
                    if (fechavigencia.Date > fechaactual.Date || Convert.ToDateTime(olanespecialvalidadsaldo.plusu_fecha_vcto).Date < fechaactual.Date || Convert.ToDateTime(olanespecialvalidadsaldo.plusu_fecha_vcto).Date < convFechaClase.Date)
                    {
                        DiasGraciaVencimientoPlan = true;
                    }

                    //Si esta avisado o vencido se valida que el cliente tenga dias de gracia
                    if (avisadoPlan == true || DiasGraciaVencimientoPlan == true)
                    {

                        diasGraciareservado = objCliente.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(objCliente.cli_dias_gracia_clases);
                        if (diasGraciareservado == 0)
                        {
                            throw new Exception("El cliente esta avisado o vencido y no tiene dias de gracia");
                        }
                        else
                        {
                            // Same inclusive window, running from the purchase date up to expiry
                            // plus the client's grace days.
                            if (fechavigencia.Date > convFechaClase.Date || Convert.ToDateTime(olanespecialvalidadsaldo.plusu_fecha_vcto).Date.AddDays(diasGraciareservado).Date < convFechaClase.Date)
                            {

                                throw new Exception("El plan esta vencido para esta fecha y la reserva se esta realizando para los dias que no tiene dias de gracia");

                            }
                        }

                    }
                    // Special ticket plans are ticket bookings too; only esPlanCortesia tells them
                    // apart from regular ones.
                    esReservaTiquetes = true;
                }

            }
            else
            {

                //Si es un plan de puntos significa que es un plan de megas

                if (esPlanCortesia == false)
                {
                    //Se valida que tenga saldo
                    if (objPlanValidaSaldo.plusu_puntosdisponibles == 0)
                    {
                        // Points gyms check plusu_puntosdisponibles instead of tickets. The
                        // class's own min_puntos is compared only later, while the reservation is
                        // built.
                        throw new Exception("El cliente no tiene puntos disponibles para realizar reserva de clases");
                    }
                    //Se valida que no este avisado el plan
                    if (Convert.ToBoolean(objPlanValidaSaldo.plusu_avisado) == true)
                    {
                        avisadoPlan = true;

                    }

                    //Se valida que este vencido
                    DateTime fechavigencia = Convert.ToDateTime(objPlanValidaSaldo.plusu_fecha_compra);
                    // The validity and grace-day rules for points plans are the same as the ticket
                    // rules, including the inclusive expiry-plus-grace window.
                    if (fechavigencia.Date > fechaactual.Date || Convert.ToDateTime(objPlanValidaSaldo.plusu_fecha_vcto).Date < fechaactual.Date || Convert.ToDateTime(objPlanValidaSaldo.plusu_fecha_vcto).Date < convFechaClase.Date)
                    {
                        DiasGraciaVencimientoPlan = true;
                    }

                    //Si esta avisado o vencido se valida que el cliente tenga dias de gracia
                    if (avisadoPlan == true || DiasGraciaVencimientoPlan == true)
                    {

                        diasGraciareservado = objCliente.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(objCliente.cli_dias_gracia_clases);
                        if (diasGraciareservado == 0)
                        {
                            throw new Exception("El cliente esta avisado o vencido y no tiene dias de gracia");
                        }
                        else
                            if (fechavigencia.Date > convFechaClase.Date || Convert.ToDateTime(objPlanValidaSaldo.plusu_fecha_vcto).Date.AddDays(diasGraciareservado).Date < convFechaClase.Date)
                            {

                                throw new Exception("El plan esta vencido para esta fecha y la reserva se esta realizando para los dias que no tiene dias de gracia");

                            }
                    }
                }
                else
                {
                    //Se valida que tenga saldo
                    if (olanespecialvalidadsaldo.plusu_puntosdisponibles == 0)
                    {
                        throw new Exception("El cliente no dispone de puntos disponibles para realizar reserva de clases");
                    }
                    //Se valida que no este avisado el plan
                    if (Convert.ToBoolean(olanespecialvalidadsaldo.plusu_avisado) == true)
                    {
                        avisadoPlan = true;

                    }
                    //Se valida que este vencido
                    DateTime fechavigencia = Convert.ToDateTime(olanespecialvalidadsaldo.plusu_fecha_compra);
                    if (fechavigencia.Date > fechaactual.Date || Convert.ToDateTime(olanespecialvalidadsaldo.plusu_fecha_vcto).Date < fechaactual.Date || Convert.ToDateTime(olanespecialvalidadsaldo.plusu_fecha_vcto).Date < convFechaClase.Date)
                    {
                        DiasGraciaVencimientoPlan = true;
                    }

                    //Si esta avisado o vencido se valida que el cliente tenga dias de gracia
                    if (avisadoPlan == true || DiasGraciaVencimientoPlan == true)
                    {

                        // Only the client's grace days count here; the special plan carries no
                        // grace value of its own in this check.
                        diasGraciareservado = objCliente.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(objCliente.cli_dias_gracia_clases);
                        if (diasGraciareservado == 0)
                        {
                            throw new Exception("El cliente esta avisado o vencido y no tiene dias de gracia");
                        }
                        else
                        {
                            if (fechavigencia.Date > convFechaClase.Date || Convert.ToDateTime(olanespecialvalidadsaldo.plusu_fecha_vcto).Date.AddDays(diasGraciareservado).Date < convFechaClase.Date)
                            {

                                throw new Exception("El plan esta vencido para esta fecha y la reserva se esta realizando para los dias que no tiene dias de gracia");

                            }
                        }

                    }

                }


            }
            #endregion
            #endregion



            //Se valida el horario de la clase para la fecha solicitada
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("es-ES");

            #region Valida Clase Disponible


            bool existeHorarioClase;
            int cdhorarioclasse;
            int cdSalon;
            existeHorarioClase = false;
            cdhorarioclasse = 0;
            cdSalon = 0;
            for (int i = 0; i < LstHorariosClase.Count; i++)
            {

                // A schedule row applies when the class date lies within its fecha_inicio to
                // fecha_fin range, both ends included.
                if (convFechaClase.Date >= Convert.ToDateTime(LstHorariosClase[i].fecha_inicio).Date && convFechaClase.Date <= Convert.ToDateTime(LstHorariosClase[i].fecha_fin).Date)
                {
                    // Day names come from the es-ES culture and both sides are lowercased, so a
                    // dia of "Lunes" matches a class date that falls on a Monday.
                    if (LstHorariosClase[i].dia.ToLower() == culture.DateTimeFormat.GetDayName(convFechaClase.DayOfWeek).ToLower())
                    {


                        // Start and end times must both equal those of the requested row. The
                        // matched row's own cdhorario_clase and salon are kept, so the stored
                        // schedule code can differ from the one the caller sent.
                        if (Convert.ToDateTime(objHorarioClase.hora).TimeOfDay == LstHorariosClase[i].hora.TimeOfDay
                            && Convert.ToDateTime(objHorarioClase.hora_fin).TimeOfDay == LstHorariosClase[i].hora_fin.TimeOfDay)
                        {

                            existeHorarioClase = true;
                            cdhorarioclasse = LstHorariosClase[i].cdhorario_clase;
                            cdSalon = Convert.ToInt32(LstHorariosClase[i].salon);
                            break;

                        }


                    }
                    else
                    {

                        // Rows whose dia is "festivos" are accepted for any weekday inside their
                        // date range. They are considered only when the weekday test failed, and
                        // the first matching row in list order wins.
                        if (LstHorariosClase[i].dia.ToLower() == "festivos")
                        {

                            if (Convert.ToDateTime(objHorarioClase.hora).TimeOfDay == LstHorariosClase[i].hora.TimeOfDay
                                && Convert.ToDateTime(objHorarioClase.hora_fin).TimeOfDay == LstHorariosClase[i].hora_fin.TimeOfDay)
                            {

                                existeHorarioClase = true;
                                cdhorarioclasse = LstHorariosClase[i].cdhorario_clase;
                                cdSalon = Convert.ToInt32(LstHorariosClase[i].salon);
                                break;

                            }




                        }
                    }
                }

            }
            // Without a row that matches the date range, the day and both times, no booking is
            // made.
            if (existeHorarioClase == false)
            {
                throw new Exception("No existen clases para la fecha y dia solicitada");

            }
            #endregion Valida Clase Disponible
            //Reserva


            if (existeHorarioClase == true)
            {
                #region Obtiene Ultimo id de rserva
                List<vw_ListaMisReservas> lstreservas = new List<vw_ListaMisReservas>();
                ReservasBll reservavalbll = new ReservasBll();
                int ultimacdreserv = 0;
                DateTime ultimafecharserva = DateTime.Now;
                // Scans the client's reservations at this gym for the highest cdreserva and keeps
                // that reservation's class date. With none, the code stays 0 and the date stays at
                // the current moment. For example, codes 40, 57 and 52 yield 57 and its class
                // date.
                lstreservas = reservavalbll.GetMisReservas(strIdentificacion, intCdGimnasio);
                if (lstreservas.Count == 0)
                {
                    ultimacdreserv = 0;

                }
                else
                {
                    for (int j = 0; j < lstreservas.Count; j++)
                    {
                        if (lstreservas[j].cdreserva > ultimacdreserv)
                        {
                            ultimacdreserv = lstreservas[j].cdreserva;
                            ultimafecharserva = lstreservas[j].fecha_clase;
                        }

                    }
                }
                #endregion
                // Both branches fill the same fields. The regular branch reads objPlanValidaSaldo
                // and its cdplusu; the special branch reads olanespecialvalidadsaldo and its
                // cdplusuesp.
                gim_reservas objnewReserva = new gim_reservas();
                if (esPlanCortesia == false)
                {
                    objnewReserva.IdentificacionCliente = strIdentificacion;
                    objnewReserva.cdplusu = objPlanValidaSaldo.cdplusu;
                    objnewReserva.cdclase = objHorarioClase.cdclase;
                    objnewReserva.cdgimnasio = intCdGimnasio;
                    objnewReserva.cdhorario_clase = cdhorarioclasse;
                    // The date part is printed with ToShortDateString in es-ES, the requested
                    // row's start time is appended, and the text is parsed back under the same
                    // culture, giving the class date at its scheduled start time.
                    objnewReserva.fecha_clase = Convert.ToDateTime(convFechaClase.ToShortDateString() + " " + objHorarioClase.hora.TimeOfDay);
                    objnewReserva.intensidad = strIntensidad;
                    objnewReserva.estado = "Activa";
                    // Bookings under grace consume nothing: 0 tickets used and the full count
                    // recorded. Otherwise one ticket is used, so a plan with 5 tickets records 1
                    // used and 4 remaining.
                    if (DiasGraciaVencimientoPlan == true)
                    {
                        objnewReserva.tiq_utilizados = 0;
                        objnewReserva.tiq_vigentes_al_reservar = esReservaTiquetes == true ? Convert.ToInt32(objPlanValidaSaldo.plusu_intcantidadtotaltiquetes) : 0;
                    }
                    else
                    {
                        objnewReserva.tiq_utilizados = esReservaTiquetes == true ? 1 : 0;
                        objnewReserva.tiq_vigentes_al_reservar = esReservaTiquetes == true ? Convert.ToInt32(objPlanValidaSaldo.plusu_intcantidadtotaltiquetes) - 1 : 0;
                    }
                    // Points bookings outside grace must cover the class's min_puntos, which
                    // becomes megas_utilizadas. A shortfall throws here, after every other check
                    // has passed but before anything is inserted.
                    if (esReservaTiquetes == false)
                    {
                        if (DiasGraciaVencimientoPlan == false)
                        {
                            if (objPlanValidaSaldo.plusu_puntosdisponibles >= objclase.min_puntos)
                            {

                                objnewReserva.megas_utilizadas = Convert.ToInt32(objclase.min_puntos);

                            }
                            else
                            {
                                throw new Exception("El cliente no posee suficientes puntos para realizar reserva para esta clase");
                            }
                        }
                        else
                        {
                            objnewReserva.megas_utilizadas = 0;
                        }
                    }
                    else
                    {
                        objnewReserva.megas_utilizadas = 0;
                    }

                    if (DiasGraciaVencimientoPlan == false)
                    {
                        // Remaining points stay unchanged for ticket bookings. For points bookings
                        // the class cost is subtracted, so 20 available with min_puntos 8 records
                        // 12; under grace a points booking records 0.
                        objnewReserva.megas_vigentes_al_reservar = esReservaTiquetes == true ? Convert.ToInt32(objPlanValidaSaldo.plusu_puntosdisponibles) : Convert.ToInt32(objPlanValidaSaldo.plusu_puntosdisponibles) - Convert.ToInt32(objclase.min_puntos);
                    }
                    else
                    {
                        objnewReserva.megas_vigentes_al_reservar = esReservaTiquetes == true ? Convert.ToInt32(objPlanValidaSaldo.plusu_puntosdisponibles) : 0;                            
                    }
                    // fecha_ultima_reserva and cdultima_reserva come from the scan of earlier
                    // reservations above.
                    objnewReserva.fecha_ultima_reserva = ultimafecharserva;
                    objnewReserva.observaciones_cancela = string.Empty;
                    objnewReserva.cdultima_reserva = ultimacdreserv;
                    // The cancellation deadline is the class start minus tiempo_maximo_reserva
                    // minutes; a class at 18:00 with 120 minutes gives 16:00.
                    objnewReserva.fecha_maxima_cancelacion = objnewReserva.fecha_clase.AddMinutes(-(Convert.ToInt32(objclase.tiempo_maximo_reserva)));
                    objnewReserva.descripcion_plan = tipoplan;
                    objnewReserva.tipo_plan = tipoplanorg;
                    objnewReserva.fecha_vigencia_plan = Convert.ToDateTime(objPlanValidaSaldo.plusu_fecha_vcto);
                    // Whole days from today to the plan expiry, stored as text; an expiry two days
                    // ago gives "-2".
                    objnewReserva.dias_disponibles_plan = Convert.ToInt32((Convert.ToDateTime(objPlanValidaSaldo.plusu_fecha_vcto).Date - fechaactual.Date).TotalDays).ToString();
                    objnewReserva.res_modificado = 1;
                    // A fixed literal set on every new reservation, alongside res_modificado fixed
                    // at 1.
                    objnewReserva.bits_replica = "111111111111111111111111111111";
                    // A missing ubicacion is stored as "0".
                    objnewReserva.ubi_reserva = string.IsNullOrEmpty(ubicacion) ? "0" : ubicacion;
                    objnewReserva.fksalon = cdSalon;
                    // Grace days are stored only when the plan was warned or expired; otherwise
                    // diasGraciareservado still holds its initial 0.
                    objnewReserva.dias_gracia = diasGraciareservado;
                    objnewReserva.cdsucursal = objclase.cdsucursal;
                }
                else
                {
                    objnewReserva.IdentificacionCliente = strIdentificacion;
                    // The special plan's key, cdplusuesp, goes into the same cdplusu field used
                    // for regular plans; esPlanCortesia is passed alongside it at insert time.
                    objnewReserva.cdplusu = olanespecialvalidadsaldo.cdplusuesp;
                    objnewReserva.cdclase = objHorarioClase.cdclase;
                    objnewReserva.cdgimnasio = intCdGimnasio;
                    objnewReserva.cdhorario_clase = cdhorarioclasse;
                    objnewReserva.fecha_clase = Convert.ToDateTime(convFechaClase.ToShortDateString() + " " + objHorarioClase.hora.TimeOfDay);
                    objnewReserva.intensidad = strIntensidad == null ? "" : strIntensidad;
                    objnewReserva.estado = "Activa";
                    if (DiasGraciaVencimientoPlan == true)
                    {

                        objnewReserva.tiq_utilizados = 0;
                        // Same ticket accounting as in the regular branch, taken from the special
                        // plan's count.
                        objnewReserva.tiq_vigentes_al_reservar = esReservaTiquetes == true ? Convert.ToInt32(olanespecialvalidadsaldo.plusu_intcantidadtotaltiquetes) : 0;
                    }
                    else
                    {

                        objnewReserva.tiq_utilizados = esReservaTiquetes == true ? 1 : 0;
                        objnewReserva.tiq_vigentes_al_reservar = esReservaTiquetes == true ? Convert.ToInt32(olanespecialvalidadsaldo.plusu_intcantidadtotaltiquetes) - 1 : 0;
                    }
                    if (esReservaTiquetes == false)
                    {
                        if (DiasGraciaVencimientoPlan == false)
                        {
                            // Same min_puntos check as for regular plans, made against the special
                            // plan's points.
                            if (olanespecialvalidadsaldo.plusu_puntosdisponibles >= objclase.min_puntos)
                            {

                                objnewReserva.megas_utilizadas = Convert.ToInt32(objclase.min_puntos);

                            }
                            else
                            {
                                throw new Exception("El cliente no posee suficientes puntos para realizar reserva para esta clase");
                            }
                        }
                        else
                        {
                            objnewReserva.megas_utilizadas = 0;

                        }
                    }
                    else
                    {
                        objnewReserva.megas_utilizadas = 0;

                    }

                    if (DiasGraciaVencimientoPlan == false)
                    {
                        objnewReserva.megas_vigentes_al_reservar = esReservaTiquetes == true ? Convert.ToInt32(olanespecialvalidadsaldo.plusu_puntosdisponibles) : Convert.ToInt32(olanespecialvalidadsaldo.plusu_puntosdisponibles) - Convert.ToInt32(objclase.min_puntos);
                    }
                    else
                    {
                        objnewReserva.megas_vigentes_al_reservar = esReservaTiquetes == true ? Convert.ToInt32(olanespecialvalidadsaldo.plusu_puntosdisponibles) : 0;
                    }
                    objnewReserva.fecha_ultima_reserva = ultimafecharserva;
                    objnewReserva.observaciones_cancela = string.Empty;
                    objnewReserva.cdultima_reserva = ultimacdreserv;
                    objnewReserva.fecha_maxima_cancelacion = objnewReserva.fecha_clase.AddMinutes(-(Convert.ToInt32(objclase.tiempo_maximo_reserva)));
                    objnewReserva.descripcion_plan = tipoplan;
                    objnewReserva.tipo_plan = tipoplanorg;
                    objnewReserva.fecha_vigencia_plan = Convert.ToDateTime(olanespecialvalidadsaldo.plusu_fecha_vcto);
                    // Unlike the regular branch, the expiry keeps its time of day here, so the
                    // difference can be fractional before Convert.ToInt32 rounds it to whole days.
                    objnewReserva.dias_disponibles_plan = Convert.ToInt32((Convert.ToDateTime(olanespecialvalidadsaldo.plusu_fecha_vcto) - fechaactual).TotalDays).ToString();
                    objnewReserva.res_modificado = 1;
                    objnewReserva.bits_replica = "111111111111111111111111111111";
                    objnewReserva.ubi_reserva = string.IsNullOrEmpty(ubicacion) ? "0" : ubicacion;
                    objnewReserva.fksalon = cdSalon;
                    objnewReserva.dias_gracia = diasGraciareservado;
                    objnewReserva.cdsucursal = objclase.cdsucursal;

                }


                int CdReservafinal;
                // The same ReservasBll instance used for the history scan performs the insert,
                // receiving the built entity together with the ticket and courtesy flags. The code
                // it returns becomes the method's result as text.
                CdReservafinal = reservavalbll.InsertarReserva(objnewReserva, esReservaTiquetes, esPlanCortesia);

                return CdReservafinal.ToString();
            }
            else
            {
                return null;
            }
        }
    }
}
