/*
 * Holds the AJAX web methods behind the employee calendar for booking a client into a class on
 * many dates at once. Each method reads the employee session stored under "Empleado" and uses its
 * gym id to scope every business-layer object. GetEvensCalendarioR finds the client's current plan
 * and lists the bookable class dates up to that plan's expiry. ReservaPeriodica takes the dates
 * picked from that list as JSON and may check them against the gym's daily and weekly limits. It
 * then inserts them one by one and emails the client a summary. The last two methods parse a JSON
 * payload and pass it to instance methods of the page.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Services;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using EnvioMail = NorriVo.Core.Helpers.EnvioMail;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Calendario : System.Web.UI.Page
    {
        /// <summary>
        /// Looks up the client's plan, trying the regular plan first and the special plan only when
        /// no regular plan is found; if neither exists it throws. It then asks HorariosClaseBll for
        /// the events of class cdClase between the two date-time bounds, limited by the plan's
        /// expiry date. Events are colored green when reservaMasiva is true and gray otherwise, so
        /// the client side can tell the two modes apart.
        /// </summary>
        [WebMethod]
        public static List<CalendarEvents> GetEvensCalendarioR(string fechaDesde, string FechaHasta, bool reservaMasiva, string cc, string horaini, string horafin, int cdClase)
        {
            // The freshly built ObjSession is replaced by the session copy; its cdgimnasio scopes
            // each business-layer object created below.
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            gim_planes_usuario planUsuario = new gim_planes_usuario();
            PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll(objSession.cdgimnasio);

            gim_planes_usuario_especiales planUsuarioE = new gim_planes_usuario_especiales();
            PlanesUsuarioEspecialBll planesUsuarioBllE = new PlanesUsuarioEspecialBll(objSession.cdgimnasio);

            // Starts as the current time and is overwritten with the plan's expiry date in each
            // branch that passes it on.
            DateTime fechaVigencia = DateTime.Now;

            planUsuario = planesUsuarioBll.GetUltimoPlanDelClienteVigente( cc, objSession.cdgimnasio);

            bool esEspecial = false;

            if (planUsuario == null)
            {
                planUsuarioE = planesUsuarioBllE.GetUltimoPlanDelClienteVigente(cc, objSession.cdgimnasio);

                if (planUsuarioE == null)
                {
                    throw new Exception("El cliente no tiene plan vigente");
                }
                else
                {
                    esEspecial = true;
                    // The special plan's expiry becomes the cut-off; when it has already passed,
                    // the same lookup is made a second time before continuing.
                    fechaVigencia = Convert.ToDateTime(planUsuarioE.plusu_fecha_vcto);
                    if (fechaVigencia < DateTime.Now)
                    {
                        planUsuarioE = planesUsuarioBllE.GetUltimoPlanDelClienteVigente( cc, objSession.cdgimnasio);

                        if (planUsuarioE == null)
                        {
                            throw new Exception("El cliente no tiene plan vigente");
                        }
                        else
                        {
                            esEspecial = true;

                            //gim_reservas_periodicas
                            DateTime _fechadesde = Convert.ToDateTime(fechaDesde + " " + horaini);
                            // Each bound joins a date string and an hour string with a space and
                            // parses them with Convert.ToDateTime in the current culture, so both
                            // parts must use a format that culture accepts.
                            DateTime fechahasta1 = Convert.ToDateTime(FechaHasta + " " + horafin);
                            List<CalendarEvents> listaClases22 = new List<CalendarEvents>();
                            HorariosClaseBll horarioClaseBll22 = new HorariosClaseBll(objSession.cdgimnasio);

                            // esEspecial was set to true just above, so this query always runs on
                            // this path.
                            if (esEspecial)
                            {
                                // The sixth argument is fixed at 0, and the expiry is passed as a
                                // date only, so the time of day does not affect the cut-off.
                                listaClases22 = horarioClaseBll22.GetCalendarReservaPeriodica(planUsuarioE.cdgimnasio, cdClase, planUsuarioE.plusu_identifi_cliente, _fechadesde, fechahasta1, 0, Convert.ToDateTime(planUsuarioE.plusu_fecha_vcto).Date, reservaMasiva);
                            }

                            if (reservaMasiva)
                            {
                                listaClases22.ForEach(p => p.backgroundColor = "#0EC752");
                            }
                            else
                            {
                                listaClases22.ForEach(p => p.backgroundColor = "#A7A7A7");
                            }

                            return listaClases22;
                        }
                    }
                    else
                    {
                        //gim_reservas_periodicas
                        DateTime _fechadesde = Convert.ToDateTime(fechaDesde + " " + horaini);
                        DateTime fechahasta1 = Convert.ToDateTime(FechaHasta + " " + horafin);
                        List<CalendarEvents> listaClases22 = new List<CalendarEvents>();
                        HorariosClaseBll horarioClaseBll22 = new HorariosClaseBll(objSession.cdgimnasio);

                        // This branch is only reached when the regular plan was null, so the
                        // special-plan call below is the one that supplies the events.
                        if (planUsuario != null)
                        {
                            listaClases22 = horarioClaseBll22.GetCalendarReservaPeriodica(planUsuario.cdgimnasio, cdClase, planUsuario.plusu_identifi_cliente, _fechadesde, fechahasta1, 0, Convert.ToDateTime(fechaVigencia).Date, reservaMasiva);
                        }
                        else if (planUsuarioE != null)
                        {
                            listaClases22 = horarioClaseBll22.GetCalendarReservaPeriodica(planUsuarioE.cdgimnasio, cdClase, planUsuarioE.plusu_identifi_cliente, _fechadesde, fechahasta1, 0, Convert.ToDateTime(fechaVigencia).Date, reservaMasiva);
                        }

                        if (reservaMasiva)
                        {
                            listaClases22.ForEach(p => p.backgroundColor = "#0EC752");
                        }
                        else
                        {
                            listaClases22.ForEach(p => p.backgroundColor = "#A7A7A7");
                        }

                        return listaClases22;
                    }
                }
            }
            else
            {
                //gim_planes_usuario  
                fechaVigencia = Convert.ToDateTime(planUsuario.plusu_fecha_vcto);

                // Regular-plan path: the bounds and the expiry cut-off are built the same way as
                // in the special-plan paths.
                DateTime _fechadesde = Convert.ToDateTime(fechaDesde + " " + horaini);
                DateTime fechahasta1 = Convert.ToDateTime(FechaHasta + " " + horafin);
                List<CalendarEvents> listaClases = new List<CalendarEvents>();
                HorariosClaseBll horarioClaseBll = new HorariosClaseBll(objSession.cdgimnasio);

                // planUsuario is non-null in this branch, so the query always runs.
                if (planUsuario != null)
                {
                    listaClases = horarioClaseBll.GetCalendarReservaPeriodica(planUsuario.cdgimnasio, cdClase, planUsuario.plusu_identifi_cliente, _fechadesde, fechahasta1, 0, Convert.ToDateTime(fechaVigencia).Date, reservaMasiva);
                }

                if (reservaMasiva)
                {
                    listaClases.ForEach(p => p.backgroundColor = "#0EC752");
                }
                else
                {
                    listaClases.ForEach(p => p.backgroundColor = "#A7A7A7");
                }

                return listaClases;
            }
        }

        /// <summary>
        /// lista is a JSON array of CalendarEvents whose start values are the dates to book. The
        /// method returns one message per attempted date. If a limit check fails, it throws before
        /// anything is inserted.
        /// </summary>
        [WebMethod]
        public static List<string> ReservaPeriodica(string lista, 
            string ubicacion, string intensidad,string cli_identifi, 
            string cdhorario_clase, string cdPlusu, string typoPlan)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            // The "DeadSession" message lets the caller recognise an expired employee session.
            if (objSession == null)
                throw new Exception("DeadSession");
           

            // Keeps the original order; its first element's title becomes the class name in the
            // email. An empty array makes the index access throw.
            List<CalendarEvents> listaResws = (List<CalendarEvents>)JsonConvert.DeserializeObject(lista, (typeof(List<CalendarEvents>)));

            // This copy is replaced below by a list sorted by start.
            List<CalendarEvents> listaRws = (List<CalendarEvents>)JsonConvert.DeserializeObject(lista, (typeof(List<CalendarEvents>)));

            List<string> respuesta = new List<string>();

            List<string> errores = new List<string>();
            
            string fecha = string.Empty;
            // Holds the id from the last insert that returned a number; it stays 0 if none did.
            int auxid = 0;
            string std = listaResws[0].title;

            ReservasBll reservasBll = new ReservasBll(objSession.cdgimnasio);
            
            tblConfiguracion configuracion = new tblConfiguracion();
            ConfiguracionBll confiBll = new ConfiguracionBll(objSession.cdgimnasio);

            bool bitLimiteReservaPersona = false;
            bool swFecha = true;
            int LimiteReservaPersonaDia = 0;
            int LimiteReservaPersonaSemana = 0;

            // Ascending order lets the weekly check move its window forward only, counting batch
            // dates week by week.
            listaRws = listaResws.OrderBy(p => Convert.ToDateTime(p.start)).ToList<CalendarEvents>();

            // Traer configuración para ver
            // si se debe o no validar reservas.
            configuracion = confiBll.GetConfiguration( objSession.cdgimnasio );

            if (configuracion != null)
            {
                // Missing configuration values default to off and 0. With the switch on and a
                // limit of 0, the checks below reject every date.
                bitLimiteReservaPersona = configuracion.bitLimiteReservaPersona == null ? false : (bool)configuracion.bitLimiteReservaPersona;
                LimiteReservaPersonaDia = configuracion.LimiteReservaPersonaDia == null ? 0 : (int)configuracion.LimiteReservaPersonaDia;
                LimiteReservaPersonaSemana = configuracion.LimiteReservaPersonaSemana == null ? 0 : (int)configuracion.LimiteReservaPersonaSemana;
            }

            // All limit checks finish before the insert loop, so a single violation cancels the
            // whole batch.
            if (bitLimiteReservaPersona)
            {
                var countDiarias = 0;
                var Rango = DateTime.Now;
                
                // Inicio validación de reservas.
                for (int i = 0; i < listaRws.Count; i++)
                {
                    // Hacer lógica de reservas diarias y semanales.
                    DateTime myDate = Convert.ToDateTime(listaRws[i].start);

                    // Mode 1 with the same date as both bounds returns the client's stored
                    // reservations on that day; other dates in this batch are not added to that
                    // count.
                    var reservaDia = reservasBll.GetListaReservasClienteDiaSemana(objSession.cdgimnasio, cli_identifi, 1, myDate, myDate);

                    if (LimiteReservaPersonaDia <= reservaDia.Count)
                        throw new Exception("No es posible realizar la reserva pues se ha superado el límite de reservas diarias.");


                    List<gim_reservas> reservaSem = new List<gim_reservas>();
                    DateTime myDateW = myDate;
                    DateTime mydateLunes = myDate;

                    int dowD = (int)myDateW.DayOfWeek;

                    var dayWeek = myDateW.ToString("dddd", new System.Globalization.CultureInfo("es-ES"));

                    if (dowD == 1)
                    {
                        mydateLunes = DateTime.Now.AddDays(6);
                    }
                    else if (dowD == 2)
                    {
                        mydateLunes = DateTime.Now.AddDays(5);
                    }
                    else if (dowD == 3)
                    {
                        mydateLunes = DateTime.Now.AddDays(4);
                    }
                    else if (dowD == 4)
                    {
                        mydateLunes = DateTime.Now.AddDays(3);
                    }
                    else if (dowD == 5)
                    {
                        mydateLunes = DateTime.Now.AddDays(2);
                    }
                    else if (dowD == 6)
                    {
                        mydateLunes = DateTime.Now.AddDays(1);
                    }
                    else if (dowD == 7 || dowD == 0)
                    {
                        mydateLunes = DateTime.Now;
                    }

                    DateTime _date = myDateW;
                    DateTime startOfWeek = new DateTime();
                    // Weeks run Monday to Sunday: Sunday (0) is mapped to 7, so AddDays(1 - n)
                    // lands on Monday. For example, a Wednesday (3) moves back 2 days and a Sunday
                    // moves back 6 days. The end bound is that Monday plus 6.
                    double _start_of_week = System.Convert.ToDouble(_date.DayOfWeek) == 0 ? 7 : System.Convert.ToDouble(_date.DayOfWeek);

                    startOfWeek = _date.AddDays(1 - _start_of_week);

                    DateTime _startdate = startOfWeek.Date;
                    DateTime _enddate = _startdate.AddDays(6).Date;

                    // Mode 2 with the Monday-to-Sunday range returns the client's stored
                    // reservations for that week.
                    reservaSem = reservasBll.GetListaReservasClienteDiaSemana(objSession.cdgimnasio, cli_identifi, 2, _startdate, _enddate);

                    // countDiarias is the number of batch dates already accepted in the current
                    // week, and Rango is that week's Sunday. For the first date, only the stored
                    // count is compared.
                    if (i == 0)
                    {
                        if (LimiteReservaPersonaSemana <= reservaSem.Count + countDiarias)
                            throw new Exception("No es posible realizar la reserva pues se ha superado el límite de reservas semanales.");

                        Rango = _enddate;
                        countDiarias++;
                    }
                    else
                    {

                        // Same week as the previous date, so stored plus already accepted dates
                        // are counted. Example with a limit of 3 and 1 stored: the first date
                        // passes (3 <= 1 is false), the second passes (3 <= 2 is false), and the
                        // third throws (3 <= 3).
                        if (myDate.Date <= Rango)
                        {
                            if (LimiteReservaPersonaSemana <= reservaSem.Count + countDiarias)
                                throw new Exception("No es posible realizar la reserva pues se ha superado el límite de reservas semanales.");
                            
                            countDiarias++;

                        }
                        else
                        {
                            // A date past Rango starts a new week. Only the new week's stored
                            // count is checked, the counter restarts at 1 for this date, and Rango
                            // moves to the new Sunday.
                            reservaSem = reservasBll.GetListaReservasClienteDiaSemana(objSession.cdgimnasio, cli_identifi, 2, _startdate, _enddate);

                            if (LimiteReservaPersonaSemana <= reservaSem.Count)
                                throw new Exception("No es posible realizar la reserva pues se ha superado el límite de reservas semanales.");

                            countDiarias = 1;
                            Rango = _enddate;
                        }
                    }
                }
                // Final validación de reservas.
            }

            // Each date is tried in ascending order, because swFecha stays true throughout the
            // loop.
            for (int j = 0; j < listaRws.Count; j++)
            {
                if (swFecha)
                {
                    try
                    {
                        fecha = listaRws[j].start;

                        // The result is treated as the new reservation id. An exception from the
                        // insert itself stops the loop with the date in the message, and dates
                        // inserted before it stay saved.
                        var result = reservasBll.insertarReservaV2(cli_identifi, objSession.cdgimnasio.ToString(),
                            cdhorario_clase.ToString(), fecha, intensidad, ubicacion, cdPlusu.ToString(),
                            typoPlan);

                        try
                        {
                            // A result that does not convert to an int is recorded as a failed
                            // date, using the conversion error's message.
                            auxid = Convert.ToInt32(result);
                            respuesta.Add("Solicitud de reserva: " +
                                fecha + " - La reserva se realizó correctamente");
                            // errores collects only the dates that were booked successfully; these
                            // are the dates listed in the confirmation email.
                            errores.Add(fecha);
                        }
                        catch (Exception ex)
                        {
                            respuesta.Add("Solicitud de reserva: " +
                                fecha + " - " + ex.Message);
                        }

                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Solicitud de reserva: " +
                            fecha + " - " + ex.Message);
                    }
                }
            }

            // Notificaciones de corrreo electrónico de reservas hechas por empleado
            EnvioMail oMail = new EnvioMail();
            gim_clientes cliente = new gim_clientes();
            ClientesBll clienteBll = new ClientesBll(objSession.cdgimnasio);

            // The client lookup supplies the mailing address. GetById uses auxid, which is the id
            // of the last successful insert.
            cliente = clienteBll.GetClienteByIdentificacionYGym( cli_identifi, objSession.cdgimnasio );
            gim_reservas reserva = new gim_reservas();

            reserva = reservasBll.GetById( auxid );

            FormatoCorreoBll formatoCorreoBll = new FormatoCorreoBll(objSession.cdgimnasio);

            // The email is built only when an active mail format named "Reserva de clase
            // periódica" exists for the client's gym.
            var encontroActivo = formatoCorreoBll.GetCuerpoFormatoActivo("Reserva de clase periódica", cliente.cdgimnasio);

            try
            {
                if (encontroActivo)
                {
                    var aux = string.Empty;
                    string[] words = std.Split(' ');

                    if (cliente != null && errores.Count > 0)
                    {
                        // Para reservas periódicas
                        aux = "Cordial saludo, <br/><br/> Ha realizado las siguientes reservas para la clase: " + System.Net.WebUtility.HtmlEncode(std) + "<br/><br/>";

                        // Ordenar lista de respuesta
                        errores.Sort();

                        // The dates were sorted as strings, so their order follows the text format
                        // of start. Each date is HTML-encoded before it is placed in the body.
                        for (int i = 0; i < errores.Count; i++)
                        {
                            aux = aux + "<strong>Fecha:</strong>" + System.Net.WebUtility.HtmlEncode(errores[i].ToString()) + "<br/>";
                        }

                        // The subject is prefixed with the gym name from the session.
                        oMail.Enviar_Correo_Desde_Gimnasio(cliente.cdgimnasio, cliente.cli_mail, objSession.NombreGimnasio + " - ¡Confirmación de reserva!", aux);
                    }
                }

                // The insert results are returned whether or not the email was sent.
                return respuesta;
            }
            catch
            {
                // Any failure while building or sending the email is ignored, so a mail problem
                // never hides the booking results.
                return respuesta;
            }
        }

        /// <summary>
        /// Parses dato into a dynamic Newtonsoft.Json object and returns whatever listaClases
        /// builds from it for the session's gym.
        /// </summary>
        [WebMethod]
        public static List<ReservaClientes> cargarDatosClases(string dato)
        {
            ObjSession objSession = new ObjSession();
            // A new page instance is created only to call its instance methods; no page lifecycle
            // runs for it.
            Empleado_Calendario calendario = new Empleado_Calendario();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objSession == null)
                throw new Exception("DeadSession");

            dynamic Lista = JsonConvert.DeserializeObject(dato);

            return calendario.listaClases(objSession.cdgimnasio, Lista);
        }

        /// <summary>
        /// Parses dato the same way and returns the true or false answer of validarIngresoClase for
        /// the session's gym.
        /// </summary>
        [WebMethod]
        public static Boolean ValidarIngreso(string dato)
        {
            ObjSession objSession = new ObjSession();
            Empleado_Calendario calendario = new Empleado_Calendario();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objSession == null)
                throw new Exception("DeadSession");

            dynamic Lista = JsonConvert.DeserializeObject(dato);

            return calendario.validarIngresoClase(objSession.cdgimnasio, Lista);
        }
    }
}
