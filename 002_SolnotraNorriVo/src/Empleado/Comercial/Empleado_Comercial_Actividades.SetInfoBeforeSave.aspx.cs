/*
 * Turns the first element of a posted JSON array into one activity-scheduling record for a client,
 * branch and gym. SetInfoBeforeSave walks the options under datosGlobales.jsonOpciones and copies
 * each option's fields onto one shared object, which it returns to the caller to save. Free-text
 * form values are trimmed and converted here, and blank or placeholder entries become 0.
 */
#region Librerias
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Globalization;
using NorriVo.Core;
using NorriVo.Core.DAL;
using Newtonsoft.Json.Linq;
using System.Web.Services.Protocols;
using System.Security.Cryptography;
using Newtonsoft.Json;
using ClosedXML;
using ClosedXML.Excel;
using System.Net.Http;
using System.Web.Script.Serialization;
using System.Runtime.Serialization.Json;
using System.Drawing.Imaging;
using MSCaptcha;
using System.ServiceModel;
using System.Net.Mail;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Suprema;
using Openpay;
using barcodescsharp;

#endregion

namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Empleado_Comercial_Actividades : System.Web.UI.Page
    {
        private gim_ModComProgramActividad SetInfoBeforeSave(dynamic JSONdatos, string cli_identifi, int intSucursal, int cdgimnasio)
        {
            // A single instance is reused for every option, so each pass overwrites the fields it
            // assigns and the result holds the last option's values; with no options it comes back
            // with default values only.
            gim_ModComProgramActividad ObjGimModComProgramActividad = new gim_ModComProgramActividad();
            foreach (var opcion in JSONdatos[0].datosGlobales.jsonOpciones)
            {
                string varControl = opcion.datosOpciones.dtmHoraComprom.Value.ToString().Trim();
                // "H:mm" takes one- or two-digit hours, so "9:05" parses to 09:05 on today's date;
                // only the time part is used below.
                DateTime varFecha = DateTime.ParseExact(opcion.datosOpciones.dtmHoraComprom.Value.ToString().Trim(), "H:mm", null, DateTimeStyles.None);
                ObjGimModComProgramActividad.cdgimnasio = cdgimnasio;
                ObjGimModComProgramActividad.cli_identifi = cli_identifi.ToString();
                ObjGimModComProgramActividad.dtmfechaCreacion = Convert.ToDateTime(DateTime.Now);
                ObjGimModComProgramActividad.intprioridad = 1;

                ObjGimModComProgramActividad.inttipoActividad = Convert.ToInt32(opcion.datosOpciones.inttipoActividad.Value.ToString().Trim());
                // Dashes in the date become slashes, and the time is appended as "HH:mm:ss" plus
                // the current culture's AM/PM designator before the whole string is converted with
                // the current culture.
                ObjGimModComProgramActividad.dtmfechaComprom = Convert.ToDateTime((opcion.datosOpciones.dtmfechaComprom.ToString().Replace('-', '/') + " " + varFecha.ToString("HH:mm:ss tt")));
                // A blank duration becomes 0 rather than failing the integer conversion.
                ObjGimModComProgramActividad.inttiempoActividad = opcion.datosOpciones.inttiempoActividad.Value.ToString().Trim() != "" ? Convert.ToInt32(opcion.datosOpciones.inttiempoActividad.Value.ToString().Trim()) : 0;

                // Automatic email applies only to activity types 3 and 4. With no else branch,
                // values set by an earlier option stay on the shared object.
                if (ObjGimModComProgramActividad.inttipoActividad == 3 || ObjGimModComProgramActividad.inttipoActividad == 4)
                {
                    if ((Boolean)opcion.datosOpciones.chkAutomatica.Value == true)
                    {
                        ObjGimModComProgramActividad.dtmEnvioEmailAutom = ObjGimModComProgramActividad.dtmfechaComprom;
                        ObjGimModComProgramActividad.bitenvioEmailAutom = true;
                    }
                }
                ObjGimModComProgramActividad.bitenvioAlerta = false;
                // A blank alert value is stored as 0.
                ObjGimModComProgramActividad.intalerta = Convert.ToInt32(string.IsNullOrEmpty(opcion.datosOpciones.intalerta.Value.ToString().Trim()) ? "0" : opcion.datosOpciones.intalerta.Value.ToString().Trim());
                ObjGimModComProgramActividad.emp_identifi = opcion.datosOpciones.emp_identifi.Value.ToString().Trim();
                ObjGimModComProgramActividad.bitAutomatico = true;
                // The literal "SELECCIONE" is stored as 0.
                ObjGimModComProgramActividad.intPlantillaAutom = Convert.ToInt32(opcion.datosOpciones.intPlantillaAutom.Value.ToString().Trim() == "SELECCIONE" ? "0" : opcion.datosOpciones.intPlantillaAutom.Value.ToString().Trim());
                ObjGimModComProgramActividad.estado = 1;
                ObjGimModComProgramActividad.intSucursal = intSucursal;
                ObjGimModComProgramActividad.cam_id = null;
                ObjGimModComProgramActividad.bitrenueva = false;
                ObjGimModComProgramActividad.strNombreActividad = opcion.datosOpciones.strNombreActividad.Value.ToString().Trim();
            }
            return ObjGimModComProgramActividad;
        }
    }
}
