namespace NorriVo.Core.Helpers
{
    /// <summary>
    /// Equivalence types (gim_Equivalencias.equi_intTipoEquivalencia) by the table they translate.
    /// Paises is the type under which departments and countries are mapped to a gateway's codes
    /// (EquivalenciasBLL.getEquivalenciaPaisByDepartamento); 2 is the type the site uses for
    /// countries, departments and cities.
    /// </summary>
    public enum EnumTables
    {
        Paises = 2
    }
}
