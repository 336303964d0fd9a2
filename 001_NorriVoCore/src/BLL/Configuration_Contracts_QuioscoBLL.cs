/*
 * Keeps each gym's kiosk contract settings in line with its contract types and reads those
 * settings back. ValidateToInsertOrUpdateContractTypes walks the given contract types and marks
 * each one enabled only if its id is in the selected list. It then updates the matching existing
 * row or inserts a new one. The readers return all settings for a gym, a single setting, or the
 * names of the enabled contracts as one comma-separated string. Every operation opens and disposes
 * its own data context through instanciaOBJCn, so no entity stays tracked between calls.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class Configuration_Contracts_QuioscoBLL
    {
        /// <summary>
        /// Gym id used to build the data context; 0 selects the parameterless constructor.
        /// </summary>
        int _cdgimnasio = 0;

        public Configuration_Contracts_QuioscoBLL(int gymId)
        {
            _cdgimnasio = gymId;
        }

        public Configuration_Contracts_QuioscoBLL()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// A zero gym id gives the default data context, and any other value is passed to the
        /// gym-specific constructor.
        /// </summary>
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
        /// existList is matched by contract type id, and contract types missing from
        /// contractTypesList are left untouched. Example: types {1,2,3}, an existing row only for
        /// 2, and selected {2,3} give an insert of 1 as false, an update of 2 to true and an insert
        /// of 3 as true. Each row is saved with its own SubmitChanges, so a failure part way leaves
        /// the earlier rows saved.
        /// </summary>
        public void ValidateToInsertOrUpdateContractTypes(List<int> contractTypesQuiosco, List<Configuration_Contracts_Quiosco> existList, List<gim_tipo_contrato> contractTypesList, int cdgimnasio)
        {
            foreach (var item in contractTypesList)
            {
                Configuration_Contracts_Quiosco entity = existList.Find(cc => cc.contractTypeId == item.gim_codigo_contrato);
                if (entity != null)
                {
                    if (contractTypesQuiosco.Exists(ctq => ctq == entity.contractTypeId))
                    {
                        entity.configurationContractsState = true;
                    }
                    else
                    {
                        entity.configurationContractsState = false;
                    }

                    // The entity came from another context, so Update reloads it by primary key
                    // and copies only the state flag.
                    Update(entity);
                }
                else
                {
                    // The gym id comes from the cdgimnasio argument, not from the constructor
                    // field.
                    entity = new Configuration_Contracts_Quiosco()
                    {
                        contractTypeId = item.gim_codigo_contrato,
                        gymId = cdgimnasio
                    };

                    if (contractTypesQuiosco.Exists(ctq => ctq == item.gim_codigo_contrato))
                    {
                        entity.configurationContractsState = true;
                    }
                    else
                    {
                        entity.configurationContractsState = false;
                    }
                    Insert(entity);
                }
            }
        }

        private void Insert(Configuration_Contracts_Quiosco insertEntity)
        {
            using (AbstractEntityDataContext dbSystem = instanciaOBJCn())
            {
                dbSystem.Configuration_Contracts_Quiosco.InsertOnSubmit(insertEntity);
                dbSystem.SubmitChanges();
            }
        }

        private void Update(Configuration_Contracts_Quiosco updateEntity)
        {
            using (AbstractEntityDataContext dbSystem = instanciaOBJCn())
            {
                // If the row no longer exists, nothing is saved and no error is raised.
                Configuration_Contracts_Quiosco entity = dbSystem.Configuration_Contracts_Quiosco.FirstOrDefault(cc => cc.configurationContractsQuioscoId == updateEntity.configurationContractsQuioscoId);
                if (entity != null)
                {
                    entity.configurationContractsState = updateEntity.configurationContractsState;
                    dbSystem.SubmitChanges();
                }
            }
        }

        public List<Configuration_Contracts_Quiosco> GetConfigurationContracts(int gymId)
        {
            using (AbstractEntityDataContext dbSystem = instanciaOBJCn())
            {
                // ToList runs the query before the context is disposed, so the caller gets loaded
                // objects.
                return dbSystem.Configuration_Contracts_Quiosco.Where(cc => cc.gymId == gymId).ToList();
            }
        }

        public Configuration_Contracts_Quiosco GetConfigurationContract(int gymId, int contractTypeId)
        {
            using (AbstractEntityDataContext dbSystem = instanciaOBJCn())
            {
                // Returns null when the gym has no setting for that contract type.
                return dbSystem.Configuration_Contracts_Quiosco.FirstOrDefault(cc => cc.gymId == gymId && cc.contractTypeId == contractTypeId);
            }
        }

        /// <summary>
        /// Joins setting rows to contract types and keeps only enabled rows of the gym.
        /// Descriptions "A" and "B" give "A, B", and no enabled contract gives an empty string.
        /// </summary>
        public string getNombresContratosFirmarAutoRegistro(int gymId)
        {
            using (AbstractEntityDataContext dbSystem = instanciaOBJCn())
            {
                List<string> nameContractList = new List<string>();

                nameContractList = (from ccq in dbSystem.Configuration_Contracts_Quiosco
                                    join gtp in dbSystem.gim_tipo_contrato on ccq.contractTypeId equals gtp.gim_codigo_contrato
                                    where ccq.gymId == gymId && ccq.configurationContractsState == true
                                    select gtp.gim_descripcion).ToList();

                String nombresCompletos = "";
                if (nameContractList != null)
                {
                    if (nameContractList.Count > 0)
                    {
                        nombresCompletos = String.Join(", ", nameContractList);
                    }
                }

                return nombresCompletos;
            }
        }
    }
}
