/*
 * Forwards one by-table state lookup to dEstados and returns its DataTable.
 */
using System;
using NorriVo.Core.Integracion.MelleTiaDAL;
using System.Data;

namespace NorriVo.Core.MelleTiaControler
{
    public class nEstados
    {
        public DataTable ListarPorTabla(eEstados objeEstados)
        {
            try
            {
                return objdEstados.ListarPorTabla(objeEstados);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Declared after the method, but it is still set before any call, because field
        /// initializers run when the instance is constructed.
        /// </summary>
        private dEstados objdEstados = new dEstados();
    }
}
