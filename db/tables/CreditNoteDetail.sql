-- dbo.CreditNoteDetail: mapped by CreditNoteDetail (001_NorriVoCore/src/DAL/gymManager_mpMaestro.designer.cs)
CREATE TABLE [dbo].[CreditNoteDetail] (
    [CreditNoteDetailID] INT NOT NULL,
    [CreditNoteID] INT NOT NULL,
    [GYMID] INT NOT NULL,
    [ProductID] INT NOT NULL,
    [IsProduct] BIT NOT NULL,
    [MaxValueCreditNote] FLOAT NOT NULL,
    [Modified] BIT NULL,
    [bits_replica] VARCHAR(50) NULL,
    [CreditNoteValue] FLOAT NOT NULL,
    [CreditNoteValueIVA] FLOAT NOT NULL,
    CONSTRAINT [PK_CreditNoteDetail] PRIMARY KEY ([CreditNoteDetailID], [GYMID])
);
GO
