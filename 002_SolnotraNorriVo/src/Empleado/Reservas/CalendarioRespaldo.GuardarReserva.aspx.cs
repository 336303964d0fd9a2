/*
 * Checks and stores a class reservation for one client of a gym, using the first element of a
 * dynamic JSON payload. GuardarReserva reads that element into trimmed strings, or DBNull.Value
 * for blanks. It then loads the gym's configuration and, when per-person limits are switched on,
 * counts the client's existing reservations for the booked day and its Monday–Sunday week through
 * ReservasBll. After that it inserts the reservation, reads it back with its branch, sends a
 * confirmation through EnvioCorreoReserva and fills an Anwser from the receipt view. A limit that
 * has been reached is thrown as an exception rather than returned in the answer.
 */
namespace Solnotra.NorriVo.Empleado.Reservas
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    /// <summary>
    /// This is a code behind class
    /// </summary>
    public partial class CalendarioRespaldo : System.Web.UI.Page
    {

    
        public Anwser GuardarReserva(int cdgimnasio, dynamic Jsondato, string ideusu)
        {
            Anwser respuesta = new Anwser();

            // Every field follows the same pattern: the text is trimmed and kept as a string, or
            // replaced by DBNull.Value when blank, so it can be handed to the data layer as a
            // database null.
            dynamic cedula = Jsondato[0].getCedula.Value.ToString().Trim() != string.Empty ? Jsondato[0].getCedula.Value.ToString().Trim() : DBNull.Value;
            dynamic cdHorarioClase = Jsondato[0].getcdhorario_clase.Value.ToString().Trim() != string.Empty ? Jsondato[0].getcdhorario_clase.Value.ToString().Trim() : DBNull.Value;
            dynamic fecha = Jsondato[0].getFecha.Value.ToString().Trim() != string.Empty ? Jsondato[0].getFecha.Value.ToString().Trim() : DBNull.Value;
            dynamic clase = Jsondato[0].getClase.Value.ToString().Trim() != string.Empty ? Jsondato[0].getClase.Value.ToString().Trim() : DBNull.Value;
            dynamic intensidad = Jsondato[0].getIntensidad.Value.ToString().Trim() != string.Empty ? Jsondato[0].getIntensidad.Value.ToString().Trim() : DBNull.Value;
            dynamic ubicacion = Jsondato[0].getUbicacion.Value.ToString().Trim() != string.Empty ? Jsondato[0].getUbicacion.Value.ToString().Trim() : DBNull.Value;
            dynamic horaInicio = Jsondato[0].getHorai.Value.ToString().Trim() != string.Empty ? Jsondato[0].getHorai.Value.ToString().Trim() : DBNull.Value;
            dynamic horaFin = Jsondato[0].getHoraf.Value.ToString().Trim() != string.Empty ? Jsondato[0].getHoraf.Value.ToString().Trim() : DBNull.Value;

            dynamic profesor = Jsondato[0].getProfesor.Value.ToString().Trim() != string.Empty ? Jsondato[0].getProfesor.Value.ToString().Trim() : DBNull.Value;
            dynamic planActual = Jsondato[0].getPlanActua.Value.ToString().Trim() != string.Empty ? Jsondato[0].getPlanActua.Value.ToString().Trim() : DBNull.Value;
          
            dynamic especial = Jsondato[0].getEspecial.Value.ToString().Trim() != string.Empty ? Jsondato[0].getEspecial.Value.ToString().Trim() : DBNull.Value;
            dynamic dataType = Jsondato[0].getDataType.Value.ToString().Trim() != string.Empty ? Jsondato[0].getDataType.Value.ToString().Trim() : DBNull.Value;
         
            global::NorriVo.Core.DAL.tblConfiguracion configuracion = new global::NorriVo.Core.DAL.tblConfiguracion();
            global::NorriVo.Core.BLL.ConfiguracionBll configuracionBll = new global::NorriVo.Core.BLL.ConfiguracionBll(cdgimnasio);
            global::NorriVo.Core.BLL.ReservasBll reservasBll = new global::NorriVo.Core.BLL.ReservasBll(cdgimnasio);
            bool limiteReservaPersona = false;
            bool crearReserva = true;
            int limiteReservaPersonaDia = 0;
            int limiteReservaPersonaSemana = 0;

            // With no configuration row, all three values keep their defaults, so the limit checks
            // below are skipped.
            configuracion = configuracionBll.GetConfiguration(cdgimnasio);

            if (configuracion != null)
            {
                limiteReservaPersona = configuracion.bitLimiteReservaPersona.HasValue ? configuracion.bitLimiteReservaPersona.Value : false;
                // A missing daily or weekly limit becomes 0, and with the <= tests below a limit
                // of 0 refuses every reservation while bitLimiteReservaPersona is true.
                limiteReservaPersonaDia = configuracion.LimiteReservaPersonaDia == null ? 0 : configuracion.LimiteReservaPersonaDia.Value;
                limiteReservaPersonaSemana = configuracion.LimiteReservaPersonaSemana == null ? 0 : configuracion.LimiteReservaPersonaSemana.Value;
            }

            if (limiteReservaPersona)
            {
                List<global::NorriVo.Core.DAL.gim_reservas> listaReservasSemanalDia = new List<global::NorriVo.Core.DAL.gim_reservas>();
                // Called with 1 and the booked date as both bounds, so only that day's
                // reservations are counted; with a daily limit of 2 and 2 reservations found, 2 <=
                // 2 holds and the request is refused.
                listaReservasSemanalDia = reservasBll.GetListaReservasClienteDiaSemana(cdgimnasio, cedula, 1, Convert.ToDateTime(fecha), Convert.ToDateTime(fecha));

                if (limiteReservaPersonaDia <= listaReservasSemanalDia.Count)
                {
                    // Thrown before anything is inserted, so a refused request leaves no
                    // reservation behind.
                    throw new Exception("No es posible realizar la reserva pues se ha superado el límite de reservas diarias.");
                }

                List<global::NorriVo.Core.DAL.gim_reservas> listaReservasSemanal = new List<global::NorriVo.Core.DAL.gim_reservas>();

                DateTime tmpFechaTurno = Convert.ToDateTime(fecha);
                int dia = (int)tmpFechaTurno.DayOfWeek;
                string narrativaDia = tmpFechaTurno.ToString("dddd", new System.Globalization.CultureInfo("es-ES"));

                if (dia == 1)
                {
                    tmpFechaTurno = tmpFechaTurno.AddDays(6);
                }
                else if (dia == 2)
                {
                    tmpFechaTurno = tmpFechaTurno.AddDays(5);
                }
                else if (dia == 3)
                {
                    tmpFechaTurno = tmpFechaTurno.AddDays(4);
                }
                else if (dia == 4)
                {
                    tmpFechaTurno = tmpFechaTurno.AddDays(3);
                }
                else if (dia == 5)
                {
                    tmpFechaTurno = tmpFechaTurno.AddDays(2);
                }
                else if (dia == 6)
                {
                    tmpFechaTurno = tmpFechaTurno.AddDays(1);
                }
                else if (dia == 7 || dia == 0)
                {
                    tmpFechaTurno = Convert.ToDateTime(fecha);
                }

                DateTime fechaReserva = Convert.ToDateTime(fecha);
                DateTime fechaTemporal = new DateTime();
                // Sunday is mapped from 0 to 7 so the week runs Monday to Sunday; a Wednesday (3)
                // gives AddDays(-2), landing on Monday, and a Sunday gives AddDays(-6), landing on
                // the Monday before it.
                Double diferencia = Convert.ToDouble(fechaReserva.DayOfWeek) == 0 ? 7 : Convert.ToDouble(fechaReserva.DayOfWeek);
                fechaTemporal = fechaReserva.AddDays(1 - diferencia);

                DateTime FechaInicio = fechaTemporal.Date;

                // Date strips any time part, so the range covers whole days from Monday through
                // the following Sunday.
                DateTime FechaFin = FechaInicio.AddDays(6).Date;

                // Same lookup with 2 and the Monday–Sunday range; the weekly limit uses the same
                // <= rule, so reaching the limit exactly already blocks a new reservation.
                listaReservasSemanal = reservasBll.GetListaReservasClienteDiaSemana(cdgimnasio, cedula, 2, FechaInicio, FechaFin);

                if (limiteReservaPersonaSemana <= listaReservasSemanal.Count)
                {
                    throw new Exception("No es posible realizar la reserva pues se ha superado el límite de reservas semanales.");
                }
            }

            if (crearReserva)
            {
                global::NorriVo.Core.DAL.gim_reservas Reserva = new global::NorriVo.Core.DAL.gim_reservas();

                // The date is passed as a short date string in the current culture, and especial
                // must be boolean text such as "true" or "false" (any case), otherwise
                // Convert.ToBoolean throws before the insert runs.
                String idReserva = reservasBll.insertarReservaV4(cedula, cdgimnasio.ToString(), cdHorarioClase.ToString(), Convert.ToDateTime(fecha).ToShortDateString(), intensidad, ubicacion, planActual, Convert.ToBoolean(especial), dataType);

                // Convert.ToInt32 turns the returned id into an integer to load the stored row;
                // its cdsucursal selects the branch whose name goes into the confirmation email.
                Reserva = reservasBll.GetById(Convert.ToInt32(idReserva));

                global::NorriVo.Core.BLL.SucursalesBll suc = new global::NorriVo.Core.BLL.SucursalesBll(cdgimnasio);

                global::NorriVo.Core.DAL.gim_sucursales itemSuc = suc.GetBranchById((int)Reserva.cdsucursal, cdgimnasio);

                if (idReserva.ToString().Trim() != string.Empty)
                {
                    // The email is sent before the answer is filled, so an exception here
                    // propagates while the reservation already exists in storage.
                    this.EnvioCorreoReserva(cedula, cdgimnasio, Reserva, clase, Convert.ToDateTime(fecha), horaInicio, horaFin, profesor, itemSuc.suc_strNombre);
                    respuesta.Respuesta = true;
                    respuesta.NumeroReserva = idReserva;


                    global::NorriVo.Core.DAL.vw_DatosRecibo Recibo = new global::NorriVo.Core.DAL.vw_DatosRecibo();
                    Recibo = reservasBll.GetDatosRecibo(Convert.ToInt32(idReserva));
                    // Without receipt data, the answer still reports success and the reservation
                    // number, with the detail fields left unset.
                    if (Recibo != null)
                    {
                        respuesta.Clase = Recibo.nombre;
                        respuesta.Nombre = Recibo.cli_nombres + " " + Recibo.cli_primer_apellido + " " + Recibo.cli_segundo_apellido;
                        // Hour, minute and second are joined without padding, so a class at
                        // 07:05:00 on 3 March 2024 appears as "03/03/2024 7:5:0".
                        respuesta.FechaInicio = Recibo.fecha_clase.ToString("dd/MM/yyyy") + " " + Recibo.hora.Hour + ":" + Recibo.hora.Minute + ":" + Recibo.hora.Second;
                        respuesta.FechaFinalizacion = Recibo.fecha_clase.ToString("dd/MM/yyyy") + " " + Recibo.hora_fin.Hour + ":" + Recibo.hora_fin.Minute + ":" + Recibo.hora_fin.Second;
                        respuesta.profesor = Recibo.profesor;
                        respuesta.DiasDisponibles = Recibo.dias_disponibles_plan.ToString();
                        respuesta.FechaMaximaCancelacion = Recibo.fecha_maxima_cancelacion.ToString();
                        respuesta.Intensidad = Recibo.intensidad;
                        respuesta.Plan = Recibo.descripcion_plan;
                        respuesta.TipoPlan = Recibo.tipo_plan;
                        respuesta.Vigencia = Recibo.fecha_vigencia_plan.ToString();
                        respuesta.PuntosUtilizados = Recibo.megas_utilizadas.ToString();
                        // Points left are the points held at booking time minus the points used,
                        // so 20 and 3 give "17"; both values go through int.Parse, so text that is
                        // not a number throws.
                        respuesta.PuntosDisponibles = Convert.ToString(int.Parse(Recibo.megas_vigentes_al_reservar.ToString()) - int.Parse(Recibo.megas_utilizadas.ToString()));

                        // Null intensity and location are replaced with "0" and "Sin asignar", so
                        // callers of the answer always receive text for these two fields when
                        // receipt data exists.
                        if (respuesta.Intensidad == null)
                        {
                            respuesta.Intensidad = "0";
                        }
                        if (Recibo.ubi_reserva == null)
                        {
                            respuesta.Ubicacion = "Sin asignar";
                        }
                        else
                        {
                            respuesta.Ubicacion = Recibo.ubi_reserva.ToString();
                        }

                    }

                    return respuesta;
                }
                else
                {
                    respuesta.Respuesta = false;
                    return respuesta;
                }

            }
            else
            {
                respuesta.Respuesta = false;
                return respuesta;
            }
        }
    }
}
