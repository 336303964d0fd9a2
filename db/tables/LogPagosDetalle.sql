-- dbo.LogPagosDetalle: mapped by LogPagosDetalle (001_NorriVoCore/src/DAL/LogPagos.cs)
CREATE TABLE [dbo].[LogPagosDetalle] (
    [LogDetalleId] INT IDENTITY(1,1) NOT NULL,
    [LogPagos_LogId] INT NULL,
    [FechaMto] DATETIME NULL,
    [Estado] VARCHAR(50) NULL,
    [Descripcion] VARCHAR(200) NULL,
    CONSTRAINT [PK_LogPagosDetalle] PRIMARY KEY ([LogDetalleId])
);
GO
