/*
 * Forwards role saves, updates, listings and checks to one dRoles object and returns its bool or
 * DataTable unchanged. Every method is one call inside a try whose catch rethrows what it caught,
 * so the class adds no validation, mapping or retry. No call order is needed, and each nRoles
 * instance carries its own dRoles.
 */
using System;
using NorriVo.Core.Integracion.MelleTiaDAL;
using System.Data;

namespace NorriVo.Core.MelleTiaControler
{
    public class nRoles
    {
        private dRoles objdRoles = new dRoles();

        /// <summary>
        /// Guardar and Actualizar return the data layer's bool as is; a false result is handed
        /// back, not raised.
        /// </summary>
        public bool Guardar(eRoles objeRoles)
        {
            try
            {
                return objdRoles.Guardar(objeRoles);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public bool Actualizar(eRoles objeRoles)
        {
            try
            {
                return objdRoles.Actualizar(objeRoles);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        public DataTable ListarTodos()
        {
            try
            {
                return objdRoles.ListarTodos();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public DataTable ListarPorId(eRoles objeRoles)
        {
            try
            {
                return objdRoles.ListarPorId(objeRoles);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        public DataTable Validar(eRoles objeRoles)
        {
            try
            {
                return objdRoles.Validar(objeRoles);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Like Validar, this returns a DataTable instead of a bool, so the caller reads the
        /// outcome from the rows the data layer returns.
        /// </summary>
        public DataTable ValidarRolConEmpresasAsociadasAPlanVijente(eRoles objeRoles)
        {
            try
            {
                return objdRoles.ValidarRolConEmpresasAsociadasAPlanVijente(objeRoles);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        public DataTable ListarActivos()
        {
            try
            {
                return objdRoles.ListarActivos();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// ListarRolesPorEmpresaAplicacion and ListarRolesPorEmpresa take the same entity type but
        /// call different data methods, so the caller's choice between them decides which rows come
        /// back.
        /// </summary>
        public DataTable ListarRolesPorEmpresaAplicacion(eRoles objeRoles)
        {
            try
            {
                return objdRoles.ListarRolesPorEmpresaAplicacion(objeRoles);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

       public DataTable ListarRolesPorEmpresa(eRoles objeRoles)
        {
            try
            {
                return objdRoles.ListarRolesPorEmpresa(objeRoles);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
