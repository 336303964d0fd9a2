/*
 * Static page methods, called as web services, let an employee view and book periodic class
 * reservations for a client. Each method reads the employee's ObjSession from the "Empleado"
 * session slot and scopes every business object to that gym. GetEvensCalendarioR picks the
 * client's current regular plan, or failing that a special plan, then asks HorariosClaseBll for
 * class slots in the requested window up to the plan's expiry and tints them by booking mode.
 * ReservaPeriodica takes the chosen slots back as JSON and checks the gym's per-day and per-week
 * limits across all of them before inserting any. It then books each slot and emails a summary of
 * the successes. The last two methods check the session and hand a deserialized JSON argument to
 * an Empleado_Calendario instance.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using EnvioMail = NorriVo.Core.Helpers.EnvioMail;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    /// <summary>
    /// Codigo de respaldo de Empleado_Calendario
    /// </summary>
    public partial class CalendarioRespaldo : System.Web.UI.Page
    {
        /// <summary>
        /// Metodo Web Service para cargar el calendario de clases dirigidas en empleado
        /// </summary>
        [WebMethod]
        public static List<CalendarEvents> GetEvensCalendarioR(string fechaDesde, string FechaHasta, bool reservaMasiva, string cc, string horaini, string horafin, int cdClase)
        {
            var _objSesion = new ObjSession();
            // The session object supplies cdgimnasio, which is passed to every Bll created below.
            _objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            gim_planes_usuario gim_Planes_Usuario_aux = new gim_planes_usuario();
            PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll(_objSesion.cdgimnasio);
            gim_planes_usuario_especiales gimPlanesUsuarioEspeciales = new gim_planes_usuario_especiales();
            PlanesUsuarioEspecialBll planUsuarioEspecialBll = new PlanesUsuarioEspecialBll(_objSesion.cdgimnasio);

            DateTime VigActual = DateTime.Now;

            // A regular plan takes precedence. The special-plan lookup runs only when no current
            // regular plan is found, and finding neither aborts with an exception.
            gim_Planes_Usuario_aux = planesUsuarioBll.GetUltimoPlanDelClienteVigente(cc, _objSesion.cdgimnasio);
            bool clienteConPlanEspecial = false;
            if (gim_Planes_Usuario_aux == null)
            {
                gimPlanesUsuarioEspeciales = planUsuarioEspecialBll.GetUltimoPlanDelClienteVigente(cc, _objSesion.cdgimnasio);
                if (gimPlanesUsuarioEspeciales == null)
                {
                    throw new Exception("El cliente no tiene plan vigente");
                }
                else
                {
                    clienteConPlanEspecial = true;
                    // VigActual becomes the special plan's expiry. Its date part is passed as the
                    // plan-expiry argument of GetCalendarReservaPeriodica.
                    VigActual = Convert.ToDateTime(gimPlanesUsuarioEspeciales.plusu_fecha_vcto);

                    // An expired special plan is looked up again with the same call. If that still
                    // returns a plan, the plan's own expiry date, read directly rather than
                    // through VigActual, bounds the slot query.
                    if (VigActual < DateTime.Now)
                    {
                        gimPlanesUsuarioEspeciales = planUsuarioEspecialBll.GetUltimoPlanDelClienteVigente(cc, _objSesion.cdgimnasio);
                        if (gimPlanesUsuarioEspeciales == null)
                        {
                            throw new Exception("El cliente no tiene plan vigente");
                        }
                        else
                        {
                            clienteConPlanEspecial = true;
                            // Date and time strings are joined with a space and parsed with the
                            // current culture, so a date plus "07:00" gives that day at 07:00. An
                            // unparsable combination throws FormatException.
                            var FechaDesdeReserva = Convert.ToDateTime(fechaDesde + " " + horaini);
                            var FechaHastaReserva = Convert.ToDateTime(FechaHasta + " " + horafin);
                            List<CalendarEvents> listaReservasPeriodicas = new List<CalendarEvents>();
                            HorariosClaseBll horariosClaseBll = new HorariosClaseBll(_objSesion.cdgimnasio);

                            if (clienteConPlanEspecial)
                            {
                                listaReservasPeriodicas = horariosClaseBll.GetCalendarReservaPeriodica(gimPlanesUsuarioEspeciales.cdgimnasio, cdClase, gimPlanesUsuarioEspeciales.plusu_identifi_cliente, FechaDesdeReserva, FechaHastaReserva, 0, Convert.ToDateTime(gimPlanesUsuarioEspeciales.plusu_fecha_vcto).Date, reservaMasiva);
                            }
                            // Mass-booking mode paints every returned slot green (#0EC752) and
                            // single mode paints it grey (#A7A7A7). The colour is the only field
                            // changed on the returned events.
                            if (reservaMasiva == true)
                                listaReservasPeriodicas.ForEach(p => p.backgroundColor = "#0EC752");
                            else
                                listaReservasPeriodicas.ForEach(p => p.backgroundColor = "#A7A7A7");

                            return listaReservasPeriodicas;
                        }
                    }
                    else
                    {
                        var FechaDesdeReserva = Convert.ToDateTime(fechaDesde + " " + horaini);
                        var FechaHastaReserva = Convert.ToDateTime(FechaHasta + " " + horafin);
                        List<CalendarEvents> listaReservasPeriodicas = new List<CalendarEvents>();
                        HorariosClaseBll horariosClaseBll = new HorariosClaseBll(_objSesion.cdgimnasio);
                        // In this branch the regular plan is null, so the special-plan call is the
                        // one that runs, bounded by the special plan's expiry held in VigActual.
                        if (gim_Planes_Usuario_aux != null)
                        {
                            listaReservasPeriodicas = horariosClaseBll.GetCalendarReservaPeriodica(gim_Planes_Usuario_aux.cdgimnasio, cdClase, gim_Planes_Usuario_aux.plusu_identifi_cliente, FechaDesdeReserva, FechaHastaReserva, 0, Convert.ToDateTime(VigActual).Date, reservaMasiva);
                        }
                        else if (gimPlanesUsuarioEspeciales != null)
                        {
                            listaReservasPeriodicas = horariosClaseBll.GetCalendarReservaPeriodica(gimPlanesUsuarioEspeciales.cdgimnasio, cdClase, gimPlanesUsuarioEspeciales.plusu_identifi_cliente, FechaDesdeReserva, FechaHastaReserva, 0, Convert.ToDateTime(VigActual).Date, reservaMasiva);
                        }

                        if (reservaMasiva == true)
                            listaReservasPeriodicas.ForEach(p => p.backgroundColor = "#0EC752");
                        else
                            listaReservasPeriodicas.ForEach(p => p.backgroundColor = "#A7A7A7");

                        return listaReservasPeriodicas;
                    }
                }
            }
            else
            {
                // This is the only path that reaches the shared tail below: a current regular plan
                // exists and its expiry bounds the slot query.
                VigActual = Convert.ToDateTime(gim_Planes_Usuario_aux.plusu_fecha_vcto);
            }

            var _FechaDesdeReserva = Convert.ToDateTime(fechaDesde + " " + horaini);
            var _FechaHastaReserva = Convert.ToDateTime(FechaHasta + " " + horafin);
            List<CalendarEvents> _listaReservasPeriodicas = new List<CalendarEvents>();
            HorariosClaseBll _horariosClaseBll = new HorariosClaseBll(_objSesion.cdgimnasio);

            if (gim_Planes_Usuario_aux != null)
            {
                _listaReservasPeriodicas = _horariosClaseBll.GetCalendarReservaPeriodica(gim_Planes_Usuario_aux.cdgimnasio, cdClase, gim_Planes_Usuario_aux.plusu_identifi_cliente, _FechaDesdeReserva, _FechaHastaReserva, 0, Convert.ToDateTime(VigActual).Date, reservaMasiva);
            }
            if (reservaMasiva == true)
                _listaReservasPeriodicas.ForEach(p => p.backgroundColor = "#0EC752");
            else
                _listaReservasPeriodicas.ForEach(p => p.backgroundColor = "#A7A7A7");

            return _listaReservasPeriodicas;
        }

        /// <summary>
        /// Metodo web service para realizar la reserva periodica
        /// </summary>
        [WebMethod]
        public static List<string> ReservaPeriodica(string lista, string ubicacion, string intensidad, string cli_identifi, string cdhorario_clase, string cdPlusu, string typoPlan)
        {
            var _objSesion = new ObjSession();
            _objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            // A missing session is reported with the fixed message "DeadSession" before anything
            // is parsed or booked.
            if (_objSesion == null)
            {
                throw new Exception("DeadSession");
            }

            // lista is a JSON array of CalendarEvents. Each start must be a parseable date-time
            // string, and title carries the class name.
            var listaDatosReservas = (List<CalendarEvents>)JsonConvert.DeserializeObject(lista, typeof(List<CalendarEvents>));

            var o_list_reservar = (List<CalendarEvents>)JsonConvert.DeserializeObject(lista, typeof(List<CalendarEvents>));

            List<string> listaMensajesRespuestaCliente = new List<string>();
            List<string> listaFechasExito = new List<string>();

            string fecha = string.Empty;
            int CdReserva = 0;
            // The first element's title names the class in the confirmation email. An empty array
            // makes this index throw ArgumentOutOfRangeException.
            var nombreClase = listaDatosReservas[0].title;

            ReservasBll reservasBll = new ReservasBll(_objSesion.cdgimnasio);
            tblConfiguracion configuracion = new tblConfiguracion();
            ConfiguracionBll configuracionBll = new ConfiguracionBll(_objSesion.cdgimnasio);
            bool LimiteReservaPersona = false;
            bool retornohabilitado = true;
            var CantidadMaximaReservasPorDia = 0;
            var CantidadMaximaReservasPorSemana = 0;
            // Sorting by start time lets the weekly check below treat consecutive items of the
            // same week as a run: once a date passes the tracked week's end, every later date does
            // too.
            o_list_reservar = listaDatosReservas.OrderBy(p => Convert.ToDateTime(p.start)).ToList();
            // Without a configuration row, or with null columns, the limit flag stays off and both
            // caps stay 0.
            configuracion = configuracionBll.GetConfiguration(_objSesion.cdgimnasio);
            if (configuracion != null)
            {
                LimiteReservaPersona = configuracion.bitLimiteReservaPersona.HasValue ? configuracion.bitLimiteReservaPersona.Value : false;
                CantidadMaximaReservasPorDia = !configuracion.LimiteReservaPersonaDia.HasValue ? 0 : configuracion.LimiteReservaPersonaDia.Value;
                CantidadMaximaReservasPorSemana = !configuracion.LimiteReservaPersonaSemana.HasValue ? 0 : configuracion.LimiteReservaPersonaSemana.Value;
            }

            // All limit checks run before the first insert, so a single date over a limit throws
            // and nothing from the batch is booked.
            if (LimiteReservaPersona)
            {
                var contadorReservas = 0;
                DateTime ultimaFechaValida = DateTime.Now;
                for (int i = 0; i < o_list_reservar.Count; i++)
                {
                    DateTime diaReserva = Convert.ToDateTime(o_list_reservar[i].start);
                    List<gim_reservas> lista_reservas_cliente_dia = new List<gim_reservas>();

                    // Mode 1, with the same day as both bounds, counts the client's stored
                    // reservations for that day. The per-day cap must exceed that count, so with
                    // the cap unset (0) every request is rejected once the flag is on.
                    lista_reservas_cliente_dia = reservasBll.GetListaReservasClienteDiaSemana(_objSesion.cdgimnasio, cli_identifi, 1, diaReserva, diaReserva);

                    if (CantidadMaximaReservasPorDia > lista_reservas_cliente_dia.Count)
                    {
                        List<gim_reservas> lista_reservas_cliente_semana = new List<gim_reservas>();

                        DateTime fecha1 = DateTime.MinValue;
                        DateTime fecha2 = DateTime.Now;
                        // Builds the Monday-to-Sunday week that holds the date. DayOfWeek maps
                        // Sunday from 0 to 7, so a Wednesday (3) steps back 2 days to Monday and a
                        // Sunday (7) steps back 6. fecha2 is that Monday plus 6 days, and both
                        // bounds are at midnight.
                        double diaAux = Convert.ToDouble(diaReserva.DayOfWeek) == 0 ? 7 : Convert.ToDouble(diaReserva.DayOfWeek);
                        fecha1 = diaReserva.AddDays((1 - diaAux));
                        fecha2 = fecha1.Date;
                        var fechaAux = fecha2.AddDays(6);
                        fecha1 = fecha2.Date;
                        fecha2 = fechaAux.Date;

                        // Mode 2 counts the client's stored reservations inside that week.
                        lista_reservas_cliente_semana = reservasBll.GetListaReservasClienteDiaSemana(
                            _objSesion.cdgimnasio, cli_identifi, 2, fecha1, fecha2);

                        // contadorReservas counts dates from this batch already accepted in the
                        // current week, and ultimaFechaValida holds that week's Sunday. Example
                        // with a weekly cap of 3 and 1 stored reservation: the first date passes
                        // (3 > 1 + 0), the second passes (3 > 1 + 1), and the third throws (3 > 1
                        // + 2).
                        if (i == 0)
                        {
                            if (CantidadMaximaReservasPorSemana > (lista_reservas_cliente_semana.Count + contadorReservas))
                            {
                                ultimaFechaValida = fecha2;
                                contadorReservas++;
                            }
                            else
                            {
                                throw new Exception("No es posible realizar la reserva pues se ha superado el límite de reservas semanales.");
                            }
                        }
                        else
                        {
                            // The date is still in the tracked week, so the batch counter is added
                            // to the stored count.
                            if (diaReserva.Date <= ultimaFechaValida)
                            {
                                if (CantidadMaximaReservasPorSemana > (lista_reservas_cliente_semana.Count + contadorReservas))
                                {
                                    contadorReservas++;
                                }
                                else
                                {
                                    throw new Exception("No es posible realizar la reserva pues se ha superado el límite de reservas semanales.");
                                }
                            }
                            else
                            {
                                // A date past the tracked Sunday opens a new week. The stored
                                // count for that week is compared alone, then the counter restarts
                                // at 1 for this date and the new Sunday becomes the boundary.
                                lista_reservas_cliente_semana = reservasBll.GetListaReservasClienteDiaSemana(
                                    _objSesion.cdgimnasio, cli_identifi, 2, fecha1, fecha2);
                                if (CantidadMaximaReservasPorSemana > lista_reservas_cliente_semana.Count)
                                {
                                    contadorReservas = 1;
                                    ultimaFechaValida = fecha2;
                                }
                                else
                                {
                                    throw new Exception("No es posible realizar la reserva pues se ha superado el límite de reservas semanales.");
                                }
                            }
                        }
                    }
                    else
                    {
                        // The daily cap is compared only with stored reservations, not with other
                        // dates in this batch.
                        throw new Exception("No es posible realizar la reserva pues se ha superado el límite de reservas diarias.");
                    }
                }
            }

            // Each sorted date is inserted in turn, and every outcome, success or refusal, becomes
            // one message in the returned list.
            for (int i = 0; i < o_list_reservar.Count; i++)
            {
                if (retornohabilitado)
                {
                    try
                    {
                        fecha = o_list_reservar[i].start;
                        // insertarReservaV2 returns text. A numeric value is taken as the new
                        // reservation's id, and anything else as the reason the booking was
                        // refused.
                        var respuestaClienteDescripcion = reservasBll.insertarReservaV2(cli_identifi, _objSesion.cdgimnasio.ToString(), cdhorario_clase.ToString(), fecha, intensidad, ubicacion, cdPlusu.ToString(), typoPlan);
                        try
                        {
                            // CdReserva ends up holding the id of the last successful booking. If
                            // the conversion fails, the returned text itself becomes the message
                            // and the date is left out of the email.
                            CdReserva = Convert.ToInt32(respuestaClienteDescripcion);
                            listaMensajesRespuestaCliente.Add("Solicitud de reserva: " + fecha + " - La reserva se realizó correctamente");
                            listaFechasExito.Add(fecha);
                        }
                        catch (Exception excepcionInterna)
                        {
                            listaMensajesRespuestaCliente.Add("Solicitud de reserva: " + fecha + " - " + respuestaClienteDescripcion);
                        }
                    }
                    catch (Exception excepcionExterna)
                    {
                        // An exception from the insert stops the loop and is rethrown with the
                        // date prefixed. Bookings made earlier in the loop are not reversed here.
                        throw new Exception("Solicitud de reserva: " + fecha + " - " + excepcionExterna.Message);
                    }
                }
            }

            EnvioMail EmailEnvio = new EnvioMail();
            gim_clientes BEClientes = new gim_clientes();
            ClientesBll cliBll = new ClientesBll(_objSesion.cdgimnasio);
            gim_reservas objReservas = new gim_reservas();
            BEClientes = cliBll.GetClienteByIdentificacionYGym(cli_identifi, _objSesion.cdgimnasio);
            objReservas = reservasBll.GetById(CdReserva);
            var planillaCorreo = new FormatoCorreoBll(_objSesion.cdgimnasio);
            // The email goes out only when the gym has an active template named "Reserva de clase
            // periódica".
            var booleanPlantilla = planillaCorreo.GetCuerpoFormatoActivo("Reserva de clase periódica", BEClientes.cdgimnasio);

            // Any failure while building or sending the email is swallowed, so the booking
            // messages are returned whether or not the email was sent.
            try
            {
                if (booleanPlantilla)
                {
                    string cuerpo = string.Empty;
                    // At least one successful date is required, and refused dates are never listed
                    // in the email.
                    if (BEClientes != null && listaFechasExito.Count > 0)
                    {
                        cuerpo = "Cordial saludo, <br/><br/> Ha realizado las siguientes reservas para la clase: " + HttpUtility.HtmlEncode(nombreClase) + "<br/><br/>";
                        // Sort orders the date strings as text, not as parsed dates.
                        listaFechasExito.Sort();
                        for (int i = 0; i < listaFechasExito.Count; i++)
                        {
                            // The class name and dates are HTML-encoded before being placed in the
                            // HTML body.
                            cuerpo = cuerpo + "<strong>Fecha:</strong>" + HttpUtility.HtmlEncode(listaFechasExito[i].ToString()) + "<br/>";
                        }
                        EmailEnvio.Enviar_Correo_Desde_Gimnasio(BEClientes.cdgimnasio, BEClientes.cli_mail, _objSesion.NombreGimnasio + " - ¡Confirmación de reserva!", cuerpo);
                    }
                }
                return listaMensajesRespuestaCliente;
            }
            catch
            {
                return listaMensajesRespuestaCliente;
            }
        }

        /// <summary>
        /// Metodo Web Service para cargar datos de clase cuando se da clic en un horario de clase del calendario
        /// </summary>
        [WebMethod]
        public static List<ReservaClientes> cargarDatosClases(string dato)
        {
            var _objSesion = new ObjSession();
            // A fresh Empleado_Calendario instance is created only to reach its instance methods.
            // It is not processed as a page here.
            Empleado_Calendario pag = new Empleado_Calendario();

            _objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (_objSesion == null)
            {
                throw new Exception("DeadSession");
            }

            // dato is parsed into a dynamic JSON object and passed unchanged, with the session's
            // gym id, to listaClases, which builds the returned list.
            dynamic parametro = JsonConvert.DeserializeObject(dato);

            return pag.listaClases(_objSesion.cdgimnasio, parametro);
        }

        /// <summary>
        /// Metodo Web Service para realizar la validacion de ingreso a la clase
        /// </summary>
        [WebMethod]
        public static bool ValidarIngreso(string dato)
        {
            var _objSesion = new ObjSession();
            Empleado_Calendario pag = new Empleado_Calendario();

            _objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (_objSesion == null)
            {
                throw new Exception("DeadSession");
            }

            // The JSON in dato is passed as a dynamic object to validarIngresoClase together with
            // the session's gym id, and its boolean result is returned as is.
            dynamic cdclase_horario = JsonConvert.DeserializeObject(dato);

            return pag.validarIngresoClase(_objSesion.cdgimnasio, cdclase_horario);
        }
    }
}
