/*
 * Forwards user listing, lookup by entity and saving to one dUsuarios object held in objd. It
 * returns results unchanged and rethrows any caught exception.
 */
using System;
using NorriVo.Core.Integracion.MelleTiaDAL;
using System.Data;

namespace NorriVo.Core.MelleTiaControler
{
    public class nUsuarios
    {
        private dUsuarios objd = new dUsuarios();
        public DataTable ListarTodos()
        {
            try
            {
                return objd.ListarTodos();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable ListarPorId(eUsuarios obje)
        {
            try
            {
                return objd.ListarPorId(obje);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Unlike nUsuariosClientes.Guardar, the entity is not passed by ref, so the data layer can
        /// change its fields but cannot replace the caller's reference.
        /// </summary>
        public bool Guardar(eUsuarios obje)
        {
            try
            {
                return objd.Guardar(obje);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
