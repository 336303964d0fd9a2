-- dbo.Gym_Social_Networks: the social networks a gym offers, with its application id and key on each
-- (Social_NetworksBll.Insert / DeleteSocialNetworksByGym through sp_Gym_Social_Networks; the general settings page
-- replaces them all on save).
CREATE TABLE [dbo].[Gym_Social_Networks] (
    [gymId] INT NOT NULL,
    [social_network_id] INT NOT NULL,
    [application_id] NVARCHAR(500) NULL,
    [application_key] NVARCHAR(500) NULL,
    [creation_user] NVARCHAR(100) NULL,
    [creation_date] DATETIME NOT NULL,
    CONSTRAINT [PK_Gym_Social_Networks] PRIMARY KEY ([gymId], [social_network_id])
);
GO
