using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Which tablet shows which form (contract signing, ...) in each branch of the gym
    /// (TabletConfiguration), with the lists of tablets (Tablets) and forms (TabletForms).
    /// </summary>
    public class TabletConfigurationBLL
    {
        private int _cdgimnasio = 0;

        public TabletConfigurationBLL()
        {
            _cdgimnasio = 0;
        }

        public TabletConfigurationBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// Every form a tablet can show, for a drop-down (value: formId).
        /// </summary>
        public List<DropDownInfoEntityString> GetDropDownListInfoForms()
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                return (from f in objCn.TabletForms
                        select new { f.formId, f.description }).ToList()
                        .Select(f => new DropDownInfoEntityString { Value = f.formId.ToString(), Description = f.description })
                        .ToList();
            }
        }

        /// <summary>
        /// Every tablet, for a drop-down (value: tabletId).
        /// </summary>
        public List<DropDownInfoEntityString> GetDropDownListInfoTablets()
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                return (from t in objCn.Tablets
                        select new { t.tabletId, t.description }).ToList()
                        .Select(t => new DropDownInfoEntityString { Value = t.tabletId.ToString(), Description = t.description })
                        .ToList();
            }
        }

        /// <summary>
        /// Deletes every tablet configuration of the gym.
        /// </summary>
        public void deleteByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                var rows = objCn.TabletConfiguration.Where(t => t.cdgimnasio == cdgimnasio).ToList();
                objCn.TabletConfiguration.DeleteAllOnSubmit(rows);
                objCn.SubmitChanges();
            }
        }

        public void insert(TabletConfiguration entity)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                objCn.TabletConfiguration.InsertOnSubmit(entity);
                objCn.SubmitChanges();
            }
        }
    }
}
