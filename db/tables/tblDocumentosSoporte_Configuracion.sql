-- dbo.tblDocumentosSoporte_Configuracion: mapped by tblDocumentosSoporte_Configuracion (001_NorriVoCore/src/DAL/AllenorDB.cs)
CREATE TABLE [dbo].[tblDocumentosSoporte_Configuracion] (
    [intPkIdDocumentoSoporte] INT IDENTITY(1,1) NOT NULL,
    [strNombreResolucion] VARCHAR(100) NOT NULL,
    [intNumeracionInicial] INT NOT NULL,
    [intNumeracionFinal] INT NOT NULL,
    [intNumeracionActual] INT NOT NULL,
    [bitEstado] BIT NOT NULL,
    [strPrefijo] VARCHAR(50) NOT NULL,
    [intResolucion] BIGINT NOT NULL,
    [dtmFechaVencimiento] DATETIME NULL,
    [cdgimnasio] INT NULL,
    [intIdSucursal] INT NULL,
    CONSTRAINT [PK_tblDocumentosSoporte_Configuracion] PRIMARY KEY ([intPkIdDocumentoSoporte])
);
GO
