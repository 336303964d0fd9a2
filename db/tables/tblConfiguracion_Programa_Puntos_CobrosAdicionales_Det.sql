-- dbo.tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det: mapped by tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det (001_NorriVoCore/src/DAL/tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det.cs)
CREATE TABLE [dbo].[tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det] (
    [cdgimnasio] INT NOT NULL,
    [estado] BIT NOT NULL,
    [idCobroAdicional] INT NOT NULL,
    [idProgramaPuntos] INT NOT NULL,
    [Puntos] INT NOT NULL,
    CONSTRAINT [PK_tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det] PRIMARY KEY ([idCobroAdicional], [idProgramaPuntos])
);
GO
