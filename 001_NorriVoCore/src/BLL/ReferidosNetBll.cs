using NorriVo.Core.DAL;
using System.Linq;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Class ReferidosNetBll.
    /// </summary>
    public class ReferidosNetBll
    {
        private static readonly object ConsecutivoLock = new object();

        // Insertar referidos
        /// <summary>
        /// Inserts the specified object reference.
        /// </summary>
        /// <param name="objRef">The object reference.</param>
        /// <param name="gymId">The gym identifier.</param>
        public void Insert(gim_referidos objRef, int gymId)
        {
            // LA conexión a la base de datos.
            using (var db = new AbstractEntityDataContext())
            {
                #region "Guarda el Registro"

                // Bit de Replica
                objRef.bits_replica = "111111111111111111111111111111";
                // Cd Gimnasio
                objRef.cdgimnasio = gymId;
                lock (ConsecutivoLock)
                {
                    // Id del Consecutivo del Referido
                    objRef.ref_conse_referido = GetId(gymId);
                    // Modificado
                    objRef.ref_modificado = 1;
                    // Guarda los datos
                    db.gim_referidos.InsertOnSubmit(objRef);

                    //Envia los Cambios a BD
                    db.SubmitChanges();
                }

                #endregion
            }
        }

        /// <summary>
        /// Returns the next per-gym sequence number: 1 for a gym with no referrals, otherwise the
        /// highest existing number plus one, e.g. 7 when the maximum is 6.
        /// </summary>
        private int GetId(int gymId)
        {
            // This uses its own context, separate from the one in Insert, so the number is read
            // before the new row exists.
            using (var db = new AbstractEntityDataContext())
            {
                // The query is deferred; it runs once for ToList and again for Max.
                var ids = db.gim_referidos.Where(re => re.cdgimnasio == gymId).Select(re => re.ref_conse_referido);
                // Max is called only on a non-empty set, because Max on an empty sequence would
                // fail.
                return ids.ToList().Count == 0 ? 1 : ids.Max() + 1;
            }
        }
    }
}
