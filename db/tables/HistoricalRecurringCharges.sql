-- dbo.HistoricalRecurringCharges: mapped by HistoricalRecurringCharges (001_NorriVoCore/src/DAL/HistoricalRecurringCharges.cs)
CREATE TABLE [dbo].[HistoricalRecurringCharges] (
    [Id] INT IDENTITY(1,1) NOT NULL,
    [RecordID] INT NULL,
    [TokenUsed] NVARCHAR(64) NOT NULL,
    [Identification] VARCHAR(15) NOT NULL,
    [IdPlan] INT NOT NULL,
    [BranchID] INT NOT NULL,
    [Retry] INT NOT NULL,
    [Status] BIT NOT NULL,
    [DateLastRetry] DATETIME NOT NULL,
    [DateNextPay] DATETIME NOT NULL,
    [GYMID] INT NOT NULL,
    [PaymentGatewayId] INT NULL,
    [Action] VARCHAR(30) NOT NULL,
    [HistoricDate] DATETIME NOT NULL,
    CONSTRAINT [PK_HistoricalRecurringCharges] PRIMARY KEY ([Id])
);
GO
