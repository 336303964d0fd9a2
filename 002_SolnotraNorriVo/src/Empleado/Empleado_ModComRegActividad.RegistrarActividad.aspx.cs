/*
 * Builds a follow-up activity record for a page class from an existing activity and JSON posted by
 * the client. Identity, scheduling and alert fields are copied from the current activity, while
 * state, result and renewal data come from the first element of the JSON payload. The commitment
 * date comes from a postponement date and time when one is given, otherwise from the current
 * activity. The record is returned without being saved; on failure the page queues an error dialog
 * script and rethrows the exception.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.Script.Serialization;
using NorriVo.Core.DAL;
using System.Drawing.Imaging;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado
{
    public partial class Empleado_ModComRegActividad : System.Web.UI.Page
    {

        /// <summary>
        /// Expects a non-null current activity and a JSON array whose first element has a
        /// dataToSave object; members are read through dynamic binding, so a missing one throws at
        /// runtime and reaches the catch block.
        /// </summary>
        private gim_ModComProgramActividad registrarActividad(gim_ModComProgramActividad actividadActual, dynamic JSON_Datos)
        {
            try
            {
                gim_ModComProgramActividad nuevaActividad = new gim_ModComProgramActividad();

                nuevaActividad.cdgimnasio = actividadActual.cdgimnasio;
                nuevaActividad.cli_identifi = actividadActual.cli_identifi;
                nuevaActividad.dtmfechaCreacion = DateTime.Now;

                nuevaActividad.intprioridad = actividadActual.intprioridad;
                nuevaActividad.inttipoActividad = actividadActual.inttipoActividad;
                nuevaActividad.strObjetivo = actividadActual.strObjetivo;

                // A non-empty postponement date selects this branch; the hour must then match
                // "H:mm", such as "9:05" or "14:30", or ParseExact throws.
                if (!string.IsNullOrEmpty(JSON_Datos[0].dataToSave.dtmfechaPosp.Value.ToString().Trim()))
                {
                    DateTime convert = DateTime.ParseExact(JSON_Datos[0].dataToSave.dtmHoraPosp.Value.ToString().Trim(), "H:mm", null, System.Globalization.DateTimeStyles.None);
                    // The time is rebuilt as "HH:mm:ss" and joined to the date text, so
                    // Convert.ToDateTime parses both with the server's current culture.
                    DateTime dateValue = Convert.ToDateTime(JSON_Datos[0].dataToSave.dtmfechaPosp.Value.ToString().Trim() + " " + convert.ToString("HH:mm:ss"));
                    nuevaActividad.dtmfechaComprom = dateValue;
                    nuevaActividad.dtmPosponerAlerta = dateValue;
                    // Counts whole days only, truncated: 2 days 20 hours gives 2, and a date
                    // before creation gives a negative count.
                    nuevaActividad.intposponerAlerta = (dateValue - nuevaActividad.dtmfechaCreacion).Days;
                }
                else
                {
                    // If the current commitment is still in the future, the new one is set one
                    // minute after it (10:00 becomes 10:01); otherwise it starts at the creation
                    // time.
                    if (nuevaActividad.dtmfechaCreacion < actividadActual.dtmfechaComprom)
                        nuevaActividad.dtmfechaComprom = actividadActual.dtmfechaComprom.AddMinutes(1);
                    else
                        nuevaActividad.dtmfechaComprom = nuevaActividad.dtmfechaCreacion;
                    nuevaActividad.dtmPosponerAlerta = actividadActual.dtmPosponerAlerta;
                    nuevaActividad.intposponerAlerta = actividadActual.intposponerAlerta;
                }
                nuevaActividad.inttiempoActividad = actividadActual.inttiempoActividad;

                nuevaActividad.intalerta = actividadActual.intalerta;
                nuevaActividad.emp_identifi = actividadActual.emp_identifi;
                // The state must be integer text, or Convert.ToInt32 throws a FormatException.
                nuevaActividad.estado = Convert.ToInt32(JSON_Datos[0].dataToSave.intEstado.Value.ToString().Trim());
                nuevaActividad.strresultado = JSON_Datos[0].dataToSave.strResultado.Value.ToString().Trim();

                // The cast needs chkRenueva to hold a JSON boolean; any other value kind fails at
                // the cast.
                nuevaActividad.bitrenueva = (bool)JSON_Datos[0].dataToSave.chkRenueva.Value;
                nuevaActividad.strrazonRenueva = JSON_Datos[0].dataToSave.strPorque.Value.ToString().Trim();

                nuevaActividad.bitAutomatico = actividadActual.bitAutomatico;
                nuevaActividad.intPlantillaAutom = actividadActual.intPlantillaAutom;
                nuevaActividad.bitenvioAlerta = actividadActual.bitenvioAlerta;
                nuevaActividad.dtmEnvioAlerta = actividadActual.dtmEnvioAlerta;
                nuevaActividad.bitenvioEmailAutom = actividadActual.bitenvioEmailAutom;
                nuevaActividad.dtmEnvioEmailAutom = actividadActual.dtmEnvioEmailAutom;

                nuevaActividad.intPeriodicidad = actividadActual.intPeriodicidad;
                nuevaActividad.intSucursal = actividadActual.intSucursal;
                nuevaActividad.cam_id = actividadActual.cam_id;
                nuevaActividad.IntID = actividadActual.IntID;

                return nuevaActividad;
            }
            catch (Exception ex)
            {
                // The message is JavaScript-encoded because it is embedded inside a quoted
                // argument of the startup script.
                this.ClientScript.RegisterStartupScript(this.GetType(), "Error", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
                throw ex;
            }
        }
    }
}
