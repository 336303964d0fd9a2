/*
 * Builds an activity record of type gim_ModComProgramActividad from posted JSON options, combining
 * the caller's gym, client and branch values with each option's fields. It reads
 * JSONdatos[0].datosGlobales.jsonOpciones, parses time, date and numeric text, and sets fixed
 * defaults for priority, state and flags.
 */
using System;
using System.Web.Script.Serialization;
using NorriVo.Core.DAL;
using Suprema;

namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Actividades2 : System.Web.UI.Page
    {

        private gim_ModComProgramActividad SetInfoBeforeSave(dynamic JSONdatos, string cli_identifi, int intSucursal, int cdgimnasio)
        {

            gim_ModComProgramActividad pa = new gim_ModComProgramActividad();

            // Every pass writes into the same pa instance, so the returned object carries the last
            // option's values; an empty list returns it with default field values.
            foreach (var item in JSONdatos[0].datosGlobales.jsonOpciones)
            {
                
                // Parses strictly as H:mm, so "9:05" yields 09:05 on today's date; any other shape
                // throws FormatException.
                DateTime fechaParametro = DateTime.ParseExact(item.datosOpciones.dtmHoraComprom.Value.ToString().Trim(), "H:mm", null, System.Globalization.DateTimeStyles.None);

                pa.cdgimnasio = cdgimnasio;
                pa.cli_identifi = cli_identifi.ToString();
                pa.dtmfechaCreacion = Convert.ToDateTime(DateTime.Now);
                pa.intprioridad = 1;
                pa.inttipoActividad = Convert.ToInt32(item.datosOpciones.inttipoActividad.Value.ToString().Trim());
                // The date text has '-' replaced by '/', then the parsed time is appended, e.g.
                // "09:05:00" plus the culture's AM/PM designator, and the result is parsed with
                // the current culture.
                pa.dtmfechaComprom = Convert.ToDateTime(item.datosOpciones.dtmfechaComprom.ToString().Replace('-', '/') + " " + fechaParametro.ToString("HH:mm:ss tt"));
                int psw;
                // An empty duration maps to 0 rather than reaching Convert.ToInt32.
                if (item.datosOpciones.inttiempoActividad.Value.ToString().Trim() == "")
                    psw = 0;
                else           
                    psw = Convert.ToInt32(item.datosOpciones.inttiempoActividad.Value.ToString().Trim());            
                
                pa.inttiempoActividad = psw;
                
                // Only types 3 and 4 with chkAutomatica checked get an automatic email, scheduled
                // at the commitment time.
                if (pa.inttipoActividad == 3 || pa.inttipoActividad == 4)
                {
                    if ((bool)item.datosOpciones.chkAutomatica.Value == true)
                    {
                        pa.dtmEnvioEmailAutom = pa.dtmfechaComprom;
                        pa.bitenvioEmailAutom = true;
                    }

                }
                pa.bitenvioAlerta = false;
                pa.intalerta = Convert.ToInt32(string.IsNullOrEmpty(item.datosOpciones.intalerta.Value.ToString().Trim()) ? "0" : item.datosOpciones.intalerta.Value.ToString().Trim());
                pa.emp_identifi = item.datosOpciones.emp_identifi.Value.ToString().Trim();
                pa.bitAutomatico = true;
                // The SELECCIONE placeholder maps to template 0; any other non-numeric text
                // throws.
                pa.intPlantillaAutom = Convert.ToInt32(item.datosOpciones.intPlantillaAutom.Value.ToString().Trim() == "SELECCIONE" ? "0" : item.datosOpciones.intPlantillaAutom.Value.ToString().Trim());
                pa.estado = 1;
                pa.intSucursal = intSucursal;
                pa.cam_id = null;
                pa.bitrenueva = false;
                pa.strNombreActividad = item.datosOpciones.strNombreActividad.Value.ToString().Trim();
              
            }
            return pa;
        }
    }
}
