/*
 * Forwards movement-detail saves and listings to one dDetalleMovimientos object and hands back its
 * bool or DataTable unchanged. Each public method is a single call plus a catch that rethrows what
 * it caught, so nothing is filtered, cached or reshaped here. No call order is required. The only
 * state is the data object created with each instance.
 */
using System;
using NorriVo.Core.Integracion.MelleTiaDAL;
using System.Data;

namespace NorriVo.Core.MelleTiaControler
{
    public class nDetalleMovimientos
    {
        /// <summary>
        /// Created once per controller instance, so separate instances never share it.
        /// </summary>
        private dDetalleMovimientos objdDetalleMovimientos = new dDetalleMovimientos();
        
        public bool Guardar(eDetalleMovimientos objeDetalleMovimientos)
        {
            try
            {
                return objdDetalleMovimientos.Guardar(objeDetalleMovimientos);
            }
            catch (Exception ex)
            {

                // throw ex rethrows the same exception object with its type and message, but its
                // stack trace then starts at this method.
                throw ex;
            }
        }

        public DataTable ListarPorIdCliente(eDetalleMovimientos objeDetalleMovimientos)
        {
            try
            {
                return objdDetalleMovimientos.ListarPorIdCliente(objeDetalleMovimientos);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        public DataTable ListarOtrosPorId(eDetalleMovimientos objeDetalleMovimientos)
        {
            try
            {
                return objdDetalleMovimientos.ListarOtrosPorId(objeDetalleMovimientos);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// The ElnoNor name is used here, but the data layer is reached through
        /// ListarPorIdSolnotraAvance; renaming either side must keep this pairing.
        /// </summary>
        public DataTable ListarPorIdElnoNor(eDetalleMovimientos objeDetalleMovimientos)
        {
            try
            {
                return objdDetalleMovimientos.ListarPorIdSolnotraAvance(objeDetalleMovimientos);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public DataTable ListarClientes()
        {
            try
            {
                return objdDetalleMovimientos.ListarClientes();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Same pairing as ListarPorIdElnoNor, through ListarSolnotraAvance, but it takes no
        /// argument.
        /// </summary>
        public DataTable ListarElnoNor()
        {
            try
            {
                return objdDetalleMovimientos.ListarSolnotraAvance();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        public DataTable ListarOtros()
        {
            try
            {
                return objdDetalleMovimientos.ListarOtros();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
