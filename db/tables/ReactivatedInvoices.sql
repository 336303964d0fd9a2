-- dbo.ReactivatedInvoices: mapped by ReactivatedInvoices (001_NorriVoCore/src/DAL/AllenorCore.designer.cs)
CREATE TABLE [dbo].[ReactivatedInvoices] (
    [reactivatedInvoicesId] INT IDENTITY(1,1) NOT NULL,
    [gymId] INT NOT NULL,
    [branchId] INT NOT NULL,
    [clientId] VARCHAR(15) NOT NULL,
    [invoiceId] INT NOT NULL,
    [dianId] INT NOT NULL,
    [createDate] DATETIME NOT NULL,
    [userId] VARCHAR(50) NOT NULL,
    [reactivationState] BIT NOT NULL,
    CONSTRAINT [PK_ReactivatedInvoices] PRIMARY KEY ([reactivatedInvoicesId])
);
GO
