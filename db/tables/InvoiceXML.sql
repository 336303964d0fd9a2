-- dbo.InvoiceXML: mapped by InvoiceXML (001_NorriVoCore/src/DAL/InvoiceXML.cs)
CREATE TABLE [dbo].[InvoiceXML] (
    [gymId] INT NOT NULL,
    [InvoiceID] INT NOT NULL,
    [BranchID] INT NOT NULL,
    [DianID] INT NOT NULL,
    CONSTRAINT [PK_InvoiceXML] PRIMARY KEY ([gymId])
);
GO
