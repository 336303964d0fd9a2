/*
 * Saves a points program for the current employee's cdgimnasio from three JSON strings: general
 * program data, its branches and its additional-charge point values. The stored employee session
 * is checked first. ValidarFechas then checks the request against the active programs. The request
 * either updates an existing program or inserts a new one, and afterwards writes one child row per
 * branch and per additional charge, keyed by the program id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net.Http;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Newtonsoft.Json;

namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public partial class Empleado_Configuracion_Configuraciones : System.Web.UI.Page
    {
        /// <summary>
        /// Static page method that client script can call. Both save paths return true, and every
        /// failure reaches the caller as an exception.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool guardarProgramasPuntos(string datosProgramaPuntos, string datosProgramaSede, string datosProgramaCobrosAdicionales)
        {
            ObjSession sesion = new ObjSession();
            // The object built on the line above is replaced by the one in session. If no employee
            // is stored, "DeadSession" is thrown before any JSON is parsed.
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null)
            {
                throw new Exception("DeadSession");
            }

            // The JSON is read dynamically. programaPuntos is indexed as an array, and only its
            // element 0 is used for the program fields, the save type and the id.
            dynamic programaPuntos = JsonConvert.DeserializeObject(datosProgramaPuntos);
            dynamic sedesPrograma = JsonConvert.DeserializeObject(datosProgramaSede);
            dynamic cobrosAdicionales = JsonConvert.DeserializeObject(datosProgramaCobrosAdicionales);

            ProgramaPuntosBLL objBLLProgramaPuntos = new ProgramaPuntosBLL(sesion.cdgimnasio);
            // These three entity instances are reused for every loop iteration below. Each
            // iteration overwrites all the fields it sets before making its BLL call.
            tblConfiguracion_Programa_Puntos progPuntos = new tblConfiguracion_Programa_Puntos();
            tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det progPuntosCoborsos = new tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det();
            tblConfiguracion_Programa_Puntos_Sedes_Det progPuntosSedes = new tblConfiguracion_Programa_Puntos_Sedes_Det();

            List<tblConfiguracion_Programa_Puntos> programasActivos = new List<tblConfiguracion_Programa_Puntos>();
            // The active programs for this cdgimnasio are passed to ValidarFechas together with
            // the save type and the program id.
            programasActivos = objBLLProgramaPuntos.getProgramasPuntosActivos(sesion.cdgimnasio);

            // When ValidarFechas returns false, nothing is written and the overlap exception in
            // the else branch is thrown.
            if (ValidarFechas(programaPuntos, programasActivos, programaPuntos[0].tipoGuardado.Value, Convert.ToInt32(programaPuntos[0].idProgramaPuntos)))
            {
                //datos generales de el programa de puntos
                progPuntos.fechaFinal = (programaPuntos[0].fechafinal.Value.ToString() == "") ? (DateTime?)null : Convert.ToDateTime(programaPuntos[0].fechafinal.Value);
                // An empty string becomes null, so the end and limit dates are optional. The start
                // date below has no such check, and Convert.ToDateTime throws on an empty value.
                progPuntos.fechaLimite = (programaPuntos[0].fechaLimite.Value.ToString() == "") ? (DateTime?)null : Convert.ToDateTime(programaPuntos[0].fechaLimite.Value.ToString());
                progPuntos.nombrePrograma = programaPuntos[0].nombrePrograPuntos.Value.ToString();
                progPuntos.fechaInicio = Convert.ToDateTime(programaPuntos[0].fechaInicial.Value);
                progPuntos.bitAcumularPuntosXfactura = Convert.ToBoolean(programaPuntos[0].bitPuntosFacturaPuntos);
                progPuntos.CantidadDineroXFactura = Convert.ToInt32(programaPuntos[0].cantidadDineroPuntos);
                progPuntos.CantidadPuntosXFactura = Convert.ToInt32(programaPuntos[0].cantPuntosFactura);
                progPuntos.bitAcumularPuntosXIngresos = Convert.ToBoolean(programaPuntos[0].bitProgramaPuntosIngresos);
                progPuntos.numeroIngresos = Convert.ToInt32(programaPuntos[0].cantidadIngresosPuntos.Value);
                progPuntos.tipoCadaXIngreso = Convert.ToInt32(programaPuntos[0].tipoIngresoPuntos.Value);
                progPuntos.CantidadPuntosXIngreso = Convert.ToInt32(programaPuntos[0].cantidadPuntosIngreso.Value.ToString());
                progPuntos.Estado = Convert.ToBoolean(programaPuntos[0].estado);
                progPuntos.cdgimnasio = sesion.cdgimnasio;

                // Only the exact value "editar" updates. Any other tipoGuardado takes the insert
                // path.
                if (programaPuntos[0].tipoGuardado.Value == "editar")
                {
                    int idProgramaPuntos = programaPuntos[0].idProgramaPuntos;
                    bool result = objBLLProgramaPuntos.ActualizarProgramaPuntos(sesion.cdgimnasio, progPuntos, idProgramaPuntos);

                    //actualizar cobrosAdicionales
                    if (cobrosAdicionales != null)
                    {
                        // start is true only for the first charge, so the BLL call can tell the
                        // first row of the batch apart. With three charges it receives true,
                        // false, false.
                        bool start = true;
                        foreach (var cobroAdicional in cobrosAdicionales)
                        {
                            progPuntosCoborsos.idCobroAdicional = Convert.ToInt32(cobroAdicional.idCobroAdicional.Value);
                            progPuntosCoborsos.estado = true;
                            progPuntosCoborsos.Puntos = Convert.ToInt32(cobroAdicional.valorPuntosCobroAdicional.Value);
                            progPuntosCoborsos.idProgramaPuntos = idProgramaPuntos;
                            progPuntosCoborsos.cdgimnasio = sesion.cdgimnasio;

                            // The program id is passed both inside the entity and as a separate
                            // argument.
                            result = objBLLProgramaPuntos.ActualizarCobrosAdicionalesPuntos(sesion.cdgimnasio, progPuntosCoborsos, start, idProgramaPuntos);
                            start = false;
                        }
                    }

                    // The branch loop passes its own first-item flag to ActualizarSedesPuntos, in
                    // the same way as the charges.
                    bool startSede = true;
                    foreach (var sede in sedesPrograma)
                    {
                        progPuntosSedes.idProgramaPuntos = idProgramaPuntos;
                        progPuntosSedes.idSede = Convert.ToInt32(sede.idSedePuntos.Value);
                        progPuntosSedes.estado = true;
                        progPuntosSedes.cdgimnasio = sesion.cdgimnasio;
                        result = objBLLProgramaPuntos.ActualizarSedesPuntos(sesion.cdgimnasio, progPuntosSedes, startSede, idProgramaPuntos);
                        startSede = false;
                    }

                    return true;
                }
                else
                {
                    bool result = objBLLProgramaPuntos.InsertProgramaPuntos(sesion.cdgimnasio, progPuntos);
                    // The new program id is read only after the insert. The charge and branch rows
                    // below depend on it as their program id, so this call must stay after
                    // InsertProgramaPuntos.
                    int idProgramaPuntos = objBLLProgramaPuntos.getConsecutivoProgramaPuntos(sesion.cdgimnasio);

                    //insertar cobrosAdicionales
                    if (cobrosAdicionales != null)
                    {
                        // On insert, no first-item flag is used, and each charge is inserted
                        // individually.
                        foreach (var cobroAdicional in cobrosAdicionales)
                        {
                            progPuntosCoborsos.idCobroAdicional = Convert.ToInt32(cobroAdicional.idCobroAdicional.Value);
                            progPuntosCoborsos.estado = true;
                            progPuntosCoborsos.Puntos = Convert.ToInt32(cobroAdicional.valorPuntosCobroAdicional.Value);
                            progPuntosCoborsos.idProgramaPuntos = idProgramaPuntos;
                            progPuntosCoborsos.cdgimnasio = sesion.cdgimnasio;

                            result = objBLLProgramaPuntos.InsertCobrosAdicionalesPuntos(sesion.cdgimnasio, progPuntosCoborsos);
                        }
                    }
                    else
                    {
                        result = true;
                    }

                    // One branch row is inserted per entry in sedesPrograma, each linked to the id
                    // read above.
                    foreach (var sede in sedesPrograma)
                    {
                        progPuntosSedes.idProgramaPuntos = idProgramaPuntos;
                        progPuntosSedes.idSede = Convert.ToInt32(sede.idSedePuntos.Value);
                        progPuntosSedes.estado = true;
                        progPuntosSedes.cdgimnasio = sesion.cdgimnasio;
                        result = objBLLProgramaPuntos.InsertSedesPuntos(sesion.cdgimnasio, progPuntosSedes);
                    }
                    // True is returned once the loops finish, whatever value result holds.
                    return true;
                }
            }

            else
            {
                // The message says the program cannot be created because it overlaps another
                // points program. The same message is used for the edit path.
                throw new Exception("No se puede crear este programa puntos por que hay un programa que se solapa con otro programa de puntos.");
            }
        }
    }
}
