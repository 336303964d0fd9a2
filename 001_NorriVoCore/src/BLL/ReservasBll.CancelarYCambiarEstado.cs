/*
 * Cancels class reservations and changes their state or print flag for one gym. Each method opens
 * its own data context with instanciaOBJCn, looks up a gim_reservas row, edits it and calls
 * SubmitChanges; no state is shared between calls. The cancel methods also refund the client's
 * plan, either as points added to plusu_puntosdisponibles (with a "Sumar puntos" gim_megas row
 * recording the refund) or as tickets added to plusu_intcantidadtotaltiquetes. They look for the
 * plan first in gim_planes_usuario and then in gim_planes_usuario_especiales. Most edited rows
 * also get bits_replica set to the same 30-character string of ones.
 */
using System;
using NorriVo.Core.DAL;
using System.Linq;
using System.Linq.Expressions;
using Suprema;
using System.Threading;
using System.Data.Linq;
using NorriVo.Core.Helpers;
using System.Data;
using Newtonsoft.Json;
using System.Globalization;

namespace NorriVo.Core.BLL
{
    public partial class ReservasBll
    {
        /// <summary>
        /// Works out the refund type from the data, not from the caller. If a gim_megas row exists
        /// whose transaction number equals cdreserva, the megas_utilizadas points are refunded and
        /// logged; if not, the tiq_utilizados tickets are refunded. Throws when the reservation is
        /// missing, already annulled or past its cancellation deadline, and otherwise returns true,
        /// so callers see failures only as exceptions.
        /// </summary>
        public bool cancelarReservaV2(int cdreserva, int cdgimnasio, string observacion)
        {
            using (var context = instanciaOBJCn())
            {
                IFormatProvider culture = new CultureInfo("es-ES", true);
                // These culture assignments apply to the calling thread and are not restored when
                // the method returns.
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("es-ES");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");
                gim_megas megas = new gim_megas();
                bool resrvasMultiples = false;
                // This lookup sets the points-or-tickets choice for the rest of the method, and
                // the row found is flagged so it is saved with the later submits.
                megas = context.gim_megas.Where(x => x.intmeg_Fknumero_transaccion == cdreserva && x.cdgimnasio == cdgimnasio).FirstOrDefault();

                if (megas == null)
                {
                    resrvasMultiples = true;

                }
                else { megas.bits_replica = "111111111111111111111111111111"; }

                gim_reservas reservaActual = new gim_reservas();
                // The time is taken once so the deadline check below uses a single value.
                DateTime fechaActual = DateTime.Now;
                reservaActual = context.gim_reservas.Where(x => x.cdreserva == cdreserva && x.cdgimnasio == cdgimnasio).FirstOrDefault();
                if (reservaActual == null)
                {
                    throw new Exception("La reserva seleccionada no pertenece a este gimnasio");
                }
                // The flag is set before the state checks, but nothing is saved if one of them
                // throws, because the context is disposed without SubmitChanges.
                reservaActual.bits_replica = "111111111111111111111111111111";
                // ToLower makes the test accept any casing of the annulled state.
                if (reservaActual.estado.ToLower() == "anulada")
                {
                    throw new Exception("No puede cancelar esta reserva debido a que ya esta anulada");
                }
                else if (reservaActual.fecha_maxima_cancelacion < fechaActual)
                {
                    throw new Exception("No puede cancelar esta reserva debido a que la fecha máxima de cancelación ya ha caducado");
                }
                else
                {
                    gim_planes_usuario planuser = new gim_planes_usuario();
                    // The same reservation field, cdplusu, is used as the key for both plan
                    // tables: cdplusu for regular plans and cdplusuesp for special ones, both
                    // restricted to this gym.
                    planuser = context.gim_planes_usuario.Where(x => x.cdplusu == reservaActual.cdplusu && x.cdgimnasio == cdgimnasio).FirstOrDefault();

                    if (planuser == null)
                    {
                        gim_planes_usuario_especiales planuserOther = new gim_planes_usuario_especiales();
                        planuserOther = context.gim_planes_usuario_especiales.Where(x => x.cdplusuesp == reservaActual.cdplusu && x.cdgimnasio == cdgimnasio).FirstOrDefault();
                        if (planuserOther == null)
                        {
                            throw new Exception("El plan del usuario no existe");
                        }
                        else
                        {
                            planuserOther.plusu_modificado = 1;
                            planuserOther.bool_modificado_replica = true;
                            planuserOther.bits_replica = "111111111111111111111111111111";
                            if (!resrvasMultiples)
                            {
                                // Points case: for example, 20 available plus 5 megas_utilizadas
                                // gives 25.
                                planuserOther.plusu_puntosdisponibles = Convert.ToInt32(planuserOther.plusu_puntosdisponibles + reservaActual.megas_utilizadas);
                            }
                            else
                            {
                                planuserOther.plusu_intcantidadtotaltiquetes = Convert.ToInt32(planuserOther.plusu_intcantidadtotaltiquetes + reservaActual.tiq_utilizados);
                            }
                            // This submit saves the plan refund and the flags already set on the
                            // megas and reservation rows, before the reservation is marked
                            // annulled.
                            context.SubmitChanges();
                        }


                    }
                    else
                    {
                        planuser.plusu_modificado = 1;
                        planuser.bool_modificado_replica = true;
                        planuser.bits_replica = "111111111111111111111111111111";
                        if (!resrvasMultiples)
                        {
                            planuser.plusu_puntosdisponibles = Convert.ToInt32(planuser.plusu_puntosdisponibles + reservaActual.megas_utilizadas);
                        }
                        else
                        {
                            planuser.plusu_intcantidadtotaltiquetes = Convert.ToInt32(planuser.plusu_intcantidadtotaltiquetes + reservaActual.tiq_utilizados);
                        }
                        context.SubmitChanges();
                    }

                }

                // Points case only. The new row reuses the transaction number of the existing
                // gim_megas row, which equals cdreserva because of the query above. Its branch
                // comes from the reservation's cdsucursal.
                if (!resrvasMultiples)
                {

                    context.gim_megas.InsertOnSubmit(new gim_megas()
                    {

                        strmeg_tipotrasaccion = "Sumar puntos",
                        datmeg_fecha_compra = DateTime.Now,
                        intmeg_puntos = reservaActual.megas_utilizadas,

                        intmeg_Fknumero_transaccion = megas.intmeg_Fknumero_transaccion,
                        bitmeg_modificado = true,
                        bits_replica = "111111111111111111111111111111",
                        intmeg_sucursal_transaccion = Convert.ToInt32(reservaActual.cdsucursal),
                        intmeg_identifi_cliente = reservaActual.IdentificacionCliente,
                        bool_modificado_replica = true,
                        cdgimnasio = reservaActual.cdgimnasio

                    });

                }
                reservaActual.observaciones_cancela = observacion;
                reservaActual.estado = "Anulada";
                // This final submit saves the annulment and the inserted refund row. The plan
                // refund was already committed above, so an error here leaves the plan credited
                // without the reservation being annulled.
                context.SubmitChanges();

                return true;

            }

        }
        /// <summary>
        /// Unlike cancelarReservaV2, the caller supplies the refund amount, whether it is points
        /// (megas) or tickets, and which plan table to search. Returns 0 only when the deadline
        /// check fails. Otherwise it annuls the reservation as a client cancellation and returns 1,
        /// even when no plan is found and nothing is refunded.
        /// </summary>
        public int CancelarReserva(int cdreserva, string messge, int megasRetorna, int cdplusu, bool megas, int cdgimnasio, string Identificacion, int sucursal, string planType)
        {
            using (var context = instanciaOBJCn())
            {
                gim_reservas reserva = new gim_reservas();
                reserva = context.gim_reservas.Where(p => p.cdreserva == cdreserva && p.cdgimnasio == cdgimnasio).FirstOrDefault();
                //validación
                if (cdplusu > 0)
                {
                    // The deadline is checked only for a positive cdplusu; with zero or a negative
                    // value the reservation is annulled whatever its deadline.
                    if (reserva.fecha_maxima_cancelacion < DateTime.Now)
                    {
                        return 0;
                    }
                }

                reserva.observaciones_cancela = messge;
                reserva.estado = "Anulada";
                reserva.res_modificado = 1;
                reserva.bits_replica = "111111111111111111111111111111";

                reserva.strTipoAnuladorReserva = "CLIENTE";
                reserva.strIdentificacionAnuladorReserva = Identificacion;
                reserva.dtFechaAnulacionReserva = DateTime.Now;
                // The annulment is committed before any plan lookup, so it stays in place even if
                // no plan matches.
                context.SubmitChanges();

                gim_planes_usuario planuser = null;
                gim_planes_usuario_especiales planuserspecial = null;

                // "Factura" or an empty planType searches regular plans, and "Cortesia" or an
                // empty one searches special plans; any other value searches neither, so nothing
                // is refunded. Plans are matched by id and trimmed client identification, not by
                // gym.
                if (planType == "Factura" || "" == planType)
                {
                    planuser = context.gim_planes_usuario.Where(p => p.cdplusu == cdplusu && p.plusu_identifi_cliente.Trim() == Identificacion.Trim()).FirstOrDefault();
                }


                // Special plans are also searched when a regular plan was found but has no start
                // date, so both variables can end up non-null.
                if (planuser == null || planuser.plusu_fecha_inicio == null)
                {
                    if (planType == "Cortesia" || "" == planType)
                    {
                        planuserspecial = context.gim_planes_usuario_especiales.Where(p => p.cdplusuesp == cdplusu && p.plusu_identifi_cliente.Trim() == Identificacion.Trim()).FirstOrDefault();
                    }
                    
                }

                //validación
                if (planuser != null || planuserspecial != null)
                {


                    if (megas)
                    {
                        // When both plans were found, the regular plan gets the points even if it
                        // has no start date.
                        if (planuser != null)
                        {
                            planuser.plusu_puntosdisponibles = planuser.plusu_puntosdisponibles + megasRetorna;
                        }
                        else
                        {
                            planuserspecial.plusu_puntosdisponibles = planuserspecial.plusu_puntosdisponibles + megasRetorna;
                        }
                        context.SubmitChanges();
                        // The refund row uses cdreserva as its transaction number and is written
                        // through MegasBll, not through this context.
                        gim_megas regMegas = new gim_megas() { intmeg_Fknumero_transaccion = cdreserva, intmeg_puntos = megasRetorna, strmeg_tipotrasaccion = "Sumar puntos", datmeg_fecha_compra = DateTime.Now, bitmeg_modificado = true, intmeg_sucursal_transaccion = sucursal, intmeg_identifi_cliente = Identificacion, bool_modificado_replica = true, bits_replica = "111111111111111111111111111111" };
                        var reg = new MegasBll(cdgimnasio);
                        reg.Insert(regMegas);
                    }
                    else
                    {
                        // The ticket refund is always exactly one ticket, and only to a plan whose
                        // plusu_avisado is not true (null or false pass) and which has a start
                        // date. If the regular plan fails this test, the special plan is tried. If
                        // neither passes, nothing changes and the submit below saves nothing new.
                        if (
                            (planuser != null && planuser.plusu_avisado != true
                            && planuser.plusu_fecha_inicio != null)
                            )
                        {
                            planuser.plusu_intcantidadtotaltiquetes = planuser.plusu_intcantidadtotaltiquetes + 1;
                            planuser.bits_replica = "111111111111111111111111111111";
                        }
                        else if (
                                   (planuserspecial != null && planuserspecial.plusu_avisado != true
                                   && planuserspecial.plusu_fecha_inicio != null)
                                )
                        {
                            planuserspecial.plusu_intcantidadtotaltiquetes = planuserspecial.plusu_intcantidadtotaltiquetes + 1;
                            planuserspecial.bits_replica = "111111111111111111111111111111";
                        }
                        context.SubmitChanges();
                    }
                }
                return 1;
            }
        }

        /// <summary>
        /// A variant with no deadline check and no plan-type filter that always returns 1. It
        /// records the reservation change with InsertMovement, passing JSON snapshots from before
        /// and after the edit. Its ticket refund does not require a plan start date.
        /// </summary>
        public int CancelarReserva2(int cdreserva, string messge, int megasRetorna, int cdplusu, bool megas, int cdgimnasio, string Identificacion, int sucursal)
        {
            using (var context = instanciaOBJCn())
            {
                gim_reservas reserva = new gim_reservas();
                reserva = context.gim_reservas.Where(p => p.cdreserva == cdreserva && p.cdgimnasio == cdgimnasio).FirstOrDefault();
                MovementsBll objMovements = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<gim_reservas> objjson = new ConvertEntityToJSON<gim_reservas>();
                // The snapshot must be taken before the fields change so that the movement holds
                // the previous state.
                var objPreviousentity = objjson.GetJSONFromEntity(reserva);
                reserva.observaciones_cancela = messge;
                reserva.estado = "Anulada";
                reserva.res_modificado = 1;
                reserva.bits_replica = "111111111111111111111111111111";
                context.SubmitChanges();
                var objCurrententity = objjson.GetJSONFromEntity(reserva);
                objMovements.InsertMovement("gim_reservas", "Reservas", "U", cdgimnasio, objPreviousentity, objCurrententity);
                gim_planes_usuario planuser = new gim_planes_usuario();
                gim_planes_usuario_especiales planuserspecial = null;

                // Special plans are searched only when no regular plan matches; unlike
                // CancelarReserva, a regular plan with no start date still stops that search.
                planuser = context.gim_planes_usuario.Where(p => p.cdplusu == cdplusu && p.plusu_identifi_cliente.Trim() == Identificacion.Trim()).FirstOrDefault();
                if (planuser == null)
                {
                    planuserspecial = context.gim_planes_usuario_especiales.Where(p => p.cdplusuesp == cdplusu && p.plusu_identifi_cliente.Trim() == Identificacion.Trim()).FirstOrDefault();
                }




                if (planuser != null || planuserspecial != null)
                {


                    if (megas)
                    {
                        if (planuser != null)
                        {
                            planuser.plusu_puntosdisponibles = planuser.plusu_puntosdisponibles + megasRetorna;
                        }
                        else
                        {
                            planuserspecial.plusu_puntosdisponibles = planuserspecial.plusu_puntosdisponibles + megasRetorna;
                        }
                        context.SubmitChanges();
                        gim_megas regMegas = new gim_megas() { intmeg_Fknumero_transaccion = cdreserva, intmeg_puntos = megasRetorna, strmeg_tipotrasaccion = "Sumar puntos", datmeg_fecha_compra = DateTime.Now, bitmeg_modificado = true, intmeg_sucursal_transaccion = sucursal, intmeg_identifi_cliente = Identificacion, bool_modificado_replica = true, bits_replica = "111111111111111111111111111111" };
                        // The MegasBll here is built without a gym id, unlike in CancelarReserva.
                        var reg = new MegasBll();
                        reg.Insert(regMegas);
                    }
                    else
                    {
                        if (
                            (planuser != null && planuser.plusu_avisado != true)

                            )
                        {
                            planuser.plusu_intcantidadtotaltiquetes = planuser.plusu_intcantidadtotaltiquetes + 1;
                            planuser.bits_replica = "111111111111111111111111111111";
                        }
                        else if (
                                    (planuserspecial != null && planuserspecial.plusu_avisado != true)
                                )
                        {
                            planuserspecial.plusu_intcantidadtotaltiquetes = planuserspecial.plusu_intcantidadtotaltiquetes + 1;
                            planuserspecial.bits_replica = "111111111111111111111111111111";
                        }
                        context.SubmitChanges();
                    }
                }
                return 1;
            }
        }

        /// <summary>
        /// Marks a reservation as attended only if it exists and is neither attended nor annulled,
        /// so a second read of the same reservation returns false. The state comparison here is
        /// case-sensitive.
        /// </summary>
        public bool UpdateEstadoLector(long cdreserva, int gimid)
        {
            using (var context = instanciaOBJCn())
            {
                gim_reservas reserva = new gim_reservas();
                reserva = context.gim_reservas.Where(p => p.cdreserva == cdreserva && p.cdgimnasio == gimid).FirstOrDefault();
                if (reserva != null && reserva.estado != "Asistio" && reserva.estado != "Anulada")
                {
                    reserva.bits_replica = "111111111111111111111111111111";
                    reserva.estado = "Asistio";
                    context.SubmitChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Matches fecha_clase exactly, including any time part, and returns null when nothing
        /// matches.
        /// </summary>
        public gim_reservas GetReservaAsistencia(int idHorario, string identificacion, DateTime fechaClase, int idGimnasio)
        {
            using (var context = instanciaOBJCn())
            {
                return context.gim_reservas.Where(p => p.cdhorario_clase == idHorario && p.IdentificacionCliente == identificacion && p.fecha_clase == fechaClase && p.cdgimnasio == idGimnasio).FirstOrDefault();
            }
        }

        /// <summary>
        /// Sets whatever state the caller passes, with no check of the current state, and
        /// overwrites observaciones_cancela with the comment. Returns false only when the
        /// reservation is not found in this gym.
        /// </summary>
        public bool CambiarEstadoReservaAsistencia(int idReserva, string estado, int idGimnasio, string comentario)
        {
            using (var context = instanciaOBJCn())
            {
                gim_reservas reserva;
                reserva = context.gim_reservas.Where(p => p.cdreserva == idReserva && p.cdgimnasio == idGimnasio).FirstOrDefault();
                if (reserva != null)
                {
                    reserva.bits_replica = "111111111111111111111111111111";
                    reserva.estado = estado;
                    reserva.observaciones_cancela = comentario;
                    context.SubmitChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Takes comma-separated reservation ids and updates every one found in this gym, saving
        /// each separately. For example, "12,,15" updates 12 and 15 and skips the empty piece.
        /// Updates already saved stay in place if a later id fails. Returns true even when no id
        /// matched.
        /// </summary>
        public bool CambiarEstadoReservaAsistenciaIn2(string idReserva, string estado, int idGimnasio, string comentario)
        {
            using (var context = instanciaOBJCn())
            {
                var valores = idReserva.Split(',');
                if (valores.Length > 0)
                {
                    for (int i = 0; i < valores.Length; i++)
                    {
                        if (valores[i] != "")
                        {
                            var reserva = context.gim_reservas.Where(p => p.cdreserva == Convert.ToInt32(valores[i]) && p.cdgimnasio == idGimnasio).FirstOrDefault();
                            if (reserva != null)
                            {
                                reserva.bits_replica = "111111111111111111111111111111";
                                reserva.estado = estado;
                                reserva.observaciones_cancela = comentario;
                                context.SubmitChanges();
                            }
                        }
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
        }

        public bool CambiarEstadoReservaClassStream(string identify, int horarioClase, int codclase, string estado, int idGimnasio)
        {
            using (var context = instanciaOBJCn())
            {

                var gimR = new gim_reservas();
                // The match uses client, class, schedule and gym but no date, and no ordering is
                // applied, so which matching reservation is chosen is not fixed.
                gimR = context.gim_reservas.Where(p => p.IdentificacionCliente == identify && p.cdclase == codclase && p.cdhorario_clase == horarioClase && p.cdgimnasio == idGimnasio).FirstOrDefault();
                if (gimR != null)
                {
                    // The reservation is loaded again by its id before editing, and the comment is
                    // always the fixed mobile-app text.
                    var reserva = context.gim_reservas.Where(p => p.cdreserva == gimR.cdreserva && p.cdgimnasio == idGimnasio).FirstOrDefault();
                    if (reserva != null)
                    {
                        reserva.bits_replica = "111111111111111111111111111111";
                        reserva.estado = estado;
                        reserva.observaciones_cancela = "Cambio de estado desde App Movil";
                        context.SubmitChanges();
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Unlike CambiarEstadoReservaAsistenciaIn2, this updates only the first reservation that
        /// matches any of the ids. Ids are compared as strings, so a piece with surrounding spaces
        /// such as " 12" matches nothing.
        /// </summary>
        public bool CambiarEstadoReservaAsistenciaIn(string idReserva, string estado, int idGimnasio, string comentario)
        {
            using (var context = instanciaOBJCn())
            {
                var valores = idReserva.Split(',');
                var reserva = context.gim_reservas.Where(p => valores.Contains(Convert.ToString(p.cdreserva)) && p.cdgimnasio == idGimnasio).FirstOrDefault();
                if (reserva != null)
                {
                    reserva.bits_replica = "111111111111111111111111111111";
                    reserva.estado = estado;
                    reserva.observaciones_cancela = comentario;
                    context.SubmitChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Changes only the integer estadoImpreso to the caller's value and leaves the reservation
        /// state as it is; returns false when the reservation is not found in this gym.
        /// </summary>
        public bool CambiarEstadoReservaImpresa(int idReserva, int idGimnasio, int estado)
        {
            using (var context = instanciaOBJCn())
            {
                gim_reservas reserva;
                reserva = context.gim_reservas.Where(p => p.cdreserva == idReserva && p.cdgimnasio == idGimnasio).FirstOrDefault();
                if (reserva != null)
                {
                    reserva.bits_replica = "111111111111111111111111111111";
                    reserva.estadoImpreso = estado;
                    context.SubmitChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

    }
}
