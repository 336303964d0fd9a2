using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Configuration together with the lookup lists the settings screen needs.
    /// </summary>
    public class eDataConfiguration
    {
        /// <summary>
        /// Entidad de Configuracion
        /// </summary>
        public eConfiguration configuration { get; set; }

        /// <summary>
        /// Lista de bancos por sucursal (Si idsucrsal es 0 retorna todos los bancos por sucursal de la cadena)
        /// </summary>
        public List<eBank> bank { get; set; }


        /// <summary>
        /// Lista de bancos generales
        /// </summary>
        public List<eBank> bankGeneral { get; set; }


        /// <summary>
        /// Lista de sucursales por cdg gimnasio (0 si es asi trae todas las sucursales de la cadena)
        /// </summary>
        public List<EKeyValue> branch { get; set; }

        /// <summary>
        /// Lista de tipo de cuenta
        /// </summary>
        public List<eGenericEntity> accountTypes { get; set; }

        /// <summary>
        /// Social networks offered on the form.
        /// </summary>
        public List<eSocialNetwork> socialNetworks { get; set; }
    }
}
