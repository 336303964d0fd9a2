-- dbo.LogAppMobile: mapped by LogAppMobile (001_NorriVoCore/src/DAL/LogAppMobile.designer.cs)
CREATE TABLE [dbo].[LogAppMobile] (
    [intID] INT IDENTITY(1,1) NOT NULL,
    [strIdentificacion] VARCHAR(50) NULL,
    [dtmFecha] DATETIME NULL,
    [intSucursal] INT NULL,
    [cdgimnasio] INT NULL,
    CONSTRAINT [PK_LogAppMobile] PRIMARY KEY ([intID])
);
GO
