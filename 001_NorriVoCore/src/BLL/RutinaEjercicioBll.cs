/*
 * Reads, inserts and replaces the exercises of a routine, and audits the replace. Reads either
 * return the raw rows or join each row to its exercise and, when present, its type, muscle group
 * and image, with empty or zero defaults for what is missing. The replace deletes all rows of the
 * routine and inserts the new list inside one transaction. It then passes a snapshot taken
 * beforehand and the new list to saveMovement, which writes one audit movement. Every method opens
 * the parameterless context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class RutinaEjercicioBll
    {

        #region Estructuras

        /// <summary>
        /// One joined result row: the routine-exercise row with its looked-up names.
        /// nombreTipoEjercicio, nombreGrupoMuscular and imagen are empty, and idGrupoMuscular is 0,
        /// when the lookup finds nothing.
        /// </summary>
        public struct ResultadoRutinaEjercicio
        {
            public tblRutinaEjercicio ejercicio;
            public string nombreEjercicio;
            public string nombreTipoEjercicio;
            public int idGrupoMuscular;
            public string nombreGrupoMuscular;
            public string imagen;
        }

        #endregion

        /// <summary>
        /// Materialised with ToList before the context is disposed. InsertarEjerciciosPorRutina
        /// uses it as the before-image for the audit.
        /// </summary>
        public List<tblRutinaEjercicio> ConsultarPorRutina(int idRutina)
        {
            using (AbstractEntityDataContext objCn = new AbstractEntityDataContext())
            {
                return objCn.tblRutinaEjercicio.Where(e => e.intFKRutina == idRutina).ToList();
            }
        }

        /// <summary>
        /// The exercises of template routine idRutina, by day and sequence, with the exercise name,
        /// exercise type name, muscle group and the file name of its image (empty when it has none).
        /// </summary>
        public List<ResultadoRutinaEjercicio> ObtenerEjerciciosPorRutinaConImagen(int idRutina)
        {
            using (AbstractEntityDataContext objCn = new AbstractEntityDataContext())
            {
                // The exercise join has no DefaultIfEmpty, so it is an inner join and a routine
                // row whose exercise is missing is dropped. Type, group and image are left joins,
                // and the group and image are found through the exercise, not through the routine
                // row.
                var datos = (from re in objCn.tblRutinaEjercicio
                             from e in objCn.tblEjercicios.Where(x => x.intPkEjercicio == re.intFKEjercicio)
                             from t in objCn.tblRutinaTipoEjercicio.Where(x => x.intPKRutinaTipoEjercicio == re.intFKTipoEjercicio).DefaultIfEmpty()
                             from g in objCn.tblGruposMusculares.Where(x => x.intPkGrupoMuscular == e.intFkGrupoMuscular).DefaultIfEmpty()
                             from i in objCn.tblImagenEjercicio.Where(x => x.intPKImagenEjercicio == e.intFKImagenEjercicio).DefaultIfEmpty()
                             where re.intFKRutina == idRutina
                             orderby re.intDia, re.intSecuencia
                             select new
                             {
                                 re,
                                 nombreEjercicio = e.strDescripcion,
                                 nombreTipoEjercicio = t == null ? "" : t.strNombre,
                                 idGrupoMuscular = g == null ? 0 : g.intPkGrupoMuscular,
                                 nombreGrupoMuscular = g == null ? "" : g.strDescripcion,
                                 imagen = i == null ? "" : i.strNombreArchivo
                             }).ToList();

                // The struct is filled in memory from the loaded list, keeping the order from the
                // query.
                return datos.Select(d => new ResultadoRutinaEjercicio
                {
                    ejercicio = d.re,
                    nombreEjercicio = d.nombreEjercicio,
                    nombreTipoEjercicio = d.nombreTipoEjercicio,
                    idGrupoMuscular = d.idGrupoMuscular,
                    nombreGrupoMuscular = d.nombreGrupoMuscular,
                    imagen = d.imagen
                }).ToList();
            }
        }

        public void Insertar(tblRutinaEjercicio ejercicio)
        {
            using (AbstractEntityDataContext objCn = new AbstractEntityDataContext())
            {
                objCn.tblRutinaEjercicio.InsertOnSubmit(ejercicio);
                objCn.SubmitChanges();
            }
        }

        /// <summary>
        /// Replace-all: the old rows are captured, deleted, and then the new ones are inserted. The
        /// delete and the inserts share one context and transaction, so a failure part way rolls
        /// the routine back and no audit entry is written. Items are inserted as
        /// given, and their routine id is not set from idRutina.
        /// </summary>
        public void InsertarEjerciciosPorRutina(List<tblRutinaEjercicio> ejercicios, int idRutina, int cdgimnasio)
        {
            // The snapshot is read with its own context before the transaction starts, so it holds
            // the rows as committed at that moment.
            List<tblRutinaEjercicio> listaAntiguos = ConsultarPorRutina(idRutina);
            using (AbstractEntityDataContext objCn = new AbstractEntityDataContext())
            {
                // The connection is opened explicitly so a transaction can be begun on it and
                // assigned to the context; both SubmitChanges calls then run inside it.
                objCn.Connection.Open();
                using (System.Data.Common.DbTransaction transaccion = objCn.Connection.BeginTransaction())
                {
                    objCn.Transaction = transaccion;
                    objCn.tblRutinaEjercicio.DeleteAllOnSubmit(objCn.tblRutinaEjercicio.Where(e => e.intFKRutina == idRutina).ToList());
                    // The deletes are flushed by their own SubmitChanges before the inserts are
                    // queued, so the old rows are gone before the new ones are written.
                    objCn.SubmitChanges();
                    objCn.tblRutinaEjercicio.InsertAllOnSubmit(ejercicios);
                    objCn.SubmitChanges();
                    // Commit is the last step; leaving the using block without reaching it
                    // disposes the transaction uncommitted.
                    transaccion.Commit();
                }
            }
            // The audit pairs the snapshot with the list exactly as the caller passed it.
            saveMovement(listaAntiguos, ejercicios, cdgimnasio);
        }

        /// <summary>
        /// Copies every row of both lists into etblRutinaEjercicio, field by field, seventeen
        /// fields each, and audits the two lists as JSON under action "U". A column not copied here
        /// does not appear in the audit. An empty before list, as for a routine that had no
        /// exercises, still gives a "U" movement.
        /// </summary>
        private void saveMovement(List<tblRutinaEjercicio> beforeList, List<tblRutinaEjercicio> afterList, int cdgimnasio)
        {
            List<etblRutinaEjercicio> beforeEntityList = new List<etblRutinaEjercicio>();
            List<etblRutinaEjercicio> afterEntityList = new List<etblRutinaEjercicio>();
            foreach (tblRutinaEjercicio item in beforeList)
            {
                etblRutinaEjercicio entity = new etblRutinaEjercicio()
                {
                    floPeso = item.floPeso,
                    intCarga = item.intCarga,
                    intCircuito = item.intCircuito,
                    intDescanso = item.intDescanso,
                    intDia = item.intDia,
                    intEmpresa = item.intEmpresa,
                    intFKEjercicio = item.intFKEjercicio,
                    intFKRutina = item.intFKRutina,
                    intFKTipoEjercicio = item.intFKTipoEjercicio,
                    intPKRutinaEjercicio = item.intPKRutinaEjercicio,
                    intPulso = item.intPulso,
                    intRepeticiones = item.intRepeticiones,
                    intSecuencia = item.intSecuencia,
                    intSeries = item.intSeries,
                    intTiempo = item.intTiempo,
                    intVelocidad = item.intVelocidad,
                    strIntensidad = item.strIntensidad
                };
                beforeEntityList.Add(entity);
            }
            foreach (tblRutinaEjercicio item in afterList)
            {
                etblRutinaEjercicio entity = new etblRutinaEjercicio()
                {
                    floPeso = item.floPeso,
                    intCarga = item.intCarga,
                    intCircuito = item.intCircuito,
                    intDescanso = item.intDescanso,
                    intDia = item.intDia,
                    intEmpresa = item.intEmpresa,
                    intFKEjercicio = item.intFKEjercicio,
                    intFKRutina = item.intFKRutina,
                    intFKTipoEjercicio = item.intFKTipoEjercicio,
                    intPKRutinaEjercicio = item.intPKRutinaEjercicio,
                    intPulso = item.intPulso,
                    intRepeticiones = item.intRepeticiones,
                    intSecuencia = item.intSecuencia,
                    intSeries = item.intSeries,
                    intTiempo = item.intTiempo,
                    intVelocidad = item.intVelocidad,
                    strIntensidad = item.strIntensidad
                };
                afterEntityList.Add(entity);
            }

            MovementsBll movimiento = new MovementsBll(cdgimnasio);
            ConvertEntityToJSON<etblRutinaEjercicio> convertir = new ConvertEntityToJSON<etblRutinaEjercicio>();
            string jsonAntiguo = convertir.GetJSONFromListEntity(beforeEntityList);
            string jsonNuevo = convertir.GetJSONFromListEntity(afterEntityList);
            movimiento.InsertMovement("tblRutinaEjercicio", "Ejercicios de rutinas", "U", cdgimnasio, jsonAntiguo, jsonNuevo);
        }

        /// <summary>
        /// Deletes every row of the routine with one SubmitChanges and writes no audit movement. A
        /// routine with no rows leads to a submit with nothing to delete.
        /// </summary>
        public void EliminarPorRutina(int idRutina)
        {
            using (AbstractEntityDataContext objCn = new AbstractEntityDataContext())
            {
                List<tblRutinaEjercicio> ejercicios = objCn.tblRutinaEjercicio.Where(e => e.intFKRutina == idRutina).ToList();
                foreach (tblRutinaEjercicio ejercicio in ejercicios)
                {
                    objCn.tblRutinaEjercicio.DeleteOnSubmit(ejercicio);
                }
                objCn.SubmitChanges();
            }
        }
    }
}
