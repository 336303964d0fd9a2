/*
 * Checks a request to book a client into a gym class, picks which of the client's plans pays for
 * it, and inserts the booking, returning the insert result as a string. Every refusal throws a
 * plain Exception whose message is a short code, so callers tell failures apart by the message
 * text. The checks run in a fixed order: parse the inputs, load the gym and the client, choose a
 * regular or special plan, load the schedule and the class, test plan validity with grace days,
 * match a schedule row to the class date, apply the daily and weekly limits, and then fill the
 * reservation row. The gym's megas flag decides throughout whether plans are charged in points or
 * in tickets. The kind of plan chosen decides which of two parallel code paths runs.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;

namespace NorriVo.Core.BLL
{
    public partial class ReservasBll
    {
        /// <summary>
        /// Returns the integer result of InsertarReservaApi as text. The string arguments must hold
        /// integer codes. cdplusu may be empty, in which case the plan is chosen from the client's
        /// plan list rather than by id. Date and grace checks compare whole days only, so the time
        /// part of fechaclase does not matter until the schedule's start time replaces it when the
        /// row is built.
        /// </summary>
        public string insertarReservaDesdeEmpleadoV2Api(string Identificacion, string cdgimnasio, string cdhorario_clase, DateTime fechaclase, string intensidad,
                                                string ubicacion, string cdplusu, bool Especial)
        {
            IFormatProvider culture = new System.Globalization.CultureInfo("es-ES", true);
            // The thread culture is set to es-ES before anything else. Later code builds the class
            // timestamp by formatting a date with ToShortDateString and parsing it back with
            // Convert.ToDateTime, and both of those calls follow the current culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("es-ES");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");

            #region DECLARACIONES

            var strIdentificacion = Identificacion;
            int entCdGimnasio = 0;
            int cdplusu_ = 0;
            int cdhorario_clase_ = 0;
            DateTime fechaclase_;
            var cadintensidad = intensidad;
            DateTime fecha_hoy;
            #endregion

            #region VALIDACION DE DATOS

            // The time is read once from the local clock. fecha_hoy keeps today's date at midnight
            // for every expiry comparison, while FECHA_ACTUAL is later reused as scratch space for
            // plan dates.
            var FECHA_ACTUAL = System.DateTime.Now;
            fecha_hoy = FECHA_ACTUAL.Date;

            #region IDENTIFICACION
            // A null or empty identification is refused before any lookup, with code 029.
            if (String.IsNullOrEmpty(Identificacion))
            {
                throw new Exception("029");
            }
            #endregion

            #region GIMNASIO
            // An empty gym code throws 031. Text that Convert.ToInt32 cannot parse, such as "12a",
            // or a number outside Int32 range throws 030. The constructors below parse cdgimnasio
            // again, and that succeeds because this block has already proved the text numeric.
            if (!String.IsNullOrEmpty(cdgimnasio))
            {
                try
                {
                    entCdGimnasio = Convert.ToInt32(cdgimnasio);
                }
                catch (Exception ex)
                {
                    throw new Exception("030");
                }
            }
            else
            {
                throw new Exception("031");
            }
            #endregion

            #region HORARIO CLASE
            // Same pattern for the schedule code: an empty value gives 033 and an unparsable one
            // gives 032.
            if (!String.IsNullOrEmpty(cdhorario_clase))
            {
                try
                {
                    cdhorario_clase_ = Convert.ToInt32(cdhorario_clase);
                }
                catch (Exception ex)
                {
                    throw new Exception("032");
                }
            }
            else
            {
                throw new Exception("033");
            }
            bool tieneHorario = true;
            #endregion

            #region FECHA CLASE
            try
            {
                fechaclase_ = Convert.ToDateTime(fechaclase);
            }
            catch (Exception ex)
            {
                throw new Exception("034");
            }
            #endregion

            #region CDPLUSU
            // An empty cdplusu is not an error. cdplusu_ stays 0, and the plan section reads any
            // value not above 0 as "choose from the client's plans". Only unparsable text throws
            // 036.
            if (!String.IsNullOrEmpty(cdplusu))
            {
                try
                {
                    cdplusu_ = Convert.ToInt32(cdplusu);
                }
                catch (Exception ex)
                {
                    throw new Exception("036");
                }
            }
            #endregion

            #region GIMNASIO
            gim_gimnasio myGym = new gim_gimnasio();
            GimnasioBll objGimBLL = new GimnasioBll(Convert.ToInt32(cdgimnasio));
            // The gym must exist for this id, otherwise 037. Nearly every later step reads its
            // megas flag.
            myGym = objGimBLL.GetGymById(entCdGimnasio);

            if (myGym == null)
            {
                throw new Exception("037");
            }
            #endregion

            #region CLIENTE
            gim_clientes useringym = new gim_clientes();
            ClientesBll cliebll = new ClientesBll(Convert.ToInt32(cdgimnasio));
            // The client is looked up by identification within this gym only, so the same
            // identification registered in another gym does not match. A missing client gives 038.
            // The client's grace days are read from this record later.
            useringym = cliebll.GetClienteByIdentificacionYGym(strIdentificacion, entCdGimnasio);

            if (useringym == null)
            {
                throw new Exception("038");
            }
            #endregion

            #region PLAN USUARIO
            PlanesUsuarioBll plabll = new PlanesUsuarioBll(Convert.ToInt32(cdgimnasio));
            PlanesUsuarioEspecialBll objPlanesEspecialesBLL = new PlanesUsuarioEspecialBll(Convert.ToInt32(cdgimnasio));
            var planes = new List<gim_planes_usuario>();
            var planesEspeciales = new List<gim_planes_usuario_especiales>();

            // With an explicit plan id, the regular plan table is tried first and the special plan
            // table second, so an id found in both resolves to the regular plan. An id found in
            // neither gives 039. Exactly one of the two lists ends up holding one element.
            if (cdplusu_ > 0)
            {
                gim_planes_usuario planusu = new gim_planes_usuario();
                planusu = plabll.GetPlanUsuarioByCdplusu(cdplusu_);

                if (planusu == null)
                {
                    gim_planes_usuario_especiales planEspUsu = new gim_planes_usuario_especiales();
                    planEspUsu = objPlanesEspecialesBLL.GetPlanUsuarioEspecialByCdplusu(cdplusu_);

                    if (planEspUsu == null)
                    {
                        throw new Exception("039");
                    }
                    else
                    {
                        planesEspeciales.Add(planEspUsu);
                    }
                }
                else
                {
                    planes.Add(planusu);
                }
            }
            else
            {
                // Without an id, the client's regular plans for the gym are loaded, and special
                // plans are consulted only when that list is empty. Both empty gives 001. When any
                // regular plan exists, special plans are not considered, whatever balances the
                // regular plans hold.
                planes = plabll.GetListaPlanesUsuariosVigentes(strIdentificacion, entCdGimnasio);
                if (planes.Count == 0)
                {
                    PlanesUsuarioEspecialBll planesesplbll = new PlanesUsuarioEspecialBll(Convert.ToInt32(cdgimnasio));
                    planesEspeciales = planesesplbll.GetListaPlanesUsuariosEspecialesVigentes(strIdentificacion, entCdGimnasio);

                    if (planesEspeciales.Count == 0)
                    {
                        throw new Exception("001");
                    }
                }
            }
            #endregion

            #region ESCOGER PLAN USUARIO A RESERVAR
            // Both placeholders start as new instances. Only one is replaced by a real plan, and
            // esPlanDeUsuarioEspecial records which one, steering every later branch.
            gim_planes_usuario planusuinsert = new gim_planes_usuario();
            gim_planes_usuario_especiales planusuinsertespecial = new gim_planes_usuario_especiales();
            var esPlanDeUsuarioEspecial = false;

            #region PLAN USUARIO
            if (planes.Count > 0)
            {
                // Picks the first plan in list order that has a balance in the gym's unit: points
                // above zero when megas is set, tickets above zero otherwise. For example, in a
                // ticket gym with plans holding 0 and 4 tickets, the second plan is chosen.
                foreach (var plan in planes)
                {
                    if (plan != null && myGym.megas && plan.plusu_puntosdisponibles > 0)
                    {
                        planusuinsert = plan;
                        break;
                    }
                    else if (plan != null && !myGym.megas && plan.plusu_intcantidadtotaltiquetes > 0)
                    {
                        planusuinsert = plan;
                        break;
                    }
                }

                // A chosen plan always carries a positive counter, so these checks throw only when
                // the counter is null, as on the placeholder when no plan qualified. They give 040
                // for a points gym and 041 for a ticket gym.
                if (!planusuinsert.plusu_puntosdisponibles.HasValue && myGym.megas)
                {
                    throw new Exception("040");
                }
                else if (!planusuinsert.plusu_intcantidadtotaltiquetes.HasValue && !myGym.megas)
                {
                    throw new Exception("041");
                }
            }
            #endregion
            #region PLAN USUARIO ESPECIAL
            else
            {
                // Same first-with-balance selection over the special plans. Unlike the regular
                // loop, this one has no null test on the entries.
                foreach (var plan in planesEspeciales)
                {
                    if (myGym.megas && plan.plusu_puntosdisponibles > 0)
                    {
                        planusuinsertespecial = plan;
                        esPlanDeUsuarioEspecial = true;
                        break;
                    }
                    else if (!myGym.megas && plan.plusu_intcantidadtotaltiquetes > 0)
                    {
                        planusuinsertespecial = plan;
                        esPlanDeUsuarioEspecial = true;
                        break;
                    }
                }
                // Special-plan counterpart of the check above, with 042 for points and 043 for
                // tickets.
                if (!planusuinsertespecial.plusu_puntosdisponibles.HasValue && myGym.megas)
                {
                    throw new Exception("042");
                }
                else if (!planusuinsertespecial.plusu_intcantidadtotaltiquetes.HasValue && !myGym.megas)
                {
                    throw new Exception("043");
                }
            }
            #endregion

            #endregion

            #endregion

            #region HORARIO CLASE
            HorariosClaseBll horbll = new HorariosClaseBll(Convert.ToInt32(cdgimnasio));
            gim_horarios_clase horclagym = new gim_horarios_clase();
            // The requested schedule must exist, otherwise 044. Its cdclase, start time and end
            // time drive the next lookups.
            horclagym = horbll.GetById(cdhorario_clase_);

            if (horclagym == null)
            {
                throw new Exception("044");
            }
            #endregion

            #region HORARIOS DISPONIBLES
            var disponibilidadclases = new List<gim_horarios_clase>();
            // Loads every schedule row of the same class in this gym. These rows are later
            // searched for one that fits the requested date. An empty list gives 045.
            disponibilidadclases = horbll.GetHorariosClase(horclagym.cdclase, entCdGimnasio);

            if (disponibilidadclases.Count == 0)
            {
                throw new Exception("045");
            }
            #endregion

            #region CLASE
            gim_clases clsgym = new gim_clases();
            ClasesBll claseinsertbll = new ClasesBll(Convert.ToInt32(cdgimnasio));
            // The class is needed for its branch, minimum points and cancellation window. A
            // missing class reuses code 044, and a class without a branch gives 046.
            clsgym = claseinsertbll.GetClaseById(horclagym.cdclase);
            if (clsgym == null)
            {
                throw new Exception("044");
            }
            else if (clsgym.cdsucursal == null)
            {
                throw new Exception("046");
            }
            #endregion

            #region PLANES INGRESO SUCURSAL
            var planesingresogyms = new List<gim_planes_sucursal_ingreso>();
            SucursalesBll sucbll = new SucursalesBll(Convert.ToInt32(cdgimnasio));
            planesingresogyms = sucbll.ListaPlanesIngreso(entCdGimnasio, Convert.ToInt32(clsgym.cdsucursal));
            #endregion

            #region PLANES DEL GIMNASIO
            PlanesBll plgymbll = new PlanesBll(Convert.ToInt32(cdgimnasio));
            var planesgym = new List<gim_planes>();
            planesgym = plgymbll.ListaDePlanesByGym(entCdGimnasio);
            // A gym with no plans at all is refused with 048.
            if (planesgym.Count == 0)
            {
                throw new Exception("048");
            }
            #endregion

            #region PLAN INGRESO
            Int32 planIngresoId = 0;
            string descplanuso = string.Empty;
            string claseplanuso = string.Empty;
            var tipoPlanUso = string.Empty;
            if (!esPlanDeUsuarioEspecial)
            {
                for (var i = 0; i < planesingresogyms.Count; i++)
                {
                    if (planusuinsert.plusu_codigo_plan == planesingresogyms[i].sucing_intfkCodigoPlan)
                    {
                        planIngresoId = Convert.ToInt32(planusuinsert.plusu_codigo_plan);
                        break;
                    }
                }
            }
            else
            {
                for (var i = 0; i < planesingresogyms.Count; i++)
                {
                    if (planusuinsertespecial.plusu_codigo_plan == planesingresogyms[i].sucing_intfkCodigoPlan)
                    {
                        planIngresoId = Convert.ToInt32(planusuinsertespecial.plusu_codigo_plan);
                        break;
                    }
                }
            }

            #endregion

            #region DESC. Y TIPO - PLAN CLASE
            var planclaseGym = new List<gim_planes_clase>();
            var tienePlanclases = false;
            PlanesClaseBll planclsbll = new PlanesClaseBll(Convert.ToInt32(cdgimnasio));
            planclaseGym = planclsbll.listaPlanesClase(clsgym.cdclase, entCdGimnasio);
            if (planclaseGym.Count > 0)
            {
                tienePlanclases = true;
            }
            #endregion
            if (tienePlanclases)
            {
                if (!esPlanDeUsuarioEspecial)
                {
                    for (var i = 0; i < planclaseGym.Count; i++)
                    {
                        if (planclaseGym[i].cdplan == planusuinsert.plusu_codigo_plan)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    for (var i = 0; i < planclaseGym.Count; i++)
                    {
                        if (planclaseGym[i].cdplan == planusuinsertespecial.plusu_codigo_plan)
                        {
                            break;
                        }
                    }
                }

            }

            #region VALIDACION VIGENCIA Y TIQUETES
            // avisadoBandera and vigenciaBandera mark a plan that is flagged or outside its dates.
            // Either one sends the request through the grace-day check and later makes the booking
            // charge nothing. diasGraciaCorte keeps the grace days used and is stored on the row.
            // usaTiquetes becomes true only on the ticket-gym paths, where it selects ticket
            // arithmetic over points arithmetic when the row is built.
            var avisadoBandera = false; var vigenciaBandera = false;
            Int32 diasGraciaCorte = 0;

            var usaTiquetes = false;

            // Four parallel blocks follow, one for each mix of ticket or points gym with regular
            // or special plan. They differ only in which counter must be nonzero and whether the
            // purchase date is also checked.
            if (!myGym.megas)
            {
                if (!esPlanDeUsuarioEspecial)
                {
                    #region TIQUETES
                    if (planusuinsert.plusu_intcantidadtotaltiquetes == 0)
                    {
                        throw new Exception("041");
                    }
                    #endregion

                    #region AVISADO
                    // Convert.ToBoolean turns a null plusu_avisado into false, so only an explicit
                    // true marks the plan.
                    if (Convert.ToBoolean(planusuinsert.plusu_avisado))
                    {
                        avisadoBandera = true;
                    }
                    #endregion

                    #region VIGENCIA - FECHA DE ULTIMO DIA PARA USAR EL PLAN
                    // For regular plans in ticket gyms only the expiry date counts. A plan that
                    // expired yesterday is flagged, while one expiring today is not. A null expiry
                    // converts to DateTime.MinValue and is therefore flagged.
                    FECHA_ACTUAL = Convert.ToDateTime(planusuinsert.plusu_fecha_vcto);
                    if (FECHA_ACTUAL.Date < fecha_hoy.Date)
                    {
                        vigenciaBandera = true;
                    }

                    if (avisadoBandera || vigenciaBandera)
                    {
                        // A null grace-day setting on the client counts as zero, and zero grace
                        // days refuses any flagged plan with 052.
                        diasGraciaCorte = useringym.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(useringym.cli_dias_gracia_clases);
                        if (diasGraciaCorte == 0)
                        {
                            //AVISAR - PLAN NO DISPONIBLE
                            throw new Exception("052");
                        }
                        else
                        {
                            FECHA_ACTUAL = Convert.ToDateTime(planusuinsert.plusu_fecha_vcto);
                            // With grace days, the class date must fall between the expiry date
                            // and the expiry date plus the grace days, both ends inclusive.
                            // Example: expiry on day 10 with 3 grace days allows classes on days
                            // 10 through 13. Day 14 fails the inner test and day 9 fails the outer
                            // test, both with 053.
                            if (FECHA_ACTUAL.Date <= fechaclase_.Date)
                            {
                                FECHA_ACTUAL = Convert.ToDateTime(planusuinsert.plusu_fecha_vcto);
                                FECHA_ACTUAL = FECHA_ACTUAL.AddDays(diasGraciaCorte);
                                if (FECHA_ACTUAL.Date < fechaclase_.Date)
                                {
                                    //AVISAR - PLAN NO DISPONIBLE
                                    throw new Exception("053");
                                }
                            }
                            else
                            {
                                //AVISAR - PLAN NO DISPONIBLE
                                throw new Exception("053");
                            }
                        }
                    }
                    #endregion

                    // Marks this as a ticket booking, which later uses one ticket unless the plan
                    // was flagged.
                    usaTiquetes = true;
                }
                else
                {
                    #region TIQUETES
                    if (planusuinsertespecial.plusu_intcantidadtotaltiquetes == 0)
                    {
                        throw new Exception("041");
                    }
                    #endregion

                    #region AVISADO
                    if (Convert.ToBoolean(planusuinsertespecial.plusu_avisado))
                    {
                        avisadoBandera = true;
                    }
                    #endregion

                    #region VIGENCIA - FECHA DE COMPRA
                    // Special plans, and every plan in a points gym, are also flagged when the
                    // purchase date lies after today, for example a purchase dated tomorrow.
                    // Otherwise they are flagged only when the expiry date is before today.
                    FECHA_ACTUAL = Convert.ToDateTime(planusuinsertespecial.plusu_fecha_compra);
                    if (FECHA_ACTUAL.Date <= fecha_hoy.Date)
                    {
                        FECHA_ACTUAL = Convert.ToDateTime(planusuinsertespecial.plusu_fecha_vcto);
                        if (FECHA_ACTUAL.Date < fecha_hoy.Date)
                        {
                            vigenciaBandera = true;
                        }
                    }
                    else
                    {
                        vigenciaBandera = true;
                    }


                    // Same grace rule as the regular ticket path: zero grace days gives 052, and
                    // the class must fall from expiry to expiry plus the grace days, else 053.
                    if (avisadoBandera || vigenciaBandera)
                    {
                        diasGraciaCorte = useringym.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(useringym.cli_dias_gracia_clases);
                        if (diasGraciaCorte == 0)
                        {
                            //AVISAR - PLAN NO DISPONIBLE
                            throw new Exception("052");
                        }
                        else
                        {
                            FECHA_ACTUAL = Convert.ToDateTime(planusuinsertespecial.plusu_fecha_vcto);
                            if (FECHA_ACTUAL.Date <= fechaclase_.Date)
                            {
                                FECHA_ACTUAL = Convert.ToDateTime(planusuinsertespecial.plusu_fecha_vcto);
                                FECHA_ACTUAL = FECHA_ACTUAL.AddDays(diasGraciaCorte);
                                if (FECHA_ACTUAL.Date < fechaclase_.Date)
                                {
                                    //AVISAR - PLAN NO DISPONIBLE
                                    throw new Exception("053");
                                }
                            }
                            else
                            {
                                //AVISAR - PLAN NO DISPONIBLE
                                throw new Exception("053");
                            }
                        }
                    }
                    #endregion

                    usaTiquetes = true;
                }

            }
            else
            {
                if (!esPlanDeUsuarioEspecial)
                {
                    #region PUNTOS
                    // In a points gym, a regular plan with zero points is refused with 040.
                    // usaTiquetes stays false on this path and the next, so points rather than
                    // tickets are charged at insert.
                    if (planusuinsert.plusu_puntosdisponibles == 0)
                    {
                        throw new Exception("040");
                    }
                    #endregion

                    #region AVISADO
                    if (Convert.ToBoolean(planusuinsert.plusu_avisado))
                    {
                        avisadoBandera = true;
                    }
                    #endregion

                    #region VIGENCIA
                    FECHA_ACTUAL = Convert.ToDateTime(planusuinsert.plusu_fecha_compra);
                    if (FECHA_ACTUAL.Date <= fecha_hoy.Date)
                    {
                        FECHA_ACTUAL = Convert.ToDateTime(planusuinsert.plusu_fecha_vcto);
                        if (FECHA_ACTUAL.Date < fecha_hoy.Date)
                        {
                            vigenciaBandera = true;
                        }
                    }
                    else
                    {
                        vigenciaBandera = true;
                    }

                    // Grace handling is the same as on the ticket paths, with the same codes 052
                    // and 053.
                    if (avisadoBandera || vigenciaBandera)
                    {
                        diasGraciaCorte = useringym.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(useringym.cli_dias_gracia_clases);
                        if (diasGraciaCorte == 0)
                        {
                            //AVISAR - PLAN NO DISPONIBLE
                            throw new Exception("052");
                        }
                        else
                        {
                            FECHA_ACTUAL = Convert.ToDateTime(planusuinsert.plusu_fecha_vcto);
                            if (FECHA_ACTUAL.Date <= fechaclase_.Date)
                            {
                                FECHA_ACTUAL = Convert.ToDateTime(planusuinsert.plusu_fecha_vcto);
                                FECHA_ACTUAL = FECHA_ACTUAL.AddDays(diasGraciaCorte);
                                if (FECHA_ACTUAL.Date < fechaclase_.Date)
                                {
                                    //AVISAR - PLAN NO DISPONIBLE
                                    throw new Exception("053");
                                }
                            }
                            else
                            {
                                //AVISAR - PLAN NO DISPONIBLE
                                throw new Exception("053");
                            }
                        }

                    }
                    #endregion
                }
                else
                {
                    #region PUNTOS
                    // Special-plan points counterpart, refused with 042.
                    if (planusuinsertespecial.plusu_puntosdisponibles == 0)
                    {
                        throw new Exception("042");
                    }
                    #endregion

                    #region AVISADO
                    if (Convert.ToBoolean(planusuinsertespecial.plusu_avisado))
                    {
                        avisadoBandera = true;
                    }
                    #endregion

                    #region VIGENCIA
                    FECHA_ACTUAL = Convert.ToDateTime(planusuinsertespecial.plusu_fecha_compra);
                    if (FECHA_ACTUAL.Date <= fecha_hoy.Date)
                    {
                        FECHA_ACTUAL = Convert.ToDateTime(planusuinsertespecial.plusu_fecha_vcto);
                        if (FECHA_ACTUAL.Date < fecha_hoy.Date)
                        {
                            vigenciaBandera = true;
                        }
                    }
                    else
                    {
                        vigenciaBandera = true;
                    }

                    if (avisadoBandera || vigenciaBandera)
                    {
                        diasGraciaCorte = useringym.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(useringym.cli_dias_gracia_clases);
                        if (diasGraciaCorte == 0)
                        {
                            //AVISAR - PLAN NO DISPONIBLE
                            throw new Exception("052");
                        }
                        else
                        {
                            FECHA_ACTUAL = Convert.ToDateTime(planusuinsertespecial.plusu_fecha_vcto);
                            if (FECHA_ACTUAL.Date <= fechaclase_.Date)
                            {
                                FECHA_ACTUAL = Convert.ToDateTime(planusuinsertespecial.plusu_fecha_vcto);
                                FECHA_ACTUAL = FECHA_ACTUAL.AddDays(diasGraciaCorte);
                                if (FECHA_ACTUAL.Date < fechaclase_.Date)
                                {
                                    //AVISAR - PLAN NO DISPONIBLE
                                    throw new Exception("053");
                                }
                            }
                            else
                            {
                                //AVISAR - PLAN NO DISPONIBLE
                                throw new Exception("053");
                            }
                        }
                    }
                    #endregion
                }

            }

            #endregion

            #region VALIDACION DISPONIBILIDAD DE HORARIO
            // A separate es-ES culture supplies the Spanish weekday name, such as "lunes" for
            // Monday. Both sides are lowered with ToLower before being compared with each row's
            // dia text.
            CultureInfo myCI = new CultureInfo("es-ES");
            var click = false;
            Int32 cdhorclaseDispo = 0;
            Int32 salon = 0;
            // Takes the first row, in list order, whose date range holds the class date and whose
            // day matches. A "festivos" row matches any weekday inside its range, so list order
            // decides between it and a weekday row. The winning row supplies the stored schedule
            // code and room, which may differ from the requested cdhorario_clase.
            for (var i = 0; i < disponibilidadclases.Count; i++)
            {
                // Both ends of the range are inclusive and compared by date only.
                if ((fechaclase_.Date >= Convert.ToDateTime(disponibilidadclases[i].fecha_inicio).Date) && (fechaclase_.Date <= Convert.ToDateTime(disponibilidadclases[i].fecha_fin).Date))
                {
                    // Start and end times are compared through TimeOfDay, so only the clock time
                    // counts and the date parts of hora and hora_fin are ignored.
                    if (disponibilidadclases[i].dia.ToLower() == myCI.DateTimeFormat.GetDayName(fechaclase_.DayOfWeek).ToLower() && horclagym.hora.TimeOfDay == disponibilidadclases[i].hora.TimeOfDay && horclagym.hora_fin.TimeOfDay == disponibilidadclases[i].hora_fin.TimeOfDay)
                    {
                        click = true;
                        cdhorclaseDispo = disponibilidadclases[i].cdhorario_clase;
                        salon = Convert.ToInt32(disponibilidadclases[i].salon);
                        break;
                    }
                    else if (disponibilidadclases[i].dia.ToLower() == "festivos" && horclagym.hora.TimeOfDay == disponibilidadclases[i].hora.TimeOfDay && horclagym.hora_fin.TimeOfDay == disponibilidadclases[i].hora_fin.TimeOfDay)
                    {
                        click = true;
                        cdhorclaseDispo = disponibilidadclases[i].cdhorario_clase;
                        salon = Convert.ToInt32(disponibilidadclases[i].salon);
                        break;
                    }
                }
            }
            // When no row fits, the request is refused with 054. Past this point click is always
            // true.
            if (!click)
            {
                throw new Exception("054");
            }
            #endregion

            #region VALIDACION LIMITES CLASES POR SEMANA Y POR DIA
            ConfiguracionBll Cbll = new ConfiguracionBll(Convert.ToInt32(cdgimnasio));
            var configuracionGym = Cbll.GetConfiguration(Convert.ToInt32(cdgimnasio));
            // Limits apply only when a configuration exists and its flag is true. A null limit
            // counts as 0, and because the test is count >= limit, a limit of 0 refuses every
            // booking. Example: a daily limit of 2 with 2 bookings already that day gives LCR001.
            // The weekly check runs only after the daily one passes and gives LCR002.
            if (configuracionGym != null && configuracionGym.bitLimiteReservaPersona == true)
            {
                var cantReservasDiariasCliente = this.getCantidadReservasDiariasCliente(Identificacion, Convert.ToInt32(cdgimnasio), fechaclase);
                if (cantReservasDiariasCliente >= (configuracionGym.LimiteReservaPersonaDia == null ? 0 : Convert.ToInt32(configuracionGym.LimiteReservaPersonaDia)))
                {
                    //No se puede seguir reservando
                    throw new Exception("LCR001");
                }

                var cantReservasSemanalesCliente = this.getCantidadReservasSemanalesCliente(Identificacion, Convert.ToInt32(cdgimnasio), fechaclase);
                if (cantReservasSemanalesCliente >= (configuracionGym.LimiteReservaPersonaSemana == null ? 0 : Convert.ToInt32(configuracionGym.LimiteReservaPersonaSemana)))
                {
                    //No se puede seguir reservando
                    throw new Exception("LCR002");
                }
            }
            #endregion

            #region INSERT RESERVA
            if (click)
            {
                // Finds the client's reservation with the highest cdreserva and keeps its id and
                // class date as the previous reservation. With no reservations, the id is 0 and
                // the date is the current time.
                var misreservalists = new List<vw_ListaMisReservas>();
                ReservasBll resbll = new ReservasBll(Convert.ToInt32(cdgimnasio));
                Int32 idultimareserva = 0;
                DateTime fechaultimareserva = DateTime.Now;
                misreservalists = resbll.GetMisReservas(strIdentificacion, entCdGimnasio);
                if (misreservalists.Count == 0)
                {
                    idultimareserva = 0;
                }
                else
                {
                    for (var re = 0; re < misreservalists.Count; re++)
                    {
                        if (misreservalists[re].cdreserva > idultimareserva)
                        {
                            idultimareserva = misreservalists[re].cdreserva;
                            fechaultimareserva = misreservalists[re].fecha_clase;
                        }
                    }
                }
                // Two near-identical blocks fill the row, one from the regular plan and one from
                // the special plan. They differ in the plan id field, the billing type text and
                // how the remaining days are computed.
                gim_reservas insertreserva = new gim_reservas();
                if (!esPlanDeUsuarioEspecial)
                {
                    insertreserva.IdentificacionCliente = strIdentificacion;
                    insertreserva.cdplusu = planusuinsert.cdplusu;
                    insertreserva.cdclase = horclagym.cdclase;
                    insertreserva.cdgimnasio = entCdGimnasio;
                    insertreserva.cdhorario_clase = cdhorclaseDispo;
                    // The class timestamp is built by printing the requested day in the es-ES
                    // short date format, appending the schedule's start time such as 07:00:00, and
                    // parsing the text back under the thread culture set at the top. This replaces
                    // whatever time fechaclase carried.
                    insertreserva.fecha_clase = Convert.ToDateTime(fechaclase_.ToShortDateString() + " " + horclagym.hora.TimeOfDay);
                    // A null intensity is stored as an empty string.
                    insertreserva.intensidad = cadintensidad == null ? "" : cadintensidad;
                    insertreserva.estado = "Asistio";
                    // A flagged plan, booked on grace, uses no ticket and records its full count.
                    // Otherwise one ticket is used: 10 tickets gives tiq_utilizados 1 and
                    // tiq_vigentes_al_reservar 9. Points gyms record 0 for both fields.
                    if (vigenciaBandera)
                    {
                        insertreserva.tiq_utilizados = 0;
                        insertreserva.tiq_vigentes_al_reservar = usaTiquetes ? Convert.ToInt32(planusuinsert.plusu_intcantidadtotaltiquetes) : 0;
                    }
                    else
                    {
                        insertreserva.tiq_utilizados = usaTiquetes ? 1 : 0;
                        insertreserva.tiq_vigentes_al_reservar = usaTiquetes ? Convert.ToInt32(planusuinsert.plusu_intcantidadtotaltiquetes) - 1 : 0;
                    }

                    // In a points gym, an unflagged plan must hold at least the class's
                    // min_puntos, else 055, and then exactly min_puntos are charged. Flagged plans
                    // and ticket gyms charge no points.
                    if (!usaTiquetes)
                    {
                        if (!vigenciaBandera)
                        {
                            if (planusuinsert.plusu_puntosdisponibles >= clsgym.min_puntos)
                            {
                                insertreserva.megas_utilizadas = Convert.ToInt32(clsgym.min_puntos);
                            }
                            else
                            {
                                throw new Exception("055");
                            }
                        }
                        else
                        {
                            insertreserva.megas_utilizadas = 0;
                        }
                    }
                    else
                    {
                        insertreserva.megas_utilizadas = 0;
                    }

                    // Remaining points: ticket gyms copy the plan's points as they are. Points
                    // gyms subtract min_puntos, so 20 points and a 5-point class store 15, or they
                    // record 0 when the plan was flagged.
                    if (!vigenciaBandera)
                    {
                        insertreserva.megas_vigentes_al_reservar = usaTiquetes ? Convert.ToInt32(planusuinsert.plusu_puntosdisponibles) : Convert.ToInt32(planusuinsert.plusu_puntosdisponibles) - (Convert.ToInt32(clsgym.min_puntos));
                    }
                    else
                    {
                        insertreserva.megas_vigentes_al_reservar = usaTiquetes ? Convert.ToInt32(planusuinsert.plusu_puntosdisponibles) : 0;
                    }

                    insertreserva.fecha_ultima_reserva = fechaultimareserva;
                    insertreserva.observaciones_cancela = String.Empty;
                    insertreserva.cdultima_reserva = idultimareserva;
                    // The cancellation deadline is the class start minus tiempo_maximo_reserva
                    // minutes, so a 07:00 class with 30 minutes gives 06:30.
                    insertreserva.fecha_maxima_cancelacion = insertreserva.fecha_clase.AddMinutes(-Convert.ToInt32(clsgym.tiempo_maximo_reserva));
                    insertreserva.descripcion_plan = descplanuso;
                    insertreserva.tipo_plan = tipoPlanUso;
                    // The expiry date is stored as it is; a null expiry becomes DateTime.MinValue.
                    insertreserva.fecha_vigencia_plan = Convert.ToDateTime(planusuinsert.plusu_fecha_vcto);
                    // Days left on the plan, counted from today to the expiry date with both cut
                    // to whole dates. An expiry five days ahead gives "5", and an expired plan
                    // gives a negative number.
                    insertreserva.dias_disponibles_plan = (Convert.ToInt32((Convert.ToDateTime(planusuinsert.plusu_fecha_vcto).Date - fecha_hoy.Date).TotalDays)).ToString();
                    insertreserva.res_modificado = 1;
                    insertreserva.bits_replica = "111111111111111111111111111111";
                    // An empty location is stored as "0".
                    if (String.IsNullOrEmpty(ubicacion))
                    {
                        insertreserva.ubi_reserva = "0";
                    }
                    else
                    {
                        insertreserva.ubi_reserva = ubicacion;
                    }

                    //Inserta el número de salon en el que se tiene asignado la clase.
                    insertreserva.fksalon = salon;
                    //Insertar los días de gracia
                    insertreserva.dias_gracia = diasGraciaCorte;
                    // The branch is copied from the class, which the 046 check proved non-null.
                    insertreserva.cdsucursal = clsgym.cdsucursal;
                    // Regular-plan rows are typed "Factura"; the special-plan block types its rows
                    // "Cortesia".
                    insertreserva.tipo_Corte_Fact = "Factura";
                }
                else
                {
                    insertreserva.IdentificacionCliente = strIdentificacion;
                    // The special plan's own key cdplusuesp goes into the same cdplusu field, and
                    // the esPlanDeUsuarioEspecial flag passed to the insert travels with the row.
                    insertreserva.cdplusu = planusuinsertespecial.cdplusuesp;
                    insertreserva.cdclase = horclagym.cdclase;
                    insertreserva.cdgimnasio = entCdGimnasio;
                    insertreserva.cdhorario_clase = cdhorclaseDispo;
                    insertreserva.fecha_clase = Convert.ToDateTime(fechaclase_.ToShortDateString() + " " + horclagym.hora.TimeOfDay);
                    insertreserva.intensidad = cadintensidad == null ? "" : cadintensidad;
                    insertreserva.estado = "Asistio";
                    if (vigenciaBandera)
                    {
                        insertreserva.tiq_utilizados = 0;
                        insertreserva.tiq_vigentes_al_reservar = usaTiquetes ? Convert.ToInt32(planusuinsertespecial.plusu_intcantidadtotaltiquetes) : 0;
                    }
                    else
                    {
                        insertreserva.tiq_utilizados = usaTiquetes ? 1 : 0;
                        insertreserva.tiq_vigentes_al_reservar = usaTiquetes ? Convert.ToInt32(planusuinsertespecial.plusu_intcantidadtotaltiquetes) - 1 : 0;
                    }

                    if (!usaTiquetes)
                    {
                        if (!vigenciaBandera)
                        {
                            if (planusuinsertespecial.plusu_puntosdisponibles >= clsgym.min_puntos)
                            {
                                insertreserva.megas_utilizadas = Convert.ToInt32(clsgym.min_puntos);
                            }
                            else
                            {
                                throw new Exception("055");
                            }
                        }
                        else
                        {
                            insertreserva.megas_utilizadas = 0;
                        }
                    }
                    else
                    {
                        insertreserva.megas_utilizadas = 0;
                    }

                    if (!vigenciaBandera)
                    {
                        insertreserva.megas_vigentes_al_reservar = usaTiquetes ? Convert.ToInt32(planusuinsertespecial.plusu_puntosdisponibles) : Convert.ToInt32(planusuinsertespecial.plusu_puntosdisponibles) - (Convert.ToInt32(clsgym.min_puntos));
                    }
                    else
                    {
                        insertreserva.megas_vigentes_al_reservar = usaTiquetes ? Convert.ToInt32(planusuinsertespecial.plusu_puntosdisponibles) : 0;
                    }

                    insertreserva.fecha_ultima_reserva = fechaultimareserva;
                    insertreserva.observaciones_cancela = String.Empty;
                    insertreserva.cdultima_reserva = idultimareserva;
                    insertreserva.fecha_maxima_cancelacion = insertreserva.fecha_clase.AddMinutes(-Convert.ToInt32(clsgym.tiempo_maximo_reserva));
                    insertreserva.descripcion_plan = descplanuso;
                    insertreserva.tipo_plan = tipoPlanUso;
                    insertreserva.fecha_vigencia_plan = Convert.ToDateTime(planusuinsertespecial.plusu_fecha_vcto);
                    // Unlike the regular block, the full expiry timestamp is subtracted from
                    // today's midnight, and Convert.ToInt32 then rounds the days to the nearest
                    // integer, halves to even. An expiry five days ahead at 12:00 gives 5.5 and
                    // stores "6".
                    insertreserva.dias_disponibles_plan = (Convert.ToInt32((Convert.ToDateTime(planusuinsertespecial.plusu_fecha_vcto) - fecha_hoy).TotalDays)).ToString();
                    insertreserva.res_modificado = 1;
                    insertreserva.bits_replica = "111111111111111111111111111111";
                    if (String.IsNullOrEmpty(ubicacion))
                    {
                        insertreserva.ubi_reserva = "0";
                    }
                    else
                    {
                        insertreserva.ubi_reserva = ubicacion;
                    }

                    //Inserta el número de salon en el que se tiene asignado la clase.
                    insertreserva.fksalon = salon;
                    //Insertar los días de gracia
                    insertreserva.dias_gracia = diasGraciaCorte;
                    insertreserva.cdsucursal = clsgym.cdsucursal;
                    insertreserva.tipo_Corte_Fact = "Cortesia";
                }

                // The row, the ticket flag and the special-plan flag go to InsertarReservaApi on a
                // fresh ReservasBll bound to this gym, and its integer result becomes the returned
                // string.
                Int32 resultado = resbll.InsertarReservaApi(insertreserva, usaTiquetes, esPlanDeUsuarioEspecial); //inserta la reserva
                return resultado.ToString();
            }
            else
                return null;
            #endregion
        }
    }
}
