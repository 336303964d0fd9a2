/*
 * An ASP.NET page web method that takes a JSON array describing a reservation from the employee
 * calendar. It returns the result of validarIngresoClase for the session's gym and, when a class
 * code is present, whether the reserve button should show now. The method reads the employee
 * session and deserializes the payload. It then calls validarIngresoClase on a new page instance.
 * When a class code is present, it loads the class and its schedule, builds a reservation window
 * before the class start and compares the current time with it.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Calendario : System.Web.UI.Page
    {
        [WebMethod]
        public static eValidarIngresoyHabilitacionBotonReserva ValidarIngresoyHabilitacionBotonReserva(string dato)
        {
            ObjSession objsessionempleado = new ObjSession();
            Empleado_Calendario ws = new Empleado_Calendario();
            objsessionempleado = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objsessionempleado == null)
            {
                // With no employee session, it throws with the message "DeadSession" and builds no
                // result.
                throw new Exception("DeadSession");
            }

            dynamic dtwsListPersonaReserva = JsonConvert.DeserializeObject(dato);


            eValidarIngresoyHabilitacionBotonReserva ret = new eValidarIngresoyHabilitacionBotonReserva()
            {
                bitIngreso = ws.validarIngresoClase(objsessionempleado.cdgimnasio, dtwsListPersonaReserva)
            };

            // Only the first array element is read. A class code of "-1" becomes DBNull and skips
            // the window calculation below. Empty date or schedule values also become DBNull, but
            // they are still converted inside the block.
            var cdclase = dtwsListPersonaReserva[0].getcdclase.Value.ToString().Trim() != "-1"
                ? dtwsListPersonaReserva[0].getcdclase.Value.ToString().Trim()
                : System.DBNull.Value;

            var fechaHora = dtwsListPersonaReserva[0].getFechaHora.Value.ToString().Trim() != string.Empty
                ? dtwsListPersonaReserva[0].getFechaHora.Value.ToString().Trim()
                : System.DBNull.Value;

            var cdhorario_clase = dtwsListPersonaReserva[0].getcdhorario_clase.Value.ToString().Trim() != string.Empty
                ? dtwsListPersonaReserva[0].getcdhorario_clase.Value.ToString().Trim()
                : System.DBNull.Value;

            #region obtengo fecha y hora de la reserva

            if (!(cdclase is System.DBNull) && cdclase != null && cdclase != "")
            {

                gim_clases dt_clase = new global::NorriVo.Core.BLL.ClasesBll(objsessionempleado.cdgimnasio).GetClaseById(Convert.ToInt32(cdclase));

                gim_horarios_clase dt_horario = new global::NorriVo.Core.BLL.HorariosClaseBll().GetById(
                     Convert.ToInt32(cdhorario_clase));

                DateTime fechaini = Convert.ToDateTime(fechaHora);


                DateTime Fecha_ItemFechaHasta = DateTime.Now;
                DateTime Fecha_ItemFechaInicioReservarClase =
                    fechaini.AddMinutes(-Convert.ToInt32(dt_clase.horas_anticipa_reserva));


                DateTime Fecha_ItemFechaFinalizarReservarClase =
                    fechaini.AddMinutes(-Convert.ToInt32(dt_clase.tiempo_maximo_reserva));


                // The window opens horas_anticipa_reserva minutes before the class date joined
                // with the schedule's time of day, not the time in fechaHora. For a class at 18:00
                // with a value of 120, it opens at 16:00.
                DateTime fechaCal = Convert.ToDateTime(
                    Convert.ToDateTime(fechaHora).ToShortDateString() + " "
                    + dt_horario.hora.TimeOfDay
                    ).AddMinutes(-Convert.ToInt32(dt_clase.horas_anticipa_reserva));


                // The window closes horas_anticipa_reserva_Finaliza minutes before that same
                // start. With 30, it closes at 17:30, so the button shows from 16:00 to 17:30.
                DateTime fechaCalFinal = Convert.ToDateTime(
                   Convert.ToDateTime(fechaHora).ToShortDateString() + " "
                   + dt_horario.hora.TimeOfDay
                   ).AddMinutes(-Convert.ToInt32(dt_clase.horas_anticipa_reserva_Finaliza));

               
                bool bitMostrarBoton = false;
   

                // Both bounds are inclusive, and DateTime.Now is the server's local clock.
                if (Fecha_ItemFechaHasta >= fechaCal)
                {
                    if (Fecha_ItemFechaHasta <= fechaCalFinal)
                    {
                        bitMostrarBoton = true;
                    }
                    else
                    {
                        bitMostrarBoton = false;
                    }
                }
                else
                {
                    bitMostrarBoton = false;
                }

                // Without a class code, these fields keep their default values.
                ret.bitMostrarBoton = bitMostrarBoton;
                ret.fechaHoraclaseReservaDesde=fechaCal.ToString("yyyy-MM-dd HH:mm");
               ret.fechaHoraclaseReservaHasta = fechaCalFinal.ToString("yyyy-MM-dd HH:mm");
            }
            #endregion

            return ret;
        }
    }
}
