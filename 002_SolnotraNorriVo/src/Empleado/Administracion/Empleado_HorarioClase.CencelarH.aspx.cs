/*
 * Cancels one or more class schedules for the signed-in employee's gym and notifies the people who
 * had booked them. The comma-separated schedule ids from the first JSON element are each passed to
 * HorariosClaseBll.DeleteById, whose result is the list of users enrolled in that schedule. Each
 * of those users is sent an HTML notice, the schedule is then set to "Inactivo", and the page
 * label reports how many e-mails were sent. Nothing is done when there is no "Empleado" session
 * object.
 */
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;
using System;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    #region Referencias
    using global::NorriVo.Core.BLL;
    using global::NorriVo.Core.Helpers;
    using global::NorriVo.Core.Entidades;
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    #endregion
    public partial class Empleado_HorarioClase : System.Web.UI.Page
    {
        public bool CencelarH(int cdgimnasio, dynamic Jsondato, bool GimMegas)
        {
            Funciones f = new Funciones();
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null)
                return false;

            // Reads getHorarioId from the first array element, trimmed; for example "12,15" splits
            // into two ids that are processed in turn.
            dynamic ids = Jsondato[0].getHorarioId.Value.ToString().Trim() != string.Empty ? Jsondato[0].getHorarioId.Value.ToString().Trim() : DBNull.Value;
            String[] vector = ids.Split(',');
            for (int a = 0; a< vector.Length; ++a)
            {
                HorariosClaseBll horario = new HorariosClaseBll();

                //PERMITE SABER CUALES PERSONAS ESTAN INSCRITAS EN LA CLASE Y DE ESA FORMA SABER A QUIEN 
                //REALIZAR EL CORREO DE NOTIFICACION DE CAMBIO DE HORARIO.
                //***********************
                List<eUsuarioCorreoHorario> GetObj = horario.DeleteById(Convert.ToInt32(vector[a].ToString()), cdgimnasio, GimMegas);
                int correosEnviados = 0;
                // Only schedules that had bookings are inactivated and reported; a schedule with
                // no enrolled users only goes through DeleteById.
                if (GetObj != null && GetObj.Count > 0)
                {
                    // Hay usuarios inscritos, se envia correo de notificacion
                    foreach (eUsuarioCorreoHorario item in GetObj)
                    {
                        EnvioMail objEnvioMail = new EnvioMail();
                        string MensajeCorreo = "Cordial saludo,<br/> <br/> " +
                                                "&nbsp;&nbsp;&nbsp;&nbsp;Señor(a) <b>" + HttpUtility.HtmlEncode(item.nombreUsuario) + "</b><br/> <br/>" +
                                                "La clase <b>" + HttpUtility.HtmlEncode(item.clase) + "</b> ha sido cancelada por el gimnasio.<br/><br/>" +
                                                "A su plan se sumaron " + item.megasPuntos +" puntos utilizados al momento de reservar.<br/> <br/>" +
                                                "Muchas gracias.<br/><br/>" +
                                                " Este correo es de carácter informativo. Por favor no responderlo <br/> <br/><b>NorriVo</b> ";

                        // Only sends that return true are counted, so the reported number can be
                        // lower than the number of enrolled users; the subject starts with the gym
                        // name from the session.
                        if (objEnvioMail.Enviar_Correo_Desde_NorriVo(item.email, sesion.NombreGimnasio + " - ¡Cambio de horario!", MensajeCorreo))
                            correosEnviados++;

                    }


                    // Se inactiva el horario
                    global::NorriVo.Core.DAL.gim_horarios_clase CambiarEstado = new global::NorriVo.Core.DAL.gim_horarios_clase();
                    CambiarEstado = horario.GetById(Convert.ToInt32(vector[a].ToString()));
                    if (CambiarEstado != null)
                    {
                        CambiarEstado.estado = "Inactivo";
                        horario.Update(CambiarEstado);
                    }
                    // The label is overwritten for each schedule, so with several ids it shows the
                    // count of the last schedule that had bookings.
                    lblMensaje.Text = f.Mostrar_Mensaje("El resgistro ha sido eliminado se enviaron " + correosEnviados + " correos ", 1);

                }

                //***********************


            }

            // Returns true whenever a session exists, whatever the per-schedule outcomes were.
            return true;
        }

          
    }
}
