-- dbo.tblConfiguracion_Programa_Puntos_Sedes_Det: mapped by tblConfiguracion_Programa_Puntos_Sedes_Det (001_NorriVoCore/src/DAL/tblConfiguracion_Programa_Puntos_Sedes_Det.cs)
CREATE TABLE [dbo].[tblConfiguracion_Programa_Puntos_Sedes_Det] (
    [cdgimnasio] INT NOT NULL,
    [estado] BIT NOT NULL,
    [idProgramaPuntos] INT NOT NULL,
    [idSede] INT NOT NULL,
    CONSTRAINT [PK_tblConfiguracion_Programa_Puntos_Sedes_Det] PRIMARY KEY ([idProgramaPuntos], [idSede])
);
GO
