-- dbo.NutritionalSupplement: mapped by NutritionalSupplement (001_NorriVoCore/src/DAL/NutritionalSupplement.cs)
CREATE TABLE [dbo].[NutritionalSupplement] (
    [NutritionalSupplementID] INT IDENTITY(1,1) NOT NULL,
    [Name] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_NutritionalSupplement] PRIMARY KEY ([NutritionalSupplementID])
);
GO
