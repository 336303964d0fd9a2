-- dbo.tblConfiguracionAptitud_Enc: mapped by tblConfiguracionAptitud_Enc (001_NorriVoCore/src/DAL/tblConfiguracionAptitud_Enc.designer.cs)
CREATE TABLE [dbo].[tblConfiguracionAptitud_Enc] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [nombre] VARCHAR(50) NOT NULL,
    [bitEstado] BIT NULL,
    [idModuloMedico] INT NOT NULL,
    CONSTRAINT [PK_tblConfiguracionAptitud_Enc] PRIMARY KEY ([id])
);
GO
