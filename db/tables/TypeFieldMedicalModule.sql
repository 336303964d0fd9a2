-- dbo.TypeFieldMedicalModule: mapped by TypeFieldMedicalModule (001_NorriVoCore/src/DAL/TypeFieldMedicalModule.cs)
CREATE TABLE [dbo].[TypeFieldMedicalModule] (
    [TypeFieldID] INT NOT NULL,
    [Name] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_TypeFieldMedicalModule] PRIMARY KEY ([TypeFieldID])
);
GO
