/*
 * Reads, inserts and replaces the exercises of a client routine, and audits the replace.
 * ObtenerEjerciciosPorRutinaAPI runs the one joined query, linking each row to its exercise and,
 * when present, its type, muscle group, image and video. ObtenerEjerciciosPorRutina and
 * ObtenerEjerciciosPorRutinaFoto reshape or filter that result in memory, so all three share the
 * same order and defaults. The replace deletes all rows of the routine and inserts the new list in
 * one transaction, then saveMovement writes one audit movement from a snapshot taken beforehand.
 * The center code given to the constructor picks the context for every method through
 * instanciaOBJCn.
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
    public class RutinaEjercicioClienteBll
    {

        #region Estructuras

        /// <summary>
        /// A short shape built from the media result. imagen holds the image file name and is empty
        /// when there is none.
        /// </summary>
        public struct ResultadoRutinaEjercicioCliente
        {
            public tblRutinaEjercicioCliente ejercicio;
            public string nombreEjercicio;
            public string nombreTipoEjercicio;
            public int idGrupoMuscular;
            public string nombreGrupoMuscular;
            public string imagen;
        }

        public struct ResultadoRutinaEjercicioClienteApi
        {
            public tblRutinaEjercicioCliente ejercicio;
            public string nombreArchivoFoto;
            public string nombreArchivoVideo;
            public string observaciones;
            public int tipoEjer;
            public string nombreTipoEjer;
            public string nombreEjercicio;
            public string ubicacion;
            public string Tips;
            public int? TipoIntensidad;
        }

        /// <summary>
        /// Filled by ObtenerEjerciciosPorRutinaFoto. rutina holds the exercise row, tipoEjer copies
        /// its intFKTipoEjercicio, and tipEjercicio carries the exercise tips.
        /// </summary>
        public struct ResultadoRutinaEjercicioClienteFoto
        {
            public tblRutinaEjercicioCliente rutina;
            public string nombreArchivoFoto;
            public string nombreArchivoVideo;
            public string observaciones;
            public int tipoEjer;
            public string nombreTipoEjer;
            public string nombreEjercicio;
            public string tipEjercicio;
        }

        /// <summary>
        /// The full result of ObtenerEjerciciosPorRutinaAPI, which the other read shapes are built
        /// from. UrlImagen and UrlVideo hold the stored file names from the image and video tables
        /// and are empty when the exercise has none. observacion, ubicacion, Tips and
        /// TipoIntensidad are copied from the exercise as stored, without defaults.
        /// </summary>
        public struct ResultadoRutinaEjercicioClienteMedia
        {
            public tblRutinaEjercicioCliente ejercicio;
            public string nombreEjercicio;
            public string nombreTipoEjercicio;
            public int idGrupoMuscular;
            public string nombreGrupoMuscular;
            public string observacion;
            public string ubicacion;
            public string UrlVideo;
            public string UrlImagen;
            public string Tips;
            public int? TipoIntensidad;
        }

        #endregion

        /// <summary>
        /// Zero, from the parameterless constructor, selects the default context in instanciaOBJCn;
        /// any other value is passed to the context constructor.
        /// </summary>
        int _cdgimnasio = 0;

        public RutinaEjercicioClienteBll()
        {
            _cdgimnasio = 0;
        }

        public RutinaEjercicioClienteBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Materialised with ToList while the context is open. InsertarEjerciciosPorRutina uses it
        /// as the before-image for the audit.
        /// </summary>
        public List<tblRutinaEjercicioCliente> ConsultarPorRutina(int idRutina)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                return objCn.tblRutinaEjercicioCliente.Where(e => e.intFKRutina == idRutina).ToList();
            }
        }

        /// <summary>
        /// The exercises of client routine idRutina, by day and sequence, with the exercise name,
        /// exercise type name, muscle group and the file name of its image (empty when it has none).
        /// </summary>
        public List<ResultadoRutinaEjercicioCliente> ObtenerEjerciciosPorRutina(int idRutina)
        {
            // Runs one database query through the API method, then makes an in-memory projection
            // that keeps its day-and-sequence order.
            return ObtenerEjerciciosPorRutinaAPI(idRutina).Select(d => new ResultadoRutinaEjercicioCliente
            {
                ejercicio = d.ejercicio,
                nombreEjercicio = d.nombreEjercicio,
                nombreTipoEjercicio = d.nombreTipoEjercicio,
                idGrupoMuscular = d.idGrupoMuscular,
                nombreGrupoMuscular = d.nombreGrupoMuscular,
                imagen = d.UrlImagen
            }).ToList();
        }

        /// <summary>
        /// The exercises of one day of client routine idRutina, by sequence, with the file names of
        /// their image and video, observation, type and tips.
        /// </summary>
        public List<ResultadoRutinaEjercicioClienteFoto> ObtenerEjerciciosPorRutinaFoto(int idRutina, int dia)
        {
            // Loads all days of the routine and filters in memory. For dia 2, only rows with
            // intDia 2 remain, still ordered by intSecuencia. A day with no rows gives an empty
            // list.
            return ObtenerEjerciciosPorRutinaAPI(idRutina).Where(d => d.ejercicio.intDia == dia).Select(d => new ResultadoRutinaEjercicioClienteFoto
            {
                rutina = d.ejercicio,
                nombreArchivoFoto = d.UrlImagen,
                nombreArchivoVideo = d.UrlVideo,
                observaciones = d.observacion,
                tipoEjer = d.ejercicio.intFKTipoEjercicio,
                nombreTipoEjer = d.nombreTipoEjercicio,
                nombreEjercicio = d.nombreEjercicio,
                tipEjercicio = d.Tips
            }).ToList();
        }

        /// <summary>
        /// The exercises of client routine idRutina, by day and sequence, each with its exercise
        /// name, exercise type name, muscle group, observation, place in the gym, tips, measuring
        /// type (TipoIntensidad) and the file names of its image and video (empty when it has
        /// none).
        /// </summary>
        public List<ResultadoRutinaEjercicioClienteMedia> ObtenerEjerciciosPorRutinaAPI(int idRutina)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // The exercise join has no DefaultIfEmpty, so a routine row whose exercise is
                // missing is dropped. Type, group, image and video are left joins, and the last
                // three are reached through the exercise, not through the routine row.
                var datos = (from rec in objCn.tblRutinaEjercicioCliente
                             from e in objCn.tblEjercicios.Where(x => x.intPkEjercicio == rec.intFKEjercicio)
                             from t in objCn.tblRutinaTipoEjercicio.Where(x => x.intPKRutinaTipoEjercicio == rec.intFKTipoEjercicio).DefaultIfEmpty()
                             from g in objCn.tblGruposMusculares.Where(x => x.intPkGrupoMuscular == e.intFkGrupoMuscular).DefaultIfEmpty()
                             from i in objCn.tblImagenEjercicio.Where(x => x.intPKImagenEjercicio == e.intFKImagenEjercicio).DefaultIfEmpty()
                             from v in objCn.tblVideosEjercicios.Where(x => x.intPKVideoEjercicio == e.intFKVideoEjercicio).DefaultIfEmpty()
                             where rec.intFKRutina == idRutina
                             orderby rec.intDia, rec.intSecuencia
                             select new
                             {
                                 rec,
                                 nombreEjercicio = e.strDescripcion,
                                 nombreTipoEjercicio = t == null ? "" : t.strNombre,
                                 idGrupoMuscular = g == null ? 0 : g.intPkGrupoMuscular,
                                 nombreGrupoMuscular = g == null ? "" : g.strDescripcion,
                                 observacion = e.strObservacion,
                                 ubicacion = e.strUbicacionGim,
                                 UrlImagen = i == null ? "" : i.strNombreArchivo,
                                 UrlVideo = v == null ? "" : v.strNombreArchivo,
                                 Tips = e.strTips,
                                 TipoIntensidad = e.intTipoMedicion
                             }).ToList();

                // The struct is built in memory from the loaded list, keeping the query's order.
                return datos.Select(d => new ResultadoRutinaEjercicioClienteMedia
                {
                    ejercicio = d.rec,
                    nombreEjercicio = d.nombreEjercicio,
                    nombreTipoEjercicio = d.nombreTipoEjercicio,
                    idGrupoMuscular = d.idGrupoMuscular,
                    nombreGrupoMuscular = d.nombreGrupoMuscular,
                    observacion = d.observacion,
                    ubicacion = d.ubicacion,
                    UrlImagen = d.UrlImagen,
                    UrlVideo = d.UrlVideo,
                    Tips = d.Tips,
                    TipoIntensidad = d.TipoIntensidad
                }).ToList();
            }
        }

        public void Insertar(tblRutinaEjercicioCliente ejercicio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                objCn.tblRutinaEjercicioCliente.InsertOnSubmit(ejercicio);
                objCn.SubmitChanges();
            }
        }

        /// <summary>
        /// Same replace-all order as for template routines. The snapshot comes first, then the
        /// delete, then one insert per item. The delete and the inserts share one transaction, so a
        /// failure midway is rolled back. cdgimnasio is used only for the audit entry, while the
        /// context comes from the constructor value.
        /// </summary>
        public void InsertarEjerciciosPorRutina(List<tblRutinaEjercicioCliente> ejercicios, int idRutina, int cdgimnasio)
        {
            // The snapshot uses its own context from the same constructor value and is read before
            // the transaction begins.
            List<tblRutinaEjercicioCliente> listaAntiguos = ConsultarPorRutina(idRutina);
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Opening the connection lets a transaction be begun and assigned to the context,
                // so both SubmitChanges calls below run inside it.
                objCn.Connection.Open();
                using (System.Data.Common.DbTransaction transaccion = objCn.Connection.BeginTransaction())
                {
                    objCn.Transaction = transaccion;
                    objCn.tblRutinaEjercicioCliente.DeleteAllOnSubmit(objCn.tblRutinaEjercicioCliente.Where(e => e.intFKRutina == idRutina).ToList());
                    // The deletes are flushed before the inserts are queued, so the old rows are
                    // removed before the new ones are written. Rows are inserted as given, and
                    // their routine id is not set from idRutina.
                    objCn.SubmitChanges();
                    objCn.tblRutinaEjercicioCliente.InsertAllOnSubmit(ejercicios);
                    objCn.SubmitChanges();
                    // Commit is the last step; leaving the block without it disposes the
                    // transaction uncommitted.
                    transaccion.Commit();
                }
            }
            // The audit is written after the commit and pairs the snapshot with the list as the
            // caller passed it.
            saveMovement(listaAntiguos, ejercicios, cdgimnasio);
        }

        /// <summary>
        /// Copies every row of both lists into etblRutinaEjercicioCliente, the same seventeen
        /// fields each, and audits them as JSON under action "U". A column not copied here is
        /// absent from the audit, and an empty before list still yields a "U" movement.
        /// </summary>
        private void saveMovement(List<tblRutinaEjercicioCliente> beforeList, List<tblRutinaEjercicioCliente> afterList,
            int cdgimnasio)
        {
            List<etblRutinaEjercicioCliente> beforeEntityList = new List<etblRutinaEjercicioCliente>();
            List<etblRutinaEjercicioCliente> afterEntityList = new List<etblRutinaEjercicioCliente>();
            foreach (tblRutinaEjercicioCliente item in beforeList)
            {
                etblRutinaEjercicioCliente entity = new etblRutinaEjercicioCliente()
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
            foreach (tblRutinaEjercicioCliente item in afterList)
            {
                etblRutinaEjercicioCliente entity = new etblRutinaEjercicioCliente()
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
            ConvertEntityToJSON<etblRutinaEjercicioCliente> convertir = new ConvertEntityToJSON<etblRutinaEjercicioCliente>();
            string jsonAntiguo = convertir.GetJSONFromListEntity(beforeEntityList);
            string jsonNuevo = convertir.GetJSONFromListEntity(afterEntityList);
            movimiento.InsertMovement("tblRutinaEjercicioCliente", "Ejercicios de rutinas de cliente", "U", cdgimnasio, jsonAntiguo, jsonNuevo);
        }

        /// <summary>
        /// Deletes every row of the routine with one SubmitChanges and writes no audit movement.
        /// When there are no rows, nothing is deleted.
        /// </summary>
        public void EliminarPorRutina(int idRutina)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                List<tblRutinaEjercicioCliente> ejercicios = objCn.tblRutinaEjercicioCliente.Where(e => e.intFKRutina == idRutina).ToList();
                foreach (tblRutinaEjercicioCliente ejercicio in ejercicios)
                {
                    objCn.tblRutinaEjercicioCliente.DeleteOnSubmit(ejercicio);
                }
                objCn.SubmitChanges();
            }
        }

        #region Metodos auxiliares

        /// <summary>
        /// Every method gets its context here. A class built with 7 gets a context made from 7, and
        /// one built with 0 or with no argument gets the default context.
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

    }
}
