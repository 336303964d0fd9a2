-- dbo.Gym_User_Social_Network: mapped by Gym_User_Social_Network (001_NorriVoCore/src/DAL/Gym_User_Social_Network.cs)
CREATE TABLE [dbo].[Gym_User_Social_Network] (
    [userId] NVARCHAR(MAX) NULL
);
GO
