/*
 * Reads and writes ConfigurationMedicalModule rows scoped by cdgimnasio, each method in its own
 * short-lived AbstractEntityDataContext. insert works as an upsert keyed by section and cdgimnasio
 * and hands existing rows to update. Both write paths submit the row first and then write an audit
 * row through LogConfigurationMedicalModuleBll. GetMedicalModuleConfiguration and SaveMovement let
 * a caller take a snapshot of the rows as DTOs and record the before and after JSON as one
 * movement. Failures surface as exceptions, and a true result means the call finished.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;


namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Holds no state; because each call disposes its own context, an entity returned by one call
    /// is not tracked by any other.
    /// </summary>
    public class ConfigurationMedicalModuleBll
    {
        /// <summary>
        /// Returns the first row matching both section and cdgimnasio, or null when there is none;
        /// insert uses the same lookup to choose between creating and updating.
        /// </summary>
        public ConfigurationMedicalModule get(int sectionID, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                return context.ConfigurationMedicalModule.Where(x => x.SectionID == sectionID && x.cdgimnasio == cdgimnasio).FirstOrDefault();
            }
        }

        /// <summary>
        /// Looks the row up by primary key and returns null when it is absent. The context is
        /// disposed before the caller sees the entity, so edits made to it are never submitted
        /// through this class.
        /// </summary>
        public ConfigurationMedicalModule get(int configurationID)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                return context.ConfigurationMedicalModule.Where(x => x.ConfigurationMedicalModuleID == configurationID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Creates and audits a missing row here, or passes an existing one to update by its ID.
        /// Returns true whenever it completes.
        /// </summary>
        public bool insert(eMedicalModuleConfiguration configuration, int cdgimnasio, string user)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                ConfigurationMedicalModule dmConfiguration = new ConfigurationMedicalModule();
                dmConfiguration = context.ConfigurationMedicalModule.Where(x => x.SectionID == configuration.sectionID && x.cdgimnasio == cdgimnasio).FirstOrDefault();
                if (dmConfiguration == null)
                {
                    dmConfiguration = new ConfigurationMedicalModule();
                    dmConfiguration.cdgimnasio = cdgimnasio;
                    dmConfiguration.DateCreation = DateTime.Now;
                    dmConfiguration.ModuleID = configuration.moduleID;
                    dmConfiguration.Order = configuration.order;
                    // A rootID of 0 is stored as null, so 0 means no root: rootID 0 gives a null
                    // RootID, and rootID 7 gives 7.
                    dmConfiguration.RootID = configuration.rootID == 0 ? null : configuration.rootID;
                    dmConfiguration.SectionID = configuration.sectionID;
                    dmConfiguration.State = configuration.state;
                    dmConfiguration.Type = configuration.type;
                    dmConfiguration.Mandatory = configuration.mandatory;
                    dmConfiguration.UserCreation = user;
                    context.ConfigurationMedicalModule.InsertOnSubmit(dmConfiguration);
                    // Submitting before the log entry is built means the new row, including any
                    // key the database assigns, already exists when ConfigurationMedicalModuleID
                    // is copied into the log.
                    context.SubmitChanges();
                    LogConfigurationMedicalModule dmLogConfiguration = new LogConfigurationMedicalModule();
                    LogConfigurationMedicalModuleBll bllLogConfiguration = new LogConfigurationMedicalModuleBll();
                    dmLogConfiguration.Action = "INSERT";
                    dmLogConfiguration.cdgimnasio = dmConfiguration.cdgimnasio;
                    dmLogConfiguration.ConfigurationMedicalModuleID = dmConfiguration.ConfigurationMedicalModuleID;
                    dmLogConfiguration.DateCreation = dmConfiguration.DateCreation;
                    // DateModify and UserModify are never set on this path, so the log gets
                    // whatever the new entity holds for them.
                    dmLogConfiguration.DateModify = dmConfiguration.DateModify;
                    dmLogConfiguration.Mandatory = dmConfiguration.Mandatory;
                    dmLogConfiguration.ModuleID = dmConfiguration.ModuleID;
                    dmLogConfiguration.Order = dmConfiguration.Order;
                    dmLogConfiguration.RootID = configuration.rootID == 0 ? null : configuration.rootID;
                    dmLogConfiguration.SectionID = dmConfiguration.SectionID;
                    dmLogConfiguration.State = dmConfiguration.State;
                    dmLogConfiguration.Type = dmConfiguration.Type;
                    dmLogConfiguration.UserCreation = dmConfiguration.UserCreation;
                    dmLogConfiguration.UserModify = dmConfiguration.UserModify;
                    // The configuration row is already submitted at this point, so a false result
                    // throws without undoing the insert.
                    if (bllLogConfiguration.insert(dmLogConfiguration))
                    {
                    }
                    else
                    {
                        throw new Exception("Ocurrió un problema al guaradr la configuración. Contacte al administrados del sistema");
                    }
                }
                else
                {
                    // update opens a second context and reloads the row by ID while this one is
                    // still open, then overwrites every field from the input.
                    if (this.update(configuration, cdgimnasio, user, dmConfiguration.ConfigurationMedicalModuleID))
                    {
                    }
                    else
                    {
                        throw new Exception("Ocurrio un problema al actualizar. Contacte con el administrador del sistema");
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Overwrites an existing row with the input values, stamps DateModify and UserModify, and
        /// writes an UPDATE log row. DateCreation and UserCreation keep their stored values and are
        /// copied into the log. An unknown ID throws rather than returning false.
        /// </summary>
        public bool update(eMedicalModuleConfiguration configuration, int cdgimnasio, string user, int configurationID)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                ConfigurationMedicalModule dmConfiguration = new ConfigurationMedicalModule();
                dmConfiguration = context.ConfigurationMedicalModule.Where(x => x.ConfigurationMedicalModuleID == configurationID).FirstOrDefault();
                if (dmConfiguration != null)
                {
                    // cdgimnasio and SectionID are replaced as well, so a direct call can move a
                    // row to another section; insert always passes values that match the row it
                    // found.
                    dmConfiguration.cdgimnasio = cdgimnasio;
                    dmConfiguration.DateModify = DateTime.Now;
                    dmConfiguration.ModuleID = configuration.moduleID;
                    dmConfiguration.Order = configuration.order;
                    dmConfiguration.RootID = configuration.rootID == 0 ? null : configuration.rootID;
                    dmConfiguration.SectionID = configuration.sectionID;
                    dmConfiguration.State = configuration.state;
                    dmConfiguration.Type = configuration.type;
                    dmConfiguration.UserModify = user;
                    dmConfiguration.Mandatory = configuration.mandatory;
                    context.SubmitChanges();
                    LogConfigurationMedicalModule dmLogConfiguration = new LogConfigurationMedicalModule();
                    LogConfigurationMedicalModuleBll bllLogConfiguration = new LogConfigurationMedicalModuleBll();
                    dmLogConfiguration.Action = "UPDATE";
                    dmLogConfiguration.cdgimnasio = dmConfiguration.cdgimnasio;
                    dmLogConfiguration.ConfigurationMedicalModuleID = dmConfiguration.ConfigurationMedicalModuleID;
                    dmLogConfiguration.DateCreation = dmConfiguration.DateCreation;
                    dmLogConfiguration.DateModify = dmConfiguration.DateModify;
                    dmLogConfiguration.Mandatory = dmConfiguration.Mandatory;
                    dmLogConfiguration.ModuleID = dmConfiguration.ModuleID;
                    dmLogConfiguration.Order = dmConfiguration.Order;
                    dmLogConfiguration.RootID = configuration.rootID == 0 ? null : configuration.rootID;
                    dmLogConfiguration.SectionID = dmConfiguration.SectionID;
                    dmLogConfiguration.State = dmConfiguration.State;
                    dmLogConfiguration.Type = dmConfiguration.Type;
                    dmLogConfiguration.UserCreation = dmConfiguration.UserCreation;
                    dmLogConfiguration.UserModify = dmConfiguration.UserModify;
                    // As in insert, the row is already saved when a false log result throws.
                    if (bllLogConfiguration.insert(dmLogConfiguration))
                    {
                    }
                    else
                    {
                        throw new Exception("Ocurrió un problema al guaradr la configuración. Contacte al administrados del sistema");
                    }
                }
                else
                {
                    throw new Exception("Ocurrio un problema al actualizar. Contacte con el administrador del sistema");
                }
                return true;
            }
        }

        /// <summary>
        /// Projects every row for cdgimnasio into eConfigurationMedicalModule objects, giving an
        /// empty list when there are none.
        /// </summary>
        public List<eConfigurationMedicalModule> GetMedicalModuleConfiguration(int cdgimnasio, string userName)
        {
            List<eConfigurationMedicalModule> eConfigurations = new List<eConfigurationMedicalModule>();

            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // ToList runs the query while the context is still open; returning the deferred
                // query instead would run it after disposal.
                eConfigurations = context.ConfigurationMedicalModule.Where(mmc => mmc.cdgimnasio == cdgimnasio).Select(mmc => new eConfigurationMedicalModule()
                {

                    cdgimnasio = cdgimnasio,
                    ConfigurationMedicalModuleID = mmc.ConfigurationMedicalModuleID,
                    DateCreation = mmc.DateCreation,
                    DateModify = mmc.DateModify,
                    Mandatory = mmc.Mandatory,
                    ModuleID = mmc.ModuleID,
                    Order = mmc.Order,
                    RootID = mmc.RootID,
                    SectionID = mmc.SectionID,
                    State = mmc.State,
                    Type = mmc.Type,
                    UserCreation = mmc.UserCreation,
                    UserModify = mmc.UserModify,

                }).ToList();
                return eConfigurations;
            }
        }

        /// <summary>
        /// Serializes both snapshots to JSON and records them as one movement under the
        /// ConfigurationMedicalModule name with action code U. The lists have the type
        /// GetMedicalModuleConfiguration returns, so snapshots taken before and after a change can
        /// be passed straight in.
        /// </summary>
        public void SaveMovement(int cdgimnasio, List<eConfigurationMedicalModule> beforeList, List<eConfigurationMedicalModule> afterList)
        {
            MovementsBll _movementBll = new MovementsBll(cdgimnasio);
            ConvertEntityToJSON<eConfigurationMedicalModule> converter = new ConvertEntityToJSON<eConfigurationMedicalModule>();
            String beforeJson = converter.GetJSONFromListEntity(beforeList);
            String afterJson = converter.GetJSONFromListEntity(afterList);
            _movementBll.InsertMovement("ConfigurationMedicalModule", "Configuración de historia clínica", "U", cdgimnasio, beforeJson, afterJson);
        }
    }
}
