/*
 * Validates a class booking request and, if every check passes, stores it as a new reservation and
 * returns that reservation's number as text. The request fields are parsed first. Then the gym and
 * the client are loaded, and one plan is chosen: a regular plan, or a courtesy plan when the
 * client has no regular one. The plan must be allowed in the class's branch and, where the class
 * limits plans, in the class itself. The plan's expiry and grace days are checked against the
 * class date, and the requested time slot is matched to a concrete schedule row. Ticket or points
 * figures are then computed into a gim_reservas record, which is passed to InsertarReserva. Any
 * failed check throws an Exception with a Spanish message, and nothing is saved.
 */
using System;
using System.Collections.Generic;
using NorriVo.Core.DAL;
using System.Net.Http;
using System.Data.Linq.SqlClient;
using System.Web.Script.Serialization;
using System.Threading;
using System.Globalization;

using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
    public partial class ReservasBll
    {
        //RESERVA DE CLASES
        public string insertarReservaV4(string Identificacion, string cdgimnasio, string cdhorario_clase, string fechaclase, string intensidad, string ubicacion, string cdplusu, bool Especial, string typePlan)
        {



            // The thread's culture is set to es-ES before any parsing. Convert.ToDateTime below
            // then reads day before month, and GetDayName returns Spanish day names to compare
            // with the schedule's dia column. The setting stays on the thread after this method
            // returns.
            System.IFormatProvider culture = new System.Globalization.CultureInfo("es-ES", true);
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("es-ES");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");



            string identificacion_cliente = Identificacion;
            int gimnsio = 0;
            int codigo_plan_usu = 0;
            int codigo_horario = 0;
            DateTime fecha_clase;
            string intensidad_clase = intensidad;
            //VARIABLES PARA OBTENER LA FECHA DEL SISTEMA
            DateTime fechasistema = DateTime.Now;
            // Today's date at midnight is captured once, so every validity check below compares
            // against the same day.
            DateTime solofechaactual = fechasistema.Date;

            #region VALIDACION DE PARAMETROS

            //VALIDAR OBLIGATORIEDAD DE LOS PARAMETROS
            if (string.IsNullOrEmpty(Identificacion))
            {
                // Only emptiness is checked here; whether the client exists is checked after the
                // gym is loaded.
                throw new Exception("El campo identifiación del cliente es obligatorio");
            }

            // Convert.ToInt32 throws for text such as "12a" or for values beyond Int32. Either
            // error is replaced by a message naming the field. The same pattern is used for
            // cdhorario_clase and cdplusu.
            if (!string.IsNullOrEmpty(cdgimnasio))
            {
                try
                {
                    gimnsio = Convert.ToInt32(cdgimnasio);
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
                    codigo_horario = Convert.ToInt32(cdhorario_clase);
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

            if (!string.IsNullOrEmpty(fechaclase))
            {
                try
                {
                    // The text is parsed under es-ES, so a day-first string is expected. Text that
                    // cannot be read as a date ends in the format message.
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

            // cdplusu is optional. When it is empty, codigo_plan_usu stays 0 and the client's
            // current plans are searched automatically further down.
            if (!string.IsNullOrEmpty(cdplusu))
            {
                try
                {
                    codigo_plan_usu = Convert.ToInt32(cdplusu);
                }
                catch (Exception)
                {
                    throw new Exception("El campo cdplusu debe ser entero");
                }
            }
            #endregion

            #region VALIDACIONES DE INFORMACION DEL GIMNASIO, IDENTIFICACIONES, PLANES, HORARIO, CLASES, PLANES CLASE

            gim_gimnasio obj_gim = new gim_gimnasio();
            GimnasioBll objdal_gim = new GimnasioBll(gimnsio);
            // Every Bll helper in this method is built with the gym code, and each lookup returns
            // null when nothing matches.
            obj_gim = objdal_gim.GetGymById(gimnsio);//Obtiene gimnasi

            if (obj_gim == null)
            {
                throw new Exception("El código del gimnasio no existe");
            }

            gim_clientes obj_cli = new gim_clientes();
            ClientesBll objdal_cli = new ClientesBll(gimnsio);
            // The client is looked up by identification together with the gym, so a client
            // registered only in another gym is rejected here.
            obj_cli = objdal_cli.GetClienteByIdentificacionYGym(identificacion_cliente, gimnsio);//Obtiene cliente

            if (obj_cli == null)
            {
                throw new Exception("El cliente no esta registrado y/o no pertenece al gimnasio");
            }

            PlanesUsuarioBll objdal_plus = new PlanesUsuarioBll(gimnsio);
            PlanesUsuarioEspecialBll objdal_esp = new PlanesUsuarioEspecialBll(gimnsio);

            List<gim_planes_usuario> objlist_plus = new List<gim_planes_usuario>();
            List<gim_planes_usuario_especiales> objlist_pesp = new List<gim_planes_usuario_especiales>();

            // With an explicit cdplusu, typePlan decides which table is read. "Factura" reads the
            // regular plans, and "Cortesia" reads the special (courtesy) plans.
            if (codigo_plan_usu > 0)
            {
                gim_planes_usuario objplus = new gim_planes_usuario();
                // For any typePlan other than "Factura", objplus is set to null, so the regular
                // table is not read.
                if (typePlan == "Factura")
                {
                    objplus = objdal_plus.GetPlanUsuarioByCdplusu(codigo_plan_usu);//Obtiene plan
                }
                else
                {
                    objplus = null;
                }
                

                // Only the Cortesia path checks that the requested plan exists; a missing courtesy
                // plan stops the booking here.
                if (typePlan =="Cortesia" && objplus == null)
                {
                    gim_planes_usuario_especiales objpesp = new gim_planes_usuario_especiales();
                    objpesp = objdal_esp.GetPlanUsuarioEspecialByCdplusu(codigo_plan_usu);//Obtiene cortesia

                    if (objpesp == null)
                    {
                        throw new Exception("El plan del usuario seleccionado no existe");
                    }
                    
                    objlist_pesp.Add(objpesp);
                }
                else
                {
                    // Whatever objplus holds is added as the single candidate regular plan.
                    objlist_plus.Add(objplus);
                }

            }
            else
            {
                // Without an explicit plan, all of the client's current regular plans in this gym
                // become candidates.
                objlist_plus = objdal_plus.GetListaPlanesUsuariosVigentes(identificacion_cliente, gimnsio);//Obtiene planes disponibles
                if (objlist_plus.Count == 0)
                {
                    PlanesUsuarioEspecialBll objdalp = new PlanesUsuarioEspecialBll();
                    // Courtesy plans are consulted only when the client has no current regular
                    // plan. If both lists are empty the booking is refused.
                    objlist_pesp = objdalp.GetListaPlanesUsuariosEspecialesVigentes(identificacion_cliente, gimnsio);
                    if (objlist_pesp.Count == 0)
                    {
                        throw new Exception("El cliente no tiene plan vigente (y/o) cortesia");
                    }

                }

            }



            //BUSCAR PLAN CON TIQUETES O PUNTOS DISPONIBLES
            gim_planes_usuario obj_plus = new gim_planes_usuario();//Variable planes seleccionado
            // obj_plus and obj_cortfil start as fresh, empty instances. If no candidate has a
            // balance, their balance fields stay null, and the checks below treat that as meaning
            // "nothing usable".
            gim_planes_usuario_especiales obj_cortfil = new gim_planes_usuario_especiales();//Variable planes especiales f
            // esCUL becomes true only when a courtesy plan is chosen. From here on it selects
            // which object every later step reads: obj_plus or obj_cortfil.
            bool esCUL = false;

            // A non-empty regular list always takes precedence; the courtesy list is scanned only
            // when no regular candidate exists.
            if (objlist_plus.Count > 0)
            {

                foreach (gim_planes_usuario obplus in objlist_plus)
                {

                    // The gym's megas flag decides the currency. A megas gym needs points, and any
                    // other gym needs tickets. The first plan in list order with a positive
                    // balance is kept.
                    if (obj_gim.megas == true && obplus.plusu_puntosdisponibles > 0)
                    {
                        obj_plus = obplus;
                        break;
                    }

                    if (obj_gim.megas == false && obplus.plusu_intcantidadtotaltiquetes > 0)
                    {
                        obj_plus = obplus;
                        break;
                    }
                }
                //VALIDAR QUE EL PLAN TENGAN TIQUETES O MEGAS
                if (obj_plus.plusu_puntosdisponibles == null && obj_gim.megas == true)
                {
                    throw new Exception("El cliente no tiene puntos para realizar la reserva");
                }

                if (obj_plus.plusu_intcantidadtotaltiquetes == null && obj_gim.megas == false)
                {
                    throw new Exception("El cliente no tiene tiquetes para realizar la reserva");
                }

            }
            else
            {

                // The courtesy list is scanned with the same first-positive-balance rule, and a
                // hit sets esCUL.
                foreach (gim_planes_usuario_especiales obpes in objlist_pesp)
                {

                    if (obj_gim.megas == true && obpes.plusu_puntosdisponibles > 0)
                    {
                        obj_cortfil = obpes;
                        esCUL = true;
                        break;
                    }

                    if (obj_gim.megas == false && obpes.plusu_intcantidadtotaltiquetes > 0)
                    {
                        obj_cortfil = obpes;
                        esCUL = true;
                        break;
                    }
                }

                //VALIDAR QUE EL PLAN TENGAN TIQUETES O MEGAS
                if (obj_cortfil.plusu_puntosdisponibles == null && obj_gim.megas == true)
                {
                    throw new Exception("El cliente no tiene puntos en la cortesia para realizar la reserva");
                }

                if (obj_cortfil.plusu_intcantidadtotaltiquetes == null && obj_gim.megas == false)
                {
                    throw new Exception("El cliente no tiene tiquetes en la cortesia para realizar la reserva");
                }

            }

            HorariosClaseBll objHorarioBll = new HorariosClaseBll(gimnsio);
            gim_horarios_clase objhorario = new gim_horarios_clase();
            // The requested schedule row supplies the class code and the start and end times that
            // the final slot search matches against.
            objhorario = objHorarioBll.GetById(codigo_horario);//Obtiene horario clase

            if (objhorario == null)
            {

                throw new Exception("El código de la clase seleccioanda no existe");
            }

            List<gim_horarios_clase> lst_hclase = new List<gim_horarios_clase>();
            // lst_hclase is the candidate list that the slot search further down filters by date
            // range, weekday and times.
            lst_hclase = objHorarioBll.GetHorariosClase2(objhorario.cdhorario_clase, objhorario.cdclase, gimnsio);//Obtiene horarios por clase
            if (lst_hclase.Count == 0)
            {
                throw new Exception("No existe horarios registrados para la clase seleccionada");
            }

            gim_clases obj_clase = new gim_clases();
            ClasesBll objDalClase = new ClasesBll(gimnsio);
            // The class record supplies the branch, the minimum points (min_puntos) and the
            // cancellation window (tiempo_maximo_reserva) used when the record is built.
            obj_clase = objDalClase.GetClaseById(objhorario.cdclase);//Obtiene clase
            if (obj_clase == null)
            {
                throw new Exception("La clase seleccionada no existe");

            }

            // A class with no branch is rejected here, which also lets the Convert.ToInt32 of
            // cdsucursal below run on a non-null value.
            if (obj_clase.cdsucursal == null)
            {
                throw new Exception("La clase seleccionada esta registrada pero no esta asociada a una sucursal");
            }


            List<gim_planes_sucursal_ingreso> lst_plisuc = new List<gim_planes_sucursal_ingreso>();
            SucursalesBll objDalSucural = new SucursalesBll(gimnsio);
            // The result lists the plan codes allowed to enter this branch; an empty list means no
            // plan passes the check below.
            lst_plisuc = objDalSucural.ListaPlanesIngreso(gimnsio, Convert.ToInt32(obj_clase.cdsucursal));// Obtiene planes de ingreso a la sucursal

            PlanesBll objdalplanes = new PlanesBll(gimnsio);
            List<gim_planes> lstgimplane = new List<gim_planes>();
            // The gym's plan catalogue is needed to turn the client's plan code into the internal
            // cdplan used by class restrictions.
            lstgimplane = objdalplanes.ListaDePlanesByGym(gimnsio);//Obtiene planes registrados en gimnasio
            if (lstgimplane.Count == 0)
            {
                throw new Exception("No exiten planes registrados al gimnasio");
            }

            bool planencontrado = false;
            bool plansuc_permitido = false;
            int codigoplan = 0;
            int cdplanCliente = 0;
            string tipoplan = string.Empty;
            string descripcion = string.Empty;
            string tiplx = string.Empty;

            // The chosen plan's plusu_codigo_plan must appear among the branch's
            // sucing_intfkCodigoPlan values. The matching code is kept in codigoplan.
            if (esCUL == false)
            {
                for (int i = 0; i < lst_plisuc.Count; i++)
                {

                    if (obj_plus.plusu_codigo_plan == lst_plisuc[i].sucing_intfkCodigoPlan)
                    {
                        plansuc_permitido = true;
                        codigoplan = Convert.ToInt32(obj_plus.plusu_codigo_plan);
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < lst_plisuc.Count; i++)
                {

                    if (obj_cortfil.plusu_codigo_plan == lst_plisuc[i].sucing_intfkCodigoPlan)
                    {
                        plansuc_permitido = true;
                        codigoplan = Convert.ToInt32(obj_cortfil.plusu_codigo_plan);
                        break;
                    }
                }
            }


            if (plansuc_permitido == false)
            {
                throw new Exception("El plan del cliente no esta autorizado para ingresar a la sucursal (y/o) gimnasio");
            }

            // Here codigoplan is matched against pla_codigo, and cdplan, the plan type and the
            // description are copied from the catalogue. The type and description are later
            // written into the reservation.
            for (int i = 0; i < lstgimplane.Count; i++)
            {
                if (codigoplan == lstgimplane[i].pla_codigo)
                {
                    cdplanCliente = lstgimplane[i].cdplan;
                    tipoplan = lstgimplane[i].pla_tipo;
                    descripcion = lstgimplane[i].pla_descripc;
                    tiplx = lstgimplane[i].pla_tipo;

                    planencontrado = true;
                    break;
                }
            }

            if (planencontrado == false)
            {
                throw new Exception("El plan del cliente esta autorizado para realizar reserva. Pero el plan no esta configurado en la tabla de planes");
            }


            List<gim_planes_clase> lst_plsclase = new List<gim_planes_clase>();//Lista planes restringidos a la clase
            bool PuedeReservar = false;
            PlanesClaseBll objplsclBll = new PlanesClaseBll(gimnsio);
            lst_plsclase = objplsclBll.listaPlanesClase(obj_clase.cdclase, gimnsio);
            // PuedeReservar is true when the class has at least one plan restriction. An empty
            // restriction list lets every plan book this class.
            if (lst_plsclase.Count > 0)
            {
                PuedeReservar = true;//Hay restricciones de clase por plan
            }


            bool planEnClase = false;
            if (PuedeReservar == true)
            {
                for (int lp = 0; lp < lst_plsclase.Count; lp++)
                {
                    // The comparison uses cdplan, the catalogue key found above, not the client's
                    // plan code.
                    if (lst_plsclase[lp].cdplan == cdplanCliente)
                    {
                        planEnClase = true;
                        break;
                    }
                }

                if (planEnClase == false)
                {
                    throw new Exception("El plan del cliente no esta autorizado para reservar esta clase");
                }
            }

            #endregion

            #region VALIDAR SI EL PLAN DEL USUAIO TIENE TIQUETES ESPACIES DE MEGAS

            
            // EsAvisado and EsVencido come from the chosen plan; dias_gracia comes from the
            // client. Hoy becomes true only on the ticket path and is passed on to
            // InsertarReserva.
            bool EsAvisado = false;
            bool EsVencido = false;
            int dias_gracia = 0;
            bool Hoy = false;

            // The four branches below (tickets or points, combined with regular or courtesy) apply
            // the same expiry and grace rules; they differ only in which object and balance they
            // read.
            if (obj_gim.megas == false)
            {

                if (esCUL == false)
                {
                    //VALIDAR QUE EL PLAN DEL USUARIO TENGA TIQUETES
                    if (obj_plus.plusu_intcantidadtotaltiquetes == 0)
                    {
                        // This catches a balance of exactly zero. A null balance was already
                        // rejected by the selection checks above.
                        throw new Exception("El cliente no tiene tiquetes disponibles para realizar reserva de clases");

                    }

                    //CONSULTA FECHA DE COMPRA DEL PLAN


                    //EL PLAN ESTA AVISADO ?
                    if (Convert.ToBoolean(obj_plus.plusu_avisado) == true)
                    {
                        // Convert.ToBoolean returns false for a null avisado value, so a missing
                        // flag counts as not warned.
                        EsAvisado = true;
                    }

                    //EL PLAN NO ESTA VENCIDO?
                    DateTime fcomp = Convert.ToDateTime(obj_plus.plusu_fecha_compra);
                    // Convert.ToDateTime turns a null date into DateTime.MinValue. A missing
                    // purchase date therefore always passes, and a missing expiry always marks the
                    // plan expired.
                    DateTime fvcto = Convert.ToDateTime(obj_plus.plusu_fecha_vcto);

                    // The plan is active only if it was bought on or before today, expires on or
                    // after today, and expires on or after the class date. Example: a plan that
                    // expires in 5 days, used for a class 7 days ahead, is marked expired.
                    if (fcomp.Date <= solofechaactual.Date && fvcto.Date >= solofechaactual.Date && fvcto.Date >= fecha_clase.Date)
                    {
                        //PLAN ACTIVO
                    }
                    else
                    {
                        EsVencido = true;

                    }

                    //CONSULTA DIAS DE GRACIA

                    if (EsAvisado == true || EsVencido == true)///El plan esta avisado o vencido
                    {
                        //CONSULTA DIAS DE GRACIA DEL CLIENTE
                        dias_gracia = obj_cli.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(obj_cli.cli_dias_gracia_clases);
                        // A null cli_dias_gracia_clases counts as 0, so a warned or expired client
                        // with no grace days is refused.
                        if (dias_gracia == 0)
                        {
                            throw new Exception("El cliente esta avisado o vencido y no tiene dias de gracia para reserva");
                        }

                        //VERIFICAR SI EL PLAN ESTA VENCIDO Y NO TIENE DIAS DE GRACIAS
                        DateTime v_nfcomp = Convert.ToDateTime(obj_plus.plusu_fecha_vcto);
                        // The grace window ends dias_gracia days after the plan's expiry date.
                        DateTime v_nfvcto = Convert.ToDateTime(v_nfcomp.AddDays(dias_gracia));

                        // Example: the plan expires on day 10 and the client has 3 grace days. A
                        // class on day 13 is accepted and one on day 14 is rejected. A class dated
                        // before the purchase date is rejected as well.
                        if (fcomp.Date <= fecha_clase.Date && v_nfvcto.Date >= fecha_clase.Date)
                        {//SI QUEDA DENTRO DE LA FECHA DEL SISTEMA + DIAS DE GRACIA LA RESERVA ESTA PERMITIDAB}
                        }
                        else
                        {//SI QUEDA FUERA DE LA FECHA DEL SISTEMA + DIAS DE GRACIA LA RESERVA NO PROCEDE

                            throw new Exception("El plan esta vencido para esta fecha y la reserva se esta realizando para los dias que no tiene dias de gracia");
                        }

                    }
                    // Hoy is set only after a ticket plan passes every check; a failure throws
                    // before this point.
                    Hoy = true;
                }
                else
                {
                    //VALIDAR QUE EL PLAN DEL USUARIO TENGA TIQUETES
                    if (obj_cortfil.plusu_intcantidadtotaltiquetes == 0)
                    {
                        throw new Exception("El cliente no tiene tiquetes disponibles para realizar reserva de clases");

                    }

                    //CONSULTA FECHA DE COMPRA DEL PLAN


                    //EL PLAN ESTA AVISADO ?
                    if (Convert.ToBoolean(obj_cortfil.plusu_avisado) == true)
                    {
                        EsAvisado = true;
                    }

                    //EL PLAN NO ESTA VENCIDO?
                    DateTime fcomp = Convert.ToDateTime(obj_cortfil.plusu_fecha_compra);
                    DateTime fvcto = Convert.ToDateTime(obj_cortfil.plusu_fecha_vcto);

                    // Same active-plan rule as for the regular plan, applied to the courtesy
                    // plan's dates.
                    if (fcomp.Date <= solofechaactual.Date && fvcto.Date >= solofechaactual.Date && fvcto.Date >= fecha_clase.Date)
                    {
                        //PLAN ACTIVO
                    }
                    else
                    {
                        EsVencido = true;

                    }

                    //CONSULTA DIAS DE GRACIA

                    if (EsAvisado == true || EsVencido == true)///El plan esta avisado o vencido
                    {
                        //CONSULTA DIAS DE GRACIA DEL CLIENTE
                        dias_gracia = obj_cli.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(obj_cli.cli_dias_gracia_clases);
                        if (dias_gracia == 0)
                        {
                            throw new Exception("El cliente esta avisado o vencido y no tiene dias de gracia");
                        }

                        //VERIFICAR SI EL PLAN ESTA VENCIDO Y NO TIENE DIAS DE GRACIAS
                        DateTime v_nfcomp = Convert.ToDateTime(obj_cortfil.plusu_fecha_vcto);
                        DateTime v_nfvcto = Convert.ToDateTime(v_nfcomp.AddDays(dias_gracia));

                        if (fcomp.Date <= fecha_clase.Date && v_nfvcto.Date >= fecha_clase.Date)
                        {//SI QUEDA DENTRO DE LA FECHA DEL SISTEMA + DIAS DE GRACIA LA RESERVA ESTA PERMITIDAB}
                        }
                        else
                        {//SI QUEDA FUERA DE LA FECHA DEL SISTEMA + DIAS DE GRACIA LA RESERVA NO PROCEDE

                            throw new Exception("El plan esta vencido para esta fecha y la reserva se esta realizando para los dias que no tiene dias de gracia");
                        }

                    }
                    // Courtesy ticket bookings also set Hoy, so the record below counts one ticket
                    // instead of points.
                    Hoy = true;
                }

            }
            else//GIMNASIOS POR MEGAS
            {
                //VALIDAR QUE EL PLAN DEL USUARIO TENGA PUNTOS MEGAS
                if (esCUL == false)
                {
                    // On the points path Hoy is never set, so the record below deducts the class's
                    // min_puntos instead of a ticket.
                    if (obj_plus.plusu_puntosdisponibles == 0)
                    {
                        throw new Exception("El cliente no tiene puntos disponibles para realizar reserva de clases");

                    }

                    //CONSULTA FECHA DE COMPRA DEL PLAN


                    //EL PLAN ESTA AVISADO ?
                    if (Convert.ToBoolean(obj_plus.plusu_avisado) == true)
                    {
                        EsAvisado = true;
                    }

                    //EL PLAN NO ESTA VENCIDO?
                    DateTime fcomp = Convert.ToDateTime(obj_plus.plusu_fecha_compra);
                    DateTime fvcto = Convert.ToDateTime(obj_plus.plusu_fecha_vcto);

                    // Same three-date active rule as on the ticket path; an expired plan can still
                    // book inside the grace window.
                    if (fcomp.Date <= solofechaactual.Date && fvcto.Date >= solofechaactual.Date && fvcto.Date >= fecha_clase.Date)
                    {
                        //PLAN ACTIVO
                    }
                    else
                    {
                        EsVencido = true;

                    }

                    //CONSULTA DIAS DE GRACIA

                    if (EsAvisado == true || EsVencido == true)///El plan esta avisado o vencido
                    {
                        //CONSULTA DIAS DE GRACIA DEL CLIENTE
                        dias_gracia = obj_cli.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(obj_cli.cli_dias_gracia_clases);
                        if (dias_gracia == 0)
                        {
                            throw new Exception("El cliente esta avisado o vencido y no tiene dias de gracia");
                        }

                        //VERIFICAR SI EL PLAN ESTA VENCIDO Y NO TIENE DIAS DE GRACIAS
                        DateTime v_nfcomp = Convert.ToDateTime(obj_plus.plusu_fecha_vcto);
                        DateTime v_nfvcto = Convert.ToDateTime(v_nfcomp.AddDays(dias_gracia));

                        // A booking accepted here through grace days is later saved with EsVencido
                        // still true, so no points are deducted.
                        if (fcomp.Date <= fecha_clase.Date && v_nfvcto.Date >= fecha_clase.Date)
                        {//SI QUEDA DENTRO DE LA FECHA DEL SISTEMA + DIAS DE GRACIA LA RESERVA ESTA PERMITIDAB}
                        }
                        else
                        {//SI QUEDA FUERA DE LA FECHA DEL SISTEMA + DIAS DE GRACIA LA RESERVA NO PROCEDE

                            throw new Exception("El plan esta vencido para esta fecha y la reserva se esta realizando para los dias que no tiene dias de gracia");
                        }

                    }
                }
                else
                {
                    // A zero points balance on the courtesy plan is refused before any date check.
                    if (obj_cortfil.plusu_puntosdisponibles == 0)
                    {
                        throw new Exception("El cliente no dispone de puntos disponibles para realizar reserva de clases");

                    }

                    //CONSULTA FECHA DE COMPRA DEL PLAN


                    //EL PLAN ESTA AVISADO ?
                    if (Convert.ToBoolean(obj_cortfil.plusu_avisado) == true)
                    {
                        EsAvisado = true;
                    }

                    //EL PLAN NO ESTA VENCIDO?
                    DateTime fcomp = Convert.ToDateTime(obj_cortfil.plusu_fecha_compra);
                    DateTime fvcto = Convert.ToDateTime(obj_cortfil.plusu_fecha_vcto);

                    // Same date rule for the courtesy plan on the points path.
                    if (fcomp.Date <= solofechaactual.Date && fvcto.Date >= solofechaactual.Date && fvcto.Date >= fecha_clase.Date)
                    {
                        //PLAN ACTIVO
                    }
                    else
                    {
                        EsVencido = true;

                    }

                    //CONSULTA DIAS DE GRACIA

                    if (EsAvisado == true || EsVencido == true)///El plan esta avisado o vencido
                    {
                        //CONSULTA DIAS DE GRACIA DEL CLIENTE
                        dias_gracia = obj_cli.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(obj_cli.cli_dias_gracia_clases);
                        if (dias_gracia == 0)
                        {
                            throw new Exception("El cliente esta avisado o vencido y no tiene dias de gracia");
                        }

                        //VERIFICAR SI EL PLAN ESTA VENCIDO Y NO TIENE DIAS DE GRACIAS
                        DateTime v_nfcomp = Convert.ToDateTime(obj_cortfil.plusu_fecha_vcto);
                        DateTime v_nfvcto = Convert.ToDateTime(v_nfcomp.AddDays(dias_gracia));

                        if (fcomp.Date <= fecha_clase.Date && v_nfvcto.Date >= fecha_clase.Date)
                        {//SI QUEDA DENTRO DE LA FECHA DEL SISTEMA + DIAS DE GRACIA LA RESERVA ESTA PERMITIDAB}
                        }
                        else
                        {//SI QUEDA FUERA DE LA FECHA DEL SISTEMA + DIAS DE GRACIA LA RESERVA NO PROCEDE

                            throw new Exception("El plan esta vencido para esta fecha y la reserva se esta realizando para los dias que no tiene dias de gracia");
                        }

                    }

                }

            }
            #endregion

            #region CONSULTAR HORARIOS DE LA CLASE SELECCIONADA
            //CONSULTAR HORARIO DE LA CLASE SELECCIONADA
            //--Despues de consultar y buscar la fecha y dia seleccionados en la lista de clases
            CultureInfo culinfo = new CultureInfo("es-ES");
            // The search below finds the concrete schedule row that will be booked. That row's
            // cdhorario_clase and salon may differ from the row the caller sent.
            bool EncontrarHorario = false;
            int codHorario = 0;
            int fksalon = 0;

            for (int i = 0; i < lst_hclase.Count; i++)
            {
                // A row qualifies only if the class date lies between its fecha_inicio and
                // fecha_fin, both compared as whole days.
                if (fecha_clase.Date >= Convert.ToDateTime(lst_hclase[i].fecha_inicio).Date && fecha_clase.Date <= Convert.ToDateTime(lst_hclase[i].fecha_fin).Date)//Entre fechas inicio y fin
                {

                    // The row's dia is compared, ignoring case, with the Spanish weekday name of
                    // the class date. This only works because the culture is es-ES.
                    if (lst_hclase[i].dia.ToLower() == culinfo.DateTimeFormat.GetDayName(fecha_clase.DayOfWeek).ToLower())
                    {
                        // Both start and end times must equal those of the requested row, so a
                        // slot on another weekday with the same hours can still be chosen.
                        if (Convert.ToDateTime(objhorario.hora).TimeOfDay == Convert.ToDateTime(lst_hclase[i].hora).TimeOfDay && Convert.ToDateTime(objhorario.hora_fin).TimeOfDay == Convert.ToDateTime(lst_hclase[i].hora_fin).TimeOfDay)
                        {
                            EncontrarHorario = true;
                            codHorario = lst_hclase[i].cdhorario_clase;
                            fksalon = Convert.ToInt32(lst_hclase[i].salon);
                            break;

                        }
                    }
                    else if (lst_hclase[i].dia.ToLower() == "festivos")
                    {
                        // A row whose dia is "festivos" matches any weekday inside its date range
                        // if the times agree. The first matching row in list order wins.
                        if (Convert.ToDateTime(objhorario.hora).TimeOfDay == Convert.ToDateTime(lst_hclase[i].hora).TimeOfDay && Convert.ToDateTime(objhorario.hora_fin).TimeOfDay == Convert.ToDateTime(lst_hclase[i].hora_fin).TimeOfDay)
                        {
                            EncontrarHorario = true;
                            codHorario = lst_hclase[i].cdhorario_clase;
                            fksalon = Convert.ToInt32(lst_hclase[i].salon);
                            break;

                        }
                    }
                }


            }

            if (EncontrarHorario == false)
            {
                // Reached when no row covers the date, weekday and times together; nothing has
                // been written at this point.
                throw new Exception("No existen clases para la fecha y dia solicitada");
            }

            #endregion

            #region GRABAR NUEVA RESERVA
            // Always true here, since the false case has already thrown.
            if (EncontrarHorario == true)
            {


                //CONSULTAR EL ULTIMO CODIGO DE LA RESERVA DEL CLIENTE
                List<vw_ListaMisReservas> list_misres = new List<vw_ListaMisReservas>();
                // A new, parameterless ReservasBll serves both the history lookup and the final
                // insert.
                ReservasBll objdal_res = new ReservasBll();

                int codUltRes = 0;
                DateTime fecha_ultRes = DateTime.Now;
                // The client's existing reservations are read only to find the most recent one.
                // Its number and class date are stored on the new record.
                list_misres = objdal_res.GetMisReservas(identificacion_cliente, gimnsio);
                if (list_misres.Count == 0)
                {
                    codUltRes = 0;
                }
                else
                {
                    // The highest cdreserva is taken as the latest one. With no history, the
                    // number stays 0 and the date stays at the current time.
                    for (int i = 0; i < list_misres.Count; i++)
                    {
                        if (list_misres[i].cdreserva > codUltRes)
                        {
                            codUltRes = list_misres[i].cdreserva;
                            fecha_ultRes = list_misres[i].fecha_clase;
                        }
                    }

                }


                gim_reservas tabla_reservas = new gim_reservas();





                // The regular and courtesy branches fill the same columns. The courtesy branch
                // takes cdplusu from cdplusuesp and does not set tipo_Corte_Fact.
                if (esCUL == false)
                {
                    tabla_reservas.IdentificacionCliente = identificacion_cliente;
                    tabla_reservas.cdplusu = obj_plus.cdplusu;
                    tabla_reservas.tipo_Corte_Fact = typePlan;
                    tabla_reservas.cdclase = objhorario.cdclase;
                    tabla_reservas.cdgimnasio = gimnsio;
                    tabla_reservas.cdhorario_clase = codHorario;
                    // The class date is joined with the requested row's start time as text and
                    // parsed back under es-ES. That time equals the matched row's time by the
                    // check above.
                    tabla_reservas.fecha_clase = Convert.ToDateTime(fecha_clase.ToShortDateString() + " " + (objhorario.hora).TimeOfDay);
                    tabla_reservas.intensidad = intensidad_clase;
                    tabla_reservas.estado = "Activa";

                    //CALCULA TIQUETES UTILIZADOS
                    if (EsVencido == true)
                    {
                        // An expired plan booked through grace days uses no ticket, and its
                        // current balance is recorded unchanged.
                        tabla_reservas.tiq_utilizados = 0;
                        tabla_reservas.tiq_vigentes_al_reservar = Hoy == true ? Convert.ToInt32(obj_plus.plusu_intcantidadtotaltiquetes) : 0;
                    }
                    else
                    {
                        // Normal ticket booking: one ticket is used, and the balance after booking
                        // is stored. Example: 8 tickets leave 7.
                        tabla_reservas.tiq_utilizados = Hoy == true ? 1 : 0;
                        tabla_reservas.tiq_vigentes_al_reservar = Hoy == true ? Convert.ToInt32(obj_plus.plusu_intcantidadtotaltiquetes) - 1 : 0;
                    }

                    //CALCULA MEGAS
                    if (Hoy == false)
                    {
                        // Points are charged only on the points path (Hoy false) and only for a
                        // plan that is not expired.
                        if (EsVencido == false)
                        {
                            // If the plan's points are below the class's min_puntos, the booking
                            // is refused even after all earlier checks passed.
                            if (obj_plus.plusu_puntosdisponibles >= obj_clase.min_puntos)
                            {
                                tabla_reservas.megas_utilizadas = Convert.ToInt32(obj_clase.min_puntos);//Puntos dela clase
                            }
                            else
                            {
                                throw new Exception("El cliente no posee suficientes puntos para realizar reserva para esta clase");
                            }

                        }
                        else
                        {
                            tabla_reservas.megas_utilizadas = 0;
                        }
                    }
                    else
                    {
                        tabla_reservas.megas_utilizadas = 0;
                    }


                    if (EsVencido == false)
                    {
                        // Example on the points path: 50 points with min_puntos 15 records 35. On
                        // the ticket path the points balance is copied as is, and a null balance
                        // becomes 0 through Convert.ToInt32.
                        tabla_reservas.megas_vigentes_al_reservar = Hoy == true ? Convert.ToInt32(obj_plus.plusu_puntosdisponibles) : Convert.ToInt32(obj_plus.plusu_puntosdisponibles) - Convert.ToInt32(obj_clase.min_puntos);
                    }
                    else
                    {
                        tabla_reservas.megas_vigentes_al_reservar = Hoy == true ? Convert.ToInt32(obj_plus.plusu_puntosdisponibles) : 0;
                    }


                    tabla_reservas.fecha_ultima_reserva = fecha_ultRes;
                    tabla_reservas.observaciones_cancela = string.Empty;
                    tabla_reservas.cdultima_reserva = codUltRes;
                    // The cancellation deadline is the class start minus tiempo_maximo_reserva
                    // minutes. Example: a 07:00 class with 120 minutes gives 05:00.
                    tabla_reservas.fecha_maxima_cancelacion = tabla_reservas.fecha_clase.AddMinutes(-Convert.ToInt32(obj_clase.tiempo_maximo_reserva));
                    tabla_reservas.descripcion_plan = descripcion;
                    tabla_reservas.tipo_plan = tiplx;
                    tabla_reservas.fecha_vigencia_plan = Convert.ToDateTime(obj_plus.plusu_fecha_vcto);
                    // Whole days from today to the expiry date. Example: expiry in 10 days gives
                    // "10", and a plan that expired 2 days ago gives "-2".
                    tabla_reservas.dias_disponibles_plan = (Convert.ToInt32((Convert.ToDateTime(obj_plus.plusu_fecha_vcto).Date - solofechaactual).TotalDays)).ToString();
                    tabla_reservas.res_modificado = 1;
                    tabla_reservas.bits_replica = "111111111111111111111111111111";
                    // An empty ubicacion is stored as "0".
                    tabla_reservas.ubi_reserva = string.IsNullOrEmpty(ubicacion) == true ? "0" : ubicacion;
                    tabla_reservas.fksalon = fksalon;
                    tabla_reservas.dias_gracia = dias_gracia;
                    tabla_reservas.cdsucursal = obj_clase.cdsucursal;
                }
                else
                {
                    tabla_reservas.IdentificacionCliente = identificacion_cliente;
                    // The courtesy key cdplusuesp goes into the same cdplusu column, and esCUL is
                    // passed to the insert.
                    tabla_reservas.cdplusu = obj_cortfil.cdplusuesp;
                    tabla_reservas.cdclase = objhorario.cdclase;
                    tabla_reservas.cdgimnasio = gimnsio;
                    tabla_reservas.cdhorario_clase = codHorario;
                    tabla_reservas.fecha_clase = Convert.ToDateTime(fecha_clase.ToShortDateString() + " " + (objhorario.hora).TimeOfDay);
                    tabla_reservas.intensidad = intensidad_clase == null ? "" : intensidad_clase;
                    tabla_reservas.estado = "Activa";

                    //CALCULA TIQUETES UTILIZADOS
                    if (EsVencido == true)
                    {
                        tabla_reservas.tiq_utilizados = 0;
                        tabla_reservas.tiq_vigentes_al_reservar = Hoy == true ? Convert.ToInt32(obj_cortfil.plusu_intcantidadtotaltiquetes) : 0;
                    }
                    else
                    {
                        tabla_reservas.tiq_utilizados = Hoy == true ? 1 : 0;
                        tabla_reservas.tiq_vigentes_al_reservar = Hoy == true ? Convert.ToInt32(obj_cortfil.plusu_intcantidadtotaltiquetes) - 1 : 0;
                    }

                    //CALCULA MEGAS
                    if (Hoy == false)
                    {
                        if (EsVencido == false)
                        {
                            if (obj_cortfil.plusu_puntosdisponibles >= obj_clase.min_puntos)
                            {
                                tabla_reservas.megas_utilizadas = Convert.ToInt32(obj_clase.min_puntos);//Puntos dela clase
                            }
                            else
                            {
                                throw new Exception("El cliente no posee suficientes puntos para realizar reserva para esta clase");
                            }

                        }
                        else
                        {
                            tabla_reservas.megas_utilizadas = 0;
                        }
                    }
                    else
                    {
                        tabla_reservas.megas_utilizadas = 0;
                    }


                    if (EsVencido == false)
                    {
                        tabla_reservas.megas_vigentes_al_reservar = Hoy == true ? Convert.ToInt32(obj_cortfil.plusu_puntosdisponibles) : Convert.ToInt32(obj_cortfil.plusu_puntosdisponibles) - Convert.ToInt32(obj_clase.min_puntos);
                    }
                    else
                    {
                        tabla_reservas.megas_vigentes_al_reservar = Hoy == true ? Convert.ToInt32(obj_cortfil.plusu_puntosdisponibles) : 0;
                    }


                    tabla_reservas.fecha_ultima_reserva = fecha_ultRes;
                    tabla_reservas.observaciones_cancela = string.Empty;
                    tabla_reservas.cdultima_reserva = codUltRes;
                    tabla_reservas.fecha_maxima_cancelacion = tabla_reservas.fecha_clase.AddMinutes(-Convert.ToInt32(obj_clase.tiempo_maximo_reserva));
                    tabla_reservas.descripcion_plan = descripcion;
                    tabla_reservas.tipo_plan = tiplx;
                    tabla_reservas.fecha_vigencia_plan = Convert.ToDateTime(obj_cortfil.plusu_fecha_vcto);
                    // Here the expiry keeps its time of day, so the day count can be fractional.
                    // Convert.ToInt32 rounds it to the nearest whole number, with ties going to
                    // the even value.
                    tabla_reservas.dias_disponibles_plan = (Convert.ToInt32((Convert.ToDateTime(obj_cortfil.plusu_fecha_vcto) - solofechaactual).TotalDays)).ToString();
                    tabla_reservas.res_modificado = 1;
                    tabla_reservas.bits_replica = "111111111111111111111111111111";
                    tabla_reservas.ubi_reserva = string.IsNullOrEmpty(ubicacion) == true ? "0" : ubicacion;
                    tabla_reservas.fksalon = fksalon;
                    tabla_reservas.dias_gracia = dias_gracia;
                    tabla_reservas.cdsucursal = obj_clase.cdsucursal;
                }

                int n_reserva = 0;
                // Hoy and esCUL are passed along with the record, so the insert can tell a ticket
                // booking from a points booking and a regular plan from a courtesy plan. The
                // number it returns is what the caller receives as text.
                n_reserva = objdal_res.InsertarReserva(tabla_reservas, Hoy, esCUL);
                return n_reserva.ToString();
            }
            #endregion
            return null;
        }
    }
}
