-- The social networks the code names (Empleado/Configuracion/Enumerations.enum_social_network_types: facebook 1,
-- google 2; their default application ids are the applicationIdFacebook / applicationIdGoogle settings). No page of
-- the site creates them.
INSERT INTO dbo.Social_Networks (id, social_network_name) VALUES (1, 'Facebook');
INSERT INTO dbo.Social_Networks (id, social_network_name) VALUES (2, 'Google');
GO
