/*
 * Reads all gim_ModCom_estados rows, through either a default context or one built for a given
 * gym, and returns them fully loaded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class ModComEstadosBll
    {
        public IQueryable GetModComEstados(int cdgimnasio)
        {
            using (var siweb = new AbstractEntityDataContext())
            {
                IQueryable<gim_ModCom_estados> query = from ModComEstados in siweb.gim_ModCom_estados
                                                       select ModComEstados;
                // ToList loads the rows before the context is disposed. AsQueryable then wraps
                // that in-memory list, so further operators run in memory, not in the database.
                return query.ToList().AsQueryable();
                
            }
        }

        public List<gim_ModCom_estados> GetModComEstadosByGym(int cdgimnasio)
        {
            // The context is built with the gym code, unlike GetModComEstados; the query itself
            // adds no filter.
            using (var siweb = new AbstractEntityDataContext(cdgimnasio))
            {
                List<gim_ModCom_estados> query = (from ModComEstados in siweb.gim_ModCom_estados
                                                       select ModComEstados).ToList();
                return query;

            }
        }
    }
}
