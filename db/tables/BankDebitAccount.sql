-- dbo.BankDebitAccount: mapped by BankDebitAccount (001_NorriVoCore/src/DAL/BankDebitAccount.cs)
CREATE TABLE [dbo].[BankDebitAccount] (
    [BankCode] NVARCHAR(MAX) NULL,
    [BankDebitAccountID] INT IDENTITY(1,1) NOT NULL,
    [BankID] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [DateCreation] DATETIME NOT NULL,
    [UserCreation] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_BankDebitAccount] PRIMARY KEY ([BankDebitAccountID])
);
GO
