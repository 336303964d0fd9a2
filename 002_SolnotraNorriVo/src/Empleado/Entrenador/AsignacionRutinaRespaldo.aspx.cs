namespace Solnotra.NorriVo.Empleado.Entrenador
{

    using global::NorriVo.Core.BLL;
    using global::NorriVo.Core.DAL;

    using System;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using MSCaptcha;

    using Suprema;

    using WebControl = System.Web.UI.WebControls.WebControl;
    using Microsoft.Reporting.WebForms;
    using Newtonsoft.Json;
    using System.Drawing.Imaging;
    using System.Data.SqlClient;
    using System.Net.Mail;
    using MercadoPago.DataStructures.Customer;
    using Openpay;
    using Openpay.Entities;
    using Openpay.Entities.Response;
    using Openpay.Entities.Request;
using ClosedXML.Excel;

    public partial class Empleado_Entrenador_AsignacionRutinaRespaldo : System.Web.UI.Page
    {
        /// <summary>
        /// Construye una rutina a partir de un objeto rutina.
        /// </summary>
        /// <param name="rutina">Objeto rutina</param>
        /// <param name="cliente">cliente al que sera asignada la rutina</param>
        /// <param name="plantilla">Si la rutina sera un plantilla o no. 1, si es plantilla y 0, si no lo es</param>
        /// <returns>Rutina construida a partir de los parámetros recibidos</returns>
        public static tblRutinasClientes ConstruirTblRutinas(dynamic rutina, string cliente, int plantilla)
        {
            var borrame = new RutinaTipoEjercicioBll();

            // Only plantilla and cliente come from the parameters; every other field is read from
            // the dynamic rutina by property name, with 0 passed as the fallback for the integer
            // fields. An Id of 0 therefore stands for the fallback, so that case needs care when
            // the record is saved. The validity date is parsed with the current thread culture.
            // Text that cannot be parsed makes Convert.ToDateTime throw FormatException, and then
            // no record is returned. A null or blank string leaves the validity date null.
            string vigencia = ObtenerStringDesdeDynamic(rutina, "Vigencia");
            var tblRut = new tblRutinasClientes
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
                datVigencia = string.IsNullOrWhiteSpace(vigencia) ? (DateTime?)null : Convert.ToDateTime(vigencia)
            };
            // The record is only built here and nothing is saved, so the caller must persist it.
            return tblRut;
        }
    }
}
