-- dbo.User_Branches_Entry: mapped by User_Branches_Entry (001_NorriVoCore/src/DAL/User_Branches_Entry.cs)
CREATE TABLE [dbo].[User_Branches_Entry] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [id_branch] INT NOT NULL,
    [id_gym] INT NOT NULL,
    [id_user] NVARCHAR(MAX) NULL,
    [state] BIT NOT NULL,
    CONSTRAINT [PK_User_Branches_Entry] PRIMARY KEY ([id])
);
GO
