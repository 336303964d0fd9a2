-- dbo.spRpCampanasFiltro: the gym's promotional-code campaigns (gim_Campanas) for CampanasBLL.ReporteCampanas
-- (Empleado/Modulo/CampaniaCodigoPromocionales, the campaigns' list). Filters: @codigoPromocional ('' = any) and the
-- creation dates @FechaDesde / @FechaHasta ('' = open). Columns as the page reads them: ID_CAMPANA, NOMBRE_CAMPANA,
-- CODIGO_PROMOCIONAL, PLANES (the names of the campaign's plans, gim_Campanas_Det), FECHA_CREACION,
-- FECHA_HORA_INICIO, FECHA_HORA_FINALIZACION, ESTADO (Activo / Inactivo).
CREATE PROCEDURE dbo.spRpCampanasFiltro
    @cdgimnasio INT,
    @codigoPromocional NVARCHAR(100) = '',
    @FechaDesde VARCHAR(30) = '',
    @FechaHasta VARCHAR(30) = ''
AS
BEGIN
    SET NOCOUNT ON;
    SELECT c.intID AS ID_CAMPANA, c.[strNombreCampaña] AS NOMBRE_CAMPANA, c.CodigoPromocional AS CODIGO_PROMOCIONAL,
           (SELECT STRING_AGG(p.pla_descripc, ', ')
            FROM dbo.gim_Campanas_Det d
            INNER JOIN dbo.gim_planes p ON p.cdgimnasio = d.cdgimnasio AND CAST(p.pla_codigo AS NVARCHAR(100)) = d.idPlan
            WHERE d.cdgimnasio = c.cdgimnasio AND d.fk_CodigoPromocional = c.CodigoPromocional) AS PLANES,
           c.fechaCreacion AS FECHA_CREACION, c.fechaInicio AS FECHA_HORA_INICIO, c.fechaFinaliza AS FECHA_HORA_FINALIZACION,
           CASE WHEN c.Estado = 1 THEN 'Activo' ELSE 'Inactivo' END AS ESTADO
    FROM dbo.gim_Campanas c
    WHERE c.cdgimnasio = @cdgimnasio
      AND (ISNULL(@codigoPromocional, '') = '' OR c.CodigoPromocional = @codigoPromocional)
      AND (ISNULL(@FechaDesde, '') = '' OR CAST(c.fechaCreacion AS DATE) >= CAST(@FechaDesde AS DATE))
      AND (ISNULL(@FechaHasta, '') = '' OR CAST(c.fechaCreacion AS DATE) <= CAST(@FechaHasta AS DATE))
    ORDER BY c.fechaCreacion DESC;
END
GO
