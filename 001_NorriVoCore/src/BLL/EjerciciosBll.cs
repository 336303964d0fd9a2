/*
 * Reads and maintains a gym's exercise catalogue through a LINQ data context chosen by the gym
 * code given to the constructor. Each public method opens its own context with instanciaOBJCn,
 * runs one query or one change, and disposes the context before returning, so no state carries
 * between calls besides that code. Readers return entities, a generic id/value list, or DataTables
 * built by LINQToDataTable. The two private builders give the filtered DataTable readers a fixed
 * set of columns even when no row matches. actualizar takes a JSON snapshot of the row before and
 * after its save and records the pair through MovementsBll.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class EjerciciosBll
    {
        /// <summary>
        /// Gym code fixed at construction, where zero means no code. It only chooses which context
        /// instanciaOBJCn builds. Row filtering uses each method's own cdgimnasio argument, so the
        /// two values can differ.
        /// </summary>
        private int _cdgimnasio = 0;
        public EjerciciosBll()
        {
            _cdgimnasio = 0;
        }
        public EjerciciosBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        /// <summary>
        /// Builds a fresh context on every call: the parameterless constructor for a code of 0,
        /// otherwise the constructor taking the code. The caller owns the context and disposes it
        /// with using.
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
        public List<eGenericEntity> getExerciseByGym(int cdgimnasio)
        {
            using (var context = instanciaOBJCn())
            {
                var exerciseAsquerable = context.tblEjercicios;
                var muscleGroupsAsquerable = context.tblGruposMusculares;

                // Inner join, so an exercise is listed only when its muscle group row exists and
                // belongs to the same gym, and only active exercises are kept. For example, an
                // active exercise whose intFkGrupoMuscular points at another gym's group is left
                // out. value carries the exercise text and valueAux the group's text.
                List<eGenericEntity> exercise = (from E in exerciseAsquerable //Tabla Ejercicio

                                                 join G in muscleGroupsAsquerable //Tbal Grupo Musculares
                                                 on E.intFkGrupoMuscular equals G.intPkGrupoMuscular

                                                 where E.intEmpresa == cdgimnasio && G.intEmpresa == cdgimnasio && E.bitActivo == true
                                                 select new eGenericEntity //Seleccionar y asiganr fila
                                                 {
                                                     id = E.intPkEjercicio,
                                                     value = E.strDescripcion,
                                                     valueAux = G.strDescripcion
                                                 }).ToList();
                return exercise;
            }
        }
        public tblEjercicios consultarEjercicios(int cdgimnasio, int idMaestro)
        {
            using (var context = instanciaOBJCn())
            {
                // Matches active and inactive exercises alike and returns null when the id is not
                // in this gym. The entity comes from a context that is disposed on return.
                var traerEjercicios = context.tblEjercicios.Where(x => x.intEmpresa == cdgimnasio && x.intPkEjercicio == idMaestro).FirstOrDefault();
                return traerEjercicios;
            }
        }
        /// <summary>
        /// Lista todos los ejercicios sin importar si esta desactivan o no
        /// </summary>
        public List<tblEjercicios> ObtenerTodosLosEjercicios(int cdgimnasio)
        {
            using (var context = instanciaOBJCn())
            {
                // Materialized with ToList before the context is disposed, because the entities
                // are read after the method returns.
                var traerEjercicios = context.tblEjercicios.Where(e => e.intEmpresa == cdgimnasio).ToList();
                return traerEjercicios;
            }
        }
        public DataTable consultarEjericioXCodigoCGM(int cdgimnasio, int idEjercicio)
        {
            using (var dbContext = instanciaOBJCn())
            {
                DataTable excercise = new DataTable();
                // Only an active exercise matches, so an inactive or unknown id gives an empty
                // table with IdEjercicio, Ejercicio and tipoMedicion. Unlike the builders below,
                // this method adds no columns when the conversion gives none.
                var db = from E in dbContext.tblEjercicios
                         where E.intEmpresa == cdgimnasio && E.bitActivo == true && E.intPkEjercicio == idEjercicio
                         select new { IdEjercicio = E.intPkEjercicio, Ejercicio = E.strDescripcion, tipoMedicion = E.intTipoMedicion };

                FuncionesGenerales cnFuncionesGenerales = new FuncionesGenerales();

                excercise = cnFuncionesGenerales.LINQToDataTable(db);
                return excercise;
            }
        }

        /// <summary>
        /// Exercises of the gym with their muscle group (strGrupo), picture (imagen, imagenArchivo),
        /// video (video, strArchivo and videoArchivo) and machine (maquina), by description, as a
        /// table with every exercise column.
        /// </summary>
        private DataTable TablaEjercicios(AbstractEntityDataContext dbContext, IQueryable<tblEjercicios> ejercicios)
        {
            // Each join is a left join (into ... DefaultIfEmpty), so an exercise with no group,
            // picture, video or machine still appears, with null in strGrupo, imagen,
            // imagenArchivo, video, strArchivo, videoArchivo or maquina. strArchivo and
            // videoArchivo both hold the video file name. ToList runs the query here, while the
            // caller's context is still open.
            var lista = (from E in ejercicios
                         join G in dbContext.tblGruposMusculares on E.intFkGrupoMuscular equals G.intPkGrupoMuscular into gj
                         from G in gj.DefaultIfEmpty()
                         join I in dbContext.tblImagenEjercicio on E.intFKImagenEjercicio equals I.intPKImagenEjercicio into ij
                         from I in ij.DefaultIfEmpty()
                         join V in dbContext.tblVideosEjercicios on E.intFKVideoEjercicio equals V.intPKVideoEjercicio into vj
                         from V in vj.DefaultIfEmpty()
                         join M in dbContext.tblMaquinas on E.intFKMaquina equals M.intPKMaquina into mj
                         from M in mj.DefaultIfEmpty()
                         orderby E.strDescripcion
                         select new
                         {
                             E.intPkEjercicio,
                             E.strDescripcion,
                             E.intFkGrupoMuscular,
                             strGrupo = G.strDescripcion,
                             E.intEmpresa,
                             E.bitActivo,
                             E.intFKMaquina,
                             E.intFKVideoEjercicio,
                             E.intFKImagenEjercicio,
                             E.strTipoEjercicio,
                             E.strTips,
                             E.strObservacion,
                             E.strUbicacionGim,
                             E.intTipoMedicion,
                             imagenArchivo = I.strNombreArchivo,
                             strArchivo = V.strNombreArchivo,
                             imagen = I.strDescripcion,
                             video = V.strDescripcion,
                             videoArchivo = V.strNombreArchivo,
                             maquina = M.strDescripcion
                         }).ToList();
            DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
            // When the converted table has no columns, the same names are added here so callers
            // reading by name still work on an empty result. These columns are added in a
            // different order from the query's projection, so only access by name gives the same
            // layout.
            if (dt.Columns.Count == 0)
            {
                foreach (string col in new[] { "intPkEjercicio", "intFkGrupoMuscular", "intEmpresa", "intFKMaquina", "intFKVideoEjercicio", "intFKImagenEjercicio", "intTipoMedicion" })
                    dt.Columns.Add(col, typeof(int));
                dt.Columns.Add("bitActivo", typeof(bool));
                foreach (string col in new[] { "strDescripcion", "strGrupo", "strTipoEjercicio", "strTips", "strObservacion", "strUbicacionGim", "imagenArchivo", "strArchivo", "imagen", "video", "videoArchivo", "maquina" })
                    dt.Columns.Add(col, typeof(string));
            }
            dt.TableName = "Ejercicios";
            return dt;
        }

        /// <summary>
        /// Every exercise of the gym, active or not (see TablaEjercicios for the columns).
        /// </summary>
        public DataTable consultarEjercicios(int cdgimnasio)
        {
            using (var dbContext = instanciaOBJCn())
            {
                // The filter is passed without being run. TablaEjercicios composes its joins onto
                // it, so the filter and the joins run as one query.
                return TablaEjercicios(dbContext, dbContext.tblEjercicios.Where(e => e.intEmpresa == cdgimnasio));
            }
        }

        /// <summary>
        /// The exercise with this id in the gym, as one row (no rows when there is none).
        /// </summary>
        public DataTable consultarEjerciciosDatos(int cdgimnasio, int idEjercicio)
        {
            using (var dbContext = instanciaOBJCn())
            {
                return TablaEjercicios(dbContext, dbContext.tblEjercicios.Where(e => e.intEmpresa == cdgimnasio && e.intPkEjercicio == idEjercicio));
            }
        }

        /// <summary>
        /// The gym's active exercises a client can see.
        /// </summary>
        public DataTable consultarEjerciciosPlan(int cdgimnasio)
        {
            using (var dbContext = instanciaOBJCn())
            {
                return TablaEjercicios(dbContext, dbContext.tblEjercicios.Where(e => e.intEmpresa == cdgimnasio && e.bitActivo));
            }
        }

        /// <summary>
        /// The gym's active exercises of one type (strTipoEjercicio).
        /// </summary>
        public DataTable consultarEjerciciosByTipo(int cdgimnasio, string tipo)
        {
            using (var dbContext = instanciaOBJCn())
            {
                return TablaEjercicios(dbContext, dbContext.tblEjercicios.Where(e => e.intEmpresa == cdgimnasio && e.bitActivo && e.strTipoEjercicio == tipo));
            }
        }

        /// <summary>
        /// The gym's active exercises of one muscle group.
        /// </summary>
        public DataTable consultarEjerciciosByGrupo(int cdgimnasio, int grupo)
        {
            using (var dbContext = instanciaOBJCn())
            {
                return TablaEjercicios(dbContext, dbContext.tblEjercicios.Where(e => e.intEmpresa == cdgimnasio && e.bitActivo && e.intFkGrupoMuscular == grupo));
            }
        }

        /// <summary>
        /// The gym's active exercises of one type and muscle group.
        /// </summary>
        public DataTable consultarEjerciciosByTipoGrupo(int cdgimnasio, string tipo, int grupo)
        {
            using (var dbContext = instanciaOBJCn())
            {
                return TablaEjercicios(dbContext, dbContext.tblEjercicios.Where(e => e.intEmpresa == cdgimnasio && e.bitActivo && e.strTipoEjercicio == tipo && e.intFkGrupoMuscular == grupo));
            }
        }

        /// <summary>
        /// Narrower builder for the SGM and CGM readers. It left-joins only the picture and video
        /// and orders by description. It returns IdEjercicio, Ejercicio, and Imagen and Video as
        /// bare file names with no path. When the conversion gives no columns, these four are added
        /// so the table shape stays fixed.
        /// </summary>
        private DataTable TablaEjerciciosImagenVideo(AbstractEntityDataContext dbContext, IQueryable<tblEjercicios> ejercicios)
        {
            var lista = (from E in ejercicios
                         join I in dbContext.tblImagenEjercicio on E.intFKImagenEjercicio equals I.intPKImagenEjercicio into ij
                         from I in ij.DefaultIfEmpty()
                         join V in dbContext.tblVideosEjercicios on E.intFKVideoEjercicio equals V.intPKVideoEjercicio into vj
                         from V in vj.DefaultIfEmpty()
                         orderby E.strDescripcion
                         select new { IdEjercicio = E.intPkEjercicio, Ejercicio = E.strDescripcion, Imagen = I.strNombreArchivo, Video = V.strNombreArchivo }).ToList();
            DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
            if (dt.Columns.Count == 0)
            {
                dt.Columns.Add("IdEjercicio", typeof(int));
                dt.Columns.Add("Ejercicio", typeof(string));
                dt.Columns.Add("Imagen", typeof(string));
                dt.Columns.Add("Video", typeof(string));
            }
            return dt;
        }

        /// <summary>
        /// The gym's active exercises of every muscle group: IdEjercicio, Ejercicio and the picture
        /// and video file names (Imagen, Video).
        /// </summary>
        public DataTable consultarEjericiosSGM(int cdgimnasio)
        {
            using (var dbContext = instanciaOBJCn())
            {
                return TablaEjerciciosImagenVideo(dbContext, dbContext.tblEjercicios.Where(e => e.intEmpresa == cdgimnasio && e.bitActivo));
            }
        }

        /// <summary>
        /// The gym's active exercises of one muscle group, as consultarEjericiosSGM gives them.
        /// </summary>
        public DataTable consultarEjericiosCGM(int cdgimnasio, int grupo)
        {
            using (var dbContext = instanciaOBJCn())
            {
                return TablaEjerciciosImagenVideo(dbContext, dbContext.tblEjercicios.Where(e => e.intEmpresa == cdgimnasio && e.bitActivo && e.intFkGrupoMuscular == grupo));
            }
        }

        /// <summary>
        /// The picture and video URLs (~/images/Ejercicios/, ~/Videos/Ejercicios/) of each of the
        /// given exercises; empty text where an exercise has none.
        /// </summary>
        public List<RespuestaImagenesYVideos> ObtenerImagenesYVideos(List<int> ids)
        {
            // A null list is treated as empty, which makes the Contains filter match nothing and
            // returns an empty list.
            List<int> lista = ids ?? new List<int>();
            using (var dbContext = instanciaOBJCn())
            {
                // Filters by id alone, not by gym code. Duplicate ids in the input still give one
                // entry per exercise, ids with no exercise give none, and no order is applied.
                var datos = (from E in dbContext.tblEjercicios
                             where lista.Contains(E.intPkEjercicio)
                             join I in dbContext.tblImagenEjercicio on E.intFKImagenEjercicio equals I.intPKImagenEjercicio into ij
                             from I in ij.DefaultIfEmpty()
                             join V in dbContext.tblVideosEjercicios on E.intFKVideoEjercicio equals V.intPKVideoEjercicio into vj
                             from V in vj.DefaultIfEmpty()
                             select new { E.intPkEjercicio, imagen = I.strNombreArchivo, video = V.strNombreArchivo }).ToList();
                // Paths are built in memory after ToList. For example, an image file press.jpg
                // becomes /images/Ejercicios/press.jpg, while a null, empty or blank name becomes
                // empty text.
                return datos.Select(d => new RespuestaImagenesYVideos
                {
                    Id = d.intPkEjercicio,
                    Imagen = string.IsNullOrWhiteSpace(d.imagen) ? "" : "/images/Ejercicios/" + d.imagen,
                    Video = string.IsNullOrWhiteSpace(d.video) ? "" : "/Videos/Ejercicios/" + d.video
                }).ToList();
            }
        }

        /// <summary>
        /// Value type returned by ObtenerImagenesYVideos: Id is the exercise key, and Imagen and
        /// Video hold the built paths or empty text.
        /// </summary>
        public struct RespuestaImagenesYVideos
        {
            public int Id;
            public string Imagen;
            public string Video;
            
        }

        /// <summary>
        /// Adds the entity as given and records no movement. It returns true once SubmitChanges
        /// returns, and any failure there surfaces as an exception rather than false.
        /// </summary>
        public bool insertar(tblEjercicios ejercicios)
        {
            using (var context = instanciaOBJCn())
            {
                context.tblEjercicios.InsertOnSubmit(ejercicios);
                context.SubmitChanges();
                return true;
            }
        }
        /// <summary>
        /// Partial update of one exercise of the gym: it loads the row, snapshots it, copies the
        /// incoming values, saves, then logs the old and new JSON as a U movement on tblEjercicios.
        /// </summary>
        public bool actualizar(tblEjercicios ejercicios, int cdgimnasio, int idMaestro)
        {
            using (var context = instanciaOBJCn())
            {
                tblEjercicios tblejercicio = new tblEjercicios();
                tblejercicio = context.tblEjercicios.Where(x => x.intEmpresa == cdgimnasio && x.intPkEjercicio == idMaestro).FirstOrDefault();
                // An exercise missing from this gym throws, so the method never returns false.
                if (tblejercicio == null) throw new Exception("No se encontró el ejercicio");

                etblEjercicios etblejercicioOrg = new etblEjercicios();
                etblejercicioOrg = etblejercicioOrg.getEntityWithoutFK(tblejercicio);

                MovementsBll movementsBll = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<etblEjercicios> jSONConvert = new ConvertEntityToJSON<etblEjercicios>();

                // The old snapshot must be serialized here, before the assignments below change
                // the tracked entity it was built from.
                string jsonOld = jSONConvert.GetJSONFromEntity(etblejercicioOrg);

                // For the description, group, location, observation, type, tips and measurement
                // type, null in the incoming entity keeps the stored value. For example, a null
                // strTips keeps the saved tips, but an empty string overwrites them.
                tblejercicio.strDescripcion = ejercicios.strDescripcion == null ? tblejercicio.strDescripcion : ejercicios.strDescripcion;
                // bitActivo and the modification user and date are always copied, so whatever the
                // incoming entity holds, defaults included, replaces the stored values.
                tblejercicio.bitActivo = ejercicios.bitActivo;
                tblejercicio.intFkGrupoMuscular = ejercicios.intFkGrupoMuscular == null ? tblejercicio.intFkGrupoMuscular : ejercicios.intFkGrupoMuscular;
                tblejercicio.strUsuarioModificacion = ejercicios.strUsuarioModificacion;
                tblejercicio.datFechaModificacion = ejercicios.datFechaModificacion;
                tblejercicio.strUbicacionGim = ejercicios.strUbicacionGim == null ? tblejercicio.strUbicacionGim : ejercicios.strUbicacionGim;
                // The picture, machine and video keys are always taken from the incoming entity,
                // so a null there clears the stored link instead of keeping it.
                tblejercicio.intFKImagenEjercicio = ejercicios.intFKImagenEjercicio == null ? null : ejercicios.intFKImagenEjercicio;
                tblejercicio.intFKMaquina = ejercicios.intFKMaquina == null ? null : ejercicios.intFKMaquina;
                tblejercicio.intFKVideoEjercicio = ejercicios.intFKVideoEjercicio == null ? null : ejercicios.intFKVideoEjercicio;
                tblejercicio.strObservacion = ejercicios.strObservacion == null ? tblejercicio.strObservacion : ejercicios.strObservacion; ;
                tblejercicio.strTipoEjercicio = ejercicios.strTipoEjercicio == null ? tblejercicio.strTipoEjercicio : ejercicios.strTipoEjercicio; ;
                tblejercicio.strTips = ejercicios.strTips == null ? tblejercicio.strTips : ejercicios.strTips; ;
                tblejercicio.intTipoMedicion = ejercicios.intTipoMedicion == null ? tblejercicio.intTipoMedicion : ejercicios.intTipoMedicion; ;

                // The save happens before the movement is written, so a failed save logs nothing.
                context.SubmitChanges();

                // The same converter is run on the saved row to build the new snapshot.
                etblejercicioOrg = etblejercicioOrg.getEntityWithoutFK(tblejercicio);
                string jsonNew = jSONConvert.GetJSONFromEntity(etblejercicioOrg);
                movementsBll.InsertMovement("tblEjercicios", "Ejercicios", "U", cdgimnasio, jsonOld, jsonNew);
                return true;

            }
        }
        /// <summary>
        /// Removes the row outright. A missing row throws, and unlike actualizar this method
        /// records no movement.
        /// </summary>
        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (var context = instanciaOBJCn())
            {
                tblEjercicios tblejercicio = new tblEjercicios();
                tblejercicio = context.tblEjercicios.Where(x => x.intEmpresa == cdgimnasio && x.intPkEjercicio == idMaestro).FirstOrDefault();
                if (tblejercicio == null) throw new Exception("No se encontró el ejercicio");

                context.tblEjercicios.DeleteOnSubmit(tblejercicio);
                context.SubmitChanges();

                return true;

            }
        }
        /// <summary>
        /// Returns true when the gym already has an exercise with this description, compared
        /// without regard to case. For example, Sentadilla matches a stored SENTADILLA. All
        /// matching rows are loaded only to be counted.
        /// </summary>
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (var context = instanciaOBJCn())
            {
                List<tblEjercicios> validacion = context.tblEjercicios.Where(AUX => AUX.intEmpresa == cdgimnasio
                && AUX.strDescripcion.ToLower() == descripcion.ToLower()).ToList();

                if (validacion.Count() > 0)
                {
                    return true;
                }
                return false;
            }
        }
    }
}
