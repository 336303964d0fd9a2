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
    /// <summary>
    /// Exercise catalogue for one gym. Every query filters by the gym code passed to the method,
    /// not by the one given to the constructor.
    /// </summary>
    public class EjerciciosBll
    {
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
        /// A gym code of zero opens the default connection. Any other value opens the connection
        /// for that gym.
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

                // This is an inner join filtered by gym on both tables, so an exercise is left out
                // if it is inactive, has no muscle group, or its group belongs to another gym.
                List<eGenericEntity> exercise = (from E in exerciseAsquerable //Tabla Ejercicio

                                                 join G in muscleGroupsAsquerable //Tbal Grupo Musculares
                                                 on E.intFkGrupoMuscular equals G.intPkGrupoMuscular

                                                 where E.intEmpresa == cdgimnasio && G.intEmpresa == cdgimnasio && E.bitActivo == true
                                                 select new eGenericEntity //Seleccionar y asiganr fila
                                                 {
                                                     // For example, a row comes out as id 12, value
                                                     // "Sentadilla", valueAux "Piernas": the exercise
                                                     // name, then the muscle group name.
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
                // Returns null when the key is not found for this gym. Inactive exercises are
                // returned too.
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
                // Inactive exercises are included here, unlike the join listing above.
                var traerEjercicios = context.tblEjercicios.Where(e => e.intEmpresa == cdgimnasio).ToList();
                return traerEjercicios;
            }
        }
        public DataTable consultarEjericioXCodigoCGM(int cdgimnasio, int idEjercicio)
        {
            using (var dbContext = instanciaOBJCn())
            {
                DataTable excercise = new DataTable();
                // Only an active exercise matches. An inactive or unknown id yields a DataTable
                // with no rows.
                var db = from E in dbContext.tblEjercicios
                         where E.intEmpresa == cdgimnasio && E.bitActivo == true && E.intPkEjercicio == idEjercicio
                         select new { IdEjercicio = E.intPkEjercicio, Ejercicio = E.strDescripcion, tipoMedicion = E.intTipoMedicion };

                FuncionesGenerales cnFuncionesGenerales = new FuncionesGenerales();

                excercise = cnFuncionesGenerales.LINQToDataTable(db);
                return excercise;
            }
        }

        public struct RespuestaImagenesYVideos
        {
            public int Id;
            public string Imagen;
            public string Video;
            
        }

        /// <summary>
        /// The entity is saved as received, so the caller must already set the gym, audit fields
        /// and active flag.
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
        public bool actualizar(tblEjercicios ejercicios, int cdgimnasio, int idMaestro)
        {
            using (var context = instanciaOBJCn())
            {
                tblEjercicios tblejercicio = new tblEjercicios();
                tblejercicio = context.tblEjercicios.Where(x => x.intEmpresa == cdgimnasio && x.intPkEjercicio == idMaestro).FirstOrDefault();
                if (tblejercicio == null) throw new Exception("No se encontró el ejercicio");

                // The audit snapshot must be taken before any field is assigned, or jsonOld would
                // hold the new values.
                etblEjercicios etblejercicioOrg = new etblEjercicios();
                etblejercicioOrg = etblejercicioOrg.getEntityWithoutFK(tblejercicio);

                MovementsBll movementsBll = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<etblEjercicios> jSONConvert = new ConvertEntityToJSON<etblEjercicios>();

                string jsonOld = jSONConvert.GetJSONFromEntity(etblejercicioOrg);

                // A null incoming value keeps the stored value for description, muscle group,
                // location, notes, type, tips and measurement type. bitActivo is always
                // overwritten.
                tblejercicio.strDescripcion = ejercicios.strDescripcion == null ? tblejercicio.strDescripcion : ejercicios.strDescripcion;
                tblejercicio.bitActivo = ejercicios.bitActivo;
                tblejercicio.intFkGrupoMuscular = ejercicios.intFkGrupoMuscular == null ? tblejercicio.intFkGrupoMuscular : ejercicios.intFkGrupoMuscular;
                tblejercicio.strUsuarioModificacion = ejercicios.strUsuarioModificacion;
                tblejercicio.datFechaModificacion = ejercicios.datFechaModificacion;
                tblejercicio.strUbicacionGim = ejercicios.strUbicacionGim == null ? tblejercicio.strUbicacionGim : ejercicios.strUbicacionGim;
                // Image, machine and video take the incoming value even when it is null.
                tblejercicio.intFKImagenEjercicio = ejercicios.intFKImagenEjercicio == null ? null : ejercicios.intFKImagenEjercicio;
                tblejercicio.intFKMaquina = ejercicios.intFKMaquina == null ? null : ejercicios.intFKMaquina;
                tblejercicio.intFKVideoEjercicio = ejercicios.intFKVideoEjercicio == null ? null : ejercicios.intFKVideoEjercicio;
                tblejercicio.strObservacion = ejercicios.strObservacion == null ? tblejercicio.strObservacion : ejercicios.strObservacion; ;
                tblejercicio.strTipoEjercicio = ejercicios.strTipoEjercicio == null ? tblejercicio.strTipoEjercicio : ejercicios.strTipoEjercicio; ;
                tblejercicio.strTips = ejercicios.strTips == null ? tblejercicio.strTips : ejercicios.strTips; ;
                tblejercicio.intTipoMedicion = ejercicios.intTipoMedicion == null ? tblejercicio.intTipoMedicion : ejercicios.intTipoMedicion; ;

                // Changes are saved before the second snapshot, so the audit row records what was
                // actually stored. If InsertMovement fails, the update is already committed.
                context.SubmitChanges();

                etblejercicioOrg = etblejercicioOrg.getEntityWithoutFK(tblejercicio);
                string jsonNew = jSONConvert.GetJSONFromEntity(etblejercicioOrg);
                // The audit row is written under the table name, module "Ejercicios" and action
                // "U", holding the JSON before and after.
                movementsBll.InsertMovement("tblEjercicios", "Ejercicios", "U", cdgimnasio, jsonOld, jsonNew);
                return true;

            }
        }
        /// <summary>
        /// This removes the row physically. It throws when the exercise does not exist for this
        /// gym.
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
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (var context = instanciaOBJCn())
            {
                // The match ignores case, so "Press" and "press" count as the same, and inactive
                // exercises count as well. Returns true when the name is already taken.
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
