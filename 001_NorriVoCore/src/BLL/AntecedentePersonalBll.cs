/*
 * Data-access layer for a gym's personal-history master list and the history entries noted on its
 * consultations. Each public method opens its own data context through instanciaOBJCn and disposes
 * it before returning. Reads come back as DataTables, generic id/value lists or single rows.
 * Inserts and updates also write a movement record to MovementsBll, holding JSON snapshots of the
 * row before and after the change. Deletion is refused when the entry is already used by a
 * consultation.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class AntecedentePersonalBll
    {
        /// <summary>
        /// Chooses only which data context instanciaOBJCn builds: 0 gives the default context, and
        /// any other value gives a context bound to that gym. It is separate from the cdgimnasio
        /// argument the methods filter by, so an instance built with 5 that is called with 7 reads
        /// gym 7's rows through gym 5's context.
        /// </summary>
        private Int32 _cdgimnasio = 0;


        public AntecedentePersonalBll()
        {
            _cdgimnasio = 0;
        }

        public AntecedentePersonalBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Returns a new context on every call, and the caller's using block disposes it. Rows
        /// returned from a method are therefore no longer tracked by any context.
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


        public DataTable consultarAntecedentesPersonales(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Returns active and inactive entries alike. The query is deferred, so it must be
                // enumerated by LINQToDataTable inside the using block, while the context is still
                // open.
                var query = objCn.tblAntecedentesPersonales.Where(AP => AP.intEmpresa == cdgimnasio);

                DataTable dt = new DataTable();
                FuncionesGenerales fnGenerales = new FuncionesGenerales();

                dt = fnGenerales.LINQToDataTable(query);
                dt.TableName = "AntecedentePersonal";

                return dt;
            }
        }

        public List<object> getDynamic(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Unlike getPersonalHistory, this does not filter on bitActivo. Each
                // eGenericEntity is typed as object so that the list is a List<object>.
                var query = objCn.tblAntecedentesPersonales
                                .Where(AP => AP.intEmpresa == cdgimnasio)
                                .Select(AP => new eGenericEntity() { id = AP.intPkAntecedentePersonal, value = AP.strDescripcion }).ToList<object>();

                return query;
            }
        }

        public List<eGenericEntity> getPersonalHistory(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {

                // Only active entries are returned, for example to fill a selection list with id =
                // key and value = description.
                var query = objCn.tblAntecedentesPersonales
                                .Where(AP => AP.intEmpresa == cdgimnasio && AP.bitActivo == true)
                                .Select(AP => new eGenericEntity() { id = AP.intPkAntecedentePersonal, value = AP.strDescripcion }).ToList();

                return query;
            }
        }

        public tblAntecedentesPersonales consultarAntecedentesPersonales(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Returns null when the key does not belong to the given gym or does not exist.
                var query = objCn.tblAntecedentesPersonales.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkAntecedentePersonal == idMaestro);
                return query;
            }
        }

        public DataTable consultarAntecedentesPersonalesDetalleCita(int idcita, int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // The gym filter applies to the movement row only. The anonymous projection runs
                // in SQL. After AsEnumerable, eMaestroAntecedentePersonalCita is built in memory,
                // and this still happens lazily inside LINQToDataTable.
                var query = objCn.tblMovimientoAntecedentesPersonales
                                    .Join(objCn.tblAntecedentesPersonales, MAP => MAP.intFkAntecedentePersonal, ANTP => ANTP.intPkAntecedentePersonal, (MAP, ANTP) => new { MAP, ANTP })
                                    .Where(x => x.MAP.intFkConsulta == idcita && x.MAP.intEmpresa == cdgimnasio)
                                    .Select(x => new { x.ANTP.intPkAntecedentePersonal, x.ANTP.strDescripcion, x.MAP.strNota })
                                    .AsEnumerable()
                                    .Select((x) => new eMaestroAntecedentePersonalCita()
                                    {
                                        intPkAntecedentePersonal = x.intPkAntecedentePersonal,
                                        strDescripcion = x.strDescripcion,
                                        strNota = x.strNota
                                    });

                DataTable dt = new DataTable();
                FuncionesGenerales fnGenerales = new FuncionesGenerales();

                dt = fnGenerales.LINQToDataTable(query);
                dt.TableName = "AntecedentePersonal";

                return dt;
            }
        }

        public Boolean insertar(tblAntecedentesPersonales antecedentePersonal)
        {

            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // The row is saved before its snapshot is taken, so the logged JSON reflects the
                // stored entity. If SubmitChanges throws, no movement is written and the exception
                // reaches the caller.
                objCn.tblAntecedentesPersonales.InsertOnSubmit(antecedentePersonal);
                objCn.SubmitChanges();

                MovementsBll movements = new MovementsBll(antecedentePersonal.intEmpresa);
                ConvertEntityToJSON<ePersonalhistory> JsonConverter = new ConvertEntityToJSON<ePersonalhistory>();
                // The old value for an insert is an empty string, because no previous state
                // exists. The movement is filed under the entity's own intEmpresa, not under
                // _cdgimnasio.
                string json = string.Empty;
                ePersonalhistory Personalhistory = GetPersonalHistoryEntityToMovement(antecedentePersonal);
                string newJsonValues = JsonConverter.GetJSONFromEntity(Personalhistory);
                movements.InsertMovement("tblAntecedentesPersonales", "Antecedentes personales", "I", antecedentePersonal.intEmpresa, json, newJsonValues);

                return true;

            }
        }

        public Boolean actualizar(tblAntecedentesPersonales antecendentePersonal, int cdgimnasio, int idMaestro)
        {

            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                tblAntecedentesPersonales query = new tblAntecedentesPersonales();
                query = objCn.tblAntecedentesPersonales.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkAntecedentePersonal == idMaestro);

                if (query == null)
                    throw new Exception("No se encontró el antecedente personal");

                MovementsBll movements = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<ePersonalhistory> JsonConverter = new ConvertEntityToJSON<ePersonalhistory>();
                // The snapshot must be taken before the fields below are changed, because query is
                // the tracked entity that is edited in place.
                ePersonalhistory Personalhistory = GetPersonalHistoryEntityToMovement(query); // Se obtiene el antecedente personal a modificar
                string oldJsonValues = JsonConverter.GetJSONFromEntity(Personalhistory);

                // A null description keeps the stored one. bitActivo and the modification user and
                // date are always overwritten, so the caller must send every one of them.
                query.strDescripcion = antecendentePersonal.strDescripcion == null ? query.strDescripcion : antecendentePersonal.strDescripcion;
                query.bitActivo = antecendentePersonal.bitActivo;

                query.strUsuarioModificacion = antecendentePersonal.strUsuarioModificacion;
                query.datFechaModificacion = antecendentePersonal.datFechaModificacion;

                objCn.SubmitChanges();

                // The row is read again after SubmitChanges, so the "U" movement pairs the state
                // before the change with the state after it.
                Personalhistory = GetPersonalHistoryEntityToMovement(query); // Se obtienen los cambios actuales del antecedente personal modificado
                string newJsonValues = JsonConverter.GetJSONFromEntity(Personalhistory);
                movements.InsertMovement("tblAntecedentesPersonales", "Antecedentes personales", "U", cdgimnasio, oldJsonValues, newJsonValues);

                return true;
            }
        }

        public ePersonalhistory GetPersonalHistoryEntityToMovement(tblAntecedentesPersonales Personalshistory)
        {
            // Copies the eight audited columns into a plain ePersonalhistory, which is what the
            // JSON converter serializes for the movement log.
            var Personalhistoryentity = new ePersonalhistory()
            {
                intPkAntecedentePersonal = Personalshistory.intPkAntecedentePersonal,
                strDescripcion = Personalshistory.strDescripcion,
                intEmpresa = Personalshistory.intEmpresa,
                bitActivo = Personalshistory.bitActivo,
                strUsuarioCreacion = Personalshistory.strUsuarioCreacion,
                datFechaCreacion = Personalshistory.datFechaCreacion,
                strUsuarioModificacion = Personalshistory.strUsuarioModificacion,
                datFechaModificacion = Personalshistory.datFechaModificacion
            };
            return Personalhistoryentity;
        }
        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                tblAntecedentesPersonales query = new tblAntecedentesPersonales();
                query = objCn.tblAntecedentesPersonales.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkAntecedentePersonal == idMaestro);

                if (query == null)
                    throw new Exception("No se encontró el antecedente personal");

                // This lookup runs through a separate BLL built without a gym and is keyed only by
                // idMaestro. Any non-null result blocks the delete, and the stored description is
                // included in the message.
                ConsultationPersonalHistoryBll personalHistory = new ConsultationPersonalHistoryBll();
                ConsultationPersonalHistory result = personalHistory.getRegisterPersonalHistory(idMaestro);

                if (result != null)
                    throw new Exception("Este dato maestro de " + query.strDescripcion + " no puede ser eliminado debido a que ya fue asignado a una consulta de historia clínica");

                // Unlike insertar and actualizar, no movement is recorded for a delete.
                objCn.tblAntecedentesPersonales.DeleteOnSubmit(query);
                objCn.SubmitChanges();

                return true;
            }
        }

        /// <summary>
        /// Returns true when any description of the gym equals the given text ignoring case, so
        /// "Asma" does not match "Asma crónica".
        /// </summary>
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Both sides are lowercased in the query, so a stored "asma" matches an input of
                // "ASMA" and the method returns true.
                var lstquery = objCn.tblAntecedentesPersonales.Where(AUX => AUX.intEmpresa == cdgimnasio && AUX.strDescripcion.ToLower() == descripcion.ToLower()).ToList();

                if (lstquery.Count() == 0)
                    return false;

                return true;              
            }
        }

        /// <summary>
        /// The personal history noted in one consultation (the consultation id is what the
        /// clinic-history screens call the appointment), with the history's description, the note
        /// and the consultation's professional and patient. strObservacion is kept for the
        /// screens' layout; the consultation stores only the note, so it is empty.
        /// </summary>
        public DataTable consultarAntecedentesPersonalesDetallebyCita(int cdgimnasio, string identificacion, int cita)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // The consultation join requires the consultation to belong to the given patient.
                // A mismatched identificacion yields an empty table, not an error.
                var query = from MOV in objCn.tblMovimientoAntecedentesPersonales
                            join ANT in objCn.tblAntecedentesPersonales on MOV.intFkAntecedentePersonal equals ANT.intPkAntecedentePersonal
                            join CON in objCn.tblConsulta on MOV.intFkConsulta equals CON.intPkConsulta
                            where MOV.intFkConsulta == cita && MOV.intEmpresa == cdgimnasio &&
                                  CON.strIdentificacionPaciente == identificacion
                            select new
                            {
                                ANT.intPkAntecedentePersonal,
                                ANT.strDescripcion,
                                CON.intPkConsulta,
                                CON.strIdentificacionEmpleado,
                                CON.strIdentificacionPaciente,
                                strObservacion = "",
                                MOV.strNota
                            };
                // ToList runs the query while the context is still open.
                DataTable dt = new FuncionesGenerales().LINQToDataTable(query.ToList());
                dt.TableName = "AntecedentePersonalCita";
                return dt;
            }
        }

        /// <summary>
        /// The personal history saved for the patient at the gym in the patient's latest consultation (by
        /// date) that recorded any: each entry's key, its description and the note taken with it
        /// (intPkPersonal, strDescripcion, strNota). An empty table when the patient has none.
        /// </summary>
        public DataTable ObtenerAntcedtsPersonalesxUsuarioxFecha(int cdgimnasio, string identificacion)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Picks the one consultation to read. The latest datFechaCita wins, and a tie on
                // the same date goes to the higher intPkConsulta. For example, consultations 10
                // and 12 on the same day give 12. The cast to int? makes FirstOrDefault return
                // null when the patient has no history entries.
                var ultimaConsulta = (from MOV in objCn.tblMovimientoAntecedentesPersonales
                                      join CON in objCn.tblConsulta on MOV.intFkConsulta equals CON.intPkConsulta
                                      where MOV.intEmpresa == cdgimnasio && CON.intEmpresa == cdgimnasio &&
                                            CON.strIdentificacionPaciente == identificacion
                                      orderby CON.datFechaCita descending, CON.intPkConsulta descending
                                      select (int?)CON.intPkConsulta).FirstOrDefault();

                // When ultimaConsulta is null, the comparison matches no movement, so the table
                // comes back empty. Rows are sorted by description.
                var query = from MOV in objCn.tblMovimientoAntecedentesPersonales
                            join ANT in objCn.tblAntecedentesPersonales on MOV.intFkAntecedentePersonal equals ANT.intPkAntecedentePersonal
                            where MOV.intEmpresa == cdgimnasio && MOV.intFkConsulta == ultimaConsulta
                            orderby ANT.strDescripcion
                            select new
                            {
                                ANT.intPkAntecedentePersonal,
                                ANT.strDescripcion,
                                MOV.strNota
                            };
                DataTable dt = new FuncionesGenerales().LINQToDataTable(query.ToList());
                dt.TableName = "AntecedentePersonalPaciente";
                return dt;
            }
        }
    }
}
