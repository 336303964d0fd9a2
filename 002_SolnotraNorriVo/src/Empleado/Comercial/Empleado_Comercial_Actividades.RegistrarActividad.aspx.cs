/*
 * Builds a new activity record for the commercial module from the current activity plus a JSON
 * payload holding the entered result. Most fields are copied from the current activity. The state,
 * result, renewal flag and reason come from the payload's first element under dataToSave. A
 * postponement date in the payload sets the new commitment date; without one, the date is derived
 * from the current activity. Nothing is saved here; the caller receives the object.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorriVo.Core.DAL;
using Newtonsoft.Json.Converters;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Web.Services;
using NorriVo.Core.BLL;
using System.Resources;
using System.Globalization;

namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Empleado_Comercial_Actividades : System.Web.UI.Page
    {

        /// <summary>
        /// Reads every input through JSON_Datos[0].dataToSave, so a missing field or non-matching
        /// value throws inside the try and is handled by the catch.
        /// </summary>
        private gim_ModComProgramActividad registrarActividad(gim_ModComProgramActividad actividadActual, dynamic JSON_Datos)
        {
            try
            {


                gim_ModComProgramActividad doc = new gim_ModComProgramActividad();
                doc.cdgimnasio = actividadActual.cdgimnasio;
                doc.cli_identifi = actividadActual.cli_identifi;
                doc.dtmfechaCreacion = DateTime.Now;
                doc.intprioridad = actividadActual.intprioridad;
                doc.inttipoActividad = actividadActual.inttipoActividad;
                doc.strObjetivo = actividadActual.strObjetivo;
                // A non-empty postponement date selects explicit rescheduling; otherwise the
                // commitment date is derived from the current activity.
                if (!String.IsNullOrEmpty(JSON_Datos[0].dataToSave.dtmfechaPosp.Value.ToString().Trim()))
                {
                    // The hour must match "H:mm", such as "9:05" or "17:30"; any other shape
                    // throws FormatException.
                    DateTime dtmHoraPospo = DateTime.ParseExact(JSON_Datos[0].dataToSave.dtmHoraPosp.Value.ToString().Trim(), "H:mm", null, System.Globalization.DateTimeStyles.None);
                    DateTime fecha = Convert.ToDateTime(JSON_Datos[0].dataToSave.dtmfechaPosp.Value.ToString().Trim() + " " + dtmHoraPospo.ToString("HH:mm:ss tt"));
                    doc.dtmfechaComprom = fecha;
                    doc.dtmPosponerAlerta = fecha;
                    // Counts whole days only: created on day 1 at 10:00 and postponed to day 3 at
                    // 09:00 gives 1 day 23 hours, so 1.
                    doc.intposponerAlerta = (fecha - doc.dtmfechaCreacion).Days;
                }
                else
                {
                    // If the current commitment is still ahead, the new one falls one minute after
                    // it (10:00 becomes 10:01); if it has passed, it is the creation time.
                    if (doc.dtmfechaCreacion < actividadActual.dtmfechaComprom)
                    {
                        doc.dtmfechaComprom = actividadActual.dtmfechaComprom.AddMinutes(1);
                    }
                    else
                    {
                        doc.dtmfechaComprom = doc.dtmfechaCreacion;
                    }
                    doc.dtmPosponerAlerta = actividadActual.dtmPosponerAlerta;
                    doc.intposponerAlerta = actividadActual.intposponerAlerta;
                }
                doc.inttiempoActividad = actividadActual.inttiempoActividad;
                doc.intalerta = actividadActual.intalerta;
                doc.emp_identifi = actividadActual.emp_identifi;
                // The state arrives as text and must parse as an integer.
                doc.estado = Convert.ToInt32(JSON_Datos[0].dataToSave.intEstado.Value.ToString().Trim());
                doc.strresultado = JSON_Datos[0].dataToSave.strResultado.Value.ToString().Trim();
                // The cast needs a JSON boolean here, not a string.
                doc.bitrenueva = (bool)JSON_Datos[0].dataToSave.chkRenueva.Value;
                doc.strrazonRenueva = JSON_Datos[0].dataToSave.strPorque.Value.ToString().Trim();
                doc.bitAutomatico = actividadActual.bitAutomatico;
                doc.intPlantillaAutom = actividadActual.intPlantillaAutom;
                doc.bitenvioAlerta = actividadActual.bitenvioAlerta;
                doc.dtmEnvioAlerta = actividadActual.dtmEnvioAlerta;
                doc.bitenvioEmailAutom = actividadActual.bitenvioEmailAutom;
                doc.dtmEnvioEmailAutom = actividadActual.dtmEnvioEmailAutom;
                doc.intPeriodicidad = actividadActual.intPeriodicidad;
                doc.intSucursal = actividadActual.intSucursal;
                doc.cam_id = actividadActual.cam_id;
                doc.IntID = actividadActual.IntID;
                return doc;
            }
            catch (Exception LocalError)
            {
                // Shows the error message on the page through abrirError, then rethrows so the
                // caller still sees the failure.
                ClientScript.RegisterStartupScript(
                                       this.GetType(),
                                       "Error",
                                       "abrirError('Error','" + LocalError.Message + "');",
                                       true);
                throw LocalError;
            }
        }


    }
}
