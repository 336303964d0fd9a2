-- dbo.ResponseCodeDebitAccount: mapped by ResponseCodeDebitAccount (001_NorriVoCore/src/DAL/ResponseCodeDebitAccount.cs)
CREATE TABLE [dbo].[ResponseCodeDebitAccount] (
    [ResponseCodeDebitAccountID] INT IDENTITY(1,1) NOT NULL,
    [Description] VARCHAR(MAX) NOT NULL,
    [Code] VARCHAR(MAX) NOT NULL,
    [BankID] INT NOT NULL,
    CONSTRAINT [PK_ResponseCodeDebitAccount] PRIMARY KEY ([ResponseCodeDebitAccountID])
);
GO
