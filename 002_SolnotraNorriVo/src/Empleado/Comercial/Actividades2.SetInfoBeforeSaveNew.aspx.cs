/*
 * Builds a new, unsaved commercial activity record from the first options block of a posted JSON
 * payload, plus the client, branch and gym identifiers passed in. Each field is read from
 * JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones, then trimmed and converted. Blank
 * numeric fields fall back to 0. The commitment date and hour are merged into one DateTime: dashes
 * in the date become slashes, and an hour such as "9:05" is parsed with "H:mm" and rewritten as
 * "09:05:00" plus AM/PM. That combined value also sets the automatic email send time. The object
 * is only filled in here, and the caller is left to save it.
 */
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using System;
using System.Net.Mail;
using System.Web.Services;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Actividades2 : System.Web.UI.Page
    {
        /// <summary>
        /// None of the reads or conversions is guarded, so a missing JSON member, a non-numeric
        /// value or a badly formatted hour throws instead of returning a partial record.
        /// </summary>
        private static gim_ModComProgramActividad SetInfoBeforeSaveNew(dynamic JSONdatos, string cli_identifi, int intSucursal,int cdgimnasio)
        {
            // Creamos una tarea nueva
            gim_ModComProgramActividad Tarrea = new gim_ModComProgramActividad();

            // Establece datos principales de la tarea, Tarea Pendiente
            Tarrea.cdgimnasio = cdgimnasio;
            Tarrea.cli_identifi = cli_identifi.ToString();
            // The creation stamp uses server local time, not a time taken from the payload.
            Tarrea.dtmfechaCreacion = Convert.ToDateTime(DateTime.Now);
            Tarrea.intprioridad = 1; // Prioridad media

            // Seteamos el tipo de actividad
            Tarrea.inttipoActividad = Convert.ToInt32(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.inttipoActividad.Value.ToString().Trim());

            // Seteamos hora del comrpomiso
            DateTime varhoracomp = DateTime.ParseExact(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.dtmHoraComprom.Value.ToString().Trim(), "H:mm", null, System.Globalization.DateTimeStyles.None);

            // ID de la sucursal
            Tarrea.intSucursal = intSucursal;

            // Seteamos la hora
            Tarrea.inttiempoActividad = (JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.inttiempoActividad.Value.ToString().Trim() != "" ? Convert.ToInt32(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.inttiempoActividad.Value.ToString().Trim()) : 0);

            // Seteamos la fecha compr
            Tarrea.dtmfechaComprom = Convert.ToDateTime(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.dtmfechaComprom.ToString().Replace('-','/') + " " + varhoracomp.ToString("HH:mm:ss tt"));

            // Correo electrónico
            Tarrea.dtmEnvioEmailAutom = Tarrea.dtmfechaComprom;
            // By default no automatic email is sent, but the send time still mirrors the
            // commitment date.
            Tarrea.bitenvioEmailAutom = false;
            // Only activity types 3 and 4 look at the automatic checkbox; for any other type the
            // flag stays false.
            if (Tarrea.inttipoActividad == 3 || Tarrea.inttipoActividad  == 4) // SI evenno de llamada administrativa o telemtercado
            {
                // The cast assumes chkAutomatica holds a JSON boolean.
                if ((bool)JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.chkAutomatica.Value)
                {
                    Tarrea.dtmEnvioEmailAutom = Tarrea.dtmfechaComprom;
                    Tarrea.bitenvioEmailAutom = true;
                }
            }

            // Seteamos si necesitamos alerta
            Tarrea.bitenvioAlerta = false;
            // An empty or whitespace alert value becomes "0"; for example, " 15 " trims to "15"
            // and gives 15.
            Tarrea.intalerta = Convert.ToInt32(string.IsNullOrEmpty(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.intalerta.Value.ToString().Trim()) ? "0" : JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.intalerta.Value.ToString().Trim());

            // Responsable
            Tarrea.emp_identifi = JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.emp_identifi.Value.ToString().Trim();
            // The placeholder "SELECCIONE" on the next line maps to template 0; any other text
            // there must parse as an integer.
            Tarrea.bitAutomatico = true;

            // Seteamos la plantilla seleccionada
            Tarrea.intPlantillaAutom = Convert.ToInt32(JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.intPlantillaAutom.Value.ToString().Trim() != "SELECCIONE" ? JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.intPlantillaAutom.Value.ToString().Trim() : "0");

            Tarrea.estado = 1;

            Tarrea.strNombreActividad = JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.strNombreActividad.Value.ToString().Trim();

            Tarrea.tipo_categoria = JSONdatos[0].datosGlobales.jsonOpciones[0].datosOpciones.tipo_categoria.Value.ToString().Trim();
            
            //si nos envian campania
            Tarrea.cam_id = null;
            // No campaign is linked and the record is not marked as renewed, whatever the payload
            // contains.
            Tarrea.bitrenueva = false;

            // Se retorna la tarea, con los datos seteados
            return Tarrea;

        }
    }
}
