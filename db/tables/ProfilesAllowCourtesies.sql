-- dbo.ProfilesAllowCourtesies: mapped by ProfilesAllowCourtesies (001_NorriVoCore/src/DAL/DataAccess.designer.cs)
CREATE TABLE [dbo].[ProfilesAllowCourtesies] (
    [Id] INT IDENTITY(1,1) NOT NULL,
    [GYMID] INT NOT NULL,
    [PlanID] INT NOT NULL,
    [RolId] INT NOT NULL,
    [CreationDate] DATE NULL,
    CONSTRAINT [PK_ProfilesAllowCourtesies] PRIMARY KEY ([Id])
);
GO
