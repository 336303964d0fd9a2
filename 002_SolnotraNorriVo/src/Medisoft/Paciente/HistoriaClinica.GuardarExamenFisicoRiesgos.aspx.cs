/*
 * Saves back, upper-hip and lower-hip risk scores from a dynamic JSON form payload as movement
 * rows for one consultation. The static method reads entries 4, 6 and 5 of the examenFisico list
 * in the third element of JSON_Datos. For each entry, a try/catch probe decides whether its risk
 * field should be looped over as a collection of items. Each item becomes one row stamped with the
 * consultation, company, employee name and current time, and is passed to the matching Bll
 * object's insertar method. Any failure is rethrown as one wrapped exception.
 */
using MSCaptcha;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Reporting.WebForms;
using System.Xml.Serialization;
using System.Web.Services;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;
using System.Data.SqlClient;
using b = barcodescsharp;
using System.Data.Linq;
using Solnotra.NorriVo.Medisoft;
using OpenPayNet.Entities;
using System.Drawing.Imaging;
using System.Net.Http;
using System.ComponentModel.DataAnnotations;
using NorriVo.Core.BLL;
using System.Security.Cryptography;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Medisoft.Paciente
{
    public partial class HistoriaClinica : System.Web.UI.Page
    {
        /// <summary>
        /// The caller must pass JSON_Datos with at least three elements, and its examenFisico must
        /// have at least seven entries. Indexing a missing element throws, and that exception
        /// surfaces through the outer catch.
        /// </summary>
        public static void guardarExamenFisicoRiesgos(dynamic JSON_Datos, int idConsulta, int cdgimnasio, string nombreEmpleado)
        {
            try
            {
                if (JSON_Datos[2].examenFisico[4] != null)
                {
                    var movimientoRiesgoEspaldaBll = new MovimientoRiesgoEspaldaBll();

                    bool error = false;
                    try
                    {
                        // The flag ends up true only when reading Value on the field throws, as
                        // happens when the field holds an array rather than a single value. A
                        // missing field, an empty string or any other plain value leaves the flag
                        // false, and nothing is saved for the back section.
                        if (JSON_Datos[2].examenFisico[4].riesgoespalda != null && JSON_Datos[2].examenFisico[4].riesgoespalda.Value == "")
                            error = false;
                    }
                    catch (Exception)
                    {
                        error = true;
                    }
                    if (error)
                    {
                        // Each element must expose idRiesgoEspalda and valor, each with a Value;
                        // an element lacking either throws and stops the method.
                        foreach (var riesgoespalda in JSON_Datos[2].examenFisico[4].riesgoespalda)
                        {

                            var tblMovimientoRiesgoEspalda = new tblMovimientoRiesgoEspalda();

                            // Empty strings become 0. For example, an item with idRiesgoEspalda
                            // "3" and valor "" yields foreign key 3 and value 0. A non-numeric
                            // string makes Convert.ToInt32 throw, which ends the whole method
                            // through the outer catch; rows inserted earlier in this call are not
                            // removed here.
                            int intFkRiesgoEspalda = riesgoespalda.idRiesgoEspalda.Value != "" ? Convert.ToInt32(riesgoespalda.idRiesgoEspalda.Value) : 0;
                            int intValor = riesgoespalda.valor.Value != "" ? Convert.ToInt32(riesgoespalda.valor.Value) : 0;

                            tblMovimientoRiesgoEspalda.intFkConsulta = idConsulta;
                            tblMovimientoRiesgoEspalda.intFkRiesgoEspalda = intFkRiesgoEspalda;
                            tblMovimientoRiesgoEspalda.intValor = intValor;
                            tblMovimientoRiesgoEspalda.intEmpresa = cdgimnasio;
                            tblMovimientoRiesgoEspalda.strUsuarioCreacion = nombreEmpleado;
                            // DateTime.Now is read once per row, so rows written in the same call
                            // can carry slightly different timestamps.
                            tblMovimientoRiesgoEspalda.datFechaCreacion = DateTime.Now;
                            movimientoRiesgoEspaldaBll.insertar(tblMovimientoRiesgoEspalda);
                        }
                    }
                }

                // Upper-hip data comes from entry 6 and is saved before entry 5, after all back
                // rows. The same probe decides whether riesgocaderasupe is iterated.
                if (JSON_Datos[2].examenFisico[6] != null)
                {
                    var MovimientoRiesgoCaderaSuperiorBll = new MovimientoRiesgoCaderaSuperiorBll();

                    bool error = false;
                    try
                    {
                        if (JSON_Datos[2].examenFisico[6].riesgocaderasupe != null && JSON_Datos[2].examenFisico[6].riesgocaderasupe.Value == "")
                            error = false;
                    }
                    catch (Exception)
                    {
                        error = true;
                    }
                    if (error)
                    {
                        foreach (var riesgocaderasupe in JSON_Datos[2].examenFisico[6].riesgocaderasupe)
                        {

                            var tblMovimientoRiesgoCaderaSuperior = new tblMovimientoRiesgoCaderaSuperior();

                            // Items here use idRiesgoCaderaSupe and valor, with the same
                            // empty-to-zero rule.
                            int intFkRiesgoCaderaSuperior = riesgocaderasupe.idRiesgoCaderaSupe.Value != "" ? Convert.ToInt32(riesgocaderasupe.idRiesgoCaderaSupe.Value) : 0;
                            int intValor = riesgocaderasupe.valor.Value != "" ? Convert.ToInt32(riesgocaderasupe.valor.Value) : 0;

                            tblMovimientoRiesgoCaderaSuperior.intFkConsulta = idConsulta;
                            tblMovimientoRiesgoCaderaSuperior.intFkRiesgoCaderaSuperior = intFkRiesgoCaderaSuperior;
                            tblMovimientoRiesgoCaderaSuperior.intValor = intValor;
                            tblMovimientoRiesgoCaderaSuperior.intEmpresa = cdgimnasio;
                            tblMovimientoRiesgoCaderaSuperior.strUsuarioCreacion = nombreEmpleado;
                            tblMovimientoRiesgoCaderaSuperior.datFechaCreacion = DateTime.Now;
                            MovimientoRiesgoCaderaSuperiorBll.insertar(tblMovimientoRiesgoCaderaSuperior);
                        }
                    }
                }

                // Lower-hip data uses entry 5 and the field riesgocaderainfe, probed the same way.
                if (JSON_Datos[2].examenFisico[5] != null)
                {
                    var movimientoRiesgoCaderaInferiorBll = new MovimientoRiesgoCaderaInferiorBll();

                    bool error = false;
                    try
                    {
                        if (JSON_Datos[2].examenFisico[5].riesgocaderainfe != null && JSON_Datos[2].examenFisico[5].riesgocaderainfe.Value == "")
                            error = false;
                    }
                    catch (Exception)
                    {
                        error = true;
                    }
                    if (error)
                    {
                        foreach (var riesgocaderainfe in JSON_Datos[2].examenFisico[5].riesgocaderainfe)
                        {

                            var tblMovimientoRiesgoCaderaInferior = new tblMovimientoRiesgoCaderaInferior();

                            // The same empty-to-zero rule applies to idRiesgoCaderaInfe and valor.
                            int intFkRiesgoCaderaInferior = riesgocaderainfe.idRiesgoCaderaInfe.Value != "" ? Convert.ToInt32(riesgocaderainfe.idRiesgoCaderaInfe.Value) : 0;
                            int intValor = riesgocaderainfe.valor.Value != "" ? Convert.ToInt32(riesgocaderainfe.valor.Value) : 0;

                            tblMovimientoRiesgoCaderaInferior.intFkConsulta = idConsulta;
                            tblMovimientoRiesgoCaderaInferior.intFkRiesgoCaderaInferior = intFkRiesgoCaderaInferior;
                            tblMovimientoRiesgoCaderaInferior.intValor = Convert.ToInt32(intValor);
                            tblMovimientoRiesgoCaderaInferior.intEmpresa = cdgimnasio;
                            tblMovimientoRiesgoCaderaInferior.strUsuarioCreacion = nombreEmpleado;
                            tblMovimientoRiesgoCaderaInferior.datFechaCreacion = DateTime.Now;
                            movimientoRiesgoCaderaInferiorBll.insertar(tblMovimientoRiesgoCaderaInferior);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Concatenating e puts the inner exception's full text, including its stack trace,
                // into the new message. The original exception is not set as InnerException, so
                // callers read the cause from the message only.
                throw new Exception("Error en guardarExamenFisicoRiesgos: " + e);
            }
        }
    }
}
