-- dbo.PreInvoice: mapped by PreInvoice (001_NorriVoCore/src/DAL/AllenorCore.designer.cs)
CREATE TABLE [dbo].[PreInvoice] (
    [preInvoiceId] INT IDENTITY(1,1) NOT NULL,
    [gymId] INT NOT NULL,
    [branchId] INT NOT NULL,
    [clientId] VARCHAR(15) NOT NULL,
    [planId] INT NOT NULL,
    [preInvoiceState] VARCHAR(50) NOT NULL,
    [createDate] DATETIME NOT NULL,
    [invoiceId] INT NULL,
    CONSTRAINT [PK_PreInvoice] PRIMARY KEY ([preInvoiceId])
);
GO
