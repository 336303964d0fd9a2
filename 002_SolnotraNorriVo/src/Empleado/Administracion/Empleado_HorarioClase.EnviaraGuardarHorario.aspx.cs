/*
 * Inserts or updates the schedules of the class whose id is held in Session["cdclases"]. The first
 * JSON element carries a date range and parallel comma-separated lists of days, start hours, end
 * hours and teachers, plus schedule ids when editing, all read by the same position. Each position
 * is checked with validarNoRepetidos, and positions without a clash are written through
 * HorariosClaseBll. An updated schedule also triggers change-of-schedule e-mails through
 * EnviarCorreoCambioCambioHorario to users who have a booking on it. Without Session["cdclases"],
 * the page redirects to the class list instead.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_HorarioClase : System.Web.UI.Page
    {
        public bool EnviaraGuardarHorario(int cdgimnasio, dynamic Jsondato, int IdSucursal)
        {
            // Holds the employee session; its cdgimnasio is used for the booking lookup after an
            // update.
            ObjSession deleted = new ObjSession();
            deleted = (ObjSession)Session["Empleado"];

            if (Session["cdclases"] != null)
            {
                AbstractEntityDataContext dB = new AbstractEntityDataContext(cdgimnasio);
                string estado = "Activo";

                // Each field becomes DBNull.Value when its trimmed text is blank, otherwise the
                // trimmed string.
                dynamic fInicio = Jsondato[0].getfechainicio.Value.ToString().Trim() != string.Empty ? Jsondato[0].getfechainicio.Value.ToString().Trim() : DBNull.Value;
                dynamic fFin = Jsondato[0].getfechafin.Value.ToString().Trim() != string.Empty ? Jsondato[0].getfechafin.Value.ToString().Trim() : DBNull.Value;
                dynamic horaIni = Jsondato[0].gethorainicio.Value.ToString().Trim() != string.Empty ? Jsondato[0].gethorainicio.Value.ToString().Trim() : DBNull.Value;
                dynamic horaFin = Jsondato[0].gethorafin.Value.ToString().Trim() != string.Empty ? Jsondato[0].gethorafin.Value.ToString().Trim() : DBNull.Value;
                dynamic cheks = Jsondato[0].getchek.Value.ToString().Trim() != string.Empty ? Jsondato[0].getchek.Value.ToString().Trim() : DBNull.Value;
                dynamic profesores = Jsondato[0].getprofesores.Value.ToString().Trim() != string.Empty ? Jsondato[0].getprofesores.Value.ToString().Trim() : DBNull.Value;
                dynamic idhorario = Jsondato[0].getcdHorario.Value.ToString().Trim() != string.Empty ? Jsondato[0].getcdHorario.Value.ToString().Trim() : DBNull.Value;

                //Hago la clase
                gim_horarios_clase gimhorasclase = new gim_horarios_clase();

                bool editar = false;
                // Edit mode is on when getcdHorario had any text; otherwise idhorario is set to an
                // empty string so the split below yields a single empty entry.
                if (Convert.ToString(idhorario) != null && Convert.ToString(idhorario) != string.Empty)
                {
                    editar = true;
                }
                else
                {
                    idhorario = string.Empty;
                }

                // Counts the rows inserted or updated; the method returns true only when this is
                // above zero.
                int i = 0;

                //Dias en Arreglo
                string[] dias = cheks.Split(',');

                // Teachers, start hours and end hours are matched to the day at the same position,
                // so each list needs at least as many entries as the day list.
                string[] maestros = profesores.Split(',');

                //Horarios
                string[] HFin = horaFin.Split(',');
                string[] HIni = horaIni.Split(',');
                string[] idhorarios = idhorario.Split(',');

                int idclase = Convert.ToInt32(Session["cdclases"].ToString());

                // The day list drives the loop; for example, days "Lunes,Miercoles" with starts
                // "06:00,07:00" pair Miercoles with 07:00.
                for (int cadacheck = 0; cadacheck < dias.Length; cadacheck++)
                {

                    //validación de que cuando se modifica un horario después no tiene opción de agregar el mismo en el mismo día
                    bool repetido = validarNoRepetidos(cdgimnasio, idclase, HIni[cadacheck], fInicio, fFin, maestros[cadacheck], dias[cadacheck], editar);

                    // si no hay choques se actualiza el horario
                    if (repetido == false)
                    {
                        HorariosClaseBll objhorario = new HorariosClaseBll(cdgimnasio);

                        //Convierto las horas a un TimeSpan
                        TimeSpan horaInicio = TimeSpan.Parse(HIni[cadacheck].ToString());
                        // TimeSpan.Parse expects clock text such as "06:30".
                        TimeSpan horafinal = TimeSpan.Parse(HFin[cadacheck].ToString());

                        //Rescatando Fecha del Hidden
                        DateTime infoFini = Convert.ToDateTime(fInicio);

                        // The same gimhorasclase instance is filled again on every pass before it
                        // is written.
                        gimhorasclase.cdclase = idclase;
                        gimhorasclase.cdgimnasio = cdgimnasio;
                        gimhorasclase.clase_dia_hora = "";
                        gimhorasclase.cupo = 0;
                        gimhorasclase.dia = dias[cadacheck].ToString();
                        gimhorasclase.estado = estado;
                        gimhorasclase.fecha_fin = Convert.ToDateTime(fFin);
                        gimhorasclase.fecha_inicio = Convert.ToDateTime(fInicio);
                        gimhorasclase.hor_modificado = 1;
                        // Start and end are built by joining the range's start date with each
                        // hour, formatted and parsed in the current culture; for example, start
                        // hour 06:00 gives that date at 06:00.
                        gimhorasclase.hora = Convert.ToDateTime(infoFini.ToShortDateString() + " " + horaInicio);
                        gimhorasclase.hora_fin = Convert.ToDateTime(infoFini.ToShortDateString() + " " + horafinal);
                        gimhorasclase.profesor = maestros[cadacheck].ToString();
                        gimhorasclase.salon = 0;
                        gimhorasclase.sede = IdSucursal;

                        //Insertar el Horario
                        string valorcheck = editar == true && cadacheck < idhorarios.Length ? idhorarios[cadacheck].ToString() : "";
                        // A position is updated only in edit mode with an id that is neither blank
                        // nor "0"; for example, ids "34,0" update 34 and insert the second day.
                        if (valorcheck.Trim() != "" && valorcheck.Trim() != "0")
                        {

                            gimhorasclase.cdhorario_clase = Convert.ToInt32(valorcheck.Trim());
                            i++;
                            objhorario.Update(gimhorasclase);

                            //CUANDO SE EDITA EL HORARIO DE UNA CLASE, SE DEBE ENVIAR UN MENSAJE DE AVISO A LOS USUARIOS QUE TENGAN UNA RESERVA PARA DICHA CLASE INFORMANDO SOBRE EL CAMBIO
                            ReservasBll reservasBll = new ReservasBll(cdgimnasio);
                            List<Pa_ReservasCorreoCambioHorarioResult> listUsuariosReservas = new List<Pa_ReservasCorreoCambioHorarioResult>();
                            // Bookings are looked up with the session gym id and the id of the
                            // schedule just updated.
                            listUsuariosReservas = reservasBll.GetReservasEnvioMailCambioHorario(deleted.cdgimnasio, gimhorasclase.cdhorario_clase);
                            this.EnviarCorreoCambioCambioHorario(listUsuariosReservas, gimhorasclase.cdhorario_clase);
                        }
                        else
                        {
                            i++;
                            objhorario.Insert(gimhorasclase);
                        }


                    }



                }

                // Clears the edit marker after the loop, whether or not anything was saved.
                Session["HorarioEdit"] = null;

                if (i > 0)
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

                // Passing false to Redirect does not end the response, so execution continues to
                // return false.
                Response.Redirect(ResolveUrl("~/Empleado/Administracion/Clases.aspx"), false);
                return false;
            }
        }
    }
}
