/*
 * Reads and changes the diagnosis master rows of one company (filtered by intEmpresa) through a
 * LINQ to SQL data context, and joins them with consultation records. Each public method opens its
 * own context from instanciaOBJCn and disposes it when it returns, so entities come back detached.
 * Inserts and updates then log a movement through MovementsBll, with JSON snapshots built by
 * GetDiagnosticEntityToMovement. An update takes its "before" snapshot prior to changing any
 * field. The constructor's company code only chooses how the context is built; each query filters
 * by its own cdgimnasio argument.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using NorriVo.Core.Helpers;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class DiagnosticosBll
    {
        /// <summary>
        /// Zero selects the parameterless context; any other value is passed to the context's
        /// constructor.
        /// </summary>
        private int _cdgimnasio = 0;
        public DiagnosticosBll()
        {
            _cdgimnasio = 0;
        }
        public DiagnosticosBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Builds a fresh context per call, for example new DiagnosticosBll(7) yields new
        /// AbstractEntityDataContext(7), while new DiagnosticosBll() yields the default one.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            AbstractEntityDataContext resultado;
            if (_cdgimnasio == 0)
            {
                resultado = new AbstractEntityDataContext();
            }
            else
            {
                resultado = new AbstractEntityDataContext(_cdgimnasio);
            }
            return resultado;
        }

        /// <summary>
        /// Returns every diagnosis of the company, active or not, as a DataTable named
        /// "Diagnosticos"; no match gives an empty table.
        /// </summary>
        public DataTable consultarDiagnosticos(int cdgimnasio)
        {
            using (AbstractEntityDataContext instanciaObjCn = instanciaOBJCn())
            {
                var queryconsultarDiagnosticos = from D in instanciaObjCn.tblDiagnosticos
                                                 where D.intEmpresa == cdgimnasio
                                                 select D;
                DataTable Documents = new DataTable();
                FuncionesGenerales obj = new FuncionesGenerales();
                // The conversion runs the deferred query, so it must happen before the using block
                // disposes the context.
                Documents = obj.LINQToDataTable(queryconsultarDiagnosticos);
                Documents.TableName = "Diagnosticos";
                return Documents;
            }
        }

        /// <summary>
        /// Returns null when no row matches both the company and the key.
        /// </summary>
        public tblDiagnosticos consultarDiagnosticos(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext instanciaObjCn = instanciaOBJCn())
            {
                return instanciaObjCn.tblDiagnosticos.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkDiagnostico == idMaestro);
            }
        }
        
        /// <summary>
        /// Inserts the row and then logs it; if SubmitChanges throws, no movement is recorded and
        /// the exception propagates.
        /// </summary>
        public bool insertar(NorriVo.Core.DAL.tblDiagnosticos diagnostico)
        {
            using (AbstractEntityDataContext instanciaObjCn = instanciaOBJCn())
            {
                instanciaObjCn.tblDiagnosticos.InsertOnSubmit(diagnostico);
                instanciaObjCn.SubmitChanges();
                MovementsBll log = new MovementsBll(diagnostico.intEmpresa);
                ConvertEntityToJSON<eDiagnosticMovement> convertEntity = new ConvertEntityToJSON<eDiagnosticMovement>();
                // An insert has no previous state, so the old value sent to the log is an empty
                // string.
                string oldValue = string.Empty;
                eDiagnosticMovement tm = GetDiagnosticEntityToMovement(diagnostico);
                string parameters = convertEntity.GetJSONFromEntity(tm);
                // The log runs after SubmitChanges, so the snapshot reflects the row as written;
                // "I" marks the movement as an insert.
                log.InsertMovement("tblDiagnosticos", "Diagnósticos", "I", diagnostico.intEmpresa, oldValue, parameters);
                return true;
            }
        }
        /// <summary>
        /// The row is located by cdgimnasio and idMaestro, not by the key inside diagnostico; only
        /// description, active flag and modification user and date are copied from it.
        /// </summary>
        public bool actualizar(NorriVo.Core.DAL.tblDiagnosticos diagnostico, int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext instanciaObjCn = instanciaOBJCn())
            {
                tblDiagnosticos Diagnostico1 = new tblDiagnosticos();
                Diagnostico1 = instanciaObjCn.tblDiagnosticos.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkDiagnostico == idMaestro);
                if (Diagnostico1 == null)
                    throw new Exception("No se encontró el antecedente deportivo");
                MovementsBll log = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<eDiagnosticMovement> convertEntity = new ConvertEntityToJSON<eDiagnosticMovement>();
                // The old snapshot must be taken before the assignments below, because they change
                // the tracked entity in place.
                eDiagnosticMovement tm1 = GetDiagnosticEntityToMovement(Diagnostico1);
                string oldValue = convertEntity.GetJSONFromEntity(tm1);
                // A null description keeps the stored one, whereas bitActivo and the modification
                // fields are always overwritten, even with default values.
                Diagnostico1.strDescripcion = diagnostico.strDescripcion == null ? Diagnostico1.strDescripcion : diagnostico.strDescripcion;
                Diagnostico1.bitActivo = diagnostico.bitActivo;
                Diagnostico1.strUsuarioModificacion = diagnostico.strUsuarioModificacion;
                Diagnostico1.datFechaModificacion = diagnostico.datFechaModificacion;
                instanciaObjCn.SubmitChanges();
                // Rebuilds the snapshot after SubmitChanges so the log receives the before and
                // after states as "U".
                tm1 = GetDiagnosticEntityToMovement(Diagnostico1);
                string parameters = convertEntity.GetJSONFromEntity(tm1);
                log.InsertMovement("tblDiagnosticos", "Diagnósticos", "U", cdgimnasio, oldValue, parameters);
                return true;
            }
        }

        /// <summary>
        /// Copies the eight diagnosis fields into a movement entity without touching the database;
        /// callers serialize it to JSON.
        /// </summary>
        public eDiagnosticMovement GetDiagnosticEntityToMovement(tblDiagnosticos Diagnostic)
        {
            eDiagnosticMovement tm = new eDiagnosticMovement
            {
                intPkDiagnostico = Diagnostic.intPkDiagnostico,
                strDescripcion = Diagnostic.strDescripcion,
                intEmpresa = Diagnostic.intEmpresa,
                bitActivo = Diagnostic.bitActivo,
                strUsuarioCreacion = Diagnostic.strUsuarioCreacion,
                datFechaCreacion = Diagnostic.datFechaCreacion,
                strUsuarioModificacion = Diagnostic.strUsuarioModificacion,
                datFechaModificacion = Diagnostic.datFechaModificacion
            };
            return tm;
        }

        /// <summary>
        /// Deletes a diagnosis only if it exists for the company and getRegisterDiagnostic finds no
        /// consultation record for its key; otherwise it throws and nothing is deleted.
        /// </summary>
        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            
            using (AbstractEntityDataContext instanciaObjCn = instanciaOBJCn())
            {
                tblDiagnosticos Diagnostico1 = new tblDiagnosticos();
                Diagnostico1 = instanciaObjCn.tblDiagnosticos.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkDiagnostico == idMaestro);
                if (Diagnostico1 == null)
                    throw new Exception("No se encontró el diagnostico");
                ConsultationDiagnosticBll objDataMaestros = new ConsultationDiagnosticBll();
                ConsultationDiagnostic EntityListConsultationDiagnostic;
                // Any non-null result means the diagnosis is in use, and the message names its
                // description.
                EntityListConsultationDiagnostic = objDataMaestros.getRegisterDiagnostic(idMaestro);
                if (EntityListConsultationDiagnostic != null)
                {
                    throw new Exception("Este dato maestro de " + Diagnostico1.strDescripcion +" no puede ser eliminado debido a que ya fue asignado a una consulta de historia clínica");
                }
                instanciaObjCn.tblDiagnosticos.DeleteOnSubmit(Diagnostico1);
                instanciaObjCn.SubmitChanges();
                return true;
            }

        }

        /// <summary>
        /// Returns true when at least one description of the company already equals the given
        /// text, ignoring case.
        /// </summary>
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext instanciaObjCn = instanciaOBJCn())
            {
                // Matches by case-insensitive equality: with "gingivitis" stored,
                // checking "gingi" returns false. A null descripcion makes ToLower throw.
                List<tblDiagnosticos> EntityListDiagnostico = instanciaObjCn.tblDiagnosticos.Where(AUX => AUX.intEmpresa == cdgimnasio && AUX.strDescripcion.ToLower() == descripcion.ToLower()).ToList<tblDiagnosticos>();
                // Any count above zero, including duplicates already stored, returns true.
                if (EntityListDiagnostico.Count() == 0)
                {
                    return false;
                }
                else
                    return true;
            }
            
        }

        /// <summary>
        /// The diagnoses noted in one consultation of the patient, with the diagnosis' description,
        /// the note and the consultation's professional and patient.
        /// </summary>
        public DataTable obtenerDiagnosticosXCedulaYCita(string identificacion, int cita, int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Inner joins drop movements whose diagnosis or consultation row is missing.
                var query = from MOV in objCn.tblMovimientoDiagnosticos
                            join DIA in objCn.tblDiagnosticos on MOV.intFkDiagnostico equals DIA.intPkDiagnostico
                            join CON in objCn.tblConsulta on MOV.intFkConsulta equals CON.intPkConsulta
                            where MOV.intFkConsulta == cita && MOV.intEmpresa == cdgimnasio &&
                                  CON.strIdentificacionPaciente == identificacion
                            select new
                            {
                                DIA.intPkDiagnostico,
                                CON.intPkConsulta,
                                CON.strIdentificacionEmpleado,
                                CON.strIdentificacionPaciente,
                                DIA.strDescripcion,
                                MOV.strNota
                            };
                // ToList runs the query while the context is still open; the resulting table has
                // one column per projected field.
                DataTable dt = new FuncionesGenerales().LINQToDataTable(query.ToList());
                dt.TableName = "DiagnosticosCita";
                return dt;
            }
        }
    }
}
