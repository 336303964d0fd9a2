-- dbo.vw_ClientesPlanesaVenc: mapped by vw_ClientesPlanesaVenc (001_NorriVoCore/src/DAL/vw_ClientesPlanesaVenc.cs)
-- Number of plans per gym that expire within the next seven days.
CREATE VIEW [dbo].[vw_ClientesPlanesaVenc]
AS
SELECT
    COUNT(*) AS [CANTIDAD],
    pu.cdgimnasio AS [cdgimnasio]
FROM dbo.gim_planes_usuario pu
WHERE ISNULL(pu.plusu_est_anulada, 0) = 0 AND pu.plusu_fecha_vcto >= CAST(GETDATE() AS DATE) AND pu.plusu_fecha_vcto < DATEADD(day, 8, CAST(GETDATE() AS DATE))
GROUP BY pu.cdgimnasio;
GO
