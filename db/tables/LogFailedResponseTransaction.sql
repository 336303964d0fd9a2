-- dbo.LogFailedResponseTransaction: mapped by LogFailedResponseTransaction (001_NorriVoCore/src/DAL/LogFailedResponseTransaction.cs)
CREATE TABLE [dbo].[LogFailedResponseTransaction] (
    [LogFailedResponseTransactionID] INT IDENTITY(1,1) NOT NULL,
    [PaymentGatewayID] INT NULL,
    [PaymentGatewayName] VARCHAR(MAX) NULL,
    [Date] DATETIME NOT NULL,
    [Description] VARCHAR(MAX) NOT NULL,
    [DataReceived] VARCHAR(MAX) NOT NULL,
    [cdgimnasio] INT NULL,
    [ClientID] VARCHAR(MAX) NULL,
    [BranchID] INT NULL,
    CONSTRAINT [PK_LogFailedResponseTransaction] PRIMARY KEY ([LogFailedResponseTransactionID])
);
GO
