-- dbo.tblHistorico_Pesajes: mapped by tblHistorico_Pesajes (001_NorriVoCore/src/DAL/tblHistorico_Pesajes.cs)
CREATE TABLE [dbo].[tblHistorico_Pesajes] (
    [intPkIdHistorico] INT IDENTITY(1,1) NOT NULL,
    [IdentificacionCliente] VARCHAR(MAX) NOT NULL,
    [intIdConsulta] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [fltEdadMetabolica] FLOAT NOT NULL,
    [fltMasaMuscular] FLOAT NOT NULL,
    [fltPeso] FLOAT NOT NULL,
    [fltPorcentajeGrasa] FLOAT NOT NULL,
    [fltPorcentajeHidratacion] FLOAT NOT NULL,
    [fltMasaOsea] FLOAT NOT NULL,
    [dtmFechaConsulta] DATETIME NOT NULL,
    [fltPorcentajeGrasaViceral] FLOAT NOT NULL,
    [strClasificacionFisica] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblHistorico_Pesajes] PRIMARY KEY ([intPkIdHistorico])
);
GO
