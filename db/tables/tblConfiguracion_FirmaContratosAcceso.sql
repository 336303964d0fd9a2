-- dbo.tblConfiguracion_FirmaContratosAcceso: mapped by tblConfiguracion_FirmaContratosAcceso (001_NorriVoCore/src/DAL/tblConfiguracion_FirmaContratosAcceso.cs)
CREATE TABLE [dbo].[tblConfiguracion_FirmaContratosAcceso] (
    [intPkId] INT IDENTITY(1,1) NOT NULL,
    [intFkIdTipoContrato] INT NOT NULL,
    [bitEstado] BIT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_tblConfiguracion_FirmaContratosAcceso] PRIMARY KEY ([intPkId])
);
GO
