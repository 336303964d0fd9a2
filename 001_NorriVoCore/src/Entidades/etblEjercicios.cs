/*
 * Holds the settable fields of an exercise and builds one from a tblEjercicios row in the DAL
 * namespace.
 */
using NorriVo.Core.DAL;
using System;

namespace NorriVo.Core.Entidades
{
    public class etblEjercicios
    {
        public string strDescripcion { get; set; }
        public bool bitActivo { get; set; }
        public int? intFkGrupoMuscular { get; set; }
        public string strUsuarioModificacion { get; set; }
        public DateTime? datFechaModificacion { get; set; }
        public string strUbicacionGim { get; set; }
        public int? intFKImagenEjercicio { get; set; }
        public int? intFKMaquina { get; set; }
        public int? intFKVideoEjercicio { get; set; }
        public string strObservacion { get; set; }
        public string strTipoEjercicio { get; set; }
        public string strTips { get; set; }
        public int? intTipoMedicion { get; set; }

        /// <summary>
        /// Builds and returns a new etblEjercicios and never reads or changes the instance it is
        /// called on, so any instance, even a new one, will do. It copies exactly thirteen values
        /// from obj, including the nullable int foreign-key ids, and reads no other member of obj.
        /// A null obj throws NullReferenceException at the first read.
        /// </summary>
        public etblEjercicios getEntityWithoutFK(tblEjercicios obj)
        {
            // Any property added to this class must also be copied below, or it will stay at its
            // default in the result.
            etblEjercicios entity = new etblEjercicios();

            entity.strDescripcion = obj.strDescripcion;
            entity.bitActivo = obj.bitActivo;
            entity.intFkGrupoMuscular = obj.intFkGrupoMuscular;
            entity.strUsuarioModificacion = obj.strUsuarioModificacion;
            entity.datFechaModificacion = obj.datFechaModificacion;
            entity.strUbicacionGim = obj.strUbicacionGim;
            entity.intFKImagenEjercicio = obj.intFKImagenEjercicio;
            entity.intFKMaquina = obj.intFKMaquina;
            entity.intFKVideoEjercicio = obj.intFKVideoEjercicio;
            entity.strObservacion = obj.strObservacion;
            entity.strTipoEjercicio = obj.strTipoEjercicio;
            entity.strTips = obj.strTips;
            entity.intTipoMedicion = obj.intTipoMedicion;

            return entity;
        }
    }
}
