-- dbo.Gym_User_Social_Network: mapped by Gym_User_Social_Network (001_NorriVoCore/src/DAL/Gym_User_Social_Network.cs)
CREATE TABLE [dbo].[Gym_User_Social_Network] (
    [userId] NVARCHAR(100) NOT NULL,
    CONSTRAINT [PK_Gym_User_Social_Network] PRIMARY KEY ([userId])
);
GO
