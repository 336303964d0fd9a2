-- dbo.vw_ClientesPlanVigente: mapped by vw_ClientesPlanVigente (001_NorriVoCore/src/DAL/vw_ClientesPlanVigente.cs)
-- Each current (not void, not expired) plan of each client.
CREATE VIEW [dbo].[vw_ClientesPlanVigente]
AS
SELECT
    c.cli_identifi AS [cli_identifi],
    p.pla_descripc AS [pla_descripc],
    pu.plusu_fecha_vcto AS [plusu_fecha_vcto],
    c.cdgimnasio AS [cdgimnasio],
    'SI' AS [plusu_tiene_plan]
FROM dbo.gim_clientes c
    INNER JOIN dbo.gim_planes_usuario pu ON pu.plusu_identifi_cliente = c.cli_identifi AND pu.cdgimnasio = c.cdgimnasio
    INNER JOIN dbo.gim_planes p ON p.pla_codigo = pu.plusu_codigo_plan AND p.cdgimnasio = pu.cdgimnasio
WHERE pu.plusu_fecha_vcto >= CAST(GETDATE() AS DATE) AND ISNULL(pu.plusu_est_anulada, 0) = 0;
GO
