/*
 * Builds one activity-scheduling record for the given client, branch and gym from the request's
 * JSON, converting each option from text and filling fixed defaults. It reads the
 * datosGlobales.jsonOpciones list of the first JSON element. Every pass writes into the same
 * object, so the returned record holds the last option's values. An empty list returns an object
 * with none of these fields set.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using System.Net.Mail;
namespace Solnotra.NorriVo.Empleado
{
    public partial class Empleado_ModComProgramActividad : System.Web.UI.Page
    {
        private gim_ModComProgramActividad SetInfoBeforeSave(dynamic JSONdatos, string cli_identifi, int intSucursal, int cdgimnasio)
        {
            gim_ModComProgramActividad programarActividad = new gim_ModComProgramActividad();
            foreach(var tblActividadDias in JSONdatos[0].datosGlobales.jsonOpciones)
            {
                programarActividad.cdgimnasio = cdgimnasio;
                programarActividad.cli_identifi = cli_identifi.ToString();
                programarActividad.dtmfechaCreacion = Convert.ToDateTime(DateTime.Now);
                programarActividad.intprioridad = 1;
                programarActividad.inttipoActividad = Convert.ToInt32(tblActividadDias.datosOpciones.inttipoActividad.Value.ToString().Trim());
                // Accepts one- or two-digit hours, such as 9:05, and rewrites them as 09:05:00
                // plus the culture's AM/PM designator so the time can be appended to the date
                // text.
                DateTime hora_comprom = DateTime.ParseExact(tblActividadDias.datosOpciones.dtmHoraComprom.Value.ToString().Trim(), "H:mm", null, System.Globalization.DateTimeStyles.None);
                // Dashes in the date become slashes before Convert.ToDateTime parses the combined
                // text with the current culture.
                programarActividad.dtmfechaComprom = Convert.ToDateTime(tblActividadDias.datosOpciones.dtmfechaComprom.ToString().Replace('-', '/') + " " + hora_comprom.ToString("HH:mm:ss tt"));
                // A blank duration becomes 0 instead of failing the conversion.
                programarActividad.inttiempoActividad = (tblActividadDias.datosOpciones.inttiempoActividad.Value.ToString().Trim() != "" ? Convert.ToInt32(tblActividadDias.datosOpciones.inttiempoActividad.Value.ToString().Trim()) : 0);
                // Automatic email is set only for activity types 3 and 4 with the checkbox ticked,
                // and it is sent at the committed date and time.
                if (programarActividad.inttipoActividad == 3 || programarActividad.inttipoActividad == 4)
                {
                    // The cast throws if chkAutomatica is not a boolean.
                    if ((bool)tblActividadDias.datosOpciones.chkAutomatica.Value)
                    {
                        programarActividad.dtmEnvioEmailAutom = programarActividad.dtmfechaComprom;
                        programarActividad.bitenvioEmailAutom = true;
                    }
                }
                programarActividad.bitenvioAlerta = false;
                // A blank alert value is stored as 0.
                programarActividad.intalerta = Convert.ToInt32(string.IsNullOrEmpty(tblActividadDias.datosOpciones.intalerta.Value.ToString().Trim()) ? "0" : tblActividadDias.datosOpciones.intalerta.Value.ToString().Trim());
                programarActividad.emp_identifi = tblActividadDias.datosOpciones.emp_identifi.Value.ToString().Trim();
                programarActividad.bitAutomatico = true;
                // The placeholder SELECCIONE means no template was chosen and is stored as 0.
                programarActividad.intPlantillaAutom = Convert.ToInt32(tblActividadDias.datosOpciones.intPlantillaAutom.Value.ToString().Trim() == "SELECCIONE" ? "0" : tblActividadDias.datosOpciones.intPlantillaAutom.Value.ToString().Trim());
                programarActividad.estado = 1;
                programarActividad.intSucursal = intSucursal;
                programarActividad.cam_id = null;
                programarActividad.bitrenueva = false;
                programarActividad.strNombreActividad = tblActividadDias.datosOpciones.strNombreActividad.Value.ToString().Trim();
            }
            return programarActividad;
        }
    }
}
