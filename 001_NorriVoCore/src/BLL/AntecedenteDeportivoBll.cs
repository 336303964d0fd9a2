/*
 * Manages a gym's sports-history master records (tblAntecedentesDeportivos) and reads the entries
 * noted against them in consultations. Each public method opens its own data context through
 * instanciaOBJCn, which picks the connection from the gym code given at construction, and disposes
 * it before returning. Inserts and updates save the row and then record a movement through
 * MovementsBll. That movement carries JSON snapshots built by GetSportHistoryEntityToMovement from
 * before and after the change. Deletes are refused when a consultation already uses the record,
 * and the read methods filter by the gym key passed to them.
 */
namespace NorriVo.Core.BLL
{
    #region using.

    using NorriVo.Core.DAL;
    using NorriVo.Core.Entidades;
    using NorriVo.Core.Helpers;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    #endregion

    public class AntecedenteDeportivoBll
    {

        #region variables.
        /// <summary>
        /// Zero makes instanciaOBJCn use the parameterless data context, and any other value is
        /// passed to the gym-specific one. Only the constructors set it.
        /// </summary>
        private int _cdgimnasio = 0;
        #endregion
        #region contructor.
        public AntecedenteDeportivoBll()
        {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// Chooses the database connection only. The cdgimnasio parameters of the methods still
        /// filter rows on their own and do not change which connection is used.
        /// </summary>
        public AntecedenteDeportivoBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        #endregion

        #region "POST"

        /// <summary>
        /// Saves the new record, then logs an insert movement ("I") whose previous record is an
        /// empty string and whose current record is the saved entity as JSON. The row is committed
        /// before InsertMovement runs, so an exception there reaches the caller with the row
        /// already saved. When nothing throws, it returns true.
        /// </summary>
        public bool insertar(tblAntecedentesDeportivos antecedenteDeportivo)
        {
            using (AbstractEntityDataContext OBJCn = instanciaOBJCn())
            {
                OBJCn.tblAntecedentesDeportivos.InsertOnSubmit(antecedenteDeportivo);
                OBJCn.SubmitChanges();

                // The movement is attributed to the entity's own intEmpresa, not to the gym code
                // given to the constructor.
                MovementsBll OBJMovementBLL = new MovementsBll(antecedenteDeportivo.intEmpresa);
                ConvertEntityToJSON<eSportshistory> OBJConvertEntityToJSON = new ConvertEntityToJSON<eSportshistory>();
                string strPreviousRecord = string.Empty;

                // The snapshot is built after SubmitChanges so that it reflects the entity as it
                // was saved.
                var eSportshistory = GetSportHistoryEntityToMovement(antecedenteDeportivo);
                string strCurrentRecord = OBJConvertEntityToJSON.GetJSONFromEntity(eSportshistory);
                OBJMovementBLL.InsertMovement("tblAntecedentesDeportivos", "Antecedentes deportivos", "I", antecedenteDeportivo.intEmpresa, strPreviousRecord, strCurrentRecord);
                return true;
            }
        }

        /// <summary>
        /// Finds the row by cdgimnasio and idMaestro and throws if it is missing. The key inside
        /// antecendenteDeportivo is not used for the lookup, and only four fields are taken from
        /// it.
        /// </summary>
        public bool actualizar(tblAntecedentesDeportivos antecendenteDeportivo, int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext OBJCN = instanciaOBJCn())
            {
                tblAntecedentesDeportivos entity = new tblAntecedentesDeportivos();

                entity = OBJCN.tblAntecedentesDeportivos.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkAntecedenteDeportivo == idMaestro);
                if (entity == null) throw new Exception("No se encontró el antecedente deportivo");

                MovementsBll OBJMovementBLL = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<eSportshistory> OBJConvertEntityToJSON = new ConvertEntityToJSON<eSportshistory>();

                var eSportshistory = GetSportHistoryEntityToMovement(entity);
                // The previous state must be serialised before any field is overwritten. The same
                // tracked entity is serialised again after SubmitChanges to give the current
                // state.
                string strPreviousRecord = OBJConvertEntityToJSON.GetJSONFromEntity(eSportshistory);

                // A null description keeps the stored one, so a stored "Natación" with an incoming
                // null stays "Natación". The active flag, modifying user and modification date are
                // copied unconditionally, even when they are null or default.
                entity.strDescripcion = antecendenteDeportivo.strDescripcion == null ? entity.strDescripcion : antecendenteDeportivo.strDescripcion;
                entity.bitActivo = antecendenteDeportivo.bitActivo;
                entity.strUsuarioModificacion = antecendenteDeportivo.strUsuarioModificacion;
                entity.datFechaModificacion = antecendenteDeportivo.datFechaModificacion;
                OBJCN.SubmitChanges();

                eSportshistory = GetSportHistoryEntityToMovement(entity);
                string strCurrentRecord = OBJConvertEntityToJSON.GetJSONFromEntity(eSportshistory);
                OBJMovementBLL.InsertMovement("tblAntecedentesDeportivos", "Antecedentes deportivos", "U", cdgimnasio, strPreviousRecord, strCurrentRecord);

                return true;
            }
        }

        /// <summary>
        /// Copies each column of the row into a separate eSportshistory, so the movement JSON is
        /// built from plain values rather than the tracked entity. Both insertar and actualizar use
        /// it, and the creation fields are copied unchanged.
        /// </summary>
        public eSportshistory GetSportHistoryEntityToMovement(tblAntecedentesDeportivos Sportshistory)
        {
            eSportshistory eSportshistory = new eSportshistory
            {
                intPkAntecedenteDeportivo = Sportshistory.intPkAntecedenteDeportivo,
                strDescripcion = Sportshistory.strDescripcion,
                intEmpresa = Sportshistory.intEmpresa,
                bitActivo = Sportshistory.bitActivo,
                strUsuarioCreacion = Sportshistory.strUsuarioCreacion,
                datFechaCreacion = Sportshistory.datFechaCreacion,
                strUsuarioModificacion = Sportshistory.strUsuarioModificacion,
                datFechaModificacion = Sportshistory.datFechaModificacion,
            };

            return eSportshistory;
        }

        #endregion

        #region DELETE

        /// <summary>
        /// Runs both lookups, the row and its use in a consultation, before checking either result.
        /// It throws if the row is missing or already referenced, so nothing is deleted in either
        /// case. Otherwise it returns true.
        /// </summary>
        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext OBJCN = instanciaOBJCn())
            {

                tblAntecedentesDeportivos entity = new tblAntecedentesDeportivos();

                entity = OBJCN.tblAntecedentesDeportivos.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkAntecedenteDeportivo == idMaestro);
 
                var OBJConsultationSportsBackgroundBll = new ConsultationSportsBackgroundBll();

                // The usage lookup is made by idMaestro alone, without the gym code.
                var EntityConsultationSportsBackground = OBJConsultationSportsBackgroundBll.getRegisterSportsBackgroundID(idMaestro);

                if (entity == null) throw new Exception("No se encontró el antecedente deportivo");
                // The missing-row check comes first because the usage message reads
                // entity.strDescripcion.
                if (EntityConsultationSportsBackground != null) throw new Exception("Este dato maestro de " + entity.strDescripcion + " no puede ser eliminado debido a que ya fue asignado a una consulta de historia clínica");

                // Unlike insertar and actualizar, this writes no movement for the delete.
                OBJCN.tblAntecedentesDeportivos.DeleteOnSubmit(entity);
                OBJCN.SubmitChanges();

                return true;



            }
        }

        #endregion

        #region Publico

        /// <summary>
        /// valida si ya existe un registro de Antecedente deportivo asociado al gimnasio
        /// </summary>
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext OBJDC = instanciaOBJCn())
            {
                // A case-insensitive equality match: "Fut" does not find "Futbol", so only an
                // equal description is reported as already existing.
                List<tblAntecedentesDeportivos> lsRegistros = OBJDC.tblAntecedentesDeportivos.Where(AUX => AUX.intEmpresa == cdgimnasio && AUX.strDescripcion.ToLower() == descripcion.ToLower()).ToList();

                // Any match counts as existing, inactive records included, since the filter
                // ignores bitActivo.
                if (lsRegistros.Count() == 0)
                    return false;

                return true;
            }
        }
        #endregion

        #region Funciones_maestro.

        public DataTable consultarAntecedentesDeportivos(int cdgimnasio)
        {
            using (AbstractEntityDataContext ObjCN = instanciaOBJCn())
            {
                // Returns every record of the gym, inactive ones included. The query is deferred
                // and only runs when LINQToDataTable enumerates it, which is why the conversion
                // happens before the context is disposed.
                var lsAntecedentesDeportivos = ObjCN.tblAntecedentesDeportivos.Where(AD => AD.intEmpresa == cdgimnasio);

                DataTable dtTable = new DataTable();
                FuncionesGenerales OBJFG = new FuncionesGenerales();
                dtTable = OBJFG.LINQToDataTable(lsAntecedentesDeportivos);
                dtTable.TableName = "AntecedenteDeportivo";

                return dtTable;
            }
        }

        public List<object> getDynamic(int cdgimnasio)
        {

            using (AbstractEntityDataContext ObjCN = instanciaOBJCn())
            {
                // Returns all records of the gym, active or not, as id/value pairs boxed to
                // object. ToList runs the query while the context is still open.
                List<object> listado = ObjCN.tblAntecedentesDeportivos.Where(AD => AD.intEmpresa == cdgimnasio).
                    Select(AD => new eGenericEntity { id = AD.intPkAntecedenteDeportivo, value = AD.strDescripcion }).ToList<object>();

                return listado;
            }
        }


        public List<eGenericEntity> getSportsBackground(int cdgimnasio)
        {

            using (AbstractEntityDataContext ObjCN = instanciaOBJCn())
            {
                // Same id/value shape as getDynamic, but limited to records whose bitActivo is
                // true.
                List<eGenericEntity> listado = ObjCN.tblAntecedentesDeportivos.Where(AD => AD.intEmpresa == cdgimnasio && AD.bitActivo == true).
                    Select(AD => new eGenericEntity { id = AD.intPkAntecedenteDeportivo, value = AD.strDescripcion }).ToList();

                return listado;
            }
        }

        public tblAntecedentesDeportivos consultarAntecedentesDeportivos(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext ObjCN = instanciaOBJCn())
            {
                // Returns null when no row matches both the gym and the key.
                return ObjCN.tblAntecedentesDeportivos.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkAntecedenteDeportivo == idMaestro);
            }
        }
        #endregion


        #region Funciones_Movimientos



        /// <summary>
        /// Returns one row per movement of consultation idcita, joined to its master record to get
        /// the description. Only the movement's gym is filtered, and the master row is matched by
        /// key alone.
        /// </summary>
        public DataTable consultarAntecedentesDeportivosDetalleCita(int cdgimnasio, int idcita)
        {
            using (AbstractEntityDataContext ObjCN = instanciaOBJCn())
            {
                var listado = (from MAD in ObjCN.tblMovimientoAntecedentesDeportivos
                              join ANTD in ObjCN.tblAntecedentesDeportivos on MAD.intFkAntecedenteDeportivo equals ANTD.intPkAntecedenteDeportivo
                              where MAD.intEmpresa == cdgimnasio && MAD.intFkConsulta == idcita
                              select new { 
                                   intPkAntecedenteDeportivo = ANTD.intPkAntecedenteDeportivo 
                                  ,strDescripcion            = ANTD.strDescripcion
                                  ,strNota                   = MAD.strNota 
                              }).AsEnumerable();

                DataTable dtTable = new DataTable();
                FuncionesGenerales OBJFG = new FuncionesGenerales();
                dtTable = OBJFG.LINQToDataTable(listado);
                dtTable.TableName = "AntecedenteDeportivo";

                return dtTable;
            }
        }

        #endregion

        #region Cambio_de_BD.
        /// <summary>
        /// Creates a new context on each call. Every caller wraps it in using, so no context is
        /// shared between methods or calls.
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
        #endregion

        /// <summary>
        /// The sports history noted in one consultation (the consultation id is what the
        /// clinic-history screens call the appointment), with the history's description, the note
        /// and the consultation's professional and patient. strObservacion is kept for the
        /// screens' layout; the consultation stores only the note, so it is empty.
        /// </summary>
        public DataTable consultarAntecedentesDeportivosDetallebyCita(int cdgimnasio, string identificacion, int cita)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // The consultation join links the movement to its consultation and also requires
                // that consultation to belong to the given patient identification. A valid cita
                // for a different patient therefore returns an empty table. Only the movement's
                // gym is filtered here, not the consultation's.
                var query = from MOV in objCn.tblMovimientoAntecedentesDeportivos
                            join ANT in objCn.tblAntecedentesDeportivos on MOV.intFkAntecedenteDeportivo equals ANT.intPkAntecedenteDeportivo
                            join CON in objCn.tblConsulta on MOV.intFkConsulta equals CON.intPkConsulta
                            where MOV.intFkConsulta == cita && MOV.intEmpresa == cdgimnasio &&
                                  CON.strIdentificacionPaciente == identificacion
                            select new
                            {
                                ANT.intPkAntecedenteDeportivo,
                                ANT.strDescripcion,
                                CON.intPkConsulta,
                                CON.strIdentificacionEmpleado,
                                CON.strIdentificacionPaciente,
                                strObservacion = "",
                                MOV.strNota
                            };
                // ToList runs the query before the context is disposed.
                DataTable dt = new FuncionesGenerales().LINQToDataTable(query.ToList());
                dt.TableName = "AntecedenteDeportivoCita";
                return dt;
            }
        }

        /// <summary>
        /// The sports history saved for the patient at the gym in the patient's latest consultation (by
        /// date) that recorded any: each entry's key, its description and the note taken with it
        /// (intPkDeportivo, strDescripcion, strNota). An empty table when the patient has none.
        /// </summary>
        public DataTable ObtenerAntcedtsDeportivosxUsuarioxFecha(int cdgimnasio, string identificacion)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Picks the one latest consultation that has at least one movement: newest
                // datFechaCita first, with ties broken by the highest key. For example, two
                // consultations on the same date with keys 40 and 42 give 42. The cast to int?
                // makes FirstOrDefault yield null rather than 0 when the patient has no
                // consultation with movements.
                var ultimaConsulta = (from MOV in objCn.tblMovimientoAntecedentesDeportivos
                                      join CON in objCn.tblConsulta on MOV.intFkConsulta equals CON.intPkConsulta
                                      where MOV.intEmpresa == cdgimnasio && CON.intEmpresa == cdgimnasio &&
                                            CON.strIdentificacionPaciente == identificacion
                                      orderby CON.datFechaCita descending, CON.intPkConsulta descending
                                      select (int?)CON.intPkConsulta).FirstOrDefault();

                // Takes only the movements of that single consultation, sorted by description, and
                // filters on the movement's gym.
                var query = from MOV in objCn.tblMovimientoAntecedentesDeportivos
                            join ANT in objCn.tblAntecedentesDeportivos on MOV.intFkAntecedenteDeportivo equals ANT.intPkAntecedenteDeportivo
                            where MOV.intEmpresa == cdgimnasio && MOV.intFkConsulta == ultimaConsulta
                            orderby ANT.strDescripcion
                            select new
                            {
                                ANT.intPkAntecedenteDeportivo,
                                ANT.strDescripcion,
                                MOV.strNota
                            };
                // The query is materialised with ToList while the context is open, then converted
                // and named for the caller.
                DataTable dt = new FuncionesGenerales().LINQToDataTable(query.ToList());
                dt.TableName = "AntecedenteDeportivoPaciente";
                return dt;
            }
        }
    }
}
