/*
 * Builds a tblRutinasClientes record for a client from a loosely typed routine object by reading
 * named members through the ObtenerEnteroDesdeDynamic, ObtenerStringDesdeDynamic and
 * ObtenerBoolDesdeDynamic helpers, with client and template taken from the caller rather than the
 * object.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Suprema;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using System.Web.UI.HtmlControls;
using System.Linq.Expressions;
using System.Data.SqlClient;
using ClosedXML.Excel;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_AsignacionRutinaModulo : System.Web.UI.Page
    {
        /// <summary>
        /// Integer members are read with a fallback of 0; intPlantilla and strIdentificacionCliente
        /// always come from the parameters.
        /// </summary>
        public static tblRutinasClientes ConstruirTblRutinas(dynamic rutina, string cliente, Int32 plantilla)
        {
            RutinaTipoEjercicioBll rutinaTipoEjercicioBll = new RutinaTipoEjercicioBll();
            tblRutinasClientes rutina_ = new tblRutinasClientes
            {
                intPKRutina = ObtenerEnteroDesdeDynamic(rutina, "Id", 0),
                strDescripcion = ObtenerStringDesdeDynamic(rutina, "Descripcion"),
                strCiclo = ObtenerStringDesdeDynamic(rutina, "Ciclo"),
                intDiasRutina = ObtenerEnteroDesdeDynamic(rutina, "DiasRutina", 0),
                bitActivo = ObtenerBoolDesdeDynamic(rutina, "Activo"),
                intTipoRutina = ObtenerEnteroDesdeDynamic(rutina, "TipoRutina", 0),
                strComentarios = ObtenerStringDesdeDynamic(rutina, "Comentarios"),
                intPlantilla = plantilla,
                strIdentificacionCliente = cliente,
                bitSolicitaMedicion = ObtenerBoolDesdeDynamic(rutina, "SolicitaMedicion"),
                intMedicion = ObtenerEnteroDesdeDynamic(rutina, "Medicion", 0),
            };
            // Any exception from converting Vigencia is swallowed, so a bad date leaves
            // datVigencia as the initializer left it and the record is still returned.
            try
            { rutina_.datVigencia = Convert.ToDateTime(ObtenerStringDesdeDynamic(rutina, "Vigencia")); } catch { }
            return rutina_;
        }
    }
}
