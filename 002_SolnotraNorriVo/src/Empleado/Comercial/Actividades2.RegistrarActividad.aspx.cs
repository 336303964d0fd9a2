/*
 * Builds a new commercial activity record from the current activity and the first element of a
 * posted JSON payload, without saving it. Most scheduling, alert and ownership fields are copied
 * from the current activity. Status, result text and the renewal flag and reason come from the
 * payload's dataToSave object. The commitment date comes from a postponement date and time if the
 * payload has one, otherwise from the current commitment date. On failure an error dialog is
 * queued for the page and the exception is rethrown.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.SessionState;
using System.Web.Script.Serialization;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Xml.XPath;
 
namespace Solnotra.NorriVo.Empleado.Comercial
{
   public partial class Actividades2: System.Web.UI.Page
    {
        private gim_ModComProgramActividad registrarActividad(gim_ModComProgramActividad actividadActual, dynamic JSON_Datos)
        {
            try
            {
                gim_ModComProgramActividad doc = new gim_ModComProgramActividad();

                doc.cdgimnasio = actividadActual.cdgimnasio;
                doc.cli_identifi = actividadActual.cli_identifi;
                // Creation time also anchors the day count and the comparison below.
                doc.dtmfechaCreacion = DateTime.Now;

                doc.intprioridad = actividadActual.intprioridad;
                doc.inttipoActividad = actividadActual.inttipoActividad;
                doc.strObjetivo = actividadActual.strObjetivo;

                // Only the date is tested for emptiness, so the time must then parse as H:mm or
                // ParseExact throws into the catch.
                if (!string.IsNullOrEmpty(JSON_Datos[0].dataToSave.dtmfechaPosp.Value.ToString().Trim()))
                {
                    DateTime horaPosp = DateTime.ParseExact(JSON_Datos[0].dataToSave.dtmHoraPosp.Value.ToString().Trim(), "H:mm", null, System.Globalization.DateTimeStyles.None);

                    // A date and "9:05" become the date followed by "09:05:00 AM", which is parsed
                    // with the current culture.
                    DateTime fechaPosg = Convert.ToDateTime(JSON_Datos[0].dataToSave.dtmfechaPosp.Value.ToString().Trim() + " " + horaPosp.ToString("HH:mm:ss tt"));

                    doc.dtmfechaComprom = fechaPosg;

                    doc.dtmPosponerAlerta = fechaPosg;

                    // Whole days, truncated: a postponement 2.5 days after creation stores 2.
                    doc.intposponerAlerta = (fechaPosg - doc.dtmfechaCreacion).Days;
                }
                else
                {

                    // If the current commitment is still ahead, the new one is set one minute
                    // after it; otherwise it starts now.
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
                // Non-numeric status text throws and lands in the catch.
                doc.estado = Convert.ToInt32(JSON_Datos[0].dataToSave.intEstado.Value.ToString().Trim());
                doc.strresultado = JSON_Datos[0].dataToSave.strResultado.Value.ToString().Trim();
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
            catch (Exception ex)
            {
                // The message is JavaScript-encoded so quotes in it cannot break the script
                // string.
                ClientScript.RegisterStartupScript(this.GetType(), "Error", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
                throw ex;
            }
        }
}
}
