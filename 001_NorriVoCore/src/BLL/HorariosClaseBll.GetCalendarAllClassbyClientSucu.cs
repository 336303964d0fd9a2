/*
 * Builds class-schedule views for a gym client and calendar events for recurring bookings. The
 * three client methods look up the gym and load the client's current regular plans. Only when
 * there are none do they load the client's special plans. They then take the first plan with a
 * positive balance: points when the gym's megas flag is true, tickets when it is false. That
 * plan's code is passed with the branch to GetCalendarAllClassApi or
 * GetCalendarAllClassApibyclass. The first method throws an exception whose message is a code on
 * each failure, while the other two return null. A periodic-booking method filters schedules from
 * GetPlanesVigentes before llenarCalendarioReservaPeriodicaApi builds events, and a query method
 * returns selected schedules as a DataTable.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Web;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System.Globalization;

namespace NorriVo.Core.BLL
{
    public partial class HorariosClaseBll
    {
       /// <summary>
       /// Returns the class schedules of the given branch for the plan the client can use now.
       /// Errors are thrown, not returned, so callers read the exception message for the code:
       /// "037" for an unknown gym, "001" when the client has no current plan of either kind, "040"
       /// or "042" when no regular or special plan has points, and "064" when none has tickets.
       /// </summary>
       public List<ClassShedule> GetCalendarAllClassbyClientSucu(int cdgimnasio, string identificacion, int sucursal)
        {
            List<ClassShedule> ListaHorarios = new List<ClassShedule>();
            List<ClassShedule> ListaHorariostemp = new List<ClassShedule>();
            ReservasBll reserva = new ReservasBll();
            gim_gimnasio Gym = new gim_gimnasio();
            GimnasioBll GimnBll = new GimnasioBll(cdgimnasio);
            Gym = GimnBll.GetGymById(cdgimnasio);

            // Everything below reads Gym.megas, so a missing gym has to stop here.
            if (Gym == null)
            {
                throw new Exception("037");
            }

            PlanesUsuarioBll planuser = new PlanesUsuarioBll(cdgimnasio);
            PlanesUsuarioEspecialBll planuserespe = new PlanesUsuarioEspecialBll(cdgimnasio);

            List<gim_planes_usuario> user = new List<gim_planes_usuario>();
            List<gim_planes_usuario_especiales> userespecial = new List<gim_planes_usuario_especiales>();

            user = planuser.GetListaPlanesUsuariosVigentes(identificacion, cdgimnasio);
            // Special plans are consulted only when the regular list is empty. If regular plans
            // exist but none has a balance, the special ones are never tried and the method fails
            // further down. This method uses the API variant of the special-plan lookup, unlike
            // the two methods below.
            if (user.Count == 0)
            {
                PlanesUsuarioEspecialBll planuserespeBasic = new PlanesUsuarioEspecialBll(cdgimnasio);
                userespecial = planuserespeBasic.GetListaPlanesUsuariosEspecialesVigentesAPI(identificacion, cdgimnasio);
                if (userespecial.Count == 0)
                {
                    throw new Exception("001");
                }
            }

            gim_planes_usuario Useres = new gim_planes_usuario();
            gim_planes_usuario_especiales UsereEspes = new gim_planes_usuario_especiales();

            bool plandeespecial = false;

            if (user.Count > 0)
            {
                // The first plan in list order with a positive balance wins. A lifted comparison
                // such as null > 0 is false, so plans whose balance is null are skipped just like
                // those at zero. Example: with megas true and plans holding 0, null and 5 points,
                // the third plan is chosen.
                foreach (gim_planes_usuario des in user)
                {
                    if (Gym.megas == true && des.plusu_puntosdisponibles > 0)
                    {
                        Useres = des;
                        break;
                    }


                    if (Gym.megas == false && des.plusu_intcantidadtotaltiquetes > 0)
                    {
                        Useres = des;
                        break;
                    }
                }

                // When no plan matched, Useres is still the fresh instance created above, so its
                // empty balance fields are what trigger these errors. Only the check that matches
                // the gym's megas value can fire.
                if (Useres.plusu_puntosdisponibles == null && Gym.megas == true)
                {
                    throw new Exception("040");
                }

                if (Useres.plusu_intcantidadtotaltiquetes == null && Gym.megas == false)
                {
                    throw new Exception("064");
                }

            }
            else
            {
                // Same selection over special plans. plandeespecial records that the chosen plan
                // came from this list, so the plan code is later read from UsereEspes.
                foreach (gim_planes_usuario_especiales des in userespecial)
                {
                    if (Gym.megas == true && des.plusu_puntosdisponibles > 0)
                    {
                        UsereEspes = des;
                        plandeespecial = true;
                        break;
                    }


                    if (Gym.megas == false && des.plusu_intcantidadtotaltiquetes > 0)
                    {
                        UsereEspes = des;
                        plandeespecial = true;
                        break;
                    }
                }

                // Points failures on special plans use "042" rather than "040", but ticket
                // failures share "064" with regular plans.
                if (UsereEspes.plusu_puntosdisponibles == null && Gym.megas == true)
                {
                    throw new Exception("042");
                }

                if (UsereEspes.plusu_intcantidadtotaltiquetes == null && Gym.megas == false)
                {
                    throw new Exception("064");
                }


            }


            // The initial 0 is always replaced by the chosen plan's code; if that plan has no
            // code, null is passed on.
            int? CodigoPlan = 0;

            if (plandeespecial == false)
            {
                CodigoPlan = Useres.plusu_codigo_plan;
            }
            else
            {
                CodigoPlan = UsereEspes.plusu_codigo_plan;
            }

            List<gim_planes_clase> ListaClases = new List<gim_planes_clase>();

            PlanesClaseBll planClase = new PlanesClaseBll(cdgimnasio);
            List<string> ListaUbicacioness = new List<string>();

            // Only the gym, the branch and the plan code come from the caller's data; the other
            // arguments are fixed for this call.
            ListaHorarios = GetCalendarAllClassApi(cdgimnasio,0, 0, true, sucursal, CodigoPlan);

            // An empty result from the callee is replaced by the empty list created at the start,
            // so callers get an empty list either way.
            if (ListaHorarios.Count > 0)
            {
                ListaHorariostemp = ListaHorarios;
            }


            return ListaHorariostemp;
        }

       /// <summary>
       /// Same plan selection as the method above, narrowed to one class and day through
       /// GetCalendarAllClassApibyclass. Every failure returns null instead of throwing, including
       /// an unknown gym or no usable plan, so callers must check for null before reading the list.
       /// An empty list means a plan was found but nothing is scheduled.
       /// </summary>
       public List<ClassShedule> GetCalendarAllClassbyClientSucuClassDate(int cdgimnasio, string identificacion, int sucursal, int cdclass, DateTime fechadia)
       {
           List<ClassShedule> ListaHorarios = new List<ClassShedule>();
           List<ClassShedule> ListaHorariostemp = new List<ClassShedule>();
           ReservasBll reserva = new ReservasBll();
           gim_gimnasio Gym = new gim_gimnasio();
           GimnasioBll GimnBll = new GimnasioBll(cdgimnasio);
           Gym = GimnBll.GetGymById(cdgimnasio);

           if (Gym == null)
           {
               return null;
           }

           PlanesUsuarioBll planuser = new PlanesUsuarioBll(cdgimnasio);
           PlanesUsuarioEspecialBll planuserespe = new PlanesUsuarioEspecialBll(cdgimnasio);

           List<gim_planes_usuario> user = new List<gim_planes_usuario>();
           List<gim_planes_usuario_especiales> userespecial = new List<gim_planes_usuario_especiales>();

           user = planuser.GetListaPlanesUsuariosVigentes(identificacion, cdgimnasio);
           if (user.Count == 0)
           {
               PlanesUsuarioEspecialBll planuserespeBasic = new PlanesUsuarioEspecialBll(cdgimnasio);
               // Uses the non-API special-plan lookup, unlike GetCalendarAllClassbyClientSucu.
               userespecial = planuserespeBasic.GetListaPlanesUsuariosEspecialesVigentes(identificacion, cdgimnasio);
               if (userespecial.Count == 0)
               {
                   return null;
               }
           }

           gim_planes_usuario Useres = new gim_planes_usuario();
           gim_planes_usuario_especiales UsereEspes = new gim_planes_usuario_especiales();

           bool plandeespecial = false;

           if (user.Count > 0)
           {
               foreach (gim_planes_usuario des in user)
               {
                   if (Gym.megas == true && des.plusu_puntosdisponibles > 0)
                   {
                       Useres = des;
                       break;
                   }


                   if (Gym.megas == false && des.plusu_intcantidadtotaltiquetes > 0)
                   {
                       Useres = des;
                       break;
                   }
               }

               // As in the first method, these checks fire only when no plan matched; here they
               // end the call with null.
               if (Useres.plusu_puntosdisponibles == null && Gym.megas == true)
               {
                   return null;
               }

               if (Useres.plusu_intcantidadtotaltiquetes == null && Gym.megas == false)
               {
                   return null;
               }

           }
           else
           {
               foreach (gim_planes_usuario_especiales des in userespecial)
               {
                   if (Gym.megas == true && des.plusu_puntosdisponibles > 0)
                   {
                       UsereEspes = des;
                       plandeespecial = true;
                       break;
                   }


                   if (Gym.megas == false && des.plusu_intcantidadtotaltiquetes > 0)
                   {
                       UsereEspes = des;
                       plandeespecial = true;
                       break;
                   }
               }

               if (UsereEspes.plusu_puntosdisponibles == null && Gym.megas == true)
               {
                   return null;
               }

               if (UsereEspes.plusu_intcantidadtotaltiquetes == null && Gym.megas == false)
               {
                   return null;
               }


           }


           int? CodigoPlan = 0;

           if (plandeespecial == false)
           {
               CodigoPlan = Useres.plusu_codigo_plan;
           }
           else
           {
               CodigoPlan = UsereEspes.plusu_codigo_plan;
           }

           List<gim_planes_clase> ListaClases = new List<gim_planes_clase>();

           PlanesClaseBll planClase = new PlanesClaseBll(cdgimnasio);
           List<string> ListaUbicacioness = new List<string>();

           // cdclass takes the place of the first fixed 0 used by GetCalendarAllClassbyClientSucu,
           // and fechadia is added as the day to look up.
           ListaHorarios = GetCalendarAllClassApibyclass(cdgimnasio,cdclass, 0, true, sucursal, CodigoPlan,fechadia);

           if (ListaHorarios.Count > 0)
           {
               ListaHorariostemp = ListaHorarios;
           }


           return ListaHorariostemp;
       }

       /// <summary>
       /// Follows GetCalendarAllClassbyClientSucuClassDate step for step, with the same null
       /// returns, the same non-API special-plan lookup and the same call to
       /// GetCalendarAllClassApibyclass. Its ReservasBll is built with the gym code, unlike the
       /// method above.
       /// </summary>
       public List<ClassShedule> GetCalendarAllClassbyClientSucuClassDateApi(int cdgimnasio, string identificacion, int sucursal, int cdclass, DateTime fechadia)
       {
           List<ClassShedule> ListaHorarios = new List<ClassShedule>();
           List<ClassShedule> ListaHorariostemp = new List<ClassShedule>();
           ReservasBll reserva = new ReservasBll(cdgimnasio);
           gim_gimnasio Gym = new gim_gimnasio();
           GimnasioBll GimnBll = new GimnasioBll(cdgimnasio);
           Gym = GimnBll.GetGymById(cdgimnasio);

           if (Gym == null)
           {
               return null;
           }

           PlanesUsuarioBll planuser = new PlanesUsuarioBll(cdgimnasio);

           List<gim_planes_usuario> user = new List<gim_planes_usuario>();
           List<gim_planes_usuario_especiales> userespecial = new List<gim_planes_usuario_especiales>();

           user = planuser.GetListaPlanesUsuariosVigentes(identificacion, cdgimnasio);
           if (user.Count == 0)
           {
               PlanesUsuarioEspecialBll planuserespeBasic = new PlanesUsuarioEspecialBll(cdgimnasio);
               userespecial = planuserespeBasic.GetListaPlanesUsuariosEspecialesVigentes(identificacion, cdgimnasio);
               if (userespecial.Count == 0)
               {
                   return null;
               }
           }

           gim_planes_usuario Useres = new gim_planes_usuario();
           gim_planes_usuario_especiales UsereEspes = new gim_planes_usuario_especiales();

           bool plandeespecial = false;

           if (user.Count > 0)
           {
               foreach (gim_planes_usuario des in user)
               {
                   if (Gym.megas == true && des.plusu_puntosdisponibles > 0)
                   {
                       Useres = des;
                       break;
                   }


                   if (Gym.megas == false && des.plusu_intcantidadtotaltiquetes > 0)
                   {
                       Useres = des;
                       break;
                   }
               }

               if (Useres.plusu_puntosdisponibles == null && Gym.megas == true)
               {
                   return null;
               }

               if (Useres.plusu_intcantidadtotaltiquetes == null && Gym.megas == false)
               {
                   return null;
               }

           }
           else
           {
               foreach (gim_planes_usuario_especiales des in userespecial)
               {
                   if (Gym.megas == true && des.plusu_puntosdisponibles > 0)
                   {
                       UsereEspes = des;
                       plandeespecial = true;
                       break;
                   }


                   if (Gym.megas == false && des.plusu_intcantidadtotaltiquetes > 0)
                   {
                       UsereEspes = des;
                       plandeespecial = true;
                       break;
                   }
               }

               if (UsereEspes.plusu_puntosdisponibles == null && Gym.megas == true)
               {
                   return null;
               }

               if (UsereEspes.plusu_intcantidadtotaltiquetes == null && Gym.megas == false)
               {
                   return null;
               }


           }


           int? CodigoPlan = 0;

           if (plandeespecial == false)
           {
               CodigoPlan = Useres.plusu_codigo_plan;
           }
           else
           {
               CodigoPlan = UsereEspes.plusu_codigo_plan;
           }

           List<gim_planes_clase> ListaClases = new List<gim_planes_clase>();

           PlanesClaseBll planClase = new PlanesClaseBll(cdgimnasio);
           List<string> ListaUbicacioness = new List<string>();

           ListaHorarios = GetCalendarAllClassApibyclass(cdgimnasio,cdclass, 0, true, sucursal, CodigoPlan, fechadia);

           if (ListaHorarios.Count > 0)
           {
               ListaHorariostemp = ListaHorarios;
           }


           return ListaHorariostemp;
       }

        /// <summary>
        /// Produces calendar events for a recurring booking by filtering the active schedules. It
        /// hands them, with the grace days, plan end date, select-all flag, class code, gym and
        /// location, to llenarCalendarioReservaPeriodicaApi.
        /// </summary>
        public List<CalendarEvents> GetCalendarReservaPeriodicaApi(int cdgimnasio, int cdclass, string usuarioId, DateTime fechaDesde,
            DateTime fechaHasta, int diasGracia, DateTime fechaHastaPlan, bool SeleccionaTodas,int ubicacion)
        {
            {
                IFormatProvider culture = new CultureInfo("es-ES", true);
                // These assignments change the culture of the calling thread and are not restored
                // on return. Any later date or number formatting on the same thread therefore also
                // uses Spanish (Spain) rules.
                System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("es-ES");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");
                var ListaHorarios = GetPlanesVigentes(cdgimnasio);
                // With a class code, only that class's slots whose start and end times of day
                // equal those of fechaDesde and fechaHasta are kept; the date parts are ignored.
                // Example: a range from 07:00 on one day to 08:00 on a later day keeps only the
                // 07:00–08:00 slots of cdclass. A code of 0 keeps every class.
                if (cdclass!=0)
                {
                    ListaHorarios = ListaHorarios.Where(p => p.cdclase == cdclass && p.horainicio.TimeOfDay == fechaDesde.TimeOfDay && p.hora_fin.TimeOfDay == fechaHasta.TimeOfDay).OrderBy(p => p.cdclase).ToList();

                    return llenarCalendarioReservaPeriodicaApi(ListaHorarios, fechaDesde, fechaHasta, diasGracia, fechaHastaPlan, SeleccionaTodas, cdclass, cdgimnasio, ubicacion);
                }
                else
                {
                    // Both paths sort by class code before building the calendar, so the event
                    // builder receives slots grouped by class.
                    ListaHorarios = ListaHorarios.OrderBy(p => p.cdclase).ToList();

                    return llenarCalendarioReservaPeriodicaApi(ListaHorarios, fechaDesde, fechaHasta, diasGracia, fechaHastaPlan, SeleccionaTodas, cdclass, cdgimnasio, ubicacion);
                }


            }
            
            
        }

        /// <summary>
        /// Returns the schedules of one gym whose ids are in idHorario, joined to their class names
        /// and ordered by day, as a DataTable named "HorariosClase".
        /// </summary>
        public DataTable consultarHorarioClasePorGimnasioYclaseIn(int cdgimnasio, string[] idHorario)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // This is an inner join, so a schedule whose class row is missing is dropped. Ids
                // are matched as text by converting each cdhorario_clase to a string, so idHorario
                // must hold the ids in that same string form; an empty array matches no rows.
                var query = (from Gim_horarioClase in objCn.gim_horarios_clase
                            join
                                Gim_Gim_clase in objCn.gim_clases on Gim_horarioClase.cdclase equals Gim_Gim_clase.cdclase
                            where Gim_horarioClase.cdgimnasio == cdgimnasio && idHorario.Contains(Convert.ToString(Gim_horarioClase.cdhorario_clase))
                            orderby Gim_horarioClase.dia
                            select
                                new
                                {
                                    // Start and end are reduced to time of day, while the
                                    // schedule's initial and final dates are kept whole.
                                    Gim_horarioClase.cdhorario_clase,
                                    Gim_horarioClase.cdclase,
                                    Hora_inicio = Gim_horarioClase.hora.TimeOfDay,
                                    Hora_fin = Gim_horarioClase.hora_fin.TimeOfDay,
                                    Gim_horarioClase.dia,
                                    Clase = Gim_Gim_clase.nombre,
                                    Profesional = Gim_horarioClase.profesor,
                                    FechaFinal = Gim_horarioClase.fecha_fin,
                                    FechaInicial = Gim_horarioClase.fecha_inicio

                                }).AsEnumerable();

                DataTable dt = new DataTable();

                var fgen = new FuncionesGenerales();

                // The query is deferred, so it must be turned into a table here, inside the using
                // block, while the data context is still open.
                dt = fgen.LINQToDataTable(query);
                dt.TableName = "HorariosClase";
                return dt;
            }
        }
    }
}
