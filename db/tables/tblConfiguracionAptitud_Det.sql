-- dbo.tblConfiguracionAptitud_Det: mapped by tblConfiguracionAptitud_Det (001_NorriVoCore/src/DAL/tblConfiguracionAptitud_Det.designer.cs)
CREATE TABLE [dbo].[tblConfiguracionAptitud_Det] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [idAptitud] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [idRangoEdad] INT NOT NULL,
    [nombreRango] VARCHAR(50) NOT NULL,
    [repeticiones] VARCHAR(50) NOT NULL,
    [idResultado] INT NOT NULL,
    [nombreResultado] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_tblConfiguracionAptitud_Det] PRIMARY KEY ([id])
);
GO
