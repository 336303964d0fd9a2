-- dbo.TypePerson: mapped by TypePerson (001_NorriVoCore/src/DAL/TypePerson.cs)
CREATE TABLE [dbo].[TypePerson] (
    [Description] NVARCHAR(MAX) NULL,
    [TypePersonID] INT IDENTITY(1,1) NOT NULL,
    CONSTRAINT [PK_TypePerson] PRIMARY KEY ([TypePersonID])
);
GO
