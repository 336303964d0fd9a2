/*
 * Reads per-gym configuration records. The gym id given to the constructor picks which database
 * context is opened, while each method's own gym id argument filters the rows. Every method opens
 * a fresh context, disposes it before returning, and never queries when its id argument is zero or
 * negative.
 */
using NorriVo.Core.DAL;
using System;
using System.Data;
using System.Linq;

using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public partial class ConfiguracionBll
    {
        /// <summary>
        /// Zero means the default context; any other value makes instanciaOBJCn open the context
        /// for that gym.
        /// </summary>
        private int _cdgimnasio = 0;

        public ConfiguracionBll()
        {
            _cdgimnasio = 0;
        }

        public ConfiguracionBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;

        }

        /// <summary>
        /// Metodo que instancia la coneccion con la base de datos
        /// dependiendo si el usuario selecciona el modo por gimnasio
        /// la conección se realiza a la base de datos por id del gimnasio
        /// </summary>
        /// <returns> devuelve el contexto de la base de datos que se utilizara </returns>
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
        /// An id of zero or less returns an empty tblConfiguracion without querying. A positive id
        /// returns the first matching row, or null when none exists: for example, 0 gives an empty
        /// object, and 5 with no stored row gives null.
        /// </summary>
        public tblConfiguracion GetConfiguration(int cdGimnasio)
        {
            try
            {
                using (AbstractEntityDataContext objCn = this.instanciaOBJCn())
                {
                    tblConfiguracion configuration = new tblConfiguracion();
                    if (cdGimnasio > 0)
                    {
                        configuration = objCn.tblConfiguracion.Where(configuracion => configuracion.cdgimnasio == cdGimnasio).FirstOrDefault();
                        return configuration;
                    }


                    return configuration;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public eConfigurationApp GetConfigurationApp(int cdGimnasio)
        {
            using (AbstractEntityDataContext objCn = this.instanciaOBJCn())
            {

                tblConfiguracion configuration = new tblConfiguracion();
                eConfigurationApp configurationApp = new eConfigurationApp();
                if (cdGimnasio > 0)
                {
                    // Only intDiasAnticipacionRutina is projected into the result, so other
                    // eConfigurationApp members keep their defaults; FirstOrDefault yields null
                    // when the gym has no row.
                    configurationApp = objCn.tblConfiguracion.Where(configuracion => configuracion.cdgimnasio == cdGimnasio)
                    .Select(configuracion => new eConfigurationApp { intDiasAnticipacionRutina = configuracion.intDiasAnticipacionRutina }).FirstOrDefault();
                    return configurationApp;
                }

                return configurationApp;
            }
        }

        /// <summary>
        /// Follows the same rules as GetConfiguration, but reads the AppConfiguration set: a new
        /// empty object for ids of zero or less, otherwise the first match or null.
        /// </summary>
        public AppConfiguration GetAppConfiguration(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = this.instanciaOBJCn())
            {

                AppConfiguration configuration = new AppConfiguration();
                if (cdgimnasio > 0)
                {
                    configuration = objCn.AppConfiguration.Where(configuracion => configuracion.cdgimnasio == cdgimnasio).FirstOrDefault();
                    return configuration;
                }

                return configuration;
            }
        }
    }
}
