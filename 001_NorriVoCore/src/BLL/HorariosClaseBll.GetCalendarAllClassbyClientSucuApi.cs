/*
 * Builds the list of scheduled classes that a client or an employee may see for one gym branch,
 * handing the actual schedule query to the GetCalendarAllClass… methods of this class. The client
 * variants load the gym, fail with code "037" if it does not exist, then look up the client's
 * current plans, falling back to special plans and failing with "001" when the client has neither.
 * They pick one plan with credit left and pass its plan code to the schedule query, so the
 * calendar is filtered by that plan. The employee variants skip the plan lookup entirely.
 * isStreamingClass answers a separate question: whether a schedule slot has an active streaming
 * record for today.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public partial class HorariosClaseBll
    {
        /// <summary>
        /// Returns the branch calendar for one client, filtered by the plan code of the first
        /// current plan with credit left. It uses no date range, so the span returned is whatever
        /// GetCalendarAllClassApi produces on its own. Throws "037" for an unknown gym and "001"
        /// when the client holds no current regular or special plan.
        /// </summary>
        public List<ClassShedule> GetCalendarAllClassbyClientSucuAPI(int cdgimnasio, string identificacion, int sucursal)
        {
            List<ClassShedule> horarios = new List<ClassShedule>();
            List<ClassShedule> calendario = new List<ClassShedule>();
            ReservasBll res = new ReservasBll(cdgimnasio);
            gim_gimnasio gim = new gim_gimnasio();
            GimnasioBll gimbll = new GimnasioBll(cdgimnasio);
            gim = gimbll.GetGymById(cdgimnasio);
            // The gym record is needed later for its megas flag, which decides whether plan credit
            // is counted in points or in tickets, so a missing gym aborts before any plan lookup.
            if (gim == null)
            {
                throw new Exception("037");
            }

            PlanesUsuarioBll publl = new PlanesUsuarioBll(cdgimnasio);
            List<gim_planes_usuario> lstPlanesUsuario = new List<gim_planes_usuario>();
            List<gim_planes_usuario_especiales> lstPlanesUsuarioEspeciales = new List<gim_planes_usuario_especiales>();

            // Regular plans take priority: special plans are only queried when this list is empty,
            // so a client holding both kinds is always matched on a regular plan.
            lstPlanesUsuario = publl.GetListaPlanesUsuariosVigentes(identificacion, cdgimnasio);

            if (lstPlanesUsuario.Count == 0)
            {
                PlanesUsuarioEspecialBll pusbll = new PlanesUsuarioEspecialBll(cdgimnasio);
                lstPlanesUsuarioEspeciales = pusbll.GetListaPlanesUsuariosEspecialesVigentesAPI(identificacion, cdgimnasio);
                if (lstPlanesUsuarioEspeciales.Count == 0)
                {
                    // "001" is thrown only when both lists are empty. A client who has plans that
                    // all lack credit does not reach this line and continues with no plan
                    // selected.
                    throw new Exception("001");
                }
            }

            gim_planes_usuario pusel = new gim_planes_usuario();
            gim_planes_usuario_especiales puesel = new gim_planes_usuario_especiales();
            // Tells the code after the loops which of pusel or puesel holds the chosen plan; it is
            // set only inside the special-plan loop.
            bool isEspecial = false;

            // Picks the first plan in list order that still has credit, and stops at it. In a
            // megas gym credit means plusu_puntosdisponibles above zero; otherwise it means
            // plusu_intcantidadtotaltiquetes above zero. Example: in a gym without megas, plans
            // with tickets [0, 5, 3] select the second plan.
            if (lstPlanesUsuario.Count > 0)
            {
                foreach (gim_planes_usuario pus in lstPlanesUsuario)
                {
                    // The two conditions are mutually exclusive on gim.megas, so for any one gym
                    // only one kind of credit is ever checked; a megas gym ignores ticket counts
                    // entirely.
                    if (gim.megas && pus.plusu_puntosdisponibles > 0)
                    {
                        pusel = pus;
                        break;
                    }
                    if (!gim.megas && pus.plusu_intcantidadtotaltiquetes > 0)
                    {
                        pusel = pus;
                        break;
                    }
                }
            }
            else
            {
                // Same first-with-credit rule applied to special plans; a match also sets
                // isEspecial so the plan code is read from puesel.
                foreach (gim_planes_usuario_especiales pus in lstPlanesUsuarioEspeciales)
                {
                    if (gim.megas && pus.plusu_puntosdisponibles > 0)
                    {
                        puesel = pus;
                        isEspecial = true;
                        break;
                    }
                    if (!gim.megas && pus.plusu_intcantidadtotaltiquetes > 0)
                    {
                        puesel = pus;
                        isEspecial = true;
                        break;
                    }
                }
                
            }


            // If no plan had credit, pusel is still the freshly constructed entity from above, so
            // the code passed on is that empty entity's default plusu_codigo_plan rather than a
            // real plan's code.
            int? codigo_plan = 0;
            if (!isEspecial)
            {
                codigo_plan = pusel.plusu_codigo_plan;
            }
            else
            {
                codigo_plan = puesel.plusu_codigo_plan;
            }


            List<gim_planes_clase> clasesplanesid = new List<gim_planes_clase>();
            PlanesClaseBll pclbll = new PlanesClaseBll(cdgimnasio);
            List<string> clasesplanesnombre = new List<string>();
            // Passes 0 for the second and third arguments and true for the fourth, so the query is
            // not narrowed by the values the filtered variants put there (a class id and, in
            // Weekly2, a professional id).
            horarios = GetCalendarAllClassApi(cdgimnasio, 0, 0, true, sucursal, codigo_plan);
            if (horarios.Count > 0)
            {
                // When the query yields no rows the caller receives the separately created empty
                // list instead; either way the result is a list, possibly empty.
                calendario = horarios;
            }

            return calendario;
        }

        /// <summary>
        /// Same plan selection and error codes as GetCalendarAllClassbyClientSucuAPI, but the
        /// schedule is limited to the dateStart–dateEnd window, which is passed through unchanged.
        /// </summary>
        public List<ClassShedule> GetCalendarAllClassbyClientSucuAPIWeekly(int cdgimnasio, string identificacion, int sucursal, DateTime dateStart, DateTime dateEnd)
        {
            List<ClassShedule> horarios = new List<ClassShedule>();
            List<ClassShedule> calendario = new List<ClassShedule>();
            ReservasBll res = new ReservasBll(cdgimnasio);
            gim_gimnasio gim = new gim_gimnasio();
            GimnasioBll gimbll = new GimnasioBll(cdgimnasio);
            gim = gimbll.GetGymById(cdgimnasio);
            if (gim == null)
            {
                throw new Exception("037");
            }

            PlanesUsuarioBll publl = new PlanesUsuarioBll(cdgimnasio);
            List<gim_planes_usuario> lstPlanesUsuario = new List<gim_planes_usuario>();
            List<gim_planes_usuario_especiales> lstPlanesUsuarioEspeciales = new List<gim_planes_usuario_especiales>();

            lstPlanesUsuario = publl.GetListaPlanesUsuariosVigentes(identificacion, cdgimnasio);

            if (lstPlanesUsuario.Count == 0)
            {
                PlanesUsuarioEspecialBll pusbll = new PlanesUsuarioEspecialBll(cdgimnasio);
                lstPlanesUsuarioEspeciales = pusbll.GetListaPlanesUsuariosEspecialesVigentesAPI(identificacion, cdgimnasio);
                if (lstPlanesUsuarioEspeciales.Count == 0)
                {
                    throw new Exception("001");
                }
            }

            gim_planes_usuario pusel = new gim_planes_usuario();
            gim_planes_usuario_especiales puesel = new gim_planes_usuario_especiales();
            bool isEspecial = false;

            if (lstPlanesUsuario.Count > 0)
            {
                foreach (gim_planes_usuario pus in lstPlanesUsuario)
                {
                    if (gim.megas && pus.plusu_puntosdisponibles > 0)
                    {
                        pusel = pus;
                        break;
                    }
                    if (!gim.megas && pus.plusu_intcantidadtotaltiquetes > 0)
                    {
                        pusel = pus;
                        break;
                    }
                }
            }
            else
            {
                foreach (gim_planes_usuario_especiales pus in lstPlanesUsuarioEspeciales)
                {
                    if (gim.megas && pus.plusu_puntosdisponibles > 0)
                    {
                        puesel = pus;
                        isEspecial = true;
                        break;
                    }
                    if (!gim.megas && pus.plusu_intcantidadtotaltiquetes > 0)
                    {
                        puesel = pus;
                        isEspecial = true;
                        break;
                    }
                }

            }


            int? codigo_plan = 0;
            if (!isEspecial)
            {
                codigo_plan = pusel.plusu_codigo_plan;
            }
            else
            {
                codigo_plan = puesel.plusu_codigo_plan;
            }

            List<gim_planes_clase> clasesplanesid = new List<gim_planes_clase>();
            PlanesClaseBll pclbll = new PlanesClaseBll(cdgimnasio);
            List<string> clasesplanesnombre = new List<string>();
            horarios = GetCalendarAllClassApiBetweenDates(cdgimnasio, 0, 0, true, sucursal, codigo_plan, dateStart, dateEnd);
            if (horarios.Count > 0)
            {
                calendario = horarios;
            }

            return calendario;
        }


        /// <summary>
        /// Employee calendar for a branch and date range: only the gym's existence is checked
        /// ("037"), and no plan code is applied, so classes are not filtered by any client plan.
        /// </summary>
        public List<ClassShedule> GetCalendarAllClassforEmployeeSucuAPI(int cdgimnasio, int sucursal, DateTime dateStart, DateTime dateEnd)
        {
            List<ClassShedule> horarios = new List<ClassShedule>();
            List<ClassShedule> calendario = new List<ClassShedule>();
            ReservasBll res = new ReservasBll(cdgimnasio);
            gim_gimnasio gim = new gim_gimnasio();
            GimnasioBll gimbll = new GimnasioBll(cdgimnasio);
            gim = gimbll.GetGymById(cdgimnasio);
            if (gim == null)
            {
                throw new Exception("037");
            }

            

            List<gim_planes_clase> clasesplanesid = new List<gim_planes_clase>();
            PlanesClaseBll pclbll = new PlanesClaseBll(cdgimnasio);
            List<string> clasesplanesnombre = new List<string>();
            // Takes no plan code or boolean flag, unlike the client queries; the two zeros leave
            // the class and the third filter unrestricted.
            horarios = GetCalendarAllClassEmployeeApi(cdgimnasio, 0, 0, sucursal, dateStart, dateEnd);
            if (horarios.Count > 0)
            {
                calendario = horarios;
            }

            return calendario;
        }

        /// <summary>
        /// Client calendar for a single class (cdclase) within a date window, using the same plan
        /// selection and error codes as the other client variants.
        /// </summary>
        public List<ClassShedule> GetCalendarbyClassAPIWeekly(int cdgimnasio, string identificacion, int sucursal, int cdclase, DateTime dateStart, DateTime dateEnd)
        {
            List<ClassShedule> horarios = new List<ClassShedule>();
            List<ClassShedule> calendario = new List<ClassShedule>();
            ReservasBll res = new ReservasBll(cdgimnasio);
            gim_gimnasio gim = new gim_gimnasio();
            GimnasioBll gimbll = new GimnasioBll(cdgimnasio);
            gim = gimbll.GetGymById(cdgimnasio);
            if (gim == null)
            {
                throw new Exception("037");
            }

            PlanesUsuarioBll publl = new PlanesUsuarioBll(cdgimnasio);
            List<gim_planes_usuario> lstPlanesUsuario = new List<gim_planes_usuario>();
            List<gim_planes_usuario_especiales> lstPlanesUsuarioEspeciales = new List<gim_planes_usuario_especiales>();

            lstPlanesUsuario = publl.GetListaPlanesUsuariosVigentes(identificacion, cdgimnasio);

            if (lstPlanesUsuario.Count == 0)
            {
                PlanesUsuarioEspecialBll pusbll = new PlanesUsuarioEspecialBll(cdgimnasio);
                lstPlanesUsuarioEspeciales = pusbll.GetListaPlanesUsuariosEspecialesVigentesAPI(identificacion, cdgimnasio);
                if (lstPlanesUsuarioEspeciales.Count == 0)
                {
                    throw new Exception("001");
                }
            }

            gim_planes_usuario pusel = new gim_planes_usuario();
            gim_planes_usuario_especiales puesel = new gim_planes_usuario_especiales();
            bool isEspecial = false;

            if (lstPlanesUsuario.Count > 0)
            {
                foreach (gim_planes_usuario pus in lstPlanesUsuario)
                {
                    if (gim.megas && pus.plusu_puntosdisponibles > 0)
                    {
                        pusel = pus;
                        break;
                    }
                    if (!gim.megas && pus.plusu_intcantidadtotaltiquetes > 0)
                    {
                        pusel = pus;
                        break;
                    }
                }
            }
            else
            {
                foreach (gim_planes_usuario_especiales pus in lstPlanesUsuarioEspeciales)
                {
                    if (gim.megas && pus.plusu_puntosdisponibles > 0)
                    {
                        puesel = pus;
                        isEspecial = true;
                        break;
                    }
                    if (!gim.megas && pus.plusu_intcantidadtotaltiquetes > 0)
                    {
                        puesel = pus;
                        isEspecial = true;
                        break;
                    }
                }

            }


            int? codigo_plan = 0;
            if (!isEspecial)
            {
                codigo_plan = pusel.plusu_codigo_plan;
            }
            else
            {
                codigo_plan = puesel.plusu_codigo_plan;
            }

            List<gim_planes_clase> clasesplanesid = new List<gim_planes_clase>();
            PlanesClaseBll pclbll = new PlanesClaseBll(cdgimnasio);
            List<string> clasesplanesnombre = new List<string>();
            // Moves the window start back by one day before querying. Example: dateStart of the
            // 10th at 00:00 becomes the 9th at 00:00, so classes on the previous day also fall
            // inside the window sent to GetCalendarAllClassApiBetweenDates.
            dateStart = dateStart.AddDays(-1);
            // cdclase goes in the second argument where the unfiltered variants pass 0, narrowing
            // the result to that class.
            horarios = GetCalendarAllClassApiBetweenDates(cdgimnasio, cdclase, 0, true, sucursal, codigo_plan, dateStart, dateEnd);
            if (horarios.Count > 0)
            {
                calendario = horarios;
            }

            return calendario;
        }

        /// <summary>
        /// Employee calendar for a single class within a date window; like the other employee
        /// variant it checks only the gym and applies no plan code.
        /// </summary>
        public List<ClassShedule> GetCalendarbyClassEmployeeAPIWeekly(int cdgimnasio, int sucursal, int cdclase, DateTime dateStart, DateTime dateEnd)
        {
            List<ClassShedule> horarios = new List<ClassShedule>();
            List<ClassShedule> calendario = new List<ClassShedule>();
            ReservasBll res = new ReservasBll(cdgimnasio);
            gim_gimnasio gim = new gim_gimnasio();
            GimnasioBll gimbll = new GimnasioBll(cdgimnasio);
            gim = gimbll.GetGymById(cdgimnasio);
            if (gim == null)
            {
                throw new Exception("037");
            }



            List<gim_planes_clase> clasesplanesid = new List<gim_planes_clase>();
            PlanesClaseBll pclbll = new PlanesClaseBll(cdgimnasio);
            List<string> clasesplanesnombre = new List<string>();
            // Shifts the start back one day exactly as the client by-class variant does, so both
            // by-class calendars cover the same widened window.
            dateStart = dateStart.AddDays(-1);
            horarios = GetCalendarAllClassEmployeeApi(cdgimnasio, cdclase, 0, sucursal, dateStart, dateEnd);
            if (horarios.Count > 0)
            {
                calendario = horarios;
            }

            return calendario;
        }

        /// <summary>
        /// Returns true only when the first streaming record matching this gym and schedule slot
        /// for today's date has state true; a missing record, a false state or a null state all
        /// give false.
        /// </summary>
        public Boolean isStreamingClass(int cdgimnasio, int cdhorario_clase)
        {
            using (AbstractEntityDataContext aDataContext = instanciaOBJCn())
            {
                // The date test compares only the date part with DateTime.Now, the server's local
                // date, so a record dated any time today matches. With no ordering, if several
                // rows match only the first one returned is examined.
                var clase = (from x in aDataContext.AppStreamingClass
                            where x.cdgimnasio == cdgimnasio
                                  && x.cdhorario_clase == cdhorario_clase
                                  && Convert.ToDateTime(x.date).Date == DateTime.Now.Date
                            select x).FirstOrDefault();
                if (clase != null)
                {
                    // Comparing with true means a null state counts the same as false.
                    if (clase.state == true)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Weekly client calendar that can also be narrowed by class and by professional. Plan
        /// selection and the "037" and "001" errors match the other client variants, and the dates
        /// are passed through unshifted.
        /// </summary>
        public List<ClassShedule> GetCalendarAllClassbyClientSucuAPIWeekly2(int cdgimnasio, string identificacion, int sucursal, DateTime dateStart, DateTime dateEnd, int idProfesional, int idClase)
        {
            List<ClassShedule> horarios = new List<ClassShedule>();
            List<ClassShedule> calendario = new List<ClassShedule>();
            ReservasBll res = new ReservasBll(cdgimnasio);
            gim_gimnasio gim = new gim_gimnasio();
            GimnasioBll gimbll = new GimnasioBll(cdgimnasio);
            gim = gimbll.GetGymById(cdgimnasio);
            if (gim == null)
            {
                throw new Exception("037");
            }

            PlanesUsuarioBll publl = new PlanesUsuarioBll(cdgimnasio);
            List<gim_planes_usuario> lstPlanesUsuario = new List<gim_planes_usuario>();
            List<gim_planes_usuario_especiales> lstPlanesUsuarioEspeciales = new List<gim_planes_usuario_especiales>();

            lstPlanesUsuario = publl.GetListaPlanesUsuariosVigentes(identificacion, cdgimnasio);

            if (lstPlanesUsuario.Count == 0)
            {
                PlanesUsuarioEspecialBll pusbll = new PlanesUsuarioEspecialBll(cdgimnasio);
                lstPlanesUsuarioEspeciales = pusbll.GetListaPlanesUsuariosEspecialesVigentesAPI(identificacion, cdgimnasio);
                if (lstPlanesUsuarioEspeciales.Count == 0)
                {
                    throw new Exception("001");
                }
            }

            gim_planes_usuario pusel = new gim_planes_usuario();
            gim_planes_usuario_especiales puesel = new gim_planes_usuario_especiales();
            bool isEspecial = false;

            if (lstPlanesUsuario.Count > 0)
            {
                foreach (gim_planes_usuario pus in lstPlanesUsuario)
                {
                    if (gim.megas && pus.plusu_puntosdisponibles > 0)
                    {
                        pusel = pus;
                        break;
                    }
                    if (!gim.megas && pus.plusu_intcantidadtotaltiquetes > 0)
                    {
                        pusel = pus;
                        break;
                    }
                }
            }
            else
            {
                foreach (gim_planes_usuario_especiales pus in lstPlanesUsuarioEspeciales)
                {
                    if (gim.megas && pus.plusu_puntosdisponibles > 0)
                    {
                        puesel = pus;
                        isEspecial = true;
                        break;
                    }
                    if (!gim.megas && pus.plusu_intcantidadtotaltiquetes > 0)
                    {
                        puesel = pus;
                        isEspecial = true;
                        break;
                    }
                }

            }


            int? codigo_plan = 0;
            if (!isEspecial)
            {
                codigo_plan = pusel.plusu_codigo_plan;
            }
            else
            {
                codigo_plan = puesel.plusu_codigo_plan;
            }


            List<gim_planes_clase> clasesplanesid = new List<gim_planes_clase>();
            PlanesClaseBll pclbll = new PlanesClaseBll(cdgimnasio);
            List<string> clasesplanesnombre = new List<string>();
            // Unlike the other client queries, idClase and idProfesional fill the second and third
            // arguments in place of zeros, and the call goes to the BetweenDates2 query.
            horarios = GetCalendarAllClassApiBetweenDates2(cdgimnasio, idClase, idProfesional, true, sucursal, codigo_plan, dateStart, dateEnd);
            if (horarios.Count > 0)
            {
                calendario = horarios;
            }

            return calendario;
        }
    }
}
