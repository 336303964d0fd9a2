/*
 * Logs a client that was not saved into Not_Saved_Clients_WS, using a per-gym id computed as the
 * highest existing id plus one. The row is flagged as unsaved and modified, with zero tries and a
 * fixed initial message. If computing the id fails, no row is written and the caller gets no
 * error.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class NotSavedClientsBll
    {
        /// <summary>
        /// Returns 1 for a gym with no rows and otherwise max plus one, so ids 3 and 7 give 8. Any
        /// exception while querying returns 0, which the caller reads as failure.
        /// </summary>
        private int GetNextId(int gymId)
        {
            using (var db = new AbstractEntityDataContext())
            {
                int id = 0;

                try
                {
                    var itemList = from cnsc in db.Not_Saved_Clients_WS
                                   where (cnsc.cdgimnasio == gymId)
                                   select cnsc.intId;
                    // ToList and Max each run the query against the database.
                    if (itemList.ToList().Count == 0)
                    {
                        id = 1;
                    }
                    else
                    {
                        id = itemList.Max() + 1;
                    }
                    return id;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        public void SaveClientNotSavedWS(Entidades.eDatosRegistro datosRegistro, string identificacionConsecutivo)
        {
            Not_Saved_Clients_WS entity = new Not_Saved_Clients_WS();
            int newId = 0;
            using (var db = new AbstractEntityDataContext())
            {
                // GetNextId opens its own context, so the id is read outside the context that
                // performs the insert.
                newId = this.GetNextId(datosRegistro.cdgimnasio);

                // When newId is 0 (the failure value from GetNextId), nothing is inserted and no
                // exception reaches the caller.
                if (newId > 0)
                {
                    entity.bitSaved = false;
                    entity.cdgimnasio = datosRegistro.cdgimnasio;
                    entity.bitModified = true;
                    entity.bits_replica = "111111111111111111111111111111";
                    entity.dateRegister = System.DateTime.Now;
                    entity.intId = newId;
                    // A newly logged client starts with zero tries.
                    entity.intTriesNumber = 0;
                    entity.strClientId = identificacionConsecutivo;
                    entity.strInitialMessage = "Parámetro de guardado inhabilitado para Web, se debe guardar desde RALTERO.";

                    db.Not_Saved_Clients_WS.InsertOnSubmit(entity);
                    db.SubmitChanges();
                }

            }
        }
    }
}
