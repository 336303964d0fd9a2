-- dbo.tblArchivos_HistoriaClinica: mapped by tblArchivos_HistoriaClinica (001_NorriVoCore/src/DAL/tblArchivos_HistoriaClinica.cs)
CREATE TABLE [dbo].[tblArchivos_HistoriaClinica] (
    [intPkIdHistoria] INT IDENTITY(1,1) NOT NULL,
    [strIdentificacionCliente] VARCHAR(MAX) NOT NULL,
    [strNombreDocumento] VARCHAR(MAX) NOT NULL,
    [strFormatoDocumento] VARCHAR(MAX) NOT NULL,
    [binDatosDocumento] VARBINARY(MAX) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_tblArchivos_HistoriaClinica] PRIMARY KEY ([intPkIdHistoria])
);
GO
