/*
 * Builds calendar event lists for a gym's class schedules by expanding each weekly schedule row
 * into concrete dates. Each date becomes a CalendarEvents item whose start and end are yyyy-MM-dd
 * HH:mm strings. GetCalendar2 loads one month's schedules, keeps the active ones and passes them
 * to LlenarCalendario2. That method swaps flagged holiday dates for festivos rows and keeps only
 * events whose booking window is open now, as judged by classCanBeReserved. The two
 * periodic-reservation entry points filter current schedules by class and fill events over a
 * from-to range with the places left, without checking the window. Three public methods set the
 * thread culture to es-ES, and the date strings and Convert.ToDateTime calls below depend on it.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using NorriVo.Core.Helpers;
using System.Threading;

namespace NorriVo.Core.BLL
{
	public partial class HorariosClaseBll
	{
		/// <summary>
		/// Expands one branch's active schedules for a given month and year into events. A cdclass
		/// of 0 means every class, otherwise only that class is kept, and IsClient decides whether
		/// events carry a booking link.
		/// </summary>
		public List<CalendarEvents> GetCalendar2(int cdgimnasio, int cdclass, Boolean IsClient, int mes, int year, int intsucursal)
		{
			IFormatProvider theCultureInfo = new System.Globalization.CultureInfo("es-ES", true);

			// The thread culture stays changed after this method returns. ToShortDateString,
			// ToShortTimeString and Convert.ToDateTime below all read this es-ES setting.
			System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("es-ES");
			System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");

			// Both branches below filter this same list, differ only in the class condition, and
			// order by class id before filling.
			List<vw_HorariosClase> query = GetPlanesVigentes2(cdgimnasio, mes, year, intsucursal);

			if (cdclass != 0)
			{
				// Here estado is compared in lower case, but LlenarCalendario2 later requires the
				// exact text "Activo". A row spelled another way passes this filter and still
				// yields no dates.
				query = (from p in query
						 where p.cdclase == cdclass
						 && p.estado.ToLower() == "activo" && p.EstadoClase == 1
						 orderby p.cdclase
						 select p).ToList();
				return LlenarCalendario2(query, IsClient, cdgimnasio, intsucursal);
			}
			else
			{
				query = (from p in query
						 where p.estado.ToLower() == "activo" && p.EstadoClase == 1
						 orderby p.cdclase
						 select p).ToList();
				return LlenarCalendario2(query, IsClient, cdgimnasio, intsucursal);
			}
		}

		/// <summary>
		/// For each row, takes the dates DiasAño returns for its weekday and fecha_fin and keeps
		/// those from today on. Each kept date becomes an event unless validarDiaFestivo flags it.
		/// </summary>
		private List<CalendarEvents> LlenarCalendario2(List<vw_HorariosClase> query, Boolean IsClient, int cdgimnasio, int intsucursal)
		{
			List<CalendarEvents> calendario = new List<CalendarEvents>(); 

			foreach (var item in query)
			{
				List<DateTime> lista = new List<DateTime>();

				if (item.estado.ToString() == "Activo")
				{
					// Only the seven Spanish weekday names, with accents as written, produce
					// dates. Any other dia, including festivos rows, leaves lista empty, so those
					// rows reach the calendar only through the holiday branch below.
					switch (item.dia)
					{
						case "Lunes":
							lista = DiasAño(DayOfWeek.Monday, Convert.ToDateTime(item.fecha_fin));
							break;
						case "Martes":
							lista = DiasAño(DayOfWeek.Tuesday, Convert.ToDateTime(item.fecha_fin));
							break;
						case "Miércoles":
							lista = DiasAño(DayOfWeek.Wednesday, Convert.ToDateTime(item.fecha_fin));
							break;
						case "Jueves":
							lista = DiasAño(DayOfWeek.Thursday, Convert.ToDateTime(item.fecha_fin));
							break;
						case "Viernes":
							lista = DiasAño(DayOfWeek.Friday, Convert.ToDateTime(item.fecha_fin));
							break;
						case "Sábado":
							lista = DiasAño(DayOfWeek.Saturday, Convert.ToDateTime(item.fecha_fin));
							break;
						case "Domingo":
							lista = DiasAño(DayOfWeek.Sunday, Convert.ToDateTime(item.fecha_fin));
							break;
					}
				}

				foreach (DateTime fecha in lista)
				{
					// A time earlier today fails the >= test but passes the short-date comparison,
					// so every session of today is considered. classCanBeReserved then decides by
					// the real start time.
					if (fecha >= DateTime.Now || (fecha.ToShortDateString() == DateTime.Now.ToShortDateString()))
					{
						if (!validarDiaFestivo(fecha, cdgimnasio))
						{
							var evento = construirEventos(item, fecha, IsClient, cdgimnasio);

							 // start is the yyyy-MM-dd HH:mm string, which classCanBeReserved
							 // parses back into a DateTime.
							 if (classCanBeReserved(item.cdclase, evento.start))
							{
								calendario.Add(evento);
							}
						}
						else // se comprueba que el día festivo no se repita en el calendario
						{
							// On a flagged date the weekday session is dropped. It is replaced by
							// rows from the same query whose dia is festivos and whose
							// fecha_inicio to fecha_fin range covers that date.
							var dias = (from q in query
										where (Convert.ToDateTime(q.fecha_fin).Date >= fecha.Date
										&& Convert.ToDateTime(q.fecha_inicio).Date <= fecha.Date
										&& q.dia.ToLower() == "festivos")
										select q).ToList();

							foreach (var dia in dias)
							{
								var evento = construirEventos(dia, fecha, IsClient, cdgimnasio);

								// Every weekday row landing on the same flagged date repeats this
								// lookup, and matching on id, class, title, start and end keeps
								// one copy. For example, two Monday schedules on one flagged
								// Monday build the festivos event twice but add it once.
								var existe = (from q in calendario
											  where q.cdhorario_clase == evento.cdhorario_clase
											  && q.cdclase == evento.cdclase
											  && q.title == evento.title
											  && q.start == evento.start
											  && q.end == evento.end
											  select q).FirstOrDefault();

								if (existe == null)
								{
									if (classCanBeReserved(dia.cdclase, evento.start))
									{
										calendario.Add(evento);
									}
								}
							}
						}
					}
				}
			}

			return calendario;
		}

		/// <summary>
		/// Maps one schedule row and one date to an event. Start and end share the date of fecha
		/// and take their times from horainicio and hora_fin.
		/// </summary>
		private CalendarEvents construirEventos(vw_HorariosClase item, DateTime fecha, Boolean IsClient, int cdgimnasio)
		{
			CalendarEvents evento = new CalendarEvents();

			evento.cdhorario_clase = item.cdhorario_clase;
			evento.cdclase = item.cdclase;
			evento.title = item.nombreclase;
			evento.profesorP = item.profesorP;

			var start_date = fecha.ToString("dd/MM/yyyy");
			var end_date = fecha.ToString("dd/MM/yyyy");
			var start_datetime = start_date + " " + item.horainicio.ToShortTimeString();
			var end_datetime = end_date + " " + item.hora_fin.ToShortTimeString();

			var fullDate = "";

			//Validaciones
			fullDate = fecha.Year.ToString();
			// Pads month and day to two digits, so month 3 and day 7 give "-03-07" and fullDate
			// ends in yyyy-MM-dd form.
			if (fecha.Month.ToString().Length == 1)
			{
				fullDate += "-0" + fecha.Month;
			}
			else
			{
				fullDate = fullDate + "-" + fecha.Month.ToString();
			}

			if (fecha.Day.ToString().Length == 1)
			{
				fullDate += "-0" + fecha.Day;
			}
			else
			{
				fullDate = fullDate + "-" + fecha.Day.ToString();
			}

			// A short time under five characters, such as 9:05, gets a leading zero and becomes
			// 09:05, keeping an HH:mm shape. Five or more characters are used as they are.
			if (item.horainicio.ToShortTimeString().Length >= 5)
			{
				evento.start = (fullDate + " " + item.horainicio.ToShortTimeString());
			}
			else
			{
				evento.start = (fullDate + " 0" + item.horainicio.ToShortTimeString());
			}

			if (item.hora_fin.ToShortTimeString().Length >= 5)
			{
				evento.end = (fullDate + " " + item.hora_fin.ToShortTimeString());
			}
			else
			{
				evento.end = (fullDate + " 0" + item.hora_fin.ToShortTimeString());
			}

			// Only clients get a url. It carries the schedule id, the dd/MM/yyyy date with the
			// start time, the class id and the gym id.
			if (IsClient)
			{
				evento.url = "ReservaInsert.aspx?cdHorario_clase=" + item.cdhorario_clase + "&date=" + start_datetime + "&cdclase=" + item.cdclase + "&id=" + cdgimnasio.ToString();
			}

			return evento;
		}

		/// <summary>
		/// Does the same expansion as LlenarCalendario2 with the event built inline and no holiday
		/// check, so flagged dates are kept like any other.
		/// </summary>
		private List<CalendarEvents> LlenarCalendario(List<vw_HorariosClase> query, Boolean IsClient, int cdgimnasio)
		{
			List<CalendarEvents> calendario = new List<CalendarEvents>();

			foreach (var item in query)
			{
				List<DateTime> lista = new List<DateTime>();

				if (item.estado.ToString() == "Activo")
				{
					switch (item.dia)
					{
						case "Lunes":
							lista = DiasAño(DayOfWeek.Monday, Convert.ToDateTime(item.fecha_fin));
							break;
						case "Martes":
							lista = DiasAño(DayOfWeek.Tuesday, Convert.ToDateTime(item.fecha_fin));
							break;
						case "Miércoles":
							lista = DiasAño(DayOfWeek.Wednesday, Convert.ToDateTime(item.fecha_fin));
							break;
						case "Jueves":
							lista = DiasAño(DayOfWeek.Thursday, Convert.ToDateTime(item.fecha_fin));
							break;
						case "Viernes":
							lista = DiasAño(DayOfWeek.Friday, Convert.ToDateTime(item.fecha_fin));
							break;
						case "Sábado":
							lista = DiasAño(DayOfWeek.Saturday, Convert.ToDateTime(item.fecha_fin));
							break;
						case "Domingo":
							lista = DiasAño(DayOfWeek.Sunday, Convert.ToDateTime(item.fecha_fin));
							break;
					}
				}

				foreach (DateTime i in lista)
				{
					if (i >= DateTime.Now || (i.ToShortDateString() == DateTime.Now.ToShortDateString()))
					{
						CalendarEvents evento = new CalendarEvents();

						evento.cdhorario_clase = item.cdhorario_clase;
						evento.cdclase = item.cdclase;
						evento.title = item.nombreclase;
						evento.profesorP = item.profesorP;

						var start_date = i.ToString("dd/MM/yyyy");
						var end_date = i.ToString("dd/MM/yyyy");
						var start_datetime = start_date + " " + item.horainicio.ToShortTimeString();
						var end_datetime = end_date + " " + item.hora_fin.ToShortTimeString();

						var fullDate = "";

						//Validaciones
						fullDate = i.Year.ToString();
						if (i.Month.ToString().Length == 1)
						{
							fullDate += "-0" + i.Month;
						}
						else
						{
							fullDate = fullDate + "-" + i.Month.ToString();
						}

						if (i.Day.ToString().Length == 1)
						{
							fullDate += "-0" + i.Day;
						}
						else
						{
							fullDate = fullDate + "-" + i.Day.ToString();
						}

						if (item.horainicio.ToShortTimeString().Length >= 5)
						{
							evento.start = (fullDate + " " + item.horainicio.ToShortTimeString());
						}
						else
						{
							evento.start = (fullDate + " 0" + item.horainicio.ToShortTimeString());
						}

						if (item.hora_fin.ToShortTimeString().Length >= 5)
						{
							evento.end = (fullDate + " " + item.hora_fin.ToShortTimeString());
						}
						else
						{
							evento.end = (fullDate + " 0" + item.hora_fin.ToShortTimeString());
						}

						if (IsClient)
						{
							evento.url = "ReservaInsert.aspx?cdHorario_clase=" + item.cdhorario_clase + "&date=" + start_datetime + "&cdclase=" + item.cdclase + "&id=" + cdgimnasio.ToString();
						}

						if (classCanBeReserved(item.cdclase, evento.start))
						{
							calendario.Add(evento);
						}
					}
				}
			}

			return calendario;
		}

		/// <summary>
		/// Opens the class's booking window at start minus horas_anticipa_reserva minutes and
		/// closes it at start minus horas_anticipa_reserva_Finaliza minutes, both ends included. A
		/// 10:00 start with 120 and 30 gives 08:00 to 09:30. If the first value is smaller than the
		/// second, the window is empty and the result is false.
		/// </summary>
		private bool classCanBeReserved(int idClass, string startTime)
		{
			try
			{
				ClasesBll clasesBll = new ClasesBll();
				gim_clases clase = new gim_clases();

				clase = clasesBll.GetClaseById(idClass);

				// startTime is parsed with the current culture, so it must be a form that culture
				// reads, such as the strings construirEventos builds.
				DateTime dtAnticipa = Convert.ToDateTime(startTime).AddMinutes(-Convert.ToDouble(clase.horas_anticipa_reserva));
				DateTime dtFinaliza = Convert.ToDateTime(startTime).AddMinutes(-Convert.ToDouble(clase.horas_anticipa_reserva_Finaliza));

				if (DateTime.Now >= dtAnticipa)
				{
					if (DateTime.Now <= dtFinaliza)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Applies the same window test as classCanBeReserved, but looks the class up through a
		/// ClasesBll created for the given gym and catches nothing.
		/// </summary>
		private bool classCanBeReservedAPIClass(int idClass, string startTime, int cdgimnasio, string endDatetime)
		{
			ClasesBll clasesBll = new ClasesBll(cdgimnasio);
			gim_clases clase = new gim_clases();

			clase = clasesBll.GetClaseById(idClass);

			DateTime dtAnticipa = Convert.ToDateTime(startTime).AddMinutes(-Convert.ToDouble(clase.horas_anticipa_reserva));
			DateTime dtFinaliza = Convert.ToDateTime(startTime).AddMinutes(-Convert.ToDouble(clase.horas_anticipa_reserva_Finaliza));

			if (DateTime.Now >= dtAnticipa)
			{
				if (DateTime.Now <= dtFinaliza)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Checks only the opening bound, and strictly. It returns true once the current time is
		/// past start minus horas_anticipa_reserva minutes, with no closing limit.
		/// </summary>
		private bool classCanBeReservedAPI(int idClass, string startTime, int cdgimnasio)
		{
			ClasesBll clasesBll = new ClasesBll(cdgimnasio);
			gim_clases clase = new gim_clases();

			clase = clasesBll.GetClaseById(idClass);

			DateTime dtAnticipa = Convert.ToDateTime(startTime).AddMinutes(-Convert.ToDouble(clase.horas_anticipa_reserva));

			if (DateTime.Now > dtAnticipa)
			{
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Builds events over the fechaDesde to fechaHasta range for the gym's current schedules.
		/// With a class id, it keeps only that class's schedules whose start and end times of day
		/// equal those of fechaDesde and fechaHasta, so those two arguments carry both range and
		/// session times.
		/// </summary>
		public List<CalendarEvents> GetCalendarReservaPeriodica(int cdgimnasio, int cdclass, string usuarioId, DateTime fechaDesde, DateTime fechaHasta, int diasGracia, DateTime fechaHastaPlan, Boolean SeleccionaTodas)
		{
			IFormatProvider theCultureInfo = new System.Globalization.CultureInfo("es-ES", true);

			System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("es-ES");
			System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");

			List<vw_HorariosClase> query = GetPlanesVigentes(cdgimnasio);

			if (cdclass != 0)
			{
				query = (from p in query
						 where p.cdclase == cdclass
						 && p.horainicio.TimeOfDay == fechaDesde.TimeOfDay && p.hora_fin.TimeOfDay == fechaHasta.TimeOfDay
						 orderby p.cdclase
						 select p).ToList();
				return llenarCalendarioReservaPeriodica(query, fechaDesde, fechaHasta, diasGracia, fechaHastaPlan, SeleccionaTodas, cdclass, cdgimnasio);
			}
			else
			{
				// With cdclass 0 no row is dropped, and the fill method looks up each row's own
				// class.
				query = (from p in query
						 orderby p.cdclase
						 select p).ToList();
				return llenarCalendarioReservaPeriodica(query, fechaDesde, fechaHasta, diasGracia, fechaHastaPlan, SeleccionaTodas, cdclass, cdgimnasio);
			}
		}
		/// <summary>
		/// Takes several class ids as one string, and the fill method below receives that same
		/// string.
		/// </summary>
		public List<CalendarEvents> GetCalendarReservaPeriodicaFactura(int cdgimnasio, string cdclass, string usuarioId, DateTime fechaDesde, DateTime fechaHasta, int diasGracia, DateTime fechaHastaPlan, Boolean SeleccionaTodas)
		{
			IFormatProvider theCultureInfo = new System.Globalization.CultureInfo("es-ES", true);

			System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("es-ES");
			System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");

			List<vw_HorariosClase> query = GetPlanesVigentes(cdgimnasio);

			// cdclass is a comma-separated list of class ids, and a schedule is kept when its
			// cdclase equals one of the listed ids.
			// Schedules are kept only when their whole fecha_inicio to fecha_fin range lies within
			// fechaDesde to fechaHasta.
			if (cdclass != "")
			{
				vw_HorariosClase v = new vw_HorariosClase(); 
				query = (from p in query
						 where (cdclass.Split(',').Select(s => s.Trim()).Contains(p.cdclase.ToString()) && p.fecha_inicio>=fechaDesde.Date && p.fecha_fin <= fechaHasta.Date)
						 orderby p.cdclase
						 select p).ToList();
				return llenarCalendarioReservaPeriodicaFactura(query, fechaDesde, fechaHasta, diasGracia, fechaHastaPlan, SeleccionaTodas, cdclass, cdgimnasio);
			}
			else
			{
				query = (from p in query
						 orderby p.cdclase
						 select p).ToList();
				return llenarCalendarioReservaPeriodicaFactura(query, fechaDesde, fechaHasta, diasGracia, fechaHastaPlan, SeleccionaTodas, cdclass, cdgimnasio);
			}
		}

		/// <summary>
		/// Walks the id list and, for each id, that class's schedules, giving each event a running
		/// id and the places left. Holidays and the booking window are not checked here.
		/// </summary>
		public List<CalendarEvents> llenarCalendarioReservaPeriodicaFactura(List<vw_HorariosClase> query, DateTime fechaDesde, DateTime fechaHasta, int diasGracia, DateTime fechaHastaPlan, Boolean SeleccionaTodas, string strcdclase, int cdgimnasio)
		{
			List<CalendarEvents> calendario = new List<CalendarEvents>();
			ReservasBll reservasBll = new ReservasBll();
			ClasesBll clasesBll = new ClasesBll(cdgimnasio);
			gim_clases clase = new gim_clases();
			int cupo = 0;
			int ii = 0;
			// Each id in the list is parsed with Convert.ToInt32, so an empty or non-numeric entry
			// throws. Every id is paired only with the schedules of that class, so remaining
			// places are worked out per the schedule's own class.
			string[] cdclases = strcdclase.Split(',');
			if (cdclases.Length > 0)
			{
				// A repeated id processes that class's schedules again, so its events appear twice
				// with different ids.
				for (int p = 0; p < cdclases.Length; p++)
				{
					int cdclass = Convert.ToInt32(cdclases[p].ToString());
					clase = clasesBll.GetClaseById(cdclass);
					foreach (var item in query)
					{
						if (item.cdclase != cdclass) continue;
						List<DateTime> lista = new List<DateTime>();

						if (item.estado.ToString() == "Activo")
						{
							switch (item.dia)
							{
								case "Lunes":
									lista = DiasAñoPeridica(DayOfWeek.Monday, fechaDesde, fechaHasta);
									break;
								case "Martes":
									lista = DiasAñoPeridica(DayOfWeek.Tuesday, fechaDesde, fechaHasta);
									break;
								case "Miércoles":
									lista = DiasAñoPeridica(DayOfWeek.Wednesday, fechaDesde, fechaHasta);
									break;
								case "Jueves":
									lista = DiasAñoPeridica(DayOfWeek.Thursday, fechaDesde, fechaHasta);
									break;
								case "Viernes":
									lista = DiasAñoPeridica(DayOfWeek.Friday, fechaDesde, fechaHasta);
									break;
								case "Sábado":
									lista = DiasAñoPeridica(DayOfWeek.Saturday, fechaDesde, fechaHasta);
									break;
								case "Domingo":
									lista = DiasAñoPeridica(DayOfWeek.Sunday, fechaDesde, fechaHasta);
									break;
							}
						}

						foreach (DateTime f in lista)
						{
							// A date counts from the start of today, whatever the time, up to
							// fechaHastaPlan plus diasGracia days. A diasGracia of 3 admits dates
							// up to three days past the plan end.
							if (f.Date >= DateTime.Now.Date && f <= fechaHastaPlan.AddDays(diasGracia))
							{
								CalendarEvents evento = new CalendarEvents();

								// The title holds the class name, then the start and end times
								// separated by two spaces.
								evento.title = item.nombreclase + " " + item.horainicio.ToShortTimeString() + "  " + item.hora_fin.ToShortTimeString();
								DateTime inicio = Convert.ToDateTime(f.ToShortDateString() + " " + item.horainicio.ToShortTimeString());
								DateTime fin = Convert.ToDateTime(f.ToShortDateString() + " " + item.hora_fin.ToShortTimeString());

								//Validaciones
								string fullDate = "";
								fullDate = f.Year.ToString();
								if (f.Month.ToString().Length == 1)
								{
									fullDate += "-0" + f.Month;
								}
								else
								{
									fullDate = fullDate + "-" + f.Month.ToString();
								}

								if (f.Day.ToString().Length == 1)
								{
									fullDate += "-0" + f.Day;
								}
								else
								{
									fullDate = fullDate + "-" + f.Day.ToString();
								}

								// Here only a length of exactly five is used as is. Any other
								// length, shorter or longer, gets a leading zero.
								if (item.horainicio.ToShortTimeString().Length == 5)
								{
									evento.start = (fullDate + " " + item.horainicio.ToShortTimeString());
								}
								else
								{
									evento.start = (fullDate + " 0" + item.horainicio.ToShortTimeString());
								}

								if (item.hora_fin.ToShortTimeString().Length == 5)
								{
									evento.end = (fullDate + " " + item.hora_fin.ToShortTimeString());
								}
								else
								{
									evento.end = (fullDate + " 0" + item.hora_fin.ToShortTimeString());
								}
								// ii runs from 0 across all ids and schedules, and each event is
								// added right after, so every id equals the event's position in
								// the returned list.
								evento.id = ii;
								ii++;
								cupo = 0;
								// Places left are cupo_maximo minus the count reservasDeClase
								// gives for this gym, class and start. Nothing clamps the
								// difference, so a full session shows 0, and it drops below 0 if
								// the count exceeds the maximum.
								cupo = reservasBll.reservasDeClase(cdgimnasio, cdclass, Convert.ToDateTime(evento.start));
								evento.cupo = clase.cupo_maximo - cupo;

								calendario.Add(evento);
							}
						}
					}
				}
			}

			return calendario;
		}

		/// <summary>
		/// Single-class counterpart of the method above, building the same kind of events in one
		/// pass over the rows.
		/// </summary>
		public List<CalendarEvents> llenarCalendarioReservaPeriodica(List<vw_HorariosClase> query, DateTime fechaDesde, DateTime fechaHasta, int diasGracia, DateTime fechaHastaPlan, Boolean SeleccionaTodas, int cdclase, int cdgimnasio)
		{
			List<CalendarEvents> calendario = new List<CalendarEvents>();
			ReservasBll reservasBll = new ReservasBll();
			ClasesBll clasesBll = new ClasesBll();
			gim_clases clase = new gim_clases();
			int cupo = 0;
			int ii = 0;
			// The class is loaded once from the cdclase argument, so cupo_maximo and the
			// reservation count come from that class for every schedule. When cdclase is 0, each
			// schedule uses the figures of its own class.
			if (cdclase != 0) clase = clasesBll.GetClaseById(cdclase);

			foreach (var item in query)
			{
				// With cdclase 0 the class is fetched again for every row, one lookup per
				// schedule.
				if (cdclase == 0) clase = clasesBll.GetClaseById(item.cdclase);
				List<DateTime> lista = new List<DateTime>();

				if (item.estado.ToString() == "Activo")
				{
					switch (item.dia)
					{
						case "Lunes":
							lista = DiasAñoPeridica(DayOfWeek.Monday, fechaDesde, fechaHasta);
							break;
						case "Martes":
							lista = DiasAñoPeridica(DayOfWeek.Tuesday, fechaDesde, fechaHasta);
							break;
						case "Miércoles":
							lista = DiasAñoPeridica(DayOfWeek.Wednesday, fechaDesde, fechaHasta);
							break;
						case "Jueves":
							lista = DiasAñoPeridica(DayOfWeek.Thursday, fechaDesde, fechaHasta);
							break;
						case "Viernes":
							lista = DiasAñoPeridica(DayOfWeek.Friday, fechaDesde, fechaHasta);
							break;
						case "Sábado":
							lista = DiasAñoPeridica(DayOfWeek.Saturday, fechaDesde, fechaHasta);
							break;
						case "Domingo":
							lista = DiasAñoPeridica(DayOfWeek.Sunday, fechaDesde, fechaHasta);
							break;
					}
				}

				foreach (DateTime i in lista)
				{
					// Uses the same date window as the multi-class fill, from the start of today
					// to fechaHastaPlan plus diasGracia days.
					if (i.Date >= DateTime.Now.Date && i <= fechaHastaPlan.AddDays(diasGracia))
					{
						CalendarEvents evento = new CalendarEvents();

						evento.title = item.nombreclase + " " + item.horainicio.ToShortTimeString() + "  " + item.hora_fin.ToShortTimeString();
						DateTime inicio = Convert.ToDateTime(i.ToShortDateString() + " " + item.horainicio.ToShortTimeString());
						DateTime fin = Convert.ToDateTime(i.ToShortDateString() + " " + item.hora_fin.ToShortTimeString());

						//Validaciones
						string fullDate = "";
						fullDate = i.Year.ToString();
						if (i.Month.ToString().Length == 1)
						{
							fullDate += "-0" + i.Month;
						}
						else
						{
							fullDate = fullDate + "-" + i.Month.ToString();
						}

						if (i.Day.ToString().Length == 1)
						{
							fullDate += "-0" + i.Day;
						}
						else
						{
							fullDate = fullDate + "-" + i.Day.ToString();
						}

						if (item.horainicio.ToShortTimeString().Length == 5)
						{
							evento.start = (fullDate + " " + item.horainicio.ToShortTimeString());
						}
						else
						{
							evento.start = (fullDate + " 0" + item.horainicio.ToShortTimeString());
						}

						if (item.hora_fin.ToShortTimeString().Length == 5)
						{
							evento.end = (fullDate + " " + item.hora_fin.ToShortTimeString());
						}
						else
						{
							evento.end = (fullDate + " 0" + item.hora_fin.ToShortTimeString());
						}
						evento.id = ii;
						ii++;
						cupo = 0;
						// The count uses the row's own cdclase. When GetCalendarReservaPeriodica
						// passes a nonzero class, every row already has that class, so count and
						// maximum refer to the same class.
						cupo = reservasBll.reservasDeClase(cdgimnasio, item.cdclase, Convert.ToDateTime(evento.start));
						evento.cupo = clase.cupo_maximo - cupo;

						calendario.Add(evento);
					}
				}
			}

			return calendario;
		}
	}
}
