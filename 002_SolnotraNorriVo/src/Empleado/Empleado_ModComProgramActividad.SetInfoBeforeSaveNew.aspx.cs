/*
 * Builds a new activity-programming record for a client from a dynamic JSON payload, reading only
 * the first option block at JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones. The caller
 * supplies the client, branch and gym identifiers, and the method adds fixed first-save defaults
 * such as priority 1, state 1 and the automatic flag. The populated object is returned without
 * being saved.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using NorriVo.Core.BLL;
using System.Web.Script.Services;
using NorriVo.Core.DAL;
using System.Globalization;
using Newtonsoft.Json.Serialization;

namespace Solnotra.NorriVo.Empleado
{
    public partial class Empleado_ModComProgramActividad : System.Web.UI.Page
    {
        /// <summary>
        /// Precondition: the payload must contain that nested path. A missing property makes the
        /// .Value access throw, and malformed numbers or dates throw from the Convert and Parse
        /// calls.
        /// </summary>
        private gim_ModComProgramActividad SetInfoBeforeSaveNew(dynamic JSONdatos, string cli_identifi, int intSucursal, int cdgimnasio)
        {
            gim_ModComProgramActividad infoPrograma = new gim_ModComProgramActividad();
            // ParseExact with "H:mm" accepts "9:05" or "14:30" but rejects "09:5" with a
            // FormatException.
            DateTime horaProgramada = DateTime.ParseExact(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.dtmHoraComprom.Value.ToString().Trim(), "H:mm", null, System.Globalization.DateTimeStyles.None);

            infoPrograma.cdgimnasio = cdgimnasio;
            infoPrograma.cli_identifi = cli_identifi.ToString();
            infoPrograma.dtmfechaCreacion = Convert.ToDateTime(DateTime.Now);
            infoPrograma.intprioridad = 1;
            infoPrograma.inttipoActividad = Convert.ToInt32(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.inttipoActividad.Value.ToString().Trim());
            // The commitment date text has '-' replaced by '/' and gets the parsed time appended.
            // For example, 14:30 becomes "14:30:00" plus the current culture's AM/PM designator.
            // Convert.ToDateTime then parses the result using the current culture.
            infoPrograma.dtmfechaComprom = Convert.ToDateTime(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.dtmfechaComprom.ToString().Replace('-', '/') + " " + horaProgramada.ToString("HH:mm:ss tt"));

            // Empty duration text becomes 0, and non-numeric text throws.
            infoPrograma.inttiempoActividad = JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.inttiempoActividad.Value.ToString().Trim() != "" ? Convert.ToInt32(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.inttiempoActividad.Value.ToString().Trim()) : 0;
            //Para cuando hay envío automático habilitado
            infoPrograma.dtmEnvioEmailAutom = infoPrograma.dtmfechaComprom;//Cuando se graba por primera vez se pone exactamente la fecha compromiso
            infoPrograma.bitenvioEmailAutom = false;
            // Automatic sending is enabled only for activity types 3 and 4 with the checkbox
            // ticked. Other types keep false even when the checkbox is ticked.
            if (infoPrograma.inttipoActividad == 3 || infoPrograma.inttipoActividad == 4){
                //Si es llamada o correo, el envío automático es con respecto a la fecha compromiso
                if ((bool)JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.chkAutomatica.Value){
                    infoPrograma.dtmEnvioEmailAutom = infoPrograma.dtmfechaComprom;
                    infoPrograma.bitenvioEmailAutom = true;
                }
            }

            infoPrograma.bitenvioAlerta = false;
            // Empty or whitespace-only alert text becomes 0.
            infoPrograma.intalerta = Convert.ToInt32(string.IsNullOrEmpty(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.intalerta.Value.ToString().Trim()) ? "0" : JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.intalerta.Value.ToString().Trim());
            infoPrograma.emp_identifi = JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.emp_identifi.Value.ToString().Trim();
            infoPrograma.bitAutomatico = true;
            // The "SELECCIONE" placeholder maps to template 0, and the comparison is
            // case-sensitive.
            infoPrograma.intPlantillaAutom = Convert.ToInt32(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.intPlantillaAutom.Value.ToString().Trim() == "SELECCIONE" ? "0" : JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.intPlantillaAutom.Value.ToString().Trim());
            infoPrograma.estado = 1;
            infoPrograma.intSucursal = intSucursal;
            infoPrograma.cam_id = null;
            infoPrograma.bitrenueva = false;

            infoPrograma.strNombreActividad = JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.strNombreActividad.Value.ToString().Trim();

            return infoPrograma;
        }
    }
}
