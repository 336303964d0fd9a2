using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class ClientesConsecutivoBll
    {
        #region [ Public Methods ]

        #region [ GET ]

        /// <summary>
        /// Metodo que retorna el consecutivo para la inserción del nuevo cliente
        /// </summary>
        /// <param name="cdgimnasio">Id del gimnasio actual</param>
        /// <returns>Valor del consecutivo</returns>
        public int GetConsecutivo(int cdgimnasio)
        {
            int valor = 0;
            using (AbstractEntityDataContext idbContext = new AbstractEntityDataContext())
            {
                // Nothing guards against two callers reading the same maximum before either
                // inserts, and once 99999 is used the result is 100000, outside the range the
                // query reads back.
                var consecutivo = idbContext.gim_ClientesConsecutivo.Where(cc => cc.cdgimnasio == cdgimnasio && cc.clicons_id >= 50001 && cc.clicons_id < 100000).Select(cc => cc.clicons_id);
                if (consecutivo.ToList().Count == 0)
                {
                    valor = 50001;
                }
                else
                {
                    valor = consecutivo.Max() + 1;
                }

                return valor;
            }
        }

        #endregion

        #region [ INSERT ]

        /// <summary>
        /// Metodo para insertar un consecutivo para el cliente nuevo
        /// </summary>
        /// <param name="consecutivos">Entidad con los datos para insertar</param>
        public bool InsertConsecutivo(gim_ClientesConsecutivo consecutivos)
        {
            using (AbstractEntityDataContext idbContext = new AbstractEntityDataContext())
            {
                consecutivos.bits_replica = "111111111111111111111111111111";
                idbContext.gim_ClientesConsecutivo.InsertOnSubmit(consecutivos);
                idbContext.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Inserta el consecutivo cuando el cliente se crea desde web o pagos
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="consecutivo"></param>
        /// <returns></returns>
        public bool InsertConsec(int cdgimnasio, int consecutivo)
        {
            using (AbstractEntityDataContext idbContext = new AbstractEntityDataContext())
            {
                gim_ClientesConsecutivo consecutivos = new gim_ClientesConsecutivo();
                consecutivos.cdgimnasio = cdgimnasio;
                consecutivos.clicons_id = consecutivo;
                consecutivos.cons_modificado = true;
                consecutivos.bits_replica = "111111111111111111111111111111";
                consecutivos.bool_modificado_replica = true;
                idbContext.gim_ClientesConsecutivo.InsertOnSubmit(consecutivos);
                idbContext.SubmitChanges();
                return true;
            }
        }

        #endregion

        #endregion
    }
}
