/*
 * Builds a new program-activity object from the options of the first element of a dynamic JSON
 * payload, adding the client, branch and gym values passed in. Fixed defaults are set: priority 1,
 * state 1, automatic flag on, no campaign and no renewal. The object is only filled and returned,
 * not saved.
 */
using System;
using System.Web;

namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Empleado_Comercial_Actividades : System.Web.UI.Page
    {
        private static global::NorriVo.Core.DAL.gim_ModComProgramActividad SetInfoBeforeSaveNew(
            dynamic JSONdatos, string cli_identifi, int intSucursal, int cdgimnasio)
        {
            // Se agregan los datos del programa-actividad
            global::NorriVo.Core.DAL.gim_ModComProgramActividad programActividad = new global::NorriVo.Core.DAL.gim_ModComProgramActividad();

            // Must match the "H:mm" pattern, such as "9:05". ParseExact throws on any other shape.
            string strHoraComprom = JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.dtmHoraComprom.Value.ToString().Trim();
            programActividad.cdgimnasio = cdgimnasio;
            programActividad.cli_identifi = cli_identifi.ToString();
            programActividad.dtmfechaCreacion = Convert.ToDateTime(DateTime.Now);
            // Dashes in the date text become slashes, and the parsed hour is appended, so "9:05"
            // adds "09:05:00" plus the culture's AM/PM designator. Convert.ToDateTime then reads
            // the joined text under the current culture.
            programActividad.dtmfechaComprom = Convert.ToDateTime(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.dtmfechaComprom.ToString().Replace('-', '/') + " " + Convert.ToDateTime(DateTime.ParseExact(strHoraComprom, "H:mm", null)).ToString("HH:mm:ss tt"));
            programActividad.inttipoActividad = Convert.ToInt32(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.inttipoActividad.Value.ToString().Trim());
            programActividad.intprioridad = 1;
            // An empty duration gives 0. Non-numeric text makes Convert.ToInt32 throw.
            programActividad.inttiempoActividad = JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.inttiempoActividad.Value.ToString().Trim() != "" ? Convert.ToInt32(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.inttiempoActividad.Value.ToString().Trim()) : 0;
            // By default, the automatic email time equals the commitment time and the email is
            // off.
            programActividad.dtmEnvioEmailAutom = programActividad.dtmfechaComprom;
            programActividad.bitenvioEmailAutom = false;
            // Only activity types 3 and 4 can switch the automatic email on, and only when
            // chkAutomatica is true.
            if ((programActividad.inttipoActividad == 3) || (programActividad.inttipoActividad == 4))
            {
                if ((bool)JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.chkAutomatica.Value)
                {
                    programActividad.dtmEnvioEmailAutom = programActividad.dtmfechaComprom;
                    programActividad.bitenvioEmailAutom = true;
                }
            }
            programActividad.bitenvioAlerta = false;
            // An empty alert value is stored as 0.
            programActividad.intalerta = Convert.ToInt32(string.IsNullOrEmpty(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.intalerta.Value.ToString().Trim()) ? "0" : JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.intalerta.Value.ToString().Trim());
            programActividad.emp_identifi = JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.emp_identifi.Value.ToString().Trim();
            programActividad.bitAutomatico = true;
            // The "SELECCIONE" placeholder means no template was picked and is stored as 0.
            programActividad.intPlantillaAutom = Convert.ToInt32(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.intPlantillaAutom.Value.ToString().Trim() == "SELECCIONE" ? "0" : JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.intPlantillaAutom.Value.ToString().Trim());
            programActividad.estado = 1;
            programActividad.intSucursal = intSucursal;
            programActividad.cam_id = null;
            programActividad.bitrenueva = false;
            programActividad.strNombreActividad = JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.strNombreActividad.Value.ToString().Trim();
            return programActividad;
        }
    }
}
