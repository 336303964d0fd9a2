-- dbo.zDebitsAccount: mapped by zDebitsAccount (001_NorriVoCore/src/DAL/zDebitsAccount.cs)
CREATE TABLE [dbo].[zDebitsAccount] (
    [holderId] VARCHAR(50) NULL,
    [holderName] VARCHAR(MAX) NULL,
    [bank] VARCHAR(100) NULL,
    [account] VARCHAR(MAX) NULL,
    [accountType] VARCHAR(MAX) NULL,
    [clientId] VARCHAR(50) NULL,
    [branchId] INT NULL,
    [cashingDay] INT NULL
);
GO
