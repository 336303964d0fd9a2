-- dbo.LogPostPlaceToPay: mapped by LogPostPlaceToPay (001_NorriVoCore/src/DAL/LogPostPlaceToPay.cs)
CREATE TABLE [dbo].[LogPostPlaceToPay] (
    [cdgimnasio] INT NOT NULL,
    [Date] NVARCHAR(MAX) NULL,
    [Fecha] DATETIME NOT NULL,
    [Message] NVARCHAR(MAX) NULL,
    [Reason] NVARCHAR(MAX) NULL,
    [Reference] NVARCHAR(MAX) NULL,
    [RequestID] NVARCHAR(100) NOT NULL,
    [Signature] NVARCHAR(MAX) NULL,
    [Status] NVARCHAR(MAX) NULL,
    [SucursalID] INT NOT NULL,
    CONSTRAINT [PK_LogPostPlaceToPay] PRIMARY KEY ([Fecha], [RequestID])
);
GO
