/*
 * Decides, for a page script call, whether an employee may enter a class and whether the reserve
 * button should show. It needs the "Empleado" session, parses the JSON argument, and reads only
 * the first element's class code, date-time and schedule code. Entry validity comes from the
 * calendar helper. The button window comes from the class's minute offsets, applied to the
 * schedule's time of day on the requested date, and both window edges are returned as "yyyy-MM-dd
 * HH:mm" text.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web.UI;
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Web.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class CalendarioRespaldo : System.Web.UI.Page
    {
        [WebMethod]
        public static eValidarIngresoyHabilitacionBotonReserva ValidarIngresoyHabilitacionBotonReserva(string dato)
        {
            global::NorriVo.Core.Session.ObjSession sesionempleado = new global::NorriVo.Core.Session.ObjSession();

            Empleado_Calendario _emp = new Empleado_Calendario();

            sesionempleado = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];

            // A missing session ends the call with an exception whose message is "DeadSession", so
            // no result object is built.
            if (sesionempleado == null)
                throw new Exception("DeadSession");

            // The argument is read as a JSON array, and only index 0 is used below.
            dynamic _dato = JsonConvert.DeserializeObject(dato);

            eValidarIngresoyHabilitacionBotonReserva objret = new eValidarIngresoyHabilitacionBotonReserva();

            objret.bitIngreso = _emp.validarIngresoClase(sesionempleado.cdgimnasio, _dato);

            // A class code of "-1", or empty date or schedule text, becomes DBNull. A DBNull class
            // code skips the window calculation, so only bitIngreso is filled.
            var _cdclase = (_dato[0].getcdclase.Value.ToString().Trim() != "-1") ? _dato[0].getcdclase.Value.ToString().Trim() : System.DBNull.Value;

            var _fechahora = (_dato[0].getFechaHora.Value.ToString().Trim() != string.Empty) ? _dato[0].getFechaHora.Value.ToString().Trim() : System.DBNull.Value;

            var _cdhorarioclase = (_dato[0].getcdhorario_clase.Value.ToString().Trim() != string.Empty) ? _dato[0].getcdhorario_clase.Value.ToString().Trim() : System.DBNull.Value;

            if (_cdclase != null && !(_cdclase is System.DBNull) && _cdclase != "")
            {

                ClasesBll _clases = new ClasesBll(sesionempleado.cdgimnasio);

                gim_clases _clase = _clases.GetClaseById(Convert.ToInt32(_cdclase));

                HorariosClaseBll _horariosClaseBll = new HorariosClaseBll();
                gim_horarios_clase _horario = new gim_horarios_clase();

                // Only the time of day of the schedule's hora is used later, and the date part
                // comes from the requested date.
                _horario = _horariosClaseBll.GetById(Convert.ToInt32(_cdhorarioclase));

                DateTime _FechaHorarioClase = Convert.ToDateTime(_fechahora);
                
                DateTime _FechaActual = System.DateTime.Now;
                DateTime _Eliminarregla_horasanticipacionclase = _FechaHorarioClase.AddMinutes(-Convert.ToInt32(_clase.horas_anticipa_reserva));
                DateTime _FechaHoraClaseLimiteReserva = _FechaHorarioClase.AddMinutes(-Convert.ToInt32(_clase.tiempo_maximo_reserva));

                // The window opens at the requested date plus the schedule time, minus
                // horas_anticipa_reserva taken as minutes. Example: a schedule at 18:00 with a
                // value of 120 opens the window at 16:00.
                DateTime _FechaHoraHorarioClaseDesde = Convert.ToDateTime(Convert.ToDateTime(_fechahora).ToShortDateString() + " " + _horario.hora.TimeOfDay).AddMinutes(-Convert.ToInt32(_clase.horas_anticipa_reserva));

                
                // The window closes by subtracting horas_anticipa_reserva_Finaliza instead. With a
                // value of 30, the example above closes at 17:30.
                DateTime _FechaHoraHorarioClaseHasta = Convert.ToDateTime(Convert.ToDateTime(_fechahora).ToShortDateString() + " " + _horario.hora.TimeOfDay).AddMinutes(-Convert.ToInt32(_clase.horas_anticipa_reserva_Finaliza));




                bool _bitvalida = false;

                // Both edges are inclusive, so at exactly 16:00 or 17:30 the button shows, and at
                // 17:31 it does not.
                if (_FechaActual>= _FechaHoraHorarioClaseDesde)

                {
                    if (_FechaActual <= _FechaHoraHorarioClaseHasta)
                        {
                            _bitvalida = true;
                        }
                        else{

                            _bitvalida = false;
                            
                        }


                   
                }else
                {
                    _bitvalida = false;
                }

                objret.bitMostrarBoton = _bitvalida;
                objret.fechaHoraclaseReservaDesde = _FechaHoraHorarioClaseDesde.ToString("yyyy-MM-dd HH:mm");
                objret.fechaHoraclaseReservaHasta = _FechaHoraHorarioClaseHasta.ToString("yyyy-MM-dd HH:mm");

            }

            return objret;
        }
    }
}
