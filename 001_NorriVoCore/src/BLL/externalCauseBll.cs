/*
 * Reads ExternalCause rows through AbstractEntityDataContext: one by ID, all rows, or a projection
 * to id and description pairs. Each method opens its own context in a using block and materializes
 * its results before that context is disposed.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;


namespace NorriVo.Core.BLL
{
    public class ExternalCauseBll
    {
        public ExternalCause get(int id) {

            using (AbstractEntityDataContext aedc = new AbstractEntityDataContext())
            {
                // FirstOrDefault yields null when no row has this ID, so callers must check for
                // null.
                ExternalCause externalCouse = aedc.ExternalCause.FirstOrDefault(e => e.ExternalCauseID == id);

                return externalCouse;
            }
            }

        public List<ExternalCause> get() {

            using (AbstractEntityDataContext aedc = new AbstractEntityDataContext())
            {
                List<ExternalCause> externalsCouses = aedc.ExternalCause.Select(e => e).ToList();

                return externalsCouses;
            }
        }

        //Metodo que obtiene generico de tipo ExternalCause para llenar combobox
        public List<object> getDynamic()
        {
            //Lista de tipo generico
            List<object> listExternalCouse = new List<object>();

            // ToList runs the projection inside this block and replaces the empty list; each
            // eGenericEntity carries ExternalCauseID as id and Description as value.
            using (AbstractEntityDataContext aedc = new AbstractEntityDataContext())
            {
                //obtenemos la lista de externalcouse
                listExternalCouse = aedc.ExternalCause.Select(e => new eGenericEntity
                {
                    id = e.ExternalCauseID,
                    value = e.Description
                })

                                            .ToList<object>();
            }

            return listExternalCouse;
        }
    }
}
