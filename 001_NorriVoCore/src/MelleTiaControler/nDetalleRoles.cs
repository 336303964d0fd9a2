/*
 * Relays role-detail listings and writes to one dDetalleRoles object held for the life of the
 * instance. Each method makes exactly one data-layer call of the same name and returns its result
 * unchanged. The catch blocks rethrow the caught exception, so callers see data errors as they
 * were raised.
 */
using System;
using NorriVo.Core.Integracion.MelleTiaDAL;
using System.Data;

namespace NorriVo.Core.MelleTiaControler
{
    public class nDetalleRoles
    {
        private dDetalleRoles objdDetalleRoles = new dDetalleRoles();

        public DataTable ListarTodos()
        {
            try
            {
                return objdDetalleRoles.ListarTodos();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public DataTable ListarPorId(eDetalleRoles objeDetalleRoles)
        {
            try
            {
                return objdDetalleRoles.ListarPorId(objeDetalleRoles);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Guardar and Actualizar return the data layer's bool as is; a false result is handed
        /// back, not turned into an exception.
        /// </summary>
        public bool Guardar(eDetalleRoles objeDetalleRoles)
        {
            try
            {
                return objdDetalleRoles.Guardar(objeDetalleRoles);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public bool Actualizar(eDetalleRoles objeDetalleRoles)
        {
            try
            {
                return objdDetalleRoles.Actualizar(objeDetalleRoles);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// ListarPorEmpresa and ListarPorEmpresaDetalle take the same entity type but call
        /// different data-layer methods, so swapping one for the other changes which rows come
        /// back.
        /// </summary>
        public DataTable ListarPorEmpresa(eDetalleRoles objeDetalleRoles)
        {
            try
            {
                return objdDetalleRoles.ListarPorEmpresa(objeDetalleRoles);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public DataTable ListarPorEmpresaDetalle(eDetalleRoles objeDetalleRoles)
        {
            try
            {
                return objdDetalleRoles.ListarPorEmpresaDetalle(objeDetalleRoles);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
       
    }
}
