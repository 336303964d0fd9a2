/*
 * Builds key/value lists from per-gym data: message templates looked up by id and gym, and the
 * gym's ComoSupo entries, each mapped to EKeyValue with its numeric code as a string key and its
 * description as the value.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;

namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Actividades2 : System.Web.UI.Page
    {
        static List<EKeyValue> listPlantillasById(int idAct, int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();
            // The business object is built with the same gym code passed to the lookup.
            ModComPlantillasMsgBll plantillasBll = new ModComPlantillasMsgBll(cdgimnasio);
            var listPlantillas = plantillasBll.GetPlantillasMsgByIdAndGym(idAct, cdgimnasio);
            foreach (var item in listPlantillas)
            {
                // The key is the code as text; for example, code 7 becomes "7".
                lista.Add(new EKeyValue { key = item.ModCom_plant_codigo.ToString(), value = item.ModCom_plant_descripcion });
            }

            return lista;
        }

        static List<EKeyValue> listComoSupo(int cdgimnasio)
        {
            List<EKeyValue> lista = new List<EKeyValue>();
            ComoSupoBll supoBll = new ComoSupoBll(cdgimnasio);
            var listPlantillas = supoBll.listadoComoSupoByGym(cdgimnasio);
            foreach (var item in listPlantillas)
            {
                // Uses the same mapping as the templates: com_numero becomes the key and
                // com_descripcion becomes the value.
                lista.Add(new EKeyValue { key = item.com_numero.ToString(), value = item.com_descripcion });
            }

            return lista;
        }
    }
}
