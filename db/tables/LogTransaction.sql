-- dbo.LogTransaction: mapped by LogTransaction (001_NorriVoCore/src/DAL/LogTransaction.cs)
CREATE TABLE [dbo].[LogTransaction] (
    [cdgimnasio] INT NOT NULL,
    [DateTransaction] DATETIME NOT NULL,
    [Description] NVARCHAR(MAX) NULL,
    [LogTransactionID] INT IDENTITY(1,1) NOT NULL,
    [Transaction] NVARCHAR(MAX) NULL,
    [User] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_LogTransaction] PRIMARY KEY ([LogTransactionID])
);
GO
