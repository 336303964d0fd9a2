-- dbo.BoneStructure: mapped by BoneStructure (001_NorriVoCore/src/DAL/AllenorCore.cs)
CREATE TABLE [dbo].[BoneStructure] (
    [BoneStructureID] INT IDENTITY(1,1) NOT NULL,
    [Description] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_BoneStructure] PRIMARY KEY ([BoneStructureID])
);
GO
