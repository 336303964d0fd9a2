using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Invoice numbering ranges from the tax authority, plus whether a technological supplier is in
    /// use.
    /// </summary>
    public class eDataDian
    {
        #region ::: Propiedades :::

        /// <summary>
        /// Bandera para saber sí, los gimnasios de la cadena tienen proveedor tecnologico.
        /// </summary>
        public bool haveTechnologicalSupplier { get; set; }

        /// <summary>
        /// Numeraciones en base de datos.
        /// </summary>
        public List<eDian> listDian { get; set; }

        #endregion
    }
}
