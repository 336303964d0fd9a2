namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Technological suppliers (TechnologicalSupplier.TechnologicalSupplierID) whose companies carry a
    /// configuration of their own. PTSIIGO's companies keep theirs in ConfiguracionPTSIIGO.
    /// The id is that of the supplier's row; the first commit does not give it, so it is the first row's.
    /// </summary>
    public enum EnterpriseTKN
    {
        PTSIIGO = 1
    }
}
