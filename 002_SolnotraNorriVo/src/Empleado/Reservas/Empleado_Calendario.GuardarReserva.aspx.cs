/*
 * Books a gym class for a client from the employee calendar page. GuardarReserva reads the first
 * object of a JSON payload and turns blank fields into DBNull. When the gym's configuration
 * enables per-person limits, it rejects the booking if the client's daily or Monday-to-Sunday
 * weekly reservation count already meets the limit. Otherwise it inserts the reservation through
 * ReservasBll, reloads it by its returned id to find its branch, and sends a confirmation email.
 * It then fills an Anwser with receipt data from GetDatosRecibo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Calendario : System.Web.UI.Page
    {

        #region methods

        public Anwser GuardarReserva(int cdgimnasio, dynamic Jsondato, string ideusu)
        {
            Anwser ans = new Anwser();

            // Every field comes from Jsondato[0] and is trimmed; an empty or whitespace-only value
            // becomes DBNull.Value, so the later calls receive either a non-empty string or
            // DBNull.
            dynamic getCedula = Jsondato[0].getCedula.Value.ToString().Trim() != string.Empty ? Jsondato[0].getCedula.Value.ToString().Trim() : DBNull.Value;
            dynamic class_type = Jsondato[0].getcdhorario_clase.Value.ToString().Trim() != string.Empty ? Jsondato[0].getcdhorario_clase.Value.ToString().Trim() : DBNull.Value;
            dynamic date_activity = Jsondato[0].getFecha.Value.ToString().Trim() != string.Empty ? Jsondato[0].getFecha.Value.ToString().Trim() : DBNull.Value;
            dynamic class_name = Jsondato[0].getClase.Value.ToString().Trim() != string.Empty ? Jsondato[0].getClase.Value.ToString().Trim() : DBNull.Value;
            dynamic intensity_activity = Jsondato[0].getIntensidad.Value.ToString().Trim() != string.Empty ? Jsondato[0].getIntensidad.Value.ToString().Trim() : DBNull.Value;
            dynamic location_activity = Jsondato[0].getUbicacion.Value.ToString().Trim() != string.Empty ? Jsondato[0].getUbicacion.Value.ToString().Trim() : DBNull.Value;
            dynamic start_time_activity = Jsondato[0].getHorai.Value.ToString().Trim() != string.Empty ? Jsondato[0].getHorai.Value.ToString().Trim() : DBNull.Value;
            dynamic time_activity = Jsondato[0].getHoraf.Value.ToString().Trim() != string.Empty ? Jsondato[0].getHoraf.Value.ToString().Trim() : DBNull.Value;
            dynamic teacher = Jsondato[0].getProfesor.Value.ToString().Trim() != string.Empty ? Jsondato[0].getProfesor.Value.ToString().Trim() : DBNull.Value;
            dynamic plan = Jsondato[0].getPlanActua.Value.ToString().Trim() != string.Empty ? Jsondato[0].getPlanActua.Value.ToString().Trim() : DBNull.Value;
            dynamic preferential_activity = Jsondato[0].getEspecial.Value.ToString().Trim() != string.Empty ? Jsondato[0].getEspecial.Value.ToString().Trim() : DBNull.Value;
            dynamic waiting = Jsondato[0].getDataType.Value.ToString().Trim() != string.Empty ? Jsondato[0].getDataType.Value.ToString().Trim() : DBNull.Value;

            global::NorriVo.Core.DAL.tblConfiguracion gimResult = new global::NorriVo.Core.DAL.tblConfiguracion();

            global::NorriVo.Core.BLL.ConfiguracionBll gcnfbll = new ConfiguracionBll(cdgimnasio);
            global::NorriVo.Core.BLL.ReservasBll rbll = new ReservasBll(cdgimnasio);

            bool blnLimitarReserva = false;
            bool blnLimiteValido = true;
            int intLimiteDiario = 0;
            int intLimiteSemanal = 0;

            // If the gym has no configuration row, gimResult is null and the limit check below is
            // skipped entirely.
            gimResult = gcnfbll.GetConfiguration(cdgimnasio);

            if (gimResult != null)
            {
                // A missing flag counts as "no limit", and missing daily or weekly limits count as
                // 0.
                blnLimitarReserva = (gimResult.bitLimiteReservaPersona.HasValue ? gimResult.bitLimiteReservaPersona.Value : false);
                intLimiteDiario = (!gimResult.LimiteReservaPersonaDia.HasValue ? 0 : gimResult.LimiteReservaPersonaDia.Value);
                intLimiteSemanal = (!gimResult.LimiteReservaPersonaSemana.HasValue ? 0 : gimResult.LimiteReservaPersonaSemana.Value);
            }

            if (blnLimitarReserva)
            {
                List<gim_reservas> lstReservasDiarias = new List<gim_reservas>();
                // Queries with mode argument 1 and the activity date as both range bounds, giving
                // the client's reservations on that single day.
                lstReservasDiarias = rbll.GetListaReservasClienteDiaSemana(cdgimnasio, getCedula, 1, Convert.ToDateTime(date_activity), Convert.ToDateTime(date_activity));

                // The booking proceeds only while the limit is strictly greater than the existing
                // count. For example, with limit 2 and 2 reservations it throws. When limiting is
                // on and a limit is 0 or unset, every booking is rejected.
                if (!(intLimiteDiario > lstReservasDiarias.Count))
                {
                    throw new Exception("No es posible realizar la reserva pues se ha superado el límite de reservas diarias.");
                }

                List<gim_reservas> lstReservasSemanales = new List<gim_reservas>();
                DateTime dtStartOfWeek = DateTime.MinValue;
                DateTime dtEndOfWeek;

                var dt = Convert.ToDateTime(date_activity);

                // Reservas de la semana

                DateTime dtInputDate = dt;
                DateTime dtIni = DateTime.MinValue;

                // DayOfWeek numbers Sunday as 0, so it is remapped to 7 to make the week run
                // Monday (1) to Sunday (7).
                var dayFirst = Convert.ToDouble(dtInputDate.DayOfWeek) == 0 ? 7 : Convert.ToDouble(dtInputDate.DayOfWeek);

                // Steps back to that week's Monday. A Wednesday (3) moves back 2 days; a Sunday
                // (7) moves back 6 days.
                dtIni = dtInputDate.AddDays(1 - dayFirst);

                dtStartOfWeek = dtIni.Date;
                // The week ends on the Sunday six days after the start; .Date drops any time part
                // so the range covers whole days.
                dtEndOfWeek = dtStartOfWeek.AddDays(6).Date;

                // Mode argument 2 with the Monday–Sunday bounds returns the client's reservations
                // for the whole week, compared below against the weekly limit with the same strict
                // rule.
                lstReservasSemanales = rbll.GetListaReservasClienteDiaSemana(cdgimnasio, getCedula, 2, dtStartOfWeek, dtEndOfWeek);

                if (!(intLimiteSemanal > lstReservasSemanales.Count))
                {
                    throw new Exception("No es posible realizar la reserva pues se ha superado el límite de reservas semanales.");
                }
            }


            if (blnLimiteValido)
            {
                gim_reservas reservaByID = new gim_reservas();
                // The date is sent as a short date string in the current culture, and the
                // preferential value is converted to bool. The returned string is the new
                // reservation's id.
                string reservaId = rbll.insertarReservaV4(getCedula, cdgimnasio.ToString(), class_type.ToString(), Convert.ToDateTime(date_activity).ToShortDateString(), intensity_activity, location_activity, plan, Convert.ToBoolean(preferential_activity), waiting);

                // Reloading the stored row provides cdsucursal, which is used to look up the
                // branch whose name goes into the confirmation email.
                reservaByID = rbll.GetById(Convert.ToInt32(reservaId));

                SucursalesBll sbll = new SucursalesBll(cdgimnasio);
                global::NorriVo.Core.DAL.gim_sucursales gimSucursales = sbll.GetBranchById(reservaByID.cdsucursal.Value, cdgimnasio);

                if (reservaId.ToString().Trim() != string.Empty)
                {

                    // The email is sent before the answer is filled, so a failure here surfaces as
                    // an exception instead of a response.
                    EnvioCorreoReserva(getCedula, cdgimnasio, reservaByID,
                        class_name, Convert.ToDateTime(date_activity),
                        start_time_activity, time_activity, teacher, gimSucursales.suc_strNombre);

                    ans.Respuesta = true;
                    ans.NumeroReserva = reservaId;

                    vw_DatosRecibo vwRecibo = new vw_DatosRecibo();
                    vwRecibo = rbll.GetDatosRecibo(Convert.ToInt32(reservaId));
                    // If no receipt view row exists, the answer carries only Respuesta and
                    // NumeroReserva.
                    if ((vwRecibo != null))
                    {
                        ans.Clase = vwRecibo.nombre;
                        ans.Nombre = vwRecibo.cli_nombres + " " + vwRecibo.cli_primer_apellido + " " + vwRecibo.cli_segundo_apellido;
                        // Time parts are concatenated without zero padding, so a start of 07:05:00
                        // becomes "7:5:0" after the dd/MM/yyyy date.
                        ans.FechaInicio = "" + vwRecibo.fecha_clase.ToString("dd/MM/yyyy") + " " + vwRecibo.hora.Hour + ":" + vwRecibo.hora.Minute + ":" + vwRecibo.hora.Second;
                        ans.FechaFinalizacion = "" + vwRecibo.fecha_clase.ToString("dd/MM/yyyy") + " " + vwRecibo.hora_fin.Hour + ":" + vwRecibo.hora_fin.Minute + ":" + vwRecibo.hora_fin.Second;
                        ans.profesor = vwRecibo.profesor;
                        ans.DiasDisponibles = vwRecibo.dias_disponibles_plan.ToString();
                        ans.FechaMaximaCancelacion = vwRecibo.fecha_maxima_cancelacion.ToString();
                        ans.Intensidad = vwRecibo.intensidad;
                        ans.Plan = vwRecibo.descripcion_plan;
                        ans.TipoPlan = vwRecibo.tipo_plan;
                        ans.Vigencia = vwRecibo.fecha_vigencia_plan.ToString();
                        ans.PuntosUtilizados = vwRecibo.megas_utilizadas.ToString();
                        // Available points are the points held at booking time minus the points
                        // used. For example, 10 held and 3 used gives "7".
                        ans.PuntosDisponibles = Convert.ToString((int.Parse(vwRecibo.megas_vigentes_al_reservar.ToString()) - int.Parse(vwRecibo.megas_utilizadas.ToString())));
                        // A null intensity is reported as "0".
                        if (ans.Intensidad == null)
                        {
                            ans.Intensidad = "0";
                        }

                        // A reservation with no location is reported as "Sin asignar".
                        if ((vwRecibo.ubi_reserva == null))
                        {
                            ans.Ubicacion = "Sin asignar";
                        }
                        else
                        {
                            ans.Ubicacion = vwRecibo.ubi_reserva.ToString();
                        }
                    }

                    return ans;
                }
                else
                {
                    // This branch returns Respuesta false when the insert produced an empty id
                    // string.
                    ans.Respuesta = false;
                    return ans;
                }
            }
            else
            {
                ans.Respuesta = false;
                return ans;
            }
        }
        #endregion
    }
}
