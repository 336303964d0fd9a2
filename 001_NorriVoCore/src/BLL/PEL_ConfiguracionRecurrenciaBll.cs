/*
 * Reads and writes the recurrence configuration rows kept per gym code (cdgimnasio) in
 * PEL_ConfiguracionRecurrencia. Each method opens its own data context through instanciaOBJCn and
 * disposes it before returning, so no tracked entity is shared between calls. The reads that take
 * a single row pick the one with the lowest conf_intDiaMes, and the two edit methods change that
 * same row and throw when the gym has none. saveConfigurationRecurrence inserts a row only after
 * validateUniqueRecord finds none for the gym.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class PEL_ConfiguracionRecurrenciaBll
    {
        /// <summary>
        /// Gym code fixed at construction; 0 (the default) makes instanciaOBJCn use the
        /// parameterless context constructor, and any other value is passed to the context.
        /// </summary>
        private int _cdgimnasio = 0;

        public PEL_ConfiguracionRecurrenciaBll() {
            this._cdgimnasio = 0;
        }

        public PEL_ConfiguracionRecurrenciaBll(int cdgimnasio) {
            this._cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// ToList runs the query before the context is disposed; a gym with no rows yields an empty
        /// list, not null.
        /// </summary>
        public List<PEL_ConfiguracionRecurrencia> GetConfiguracion(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                return ((from datos in objCn.PEL_ConfiguracionRecurrencia where datos.cdgimnasio == cdgimnasio orderby datos.conf_intDiaMes select datos).ToList());
            }
        }

        /// <summary>
        /// Returns null when the gym has no row; with several rows, the one with the lowest
        /// conf_intDiaMes wins.
        /// </summary>
        public PEL_ConfiguracionRecurrencia getByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                return (from datos in objCn.PEL_ConfiguracionRecurrencia where datos.cdgimnasio == cdgimnasio orderby datos.conf_intDiaMes select datos).FirstOrDefault();
            }
        }

        /// <summary>
        /// Fills only cdgimnasio, retry and periodicity, leaving the other fields at their
        /// defaults; unlike getByGym there is no ordering, and null comes back when no row matches.
        /// </summary>
        public eConfigurationRecurrence getInitialConfigurationRecurrence(int gymID) {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                eConfigurationRecurrence confRecurrence = (from c in objCn.PEL_ConfiguracionRecurrencia
                                                            where c.cdgimnasio == gymID
                                                            select new eConfigurationRecurrence() {
                                                                cdgimnasio = c.cdgimnasio,
                                                                retry = c.conf_intNumeroReintentos,
                                                                periodicity = c.conf_intNumeroDias
                                                            }).FirstOrDefault();

                return confRecurrence;
            }
        }

        /// <summary>
        /// Inserts the entity as given with no uniqueness check; SubmitChanges failures surface as
        /// exceptions, so the method either returns true or throws.
        /// </summary>
        public bool InsertarConfiguracion(PEL_ConfiguracionRecurrencia conf)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                objCn.PEL_ConfiguracionRecurrencia.InsertOnSubmit(conf);
                objCn.SubmitChanges();
                return true;
            }
        }

        public void update(PEL_ConfiguracionRecurrencia conf) {
            using (AbstractEntityDataContext objCn = instanciaOBJCn()) {

                PEL_ConfiguracionRecurrencia lstRecords = new PEL_ConfiguracionRecurrencia();
                // Loads the same row getByGym would return, tracked by this context so the
                // assignments below are written by SubmitChanges.
                lstRecords = (from datos in objCn.PEL_ConfiguracionRecurrencia
                              where datos.cdgimnasio == conf.cdgimnasio
                              orderby datos.conf_intDiaMes
                              select datos).FirstOrDefault();

                if (lstRecords == null) {
                    throw new Exception("No se encontro configuración de recurrencia para el gimnasio:" + conf.cdgimnasio);
                }

                // The row was matched on this gym code, so this assignment leaves the value
                // unchanged.
                lstRecords.cdgimnasio = conf.cdgimnasio;
                lstRecords.conf_intDiaMes = conf.conf_intDiaMes;
                lstRecords.conf_intNumeroDias = conf.conf_intNumeroDias;
                lstRecords.conf_intNumeroReintentos = conf.conf_intNumeroReintentos;
                lstRecords.conf_strTipoReintento = conf.conf_strTipoReintento;

                objCn.SubmitChanges();

            }
        }

        /// <summary>
        /// With no matching rows nothing is marked, SubmitChanges has nothing to write and the
        /// method still returns true.
        /// </summary>
        public bool DeleteAllConfiguracion(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                var something = (from conf in objCn.PEL_ConfiguracionRecurrencia
                                 where conf.cdgimnasio == cdgimnasio
                                 select conf);
                // Enumerating runs the query; each loaded row is only marked for deletion until
                // SubmitChanges.
                foreach (PEL_ConfiguracionRecurrencia bnc in something)
                {
                    objCn.PEL_ConfiguracionRecurrencia.DeleteOnSubmit(bnc);
                }
                objCn.SubmitChanges();
                return true;
            }
        }

        public void saveConfigurationRecurrence(eConfigurationRecurrence confRecurrence) {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Runs in a separate context and throws if any row exists for the gym, so nothing
                // is staged on a duplicate.
                validateUniqueRecord(confRecurrence.cdgimnasio);

                PEL_ConfiguracionRecurrencia dbRecord = new PEL_ConfiguracionRecurrencia();
                dbRecord.cdgimnasio = confRecurrence.cdgimnasio;
                // Maps dayMonth, periodicity, retry and typeRetry onto the matching conf_ columns.
                dbRecord.conf_intDiaMes = confRecurrence.dayMonth;
                dbRecord.conf_intNumeroDias = confRecurrence.periodicity;
                dbRecord.conf_intNumeroReintentos = confRecurrence.retry;
                dbRecord.conf_strTipoReintento = confRecurrence.typeRetry;

                objCn.PEL_ConfiguracionRecurrencia.InsertOnSubmit(dbRecord);
                objCn.SubmitChanges();
            }
        }

        /// <summary>
        /// Same lookup and failure rule as update, but takes the eConfigurationRecurrence shape and
        /// does not touch cdgimnasio.
        /// </summary>
        public void saveEditInitialConfiguration(eConfigurationRecurrence confRecurrence) {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                PEL_ConfiguracionRecurrencia lstRecords = new PEL_ConfiguracionRecurrencia();
                lstRecords = (from datos in objCn.PEL_ConfiguracionRecurrencia
                              where datos.cdgimnasio == confRecurrence.cdgimnasio
                              orderby datos.conf_intDiaMes
                              select datos).FirstOrDefault();

                if (lstRecords == null)
                    throw new Exception("No se encontro configuración de recurrenmcia ");


                lstRecords.conf_intDiaMes = confRecurrence.dayMonth;
                lstRecords.conf_intNumeroDias = confRecurrence.periodicity;
                lstRecords.conf_intNumeroReintentos = confRecurrence.retry;
                lstRecords.conf_strTipoReintento = confRecurrence.typeRetry;

                objCn.SubmitChanges();
            }
        }

        /// <summary>
        /// Throws when at least one row exists for the gym; returns silently otherwise.
        /// </summary>
        private void validateUniqueRecord(int cdgimnasio) {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                PEL_ConfiguracionRecurrencia lstRecords = new PEL_ConfiguracionRecurrencia();
                lstRecords = (from conf in objCn.PEL_ConfiguracionRecurrencia
                              where conf.cdgimnasio == cdgimnasio
                              select conf).FirstOrDefault();
                if (lstRecords != null)
                    throw new Exception("Ya existe una configuración de recurrencia para el gimnasio con el código " + cdgimnasio + " asociado.");

            }
        }

        /// <summary>
        /// Inverse of validateUniqueRecord: throws when the gym has no row.
        /// </summary>
        private void validateExistRecord(int cdgimnasio) {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                PEL_ConfiguracionRecurrencia lstRecords = new PEL_ConfiguracionRecurrencia();
                lstRecords = (from conf in objCn.PEL_ConfiguracionRecurrencia
                              where conf.cdgimnasio == cdgimnasio
                              select conf).FirstOrDefault();
                if (lstRecords == null)
                    throw new Exception("No existe una configuración de recurrencia para el gimnasio con el código " + cdgimnasio + " asociado.");

            }
        }

        /// <summary>
        /// Every data access in this class goes through here, so the gym code chosen at
        /// construction applies to all of it.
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
    }
}
