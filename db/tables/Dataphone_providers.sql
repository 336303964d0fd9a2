-- dbo.Dataphone_providers: mapped by Dataphone_providers (001_NorriVoCore/src/DAL/Dataphone_providers.cs)
CREATE TABLE [dbo].[Dataphone_providers] (
    [Code] NVARCHAR(100) NOT NULL,
    [Name] NVARCHAR(MAX) NULL,
    [state] BIT NOT NULL,
    CONSTRAINT [PK_Dataphone_providers] PRIMARY KEY ([Code])
);
GO
