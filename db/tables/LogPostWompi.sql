-- dbo.LogPostWompi: mapped by LogPostWompi (001_NorriVoCore/src/DAL/LogPostWompi.cs)
CREATE TABLE [dbo].[LogPostWompi] (
    [logID] INT IDENTITY(1,1) NOT NULL,
    [statusW] VARCHAR(MAX) NULL,
    [IdTranWompi] VARCHAR(MAX) NULL,
    [Reference] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NOT NULL,
    [SucursalID] INT NOT NULL,
    [payment_method_type] VARCHAR(MAX) NULL,
    [FechaCreation] DATETIME NOT NULL,
    [sent_at] VARCHAR(MAX) NULL,
    [identificacion] VARCHAR(MAX) NULL,
    [NombreCliente] VARCHAR(MAX) NULL,
    [JsonWompi] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_LogPostWompi] PRIMARY KEY ([logID])
);
GO
