-- dbo.vw_ListaClase: mapped by vw_ListaClase (001_NorriVoCore/src/DAL/vw_ListaClase.cs)
-- Classes: their id, gym and name (the app's class list, WSComunicaNetVigente.ConsultarClases, goes on by the id).
CREATE VIEW [dbo].[vw_ListaClase]
AS
SELECT
    cl.cdclase AS [cdclase],
    cl.cdgimnasio AS [cdgimnasio],
    cl.nombre AS [nombre]
FROM dbo.gim_clases cl;
GO
