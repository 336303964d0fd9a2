-- dbo.DependenceSection: mapped by DependenceSection (001_NorriVoCore/src/DAL/DependenceSection.cs)
CREATE TABLE [dbo].[DependenceSection] (
    [DependenceID] INT NOT NULL,
    [SectionDependentID] INT NOT NULL,
    [SectionIndependentID] INT NOT NULL,
    CONSTRAINT [PK_DependenceSection] PRIMARY KEY ([DependenceID])
);
GO
