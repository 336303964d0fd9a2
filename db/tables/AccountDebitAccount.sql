-- dbo.AccountDebitAccount: mapped by AccountDebitAccount (001_NorriVoCore/src/DAL/DataClasses1.DebitAccountsAndDetails.cs)
CREATE TABLE [dbo].[AccountDebitAccount] (
    [AccountDebitAccountID] INT IDENTITY(1,1) NOT NULL,
    [ClientID] VARCHAR(MAX) NOT NULL,
    [HolderID] VARCHAR(MAX) NOT NULL,
    [HolderName] VARCHAR(MAX) NOT NULL,
    [BankID] INT NOT NULL,
    [AccountType] INT NOT NULL,
    [AccountNumber] VARCHAR(MAX) NOT NULL,
    [State] VARCHAR(MAX) NOT NULL,
    [DateCreation] DATETIME NOT NULL,
    [Active] BIT NOT NULL,
    [DateModify] DATETIME NULL,
    [UserModify] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NOT NULL,
    [Reference] VARCHAR(MAX) NULL,
    [holderIdType] INT NULL,
    [ClientID_Autoregistro] VARCHAR(MAX) NULL,
    [User] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_AccountDebitAccount] PRIMARY KEY ([AccountDebitAccountID])
);
GO
