-- dbo.sp_Gym_Social_Networks: the social networks of a gym (Social_NetworksBll; the general settings page
-- Empleado/Configuracion/Empleado_Configuracion_Configuraciones reads and replaces them, the members' sign-in and shop
-- pages offer the active ones). @action:
--   Insert                           the gym offers network @social_network_id with @application_id / _key
--   Delete                           the gym offers none
--   GetSelectedSocialNetworksByGym   every network (id, social_network_name) with isCheck (offered by the gym) and
--                                    the gym's application_id / application_key
CREATE PROCEDURE dbo.sp_Gym_Social_Networks
    @action VARCHAR(50),
    @gymId INT,
    @social_network_id INT = NULL,
    @application_id NVARCHAR(500) = NULL,
    @application_key NVARCHAR(500) = NULL,
    @creation_user NVARCHAR(100) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    IF @action = 'Insert'
        INSERT INTO dbo.Gym_Social_Networks (gymId, social_network_id, application_id, application_key, creation_user, creation_date)
        VALUES (@gymId, @social_network_id, @application_id, @application_key, @creation_user, GETDATE());
    ELSE IF @action = 'Delete'
        DELETE FROM dbo.Gym_Social_Networks WHERE gymId = @gymId;
    ELSE IF @action = 'GetSelectedSocialNetworksByGym'
        SELECT n.id, n.social_network_name, CAST(CASE WHEN g.gymId IS NULL THEN 0 ELSE 1 END AS BIT) AS isCheck,
               g.application_id, g.application_key
        FROM dbo.Social_Networks n
        LEFT JOIN dbo.Gym_Social_Networks g ON g.social_network_id = n.id AND g.gymId = @gymId
        ORDER BY n.id;
END
GO
