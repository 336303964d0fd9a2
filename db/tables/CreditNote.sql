-- dbo.CreditNote: mapped by CreditNote (001_NorriVoCore/src/DAL/DataContextUdes.designer.cs)
CREATE TABLE [dbo].[CreditNote] (
    [CreditNoteID] INT NOT NULL,
    [GYMID] INT NOT NULL,
    [ClientID] VARCHAR(15) NOT NULL,
    [InvoiceID] INT NOT NULL,
    [BranchID] INT NOT NULL,
    [DianID] INT NOT NULL,
    [ConceptCreditNoteID] INT NOT NULL,
    [CreditNoteValue] FLOAT NOT NULL,
    [CreditNoteValueIVA] FLOAT NOT NULL,
    [CreditNoteTotalValue] FLOAT NOT NULL,
    [Comment] VARCHAR(MAX) NULL,
    [DocumentID] VARCHAR(100) NULL,
    [TechnologicalSupplierID] INT NULL,
    [Modified] BIT NULL,
    [bits_replica] VARCHAR(50) NULL,
    [CreationUser] VARCHAR(MAX) NOT NULL,
    [CreationDate] DATETIME NOT NULL,
    [EstablishmentInvoiceNumber] VARCHAR(MAX) NULL,
    [InvoiceNumber] VARCHAR(MAX) NULL,
    [CodigoNotaCredito] INT NULL,
    [NumeroNotaCredito] INT NULL,
    [bitDocumentoElectronicoNC] BIT NULL,
    [bitGrupoFamiliar] BIT NULL,
    [bitPuntos] BIT NULL,
    CONSTRAINT [PK_CreditNote] PRIMARY KEY ([CreditNoteID], [GYMID])
);
GO
