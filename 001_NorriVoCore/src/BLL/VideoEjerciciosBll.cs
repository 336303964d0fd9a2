using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Each method opens and disposes its own data context, so returned entities are detached and
    /// later changes to them are not saved.
    /// </summary>
    public class VideoEjerciciosBll
    {
        private Int32 _cdgimnasio = 0;

        public VideoEjerciciosBll()
        {
            _cdgimnasio = 0;
        }

        public VideoEjerciciosBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }
        /// <summary>
        ///  Método que permite consultar los Videos. 
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable consultarVideos()
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                FuncionesGenerales objFG = new FuncionesGenerales();
                // Left join so videos whose intEmpresa has no matching gym still appear, with a
                // null gym name.
                dt = objFG.LINQToDataTable(
                    from Ve in objCn.tblVideosEjercicios
                    join Gim in objCn.gim_gimnasio  on Ve.intEmpresa equals Gim.cdgimnasio into g
                    from Gim1 in g.DefaultIfEmpty()
                    select new
                    {
                        Ve.intPKVideoEjercicio,
                        Ve.strDescripcion,
                        Ve.intEmpresa,
                        Gim1.gim_nombre_gimnasio,
                        Ve.intPublico,
                        Ve.strNombreArchivo,
                        Ve.strTipoEjercicio,
                        Ve.bitActivo 
                    });

                dt.TableName = "tblVideosEjercicios";
               
                return dt;
            }
        }

        /// <summary>
        /// The exercise videos stored under this file name (to refuse a second upload of the same file), with the same columns as consultarVideos.
        /// </summary>
        public DataTable consularNombreVideo(string nombreArchivo)
        {
            return consultarVideosDonde(Ve => Ve.strNombreArchivo == nombreArchivo);
        }

        /// <summary>
        /// The exercise videos with this description (descriptions are unique), with the same columns as consultarVideos.
        /// </summary>
        public DataTable consularDescripcionVideo(string descripcion)
        {
            return consultarVideosDonde(Ve => Ve.strDescripcion == descripcion);
        }

        /// <summary>
        /// The exercise video with this id, with the same columns as consultarVideos (no rows when there is none).
        /// </summary>
        public DataTable consultarVideosDatos(int idVideo)
        {
            return consultarVideosDonde(Ve => Ve.intPKVideoEjercicio == idVideo);
        }

        /// <summary>
        /// The exercise videos that meet the condition, with their gym's name (null when the gym is unknown).
        /// </summary>
        private DataTable consultarVideosDonde(System.Linq.Expressions.Expression<Func<tblVideosEjercicios, bool>> condicion)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                DataTable dt = new FuncionesGenerales().LINQToDataTable(
                    from Ve in objCn.tblVideosEjercicios.Where(condicion)
                    join Gim in objCn.gim_gimnasio on Ve.intEmpresa equals Gim.cdgimnasio into g
                    from Gim1 in g.DefaultIfEmpty()
                    select new
                    {
                        Ve.intPKVideoEjercicio,
                        Ve.strDescripcion,
                        Ve.intEmpresa,
                        Gim1.gim_nombre_gimnasio,
                        Ve.intPublico,
                        Ve.strNombreArchivo,
                        Ve.strTipoEjercicio,
                        Ve.bitActivo
                    });
                dt.TableName = "tblVideosEjercicios";
                return dt;
            }
        }
        
        /// <summary>
        /// Método que permite consultar los Videos por Gimnasio. 
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns>DataTable</returns>
        public DataTable consultarVideoEjercicios(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // A gym sees its own videos plus every video flagged public with -1, whatever gym
                // owns it.
                var r = from VE in objCn.tblVideosEjercicios
                        where (VE.intEmpresa == cdgimnasio || VE.intPublico == -1)
                        select VE;

                DataTable dt = new DataTable();
                FuncionesGenerales objFG = new FuncionesGenerales();
                dt = objFG.LINQToDataTable(r);
                dt.TableName = "Maquinas";
                return dt;
            }
        }

        public tblVideosEjercicios consultarVideoEjerciciosId(Int32 IdVideo)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Looks up by key only, with no gym filter, so it can return another gym's video.
                // Returns null when the key does not exist.
                var q = objCn.tblVideosEjercicios.FirstOrDefault(x => x.intPKVideoEjercicio == IdVideo);                    
                return q;
            }
        }

        public DataTable consultarVideoEjerciciosTipo(int cdgimnasio, string tipoejercicio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                var r = from VE in objCn.tblVideosEjercicios
                        where ( VE.intEmpresa == cdgimnasio || VE.intPublico == -1 ) && VE.strTipoEjercicio == tipoejercicio
                        select VE;

                DataTable dt = new DataTable();
                FuncionesGenerales objFG = new FuncionesGenerales();
                dt = objFG.LINQToDataTable(r);
                dt.TableName = "Maquinas";
                return dt;
            }
        }

       
        /// <summary>
        /// Método que permite consultar un Video de un Gimnasio. 
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="idMaestro"></param>
        /// <returns>tblVideosEjercicios</returns>
        public tblVideosEjercicios consultarVideoEjercicios(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Returns null both when the id is missing and when the video belongs to a
                // different gym.
                tblVideosEjercicios q = objCn.tblVideosEjercicios.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPKVideoEjercicio == idMaestro);
                return q;
            }
        }

        /// <summary>
        /// Método que permite insertar los datos del Video. 
        /// </summary>
        /// <param name="videoejercicio"></param>
        /// <returns>bool</returns>
        public bool insertar(tblVideosEjercicios videoejercicio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {

                // The entity is attached to this short-lived context; once the using block ends it
                // cannot be submitted through another context without reattaching.
                objCn.tblVideosEjercicios.InsertOnSubmit(videoejercicio);
                objCn.SubmitChanges();

                return true;
            }
        }

        /// <summary>
        /// Método que permite Actualizar los datos de un Video. 
        /// </summary>
        /// <param name="videoejercicios"></param>
        /// <param name="idVideo"></param>
        /// <returns>bool</returns>
        public bool actualizar(tblVideosEjercicios videoejercicios, Int32 idVideo)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                tblVideosEjercicios obj = new tblVideosEjercicios();
                obj = objCn.tblVideosEjercicios.FirstOrDefault(x => x.intPKVideoEjercicio == idVideo);
                if (obj == null)
                    throw new Exception("No se encontró un Video");

                // Only the description keeps its stored value when the incoming one is null; every
                // other field is overwritten as sent, so a caller must send the full record or
                // those columns become null or zero.
                obj.strDescripcion = videoejercicios.strDescripcion == null ? obj.strDescripcion: videoejercicios.strDescripcion;
                obj.intPublico = videoejercicios.intPublico;
                obj.intEmpresa = videoejercicios.intEmpresa;
                obj.strNombreArchivo = videoejercicios.strNombreArchivo;
                obj.strTipoEjercicio = videoejercicios.strTipoEjercicio;
                obj.intPKVideoEjercicio = idVideo;

                objCn.SubmitChanges();
                return true;
            }
        }
        /// <summary>
        /// Método que permite Actualizar el estado activo de un Video. 
        /// </summary>
        /// <param name="videoejercicios"></param>
        /// <param name="idVideo"></param>
        /// <returns>bool</returns>
        public bool actualizarActivo(tblVideosEjercicios videoejercicios, Int32 idVideo)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                tblVideosEjercicios obj = new tblVideosEjercicios();
                obj = objCn.tblVideosEjercicios.FirstOrDefault(x => x.intPKVideoEjercicio == idVideo);
                if (obj == null)
                    throw new Exception("No se encontró un Video");

                // Only the active flag is copied; the rest of the passed record is ignored.
                obj.bitActivo = videoejercicios.bitActivo;
                obj.intPKVideoEjercicio = idVideo;

                objCn.SubmitChanges();
                return true;
            }
        }
        /// <summary>
        /// Método que permite Eliminar Videos. 
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="idMaestro"></param>
        /// <returns>bool</returns>
        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                tblVideosEjercicios obj = new tblVideosEjercicios();
                // Deletion requires the video to belong to the given gym, so a public video owned
                // by another gym cannot be removed through this call.
                obj = objCn.tblVideosEjercicios.FirstOrDefault(x =>
                        x.intEmpresa == cdgimnasio && x.intPKVideoEjercicio == idMaestro);
                if (obj == null)
                    throw new Exception("No se encontró un objetivo");

                objCn.tblVideosEjercicios.DeleteOnSubmit(obj);
                objCn.SubmitChanges();

                return true;
            }
        }
        /// <summary>
        /// Método que permite validar si un Video ya se encuentra registrado. 
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="descripcion"></param>
        /// <returns>bool</returns>
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // The match is a case-insensitive equality test: with "sentadilla" stored,
                // checking "Sentadilla" reports a duplicate but "dilla" does not. Public videos
                // of other gyms are not considered.
                List<tblVideosEjercicios> lista = objCn.tblVideosEjercicios.
                    Where(AUX => AUX.intEmpresa == cdgimnasio && AUX.strDescripcion.ToLower() == descripcion.ToLower()).ToList();

                if (lista.Count() == 0)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Método que permite crear una instancia de la clase AbstractEntityDataContext.
        /// </summary>
        /// <returns>AbstractEntityDataContext</returns>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            // A zero gym code selects the parameterless data context; any other value opens the
            // context for that gym, so the constructor argument decides which connection every
            // method uses.
            if (this._cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(this._cdgimnasio);
            }
        }

        
    }
}
