/*
 * Forwards company saves, updates, lookups and checks to one dEmpresas object and returns its
 * results unchanged. Each method is a single call in a try whose catch rethrows the caught
 * exception, so there is no error handling beyond passing failures upward. The only state is the
 * dEmpresas instance created with each nEmpresas object.
 */
using System;
using NorriVo.Core.Integracion.MelleTiaDAL;
using System.Data;

namespace NorriVo.Core.MelleTiaControler
{
    public class nEmpresas
    {
        private dEmpresas objdEmpresas = new dEmpresas();


        public bool Guardar(eEmpresas objeEmpresa)
        {
            try
            {
                return objdEmpresas.Guardar(objeEmpresa);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Returns the data layer's bool untouched; a false result is handed back, not turned into
        /// an exception.
        /// </summary>
        public bool Actualizar(eEmpresas objeEmpresa)
        {
            try
            {
                
                return objdEmpresas.Actualizar(objeEmpresa);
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
                return objdEmpresas.ListarTodos();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Validar, ValidarPlanVijente and the list methods all return a DataTable; deciding what
        /// its rows mean is left to the caller.
        /// </summary>
        public DataTable Validar(eEmpresas objeEmpresa)
        {
            try
            {
                return objdEmpresas.Validar(objeEmpresa);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public DataTable ListarPorId(eEmpresas objeEmpresa)
        {
            try
            {
                return objdEmpresas.ListarPorId(objeEmpresa);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public DataTable ListarPorNit(eEmpresas objeEmpresa)
        {
            try
            {
                return objdEmpresas.ListarPorNit(objeEmpresa);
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
                return objdEmpresas.ListarActivos();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Passes the whole entity on; which of its fields the check reads is decided in dEmpresas.
        /// </summary>
        public DataTable ValidarPlanVijente(eEmpresas objeEmpresa)
        {
            try
            {
                return objdEmpresas.ValidarPlanVijente(objeEmpresa);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Modificado 14-Enero-2014
        /// </summary>
        /// <returns></returns>        
        public DataTable ListarActivosConPlanVijente()
        {
            // The public name ListarActivosConPlanVijente maps to the data method
            // ListarActivosPlanVijente, so a rename on either side must keep this pairing.
            try
            {
                return objdEmpresas.ListarActivosPlanVijente();
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }
    }
}
