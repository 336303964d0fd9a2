/*
 * Reads and writes exercise picture rows for the business layer. Each public method opens its own
 * data context through instanciaOBJCn and disposes it before returning, so no tracked entity
 * carries over from one call to the next. Queries return either a single entity or a DataTable
 * built by FuncionesGenerales.LINQToDataTable. The picture listings left-join each row to its gym,
 * so rows with no matching gym keep a null gym name. Write methods return true when they finish; a
 * missing row raises an exception instead of returning false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;
using System.Data;
using NorriVo.Core.Entidades;
using System.Transactions;

namespace NorriVo.Core.BLL
{
    public class ImagenEjerciciosBLL
    {
        /// <summary>
        /// Gym code fixed at construction; zero selects the parameterless data context.
        /// </summary>
        private int _cdgimnasio = 0;

        public ImagenEjerciciosBLL()
        {
            _cdgimnasio = 0;
        }

        public ImagenEjerciciosBLL(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Creates a new context on every call: when _cdgimnasio is 0 it uses the default
        /// constructor, otherwise the gym constructor, so new ImagenEjerciciosBLL(7) yields new
        /// AbstractEntityDataContext(7).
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

        public DataTable consultarImagenEjercicios(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCN = instanciaOBJCn())
            {
                // Returns the gym's own pictures whether active or not, plus active pictures from
                // any owner whose intPublico is -1, so a gym's inactive pictures still appear
                // here.
                var Datos = from IE in objCN.tblImagenEjercicio
                            where IE.intEmpresa == cdgimnasio || (IE.intPublico == -1 && IE.bitActivo == true)
                            select IE;

                DataTable DT_Datos = new DataTable();
                FuncionesGenerales obj_Fun = new FuncionesGenerales();
                // The query is deferred, so it has to be enumerated into the table while the
                // context is still open inside the using block.
                DT_Datos = obj_Fun.LINQToDataTable(Datos);
                DT_Datos.TableName = "Imagenes";
                return DT_Datos;
            }


        }

        public DataTable consultarImagenes()
        {
            using (AbstractEntityDataContext objCN = instanciaOBJCn())
            {

                // Lists every picture with no filter; the group join with DefaultIfEmpty keeps
                // pictures whose intEmpresa matches no gym, and their gim_nombre_gimnasio is null.
                var Datos = (from Ve in objCN.tblImagenEjercicio
                             join Gim in objCN.gim_gimnasio on Ve.intEmpresa equals Gim.cdgimnasio into Rela
                             from Gim1 in Rela.DefaultIfEmpty()
                             select new
                             {
                                 Ve.intPKImagenEjercicio,
                                 Ve.strDescripcion,
                                 Ve.intEmpresa,
                                 Gim1.gim_nombre_gimnasio,
                                 Ve.intPublico,
                                 Ve.strNombreArchivo,
                                 Ve.strTipoEjercicio,
                                 Ve.bitActivo,

                             });

                DataTable DT_Datos = new DataTable();
                FuncionesGenerales obj_Fun = new FuncionesGenerales();
                DT_Datos = obj_Fun.LINQToDataTable(Datos);
                DT_Datos.TableName = "tblImagenesEjercicios";
                return DT_Datos;
            }
        }

        /// <summary>
        /// The exercise pictures stored under this file name (to refuse a second upload of the same file), with the same columns as consultarImagenes.
        /// </summary>
        public DataTable consultarNombreImagen(string nombreArchivo)
        {
            return consultarImagenesDonde(Ve => Ve.strNombreArchivo == nombreArchivo);
        }

        /// <summary>
        /// The exercise pictures with this description (descriptions are unique), with the same columns as consultarImagenes.
        /// </summary>
        public DataTable consultarDescripcionImagen(string descripcion)
        {
            return consultarImagenesDonde(Ve => Ve.strDescripcion == descripcion);
        }

        /// <summary>
        /// The exercise picture with this id, with the same columns as consultarImagenes (no rows when there is none).
        /// </summary>
        public DataTable consultarImagenesDatos(int idImagen)
        {
            return consultarImagenesDonde(Ve => Ve.intPKImagenEjercicio == idImagen);
        }

        /// <summary>
        /// The exercise pictures that meet the condition, with their gym's name (null when the gym is unknown).
        /// </summary>
        private DataTable consultarImagenesDonde(System.Linq.Expressions.Expression<Func<tblImagenEjercicio, bool>> condicion)
        {
            using (AbstractEntityDataContext objCN = instanciaOBJCn())
            {
                // The condition is an expression tree, so it becomes part of the database query
                // rather than filtering rows in memory after the join.
                var Datos = (from Ve in objCN.tblImagenEjercicio.Where(condicion)
                             join Gim in objCN.gim_gimnasio on Ve.intEmpresa equals Gim.cdgimnasio into Rela
                             from Gim1 in Rela.DefaultIfEmpty()
                             select new
                             {
                                 Ve.intPKImagenEjercicio,
                                 Ve.strDescripcion,
                                 Ve.intEmpresa,
                                 Gim1.gim_nombre_gimnasio,
                                 Ve.intPublico,
                                 Ve.strNombreArchivo,
                                 Ve.strTipoEjercicio,
                                 Ve.bitActivo,
                             });

                DataTable DT_Datos = new FuncionesGenerales().LINQToDataTable(Datos);
                DT_Datos.TableName = "tblImagenesEjercicios";
                return DT_Datos;
            }
        }

        public tblImagenEjercicio consultarImagenEjerciciosId(int IdImagen)
        {
            using (AbstractEntityDataContext objCN = instanciaOBJCn())
            {
                // Null when no row has this id; the owning gym is not checked.
                var Datos = objCN.tblImagenEjercicio.FirstOrDefault(x => x.intPKImagenEjercicio == IdImagen);
                return Datos;
            }
        }

        public DataTable consultarImagenEjerciciosTipo(int cdgimnasio, string tipoejercicio)
        {
            using (AbstractEntityDataContext objCN = instanciaOBJCn())
            {
                // Unlike consultarImagenEjercicios, bitActivo must be true for both the gym's own
                // pictures and those with intPublico -1, and the type must match exactly.
                var Datos = from IE in objCN.tblImagenEjercicio
                            where (IE.intEmpresa == cdgimnasio || IE.intPublico == -1) && IE.strTipoEjercicio == tipoejercicio && IE.bitActivo == true
                            select IE;

                DataTable DT_Datos = new DataTable();
                FuncionesGenerales obj_Fun = new FuncionesGenerales();
                DT_Datos = obj_Fun.LINQToDataTable(Datos);
                DT_Datos.TableName = "Imagenes";
                return DT_Datos;
            }
        }


        public tblImagenEjercicio consultarImagenEjercicios(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext objCN = instanciaOBJCn())
            {
                // Null when the id exists but belongs to another gym, so a picture with intPublico
                // -1 from a different owner is not returned here.
                var Datos = objCN.tblImagenEjercicio.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPKImagenEjercicio == idMaestro);
                return Datos;
            }
        }

        public Boolean insertar(tblImagenEjercicio imagenejercicio)
        {

            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // The key and every other field come from the caller's entity as given; duplicates
                // are not checked here, though validarRegistroUnico and consultarNombreImagen can
                // test for them first.
                objCn.tblImagenEjercicio.InsertOnSubmit(imagenejercicio);
                objCn.SubmitChanges();

                return true;
            }
        }

        public Boolean actualizar(tblImagenEjercicio imagenejercicio, int idMaestro)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                tblImagenEjercicio obj = new tblImagenEjercicio();
                // Looked up by id only, with no gym check.
                obj = objCn.tblImagenEjercicio.FirstOrDefault(x => x.intPKImagenEjercicio == idMaestro);
                if (obj == null)
                    throw new Exception("No se encontró una Imagen");

                // A null description keeps the stored one, but the other fields are overwritten as
                // given, null included; bitActivo is left alone and only actualizarActivo changes
                // it.
                obj.strDescripcion = imagenejercicio.strDescripcion == null ? obj.strDescripcion : imagenejercicio.strDescripcion;
                obj.intPublico = imagenejercicio.intPublico;
                obj.intEmpresa = imagenejercicio.intEmpresa;
                obj.strNombreArchivo = imagenejercicio.strNombreArchivo;
                obj.strTipoEjercicio = imagenejercicio.strTipoEjercicio;
                // Assigns the key the row already has, because the row was found by this same id.
                obj.intPKImagenEjercicio = idMaestro;

                objCn.SubmitChanges();
                return true;
            }

        }

        public  Boolean actualizarActivo(tblImagenEjercicio imagenejercicios, int idImagen)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                tblImagenEjercicio obj = new tblImagenEjercicio();
                obj = objCn.tblImagenEjercicio.FirstOrDefault(x => x.intPKImagenEjercicio == idImagen);
                if (obj == null)
                    throw new Exception("No se encontró una Imagen");

                // Only bitActivo is taken from the passed entity; its other fields are ignored.
                obj.bitActivo = imagenejercicios.bitActivo;
                obj.intPKImagenEjercicio = idImagen;
                objCn.SubmitChanges();

            }

            return true;
        }

        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                tblImagenEjercicio obj = new tblImagenEjercicio();
                // Both the gym and the id must match, so asking to delete a picture owned by
                // another gym throws instead of removing it.
                obj = objCn.tblImagenEjercicio.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPKImagenEjercicio == idMaestro);
                if (obj == null)
                    throw new Exception("No se encontró un objetivo");
                objCn.tblImagenEjercicio.DeleteOnSubmit(obj);
                objCn.SubmitChanges();
            }
            return true;
        }

        public Boolean validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext objCN = instanciaOBJCn())
            {
                // Case-insensitive whole-description match, so "Squat" is taken only when a picture
                // of the gym is described exactly "squat" in any letter case.
                List<tblImagenEjercicio> ls = objCN.tblImagenEjercicio.Where(AUX => AUX.intEmpresa == cdgimnasio && AUX.strDescripcion.ToLower() == descripcion.ToLower()).ToList();

                // True means a picture of this gym already uses the description; pictures of other
                // gyms are not considered.
                if (ls.Count() == 0)
                {
                    return false;
                }

                return true;
            }
        }
    }
}
