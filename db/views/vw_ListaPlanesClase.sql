-- dbo.vw_ListaPlanesClase: mapped by vw_ListaPlanesClase (001_NorriVoCore/src/DAL/vw_ListaPlanesClase.cs)
-- The plans that give access to each class.
CREATE VIEW [dbo].[vw_ListaPlanesClase]
AS
SELECT
    pc.cdclase AS [cdclase],
    p.pla_descripc AS [pla_descripc]
FROM dbo.gim_planes_clase pc
    INNER JOIN dbo.gim_planes p ON p.cdplan = pc.cdplan AND p.cdgimnasio = pc.cdgimnasio;
GO
