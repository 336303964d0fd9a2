/*
 * Manages a gym's catalogue of family-history entries and the entries noted against consultations,
 * reading and writing them through a LINQ to SQL data context that each query or write method
 * opens and disposes itself. Reads come back either as DataTables built by
 * FuncionesGenerales.LINQToDataTable or as id/value lists, while the catalogue writes insert,
 * update or delete one row. Insertions and updates also log a movement through MovementsBll, with
 * JSON snapshots of the row before and after built by GetFamilyHistoryEntityToMovement. The
 * company passed to each method filters the queries, while the one given to the constructor only
 * chooses how the data context is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;
using System.Data;
using NorriVo.Core.Entidades;
using System.Xml.Serialization;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class AntecedenteFamiliarBll
    {
        /// <summary>
        /// Company code used only to pick the data context constructor, with 0 meaning the
        /// parameterless one. Methods filter rows by their own cdgimnasio argument, so new
        /// AntecedenteFamiliarBll(5).getFamilyBackground(7) opens a context for 5 and returns rows
        /// of company 7.
        /// </summary>
        private int _cdgimnasio = 0;

        public AntecedenteFamiliarBll() { _cdgimnasio = 0; }
        public AntecedenteFamiliarBll(int cdgimnasio) { _cdgimnasio = cdgimnasio; }

        /// <summary>
        /// Creates a fresh context on every call, and the callers wrap it in using so it is
        /// disposed when the method ends.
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
        /// Every catalogue row of the company, active or not, as a DataTable named
        /// AntecedenteFamiliar.
        /// </summary>
        public DataTable consultarAntecedentesFamiliares(int cdgimnasio)
        {
            using (var dtaAccCn = instanciaOBJCn())
            {
                var listado = from AF in dtaAccCn.tblAntecedentesFamiliares where (AF.intEmpresa == cdgimnasio) select AF;

                DataTable tabla = new DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                // The query is turned into a table here, inside the using block, so its rows are
                // read before the context is disposed.
                tabla = fg.LINQToDataTable(listado);
                tabla.TableName = "AntecedenteFamiliar";
                return tabla;
            }
        }

        /// <summary>
        /// Id and description pairs for all rows of the company, inactive ones included, boxed as
        /// objects. ToList runs the query before the context is disposed.
        /// </summary>
        public List<object> getDynamic(int cdgimnasio)
        {
            using (var dtaAccCn = instanciaOBJCn())
            {
                var old = (from AF in dtaAccCn.tblAntecedentesFamiliares where (AF.intEmpresa == cdgimnasio) select new eGenericEntity { id = AF.intPkAntecedenteFamiliar, value = AF.strDescripcion }).ToList<object>();
                return old;
            }
        }


        /// <summary>
        /// The same pairs as getDynamic, but limited to active rows (bitActivo true) and typed as
        /// eGenericEntity.
        /// </summary>
        public List<eGenericEntity> getFamilyBackground(int cdgimnasio)
        {
            using (var dtaAccCn = instanciaOBJCn())
            {
                var old = (from AF in dtaAccCn.tblAntecedentesFamiliares where (AF.intEmpresa == cdgimnasio && AF.bitActivo == true) select new eGenericEntity { id = AF.intPkAntecedenteFamiliar, value = AF.strDescripcion }).ToList();
                return old;
            }
        }

        /// <summary>
        /// One catalogue row by key, scoped to the company. The result is null when the key is
        /// absent or belongs to another company.
        /// </summary>
        public tblAntecedentesFamiliares consultarAntecedentesFamiliares(int cdgimnasio, int idMaestro)
        {
            using (var dtaAccCn = instanciaOBJCn())
            {
                var queryTipoMembresia = from x in dtaAccCn.tblAntecedentesFamiliares
                                         where (x.intEmpresa == cdgimnasio && x.intPkAntecedenteFamiliar == idMaestro)
                                         select x;

                return queryTipoMembresia.FirstOrDefault();
            }
        }

        public DataTable consultarAntecedentesFamiliaresDetalleCita(int cdgimnasio,int idcita)
        {
            using (var dtaAccCn = instanciaOBJCn())
            {
                // Each movement row of the consultation is joined to its catalogue row for the
                // description and keeps its own note. The company filter applies to the movement
                // side only, and the join matches on the key alone.
                var query = (from MAF in dtaAccCn.tblMovimientoAntecedentesFamiliares
                             join ANTF in dtaAccCn.tblAntecedentesFamiliares on MAF.intFkAntecedenteFamiliar equals ANTF.intPkAntecedenteFamiliar
                             where (MAF.intFkConsulta == idcita && MAF.intEmpresa == cdgimnasio)
                             select new
                             {
                                 intPkAntecedenteFamiliar = ANTF.intPkAntecedenteFamiliar,
                                 strDescripcion = ANTF.strDescripcion,
                                 strNota = MAF.strNota
                             }).AsEnumerable();

                DataTable tabla = new DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                tabla = fg.LINQToDataTable(query);
                // Same table name as the catalogue listing, though the columns here are only key,
                // description and note.
                tabla.TableName = "AntecedenteFamiliar";
                return tabla;
            }
        }

        /// <summary>
        /// Always returns true, so a failure in SubmitChanges or in logging the movement surfaces
        /// as an exception instead.
        /// </summary>
        public bool insertar(tblAntecedentesFamiliares antecedenteFamiliar)
        {
            using (var dtaAccCn = instanciaOBJCn())
            {
                dtaAccCn.tblAntecedentesFamiliares.InsertOnSubmit(antecedenteFamiliar);
                // Saving first means the snapshot below reflects the row as stored, including any
                // values the context fills in on insert. If the save throws, no movement is
                // logged.
                dtaAccCn.SubmitChanges();

                MovementsBll movementsBll = new MovementsBll(antecedenteFamiliar.intEmpresa);
                ConvertEntityToJSON<eFamilyhistory> jsonConverter = new ConvertEntityToJSON<eFamilyhistory>();
                //Inserta movimiento de insercion antecedente familiar
                string strOldJSON = string.Empty;
                // An insertion has no earlier state, so the old JSON stays empty and only the new
                // snapshot is logged, with action code I.
                eFamilyhistory newEfamilyHistory = GetFamilyHistoryEntityToMovement(antecedenteFamiliar);
                string strNewJSON = jsonConverter.GetJSONFromEntity(newEfamilyHistory);
                movementsBll.InsertMovement("tblAntecedentesFamiliares", "Antecedentes familiares", "I", antecedenteFamiliar.intEmpresa, strOldJSON, strNewJSON);

                return true;
            }
        }

        /// <summary>
        /// Updates the row found by cdgimnasio and idMaestro, not by the key inside
        /// antecendenteFamiliar, and throws when no such row exists.
        /// </summary>
        public bool actualizar(tblAntecedentesFamiliares antecendenteFamiliar, int cdgimnasio, int idMaestro)
        {
            using (var dtaAccCn = instanciaOBJCn())
            {
                var queryTipoMembresia = new tblAntecedentesFamiliares();
                queryTipoMembresia = (from x in dtaAccCn.tblAntecedentesFamiliares
                                      where (x.intEmpresa == cdgimnasio && x.intPkAntecedenteFamiliar == idMaestro)
                                      select x).FirstOrDefault();

                if (queryTipoMembresia == null)
                    throw new Exception("No se encontró el antecedente familiar");
                MovementsBll movementsBll = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<eFamilyhistory> jsonConverter = new ConvertEntityToJSON<eFamilyhistory>();
                //Inserta movimiento de update de la antecedente familiar con anterioridad a la actualzacion
                eFamilyhistory oldefamilyHistory = GetFamilyHistoryEntityToMovement(queryTipoMembresia);
                // Serialized before the fields change, because the same tracked object is modified
                // below and then snapshotted again.
                string strOldJSON = jsonConverter.GetJSONFromEntity(oldefamilyHistory);

                // A null description keeps the stored one, but bitActivo and the modification user
                // and date are copied unconditionally. For example, an input with strDescripcion
                // null and bitActivo false leaves the text as it was and deactivates the row.
                queryTipoMembresia.strDescripcion = (antecendenteFamiliar.strDescripcion == null ? queryTipoMembresia.strDescripcion : antecendenteFamiliar.strDescripcion);
                queryTipoMembresia.bitActivo = antecendenteFamiliar.bitActivo;
                queryTipoMembresia.strUsuarioModificacion = antecendenteFamiliar.strUsuarioModificacion;
                queryTipoMembresia.datFechaModificacion = antecendenteFamiliar.datFechaModificacion;
                dtaAccCn.SubmitChanges();

                //Inserta movimiento de update del antecedente familiar posterior a la actualzacion
                oldefamilyHistory = GetFamilyHistoryEntityToMovement(queryTipoMembresia);
                string strNewJSON = jsonConverter.GetJSONFromEntity(oldefamilyHistory);
                // The movement pairs the before and after JSON under action code U, for the
                // company given to the method.
                movementsBll.InsertMovement("tblAntecedentesFamiliares", "Antecedentes familiares", "U", cdgimnasio, strOldJSON, strNewJSON);

                return true;
            }
        }


        /// <summary>
        /// Copies the eight stored fields into a new eFamilyhistory. It is used for both the before
        /// and after snapshots, so a field left out here is missing from the logged JSON.
        /// </summary>
        public eFamilyhistory GetFamilyHistoryEntityToMovement(tblAntecedentesFamiliares Familyhistory)
        {
            eFamilyhistory eFamilyhistorys = new eFamilyhistory
            {
                intPkAntecedenteFamiliar = Familyhistory.intPkAntecedenteFamiliar,
                strDescripcion = Familyhistory.strDescripcion,
                intEmpresa = Familyhistory.intEmpresa,
                bitActivo = Familyhistory.bitActivo,
                strUsuarioCreacion = Familyhistory.strUsuarioCreacion,
                datFechaCreacion = Familyhistory.datFechaCreacion,
                strUsuarioModificacion = Familyhistory.strUsuarioModificacion,
                datFechaModificacion = Familyhistory.datFechaModificacion
            };
            return eFamilyhistorys;
        }

        /// <summary>
        /// Hard-deletes a catalogue row unless a consultation already uses it.
        /// </summary>
        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (var dtaAccCn = instanciaOBJCn())
            {
                var queryTipoMembresia = new tblAntecedentesFamiliares();
                queryTipoMembresia = (from x in dtaAccCn.tblAntecedentesFamiliares
                                      where (x.intEmpresa == cdgimnasio && x.intPkAntecedenteFamiliar == idMaestro)
                                      select x).FirstOrDefault();

                ConsultationFamilyBackgroundBll consultationFamiliyBackground = new ConsultationFamilyBackgroundBll();
                // The usage lookup is by idMaestro alone, without the company, and runs before the
                // not-found check. The not-found exception still takes precedence over the in-use
                // one.
                ConsultationFamilyBackground familyBackground = consultationFamiliyBackground.getRegisterFamilyBackgorund(idMaestro);
                if (queryTipoMembresia == null)
                    throw new Exception("No se encontró el antecedente familiar");

                if(familyBackground != null)
                    throw new Exception("Este dato maestro de " + queryTipoMembresia.strDescripcion + " no puede ser eliminado debido a que ya fue asignado a una consulta de historia clínica");

                dtaAccCn.tblAntecedentesFamiliares.DeleteOnSubmit(queryTipoMembresia);
                dtaAccCn.SubmitChanges();
                return true;
            }
        }

        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (var dtaAccCn = instanciaOBJCn())
            {
                // Case-insensitive equality: "Asma" already stored makes "asma" report true and
                // "asm" false. Inactive rows count too. A null descripcion throws before the
                // query runs.
                var queryTipoMembresia = (from AUX in dtaAccCn.tblAntecedentesFamiliares
                                          where (AUX.intEmpresa == cdgimnasio && AUX.strDescripcion.ToLower() == descripcion.ToLower())
                                          select AUX).ToList();
                // true means a matching description already exists for the company.
                if (queryTipoMembresia.Count() == 0)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The family history noted in one consultation (the consultation id is what the
        /// clinic-history screens call the appointment), with the history's description, the note
        /// and the consultation's professional and patient. strObservacion is kept for the
        /// screens' layout; the consultation stores only the note, so it is empty.
        /// </summary>
        public DataTable consultarAntecedentesFamiliaresDetallebyCita(int cdgimnasio, string identificacion, int cita)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Joining tblConsulta adds the professional and patient columns and enforces the
                // identification filter, so a consultation that belongs to another patient yields
                // an empty table. The company is checked on the movement only.
                var query = from MOV in objCn.tblMovimientoAntecedentesFamiliares
                            join ANT in objCn.tblAntecedentesFamiliares on MOV.intFkAntecedenteFamiliar equals ANT.intPkAntecedenteFamiliar
                            join CON in objCn.tblConsulta on MOV.intFkConsulta equals CON.intPkConsulta
                            where MOV.intFkConsulta == cita && MOV.intEmpresa == cdgimnasio &&
                                  CON.strIdentificacionPaciente == identificacion
                            select new
                            {
                                ANT.intPkAntecedenteFamiliar,
                                ANT.strDescripcion,
                                CON.intPkConsulta,
                                CON.strIdentificacionEmpleado,
                                CON.strIdentificacionPaciente,
                                strObservacion = "",
                                MOV.strNota
                            };
                // ToList materializes the rows before the context is disposed at the end of the
                // using block.
                DataTable dt = new FuncionesGenerales().LINQToDataTable(query.ToList());
                dt.TableName = "AntecedenteFamiliarCita";
                return dt;
            }
        }

        /// <summary>
        /// The family history saved for the patient at the gym in the patient's latest consultation (by
        /// date) that recorded any: each entry's key, its description and the note taken with it
        /// (intPkFamiliar, strDescripcion, strNota). An empty table when the patient has none.
        /// </summary>
        public DataTable ObtenerAntcedtsFamiliaresxUsuarioxFecha(int cdgimnasio, string identificacion)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Only consultations with at least one family-history movement are considered, so
                // a later consultation without any is passed over. The newest datFechaCita wins,
                // and on equal dates the higher consultation key wins: ids 40 and 42 on the same
                // day pick 42. With no such consultation, ultimaConsulta is null.
                var ultimaConsulta = (from MOV in objCn.tblMovimientoAntecedentesFamiliares
                                      join CON in objCn.tblConsulta on MOV.intFkConsulta equals CON.intPkConsulta
                                      where MOV.intEmpresa == cdgimnasio && CON.intEmpresa == cdgimnasio &&
                                            CON.strIdentificacionPaciente == identificacion
                                      orderby CON.datFechaCita descending, CON.intPkConsulta descending
                                      select (int?)CON.intPkConsulta).FirstOrDefault();

                // Takes every entry of that one consultation, sorted by description, each with the
                // note saved alongside it.
                var query = from MOV in objCn.tblMovimientoAntecedentesFamiliares
                            join ANT in objCn.tblAntecedentesFamiliares on MOV.intFkAntecedenteFamiliar equals ANT.intPkAntecedenteFamiliar
                            where MOV.intEmpresa == cdgimnasio && MOV.intFkConsulta == ultimaConsulta
                            orderby ANT.strDescripcion
                            select new
                            {
                                ANT.intPkAntecedenteFamiliar,
                                ANT.strDescripcion,
                                MOV.strNota
                            };
                DataTable dt = new FuncionesGenerales().LINQToDataTable(query.ToList());
                // A table name distinct from the per-consultation and catalogue tables, since its
                // columns differ from both.
                dt.TableName = "AntecedenteFamiliarPaciente";
                return dt;
            }
        }
    }
}
