namespace NorriVo.Core.Enumeradores
{
    /// <summary>
    /// Table names, as the movements log (MovementsBll.InsertMovement) records them, of the
    /// catalogs whose changes are logged.
    /// </summary>
    public enum CatalogOnBD
    {
        Bank
    }

    /// <summary>
    /// Names shown for those catalogs in the movements log.
    /// </summary>
    public enum CatalogName
    {
        Banco
    }

    /// <summary>
    /// Kind of change written to the movements log: I insert, U update.
    /// </summary>
    public enum TipoMovimiento
    {
        I,
        U
    }
}
