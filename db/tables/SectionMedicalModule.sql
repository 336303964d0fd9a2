-- dbo.SectionMedicalModule: mapped by SectionMedicalModule (001_NorriVoCore/src/DAL/DataClasses2.cs)
CREATE TABLE [dbo].[SectionMedicalModule] (
    [SectionID] INT NOT NULL,
    [Name] VARCHAR(MAX) NOT NULL,
    [ModuleID] INT NOT NULL,
    [Type] INT NOT NULL,
    [RootID] INT NULL,
    [TypeFieldID] INT NULL,
    [Order] INT NOT NULL,
    CONSTRAINT [PK_SectionMedicalModule] PRIMARY KEY ([SectionID])
);
GO
