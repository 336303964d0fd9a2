/*
 * Saves the appointment data sent from the clinical history page as movement rows linked to one
 * consultation: objectives and personal, family, sports and occupational antecedents. Each of the
 * five groups is read from the first element's datosCita and handled the same way. A probe on the
 * group's Value decides whether it holds a list of items, and if so, each item becomes one row
 * stamped with the consultation, the company code, the employee name and the current time. The
 * groups run in a fixed order, and any exception ends the whole call.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.CodeDom.Compiler;
using System.Web;
namespace Solnotra.NorriVo.Medisoft.Paciente
{
    public partial class HistoriaClinica : System.Web.UI.Page
    {

        /// <summary>
        /// GUARDAR MOVIMIENO DATOS CITA
        /// </summary>
        /// <param name="JSON_Datos"></param>
        /// <param name="idConsulta"></param>
        /// <param name="cdgimnasio"></param>
        /// <param name="nombreEmpleado"></param>
        /// <returns></returns>
        [WebMethod]
        public static bool guardarMovimientoDatosCita(dynamic JSON_Datos, int idConsulta, int cdgimnasio, string nombreEmpleado)
        {
            // The outer handler only rethrows, so the caller never receives false. Either every
            // group finishes and true is returned, or the exception reaches the web method caller.
            try
            {
                // Despite its name, this flag ends up true exactly when Objetivos has no readable
                // Value, which is the case that leads to inserting rows.
                bool error_objetivos = false;
                int rowAffected_Objetivos = 0;

                // Probes the shape of Objetivos. If it is a single value such as "", Value can be
                // read and the flag stays false, so nothing is inserted. If reading Value throws,
                // as for a list of objects, the catch marks the group for insertion. A non-empty
                // single value also leaves the flag false.
                try
                {
                    if (JSON_Datos[0].datosCita.Objetivos.Value == "") error_objetivos = false;
                }
                catch (Exception ex)
                {
                    // Reaching here means Objetivos was not a plain value. For example,
                    // [{idObjetivo:"3",descObjetivo:"bajar peso"}] lands here and later yields one
                    // row with intFkObjetivo 3.
                    error_objetivos = true;
                }

                if (error_objetivos)
                {
                    global::NorriVo.Core.BLL.MovimientoObjetivoBll movimientoObjetivoBll = new global::NorriVo.Core.BLL.MovimientoObjetivoBll();

                    // One insert per item, in the order received. Duplicate items produce
                    // duplicate rows, since nothing here compares them.
                    foreach (dynamic item in JSON_Datos[0].datosCita.Objetivos)
                    {
                        global::NorriVo.Core.DAL.tblMovimientoObjetivos movObjetivo = new global::NorriVo.Core.DAL.tblMovimientoObjetivos() { intFkConsulta = idConsulta };
                        // The id may arrive as text or as a number. Convert.ToInt32 accepts both,
                        // and throws for non-numeric text, which aborts the whole save.
                        movObjetivo.intFkObjetivo = Convert.ToInt32(item.idObjetivo.Value);
                        movObjetivo.intEmpresa = cdgimnasio;
                        movObjetivo.strNota = item.descObjetivo.Value;
                        movObjetivo.strUsuarioCreacion = nombreEmpleado;
                        // DateTime.Now is read per item, so rows in one call can carry slightly
                        // different creation times.
                        movObjetivo.datFechaCreacion = DateTime.Now;
                        // Only the count from the last insert survives, because each iteration
                        // overwrites it.
                        rowAffected_Objetivos = movimientoObjetivoBll.insertarMovimientoObjetivo(movObjetivo);
                    }
                }

                //MANEJO DE ERRORES ANTECEDENTES PERSONALES QUEDA ERROR_PERSONALE VERDADERO
                //DE LO CONTRARIO QUEDA FALSO
                bool error_personales = false;
                int rowAffected_personales = 0;
                try
                {
                    // Same shape probe as for objectives. A readable Value such as "" skips this
                    // group, and a throwing read means a list to insert.
                    if (JSON_Datos[0].datosCita.AntecedentesPersonales.Value == "") error_personales = false;
                }
                catch (Exception ex)
                {
                    error_personales = true;
                }

                if (error_personales)
                {
                    global::NorriVo.Core.BLL.MovimientoAntecedentePersonalBll movimientoAntecedentePersonalBll = new global::NorriVo.Core.BLL.MovimientoAntecedentePersonalBll();

                    // Each item must expose idAntecedentePersonal and descAntecedentePersonal. A
                    // missing member throws here and stops the remaining groups.
                    foreach (dynamic item in JSON_Datos[0].datosCita.AntecedentesPersonales)
                    {
                        var movPersonal = new global::NorriVo.Core.DAL.tblMovimientoAntecedentesPersonales() { intFkConsulta = idConsulta };
                        movPersonal.intFkAntecedentePersonal = Convert.ToInt32(item.idAntecedentePersonal.Value);
                        movPersonal.intEmpresa = cdgimnasio;
                        movPersonal.strNota = item.descAntecedentePersonal.Value;
                        movPersonal.strUsuarioCreacion = nombreEmpleado;
                        movPersonal.datFechaCreacion = DateTime.Now;
                        rowAffected_personales = movimientoAntecedentePersonalBll.insertarMovimientoAntecedentePersonal(movPersonal);
                    }
                }

                //MANEJO DE ERRORES ANTECEDENTES FAMILIARES QUEDA ERROR_FAMILIARES VERDADERO
                //DE LO CONTRARIO QUEDA FALSO
                bool error_familiares = false;
                int rowAffected_familiares = 0;
                try
                {
                    // Same probe for family antecedents, run only after objectives and personal
                    // antecedents have been processed.
                    if (JSON_Datos[0].datosCita.AntecedentesFamiliares.Value == "") error_familiares = false;
                }
                catch (Exception ex)
                {
                    error_familiares = true;
                }

                if (error_familiares)
                {
                    global::NorriVo.Core.BLL.MovimientoAntecedenteFamiliarBll movimientoAntecedenteFamiliarBll = new global::NorriVo.Core.BLL.MovimientoAntecedenteFamiliarBll();
                    foreach (dynamic item in JSON_Datos[0].datosCita.AntecedentesFamiliares)
                    {
                        var movFamiliar = new global::NorriVo.Core.DAL.tblMovimientoAntecedentesFamiliares() { intFkConsulta = idConsulta };
                        // Convert.ToInt32 on a non-numeric id throws, which ends the call before
                        // the sports and occupational groups run.
                        movFamiliar.intFkAntecedenteFamiliar = Convert.ToInt32(item.idAntecedenteFamiliar.Value);
                        movFamiliar.strNota = item.descAntecedenteFamiliar.Value;
                        movFamiliar.intEmpresa = cdgimnasio;
                        movFamiliar.strUsuarioCreacion = nombreEmpleado;
                        movFamiliar.datFechaCreacion = DateTime.Now;
                        rowAffected_familiares = movimientoAntecedenteFamiliarBll.insertarMovimientoAntecedenteFamiliar(movFamiliar);
                    }
                }

                //MANEJO DE ERRORES ANTECEDENTES DEPORTIVOS QUEDA ERROR_DEPORTIVO VERDADERO
                //DE LO CONTRARIO QUEDA FALSO
                bool error_deportivos = false;
                int rowAffected_deportivos = 0;
                try
                {
                    // Same probe for sports antecedents. An empty-string value means no rows for
                    // this group.
                    if (JSON_Datos[0].datosCita.AntecedentesDeportivos.Value == "") error_deportivos = false;
                }
                catch (Exception ex)
                {
                    error_deportivos = true;
                }

                if (error_deportivos)
                {
                    global::NorriVo.Core.BLL.MovimientoAntecedenteDeportivoBll movimientoAntecedenteDeportivoBll = new global::NorriVo.Core.BLL.MovimientoAntecedenteDeportivoBll();
                    foreach (dynamic item in JSON_Datos[0].datosCita.AntecedentesDeportivos)
                    {
                        // Every row in this group takes the same consultation id, so all items
                        // attach to the one consultation passed in.
                        var movDeportivo = new global::NorriVo.Core.DAL.tblMovimientoAntecedentesDeportivos() { intFkConsulta = idConsulta };
                        movDeportivo.intFkAntecedenteDeportivo = Convert.ToInt32(item.idAntecedenteDeportivo.Value);
                        movDeportivo.strNota = item.descAntecedenteDeportivo.Value;
                        movDeportivo.intEmpresa = cdgimnasio;
                        movDeportivo.strUsuarioCreacion = nombreEmpleado;
                        movDeportivo.datFechaCreacion = DateTime.Now;
                        rowAffected_deportivos = movimientoAntecedenteDeportivoBll.insertarMovimientoAntecedenteDeportivo(movDeportivo);
                    }
                }

                //MANEJO DE ERRORES ANTECEDENTES OCUPACIONALES QUEDA ERROR_OCUPACIONAL VERDADERO
                //DE LO CONTRARIO QUEDA FALSO
                bool error_ocupacional = false;
                int rowAffected_ocupacional = 0;
                try
                {
                    // Last probe, for occupational antecedents. It uses the same rule: a readable
                    // Value skips the group, and a failed read triggers the loop.
                    if (JSON_Datos[0].datosCita.AntecedentesOcupacionales.Value == "") error_ocupacional = false;
                }
                catch (Exception ex)
                {
                    error_ocupacional = true;
                }

                if (error_ocupacional)
                {
                    global::NorriVo.Core.BLL.MovimientoAntecedenteOcupacionalBll movimientoAntecedenteOcupacionalBll = new global::NorriVo.Core.BLL.MovimientoAntecedenteOcupacionalBll();
                    // This iteration expects a sequence of objects carrying idOcupacional-style
                    // fields named idAntecedenteOcupacional and descAntecedenteOcupacional.
                    foreach (dynamic item in JSON_Datos[0].datosCita.AntecedentesOcupacionales)
                    {
                        var movOcupacional = new global::NorriVo.Core.DAL.tblMovimientoAntecedentesOcupacionales() { intFkConsulta = idConsulta };
                        movOcupacional.intFkAntecedenteOcupacional = Convert.ToInt32(item.idAntecedenteOcupacional.Value);
                        movOcupacional.strNota = item.descAntecedenteOcupacional.Value;
                        movOcupacional.intEmpresa = cdgimnasio;
                        movOcupacional.strUsuarioCreacion = nombreEmpleado;
                        movOcupacional.datFechaCreacion = DateTime.Now;
                        rowAffected_ocupacional = movimientoAntecedenteOcupacionalBll.insertarMovimientoAntecedenteOcupacional(movOcupacional);
                    }
                }
                // Reached only when all five groups were either skipped or fully inserted.
                return true;
            }
            catch (Exception ex)
            {
                // Passes any failure from the probes' fallout, conversions or inserts on to the
                // caller of the web method.
                throw ex;
            }
        }
    }
}
