-- dbo.Application: mapped by Application (001_NorriVoCore/src/DAL/Application.cs)
CREATE TABLE [dbo].[Application] (
    [Id] NVARCHAR(100) NOT NULL,
    CONSTRAINT [PK_Application] PRIMARY KEY ([Id])
);
GO
