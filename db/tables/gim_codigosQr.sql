-- dbo.gim_codigosQr: mapped by gim_codigosQr (001_NorriVoCore/src/DAL/Allenor_dbDataContext.designer.cs)
CREATE TABLE [dbo].[gim_codigosQr] (
    [PK_codigoId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [branch] INT NOT NULL,
    [creationDate] DATETIME NOT NULL,
    [identifi] VARCHAR(MAX) NOT NULL,
    [toEntry] BIT NOT NULL,
    [toExit] BIT NOT NULL,
    [qr] VARCHAR(MAX) NOT NULL,
    [bitActivo] BIT NOT NULL,
    [isClient] BIT NULL,
    CONSTRAINT [PK_gim_codigosQr] PRIMARY KEY ([PK_codigoId])
);
GO
