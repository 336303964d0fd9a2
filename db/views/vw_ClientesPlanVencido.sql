-- dbo.vw_ClientesPlanVencido: mapped by vw_ClientesPlanVencido (001_NorriVoCore/src/DAL/vw_ClientesPlanVencido.cs)
-- Expired plans of clients who hold no current plan.
CREATE VIEW [dbo].[vw_ClientesPlanVencido]
AS
SELECT
    c.cli_identifi AS [cli_identifi],
    p.pla_descripc AS [pla_descripc],
    pu.plusu_fecha_vcto AS [plusu_fecha_vcto],
    c.cdgimnasio AS [cdgimnasio],
    'NO' AS [plusu_tiene_plan],
    pu.plusu_codigo_plan AS [plusu_codigo_plan],
    pu.plusu_sucursal AS [plusu_sucursal]
FROM dbo.gim_clientes c
    INNER JOIN dbo.gim_planes_usuario pu ON pu.plusu_identifi_cliente = c.cli_identifi AND pu.cdgimnasio = c.cdgimnasio
    INNER JOIN dbo.gim_planes p ON p.pla_codigo = pu.plusu_codigo_plan AND p.cdgimnasio = pu.cdgimnasio
WHERE ISNULL(pu.plusu_est_anulada, 0) = 0 AND pu.plusu_fecha_vcto < CAST(GETDATE() AS DATE)
    AND NOT EXISTS (SELECT 1 FROM dbo.gim_planes_usuario pv WHERE pv.plusu_identifi_cliente = c.cli_identifi AND pv.cdgimnasio = c.cdgimnasio AND ISNULL(pv.plusu_est_anulada, 0) = 0 AND pv.plusu_fecha_vcto >= CAST(GETDATE() AS DATE));
GO
