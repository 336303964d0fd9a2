-- dbo.vw_ListaClase: mapped by vw_ListaClase (001_NorriVoCore/src/DAL/vw_ListaClase.cs)
-- Classes (the mapping reads only the gym).
CREATE VIEW [dbo].[vw_ListaClase]
AS
SELECT
    cl.cdgimnasio AS [cdgimnasio],
    cl.nombre AS [nombre]
FROM dbo.gim_clases cl;
GO
