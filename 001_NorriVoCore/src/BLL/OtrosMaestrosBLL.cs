using NorriVo.Core.DAL;
using System;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Per-gym control records keyed by a master table name.
    /// </summary>
    public class OtrosMaestrosBll
    {
        /// <summary>
        /// Obtiene los datos de un otro maestro por el ID
        /// </summary>
        /// <param name="Id">ID a consultar</param>
        /// <returns>Otro maestro consultado</returns>
        public gim_OtrosMaestros GetOtroById(int Id)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                // Looks up by id only, with no gym filter.
                gim_OtrosMaestros otc = cn.gim_OtrosMaestros.FirstOrDefault(p => p.otro_intIdOtros == Id);
                return otc;
            }
        }

        /// <summary>
        /// Obtener el otro maestro por el nombre de una tabla
        /// </summary>
        /// <param name="TablaMestro">Nombre de la tabla a consultar</param>
        /// <param name="cdgimnasio">Gimansio en el que trabaja</param>
        /// <returns>Un otro maestro con los datos consultados</returns>
        public gim_OtrosMaestros GetOtroByMaestro(string TablaMestro, int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                // Both sides are trimmed, so trailing spaces in the stored name or the argument do
                // not stop a match; the first match for the gym is returned.
                gim_OtrosMaestros otc = cn.gim_OtrosMaestros.FirstOrDefault(p => p.otro_strTablaMaestro.Trim() == TablaMestro.Trim() && p.cdgimnasio == cdgimnasio);
                return otc;
            }
        }

        /// <summary>
        /// Inserta un nuevo otro maestro de control
        /// </summary>
        /// <param name="otro">Entidad a insertar</param>
        public void Insert(gim_OtrosMaestros otro)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                cn.gim_OtrosMaestros.InsertOnSubmit(otro);
                cn.SubmitChanges();
            }
        }

        /// <summary>
        /// Actualiza un otro maestro de control
        /// </summary>
        /// <param name="otro">Entidad a Actualizar</param>
        public void Update(gim_OtrosMaestros otro)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                gim_OtrosMaestros otc = new gim_OtrosMaestros();
                otc = cn.gim_OtrosMaestros.FirstOrDefault(p => p.otro_intIdOtros == otro.otro_intIdOtros);
                if (otc == null)
                    throw new Exception("No se encontró el otro maestro para modificar.");

                // Only the master code, identification, description and table name change; the gym
                // code is not updated.
                otc.otro_FKintCodigoMestro = otro.otro_FKintCodigoMestro;
                otc.otro_FKstrIdentificacion = otro.otro_FKstrIdentificacion;
                otc.otro_strDescipcion = otro.otro_strDescipcion;
                otc.otro_strTablaMaestro = otro.otro_strTablaMaestro;
                cn.SubmitChanges();

            }
        }
    }
}
