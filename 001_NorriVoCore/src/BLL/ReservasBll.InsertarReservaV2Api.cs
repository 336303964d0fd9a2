/*
 * Books a class seat for a gym client through an API entry point. It turns the string inputs into
 * codes and checks them against the gym, client, plan, schedule, class and branch records, then
 * builds a gim_reservas row that InsertarReservaApi stores. Every failed check throws an Exception
 * whose message is a short code string such as "038" or "LCR001", so the caller learns the reason
 * from the message alone. The gym's megas flag decides whether plans are measured in points or
 * tickets, and isPlanEspecial decides whether the regular or the special plan tables are used;
 * both flags steer every later branch. The thread culture is switched to es-ES first, and date
 * parsing, weekday matching and the reservation's date text all depend on it.
 */
using System;
using System.Collections.Generic;
using NorriVo.Core.DAL;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Globalization;

namespace NorriVo.Core.BLL
{
    public partial class ReservasBll
    {
        /// <summary>
        /// Returns the result of InsertarReservaApi as text. Identificacion, cdgimnasio and
        /// cdhorario_clase are required. cdplusu may be empty, in which case a currently valid plan
        /// is picked for the client. intensidad and ubicacion are copied into the row, with
        /// defaults when they are empty.
        /// </summary>
        public string insertarReservaV2Api(string Identificacion, string cdgimnasio, string cdhorario_clase, DateTime fechaclase  , string  intensidad, string ubicacion, string cdplusu)
          {

            var culture = new CultureInfo("es-ES", true);
            // Date strings read by Convert.ToDateTime, the ToShortDateString output and GetDayName
            // below all follow this thread culture. Because of that, the date text built for
            // fecha_clase parses back in the same day and month order it was written in.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("es-ES");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es-ES");

            string       _Identificacion=  Identificacion;
            int          _cdgimnasio = 0;
            int          _cdplusu =0;
            int          _cdhorario_clase = 0;
            DateTime     _fechaclase;
            string       _intensidad= intensidad     ;
            // Today's date at midnight; it is the reference for the plan's purchase-to-expiry
            // window and for dias_disponibles_plan.
            DateTime     _fecha_actual    = DateTime.Now.Date;


            if (string.IsNullOrEmpty(Identificacion))
            { throw new Exception("029"); }


            #region Gimnasio

            // The gym code must be present and parse as Int32: "abc" or a value beyond Int32 range
            // ends in 030, and an empty string ends in 031. Every Bll below is constructed with
            // this same number.
            if (!string.IsNullOrEmpty(cdgimnasio))
                {
                    try {
                        _cdgimnasio = Convert.ToInt32(cdgimnasio);
                    }
                    catch (Exception)
                    {
                        throw new Exception("030");
                    }
                    
                }
                else { throw new Exception("031"); }
            #endregion


            #region Horario Clase
            // The requested schedule follows the same parse rule: 032 when it does not parse, 033
            // when it is empty.
            if (!string.IsNullOrEmpty(cdhorario_clase))
            {
                try
                {
                   _cdhorario_clase = Convert.ToInt32(cdhorario_clase);
                }
                catch (Exception)
                {
                    throw new Exception("032");
                }
               
            }
            else { throw new Exception("033"); }
            #endregion


            #region Fecha Clase
            try
            {
                _fechaclase = Convert.ToDateTime(fechaclase);
            }
            catch (Exception)
            {
                throw new Exception("034");
            }
                       
            #endregion



            #region Plusu

            // cdplusu is optional; when empty it stays 0, and below that means the client's plans
            // are searched instead of one plan being looked up directly. A non-numeric value ends
            // in 036.
            if (!string.IsNullOrEmpty(cdplusu))
            {
                try
                {
                    _cdplusu = Convert.ToInt32(cdplusu);
                }
                catch (Exception)
                {
                    throw new Exception("036");
                }
               
            }

            #endregion


            #region Gimnasio

          

            gim_gimnasio Gimnasio = new gim_gimnasio();
            GimnasioBll bllGim = new GimnasioBll(Convert.ToInt32(cdgimnasio));
            // The gym record is needed for its megas flag, which selects points or tickets
            // accounting in every later branch.
            Gimnasio = bllGim.GetGymById(_cdgimnasio);

            if (Gimnasio == null)
            { throw new Exception("037"); }


            #endregion


            #region Cliente
            gim_clientes Cliente = new gim_clientes();
            ClientesBll bllClientes = new ClientesBll(Convert.ToInt32(cdgimnasio));
            // The client is matched by identification within this gym; its grace days are read
            // during the validity check.
            Cliente = bllClientes.GetClienteByIdentificacionYGym(_Identificacion, _cdgimnasio);

            if (Cliente == null)
            { throw new Exception("038"); }
            #endregion

            #region Plan Usuario


            PlanesUsuarioBll bllPlanesUsuario = new PlanesUsuarioBll(Convert.ToInt32(cdgimnasio));
            PlanesUsuarioEspecialBll bllPlanesEspecialUsuario = new PlanesUsuarioEspecialBll(Convert.ToInt32(cdgimnasio));
            List<gim_planes_usuario> listaPlanesUsuario = new List<gim_planes_usuario>();
            List<gim_planes_usuario_especiales> listaPlanesEspecialesUsuario = new List<gim_planes_usuario_especiales>();

            
            // With an explicit cdplusu, the regular plan table is tried first and the special
            // table only when that lookup returns null; the single plan found becomes the only
            // list entry. Without one, all currently valid regular plans are fetched, and special
            // plans only when there are none. The two kinds therefore never mix in one booking.
            if (_cdplusu > 0)
            {
                gim_planes_usuario planUsuario = new gim_planes_usuario();
                planUsuario = bllPlanesUsuario.GetPlanUsuarioByCdplusu(_cdplusu);
                if (planUsuario == null)
                {
                    gim_planes_usuario_especiales plusuEspecial = new gim_planes_usuario_especiales();
                    plusuEspecial = bllPlanesEspecialUsuario.GetPlanUsuarioEspecialByCdplusu(_cdplusu);

                    if (plusuEspecial == null)
                    {
                        //plan usuario no válido
                        throw new Exception("039");
                    }
                    else
                    {
                        listaPlanesEspecialesUsuario.Add(plusuEspecial);
                    }

                }
                else
                {
                    listaPlanesUsuario.Add(planUsuario);
                }


            }
            else
            {
                listaPlanesUsuario = bllPlanesUsuario.GetListaPlanesUsuariosVigentes(_Identificacion, _cdgimnasio);

                if (listaPlanesUsuario.Count == 0)
                {
                    PlanesUsuarioEspecialBll plusu = new PlanesUsuarioEspecialBll(Convert.ToInt32(cdgimnasio));
                    listaPlanesEspecialesUsuario = plusu.GetListaPlanesUsuariosEspecialesVigentes(_Identificacion, _cdgimnasio);

                    if (listaPlanesEspecialesUsuario.Count == 0)
                    {
                        // Neither table holds a valid plan for this client.
                        throw new Exception("001");
                    }
                }
            }


            gim_planes_usuario PlanUsuario = new gim_planes_usuario();
            gim_planes_usuario_especiales PlanUsuarioEspecial = new gim_planes_usuario_especiales();
            bool isPlanEspecial = false;
            // A non-empty regular list wins. Otherwise the special list is used, and it is
            // non-empty here because the branches above throw when it is empty.
            if (listaPlanesUsuario.Count > 0)
            {
                // The first plan with a positive balance in the gym's unit wins: points when megas
                // is true, tickets otherwise. For example, with plans holding 0 and 5 tickets in a
                // ticket gym, the second plan is chosen.
                foreach (var item in listaPlanesUsuario)
                {
                    if (Gimnasio.megas == true && item.plusu_puntosdisponibles != null && item.plusu_puntosdisponibles > 0)
                    {
                        PlanUsuario = item;
                        break;
                    }
                    if (Gimnasio.megas == false && item.plusu_intcantidadtotaltiquetes != null && item.plusu_intcantidadtotaltiquetes > 0)
                    {
                        PlanUsuario = item;
                        break;
                    }
                }


                // If no item matched, PlanUsuario keeps the instance created above, and these
                // checks are what reject it. A matched plan always passes them, because it had a
                // non-null positive balance.
                if (PlanUsuario.plusu_puntosdisponibles == null && Gimnasio.megas == true)
                { throw new Exception("040"); }

                if (PlanUsuario.plusu_intcantidadtotaltiquetes == null && Gimnasio.megas == false)
                { throw new Exception("041"); }

            }
            else
            {
                // The special plans go through the same selection. isPlanEspecial is set only
                // here, and from then on every branch reads PlanUsuarioEspecial instead of
                // PlanUsuario.
                foreach (var item in listaPlanesEspecialesUsuario)
                {
                    if (Gimnasio.megas == true && item.plusu_puntosdisponibles != null && item.plusu_puntosdisponibles > 0)
                    {
                        PlanUsuarioEspecial = item;
                        isPlanEspecial = true;
                        break;
                    }
                    if (Gimnasio.megas == false && item.plusu_intcantidadtotaltiquetes != null && item.plusu_intcantidadtotaltiquetes > 0)
                    {
                        PlanUsuarioEspecial = item;
                        isPlanEspecial = true;
                        break;
                    }
                }
                if (PlanUsuarioEspecial.plusu_puntosdisponibles == null && Gimnasio.megas == true)
                { throw new Exception("042"); }

                if (PlanUsuarioEspecial.plusu_intcantidadtotaltiquetes == null && Gimnasio.megas == false)
                { throw new Exception("043"); }
            }
            #endregion


            #region Horario de la Clase

            HorariosClaseBll bllHorarioClase = new HorariosClaseBll(Convert.ToInt32(cdgimnasio));
            gim_horarios_clase HorarioClase = new gim_horarios_clase();
           
            // The requested schedule supplies the class code, plus the start and end times that
            // the class's full schedule list is matched against later.
            HorarioClase = bllHorarioClase.GetById(_cdhorario_clase);
            if (HorarioClase == null)
            { throw new Exception("044"); }


            List<gim_horarios_clase> listaHorariosClase = new List<gim_horarios_clase>();
            // All schedules of the same class in this gym; the booking date is checked against
            // them further down.
            listaHorariosClase = bllHorarioClase.GetHorariosClase(HorarioClase.cdclase, _cdgimnasio);
            if (listaHorariosClase.Count == 0)
            { throw new Exception("045"); }
   

            #endregion

            #region Clase
            gim_clases Clase = new gim_clases();
            ClasesBll bllClase = new ClasesBll(Convert.ToInt32(cdgimnasio));
            // A missing schedule and a missing class both throw 044. The class must also belong to
            // a branch, because the branch's entry plans are read next.
            Clase = bllClase.GetClaseById(HorarioClase.cdclase);
            if (Clase == null)
            { throw new Exception("044"); }

            if (Clase.cdsucursal == null)
            { throw new Exception("046"); }


            #endregion


            #region Plan Sucursal Ingreso
            List<gim_planes_sucursal_ingreso> listaPlanesSucursalIngreso = new List<gim_planes_sucursal_ingreso>();
            SucursalesBll bllSucursales = new SucursalesBll(Convert.ToInt32(cdgimnasio));

            // The plans allowed to enter the class's branch; an empty list rejects every booking
            // there with 047.
            listaPlanesSucursalIngreso = bllSucursales.ListaPlanesIngreso(_cdgimnasio, Convert.ToInt32(Clase.cdsucursal));

            if (listaPlanesSucursalIngreso.Count == 0)
            { throw new Exception("047"); }

            #endregion


            List<gim_planes> listaPlanes = new List<gim_planes>();
            PlanesBll bllPlanes = new PlanesBll(Convert.ToInt32(cdgimnasio));
            // The gym's plan catalogue, used to look up the chosen plan's description and type.
            listaPlanes = bllPlanes.ListaDePlanesByGym(_cdgimnasio);
            if (listaPlanes.Count == 0)
            { throw new Exception("048"); }


            // verifica que el plan seleccionado 
            bool SiPlanSucursalIngreso = false;
            bool planValido = false;

            int plan = 0;
            string planDescripcion = String.Empty;
            string plan_tipo = String.Empty;
            string plan_tipo_codigo = string.Empty;

            // The chosen plan's code must appear among the branch entry plans. A match stores the
            // code in plan; without one the booking fails with 049.
            if (!isPlanEspecial)
            {
                for (int i = 0; i < listaPlanesSucursalIngreso.Count; i++)
                {

                    if (PlanUsuario.plusu_codigo_plan == listaPlanesSucursalIngreso[i].sucing_intfkCodigoPlan)
                    {
                        SiPlanSucursalIngreso = true;
                        plan = Convert.ToInt32(PlanUsuario.plusu_codigo_plan);
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < listaPlanesSucursalIngreso.Count; i++)
                {
                    if (PlanUsuarioEspecial.plusu_codigo_plan == listaPlanesSucursalIngreso[i].sucing_intfkCodigoPlan)
                    {
                        SiPlanSucursalIngreso = true;
                        plan = Convert.ToInt32(PlanUsuarioEspecial.plusu_codigo_plan);
                        break;
                    }
                }
            }

           
            if (!SiPlanSucursalIngreso)
            { throw new Exception("049"); }



            //obtiene la descripcion del plan
            for (int i = 0; i < listaPlanes.Count; i++)
            {
                // Finds the catalogue entry whose pla_codigo equals the matched code; plan_tipo
                // and plan_tipo_codigo both receive its pla_tipo. When no entry matches, the
                // booking fails with 050.
                if (plan == listaPlanes[i].pla_codigo)
                {
                    plan_tipo = listaPlanes[i].pla_tipo;
                    planDescripcion = listaPlanes[i].pla_descripc;
                    plan_tipo_codigo = listaPlanes[i].pla_tipo;
                    planValido = true;
                    break;
                }
            }

            if (!planValido)
            { throw new Exception("050"); }

            #region Plan de la Clase
            List<gim_planes_clase> listaPlanesClase = new List<gim_planes_clase>();
            bool bitTienePlanes = false;

            PlanesClaseBll block3 = new PlanesClaseBll(Convert.ToInt32(cdgimnasio));
            // The plans this class is restricted to. An empty list means there is no restriction,
            // so bitPlanValidoClase keeps its default of true.
            listaPlanesClase = block3.listaPlanesClase(Clase.cdclase, _cdgimnasio);


            if (listaPlanesClase.Count > 0)
            { bitTienePlanes = true; }


            bool bitPlanValidoClase = true;
            if (bitTienePlanes)
            {
                // With restrictions, the booking is rejected with 051 unless one entry's cdplan
                // equals the cdplan of the catalogue plan fetched by the user plan's code.
                bitPlanValidoClase = false;
                
                    if (!isPlanEspecial)
                    {
                        gim_planes Plan = new gim_planes();
                        PlanesBll block4 = new PlanesBll(Convert.ToInt32(cdgimnasio));
                        Plan = block4.GetPlanByIdPlan(Convert.ToInt32(PlanUsuario.plusu_codigo_plan), Convert.ToInt32(cdgimnasio));


                        for (int pc = 0; pc < listaPlanesClase.Count; pc++)
                        {
                            // A plan lookup that returns null is compared as cdplan 0, so it can
                            // match only a class entry whose cdplan is 0.
                            if (listaPlanesClase[pc].cdplan == (Plan == null ? 0 : Plan.cdplan))
                            {
                                bitPlanValidoClase = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        gim_planes Plan = new gim_planes();
                        PlanesBll block4 = new PlanesBll(Convert.ToInt32(cdgimnasio));
                        Plan = block4.GetPlanByIdPlan(Convert.ToInt32(PlanUsuarioEspecial.plusu_codigo_plan), Convert.ToInt32(cdgimnasio));


                        for (int pc = 0; pc < listaPlanesClase.Count; pc++)
                        {
                            if (listaPlanesClase[pc].cdplan == (Plan == null ? 0 : Plan.cdplan))
                            {
                                bitPlanValidoClase = true;
                                break;
                            }
                        }
                    }

              
                


            }

            if (bitPlanValidoClase == false)
            { throw new Exception("051"); }

            #endregion


            //Verifica la vigencia del plan
            Boolean bitPlanAvisado = false;
            // bitPlanAvisado copies the plan's avisado flag. bitPlanVigente becomes true when
            // today falls outside the purchase-to-expiry window, that is, before purchase or after
            // expiry. Either flag sends the plan through the grace-day check. bitPlanValido ends
            // true only in the ticket gym branch, and later it selects ticket accounting over
            // points accounting.
            Boolean bitPlanVigente = false;
            // Holds the client's grace days and is stored on the reservation; it stays 0 when
            // neither flag is set.
            int bitDiasGracia = 0;
            Boolean bitPlanValido = false;

            if (Gimnasio.megas == false)
            {
                if (!isPlanEspecial)
                {
                    // A ticket plan whose total is exactly 0 is refused here with 041.
                    if (PlanUsuario.plusu_intcantidadtotaltiquetes == 0)
                    {
                        throw new Exception("041");
                    }

                    if (Convert.ToBoolean(PlanUsuario.plusu_avisado) == true)
                    { bitPlanAvisado = true; }

                    // Example: with purchase on day 1, expiry on day 30 and today being day 31,
                    // the window test fails, so bitPlanVigente becomes true.
                    if (!(Convert.ToDateTime(PlanUsuario.plusu_fecha_compra).Date <= _fecha_actual.Date &&
                       Convert.ToDateTime(PlanUsuario.plusu_fecha_vcto).Date >= _fecha_actual.Date))
                    {
                        bitPlanVigente = true;
                    }

                    // When neither flag is set, the plan must not expire before the class date. In
                    // this branch an expiry on the class day itself passes the test; the other
                    // three branches use <= and refuse that day.
                    if (!(bitPlanAvisado || bitPlanVigente) && Convert.ToDateTime(PlanUsuario.plusu_fecha_vcto).Date < _fechaclase.Date)
                    {
                        throw new Exception("053");

                    }


                    // Flagged plans need grace days: a null or 0 value on the client ends in 052.
                    // If the plan expires on or before the class date, expiry plus grace days must
                    // reach the class date. With expiry on day 10 and a class on day 13, 2 grace
                    // days give day 12 and fail with 053, while 3 give day 13 and pass.
                    if (bitPlanAvisado || bitPlanVigente)
                    {
                        bitDiasGracia = Cliente.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(Cliente.cli_dias_gracia_clases);

                        if (bitDiasGracia == 0)
                        { throw new Exception("052"); }

                        if (Convert.ToDateTime(PlanUsuario.plusu_fecha_vcto).Date <= _fechaclase.Date)
                        {
                            if (Convert.ToDateTime(PlanUsuario.plusu_fecha_vcto).AddDays(bitDiasGracia).Date < _fechaclase.Date)
                            { throw new Exception("053"); }
                        }

                    }
                    // Set only after all ticket checks pass; it never becomes true in the points
                    // branch.
                    bitPlanValido = true;

                }
                else
                {
                    // The special-plan branch repeats the same checks on PlanUsuarioEspecial, with
                    // 041 for a ticket total of zero.
                    if (PlanUsuarioEspecial.plusu_intcantidadtotaltiquetes == 0)
                    {
                        throw new Exception("041");
                    }

                    if (Convert.ToBoolean(PlanUsuarioEspecial.plusu_avisado) == true)
                    { bitPlanAvisado = true; }

                    if (!(Convert.ToDateTime(PlanUsuarioEspecial.plusu_fecha_compra).Date <= _fecha_actual.Date &&
                       Convert.ToDateTime(PlanUsuarioEspecial.plusu_fecha_vcto).Date >= _fecha_actual.Date))
                    {
                        bitPlanVigente = true;
                    }

                    if (!(bitPlanAvisado || bitPlanVigente) && Convert.ToDateTime(PlanUsuarioEspecial.plusu_fecha_vcto).Date <= _fechaclase.Date)
                    {
                        throw new Exception("053");
                    }


                    if (bitPlanAvisado || bitPlanVigente)
                    {
                        bitDiasGracia = Cliente.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(Cliente.cli_dias_gracia_clases);

                        if (bitDiasGracia == 0)
                        { throw new Exception("052"); }

                        if (Convert.ToDateTime(PlanUsuarioEspecial.plusu_fecha_vcto).Date <= _fechaclase.Date)
                        {
                            if (Convert.ToDateTime(PlanUsuarioEspecial.plusu_fecha_vcto).AddDays(bitDiasGracia).Date < _fechaclase.Date)
                            { throw new Exception("053"); }
                        }

                    }
                    bitPlanValido = true;

                }


            }
            else
            {

                // Points branch: the same expiry and grace rules apply. A zero point balance ends
                // in 040 for regular plans and 042 for special ones, and bitPlanValido stays
                // false.
                if (!isPlanEspecial)
                {
                    if (PlanUsuario.plusu_puntosdisponibles == 0)
                    {
                        throw new Exception("040");
                    }

                    if (Convert.ToBoolean(PlanUsuario.plusu_avisado) == true)
                    { bitPlanAvisado = true; }

                    if (!(Convert.ToDateTime(PlanUsuario.plusu_fecha_compra).Date <= _fecha_actual.Date &&
                       Convert.ToDateTime(PlanUsuario.plusu_fecha_vcto).Date >= _fecha_actual.Date))
                    {
                        bitPlanVigente = true;
                    }

                    if (!(bitPlanAvisado || bitPlanVigente) && Convert.ToDateTime(PlanUsuario.plusu_fecha_vcto).Date <= _fechaclase.Date)
                    {
                        throw new Exception("053");
                    }


                    if (bitPlanAvisado || bitPlanVigente)
                    {
                        bitDiasGracia = Cliente.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(Cliente.cli_dias_gracia_clases);

                        if (bitDiasGracia == 0)
                        { throw new Exception("052"); }

                        if (Convert.ToDateTime(PlanUsuario.plusu_fecha_vcto).Date <= _fechaclase.Date)
                        {
                            if (Convert.ToDateTime(PlanUsuario.plusu_fecha_vcto).AddDays(bitDiasGracia).Date < _fechaclase.Date)
                            { throw new Exception("053"); }
                        }

                    }

                }
                else
                {
                    if (PlanUsuarioEspecial.plusu_puntosdisponibles == 0)
                    {
                        throw new Exception("042");
                    }

                    if (Convert.ToBoolean(PlanUsuarioEspecial.plusu_avisado) == true)
                    { bitPlanAvisado = true; }

                    if (!(Convert.ToDateTime(PlanUsuarioEspecial.plusu_fecha_compra).Date <= _fecha_actual.Date &&
                       Convert.ToDateTime(PlanUsuarioEspecial.plusu_fecha_vcto).Date >= _fecha_actual.Date))
                    {
                        bitPlanVigente = true;
                    }

                    if (!(bitPlanAvisado || bitPlanVigente) && Convert.ToDateTime(PlanUsuarioEspecial.plusu_fecha_vcto).Date <= _fechaclase.Date)
                    {
                        throw new Exception("053");
                    }


                    if (bitPlanAvisado || bitPlanVigente)
                    {
                        bitDiasGracia = Cliente.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(Cliente.cli_dias_gracia_clases);

                        if (bitDiasGracia == 0)
                        { throw new Exception("052"); }

                        if (Convert.ToDateTime(PlanUsuarioEspecial.plusu_fecha_vcto).Date <= _fechaclase.Date)
                        {
                            if (Convert.ToDateTime(PlanUsuarioEspecial.plusu_fecha_vcto).AddDays(bitDiasGracia).Date < _fechaclase.Date)
                            { throw new Exception("053"); }
                        }

                    }
                }


            }






            #region Validar que exista el horario de la clase a reservar

            bool existeHorario = false;

            int cdhorario_clase_detalle = 0;
            int salonFk = 0;

            CultureInfo culturaHoraria = new CultureInfo("es-ES");

            // Scans the class's schedules for one that covers the booking date. The date must lie
            // within fecha_inicio..fecha_fin, and the entry's dia must equal the es-ES weekday
            // name of the date (ignoring case) or be "festivos". The start and end times must also
            // equal those of the requested schedule. The first match supplies the schedule code
            // and the room stored on the reservation.
            for (int i = 0; i < listaHorariosClase.Count; i++)
            {
                if (_fechaclase.Date >= Convert.ToDateTime(listaHorariosClase[i].fecha_inicio).Date &&
                    _fechaclase.Date <= Convert.ToDateTime(listaHorariosClase[i].fecha_fin).Date)
                {
                    // GetDayName with es-ES returns Spanish names, so a class on a Monday matches
                    // an entry whose dia is "lunes" or "Lunes".
                    if (listaHorariosClase[i].dia.ToLower() == culturaHoraria.DateTimeFormat.GetDayName(_fechaclase.DayOfWeek).ToLower())
                    {
                        if (Convert.ToDateTime(HorarioClase.hora).TimeOfDay == listaHorariosClase[i].hora.TimeOfDay &&
                        Convert.ToDateTime(HorarioClase.hora_fin).TimeOfDay == listaHorariosClase[i].hora_fin.TimeOfDay)
                        {
                            existeHorario = true;
                            cdhorario_clase_detalle = listaHorariosClase[i].cdhorario_clase;
                            salonFk = Convert.ToInt32(listaHorariosClase[i].salon);
                            break;
                        }
                    }
                    else if (listaHorariosClase[i].dia.ToLower() == "festivos")
                    {
                        // A "festivos" entry is reached only when the weekday name did not match.
                        // It accepts any date inside its range, provided the times agree.
                        if (Convert.ToDateTime(HorarioClase.hora).TimeOfDay == listaHorariosClase[i].hora.TimeOfDay &&
                        Convert.ToDateTime(HorarioClase.hora_fin).TimeOfDay == listaHorariosClase[i].hora_fin.TimeOfDay)
                        {
                            existeHorario = true;
                            cdhorario_clase_detalle = listaHorariosClase[i].cdhorario_clase;
                            salonFk = Convert.ToInt32(listaHorariosClase[i].salon);
                            break;
                        }
                    }
                }
            }


            // When no entry matches, the booking fails with 054.
            if (!existeHorario)
            { throw new Exception("054"); }

            #endregion


            #region Validacion de Cantidad de Reservas Diarias y Semanales

            ConfiguracionBll blockConfig = new ConfiguracionBll(Convert.ToInt32(cdgimnasio));
            tblConfiguracion config = blockConfig.GetConfiguration(Convert.ToInt32(cdgimnasio));

            // Per-person limits apply only when a configuration exists and its
            // bitLimiteReservaPersona flag is true.
            if (config != null && config.bitLimiteReservaPersona == true)
            {

                // This variable holds the daily count for the class date, checked against
                // LimiteReservaPersonaDia (LCR001). The next variable holds the weekly count,
                // checked against LimiteReservaPersonaSemana (LCR002).
                int reservasSemanasCliente = getCantidadReservasDiariasCliente(Identificacion, Convert.ToInt32(cdgimnasio), fechaclase);

                // A count equal to the limit is already refused, so with a limit of 3 the fourth
                // booking fails. A null limit is read as 0, so any count of zero or more meets it.
                if (reservasSemanasCliente >= (config.LimiteReservaPersonaDia == null ? 0 : Convert.ToInt32(config.LimiteReservaPersonaDia))) {
                    throw new Exception("LCR001");
                }

                int reservasDiasCliente = getCantidadReservasSemanalesCliente(Identificacion, Convert.ToInt32(cdgimnasio), fechaclase);

                if (reservasDiasCliente >= (config.LimiteReservaPersonaSemana == null ? 0 : Convert.ToInt32(config.LimiteReservaPersonaSemana)))
                {  throw new Exception("LCR002");}
                
            }

            #endregion

            if (existeHorario)
            {


                List<vw_ListaMisReservas> ListaReservasCliente = new List<vw_ListaMisReservas>();

                int cdUltimaReservaCliente = 0;
                DateTime fechaClaseUltimaReserva = DateTime.Now;


                // The client's existing reservations give the highest cdreserva and its class
                // date, stored as cdultima_reserva and fecha_ultima_reserva. With no reservations
                // these stay at 0 and the current time.
                ListaReservasCliente = GetMisReservas(_Identificacion, _cdgimnasio);

                //obtener la cdreserva mas alta que es la ultima reserva
                if (ListaReservasCliente.Count == 0)
                {
                    cdUltimaReservaCliente = 0;
                }
                else
                {
                    for (int i = 0; i < ListaReservasCliente.Count; i++)
                    {
                        if (ListaReservasCliente[i].cdreserva > cdUltimaReservaCliente)
                        {
                            cdUltimaReservaCliente = ListaReservasCliente[i].cdreserva;
                            fechaClaseUltimaReserva = ListaReservasCliente[i].fecha_clase;
                        }
                    }
                }



                gim_reservas Reserva = new gim_reservas();

                // The regular and special branches fill the same fields. They differ only in the
                // plan they read, in cdplusu coming from cdplusuesp for special plans, and in
                // tipo_Corte_Fact.
                if (!isPlanEspecial)
                {

                    Reserva.IdentificacionCliente = _Identificacion;
                    Reserva.cdplusu = PlanUsuario.cdplusu;
                    Reserva.cdclase = HorarioClase.cdclase;
                    Reserva.cdgimnasio = _cdgimnasio;
                    Reserva.cdhorario_clase = cdhorario_clase_detalle;
                    // The class date is formatted as a short es-ES date, joined with the requested
                    // schedule's start time and parsed back. For example, a class on day D with
                    // hora 18:30 gives day D at 18:30.
                    Reserva.fecha_clase = Convert.ToDateTime(_fechaclase.ToShortDateString() + " " + HorarioClase.hora.TimeOfDay);
                    // A null intensity is stored as an empty string.
                    Reserva.intensidad = _intensidad == null ? "" : _intensidad;
                    Reserva.estado = "Activa";

                    // Ticket accounting: a plan flagged as outside its window records 0 used
                    // tickets and keeps its full total. Otherwise 1 ticket is used and the
                    // remaining count is the total minus 1, so 10 tickets leave 9. In the points
                    // branch bitPlanValido is false, so both values are 0.
                    if (bitPlanVigente)
                    {
                        Reserva.tiq_utilizados = 0;
                        Reserva.tiq_vigentes_al_reservar = bitPlanValido ? Convert.ToInt32(PlanUsuario.plusu_intcantidadtotaltiquetes) : 0;
                    }
                    else
                    {
                        Reserva.tiq_utilizados = bitPlanValido ? 1 : 0;
                        Reserva.tiq_vigentes_al_reservar = bitPlanValido ? Convert.ToInt32(PlanUsuario.plusu_intcantidadtotaltiquetes) - 1 : 0;
                    }
                    // Points accounting: when bitPlanValido is false and the plan is inside its
                    // window, the class's min_puntos are charged. With 8 points and min_puntos of
                    // 5, megas_utilizadas is 5; with 4 points the booking fails with 055. Ticket
                    // bookings and plans outside their window are charged 0 points.
                    if (!bitPlanValido)
                    {
                        if (!bitPlanVigente)
                        {

                            if (PlanUsuario.plusu_puntosdisponibles >= Clase.min_puntos)
                            {
                                Reserva.megas_utilizadas = Convert.ToInt32(Clase.min_puntos);
                            }
                            else
                            {
                                throw new Exception("055");
                            }
                        }
                        else
                        {
                            Reserva.megas_utilizadas = 0;

                        }
                    }
                    else
                    {
                        Reserva.megas_utilizadas = 0;
                    }

                    // Ticket bookings keep the full point balance here. Charged points bookings
                    // keep the balance minus min_puntos (8 - 5 = 3), and points plans outside
                    // their window record 0.
                    if (!bitPlanVigente)
                    {
                        Reserva.megas_vigentes_al_reservar = bitPlanValido ? Convert.ToInt32(PlanUsuario.plusu_puntosdisponibles) :
                                                                                 Convert.ToInt32(PlanUsuario.plusu_puntosdisponibles) -
                                                                                 Convert.ToInt32(Clase.min_puntos);
                    }
                    else
                    {
                        Reserva.megas_vigentes_al_reservar = bitPlanValido ? Convert.ToInt32(PlanUsuario.plusu_puntosdisponibles) : 0;

                    }

                    Reserva.fecha_ultima_reserva = fechaClaseUltimaReserva;
                    Reserva.observaciones_cancela = String.Empty;
                    Reserva.cdultima_reserva = cdUltimaReservaCliente;
                    // The latest cancellation time is tiempo_maximo_reserva minutes before the
                    // class start: a class at 18:00 with a value of 120 gives 16:00.
                    Reserva.fecha_maxima_cancelacion = Reserva.fecha_clase.AddMinutes(-Convert.ToInt32(Clase.tiempo_maximo_reserva));
                    Reserva.descripcion_plan = planDescripcion;
                    Reserva.tipo_plan = plan_tipo;
                    Reserva.fecha_vigencia_plan = Convert.ToDateTime(PlanUsuario.plusu_fecha_vcto);
                    // Days left on the plan are counted between whole dates, so an expiry five
                    // days after today gives "5"; an expired plan gives a negative number.
                    Reserva.dias_disponibles_plan = (Convert.ToInt32((Convert.ToDateTime(PlanUsuario.plusu_fecha_vcto).Date - _fecha_actual.Date).TotalDays)).ToString();

                    Reserva.res_modificado = 1;
                    Reserva.bits_replica = "111111111111111111111111111111";

                    // An empty or null location is stored as "0".
                    Reserva.ubi_reserva = string.IsNullOrEmpty(ubicacion) ? "0" : ubicacion;
                    Reserva.fksalon = salonFk;
                    Reserva.dias_gracia = bitDiasGracia;
                    Reserva.cdsucursal = Clase.cdsucursal;
                    Reserva.tipo_Corte_Fact = "Factura";

                }
                else
                {


                    //plan especial

                    Reserva.IdentificacionCliente = _Identificacion;
                    Reserva.cdplusu = PlanUsuarioEspecial.cdplusuesp;
                    Reserva.cdclase = HorarioClase.cdclase;
                    Reserva.cdgimnasio = _cdgimnasio;
                    Reserva.cdhorario_clase = cdhorario_clase_detalle;
                    Reserva.fecha_clase = Convert.ToDateTime(_fechaclase.ToShortDateString() + " " + HorarioClase.hora.TimeOfDay);
                    Reserva.intensidad = _intensidad == null ? "" : _intensidad;
                    Reserva.estado = "Activa";

                    if (bitPlanVigente)
                    {
                        Reserva.tiq_utilizados = 0;
                        Reserva.tiq_vigentes_al_reservar = bitPlanValido ? Convert.ToInt32(PlanUsuarioEspecial.plusu_intcantidadtotaltiquetes) : 0;
                    }
                    else
                    {
                        Reserva.tiq_utilizados = bitPlanValido ? 1 : 0;
                        Reserva.tiq_vigentes_al_reservar = bitPlanValido ? Convert.ToInt32(PlanUsuarioEspecial.plusu_intcantidadtotaltiquetes) - 1 : 0;
                    }
                    if (!bitPlanValido)
                    {
                        if (!bitPlanVigente)
                        {

                            if (PlanUsuarioEspecial.plusu_puntosdisponibles >= Clase.min_puntos)
                            {
                                Reserva.megas_utilizadas = Convert.ToInt32(Clase.min_puntos);
                            }
                            else
                            {
                                throw new Exception("055");
                            }
                        }
                        else
                        {
                            Reserva.megas_utilizadas = 0;

                        }
                    }
                    else
                    {
                        Reserva.megas_utilizadas = 0;
                    }

                    if (!bitPlanVigente)
                    {
                        Reserva.megas_vigentes_al_reservar = bitPlanValido ? Convert.ToInt32(PlanUsuarioEspecial.plusu_puntosdisponibles) :
                                                                                 Convert.ToInt32(PlanUsuarioEspecial.plusu_puntosdisponibles) -
                                                                                 Convert.ToInt32(Clase.min_puntos);
                    }
                    else
                    {
                        Reserva.megas_vigentes_al_reservar = bitPlanValido ? Convert.ToInt32(PlanUsuarioEspecial.plusu_puntosdisponibles) : 0;

                    }

                    Reserva.fecha_ultima_reserva = fechaClaseUltimaReserva;
                    Reserva.observaciones_cancela = String.Empty;
                    Reserva.cdultima_reserva = cdUltimaReservaCliente;
                    Reserva.fecha_maxima_cancelacion = Reserva.fecha_clase.AddMinutes(-Convert.ToInt32(Clase.tiempo_maximo_reserva));
                    Reserva.descripcion_plan = planDescripcion;
                    Reserva.tipo_plan = plan_tipo;
                    Reserva.fecha_vigencia_plan = Convert.ToDateTime(PlanUsuarioEspecial.plusu_fecha_vcto);
                    // Here the expiry keeps its time of day, so the day count is a fraction that
                    // Convert.ToInt32 rounds to the nearest integer. For example, an expiry five
                    // days ahead at 18:00 gives 5.75, stored as "6".
                    Reserva.dias_disponibles_plan = (Convert.ToInt32((Convert.ToDateTime(PlanUsuarioEspecial.plusu_fecha_vcto) - _fecha_actual).TotalDays)).ToString();

                    Reserva.res_modificado = 1;
                    Reserva.bits_replica = "111111111111111111111111111111";

                    Reserva.ubi_reserva = string.IsNullOrEmpty(ubicacion) ? "0" : ubicacion;

                    Reserva.fksalon = salonFk;
                    Reserva.dias_gracia = bitDiasGracia;

                    Reserva.cdsucursal = Clase.cdsucursal;
                    Reserva.tipo_Corte_Fact = "Cortesia";

                }

                // The row reaches InsertarReservaApi only after every check has passed, together
                // with the two flags that shaped it; the integer result is returned as a string.
                int rptaInsertada = InsertarReservaApi(Reserva, bitPlanValido, isPlanEspecial);

                return rptaInsertada.ToString();
            }
            return null;
        }
    }
}
