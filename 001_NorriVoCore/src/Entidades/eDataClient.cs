using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Lookup lists used to fill the client data form, plus the client being edited.
    /// </summary>
    public class eDataClient
    {
        #region ::: Propiedades :::

        /// <summary>
        /// Lista de genero
        /// </summary>
        public List<eGenericEntity> genders { get; set; }

        /// <summary>
        /// Lista del tipo de medio de transporte
        /// </summary>
        public List<eGenericEntity> conveyances { get; set; }

        /// <summary>
        /// Lista de profesiones
        /// </summary>
        public List<eGenericEntity> professions { get; set; }

        /// <summary>
        /// Lista de barrios
        /// </summary>
        public List<eGenericEntity> neighborhoods { get; set; }


        /// <summary>
        /// Lista de estratos
        /// </summary>
        public List<eGenericEntity> stratum { get; set;}


        /// <summary>
        /// Lista de EPS
        /// </summary>
        public List<eGenericEntity> eps { get; set; }

        /// <summary>
        /// Lista de Prepagadas
        /// </summary>
        public List<eGenericEntity> prepaidHealth { get; set; }


        /// <summary>
        /// Entidad Cliente (No todas sus propiedades son usadas para esta entidad).
        /// </summary>
        public eClient client { get; set; }

        #endregion
    }
}
