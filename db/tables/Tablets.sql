-- dbo.Tablets: mapped by Tablets (001_NorriVoCore/src/DAL/gymManager_mpMaestro.designer.cs)
CREATE TABLE [dbo].[Tablets] (
    [tabletId] INT NOT NULL,
    [description] VARCHAR(200) NULL,
    CONSTRAINT [PK_Tablets] PRIMARY KEY ([tabletId])
);
GO
