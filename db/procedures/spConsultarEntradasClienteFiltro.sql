-- dbo.spConsultarEntradasClienteFiltro: the entries of each client of the gym (gim_entradas_usuarios) by branch, for
-- Informes/ReportedeEntradas_ (ID, CLIENTE, SEDE, ENTRADAS). @estado: the client's state (gim_clientes.cli_estado,
-- 1 or 0), NULL for every client; @fechadesde / @fechahasta: the entry dates, yyyyMMdd, both ends included, NULL for
-- no bound.
CREATE PROCEDURE dbo.spConsultarEntradasClienteFiltro
    @cdgimnasio INT,
    @estado VARCHAR(10) = NULL,
    @fechadesde VARCHAR(10) = NULL,
    @fechahasta VARCHAR(10) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    SELECT c.cli_identifi AS ID,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS CLIENTE,
           ISNULL(s.suc_strNombre, '') AS SEDE,
           COUNT(*) AS ENTRADAS
    FROM dbo.gim_entradas_usuarios e
    INNER JOIN dbo.gim_clientes c ON c.cdgimnasio = e.cdgimnasio AND c.cli_identifi = e.enusu_identifi
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = e.cdgimnasio AND s.suc_intpkIdentificacion = e.enusu_sucursal
    WHERE e.cdgimnasio = @cdgimnasio
      AND (@estado IS NULL OR CAST(ISNULL(c.cli_estado, 0) AS INT) = CAST(@estado AS INT))
      AND (@fechadesde IS NULL OR e.enusu_fecha_entrada >= CAST(@fechadesde AS DATETIME))
      AND (@fechahasta IS NULL OR e.enusu_fecha_entrada < DATEADD(DAY, 1, CAST(@fechahasta AS DATETIME)))
    GROUP BY c.cli_identifi, c.cli_nombres, c.cli_primer_apellido, c.cli_segundo_apellido, s.suc_strNombre
    ORDER BY CLIENTE, SEDE;
END
GO
