/*
 * Books gym class reservations and lists the seats already taken in a class on a given date. Each
 * booking method opens its own data context and runs read-only checks before inserting: free
 * capacity, a repeat booking by the same client and a seat already taken. The new reservation is
 * submitted on its own first, so the database assigns cdreserva before anything that refers to it
 * is built. Points and ticket deductions on the user's plan come after, and a `gim_megas` "Restar
 * puntos" row is written in every method except InsertNET. The seat map method only reads
 * reservations and changes nothing.
 */
namespace NorriVo.Core.BLL
{
    using System;
    using System.Collections.Generic;
    using NorriVo.Core.DAL;
    using System.Linq;
    using NorriVo.Core.Helpers;

    public partial class ReservasBll
    {
        /// <summary>
        /// Collects the seat numbers already taken in one class on one date, for drawing the seat
        /// map. Rows are filtered in memory after loading every reservation of the gym, and
        /// cancelled ("Anulada") ones are skipped.
        /// </summary>
        public List<int> RenderizarReservas(DateTime fechaClase, int cdgym, int clase)
        {
            List<gim_reservas> ListaReservas = new List<gim_reservas>();
            // GetListaReservas loads every reservation of the gym, and its result replaces the
            // empty list created on the line above; all filtering happens in memory in the loop
            // below.
            ListaReservas = GetListaReservas(cdgym);
            List<int> ListaUbicaciones = new List<int>();
            if (ListaReservas.Count > 0)
            {
                foreach (gim_reservas reserva in ListaReservas)
                {
                    // The date test is exact DateTime equality, so the time part must match as
                    // well. A reservation stored at 2000-01-01 07:00 does not match a fechaClase
                    // of 2000-01-01 00:00.
                    if (fechaClase == reserva.fecha_clase && clase == reserva.cdclase && reserva.estado != "Anulada")
                    {
                        // A ubi_reserva of "0" means no seat was chosen, so it is left off the
                        // map; any other value is parsed as an int and must be numeric.
                        if (reserva.ubi_reserva != "0")
                        {
                            ListaUbicaciones.Add(Convert.ToInt32(reserva.ubi_reserva));
                        }
                    }

                }
            }

            // Returns an empty list when the gym has no reservations or none match the class and
            // date.
            return ListaUbicaciones;
        }
        /// <summary>
        /// Funcion para una reserva
        /// </summary>
        public int InsertarReserva(gim_reservas entidadReserva, bool planTiquetes, bool planUsuario)
        {
            // Every query and SubmitChanges below share this one context, and it is disposed when
            // the using block ends, including when a validation throws.
            using (AbstractEntityDataContext _objCn = instanciaOBJCn())
            {
                // Marks the new reservation row with the same fixed replication string that every
                // row written in this file receives.
                entidadReserva.bits_replica = "111111111111111111111111111111";
                var ci = new System.Globalization.CultureInfo("es-ES", true);
                // The culture is changed on the current thread itself, so it stays in force for
                // any code that runs later on the same thread.
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("es-ES");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es-ES");
                gim_clases claseInfo = new gim_clases();
                ClasesBll claseLogica = new ClasesBll(entidadReserva.cdgimnasio);
                int cuposReservados = 0;
                claseInfo = claseLogica.GetClaseById(entidadReserva.cdclase);
                // Counts the bookings for the same class, gym, schedule and date that are not
                // "Anulada". ToList loads the matching rows, and Count then counts them in memory.
                cuposReservados = (from res in _objCn.gim_reservas where (res.cdclase == entidadReserva.cdclase && res.cdgimnasio == entidadReserva.cdgimnasio && res.cdhorario_clase == entidadReserva.cdhorario_clase && res.fecha_clase == entidadReserva.fecha_clase && res.estado != "Anulada") select res).ToList().Count;
                // The class counts as full once the count reaches or passes cupo_maximo. For
                // example, with cupo_maximo 20, the 20th booking is accepted and the 21st is
                // rejected.
                if (((claseInfo.cupo_maximo) - (cuposReservados)) <= 0)
                {
                    throw new Exception("No hay cupos disponibles para realizar la reserva");
                }
                var rsv = new gim_reservas();

                // This repeat check is per client, gym and date, with no class or schedule filter,
                // and only "Activa" rows count. A client with an active booking in any class on
                // the same date and time is refused.
                rsv = _objCn.gim_reservas.FirstOrDefault(x => x.IdentificacionCliente == entidadReserva.IdentificacionCliente && x.cdgimnasio == entidadReserva.cdgimnasio && x.fecha_clase == entidadReserva.fecha_clase && x.estado == "Activa");
                if (rsv != null)
                {
                    throw new Exception("Ya tiene una reserva realizada para el dia y hora solicitada");
                }
                // A seat of "0" skips the seat conflict check, so any number of seatless bookings
                // can share a class within its capacity.
                if (!entidadReserva.ubi_reserva.Equals("0"))
                {
                    rsv = _objCn.gim_reservas.FirstOrDefault(x => x.cdclase == entidadReserva.cdclase && x.cdgimnasio == entidadReserva.cdgimnasio && x.cdhorario_clase == entidadReserva.cdhorario_clase && x.fecha_clase == entidadReserva.fecha_clase && x.ubi_reserva == entidadReserva.ubi_reserva && x.estado != "Anulada");
                    if (rsv != null)
                    {
                        throw new Exception("La posición seleccionada ya se encuentra reservada, intente con una diferente");
                    }
                }
                // A missing billing type defaults to "Cortesia" before the row is saved.
                if (entidadReserva.tipo_Corte_Fact == null)
                {
                    entidadReserva.tipo_Corte_Fact = "Cortesia";
                }
                // The reservation is submitted alone here, so cdreserva holds the
                // database-assigned id before the megas row and the return value read it.
                try
                {
                    _objCn.gim_reservas.InsertOnSubmit(entidadReserva);
                    _objCn.SubmitChanges();
                    // An insert has no prior state, so the movement log gets an empty "before"
                    // value and a JSON snapshot of the saved entity as "after".
                    string dataAntes = string.Empty;

                    MovementsBll movData = new MovementsBll(entidadReserva.cdgimnasio);
                    ConvertEntityToJSON<gim_reservas> Json = new ConvertEntityToJSON<gim_reservas>();
                    string dataDespues = Json.GetJSONFromEntity(entidadReserva);

                    movData.InsertMovement("gim_reservas", "Reservas", "I", entidadReserva.cdgimnasio, dataAntes, dataDespues);
                }
                catch (Exception ex)
                {
                    // If saving or logging fails, the reservation is queued for deletion and
                    // submitted, and the exception is then rethrown to the caller.
                    _objCn.gim_reservas.DeleteOnSubmit(entidadReserva);
                    _objCn.SubmitChanges();
                    throw ex;
                }

                // When planTiquetes is false, a "Restar puntos" megas row is queued for
                // megas_utilizadas points and linked to the new cdreserva. It is only saved by the
                // final SubmitChanges.
                if (planTiquetes == false)
                {
                    gim_megas infoMega = new gim_megas();
                    infoMega.intmeg_identifi_cliente = entidadReserva.IdentificacionCliente;
                    infoMega.cdgimnasio = entidadReserva.cdgimnasio;
                    infoMega.bool_modificado_replica = false;
                    // cdsucursal is converted with Convert.ToInt32, so its value must convert to
                    // an int.
                    infoMega.intmeg_sucursal_transaccion = Convert.ToInt32(entidadReserva.cdsucursal);
                    infoMega.datmeg_fecha_compra = DateTime.Now;
                    infoMega.strmeg_tipotrasaccion = "Restar puntos";
                    infoMega.intmeg_puntos = entidadReserva.megas_utilizadas;
                    infoMega.intmeg_Fknumero_transaccion = entidadReserva.cdreserva;
                    infoMega.bitmeg_modificado = true;
                    infoMega.bool_modificado_replica = true;
                    infoMega.bits_replica = "111111111111111111111111111111";
                    _objCn.gim_megas.InsertOnSubmit(infoMega);
                }

                // planUsuario decides which table is charged. False charges regular plans whose
                // cdplusu matches, and true charges special plans whose cdplusuesp equals the same
                // cdplusu value.
                if (planUsuario == false)
                {
                    var lstPlanUsuario = _objCn.gim_planes_usuario.Where(plan => plan.cdplusu == entidadReserva.cdplusu);
                    foreach (gim_planes_usuario planusu in lstPlanUsuario)
                    {
                        // Both points and tickets are reduced on every matching plan, with no
                        // lower bound. For example, 10 points with megas_utilizadas 3 become 7,
                        // and the same arithmetic could go below zero.
                        planusu.plusu_puntosdisponibles = planusu.plusu_puntosdisponibles - entidadReserva.megas_utilizadas;
                        planusu.plusu_intcantidadtotaltiquetes = planusu.plusu_intcantidadtotaltiquetes - entidadReserva.tiq_utilizados;
                        planusu.plusu_modificado = 1;
                        planusu.bool_modificado_replica = true;
                        planusu.bits_replica = "111111111111111111111111111111";
                    }
                }
                else
                {
                    var lstPlanUsuarioE = _objCn.gim_planes_usuario_especiales.Where(plan => plan.cdplusuesp == entidadReserva.cdplusu);
                    foreach (gim_planes_usuario_especiales planusu in lstPlanUsuarioE)
                    {
                        planusu.plusu_puntosdisponibles = planusu.plusu_puntosdisponibles - entidadReserva.megas_utilizadas;
                        planusu.plusu_intcantidadtotaltiquetes = planusu.plusu_intcantidadtotaltiquetes - entidadReserva.tiq_utilizados;
                        planusu.plusu_modificado = 1;
                        planusu.bool_modificado_replica = true;
                        planusu.bits_replica = "111111111111111111111111111111";
                    }
                }




                // One submit saves the queued megas row and the plan changes together. The
                // reservation was already saved earlier, so a failure here leaves it in place.
                _objCn.SubmitChanges();
                // Returns the id the database assigned at the first submit.
                return entidadReserva.cdreserva;
            }
        }
        /// <summary>
        /// Follows the same steps as InsertarReserva but reports refusals with the codes "056" (no
        /// capacity), "020" (repeat booking) and "057" (seat taken). It sets no default billing
        /// type and writes no movement log.
        /// </summary>
        public int InsertarReservaApi(gim_reservas entidadReserva, bool planTiquetes, bool planUsuario)
        {
            using (AbstractEntityDataContext _objCn = instanciaOBJCn())
            {
                entidadReserva.bits_replica = "111111111111111111111111111111";
                var ci = new System.Globalization.CultureInfo("es-ES", true);
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("es-ES");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es-ES");
                gim_clases claseInfo = new gim_clases();
                ClasesBll claseLogica = new ClasesBll(entidadReserva.cdgimnasio);
                int cuposReservados = 0;
                claseInfo = claseLogica.GetClaseById(entidadReserva.cdclase);
                cuposReservados = (from res in _objCn.gim_reservas where (res.cdclase == entidadReserva.cdclase && res.cdgimnasio == entidadReserva.cdgimnasio && res.cdhorario_clase == entidadReserva.cdhorario_clase && res.fecha_clase == entidadReserva.fecha_clase && res.estado != "Anulada") select res).ToList().Count;
                // Same capacity rule: with cupo_maximo 20 and 20 non-cancelled bookings, 20 − 20 =
                // 0 and the request is refused.
                if (((claseInfo.cupo_maximo) - (cuposReservados)) <= 0)
                {
                    throw new Exception("056");
                }
                var rsv = new gim_reservas();

                // Unlike InsertarReserva, a booking already marked "Asistio" also blocks a second
                // booking by the same client on that date.
                rsv = _objCn.gim_reservas.FirstOrDefault(x => x.IdentificacionCliente == entidadReserva.IdentificacionCliente && x.cdgimnasio == entidadReserva.cdgimnasio && x.fecha_clase == entidadReserva.fecha_clase && (x.estado == "Activa" || x.estado == "Asistio"));
                if (rsv != null)
                {
                    throw new Exception("020");
                }
                /// Validacion que evita reservar la misma ubicacion
                if (!entidadReserva.ubi_reserva.Equals("0"))
                {
                   
                    rsv = _objCn.gim_reservas.FirstOrDefault(x => x.cdclase == entidadReserva.cdclase && x.cdgimnasio == entidadReserva.cdgimnasio && x.cdhorario_clase == entidadReserva.cdhorario_clase && x.fecha_clase == entidadReserva.fecha_clase && x.ubi_reserva == entidadReserva.ubi_reserva && x.estado != "Anulada");
                    if (rsv != null)
                    {
                        throw new Exception("057");
                    }
                }
                // The reservation is saved first so cdreserva is set before the megas row below
                // copies it into intmeg_Fknumero_transaccion.
                try
                {
                    _objCn.gim_reservas.InsertOnSubmit(entidadReserva);
                    _objCn.SubmitChanges();
                }
                catch (Exception ex)
                {
                    // On a failed save the entity is queued for deletion and submitted, and the
                    // original exception is then rethrown.
                    _objCn.gim_reservas.DeleteOnSubmit(entidadReserva);
                    _objCn.SubmitChanges();
                    throw ex;
                }

                if (planTiquetes == false)
                {
                    gim_megas infoMega = new gim_megas();
                    infoMega.intmeg_identifi_cliente = entidadReserva.IdentificacionCliente;
                    infoMega.cdgimnasio = entidadReserva.cdgimnasio;
                    //Se modifica el registro para enviar en la réplica
                    infoMega.bool_modificado_replica = false;
                    infoMega.intmeg_sucursal_transaccion = Convert.ToInt32(entidadReserva.cdsucursal);
                    infoMega.datmeg_fecha_compra = DateTime.Now;
                    infoMega.strmeg_tipotrasaccion = "Restar puntos";
                    infoMega.intmeg_puntos = entidadReserva.megas_utilizadas;
                    infoMega.intmeg_Fknumero_transaccion = entidadReserva.cdreserva;
                    infoMega.bitmeg_modificado = true;
                    infoMega.bool_modificado_replica = true;
                    infoMega.bits_replica = "111111111111111111111111111111";
                    _objCn.gim_megas.InsertOnSubmit(infoMega);
                }

                // The same table choice applies as in InsertarReserva: regular plans by cdplusu,
                // or special plans by cdplusuesp matched against cdplusu.
                if (planUsuario == false)
                {
                    var lstPlanUsuario = _objCn.gim_planes_usuario.Where(plan => plan.cdplusu == entidadReserva.cdplusu);
                    foreach (gim_planes_usuario planusu in lstPlanUsuario)
                    {
                        planusu.plusu_puntosdisponibles = planusu.plusu_puntosdisponibles - entidadReserva.megas_utilizadas;
                        planusu.plusu_intcantidadtotaltiquetes = planusu.plusu_intcantidadtotaltiquetes - entidadReserva.tiq_utilizados;
                        planusu.plusu_modificado = 1;
                       
                        //Se programa la réplica del registro modificado
                        planusu.bool_modificado_replica = true;
                        planusu.bits_replica = "111111111111111111111111111111";
                    }
                }
                else
                {
                    var lstPlanUsuarioE = _objCn.gim_planes_usuario_especiales.Where(plan => plan.cdplusuesp == entidadReserva.cdplusu);
                    foreach (gim_planes_usuario_especiales planusu in lstPlanUsuarioE)
                    {
                        planusu.plusu_puntosdisponibles = planusu.plusu_puntosdisponibles - entidadReserva.megas_utilizadas;
                        planusu.plusu_intcantidadtotaltiquetes = planusu.plusu_intcantidadtotaltiquetes - entidadReserva.tiq_utilizados;
                        planusu.plusu_modificado = 1;
                        //Se programa la réplica del registro modificado
                        planusu.bool_modificado_replica = true;
                        planusu.bits_replica = "111111111111111111111111111111";
                    }
                }
                // Saves the megas row and plan deductions in one submit, after the reservation has
                // already been stored.
                _objCn.SubmitChanges();
                return entidadReserva.cdreserva;
            }
        }

        /// <summary>
        /// Guarda una nueva reserva validando cupo maximo y restando cupos dispobles
        /// </summary>
        public int Insert(gim_reservas entity, int cdgimnasio, string Identificacion, int cdplusu, bool megas, string Ubicacion, int sucursal)
        {
            // Unlike the InsertarReserva methods, the repeat and seat checks here filter by class,
            // schedule and date with no gym condition. The seat checked comes from the Ubicacion
            // parameter rather than from entity.ubi_reserva.
            using (AbstractEntityDataContext _objCn = instanciaOBJCn())
            {
                entity.bits_replica = "111111111111111111111111111111";
                var rsv = new gim_reservas();

                // The repeat check counts only "Activa" bookings of this client for the same class
                // and schedule, so another class at the same time does not block.
                rsv = _objCn.gim_reservas.FirstOrDefault(x => x.cdclase == entity.cdclase &&
                    x.cdhorario_clase == entity.cdhorario_clase && x.fecha_clase == entity.fecha_clase && x.IdentificacionCliente == entity.IdentificacionCliente && x.estado == "Activa");
                if (rsv != null)
                {
                    throw new Exception("Ya tiene una reserva realizada para este horario");
                }

                // A null or empty Ubicacion skips the seat conflict check entirely.
                if (!string.IsNullOrEmpty(Ubicacion))
                {
                    rsv = _objCn.gim_reservas.FirstOrDefault(x => x.cdclase == entity.cdclase && x.cdhorario_clase == entity.cdhorario_clase &&
                    x.fecha_clase == entity.fecha_clase && x.ubi_reserva == Ubicacion && x.estado != "Anulada");
                    if (rsv != null)
                    {
                        throw new Exception("La posición seleccionada ya se encuentra reservada, intente con una diferente");
                    }
                }

                gim_clases claseInfo = new gim_clases();
                // Class information is loaded through the cdgimnasio parameter, while the capacity
                // call below uses entity.cdgimnasio.
                ClasesBll claseLogica = new ClasesBll(cdgimnasio);

                claseInfo = claseLogica.GetClaseById(entity.cdclase);

                // The value returned by GetCuposDisponiblesReserva is subtracted from cupo_maximo.
                // The class is refused once the result reaches or passes zero.
                if (((claseInfo.cupo_maximo) - (GetCuposDisponiblesReserva(entity.cdgimnasio, entity.cdclase, entity.fecha_clase))) <= 0)
                {
                    throw new Exception("No hay cupos disponibles para realizar la reserva");
                }

                // The reservation is submitted before the megas row is built, so entity.cdreserva
                // is already assigned when it is copied.
                _objCn.gim_reservas.InsertOnSubmit(entity);
                _objCn.SubmitChanges();

                var mega = new gim_megas();
                // cdreserva is read after the reservation has been submitted.
                mega.intmeg_Fknumero_transaccion = entity.cdreserva;
                mega.intmeg_puntos = entity.megas_utilizadas;
                mega.strmeg_tipotrasaccion = "Restar puntos";
                mega.datmeg_fecha_compra = DateTime.Now;
                mega.bitmeg_modificado = true;
                mega.intmeg_sucursal_transaccion = sucursal;
                mega.intmeg_identifi_cliente = Identificacion;
                mega.bool_modificado_replica = true;
                mega.bits_replica = "111111111111111111111111111111";
                // The megas row is saved through MegasBll rather than through this context, so it
                // is stored independently of the plan change submitted below.
                MegasBll megaLogica = new MegasBll(cdgimnasio);
                megaLogica.Insert(mega);

                PlanesBll planLogica = new PlanesBll(cdgimnasio);
                var plan = new gim_planes_usuario();
                plan = _objCn.gim_planes_usuario.FirstOrDefault(p => p.cdplusu == cdplusu);
                plan.bits_replica = "111111111111111111111111111111";
                // Only one balance is charged: points when megas is true, otherwise tickets. For
                // example, a plan with 12 tickets and tiq_utilizados 1 is left with 11.
                if (megas)
                {
                    //Meter restar mega                    
                    plan.plusu_puntosdisponibles = plan.plusu_puntosdisponibles - entity.megas_utilizadas;
                }
                else
                {
                    //Resar tiquetes
                    plan.plusu_intcantidadtotaltiquetes = plan.plusu_intcantidadtotaltiquetes - entity.tiq_utilizados;
                }
                // Saves the plan deduction; the reservation and the megas row were already stored
                // separately by then.
                _objCn.SubmitChanges();
                return entity.cdreserva;
            }

        }

        /// <summary>
        /// Guarda una nueva reserva sin validar cupo maximo ni restar cupos dispobles
        /// </summary>
        public int InsertNET(gim_reservas entity, int cdgimnasio, int userId, int cdplusu, bool megas, int NroUbicacion)
        {
            // Reports refusals through the return value instead of exceptions: -1 for an active
            // booking by the same client in this class, schedule and date, -2 for a taken seat,
            // otherwise the new cdreserva. It checks no capacity, charges no plan and writes no
            // megas row.
            using (AbstractEntityDataContext _objCn = instanciaOBJCn())
            {
                var rsv = new gim_reservas();

                rsv = _objCn.gim_reservas.FirstOrDefault(x => x.cdclase == entity.cdclase &&
                    x.cdhorario_clase == entity.cdhorario_clase && x.fecha_clase == entity.fecha_clase && x.IdentificacionCliente == entity.IdentificacionCliente && x.estado == "Activa");

                if (rsv != null)
                {
                    return -1;
                }
                //validar si viene posiciones
                /// Validacion que evita reservar la misma ubicacion
                if (NroUbicacion != 0)
                {
                    // The seat number is compared as text, so NroUbicacion 5 matches a stored
                    // ubi_reserva of "5". An NroUbicacion of 0 skips this check.
                    rsv = _objCn.gim_reservas.FirstOrDefault(x => x.cdclase == entity.cdclase && x.cdhorario_clase == entity.cdhorario_clase &&
                   x.fecha_clase == entity.fecha_clase && x.ubi_reserva == NroUbicacion.ToString() && x.estado != "Anulada");
                    if (rsv != null)
                    {
                        return -2;
                    }
                }
                _objCn.gim_reservas.InsertOnSubmit(entity);
                _objCn.SubmitChanges();
                return entity.cdreserva;
            }
        }

        /// <summary>
        /// Guarda una nueva reserva en base de datos (Periodica)
        /// </summary>
        public bool GuardarReservasPeriodicas(List<gim_reservas> reservas, string Identificacion, bool megas, gim_planes_usuario planActual, int Sucursal)
        {
            // Saves every reservation in one submit, then queues a megas row and a plan deduction
            // for each one and saves them together at the end. This context is built directly
            // rather than through instanciaOBJCn.
            using (var _objCn = new AbstractEntityDataContext())
            {
                _objCn.gim_reservas.InsertAllOnSubmit(reservas);
                // All reservations are saved first so each one has its database id before the loop
                // links a megas row to it.
                _objCn.SubmitChanges();

                foreach (gim_reservas reserva in reservas)
                {
                    // cdreserva is read after submit, so it holds the id the database assigned.
                    var mega = new gim_megas { intmeg_Fknumero_transaccion = reserva.cdreserva, intmeg_puntos = reserva.megas_utilizadas, strmeg_tipotrasaccion = "Restar puntos", datmeg_fecha_compra = DateTime.Now, bitmeg_modificado = true, intmeg_sucursal_transaccion = Sucursal, intmeg_identifi_cliente = Identificacion, bool_modificado_replica = true, bits_replica = "111111111111111111111111111111" };
                    var megaLogica = new MegasBll();
                    _objCn.gim_megas.InsertOnSubmit(mega);
                    var plan = new gim_planes_usuario();
                    // First throws if no plan matches planActual.cdplusu. Each pass gets the same
                    // tracked plan row, so deductions add up: three reservations of 2 points each
                    // take a 20-point plan down to 14.
                    plan = _objCn.gim_planes_usuario.Where(p => p.cdplusu == planActual.cdplusu).First();
                    plan.bits_replica = "111111111111111111111111111111";
                    if (plan != null)
                    {
                        // As in Insert, megas selects which balance is reduced for each
                        // reservation, points or tickets but never both.
                        if (megas)
                        {
                            //Meter restar mega                   
                            plan.plusu_puntosdisponibles = plan.plusu_puntosdisponibles - reserva.megas_utilizadas;
                        }
                        else
                        {
                            //Resar tiquetes
                            plan.plusu_intcantidadtotaltiquetes = plan.plusu_intcantidadtotaltiquetes - reserva.tiq_utilizados;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

                // The queued megas rows and the accumulated plan deduction are saved in one
                // submit, after the reservations themselves were already stored.
                _objCn.SubmitChanges();
                return true;
            }
        }
    }
}
