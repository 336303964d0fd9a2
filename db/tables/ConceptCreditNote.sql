-- dbo.ConceptCreditNote: mapped by ConceptCreditNote (001_NorriVoCore/src/DAL/ConceptCreditNote.cs)
CREATE TABLE [dbo].[ConceptCreditNote] (
    [ConceptCreditNoteID] INT IDENTITY(1,1) NOT NULL,
    [Description] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ConceptCreditNote] PRIMARY KEY ([ConceptCreditNoteID])
);
GO
