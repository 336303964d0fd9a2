/*
 * Passes plan-detail queries, validation and saves straight to one dDetallePlanes object and
 * returns its DataTable or bool as is. Every method is a single forwarding call wrapped in a catch
 * that rethrows what it caught, so data-layer errors reach the caller with the same type and
 * message. Nothing here checks the argument, so a null entity is passed on to the data layer.
 */
using System;
using NorriVo.Core.Integracion.MelleTiaDAL;
using System.Data;

namespace NorriVo.Core.MelleTiaControler
{
    public class nDetallePlanes
    {
        private dDetallePlanes objdDetallePlanes = new dDetallePlanes();

        public DataTable ListarAplicacionesPorEmpresa(eDetallePlanes objeDetallePlanes)
        {
            try
            {
                return objdDetallePlanes.ListarAplicacionesPorEmpresa(objeDetallePlanes);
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
                return objdDetallePlanes.ListarTodos();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public DataTable ListarPorId(eDetallePlanes objeDetallePlanes)
        {
            try
            {
                return objdDetallePlanes.ListarPorId(objeDetallePlanes);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Returns a DataTable rather than a bool, so the caller reads whether validation passed
        /// from the rows the data layer returns.
        /// </summary>
        public DataTable Validar(eDetallePlanes objeDetallePlanes)
        {
            try
            {
                return objdDetallePlanes.Validar(objeDetallePlanes);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public bool Guardar(eDetallePlanes objeDetallePlanes)
        {
            try
            {
                return objdDetallePlanes.Guardar(objeDetallePlanes);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public bool Actualizar(eDetallePlanes objeDetallePlanes)
        {
            try
            {
                return objdDetallePlanes.Actualizar(objeDetallePlanes);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

    }
}
