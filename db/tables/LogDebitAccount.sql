-- dbo.LogDebitAccount: mapped by LogDebitAccount (001_NorriVoCore/src/DAL/LogDebitAccount.cs)
CREATE TABLE [dbo].[LogDebitAccount] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [clientId] VARCHAR(50) NULL,
    [cdgimnasio] INT NULL,
    [debitAccountID] INT NULL,
    [referenceCollect] VARCHAR(50) NULL,
    [error] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_LogDebitAccount] PRIMARY KEY ([id])
);
GO
