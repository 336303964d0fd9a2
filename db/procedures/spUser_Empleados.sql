-- dbo.spUser_Empleados: sign-in of the platform's administrators (IniciaSesion.aspx.cs ->
-- AdminBll.LoginAdminSOLNOTRA, on strConexionGSWpasoRegistro). Finds the active user of profile @perfil
-- (1: administrator) whose user name, document or e-mail is @user and whose stored password is @pwd (the
-- MD5 text CryptoMD5.GetMD5 gives, as gim_usuarios.usu_contrasena holds it). Returns usu_usuario,
-- usu_documento and nameUser (the user's name); no row when the credentials do not match.
-- @Prefijo (PrefijoSYLATO) and @dbPrincipal (dbPrincipal, or 'TODOS' in development) name the gym
-- databases the users come from; the administration database holds the same users (db/load-order.txt),
-- so the search runs over its own gim_usuarios.
CREATE PROCEDURE dbo.spUser_Empleados
    @perfil INT,
    @user NVARCHAR(250),
    @pwd VARCHAR(200),
    @Prefijo NVARCHAR(50) = NULL,
    @dbPrincipal NVARCHAR(128) = NULL
AS
BEGIN
    SET NOCOUNT ON;

    SELECT TOP 1
        u.usu_usuario,
        u.usu_documento,
        ISNULL(u.nombre, u.usu_usuario) AS nameUser,
        u.email,
        u.usu_perfil
    FROM dbo.gim_usuarios u
    WHERE u.usu_perfil = @perfil
      AND LTRIM(RTRIM(u.usu_contrasena)) = LTRIM(RTRIM(@pwd))
      AND (LOWER(LTRIM(RTRIM(u.usu_usuario))) = LOWER(LTRIM(RTRIM(@user)))
           OR LTRIM(RTRIM(u.usu_documento)) = LTRIM(RTRIM(@user))
           OR LOWER(LTRIM(RTRIM(u.email))) = LOWER(LTRIM(RTRIM(@user))))
      AND ISNULL(u.estado, 'Activo') = 'Activo'
    ORDER BY u.usu_documento;
END
GO
