-- dbo.TabletForms: mapped by TabletForms (001_NorriVoCore/src/DAL/gymManager_mpMaestro.designer.cs)
CREATE TABLE [dbo].[TabletForms] (
    [formId] INT NOT NULL,
    [description] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_TabletForms] PRIMARY KEY ([formId])
);
GO
