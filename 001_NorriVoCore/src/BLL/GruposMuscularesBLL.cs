/*
 * Reads and maintains the muscle-group entries of a gym in tblGruposMusculares through LINQ to
 * SQL. The number given to the constructor only decides which AbstractEntityDataContext
 * constructor instanciaOBJCn calls; each method still filters intEmpresa by its own cdgimnasio
 * argument. Reads return a DataTable, id/value pairs, entities or a single entity, most of them
 * limited to rows with bitActivo true. Insert, update and delete each open a context, act and
 * submit at once, and validarRegistroUnico reports whether a description is already used in the
 * gym.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Data.Linq;
using ClosedXML.Excel;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class GruposMuscularesBll
    {
        #region VARIABLES
        /// <summary>
        /// Zero, the default, selects the parameterless data context; any other value is passed on
        /// to the context constructor.
        /// </summary>
        int _cdgimnasio = 0;
        #endregion

        #region CONSTRUCTOR
        public GruposMuscularesBll() { _cdgimnasio = 0; }
        public GruposMuscularesBll(int cdgimnasio) { _cdgimnasio = cdgimnasio; }

        #endregion

        /// <summary>
        /// Con esta funcion me permito optimizar la busqueda del los gimnasios 
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0) { return new AbstractEntityDataContext(); }
            else { return new AbstractEntityDataContext(_cdgimnasio); }
        }

        #region CONSULTAR
        /// <summary>
        /// Active entries of the gym as a DataTable named GruposMusculares; the query is handed
        /// over unexecuted, inside the using block while the context is still open.
        /// </summary>
        public DataTable consultarGruposMusculares(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var query = from GM in context.tblGruposMusculares
                            where GM.intEmpresa == cdgimnasio && GM.bitActivo == true
                            select GM;
                var dt = new DataTable();
                FuncionesGenerales funciones = new FuncionesGenerales();
                dt = funciones.LINQToDataTable(query);
                dt.TableName = "GruposMusculares";
                return dt;

            }

        }

        /// <summary>
        /// Returns active entries as eGenericEntity pairs, id from intPkGrupoMuscular and value
        /// from strDescripcion, sorted by description and typed as object; ToList runs the query
        /// before the context closes.
        /// </summary>
        public List<object> getDynamic(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var query = (from GM in context.tblGruposMusculares
                             where GM.intEmpresa == cdgimnasio && GM.bitActivo == true
                             orderby GM.strDescripcion
                             select new eGenericEntity() { id = GM.intPkGrupoMuscular, value = GM.strDescripcion }).ToList<object>();

                return query;

            }

        }
        #endregion

        #region SELECCIONAR

        /// <summary>
        /// Finds one entry by gym and key whatever its bitActivo, or null when it does not exist.
        /// </summary>
        public tblGruposMusculares consultarGruposMusculares(int cdgimnasio, int idMaestro)
        {

            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                tblGruposMusculares obj= context.tblGruposMusculares.Where(x => x.intEmpresa == cdgimnasio && x.intPkGrupoMuscular == idMaestro).FirstOrDefault();
                return obj;
            }

        }

        /// <summary>
        /// Same filter as the DataTable overload but returned as entities and unsorted.
        /// </summary>
        public List<tblGruposMusculares> ObtenerGruposMuscularesActivos(int cdgimnasio)
        {

            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var query = (from g in context.tblGruposMusculares
                             where g.intEmpresa == cdgimnasio && g.bitActivo == true
                             select g).ToList();
                return query;
            }

        }
        #endregion

        #region INSERTAR

        /// <summary>
        /// Returns true whenever SubmitChanges completes; a database error propagates as an
        /// exception, not as a false result.
        /// </summary>
        public Boolean insertar(tblGruposMusculares grupoMuscular)
        {

            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                context.tblGruposMusculares.InsertOnSubmit(grupoMuscular);
                context.SubmitChanges();
                return true;
            }
        }
        #endregion

        #region ACTUALIZAR
        /// <summary>
        /// Fetches the stored entry by gym and key and throws when it is missing. A null
        /// strDescripcion keeps the stored text, while bitActivo, the modifying user, the date and
        /// intTipoMedicion are always copied; e.g. a null description with bitActivo false
        /// deactivates the entry and keeps its name.
        /// </summary>
        public Boolean actualizar(tblGruposMusculares gruposMusculares, int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                tblGruposMusculares obj = new tblGruposMusculares();
                obj = context.tblGruposMusculares.Where(x => x.intEmpresa == cdgimnasio && x.intPkGrupoMuscular == idMaestro).FirstOrDefault();

                if (obj == null)
                    throw new Exception("No se encontró un grupo muscular");

                obj.strDescripcion = gruposMusculares.strDescripcion == null ? obj.strDescripcion : gruposMusculares.strDescripcion;
                obj.bitActivo = gruposMusculares.bitActivo;
                obj.strUsuarioModificacion = gruposMusculares.strUsuarioModificacion;
                obj.datFechaModificacion = gruposMusculares.datFechaModificacion;
                obj.intTipoMedicion = gruposMusculares.intTipoMedicion;
                context.SubmitChanges();
                return true;
            }

        }
        #endregion
        #region ELIMINAR
        /// <summary>
        /// Removes the row itself rather than clearing bitActivo.
        /// </summary>
        public Boolean Elimnar(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                try
                {
                    tblGruposMusculares obj = new tblGruposMusculares();
                    obj = context.tblGruposMusculares.Where(x => x.intEmpresa == cdgimnasio && x.intPkGrupoMuscular == idMaestro).FirstOrDefault();

                    if (obj == null)
                        throw new Exception("No se encontró un grupo muscular");
                    context.tblGruposMusculares.DeleteOnSubmit(obj);
                    context.SubmitChanges();
                    return true;
                }
                catch (Exception)
                { 
                      // Every exception raised in the try, the not-found one included, reaches the
                      // caller as this single message, and the original exception is not attached.
                      throw new Exception("No se puede eliminar el grupo muscular debido a que esta relacionado con una historia clínica");
                }

            }
        }
        #endregion
        #region GLOBALES
        /// <summary>
        /// Returns true when any entry of the gym, active or not, has a description equal to the
        /// given text, ignoring case; "brazo" does not match "Antebrazo".
        /// </summary>
        public Boolean validarRegistroUnico (int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {

                // Case folding is done with ToLower on both the column and the argument inside the
                // query; the matches are loaded and any count above zero yields true.
                var consulta = (from AUX in dataContext.tblGruposMusculares
                                  where AUX.intEmpresa == cdgimnasio && AUX.strDescripcion.ToLower() == descripcion.ToLower()
                                  select AUX).ToList();

                if (consulta.Count() <= 0)
                { return false; }
                else
                { return true; }
            }
        }
        
        #endregion

    }
}
