/*
 * Declares three section-keyed lookups: two returning object lists, one built from a DataSet, plus
 * a per-client default value.
 */
using System.Collections.Generic;

using System.Data;

namespace NorriVo.Core.BLL
{

    public interface IMedicalModule
    {

        List<object> getField(int sectionID, int cdgimnasio);

        List<object> getHistorical(DataSet ds, int sectionID);

        object getDefaultValue(string clientID, int cdgimnasio, int sectionID);

    }

}
