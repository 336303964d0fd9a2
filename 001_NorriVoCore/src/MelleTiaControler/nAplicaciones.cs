using System;
using System.Data;

namespace NorriVo.Core.MelleTiaControler
{
    /// <summary>
    /// Business layer for applications. Every method passes straight to dAplicaciones, with no
    /// checks added.
    /// </summary>
    public class nAplicaciones
    {
        /// <summary>
        /// One data object per instance, so calls made through the same instance share its
        /// connection handling.
        /// </summary>
        dAplicaciones objdAplicaciones = new dAplicaciones();

        #region Metodos de Negocio
        #region Guardar
        /// <summary>
        /// Guardar los datos de una aplicación nueva
        /// </summary>
        /// <param name="objeAplicaciones">entidad</param>
        /// <returns>booleano</returns>
        public bool Guardar(eAplicaciones objeAplicaciones)
        {
            try
            {
                return objdAplicaciones.Guardar(objeAplicaciones);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Actualizar
        /// <summary>
        /// Actualizar datos de un registro de aplicaciones
        /// </summary>
        /// <param name="objeAplicaciones">objeto con los datos</param>
        /// <returns>booleano</returns>
        public bool Actualizar(eAplicaciones objeAplicaciones)
        {
            try
            {
                return objdAplicaciones.Actualizar(objeAplicaciones);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Listar Todos
        /// <summary>
        /// Listar todos los registro
        /// </summary>
        /// <returns>datatable</returns>
        public DataTable ListarTodos()
        {
            try
            {
                return objdAplicaciones.ListarTodos();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Listar por id
        /// <summary>
        /// Listar por id
        /// </summary>
        /// <param name="objeAplicaciones">objecto con los datos</param>
        /// <returns>DataTable</returns>
        public DataTable ListarPorId(eAplicaciones objeAplicaciones)
        {
            try
            {
                return objdAplicaciones.ListarPorId(objeAplicaciones);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion


        #region Validar
        /// <summary>
        /// Validar si un elemento ya existe BD
        /// </summary>
        /// <param name="objeAplicaciones">entidad</param>
        /// <returns>tabla</returns>
        public DataTable Validar(eAplicaciones objeAplicaciones)
        {
            try
            {
                return objdAplicaciones.Validar(objeAplicaciones);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region ListarActivas
        /// <summary>
        /// Listar aplicaciones activas
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable ListarActivas()
        {
            try
            {
                return objdAplicaciones.ListarActivas();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Validar si la aplicación tiene planes vigentes
        /// <summary>
        /// Validar si la aplicación tiene un plan vigentes
        /// </summary>
        /// <param name="objeAplicaciones">entidad</param>
        /// <returns>tabla</returns>
        public DataTable ValidarConPlanesVijentes(eAplicaciones objeAplicaciones)
        {
            try
            {
                return objdAplicaciones.ValidarConPlanesVijentes(objeAplicaciones);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region ListarPorEmpresa
        /// <summary>
        /// Listar las aplicaciones con plan vigente por empresa
        /// </summary>
        /// <param name="objeAplicaciones">objecto con los datos</param>
        /// <returns>DataTable</returns>
        public DataTable ListarAplicacionesPorEmpresaConPlanVigente(eAplicaciones objeAplicaciones)
        {
            try
            {
                return objdAplicaciones.ListarAplicacionesPorEmpresaConPlanVigente(objeAplicaciones);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Listar Aplicaciones con plan vigente por usuario
        /// <summary>
        /// Listar aplicaciones con plan vigente por usuario
        /// </summary>
        /// <param name="objeAplicaciones">entidad</param>
        /// <returns>tabla</returns>
        public DataTable ListarAplicacionesPorUsuarioConPlanVigente(eAplicaciones objeAplicaciones)
        {
            try
            {
                return objdAplicaciones.ListarAplicacionesPorUsuarioConPlanVigente(objeAplicaciones);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #endregion
    }
}
