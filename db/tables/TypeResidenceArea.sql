-- dbo.TypeResidenceArea: mapped by TypeResidenceArea (001_NorriVoCore/src/DAL/TypeResidenceArea.cs)
CREATE TABLE [dbo].[TypeResidenceArea] (
    [TypeResidenceAreaID] INT NOT NULL,
    [Name] VARCHAR(MAX) NOT NULL,
    [Code] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_TypeResidenceArea] PRIMARY KEY ([TypeResidenceAreaID])
);
GO
