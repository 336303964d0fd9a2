/*
 * Reads and maintains a gym's catalogue of occupational history entries
 * (tblAntecedentesOcupacionales) and the entries recorded against clinic consultations
 * (tblMovimientoAntecedentesOcupacionales). Each method that touches the database opens its own
 * data context through instanciaOBJCn. That context is chosen by the gym id given to the
 * constructor, while the cdgimnasio passed to each method filters rows by intEmpresa. Results
 * leave as entities, as lists of id/value pairs, or as DataTables built by
 * FuncionesGenerales.LINQToDataTable. Inserts and updates take a snapshot with
 * GetOccupationalHistoryEntityToMovement, serialise it to JSON and log it through MovementsBll
 * after the database change is submitted.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class AntecedenteOcupacionalBll
    {
        /// <summary>
        /// Gym id used only to pick the data context constructor, never to filter rows; each method
        /// filters with its own cdgimnasio argument, which can differ from this one.
        /// </summary>
        private int _cdgimnasio = 0;

        public AntecedenteOcupacionalBll()
        {
            _cdgimnasio = 0;
        }

        public AntecedenteOcupacionalBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Builds a fresh context on each call, and callers wrap it in using so it is disposed when
        /// they return. With _cdgimnasio 0 the parameterless constructor is used; with any other
        /// value, e.g. 7, the call becomes new AbstractEntityDataContext(7).
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }
        /// <summary>
        /// Consultar datos de antecedenteOcupacional
        /// </summary>
        /// <param name="cdgimnasio">Id de gimnasio</param>
        /// <returns>Lista de datos de la entidad tblAntecedentesOcupacionales</returns>
        public DataTable consultarAntecedentesOcupacionales(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Returns all of the gym's entries, active and inactive. The query is deferred, so
                // the conversion below has to run before the using block disposes the context.
                var result = from AO in db.tblAntecedentesOcupacionales
                             where AO.intEmpresa == cdgimnasio
                             select AO;
                DataTable dt = new DataTable();
                FuncionesGenerales infoDt = new FuncionesGenerales();

                // The empty DataTable created above is replaced by the converted one.
                dt = infoDt.LINQToDataTable(result);
                // consultarAntecedentesOcupacionalesDetalleCita gives its table this same name,
                // although its columns differ.
                dt.TableName = "AntecedenteOcupacional";
                return dt;

            }
        }
        /// <summary>
        /// Method get information of tblAntecedentesOcupacionales
        /// and set at combobox or another option
        /// </summary>
        /// <param name="cdgimnasio">Gymn id</param>
        /// <returns></returns>
        public List<object> getDynamic(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // There is no bitActivo filter here, so inactive entries appear too;
                // getOccupationalHistory is the variant that keeps only active ones.
                // ToList<object> returns the eGenericEntity items typed as object.
                var result = (from AO in db.tblAntecedentesOcupacionales
                              where AO.intEmpresa == cdgimnasio
                              select new eGenericEntity
                              {
                                  id = AO.intPkAntecedenteOcupacional,
                                  value = AO.strDescripcion
                              }).ToList<object>();
                return result;

            }
        }

        public List<eGenericEntity> getOccupationalHistory(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Only the gym's active entries (bitActivo true), returned as typed id/description
                // pairs.
                var result = (from AO in db.tblAntecedentesOcupacionales
                              where AO.intEmpresa == cdgimnasio && AO.bitActivo == true
                              select new eGenericEntity
                              {
                                  id = AO.intPkAntecedenteOcupacional,
                                  value = AO.strDescripcion
                              }).ToList();
                return result;

            }
        }

        /// <summary>
        /// Consultar antecedente ocupacional de un gimnasio
        /// </summary>
        /// <param name="cdgimnasio">Id de gimnasio</param>
        /// <param name="idMaestro">Id del antecedente ocupacional</param>
        public tblAntecedentesOcupacionales consultarAntecedentesOcupacionales(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Returns null when no entry has this id in this gym; an id that belongs to
                // another gym also yields null.
                return db.tblAntecedentesOcupacionales.FirstOrDefault(x => (x.intEmpresa == cdgimnasio) && (x.intPkAntecedenteOcupacional == idMaestro));
            }
        }

        public DataTable consultarAntecedentesOcupacionalesDetalleCita(int cdgimnasio, int idcita)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // One row per entry recorded in consultation idcita, with the catalogue
                // description and the note taken in that consultation. Only the movement row is
                // filtered by intEmpresa; the catalogue row is matched by key alone. An unknown
                // idcita gives an empty table.
                var result = from MAP in db.tblMovimientoAntecedentesOcupacionales
                             join ANTP in db.tblAntecedentesOcupacionales on MAP.intFkAntecedenteOcupacional equals ANTP.intPkAntecedenteOcupacional
                             where MAP.intFkConsulta == idcita && MAP.intEmpresa == cdgimnasio
                             select new
                             {
                                 intPkAntecedenteOcupacional = ANTP.intPkAntecedenteOcupacional,
                                 strDescripcion = ANTP.strDescripcion,
                                 strNota = MAP.strNota
                             };
                DataTable dt = new DataTable();
                FuncionesGenerales infoDt = new FuncionesGenerales();

                dt = infoDt.LINQToDataTable(result);
                dt.TableName = "AntecedenteOcupacional";
                return dt;
            }
        }


        /// <summary>
        /// Guarda la informacion en base de datos del maestro de antcedentes ocupacionales
        /// </summary>
        /// <param name="antecedenteOcupacional">Datos del antecedente ocupacional</param>
        /// <returns></returns>
        public bool insertar(tblAntecedentesOcupacionales antecedenteOcupacional)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The row is submitted first, so the snapshot below is built from the entity after
                // it has been saved.
                db.tblAntecedentesOcupacionales.InsertOnSubmit(antecedenteOcupacional);
                db.SubmitChanges();

                // The movement is logged under the entity's own intEmpresa, not the constructor's
                // gym id. An insert has no prior state, so OldJson stays empty and the action code
                // is "I".
                MovementsBll movementBll = new MovementsBll(antecedenteOcupacional.intEmpresa);
                ConvertEntityToJSON<eOccupationalhistory> JsonEOH = new ConvertEntityToJSON<eOccupationalhistory>();
                string OldJson = string.Empty;
                eOccupationalhistory occupationalhistoryUpd = GetOccupationalHistoryEntityToMovement(antecedenteOcupacional);
                string NewJson = JsonEOH.GetJSONFromEntity(occupationalhistoryUpd);
                movementBll.InsertMovement("tblAntecedentesOcupacionales", "Antecedentes ocupacionales", "I", antecedenteOcupacional.intEmpresa, OldJson, NewJson);

                // Returns true whenever it completes; an error from the save or from the movement
                // log surfaces as an exception instead.
                return true;
            }
        }


        /// <summary>
        /// Actualiza un antecedentes ocupacionales
        /// </summary>
        /// <param name="antecendenteOcupacional">Datos antecendente ocupacional</param>
        /// <param name="cdgimnasio">Id de gimnasio</param>
        /// <param name="idMaestro">Id del antecedente ocupacional</param>
        /// <returns></returns>
        public bool actualizar(tblAntecedentesOcupacionales antecendenteOcupacional, int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                tblAntecedentesOcupacionales antecedenteOcupacional = new tblAntecedentesOcupacionales();

                // The incoming antecendenteOcupacional carries the new values.
                // antecedenteOcupacional is the stored row that receives them, and a missing row
                // stops the update before anything is logged.
                antecedenteOcupacional = db.tblAntecedentesOcupacionales.FirstOrDefault(x => (x.intEmpresa == cdgimnasio) && (x.intPkAntecedenteOcupacional == idMaestro));
                if (antecedenteOcupacional == null)
                    throw new Exception("No se encontró el antecedente ocupacional");

                MovementsBll movementBll = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<eOccupationalhistory> JsonEOH = new ConvertEntityToJSON<eOccupationalhistory>();
                // The old snapshot must be taken before the assignments below. Taken afterwards,
                // OldJson would already hold the new values and the movement would show no change.
                eOccupationalhistory occupationalhistoryUpd = GetOccupationalHistoryEntityToMovement(antecedenteOcupacional);
                string OldJson = JsonEOH.GetJSONFromEntity(occupationalhistoryUpd);

                // A null description keeps the stored one, e.g. a stored "Operario" with an
                // incoming null stays "Operario". The next three fields are copied as given, null
                // or not, while strUsuarioCreacion and datFechaCreacion keep their stored values.
                antecedenteOcupacional.strDescripcion = (antecendenteOcupacional.strDescripcion == null) ? antecedenteOcupacional.strDescripcion : antecendenteOcupacional.strDescripcion;
                antecedenteOcupacional.bitActivo = antecendenteOcupacional.bitActivo;
                antecedenteOcupacional.strUsuarioModificacion = antecendenteOcupacional.strUsuarioModificacion;
                antecedenteOcupacional.datFechaModificacion = antecendenteOcupacional.datFechaModificacion;
                db.SubmitChanges();

                // A second snapshot of the same stored row, taken after SubmitChanges, gives
                // NewJson. The movement is logged with action "U" under the method's cdgimnasio.
                occupationalhistoryUpd = GetOccupationalHistoryEntityToMovement(antecedenteOcupacional);
                string NewJson = JsonEOH.GetJSONFromEntity(occupationalhistoryUpd);
                movementBll.InsertMovement("tblAntecedentesOcupacionales", "Antecedentes ocupacionales", "U", cdgimnasio, OldJson, NewJson);
                return true;
            }
        }

        /// <summary>
        /// Copies the eight fields into a separate eOccupationalhistory object, so the JSON made
        /// from it reflects the row at the moment of the call. actualizar relies on this to build
        /// distinct before and after snapshots of one tracked entity.
        /// </summary>
        public eOccupationalhistory GetOccupationalHistoryEntityToMovement(tblAntecedentesOcupacionales Occupationalhistory)
        {
            eOccupationalhistory MovementOccupationalhistory = new eOccupationalhistory
            {
                intPkAntecedenteOcupacional = Occupationalhistory.intPkAntecedenteOcupacional,
                strDescripcion = Occupationalhistory.strDescripcion,
                intEmpresa = Occupationalhistory.intEmpresa,
                bitActivo = Occupationalhistory.bitActivo,
                strUsuarioCreacion = Occupationalhistory.strUsuarioCreacion,
                datFechaCreacion = Occupationalhistory.datFechaCreacion,
                strUsuarioModificacion = Occupationalhistory.strUsuarioModificacion,
                datFechaModificacion = Occupationalhistory.datFechaModificacion
            };
            return MovementOccupationalhistory;


        }

        /// <summary>
        /// Elimina un antecedentes ocupacionales
        /// </summary>
        /// <param name="cdgimnasio">Id de gimnasio</param>
        /// <param name="idMaestro">Id del antecedente ocupacional</param>
        /// <returns></returns>
        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                tblAntecedentesOcupacionales antecedenteOcupacional = new tblAntecedentesOcupacionales();
                antecedenteOcupacional = db.tblAntecedentesOcupacionales.FirstOrDefault(x => (x.intEmpresa == cdgimnasio) && (x.intPkAntecedenteOcupacional == idMaestro));

                // Before deleting, asks ConsultationOccupationalHistoryBll whether the entry is
                // recorded in a consultation; that lookup receives only idMaestro, not the gym.
                // Any result blocks the deletion with an exception naming the entry.
                ConsultationOccupationalHistoryBll oOccupationalHistoryBll = new ConsultationOccupationalHistoryBll();
                ConsultationOccupationalHistory consultationOccupationalHistory = oOccupationalHistoryBll.getRegisterOccupationalHistory(idMaestro);

                if (consultationOccupationalHistory != null)
                    throw new Exception("Este dato maestro de " + antecedenteOcupacional.strDescripcion + " no puede ser eliminado debido a que ya fue asignado a una consulta de historia clínica");


                if (antecedenteOcupacional == null)
                    throw new Exception("No se encontró el antecedente ocupacional");

                // Unlike insertar and actualizar, deletion records no movement.
                db.tblAntecedentesOcupacionales.DeleteOnSubmit(antecedenteOcupacional);
                db.SubmitChanges();

                return true;
            }
        }

        /// <summary>
        /// Validar si hay repetidos en el maesto de antecedentes ocupacionales
        /// </summary>
        /// <param name="cdgimnasio">Id de gimnasio</param>
        /// <param name="descripcion">Descripcion del item enviado por usuario</param>
        /// <returns></returns>
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {

            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // This is a case-insensitive equality check. For example, with an existing
                // "Docente universitario", the input "docente" returns false. A
                // descripcion of null throws.
                var result = (from AUX in db.tblAntecedentesOcupacionales
                              where AUX.intEmpresa == cdgimnasio && AUX.strDescripcion.ToLower() == descripcion.ToLower()
                              select AUX).ToList();


                // True means at least one row of the gym already has this description, so the name
                // is already taken. Inactive entries count too, so a description held by a
                // deactivated entry also returns true.
                if (result.Count() == 0)
                    return false;
                else
                    return true;
            }
        }



        /// <summary>
        /// The occupational history noted in one consultation (the consultation id is what the
        /// clinic-history screens call the appointment), with the history's description, the note
        /// and the consultation's professional and patient. strObservacion is kept for the
        /// screens' layout; the consultation stores only the note, so it is empty.
        /// </summary>
        public DataTable consultarAntecedentesOcupacionalesDetallebyCita(int cdgimnasio, string identificacion, int cita)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Joining tblConsulta makes rows come back only when cita belongs to the patient
                // identificacion; a mismatched patient gives an empty table rather than an error.
                // As in the other join, the gym filter applies to the movement only.
                var query = from MOV in objCn.tblMovimientoAntecedentesOcupacionales
                            join ANT in objCn.tblAntecedentesOcupacionales on MOV.intFkAntecedenteOcupacional equals ANT.intPkAntecedenteOcupacional
                            join CON in objCn.tblConsulta on MOV.intFkConsulta equals CON.intPkConsulta
                            where MOV.intFkConsulta == cita && MOV.intEmpresa == cdgimnasio &&
                                  CON.strIdentificacionPaciente == identificacion
                            select new
                            {
                                ANT.intPkAntecedenteOcupacional,
                                ANT.strDescripcion,
                                CON.intPkConsulta,
                                CON.strIdentificacionEmpleado,
                                CON.strIdentificacionPaciente,
                                strObservacion = "",
                                MOV.strNota
                            };
                // query.ToList() runs the query while the context is still open, and the resulting
                // list is then converted.
                DataTable dt = new FuncionesGenerales().LINQToDataTable(query.ToList());
                dt.TableName = "AntecedenteOcupacionalCita";
                return dt;
            }
        }

        /// <summary>
        /// The occupational history saved for the patient at the gym in the patient's latest consultation (by
        /// date) that recorded any: each entry's key, its description and the note taken with it
        /// (intPkOcupacional, strDescripcion, strNota). An empty table when the patient has none.
        /// </summary>
        public DataTable ObtenerAntcedtsOcupacionalesxUsuarioxFecha(int cdgimnasio, string identificacion)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Finds the most recent consultation of this patient in this gym that has at least
                // one occupational entry. Ties on datFechaCita go to the higher consultation id,
                // e.g. two consultations on the same day, 40 and 41, give 41. The cast to int?
                // makes FirstOrDefault yield null rather than 0 when nothing matches.
                var ultimaConsulta = (from MOV in objCn.tblMovimientoAntecedentesOcupacionales
                                      join CON in objCn.tblConsulta on MOV.intFkConsulta equals CON.intPkConsulta
                                      where MOV.intEmpresa == cdgimnasio && CON.intEmpresa == cdgimnasio &&
                                            CON.strIdentificacionPaciente == identificacion
                                      orderby CON.datFechaCita descending, CON.intPkConsulta descending
                                      select (int?)CON.intPkConsulta).FirstOrDefault();

                // Lists that consultation's entries alphabetically by description, joined to the
                // catalogue for the text; only the movement is filtered by gym.
                var query = from MOV in objCn.tblMovimientoAntecedentesOcupacionales
                            join ANT in objCn.tblAntecedentesOcupacionales on MOV.intFkAntecedenteOcupacional equals ANT.intPkAntecedenteOcupacional
                            where MOV.intEmpresa == cdgimnasio && MOV.intFkConsulta == ultimaConsulta
                            orderby ANT.strDescripcion
                            select new
                            {
                                ANT.intPkAntecedenteOcupacional,
                                ANT.strDescripcion,
                                MOV.strNota
                            };
                DataTable dt = new FuncionesGenerales().LINQToDataTable(query.ToList());
                dt.TableName = "AntecedenteOcupacionalPaciente";
                return dt;
            }
        }
    }
}
