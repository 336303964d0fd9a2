-- dbo.Social_Networks: the social networks a gym's members may sign in with (sp_Gym_Social_Networks lists them with
-- the gym's choice; ids as Empleado/Configuracion/Enumerations.enum_social_network_types names them).
CREATE TABLE [dbo].[Social_Networks] (
    [id] INT NOT NULL,
    [social_network_name] NVARCHAR(100) NOT NULL,
    CONSTRAINT [PK_Social_Networks] PRIMARY KEY ([id])
);
GO
