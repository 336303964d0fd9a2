-- dbo.vw_ListaActividadesModCom: mapped by vw_ListaActividadesModCom (001_NorriVoCore/src/DAL/vw_ListaActividadesModCom.cs)
-- Activities registered in the commercial module (the mapping reads only the gym).
CREATE VIEW [dbo].[vw_ListaActividadesModCom]
AS
SELECT
    a.cdgimnasio AS [cdgimnasio]
FROM dbo.gim_ModCom_Enc a;
GO
