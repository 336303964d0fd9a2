using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Data for setting up the licensed company for the tax authority.
    /// </summary>
    public  class eDataEnterprise
    {

        /// <summary>
        /// Obtiene lo datos de la sede licenciada de la cadena por cdg gimnasio.
        /// </summary>
        public int branchLicensed { get; set; }

        /// <summary>
        /// Contiene los departamentos de la ubicacion de la sede licenciada.
        /// </summary>
        public List<eGenericEntity> listDepartment { get; set; }

        /// <summary>
        /// Contiene los represendantes legales que tienen la clase que se necestia configurar para el dian.
        /// </summary>
        public List<eGenericEntity> listRepresentative { get; set; }


        /// <summary>
        /// Contiene los posibles proveedores tecnologicos.
        /// </summary>
        public List<eGenericEntity> listTechnologicalSupplier { get; set; }


        /// <summary>
        /// Contiene todas las empresasq ue se encuentrasn en la tabla de enterprise
        /// </summary>
        public List<eEnterprise> listEnterprise { get; set; }

        /// <summary>
        /// Contiene todos los tipos de Regimen Tributario.
        /// </summary>
        public List<eGenericEntity> listRegimenTributario { get; set; }
    }
}
