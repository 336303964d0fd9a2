using NorriVo.Core.DAL;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    // Clase Para Extructura corporal
    public class BoneStructureBLL
    {
        // Metodo para obtener Registro de Extructura Corporal//
        public BoneStructure get(int id)
        {
            // Returns null when no structure has this id.
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                BoneStructure Bone = dc.BoneStructure.FirstOrDefault(t => t.BoneStructureID == id);
                return Bone;
            }
        }

        // Metodo para obtener Listado de Extructura Corporal//
        public List<BoneStructure> get()
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                List<BoneStructure> lstBoneS = (from t in dc.BoneStructure select t).ToList<BoneStructure>();
                return lstBoneS;
            }
        }

        // Metodo para obtener Listado de Extructura Corporal//
        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                // Description is used as the display value for each pair.
                var lstData = (from t in dc.BoneStructure select new NorriVo.Core.Entidades.eGenericEntity() { id = t.BoneStructureID, value = t.Description }).ToList<object>();
                return lstData;
            }
        }
    }
}
