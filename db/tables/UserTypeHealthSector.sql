-- dbo.UserTypeHealthSector: mapped by UserTypeHealthSector (001_NorriVoCore/src/DAL/UserTypeHealthSector.cs)
CREATE TABLE [dbo].[UserTypeHealthSector] (
    [UserTypeHealthSectorID] INT NOT NULL,
    [Name] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_UserTypeHealthSector] PRIMARY KEY ([UserTypeHealthSectorID])
);
GO
