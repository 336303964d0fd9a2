using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// The local IP addresses of a gym's sale counters (LocalIPOnlineSale). A sale made from one of
    /// these addresses is taken as made at the counter. Deleting only marks the row (Del).
    /// </summary>
    public class LocalIPOnlineSaleBll
    {
        int _cdgimnasio = 0;
        public LocalIPOnlineSaleBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public LocalIPOnlineSaleBll()
        {
            _cdgimnasio = 0;
        }

        AbstractEntityDataContext instanciaOBJCn()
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

        private static eLocalIPOnlineSale ToEntity(LocalIPOnlineSale row)
        {
            return new eLocalIPOnlineSale
            {
                id = row.LocalIPOnlineSaleID,
                cdgimnasio = row.cdgimnasio,
                localIP = row.LocalIP,
                name = row.Name,
                creationDate = row.CreationDate,
                userCreation = row.UserCreation,
                modifyDate = row.ModifyDate,
                userModify = row.UserModify,
                del = row.Del
            };
        }

        /// <summary>
        /// The gym's addresses that are not deleted, by name.
        /// </summary>
        public List<eLocalIPOnlineSale> getByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                return objCn.LocalIPOnlineSale.Where(l => l.cdgimnasio == cdgimnasio && !l.Del)
                                              .OrderBy(l => l.Name).ToList()
                                              .Select(ToEntity).ToList();
            }
        }

        /// <summary>
        /// The gym's not deleted entry with this address, or null.
        /// </summary>
        public eLocalIPOnlineSale getByIPGym(string localIP, int cdgimnasio)
        {
            string ip = (localIP ?? "").Trim();
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                LocalIPOnlineSale row = objCn.LocalIPOnlineSale.FirstOrDefault(l => l.cdgimnasio == cdgimnasio && l.LocalIP == ip && !l.Del);
                return row == null ? null : ToEntity(row);
            }
        }

        public bool insert(eLocalIPOnlineSale obj)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                LocalIPOnlineSale row = new LocalIPOnlineSale
                {
                    cdgimnasio = obj.cdgimnasio,
                    LocalIP = (obj.localIP ?? "").Trim(),
                    Name = obj.name ?? "",
                    CreationDate = obj.creationDate,
                    UserCreation = obj.userCreation ?? "",
                    Del = obj.del
                };
                objCn.LocalIPOnlineSale.InsertOnSubmit(row);
                objCn.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Saves the address, name, modification data and Del of the entry with this id and gym.
        /// False when there is none.
        /// </summary>
        public bool update(eLocalIPOnlineSale obj)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                LocalIPOnlineSale row = objCn.LocalIPOnlineSale.FirstOrDefault(l => l.LocalIPOnlineSaleID == obj.id && l.cdgimnasio == obj.cdgimnasio);
                if (row == null)
                    return false;
                row.LocalIP = (obj.localIP ?? "").Trim();
                row.Name = obj.name ?? "";
                row.ModifyDate = obj.modifyDate ?? DateTime.Now;
                row.UserModify = obj.userModify;
                row.Del = obj.del;
                objCn.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Marks the entry with this id as deleted, with who and when. False when there is none.
        /// </summary>
        public bool delete(eLocalIPOnlineSale obj)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                LocalIPOnlineSale row = objCn.LocalIPOnlineSale.FirstOrDefault(l => l.LocalIPOnlineSaleID == obj.id);
                if (row == null)
                    return false;
                row.Del = true;
                row.ModifyDate = obj.modifyDate ?? DateTime.Now;
                row.UserModify = obj.userModify;
                objCn.SubmitChanges();
                return true;
            }
        }
    }
}
