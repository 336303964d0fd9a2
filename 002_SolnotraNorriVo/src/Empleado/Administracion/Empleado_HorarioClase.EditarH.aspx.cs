/*
 * Loads class schedules and notifies clients of schedule changes for a gym's employee
 * administration page. EditarH reads comma-separated schedule ids from the first element of a JSON
 * payload, queries the matching schedules for the given gym and maps each row to a HorarioE.
 * EnviarCorreoCambioCambioHorario takes the gym from the "Empleado" session object and compares
 * reservations captured before a change with those read afterwards. It mails each client found in
 * both lists, with the old and new times, and shows any error in lblMensaje.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using System.Web.Configuration;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Data;
using System.Net.NetworkInformation;
using Solnotra.NorriVo.AppCode;
using Newtonsoft.Json.Linq;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_HorarioClase : System.Web.UI.Page
    {

        public static List<HorarioE> EditarH(int cdgimnasio, dynamic Jsondato)
        {
            // Only the first element of the payload is read; the trimmed id text is kept when
            // non-empty, otherwise DBNull.Value is stored.
            Object horarioid = (Jsondato[0].getHorarioId.Value.ToString().Trim() != string.Empty) ? Jsondato[0].getHorarioId.Value.ToString().Trim() : DBNull.Value;
            HorariosClaseBll objtblH = new HorariosClaseBll(cdgimnasio);
            gim_horarios_clase miHorario = new gim_horarios_clase();
            DataTable objTabla = new DataTable();// para cargar los datos en la tabla y recorrerla

     
            // Ids are split on commas without trimming each piece, so "4, 7" yields "4" and " 7".
            string[] arra=((string)horarioid).Split(',');
            objTabla = objtblH.consultarHorarioClasePorGimnasioYclaseIn(cdgimnasio, arra);

            if (miHorario == null)
            {
                return null;
            }
            else
            {
                List<HorarioE> Listad = new List<HorarioE>();
                // With no matching rows the loop is skipped and an empty list is returned.
                if (objTabla.Rows.Count > 0) //si hay al menos una fila devuelve los datos;
                {
                    for (int i = 0; i < objTabla.Rows.Count; i++)
                    {
                        HorarioE datos = new HorarioE();
                        datos.dia = objTabla.Rows[i]["dia"].ToString();
                        // The state is set to "Activo" for every row regardless of the database
                        // values.
                        datos.estado = "Activo";
                        datos.horainicio = objTabla.Rows[i]["Hora_inicio"].ToString();
                        datos.hora_fin = objTabla.Rows[i]["Hora_fin"].ToString();
                        // The short date text depends on the current culture; slashes become
                        // dashes, so a dd/MM/yyyy result turns into dd-MM-yyyy, while other
                        // separators are left unchanged.
                        datos.fechaInicial = Convert.ToDateTime(objTabla.Rows[i]["FechaInicial"].ToString()).ToShortDateString().ToString().Replace("/", "-");
                        datos.fechaFinal = Convert.ToDateTime(objTabla.Rows[i]["FechaFinal"].ToString()).ToShortDateString().ToString().Replace("/", "-");
                        datos.profesorP = objTabla.Rows[i]["Profesional"].ToString();
                        datos.cdHorarioC = objTabla.Rows[i]["cdhorario_clase"].ToString();

                        Listad.Add(datos);
                    }
                }
                if (Listad == null)
                {
                    return null;

                }
                return Listad; // si trae resultados los muestra 

            }

        }

        /// <summary>
        /// Envía un mail a todos los clientes que están inscritos en un horario clase
        /// </summary>
        /// <param name="oldListReservas">Lista de las reservas actuales antes de modificar el horario. Se envía esta lista, pues en el mail se debe informar
        /// cuál era la hora anterior a la modificación</param>
        private void EnviarCorreoCambioCambioHorario(List<Pa_ReservasCorreoCambioHorarioResult> oldListReservas, int IdHorario)
        {
            // Created before the try block so the catch handler can format the error message.
            Funciones objFunc = new Funciones();
            try
            {
                ObjSession objSesion = new ObjSession();
                // The logged-in employee's session supplies both the gym code used for the query
                // and the gym name used in the subject.
                objSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                ReservasBll objReserva = new ReservasBll(objSesion.cdgimnasio);
                List<Pa_ReservasCorreoCambioHorarioResult> newListReservas = new List<Pa_ReservasCorreoCambioHorarioResult>();
                //Obtiene las reservas luego de haber sido modificado el horario
                newListReservas = objReserva.GetReservasEnvioMailCambioHorario(objSesion.cdgimnasio, IdHorario);
                if (newListReservas.Count > 0)//si la consulta trajo resultados
                {
                    foreach (Pa_ReservasCorreoCambioHorarioResult item in newListReservas)//Recorro las reservas recibidas
                    {
                        //Recupero la fila que contiene la reserva actual recibida
                        Pa_ReservasCorreoCambioHorarioResult row = oldListReservas.FirstOrDefault(p => p.cdreserva == item.cdreserva);
                        if (row != null)
                        {
                            //Envío el mail
                            EnvioMail MyMail = new EnvioMail();
                            string HtmlMessage = "Señor(a) " + item.cliente + "<br/><br/>";
                            // Old date and start time come from the old row, new values from the
                            // current item; "H:mm:ss" is a 24-hour format without a leading zero,
                            // e.g. 7:05:00.
                            HtmlMessage = HtmlMessage + " La clase " + item.clase + ", para la que usted tiene una reserva para el " + row.fecha_clase.ToShortDateString() + " a las " +
                                row.inicio.ToString("H:mm:ss") + " ha tenido un cambio de horario y se programó asi: <br/><br/> <b>Fecha:</b> " +
                                item.fecha_clase.ToShortDateString() + "<br/> <b>Hora inicio:</b> " + item.inicio.ToString("H:mm:ss") +
                                "<br> <b>Hora finalización:</b> " + item.hora_fin.ToString("H:mm:ss");
                            HtmlMessage = HtmlMessage + "<br/><br/> <b>Nota:</b> Este es un mensaje generado automáticamente por la aplicación NorriVo. Si tiene alguna inquietud o desea información adicional, contacte a " +
                                item.gim_nombre_gimnasio + " al " + item.gim_telefono;
                            // One mail per matched reservation, sent to the client's stored
                            // address.
                            MyMail.Enviar_Correo_Desde_NorriVo(item.cli_mail, objSesion.NombreGimnasio + " - ¡Cambio de horario!", HtmlMessage);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the loop, so clients after the failing one receive no mail;
                // the message is shown on the page with type 2.
                lblMensaje.Text = objFunc.Mostrar_Mensaje(ex.Message, 2);
            }
        }

    }
}
