-- dbo.tblErroresFacturacion: mapped by tblErroresFacturacion (001_NorriVoCore/src/DAL/AlleNorLinqDataBase.Designer.cs)
CREATE TABLE [dbo].[tblErroresFacturacion] (
    [intpkIdError] INT IDENTITY(1,1) NOT NULL,
    [dtmFechaError] DATETIME NULL,
    [strIdentificacionClienteError] VARCHAR(15) NULL,
    [strTransaccionGeneroError] VARCHAR(35) NULL,
    [strMensajeError] VARCHAR(500) NULL,
    CONSTRAINT [PK_tblErroresFacturacion] PRIMARY KEY ([intpkIdError])
);
GO
